/// <summary>
/// Contract for a grid-based sizer control. Through ISupportInitialize, setup can be bracketed by
/// BeginInit and EndInit. It raises splitter moving and moved events. Its layout lives in a Grid,
/// can be read or written as a GridDefinition string, and is tuned by splitter width and auto-size
/// mode. Controls are placed by column and row start, and a shorter overload leaves out the spans.
/// Lookups map between cells and bounds, points and controls. Snap, reset and apply steps act on
/// the whole layout.
/// </summary>
internal interface ISizerControl : ILayoutElement, global::System.ComponentModel.ISupportInitialize
{
	event global::C1.Win.Sizer.C1SizerEventHandler SplitterMoving;
	event global::C1.Win.Sizer.C1SizerEventHandler SplitterMoved;

	global::C1.Win.Sizer.Grid Grid { get; }
	int SplitterWidth { get; set; }
	global::C1.Win.Sizer.AutoSizeEnum AutoSizeMode { get; set; }
	string GridDefinition { get; set; }

	global::C1.Win.Sizer.Gradient Gradient { get; }

	global::C1.Win.Sizer.Border Border { get; }

	global::C1.Win.Sizer.Style Style { get; set; }

	global::System.Drawing.Image Image { get; set; }

	global::C1.Framework.ImageAlignment ImageAlignment { get; set; }

	global::C1.Framework.ImageScaling ImageScaling { get; set; }

	void AddControl(global::System.Windows.Forms.Control control, int colStart, int rowStart, int colSpan, int rowSpan);

	void AddControl(global::System.Windows.Forms.Control control, int colStart, int rowStart);

	global::System.Drawing.Rectangle GetCellBounds(int colStart, int rowStart, int colSpan, int rowSpan);

	global::System.Drawing.Rectangle GetCellBounds(int colStart, int rowStart);

	global::System.Drawing.Point GetCellAtPoint(global::System.Drawing.Point pt);

	global::System.Drawing.Point GetCellAtPoint(int x, int y);

	global::System.Windows.Forms.Control GetControlAtCell(int colStart, int rowStart);

	void SnapToGrid();

	void ResetLayout();

	void ApplyLayout();
}
