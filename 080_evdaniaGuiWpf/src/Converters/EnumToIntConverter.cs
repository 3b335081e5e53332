/*
 * Maps enum values to their integers and back for bindings. The enum Type must come in as the
 * converter parameter; without it, or with a null value, both directions return null.
 */
namespace evdania.Gui.Wpf.Converters;

using System;
using System.Globalization;
using System.Windows.Data;

public class EnumToIntConverter : IValueConverter
{
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        int? result = null;

        if ((parameter is Type) && (value != null))
        {
            // The value's string form is parsed, so either a member name or a numeric string is
            // accepted before the boxed enum is unboxed to int.
            result = (int)Enum.Parse((Type)parameter, value.ToString()!);
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        object? result = null;

        if ((parameter is Type) && (value != null))
        {
            result = Enum.Parse((Type)parameter, value.ToString()!);
        }

        return result!;
    }
}
