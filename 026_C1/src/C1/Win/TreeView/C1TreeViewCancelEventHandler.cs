namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents a method that will handle cancelable <see cref="C1TreeView"/> events.
	/// </summary>
	/// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1TreeViewCancelEventArgs"/> that contains event data.</param>
	public delegate void C1TreeViewCancelEventHandler(object sender, C1TreeViewCancelEventArgs e);
}
