/*
 * Internal enums for shared theme settings: named visual styles, scrollbar thumb shapes and
 * styles, tree view borders, expand buttons and week tabs.
 */
using C1.Win;
using C1.Win.Utilities;

namespace C1.Win.Themes.Shared
{
	internal enum ThemeVisualStyle
	{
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
		WindowsXP
	}

	internal enum ThumbType
	{
		Rectangle,
		Rounded
	}

	internal enum Tile_ScrollBarStyle
	{
		Default,
		System,
		Windows11
	}

	/// <summary>
	/// Keeps the names, order and implicit values 0 to 3 of the public C1TreeViewBorderStyle, so
	/// casting between them keeps the name.
	/// </summary>
	internal enum TreeViewBorderStyleEnum
	{
		ColumnsHeaderOnly,
		None,
		ColumnsLineOnly,
		Full
	}

	/// <summary>
	/// Same names and order as the public ExpandButtonStyle.
	/// </summary>
	internal enum TreeViewExpandButtonStyle
	{
		System,
		VS2015,
		Windows10,
		Windows11White,
		Windows11Black,
		Office365White,
		Office365Black
	}

	internal enum WeekTabStyle
	{
		Office2007,
		Office2016
	}
}
