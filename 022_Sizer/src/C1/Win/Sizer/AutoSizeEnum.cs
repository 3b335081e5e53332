/*
 * Declares the two auto-size modes that ISizerControl.AutoSizeMode takes.
 */
namespace C1.Win.Sizer
{
	public enum AutoSizeEnum
	{
		None,
		Grid
	}
}
