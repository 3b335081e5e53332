// Stand-in for the Syncfusion WPF editors (not served): number, integer and date boxes on WPF's
// TextBox. The value is parsed from the text when the box loses focus and shown when it is set.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Shared
{
    /// <summary>Base of the value boxes: shows Value as text and reads it back on leaving the box.</summary>
    public abstract class ValueTextBox<T> : TextBox where T : struct
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(T?), typeof(ValueTextBox<T>),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly DependencyProperty UseNullOptionProperty =
            DependencyProperty.Register("UseNullOption", typeof(bool), typeof(ValueTextBox<T>), new PropertyMetadata(false));

        public T? Value
        {
            get => (T?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool UseNullOption
        {
            get => (bool)GetValue(UseNullOptionProperty);
            set => SetValue(UseNullOptionProperty, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (ValueTextBox<T>)d;
            box.Text = box.Format((T?)e.NewValue);
        }

        protected abstract string Format(T? value);

        protected abstract bool TryParse(string text, out T value);

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            if (string.IsNullOrWhiteSpace(Text) && UseNullOption)
            {
                Value = null;
            }
            else if (TryParse(Text, out T value))
            {
                Value = value;
            }
            else
            {
                Text = Format(Value);
            }
        }
    }

    public class IntegerTextBox : ValueTextBox<long>
    {
        protected override string Format(long? value) => value?.ToString(CultureInfo.CurrentCulture) ?? "";

        protected override bool TryParse(string text, out long value) => long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value);
    }

    public class DoubleTextBox : ValueTextBox<double>
    {
        protected override string Format(double? value) => value?.ToString(CultureInfo.CurrentCulture) ?? "";

        protected override bool TryParse(string text, out double value) => double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value);
    }

    /// <summary>A number box; the up and down keys step the value by one.</summary>
    public class UpDown : DoubleTextBox
    {
        protected override void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Up || e.Key == System.Windows.Input.Key.Down)
            {
                Value = (Value ?? 0) + (e.Key == System.Windows.Input.Key.Up ? 1 : -1);
                e.Handled = true;
                return;
            }

            base.OnPreviewKeyDown(e);
        }
    }

    public class DateTimeEdit : ValueTextBox<DateTime>
    {
        /// <summary>Whether an empty box shows the date mask (kept; the box shows no mask).</summary>
        public bool ShowMaskOnNullValue { get; set; } = true;

        /// <summary>The value an emptied box takes.</summary>
        public DateTime? NullValue { get; set; }

        /// <summary>Whether the box may be emptied.</summary>
        public bool IsEmptyDateEnabled { get; set; }

        /// <summary>The text an empty box shows.</summary>
        public string NoneDateText { get; set; }

        protected override string Format(DateTime? value) => value?.ToString(CultureInfo.CurrentCulture) ?? "";

        protected override bool TryParse(string text, out DateTime value) => DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out value);
    }
}
