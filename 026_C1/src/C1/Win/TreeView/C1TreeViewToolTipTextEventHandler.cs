namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents the method that will handle the <see cref="C1TreeView.ToolTipText"/> event.
	/// </summary>
    /// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1TreeViewToolTipTextEventArgs"/> that contains the event data.</param>
    public delegate void C1TreeViewToolTipTextEventHandler(object sender, C1TreeViewToolTipTextEventArgs e);
}
