namespace C1.Win.TreeView
{
	/// <summary>
	/// The event when the expand button will be expanded or collapsed.
	/// </summary>
	public enum ExpandButtonBehavior
	{
		/// <summary>
		/// Indicates that the button is expanded/collapsed when the user releases mouse button.
		/// </summary>
		MouseUp,
		/// <summary>
		/// Indicates that the button is expanded/collapsed when the user clicks mouse button.
		/// </summary>
		MouseDown
	}
}
