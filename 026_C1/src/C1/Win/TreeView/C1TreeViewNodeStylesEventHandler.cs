namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents a method that will handle node style events of a <see cref="C1TreeView"/>.
	/// </summary>
	/// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1TreeViewNodeStylesEventArgs"/> that contains event data.</param>
	public delegate void C1TreeViewNodeStylesEventHandler(object sender, C1TreeViewNodeStylesEventArgs e);
}
