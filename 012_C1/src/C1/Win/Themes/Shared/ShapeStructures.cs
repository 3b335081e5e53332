using System;

namespace C1.Win.Themes.Shared
{
	// Sizeable tab styles
	internal enum TabStyle
	{
		Classic,
		Sloping,
		Rounded,
		Rectangle,
		Office2007,
		Office2010,
		Office365
	}

	/// <summary>
	/// Only FillToEnd omits the splitter.
	/// </summary>
	internal enum Dock_SizeMode
	{
		Normal,  // standard DockPanel mode, panel can have a fixed width or fill remaining space
		Fit,     // width will change to fit the panel's content
		FillToEnd  // panel will always be sized to fill remainder of docking area, no splitter drawn
	}

	internal enum LineStyle
	{
		None,
		Single,
		Double,
		Raised,
		Inset
	}

	// Specifies a tab shape.
	internal enum TabShape
	{
		Rectangle,
		Rounded,
		Sloping,
		Office365
	}
}
