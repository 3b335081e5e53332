// Stand-in for the date input box of the outside component library C1.Win.Calendar (not served by a
// registry; 009_C1 holds only pieces of it): a C1TextBox (C1.Win.Input stand-in) holding a DateTime.
// Typed text is read as a date on validation, in the day-month-year order of the format the box shows
// dates in (not the culture's); text that is no date raises ValidationError. F4 or
// Alt+Down opens a month calendar below the box, whose chosen day becomes the value (keeping the time).
// Only the members its callers use.
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using C1.Win.Input;

namespace C1.Win.Calendar
{
    /// <summary>Texts and layout of the drop-down calendar.</summary>
    public class CalendarSettings
    {
        public string ClearText { get; set; } = "Löschen";
        public int DayNameLength { get; set; } = 2;
        public string TodayFormat { get; set; } = "";
        public string TodayText { get; set; } = "";
        public DayOfWeek FirstDayOfWeek { get; set; } = DayOfWeek.Monday;
        public RightToLeft RightToLeft { get; set; } = RightToLeft.Inherit;
    }

    public class C1DateEdit : C1TextBox
    {
        public C1DateEdit()
        {
            DataType = typeof(DateTime);
        }

        public CalendarSettings Calendar { get; } = new CalendarSettings();

        /// <summary>Kept; the stand-in has no spin buttons.</summary>
        public bool AllowSpinLoop { get; set; }

        /// <summary>
        /// Reads the text in the order of day, month and year of the format the box shows (its edit format while
        /// focused, else its custom format): "01.07.2025 18:00" in a dd.MM.yyyy box is 1 July under any culture.
        /// </summary>
        protected override bool TryParse(string text, out object value)
        {
            string format = Focused && (EditFormat.Inherit & FormatInfoInheritProperties.CustomFormat) == 0 ? EditFormat.CustomFormat
                : FormatType == FormatType.CustomFormat ? CustomFormat : null;
            string datum = format?.Split(' ').FirstOrDefault(teil => teil.Contains("d") && teil.Contains("M"));
            if (datum == null)
                return base.TryParse(text, out value);
            CultureInfo kultur = CultureInfo;
            CultureInfo = (CultureInfo)kultur.Clone();
            CultureInfo.DateTimeFormat.ShortDatePattern = datum;
            try
            {
                return base.TryParse(text, out value);
            }
            finally
            {
                CultureInfo = kultur;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)))
            {
                ShowCalendar();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        /// <summary>Opens the month calendar below the box.</summary>
        public void ShowCalendar()
        {
            DateTime current = Value is DateTime date ? date : DateTime.Today;
            var calendar = new MonthCalendar
            {
                MaxSelectionCount = 1,
                SelectionStart = current.Date,
                FirstDayOfWeek = (Day)(((int)Calendar.FirstDayOfWeek + 6) % 7),
                RightToLeft = Calendar.RightToLeft,
            };
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            var clear = new ToolStripButton(Calendar.ClearText.Replace("&", ""));
            clear.Click += (s, e) => { Value = DBNull.Value; dropDown.Close(); };
            dropDown.Items.Add(clear);
            calendar.DateSelected += (s, e) =>
            {
                Value = e.Start.Date + current.TimeOfDay;
                dropDown.Close();
            };
            dropDown.Closed += (s, e) => dropDown.Dispose();
            dropDown.Show(this, 0, Height);
        }
    }
}
