/*
 * Expand button style choices, with System at zero as the default value.
 */
namespace C1.Win.Themes.Shared
{
	internal enum TreeViewExpandButtonStyle
	{
		System,

		VS2015,

		Windows10,

		Windows11White,

		Windows11Black,

		Office365White,

		Office365Black,
	}
}
