/*
 * Negates Boolean values in both binding directions, so the source value true shows as false and
 * back again. Any other value, null included, passes through unchanged.
 */
namespace evdania.Gui.Wpf.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

public class InvertBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Boolean)
        {
            return !(Boolean)value;
        }

        else
        {
            return value;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is Boolean)
        {
            return !(Boolean)value;
        }

        else
        {
            return value;
        }
    }
}
