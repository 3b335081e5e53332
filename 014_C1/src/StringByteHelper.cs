using System.Collections.Generic;
using System.Linq;
using C1.Win.Input;

internal static class StringByteHelper
{
	/// <summary>
	/// Covers both high and low surrogate halves, so either half of a pair returns true.
	/// </summary>
	internal static bool IsSurrogate(char ch)
	{
		return ch >= '\ud800' && ch <= '\udfff';
	}

	internal static bool IsFullWidth(char ch)
	{
		return C1.Win.Input.CharHelper.IsFullWidth(ch);
	}

	internal static bool IsHalfWidth(char ch)
	{
		return !C1.Win.Input.CharHelper.IsFullWidth(ch);
	}

	internal static bool IsKatakana(char ch)
	{
		return C1.Win.Input.CharHelper.IsKatakana(ch);
	}

	internal static bool IsHiragana(char ch)
	{
		return C1.Win.Input.CharHelper.IsHiragana(ch);
	}

	/// <summary>
	/// Returns the number of display positions in a substring defined by string and index values.
	/// The display position differs from the character index since every
	/// full-width character takes two positions.
	/// </summary>
	/// <param name="s">The string in question.</param>
	/// <param name="startPosition">The start position for substring.</param>
	/// <param name="length">The length of substring</param>
	/// <returns></returns>
	public static int GetRangeWidth(string s, int startPosition, int length)
	{
		// Null and empty strings both measure 0, whatever the range asked for.
		if (string.IsNullOrEmpty(s))
			return 0;

		// The range is inclusive at both ends. For start 0 and length 3, end becomes 2, covering
		// indices 0..2. For start 3 and length -2, the range is swapped to indices 2..3.
		int end = startPosition + length;
		if (length < 0)
		{
			end++;
			// swap start and finish if length is negative.
			int temp = startPosition;
			startPosition = end;
			end = temp;
		}
		else
		{
			end--;
		}

		// Ranges wholly outside the string give 0. Partly overlapping ranges are clipped to the
		// string.
		if (startPosition >= s.Length || end < 0)
			return 0;
		if (startPosition < 0)
			startPosition = 0;
		if (end >= s.Length)
			end = s.Length - 1;

		// Starts from the character count and adds one per full-width character. For "a" plus one
		// full-width character, the width is 2 + 1 = 3.
		int count = end - startPosition + 1;
		for (int i = startPosition; i <= end; i++)
		{
			// every full-width char takes an additional position.
			if (IsFullWidth(s[i]))
				count++;
		}
		return count;
	}

	/// <summary>
	/// Returns a substring of text that fits into the given number of display positions.
	/// Every full-width character takes two positions.
	/// </summary>
	/// <param name="text">The text in question.</param>
	/// <param name="length">Max length of substring</param>
	/// <returns></returns>
	public static string TruncateToWidth(string text, int length)
	{
		if (string.IsNullOrEmpty(text))
			return string.Empty;
		if (length <= 0)
			return string.Empty;

		// gather all characters from strings until the end of 
		// text or until length is reached.
		List<char> chars = new List<char>();
		foreach (char ch in text)
		{
			// Stops as soon as the budget is used up, so the rest of the text is never measured.
			if (length <= 0)
				break;

			// each full-width takes positions for two chars.
			if (IsFullWidth(ch))
				length -= 2;
			else
				length--;

			// A full-width character that needs two positions when only one is left is dropped.
			// For "a" plus a full-width character with length 2, the result is "a".
			if (length >= 0)
				chars.Add(ch);
		}

		return string.Concat(chars.ToArray());
	}

	/// <summary>
	/// Retrieves the number of display positions taken by the whole string.
	/// </summary>
	/// <param name="text">The text in question.</param>
	/// <returns></returns>
	public static int GetDisplayWidth(string text)
	{
		// Null gives 0. Empty also gives 0 through GetRangeWidth.
		if (text == null)
			return 0;
		return GetRangeWidth(text, 0, text.Length);
	}
}
