/// <summary>
/// Grid contract tied to one ISizerControl: row and column collections, the splitter being dragged,
/// the selected objects, and mouse down, move and up handlers. Clear, auto-generate, update and
/// rebuild steps act on the whole grid.
/// </summary>
internal interface ISizerGrid
{
	ISizerControl SizerControl { get; }

	global::C1.Win.Sizer.RowCollection Rows { get; }

	global::C1.Win.Sizer.ColumnCollection Columns { get; }

	void Clear();

	void AutoGenerate();

	global::C1.Win.Sizer.Splitter DraggingSplitter { get; }

	object[] SelectedObjects { get; set; }

	void HandleMouseDown(global::System.Windows.Forms.MouseEventArgs e);

	void HandleMouseUp(global::System.Windows.Forms.MouseEventArgs e);

	void HandleMouseMove(global::System.Windows.Forms.MouseEventArgs e);

	void UpdateLayout();

	void RebuildLayout();
}
