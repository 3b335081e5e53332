/// <summary>
/// Splitter context: a target control and the items on its north, south, west and east sides.
/// </summary>
internal interface ISplitterLayout
{
	global::System.Windows.Forms.Control Target { get; }

	ISizerItem NorthItem { get; }

	ISizerItem SouthItem { get; }

	ISizerItem WestItem { get; }

	ISizerItem EastItem { get; }
}
