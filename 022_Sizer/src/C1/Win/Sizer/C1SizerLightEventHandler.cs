/*
 * Delegate type for the ResizingFont and ResizingControl events of IAutoResizer.
 */
namespace C1.Win.Sizer
{
	public delegate void C1SizerLightEventHandler(object sender, C1SizerLightEventArgs e);
}
