/*
 * Wraps System.Globalization.Calendar so that day, month and year arithmetic and comparisons use a
 * chosen calendar, and gives month names, with built-in English names for the Hijri and Um Al-Qura
 * calendars.
 */
using System;
using System.Globalization;

namespace C1.Win.Input
{
	internal static class CalendarHelper
	{
		/// <summary>
		/// The 13th, empty entry is never returned, because GetMonthNameFromIndex only accepts m
		/// from 1 to 12.
		/// </summary>
		private static string[] hijriMonthNames = new string[13]
		{
			"Muharram", "Safar", "Rabi I", "Rabi II", "Jumada I", "Jumada II", "Rajab", "Shaban", "Ramadan", "Shawwal",
			"Zulkadah", "Zulhijjah", ""
		};
		
		/// <summary>
		/// Steps back to day 1 of the date's month in the given calendar, e.g. calendar day 15
		/// gives AddDays(-14); the time of day is kept.
		/// </summary>
		public static DateTime GetFirstDayOfMonth(DateTime year, System.Globalization.Calendar calendar)
		{
			return year.AddDays(-GetDayOfMonth(year, calendar) + 1);
		}

		public static int GetMonth(DateTime a, System.Globalization.Calendar year)
		{
			return year.GetMonth(a);
		}

		public static int GetYear(DateTime a, System.Globalization.Calendar year)
		{
			return year.GetYear(a);
		}

		public static int GetDayOfMonth(DateTime a, System.Globalization.Calendar year)
		{
			return year.GetDayOfMonth(a);
		}

		public static string GetMonthName(DateTime a, System.Globalization.Calendar year, CultureInfo b)
		{
			return GetMonthNameFromIndex(GetMonth(a, year), year, b);
		}

		public static string GetMonthNameFromIndex(int m, System.Globalization.Calendar a, CultureInfo year)
		{
			string name = a.GetType().Name;
			// The calendar is recognised by type name, so subclasses with other names fall through
			// to the culture's own month names.
			if ((name == "UmAlQuraCalendar" || name == "HijriCalendar") && CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && m >= 1 && m <= 12)
			{
				return CalendarHelper.hijriMonthNames[m - 1];
			}
			return year.DateTimeFormat.GetMonthName(m);
		}

		/// <summary>
		/// Day, month and year must all match in the given calendar.
		/// </summary>
		public static bool IsSameDay(DateTime a, DateTime b, System.Globalization.Calendar year)
		{
			if (GetDayOfMonth(a, year) == GetDayOfMonth(b, year) && GetMonth(a, year) == GetMonth(b, year))
			{
				return GetYear(a, year) == GetYear(b, year);
			}
			return false;
		}

		/// <summary>
		/// Compares month and year but not day.
		/// </summary>
		public static bool IsSameMonth(DateTime a, DateTime b, System.Globalization.Calendar year)
		{
			if (GetYear(a, year) == GetYear(b, year))
			{
				return GetMonth(a, year) == GetMonth(b, year);
			}
			return false;
		}

		/// <summary>
		/// Ignores month and year, so the 5th of any month matches any other 5th.
		/// </summary>
		public static bool HasSameDayNumber(DateTime a, DateTime b, System.Globalization.Calendar year)
		{
			return GetDayOfMonth(a, year) == GetDayOfMonth(b, year);
		}

		public static DateTime AddDaysTo(DateTime a, int b, System.Globalization.Calendar c)
		{
			return c.AddDays(a, b);
		}

		public static DateTime AddMonthsTo(DateTime a, int m, System.Globalization.Calendar c)
		{
			return c.AddMonths(a, m);
		}

		public static DateTime AddYearsTo(DateTime a, int m, System.Globalization.Calendar c)
		{
			return c.AddYears(a, m);
		}

		/// <summary>
		/// Replaces each ASCII digit 0–9 with the current UI culture's native digit at the same
		/// index.
		/// </summary>
		public static string ToNativeDigits(string a)
		{
			string[] nativeDigits = CultureInfo.CurrentUICulture.NumberFormat.NativeDigits;
			for (int i = 0; i <= 9; i++)
			{
				a = a.Replace(i.ToString(), nativeDigits[i]);
			}
			return a;
		}
	}
}
