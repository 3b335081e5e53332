namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents the method that will handle <see cref="C1TreeView"/> events.
	/// </summary>
	/// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1TreeViewEventArgs"/> that contains event data.</param>
	public delegate void C1TreeViewEventHandler(object sender, C1TreeViewEventArgs e);
}
