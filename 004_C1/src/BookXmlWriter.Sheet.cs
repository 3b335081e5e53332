/*
 * Serializes one worksheet of the book as SpreadsheetML XML, emitting its parts in a fixed order:
 * sheet properties, dimension, views with panes and selections, row and column defaults, column
 * definitions, cell data, protection, merges, conditional formatting, validations, hyperlinks,
 * print and page settings, breaks, and relationship references. The used range, per-row column
 * spans and page breaks come from a precomputed layout entry looked up by the sheet's position in
 * the book. Hyperlinks found while writing cells are gathered into a RelationshipList, with
 * neighbouring cells that share a target grown into rectangles. Relationship ids are handed out in
 * order: hyperlinks that need one, then drawing, legacy drawing, header/footer drawing and
 * background picture. The method also advances the instance's partCounter, fills in unset rule
 * priorities and briefly switches SheetFolder.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using C1.Excel;

internal partial class BookXmlWriter : IDisposable
{
	/// <summary>
	/// The writer should be fresh, because a document declaration is written first; the sheet must
	/// be in book.Sheets with a matching SheetInfos entry at the same index. Returns the
	/// relationships the caller needs: hyperlinks that got an rId, plus the background picture if
	/// any.
	/// </summary>
	internal BookXmlWriter.RelationshipList WriteSheet(XmlWriter xml, XLSheet sheet)
	{
		// Writes a standalone XML declaration, followed by a raw line break so the worksheet root
		// starts on its own line.
		xml.WriteStartDocument(true);
		xml.WriteRaw(Environment.NewLine);
		xml.WriteStartElement("", "worksheet", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		// The default namespace and the "r" prefix are declared explicitly on the root, so every
		// later r:id attribute reuses this prefix instead of redeclaring it.
		xml.WriteAttributeString("xmlns", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		xml.WriteAttributeString("xmlns", "r", null, "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

		// Layout data (used and max row/column, row spans, page breaks) is indexed in parallel
		// with the book's sheet list.
		BookXmlWriter.PageLayout2 layout = this.SheetInfos[this.book.Sheets.IndexOf(sheet)];

		XLPrintSettings printSettings = sheet.PrintSettings;
		// num4 is reused as the loop counter for both selections and hyperlinks; num5 holds row
		// heights converted to points.
		int num4;
		float num5;

		xml.WriteStartElement("sheetPr");
		// codeName is written only for 1 to 32 characters that also pass the character scan below.
		if (sheet.CodeName.Length > 0 && sheet.CodeName.Length <= 0x20)
		{
			// Counts characters until a leading digit or any punctuation character appears; only a
			// complete pass makes length equal the full length. "Sheet1" counts 6 and is written;
			// "1Sheet" stops at 0; Char.IsPunctuation also matches '_', so "My_Sheet" stops at 2
			// and is not written.
			int length = 0;
			foreach (char c2 in sheet.CodeName)
			{
				if ((length == 0) && Char.IsDigit(c2))
				{
					break;
				}
				if (Char.IsPunctuation(c2))
				{
					break;
				}
				length++;
			}
			if (length == sheet.CodeName.Length)
			{
				xml.WriteAttributeString("codeName", sheet.CodeName);
			}
		}
		if (!XLStyle.IsTransparent(sheet.TabColor))
		{
			this.WriteColorElement(xml, "tabColor", sheet.TabColor);
		}
		// outlinePr is only written when at least one of the two flags is false; each false flag
		// adds its own attribute with value "0".
		if (!printSettings.NeedsRefresh || !printSettings.NeedsRepaginate)
		{
			xml.WriteStartElement("outlinePr");
			if (!printSettings.NeedsRefresh)
			{
				xml.WriteAttributeString("summaryBelow", "0");
			}
			if (!printSettings.NeedsRepaginate)
			{
				xml.WriteAttributeString("summaryRight", "0");
			}
			xml.WriteEndElement();
		}
		// fitToPage is set either by AutoScaleEnabled alone, or by AutoScale combined with a
		// positive page count in either direction.
		if (printSettings.AutoScaleEnabled || (printSettings.AutoScale && ((printSettings.FitPagesAcross > 0) || (printSettings.FitPagesDown > 0))))
		{
			xml.WriteStartElement("pageSetUpPr");
			xml.WriteAttributeString("fitToPage", "1");
			xml.WriteEndElement();
		}
		// Closes sheetPr, which is always written even when it has no attributes or children.
		xml.WriteEndElement();

		xml.WriteStartElement("dimension");
		// GetCellReference takes a zero-based row then column, as in the cell loop below. When the
		// used corner equals the max corner, a single cell reference is written; otherwise a range
		// from the used corner to the max corner.
		if ((layout.UsedRows == layout.MaxRows) && (layout.UsedColumns == layout.MaxColumns))
		{
			xml.WriteAttributeString("ref", GetCellReference(layout.UsedRows, layout.UsedColumns));
		}
		else
		{
			xml.WriteAttributeString("ref", GetCellReference(layout.UsedRows, layout.UsedColumns) + ":" + GetCellReference(layout.MaxRows, layout.MaxColumns));
		}
		xml.WriteEndElement();

		// A single sheetView is always written; both it and sheetViews are closed only after the
		// pane and selection elements.
		xml.WriteStartElement("sheetViews");
		xml.WriteStartElement("sheetView");
		if (!sheet.ShowGridLines)
		{
			xml.WriteAttributeString("showGridLines", "0");
		}
		if (!sheet.ShowHeaders)
		{
			xml.WriteAttributeString("showRowColHeaders", "0");
		}
		if (sheet.ViewLayout == ViewLayout.PageBreakPreview)
		{
			xml.WriteAttributeString("view", "pageBreakPreview");
		}
		else if (sheet.ViewLayout == ViewLayout.PageLayout)
		{
			xml.WriteAttributeString("view", "pageLayout");
		}
		if (!sheet.ShowZeros)
		{
			xml.WriteAttributeString("showZeros", "0");
		}
		// zoomScaleNormal is only written when the view layout is something other than Normal.
		if (sheet.ViewLayout != ViewLayout.Normal)
		{
			xml.WriteAttributeString("zoomScaleNormal", sheet.ScaleNormal.ToString());
		}
		if (sheet.Scale != 100)
		{
			xml.WriteAttributeString("zoomScale", sheet.Scale.ToString());
		}
		if ((sheet.Visible && sheet.Book.Sheets.IsSelected(sheet)))
		{
			xml.WriteAttributeString("tabSelected", "1");
		}
		// Palette index 64 skips this block; any other non-transparent grid color writes
		// defaultGridColor="0" together with its palette index as colorId.
		if (!XLStyle.IsTransparent(sheet.GridColor) && (sheet.Book.PaletteIndexFromColor(sheet.GridColor) != 64))
		{
			xml.WriteAttributeString("defaultGridColor", "0");
			xml.WriteAttributeString("colorId", sheet.Book.PaletteIndexFromColor(sheet.GridColor).ToString());
		}
		// The view always refers to workbook view 0.
		xml.WriteAttributeString("workbookViewId", "0");
		if ((sheet.Rows.Frozen > 0) || (sheet.Columns.Frozen > 0))
		{
			// The frozen counts come from the row and column collections, and the top-left ids
			// from the sheet; the sheetView's topLeftCell uses the first pair, and the pane's
			// topLeftCell uses the second.
			int frozenColumns = sheet.Columns.Frozen;
			int frozenRows = sheet.Rows.Frozen;
			int topRowId = sheet.FrozenRowCount;
			int leftColumnId = sheet.FrozenColumnCount;

			// Only when we use not frozen area.
			if (frozenRows < topRowId || frozenColumns < leftColumnId)
			{
				// Written only when the sheet's frozen row or column count is larger than the
				// frozen split.
				xml.WriteAttributeString("topLeftCell", GetCellReference(frozenRows, frozenColumns));
			}
			xml.WriteStartElement("pane");
			if (frozenColumns > 0)
			{
				xml.WriteAttributeString("xSplit", frozenColumns.ToString());
			}
			if (frozenRows > 0)
			{
				xml.WriteAttributeString("ySplit", frozenRows.ToString());
			}
			xml.WriteAttributeString("topLeftCell", GetCellReference(topRowId, leftColumnId));
			// activePane depends on FreezeMode; any mode not listed writes no activePane.
			switch (sheet.FreezeMode)
			{
				case XLSheet.FreezeMode2.Rows2:
					xml.WriteAttributeString("activePane", "bottomLeft");
					break;

				case XLSheet.FreezeMode2.Columns2:
					xml.WriteAttributeString("activePane", "topRight");
					break;

				case XLSheet.FreezeMode2.Both:
					xml.WriteAttributeString("activePane", "bottomRight");
					break;
			}
			// Every pane written here is marked frozen; split panes are not produced.
			xml.WriteAttributeString("state", "frozen");
			xml.WriteEndElement();
		}
		// flag becomes true when the top-left selection covers exactly the last selected address;
		// it then suppresses the top-right and bottom-left selection elements, but not the
		// bottom-right one.
		bool flag = false;
		if (sheet.SelectedCells.Count > 0)
		{
			// ActiveIndex picks which selected range supplies the active cell of its pane.
			int num3 = sheet.SelectedCells.ActiveIndex;
			// Each pane gets its own active-cell string: activeCellTopRight is filled from TopLeft
			// ranges and value from TopRight ranges. text1 ends up holding the address of the last
			// selected range.
			string text1 = string.Empty;
			string activeCellTopRight = string.Empty;
			string activeCellBottomLeft = string.Empty;
			string activeCellBottomRight = string.Empty;
			string value = string.Empty;
			// One builder per pane collects that pane's ranges as a space-separated sqref list.
			StringBuilder all = new StringBuilder();
			StringBuilder topRight = new StringBuilder();
			StringBuilder bottomLeft = new StringBuilder();
			StringBuilder bottomRight = new StringBuilder();

			for (num4 = 0; num4 < sheet.SelectedCells.Count; num4++)
			{
				XLCellRange range2 = sheet.SelectedCells[num4];
				string address = range2.ToAddress();
				// Any sheet-name prefix is removed, so "Sheet1!A1:B2" becomes "A1:B2".
				int index = address.IndexOf('!');
				if (index != -1)
				{
					address = address.Substring(index + 1);
				}
				text1 = address;
				XLSheet.PaneRegion pane = sheet.GetCellRangePaneRegion(range2);
				// Only the last range with a non-empty address can be moved: the freeze mode may
				// move it into the bottom-left, top-right or bottom-right pane, if that pane has
				// collected nothing so far and the address check passes.
				if ((!string.IsNullOrEmpty(address) && (num4 == (sheet.SelectedCells.Count - 1))))
				{
					switch (sheet.FreezeMode)
					{
						case XLSheet.FreezeMode2.Rows2:
							if ((!address.Equals(all) && (bottomLeft.Length == 0)))
							{
								pane = XLSheet.PaneRegion.BottomLeft;
							}
							break;

						case XLSheet.FreezeMode2.Columns2:
							if ((!address.Equals(all) && (topRight.Length == 0)))
							{
								pane = XLSheet.PaneRegion.TopRight;
							}
							break;

						case XLSheet.FreezeMode2.Both:
							if (!address.Equals(activeCellBottomLeft) && (bottomRight.Length == 0))
							{
								pane = XLSheet.PaneRegion.BottomRight;
							}
							break;
					}
				}
				// A pane's active cell is the first cell of its first range, replaced later by the
				// range at ActiveIndex. Example: TopLeft ranges "A1:B2" then "C3" with ActiveIndex
				// 1 give "A1" first, then "C3".
				switch (pane)
				{
					case XLSheet.PaneRegion.TopLeft:
						if (num4 == num3 || (activeCellTopRight == string.Empty))
						{
							activeCellTopRight = address.Split(':')[0];
						}
						if (all.Length > 0)
						{
							all.Append(' ');
						}
						all.Append(address);
						break;

					case XLSheet.PaneRegion.TopRight:
						if (num4 == num3 || (value == string.Empty))
						{
							value = address.Split(':')[0];
						}
						if (topRight.Length > 0)
						{
							topRight.Append(' ');
						}
						topRight.Append(address);
						break;

					case XLSheet.PaneRegion.BottomLeft:
						if (num4 == num3 || activeCellBottomLeft == string.Empty)
						{
							activeCellBottomLeft = address.Split(':')[0];
						}
						if (bottomLeft.Length > 0)
						{
							bottomLeft.Append(' ');
						}
						bottomLeft.Append(address);
						break;

					case XLSheet.PaneRegion.BottomRight:
						if (num4 == num3 || (activeCellBottomRight == string.Empty))
						{
							activeCellBottomRight = address.Split(':')[0];
						}
						if (bottomRight.Length > 0)
						{
							bottomRight.Append(' ');
						}
						bottomRight.Append(address);
						break;
				}
			}

			// The top-left selection is only written for a visible sheet that has at least one
			// top-left range.
			if (sheet.Visible && all.Length > 0)
			{
				xml.WriteStartElement("selection");
				// When the last address is the whole top-left list (for example a single selected
				// range), that selection is tagged with the frozen pane and flag is set.
				if (text1.Equals(all.ToString()))
				{
					switch (sheet.FreezeMode)
					{
						case XLSheet.FreezeMode2.Rows2:
							xml.WriteAttributeString("pane", "bottomLeft");
							break;

						case XLSheet.FreezeMode2.Columns2:
							xml.WriteAttributeString("pane", "topRight");
							break;
					}
					flag = true;
				}
				// activeCell is omitted here when FreezeMode is 0.
				if (!string.IsNullOrEmpty(activeCellTopRight) && sheet.FreezeMode != 0)
				{
					xml.WriteAttributeString("activeCell", activeCellTopRight);
				}
				// activeCellId is written only for a non-zero active index, and only when no other
				// pane collected any range.
				if (((num3 > 0) && (topRight.Length == 0)) && ((bottomLeft.Length == 0) && (bottomRight.Length == 0)))
				{
					xml.WriteAttributeString("activeCellId", num3.ToString());
				}
				xml.WriteAttributeString("sqref", all.ToString());
				xml.WriteEndElement();
			}
			if (!flag)
			{
				// A top-right selection is written if it has ranges, or if FreezeMode is Columns2
				// or 0, so it can appear without a sqref.
				if (topRight.Length > 0 || sheet.FreezeMode == XLSheet.FreezeMode2.Columns2 || sheet.FreezeMode == 0)
				{
					xml.WriteStartElement("selection");
					xml.WriteAttributeString("pane", "topRight");
					// In Columns2 mode the collected active cell is always written; otherwise only
					// when the pane's whole list is that single cell, e.g. list "D5" with active
					// cell "D5".
					if (!string.IsNullOrEmpty(value) && sheet.FreezeMode == XLSheet.FreezeMode2.Columns2)
					{
						xml.WriteAttributeString("activeCell", value);
					}
					else if (topRight.Length > 0 && topRight.ToString().Equals(value))
					{
						xml.WriteAttributeString("activeCell", value);
					}
					if (topRight.Length > 0)
					{
						xml.WriteAttributeString("sqref", topRight.ToString());
					}
					xml.WriteEndElement();
				}
			}
			if (!flag)
			{
				// Mirrors the top-right block for the bottom-left pane: Rows2 mode always writes
				// the active cell, other modes only when the list is that one cell.
				if (bottomLeft.Length > 0 || sheet.FreezeMode == XLSheet.FreezeMode2.Rows2 || sheet.FreezeMode == 0)
				{
					xml.WriteStartElement("selection");
					xml.WriteAttributeString("pane", "bottomLeft");
					if (!string.IsNullOrEmpty(activeCellBottomLeft) && (sheet.FreezeMode == XLSheet.FreezeMode2.Rows2))
					{
						xml.WriteAttributeString("activeCell", activeCellBottomLeft);
					}
					else if (bottomLeft.Length > 0 && bottomLeft.ToString().Equals(activeCellBottomLeft))
					{
						xml.WriteAttributeString("activeCell", activeCellBottomLeft);
					}
					if (bottomLeft.Length > 0)
					{
						xml.WriteAttributeString("sqref", bottomLeft.ToString());
					}
					xml.WriteEndElement();
				}
			}
			// The bottom-right selection is not gated by flag; it is written when it has ranges or
			// when FreezeMode is 0.
			if (bottomRight.Length > 0 || sheet.FreezeMode == 0)
			{
				xml.WriteStartElement("selection");
				xml.WriteAttributeString("pane", "bottomRight");
				if (!string.IsNullOrEmpty(activeCellBottomRight))
				{
					xml.WriteAttributeString("activeCell", activeCellBottomRight);
				}
				if (bottomRight.Length > 0)
				{
					xml.WriteAttributeString("sqref", bottomRight.ToString());
				}
				xml.WriteEndElement();
			}
		}
		// Closes sheetView, then sheetViews.
		xml.WriteEndElement();
		xml.WriteEndElement();

		xml.WriteStartElement("sheetFormatPr");
		// Converts the default width by dividing by TwipsPerChar; e.g. 1440 / 160 = 9. The result
		// is written only if positive and HasDefaultColumnWidth is false.
		float num = (float)sheet.DefaultColumnWidth / (float)this.book.TwipsPerChar;
		if ((num > 0f) && !sheet.HasDefaultColumnWidth)
		{
			xml.WriteAttributeString("defaultColWidth", num.ToString(CultureInfo.InvariantCulture));
		}

		// Twips are divided by 20 to get points, e.g. 300 becomes 15. The invariant culture keeps
		// '.' as the decimal separator.
		float num2 = sheet.StandardRowHeight / 20f;
		num5 = sheet.DefaultRowHeight / 20f;
		// defaultRowHeight is always written; customHeight is added when it differs from the
		// standard height or when bit 0x1000 of RowHeightOptions is set.
		xml.WriteAttributeString("defaultRowHeight", num5.ToString(CultureInfo.InvariantCulture));
		if ((num5 != num2) || ((sheet.RowHeightOptions & 0x1000) != 0))
		{
			xml.WriteAttributeString("customHeight", "1");
		}
		if (sheet.RowMaxLevel > 0)
		{
			xml.WriteAttributeString("outlineLevelRow", sheet.RowMaxLevel.ToString());
		}
		if (sheet.ColumnMaxLevel > 0)
		{
			xml.WriteAttributeString("outlineLevelCol", sheet.ColumnMaxLevel.ToString());
		}
		xml.WriteEndElement();

		// Calc style indexes
		StyleCollection styles = new StyleCollection();
		// Hidden styles are left out, so every style index written below is a position in this
		// filtered list, found by SignatureKey.
		foreach (XLStyle style in this.book.styles)
		{
			if (!style.IsHidden)
			{
				styles.Add(style);
			}
		}

		// Groups consecutive columns that share visibility, width, the same style object and
		// outline level into one span. A default column (visible, width -1, no style, level 0)
		// ends the run and is not listed. Example: columns 0-2 of width 500, column 3 default,
		// column 4 hidden give spans 0-2 and 4-4.
		ColumnSpan group = null;
		List<ColumnSpan> list = new List<ColumnSpan>();
		int col = 0;
		while (col < sheet.Columns.Count)
		{
			XLColumn column = sheet.Columns[col];
			if (group != null)
			{
				XLColumn previous = sheet.Columns[group.Index];
				// Styles are compared by reference, so two distinct but equal style objects start
				// a new span.
				if (((previous.Visible == column.Visible) && (previous.Width == column.Width)) && ReferenceEquals(previous.style, column.style) && (previous.OutlineLevel == column.OutlineLevel))
				{
					group.End++;
					col++;
					continue;
				}
			}
			if (column.Visible && (column.Width == -1) && ((column.style == null) && (column.OutlineLevel == 0)))
			{
				group = null;
			}
			else
			{
				// Index, Start and End all begin at col; Index keeps pointing at the first column,
				// whose properties stand for the whole span.
				group = new ColumnSpan(col, col, col);
				list.Add(group);
			}
			col++;
		}

		// Writing columns definitions
		if (list.Count > 0)
		{
			xml.WriteStartElement("cols");
			foreach (ColumnSpan group2 in list)
			{
				xml.WriteStartElement("col");
				XLColumn num12 = sheet.Columns[group2.Index];
				// min and max are one-based, so the span 0-2 becomes min 1, max 3.
				xml.WriteAttributeString("min", (1 + group2.Start).ToString());
				xml.WriteAttributeString("max", (1 + group2.End).ToString());
				if (num12.Visible)
				{
					// A width of -1 means the sheet default width, converted with the same
					// twips-per-character division as above.
					num = (float)(num12.Width == -1 ? sheet.DefaultColumnWidth : num12.Width) / (float)this.book.TwipsPerChar;
					xml.WriteAttributeString("width", num.ToString(CultureInfo.InvariantCulture));
				}
				else
				{
					xml.WriteAttributeString("width", "0");
					xml.WriteAttributeString("hidden", "1");
				}
				if (num12.Style != null)
				{
					// A column style that is not in the filtered list (for example a hidden one)
					// gets no style attribute.
					int num13 = styles.IndexOfName(num12.Style.SignatureKey);
					if (num13 != -1)
					{
						xml.WriteAttributeString("style", num13.ToString());
					}
				}
				// customWidth marks either an explicit width or a hidden column written with width
				// 0.
				if (num12.Width != -1 || !num12.Visible)
				{
					xml.WriteAttributeString("customWidth", "1");
				}
				if (num12.OutlineLevel > 0)
				{
					xml.WriteAttributeString("outlineLevel", num12.OutlineLevel.ToString());
				}
				if (num12.Collapsed)
				{
					xml.WriteAttributeString("collapsed", "1");
				}
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		// num26 counts the relationship ids handed out so far; hyperlinks take the first ones and
		// the part references at the end continue from it.
		int num26 = 0;

		// Maps each trimmed hyperlink key to the position in collection of its first Relationship.
		Dictionary<string, int> dictionary = new Dictionary<string, int>();
		RelationshipList collection = new RelationshipList();
		xml.WriteStartElement("sheetData");
		// Each layout span describes one row: Index is the row, Start and End are its column
		// range.
		foreach (ColumnSpan group3 in layout.Spans)
		{
			int rowIndex = group3.Index;
			int colTo = group3.Start;
			int colFrom = group3.End;
			// A span of 0 to 0 is treated as unset and replaced by the sheet's used-to-max
			// columns, so a row whose content is only in column 0 also gets the full range.
			if ((colTo == colFrom) && (colFrom == 0))
			{
				colTo = layout.UsedColumns;
				colFrom = layout.MaxColumns;
			}
			XLRow row = sheet.Rows[rowIndex];
			xml.WriteStartElement("row");
			xml.WriteAttributeString("r", (rowIndex + 1).ToString());
			// spans is one-based, e.g. Start 2 and End 5 give "3:6".
			xml.WriteAttributeString("spans", (colTo + 1).ToString() + ":" + (colFrom + 1).ToString());
			if (!row.Visible)
			{
				xml.WriteAttributeString("hidden", "1");
			}
			if (row.style != null)
			{
				int num15 = styles.IndexOfName(row.style.SignatureKey);
				if (num15 != -1)
				{
					xml.WriteAttributeString("s", num15.ToString());
					xml.WriteAttributeString("customFormat", "1");
				}
			}
			// A negative height means the row has no height of its own, so ht is omitted.
			if (row.Height >= 0)
			{
				num5 = row.Height / 20f;
				xml.WriteAttributeString("ht", num5.ToString(CultureInfo.InvariantCulture));
				if (row.IsCustomHeight)
				{
					xml.WriteAttributeString("customHeight", "1");
				}
			}
			// outlineLevel is only written for rows flagged IsSubtotal.
			if (row.IsSubtotal)
			{
				xml.WriteAttributeString("outlineLevel", row.OutlineLevel.ToString());
			}
			if (row.Collapsed)
			{
				xml.WriteAttributeString("collapsed", "1");
			}
			// Cells the sheet does not return (null) produce no element.
			for (int num16 = colTo; num16 <= colFrom; num16++)
			{
				XLCell cell = sheet.GetCell(rowIndex, num16);
				if (cell != null)
				{
					// The effective style falls back from cell to row to column; only the cell's
					// own style decides whether an empty cell is written.
					XLStyle style3 = cell.Style;
					if (style3 == null)
					{
						style3 = row.style;
					}
					if (style3 == null)
					{
						style3 = sheet.Columns[num16].style;
					}
					object obj2 = cell.Value;
					// A cell element is written for a value that is not a GcBitmap or picture
					// shape, a hyperlink, a formula, or a non-hidden own style; a cell holding
					// only an image and nothing else is skipped.
					if (((obj2 != null) && !(obj2 is GrapeCity.Documents.Imaging.GcBitmap) && !(obj2 is XLPictureShape)) || ((cell.Hyperlink != null) || ((cell.FormulaRecord != null) || ((cell.Style != null) && !cell.Style.IsHidden))))
					{
						xml.WriteStartElement("c");
						xml.WriteAttributeString("r", GetCellReference(rowIndex, num16));
						if ((style3 != null) && !style3.IsHidden)
						{
							int num17 = styles.IndexOfName(style3.SignatureKey);
							if (num17 != -1)
							{
								xml.WriteAttributeString("s", num17.ToString());
							}
						}
						if ((obj2 != null) || (cell.FormulaRecord != null))
						{
							// The value and formula record are handed on together so
							// WriteCellValue can emit both.
							this.WriteCellValue(xml, obj2, cell.FormulaRecord, false);
						}
						if (cell.Hyperlink != null)
						{
							// The stored target drops leading '#'; the lookup key also trims
							// spaces, NUL, two control characters, tabs and single quotes from
							// both ends, so these variants share one entry.
							string text3 = cell.Hyperlink.TrimStart(new char[] { '#' });
							string hyperlinkKey = text3.Trim(new char[] { ' ', '\0', '\u0001', '\u0008', '\t', '\'' });
							// For a repeated key the chain is walked through Parent to its last
							// link. A single-row link directly to the left grows one column; a
							// single-column link directly above grows one row; anything else
							// starts a new link chained to it. Depth is the row and Index the
							// column.
							if (dictionary.ContainsKey(hyperlinkKey))
							{
								int num18 = dictionary[hyperlinkKey];
								// An index outside the list is skipped without writing anything.
								if ((num18 >= 0) && (num18 < collection.Count))
								{
									Relationship hyperlink = collection[num18];
									while (hyperlink.Parent != null)
									{
										hyperlink = hyperlink.Parent;
									}
									if ((rowIndex == hyperlink.Depth) && (hyperlink.RowSpan == 1) && (num16 == (hyperlink.Index + hyperlink.ColumnSpan)))
									{
										hyperlink.ColumnSpan++;
									}
									else if ((num16 == hyperlink.Index) && (hyperlink.ColumnSpan == 1) && (rowIndex == (hyperlink.Depth + hyperlink.RowSpan)))
									{
										hyperlink.RowSpan++;
									}
									else
									{
										hyperlink.Parent = new Relationship(text3, rowIndex, num16);
									}
								}
							}
							else
							{
								// The key records the index the new Relationship is about to take.
								dictionary.Add(hyperlinkKey, collection.Count);
								collection.Add(new Relationship(text3, rowIndex, num16));
							}
						}
						xml.WriteEndElement();
					}
				}
			}
			xml.WriteEndElement();
		}
		xml.WriteEndElement();

		// A locked sheet writes protection flags for the sheet, objects and scenarios, with no
		// password attributes.
		if (sheet.Locked)
		{
			xml.WriteStartElement("sheetProtection");
			xml.WriteAttributeString("sheet", "1");
			xml.WriteAttributeString("objects", "1");
			xml.WriteAttributeString("scenarios", "1");
			xml.WriteEndElement();
		}

		// Writing merged cells
		if (sheet.MergedCells.Count > 0)
		{
			xml.WriteStartElement("mergeCells");
			xml.WriteAttributeString("count", sheet.MergedCells.Count.ToString());
			foreach (XLCellRange range3 in sheet.MergedCells)
			{
				xml.WriteStartElement("mergeCell");
				// Every merge is written in range form, even a one-cell one.
				xml.WriteAttributeString("ref", GetCellReference(range3.RowFrom, range3.ColumnFrom) + ":" + GetCellReference(range3.RowTo, range3.ColumnTo));
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		if (sheet.ConditionalFormattings.Count > 0)
		{
			// Rules with Priority 0 get descending priorities starting at this count in write
			// order: three unset rules become 3, 2, 1. The value is stored back on the rule
			// object.
			int unsetPriorityCount = 0;
			foreach (XLConditionalFormatting formatting in sheet.ConditionalFormattings)
			{
				foreach (XLConditionalFormattingRule rule in formatting.Rules)
				{
					if (rule.Priority == 0)
					{
						unsetPriorityCount++;
					}
				}
			}
			foreach (XLConditionalFormatting formatting2 in sheet.ConditionalFormattings)
			{
				xml.WriteStartElement("conditionalFormatting");
				xml.WriteAttributeString("sqref", formatting2.Ranges.ToString());
				foreach (XLConditionalFormattingRule rule2 in formatting2.Rules)
				{
					StringBuilder builder;
					bool flag2 = false;
					bool flag3 = false;
					bool flag4 = false;
					builder = new StringBuilder();
					// The operator's enum name with its first character lowered becomes the
					// default operator string.
					builder.Append(rule2.Operator);
					builder[0] = Char.ToLower(builder[0]);
					string startElement5 = builder.ToString();
					builder = new StringBuilder();
					builder.Append(rule2.Type);
					builder[0] = Char.ToLower(builder[0]);
					string str = builder.ToString();
					// For rule types whose numeric value is above 2, the lowered type name
					// replaces the operator string; it is written only if Operator is above
					// NoComparison.
					if ((int)rule2.Type > 2)
					{
						startElement5 = str;
					}
					if (rule2.Priority == 0)
					{
						rule2.Priority = unsetPriorityCount;
						unsetPriorityCount--;
					}
					Dictionary<string, string> dictionary2 = new Dictionary<string, string>();
					// The bottom and percent variants are all written with type "top10" plus the
					// matching flags, and BelowAverage becomes "aboveAverage" with
					// aboveAverage="0".
					switch (rule2.Type)
					{
						case XLConditionalFormattingType.Expression:
							if (rule2.StopIfTrue)
							{
								dictionary2.Add("stopIfTrue", "1");
							}
							break;

						case XLConditionalFormattingType.ContainsText:
							dictionary2.Add("text", rule2.Parameter.ToString());
							break;

						case XLConditionalFormattingType.TimePeriod:
							dictionary2.Add("timePeriod", rule2.Parameter.ToString());
							break;

						case XLConditionalFormattingType.Top10:
							flag2 = true;
							break;

						case XLConditionalFormattingType.Bottom10:
							str = "top10";
							flag2 = flag3 = true;
							break;

						case XLConditionalFormattingType.Top10Percent:
							str = "top10";
							flag2 = flag4 = true;
							break;

						case XLConditionalFormattingType.Bottom10Percent:
							str = "top10";
							flag4 = flag3 = flag2 = true;
							break;

						case XLConditionalFormattingType.BelowAverage:
							str = "aboveAverage";
							dictionary2.Add("aboveAverage", "0");
							break;
					}
					if (flag4)
					{
						dictionary2.Add("percent", "1");
					}
					if (flag3)
					{
						dictionary2.Add("bottom", "1");
					}
					// rank comes from the parameter when it parses as an integer, e.g. "5" gives
					// 5; otherwise, e.g. "abc", it becomes 10.
					if (flag2)
					{
						int result = -1;
						if (!Int32.TryParse(rule2.Parameter.ToString(), out result))
						{
							result = 10;
						}
						dictionary2.Add("rank", result.ToString());
					}
					xml.WriteStartElement("cfRule");
					xml.WriteAttributeString("type", str);
					// dxfId uses the writer-wide partCounter, which goes up once per rule, so
					// rules across all sheets written by this instance get sequential ids.
					xml.WriteAttributeString("dxfId", this.partCounter.ToString());
					xml.WriteAttributeString("priority", rule2.Priority.ToString());
					if (rule2.Operator > XLConditionalFormattingOperator.NoComparison)
					{
						xml.WriteAttributeString("operator", startElement5);
					}
					foreach (string str2 in dictionary2.Keys)
					{
						xml.WriteAttributeString(str2, dictionary2[str2]);
					}
					// Up to two formula children are written, first then second, skipping empty
					// ones.
					if (!string.IsNullOrEmpty(rule2.FirstFormula))
					{
						xml.WriteStartElement("formula");
						xml.WriteValue(rule2.FirstFormula);
						xml.WriteEndElement();
					}
					if (!string.IsNullOrEmpty(rule2.SecondFormula))
					{
						xml.WriteStartElement("formula");
						xml.WriteValue(rule2.SecondFormula);
						xml.WriteEndElement();
					}
					xml.WriteEndElement();
					this.partCounter++;
				}
				xml.WriteEndElement();
			}
		}

		// Writing data validations
		if (sheet.DataValidations.Count > 0)
		{
			xml.WriteStartElement("dataValidations");
			xml.WriteAttributeString("count", sheet.DataValidations.Count.ToString());
			if (sheet.DataValidations.DisablePrompts)
			{
				xml.WriteAttributeString("disablePrompts", "1");
			}
			// xWindow and yWindow are written as a pair when either is non-zero.
			if ((sheet.DataValidations.XWindow != 0) || (sheet.DataValidations.YWindow != 0))
			{
				xml.WriteAttributeString("xWindow", sheet.DataValidations.XWindow.ToString());
				xml.WriteAttributeString("yWindow", sheet.DataValidations.YWindow.ToString());
			}
			foreach (XLDataValidation validation in sheet.DataValidations)
			{
				xml.WriteStartElement("dataValidation");
				xml.WriteAttributeString("sqref", validation.Ranges.ToString());
				// Enum values at or below their default are not written; the others are written by
				// name through LowerFirst.
				if (validation.ValidationType > 0)
				{
					xml.WriteAttributeString("type", LowerFirst(validation.ValidationType.ToString()));
				}
				if (validation.Operator > XLComparisonOperator.NoComparision)
				{
					xml.WriteAttributeString("operator", LowerFirst(validation.Operator.ToString()));
				}
				if (validation.AllowBlank)
				{
					xml.WriteAttributeString("allowBlank", "1");
				}
				if (validation.ShowInputMessage)
				{
					xml.WriteAttributeString("showInputMessage", "1");
				}
				if (validation.ShowErrorMessage)
				{
					xml.WriteAttributeString("showErrorMessage", "1");
				}
				if (validation.IMEMode > IMEModeType.NoControl)
				{
					xml.WriteAttributeString("imeMode", LowerFirst(validation.IMEMode.ToString()));
				}
				if (validation.ErrorStyle != 0)
				{
					xml.WriteAttributeString("errorStyle", LowerFirst(validation.ErrorStyle.ToString()));
				}
				if (!string.IsNullOrEmpty(validation.ErrorTitle))
				{
					xml.WriteAttributeString("errorTitle", validation.ErrorTitle);
				}
				if (!string.IsNullOrEmpty(validation.Error))
				{
					xml.WriteAttributeString("error", validation.Error);
				}
				if (!string.IsNullOrEmpty(validation.PromptTitle))
				{
					xml.WriteAttributeString("promptTitle", validation.PromptTitle);
				}
				if (!string.IsNullOrEmpty(validation.Prompt))
				{
					xml.WriteAttributeString("prompt", validation.Prompt);
				}
				string firstFormula = validation.FirstFormula;
				if (!string.IsNullOrEmpty(firstFormula))
				{
					xml.WriteStartElement("formula1");
					// WriteString escapes XML special characters in the formula text.
					xml.WriteString(firstFormula);
					xml.WriteEndElement();
				}
				string secondFormula = validation.SecondFormula;
				if (!string.IsNullOrEmpty(secondFormula))
				{
					xml.WriteStartElement("formula2");
					xml.WriteString(secondFormula);
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		// Writing hyperlinks
		if (collection.Count > 0)
		{
			xml.WriteStartElement("hyperlinks");
			// Each entry's chain is written as one hyperlink per link. A link covering several
			// cells gets a rectangle ref from (Depth, Index) to (Depth+RowSpan-1,
			// Index+ColumnSpan-1); for Depth 2, Index 1, ColumnSpan 2 that is (2,1) to (2,2).
			for (num4 = 0; num4 < collection.Count; num4++)
			{
				bool flag5 = false;
				Relationship link = collection[num4];
				while (link != null)
				{
					xml.WriteStartElement("hyperlink");
					if ((link.RowSpan > 1) || (link.ColumnSpan > 1))
					{
						xml.WriteAttributeString("ref", string.Format("{0}:{1}", GetCellReference(link.Depth, link.Index), GetCellReference((link.Depth + link.RowSpan) - 1, (link.Index + link.ColumnSpan) - 1)));
					}
					else
					{
						xml.WriteAttributeString("ref", GetCellReference(link.Depth, link.Index));
					}
					// A key without a sheet prefix gets an r:id numbered from link.Level after
					// AssignLevel with the next id; a key with a prefix is written as a location
					// only.
					if (!HasSheetPrefix(link.Key, sheet.Book))
					{
						link.AssignLevel(collection, num26 + 1, false);
						xml.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", link.Level));
						flag5 = true;
					}
					else
					{
						xml.WriteAttributeString("location", link.Key);
					}
					xml.WriteEndElement();
					link = link.Parent;
				}
				// A chain that needed no r:id is removed, so the returned list holds only
				// relationships that were referenced; num4-- revisits the entry shifted into this
				// slot. Each kept entry uses up one id.
				if (!flag5)
				{
					collection.RemoveAt(num4);
					num4--;
				}
				else
				{
					num26++;
				}
			}
			xml.WriteEndElement();
		}

		// Calc if we need <printOptions> tag
		if (printSettings.CenterHorizontal || printSettings.CenterVertical || printSettings.PrintGridlines || printSettings.PrintHeaders)
		{
			// Each flag becomes its own attribute set to "1"; unset flags are left out.
			xml.WriteStartElement("printOptions");
			if (printSettings.CenterHorizontal)
			{
				xml.WriteAttributeString("horizontalCentered", "1");
			}
			if (printSettings.CenterVertical)
			{
				xml.WriteAttributeString("verticalCentered", "1");
			}
			if (printSettings.PrintHeaders)
			{
				xml.WriteAttributeString("headings", "1");
			}
			if (printSettings.PrintGridlines)
			{
				xml.WriteAttributeString("gridLines", "1");
			}
			xml.WriteEndElement();
		}

		xml.WriteStartElement("pageMargins");
		// A negative margin means unset and is replaced by fixed defaults: 0.75 left/right, 1.0
		// top/bottom, 0.5 header/footer. All are written with the invariant culture.
		double num6 = (printSettings.MarginLeft < 0.0) ? 0.75 : printSettings.MarginLeft;
		double num7 = (printSettings.MarginRight < 0.0) ? 0.75 : printSettings.MarginRight;
		double num8 = (printSettings.MarginTop < 0.0) ? 1.0 : printSettings.MarginTop;
		double num9 = (printSettings.MarginBottom < 0.0) ? 1.0 : printSettings.MarginBottom;
		double num10 = (printSettings.MarginHeader < 0.0) ? 0.5 : printSettings.MarginHeader;
		double num11 = (printSettings.MarginFooter < 0.0) ? 0.5 : printSettings.MarginFooter;
		IFormatProvider invariantCulture = CultureInfo.InvariantCulture;
		xml.WriteAttributeString("left", num6.ToString(invariantCulture));
		xml.WriteAttributeString("right", num7.ToString(invariantCulture));
		xml.WriteAttributeString("top", num8.ToString(invariantCulture));
		xml.WriteAttributeString("bottom", num9.ToString(invariantCulture));
		xml.WriteAttributeString("header", num10.ToString(invariantCulture));
		xml.WriteAttributeString("footer", num11.ToString(invariantCulture));
		xml.WriteEndElement();

		// Calc if we need <pageSetup> tag
		bool flag6 = printSettings.HasHeaderOrFooter;
		// flag7 is true for an explicit paper code, landscape, non-100 scale, auto scale, or a fit
		// count other than -1 (-1 meaning unset). paperSize is written whenever flag7 holds, even
		// if only landscape triggered it.
		bool flag7 = (((printSettings.paperKindCode >= 0) || printSettings.Landscape) || ((printSettings.ScalingFactor != 100) || printSettings.AutoScale)) || (printSettings.fitPagesAcrossCount != -1) || (printSettings.fitPagesDownCount != -1);
		// pageSetup is written if any print setting differs from its default; once written it
		// always carries an orientation.
		if (flag7 || (flag6 || (!printSettings.AlignWithMargins || !printSettings.ScaleWithDocument)) || (printSettings.CenterHorizontal || printSettings.CenterVertical || printSettings.PrintHeaders || (printSettings.StartPage != 1) || printSettings.BlackAndWhite || printSettings.DraftQuality || printSettings.PrintPagesInRows || printSettings.Copies > 1))
		{
			xml.WriteStartElement("pageSetup");
			if (flag7)
			{
				xml.WriteAttributeString("paperSize", printSettings.PaperKind.ToString());
			}
			if (printSettings.ScalingFactor != 100)
			{
				xml.WriteAttributeString("scale", printSettings.ScalingFactor.ToString());
			}
			if (printSettings.StartPage != 1)
			{
				xml.WriteAttributeString("firstPageNumber", printSettings.StartPage.ToString());
			}
			// Fit counts are written when auto scaling is flagged, or when that direction has an
			// explicit count.
			if (printSettings.autoScaleFlag || (printSettings.fitPagesDownCount != -1))
			{
				xml.WriteAttributeString("fitToHeight", printSettings.FitPagesDown.ToString());
			}
			if (printSettings.autoScaleFlag || (printSettings.fitPagesAcrossCount != -1))
			{
				xml.WriteAttributeString("fitToWidth", printSettings.FitPagesAcross.ToString());
			}
			xml.WriteAttributeString("orientation", printSettings.Landscape ? "landscape" : "portrait");
			if (printSettings.BlackAndWhite)
			{
				xml.WriteAttributeString("blackAndWhite", "1");
			}
			if (printSettings.DraftQuality)
			{
				xml.WriteAttributeString("draft", "1");
			}
			// useFirstPageNumber goes with firstPageNumber, so a custom start page takes effect.
			if (printSettings.StartPage != 1)
			{
				xml.WriteAttributeString("useFirstPageNumber", "1");
			}
			if (printSettings.PrintPagesInRows)
			{
				xml.WriteAttributeString("pageOrder", "overThenDown");
			}
			if (printSettings.Copies > 1)
			{
				xml.WriteAttributeString("copies", printSettings.Copies.ToString());
			}
			xml.WriteEndElement();
		}

		// Writing headers and footers
		if (flag6 || !printSettings.ScaleWithDocument || !printSettings.AlignWithMargins)
		{
			// ResolvePlaceholders runs before the header and footer texts are read, so the text
			// written is the result of that call.
			if (flag6)
			{
				printSettings.ResolvePlaceholders();
			}

			xml.WriteStartElement("headerFooter");
			// Non-empty even or first-page texts switch on differentOddEven or differentFirst.
			if ((printSettings.HeaderEven.Length > 0) || (printSettings.FooterEven.Length > 0))
			{
				xml.WriteAttributeString("differentOddEven", "1");
			}
			if ((printSettings.HeaderFirst.Length > 0) || (printSettings.FooterFirst.Length > 0))
			{
				xml.WriteAttributeString("differentFirst", "1");
			}
			// Both scaling flags are always written explicitly once headerFooter is present.
			xml.WriteAttributeString("scaleWithDoc", printSettings.ScaleWithDocument ? "1" : "0");
			xml.WriteAttributeString("alignWithMargins", printSettings.AlignWithMargins ? "1" : "0");
			if (printSettings.Header.Length > 0)
			{
				xml.WriteStartElement("oddHeader");
				xml.WriteString(printSettings.Header);
				xml.WriteEndElement();
			}
			if (printSettings.Footer.Length > 0)
			{
				xml.WriteStartElement("oddFooter");
				xml.WriteString(printSettings.Footer);
				xml.WriteEndElement();
			}
			if (printSettings.HeaderEven.Length > 0)
			{
				xml.WriteStartElement("evenHeader");
				xml.WriteString(printSettings.HeaderEven);
				xml.WriteEndElement();
			}
			if (printSettings.FooterEven.Length > 0)
			{
				xml.WriteStartElement("evenFooter");
				xml.WriteString(printSettings.FooterEven);
				xml.WriteEndElement();
			}
			if (printSettings.HeaderFirst.Length > 0)
			{
				xml.WriteStartElement("firstHeader");
				xml.WriteString(printSettings.HeaderFirst);
				xml.WriteEndElement();
			}
			if (printSettings.FooterFirst.Length > 0)
			{
				xml.WriteStartElement("firstFooter");
				xml.WriteString(printSettings.FooterFirst);
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		// Writing row breaks
		if (layout.RowBreaks.Count > 0)
		{
			// Every break is written as manual, so count and manualBreakCount are the same number.
			xml.WriteStartElement("rowBreaks");
			xml.WriteAttributeString("count", layout.RowBreaks.Count.ToString());
			xml.WriteAttributeString("manualBreakCount", layout.RowBreaks.Count.ToString());
			for (int i = 0; i < layout.RowBreaks.Count; i++)
			{
				xml.WriteStartElement("brk");
				// Break ids are the stored zero-based positions plus one.
				xml.WriteAttributeString("id", (layout.RowBreaks[i] + 1).ToString());
				xml.WriteAttributeString("max", "16383");
				xml.WriteAttributeString("man", "1");
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		// Writing columns breaks
		if (layout.ColumnBreaks.Count > 0)
		{
			xml.WriteStartElement("colBreaks");
			xml.WriteAttributeString("count", layout.ColumnBreaks.Count.ToString());
			xml.WriteAttributeString("manualBreakCount", layout.ColumnBreaks.Count.ToString());
			for (int j = 0; j < layout.ColumnBreaks.Count; j++)
			{
				xml.WriteStartElement("brk");
				xml.WriteAttributeString("id", (layout.ColumnBreaks[j] + 1).ToString());
				xml.WriteAttributeString("max", "1048575");
				xml.WriteAttributeString("man", "1");
				xml.WriteEndElement();
			}
			xml.WriteEndElement();
		}

		// Writing shapes
		if (sheet.Shapes.Count > 0)
		{
			// The part references continue numbering after the hyperlink ids, in a fixed order:
			// drawing, legacyDrawing, legacyDrawingHF, picture. With 2 kept hyperlinks, shapes and
			// comments, drawing gets rId3 and legacyDrawing rId4.
			num26++;
			xml.WriteStartElement("drawing");
			xml.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", num26));
			xml.WriteEndElement();
		}

		// Writing comments
		if (sheet.Comments.Count > 0)
		{
			num26++;
			xml.WriteStartElement("legacyDrawing");
			xml.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", num26));
			xml.WriteEndElement();
		}

		// Writing header and footer pictures
		if (sheet.HasPrintColumnTitles)
		{
			num26++;
			xml.WriteStartElement("legacyDrawingHF");
			xml.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", num26));
			xml.WriteEndElement();
		}

		// Writing worksheet background
		if (sheet.Background != null)
		{
			num26++;
			// SavePngBitmap runs while SheetFolder is "xl"; the previous folder is restored right
			// after the picture element.
			string previousFolder = this.SheetFolder;
			this.SheetFolder = "xl";

			// The saved image becomes a relationship at (0,0) with the current id, added to the
			// returned list next to the hyperlinks.
			Relationship hyperlink2 = new Relationship(this.SavePngBitmap(sheet.Background), 0, 0);
			hyperlink2.AssignLevel(collection, num26, false);
			collection.Add(hyperlink2);

			xml.WriteStartElement("picture");
			xml.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", num26));
			xml.WriteEndElement();

			this.SheetFolder = previousFolder;
		}

		// Closes the worksheet root and ends the document.
		xml.WriteEndElement();
		xml.WriteEndDocument();

		// The caller gets the relationships that need their own parts.
		return collection;
	}
}
