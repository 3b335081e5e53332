/*
 * Declares the internal enums and one interface that shared theme code uses for grid borders,
 * focus rectangles, text, Gantt bars, chart styling, form controls, radial menus and data filters.
 * The enums carry no behavior; each numbers its members by declaration order unless a value is
 * given. Several are backed by byte, so their values must stay within 0 to 255. Where None or a
 * similar member is not first, the zero default of a field is whichever member comes first
 * instead.
 */
using System;

namespace C1.Win.Themes.Shared
{
	#region BorderInfo
	/// <summary>
	/// Backed by byte, so a field of this type takes one byte; the same holds for every other enum
	/// here declared with ": byte".
	/// </summary>
	internal enum Flex_BorderStyleEnum : byte
	{
		None,
		Flat,
		Double,
		Raised,
		Inset,
		Groove,
		Fillet,
		Dotted
	}

	internal enum Flex_BorderAlign : byte
	{
		Inside,
		Center,
		Outside
	}

	internal enum Flex_BorderDirEnum : byte
	{
		Both,
		Horizontal,
		Vertical,
		BothDifferent
	}
	#endregion

	#region Flex_MarqueeBorderMode Enum
	internal enum Flex_MarqueeBorderMode : byte
	{
		None,
		CellRange
	}
	#endregion

	#region FocusRects
	internal enum Flex_FocusRectEnum : byte
	{
		None,
		Light,
		Heavy,
		Solid,
		Raised,
		Inset,
		Background
	}
	#endregion

	#region Text
	internal enum Flex_TextEffectEnum : byte
	{
		Flat,
		Raised,
		Inset
	}

	/// <summary>
	/// Despite the name, the members take the sequential values 0 to 13 and carry no Flags
	/// attribute, so each value is one choice and cannot be combined bitwise.
	/// </summary>
	internal enum Flex_TreeStyleFlags : byte
	{
		None,	// no pictures
		Lines,	// node lines (unsupported)
		Symbols,// expander symbols
		ButtonBar,
		Leaf,
		Columns,
		Complete,
		Simple,
		CompleteLeaf,
		SimpleLeaf,
		SimpleColumns,
		SimpleLeafColumns,
		SymbolsAndColumns,
		SymbolsAndBar
	}

	/// <summary>
	/// None is last, with the value 4, so a zero-initialized field reads as TextOnly rather than
	/// None.
	/// </summary>
	internal enum Flex_DisplayEnum : byte
	{
		TextOnly,
		ImageOnly,
		Overlay,
		Stack,
		None
	}

	internal enum Flex_TextDirectionEnum : byte
	{
		Normal,
		Up,
		Down
	}
	#endregion

	#region Icons
	internal enum Flex_IconsStyle : byte
	{
		Default,
		Office365
	}
	#endregion

	#region Gantt Enums
	internal enum Gantt_TaskProperty
	{
		None,
		Name,
		Mode,
		Calendar,
		Duration,
		DurationUnits,
		Start,
		Finish,
		PercentComplete,
		Deadline,
		ConstraintType,
		ConstraintDate,
		Predecessors,
		ResourceNames,
		Notes
	}

	internal enum Gantt_BarShape
	{
		None,
		ThickBar,
		TopBar,
		MiddleBar,
		BottomBar,
		TopLine,
		MiddleLine,
		BottomLine,
		Frame,
		HalfFrame
	}

	internal enum Gantt_ProgressLineStyle
	{
		None,
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	internal enum Gantt_HatchPattern
	{
		// SolidBrush is always used as one of the straps when there is a hatch style
		Empty,
		SolidBrush,
		Gradient,
		Percent25,
		Percent50,
		Percent70,
		ForwardDiagonal,
		BackwardDiagonal,
		DiagonalCross,
		Vertical,
		Horizontal,
		NarrowVertical,
		NarrowHorizontal,
		Confetti,
		ZigZag
	}
	#endregion Gantt Enums

	#region Chart_

	internal enum Chart_BorderStyleEnum
	{
		NotSet,
		None,
		Empty,
		Solid,
		Raised,
		Inset,
		RaisedBevel,
		InsetBevel,
		Groove,
		Fillet,
		Double,
		Dashed,
		Opaque
	}

	internal enum Chart_AlignImageEnum
	{
		Hide,
		Left,
		Right,
		Top,
		Bottom,
		Center,
		Scale,
		Stretch,
		Tile
	}

	internal enum Chart_RotationEnum
	{
		Rotate0,
		Rotate90,
		Rotate180,
		Rotate270
	}

	/// <summary>
	/// The two custom members sit below zero: CopyCurrentToCustom is -2 and Custom is -1. Standard
	/// is 0, and the named generations follow from Office at 1 up to Verve at 21, so a non-negative
	/// value always names a built-in generation.
	/// </summary>
	internal enum Chart_ColorGeneration
	{
		CopyCurrentToCustom = -2,
		Custom = -1,
		Standard,
		Office,
		GrayScale,
		Apex,
		Aspect,
		Civic,
		Concourse,
		Equity,
		Flow,
		Foundry,
		Median,
		Metro,
		Module,
		Opulent,
		Oriel,
		Origin,
		Paper,
		Solstice,
		Technic,
		Trek,
		Urban,
		Verve
	}

	internal enum Chart_GradientStyleEnum
	{
		None,
		Horizontal,
		HorizontalCenter,
		Vertical,
		VerticalCenter,
		Diagonal,
		DiagonalCenter,
		DiagonalBack,
		DiagonalBackCenter,
		Radial,
		FromCenter,
	}
	#endregion

	#region Forms
	internal enum GroupTabStyle
	{
		FullWidth,
		Office2007,
		Office2016
	}

	internal enum CheckBoxStyleEnum
	{
		System,
		Office2007Black,
		Office2007Blue,
		Office2007Silver,
		Office2010Black,
		Office2010Blue,
		Office2010Silver,
		Office2013,
		Windows10,
		Office365White,
		Office365Black
	}
	#endregion

	#region RadialMenu Enum
	internal enum RadialMenuTooltipPosition : byte
	{
		None,
		Left,
		Top,
		Right,
		Bottom
	}
	#endregion

	#region DataFilter Enum
	internal enum DataFilter_GlyphSize
	{
		Small,
		Medium,
		Large
	}

	internal enum DataFilter_CaptionGlyphType
	{
		/// <summary>
		/// Shows appropriate filtering glyph
		/// </summary>
		Default,
		/// <summary>
		/// Shows arrow glyph
		/// </summary>
		Arrow
	}
	#endregion

	internal enum SelectionView
	{
		Default,
		LeftBorderLine
	}

	/// <summary>
	/// The theme arrives typed as object, so an implementer must cast it to whatever theme type it
	/// expects.
	/// </summary>
	internal interface IC1ThemeControl
	{
		void ThemeChanged(object theme);
	}

	/// <summary>
	/// Custom is last, at 16, after the fifteen named palettes that follow Standard at 0.
	/// </summary>
	internal enum FlexChartPalette
	{
		Standard,
		Cocoa,
		Coral,
		Dark,
		Highcontrast,
		Light,
		Midnight,
		Modern,
		Organic,
		Slate,
		Zen,
		Cyborg,
		Superhero,
		Flatly,
		Darkly,
		Cerulean,
		Custom
	}
}
