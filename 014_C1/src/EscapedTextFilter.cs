using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using C1.Framework;
using C1.Win.Input.GrapeCity.Resources;
using C1.Win.Input.GrapeCity.Text.Filters;

internal class EscapedTextFilter : TextFilter
{
	private List<char> _charList;
	private bool _isNotAllow;

	public List<char> ExcludedChars
	{
		get
		{
			if (_charList == null)
			{
				_charList = new List<char>();
			}
			return _charList;
		}
	}

	protected override void ApplyFormat(string format)
	{
		// The flag is reset first so a previous format cannot leave every character rejected.
		_isNotAllow = false;
		ExcludedChars.Clear();
		var strippedFormat = ExtractExcludedChars(format);

		// Escaped characters with no type letters left, or only "^", mean only those listed
		// characters are accepted.
		if (ExcludedChars.Count > 0
			&& (string.IsNullOrEmpty(strippedFormat)
			|| strippedFormat == '^'.ToString()))
		{
			_isNotAllow = true;
			return;
		}
		base.ApplyFormat(strippedFormat);
	}

	public override bool Matches(string sText, int nIndex, out int nCharSize)
	{
		// Listed characters pass before any type rule, so an escaped character is accepted even if
		// its type is excluded.
		if (ExcludedChars.Contains(sText[nIndex]))
		{
			nCharSize = 1;
			return true;
		}
		else if (_isNotAllow)
		{
			nCharSize = 1;
			return false;
		}
		return base.Matches(sText, nIndex, out nCharSize);
	}

	/// <summary>
	/// Escaped characters and any character that is not a type letter, "^", backslash or space are
	/// moved to the list; what is returned holds only type letters and "^".
	/// </summary>
	protected virtual string ExtractExcludedChars(string format)
	{
		if (string.IsNullOrEmpty(format))
		{
			return format;
		}

		StringBuilder formatBuilder = new StringBuilder();

		for (int i = 0; i < format.Length; i++)
		{
			char c = format[i];
			// An escape character must be followed by some char - custom symbol or anything else treated as literal.
			// Escape of empty char '' or escape at the end of string should throw an ArgumentException
			if (c == '\\')
			{
				// An escape at the end, or before a type letter or either kind of space, is
				// rejected so those characters cannot be listed.
				if ((i == format.Length - 1)
					|| IsCustomSymbol(format[i + 1]) || format[i + 1] == (char)0x3000 /* wide whitespace */|| format[i + 1] == ' ')
				{
					throw new ArgumentException(SR<Strings>.GetString(CultureInfo.CurrentUICulture, "Exception.TextFilter.Format.Invalid"));
				}
				else // Accept all other chars
				{
					if (!ExcludedChars.Contains(format[i + 1])) // don't add duplicates
					{
						ExcludedChars.Add(format[i + 1]);
					}
					// Skips the escaped character so it is not processed a second time.
					i++;
					continue;
				}
			}
			else
			{
				if (IsCustomSymbol(c))
				{
					if (!ExcludedChars.Contains(c)) // don't add duplicates
					{
						ExcludedChars.Add(c);
					}
				}
				else
				{
					formatBuilder.Append(c);
				}
			}
		}
		return formatBuilder.ToString();
	}

	private static bool IsCustomSymbol(char c)
	{
		// Don't accept \ ^ whitespace
		switch (c)
		{
			case '\\':
			case '^':
			case (char)0x3000: // wide whitespace
			case ' ':
				return false;
		}

		foreach (var symbol in FormatChars)
		{
			if (c == symbol)
			{
				return false;
			}
		}
		return true;
	}

	protected static List<char> FormatChars = new List<char>(new char[] {
	 '\uff21' /* Ａ,*/, 'A', '\uff41' /*ａ,*/, 'a', '\uff2b' /*Ｋ,*/, 'K', '\uff19' /*９,*/, '9',
	 '\uff03' /*＃,*/, '#', '\uff20' /*＠,*/, '@', '\uff22' /*Ｂ,*/, 'B', '\uff38' /*Ｘ,*/, 'X',
	 '\uff2a' /*Ｊ,*/, '\uff3a' /*Ｚ,*/, 'H', '\uff2e' /*Ｎ,*/, 'N',
	 '\uff27' /*Ｇ,*/, '\uff34' /*Ｔ,*/});
}
