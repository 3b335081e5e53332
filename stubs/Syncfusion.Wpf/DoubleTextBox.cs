// Stand-in for Syncfusion's WPF number box DoubleTextBox (not served), as 055's
// LaengsschnittCanvas uses it: a TextBox whose Value (double?) is shown as its text and read back
// from it when the text changes. Compiled, not run here.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace Syncfusion.Windows.Shared
{
    public class DoubleTextBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(nameof(Value),
            typeof(double?), typeof(DoubleTextBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        bool _updating;

        public double? Value
        {
            get => (double?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var box = (DoubleTextBox)d;
            if (box._updating) return;
            box._updating = true;
            box.Text = ((double?)e.NewValue)?.ToString(CultureInfo.CurrentCulture) ?? "";
            box._updating = false;
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (_updating) return;
            _updating = true;
            if (string.IsNullOrWhiteSpace(Text)) Value = null;
            else if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out var v)) Value = v;
            _updating = false;
        }
    }
}
