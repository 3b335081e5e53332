/*
 * Recognises a base code point listed in mappingTable followed by a code point in the range from
 * ivsStart spanning that entry's count, and reports how many UTF-16 units the pair covers; any
 * exception during conversion gives false or an empty result.
 */
using System;
using System.Collections.Generic;

internal static partial class CodePointRangeMap
{
	public static bool TryMatchIvs(string str, int index, out int span)
	{
		span = 0;
		try
		{
			var utf32 = Char.ConvertToUtf32(str, index);
			if (mappingTable.ContainsKey(utf32))
			{
				var vsCount = mappingTable[utf32];
				var orgStr = Char.ConvertFromUtf32(utf32);
				if (index + orgStr.Length < str.Length)
				{
					var nextIndex = Char.ConvertToUtf32(str, index + orgStr.Length);
					if (nextIndex >= ivsStart && nextIndex < (ivsStart + vsCount))
					{
						span += orgStr.Length;
						// The following code point is counted as two UTF-16 units, one surrogate
						// pair.
						span += 2;
						return true;
					}
				}
				return false;
			}
			return false;
		}
		catch
		{
			return false;
		}
	}

	public static string ReadIvsSequence(string str, int index, ref int span)
	{
		span = 0;

		var result = String.Empty;
		try
		{
			if (index < str.Length)
			{
				var utf32 = Char.ConvertToUtf32(str, index);
				span = Char.ConvertFromUtf32(utf32).Length;
				if (mappingTable.ContainsKey(utf32))
				{
					result = Char.ConvertFromUtf32(utf32) + Char.ConvertFromUtf32(ivsStart);
				}
			}
		}
		catch { }
		return result;
	}
}
