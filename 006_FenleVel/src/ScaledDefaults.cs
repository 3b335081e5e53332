using System.Drawing.Imaging;
using System.Windows.Forms;

/// <summary>
/// Provides the default spacing of a linear barcode.
/// </summary>
internal class ScaledDefaults : LineSpacingOptions
{
	/// <summary>
	/// Default width of a single unit between the bars of the barcode.
	/// </summary>
	internal const float DefaultModuleWidth = 6.25f;

	/// <summary>
	/// The default module width is 6.25, used when no spacing is set.
	/// </summary>
	protected override float GetDefaultSpacing()
	{
		return DefaultModuleWidth;
	}

	#region construction & disposal

    /// <summary>
    /// Initializes a new instance of a <see cref="ScaledDefaults"/>.
    /// </summary>
	public ScaledDefaults()
	{
	}
	#endregion
}
