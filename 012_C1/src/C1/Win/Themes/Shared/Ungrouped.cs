/*
 * Gathers the background gradient, text direction, gradient mode, foreground picture position and
 * image scaling options used by shared theme code.
 */
namespace C1.Win.Themes.Shared
{
	internal enum BackgroundGradient
	{
		None,
		Automatic,
		Silver,
		Blue,
		Gold,
		Olive,
		Vista
	}

	/// <summary>
	/// Has the same byte-backed members as Flex_TextDirectionEnum, but the two are distinct types
	/// and need a cast to convert between them.
	/// </summary>
	internal enum TextDirection : byte
	{
		Normal,
		Up,
		Down
	}

	internal enum GradientMode
	{
		None,
		Horizontal,
		Vertical,
		DiagonalDown,
		DiagonalUp,
		Radial
	}

	#region ForegroundPictureInfo
	internal enum ForegroundPicturePosition
	{
		Near,
		Far,
		LeftOfText,
		RightOfText,
		TopOfText,
		BottomOfText,
		PictureOnly,
		TextOnly
	}
	#endregion

	internal enum ImageScaling
	{
		Clip,
		Stretch,
		Scale,
		Tile,
		TileStretch,
		TileStretchHorizontal,
		TileStretchVertical,
		Hide
	}
}
