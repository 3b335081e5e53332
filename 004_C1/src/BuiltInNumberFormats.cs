/*
 * Lazily builds and caches a table that maps short format ids to format-code strings. The first
 * call fills a static dictionary, and later calls return that same instance. Id 14 takes its date
 * pattern from the current UI culture at the moment of that first call, so later culture changes
 * leave it unchanged. The keys are not contiguous: 23–29, 34–36 and 50–54 are absent, and ids
 * 30–33 and 55–58 hold date and time codes that contain literal CJK text.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

internal class BuiltInNumberFormats
{
	private static IDictionary formats;

	internal static IDictionary GetNumberFormats()
	{
		// The table is built once; every later call skips straight to the return.
		if (formats == null)
		{
			DateTimeFormatInfo dateTimeFormatInfo;
			// A neutral UI culture takes its date pattern from its parent culture, or from the
			// invariant culture when it has no parent.
			if (CultureInfo.CurrentUICulture.IsNeutralCulture)
			{
				if (CultureInfo.CurrentUICulture.Parent != null)
				{
					dateTimeFormatInfo = CultureInfo.CurrentUICulture.Parent.DateTimeFormat;
				}
				else
				{
					dateTimeFormatInfo = CultureInfo.InvariantCulture.DateTimeFormat;
				}
			}
			else
			{
				dateTimeFormatInfo = CultureInfo.CurrentUICulture.DateTimeFormat;
			}
			// Keys are short. A lookup through the non-generic IDictionary indexer must pass a
			// boxed short: a boxed int does not match and yields null rather than the entry.
			formats = new Dictionary<short, string>
			{
				{
					0,
					string.Empty
				},
				{
					1,
					"0"
				},
				{
					2,
					"0.00"
				},
				{
					3,
					"#,##0"
				},
				{
					4,
					"#,##0.00"
				},
				{
					5,
					"\"$\"#,##0_);(\"$\"#,##0)"
				},
				{
					6,
					"\"$\"#,##0_);[Red](\"$\"#,##0)"
				},
				{
					7,
					"\"$\"#,##0.00_);(\"$\"#,##0.00)"
				},
				{
					8,
					"\"$\"#,##0.00_);[Red](\"$\"#,##0.00)"
				},
				{
					9,
					"0%"
				},
				{
					10,
					"0.00%"
				},
				{
					11,
					"0.00E+00"
				},
				{
					12,
					"# ?/?"
				},
				{
					13,
					"# ??/??"
				},
				{
					14,
					dateTimeFormatInfo.ShortDatePattern
				},
				{
					15,
					"D-MMM-YY"
				},
				{
					16,
					"D-MMM"
				},
				{
					17,
					"MMM-YY"
				},
				{
					18,
					"h:mm AM/PM"
				},
				{
					19,
					"h:mm:ss AM/PM"
				},
				{
					20,
					"H:mm"
				},
				{
					21,
					"H:mm:ss"
				},
				{
					22,
					"M/D/YY H:mm"
				},
				{
					37,
					"_(#,##0_);(#,##0)"
				},
				{
					38,
					"_(#,##0_);[Red](#,##0)"
				},
				{
					39,
					"_(#,##0.00_);(#,##0.00)"
				},
				{
					40,
					"_(#,##0.00_);[Red](#,##0.00)"
				},
				{
					41,
					"_(\"$\"* #,##0_);_(\"$\"* (#,##0);_(\"$\"* \"-\"_);_(@_)"
				},
				{
					42,
					"_(* #,##0_);_(* (#,##0);_(* \"-\"_);_(@_)"
				},
				{
					43,
					"_(* #,##0.00_);_(* \\(#,##0.00\\);_(* \"-\"??_);_(@_)"
				},
				{
					44,
					"_(\"$\"* #,##0.00_);_(\"$\"* \\(#,##0.00\\);_(\"$\"* \"-\"??_);_(@_)"
				},
				{
					45,
					"mm:ss"
				},
				{
					46,
					"[h]:mm:ss"
				},
				{
					47,
					"mm:ss.0"
				},
				{
					48,
					"##0.0E+0"
				},
				{
					49,
					"@"
				},
				{
					30,
					"M/D/YY"
				},
				{
					31,
					"YYYY\"年\"M\"月\"D\"日\""
				},
				{
					32,
					"hh\"時\"mm\"分\";@"
				},
				{
					33,
					"hh\"時\"mm\"分\"ss\"秒\";@"
				},
				{
					55,
					"YYYY\"年\"M\"月\""
				},
				{
					56,
					"M\"月\"D\"日\";@"
				},
				{
					57,
					"ge.M.D;@"
				},
				{
					58,
					"ggge\"年\"M\"月\"D\"日\";@"
				}
			};
		}
		// Every caller receives the same shared instance, so a change made through one reference
		// is seen by all of them.
		return formats;
	}
}
