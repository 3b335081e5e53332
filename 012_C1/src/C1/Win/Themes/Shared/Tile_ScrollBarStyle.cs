/*
 * Scroll bar style choices; Default is zero, so an unset field holds it.
 */
namespace C1.Win.Themes.Shared
{
	internal enum Tile_ScrollBarStyle
	{
		Default,

		System,

		Windows11
	}
}
