namespace C1.Win.TreeView
{
	/// <summary>
	/// 	Represents the method that will handle the item drag event of a <see cref="C1TreeView"/>.
	/// </summary>
	/// <param name="sender">The event source of this event.</param>
	/// <param name="e">A <see cref="C1TreeViewItemDragEventArgs"/> that contains event data.</param>
	public delegate void C1TreeViewItemDragEventHandler(object sender, C1TreeViewItemDragEventArgs e);
}
