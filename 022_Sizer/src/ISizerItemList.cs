/// <summary>
/// Indexed, enumerable list of sizer items. It has a settable Count, insert and remove by index,
/// bulk size setting, and a layout that can be written to and parsed from a string.
/// </summary>
internal interface ISizerItemList : global::System.Collections.IEnumerable
{
	ISizerItem this[int index] { get; }

	int Count { get; set; }

	ISizerGrid Owner { get; }

	int IndexOf(ISizerItem item);

	void Insert(int index);

	void Remove(int index);

	void SetSizes(int[] sizes);

	string SerializeLayout();

	void ParseLayout(string value);

	void Reset();
}
