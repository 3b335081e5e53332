namespace C1.Win.TreeView
{
	/// <summary>
	/// Delegate for node cell events of a <see cref="C1.Win.TreeView.C1TreeView"/>.
	/// </summary>
	/// <param name="sender">The object where the event is raised.</param>
	/// <param name="e">A <see cref="C1.Win.TreeView.C1TreeViewNodeCellEventArgs"/> that contains event data.</param>
	public delegate void C1TreeViewNodeCellEventHandler(object sender, C1TreeViewNodeCellEventArgs e);
}
