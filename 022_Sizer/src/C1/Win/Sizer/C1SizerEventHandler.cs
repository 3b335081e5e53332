/*
 * Delegate type for the SplitterMoving and SplitterMoved events that ISizerControl declares.
 */
namespace C1.Win.Sizer
{
	public delegate void C1SizerEventHandler(object sender, C1SizerEventArgs e);
}
