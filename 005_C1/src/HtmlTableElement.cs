/*
 * Builds a table layout from a stream of HTML tag events. The constructor adds a TableGrid as item
 * 0 and prepares the table, td and th default styles. Attach applies the table attributes, which
 * may adjust those defaults through border and cellpadding. It then walks the tokens: tr adds grid
 * rows, td and th create cells in the next free slot not covered by an earlier span, and caption
 * inserts a caption element beside the table. In layout mode StateB, a final pass removes cell
 * spacing and trims the spacing of cells on the table's outer edges.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Util;

internal class HtmlTableElement : ContainerElement2, ILayoutElement, IFlowTable, IFlowElement, IItemList, ILabeled
{
	#region ** fields

	/// <summary>
	/// Serves as both the Label and the reader scope name, and is matched against the closing tag.
	/// </summary>
	private const string _Table = "table";
	/// <summary>
	/// Attribute names passed to ParseStyle through SupportedAttributes.
	/// </summary>
	private static readonly string[] _tags = new string[]
	{
		"align",
		"dir",
		"bgcolor",
		"border",
		"bordercolor",
		"width",
		"height",
	};

	/// <summary>
	/// Cell padding parsed from cellpadding; it is 0 until that attribute appears.
	/// </summary>
	private float _defPadding;
	/// <summary>
	/// StateC means inherit the mode; see LayoutMode.
	/// </summary>
	private TripleState _layout;
	private TextStyle _tableStyle;
	private TextStyle _thDefaultStyle;
	private TextStyle _tdDefaultStyle;

	#endregion ** fields

	#region ** initor

	internal HtmlTableElement(TextStyle style)
		: base(style)
	{
		Label = _Table;
		// Grid reads Items[0], so the grid must remain the first item.
		AddItem(new TableGrid(this, 0, 0));
		// This default is replaced by a cellspacing attribute and is set to 0 in StateB.
		Grid.CellSpacing = 2f;
		// Runs while _defPadding is still 0, so the default cell styles start with zero outer
		// spacing; a cellpadding attribute parsed later updates these styles.
		InitDefaultAttributes();
	}

	/// <summary>
	/// The table style is locked. Data cells default to center and left alignment. Header cells are
	/// built through CreateDefaultStyle with Inherit set, and they are centered.
	/// </summary>
	private void InitDefaultAttributes()
	{
		_tableStyle = StyleFactory.CreateStyle(this);
		_tableStyle.BorderColor = Color.Gray;
		_tableStyle.InnerSpacing = Thickness.Default;
		_tableStyle.Locked = true;
		// tds
		this._tdDefaultStyle = StyleFactory.CreateStyle(this);
		this._tdDefaultStyle.VerticalAlign = VerticalAlignment.Center;
		this._tdDefaultStyle.HorizontalAlign = HorizontalAlignment.Left;
		this._tdDefaultStyle.OuterSpacing = new Thickness(_defPadding);
		// ths
		Dictionary<StyleFactory.StyleKey, object> attrs = new Dictionary<StyleFactory.StyleKey, object>();
		attrs[StyleFactory.StyleKey.Inherit] = true;
		this._thDefaultStyle = StyleFactory.CreateDefaultStyle(null, this, attrs);
		this._thDefaultStyle.VerticalAlign = VerticalAlignment.Center;
		this._thDefaultStyle.HorizontalAlign = HorizontalAlignment.Center;
		this._thDefaultStyle.OuterSpacing = new Thickness(_defPadding);
	}

	#endregion ** initor

	#region ** public members

	public TableGrid Grid
	{
		get { return Items[0] as TableGrid; }
	}

	/// <summary>
	/// StateC resolves to the mode of the nearest enclosing HtmlTableElement, recursively. If there
	/// is no enclosing table, it resolves to StateA; an inner StateC table inside a StateB table
	/// therefore behaves as StateB.
	/// </summary>
	public TripleState LayoutMode
	{
		get
		{
			if (_layout == TripleState.StateC)
			{
				RenderElement outer = FindAncestorOfType(typeof(HtmlTableElement));
				if (outer != null)
					return ((HtmlTableElement)outer).LayoutMode;
				return TripleState.StateA;
			}
			return _layout;
		}
		set { _layout = value; }
	}

	#endregion ** public members


	#region ** overrides

	public override void Attach(EventData reader)
	{
		// Attributes are applied while the reader still sits on the table start tag; ReadNext then
		// moves past it.
		reader.OpenScope(_Table);
		ApplyAttributes(reader);
		reader.ReadNext();

		// tbRow stays -1 until the first tr, cellIdx is the column cursor within the current row,
		// and tbRc is the last row created.
		int tbRow = -1;
		int cellIdx = 0;
		GridRow tbRc = null;
		TextStyle tdProps = this._tdDefaultStyle;
		TextStyle thProps = this._thDefaultStyle;

		while (!reader.IsEof())
		{
			// A caption is accepted only before any row or cell has been read, and only when the
			// table sits in a ContainerElement2.
			if (reader.TagName == "caption" && tbRow < 0 && cellIdx == 0 && Grid.Parent2 is HtmlTableElement && Grid.Parent2.Parent2 is ContainerElement2)
			{
				bool capBottom = false;
				ContainerElement2 children = Grid.Parent2.Parent2 as ContainerElement2;
				// Inserting at Count-1 puts the caption before the container's current last item;
				// an empty container clamps to 0.
				int idx = Math.Max(0, children.Items.Count - 1);
				// A caption with align=bottom is appended after the table; any other align value
				// keeps it before.
				foreach (string k in reader.Attributes.Keys)
				{
					if (k.ToString().ToLower() == "align")
						capBottom = reader.Attributes[k].ToString().ToLower().Equals("bottom");
				}
				var p = new CaptionElement(Parent)
				{
					Parent = new TextStyle(this, null) { HorizontalAlign = HorizontalAlignment.Center }
				};
				p.Attach(reader);
				if (capBottom)
					children.AddItem(p);
				else
				{
					children.Items.Insert(idx, p);
					p.Parent2 = children;
				}
			}
			else if (reader.TagName == "tr")
			{
				++tbRow;
				cellIdx = 0;
				// Pads the grid with rows until index tbRow exists; for example, tbRow 2 with one
				// existing row adds two rows.
				while (Grid.Items.Count <= tbRow)
				{
					tbRc = new GridRow(Grid);
					Grid.AddItem(tbRc);
				}
				// The row's td and th styles are rebuilt from the defaults plus this tr's
				// attributes, so they do not carry over between rows.
				tdProps = UpdateInternal(reader, this._tdDefaultStyle);
				thProps = UpdateInternal(reader, this._thDefaultStyle);
				reader.ReadNext();
				reader.SkipUnparsed();
			}
			else if (reader.TagName == "/tr")
			{
				// exiting
				reader.ReadNext();
				reader.SkipUnparsed();
			}
			else if (reader.TagName == "td" || reader.TagName == "th")
			{
				// start a new cell
				if (tbRow < 0) { tbRow = 0; } // silently created
				// Skips columns occupied by row or column spans of earlier cells.
				while (IsCellInRowSpan(tbRow, cellIdx))
					++cellIdx;
				// new cell wrapper
				HtmlCellElement cell;
				if (reader.TagName == "td")
				{
					if (tbRc == null)
					{
						tbRc = new GridRow(Grid);
						Grid.AddItem(tbRc);
					}
					// In StateB each cell gets its own clone, because the final pass changes
					// InnerSpacing per cell; otherwise cells share the row style object.
					TextStyle dv = LayoutMode == TripleState.StateB ? tdProps.CloneFor(this, false) : tdProps;
					cell = new HtmlCellElement(false, tbRc, dv);
				}
				else
				{
					// A th with no tr before it gets a row created here, as a td does.
					if (tbRc == null)
					{
						tbRc = new GridRow(Grid);
						Grid.AddItem(tbRc);
					}
					TextStyle dv = LayoutMode == TripleState.StateB ? thProps.CloneFor(this, false) : thProps;
					cell = new HtmlCellElement(true, tbRc, dv);
				}
				if (tdProps != null && tdProps.Shrink)
					cell.IsDirty = tdProps.RightToLeft;
				// A cell with attributes gets its own style clone. nowrap turns off word wrap, and
				// valign maps top, middle or baseline, and bottom; unknown values keep the
				// inherited alignment.
				if (cell.Parent != null && reader.Attributes.Count > 0)
				{
					TextStyle cellStyle = cell.Parent.CloneFor(this, false);
					cellStyle.WordWrap = !reader.Attributes.ContainsKey("nowrap");
					object oValign;
					if (reader.Attributes.TryGetValue("valign", out oValign))
					{
						switch (oValign.ToString().ToLower())
						{
							case "top":
								cellStyle.VerticalAlign = VerticalAlignment.Top;
								break;
							case "baseline":
							case "middle":
								cellStyle.VerticalAlign = VerticalAlignment.Center;
								break;
							case "bottom":
								cellStyle.VerticalAlign = VerticalAlignment.Bottom;
								break;
						}
					}
					cell.Parent = cellStyle;
				}
				Grid[tbRow, cellIdx].Content = cell;
				//
				cell.Attach(reader);
				//
				int nCcSpan = Grid[tbRow, cellIdx].ColSpan;
				if (IsContainer)
				{
					// Only a width that differs from the column's current width is stored as its
					// ContentWidth.
					float testW = MeasureContentHeight(cell, Grid.Columns[cellIdx].Width, nCcSpan);
					if (Grid.Columns[cellIdx].Width != testW)
						Grid.Columns[cellIdx].ContentWidth = testW;
				}
				//
				cellIdx += nCcSpan;
			}
			else
			{
				// Any end tag stops the loop. It is consumed only when it matches the table label,
				// compared case-insensitively from its second character; other start tags are
				// skipped.
				if (reader.IsEndTag)
				{
					if (string.Compare(reader.TagName, 1, Label, 0, Label.Length, true) != 0)
						break;
					reader.ReadNext();
					break;
				}
				reader.ReadNext();
			}
		}

		// A side of an outer-edge cell is set to 0 only where the table's own inner spacing on
		// that side is nonzero. For example, with a table left spacing of 1, column-0 cells get
		// left 0; with a table left spacing of 0 they keep their own.
		if (LayoutMode == TripleState.StateB)
		{
			Grid.CellSpacing = 0f;
			int lastRow = Grid.Items.Count - 1;
			int lastCol = Grid.Columns.Count - 1;
			bool tableLeftZero = false;
			bool tableTopZero = false;
			bool tableRightZero = false;
			bool tableBottomZero = false;
			if (Grid.Parent != null)
			{
				Thickness tableSpacing = Grid.Parent.InnerSpacing;
				tableLeftZero = tableSpacing.Left == 0f;
				tableTopZero = tableSpacing.Top == 0f;
				tableRightZero = tableSpacing.Right == 0f;
				tableBottomZero = tableSpacing.Bottom == 0f;
			}
			for (int r = 0; r < Grid.Items.Count; r++)
			{
				for (int c = 0; c < Grid.Columns.Count; c++)
				{
					RenderElement content = Grid[r, c].Content;
					if (content != null)
					{
						TextStyle cellStyle = content.Parent;
						Thickness spacing = cellStyle.InnerSpacing;
						float left = c == 0 && !tableLeftZero ? 0f : spacing.Left;
						float top = r == 0 && !tableTopZero ? 0f : spacing.Top;
						float right = c == lastCol && !tableRightZero ? 0f : spacing.Right;
						float bottom = r == lastRow && !tableBottomZero ? 0f : spacing.Bottom;
						cellStyle.InnerSpacing = new Thickness(left, top, right, bottom);
					}
				}
			}
		}

		reader.CloseScope(_Table);
	}

	/// <summary>
	/// Returns a width, not a height, by recursing through nested containers. Sized items with a
	/// set width count as they are; others are measured and divided by the span, truncated to an
	/// integer. A measured width of 150 with a span of 2 gives 75, and the larger of that and the
	/// incoming width wins.
	/// </summary>
	internal static float MeasureContentHeight(ContainerElement container, float width, int span)
	{
		foreach (RenderElement item in container.Items)
		{
			ContentElement.SizedContent sized = item as ContentElement.SizedContent;
			if (sized != null)
			{
				if (sized.Width > 0f)
				{
					width = Math.Max(width, sized.Width);
				}
				else
				{
					SizeF size = sized.Measure(((BoxElement)sized).Value);
					width = Math.Max(width, (int)(size.Width / span));
				}
			}
			else if (item is ContainerElement)
			{
				width = MeasureContentHeight(item as ContainerElement, width, span);
			}
		}
		return width;
	}

	public override bool IsTagIgnored(string tagName)
	{
		// The table processes every tag itself inside Attach.
		return false;
	}

	protected override string[] SupportedAttributes
	{
		get { return _tags; }
	}

	protected override void ApplyAttributes(EventData reader)
	{
		TextStyle style = _tableStyle;
		string tagName = reader.TagName;
		Dictionary<StyleFactory.StyleKey, object> attrs;
		HorizontalAlignment align;
		object oCellSpacing, oCellPadding, oLayout;

		// Looks for the nearest ancestor with an explicit horizontal alignment and applies it to a
		// clone, so the table's base style is left unchanged.
		for (RenderElement ancestor = Parent2; ancestor != null; ancestor = ancestor.Parent2)
		{
			if (ancestor.Parent != null && ancestor.Parent.HorizontalAlign != default(HorizontalAlignment))
			{
				style = style != null ? style.CloneFor(this, false) : StyleFactory.CreateStyle(this);
				style.HorizontalAlign = ancestor.Parent.HorizontalAlign;
				break;
			}
		}

		style = reader.ParseStyle(style, this, SupportedAttributes);
		if (style != null)
		{
			// Any positive table inner spacing, such as a border, gives the default td and th
			// styles an inner spacing of 0.75 and the table's border color.
			if (style.InnerSpacing.Max > 0f)
			{
				this._tdDefaultStyle.InnerSpacing = new Thickness(0.75f);
				this._tdDefaultStyle.BorderColor = style.BorderColor;
				this._thDefaultStyle.InnerSpacing = new Thickness(0.75f);
				this._thDefaultStyle.BorderColor = style.BorderColor;
			}
		}
		style = reader.ApplyTagStyle(style, this, tagName, out attrs);
		SetAttributes(attrs);
		reader.SkipUnparsed();

		if (style.MinWidth > 0f)
			Width = style.MinWidth;
		if (style.MinHeight > 0f)
			Height = style.MinHeight;
		if (style.Shrink)
			IsDirty = Grid.IsDirty = Parent.RightToLeft;

		// The grid takes a copy of the parsed style, while the element itself gets a fresh style
		// that carries only the alignment.
		Grid.Parent = style.CloneFor(Grid, false);
		align = style.HorizontalAlign;
		Parent = StyleFactory.CreateStyle(this);
		if (align != default(HorizontalAlignment))
			Parent.HorizontalAlign = align;

		// A fixed size moves to the grid, and the element's own size is reset to -1.
		if (!IsWidthResizable)
		{
			Grid.Width = Width;
			Width = -1f;
		}
		if (!IsHeightResizable)
		{
			Grid.Height = Height;
			Height = -1f;
		}

		// table attrs
		if (reader.Attributes.TryGetValue("cellspacing", out oCellSpacing) && oCellSpacing is string)
			Grid.CellSpacing = Math.Max(0f, StyleFactory.ParseLength(oCellSpacing.ToString()));
		if (reader.Attributes.TryGetValue("cellpadding", out oCellPadding) && oCellPadding is string)
		{
			// A negative padding is clamped to 0. Only cells created after this point use the
			// updated defaults.
			_defPadding = Math.Max(0f, StyleFactory.ParseLength(oCellPadding.ToString()));
			this._tdDefaultStyle.OuterSpacing = new Thickness(_defPadding);
			this._thDefaultStyle.OuterSpacing = new Thickness(_defPadding);
		}
		oLayout = reader.GetAttributeValue(reader.TagName, StyleFactory.StyleKey.LayoutMode);
		if (oLayout != null)
			LayoutMode = (TripleState)oLayout;
	}

	/// <summary>
	/// Clones the defaults before parsing, so a tr's attributes never alter the shared td and th
	/// defaults.
	/// </summary>
	private TextStyle UpdateInternal(EventData reader, TextStyle attrs)
	{
		TextStyle attr = attrs.CloneFor(this, false);
		attr = reader.ParseStyle(attr, this, SupportedAttributes);
		attr = reader.OnStyleCreated(attr, this);
		return attr;
	}

	#endregion ** overrides

	#region ** private members

	/// <summary>
	/// Checks rows up to row and columns up to cell of attached rows. It returns true if a spanning
	/// cell at (r,c), other than (row,cell) itself, reaches that slot. For example, a rowspan of 2
	/// at (0,0) covers (1,0), so the next cell in row 1 moves to column 1.
	/// </summary>
	private bool IsCellInRowSpan(int row, int cell)
	{
		for (int r = 0; r < Grid.Items.Count; r++)
		{
			if (r > row) { break; }
			GridRow rc = (GridRow)Grid.Items[r];
			if (rc.IsAttached)
				for (int c = 0; c < Grid.Columns.Count; c++)
				{
					if (c > cell) { break; }
					int rowSpan = rc.GetSpan(c, true);
					int colSpan = rc.GetSpan(c, false);
					if (rowSpan > 1 || colSpan > 1)
					{
						int rowEnd = r + rowSpan - 1;
						int colEnd = c + colSpan - 1;
						if (rowEnd >= row && colEnd >= cell)
						{
							if (r != row || c != cell)
								return true;
						}
					}
				}
		}
		return false;
	}

	#endregion ** private members
}
