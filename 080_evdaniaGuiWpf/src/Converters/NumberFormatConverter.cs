/*
 * Formats a bound number with a format string supplied as the second binding value, using the
 * current culture. Edited text is parsed back into a Double, but only for the first binding.
 */
namespace evdania.Gui.Wpf.Converters;

using System;
using System.Windows.Data;
using System.Globalization;


class NumberFormatConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values.Length < 2 ||
            values[0] == null ||
            !(values[1] is String))
        {
            return "";
        }

        var format = (String)values[1];
        // For example, 1234.5 with format "N1" gives "1.234,5" under a German culture, while
        // values that are not IFormattable ignore the format.
        if (values[0] is System.IFormattable)
        {
            return ((System.IFormattable)values[0]).ToString(format, CultureInfo.CurrentCulture);
        }

        return values[0].ToString()!;
    }

    public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
    {
        // There is one slot for each binding of the MultiBinding, in the same order.
        var returnValues = new  Object[targetTypes.Length];
        // Parses with CurrentCulture, matching Convert; only the
        // number is written back, and the format source is left unchanged.
        if (value is String s && Double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out Double number))
        {
            returnValues[0] = number;
        }
        else
        {
            returnValues[0] = Binding.DoNothing;
        }

        for (int i = 1; i < returnValues.Length; i++)
        {
            returnValues[i] = Binding.DoNothing;
        }

        return returnValues;
    }
}
