/*
 * Value converter mapping true to OkColor and false or any non-bool value to ErrorColor;
 * converting back yields true only for a color equal to OkColor.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Evdania.HE_Editor.Core.Windows.Converter
{
    class BoolToColorConverter : IValueConverter
    {
        /// <summary>
        /// Public mutable static fields; changing OkColor affects both directions, since
        /// ConvertBack compares against it.
        /// </summary>
        public static Color OkColor = Color.FromRgb(0, 155, 0);

        public static Color ErrorColor = Color.FromRgb(204, 0, 51);


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                var boolValue = (bool)value;
                if (boolValue)
                    return OkColor;
                else
                    return ErrorColor;
            }
            else
            {
                return ErrorColor;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color)
            {
                var colorValue = (Color)value;
                // Exact equality of all channels including alpha; any other color, ErrorColor
                // included, gives false.
                if (colorValue == OkColor)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }
    }
}
