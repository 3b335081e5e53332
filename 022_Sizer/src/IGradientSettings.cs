/// <summary>
/// Gradient parameters: a second colour, a mode, a gamma flag, a GDI+ Blend and a centre point.
/// IVisualStyle exposes the same set under its own names.
/// </summary>
internal interface IGradientSettings
{
	global::System.Drawing.Color BackColor2 { get; set; }

	global::C1.Framework.GradientMode Mode { get; set; }

	bool GammaCorrection { get; set; }

	global::System.Drawing.Drawing2D.Blend Blend { get; set; }

	global::System.Drawing.Point Center { get; set; }
}
