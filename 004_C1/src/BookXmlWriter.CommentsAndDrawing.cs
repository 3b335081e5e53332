/*
 * Writes the XML parts of a spreadsheet package that hold a sheet's comments and pictures, plus
 * the relationship parts that link those parts to their targets. Each method writes a complete
 * standalone XML document to the writer it is given. WriteDrawing writes one anchor per picture
 * shape, saves each image and collects hyperlink and image targets in a RelationshipList; an
 * entry's 1-based position becomes the rId that the drawing XML refers to. That list is returned,
 * and WriteSimpleRelationships numbers entries the same way (index + 1), so passing it there keeps
 * the ids consistent. WriteRelationships instead takes each id from a Relationship's Level.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using C1.Zip;
using System.Xml;
using C1.Excel;

internal partial class BookXmlWriter : IDisposable
{
	/// <summary>
	/// Builds each Id from the relationship's Level rather than its position in the list, so
	/// entries may be numbered out of order; for example, Level 3 gives "rId3".
	/// </summary>
	internal void WriteRelationships(XmlWriter xmlWriter, RelationshipList writeInfo)
	{
		// Passing true writes a standalone="yes" declaration; the raw newline then puts the root
		// element on its own line.
		xmlWriter.WriteStartDocument(true);
		xmlWriter.WriteRaw(Environment.NewLine);
		xmlWriter.WriteStartElement("Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
		for (int i = 0; i < writeInfo.Count; i++)
		{
			Relationship rel = writeInfo[i];
			// A negative Level is treated as not yet numbered, and AssignLevel is given the whole
			// list before the level is read for the Id below.
			if (rel.Level < 0)
			{
				rel.AssignLevel(writeInfo, -1, false);
			}
			// The type name is derived from the target key and appended to the officeDocument
			// relationships base URI to form the Type attribute.
			string relationshipType = GetRelationshipPrefix(rel.Key);
			xmlWriter.WriteStartElement("Relationship");
			xmlWriter.WriteAttributeString("Id", "rId" + rel.Level.ToString());
			xmlWriter.WriteAttributeString("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + relationshipType);
			xmlWriter.WriteAttributeString("Target", EscapeSpaces(rel.Key));
			// Only the "hyperlink" type is marked External here, whereas WriteSimpleRelationships
			// also marks types that start with "external".
			if (relationshipType.Equals("hyperlink"))
			{
				xmlWriter.WriteAttributeString("TargetMode", "External");
			}
			xmlWriter.WriteEndElement();
		}
		xmlWriter.WriteEndElement();
		xmlWriter.WriteEndDocument();
	}

	internal void WriteComments(XmlWriter xmlWriter, XLSheet sheet)
	{
		xmlWriter.WriteStartDocument(true);
		xmlWriter.WriteRaw(Environment.NewLine);
		xmlWriter.WriteStartElement("comments", "http://schemas.openxmlformats.org/spreadsheetml/2006/main");
		// authors keeps each distinct author once, in first-seen order, and an author's position
		// in this list is the authorId written for their comments.
		List<string> authors = new List<string>();
		List<XLComment> textBoxes = new List<XLComment>();
		for (int i = 0; i < sheet.Comments.Count; ++i)
		{
			XLComment note = sheet.Comments[i];
			// A comment with no TextBox is skipped completely, and its author is added only if
			// another comment that has a TextBox shares that author.
			if (note.TextBox != null)
			{
				if (!authors.Contains(note.Author))
				{
					authors.Add(note.Author);
				}
				textBoxes.Add(note);
			}
		}
		xmlWriter.WriteStartElement("authors");
		for (int i = 0; i < authors.Count; ++i)
		{
			xmlWriter.WriteStartElement("author");
			xmlWriter.WriteValue(authors[i]);
			xmlWriter.WriteEndElement();
		}
		xmlWriter.WriteEndElement();

		xmlWriter.WriteStartElement("commentList");
		for (int i = 0; i < textBoxes.Count; ++i)
		{
			string text = textBoxes[i].TextBox.Text;
			CellReference refa = new CellReference(textBoxes[i].RowIndex, textBoxes[i].ColumnIndex);
			xmlWriter.WriteStartElement("comment");
			xmlWriter.WriteAttributeString("ref", refa.ToString());
			// Every author in textBoxes was added to authors above, so IndexOf finds a match here;
			// for example, comments by X, Y, X give authorIds 0, 1, 0.
			xmlWriter.WriteAttributeString("authorId", authors.IndexOf(textBoxes[i].Author).ToString());
			xmlWriter.WriteStartElement("text");
			// Text that opens with an RTF header is parsed by an RtfConverter bound to the sheet's
			// book and written as rich-text runs; any other text goes out as a single "t" element.
			if (text.StartsWith(@"{\rtf1"))
			{
				RtfConverter xlString = new RtfConverter(sheet.Book)
				{
					Rtf = text
				};
				WriteRichText(xmlWriter, xlString, false);
			}
			else
			{
				WriteText(xmlWriter, text, "t");
			}
			// Closes "text" and then "comment", in the reverse order they were opened.
			xmlWriter.WriteEndElement();
			xmlWriter.WriteEndElement();
		}
		xmlWriter.WriteEndElement();
		xmlWriter.WriteEndElement();
		xmlWriter.WriteEndDocument();
	}

	internal RelationshipList WriteDrawing(XmlWriter xmlWriter, XLSheet sheet)
	{
		xmlWriter.WriteStartDocument(true);
		xmlWriter.WriteRaw(Environment.NewLine);
		// The root declares both the xdr and a prefixes, so later WriteStartElement calls that
		// pass only a namespace URI reuse these prefixes instead of redeclaring namespaces on each
		// element.
		xmlWriter.WriteStartElement("xdr", "wsDr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
		xmlWriter.WriteAttributeString("xmlns", "xdr", null, "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
		xmlWriter.WriteAttributeString("xmlns", "a", null, "http://schemas.openxmlformats.org/drawingml/2006/main");

		// Collects this drawing's targets in the order they are added, because each entry's
		// 1-based position is the rId the XML below points at.
		RelationshipList writeInfo = new RelationshipList();

		for (int i = 0; i < sheet.Shapes.Count; ++i)
		{
			XLShape shape = sheet.Shapes[i];
			#region PictureShape
			// Only picture shapes are written, so any other shape in the sheet's Shapes list
			// leaves no trace in the drawing part.
			XLPictureShape picture = shape as XLPictureShape;
			if (picture != null)
			{
				int hyperlinkRef = -1;
				// The hyperlink entry is added before the image entry, so a first picture that has
				// a link gets hyperlinkRef 1 and imgId 2, while a first picture without one gets
				// imgId 1.
				if (picture.Hyperlink != string.Empty)
				{
					hyperlinkRef = 1 + writeInfo.Count;
					writeInfo.Add(new Relationship(picture.Hyperlink, 0, 0));
				}

				ImageFormat format = GetImageFormat(picture.Image);
				// The image is saved in the format detected for it, and the returned file name
				// becomes the image relationship's target.
				string fileName = SaveImage(picture.Image, format);
				int imgId = 1 + writeInfo.Count;
				writeInfo.Add(new Relationship(fileName, 0, 0));

				// Row and column results are capped at the book's last valid index, and when the
				// sheet has no book the Excel 2007 limits are used.
				int maxRowIndex = (sheet.Book != null) ? sheet.Book.MaxRowCount - 1 : C1XLBook.GetMaxRows(CompatibilityMode.Excel2007) - 1;
				int maxColumnIndex = (sheet.Book != null) ? sheet.Book.MaxColumnCount - 1 : C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007) - 1;

				int xOff;
				int yOff;
				// The width of the shape's own column and the height of its own row are added to
				// both the start and end points before the cell lookups below.
				int colWidthOff = sheet.GetColumnWidth(shape.Column);
				int rowHeightOff = sheet.GetRowHeight(shape.Row);

				int right = (int)shape.EndPoint.X + colWidthOff;
				int bottom = (int)shape.EndPoint.Y + rowHeightOff;
				int leftColIndex = Math.Min(sheet.FindColumnAt(0, (int)shape.StartPoint.X + colWidthOff, out xOff), maxColumnIndex);
				// Math.Min clamps each lookup result so the anchor never points past the last row
				// or column allowed.
				int topRowIndex = Math.Min(sheet.FindRowAt(0, (int)shape.StartPoint.Y + rowHeightOff, out yOff), maxRowIndex);

				// The first lookup's offsets are saved here because the second lookup reuses xOff
				// and yOff as its out variables.
				int leftXOff = xOff;
				int topYOff = yOff;
				// The end point is reduced by the size of the start cell and then searched from
				// that cell. For example, if the start lookup returns a column 64 wide, an end X
				// of 264 is searched as 200 from that column.
				right -= sheet.GetColumnWidth(leftColIndex);
				bottom -= sheet.GetRowHeight(topRowIndex);
				int rightColIndex = Math.Min(sheet.FindColumnAt(leftColIndex, right, out xOff), maxColumnIndex);
				int bottomRowIndex = Math.Min(sheet.FindRowAt(topRowIndex, bottom, out yOff), maxRowIndex);

				int rightXOff = xOff;
				int bottomYOff = yOff;

				xmlWriter.WriteStartElement("twoCellAnchor", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteAttributeString("editAs", "oneCell");
				xmlWriter.WriteStartElement("from", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteStartElement("col", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue(leftColIndex.ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("colOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				// Every sheet distance in this method is multiplied by the same factor, 635, so
				// anchor offsets, position, extent and line width all share one unit; an offset of
				// 10 is written as 6350.
				xmlWriter.WriteValue((leftXOff * 635).ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("row", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue(topRowIndex.ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("rowOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue((topYOff * 635).ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("to", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteStartElement("col", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue(rightColIndex.ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("colOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue((rightXOff * 635).ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("row", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue(bottomRowIndex.ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteStartElement("rowOff", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteValue((bottomYOff * 635).ToString());
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
				if (shape is XLPictureShape)
				{
					xmlWriter.WriteStartElement("pic", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					// The macro attribute is written only when the picture has a macro and this
					// writer's book is being saved in the macro-enabled Open XML format.
					if (picture.Macro.Length > 0 && book.SaveFormat == FileFormat.OpenXmlMacro)
					{
						xmlWriter.WriteAttributeString("macro", picture.Macro);
					}
					xmlWriter.WriteStartElement("nvPicPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");

					xmlWriter.WriteStartElement("cNvPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					if (!string.IsNullOrEmpty(picture.AlternativeText))
					{
						xmlWriter.WriteAttributeString("descr", picture.AlternativeText);
					}
					// When the picture has no ShapeName, a name is made from its image rId, and
					// the id is offset by 1024; imgId 2 gives "Picture 2" and id 1026.
					if (string.IsNullOrEmpty(picture.ShapeName))
					{
						xmlWriter.WriteAttributeString("name", string.Format("Picture {0}", imgId));
					}
					else
					{
						xmlWriter.WriteAttributeString("name", picture.ShapeName);
					}
					xmlWriter.WriteAttributeString("id", (1024 + imgId).ToString());
					// hlinkClick is written only when a hyperlink relationship was added above,
					// and it points at that relationship's rId.
					if (hyperlinkRef != -1)
					{
						xmlWriter.WriteStartElement("hlinkClick", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("xmlns", "r", null, "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
						xmlWriter.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", hyperlinkRef.ToString()));
						xmlWriter.WriteEndElement();
					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("cNvPicPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					xmlWriter.WriteStartElement("picLocks", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteAttributeString("noChangeAspect", "1");
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("blipFill", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");

					xmlWriter.WriteStartElement("blip", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteAttributeString("xmlns", "r", null, "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					// The embed attribute links the blip to the saved image through the image's
					// rId from writeInfo.
					xmlWriter.WriteAttributeString("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", imgId.ToString()));
					xmlWriter.WriteAttributeString("cstate", "print");

					// A transparent colour becomes a clrChange whose from and to colours share the
					// same RGB, so only the alpha child sets the new transparency; R=255, G=0,
					// B=128 gives "FF0080".
					if (picture.Transparent != Color.Empty)
					{
						StringBuilder strbld = new StringBuilder();
						// The hex is built red, green, blue, in that order. The alpha child
						// carries the colour's A value as plain decimal.
						strbld.Append(picture.Transparent.R.ToString("X2"));
						strbld.Append(picture.Transparent.G.ToString("X2"));
						strbld.Append(picture.Transparent.B.ToString("X2"));
						xmlWriter.WriteStartElement("clrChange", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteStartElement("clrFrom", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("val", strbld.ToString());
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndElement();
						xmlWriter.WriteStartElement("clrTo", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("val", strbld.ToString());
						xmlWriter.WriteStartElement("alpha", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("val", picture.Transparent.A.ToString());
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndElement();
						xmlWriter.WriteEndElement();
					}
					// 0.5 is the neutral value for both settings, so lum and each of its
					// attributes appear only when a value differs from it; the percent value is
					// multiplied by 1000 and rounded, so 20 becomes 20000.
					if ((picture.Brightness != 0.5f) || (picture.Contrast != 0.5f))
					{
						xmlWriter.WriteStartElement("lum", "http://schemas.openxmlformats.org/drawingml/2006/main");
						if (picture.Brightness != 0.5f)
						{
							int val = (int)Math.Round((double)(picture.BrightnessInPercents * 1000));
							xmlWriter.WriteAttributeString("bright", val.ToString());
						}
						if (picture.Contrast != 0.5f)
						{
							int val = (int)Math.Round((double)(picture.ContrastInPercents * 1000));
							xmlWriter.WriteAttributeString("contrast", val.ToString());
						}
						xmlWriter.WriteEndElement();
					}

					// Grayscale writes only grayscl, while black-and-white writes grayscl followed
					// by a biLevel threshold of 50000.
					if (picture.ViewType == XLPictureViewType.GrayScale)
					{
						xmlWriter.WriteStartElement("grayscl", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteEndElement();
					}
					else if (picture.ViewType == XLPictureViewType.BlackAndWhite)
					{
						xmlWriter.WriteStartElement("grayscl", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteEndElement();
						xmlWriter.WriteStartElement("biLevel", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("thresh", "50000");
						xmlWriter.WriteEndElement();
					}
					xmlWriter.WriteEndElement();

					// srcRect is always written, but only clip values above zero add attributes;
					// each fraction is scaled by 100000, so a leftClip of 0.25 becomes l="25000".
					xmlWriter.WriteStartElement("srcRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
					if (picture.leftClip > 0) xmlWriter.WriteAttributeString("l", ((int)Math.Round(picture.leftClip * 100000)).ToString());
					if (picture.topClip > 0) xmlWriter.WriteAttributeString("t", ((int)Math.Round(picture.topClip * 100000)).ToString());
					if (picture.rightClip > 0) xmlWriter.WriteAttributeString("r", ((int)Math.Round(picture.rightClip * 100000)).ToString());
					if (picture.bottomClip > 0) xmlWriter.WriteAttributeString("b", ((int)Math.Round(picture.bottomClip * 100000)).ToString());
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("stretch", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteStartElement("fillRect", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndElement();

					// right, bottom, colWidthOff and rowHeightOff are reused here as the offset
					// and extent for xfrm. With a left column 64 wide, leftXOff 10, a right column
					// 80 wide and rightXOff 20, the offset is 74 and the extent is 100 - 74 = 26,
					// written as 46990 and 16510.
					right = sheet.GetColumnWidth(leftColIndex) + leftXOff;
					bottom = sheet.GetRowHeight(topRowIndex) + topYOff;
					colWidthOff = sheet.GetColumnWidth(rightColIndex) + rightXOff - right;
					rowHeightOff = sheet.GetRowHeight(bottomRowIndex) + bottomYOff - bottom;
					xmlWriter.WriteStartElement("spPr", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
					xmlWriter.WriteAttributeString("bwMode", "auto");
					xmlWriter.WriteStartElement("xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main");
					// Rotation is omitted when it is zero; otherwise it is multiplied by 60000 and
					// rounded, so 45 becomes 2700000.
					if (shape.Rotation != 0.0f)
					{
						xmlWriter.WriteAttributeString("rot", ((int)Math.Round((double)(shape.Rotation * 60000))).ToString());
					}
					xmlWriter.WriteStartElement("off", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteAttributeString("x", (right * 635).ToString());
					xmlWriter.WriteAttributeString("y", (bottom * 635).ToString());
					xmlWriter.WriteEndElement();
					xmlWriter.WriteStartElement("ext", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteAttributeString("cx", (colWidthOff * 635).ToString());
					xmlWriter.WriteAttributeString("cy", (rowHeightOff * 635).ToString());
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("prstGeom", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteAttributeString("prst", "rect");
					xmlWriter.WriteStartElement("avLst", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndElement();

					xmlWriter.WriteStartElement("noFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
					xmlWriter.WriteEndElement();
					// The outline is written only for a positive line width. The compound style is
					// added only when it is not Simple, and the solid fill is left out when the
					// line colour is Transparent.
					if (shape.LineWidth > 0)
					{
						xmlWriter.WriteStartElement("ln", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("w", (635 * shape.LineWidth).ToString());
						if (shape.LineStyle != XLShapeLineStyle.Simple)
						{
							xmlWriter.WriteAttributeString("cmpd", GetShapeLineStyleName(shape.LineStyle));
						}
						if (shape.LineColor != Color.Transparent)
						{
							xmlWriter.WriteStartElement("solidFill", "http://schemas.openxmlformats.org/drawingml/2006/main");
							xmlWriter.WriteStartElement("srgbClr", "http://schemas.openxmlformats.org/drawingml/2006/main");
							xmlWriter.WriteAttributeString("val", XLStyle.ToRgbHex(shape.LineColor));
							xmlWriter.WriteEndElement();
							xmlWriter.WriteEndElement();
						}
						xmlWriter.WriteStartElement("prstDash", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("val", GetDashStyleName(shape.DashedLineStyle));
						xmlWriter.WriteEndElement();
						xmlWriter.WriteStartElement("miter", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteAttributeString("lim", "800000");
						xmlWriter.WriteEndElement();

						xmlWriter.WriteStartElement("headEnd", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteEndElement();
						xmlWriter.WriteStartElement("tailEnd", "http://schemas.openxmlformats.org/drawingml/2006/main");
						xmlWriter.WriteEndElement();

						xmlWriter.WriteEndElement();

					}
					xmlWriter.WriteEndElement();

					xmlWriter.WriteEndElement();
				}
				// clientData is written for each picture and is followed by the close of that
				// picture's twoCellAnchor.
				xmlWriter.WriteStartElement("clientData", "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing");
				xmlWriter.WriteEndElement();
				xmlWriter.WriteEndElement();
			}
			#endregion
		}
		xmlWriter.WriteEndElement();
		// The returned list holds the hyperlink and image targets in rId order so that a
		// relationships part can be written for this drawing.
		return writeInfo;
	}

	/// <summary>
	/// Ids come from list position (index + 1), which matches the 1 + Count numbering that
	/// WriteDrawing uses when it adds entries.
	/// </summary>
	internal void WriteSimpleRelationships(XmlWriter xmlWriter, RelationshipList writeInfo)
	{
		xmlWriter.WriteStartDocument(true);
		xmlWriter.WriteRaw(Environment.NewLine);
		xmlWriter.WriteStartElement("Relationships", "http://schemas.openxmlformats.org/package/2006/relationships");
		for (int i = 0; i < writeInfo.Count; i++)
		{
			string target = writeInfo[i].Key;
			int rId = i + 1;
			// A non-empty Text on an entry is used directly as the relationship type; otherwise
			// the type is derived from the target, as in WriteRelationships.
			string relationshipType = string.IsNullOrEmpty(writeInfo[i].Text) ? GetRelationshipPrefix(target) : writeInfo[i].Text;

			xmlWriter.WriteStartElement("Relationship");
			xmlWriter.WriteAttributeString("Id", "rId" + rId.ToString());
			xmlWriter.WriteAttributeString("Type", "http://schemas.openxmlformats.org/officeDocument/2006/relationships/" + relationshipType);
			xmlWriter.WriteAttributeString("Target", EscapeSpaces(target));
			// Both hyperlinks and any type starting with "external" get TargetMode External.
			if (relationshipType.Equals("hyperlink") || relationshipType.StartsWith("external"))
			{
				xmlWriter.WriteAttributeString("TargetMode", "External");
			}
			xmlWriter.WriteEndElement();
		}

		xmlWriter.WriteEndElement();
		xmlWriter.WriteEndDocument();
	}
}
