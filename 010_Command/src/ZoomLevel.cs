/*
 * Defines the zoom levels None, Primary and Secondary, with None standing for the default zero.
 */
#pragma warning disable 1591
internal enum ZoomLevel
{
	None = 0,
	Primary = 1,
	Secondary = 2
}
