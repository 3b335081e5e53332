/*
 * Defines a single load status valued one; the default zero matches no member.
 */
#pragma warning disable 1591
internal enum LoadStatus
{
	First = 1
}
