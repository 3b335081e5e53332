// container for HTML table rows (TR)
internal class HtmlRowElement : GridRow, IRowElement, IFlowTable, IFlowElement, ILabeled
{
	private string _tagName;

	/// <summary>
	/// Binds the row to the table's grid and labels it tr.
	/// </summary>
	internal HtmlRowElement(object parent, HtmlTableElement table)
		: base(table.Grid)
	{
		Label = "tr";
	}

	public void Attach(EventData reader)
	{
	}

	/// <summary>
	/// Holds the tag name for the row.
	/// </summary>
	public string Label
	{
		get { return _tagName; }
		set { _tagName = value; }
	}
}
