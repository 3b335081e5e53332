/*
 * Converts strings to nullable value types, giving null for empty or unconvertible input, and
 * formats doubles with a fixed count of decimals.
 */
using System;
using System.Globalization;

namespace Evdania.HE_Editor.Core
{
	internal static class ConversionTools
	{
		public static Nullable<T> ConvertStringToNullable<T>(string valueAsString) where T : struct
		{
			if (String.IsNullOrEmpty(valueAsString))
			{
				return null;
			}

			T value;
			try
			{
				value = (T)Convert.ChangeType(valueAsString, typeof(T));
			}
			catch (Exception)
			{
				return null;
			}

			return value;
		}

		public static string FormatDouble(double d, uint n)
		{
			// With n = 2 the pattern is "0.00", so 3.14159 prints as 3.14.
			string pattern = "0";
			if (n > 0)
			{
				pattern += ".";
			}
			for (int i = 0; i < n; i++)
			{
				pattern += "0";
			}

			return d.ToString(pattern, CultureInfo.CreateSpecificCulture("en"));
		}
	}
}
