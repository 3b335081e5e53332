/*
 * Chooses between two thumb shapes; Rectangle is zero and therefore the default.
 */
namespace C1.Win.Themes.Shared
{
	internal enum ThumbType
	{
		Rectangle,

		Rounded
	}
}
