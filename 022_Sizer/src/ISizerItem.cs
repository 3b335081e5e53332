/// <summary>
/// Sizer item with a pixel size and a percent size, an offset, a position and bounds. It has
/// fixed-size and splitter flags, a parent and nested Items. SetSize takes an anchored option, and
/// SetBounds sets the bounds.
/// </summary>
internal interface ISizerItem
{
	bool IsFixedSize { get; set; }

	bool IsSplitter { get; set; }

	int Index { get; }

	ISizerItem Parent { get; }

	global::System.Drawing.Rectangle Bounds { get; }

	int Size { get; set; }

	int Offset { get; set; }

	ISizerItemList Items { get; }

	int Position { get; set; }

	double SizePercent { get; set; }

	void SetSize(int size, bool anchored);

	void SetBounds(global::System.Drawing.Rectangle rect);
}
