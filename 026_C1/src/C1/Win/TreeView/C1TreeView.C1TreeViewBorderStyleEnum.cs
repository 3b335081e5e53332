using C1.Win.Themes.Shared;

namespace C1.Win.TreeView
{
	/// <summary>
	/// Specifies the border style of the tree view.
	/// </summary>
	public enum C1TreeViewBorderStyle
	{
		/// <summary>
		/// TreeView draws the border of the column headers only.
		/// </summary>
		ColumnsHeaderOnly,
		/// <summary>
		/// TreeView doesn't draw the border.
		/// </summary>
		None,
		/// <summary>
		/// TreeView draws the column lines only.
		/// </summary>
		ColumnsLineOnly,
		/// <summary>
		/// TreeView draws the full border.
		/// </summary>
		Full
	}
}
