/*
 * Converts user-entered strings into typed values, using settings that are either stored locally
 * or read from a ParseOwner. Each inheritable setting pairs a private field with a bit in Inherit:
 * while the bit is set, the getter returns the owner's value. A setter stores the value locally
 * and clears the bit, and the Reset methods set the bit again. Parse is the entry point: it checks
 * the null-text rules in IsTextDbNull, then either raises Parsing for FormatType.UseEvent or picks
 * a converter by destination type and format type, using ParseFixed, ParseFloat, ParseInteger,
 * ParseBoolean or ParseDateTime. Successful parses raise Parsed; conversion failures return false
 * and add the message to the ErrorInfo, while unsupported type and format pairs end in a thrown
 * FormatException.
 */
using C1.Win.Input.Localization;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Represents parsing details and logic used in converting input strings to any valid
	/// value type such as numbers, strings, and DateTime.
	/// </summary>
	[TypeConverter(typeof(GenericInheritConverter))]
	public class ParseInfo
	{
		/// <summary>
		/// Defines which properties to inherit from another ParseInfo instance.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(ParseInfoInheritProperties.All)]
		public ParseInfoInheritProperties Inherit
		{
			// Each ParseInfoInheritProperties bit set here makes the matching property getter read
			// from the owner instead of the local field; starting at All means every such property
			// follows the owner until it is assigned.
			get;
			set;
		} = ParseInfoInheritProperties.All;

		/// <summary>
		/// Backing fields for the inheritable string settings, used only while the matching Inherit
		/// bit is clear. They start empty and the setters turn null into empty, so code reading
		/// them can use Length without a null check.
		/// </summary>
		private string customFormat = "";
		private string nullText = "";
		private string errorMessage = "";

		private bool caseSensitive;
		private FormatType formatType;

		
		/// <summary>
		/// Determines the styles (flags) permitted in input strings representing numbers.
		/// </summary>
		[C1Description("ParseInfo.NumberStyle", "Determines the styles (flags) permitted in input strings representing numbers.")]
		[DefaultValue(NumberStyles.Any)]
		public NumberStyles NumberStyle { get; set; } = NumberStyles.Any;

		
		/// <summary>
		/// Determines the styles (flags) permitted in input strings representing date/time.
		/// </summary>
		[C1Description("ParseInfo.DateTimeStyle", "Determines the styles (flags) permitted in input strings representing date/time.")]
		[DefaultValue(DateTimeStyles.AllowWhiteSpaces)]
		public DateTimeStyles DateTimeStyle { get; set; } = DateTimeStyles.AllowWhiteSpaces;

		private bool trimStart;
		private bool emptyAsNull;
		/// <summary>
		/// trimEnd starts true and trimStart false, the same values Reset restores.
		/// </summary>
		private bool trimEnd = true;
		/// <summary>
		/// Source of every inherited value; it is assigned once in the constructor and never
		/// replaced.
		/// </summary>
		private ParseOwner owner;

		/// <summary>
		/// Every inherited getter, the owner-backed Reset methods, the trim setters,
		/// TypeRestriction and Parse dereference owner, so a null owner fails with
		/// NullReferenceException at the first such use.
		/// </summary>
		internal ParseInfo(ParseOwner owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Indicates whether string comparisons are case-sensitive.
		/// </summary>
		[C1Description("C1TextBox.CaseSensitive", "Indicates whether string comparisons are case-sensitive.")]
		public bool CaseSensitive
		{
			get
			{
				// Returns the owner's value while the CaseSensitive bit is set; the local field is
				// consulted only after the setter or a direct Inherit assignment has cleared that
				// bit.
				return (Inherit & ParseInfoInheritProperties.CaseSensitive) != 0
					 ? owner.CaseSensitive
					 : caseSensitive;
			}
			set
			{
				caseSensitive = value;
				// Clearing the bit detaches this property from the owner, so later changes to
				// owner.CaseSensitive no longer show through; ResetCaseSensitive, Reset or
				// assigning Inherit attach it again.
				Inherit &= ~ParseInfoInheritProperties.CaseSensitive;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeCaseSensitive()
		{
			// Serializes only a detached value that differs from the owner's current value; a
			// local value equal to the owner's is treated as nothing to persist.
			return (Inherit & ParseInfoInheritProperties.CaseSensitive) == 0 &&
				   (caseSensitive != owner.CaseSensitive);
		}

		protected void ResetCaseSensitive()
		{
			// Copies the owner's value into the field before setting the bit, so if the bit is
			// later cleared through Inherit the local value starts from what was showing.
			caseSensitive = owner.CaseSensitive;
			Inherit |= ParseInfoInheritProperties.CaseSensitive;
		}

		/// <summary>
		/// The format used for parsing.
		/// </summary>
		[C1Description("ParseInfo.FormatType", "The format used for parsing.")]
		[TypeConverter(typeof(FormatTypeConverter))]
		public FormatType FormatType
		{
			get
			{
				// Same inheritance rule as CaseSensitive: the owner's FormatType while the bit is
				// set, the local field otherwise.
				return (Inherit & ParseInfoInheritProperties.FormatType) != 0
					 ? owner.FormatType
					 : formatType;
			}
			set
			{
				formatType = value;
				Inherit &= ~ParseInfoInheritProperties.FormatType;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeFormatType()
		{
			// Unlike CaseSensitive, a detached FormatType is compared with the fixed DefaultFormat
			// rather than with the owner's value.
			return (Inherit & ParseInfoInheritProperties.FormatType) == 0 &&
				   (formatType != FormatType.DefaultFormat);
		}

		protected void ResetFormatType()
		{
			// Restores DefaultFormat rather than the owner's value, matching the test in
			// ShouldSerializeFormatType.
			formatType = FormatType.DefaultFormat;
			Inherit |= ParseInfoInheritProperties.FormatType;
		}

		/// <summary>
		/// Custom format specifies (in parsing used for DateTime and Boolean types only).
		/// </summary>
		[C1Description("ParseInfo.CustomFormat", "Custom format specifies (in parsing used for DateTime and Boolean types only).")]
		public string CustomFormat
		{
			get
			{
				return (Inherit & ParseInfoInheritProperties.CustomFormat) != 0
					 ? owner.CustomFormat
					 : customFormat;
			}
			set
			{
				// A null assignment stores an empty string and still detaches from the owner, so
				// setting null is not the same as ResetCustomFormat.
				customFormat = (value == null) ? "" : value;
				Inherit &= ~ParseInfoInheritProperties.CustomFormat;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeCustomFormat()
		{
			// Detached string settings are serialized only when non-empty;
			// ShouldSerializeErrorMessage and ShouldSerializeNullText follow the same rule.
			return (Inherit & ParseInfoInheritProperties.CustomFormat) == 0 &&
				   (!string.IsNullOrEmpty(customFormat));
		}

		protected void ResetCustomFormat()
		{
			customFormat = "";
			Inherit |= ParseInfoInheritProperties.CustomFormat;
		}

		/// <summary>
		/// The string representing DbNull value.
		/// </summary>
		[C1Description("FormatInfo.NullText", "The string representing DbNull value.")]
		public string NullText
		{
			get
			{
				return (Inherit & ParseInfoInheritProperties.NullText) != 0
					 ? owner.NullText
					 : nullText;
			}
			set
			{
				// As with CustomFormat, null becomes empty; an empty effective NullText disables
				// text matching in IsTextDbNull and leaves the decision to EmptyAsNull.
				nullText = (value == null) ? "" : value;
				Inherit &= ~ParseInfoInheritProperties.NullText;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeNullText()
		{
			return (Inherit & ParseInfoInheritProperties.NullText) == 0 &&
				   (nullText.Length != 0);
		}

		protected void ResetNullText()
		{
			nullText = "";
			Inherit |= ParseInfoInheritProperties.NullText;
		}

		/// <summary>
		/// Indicates whether empty strings are interpreted as null values (System.DbNull).
		/// </summary>
		[C1Description("C1TextBox.EmptyAsNull", "Indicates whether empty strings are interpreted as null values (System.DbNull).")]
		public bool EmptyAsNull
		{
			get
			{
				return (Inherit & ParseInfoInheritProperties.EmptyAsNull) != 0
					 ? owner.EmptyAsNull
					 : emptyAsNull;
			}
			set
			{
				// Stored and detached like CaseSensitive; the value only matters in IsTextDbNull,
				// and only when no NullText is set.
				emptyAsNull = value;
				Inherit &= ~ParseInfoInheritProperties.EmptyAsNull;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeEmptyAsNull()
		{
			return (Inherit & ParseInfoInheritProperties.EmptyAsNull) == 0 &&
				   (emptyAsNull != owner.EmptyAsNull);
		}

		protected void ResetEmptyAsNull()
		{
			emptyAsNull = owner.EmptyAsNull;
			Inherit |= ParseInfoInheritProperties.EmptyAsNull;
		}

		/// <summary>
		/// Error message shown in the standard message box and/or in the exception.
		/// </summary>
		[C1Description("ErrorInfo.ErrorMessage", "Error message shown in the standard message box and/or in the exception.")]
		public string ErrorMessage
		{
			get
			{
				// While inherited, the message comes from owner.m_ac() rather than from a property
				// of the owner; the local message is returned only after the setter detaches it.
				return (Inherit & ParseInfoInheritProperties.ErrorMessage) != 0
					 ? owner.m_ac()
					 : errorMessage;
			}
			set
			{
				errorMessage = (value == null) ? "" : value;
				Inherit &= ~ParseInfoInheritProperties.ErrorMessage;
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeErrorMessage()
		{
			return (Inherit & ParseInfoInheritProperties.ErrorMessage) == 0 &&
				   (!string.IsNullOrEmpty(errorMessage));
		}

		protected void ResetErrorMessage()
		{
			errorMessage = "";
			Inherit |= ParseInfoInheritProperties.ErrorMessage;
		}

		/// <summary>
		/// Indicates whether leading spaces are removed before parsing.
		/// </summary>
		[C1Description("FormatInfo.TrimStart", "Indicates whether leading spaces are removed before parsing.")]
		public bool TrimStart
		{
			get
			{
				return (Inherit & ParseInfoInheritProperties.TrimStart) != 0
					 ? owner.TrimStart
					 : trimStart;
			}
			set
			{
				trimStart = value;
				Inherit &= ~ParseInfoInheritProperties.TrimStart;
				// Unlike the other setters, the trim setters also call owner.Update() after the
				// change; ResetTrimStart and ResetTrimEnd do not make that call.
				owner.Update();
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeTrimStart()
		{
			// Same rule as ShouldSerializeCaseSensitive: detached and different from the owner's
			// current TrimStart.
			return (Inherit & ParseInfoInheritProperties.TrimStart) == 0 &&
				   (trimStart != owner.TrimStart);
		}

		protected void ResetTrimStart()
		{
			trimStart = owner.TrimStart;
			Inherit |= ParseInfoInheritProperties.TrimStart;
		}

		/// <summary>
		/// Indicates whether trailing spaces are removed before parsing.
		/// </summary>
		[C1Description("FormatInfo.TrimEnd", "Indicates whether trailing spaces are removed before parsing.")]
		public bool TrimEnd
		{
			get
			{
				return (Inherit & ParseInfoInheritProperties.TrimEnd) != 0
					 ? owner.TrimEnd
					 : trimEnd;
			}
			set
			{
				trimEnd = value;
				Inherit &= ~ParseInfoInheritProperties.TrimEnd;
				// Mirrors the TrimStart setter, including the owner.Update() call after detaching.
				owner.Update();
			}
		}

		/// <summary>
		/// This function is used by the design-time environment to determine
		/// whether to serialize the property.
		/// </summary>
		protected bool ShouldSerializeTrimEnd()
		{
			return (Inherit & ParseInfoInheritProperties.TrimEnd) == 0 &&
				   (trimEnd != owner.TrimEnd);
		}

		protected void ResetTrimEnd()
		{
			trimEnd = owner.TrimEnd;
			Inherit |= ParseInfoInheritProperties.TrimEnd;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TypeRestriction TypeRestriction
		{
			// Read-only and always taken from owner.m_ae(); there is no local value or Inherit bit
			// for it.
			get { return owner.m_ae(); }
		}

		/// <summary>
		/// Programmatic parsing of the input string.
		/// </summary>
		[C1Description("ParseInfo.Parsing", "Programmatic parsing of the input string.")]
		public event EventHandler<ParseEventArgs> Parsing;

		/// <summary>
		/// Raises the <see cref="Parsing"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnParsing(ParseEventArgs e)
		{
			// Raised only from Parse when the effective FormatType is UseEvent, before any
			// built-in conversion; Parse reads Succeeded and Value back from the arguments after
			// the handlers return.
			Parsing?.Invoke(this, e);
		}

		/// <summary>
		/// Occurs after the input string value has been converted to the DataType.
		/// </summary>
		[C1Description("C1TextBox.Parsed", "Occurs after the input string value has been converted to the DataType.")]
		public event EventHandler<ParseEventArgs> Parsed;

		/// <summary>
		/// Raises the <see cref="Parsed"/> event.
		/// </summary>
		/// <param name="e">Event data.</param>
		protected virtual void OnParsed(ParseEventArgs e)
		{
			// Raised by Parse after every successful conversion, including the null-text case
			// where the value is DBNull.Value and the UseEvent case after Parsing succeeds.
			Parsed?.Invoke(this, e);
		}

		public void Reset()
		{
			// Setting Inherit to All first reattaches every inheritable property to the owner, so
			// the field values assigned below matter only if bits are later cleared; NumberStyle
			// and DateTimeStyle are not inheritable and are restored directly. Event subscriptions
			// are left unchanged.
			Inherit = ParseInfoInheritProperties.All;

			NumberStyle = NumberStyles.Any;
			DateTimeStyle = DateTimeStyles.AllowWhiteSpaces;
			customFormat = "";
			errorMessage = "";
			caseSensitive = false;
			formatType = FormatType.DefaultFormat;
			nullText = "";
			emptyAsNull = false;
			trimStart = false;
			trimEnd = true;
		}

		public bool IsTextDbNull(string text, CultureInfo culture)
		{
			// The text passes through TextTrimmer.m_a with the effective TrimStart and TrimEnd
			// values before the tests below.
			text = TextTrimmer.m_a(text, TrimStart, TrimEnd);
			bool isEmpty = string.IsNullOrEmpty(text);
			bool noNullText = string.IsNullOrEmpty(NullText);
			// Text counts as null in two cases. In the first, the text is empty, EmptyAsNull is on
			// and no NullText is set. In the second, the text is non-empty and equals NullText
			// under the culture's comparison, ignoring case unless CaseSensitive. For example,
			// with NullText "(none)" and case-insensitive comparison, "(NONE)" gives true, but
			// empty text gives false even with EmptyAsNull on, because a set NullText takes over.
			return ((isEmpty && EmptyAsNull) && noNullText) || (!isEmpty && !noNullText && (culture.CompareInfo.Compare(text, NullText, CaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase) == 0));
		}

		/// <summary>
		/// Each of GeneralNumber, Currency, FixedPoint, StandardNumber and Percent chooses its own
		/// NumberStyles, and any other format type reaches the throw after the try. Failures inside
		/// the try are rethrown as FormatException with the inner message appended in parentheses.
		/// </summary>
		public decimal ParseFixed(string text, FormatType formatType, CultureInfo culture)
		{
			try
			{
				switch (formatType)
				{
					case FormatType.GeneralNumber:
						// GeneralNumber accepts signs on either side, a decimal point, group
						// separators and an exponent. Under a culture with comma groups and period
						// decimals, "1,234.5e2" parses as 123450.
						return decimal.Parse(text, NumberStyles.AllowLeadingWhite |
							NumberStyles.AllowTrailingWhite |
							NumberStyles.AllowLeadingSign |
							NumberStyles.AllowTrailingSign |
							NumberStyles.AllowDecimalPoint |
							NumberStyles.AllowThousands |
							NumberStyles.AllowExponent,
							culture);
					// NumberStyles.Currency also allows the culture's currency symbol and
					// parentheses for negatives.
					case FormatType.Currency:
						return decimal.Parse(text,
							 NumberStyles.Currency,
							 culture);
					// FixedPoint accepts only a leading sign, a decimal point and surrounding
					// white space; group separators, currency symbols and exponents make the parse
					// fail.
					case FormatType.FixedPoint:
						return decimal.Parse(text,
							 NumberStyles.AllowLeadingWhite |
							 NumberStyles.AllowTrailingWhite |
							 NumberStyles.AllowLeadingSign |
							 NumberStyles.AllowDecimalPoint,
							 culture);
					case FormatType.StandardNumber:
						return decimal.Parse(text,
							 NumberStyles.Number,
							 culture);
					case FormatType.Percent:
						{
							// Percent text is stripped of its sign and percent symbol by hand,
							// following the culture's percent patterns, and the remaining digits
							// are parsed and divided by 100.
							NumberFormatInfo numberFormat = culture.NumberFormat;
							string str = numberFormat.PercentSymbol;
							int len2 = str.Length;

							// Lengths below are measured on the trimmed text; null becomes empty,
							// and an empty remainder makes decimal.Parse throw, which the catch
							// rethrows as FormatException.
							text = (text == null) ? "" : text.Trim();
							int len1 = text.Length;
							string str1 = numberFormat.NegativeSign;
							int lenSign = str1.Length;

							decimal val;

							CompareInfo compareInfo = culture.CompareInfo;

							int nStringPos = 0;
							int nStringLen;

							bool bPositive = false;
							// A leading negative sign is recognized only when the text is longer
							// than the sign. If found, the sign is skipped and the negative
							// pattern is used; otherwise the positive pattern applies.
							if (len1 > lenSign &&
								 compareInfo.Compare(text, 0, lenSign,
								 str1, 0, lenSign) == 0)
							{
								nStringPos += lenSign;
								len1 -= lenSign;
								nStringLen = numberFormat.PercentNegativePattern;
								// This flag records that the negative sign was consumed; the final
								// return negates the parsed value when it is set.
								bPositive = true;
							}
							else
							{
								nStringLen = numberFormat.PercentPositivePattern;
							}
							// The symbol is stripped only when the remaining text is longer than
							// it. Patterns 0 and 1 place the symbol after the number, so it is
							// compared at the end; pattern 2 places it first. Any other pattern
							// value strips nothing and leaves the symbol for decimal.Parse.
							if (len1 > len2)
							{
								if (nStringLen == 0 || nStringLen == 1)
								{
									// Example with NegativeSign "-", PercentSymbol "%" and
									// PercentNegativePattern 1: for "-12.5%", nStringPos becomes 1
									// and len1 becomes 5. The symbol compare at offset 1+5-1 = 5
									// matches, so len1 drops to 4 and "12.5" is parsed, divided by
									// 100 to 0.125, and returned as -0.125.
									if (compareInfo.Compare(text, nStringPos + len1 - len2,
										 len2, str, 0, len2) == 0)
									{
										len1 -= len2;
									}
								}
								else if (nStringLen == 2)
								{
									if (compareInfo.Compare(text, nStringPos, len2, str,
										 0, len2) == 0)
									{
										nStringPos += len2;
										len1 -= len2;
									}
								}
							}
							// When the percent separators differ from the number separators, they
							// are mapped onto the number ones so the NumberStyles.Number parse
							// below recognizes them; the decimal separator is replaced before the
							// group separator.
							if (numberFormat.PercentDecimalSeparator !=
								 numberFormat.NumberDecimalSeparator ||
								 numberFormat.PercentGroupSeparator !=
								 numberFormat.NumberGroupSeparator)
							{
								StringBuilder sb = new StringBuilder(text.Substring(nStringPos, len1));

								sb.Replace(numberFormat.PercentDecimalSeparator,
								  numberFormat.NumberDecimalSeparator);
								sb.Replace(numberFormat.PercentGroupSeparator,
								 numberFormat.NumberGroupSeparator);
								val = decimal.Parse(sb.ToString(),
								  NumberStyles.Number, culture) / 100;
							}
							else
							{
								val = decimal.Parse(text.Substring(nStringPos, len1),
								  NumberStyles.Number, culture) / 100;
							}
							// The sign was removed before parsing, so it is applied here to the
							// already divided value.
							return bPositive ? -val : val;
						}
				}
			}
			catch (Exception ex)
			{
				// The resource string is used as a format with the text, target type and format
				// type as arguments, and the inner message is appended in parentheses.
				string text1 = Strings.ExceptionMessages.ParsingFormatTypeError + " (" + ex.Message + ")";
				throw new FormatException(string.Format(CultureInfo.CurrentCulture, text1, text, typeof(decimal), formatType));
			}
			// Reached only when the switch has no case for formatType; this throw is outside the
			// try, so it is not wrapped again.
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, typeof(decimal),
				 formatType));
		}

		/// <summary>
		/// GeneralNumber is not included here; each branch of Parse decides separately whether
		/// GeneralNumber goes to ParseFixed, ParseFloat or ParseInteger.
		/// </summary>
		private bool IsFixedFormat(FormatType type)
		{
			return type == FormatType.Currency ||
						type == FormatType.FixedPoint ||
						type == FormatType.StandardNumber ||
						type == FormatType.Percent;
		}

		/// <summary>
		/// Only GeneralNumber, Scientific and RoundTrip are parsed, all with NumberStyles.Float.
		/// That style allows a leading sign, a decimal point and an exponent but no group
		/// separators; any other format type throws FormatException.
		/// </summary>
		public double ParseFloat(string text, FormatType formatType, CultureInfo culture)
		{
			try
			{
				if (formatType == FormatType.GeneralNumber ||
					 formatType == FormatType.Scientific ||
					 formatType == FormatType.RoundTrip)
				{
					return double.Parse(text, NumberStyles.Float, culture);
				}
			}
			catch (Exception ex)
			{
				string text1 = Strings.ExceptionMessages.ParsingFormatTypeError + " (" + ex.Message + ")";
				throw new FormatException(string.Format(CultureInfo.CurrentCulture, text1, text, typeof(double), formatType));
			}
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, typeof(double),
				 formatType));
		}

		/// <summary>
		/// GeneralNumber is also handled by ParseFloat but is left out here, as in IsFixedFormat,
		/// so callers add it where they want the floating path.
		/// </summary>
		private bool IsFloatFormat(FormatType type)
		{
			return type == FormatType.Scientific ||
						type == FormatType.RoundTrip;
		}

		/// <summary>
		/// GeneralNumber and Integer accept an optional sign and surrounding white space but no
		/// decimal point or group separators; other format types throw FormatException.
		/// </summary>
		public long ParseInteger(string text, FormatType formatType, CultureInfo culture)
		{
			try
			{
				switch (formatType)
				{
					case FormatType.GeneralNumber:
					case FormatType.Integer:
						return long.Parse(text,
						  NumberStyles.Integer,
						  culture);
					// NumberStyles.HexNumber takes bare hex digits with surrounding white space
					// and no sign or prefix, so "ff" yields 255.
					case FormatType.Hexadecimal:
						return long.Parse(text,
						  NumberStyles.HexNumber,
						  culture);
				}
			}
			catch (Exception ex)
			{
				string text1 = Strings.ExceptionMessages.ParsingFormatTypeError + " (" + ex.Message + ")";
				throw new FormatException(string.Format(CultureInfo.CurrentCulture, text1, text, typeof(long), formatType));
			}
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, typeof(long),
				 formatType));
		}

		private bool IsIntegerFormat(FormatType type)
		{
			return type == FormatType.Integer ||
						type == FormatType.Hexadecimal;
		}

		/// <summary>
		/// Matches text against a yes/no pair chosen by format type: localized strings for YesNo
		/// and OnOff, and bool.TrueString and bool.FalseString for TrueFalse. A non-match breaks
		/// out to the throw after the try, so it carries the plain error format rather than the
		/// wrapped one.
		/// </summary>
		public bool ParseBoolean(string text, FormatType formatType, CultureInfo culture)
		{
			try
			{
				switch (formatType)
				{
					case FormatType.YesNo:
						if (TryParseBoolean(text, Strings.MiscStrings.StrFormatYesNo_Yes,
							 Strings.MiscStrings.StrFormatYesNo_No, culture, out bool val))
						{
							return val;
						}
						break;
					case FormatType.TrueFalse:
						if (TryParseBoolean(text, bool.TrueString, bool.FalseString, culture, out bool val1))
						{
							return val1;
						}
						break;
					case FormatType.OnOff:
						if (TryParseBoolean(text, Strings.MiscStrings.StrFormatOnOff_On,
							 Strings.MiscStrings.StrFormatOnOff_Off, culture, out bool val2))
						{
							return val2;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				string text1 = Strings.ExceptionMessages.ParsingFormatTypeError + " (" + ex.Message + ")";
				throw new FormatException(string.Format(CultureInfo.CurrentCulture, text1, text, typeof(bool), formatType));
			}
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, typeof(bool),
				 formatType));
		}

		private bool IsBooleanFormat(FormatType type)
		{
			return type == FormatType.YesNo ||
						type == FormatType.TrueFalse ||
						type == FormatType.OnOff;
		}

		/// <summary>
		/// Accepts any non-empty prefix of yes or no, compared with the culture's rules and the
		/// effective case sensitivity. A prefix is rejected when it fits inside both words and both
		/// words start with the same letters of that length. Text longer than both words is
		/// rejected too.
		/// </summary>
		private bool TryParseBoolean(string text, string yes, string no, CultureInfo ci, out bool direct)
		{
			CompareInfo compareInfo = ci.CompareInfo;
			CompareOptions options = CaseSensitive ? CompareOptions.None :
																				CompareOptions.IgnoreCase;
			if (!string.IsNullOrEmpty(text) && yes != null && no != null)
			{
				int lenText = text.Length;
				int lenYes = yes.Length;
				int lenNo = no.Length;
				if (lenText <= lenYes || lenText <= lenNo)
				{
					// With yes "Yes" and no "No", "y" and "ye" give true and "n" gives false. With
					// yes "On" and no "Off", "o" is rejected because both words start with it,
					// "on" gives true and "of" gives false.
					if (lenText > lenYes || lenText > lenNo ||
						 compareInfo.Compare(yes, 0, lenText, no, 0, lenText, options) != 0)
					{
						if (lenText <= lenYes && compareInfo.Compare(text, 0, lenText,
							  yes, 0, lenText, options) == 0)
						{
							direct = true;
							return true;
						}
						if (lenText <= lenNo && compareInfo.Compare(text, 0, lenText,
							  no, 0, lenText, options) == 0)
						{
							direct = false;
							return true;
						}
					}
				}
			}
			// Null or empty text, a null word, an ambiguous prefix or no match leaves direct false
			// and returns false.
			direct = false;
			return false;
		}

		/// <summary>
		/// Each date/time format type maps to one exact pattern passed to DateTime.ParseExact with
		/// the culture and DateTimeStyle. The single-letter standard specifiers follow the
		/// culture's own patterns. Format types outside the list reach the throw after the try.
		/// </summary>
		public DateTime ParseDateTime(string text, FormatType formatType, CultureInfo culture)
		{
			System.Globalization.DateTimeStyles dtStyle = (System.Globalization.DateTimeStyles)DateTimeStyle;
			try
			{
				switch (formatType)
				{
					case FormatType.GeneralDate:
						// GeneralDate and ShortDateShortTime both use "g", the culture's short
						// date followed by its short time.
						return DateTime.ParseExact(text, "g", culture, dtStyle);
					case FormatType.LongDate:
						return DateTime.ParseExact(text, "D", culture, dtStyle);
					case FormatType.MediumDate:
						// MediumDate expects two day digits, a dash, the culture's abbreviated
						// month name, a dash and two year digits.
						return DateTime.ParseExact(text, "dd-MMM-yy", culture, dtStyle);
					case FormatType.ShortDate:
						return DateTime.ParseExact(text, "d", culture, dtStyle);
					case FormatType.LongTime:
						return DateTime.ParseExact(text, "T", culture, dtStyle);
					case FormatType.MediumTime:
						// MediumTime expects a two-digit 12-hour hour and minutes followed by the
						// culture's AM/PM designator.
						return DateTime.ParseExact(text, "hh:mm tt", culture, dtStyle);
					case FormatType.ShortTime:
						return DateTime.ParseExact(text, "t", culture, dtStyle);
					case FormatType.LongDateShortTime:
						return DateTime.ParseExact(text, "f", culture, dtStyle);
					case FormatType.LongDateLongTime:
						return DateTime.ParseExact(text, "F", culture, dtStyle);
					case FormatType.ShortDateShortTime:
						return DateTime.ParseExact(text, "g", culture, dtStyle);
					case FormatType.ShortDateLongTime:
						return DateTime.ParseExact(text, "G", culture, dtStyle);
					case FormatType.MonthAndDay:
						return DateTime.ParseExact(text, "m", culture, dtStyle);
					case FormatType.DateAndTimeGMT:
						// The r, s and u specifiers use fixed invariant layouts, so the culture
						// affects them far less than the other cases.
						return DateTime.ParseExact(text, "r", culture, dtStyle);
					case FormatType.DateTimeSortable:
						return DateTime.ParseExact(text, "s", culture, dtStyle);
					case FormatType.GMTSortable:
						return DateTime.ParseExact(text, "u", culture, dtStyle);
					case FormatType.LongDateTimeGMT:
						return DateTime.ParseExact(text, "U", culture, dtStyle);
					case FormatType.YearAndMonth:
						return DateTime.ParseExact(text, "y", culture, dtStyle);
				}
			}
			catch (Exception ex)
			{
				string text1 = Strings.ExceptionMessages.ParsingFormatTypeError + " (" + ex.Message + ")";
				throw new FormatException(string.Format(CultureInfo.CurrentCulture, text1, text, typeof(DateTime), formatType));
			}
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, typeof(DateTime),
				 formatType));
		}

		/// <summary>
		/// Lists exactly the format types ParseDateTime has a case for, so a type that passes this
		/// test never reaches ParseDateTime's fallback throw; the other Is*Format helpers match
		/// their parsers in the same way, apart from GeneralNumber.
		/// </summary>
		private bool IsDateTimeFormat(FormatType type)
		{
			switch (type)
			{
				case FormatType.DateAndTimeGMT:
				case FormatType.DateTimeSortable:
				case FormatType.GMTSortable:
				case FormatType.GeneralDate:
				case FormatType.LongDate:
				case FormatType.LongDateLongTime:
				case FormatType.LongDateShortTime:
				case FormatType.LongDateTimeGMT:
				case FormatType.LongTime:
				case FormatType.MediumDate:
				case FormatType.MediumTime:
				case FormatType.MonthAndDay:
				case FormatType.ShortDate:
				case FormatType.ShortDateLongTime:
				case FormatType.ShortDateShortTime:
				case FormatType.ShortTime:
				case FormatType.YearAndMonth:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Parses the input string for a particular destination type.
		/// </summary>
		/// <param name="text">Input string.</param>
		/// <param name="destinationType">Destination type.</param>
		/// <param name="result">Parsed value.</param>
		/// <param name="errorInfo">Returned ErrorInfo instance.</param>
		/// <returns>True if the parsing went fine, false otherwise.</returns>
		public bool Parse(String text, Type destinationType, out object result,
			 ErrorInfo errorInfo)
		{
			// result starts as DBNull.Value, which the null-text path returns and a failed
			// conversion leaves in place. The culture and format type are read once so they stay
			// fixed for the whole call.
			result = DBNull.Value;
			CultureInfo culture = owner.CultureInfo;
			FormatType fType = FormatType;
			try
			{
				// The null test runs on the raw text, before the trimming below; IsTextDbNull
				// makes its own TextTrimmer.m_a call.
				if (IsTextDbNull(text, culture))
				{
					OnParsed(new ParseEventArgs(text, destinationType, result,
						 errorInfo, this, owner));
					return true;
				}

				// Null text that is not treated as null becomes empty, so the converters below
				// never receive null.
				if (text != null)
				{
					text = TextTrimmer.m_a(text, TrimStart, TrimEnd);
				}
				else
				{
					text = "";
				}

				// UseEvent hands the whole conversion to the Parsing handlers and runs no built-in
				// conversion; the return value is whatever Succeeded holds after the handlers
				// return.
				if (fType == FormatType.UseEvent)
				{
					ParseEventArgs e = new ParseEventArgs(text, destinationType,
						 result, errorInfo, this, owner);
					OnParsing(e);
					if (e.Succeeded)
					{
						result = e.Value;
						OnParsed(e);
					}
					else if (errorInfo != null &&
						 string.IsNullOrEmpty(errorInfo.ErrorMessage) == true)
					{
						// The generic message is written only when the ErrorInfo message is still
						// empty, so a message set by a handler is kept.
						errorInfo.ErrorMessage = Strings.Errors.ParsingError;
					}

					return e.Succeeded;
				}

				// handled is cleared for format types a destination does not support; such
				// combinations skip Parsed and reach the FormatException thrown after the catch,
				// so callers get an exception rather than false.
				bool handled = true;
				if (destinationType.Equals(typeof(bool)) == true)
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// bool.Parse accepts only the TrueString and FalseString words,
							// ignoring case and surrounding white space.
							result = bool.Parse(text);
							break;
						case FormatType.CustomFormat:
							string cFormat = CustomFormat;
							if (string.IsNullOrEmpty(cFormat) == false)
							{
								// The yes and no words are split at the first '|'. For example,
								// with "Y|N" and case-insensitive comparison, "y" gives true and
								// "n" gives false; a CustomFormat without '|', or text matching
								// neither word, clears handled.
								int split = cFormat.IndexOf('|');
								if (split != -1 &&
									TryParseBoolean(text, cFormat.Substring(0, split),
										 cFormat.Substring(split + 1), culture, out bool val))
								{
									result = val;
								}
								else
								{
									handled = false;
								}
							}
							else
							{
								result = bool.Parse(text);
							}
							break;
						default:
							// For bool, GeneralNumber goes through ParseFloat, and any numeric
							// result becomes true when it is non-zero.
							if (IsFixedFormat(fType))
							{
								result = Convert.ToBoolean(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsFloatFormat(fType))
							{
								result = Convert.ToBoolean(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToBoolean(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = ParseBoolean(text, fType, culture);
							}
							else if (IsDateTimeFormat(fType))
							{
								// Conversions that Convert does not support, or that overflow,
								// throw; the catch below turns them into a false return with the
								// message added to errorInfo.
								result = Convert.ToBoolean(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(byte)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// DefaultFormat for byte and sbyte uses the integer style that
							// byte.Parse and sbyte.Parse use without an explicit NumberStyles,
							// while the wider numeric types below use NumberStyles.Any.
							result = byte.Parse(text, culture);
							break;
						case FormatType.CustomFormat:
							// For numeric destinations, CustomFormat means parsing with the
							// NumberStyle flags; the CustomFormat string itself is not read here.
							result = byte.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								// Convert.ToByte rounds a decimal or double to the nearest
								// integer, with ties to even, and throws OverflowException outside
								// 0 to 255. For example, "2.5" with FixedPoint gives 2 and "300"
								// fails.
								result = Convert.ToByte(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToByte(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToByte(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToByte(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToByte(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(sbyte)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = sbyte.Parse(text, culture);
							break;
						case FormatType.CustomFormat:
							result = sbyte.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToSByte(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToSByte(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToSByte(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToSByte(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToSByte(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(char)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// char.Parse requires exactly one character; for char, CustomFormat
							// falls into the default branch, which does not handle it.
							result = char.Parse(text);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToChar(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsFloatFormat(fType))
							{
								result = Convert.ToChar(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToChar(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToChar(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToChar(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(DateTime)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// The free-form parse uses the culture and the DateTimeStyle flags,
							// which default to allowing white space.
							result = DateTime.Parse(text, culture,
								 (System.Globalization.DateTimeStyles)DateTimeStyle);
							break;
						case FormatType.CustomFormat:
							if (string.IsNullOrEmpty(CustomFormat) == false)
							{
								// Several exact patterns may be separated by '|', and
								// DateTime.ParseExact accepts text matching any of them; for
								// example, "yyyy-MM-dd|dd/MM/yyyy" takes either layout.
								string[] splitFormat = CustomFormat.Split('|');
								result = DateTime.ParseExact(text, splitFormat, culture,
																	  (System.Globalization.DateTimeStyles)DateTimeStyle);
							}
							else
							{
								// An empty CustomFormat falls back to the same free-form parse as
								// DefaultFormat.
								result = DateTime.Parse(text, culture, (System.Globalization.DateTimeStyles)DateTimeStyle);
							}
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToDateTime(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsFloatFormat(fType))
							{
								result = Convert.ToDateTime(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToDateTime(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToDateTime(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = ParseDateTime(text, fType, culture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(decimal)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// NumberStyles.Any admits currency symbols, group separators,
							// exponents, parentheses and signs on either side, for this and the
							// other numeric DefaultFormat cases.
							result = decimal.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = decimal.Parse(text, NumberStyle, culture);
							break;
						default:
							// For decimal, GeneralNumber goes through ParseFixed, keeping decimal
							// precision instead of passing through double.
							if (fType == FormatType.GeneralNumber ||
								IsFixedFormat(fType))
							{
								result = ParseFixed(text, fType, culture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToDecimal(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToDecimal(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToDecimal(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToDecimal(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(double)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = double.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = double.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToDouble(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsFloatFormat(fType))
							{
								// For double, GeneralNumber, Scientific and RoundTrip come
								// straight from ParseFloat without a further conversion.
								result = ParseFloat(text, fType, culture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToDouble(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToDouble(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToDouble(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(Guid)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// Guid, TimeSpan, Uri, string and object support only DefaultFormat;
							// any other format type clears handled and ends in the FormatException
							// after the catch.
							result = new Guid(text);
							break;
						default:
							handled = false;
							break;
					}
				}
				else if (destinationType.Equals(typeof(short)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = short.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = short.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToInt16(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToInt16(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToInt16(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToInt16(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToInt16(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(ushort)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = ushort.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = ushort.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToUInt16(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToUInt16(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToUInt16(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToUInt16(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToUInt16(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(int)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = int.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = int.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToInt32(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToInt32(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToInt32(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToInt32(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToInt32(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(uint)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = uint.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = uint.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToUInt32(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToUInt32(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToUInt32(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToUInt32(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToUInt32(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(long)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = long.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = long.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToInt64(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToInt64(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								// long is ParseInteger's own result type, so no conversion is
								// needed.
								result = ParseInteger(text, fType, culture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToInt64(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToInt64(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(ulong)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = ulong.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = ulong.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToUInt64(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsFloatFormat(fType))
							{
								result = Convert.ToUInt64(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsIntegerFormat(fType))
							{
								result = Convert.ToUInt64(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToUInt64(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToUInt64(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(object)) ||
					destinationType.Equals(typeof(string)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							// For object and string, the text is returned as it stands after the
							// trim step above.
							result = text;
							break;
						default:
							handled = false;
							break;
					}
				}
				else if (destinationType.Equals(typeof(float)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = float.Parse(text, NumberStyles.Any, culture);
							break;
						case FormatType.CustomFormat:
							result = float.Parse(text, NumberStyle, culture);
							break;
						default:
							if (IsFixedFormat(fType))
							{
								result = Convert.ToSingle(ParseFixed(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (fType == FormatType.GeneralNumber ||
								IsFloatFormat(fType))
							{
								// For float, GeneralNumber is parsed as double first and then
								// narrowed with Convert.ToSingle.
								result = Convert.ToSingle(ParseFloat(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsIntegerFormat(fType))
							{
								result = Convert.ToSingle(ParseInteger(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsBooleanFormat(fType))
							{
								result = Convert.ToSingle(ParseBoolean(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else if (IsDateTimeFormat(fType))
							{
								result = Convert.ToSingle(ParseDateTime(text, fType, culture),
									 CultureInfo.InvariantCulture);
							}
							else
							{
								handled = false;
							}
							break;
					}
				}
				else if (destinationType.Equals(typeof(TimeSpan)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = TimeSpan.Parse(text);
							break;
						default:
							handled = false;
							break;
					}
				}
				else if (destinationType.Equals(typeof(Uri)))
				{
					switch (fType)
					{
						case FormatType.DefaultFormat:
							result = new Uri(text);
							break;
						default:
							handled = false;
							break;
					}
				}
				else
				{
					// Any other destination type is converted by its TypeDescriptor converter
					// under the call's culture, whatever the format type; handled stays true, and
					// converter failures land in the catch.
					result = TypeDescriptor.GetConverter(destinationType).
						 ConvertFromString(null, culture, text);
				}

				if (handled)
				{
					// Parsed receives the trimmed text and the final result, not the original
					// input.
					OnParsed(new ParseEventArgs(text, destinationType, result,
						 errorInfo, this, owner));
					return true;
				}
			}
			catch (Exception ex)
			{
				// Every exception from inside the try ends here, including those from Parsing and
				// Parsed handlers and from the helper parsers. The ErrorInfo gets the generic
				// message if it is empty, then the exception message in parentheses, and the
				// method returns false.
				if (errorInfo != null)
				{
					if (string.IsNullOrEmpty(errorInfo.ErrorMessage) == true)
					{
						errorInfo.ErrorMessage = Strings.Errors.ParsingError;
					}
					errorInfo.ErrorMessage += " (" + ex.Message + ")";
				}
				return false;
			}
			// Reached only when handled was cleared; this throw is outside the try, so the
			// FormatException propagates to the caller with the text, destination type and format
			// type as format arguments.
			throw new FormatException(string.Format(CultureInfo.CurrentCulture, Strings.ExceptionMessages.ParsingFormatTypeError, text, destinationType, fType));
		}
	} // class ParseInfo
} // namespace C1.Win.Input.Validation
