/*
 * Defines padding styles whose None member covers the zero default value.
 */
#pragma warning disable 1591
internal enum PaddingStyle
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
