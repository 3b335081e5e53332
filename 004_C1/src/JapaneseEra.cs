/*
 * Keeps a fixed table of five eras, each with start and end instants, a native name, an
 * abbreviation, an English name and an initial, built by the static constructor. Each era ends one
 * tick before the next begins, so the inclusive bounds of ContainsDate place any instant in at
 * most one era. The static constructor then creates the shared JapaneseCalendar. It also replaces
 * any name field holding a "??" or "?" placeholder with the matching name from a ja-JP
 * DateTimeFormatInfo that uses that calendar.
 */
using System;
using System.Globalization;
using System.Linq;

internal class JapaneseEra : ICloneable
{
	private int id;

	private DateTime startDate;

	private DateTime endDate;

	private string name;

	private string abbreviation;

	private string englishName;

	private string initial;

	public static readonly DateTime FirstEraStart;

	private static JapaneseCalendar calendar;

	public static readonly JapaneseEra[] Eras;

	public JapaneseEra(int id, DateTime startDate, DateTime endDate, string name, string abbreviation, string englishName, string initial)
	{
		Id = id;
		StartDate = startDate;
		EndDate = endDate;
		Name = name;
		Abbreviation = abbreviation;
		EnglishName = englishName;
		Initial = initial;
	}

	static JapaneseEra()
	{
		// Equal to the start date of the first era in the table.
		FirstEraStart = new DateTime(1868, 9, 8);
		Eras = new JapaneseEra[5]
		{
			new JapaneseEra(1, new DateTime(1868, 9, 8), new DateTime(1912, 7, 30).AddTicks(-1L), "明治", "明", "Meiji", "M"),
			new JapaneseEra(2, new DateTime(1912, 7, 30), new DateTime(1926, 12, 25).AddTicks(-1L), "大正", "大", "Taisho", "T"),
			new JapaneseEra(3, new DateTime(1926, 12, 25), new DateTime(1989, 1, 8).AddTicks(-1L), "昭和", "昭", "Showa", "S"),
			new JapaneseEra(4, new DateTime(1989, 1, 8), new DateTime(2019, 5, 1).AddTicks(-1L), "平成", "平", "Heisei", "H"),
			new JapaneseEra(5, new DateTime(2019, 5, 1), new DateTime(2088, 1, 1).AddTicks(-1L), "令和", "令", "Reiwa", "R")
		};
		// Calendar is still null while the static constructor runs, so this initialisation happens
		// here exactly once.
		if (Calendar == null)
		{
			InitializeEraNames();
		}
	}

	public int Id
	{
		get
		{
			return id;
		}
		private set
		{
			id = value;
		}
	}

	public DateTime StartDate
	{
		get
		{
			return startDate;
		}
		private set
		{
			startDate = value;
		}
	}

	public DateTime EndDate
	{
		get
		{
			return endDate;
		}
		private set
		{
			endDate = value;
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}

	public string Abbreviation
	{
		get
		{
			return abbreviation;
		}
		private set
		{
			abbreviation = value;
		}
	}

	public string EnglishName
	{
		get
		{
			return englishName;
		}
		private set
		{
			englishName = value;
		}
	}

	public string Initial
	{
		get
		{
			return initial;
		}
		private set
		{
			initial = value;
		}
	}

	public static JapaneseCalendar Calendar
	{
		get
		{
			return calendar;
		}
		private set
		{
			calendar = value;
		}
	}

	public bool ContainsDate(DateTime date)
	{
		// Inclusive at both ends; for example, 1989-01-08 falls in era 4 because era 3 ends one
		// tick earlier.
		return date >= StartDate && date <= EndDate;
	}

	public object Clone()
	{
		// A shallow copy. The fields are strings and DateTime values, so the copy shares only
		// immutable data.
		return MemberwiseClone();
	}

	public override string ToString()
	{
		return Name;
	}

	private static void InitializeEraNames()
	{
		Calendar = new JapaneseCalendar();
		CultureInfo cultureInfo = new CultureInfo("ja-JP")
		{
			DateTimeFormat = 
			{
				Calendar = Calendar
			}
		};
		DateTimeFormatInfo formatInfo = cultureInfo.DateTimeFormat;
		// Era ids are sorted ascending so that index i refers to the same era in all three name
		// arrays.
		int[] array = Calendar.Eras.OrderBy(value => value).ToArray();
		string[] array2 = EraNameExtensions.GetAbbreviatedEnglishEraNames(formatInfo, array.Length);
		string[] array3 = array.Select(value => formatInfo.GetAbbreviatedEraName(value)).ToArray();
		string[] array4 = array.Select(value => formatInfo.GetEraName(value)).ToArray();
		for (int i = 0; i < array.Length; i++)
		{
			int eraId = array[i];
			// First throws if the calendar reports an era id that has no entry in the table.
			JapaneseEra era = Eras.First(candidate => candidate.Id == eraId);
			// Only placeholder values are replaced; names already present in the table are kept.
			if (era.Name == "??")
			{
				era.Name = array4[i];
			}
			if (era.Initial == "?")
			{
				era.Initial = array2[i];
			}
			if (era.Abbreviation == "?")
			{
				era.Abbreviation = array3[i];
			}
		}
	}
}
