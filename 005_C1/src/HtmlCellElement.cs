/*
 * Represents one td or th cell of an HTML table as a container whose parent is a GridRow. When its
 * attributes are applied, it finds the enclosing TableGrid and GridRow and uses the row index and
 * its own position among that row's items to address a grid slot. It writes rowspan and colspan to
 * that slot, and its style's minimum width and height fix the column width and the row height.
 */
using System;

// container for HTML table cells; can be TD or TH.
//
internal class HtmlCellElement : ContainerElement2, ICellElement, IFlowTable, IFlowElement, ILabeled
{
	#region ** initors

	internal HtmlCellElement(bool isHeader, GridRow tbRow, TextStyle style)
		: base(style)
	{
		// The label keeps the tag that produced the cell, so header and data cells can be told
		// apart.
		Label = isHeader ? "th" : "td";
		Parent2 = tbRow;
	}

	#endregion ** initors

	#region ** overrides

	public override bool IsTagIgnored(string tagName)
	{
		// Only the row and cell tags count as handled; any other tag name returns true.
		return tagName != "tr" && tagName != "td" && tagName != "th";
	}

	protected override string[] SupportedAttributes
	{
		get
		{
			return _tags;
		}
	}

	protected override void ApplyAttributes(EventData a)
	{
		base.ApplyAttributes(a);
		// Requires the cell to sit under both a TableGrid and a GridRow.
		TableGrid grid = (TableGrid)FindAncestorOfType(typeof(TableGrid));
		GridRow row = (GridRow)FindAncestorOfType(typeof(GridRow));
		int trIdx = row.Index;
		int idx = row.Items.IndexOf(this);

		object r;
		int resRs;
		// The span is applied only when the attribute parses as an integer: "2" sets RowSpan to 2,
		// while "two" leaves the slot unchanged.
		if (a.Attributes.TryGetValue("rowspan", out r) && int.TryParse(r.ToString(), out resRs))
		{
			grid[trIdx, idx].RowSpan = resRs;
		}

		object c;
		int resCs;
		if (a.Attributes.TryGetValue("colspan", out c) && int.TryParse(c.ToString(), out resCs))
		{
			grid[trIdx, idx].ColSpan = resCs;
		}

		if (Parent != null)
		{
			// A value of -1 means unset; any set minimum width fixes the whole column.
			if (Parent.MinWidth > -1f)
			{
				ColumnInfo w = grid.Columns[idx];
				w.Width = Parent.MinWidth;
				w.IsFixed = true;
			}
			if (Parent.MinHeight > -1f)
			{
				RenderElement rowElement = grid.Items[trIdx];
				rowElement.Height = Parent.MinHeight;
				rowElement.IsWidthResizable = true;
			}
			if (Parent.Shrink)
			{
				IsDirty = Parent.RightToLeft;
			}
		}
	}

	private static string[] _tags = new string[] {
		"align", "dir", "bgcolor", 
		"border", "bordercolor", "width", "height"
	};

	#endregion ** overrides
}
