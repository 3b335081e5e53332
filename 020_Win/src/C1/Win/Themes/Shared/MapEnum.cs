namespace C1.Win.Themes.Shared
{
	#region Enumerations

	/// <summary>
	/// Specifies a border style.
	/// </summary>
	internal enum C1GaugeBorderStyle
	{
		/// <summary>
		/// No Border.
		/// </summary>
		None = 0,
		/// <summary>
		/// A solid border.
		/// </summary>
		Solid,
		/// <summary>
		/// A dashed border.
		/// </summary>
		Dash,
		/// <summary>
		/// A dotted border.
		/// </summary>
		Dot,
		/// <summary>
		/// A dotted and dashed border.
		/// </summary>
		DashDot,
		/// <summary>
		/// A dotted and two dashed border.
		/// </summary>
		DashDotDot
	}

	/// <summary>
	/// Specifies a source style.
	/// </summary>
	internal enum C1MapDashStyle
	{
		/// <summary>
		/// A solid border.
		/// </summary>
		Solid = 0,
		/// <summary>
		/// A dashed border.
		/// </summary>
		Dash,
		/// <summary>
		/// A dotted border.
		/// </summary>
		Dot,
		/// <summary>
		/// A dotted and dashed border.
		/// </summary>
		DashDot,
		/// <summary>
		/// A dotted and two dashed border.
		/// </summary>
		DashDotDot
	}

	/// <summary>
	/// Specifies the type of gradient used in color fills.
	/// </summary>
	internal enum C1MapGradientStyle
	{
		/// <summary>No Gradient.</summary>
		None = 0,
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
