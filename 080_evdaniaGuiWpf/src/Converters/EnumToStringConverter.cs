/*
 * Turns an enum value into display text for bindings. The lookup finds the enum's type name in the
 * XmlHelper catalogue and then its integer value among that entry's value pairs, falling back to
 * the value's own name.
 */
namespace evdania.Gui.Wpf.Converters;

using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Evdania.Gui.Controls;

class EnumToStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null)
        {
            return string.Empty;
        }

        String type = value.GetType().Name;
        var liste = XmlHelper.Katalog.Enum.FirstOrDefault(te => te.Name == type)?.Wertepaar;

        if (liste == null)
        {
            return value.ToString()!;
        }

        // The boxed enum is unboxed to Int32 to match each pair's Wert, and an empty DisplayName
        // counts as not found.
        var displayName = liste.Find(ent => ent.Wert == (Int32)value)?.DisplayName;
        if (!string.IsNullOrEmpty(displayName))
        {
            return displayName;
        }

        return value.ToString()!;
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
