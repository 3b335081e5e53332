/*
 * Defines the layout directions None, Primary and Secondary; None equals the default zero.
 */
#pragma warning disable 1591
internal enum LayoutDirection
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
