/*
 * Defines three border styles; None is zero, so an unset field reads None.
 */
#pragma warning disable 1591
internal enum BorderStyle2
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
