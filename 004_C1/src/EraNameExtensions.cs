/*
 * Reads DateTimeFormatInfo's non-public AbbreviatedEnglishEraNames property by reflection. When
 * that property is absent, it returns count entries of "?", with the first five replaced by M, T,
 * S, H and R.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;

internal static class EraNameExtensions
{
	internal static string[] GetAbbreviatedEnglishEraNames(this DateTimeFormatInfo formatInfo, int count)
	{
		PropertyInfo property = formatInfo.GetType().GetProperty("AbbreviatedEnglishEraNames", BindingFlags.Instance | BindingFlags.NonPublic);
		if (property != null)
		{
			// When the property exists, its array is returned unchanged and count is ignored.
			return (string[])property.GetValue(formatInfo, null);
		}
		string[] array2 = Enumerable.Repeat("?", count).ToArray();
		if (count > 0)
		{
			array2[0] = "M";
		}
		if (count > 1)
		{
			array2[1] = "T";
		}
		if (count > 2)
		{
			array2[2] = "S";
		}
		if (count > 3)
		{
			array2[3] = "H";
		}
		if (count > 4)
		{
			array2[4] = "R";
		}
		return array2;
	}
}
