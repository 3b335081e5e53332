/// <summary>
/// Drag state over one sizer item: its area, its extent and a settable shift.
/// </summary>
internal interface IDragInfo
{
	ISizerItem Item { get; }

	global::System.Drawing.Rectangle Area { get; }

	int Extent { get; }

	int Shift { get; set; }
}
