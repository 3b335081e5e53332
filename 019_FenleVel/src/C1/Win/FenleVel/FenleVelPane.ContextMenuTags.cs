namespace C1.Win.FenleVel
{
	/// <summary>
	/// Defines a set of objects used as <i>Tag</i> of the each general context menu item.
	/// </summary>
	/// <remarks>
	/// Handlers for <see cref="FenleVelPane.ContextMenuClick"/> event can obtain a tag of
	/// each clicked item to know what was clicked.
	/// </remarks>
	/// <example>
	/// The example below shows how one can determine that standard <see cref="FenleVelPane.Print"/>
	/// menu item was clicked.
	/// <code>
	/// void previewPane_ContextMenuClick(object sender, MenuItemEventArgs e)
	/// {
	///     if (e.MenuItem.Tag == ContextMenuTags.Print)
	///     {
	///         // do something useful here
	///     }
	/// }
	/// </code>
	/// </example>
	public static class ContextMenuTags
	{
		#region Tool selection mode tags

		/// <summary>
		/// Attached to the <b>Select</b> menu item.
		/// </summary>
		public static readonly object SelectTool = new object();

		/// <summary>
		/// Attached to the <b>Hand</b> menu item.
		/// </summary>
		public static readonly object HandTool = new object();

		/// <summary>
		/// Attached to the <b>Zoom</b> menu item.
		/// </summary>
		public static readonly object ZoomTool = new object();

		#endregion

		#region Character selection tags

		/// <summary>
		/// Attached to the <b>Copy</b> menu item.
		/// </summary>
		public static readonly object Copy = new object();

		/// <summary>
		/// Attached to the <b>Select All</b> menu item.
		/// </summary>
		public static readonly object SelectAll = new object();

		/// <summary>
		/// Attached to the <b>Deselect All</b> menu item.
		/// </summary>
		public static readonly object DeselectAll = new object();

		#endregion

		#region Search tags

		/// <summary>
		/// Attached to the <b>Find</b> menu item.
		/// </summary>
		public static readonly object Find = new object();

		#endregion

		#region Miscellaneous action and navigation tags

		/// <summary>
		/// Attached to the preview pane <b>Print</b> menu item.
		/// </summary>
		public static readonly object Print = new object();

		/// <summary>
		/// Attached to the <b>Zoom In</b> menu item.
		/// </summary>
		public static readonly object ZoomIn = new object();

		/// <summary>
		/// Attached to the <b>Zoom Out</b> menu item.
		/// </summary>
		public static readonly object ZoomOut = new object();

		#endregion
	}
}
