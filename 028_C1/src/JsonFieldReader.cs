/*
 * Finds a key's value in JSON-like text with a regular expression and converts it to T. Empty
 * text, a missing key or a failed conversion all give default(T).
 */
using System;
using System.Text.RegularExpressions;

internal static class JsonFieldReader
{
	internal static T ReadJsonValue<T>(string propertiesValue, string keyValue)
	{
		if (string.IsNullOrEmpty(propertiesValue))
		{
			return default(T);
		}
		// Matches "key": followed by either a quoted string with no inner quotes or a run of
		// digits. For {"GP":14}, key GP captures 14; a negative number does not match.
		string pattern = "\"" + keyValue + "\"\\s*:\\s*(\"[^\"]*\"|\\d+)";
		Match match = Regex.Match(propertiesValue, pattern);
		string text = string.Empty;
		if (match.Success)
		{
			text = match.Groups[1].Value;
			text = text.Trim('"');
		}
		else
		{
			return default(T);
		}
		try
		{
			return (T)Convert.ChangeType(text, typeof(T));
		}
		catch
		{
			T result = default(T);
			return result;
		}
	}
}
