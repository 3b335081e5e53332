/*
 * Formats values to text for one target, taking each setting (format type, custom format, null
 * text, empty-as-null, leading and trailing trimming) either from the host or from a local field,
 * chosen per property by the Inherit flags. Each property setter stores the local value, clears
 * that property's inherit bit and calls the host's Update. Format(object) clears the mask error
 * flag, turns DBNull into NullText, and otherwise formats through the Formatting event or the
 * FormatType switch, then trims, applies EmptyAsNull and passes the text through the host's mask.
 * Caught failures go to FormatErrorInternal, which raises FormatError, flags the mask and updates
 * the host's error provider.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using C1.Win.Input.Localization;

namespace C1.Win.Input.Formating
{
	[TypeConverter(typeof(GenericInheritConverter))]
	public class FormatInfo
	{
		/// <summary>
		/// The local fields below are read only while the matching Inherit bit is cleared;
		/// otherwise the getters return the host's values.
		/// </summary>
		private string _customFormat = string.Empty;
		private FormatType _formatType = FormatType.DefaultFormat;
		private string _nullText = string.Empty;
		private bool _emptyAsNull;
		private bool _trimStart;
		/// <summary>
		/// TrimEnd starts as true here and in Reset, while every other local flag starts false.
		/// </summary>
		private bool _trimEnd = true;
		/// <summary>
		/// Source of inherited values and of the mask, culture, error provider and control used
		/// while formatting; it is dereferenced without a null check.
		/// </summary>
		private readonly FormatHost _serverFormatInfo;
		/// <summary>
		/// Passed into every Formatting and FormatError event argument so handlers can tell which
		/// target is being formatted.
		/// </summary>
		private FormatTarget _target;
		/// <summary>
		/// All means every property starts out reading from the host until it is set locally.
		/// </summary>
		private FormatInfoInheritProperties _propsInheritance = FormatInfoInheritProperties.All;

		internal FormatInfo(FormatHost serverFormatInfo, FormatTarget target)
		{
			_serverFormatInfo = serverFormatInfo;
			_target = target;
		}


		#region Properties

		/// <summary>
		/// Gets or sets which properties are inherited from the owner.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(FormatInfoInheritProperties.All)]
		public FormatInfoInheritProperties Inherit
		{
			get { return _propsInheritance; }
			set
			{
				// The whole flag set is replaced at once, so clearing one bit needs a
				// read-modify-write such as Inherit &= ~flag.
				_propsInheritance = value;
				// The host is notified so it can refresh after the effective values may have
				// changed.
				_serverFormatInfo.Update();
			}
		}

		[C1Description("FormatInfo.FormatType", "The value determining the formatting method, including standard .NET format specifiers, custom and programmatic formatting.")]
		[TypeConverter(typeof(FormatTypeConverter))]
		public FormatType FormatType
		{
			get
			{
				// Example: with Inherit = All this returns the host's FormatType and ignores
				// _formatType.
				if ((Inherit & FormatInfoInheritProperties.FormatType) != 0)
				{
					return _serverFormatInfo.FormatType;
				}
				return _formatType;
			}
			set
			{
				_formatType = value;
				// Clearing only this bit makes the local value win for FormatType while the other
				// properties keep inheriting; e.g. setting Currency on a fresh instance leaves
				// CustomFormat still read from the host.
				_propsInheritance &= ~FormatInfoInheritProperties.FormatType;
				this._serverFormatInfo.Update();
			}
		}
		/// <summary>
		/// Determines whether the FormatType property must be persisted
		/// </summary>
		/// <returns>true if the property value is set locally and differs from the default, otherwise false</returns>
		protected bool ShouldSerializeFormatType()
		{
			// Persisted only when set locally and not DefaultFormat, so an inherited or default
			// value is not written out.
			return (this.Inherit & FormatInfoInheritProperties.FormatType) == 0
				&& this._formatType != FormatType.DefaultFormat;
		}

		protected void ResetFormatType() 
		{
			// Restores the default and turns inheritance back on; unlike the setter, this does not
			// call the host's Update.
			this._formatType = FormatType.DefaultFormat;
			this._propsInheritance |= FormatInfoInheritProperties.FormatType;
		}


		[C1Description("FormatInfo.CustomFormat", "Custom format specifies used if FormatType = FormatType.CustomFormat.")]
		public string CustomFormat
		{
			get 
			{
				if ((Inherit & FormatInfoInheritProperties.CustomFormat) != 0)
				{
					return _serverFormatInfo.CustomFormat;
				}
				return _customFormat;
			}
			set 
			{
				// Null is stored as an empty string, so the local value is never null.
				_customFormat = value ?? "";
				_propsInheritance &= ~FormatInfoInheritProperties.CustomFormat;
				this._serverFormatInfo.Update();
			}
		}
		protected bool ShouldSerializeCustomFormat()
		{
			// An empty local custom format is not persisted even when it overrides the host.
			return (this.Inherit & FormatInfoInheritProperties.CustomFormat) == 0
				&& !string.IsNullOrEmpty(_customFormat);
		}

		protected void ResetCustomFormat()
		{
			this._customFormat = string.Empty;
			this._propsInheritance |= FormatInfoInheritProperties.CustomFormat;
		}

		[C1Description("FormatInfo.NullText", "The string representing DbNull value.")]
		public string NullText
		{
			get
			{
				if ((Inherit & FormatInfoInheritProperties.NullText) != 0)
				{
					return _serverFormatInfo.NullText;
				}
				return _nullText;
			}
			set
			{
				// Same null-to-empty coercion as CustomFormat, so ShouldSerializeNullText can read
				// Length safely.
				_nullText = value ?? "";
				_propsInheritance &= ~FormatInfoInheritProperties.NullText;
				this._serverFormatInfo.Update();
			}
		}
		protected bool ShouldSerializeNullText()
		{
			return (this.Inherit & FormatInfoInheritProperties.NullText) == 0
				&& this._nullText.Length > 0;
		}
		protected void ResetNullText()
		{
			this._nullText = string.Empty;
			this._propsInheritance |= FormatInfoInheritProperties.NullText;
		}

		[C1Description("C1TextBox.EmptyAsNull", "Indicates whether empty strings are interpreted as null values (System.DbNull).")]
		public bool EmptyAsNull
		{
			get
			{
				if ((Inherit & FormatInfoInheritProperties.EmptyAsNull) != 0)
				{
					return _serverFormatInfo.EmptyAsNull;
				}
				return _emptyAsNull;
			}
			set
			{
				_emptyAsNull = value;
				_propsInheritance &= ~FormatInfoInheritProperties.EmptyAsNull;
				this._serverFormatInfo.Update();
			}
		}
		protected bool ShouldSerializeEmptyAsNull()
		{
			// The baseline for persisting is the host's current value rather than a fixed default.
			return (this.Inherit & FormatInfoInheritProperties.EmptyAsNull) == 0
				&& this._emptyAsNull != this._serverFormatInfo.EmptyAsNull;
		}
		protected void ResetEmptyAsNull()
		{
			// Copies the host's value into the local field, so a later clearing of the inherit bit
			// starts from what was being shown.
			this._emptyAsNull = this._serverFormatInfo.EmptyAsNull;
			this._propsInheritance |= FormatInfoInheritProperties.EmptyAsNull;
		}

		[C1Description("FormatInfo.TrimStart", "Indicates whether leading spaces are removed before parsing.")]
		public bool TrimStart
		{
			get
			{
				if ((this.Inherit & FormatInfoInheritProperties.TrimStart) != 0)
				{
					return _serverFormatInfo.TrimStart;
				}
				return _trimStart;
			}
			set
			{
				_trimStart = value;
				_propsInheritance &= ~FormatInfoInheritProperties.TrimStart;
				this._serverFormatInfo.Update();
			}
		}
		protected bool ShouldSerializeTrimStart()
		{
			// Persisted only when local and different from the host's TrimStart.
			return (this.Inherit & FormatInfoInheritProperties.TrimStart) == 0
				&& this._trimStart != this._serverFormatInfo.TrimStart;
		}
		protected void ResetTrimStart()
		{
			// As with EmptyAsNull, the reset copies the host value before re-enabling inheritance.
			this._trimStart = this._serverFormatInfo.TrimStart;
			this._propsInheritance |= FormatInfoInheritProperties.TrimStart;
		}

		[C1Description("FormatInfo.TrimEnd", "Indicates whether trailing spaces are removed before parsing.")]
		public bool TrimEnd
		{
			get
			{
				if ((this.Inherit & FormatInfoInheritProperties.TrimEnd) != 0)
				{
					return _serverFormatInfo.TrimEnd;
				}
				return _trimEnd;
			}
			set
			{
				_trimEnd = value;
				_propsInheritance &= ~FormatInfoInheritProperties.TrimEnd;
				this._serverFormatInfo.Update();
			}
		}
		protected bool ShouldSerializeTrimEnd()
		{
			// Same rule as TrimStart: local and different from the host.
			return (this.Inherit & FormatInfoInheritProperties.TrimEnd) == 0
				&& this._trimEnd != this._serverFormatInfo.TrimEnd;
		}
		protected void ResetTrimEnd() 
		{
			this._trimEnd = this._serverFormatInfo.TrimEnd;
			this._propsInheritance |= FormatInfoInheritProperties.TrimEnd;
		}

		#endregion
		
		#region Misc-events

		[C1Description("FormatInfo.FormatError", "Occurs when the control receives data that cannot be formatted according to the current format and edit mask settings.")]
		public event EventHandler<FormatErrorEventArgs> FormatError;
		protected virtual void OnFormatError(FormatErrorEventArgs e)
		{
			// The null-conditional call makes raising the event a no-op when no handler is
			// attached.
			FormatError?.Invoke(this, e);
		}

		[C1Description("FormatInfo.Formatting", "Formatting the value programmatically.")]
		public event EventHandler<FormatEventArgs> Formatting;
		protected virtual void OnFormatting(FormatEventArgs e)
		{
			Formatting?.Invoke(this, e);
		}
		/// <summary>
		/// Resets the FormatInfo to its default settings.
		/// </summary>
		public void Reset()
		{
			// Assigning through the property calls Update before the fields below are reset; with
			// all bits set the getters already return host values, so the order does not change
			// what is shown.
			Inherit = FormatInfoInheritProperties.All;
			_customFormat = string.Empty;
			_formatType = FormatType.DefaultFormat;
			_nullText = string.Empty;
			_emptyAsNull = false;
			_trimStart = false;
			_trimEnd = true;
		}

		#endregion

		#region Format methods

		/// <summary>
		/// Converts the specified object to its string representation.
		/// </summary>
		/// <param name="value">Value to format.</param>
		/// <returns>String representing the specified value.</returns>
		public string Format(object value)
		{
			string str = null;
			var maskInfo = _serverFormatInfo.MaskInfo;
			if (maskInfo != null)
			{
				// Cleared at the start so the flag reflects only this call; FormatErrorInternal
				// sets it again on failure.
				maskInfo.FormatError = false;
			}
			// DBNull goes straight to NullText and skips trimming, EmptyAsNull and the mask.
			if (NullValues.IsDBNull(value))
			{
				str = NullText;
			}
			else
			{
				// The FormatType getter honours inheritance, so the host's type may select this
				// branch.
				if (FormatType == FormatType.UseEvent)
				{
					// The arguments start with empty text; the handler supplies Text and sets
					// Succeeded.
					FormatEventArgs e = new FormatEventArgs(value, _target, string.Empty, this);
					try
					{
						OnFormatting(e);
					}
					catch (ApplicationException ex)
					{
						// Only ApplicationException from a handler is turned into a format error;
						// other exceptions propagate to the caller.
						return FormatErrorInternal(value, Localization.Strings.MiscStrings.StrIncorrectFormat, ex.Message, maskInfo);
					}

					if (!e.Succeeded)
					{
						if (string.IsNullOrEmpty(e.ErrorMessage))
						{
							// A handler that fails without a message gets a localized one built
							// from value.ToString().
							e.ErrorMessage = string.Format(CultureInfo.CurrentCulture, Localization.Strings.Errors.ErrFormattingError, value.ToString());
						}
						return FormatErrorInternal(value, Localization.Strings.MiscStrings.StrIncorrectFormat, e.ErrorMessage, maskInfo);
					}
					else
					{
						str = e.Text;
					}
				}
				else
				{
					try
					{
						// Uses the host's culture, not the current thread culture.
						str = Format(value, FormatType, _serverFormatInfo.CultureInfo);
					}
					catch (NotSupportedException ex)
					{
						return FormatErrorInternal(value, Localization.Strings.MiscStrings.StrIncorrectFormat, ex.Message, maskInfo);
					}
				}

				// Trimming applies to both the event result and the switch result.
				str = TextTrimmer.RemoveExtraSpaces(str, TrimStart, TrimEnd);
				// If trimming leaves nothing and EmptyAsNull is on, NullText replaces the text and
				// the mask step is skipped.
				if (EmptyAsNull && string.IsNullOrEmpty(str))
				{
					str = NullText;
				}
				else
				{
					try
					{
						if (maskInfo != null)
							str = maskInfo.FormatStoredContent(str);
					}
					catch (ApplicationException ex)
					{
						// Here the already formatted text, not a fixed localized string, is passed
						// as the attempted text.
						return FormatErrorInternal(value, str, ex.Message, maskInfo);
					}
				}
			}

			// After a successful format with ShowErrors off, any error left on the control from an
			// earlier failure is cleared.
			if (!this._serverFormatInfo.ShowErrors)
			{
				var errorProvider = this._serverFormatInfo.ErrorProvider;
				if (errorProvider != null && !string.IsNullOrEmpty(errorProvider.GetError(this._serverFormatInfo.Ctrl)))
				{
					errorProvider.SetError(this._serverFormatInfo.Ctrl, string.Empty);
				}
			}
			return str;
		}

		/// <summary>
		/// Provide the application the opportunity to customize a format error
		/// </summary>
		/// <remarks>
		/// This method is the single place where any FormatError event is implemented.  For consistency, this
		/// method must be called from every place where a format error is possible.
		/// </remarks>
		/// <param name="value">The value for which the formatting was attempted</param>
		/// <param name="text">The text that was attempted as the content</param>
		/// <param name="message">The message associated with the format error</param>
		/// <param name="maskInfo">The mask info to flag with the error, if any.</param>
		/// <returns>The text to format as the content, possibly populated by the application</returns>
		private string FormatErrorInternal(object value, string text, string message, MaskInfo maskInfo)
		{
			// The handler receives the value, target, attempted text and message and may alter the
			// arguments before they are read below.
			var e = new FormatErrorEventArgs(value, _target, text, this, message);
			OnFormatError(e);

			// Normalizing null to empty keeps the comparison with GetError and the SetError call
			// on a non-null string.
			if (e.ErrorMessage == null)
			{
				e.ErrorMessage = string.Empty;
			}

			if (maskInfo != null)
			{
				maskInfo.FormatError = true;
			}
			var errorProvider = this._serverFormatInfo.ErrorProvider;
			// SetError is called only when the message differs from the one already on the
			// control; this runs whatever ShowErrors is.
			if (errorProvider != null && !object.Equals(e.ErrorMessage, errorProvider.GetError(this._serverFormatInfo.Ctrl)))
			{
				errorProvider.SetError(this._serverFormatInfo.Ctrl, e.ErrorMessage);
			}
			return e.Text;
		}

		/// <summary>
		/// Converts the specified object to its string representation using the specified formatting method and culture info.
		/// </summary>
		/// <param name="value">Value to format</param>
		/// <param name="formatType">Specifies formatting method to use.</param>
		/// <param name="culture">The culture-specific formatting information.</param>
		/// <returns>String representing the specified value.</returns>
		public string Format(object value, FormatType formatType, CultureInfo culture)
		{
			string str = value as string;

			// A lone "-" string is returned unchanged before any null or format handling, for
			// every format type.
			if (str != null && str == "-")
			{
				return "-";
			}
			if (NullValues.IsDBNull(value))
			{
				return NullText;
			}

			switch (formatType)
			{
				case FormatType.DefaultFormat:
					// Formats with a null format string, i.e. the type's general format in the
					// given culture.
					if (value is IFormattable formattable1)
					{
						return formattable1.ToString(null, culture);
					}
					else
					{
						return ConvertToString(value, culture);
					}

				case FormatType.CustomFormat:
					// The getter honours inheritance, so the host's custom format may be used.
					string customFormat = CustomFormat;
					if (!string.IsNullOrEmpty(customFormat))
					{
						// For booleans a '|' splits true and false texts: with "Yes|No", true
						// gives "Yes" and false gives "No"; without '|' a bool is not IFormattable
						// and falls to ConvertToString.
						if (value is bool)
						{
							int index=customFormat.IndexOf('|');
							if(index != -1)
							{
								return ((bool)value) ? customFormat.Substring(0, index) : customFormat.Substring(index + 1);
							}
						}
						else if (value is DateTime)
						{
							// For DateTime only the part before '|' is used as the pattern, e.g.
							// "yyyy-MM-dd|HH:mm" becomes "yyyy-MM-dd".
							int index = customFormat.IndexOf('|');
							if (index != -1)
							{
								customFormat = customFormat.Substring(0, index);
							}
						}
					}
					if (value is IFormattable formattable2)
					{
						return formattable2.ToString(customFormat, culture);
					}
					else
					{
						return ConvertToString(value, culture);
					}
				case FormatType.Currency:
					// The four numeric styles here go through decimal conversion for
					// non-IFormattable values.
					return FormatSpecificTypes(value, culture, "c");

				case FormatType.FixedPoint:
					return FormatSpecificTypes(value, culture, "f");

				case FormatType.StandardNumber:
					return FormatSpecificTypes(value, culture, "n");

				case FormatType.Percent:
					return FormatSpecificTypes(value, culture, "p");

				case FormatType.GeneralNumber:
					// General, scientific and round-trip go through double conversion instead.
					return FormatNumbers(value, culture, "g");

				case FormatType.Scientific:
					return FormatNumbers(value, culture, "e");

				case FormatType.RoundTrip:
					return FormatNumbers(value, culture, "r");

				case FormatType.Integer:
					// Integer and hexadecimal go through Int64 conversion.
					return FormatIntegers(value, culture, "d");

				case FormatType.Hexadecimal:
					return FormatIntegers(value, culture, "X");

				case FormatType.YesNo:
					// Any value Convert.ToBoolean accepts works here, e.g. the string "True" or a
					// nonzero number.
					if (!Convert.ToBoolean(value, culture))
					{
						return Localization.Strings.MiscStrings.StrFormatYesNo_No;
					}
					return Localization.Strings.MiscStrings.StrFormatYesNo_Yes;

				case FormatType.TrueFalse:
					if (!Convert.ToBoolean(value, culture))
					{
						return Boolean.FalseString;
					}
					return Boolean.TrueString;

				case FormatType.OnOff:
					if (!Convert.ToBoolean(value, culture))
					{
						return Localization.Strings.MiscStrings.StrFormatOnOff_Off;
					}
					return Localization.Strings.MiscStrings.StrFormatOnOff_On;

				case FormatType.GeneralDate:
					// GeneralDate and ShortDateShortTime both map to the "g" pattern.
					return FormatDateTimes(value, culture, "g");

				case FormatType.LongDate:
					return FormatDateTimes(value, culture, "D");

				case FormatType.MediumDate:
					return FormatDateTimes(value, culture, "dd-MMM-yy");

				case FormatType.ShortDate:
					return FormatDateTimes(value, culture, "d");

				case FormatType.LongTime:
					return FormatDateTimes(value, culture, "T");

				case FormatType.MediumTime:
					return FormatDateTimes(value, culture, "hh:mm tt");

				case FormatType.ShortTime:
					return FormatDateTimes(value, culture, "t");

				case FormatType.LongDateShortTime:
					return FormatDateTimes(value, culture, "f");

				case FormatType.LongDateLongTime:
					return FormatDateTimes(value, culture, "F");

				case FormatType.ShortDateShortTime:
					return FormatDateTimes(value, culture, "g");

				case FormatType.ShortDateLongTime:
					return FormatDateTimes(value, culture, "G");

				case FormatType.MonthAndDay:
					return FormatDateTimes(value, culture, "m");

				case FormatType.DateAndTimeGMT:
					return FormatDateTimes(value, culture, "r");

				case FormatType.DateTimeSortable:
					return FormatDateTimes(value, culture, "s");

				case FormatType.GMTSortable:
					return FormatDateTimes(value, culture, "u");

				case FormatType.LongDateTimeGMT:
					return FormatDateTimes(value, culture, "U");

				case FormatType.YearAndMonth:
					return FormatDateTimes(value, culture, "y");

				// The event path is handled in Format(object); called directly with UseEvent, this
				// returns an empty string.
				case FormatType.UseEvent:
				default:
					return string.Empty;
			}
		}

		private string FormatSpecificTypes(object value, CultureInfo culture, string format)
		{
			// IFormattable values are formatted directly; other IConvertible values such as
			// strings are converted to decimal first, e.g. "12.5" with "f" under en-US gives
			// "12.50".
			if (value is IFormattable)
			{
				return ((IFormattable)value).ToString(format, culture);
			}
			else if (value is IConvertible)
			{
				return Convert.ToDecimal(value, culture).ToString(format, culture);
			}

			return ConvertToString(value, culture);
		}

		private string FormatNumbers(object value, CultureInfo culture, string format)
		{
			if (value is IFormattable)
			{
				return ((IFormattable)value).ToString(format, culture);
			}
			else if (value is IConvertible)
			{
				// Strings and other IConvertible values are converted to double before applying
				// the format.
				return Convert.ToDouble(value, culture).ToString(format, culture);
			}

			return ConvertToString(value, culture);
		}

		private string FormatIntegers(object value, CultureInfo culture, string format)
		{
			if (value is IFormattable)
			{
				return ((IFormattable)value).ToString(format, culture);
			}
			else if (value is IConvertible)
			{
				// Conversion to Int64 lets strings use integer formats, e.g. "255" with "X" gives
				// "FF".
				return Convert.ToInt64(value, culture).ToString(format, culture);
			}

			return ConvertToString(value, culture);
		}

		private string FormatDateTimes(object value, CultureInfo culture, string format)
		{
			// DateTime is formatted directly; other IConvertible values such as date strings are
			// parsed with the culture first.
			if (value is DateTime)
			{
				return ((DateTime)(value)).ToString(format, culture);
			}
			else if (value is IConvertible)
			{
				return Convert.ToDateTime(value, culture).ToString(format, culture);
			}

			return ConvertToString(value, culture);
		}

		private string ConvertToString(object value, CultureInfo culture)
		{
			var tc = TypeDescriptor.GetConverter(value.GetType());
			if (tc == null)
			{
				// NotSupportedException is the type Format(object) catches and turns into a
				// FormatError.
				throw new NotSupportedException(
					string.Format(CultureInfo.CurrentCulture, Localization.Strings.ExceptionMessages.NoTypeConverter, value.GetType()));
			}
			return tc.ConvertToString(null, culture, value);
		}

		#endregion
	}
}
