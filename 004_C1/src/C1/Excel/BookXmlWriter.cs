/*
 * Writes three parts of a spreadsheet package from the in-memory book: the style sheet, the
 * workbook part and the workbook's relationship list. The style sheet gathers distinct fonts,
 * fills and borders from the book's styles into indexed lists. It then writes one cell format per
 * visible style, pointing into those lists by position, followed by differential formats taken
 * from every sheet's conditional formatting rules. The workbook part refers to sheets as
 * rId1..rIdN and to external books as rIdN+1 onward. The relationship list must hand out those
 * same ids to the matching targets, so the two methods share one numbering scheme.
 * WriteStyleSheet, WriteWorkbook and WriteRelationships each write a full document, declaration
 * included, on the writer they are given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using C1.Excel;

	internal partial class BookXmlWriter : IDisposable
	{
		private void WriteStyleSheet(XmlWriter writer)
		{
			// Passing true writes standalone="yes" in the declaration, and the raw newline puts
			// the root element on its own line.
			writer.WriteStartDocument(true);
			writer.WriteRaw(Environment.NewLine);
			writer.WriteStartElement("styleSheet", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			// Only ids from 176 up are counted. This pass and the writing pass below use the same
			// filter, so the count attribute always equals the number of numFmt children, and ids
			// below 176 are never written here.
			int customFormatCount = 0;
			foreach (short formatId in this.book.numberFormatNames.Keys)
			{
				if (formatId >= 176)
				{
					customFormatCount++;
				}
			}
			// When there are no such ids, the numFmts element is left out entirely rather than
			// written with a count of zero.
			if (customFormatCount > 0)
			{
				writer.WriteStartElement("numFmts");
				writer.WriteAttributeString("count", customFormatCount.ToString());
				foreach (short formatId in this.book.numberFormatNames.Keys)
				{
					if (formatId >= 176)
					{
						writer.WriteStartElement("numFmt");
						writer.WriteAttributeString("numFmtId", formatId.ToString());
						writer.WriteAttributeString("formatCode", this.book.numberFormatNames[formatId]);
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			// The position of a style in each of these lists becomes its fontId, fillId or
			// borderId, so every list must keep insertion order until cellXfs is written.
			List<XLStyle> cellStyles = new List<XLStyle>();
			List<XLStyle> fontStyles = new List<XLStyle>();
			List<XLStyle> fillStyles = new List<XLStyle>();
			List<XLStyle> borderStyles = new List<XLStyle>();
			// Two fill entries are seeded before any book style is seen: index 0 is the fill of a
			// fresh style and index 1 is a Gray12 pattern. Book styles whose fill equals either
			// one reuse that index.
			XLStyle emptyFill = new XLStyle(this.book);
			XLStyle grayFill = new XLStyle(this.book);
			grayFill.BackPattern = XLPattern.Gray12;
			fillStyles.Add(emptyFill);
			fillStyles.Add(grayFill);
			XLFont defaultFont = null;
			for (int i = 0; i < this.book.styles.Count; i++)
			{
				XLStyle style = this.book.styles[i];
				// Hidden styles get no cellXfs entry, but they still go through the font, fill and
				// border collection below.
				if (!style.IsHidden)
				{
					cellStyles.Add(style);
				}
				bool fontFound = false;
				foreach (XLStyle other in fontStyles)
				{
					if (BookXmlWriter.FontsEqual(style, other))
					{
						fontFound = true;
						break;
					}
				}
				// No font entry is added until some style has a non-null Font. After that,
				// defaultFont is set, and later styles without a font can still add entries that
				// are written with the default font. Example: if styles[0] has no font, it is
				// skipped; if styles[1] has a font, that font becomes defaultFont and
				// fontStyles[0].
				if (style.Font != null || defaultFont != null)
				{
					if (!fontFound)
					{
						if (defaultFont == null)
						{
							defaultFont = style.font;
						}
						fontStyles.Add(style);
					}
				}
				bool fillFound = false;
				foreach (XLStyle other in fillStyles)
				{
					if (BookXmlWriter.FillsEqual(style, other))
					{
						fillFound = true;
						break;
					}
				}
				// New fills are added only from styles past index 20. A style at index 0 to 20
				// whose fill matches neither seeded entry gets fillId 0 in the cellXfs loop.
				if (!fillFound && i > 20)
				{
					fillStyles.Add(style);
				}
				bool borderFound = false;
				foreach (XLStyle other in borderStyles)
				{
					if (BookXmlWriter.BordersEqual(style, other))
					{
						borderFound = true;
						break;
					}
				}
				// Every distinct border is added, including the first style's, so borderStyles is
				// non-empty whenever the book has at least one style.
				if (!borderFound)
				{
					borderStyles.Add(style);
				}
			}
			writer.WriteStartElement("fonts");
			writer.WriteAttributeString("count", fontStyles.Count.ToString());
			foreach (XLStyle fontStyle in fontStyles)
			{
				// A style without its own font is written with defaultFont. An entry whose font is
				// not found in fontTable by Equals writes no font element.
				XLFont font = (fontStyle.font != null) ? fontStyle.font : defaultFont;
				for (int j = 0; j < this.book.fontTable.Count; j++)
				{
					if (this.book.fontTable[j].Equals(font))
					{
						this.WriteFont(writer, font);
						break;
					}
				}
			}
			writer.WriteEndElement();
			writer.WriteStartElement("fills");
			writer.WriteAttributeString("count", fillStyles.Count.ToString());
			foreach (XLStyle fillStyle in fillStyles)
			{
				writer.WriteStartElement("fill");
				writer.WriteStartElement("patternFill");
				writer.WriteAttributeString("patternType", GetPatternName(fillStyle.BackPattern));
				// fgColor and bgColor are each written only when the color is not transparent. The
				// background goes through the core writer with both flags off.
				if (!XLStyle.IsTransparent(fillStyle.fillColor))
				{
					this.WriteColorElement(writer, "fgColor", fillStyle.fillColor);
				}
				if (!XLStyle.IsTransparent(fillStyle.patternBackColor))
				{
					this.WriteColorElementCore(writer, "bgColor", fillStyle.patternBackColor, false, false);
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteStartElement("borders");
			writer.WriteAttributeString("count", borderStyles.Count.ToString());
			foreach (XLStyle borderStyle in borderStyles)
			{
				writer.WriteStartElement("border");
				// Backward maps to diagonalUp and Forward to diagonalDown, and both flags together
				// write both attributes. Any other value, including none, writes neither.
				switch (borderStyle.Diagonal)
				{
					case XLDiagonalFlags.Backward:
						writer.WriteAttributeString("diagonalUp", "1");
						break;
					case XLDiagonalFlags.Forward:
						writer.WriteAttributeString("diagonalDown", "1");
						break;
					case XLDiagonalFlags.Backward | XLDiagonalFlags.Forward:
						writer.WriteAttributeString("diagonalUp", "1");
						writer.WriteAttributeString("diagonalDown", "1");
						break;
				}
				// Every side element is always written, even when empty, so each border has left,
				// right, top, bottom and diagonal in that order. A color is added only when the
				// side has a line style and a non-transparent color.
				writer.WriteStartElement("left");
				if (borderStyle.BorderLeft != XLLineStyle.None)
				{
					writer.WriteAttributeString("style", GetLineStyleName(borderStyle.BorderLeft));
					if (!XLStyle.IsTransparent(borderStyle.BorderColorLeft))
					{
						this.WriteColorElement(writer, "color", borderStyle.BorderColorLeft);
					}
				}
				writer.WriteEndElement();
				writer.WriteStartElement("right");
				if (borderStyle.BorderRight != XLLineStyle.None)
				{
					writer.WriteAttributeString("style", GetLineStyleName(borderStyle.BorderRight));
					if (!XLStyle.IsTransparent(borderStyle.BorderColorRight))
					{
						this.WriteColorElement(writer, "color", borderStyle.BorderColorRight);
					}
				}
				writer.WriteEndElement();
				writer.WriteStartElement("top");
				if (borderStyle.BorderTop != XLLineStyle.None)
				{
					writer.WriteAttributeString("style", GetLineStyleName(borderStyle.BorderTop));
					if (!XLStyle.IsTransparent(borderStyle.BorderColorTop))
					{
						this.WriteColorElement(writer, "color", borderStyle.BorderColorTop);
					}
				}
				writer.WriteEndElement();
				writer.WriteStartElement("bottom");
				if (borderStyle.BorderBottom != XLLineStyle.None)
				{
					writer.WriteAttributeString("style", GetLineStyleName(borderStyle.BorderBottom));
					if (!XLStyle.IsTransparent(borderStyle.BorderColorBottom))
					{
						this.WriteColorElement(writer, "color", borderStyle.BorderColorBottom);
					}
				}
				writer.WriteEndElement();
				writer.WriteStartElement("diagonal");
				if (borderStyle.DiagonalStyle != XLLineStyle.None)
				{
					writer.WriteAttributeString("style", GetLineStyleName(borderStyle.DiagonalStyle));
					if (!XLStyle.IsTransparent(borderStyle.DiagonalColor))
					{
						this.WriteColorElement(writer, "color", borderStyle.DiagonalColor);
					}
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			// The single master format comes from a fresh style with all ids 0. Its styleFormatId
			// of -1 suppresses the xfId, applyAlignment, applyProtection and protection output in
			// WriteCellFormat.
			writer.WriteStartElement("cellStyleXfs");
			this.WriteCellFormat(writer, new XLStyle(this.book), 0, 0, 0, -1);
			writer.WriteEndElement();
			writer.WriteStartElement("cellXfs");
			writer.WriteAttributeString("count", cellStyles.Count.ToString());
			// Entry k here is the k-th non-hidden style. Each id is the first list position whose
			// entry compares equal, falling back to 0 when nothing matches.
			for (int k = 0; k < cellStyles.Count; k++)
			{
				XLStyle cellStyle = cellStyles[k];
				int fontId = 0;
				for (int l = 0; l < fontStyles.Count; l++)
				{
					XLStyle other = fontStyles[l];
					if (BookXmlWriter.FontsEqual(cellStyle, other))
					{
						fontId = l;
						break;
					}
				}
				int fillId = 0;
				for (int m = 0; m < fillStyles.Count; m++)
				{
					XLStyle other = fillStyles[m];
					if (BookXmlWriter.FillsEqual(cellStyle, other))
					{
						fillId = m;
						break;
					}
				}
				int borderId = 0;
				for (int n = 0; n < borderStyles.Count; n++)
				{
					XLStyle other = borderStyles[n];
					if (BookXmlWriter.BordersEqual(cellStyle, other))
					{
						borderId = n;
						break;
					}
				}
				// Every cell format points at master format 0 through xfId.
				this.WriteCellFormat(writer, cellStyle, fontId, fillId, borderId, 0);
			}
			writer.WriteEndElement();
			// Exactly one named style, Normal, is written, bound to the one master format at xfId
			// 0.
			writer.WriteStartElement("cellStyles");
			writer.WriteAttributeString("count", "1");
			writer.WriteStartElement("cellStyle");
			writer.WriteAttributeString("name", "Normal");
			writer.WriteAttributeString("xfId", "0");
			writer.WriteAttributeString("builtinId", "0");
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteStartElement("dxfs");
			List<XLConditionalFormattingRule> rules = new List<XLConditionalFormattingRule>();
			// Rules are flattened in sheet order, then formatting order, then rule order, so that
			// order fixes each rule's dxf position. Sheet items that are not XLSheet are skipped.
			foreach (object sheet in (IEnumerable)this.book.Sheets)
			{
				if (sheet is XLSheet)
				{
					foreach (XLConditionalFormatting conditionalFormatting in (sheet as XLSheet).ConditionalFormattings)
					{
						rules.AddRange(conditionalFormatting.Rules);
					}
				}
			}
			// The count can still be added here because the dxfs start tag stays open until the
			// first child element is written.
			writer.WriteAttributeString("count", rules.Count.ToString());
			foreach (XLConditionalFormattingRule rule in rules)
			{
				writer.WriteStartElement("dxf");
				if (rule.Font != null)
				{
					writer.WriteStartElement("font");
					// Bold, italic and strikeout are written as empty marker elements. Underline
					// writes a bare u element for Single and adds a val attribute for any other
					// style.
					if (rule.Font.Bold)
					{
						writer.WriteStartElement("b");
						writer.WriteEndElement();
					}
					if (rule.Font.Italic)
					{
						writer.WriteStartElement("i");
						writer.WriteEndElement();
					}
					if (rule.Font.Underline != XLUnderlineStyle.None)
					{
						writer.WriteStartElement("u");
						if (rule.Font.Underline != XLUnderlineStyle.Single)
						{
							writer.WriteAttributeString("val", GetUnderlineName(rule.Font.Underline));
						}
						writer.WriteEndElement();
					}
					if (rule.Font.Strikeout)
					{
						writer.WriteStartElement("strike");
						writer.WriteEndElement();
					}
					if (!XLStyle.IsTransparent(rule.Font.FontColor))
					{
						this.WriteColorElement(writer, "color", rule.Font.FontColor);
					}
					// A charset of 0 writes no charset element.
					if (rule.Font.FontCharSet != 0)
					{
						writer.WriteStartElement("charset");
						writer.WriteAttributeString("val", rule.Font.FontCharSet.ToString());
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				if (rule.Pattern != null)
				{
					writer.WriteStartElement("fill");
					writer.WriteStartElement("patternFill");
					if (rule.Pattern.Pattern != XLPattern.None)
					{
						writer.WriteAttributeString("patternType", GetPatternName(rule.Pattern.Pattern));
					}
					// The foreground color is left out when it is transparent and also when it is
					// opaque white.
					if (!XLStyle.IsTransparent(rule.Pattern.ForeColor) && !XLStyle.IsOpaqueWhite(rule.Pattern.ForeColor))
					{
						this.WriteColorElement(writer, "fgColor", rule.Pattern.ForeColor);
					}
					if (!XLStyle.IsTransparent(rule.Pattern.BackColor))
					{
						this.WriteColorElement(writer, "bgColor", rule.Pattern.BackColor);
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				if (rule.Border != null)
				{
					writer.WriteStartElement("border");
					writer.WriteStartElement("left");
					if (rule.Border.LeftBorder != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.LeftBorder));
						// Unlike cell borders, conditional borders write a color whenever the side
						// has a line style, whatever the color is.
						this.WriteColorElement(writer, "color", rule.Border.LeftColor, true);
					}
					writer.WriteEndElement();
					writer.WriteStartElement("right");
					if (rule.Border.RightBorder != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.RightBorder));
						this.WriteColorElement(writer, "color", rule.Border.RightColor, true);
					}
					writer.WriteEndElement();
					writer.WriteStartElement("top");
					if (rule.Border.TopBorder != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.TopBorder));
						this.WriteColorElement(writer, "color", rule.Border.TopColor, true);
					}
					writer.WriteEndElement();
					writer.WriteStartElement("bottom");
					if (rule.Border.BottomBorder != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.BottomBorder));
						this.WriteColorElement(writer, "color", rule.Border.BottomColor, true);
					}
					writer.WriteEndElement();
					// The vertical and horizontal elements are both filled from the diagonal style
					// and color.
					writer.WriteStartElement("vertical");
					if (rule.Border.DiagonalStyle != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.DiagonalStyle));
						this.WriteColorElement(writer, "color", rule.Border.DiagonalColor, true);
					}
					writer.WriteEndElement();
					writer.WriteStartElement("horizontal");
					if (rule.Border.DiagonalStyle != XLLineStyle.None)
					{
						writer.WriteAttributeString("style", GetLineStyleName(rule.Border.DiagonalStyle));
						this.WriteColorElement(writer, "color", rule.Border.DiagonalColor, true);
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			// No custom table styles are written, only a count of zero and a default table style
			// name.
			writer.WriteStartElement("tableStyles");
			writer.WriteAttributeString("count", "0");
			writer.WriteAttributeString("defaultTableStyle", "TableStyleMedium9");
			writer.WriteEndElement();
			// A colors block is written only when the palette has more than eight entries. Every
			// entry is then written in order, so palette index i becomes indexed color i.
			if (this.book.Palette != null && this.book.Palette.Count > 8)
			{
				writer.WriteStartElement("colors");
				writer.WriteStartElement("indexedColors");
				for (int colorIndex = 0; colorIndex < this.book.Palette.Count; colorIndex++)
				{
					writer.WriteStartElement("rgbColor");
					writer.WriteAttributeString("rgb", XLStyle.ToArgbHex(this.book.Palette[colorIndex]));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		/// <summary>
		/// Writes one xf element. A negative styleFormatId marks a master format: it leaves out
		/// xfId, applyAlignment, applyProtection and the protection element. The apply flags appear
		/// only for nonzero ids, so index 0 of each list counts as the default.
		/// </summary>
		private void WriteCellFormat(XmlWriter writer, XLStyle style, int fontId, int fillId, int borderId, int styleFormatId)
		{
			writer.WriteStartElement("xf");
			// An empty Format string gives numFmtId 0. Any other format asks the style for its
			// index.
			int formatId = (!(style.Format != string.Empty)) ? 0 : style.GetFormatIndex();
			writer.WriteAttributeString("numFmtId", formatId.ToString());
			writer.WriteAttributeString("fontId", fontId.ToString());
			writer.WriteAttributeString("fillId", fillId.ToString());
			writer.WriteAttributeString("borderId", borderId.ToString());
			if (styleFormatId >= 0)
			{
				writer.WriteAttributeString("xfId", styleFormatId.ToString());
			}
			if (fontId != 0)
			{
				writer.WriteAttributeString("applyFont", "1");
			}
			if (fillId != 0)
			{
				writer.WriteAttributeString("applyFill", "1");
			}
			if (borderId != 0)
			{
				writer.WriteAttributeString("applyBorder", "1");
			}
			if (formatId != 0)
			{
				writer.WriteAttributeString("applyNumberFormat", "1");
			}
			bool hasAlignment;
			// Alignment is needed unless every setting is at its default: no wrap, rotation 0,
			// indent 0, no shrink, context direction, horizontal Undefined or General, and
			// vertical Undefined or Bottom. Example: a style that differs only in vertical
			// alignment gets an alignment element holding just a vertical attribute.
			if (!style.WordWrap && style.Rotation == 0 && style.Indent == 0 && !style.ShrinkToFit && style.Direction == XLReadingDirection.Context && (style.AlignHorz == XLAlignHorz.Undefined || style.AlignHorz == XLAlignHorz.General))
			{
				hasAlignment = (style.AlignVert != XLAlignVert.Undefined && style.AlignVert != XLAlignVert.Bottom);
			}
			else
			{
				hasAlignment = true;
			}
			if (hasAlignment && styleFormatId >= 0)
			{
				writer.WriteAttributeString("applyAlignment", "1");
			}
			if (!style.Locked && styleFormatId >= 0)
			{
				writer.WriteAttributeString("applyProtection", "1");
			}
			if (style.QuotePrefix)
			{
				writer.WriteAttributeString("quotePrefix", "1");
			}
			if (hasAlignment)
			{
				writer.WriteStartElement("alignment");
				if (style.AlignHorz != XLAlignHorz.Undefined && style.AlignHorz != XLAlignHorz.General)
				{
					writer.WriteAttributeString("horizontal", GetHorizontalAlignmentName(style.AlignHorz));
				}
				if (style.AlignVert != XLAlignVert.Undefined && style.AlignVert != XLAlignVert.Bottom)
				{
					writer.WriteAttributeString("vertical", GetVerticalAlignmentName(style.AlignVert));
				}
				if (style.Rotation != 0)
				{
					writer.WriteAttributeString("textRotation", style.Rotation.ToString());
				}
				if (style.ShrinkToFit)
				{
					writer.WriteAttributeString("shrinkToFit", "1");
				}
				if (style.Direction != XLReadingDirection.Context)
				{
					// readingOrder is written as the enum's integer value.
					writer.WriteAttributeString("readingOrder", ((int)style.Direction).ToString());
				}
				if (style.WordWrap)
				{
					writer.WriteAttributeString("wrapText", "1");
				}
				if (style.Indent != 0)
				{
					writer.WriteAttributeString("indent", style.Indent.ToString());
				}
				writer.WriteEndElement();
			}
			// A locked style, or a master format, writes no protection element, so locked="0"
			// appears only on unlocked cell formats.
			if (!style.Locked && styleFormatId >= 0)
			{
				writer.WriteStartElement("protection");
				writer.WriteAttributeString("locked", "0");
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private void WriteWorkbook(XmlWriter writer)
		{
			writer.WriteStartDocument(true);
			writer.WriteRaw(Environment.NewLine);
			// The default namespace and the r prefix are both declared explicitly on the root.
			writer.WriteStartElement(string.Empty, "workbook", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			writer.WriteAttributeString("xmlns", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
			writer.WriteAttributeString("xmlns", "r", null, "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			writer.WriteStartElement("fileVersion");
			writer.WriteAttributeString("appName", "xl");
			writer.WriteAttributeString("lastEdited", "4");
			writer.WriteAttributeString("lowestEdited", "4");
			writer.WriteAttributeString("rupBuild", "4505");
			// The codeName is the DocumentId in brace format, upper-cased. It is written only for
			// the macro format with a non-empty id, which is the same test that controls the
			// vbaProject relationship.
			if (this.book.SaveFormat == FileFormat.OpenXmlMacro && this.book.DocumentId != Guid.Empty)
			{
				writer.WriteAttributeString("codeName", this.book.DocumentId.ToString("B").ToUpper());
			}
			writer.WriteEndElement();
			writer.WriteStartElement("workbookPr");
			if (this.book.SaveFormat == FileFormat.OpenXmlMacro && !string.IsNullOrEmpty(this.book.SummaryText))
			{
				writer.WriteAttributeString("codeName", this.book.SummaryText);
			}
			writer.WriteEndElement();
			int firstIndex = this.book.Sheets.FirstIndex;
			// The active tab is never below the first visible sheet, and both attributes are left
			// out when they are 0. Example: a first index of 2 and a selected index of 0 give
			// firstSheet="2" and activeTab="2".
			int activeIndex = Math.Max(firstIndex, this.book.Sheets.GetSelectedIndex());
			writer.WriteStartElement("bookViews");
			writer.WriteStartElement("workbookView");
			writer.WriteAttributeString("xWindow", "100");
			writer.WriteAttributeString("yWindow", "100");
			writer.WriteAttributeString("windowWidth", "9000");
			writer.WriteAttributeString("windowHeight", "8000");
			if (firstIndex > 0)
			{
				writer.WriteAttributeString("firstSheet", firstIndex.ToString());
			}
			if (activeIndex > 0)
			{
				writer.WriteAttributeString("activeTab", activeIndex.ToString());
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteStartElement("sheets");
			// Sheet i gets sheetId and rId i+1. WriteRelationships maps rIdk to
			// worksheets/sheetk.xml, so these ids must stay 1-based and in sheet order.
			for (int i = 0; i < this.book.Sheets.Count; i++)
			{
				string text = (i + 1).ToString();
				XLSheet xlsheet = this.book.Sheets[i];
				writer.WriteStartElement("sheet");
				writer.WriteAttributeString("name", xlsheet.Name);
				writer.WriteAttributeString("sheetId", text);
				if (!xlsheet.Visible)
				{
					writer.WriteAttributeString("state", "hidden");
				}
				writer.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", "rId" + text);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			if (this.book.ExternalBooks.Count > 0)
			{
				// External references continue the numbering after the sheets. Example: with 3
				// sheets and 2 external books, they get rId4 and rId5.
				int relationshipId = this.book.Sheets.Count;
				writer.WriteStartElement("externalReferences");
				for (int j = 0; j < this.book.ExternalBooks.Count; j++)
				{
					relationshipId++;
					writer.WriteStartElement("externalReference");
					writer.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", relationshipId));
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			List<XLNamedRange> namedRanges = new List<XLNamedRange>();
			if (this.book.NamedRanges.Count > 0)
			{
				foreach (XLNamedRange namedRange in this.book.NamedRanges)
				{
					// Only valid names are written, and names that are name-only or hidden are
					// skipped.
					if (namedRange.IsValid && !namedRange.IsNameOnly && !namedRange.IsHiddenName)
					{
						namedRanges.Add(namedRange);
					}
				}
			}
			if (namedRanges.Count > 0)
			{
				writer.WriteStartElement("definedNames");
				foreach (XLNamedRange namedRange in namedRanges)
				{
					writer.WriteStartElement("definedName");
					writer.WriteAttributeString("name", GetDefinedName(namedRange));
					if (namedRange.Comment.Length > 0)
					{
						writer.WriteAttributeString("comment", namedRange.Comment);
					}
					if (namedRange.LocalSheetIndex > 0)
					{
						// LocalSheetIndex is 1-based with 0 meaning workbook scope. Example: a
						// value of 3 writes localSheetId="2", and 0 writes no attribute.
						writer.WriteAttributeString("localSheetId", (namedRange.LocalSheetIndex - 1).ToString());
					}
					if ((namedRange.Flags & NameFlags.Hidden) != 0)
					{
						writer.WriteAttributeString("hidden", "1");
					}
					// The reference formula is written as the element's text content.
					writer.WriteValue(namedRange.Refers);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			string localName;
			// Manual and AutoNoTable have their own values, and any other mode writes auto.
			switch (this.book.CalculationMode)
			{
				case CalculationMode.Manual:
					localName = "manual";
					break;
				case CalculationMode.AutoNoTable:
					localName = "autoNoTable";
					break;
				default:
					localName = "auto";
					break;
			}
			writer.WriteStartElement("calcPr");
			writer.WriteAttributeString("calcId", "191029");
			writer.WriteAttributeString("calcMode", localName);
			if (this.book.ReferenceMode == XLReferenceMode.R1C1)
			{
				writer.WriteAttributeString("refMode", "R1C1");
			}
			writer.WriteEndElement();
			writer.WriteStartElement("webPublishing");
			// The code page comes from the current UI culture when the file is saved, so it can
			// differ from one machine to another.
			writer.WriteAttributeString("codePage", C1XLBook.GetAnsiCodePage(CultureInfo.CurrentUICulture).ToString());
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
		}

		/// <summary>
		/// hasCalcChain and hasSharedStrings say whether those parts are being written, so no
		/// relationship points at a part that is absent.
		/// </summary>
		private void WriteRelationships(XmlWriter writer, bool hasCalcChain, bool hasSharedStrings)
		{
			writer.WriteStartDocument(true);
			writer.WriteRaw(Environment.NewLine);
			writer.WriteStartElement(string.Empty, "Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
			writer.WriteAttributeString("xmlns", "http://schemas.openxmlformats.org/package/2006/relationships");
			// Sheets are listed in reverse, but each id stays paired with its own file. Iteration
			// i writes rId(N-i) with sheet(N-i).xml, which matches the ids given out in
			// WriteWorkbook.
			for (int i = 0; i < this.book.Sheets.Count; i++)
			{
				writer.WriteStartElement("Relationship");
				writer.WriteAttributeString("Id", string.Format("rId{0}", this.book.Sheets.Count - i));
				writer.WriteAttributeString("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet");
				writer.WriteAttributeString("Target", string.Format("worksheets/sheet{0}.xml", this.book.Sheets.Count - i));
				writer.WriteEndElement();
			}
			// External links use ids after the sheets, also in reverse. Example: with 3 sheets and
			// 2 books, j=0 writes rId5 to externalLink2 and j=1 writes rId4 to externalLink1.
			for (int j = 0; j < this.book.ExternalBooks.Count; j++)
			{
				writer.WriteStartElement("Relationship");
				writer.WriteAttributeString("Id", string.Format("rId{0}", this.book.Sheets.Count + this.book.ExternalBooks.Count - j));
				writer.WriteAttributeString("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/externalLink");
				writer.WriteAttributeString("Target", string.Format("externalLinks/externalLink{0}.xml", this.book.ExternalBooks.Count - j));
				writer.WriteEndElement();
			}
			string[,] parts = new string[,]
			{
				{
					"vbaProject.bin",
					"http://schemas.microsoft.com/office/2006/relationships/vbaProject"
				},
				{
					"calcChain.xml",
					"http://schemas.openxmlformats.org/officeDocument/2006/relationships/calcChain"
				},
				{
					"sharedStrings.xml",
					"http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings"
				},
				{
					"styles.xml",
					"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles"
				},
				{
					"theme/theme1.xml",
					"http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme"
				}
			};
			int length = parts.GetLength(0);
			// The first fixed-part id is N+M+5, minus one for each of calcChain and sharedStrings
			// that is missing, and it counts down for each part actually written. Example: with 3
			// sheets, no external books and all five parts present, vbaProject gets rId8 and the
			// theme gets rId4.
			int relationshipId = this.book.Sheets.Count + this.book.ExternalBooks.Count + length - ((!hasCalcChain) ? 1 : 0) - ((!hasSharedStrings) ? 1 : 0);
			for (int k = 0; k < length; k++)
			{
				string text = parts[k, 0];
				// The styles and theme parts are always listed. calcChain and sharedStrings depend
				// on the flags, and vbaProject needs the macro format with a non-empty DocumentId.
				if ((!(text == "calcChain.xml") || hasCalcChain) && (!(text == "vbaProject.bin") || (this.book.SaveFormat == FileFormat.OpenXmlMacro && !(this.book.DocumentId == Guid.Empty))) && (!(text == "sharedStrings.xml") || hasSharedStrings))
				{
					writer.WriteStartElement("Relationship");
					writer.WriteAttributeString("Id", string.Format("rId{0}", relationshipId));
					writer.WriteAttributeString("Type", parts[k, 1]);
					writer.WriteAttributeString("Target", EscapeSpaces(text));
					writer.WriteEndElement();
					relationshipId--;
				}
			}
			writer.WriteEndElement();
			writer.WriteEndDocument();
		}
	}
