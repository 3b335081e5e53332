/*
 * Declares an integer-to-integer lookup table and one fixed code point range.
 */
using System.Collections.Generic;

internal static partial class CodePointRangeMap
{
	private static readonly Dictionary<int, int> mappingTable;

	/// <summary>
	/// In hex, this bound is 0xE0100 and ivsEnd is 0xE01EF.
	/// </summary>
	private const int ivsStart = 917760;

	private const int ivsEnd = 917999;
}
