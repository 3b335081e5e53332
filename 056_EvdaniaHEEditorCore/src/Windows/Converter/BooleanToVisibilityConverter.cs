/*
 * Converts only a boolean true to Visible and everything else, null included, to Collapsed; back,
 * only Visible gives true, so Hidden and Collapsed both give false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Evdania.HE_Editor.Core.Windows.Converter
{
    class BooleanToVisibilityConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value is bool && (bool) value)
                return Visibility.Visible;
            return Visibility.Collapsed;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (value is Visibility && (Visibility) value == Visibility.Visible)
                return true;
            return false;
        }
    }
}
