/*
 * Border style choices; ColumnsHeaderOnly, not None, is zero and thus the default.
 */
namespace C1.Win.Themes.Shared
{
	internal enum TreeViewBorderStyleEnum
	{
		ColumnsHeaderOnly,

		None,

		ColumnsLineOnly,

		Full
	}
}
