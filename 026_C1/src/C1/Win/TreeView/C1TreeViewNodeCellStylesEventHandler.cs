namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents a method that will handle node cell style events of a <see cref="C1.Win.TreeView.C1TreeView"/>.
	/// </summary>
    /// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1TreeViewNodeCellStylesEventArgs"/> that contains event data.</param>
    public delegate void C1TreeViewNodeCellStylesEventHandler(object sender, C1TreeViewNodeCellStylesEventArgs e);
}
