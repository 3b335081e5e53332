/*
 * Defines two access levels valued one and two; the default zero matches neither member.
 */
#pragma warning disable 1591
internal enum AccessLevel
{
	First = 1,
	Second = 2
}
