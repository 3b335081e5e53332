using System;
using System.Collections.Generic;
using System.Globalization;

namespace C1.Document
{
	/// <summary>
	/// Structure that represents length.
	/// </summary>
	public struct Unit
	{
		#region fields and properties
		double _value;
		/// <summary>
		/// Value of the unit.
		/// </summary>
		public double Value { get { return _value; } }
		UnitTypeEnum _units;
		/// <summary>
		/// Unit type.
		/// </summary>
		public UnitTypeEnum Units { get { return _units; } }
		#endregion

		#region static
		/// <summary>
		/// Millimetres per inch constant. (mmpi)
		/// </summary>
		public const double MmPerInch = 25.4;

		/// <summary>
		/// Default unit resolution.
		/// </summary>
		public const double DocumentUnitsPerInch = 300;

		/// <summary>
		/// Points per inch constant. (ppi) = 72 pt.
		/// </summary>
		public const double PointsPerInch = 72.0;

		/// <summary>
		/// Twips per inch constant. (tpi) = 1440 tw.
		/// 1 twip is 1/20 of a printer's point.
		/// </summary>
		public const double TwipsPerInch = 1440.0;

		/// <summary>
		/// Pica per inch constant. (ppi)  = 6 pc.
		/// 1 pc is 12 pt.
		/// </summary>
		public const double PicaPerInch = 6.0;

		/// <summary>
		/// Centimeters per inch constant. (cmpi)
		/// </summary>
		public const double CmPerInch = 2.54;

		/// <summary>
		/// Assumed screen resolution in pixel per inch.
		/// </summary>
		public const double DisplayPerInch = 75;

		/// <summary>
		/// Device independent unit per inch.
		/// </summary>
		public const double DipPerInch = 96;

		/// <summary>
		/// Millimetres per inch constant. (mmpi)
		/// </summary>
		public const float MmPerInchF = 25.4f;

		/// <summary>
		/// Default unit resolution.
		/// </summary>
		public const float DocumentUnitsPerInchF = 300;

		/// <summary>
		/// Points per inch constant. (ppi) = 72 pt.
		/// </summary>
		public const float PointsPerInchF = 72.0f;

		/// <summary>
		/// Twips per inch constant. (tpi) = 1440 tw.
		/// 1 twip is 1/20 of a printer's point.
		/// </summary>
		public const float TwipsPerInchF = 1440.0f;

		/// <summary>
		/// Pica per inch constant. (ppi)  = 6 pc.
		/// 1 pc is 12 pt.
		/// </summary>
		public const float PicaPerInchF = 6.0f;

		/// <summary>
		/// Centimeters per inch constant. (cmpi)
		/// </summary>
		public const float CmPerInchF = 2.54f;

		/// <summary>
		/// Assumed screen resolution in pixel per inch.
		/// </summary>
		public const float DisplayPerInchF = 75;

		/// <summary>
		/// Unit with zero value.
		/// </summary>
		static public readonly Unit Zero = new Unit(0, UnitTypeEnum.Document);

		/// <summary>
		/// Default pen width.
		/// </summary>
		static public readonly Unit LineWidth = new Unit(1.0, UnitTypeEnum.Point);

		/// <summary>
		/// Default bold pen width.
		/// </summary>
		static public readonly Unit BoldLineWidth = new Unit(2.0, UnitTypeEnum.Point);

		/// <summary>
		/// Unit with positive infinity value.
		/// </summary>
		static public readonly Unit PositiveInfinity = new Unit(Double.PositiveInfinity, UnitTypeEnum.Mm);

		/// <summary>
		/// The order must follow the numeric values of UnitTypeEnum, because UnitTypeToString
		/// indexes this array by the enum value. A new unit type needs its abbreviation at the
		/// matching position.
		/// </summary>
		static readonly string[] Abbreviations = new string[]
			{
				"doc",	// Document
				"in",	// Inch
				"mm",	// Millimeter 
				"pc",	// Pica
				"pt",	// Point
				"tw",	// Twip
				"inhs",	// InchHundredths
				"dsp",	// Display
				"cm",	// Centimeter
				"dip",	// Dip
			};

		/// <summary>
		/// Maps lowercase abbreviations back to unit types. Keep its keys identical to
		/// Abbreviations so every string produced by ToString parses back. Dictionary.Add throws on
		/// a duplicate key, which would fail the type initializer.
		/// </summary>
		static readonly Dictionary<string, UnitTypeEnum> _typeMap = new Dictionary<string, UnitTypeEnum>();

		static Unit()
		{
			_typeMap.Add("doc", UnitTypeEnum.Document);
			_typeMap.Add("in", UnitTypeEnum.Inch);
			_typeMap.Add("mm", UnitTypeEnum.Mm);
			_typeMap.Add("pc", UnitTypeEnum.Pica);
			_typeMap.Add("pt", UnitTypeEnum.Point);
			_typeMap.Add("tw", UnitTypeEnum.Twip);
			_typeMap.Add("inhs", UnitTypeEnum.InHs);
			_typeMap.Add("dsp", UnitTypeEnum.Display);
			_typeMap.Add("cm", UnitTypeEnum.Cm);
			_typeMap.Add("dip", UnitTypeEnum.Dip);
		}


		/// <summary>
		/// Converts string presentation of unit type to <see cref="UnitTypeEnum"/> value.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <param name="value">When this method returns, contains a <see cref="UnitTypeEnum"/> value equivalent to the value contained in <paramref name="s"/>, if the conversion succeeded, or one that is zero if the conversion failed</param>
		static public bool StringToUnitType(string s, ref UnitTypeEnum value)
		{
			// Null or empty input fails and leaves value unchanged.
			if (string.IsNullOrEmpty(s)) return false;
			// The map holds only lowercase keys, so this lowering is what makes the lookup
			// case-insensitive; "MM" becomes "mm".
			s = s.ToLower();
			return _typeMap.TryGetValue(s, out value);
		}

		/// <summary>
		/// Converts the specified unit type to its equivalent string representation.
		/// </summary>
		/// <param name="value">A <see cref="UnitTypeEnum"/> value to convert.</param>
		/// <returns>The string representation of <paramref name="value"/> like "in", "cm", ...</returns>
		static public string UnitTypeToString(UnitTypeEnum value)
		{
			// There is no range check: a value outside the array length throws
			// IndexOutOfRangeException.
			return Abbreviations[(int)value];
		}
	
		#region type conversion
		/// <summary>
		/// The string always carries the abbreviation, so it can be passed back through the string
		/// conversion below.
		/// </summary>
		public static implicit operator string(Unit value)
		{
			return value.ToString();
		}

		/// <summary>
		/// Throws for any string TryParse rejects, including null, empty and a bare number without
		/// a unit.
		/// </summary>
		public static implicit operator Unit(string value)
		{
			return new Unit(value);
		}
		#endregion
		#endregion

		#region ctor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">Value of the unit.</param>
		/// <param name="unitType">Type of unit.</param>
		public Unit(double value, UnitTypeEnum unitType)
		{
			_value = value;
			_units = unitType;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="str">String that contains the value and type of unit.</param>
		public Unit(string str)
		{
			if (!Unit.TryParse(str, out _value, out _units))
				throw new Exception(string.Format(Strings.InvalidString, str, typeof(Unit)));
		}
		#endregion

		#region tostring
		/// <summary>
		/// String that represents unit.
		/// </summary>
		public override string ToString()
		{
			// Writes the value followed by the abbreviation, e.g. 10 and Mm give "10mm". It uses
			// the same format provider as TryParse, so the text parses back to the same unit.
			return _value.ToString(Utils.DecimalPointFormat) + Unit.UnitTypeToString(_units);
		}

		/// <summary>
		/// Converts this <see cref="Unit"/> to the specified unit type.
		/// </summary>
		/// <param name="to">Unit type to convert to.</param>
		public double Convert(UnitTypeEnum to)
		{
			return Convert(_value, _units, to);
		}

		/// <summary>
		/// Parses the representation of the unit to create an equivalent Unit structure.
		/// </summary>
		/// <param name="s">Unit to create.</param>
		/// <param name="value">When this method returns, contains the value of the unit.</param>
		/// <param name="units">When this method returns, contains the unit type.</param>
		public static bool TryParse(string s, out double value, out UnitTypeEnum units)
		{
			// The defaults are set first so the out parameters are assigned on every failure path.
			value = 0;
			units = UnitTypeEnum.Document;
			if (string.IsNullOrEmpty(s)) return false;
			// Walks back over trailing letters, which form the unit suffix. For "10mm", last stops
			// at index 1, giving "10" and "mm". A string of letters only leaves last at -1 and
			// fails.
			int last = s.Length - 1;
			while(last >= 0 && char.IsLetter(s, last))
				last--;
			if (last < 0) return false;

			// NumberStyles.Any allows leading and trailing whitespace and a sign, so "10 mm" and
			// "-5pt" parse.
			if (!double.TryParse( s.Substring(0, last + 1), NumberStyles.Any, Utils.DecimalPointFormat, out value))
				return false;

			// An empty suffix, as in "12", is not a known unit, so a number without a unit fails.
			if (!Unit.StringToUnitType(s.Substring(last + 1), ref units))
				return false;

			return true;
		}

		/// <summary>
		/// Parses the representation of the unit to create an equivalent Unit structure.
		/// </summary>
		/// <param name="s">Unit to create.</param>
		/// <param name="unit">When this method returns, contains the unit.</param>
		public static bool TryParse(string s, out Unit unit)
		{
			double value;
			UnitTypeEnum type;

			if (TryParse(s, out value, out type))
			{
				unit = new Unit(value, type);
				return true;
			}
			// On failure the out parameter holds Zero, a Document unit with value 0.
			unit = Unit.Zero;
			return false;
		}

		/// <summary>
		/// Parses the representation of the unit to create an equivalent Unit structure.
		/// </summary>
		/// <param name="s">Unit to create.</param>
		/// <returns>A new Unit structure.</returns>
		public static Unit Parse(string s)
		{
			Unit unit;

			if (TryParse(s, out unit))
			{
				return unit;
			}

			// Throws Exception with the InvalidString message for any input TryParse rejects.
			throw new Exception(string.Format(Strings.InvalidString, s, typeof(Unit)));
		}
		#endregion tostring

		#region convert
		/// <summary>
		/// Converts a value expressed in the device units specified by <paramref name="fromDpi"/> to the specified unit type.
		/// </summary>
		/// <param name="value">The value expressed in device units specified by <paramref name="fromDpi"/>.</param>
		/// <param name="fromDpi">The device units, DPI, to convert from.</param>
		/// <param name="to">The measurement unit to convert to.</param>
		public static double Convert(double value, double fromDpi, UnitTypeEnum to)
		{
			// Infinite values pass through unchanged, whatever the target units.
			if (double.IsPositiveInfinity(value) ||double.IsNegativeInfinity(value)) 
				return value;
			// The result is value * (target units per inch) / fromDpi. For example, 150 pixels at
			// 300 DPI to Point: 150 * 72 / 300 = 36.
			switch (to)
			{
				case UnitTypeEnum.Document:
					return value * DocumentUnitsPerInch / fromDpi;
                case UnitTypeEnum.Inch:
					return value / fromDpi;
				case UnitTypeEnum.InHs:	// 1/100 inch
					return value * 100.0 / fromDpi;
				case UnitTypeEnum.Mm:
					return value * MmPerInch / fromDpi;
				case UnitTypeEnum.Pica:
					return value * PicaPerInch / fromDpi;
				case UnitTypeEnum.Point:
					return value * PointsPerInch / fromDpi;
				case UnitTypeEnum.Twip:
					return value * TwipsPerInch / fromDpi;
				case UnitTypeEnum.Display:
					return value * DisplayPerInch / fromDpi;
                case UnitTypeEnum.Cm:
					return value * CmPerInch / fromDpi;
				case UnitTypeEnum.Dip:
					return value * DipPerInch / fromDpi;
			}
			// Reached only for a UnitTypeEnum value that has no case above.
			throw new ArgumentException();
		}

		/// <summary>
		/// Converts a value expressed in the specified unit type to the device units specified by <paramref name="toDpi"/>.
		/// </summary>
		/// <param name="value">The value expressed in the specified unit type to convert to device units.</param>
		/// <param name="from">The unit type to convert from.</param>
		/// <param name="toDpi">The device units, DPI, to convert to.</param>
		public static double Convert(double value, UnitTypeEnum from, double toDpi)
		{
			if (double.IsPositiveInfinity(value) || double.IsNegativeInfinity(value)) 
				return value;
			// The result is value / (source units per inch) * toDpi. For example, 36 pt at 96 DPI:
			// 36 / 72 * 96 = 48.
			switch (from)
			{
				case UnitTypeEnum.Document: return value / DocumentUnitsPerInch * toDpi;
				case UnitTypeEnum.Inch:	return value * toDpi;
				case UnitTypeEnum.InHs:	return value / 100.0 * toDpi; 	// 1/100 inch
				case UnitTypeEnum.Mm:	return value / MmPerInch * toDpi;
				case UnitTypeEnum.Pica:	return value / PicaPerInch * toDpi;
				case UnitTypeEnum.Point:return value / PointsPerInch * toDpi;
				case UnitTypeEnum.Twip:	return value / TwipsPerInch * toDpi;
				case UnitTypeEnum.Display:	return value / DisplayPerInch * toDpi;
                case UnitTypeEnum.Cm:	return value / CmPerInch * toDpi;
				case UnitTypeEnum.Dip:	return value / DipPerInch * toDpi;
			}
			throw new ArgumentException();
		}

		/// <summary>
		/// Converts a value expressed in the specified unit type to the new unit type specified.
		/// </summary>
		/// <param name="value">The value expressed in unit type <paramref name="from"/> which need to convert new unit type specified.</param>
		/// <param name="from">The unit type to convert from.</param>
		/// <param name="to">The new unit type to convert to.</param>
		public static double Convert(double value, UnitTypeEnum from, UnitTypeEnum to)
		{
			// Equal types return the value untouched, even for a type that no switch case handles.
			if (from == to || double.IsPositiveInfinity(value) ||double.IsNegativeInfinity(value)) 
				return value;

			// Converts through inches, first from the source and then to the target. For example,
			// 10 mm: 10 / 25.4 = 0.3937 in, times 72 = 28.35 pt.
			double ins = 0;

			switch (from)
			{
				case UnitTypeEnum.Document: ins = value / DocumentUnitsPerInch; break;
				case UnitTypeEnum.Inch: ins = value; break;
				case UnitTypeEnum.InHs: ins = value / 100.0; break; 	// 1/100 inch
				case UnitTypeEnum.Mm: ins = value / MmPerInch; break;
				case UnitTypeEnum.Pica: ins = value / PicaPerInch; break;
				case UnitTypeEnum.Point: ins = value / PointsPerInch; break;
				case UnitTypeEnum.Twip: ins = value / TwipsPerInch; break;
				case UnitTypeEnum.Display: ins = value / DisplayPerInch; break;
				case UnitTypeEnum.Cm: ins = value / CmPerInch; break;
				case UnitTypeEnum.Dip: ins = value / DipPerInch; break;
				default : throw new ArgumentException();
			}

			switch (to)
			{
				case UnitTypeEnum.Document: return ins * DocumentUnitsPerInch;
				case UnitTypeEnum.Inch:	return ins;
				case UnitTypeEnum.InHs:	return ins * 100.0; 	// 1/100 inch
				case UnitTypeEnum.Mm:	return ins * MmPerInch;
				case UnitTypeEnum.Pica:	return ins * PicaPerInch;
				case UnitTypeEnum.Point:return ins * PointsPerInch;
				case UnitTypeEnum.Twip:	return ins * TwipsPerInch;
				case UnitTypeEnum.Display:	return ins * DisplayPerInch;
				case UnitTypeEnum.Cm:	return ins * CmPerInch;
				case UnitTypeEnum.Dip:	return ins * DipPerInch;
			}
			throw new ArgumentException();
		}
		#endregion convert
	}
}
