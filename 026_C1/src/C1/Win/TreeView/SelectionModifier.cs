namespace C1.Win.TreeView
{
	/// <summary>
	/// Specifies the activity of a modifier key while selecting a node.
	/// </summary>
	public enum SelectionModifier
	{
		/// <summary>
		/// The key has no meaning, normal node selection will occur.
		/// </summary>
		None,
		/// <summary>
		/// The CTRL key is depressed.
		/// </summary>
		Ctrl
	}
}
