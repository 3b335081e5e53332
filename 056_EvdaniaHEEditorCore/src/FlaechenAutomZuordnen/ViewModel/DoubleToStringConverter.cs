/*
 * Converts between double values and text for WPF bindings. An optional binding parameter gives
 * the number of decimal places, and both directions build their format string with
 * GetDoubleFormatString.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen.ViewModel
{
    /// <summary>
    /// Konvertiert <see cref="Double"/>-Werte in Text-Werte und umgekehrt.
    /// </summary>
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string returnString = "";
            // Values that are not doubles produce an empty string.
            if (value is double d)
            {
                // Values closer to zero than 0.00001 display as "0", so 0.000004 shows as "0"
                // whatever the parameter.
                if (Math.Abs(d) < 0.00001)
                {
                    return "0";
                }
                if (parameter != null)
                {
                    if (int.TryParse(parameter.ToString(), out int digits))
                    {
                        returnString = d.ToString(GetDoubleFormatString(digits));

                    }
                    else
                    {
                        returnString = d.ToString();
                    }
                }

                else
                {
                    returnString = d.ToString();
                }
            }
            return returnString;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Text that does not parse as a double returns null.
            if (!double.TryParse(value.ToString(), out double d))
            { return null; }
            string rounded;
            if (parameter != null && int.TryParse(parameter.ToString(), out int digits))
            {
                rounded = d.ToString(GetDoubleFormatString(digits));
            }
            else
            {
                rounded = d.ToString();
            }

            // Parsing the formatted text again yields the rounded value: with parameter 2, 3.14159
            // formats as 3.14 and comes back as 3.14.
            if (!double.TryParse(rounded, out double val))
            {
                return null;
            }

            return val;
        }

        public string GetDoubleFormatString(int digits)
        {
            string s = string.Empty;
            // A value of -1 leaves the format empty, which ToString treats as its general format;
            // 3 gives "0.000".
            if (digits != -1)
            {
                string d = string.Empty.PadRight(digits, '0');
                s = "0." + d;
            }
            return s;
        }
    }
}
