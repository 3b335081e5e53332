/*
 * Defines three compression levels numbered from one; the default zero names no member.
 */
#pragma warning disable 1591
internal enum CompressionLevel
{
	First = 1,
	Second = 2,
	Third = 3
}
