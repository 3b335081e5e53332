namespace C1.Win.TreeView
{

	/// <summary>
	/// Specifies the node selection mode.
	/// </summary>
	public enum SelectionMode
	{
		/// <summary>
		/// Only one item can be selected.
		/// </summary>
		Single,
		/// <summary>
		/// It is similar to the <see cref="Single"/>.
		/// </summary>
		Radio,
		/// <summary>
		/// Allow multiple item selection using the CTRL and SHIFT keys as extended selection.
		/// </summary>
		Multiple,
		/// <summary>
		/// Extended multiple item selection.
		/// </summary>
		Extended
	}
}
