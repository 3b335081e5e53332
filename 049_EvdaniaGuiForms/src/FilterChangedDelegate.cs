/*
 * Signature of a callback that takes no arguments and returns nothing.
 */
namespace Evdania.Gui.Forms
{
	public delegate void FilterChangedDelegate();
}
