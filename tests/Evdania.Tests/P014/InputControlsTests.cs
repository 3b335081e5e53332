using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.Calendar;
using C1.Win.Input;
using Xunit;

namespace Evdania.Tests.P014
{
    [Collection("C1 controls")]
    public class InputControlsTests
    {
        /// <summary>Types text into the box and leaves it for the form's last control, as the user does.</summary>
        private static void Type(Form form, Control box, string text)
        {
            form.ActiveControl = box;
            box.Text = text;
            form.ActiveControl = form.Controls[form.Controls.Count - 1];
        }

        [Fact]
        public void TypedTextSetsTheValueAndTextThatIsNoDateOrNumberRaisesValidationError()
        {
            using (var form = new Form())
            {
                var german = new CultureInfo("de-DE");
                var date = new C1DateEdit { CultureInfo = german };
                var number = new C1NumericEdit { CultureInfo = german };
                var slider = new C1RangeSlider { Minimum = 0, Maximum = 100 };
                var invalid = new List<object>();
                date.ValidationError += (s, e) => invalid.Add(s);
                number.ValidationError += (s, e) => invalid.Add(s);
                int sliderChanges = 0;
                slider.ValueChanged += (s, e) => sliderChanges++;
                form.Controls.AddRange(new Control[] { date, number, slider, new TextBox() });
                form.Show();

                Type(form, date, "24.12.2026 13:30");
                Type(form, number, "12,5");
                Assert.Equal(new DateTime(2026, 12, 24, 13, 30, 0), date.Value);
                Assert.Equal(12.5m, number.Value);

                Type(form, date, "kein Datum");
                Type(form, number, "zwölf");
                Assert.Equal(new object[] { date, number }, invalid);
                Assert.Equal(12.5m, number.Value);

                slider.LowerValue = 20;
                slider.UpperValue = 150;
                Assert.Equal((20d, 100d, 1), (slider.LowerValue, slider.UpperValue, sliderChanges));
            }
        }

        [Fact]
        public void IsSameMonthComparesMonthAndYearNotDay()
        {
            var isSameMonth = typeof(C1NumericEdit).Assembly.GetType("C1.Win.Input.CalendarHelper").GetMethod("IsSameMonth");
            var calendar = new GregorianCalendar();
            Assert.True((bool)isSameMonth.Invoke(null, new object[] { new DateTime(2026, 3, 1), new DateTime(2026, 3, 31), calendar }));
            Assert.False((bool)isSameMonth.Invoke(null, new object[] { new DateTime(2025, 3, 1), new DateTime(2026, 3, 1), calendar }));
        }

        [Theory]
        [InlineData("abcd", 4, "aXcdY", 5, 1, 3, "XcdY")]
        [InlineData("abcd", 0, "Yabxd", 1, 0, 3, "Yabx")]
        public void ChangeTrackerCountsEqualEndsOnlyUpToTheFirstDifference(string before, int caretBefore, string after, int caretAfter,
            int prefix, int length, string entered)
        {
            var type = typeof(C1TextBox).Assembly.GetType("TextChangeTracker");
            var tracker = Activator.CreateInstance(type, before, caretBefore, 0);
            type.GetMethod("Update").Invoke(tracker, new object[] { after, caretAfter, 0 });
            Func<string, object> read = name => type.GetProperty(name).GetValue(tracker);
            Assert.Equal(new object[] { prefix, length, entered }, new[] { read("CommonPrefix"), read("ChangeLength"), read("RemovedText") });
        }
    }
}
