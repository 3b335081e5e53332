/*
 * Names palette kinds with fixed values 2, 3, 5 and 6, so zero, the default, matches no member.
 */
namespace C1.Win.Themes.Shared
{
	internal enum PaletteType
	{
		Office2007 = 2,
		Office2010,
		Office2016 = 5,
		Office2016Dark
	}

}
