/*
 * Defines the dash, border and gradient styles for map and gauge drawing; C1GaugeBorderStyle puts
 * None first, so each dash kind is one higher than in C1MapDashStyle.
 */
using System.Windows.Forms;

namespace C1.Win.Themes.Shared
{
	internal enum C1MapDashStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	internal enum C1GaugeBorderStyle
	{
		None,
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot
	}

	internal enum C1MapGradientStyle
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
}
