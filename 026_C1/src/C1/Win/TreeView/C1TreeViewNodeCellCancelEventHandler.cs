namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents a method that will handle cancelable node cell events of a <see cref="C1TreeView"/>.
	/// </summary>
    /// <param name="sender">The event source.</param>
    /// <param name="e">A <see cref="C1TreeViewNodeCellCancelEventArgs"/> that contains event data.</param>
    public delegate void C1TreeViewNodeCellCancelEventHandler(object sender, C1TreeViewNodeCellCancelEventArgs e);
}
