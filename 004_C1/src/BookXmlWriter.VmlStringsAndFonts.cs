/*
 * Serializes parts of a spreadsheet package as XML: the VML drawing that holds a sheet's
 * header/footer pictures or its cell notes, an external workbook link, the shared string table,
 * rich-text runs, colors, fonts and single cell values with their formulas. Every method writes
 * into an XmlWriter supplied by the caller. WriteVmlDrawing and WriteExternalLink also return a
 * RelationshipList whose entries line up with the rId numbers written into the XML, so the caller
 * can emit the matching relationship part. Plain text goes through WriteTextElement, which escapes
 * or blanks control characters and adds xml:space where needed. Rich text and cell values reuse
 * WriteFontBody, WriteColorElementCore and the shared string table and font table held in
 * this.book.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Globalization;
using System.IO;
using System.Linq;
using C1.Excel;
using C1.Zip;

#region ** OPCFileWriter

internal partial class BookXmlWriter : IDisposable
{
	// ** methods

	#region VML

	internal BookXmlWriter.RelationshipList WriteVmlDrawing(XmlWriter writer, XLSheet sheet, bool forComments)
	{
		// The root is a bare "xml" element that only declares the v, o and x prefixes. Every later
		// element in this part is qualified with one of those three namespaces.
		writer.WriteStartElement("xml");
		writer.WriteAttributeString("xmlns", "v", null, VmlNamespace);
		writer.WriteAttributeString("xmlns", "o", null, OfficeNamespace);
		writer.WriteAttributeString("xmlns", "x", null, ExcelNamespace);
		writer.WriteRaw(Environment.NewLine);
		// The two lists are filled in turn, depending on forComments. A picture drawing gets only
		// header/footer pictures. A comment drawing gets only notes.
		List<object> pictures = new List<object>();
		List<XLComment> comments = new List<XLComment>();
		RelationshipList relationships = new RelationshipList();
		// The shape type decides the shapetype id written below. For comments it is also the spt
		// value.
		ShapeType shapeType = !forComments ? ShapeType.PictureFrame : ShapeType.TextBox;
		// shapeId is the first spid number free for pictures. The loop below pushes it past every
		// comment's Options value.
		int shapeId = 1;
		XLPrintSettings printSettings = sheet.PrintSettings;
		// Each of the six header/footer slots counts only when it holds an XLPictureShape with a
		// non-null Image. Other shapes and empty slots are skipped, so the list can hold zero to
		// six entries.
		if (!forComments && printSettings != null)
		{
			if (printSettings.HeaderPictureLeft is XLPictureShape && ((XLPictureShape)printSettings.HeaderPictureLeft).Image != null)
			{
				pictures.Add(printSettings.HeaderPictureLeft);
			}
			if (printSettings.HeaderPictureCenter is XLPictureShape && ((XLPictureShape)printSettings.HeaderPictureCenter).Image != null)
			{
				pictures.Add(printSettings.HeaderPictureCenter);
			}
			if (printSettings.HeaderPictureRight is XLPictureShape && ((XLPictureShape)printSettings.HeaderPictureRight).Image != null)
			{
				pictures.Add(printSettings.HeaderPictureRight);
			}
			if (printSettings.FooterPictureLeft is XLPictureShape && ((XLPictureShape)printSettings.FooterPictureLeft).Image != null)
			{
				pictures.Add(printSettings.FooterPictureLeft);
			}
			if (printSettings.FooterPictureCenter is XLPictureShape && ((XLPictureShape)printSettings.FooterPictureCenter).Image != null)
			{
				pictures.Add(printSettings.FooterPictureCenter);
			}
			if (printSettings.FooterPictureRight is XLPictureShape && ((XLPictureShape)printSettings.FooterPictureRight).Image != null)
			{
				pictures.Add(printSettings.FooterPictureRight);
			}
		}
		// The loop runs for both kinds of drawing, so picture spids never collide with comment ids
		// (1024 + Options). Example: comments with Options 2 and 5 move shapeId from 1 to 3, then
		// to 6. The pictures then get _x0000_s1030 and _x0000_s1031, while the comments use 1026
		// and 1029.
		foreach (XLComment comment in sheet.Comments)
		{
			if (forComments)
			{
				comments.Add(comment);
			}
			shapeId = Math.Max(shapeId, comment.Options);
			shapeId++;
		}
		// The shapelayout/idmap block is written the same way for both kinds of drawing.
		writer.WriteStartElement("shapelayout", OfficeNamespace);
		writer.WriteAttributeString("v", "ext", VmlNamespace, "edit");
		writer.WriteRaw(Environment.NewLine + " ");
		writer.WriteStartElement("idmap", OfficeNamespace);
		writer.WriteAttributeString("v", "ext", VmlNamespace, "edit");
		writer.WriteAttributeString("data", "1");
		writer.WriteEndElement();
		writer.WriteRaw(Environment.NewLine);
		writer.WriteEndElement();
		// 21600 is the shape coordinate space. The same value feeds coordsize, the comment path
		// and the picture formulas, so all three must change together.
		int coordWidth = 21600;
		int coordHeight = 21600;
		writer.WriteStartElement("shapetype", VmlNamespace);
		writer.WriteAttributeString("id", "_x0000_t" + (ushort)shapeType);
		writer.WriteAttributeString("coordsize", string.Format("{0},{1}", coordWidth, coordHeight));
		// If there are neither pictures nor comments, only id and coordsize are written. The
		// shapetype then has no spt or path.
		if (pictures.Count > 0)
		{
			writer.WriteAttributeString("o", "spt", OfficeNamespace, 75.ToString());
			writer.WriteAttributeString("o", "preferrelative", OfficeNamespace, "t");
			// The @n tokens in this path point to the nth f element in the formulas block below,
			// counting from @0. The formulas must keep their order and count (twelve) for the path
			// to stay valid.
			writer.WriteAttributeString("path", "m@4@5l@4@11@9@11@9@5xe");
			writer.WriteAttributeString("filled", "f");
			writer.WriteAttributeString("stroked", "f");
		}
		else if (comments.Count > 0)
		{
			writer.WriteAttributeString("o", "spt", OfficeNamespace, ((ushort)shapeType).ToString());
			// Draws a rectangle across the whole coordinate space, for example
			// "m,l,21600r21600,l21600,xe".
			writer.WriteAttributeString("path", string.Format("m,l,{0}r{1},l{0},xe", coordWidth, coordHeight));
		}
		writer.WriteRaw(Environment.NewLine + " ");
		writer.WriteStartElement("stroke", VmlNamespace);
		writer.WriteAttributeString("joinstyle", "miter");
		writer.WriteEndElement();
		writer.WriteRaw(Environment.NewLine + " ");
		// The formulas feed one another: @1 uses @0, @2 uses @1, and so on. Reordering, inserting
		// or removing an entry shifts every later index.
		if (pictures.Count > 0)
		{
			writer.WriteStartElement("formulas", VmlNamespace);
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "if lineDrawn pixelLineWidth 0");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "sum @0 1 0");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "sum 0 0 @1");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "prod @2 1 2");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelWidth", coordWidth));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelHeight", coordHeight));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "sum @0 0 1");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", "prod @6 1 2");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelWidth", coordWidth));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("sum @8 {0} 0", coordWidth));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelHeight", coordHeight));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteStartElement("f", VmlNamespace);
			writer.WriteAttributeString("eqn", string.Format("sum @10 {0} 0", coordHeight));
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + "  ");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine + " ");
		}
		// extrusionok="f" is only added for pictures. gradientshapeok and connecttype are written
		// for both kinds.
		writer.WriteStartElement("path", VmlNamespace);
		if (pictures.Count > 0)
		{
			writer.WriteAttributeString("o", "extrusionok", OfficeNamespace, "f");
		}
		writer.WriteAttributeString("gradientshapeok", "t");
		writer.WriteAttributeString("o", "connecttype", OfficeNamespace, "rect");
		writer.WriteEndElement();
		writer.WriteRaw(Environment.NewLine + " ");
		// Pictures lock their aspect ratio at the shapetype level. Comments get no lock element
		// here.
		if (pictures.Count > 0)
		{
			writer.WriteStartElement("lock", OfficeNamespace);
			writer.WriteAttributeString("v", "ext", VmlNamespace, "edit");
			writer.WriteAttributeString("aspectratio", "t");
			writer.WriteEndElement();
			writer.WriteRaw(Environment.NewLine);
		}
		// Closes the shapetype. The shape elements that refer to it by "#_x0000_t" + type follow
		// as its siblings.
		writer.WriteEndElement();
		if (pictures.Count > 0)
		{
			int pictureIndex = 0;
			foreach (XLPictureShape picture in pictures)
			{
				// Rectangle sizes are in twentieths of a point, because dividing by 20 gives the
				// "pt" values in the style. Example: a width of 2880 is written as 144pt.
				System.Drawing.RectangleF rectangle = picture.Rectangle;
				string width = (rectangle.Width / 20f).ToString(CultureInfo.InvariantCulture);
				string height = (rectangle.Height / 20f).ToString(CultureInfo.InvariantCulture);
				writer.WriteStartElement("shape", VmlNamespace);
				writer.WriteAttributeString("id", picture.ShapeName);
				// spids are numbered from 1024 + shapeId in list order. They are only distinct
				// from comment ids because of the shapeId loop above.
				writer.WriteAttributeString("o", "spid", OfficeNamespace, "_x0000_s" + (1024 + shapeId + pictureIndex));
				writer.WriteAttributeString("type", "#_x0000_t" + (ushort)picture.ShapeKind);
				writer.WriteStartAttribute("style");
				writer.WriteRaw(string.Format("position:absolute;margin-left:0;margin-top:0;width:{0}pt;height:{1}pt;", width, height));
				writer.WriteRaw(Environment.NewLine + " ");
				// z-index starts at 1 and follows the order in which the pictures were collected.
				writer.WriteRaw(string.Format("z-index:{0}", pictureIndex + 1));
				writer.WriteEndAttribute();
				// The stroke attributes are only written for a positive LineWidth. The width uses
				// the same twentieths-of-a-point scale as the rectangle.
				if (picture.LineWidth > 0)
				{
					string lineWidth = (picture.LineWidth / 20f).ToString(CultureInfo.InvariantCulture);
					writer.WriteAttributeString("stroked", "t");
					writer.WriteAttributeString("strokecolor", XLStyle.ToColorName(picture.LineColor));
					writer.WriteAttributeString("strokeweight", string.Format("{0}pt", lineWidth));
				}
				writer.WriteRaw(Environment.NewLine + " ");
				// The image is saved into the package first, and the stored path becomes a
				// relationship target.
				ImageFormat format = GetImageFormat(picture.Image);
				string imagePath = SaveImage(picture.Image, format);
				// The id is computed before Add, so the nth image added is rId n. This matches the
				// position of its entry in the returned list.
				int relationshipId = 1 + relationships.Count;
				relationships.Add(new Relationship(imagePath, 0, 0));
				writer.WriteStartElement("imagedata", VmlNamespace);
				writer.WriteAttributeString("o", "relid", OfficeNamespace, string.Format("rId{0}", relationshipId));
				writer.WriteAttributeString("o", "title", OfficeNamespace, picture.FileName);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("lock", OfficeNamespace);
				writer.WriteAttributeString("v", "ext", VmlNamespace, "edit");
				writer.WriteAttributeString("rotation", "t");
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteEndElement();
				pictureIndex++;
			}
		}
		// Comment shapes take their size from the anchored cell's column width and row height, not
		// from the text box rectangle.
		if (comments.Count > 0)
		{
			foreach (XLComment comment in comments)
			{
				string width = (sheet.GetColumnWidth(comment.ColumnIndex) / 20f).ToString(CultureInfo.InvariantCulture);
				string height = (sheet.GetRowHeight(comment.RowIndex) / 20f).ToString(CultureInfo.InvariantCulture);
				writer.WriteStartElement("shape", VmlNamespace);
				// The shape id comes straight from comment.Options. Comments that share an Options
				// value would therefore share an id.
				writer.WriteAttributeString("id", "_x0000_s" + (1024 + comment.Options));
				writer.WriteAttributeString("type", "#_x0000_t" + (ushort)comment.TextBox.ShapeKind);
				writer.WriteStartAttribute("style");
				writer.WriteRaw(string.Format("position:absolute;margin-left:0;margin-top:0;width:{0}pt;height:{1}pt;z-index:1;", width, height));
				writer.WriteRaw(string.Format("visibility:{0}", comment.IsShow ? "visible" : "hidden"));
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteEndAttribute();
				// The text box's ForeColor is used as the shape fillcolor and again as the fill's
				// color2.
				writer.WriteAttributeString("fillcolor", XLStyle.ToColorName(comment.TextBox.ForeColor));
				writer.WriteAttributeString("o", "insetmode", OfficeNamespace, "auto");
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("fill", VmlNamespace);
				writer.WriteAttributeString("color2", XLStyle.ToColorName(comment.TextBox.ForeColor));
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("shadow", VmlNamespace);
				writer.WriteAttributeString("on", "t");
				writer.WriteAttributeString("color", "black");
				writer.WriteAttributeString("obscured", "t");
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("path", VmlNamespace);
				writer.WriteAttributeString("o", "connecttype", OfficeNamespace, "none");
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("textbox", VmlNamespace);
				writer.WriteAttributeString("style", "mso-direction-alt:auto");
				writer.WriteStartElement("div");
				writer.WriteAttributeString("style", "text-align:left");
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				// ClientData carries the note's anchor, cell and visibility. Without it the shape
				// is not tied to any cell.
				writer.WriteStartElement("ClientData", ExcelNamespace);
				writer.WriteAttributeString("ObjectType", "Note");
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("MoveWithCells", ExcelNamespace);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("SizeWithCells", ExcelNamespace);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				System.Drawing.PointF startPoint = comment.TextBox.StartPoint;
				System.Drawing.PointF endPoint = comment.TextBox.EndPoint;
				// The largest valid zero-based row and column come from the book if there is one,
				// and otherwise from the Excel 2007 limits. Anchor cells are clamped to these
				// values.
				int maxRow = ((sheet.Book != null) ? sheet.Book.MaxRowCount : C1XLBook.GetMaxRows(CompatibilityMode.Excel2007)) - 1;
				int maxColumn = ((sheet.Book != null) ? sheet.Book.MaxColumnCount : C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007)) - 1;
				// The text box points are measured from the text box's own cell, so that cell's
				// width and height are added first to shift the points.
				int columnOffset = sheet.GetColumnWidth(comment.TextBox.Column);
				int rowOffset = sheet.GetRowHeight(comment.TextBox.Row);
				// The end coordinates must be computed here. The FindColumnAt/FindRowAt calls
				// below reuse columnOffset and rowOffset as out parameters and overwrite the
				// values added to the points.
				int endX = (int)endPoint.X + columnOffset;
				int endY = (int)endPoint.Y + rowOffset;
				// FindColumnAt and FindRowAt search from index 0 and return the cell that holds
				// the coordinate. Through the out parameter they also return the remaining offset
				// inside that cell, which becomes the start offsets on the next lines.
				ushort startColumn = (ushort)Math.Min(sheet.FindColumnAt(0, (int)startPoint.X + columnOffset, out columnOffset), maxColumn);
				int startRow = Math.Min(sheet.FindRowAt(0, (int)startPoint.Y + rowOffset, out rowOffset), maxRow);
				ushort startColumnOffset = (ushort)columnOffset;
				ushort startRowOffset = (ushort)rowOffset;
				ushort endColumn = (ushort)Math.Min(sheet.FindColumnAt(0, endX, out columnOffset), maxColumn);
				int endRow = Math.Min(sheet.FindRowAt(0, endY, out rowOffset), maxRow);
				ushort endColumnOffset = (ushort)columnOffset;
				ushort endRowOffset = (ushort)rowOffset;
				writer.WriteStartElement("Anchor", ExcelNamespace);
				writer.WriteRaw(Environment.NewLine + "  ");
				// Writes the Anchor as eight comma-separated values: start column, start column
				// offset, start row, start row offset, then the same four for the end. Each offset
				// is divided by 15 and rounded.
				writer.WriteValue(string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}", startColumn, (int)Math.Round(startColumnOffset / 15f), startRow, (int)Math.Round(startRowOffset / 15f), endColumn, (int)Math.Round(endColumnOffset / 15f), endRow, (int)Math.Round(endRowOffset / 15f)));
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("AutoFill", ExcelNamespace);
				writer.WriteValue(false);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("Row", ExcelNamespace);
				writer.WriteValue(comment.RowIndex);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				writer.WriteStartElement("Column", ExcelNamespace);
				writer.WriteValue(comment.ColumnIndex);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine + " ");
				// Visible is an empty marker element, written only for shown notes. It matches the
				// visibility style set above.
				if (comment.IsShow)
				{
					writer.WriteStartElement("Visible", ExcelNamespace);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine);
				writer.WriteEndElement();
				writer.WriteRaw(Environment.NewLine);
			}
		}
		// Closes the root "xml" element. The returned list is empty when only comments were
		// written, because comments add no relationships.
		writer.WriteEndElement();
		return relationships;
	}

	#endregion

	#region External File

	internal BookXmlWriter.RelationshipList WriteExternalLink(XmlWriter writer, XLExternalBook externalBook)
	{
		// Writes a standalone externalLink part. The default namespace is declared explicitly, and
		// x14 and xxl21 are listed under mc:Ignorable.
		writer.WriteStartDocument(true);
		writer.WriteRaw(Environment.NewLine);
		writer.WriteStartElement(string.Empty, "externalLink", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		writer.WriteAttributeString("xmlns", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		writer.WriteAttributeString("xmlns", "mc", null, MarkupCompatibilityNamespace);
		writer.WriteAttributeString("mc", "Ignorable", MarkupCompatibilityNamespace, "x14 xxl21");
		writer.WriteAttributeString("xmlns", "x14", null, "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main");
		writer.WriteAttributeString("xmlns", "xxl21", null, ExtLinks2021Namespace);
		// The external book always uses rId1, and the returned list holds exactly one entry that
		// points to the book's file name.
		int relationshipId = 1;
		RelationshipList relationships = new RelationshipList();
		writer.WriteStartElement("externalBook");
		writer.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", relationshipId));
		relationships.Add(new Relationship(externalBook.FileName, 0, 0) { Text = "externalLinkPath" });
		writer.WriteRaw(Environment.NewLine);
		writer.WriteStartElement("sheetNames");
		// The sheetNames list and the sheetDataSet below walk the same Sheets collection in the
		// same order. Each sheetId is therefore the zero-based position of its name.
		foreach (XLExternalSheet sheet in externalBook.Sheets)
		{
			writer.WriteStartElement("sheetName");
			writer.WriteAttributeString("val", sheet.SheetName);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		int sheetId = 0;
		writer.WriteStartElement("sheetDataSet");
		foreach (XLExternalSheet sheet in externalBook.Sheets)
		{
			writer.WriteStartElement("sheetData");
			writer.WriteAttributeString("sheetId", sheetId.ToString());
			// Each cached data item gets its own row element with a one-based r attribute, even
			// when several items share a row.
			foreach (XLExternalData data in sheet.Items)
			{
				writer.WriteStartElement("row");
				writer.WriteAttributeString("r", (data.Row + 1).ToString());
				// A single reference is used when ColumnFirst equals ColumnLast; otherwise a
				// range. Example: Row 0 with columns 1 to 3 gives "B1:D1", assuming
				// GetCellReference produces A1-style text.
				string reference = ((data.ColumnFirst != data.ColumnLast) ? (GetCellReference(data.Row, data.ColumnFirst) + ":" + GetCellReference(data.Row, data.ColumnLast)) : GetCellReference(data.Row, data.ColumnLast));
				writer.WriteStartElement("cell");
				writer.WriteAttributeString("r", reference);
				if (data.Value != null)
				{
					// inlineStrings is true, so string values are written as str text and never go
					// into the shared string table.
					WriteCellValue(writer, data.Value, null, true);
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
			sheetId++;
		}
		writer.WriteEndElement();
		// The three end calls close sheetDataSet, externalBook and externalLink, in that order.
		writer.WriteEndElement();
		writer.WriteEndElement();
		return relationships;
	}

	#endregion

	#region build StringTable

	private void WriteSharedStrings(XmlWriter writer)
	{
		// The part is built from the book's shared string table. Entry i is written as the ith si
		// element, so the indexes handed out by WriteCellValue's IndexOf line up with the
		// positions in this file.
		NameTable strings = this.book.sharedStrings;
		writer.WriteStartDocument(true);
		writer.WriteRaw(Environment.NewLine);
		writer.WriteStartElement("sst", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		// count comes from ChangeCount and uniqueCount from ItemCount. The loop writes ItemCount
		// entries.
		writer.WriteAttributeString("count", strings.ChangeCount.ToString());
		writer.WriteAttributeString("uniqueCount", strings.ItemCount.ToString());
		for (int i = 0; i < strings.ItemCount; i++)
		{
			object item = strings[i];
			writer.WriteStartElement("si");
			// Rich strings are stored as RtfConverter objects and become r runs. All other entries
			// are written through ToString as a single t element.
			if (item is RtfConverter)
			{
				WriteRichText(writer, (RtfConverter)item, true);
			}
			else
			{
				string text = item.ToString();
				// Plain strings longer than 32767 characters are cut to their first 32767
				// characters. Rich text is not truncated here.
				if (text.Length > 32767)
				{
					text = text.Substring(0, 32767);
				}
				WriteTextElement(writer, text, "t", true);
			}
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndDocument();
	}

	/// <summary>
	/// Rich-text runs call this form, which turns control characters into spaces instead of
	/// escaping them.
	/// </summary>
	private void WriteText(XmlWriter writer, string text, string elementName)
	{
		WriteTextElement(writer, text, elementName, false);
	}

	/// <summary>
	/// Builds the output text in three steps: it handles control characters, then rewrites one
	/// special '?' pattern, then writes the element with xml:space when the edges are whitespace.
	/// </summary>
	private void WriteTextElement(XmlWriter writer, string text, string elementName, bool escapeControlChars)
	{
		bool changed = false;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			// Characters below U+0020 other than tab, CR and LF are replaced. With escaping on,
			// U+0001 becomes "_x0001_" (four upper-case hex digits). With escaping off it becomes
			// a single space.
			if (ch < ' ' && ch != '\t' && ch != '\r' && ch != '\n')
			{
				if (escapeControlChars)
				{
					StringBuilder escaped = sb.Append("_x");
					int code = ch;
					escaped.Append(code.ToString("X4")).Append('_');
				}
				else
				{
					sb.Append(' ');
				}
				changed = true;
			}
			else
			{
				sb.Append(ch);
			}
		}
		// The copy is used only if something was replaced. Otherwise the original string object is
		// kept.
		if (changed)
		{
			text = sb.ToString();
		}
		if (text.Length > 0)
		{
			// The rewrite is only tried when exactly half the characters are '?'.
			string stripped = text.Replace("?", string.Empty);
			if (text.Length == 2 * stripped.Length)
			{
				sb = new StringBuilder();
				for (int i = 0; i < text.Length; i++)
				{
					if (i + 1 < text.Length && text[i] >= '\ua000' && text[i + 1] == '?')
					{
						sb.Append('\ue000').Append('?');
					}
				}
				if (text.Length == sb.Length)
				{
					text = sb.ToString();
				}
			}
		}
		writer.WriteStartElement(elementName);
		// xml:space="preserve" is added only when the first or last character is whitespace, so
		// XML readers keep the leading or trailing spaces. Empty text gets no attribute.
		if (text.Length > 0 && (char.IsWhiteSpace(text, 0) || char.IsWhiteSpace(text, text.Length - 1)))
		{
			writer.WriteAttributeString("xml", "space", null, "preserve");
		}
		writer.WriteString(text);
		writer.WriteEndElement();
	}

	/// <summary>
	/// Splits PlainText into r runs at the offsets in FontIndexByOffset. Each run's rPr is written
	/// right after its r opens, so the properties come before its t element.
	/// </summary>
	private void WriteRichText(XmlWriter writer, RtfConverter rtf, bool keepWhiteSpace)
	{
		int position = 0;
		string text = rtf.PlainText;
		int lastFont = 0;
		if (rtf.FontIndexByOffset.Count > 0)
		{
			// lastFont is the font index of the last map entry. It is used below to skip the
			// properties when that index is zero or negative.
			lastFont = rtf.FontIndexByOffset.Values.Last();
		}
		writer.WriteStartElement("r");
		foreach (KeyValuePair<int, int> run in rtf.FontIndexByOffset)
		{
			// Example: "Hello World" with offsets {0:2, 6:3}. Offset 0 writes no text and only the
			// rPr for font 2. Offset 6 writes "Hello ", closes that run, opens a new one with font
			// 3, and the final write adds "World".
			if (run.Key > position)
			{
				// The length is capped at the end of the text, so an offset past the end cannot
				// read beyond it here.
				int length = Math.Min(run.Key, text.Length) - position;
				WriteText(writer, text.Substring(position, length), "t");
				position = run.Key;
				writer.WriteEndElement();
				// After a run is closed, the method stops if nothing is left. With keepWhiteSpace
				// a remaining all-space tail still gets its own run; without it such a tail is
				// dropped.
				if (keepWhiteSpace)
				{
					if (string.IsNullOrEmpty(text.Substring(position)))
					{
						return;
					}
				}
				else if (string.IsNullOrWhiteSpace(text.Substring(position)))
				{
					return;
				}
				writer.WriteStartElement("r");
			}
			// A non-positive font index that equals the last entry's index gets no rPr, so the run
			// uses the default font.
			if (run.Value <= 0 && run.Value == lastFont)
			{
				continue;
			}
			WriteFontBody(writer, this.book.fontTable[run.Value], true);
		}
		// Writes the text from the last offset to the end and closes the open run. When the map is
		// empty, this is the whole text in one run with no rPr.
		WriteText(writer, rtf.PlainText.Substring(position), "t");
		writer.WriteEndElement();
	}

	#endregion

	#region build colors, fonts, styles

	/// <summary>
	/// Only the R, G and B channels are compared, so colors that differ only in alpha count as
	/// equal.
	/// </summary>
	internal static bool ColorsEqual(System.Drawing.Color first, System.Drawing.Color second)
	{
		return first.R == second.R && first.G == second.G && first.B == second.B;
	}

	internal static bool ColorMatchesRgb(System.Drawing.Color color, byte red, byte green, byte blue)
	{
		return color.R == red && color.G == green && color.B == blue;
	}

	/// <summary>
	/// Both public overloads pass allowTheme as true. Only WriteColorElementCore can be asked to
	/// skip theme lookup.
	/// </summary>
	internal void WriteColorElement(XmlWriter writer, string elementName, System.Drawing.Color color)
	{
		WriteColorElementCore(writer, elementName, color, false, true);
	}

	internal void WriteColorElement(XmlWriter writer, string elementName, System.Drawing.Color color, bool rgbOnly)
	{
		WriteColorElementCore(writer, elementName, color, rgbOnly, true);
	}

	/// <summary>
	/// Chooses one way to write the color, checked in this order: auto, rgb, theme with optional
	/// tint, auto for index 32767, indexed, and finally rgb as the fallback.
	/// </summary>
	internal void WriteColorElementCore(XmlWriter writer, string elementName, System.Drawing.Color color, bool rgbOnly, bool allowTheme)
	{
		writer.WriteStartElement(elementName);
		int index = this.book.PaletteIndexFromColor(color);
		// In rgbOnly mode themes and indexed colors are never written. Only index 64 with a
		// matching palette color becomes auto; everything else becomes an ARGB hex value.
		if (rgbOnly)
		{
			if (index == 64 && ColorsEqual(color, this.book.ColorFromPaletteIndex(index)))
			{
				writer.WriteAttributeString("auto", "1");
			}
			else
			{
				writer.WriteAttributeString("rgb", XLStyle.ToArgbHex(color));
			}
		}
		else if (index != 64 && index != 65 && index != 80 && index != 32767 && allowTheme && this.book.TryFindPaletteIndex(color, out int theme, out double tint))
		{
			writer.WriteAttributeString("theme", theme.ToString());
			// A tint of zero is left out. Other tints are written in invariant culture, so a
			// decimal point is used whatever the current culture.
			if (tint != 0.0)
			{
				writer.WriteAttributeString("tint", tint.ToString(CultureInfo.InvariantCulture));
			}
		}
		else if (index == 32767 && ColorsEqual(color, this.book.ColorFromPaletteIndex(index)))
		{
			writer.WriteAttributeString("auto", "1");
		}
		else if (ColorsEqual(color, this.book.ColorFromPaletteIndex(index)) || ColorsEqual(color, XLStyle.ColorFromIndex(index)))
		{
			writer.WriteAttributeString("indexed", index.ToString());
		}
		else
		{
			writer.WriteAttributeString("rgb", XLStyle.ToArgbHex(color));
		}
		writer.WriteEndElement();
	}

	internal void WriteFont(XmlWriter writer, XLFont font)
	{
		WriteFontBody(writer, font, false);
	}

	/// <param name="runFont">if true composes run font, if false writes font in styles.xml</param>
	private void WriteFontBody(XmlWriter writer, XLFont font, bool runFont)
	{
		writer.WriteStartElement(runFont ? "rPr" : "font");
		// vertAlign is written for any non-zero Script. Superscript maps to "superscript" and
		// every other non-zero value to "subscript".
		if (font.Script != 0)
		{
			writer.WriteStartElement("vertAlign");
			writer.WriteAttributeString("val", (font.Script == XLFontScript.Superscript) ? "superscript" : "subscript");
			writer.WriteEndElement();
		}
		if (font.Bold)
		{
			writer.WriteElementString("b", "");
		}
		if (font.Italic)
		{
			writer.WriteElementString("i", "");
		}
		// null means no u element at all. An empty string means a bare u element with no val,
		// which is used for single underline.
		string underline = null;
		switch (font.Underline)
		{
		case XLUnderlineStyle.Double:
			underline = "double";
			break;
		case XLUnderlineStyle.DoubleAccounting:
			underline = "doubleAccounting";
			break;
		case XLUnderlineStyle.SingleAccounting:
			underline = "singleAccounting";
			break;
		case XLUnderlineStyle.Single:
			underline = string.Empty;
			break;
		}
		if (underline != null)
		{
			writer.WriteStartElement("u");
			if (underline.Length > 0)
			{
				writer.WriteAttributeString("val", underline);
			}
			writer.WriteEndElement();
		}
		if (font.Strikeout)
		{
			writer.WriteElementString("strike", "");
		}
		writer.WriteStartElement("sz");
		// The size is written in invariant culture, for example 10.5 as "10.5".
		writer.WriteAttributeString("val", font.FontSize.ToString(CultureInfo.InvariantCulture));
		writer.WriteEndElement();
		System.Drawing.Color color = font.Color;
		// The color is left out when it is fully transparent (A = 0) or opaque black (A = 255, RGB
		// 0,0,0). Every other color is written through WriteColorElement.
		if (color.A != 0 && (color.A != byte.MaxValue || color.R != 0 || color.G != 0 || color.B != 0))
		{
			WriteColorElement(writer, "color", font.Color);
		}
		writer.WriteStartElement(runFont ? "rFont" : "name");
		writer.WriteAttributeString("val", font.FontName);
		writer.WriteEndElement();
		// family is only written when positive, and charset only when above 1. A default family or
		// charset adds no element.
		if (font.FontFamily > 0)
		{
			writer.WriteStartElement("family");
			writer.WriteAttributeString("val", font.FontFamily.ToString());
			writer.WriteEndElement();
		}
		if (font.CharSet > 1)
		{
			writer.WriteStartElement("charset");
			writer.WriteAttributeString("val", font.CharSet.ToString());
			writer.WriteEndElement();
		}
		if (!string.IsNullOrEmpty(font.SchemeName))
		{
			writer.WriteStartElement("scheme");
			writer.WriteAttributeString("val", font.SchemeName);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	#endregion

	/// <summary>
	/// Writes the t attribute, the optional f element and the v element into a cell element the
	/// caller has already opened. The type attribute is written first, because XmlWriter needs
	/// attributes before any child element.
	/// </summary>
	private void WriteCellValue(XmlWriter writer, object value, CellFormula formula, bool inlineStrings = false)
	{
		string text = string.Empty;
		string type = string.Empty;
		// Text-like values with formula or inlineStrings set become t="str" with the text itself.
		// Otherwise they become t="s" with the value's index in the shared string table. An empty
		// string sets neither text nor type.
		if (value is string || value is StringBuilder || value is Enum || value is char)
		{
			if (value.ToString().Length > 0)
			{
				if (formula != null | inlineStrings)
				{
					text = value.ToString();
					type = "str";
				}
				else
				{
					text = this.book.sharedStrings.IndexOf(value.ToString()).ToString();
					type = "s";
				}
			}
		}
		else if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong)
		{
			text = value.ToString();
		}
		else if (value is float || value is double || value is decimal)
		{
			// A finite float below decimal's range goes through decimal, which keeps only the
			// float's significant digits. For example 0.1f becomes 0.1 rather than
			// 0.100000001490116. Every other value is converted to double directly.
			double number = ((value is float f && !float.IsNaN(f) && !float.IsInfinity(f) && Math.Abs(f) < 7.9E+28f) ? Convert.ToDouble(Convert.ToDecimal(f)) : Convert.ToDouble(value));
			// NaN is written as the #N/A error and either infinity as #DIV/0!, both with t="e".
			if (double.IsNaN(number))
			{
				text = "#N/A";
				type = "e";
			}
			else if (double.IsInfinity(number))
			{
				text = "#DIV/0!";
				type = "e";
			}
			else
			{
				text = number.ToString(CultureInfo.InvariantCulture);
			}
		}
		else if (value is bool)
		{
			bool flag = (bool)value;
			text = (flag ? "1" : "0");
			type = "b";
		}
		else if (value is DateTime)
		{
			DateTime date = (DateTime)value;
			// Dates are written as OLE automation serial numbers from XLCell.ToOADateValue, with
			// no type attribute.
			text = XLCell.ToOADateValue(date).ToString(CultureInfo.InvariantCulture);
		}
		else if (value is Exception)
		{
			text = "#N/A";
			type = "e";
		}
		// Null and other unhandled types leave text and type empty. Such a cell writes nothing
		// unless it has a formula.
		if (formula != null || text != string.Empty || type != string.Empty)
		{
			if (type != string.Empty)
			{
				writer.WriteAttributeString("t", type);
			}
			// An f element is skipped for a suppressed formula and for a member of a shared group
			// that is not a data table. The v element below is still written.
			if (formula != null && (!formula.IsSharedMember || formula.IsDataTable) && !formula.IsSuppressed)
			{
				writer.WriteStartElement("f");
				// Shared and array formulas put ref and the formula text only on the master cell.
				// Non-array shared formulas also carry si when SharedIndex is zero or more.
				if (formula.IsSharedOrArray)
				{
					writer.WriteAttributeString("t", formula.IsArray ? "array" : "shared");
					if (formula.IsMaster)
					{
						writer.WriteAttributeString("ref", formula.Range.ToString());
					}
					// The CellStyleFlags.Bold bit is what turns on ca="1" in all three formula
					// branches.
					if ((formula.Flags & CellStyleFlags.Bold) != 0)
					{
						writer.WriteAttributeString("ca", "1");
					}
					if (!formula.IsArray)
					{
						int sharedIndex = formula.SharedIndex;
						if (sharedIndex >= 0)
						{
							writer.WriteAttributeString("si", sharedIndex.ToString());
						}
					}
					if (formula.IsMaster)
					{
						writer.WriteValue(formula.MasterText);
					}
				}
				else if (formula.IsDataTable)
				{
					writer.WriteAttributeString("t", "dataTable");
					writer.WriteAttributeString("ref", formula.Range.ToString());
					if ((formula.Flags & CellStyleFlags.Bold) != 0)
					{
						writer.WriteAttributeString("ca", "1");
					}
					// dt2D comes from the Shrink flag bit and dtr from the Wrapped bit. r1 and r2
					// turn zero-based rows into one-based A1 references.
					writer.WriteAttributeString("dt2D", ((formula.Flags & CellStyleFlags.Shrink) != 0) ? "1" : "0");
					writer.WriteAttributeString("dtr", ((formula.Flags & CellStyleFlags.Wrapped) != 0) ? "1" : "0");
					writer.WriteAttributeString("r1", string.Format("{0}{1}", CellReference.ToColumnLetters(formula.Column1), formula.Row1 + 1));
					// r2 is left out when both Row2 and Column2 are zero.
					if (formula.Row2 > 0 || formula.Column2 > 0)
					{
						writer.WriteAttributeString("r2", string.Format("{0}{1}", CellReference.ToColumnLetters(formula.Column2), formula.Row2 + 1));
					}
				}
				else
				{
					// A normal formula gets ca="1" whenever the book's calculation mode is not
					// Auto, as well as when the Bold flag bit is set.
					if (this.book.CalculationMode != CalculationMode.Auto || (formula.Flags & CellStyleFlags.Bold) != 0)
					{
						writer.WriteAttributeString("ca", "1");
					}
					string formulaText = formula.ToFormulaString();
					// Raw text, when present, replaces the text produced by ToFormulaString.
					if (formula.HasRawText)
					{
						formulaText = formula.RawText;
					}
					// Bracketed workbook names are replaced by the one-based position of that book
					// in ExternalBooks. Example: "[Book1.xlsx]Sheet1!A1" becomes "[1]Sheet1!A1"
					// when Book1.xlsx is the first external book.
					if (formulaText.Contains('[') && formulaText.Contains(']') && this.book.ExternalBooks.Count > 0)
					{
						for (int i = 0; i < this.book.ExternalBooks.Count; i++)
						{
							XLExternalBook externalBook = this.book.ExternalBooks[i];
							formulaText = formulaText.Replace("[" + externalBook.FileName + "]", $"[{i + 1}]");
						}
					}
					writer.WriteValue(formulaText);
				}
				writer.WriteEndElement();
			}
			// The v element is written whenever this block runs, even with empty text, and control
			// characters are escaped.
			WriteTextElement(writer, text, "v", true);
		}
	}
}

#endregion
