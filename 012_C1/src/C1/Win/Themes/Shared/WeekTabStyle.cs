/*
 * Picks one of two week tab styles; Office2007 is zero, the default.
 */
namespace C1.Win.Themes.Shared
{
	internal enum WeekTabStyle
	{
		Office2007,

		Office2016
	}
}
