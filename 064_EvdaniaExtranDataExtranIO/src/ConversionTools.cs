/*
 * Turns strings into nullable structs, with empty or unparsable input giving null, and prints
 * doubles with a fixed count of decimals.
 */
using System;
using System.Globalization;

namespace Evdania.Extran.Data.ExtranIO
{
    internal static class ConversionTools
    {
        public static T? ConvertStringToNullable<T>(string valueAsString) where T : struct
        {
            if (string.IsNullOrEmpty(valueAsString))
            {
                return null;
            }
            try
            {
                return (T) Convert.ChangeType(valueAsString, typeof (T));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string FormatDouble(double d, uint n)
        {
            // Pattern gets n zero decimals: n = 2 gives "0.00", so 3.14159 prints as "3.14"; n = 0
            // gives "0", rounding to a whole number.
            string format = "0";

            if (n > 0)
            {
                format += ".";
            }

            for (int i = 0; i < n; ++i)
            {
                format += "0";
            }

            return d.ToString(format, CultureInfo.CreateSpecificCulture("en"));
        }
    }
}
