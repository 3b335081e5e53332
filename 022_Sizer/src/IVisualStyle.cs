/// <summary>
/// Full visual-style contract. It holds a back brush, a back image with its alignment and scaling,
/// a border brush, padding and a per-side border, a border colour and corners. It also holds a
/// second image alignment and scaling pair, back colours, and the gradient settings that
/// IGradientSettings also lists. Clone returns a concrete Style, and Render paints the style into a
/// rectangle of the given Graphics.
/// </summary>
internal interface IVisualStyle
{
	global::System.Drawing.Brush BackBrush { get; set; }

	global::System.Drawing.Image BackImage { get; set; }

	global::C1.Framework.ImageAlignment BackImageAlignment { get; set; }

	global::C1.Framework.ImageScaling BackImageScaling { get; set; }

	global::System.Drawing.Brush BorderBrush { get; set; }

	global::System.Windows.Forms.Padding Padding { get; set; }

	global::System.Windows.Forms.Padding Border { get; set; }

	global::System.Drawing.Color BorderColor { get; set; }

	global::C1.Framework.Corners Corners { get; set; }

	global::C1.Framework.ImageAlignment ImageAlignment { get; set; }

	global::C1.Framework.ImageScaling ImageScaling { get; set; }

	global::System.Drawing.Color BackColor { get; set; }

	global::C1.Framework.GradientMode GradientMode { get; set; }

	global::System.Drawing.Drawing2D.Blend GradientBlend { get; set; }

	global::System.Drawing.Point GradientCenter { get; set; }

	global::System.Drawing.Color BackColor2 { get; set; }

	bool GammaCorrection { get; set; }

	global::C1.Win.Sizer.Style Clone();

	void Render(global::System.Drawing.Graphics g, global::System.Drawing.Rectangle rect);
}
