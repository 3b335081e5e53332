/*
 * Names the ribbon image sets and the color and lightness choices for ribbon themes, with Office
 * 365 lightness kept as its own enum.
 */
namespace C1.Win.Themes.Shared
{
	internal enum ImageSetEnum
	{
		Classic,
		Flat,
		XP,
		XP2,
		XP3,
		Adobe,
		OsX,
		Original
	}

	internal enum Ribbon365_ThemeLightness
	{
		Colorful,
		Black,
		DarkGray,
		White
	}

	internal enum Ribbon_ThemeColor
	{
		Azure,
		Blue,
		Green,
		Orange,
		Orchid,
		Red,
		Teal,
		Violet
	}

	internal enum Ribbon_ThemeLightness
	{
		DarkGray,
		LightGray,
		White
	}
}
