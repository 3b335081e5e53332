/// <summary>
/// Border settings: which corners, a per-side thickness held as Padding, and one colour.
/// </summary>
internal interface IBorderStyle
{
	global::C1.Framework.Corners Corners { get; set; }

	global::System.Windows.Forms.Padding Thickness { get; set; }

	global::System.Drawing.Color Color { get; set; }
}
