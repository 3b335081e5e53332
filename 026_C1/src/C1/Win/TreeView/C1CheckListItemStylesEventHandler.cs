namespace C1.Win.TreeView
{
	/// <summary>
	/// Represents the method that will handle the <see cref="C1TreeView.FormatCheckListItemStyle"/> event of a <see cref="C1TreeView"/> control.
	/// </summary>
	/// <param name="sender">The event source.</param>
	/// <param name="e">A <see cref="C1CheckListItemStylesEventArgs"/> that contains event data.</param>
	public delegate void C1CheckListItemStylesEventHandler(object sender, C1CheckListItemStylesEventArgs e);
}
