/*
 * Lists named visual style choices as an internal enum, with implicit values counting up from zero
 * in declaration order.
 */
namespace C1.Win.Themes.Shared
{
	internal enum ThemeVisualStyle
	{
		/// <summary>
		/// Custom is zero, so an unset field of this type reads as Custom.
		/// </summary>
		Custom,

		System,

		Office2007Blue,

		Office2007Black,

		Office2007Silver,

		Office2010Blue,

		Office2010Black,

		Office2010Silver,

		Windows7,

		WinXPBlue,

		WinXPSilver,

		WinXPOlive,

		Royale,

		Yahoo,

		Aero,

		Office2003Blue,

		Office2003Olive,

		Office2003Silver,

		OfficeXP,

		Classic,

		WindowsXP,
	}
}
