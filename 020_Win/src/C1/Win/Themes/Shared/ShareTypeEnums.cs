using System;
using C1.Win.Ribbon;

namespace C1.Win.Themes.Shared
{
	#region Enumerations
	#region Alignment

	/// <summary>
	/// Specifies how content of an object is aligned at the "top-left-front" edges.
	/// </summary>
	internal enum Alignment : byte
	{
		/// <summary>The alignment is not defined.</summary>
		NotSet = 0,
		/// <summary>Contents are aligned against the near or "top-left-front" edges.</summary>
		Near = 1, 
		/// <summary>Contents are aligned
		/// against the "far" or "bottom-right-rear" edge.</summary>
		Far = 2,
		/// <summary>Contents are centered between
		/// the near and far edges.</summary>
		Center = 3,
		/// <summary>Contents are spread evenly
		/// between the near and far edges.</summary>
		Spread = 4
	};
	/// <summary>
	/// Specifies the alignment of an object relative to fset.
	/// </summary>
	internal enum AlignHorzEnum 
	{
		/// <summary>
		/// Specifies that content should be aligned based on data type. 
		/// Horizontal alignment is near for strings and far for numeric values.
		/// Displays <see cref="Alignment.Near">near</see> if the content is a non-numeric type, 
		/// except for Boolean values which displays <see cref="Alignment.Center">center</see> aligned.
		/// Displays <see cref="Alignment.Far">far</see> if content is a numeric type.
		/// The user can override this setting for any cell or row by programmatically
		/// changing the alignment setting for a specific cell with the property KeyActionEnter or 
		/// KeyActionTab.
		/// </summary>
		General = 0, 
		/// <summary>
		/// The content is aligned near the 
		/// left ("top-left-front" edge).
		/// </summary>
		Near = 1, 
		/// <summary>
		/// The content
		/// is centered between the left and right (near and far) edges.
		/// </summary>
		Center = 2, 
		/// <summary>
		/// The content is aligned against the right
		/// ("bottom-right-rear" edge).
		/// </summary>
		Far = 3,
		/// <summary>
		/// The content is right-aligned or left-aligned at word
		/// boundaries. This results in "even" text left and right margins.
		/// </summary>
		Justify = 4
	}
	/// <summary>
	/// Vertical alignment, numbered Top 0, Center 1, Bottom 2. These numbers differ from Alignment,
	/// where Center is 3 and Far is 2, and from AlignHorzEnum, where Center is 2. A plain integer
	/// cast between these enums therefore changes the meaning, for example AlignVertEnum.Center (1)
	/// cast to Alignment becomes Near. Converting between them has to go through each member by
	/// name, and any new value has to be added after Bottom to keep the existing numbers.
	/// </summary>
	internal enum AlignVertEnum 
	{
		/// <summary>
		/// Aligned at top 
		///("top-left-front" edge)).
		/// </summary>
		Top = 0, 
		/// <summary>
		/// Contents are centered between the top
		/// and bottom edges.
		/// </summary>
		Center = 1, 
		/// <summary>
		/// Aligned at bottom
		/// ("Far" or "bottom-right-rear" edge)).
		/// </summary>
		Bottom = 2
	}
	#endregion
	#region C1ExtDrawingHelper

	#region C1ExtDrawingHelper

	/// <summary>
	/// Specifies the shape of a button in terms of its standard border.
	/// </summary>
	internal enum BorderType
	{
		/// <summary>
		/// No border.
		/// </summary>
		None = 0,
		/// <summary>
		/// A solid black border.
		/// </summary>
		Flat,
		/// <summary>
		/// A solid black border that raises from a flat panel to the border.
		/// </summary>
		Raised,
		/// <summary>
		/// A solid black border that raises from a two dimensional panel to the border.
		/// </summary>
		Inset,
		/// <summary>
		/// A solid black border that presents grooved shape.
		/// </summary>
		Groove,
		/// <summary>
		/// A solid black border that presents filleted shape.
		/// </summary>
		Fillet,
		/// <summary>
		/// A solid black border with beveled corners that raises from a flat panel to the border.
		/// </summary>
		RaisedBevel,
		/// <summary>
		/// A solid black border with beveled corners that raises from a two dimensional panel to the border.
		/// </summary>
        InsetBevel
	}

	/// <summary>
	/// Specifies the brightness of the gradient lines that will be drawn along the outer border of a column header.
	/// </summary>
	/// 
	internal enum BackgroundGradient
	{
		/// <summary>
		/// No Gradient.
		/// </summary>
        None = 0,
		/// <summary>
		/// Automatic gradient color based on the current color scheme.
		/// </summary>
        Automatic = 1,
		/// <summary>
		/// Specifies the gray color gradient.
		/// </summary>
        Silver = 2,
		/// <summary>
		/// Specifies the blue color gradient.
		/// </summary>
        Blue = 3,
		/// <summary>
		/// Specifies the gold color gradient.
		/// </summary>
        Gold = 4,
		/// <summary>
		/// Specifies the green color gradient.
		/// </summary>
        Olive = 5,
		/// <summary>
		/// Specifies the pink color gradient.
		/// </summary>
        Vista = 6
	}

	/// <summary>
	/// Specifies how a background picture is drawn.
	/// </summary>
	internal enum BackgroundPictureDrawModeEnum
	{
		/// <summary>
		/// Specifies the background picture is displayed in the center of an object.
		/// </summary>
		Center = 0,
		/// <summary>
		/// Specifies the background picture should be 
		/// stretched to fit the object.
		/// </summary>
		Stretch = 1,
		/// <summary>
		/// Specifies the background picture is tiled horizontally 
		/// and vertically throughout the object.
		/// </summary>
		Tile = 2,
		/// <summary>
		/// Specifies the background picture is fill the rectangle of the object.
		/// </summary>
		Fill = 3
	}

	#endregion

	#endregion
	#endregion
}
