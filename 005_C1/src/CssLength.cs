/*
 * Value type pairing a number with a length unit, built from numbers or parsed from CSS-like text
 * such as "12.5pt", compared by unit and value, and written back as number plus unit suffix.
 * Parsing scans the leading numeric run, maps the rest to a unit through _GetTypeFromString, and
 * reads the number with the given culture, falling back to the invariant one. Kind1 values are
 * truncated to whole numbers on each construction path that yields Kind1, and Format writes them
 * as integers.
 */
using System;

internal struct CssLength
{
	internal const int MaxValue = Int16.MaxValue;
	internal const int MinValue = Int16.MinValue;
	/// <summary>
	/// Zero value with the default unit, so IsUnitless is true and Format returns an empty string.
	/// </summary>
	public static readonly CssLength Empty;
	private readonly TrackKind _mUnitType;
	private readonly double _mVal;

	static CssLength()
	{
		Empty = default(CssLength);
	}

	/// <summary>
	/// This constructor assumes pixels
	/// </summary>
	/// <param name="value"></param>
	public CssLength(int value)
	{
		// The allowed range is that of Int16, -32768 to 32767; the unit is Kind1, which Format
		// writes as "px".
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		_mVal = (double)value;
		_mUnitType = TrackKind.Kind1;
	}

	public CssLength(double value)
	{
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		// The int cast drops the fraction, so 12.7 is stored as 12.
		_mVal = (int)value;
		_mUnitType = TrackKind.Kind1;
	}

	public CssLength(double value, TrackKind type)
	{
		if (value < MinValue || value > MaxValue)
		{
			throw new ArgumentOutOfRangeException("value");
		}
		// Only Kind1 values are truncated; Percent(12.5) keeps 12.5.
		if (type == TrackKind.Kind1)
			_mVal = (int)value;
		else
			_mVal = value;
		_mUnitType = type;
	}

	public CssLength(string cssFormattedValue)
		: this(cssFormattedValue, System.Globalization.CultureInfo.CurrentCulture, TrackKind.Kind1)
	{
	}

	public CssLength(string cssFormattedValue, System.Globalization.CultureInfo formatProvider)
		: this(cssFormattedValue, formatProvider, TrackKind.Kind1)
	{
	}

	internal CssLength(string cssFormattedValue, System.Globalization.CultureInfo formatProvider, TrackKind defaultUnit)
	{
		// Null or empty text yields the same zero, unitless value as Empty instead of throwing.
		if (String.IsNullOrEmpty(cssFormattedValue))
		{
			_mVal = 0;
			_mUnitType = default(TrackKind);
			return;
		}

		if (formatProvider == null)
		{
			formatProvider = System.Globalization.CultureInfo.CurrentCulture;
		}

		// Lower-casing lets "PX" and "Px" match the unit names in _GetTypeFromString.
		String str = cssFormattedValue.Trim().ToLower(System.Globalization.CultureInfo.InvariantCulture);

		int length = str.Length;
		int numIndex = -1;

		// numIndex ends at the last character of the leading run of digits, signs, dots and
		// commas; for "12.5pt" it stops at 3, so "12.5" is the number and "pt" the unit text.
		for (int i = 0; i < length; i++)
		{
			char c = str[i];
			if (((c < '0' || c > '9') && (c != '-' && c != '+' && c != '.' && c != ',')))
			{
				break;
			}
			numIndex = i;
		}

		// Text that starts with any other character, such as "px" or "auto", has no numeric run.
		if (numIndex == -1)
		{
			throw new FormatException("UnitParseNoDigits");
		}

		if (numIndex < (length - 1))
		{
			// Only the first token after the number is used; for "12 px" the scan stops at the
			// space, the first token is empty and _GetTypeFromString returns Kind1.
			_mUnitType = _GetTypeFromString(str.Substring(numIndex + 1).Split(new Char[] { '\r', ' ', '\n', '\t', ':' })[0]);

		}
		else
		{
			// Text that is all number, like "12", takes the caller's default unit, which the
			// public constructors pass as Kind1.
			this._mUnitType = defaultUnit;
		}

		// Commas become dots, so "1,5" reaches the converter as "1.5".
		String s = str.Substring(0, numIndex + 1).Replace(',', '.');

		float localValue;
		if (!_GetSingleFromString(s, formatProvider, out localValue))
		{
			// When parsing with a given culture fails, the invariant culture, whose decimal point
			// the text now uses, is tried once; if that fails too, a FormatException is thrown.
			if (!_GetSingleFromString(s, System.Globalization.CultureInfo.InvariantCulture, out localValue))
				throw new FormatException("UnitParseNumericPart");
		}

		_mVal = localValue;

		// Truncation happens after parsing, so "12.9px" stores 12.
		if (_mUnitType == TrackKind.Kind1)
		{
			this._mVal = (Int32)this._mVal;
		}
		// This bound of 99999.9 differs from the Int16 bound used by the numeric constructors.
		if (_mVal < -99999.9 || _mVal > 99999.9)
			throw new ArgumentOutOfRangeException("value");
	}

	/// <summary>
	/// Plain int values convert implicitly to Kind1 lengths, so the Int16 range check applies and
	/// can throw.
	/// </summary>
	public static implicit operator CssLength(int n)
	{
		return FromPixels(n);
	}

	/// <summary>
	/// Any conversion exception is caught and reported as false, leaving single at -1.
	/// </summary>
	private static bool _GetSingleFromString(string s, System.Globalization.CultureInfo cultureInfo, out float single)
	{
		single = -1.0f;
		try
		{
			System.ComponentModel.TypeConverter converter = new System.ComponentModel.SingleConverter();
			single = (Single)converter.ConvertFromString(null, cultureInfo, s);
			return true;
		}
		catch
		{
			return false;
		}
	}

	public bool IsUnitless
	{
		get { return _mUnitType == default(TrackKind); }
	}

	/// <summary>
	/// A unitless value reports Kind1 here, while Equals and == still compare the stored unit.
	/// </summary>
	public TrackKind Unit
	{
		get
		{
			if (!IsUnitless)
			{
				return _mUnitType;
			}
			return TrackKind.Kind1;
		}
	}

	public double Number
	{
		get { return _mVal; }
	}

	/// <summary>
	/// Combines the same two fields Equals compares, so equal values hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		return _mUnitType.GetHashCode() ^ _mVal.GetHashCode();
	}

	public override bool Equals(object o)
	{
		if ((o == null) || !(o is CssLength))
		{
			return false;
		}

		CssLength h = (CssLength)o;

		return ((h._mUnitType == _mUnitType) && (h._mVal == _mVal));
	}

	public static bool operator ==(CssLength left, CssLength right)
	{
		return left._mUnitType == right._mUnitType && left._mVal == right._mVal;
	}

	public static bool operator !=(CssLength left, CssLength right)
	{
		return left._mUnitType != right._mUnitType || left._mVal != right._mVal;
	}

	private static String _GetStringFromType(TrackKind val)
	{
		switch (val)
		{
			case TrackKind.Kind1:
				return "px";

			case TrackKind.Kind2:
				return "pt";

			case TrackKind.Kind3:
				return "pc";

			case TrackKind.Kind4:
				return "in";

			case TrackKind.Kind5:
				return "mm";

			case TrackKind.Kind6:
				return "cm";

			case TrackKind.Kind7:
				return "%";

			case TrackKind.Kind8:
				return "em";

			case TrackKind.Kind9:
				return "ex";

			default:
				return String.Empty;
		}
	}

	/// <summary>
	/// Only text up to a space or '!' is read, so "px!important" gives Kind1. Empty text gives
	/// Kind1; vh, vw, vmax, vmin and rem all map to Kind8, the same as em, and any other name
	/// throws ArgumentOutOfRangeException.
	/// </summary>
	private static TrackKind _GetTypeFromString(String s)
	{
		s = s.Split(new Char[] { ' ', '!' })[0];
		if (String.IsNullOrEmpty(s))
		{
			return TrackKind.Kind1;
		}

		if (s.Equals("px"))
		{
			return TrackKind.Kind1;
		}
		else if (s.Equals("pt"))
		{
			return TrackKind.Kind2;
		}
		else if (s.Equals("%"))
		{
			return TrackKind.Kind7;
		}
		else if (s.Equals("pc"))
		{
			return TrackKind.Kind3;
		}
		else if (s.Equals("in"))
		{
			return TrackKind.Kind4;
		}
		else if (s.Equals("mm"))
		{
			return TrackKind.Kind5;
		}
		else if (s.Equals("cm"))
		{
			return TrackKind.Kind6;
		}
		else if (s.Equals("em"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("vh"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("vw"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("vmax"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("vmin"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("rem"))
		{
			return TrackKind.Kind8;
		}
		else if (s.Equals("ex"))
		{
			return TrackKind.Kind9;
		}
		throw new ArgumentOutOfRangeException("value");
	}

	public static CssLength ParseCurrent(String source)
	{
		return new CssLength(source, System.Globalization.CultureInfo.CurrentCulture);
	}

	public static CssLength ParseWithCulture(String source, System.Globalization.CultureInfo cultureInfo)
	{
		return new CssLength(source, cultureInfo);
	}

	public static CssLength Percent(double value)
	{
		return new CssLength(value, TrackKind.Kind7);
	}

	public static CssLength FromPixels(int value)
	{
		return new CssLength(value);
	}

	public static CssLength FromPoints(int value)
	{
		return new CssLength((double)value, TrackKind.Kind2);
	}

	public override String ToString()
	{
		return Format(System.Globalization.CultureInfo.CurrentCulture);
	}

	public String ToStringWith(System.Globalization.CultureInfo cultureInfo)
	{
		return Format(cultureInfo);
	}

	/// <summary>
	/// A unitless value prints as an empty string; Kind1 is written as an integer and other units
	/// through Single, so Percent(50) gives "50%" and FromPoints(10) gives "10pt".
	/// </summary>
	public String Format(IFormatProvider format)
	{
		if (IsUnitless)
		{
			return String.Empty;
		}

		String s;
		if (_mUnitType == TrackKind.Kind1)
		{
			s = ((Int32)_mVal).ToString(format);
		}
		else
		{
			s = ((Single)_mVal).ToString(format);
		}
		return s + _GetStringFromType(_mUnitType);
	}
}
