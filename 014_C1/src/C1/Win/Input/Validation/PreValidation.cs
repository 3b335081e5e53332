using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Input.Localization;

namespace C1.Win.Input.Validation
{
	/// <summary>
	/// Represents the extended object validation options and methods.
	/// </summary>
	[TypeConverter(typeof(GenericInheritConverter))]
	public class PreValidation
	{
		/// <summary>
        /// Initializes a new instance of the <see cref="PreValidation"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="InputControl"/>.</param>
		internal PreValidation(InputControl owner)
		{
			this._owner = owner;
            this.CustomPlaceholders = new PlaceholderCollection(WildcardCharacters);
		}

		/// <summary>
		/// Gets or sets the validation method.
		/// </summary>
		[C1Description("PostValidation.Validation", "Indicates the validation method.")]
		[DefaultValue(PreValidationType.ExactList)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public PreValidationType Validation { get; set; }
		/// <summary>
		/// Indicates whether the properties should be inherited from the control.
		/// </summary>
		[DefaultValue(PreValidationInheritProperties.All)]
		[Browsable(false)]
		public PreValidationInheritProperties Inherit
		{
			get
			{
				return this._inherit;
			}
			set
			{
				this._inherit = value;
			}
		}
		/// <summary>
		/// Gets or sets a value that determines whether string comparisons are case-sensitive.
		/// </summary>
		[C1Description("C1TextBox.CaseSensitive", "Indicates whether string comparisons are case-sensitive.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool CaseSensitive
		{
			get
			{
				// When the inherit flag is set, the owner's value is returned and the local field
				// is ignored.
				return (this._inherit & PreValidationInheritProperties.CaseSensitive) != 0 ? _owner.CaseSensitive : _caseSensitive;
			}
			set
			{
				this._caseSensitive = value;
				// Setting a value clears its inherit flag, so later changes on the owner no longer
				// apply here.
				this._inherit &= ~PreValidationInheritProperties.CaseSensitive;
			}
		}
		/// <summary>
		/// Determines whether the CaseSensitive property value is serialized.
		/// </summary>
		protected bool ShouldSerializeCaseSensitive()
		{
			return (this._inherit & PreValidationInheritProperties.CaseSensitive) == 0 && _caseSensitive != _owner.CaseSensitive;
		}
		/// <summary>
		/// Resets the CaseSensitive property value, causing it to be inherited from the owner.
		/// </summary>
		protected void ResetCaseSensitive()
		{
			this._caseSensitive = _owner.CaseSensitive;
			this._inherit |= PreValidationInheritProperties.CaseSensitive;
		}

		[C1Description("ErrorInfo.ErrorMessage", "Error message shown in the standard message box and/or in the exception.")]
		public string ErrorMessage
		{
			get
			{
				return (this._inherit & PreValidationInheritProperties.ErrorMessage) != 0 ? _owner.GetPostValidationErrorMessage() : _errorMessage;
			}
			set
			{
				this._errorMessage = value ?? "";
				this._inherit &= ~PreValidationInheritProperties.ErrorMessage;
			}
		}
		/// <summary>
		/// Determines whether the ErrorMessage property value is serialized.
		/// </summary>
		protected bool ShouldSerializeErrorMessage()
		{
			return (this._inherit & PreValidationInheritProperties.ErrorMessage) == 0 && !string.IsNullOrEmpty(this._errorMessage);
		}
		/// <summary>
		/// Resets the ErrorMessage property value, causing it to be inherited from the owner.
		/// </summary>
		protected void ResetErrorMessage()
		{
			this._errorMessage = "";
			this._inherit |= PreValidationInheritProperties.ErrorMessage;
		}
		
		[C1Category("Format")]
		[C1Description("PreValidation.TrimStart",
			 "Indicates whether leading spaces are removed before validation.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool TrimStart
		{
			get
			{
				return (this._inherit & PreValidationInheritProperties.TrimStart) != 0 ? _owner.TrimStart : _trimStart;
			}
			set
			{
				this._trimStart = value;
				this._inherit &= ~PreValidationInheritProperties.TrimStart;
				// The owner is refreshed because a trim change can alter the displayed text.
				this._owner.Update();
			}
		}
		/// <summary>
		/// Determines whether the TrimStart property value is serialized.
		/// </summary>
		protected bool ShouldSerializeTrimStart()
		{
			return (this._inherit & PreValidationInheritProperties.TrimStart) == 0 && _trimStart != _owner.TrimStart;
		}
		/// <summary>
		/// Resets the TrimStart property value, causing it to be inherited from the owner.
		/// </summary>
		protected void ResetTrimStart()
		{
			this._trimStart = _owner.TrimStart;
			this._inherit |= PreValidationInheritProperties.TrimStart;
		}

		[C1Description("PreValidation.TrimEnd",
			 "Indicates whether trailing spaces are removed before validation.")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool TrimEnd
		{
			get
			{
				return (this._inherit & PreValidationInheritProperties.TrimEnd) != 0 ? _owner.TrimEnd : _trimEnd;
			}
			set
			{
				this._trimEnd = value;
				this._inherit &= ~PreValidationInheritProperties.TrimEnd;
				this._owner.Update();
			}
		}
		/// <summary>
		/// Determines whether the TrimEnd property value is serialized.
		/// </summary>
		protected bool ShouldSerializeTrimEnd()
		{
			return (this._inherit & PreValidationInheritProperties.TrimEnd) == 0 && _trimEnd != _owner.TrimEnd;
		}
		/// <summary>
		/// Resets the TrimEnd property value, causing it to be inherited from the owner.
		/// </summary>
		protected void ResetTrimEnd()
		{
			this._trimEnd = _owner.TrimEnd;
			this._inherit |= PreValidationInheritProperties.TrimEnd;
		}
		/// <summary>
        /// Gets or sets a value containing the validation pattern.
		/// </summary>
		/// <remarks>
		/// List items should be separated by using the <see cref="ItemSeparator"/> string.
		/// Wildcard characters can be escaped by using the backslash character. 
		/// </remarks>
		[C1Description("PreValidation.PatternString", "String containing the validation pattern.")]
		[DefaultValue("")]
		public string PatternString
		{
			get { return this._patternString; }
			set { this._patternString = value ?? ""; }
		}
		/// <summary>
        /// Gets or sets the string separating list items in the pattern string.
		/// </summary>
		[C1Description("PreValidation.ItemSeparator", "String separating list items in PatternString.")]
		[DefaultValue("|")]
		public string ItemSeparator
		{
			get { return this._itemSeparator; }
			set
			{
				// An empty separator would never move the exact-list split forward, so it is
				// rejected.
				if (string.IsNullOrEmpty(value))
					throw new ArgumentException(Strings.ExceptionMessages.EmptyItemSeparator);

				this._itemSeparator = value;
			}
		}
		/// <summary>
		/// Gets the collection of user-defined characters to use in a wildcard pattern.
		/// </summary>
		[C1Description("PreValidation.CustomPlaceholders", "The collection of user-defined characters to use in a wildcard pattern.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PlaceholderCollection CustomPlaceholders { get; }
		/// <summary>
		/// Determines whether the CustomPlaceholders property value is serialized.
		/// </summary>
		/// <returns><b>true</b> if the property should be serialized; otherwise, <b>false</b>.</returns>
		protected bool ShouldSerializeCustomPlaceholders()
		{
			return CustomPlaceholders.Count > 0;
		}
		/// <summary>
		/// Resets the CustomPlaceholders property value.
		/// </summary>
		protected void ResetCustomPlaceholders()
		{
			CustomPlaceholders.Clear();
		}
		/// <summary>
		/// Gets or sets the settings affecting regular expression matching.
		/// </summary>
		[C1Description("PreValidation.RegexOptions", "Settings affecting regular expression matching.")]
		[DefaultValue(ValidationRegexOptions.None)]
		public ValidationRegexOptions RegexOptions
		{
			get { return this._regexOptions; }
			set { this._regexOptions = value; }
		}
		/// <summary>
		/// Occurs when programmatic input string validating.
		/// </summary>
		[C1Description("C1TextBox.PreValidating", "Occurs when programmatic input string validating.")]
		public event EventHandler<PreValidationEventArgs> Validating;
		/// <summary>
		/// Raises the <see cref="Validating"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PreValidationEventArgs"/> that contains the event data.</param>
		protected virtual void OnValidating(PreValidationEventArgs e)
		{
			// call the user-defined event handler, if any
			if (Validating != null)
				Validating(this, e);
		}
		/// <summary>
		/// Occurs after the input string value has been validated.
		/// </summary>
		[C1Description("C1TextBox.PreValidated", "Occurs after the input string value has been validated.")]
		public event EventHandler<PreValidationEventArgs> Validated;
		/// <summary>
		/// Raises the <see cref="Validated"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PreValidationEventArgs"/> that contains the event data.</param>
		protected virtual void OnValidated(PreValidationEventArgs e)
		{
			// call the user-defined event handler, if any
			if (Validated != null)
				Validated(this, e);
		}
		/// <summary>
		/// Resets the properties of the specified object, <see cref="PreValidation"/>, to their default values.
		/// </summary>
		public void Reset()
		{
			// Inherit is reset first, so the getters go back to the owner's values.
			this.Inherit = PreValidationInheritProperties.All;
			this.Validation = PreValidationType.ExactList;
			this._patternString = "";
			this._itemSeparator = "|";
			this._trimStart = false;
			this._trimEnd = true;
			this._regexOptions = ValidationRegexOptions.None;
            this.CustomPlaceholders.Clear();
			this._errorMessage = "";
			this._caseSensitive = false;
		}
		/// <summary>
		/// Checks whether the text argument is found in the 
		/// <see cref="PreValidation.PatternString"/> property.
		/// </summary>
		/// <remarks>
		/// List items should be separated by using the <see cref="PreValidation.ItemSeparator"/>
		/// string. To make empty strings valid, include an extra item separator at the end of the 
		/// <see cref="PreValidation.PatternString"/> property. 
		/// No validation will occur if <see cref="PreValidation.PatternString"/> property is set to empty string.
		/// </remarks>
		public bool MatchExactList(string text, ErrorInfo errorInfo)
		{
			if (string.IsNullOrEmpty(this._patternString))
				return true;

			ArrayList listItems = new ArrayList(16);
			int searchIndex = 0;
			int separatorLength = this._itemSeparator.Length;
			int patternLength = this._patternString.Length;
			bool lastItemAdded = false;
			// Each pass takes the text up to the next separator, so "a||b" yields "a", "", "b";
			// the loop stops early only when the pattern ends right after a separator.
			while (searchIndex != patternLength)
			{
				int foundIndex = this._patternString.IndexOf(this._itemSeparator, searchIndex);
				if (foundIndex == -1)
				{
					listItems.Add(this._patternString.Substring(searchIndex));
					lastItemAdded = true;
					break;
				}
				listItems.Add(this._patternString.Substring(searchIndex, foundIndex - searchIndex));
				searchIndex = foundIndex + separatorLength;
			}

			// the pattern ends with a separator, so the last (empty) item has not been added yet
			if (!lastItemAdded)
				listItems.Add("");

			// may return true if the input is empty and the pattern list contains an empty field
			if (!string.IsNullOrEmpty(text))
			{
				// Use the current and not the invariant culture here to be compatible with actual
				// IndexOf, to use with culture sensitive comparisons and to be consistent with the
				// ordering of the list items in the collection editor.
                CompareOptions compareOptions = CaseSensitive ? CompareOptions.None : CompareOptions.IgnoreCase;
				CompareInfo comparer = _owner.CultureInfo.CompareInfo;
				foreach (string item in listItems)
				{
					// The culture's CompareInfo is used, so an item can be equal to the text even
					// when the two strings differ in ordinal terms.
					if (comparer.Compare(text, item, compareOptions) == 0)
						return true;
				}
			}
			else
			{
				foreach (object item in listItems)
				{
					if (string.IsNullOrEmpty((string)item))
						return true;
				}
			}

			// A message that is already set is kept, so the first failing check decides the text
			// shown.
			if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				errorInfo.ErrorMessage = Strings.Errors.ExactListError;

			return false;
		}
		/// <summary>
		/// Used only for pattern characters that are not required literals: the built-in wildcards
		/// and custom placeholders.
		/// </summary>
		private bool MatchCharacter(char inputChar, char patternChar, TextInfo cultureTextInfo)
		{
			// handle wildcards                
			if (patternChar == '?' || patternChar == '*')
				return true;

			if (patternChar == '#')
				return char.IsDigit(inputChar);

			// handle custom wildcards
			int placeholderIndex = this.CustomPlaceholders.IndexOf(patternChar);
			if (placeholderIndex >= 0)
			{
				CustomPlaceholder placeholder = this.CustomPlaceholders[placeholderIndex];
				if (placeholder.CaseSensitive)
				{
					// Excluding inverts the lookup, so the placeholder then accepts every
					// character that is not in LookupChars.
					return placeholder.Excluding ^ !(placeholder.LookupChars.IndexOf(inputChar) == -1);
				}
				else
				{
					// Both the upper-case and the lower-case form are tried, so LookupChars can
					// list either case.
					int foundIndex = placeholder.LookupChars.IndexOf(cultureTextInfo.ToUpper(inputChar));
					if (foundIndex == -1)
						foundIndex = placeholder.LookupChars.IndexOf(cultureTextInfo.ToLower(inputChar));
					return placeholder.Excluding ^ !(foundIndex == -1);
				}
			}

			// Returns false for a plain character only; required literals are compared by the
			// caller instead.
			return false;
		}
		/// <summary>
		/// Matches a wildcard pattern to an input string.
		/// </summary>
		/// <param name="text">Input string to be checked for match.</param>
		/// <param name="pattern">Wildcard pattern containing placeholder characters.</param>
		/// <returns>true if the input string was matched; otherwise false.</returns>
		public bool MatchWildcardPattern(string text, string pattern)
		{
			// no pattern -> input is always valid
			if (string.IsNullOrEmpty(pattern))
				return true;

			// null input string will be converted to empty string (in extended textbox only)
			if (text == null)
				text = "";

			TextInfo textInfo = _owner.CultureInfo.TextInfo;

			// Escape character unescaping is done here.
			int patternLength = pattern.Length;
			// The arrays are sized for the raw pattern; escapes shorten the real length, which
			// ends up in validPatternCharIndex.
			char[] patternChars = new char[patternLength];
			char[] upperCasePatternChars = new char[patternLength];
			bool[] characterRequired = new bool[patternLength];
			bool[] placeHolderFound = new bool[patternLength];
			bool escapeFound = false;

			int validPatternCharIndex = 0;
			for (int patternCharIndex = 0; patternCharIndex < patternLength; patternCharIndex++)
			{
				// A backslash makes the next character a required literal, so "\*" matches only
				// '*'. A second backslash that follows an escape is kept as a literal.
				if (pattern[patternCharIndex] == '\\' && !escapeFound)
					escapeFound = true;
				else
				{
					char patternChar = pattern[patternCharIndex];
					patternChars[validPatternCharIndex] = patternChar;
					upperCasePatternChars[validPatternCharIndex] = textInfo.ToUpper(patternChar);

					if (escapeFound)
					{
						escapeFound = false;
						characterRequired[validPatternCharIndex] = true;
						placeHolderFound[validPatternCharIndex] = false;
					}
					else
					{
						switch (patternChar)
						{
							case '*':
							case '?':
							case '#':
								// Only '*' is marked as able to repeat or be skipped; '?' and '#'
								// each consume exactly one input character.
								characterRequired[validPatternCharIndex] = false;
								placeHolderFound[validPatternCharIndex] = (patternChar == '*');
								break;
							default:
								int placeholderIndex = CustomPlaceholders.IndexOf(patternChar);
								characterRequired[validPatternCharIndex] = true;
								placeHolderFound[validPatternCharIndex] = false;
								if (placeholderIndex >= 0)
								{
									CustomPlaceholder placeholder = CustomPlaceholders[placeholderIndex];
									// A custom placeholder is matched through MatchCharacter;
									// Optional lets it repeat or be skipped like '*'.
									characterRequired[validPatternCharIndex] = placeholder == null;
									placeHolderFound[validPatternCharIndex] = (placeholder != null && placeholder.Optional);
								}
								break;
						}
					}
					validPatternCharIndex++;
				}
			}

			// always valid
			if (validPatternCharIndex == 0)
				return true;

			patternLength = validPatternCharIndex;

			// There's no use for the resulting list of matches as we are not returning the actual values
			// here but true or false result.

			// The last input character needs to be matched at or after the last pattern character
			// that is not optional.
			int inputLength = text.Length;
			// The last input character must land on or after this index. It stays -1 when every
			// pattern character is optional.
			int lastValidPatternCharIndex = -1;
			validPatternCharIndex = patternLength - 1;
			for (; validPatternCharIndex >= 0; validPatternCharIndex--)
			{
				if (!placeHolderFound[validPatternCharIndex])
				{
					lastValidPatternCharIndex = validPatternCharIndex;
					break;
				}
			}

			// Empty input matches only when every pattern character is optional, as in "*".
			if (inputLength == 0)
				return (lastValidPatternCharIndex == -1);

			// lists of possible matches
			int[][] possibleMatchesInCharPosition = new int[inputLength][];
			int[][] possibleMatchChars = new int[inputLength][];
			// number of matches in each character position
			int[] numberOfMatchesInCharPosition = new int[inputLength];
			// chosen matches
			int[] matchesInCharPosition = new int[inputLength];
			// pattern positions of the chosen matches
			int[] matchedPatternPositions = new int[inputLength];

			int inputCharI;
			for (inputCharI = 0; inputCharI < inputLength; inputCharI++)
			{
				// Cell values: 0 not computed yet, 1 matches, -1 does not. Computed cells are
				// reused after backtracking.
				possibleMatchesInCharPosition[inputCharI] = new int[patternLength]; // enough for all matches
				possibleMatchChars[inputCharI] = new int[patternLength];
				matchesInCharPosition[inputCharI] = -1; // invalid
			}

			// backtracking match
			int inputCharPosition = 0;
			string upperCaseText = null;
			bool ignoreCase = !CaseSensitive;
			if (ignoreCase)
				upperCaseText = textInfo.ToUpper(text);

			for (; ; )
			{
				// needs to calculate values
				if (matchesInCharPosition[inputCharPosition] == -1)
				{
					char inputChar = text[inputCharPosition];
					int patternCharStart = 0;
					numberOfMatchesInCharPosition[inputCharPosition] = 0;

					// patterns before '*' should not be matched again
					if (inputCharPosition > 0)
					{
						patternCharStart = matchedPatternPositions[inputCharPosition - 1];

						// A '*' or an optional placeholder may absorb further characters, so the next input can
						// stay on the same pattern position; any other character moves the start past it.
						if (!placeHolderFound[patternCharStart])
						{
							patternCharStart++;
						}
					}
					int patternCharPosition;
					for (patternCharPosition = patternCharStart; patternCharPosition < patternLength; patternCharPosition++)
					{
						int charMatchValue = possibleMatchesInCharPosition[inputCharPosition][patternCharPosition];
						if (charMatchValue == 0)
						{
							if (!characterRequired[patternCharPosition])
							{
								charMatchValue = MatchCharacter(inputChar, patternChars[patternCharPosition], textInfo) ? 1 : -1;
							}
							else
							{
								charMatchValue = (inputChar == patternChars[patternCharPosition] ||
									(ignoreCase && upperCaseText[inputCharPosition] ==
									upperCasePatternChars[patternCharPosition])) ? 1 : -1;
							}
							possibleMatchesInCharPosition[inputCharPosition][patternCharPosition] = charMatchValue;
						}

						if (charMatchValue > 0)
						{
							possibleMatchChars[inputCharPosition][numberOfMatchesInCharPosition[inputCharPosition]] = patternCharPosition;
							numberOfMatchesInCharPosition[inputCharPosition]++;
						}

						// check if last match or not
						if (!placeHolderFound[patternCharPosition])
							break;
					}
				}
				// Advances to the next candidate; the first step goes from -1 to 0.
				matchesInCharPosition[inputCharPosition]++;

				// no matches left, backtrack
				if (matchesInCharPosition[inputCharPosition] == numberOfMatchesInCharPosition[inputCharPosition])
				{
					// input string does not match against pattern
					if (inputCharPosition == 0)
						return false;
					else
					{
						matchesInCharPosition[inputCharPosition] = -1;
						inputCharPosition--;
						continue;
					}
				}
				matchedPatternPositions[inputCharPosition] = possibleMatchChars[inputCharPosition][matchesInCharPosition[inputCharPosition]];

				// check matches
				// last input string character should match last pattern string character
				// unless optional
				// value will be valid when match is found
				// exiting the loop
				if (inputCharPosition + 1 == inputLength)
				{
					// Input that ends before the last required pattern character is not a full
					// match, so matching continues with the next candidate.
					if (matchedPatternPositions[inputCharPosition] >= lastValidPatternCharIndex)
						break;
				}
				// not last input string character -> go forward
				else
					inputCharPosition++;
			}
			return true;
		}

		/// <summary>
		/// Matches the text argument against the wildcard pattern strings in the 
        /// <see cref="PreValidation.PatternString"/> property.
		/// </summary>
		/// <remarks>
		/// Wildcard patterns should be separated by using the item separator, which
		/// defaults to pipe (|).
		/// </remarks>
        /// <param name="text">Input string to be checked for match.</param>
        /// <param name="errorInfo">Error Info</param>
		/// <returns>true if the input string was matched; otherwise false.</returns>
        public bool MatchWildcardPatterns(string text, ErrorInfo errorInfo)
		{
			// no patterns -> input is always valid
			if (string.IsNullOrEmpty(this._patternString))
				return true;

			// Escaped characters are skipped when searching for item separators.
			bool escapeFound = false;
			int separatorStartIndex = 0;
			int patternLength = this._patternString.Length;
			int itemSeparatorLength = this._itemSeparator.Length;

			// Patterns are split by hand rather than with Split so that an escaped separator stays
			// inside its item.
			for (int patternCharIndex = 0; patternCharIndex < patternLength; patternCharIndex++)
			{
				if (!escapeFound)
				{
					if (this._patternString[patternCharIndex] == '\\')
						escapeFound = true;
					else if (patternLength - patternCharIndex >= itemSeparatorLength &&
						string.CompareOrdinal(this._patternString, patternCharIndex, this._itemSeparator, 0, itemSeparatorLength) == 0)
					{
						// Empty items, as in "a||b", are skipped rather than matched, so unlike
						// the exact list they never make empty input valid.
						if (separatorStartIndex < patternCharIndex)
						{
							if (MatchWildcardPattern(text,
								this._patternString.Substring(separatorStartIndex, patternCharIndex - separatorStartIndex)))
							{
								return true;
							}
						}
						patternCharIndex += itemSeparatorLength;
						separatorStartIndex = patternCharIndex;
						// The loop's increment brings the index back up to the start of the next
						// item.
						patternCharIndex -= 1; // optimize so next item handling doesn't require to restart the itemSeparator check
					}
				}
				else
				{
					escapeFound = false;
				}
			}
			// A trailing lone backslash is dropped from the last item.
			if (escapeFound)
				patternLength--;
			// necessary to go forward to allow last item ending with escaped character to work
			if (separatorStartIndex < patternLength && MatchWildcardPattern(text,
				this._patternString.Substring(separatorStartIndex, patternLength - separatorStartIndex)))
			{
				return true;
			}
			if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				errorInfo.ErrorMessage = Strings.Errors.WildcardError;

			return false;
		}

		/// <summary>
		/// Determines whether input string matches regular expression validation pattern.
		/// </summary>
		/// <remarks>
		/// Use <see cref="PreValidation.RegexOptions"/> and <see cref="PreValidation.PatternString"/>
		/// properties to set the validation options and
		/// pattern string.
		/// The PatternString String property defaults to empty string. No pattern matching 
		/// takes place if the pattern string is empty.
		/// </remarks>
        /// <param name="text">String to be checked for matching <see cref="PreValidation.PatternString"/></param>
        /// <param name="errorInfo">Error Info</param>
		/// <returns>
		/// true if input string was found matching <see cref="PreValidation.PatternString"/>
		/// </returns>
        public bool MatchRegex(string text, ErrorInfo errorInfo)
		{
			// no regex -> always valid
			if (string.IsNullOrEmpty(this._patternString))
				return true;

			// ValidationRegexOptions is cast directly, so its flags are assumed to have the same
			// values as the framework RegexOptions.
			System.Text.RegularExpressions.RegexOptions options = (System.Text.RegularExpressions.RegexOptions)this._regexOptions;
			if (!this.CaseSensitive)
				options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			
			if ((this._regexOptions & ValidationRegexOptions.Multiline) == 0)
				return System.Text.RegularExpressions.Regex.IsMatch(
					text,
					this._patternString,
					options);

			// In Multiline mode the text is split on CRLF only, and every line must match the
			// pattern on its own.
			string[] lines = System.Text.RegularExpressions.Regex.Split(text, "\r\n");
			bool allLinesValid = true;
			for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
			{
				// Match succeeds on any substring, so the pattern needs anchors to require a
				// whole-line match.
				System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(
					lines[lineIndex],
					this._patternString,
					options);
				allLinesValid = allLinesValid && m.Success;
				if (!allLinesValid)
					break;
			}

			if (allLinesValid)
				return true;

			if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
				errorInfo.ErrorMessage = Strings.Errors.RegularExpressionError;

			return false;
		}
		/// <summary>
        /// Determines whether input string matches validation pattern, 
        /// whether it passes validating event or 
        /// whether it matches given validation type.
		/// </summary>
        /// <param name="text">String to be checked for matching validation type.</param>
        /// <param name="errorInfo">Error Info</param>
		/// <returns><B>true</B> if input string matches validation type. 
		/// <B>false</B> if input string doesn't match validation type.</returns>
		public bool Validate(string text, ErrorInfo errorInfo)
		{
			bool succeeded = false;
			// Trimming happens before any check, so list items and patterns see the trimmed text.
			text = TextTrimmer.GetTrimmedInput(text, this.TrimStart, TrimEnd);

			switch (this.Validation)
			{
				case PreValidationType.ExactList:
					succeeded = this.MatchExactList(text, errorInfo);
					break;
				case PreValidationType.PreValidatingEvent:
					{
					// Send the string with start and end spaces removed (if any)
					PreValidationEventArgs args = new PreValidationEventArgs(text, this, errorInfo);

					// call the user-defined event handler, if any
					this.OnValidating(args);

					if (args.Succeeded)
					{
						this.OnValidated(args);
					}
					else
					{
						if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
							errorInfo.ErrorMessage = Strings.Errors.PreValidationError;
					}
					// The event path returns here directly so that Validated is not raised a
					// second time below.
					return args.Succeeded;
					}
				case PreValidationType.Wildcards:
                    succeeded = this.MatchWildcardPatterns(text, errorInfo);
					break;
				case PreValidationType.RegexPattern:
                    succeeded = this.MatchRegex(text, errorInfo);
					break;
			}

			if (succeeded)
				this.OnValidated(new PreValidationEventArgs(text, this, errorInfo));
			else if (errorInfo != null && string.IsNullOrEmpty(errorInfo.ErrorMessage))
			{
				errorInfo.ErrorMessage = Strings.Errors.PreValidationError;
			}
			return succeeded;
		}
		// owner of this object, used for getting potentially inherited properties
		private readonly InputControl _owner;
		private string _patternString = "";
		private string _itemSeparator = "|";
		private bool _trimStart = false;
		private bool _trimEnd = true;
		private ValidationRegexOptions _regexOptions;
		private string _errorMessage = "";
		private bool _caseSensitive = false;
		private PreValidationInheritProperties _inherit = PreValidationInheritProperties.All;

		private static readonly string WildcardCharacters = "?#*\\";
	}
}
