namespace C1.Win.TreeView
{
    /// <summary>
    /// Specifies whether the tree view cells can be edited.
    /// </summary>
    public enum C1TreeViewEditMode
    {
        /// <summary>
        /// The tree is displayed in edit mode when cell becomes active.
        /// </summary>
        EditOnEnter,
        /// <summary>
        /// Pressing the F2 button while the mouse is inside a cell will put that cell in edit mode.
        /// </summary>
        EditOnF2,
        /// <summary>
        /// Pressing any key while the mouse is inside the cell will put that cell in edit mode.
        /// </summary>
        EditOnKeystroke,
        /// <summary>
        /// Pressing the F2 key or any key while the mouse is inside the cell will put that cell in edit mode.
        /// </summary>
        EditOnKeystrokeOrF2,
        /// <summary>
        /// You are only allowed to put the tree in edit mode programmatically (tree datasource only)
        /// </summary>
        EditProgrammatically
    }
    /// <summary>
    /// Specifies the editor used to edit node cell.
    /// </summary>
    public enum C1TreeViewEditorType
    {
		/// <summary>
		/// Defines the standard input edit control.
		/// </summary>
		Text,
		/// <summary>
		/// Defines the combobox editor.
		/// </summary>
		ComboBox,
		/// <summary>
		/// Defines checkbox edit control.
		/// </summary>
		CheckBox,
		/// <summary>
		/// Defines the <see cref="C1ColorPicker"/> editor.
		/// </summary>
		ColorPicker,
		/// <summary>
		/// Defines the <see cref="C1DatePicker"/> editor.
		/// </summary>
		DatePicker,
		/// <summary>
		/// Defines <see cref="C1NumericEdit"/> editor.
		/// </summary>
		NumericEdit
	}
}
