using System;

namespace C1.Win.Themes.Shared
{
	#region Enumerations

	/// <summary>
	/// Specifies how a chart object is positioned when drawn in various containers.
	/// </summary>
	internal enum Chart_AlignImageEnum
	{
		/// <summary>The chart does not appear.</summary>
		Hide = 0,
		/// <summary>The chart is positioned against the left most boundary of a container.</summary>
		Left = 1,
		/// <summary>The chart is positioned against the right most boundary of a container.</summary>
		Right = 2,
		/// <summary>The chart is positioned at the top most boundary of a container.</summary>
		Top = 3,
		/// <summary>The chart is positioned at the bottom most boundary of a container.</summary>
		Bottom = 4,
		/// <summary>The chart is aligned to be centered in a container.</summary>
		Center = 5,
		/// <summary>The chart is stretched when placed in a container.
		/// The aspect ratio of the chart's height to width is maintained.</summary>
		Scale = 6,
		/// <summary>The chart is stretched when placed in a container. 
		/// The aspect ratio of the chart's height to width is not maintained.</summary>
		Stretch = 7,
		/// <summary>The chart is drawn in its own size, tiled in a container left to right,
		/// and top to bottom.</summary>
		Tile = 8
	}

	/// <summary>
	/// Specifies a predefined border style or to indicate that the border style should be left as is.
	/// </summary>
	internal enum Chart_BorderStyleEnum
	{
		/// <summary>
		/// Undefined border style.
		/// </summary>
		NotSet = 0,
		/// <summary>
		/// No border.
		/// </summary>
		None,
		/// <summary>
		/// No Border, with padding.
		/// </summary>
		Empty,
		/// <summary>
		/// A solid border.
		/// </summary>
		Solid,
		/// <summary>
		/// A solid border that raises from a flat panel to the border.
		/// </summary>
		Raised,
		/// <summary>
		/// A solid border that raises from a two dimensional panel to the border.
		/// </summary>
		Inset,
		/// <summary>
		/// A solid border with beveled corners that raises from a flat panel to the border.
		/// </summary>
		RaisedBevel,
		/// <summary>
		/// A solid border with beveled corners that raises from a two dimensional panel to the border.
		/// </summary>
		InsetBevel,
		/// <summary>
		/// A solid border that presents double shape.
		/// </summary>
		Groove,
		/// <summary>
		/// A solid border that presents filleted shape.
		/// </summary>
		Fillet,
		/// <summary>
		/// Two solid borders with space between them.
		/// </summary>
		Double,
		/// <summary>
		/// A dashed border.
		/// </summary>
		Dashed,
		/// <summary>
		/// A rectangle that is drawn on the canvas with no border, filled with Transparency.BackColor
		/// </summary>
		Opaque
	}

	/// <summary>
	/// Specifies how to determine the color palette for a chart group.
	/// </summary>
	internal enum Chart_ColorGeneration
	{
		/// <summary>Specifies that the current palette colors should be copied to the custom color palette.</summary>
		CopyCurrentToCustom = -2,
		/// <summary>Specifies a palette of custom colors.</summary>
		Custom = -1,
		/// <summary>Specifies a palette of standard colors.</summary>
		Standard = 0,
		/// <summary>Specifies a palette of colors similar to what is used in Microsoft Office applications.</summary>
		Office,
		/// <summary>Specifies a 256 shades of grey color palette.</summary>
		GrayScale,
		/// <summary>Predefined color palette.</summary>
		Apex,
		/// <summary>Predefined color palette.</summary>
		Aspect,
		/// <summary>Predefined color palette.</summary>
		Civic,
		/// <summary>Predefined color palette.</summary>
		Concourse,
		/// <summary>Predefined color palette.</summary>
		Equity,
		/// <summary>Predefined color palette.</summary>
		Flow,
		/// <summary>Predefined color palette.</summary>
		Foundry,
		/// <summary>Predefined color palette.</summary>
		Median,
		/// <summary>Predefined color palette.</summary>
		Metro,
		/// <summary>Predefined color palette.</summary>
		Module,
		/// <summary>Predefined color palette.</summary>
		Opulent,
		/// <summary>Predefined color palette.</summary>
		Oriel,
		/// <summary>Predefined color palette.</summary>
		Origin,
		/// <summary>Predefined color palette.</summary>
		Paper,
		/// <summary>Predefined color palette.</summary>
		Solstice,
		/// <summary>Predefined color palette.</summary>
		Technic,
		/// <summary>Predefined color palette.</summary>
		Trek,
		/// <summary>Predefined color palette.</summary>
		Urban,
		/// <summary>Predefined color palette.</summary>
		Verve,
	}

	/// <summary>
	/// Specifies the type of gradient used in color fills.
	/// </summary>
	internal enum Chart_GradientStyleEnum
	{
		/// <summary>No Gradient.</summary>
		None,
		/// <summary>The object is shaded in a Left to Right gradient.</summary>
		Horizontal,
		/// <summary>The object is shaded from the center in a Left to Right gradient.</summary>
		HorizontalCenter,
		/// <summary>The object is shaded in a Top to Bottom gradient.</summary>
		Vertical,
		/// <summary>The object is shaded from the center in a Top to Bottom gradient.</summary>
		VerticalCenter,
		/// <summary>The object is shaded in a gradient that flows from top-left to bottom-right.</summary>
		Diagonal,
		/// <summary>The object is shaded from the center in a gradient that flows from top-left to bottom-right.</summary>
		DiagonalCenter,
		/// <summary>The object is shaded in a gradient that runs from bottom-left to top-right.</summary>
		DiagonalBack,
		/// <summary>The object is shaded from the center in a gradient that runs from bottom-left to top-right.</summary>
		DiagonalBackCenter,
		/// <summary>The object is shaded with a circular gradient that fills the object.</summary>
		Radial,
		/// <summary>The object is shaded with a circular gradient that grows from the center position.</summary>
		FromCenter
	}
	#endregion
}
