/*
 * Turns one RtfShape into DOCX drawing markup in one of two encodings. When
 * document.ShapesWord2007Compatible is false, WriteShape writes a DrawingML wsp element, adds a
 * pic element if the shape has a PictureLink, and returns. Otherwise it collects VML attributes
 * and child elements in dictionaries, then writes a shape, rect, oval or line element, which may
 * be preceded by a shapetype definition. Both paths share the shapeCountsByType counters that
 * number shape names. Both register images through _addPartToImageList and take each relationship
 * id from the image's position in imageIdsByPart for currentPartName. Text inside a shape goes to
 * WriteContent, which hands it to WriteParagraph, WriteHyperlink or WriteObject.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.Drawing;
using System.Xml;

using C1.Word;
using C1.Word.Objects;


#pragma warning disable 1591

internal partial class DocxBodyWriter
{
	//write a shape(line, shape, freeform, textbox...)

	private void WriteShape(XmlWriter w, C1.Word.Objects.RtfShape shape, bool writeContainer)
	{

		// Starts as the FilledShape content. For text boxes it can fall back to shape.Content.
		// Whenever it is non-null, text markup is written into the shape.
		C1.Word.Objects.IRtfContent rtfShapeContent = null;
		// canWrapText picks the bodyPr wrap value. isClosedShape picks round joins instead of
		// miter joins for the DrawingML outline.
		bool canWrapText = false;
		bool isClosedShape = false;
		// Set only on the DrawingML path, so it stays empty whenever ShapesWord2007Compatible is
		// true; Triangle never sets it.
		string cNvSpPrName = string.Empty;
#pragma warning disable 219
		string name = string.Empty;
#pragma warning restore 219

		C1.Word.Canvas.DrawingShape drawingShape = shape.DrawingShape;
		// Picture frames share the Freeform counter. The first shape of a type gets 1 and each
		// later one gets the stored count plus one, so three rectangles become Rectangle 1, 2 and
		// 3. The new count is stored after the switch.
		int id = 1;
		ExtendedCode shapeType = shape.ShapeType;
		if (shapeType == ExtendedCode.PictureFrame)
			shapeType = ExtendedCode.Freeform;
		if (shapeCountsByType.ContainsKey(shapeType))
			id = 1 + shapeCountsByType[shapeType];
		else
			shapeCountsByType.Add(shapeType, id);

		// Only filled drawing shapes supply content here; for other shapes it stays null unless
		// the text box case fills it.
		if (drawingShape is C1.Word.Canvas.FilledShape)
			rtfShapeContent = ((C1.Word.Canvas.FilledShape)drawingShape).Content;

		// Switches on the original type, so the PictureFrame case is reachable. A non-empty name
		// later selects a preset geometry. Arc, Arc2, Freeform and PictureFrame leave it empty and
		// get their geometry from WriteShapeGeometry.
		switch (shape.ShapeType)
		{
			case ExtendedCode.Arc:
			case ExtendedCode.Arc2:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Arc {0}", id);
				isClosedShape = true;
				break;

			case ExtendedCode.Line:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Line {0}", id);
				name = "line";
				break;

			case ExtendedCode.Triangle:
				name = "triangle";
				break;

			case ExtendedCode.RightTriangle:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Triangle {0}", id);
				name = "rtTriangle";
				break;

			case ExtendedCode.Rectangle:
			case ExtendedCode.RectangleMicroflowShape:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Rectangle {0}", id);
				name = "rect";
				break;

			case ExtendedCode.Oval:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Oval {0}", id);
				name = "ellipse";
				isClosedShape = true;
				break;

			case ExtendedCode.TextBoxShape:
				// If neither the drawing shape nor the RtfShape has content, the method returns
				// without writing anything for this text box.
				if (rtfShapeContent == null || rtfShapeContent.Count == 0)
				{
					rtfShapeContent = shape.Content;
					if (rtfShapeContent == null)
						return;
				}
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Text Box {0}", id);
				// Only the first paragraph found decides wrapping: text wraps if the shape asks
				// for it or that paragraph has WordWrap set.
				foreach (C1.Word.Objects.RtfObject o in rtfShapeContent)
				{
					if (o is C1.Word.Objects.RtfParagraph)
					{
						canWrapText = shape.IsWrapText || (o as C1.Word.Objects.RtfParagraph).WordWrap;
						break;
					}
				}
				name = "rect";
				break;

			case ExtendedCode.Freeform:
			case ExtendedCode.PictureFrame:
				if (!document.ShapesWord2007Compatible)
					cNvSpPrName = string.Format("Freeform {0}", id);
				isClosedShape = true;
				break;
		}

		shapeCountsByType[shapeType] = id;

		if (!document.ShapesWord2007Compatible)
		{
			// Rotation is scaled by 18.31055 and truncated toward zero, so 100 gives 1831. A
			// result of 0 leaves out the rot attribute.
			int rotation = (int)(18.31055 * shape.Rotation);
			// Offsets below are taken relative to this canvas's GroupLeft and GroupTop, so the
			// shape is expected to sit inside an RtfDrawingCanvas.
			RtfDrawingCanvas canvas = (RtfDrawingCanvas)shape.FindAncestor(typeof(RtfDrawingCanvas));
			//shape
			w.WriteStartElement("wsp", WordprocessingShape2010Namespace);

			//cNvPr
			w.WriteStartElement("cNvPr", WordprocessingShape2010Namespace);
			// The XML id is the shape key, not the per-type counter used in the name.
			w.WriteAttributeString("id", shape.ShapeKey.ToString());
			w.WriteAttributeString("name", cNvSpPrName);
			w.WriteEndElement();

			//cNvSpPr
			w.WriteStartElement("cNvSpPr", WordprocessingShape2010Namespace);
			// txBox is set whenever a content object exists, even an empty one, while the txbx
			// element below needs at least one item.
			if (rtfShapeContent != null)
				w.WriteAttributeString("txBox", "1");
			w.WriteStartElement("spLocks", DrawingMainNamespace);
			w.WriteAttributeString("noChangeArrowheads", "1");
			w.WriteEndElement();
			w.WriteEndElement();

			//spPr
			w.WriteStartElement("spPr", WordprocessingShape2010Namespace);
			w.WriteAttributeString("bwMode", "auto");

			//xfrm
			w.WriteStartElement("xfrm", DrawingMainNamespace);
			if (rotation != 0)
				w.WriteAttributeString("rot", rotation.ToString());
			bool flipH = shape.IsFlipHorizontal;
			bool flipV = shape.IsFlipVertical;
			// For lines, the flip flags are also inferred from geometry. For example, StartPoint
			// (50,10) with Left 10 and Top 10 sets flipH but not flipV.
			if (drawingShape is C1.Word.Canvas.LineShape)
			{
				System.Drawing.Point startPoint = ((C1.Word.Canvas.LineShape)drawingShape).StartPoint;
				if (startPoint.X > shape.Left)
					flipH = true;
				if (startPoint.Y > shape.Top)
					flipV = true;
			}
			if (flipH)
				w.WriteAttributeString("flipH", "1");
			if (flipV)
				w.WriteAttributeString("flipV", "1");
			w.WriteStartElement("off", DrawingMainNamespace);
			// Offsets and sizes are multiplied by 635 before formatting. A shape at Left 30 on a
			// canvas with GroupLeft 10 gets x from 635 * 20 = 12700.
			w.WriteAttributeString("x", _toEMUInvStr(635f * (shape.Left - canvas.GroupLeft)));
			w.WriteAttributeString("y", _toEMUInvStr(635f * (shape.Top - canvas.GroupTop)));
			w.WriteEndElement();
			w.WriteStartElement("ext", DrawingMainNamespace);
			w.WriteAttributeString("cx", _toEMUInvStr(635f * shape.Width));
			w.WriteAttributeString("cy", _toEMUInvStr(635f * shape.Height));
			w.WriteEndElement();
			w.WriteEndElement();

			// A preset name writes prstGeom with an empty adjust list. Only Triangle adds a guide,
			// fixed at val 50000.
			if (!string.IsNullOrEmpty(name))
			{
				w.WriteStartElement("prstGeom", DrawingMainNamespace);
				w.WriteAttributeString("prst", name);
				w.WriteStartElement("avLst", DrawingMainNamespace);
				if (shape.ShapeType == ExtendedCode.Triangle)
				{
					w.WriteStartElement("gd", DrawingMainNamespace);
					w.WriteAttributeString("name", "adj");
					w.WriteAttributeString("fmla", "val 50000");
					w.WriteEndElement();
				}
				w.WriteEndElement();
				w.WriteEndElement();
			}
			else
				WriteShapeGeometry(w, shape);

			// An unfilled shape still gets an explicit noFill element instead of no fill element
			// at all.
			if (shape.IsFilled)
			{
				w.WriteStartElement("solidFill", DrawingMainNamespace);
				w.WriteStartElement("srgbClr", DrawingMainNamespace);
				w.WriteAttributeString("val", C1WordDocument.ColorToHexa(shape.FillColor));
				w.WriteEndElement();
				w.WriteEndElement();
			}
			else
			{
				w.WriteStartElement("noFill", DrawingMainNamespace);
				w.WriteEndElement();
			}

			// The whole ln element is skipped for unstroked shapes or transparent line colors.
			if (shape.IsStroked && !RtfColor.IsTransparent(shape.LineColor))
			{
				w.WriteStartElement("ln", DrawingMainNamespace);
				// LineWidth is written as is. Compound and dash styles are added only for non-zero
				// codes, mapped through _getShapeLineStyle and _getShapeDashStyle.
				w.WriteAttributeString("w", shape.LineWidth.ToString());
				if (drawingShape.LineStyle != 0)
					w.WriteAttributeString("cmpd", _getShapeLineStyle(drawingShape.LineStyle));
				if (!RtfColor.IsTransparent(shape.LineColor))
				{
					w.WriteStartElement("solidFill", DrawingMainNamespace);
					w.WriteStartElement("srgbClr", DrawingMainNamespace);
					w.WriteAttributeString("val", C1WordDocument.ColorToHexa(shape.LineColor));
					w.WriteEndElement();
					w.WriteEndElement();
				}
				if (drawingShape != null && drawingShape.DashedLineStyle != 0)
				{
					w.WriteStartElement("prstDash", DrawingMainNamespace);
					w.WriteAttributeString("val", _getShapeDashStyle(drawingShape.DashedLineStyle));
					w.WriteEndElement();
				}
				// Closed shapes get round joins; all others get miter joins with a limit of
				// 800000.
				if (isClosedShape)
				{
					w.WriteStartElement("round", DrawingMainNamespace);
					w.WriteEndElement();
				}
				else
				{
					w.WriteStartElement("miter", DrawingMainNamespace);
					w.WriteAttributeString("lim", "800000");
					w.WriteEndElement();
				}
				// Empty head and tail end elements are written for every outline, so no arrowheads
				// are given.
				w.WriteStartElement("headEnd", DrawingMainNamespace);
				w.WriteEndElement();
				w.WriteStartElement("tailEnd", DrawingMainNamespace);
				w.WriteEndElement();
				w.WriteEndElement();
			}

			w.WriteEndElement();  //spPr

			// Text is embedded only when there is at least one content item; its markup goes into
			// the WordprocessingML txbxContent element.
			if (rtfShapeContent != null && rtfShapeContent.Count > 0)
			{
				w.WriteStartElement("txbx", WordprocessingShape2010Namespace);

				w.WriteStartElement("txbxContent", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

				//the inline flow.
				bool writePara = rtfShapeContent is C1.Word.Objects.RtfParagraphContent;
				// writePara wraps loose inline content in a w:p when the content is an
				// RtfParagraphContent; paragraphs and hyperlinks are handled whole by
				// WriteContent.
				WriteContent(w, rtfShapeContent, writePara);

				w.WriteEndElement();  //txbxContent

				w.WriteEndElement();  //txbx
			}

			//bodyPr
			w.WriteStartElement("bodyPr", WordprocessingShape2010Namespace);
			// Lines get an empty bodyPr, because no text layout applies to them.
			if (shape.ShapeType != ExtendedCode.Line)
			{
				w.WriteAttributeString("rot", "0");
				// TextFlow None maps to horz and TopToBottom to eaVert; any other value falls
				// through to vert270.
				w.WriteAttributeString("vert", shape.TextFlow == RtfTextFlow.None ? "horz" : shape.TextFlow == RtfTextFlow.TopToBottom ? "eaVert" : "vert270");
				w.WriteAttributeString("wrap", canWrapText ? "square" : "none");
				w.WriteAttributeString("lIns", _toEMUInvStr(shape.LeftMargin));
				w.WriteAttributeString("tIns", _toEMUInvStr(shape.TopMargin));
				w.WriteAttributeString("rIns", _toEMUInvStr(shape.RightMargin));
				w.WriteAttributeString("bIns", _toEMUInvStr(shape.BottomMargin));
				w.WriteAttributeString("anchor", "t");
				w.WriteAttributeString("anchorCtr", "0");            //whether anchor at the center.
				w.WriteAttributeString("upright", "1");              //whether upright align.
				// IsFitShapeToText picks spAutoFit, so the shape grows with its text; otherwise
				// noAutofit.
				w.WriteStartElement(shape.IsFitShapeToText ? "spAutoFit" : "noAutofit", WordprocessingShape2010Namespace);
				w.WriteEndElement();
			}
			w.WriteEndElement();  //bodyPr


			w.WriteEndElement();  //wsp

			// The picture element is written after the shape element closes, as a sibling, and
			// only when a PictureLink exists.
			if (shape.PictureLink != null)
			{
				string fileName = _addPartToImageList(shape.PictureLink.Image, shape.PictureLink.ImageFormat);
				// The relationship number is the image's index in this part's list plus one; an
				// image stored at index 2 becomes rId3.
				int rId = 1 + imageIdsByPart[currentPartName].IndexOf(fileName);


				w.WriteStartElement("pic", "pic", DocxBodyWriter.PictureNamespace);
				// The pic prefix is declared explicitly on the element itself.
				w.WriteAttributeString("xmlns", "pic", null, DocxBodyWriter.PictureNamespace);
				//write pictures.

				w.WriteStartElement("nvPicPr", DocxBodyWriter.PictureNamespace);

				w.WriteStartElement("cNvPr", DocxBodyWriter.PictureNamespace);
				w.WriteAttributeString("id", rId.ToString());
				w.WriteAttributeString("name", string.Format("Picture {0}", rId));
				w.WriteEndElement();

				//Notes: The two attributes setting will keep the pic in shape size.
				w.WriteStartElement("cNvPicPr", DocxBodyWriter.PictureNamespace);
				w.WriteStartElement("picLocks", DrawingMainNamespace);
				w.WriteAttributeString("noChangeAspect", "1");
				w.WriteAttributeString("noChangeArrowheads", "1");
				w.WriteEndElement();
				w.WriteEndElement();

				w.WriteEndElement();  //end of nvPicPr


				w.WriteStartElement("blipFill", DocxBodyWriter.PictureNamespace);

				w.WriteStartElement("blip", DocxBodyWriter.DrawingMainNamespace);
				// blip embeds the image through the same rIdN relationship used for the picture's
				// cNvPr id.
				w.WriteAttributeString("r", "embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", rId));

				w.WriteStartElement("extLst", DocxBodyWriter.DrawingMainNamespace);

				w.WriteEndElement();  //extLst
				w.WriteEndElement();  //blip

				//Cut Image

				//Word picture default size is 6.5'x8.25', so scale it to 100%.

				w.WriteStartElement("srcRect", DrawingMainNamespace);

				// Each non-zero clip is scaled by the matching factor for srcRect and subtracted
				// from the shape size. With ClipLeft 100 and Width 500, l is formatted from 650
				// and the width becomes 400.
				const float cutScaleX = 6.5f;
				const float cutScaleY = 8.25f;

				//Shape size is belong to the current scale.
				float newShapeWidth = shape.Width;
				float newShapeHeight = shape.Height;
				if (shape.PictureLink.ClipLeft != 0)
				{
					w.WriteAttributeString("l", _toEMUInvStr(cutScaleX * (shape.PictureLink.ClipLeft)));
					newShapeWidth -= shape.PictureLink.ClipLeft;
				}
				if (shape.PictureLink.ClipRight != 0)
				{
					w.WriteAttributeString("r", _toEMUInvStr(cutScaleX * (shape.PictureLink.ClipRight)));
					newShapeWidth -= shape.PictureLink.ClipRight;
				}

				if (shape.PictureLink.ClipTop != 0)
				{
					w.WriteAttributeString("t", _toEMUInvStr(cutScaleY * (shape.PictureLink.ClipTop)));
					newShapeHeight -= shape.PictureLink.ClipTop;
				}
				if (shape.PictureLink.ClipBottom != 0)
				{
					w.WriteAttributeString("b", _toEMUInvStr(cutScaleY * (shape.PictureLink.ClipBottom)));
					newShapeHeight -= shape.PictureLink.ClipBottom;
				}

				w.WriteEndElement();  //srcRect

				w.WriteStartElement("stretch", DrawingMainNamespace);
				w.WriteStartElement("fillRect", DrawingMainNamespace);
				w.WriteEndElement();  //fillRect
				w.WriteEndElement();
				w.WriteEndElement();  //blipFill


				//spPr
				w.WriteStartElement("spPr", DocxBodyWriter.PictureNamespace);
				w.WriteAttributeString("bwMode", "auto");

				//xfrm
				w.WriteStartElement("xfrm", DrawingMainNamespace);
				// Picture rotation uses the drawing shape's Rotation times 60000, rounded and
				// formatted invariantly, so 45 gives 2700000.
				if (shape.DrawingShape.Rotation != 0)
					w.WriteAttributeString("rot", ((long)Math.Round(60000.0 * shape.DrawingShape.Rotation)).ToString(System.Globalization.CultureInfo.InvariantCulture));
				w.WriteStartElement("off", DrawingMainNamespace);
				// Unlike the shape above, the picture offset is not made relative to the canvas.
				w.WriteAttributeString("x", _toEMUInvStr(635f * shape.Left));
				w.WriteAttributeString("y", _toEMUInvStr(635f * shape.Top));
				w.WriteEndElement();
				w.WriteStartElement("ext", DrawingMainNamespace);
				// The size here is the clipped size computed while writing srcRect.
				w.WriteAttributeString("cx", _toEMUInvStr(635f * newShapeWidth));
				w.WriteAttributeString("cy", _toEMUInvStr(635f * newShapeHeight));
				w.WriteEndElement();
				w.WriteEndElement();

				//prstGeom
				w.WriteStartElement("prstGeom", DrawingMainNamespace);
				w.WriteAttributeString("prst", "rect");
				w.WriteStartElement("avLst", DrawingMainNamespace);
				w.WriteEndElement();
				w.WriteEndElement();


				//fill <- no
				w.WriteStartElement("noFill", DrawingMainNamespace);
				w.WriteEndElement();

				//ln  <- none
				w.WriteStartElement("ln", DrawingMainNamespace);
				// An outline with noFill gives the picture no visible border.
				w.WriteStartElement("noFill", DrawingMainNamespace);
				w.WriteEndElement();
				w.WriteEndElement();

				w.WriteStartElement("extLst", DrawingMainNamespace);
				w.WriteEndElement();
				w.WriteEndElement();  //end of spPr



				w.WriteEndElement();
				// Both exits end the DrawingML path, so none of the VML code below runs for this
				// encoding.
				return;
			}

			return;
		}

		// A shapetype definition is written only for TextBoxShape and Arc (not Arc2). Its id is
		// _x0000_t plus the numeric shape type, which the type attribute of the shape element
		// later points back to.
		if (writeContainer)
		{
			//container
			if ((shape.ShapeType == ExtendedCode.TextBoxShape) || (shape.ShapeType == ExtendedCode.Arc))
			{
				//write Shape Container Information
				w.WriteStartElement("shapetype", VmlNamespace);
				w.WriteAttributeString("id", string.Format("_x0000_t{0}", (int)shape.ShapeType));
				w.WriteAttributeString("coordsize", string.Format("{0},{1}", "21600", "21600"));
				w.WriteAttributeString("o", "spt", OfficeNamespace, ((int)shape.ShapeType).ToString());
				if (shape.ShapeType == ExtendedCode.TextBoxShape)
				{
					w.WriteAttributeString("o", "preferrelative", OfficeNamespace, "t");
					//path
					w.WriteAttributeString("path", string.Format("m,l,{0}r{0},l{0},xe", "21600"));
					// Text box shapetypes use a fixed rectangular path on a 21600 by 21600
					// coordinate size and are marked unfilled when the shape is not filled.
					if (!shape.IsFilled)
						w.WriteAttributeString("filled", "f");
					w.WriteStartElement("stroke", VmlNamespace);
					w.WriteAttributeString("joinstyle", "miter");
					w.WriteEndElement();
					//end of path
				}
				else if (shape.ShapeType == ExtendedCode.Arc)
				{
					//adj
					w.WriteAttributeString("adj", string.Format("{0},,,{1},{1}", "-5898240", "21600"));
					//path
					w.WriteAttributeString("path", string.Format("wr-{0},,{0},{1},,,{0},{0}nfewr-{0},,{0},{1},,,{0},{0}l,{0}nsxe", "21600", "43200"));
					if (!shape.IsFilled)
						w.WriteAttributeString("filled", "f");

					//formulas
					w.WriteStartElement("formulas", VmlNamespace);
					// The arc definition carries three fixed formulas and two handles whose
					// position and polar strings are literal values, written once per shapetype.
					w.WriteStartElement("f", VmlNamespace);
					w.WriteAttributeString("eqn", "val #2");
					w.WriteEndElement();
					w.WriteStartElement("f", VmlNamespace);
					w.WriteAttributeString("eqn", "val #3");
					w.WriteEndElement();
					w.WriteStartElement("f", VmlNamespace);
					w.WriteAttributeString("eqn", "val #4");
					w.WriteEndElement();
					w.WriteEndElement();
					//end of formulas

					//path
					w.WriteStartElement("path", VmlNamespace);
					w.WriteAttributeString("arrowok", "t");
					w.WriteAttributeString("o", "extrusionok", OfficeNamespace, "t");
					w.WriteAttributeString("gradientshapeok", "t");
					w.WriteAttributeString("o", "connecttype", OfficeNamespace, "custom");
					w.WriteAttributeString("o", "connectlocs", OfficeNamespace, string.Format("0,0;{0},{0};0,{0}", "21600"));
					w.WriteEndElement();
					//end of path

					//handles
					w.WriteStartElement("handles", VmlNamespace);
					w.WriteStartElement("h", VmlNamespace);
					w.WriteAttributeString("position", "@2,#0");
					w.WriteAttributeString("polar", "@0,@1");
					w.WriteEndElement();
					w.WriteStartElement("h", VmlNamespace);
					w.WriteAttributeString("position", "@2,#1");
					w.WriteAttributeString("polar", "@0,@1");
					w.WriteEndElement();
					w.WriteEndElement();
					//end of handles
				}

				w.WriteEndElement();
			}
		}

		// Coordinates are scaled by 20 and rounded. Left 36.4 gives 728, and Width 72 gives 1440
		// plus the fixed 5, so 1445.
		int marginLeft = (int)Math.Round(shape.Left * 20f);
		int marginTop = (int)Math.Round(shape.Top * 20f);
#pragma warning disable 219
		int marginRight = (int)Math.Round(shape.Right * 20f);
		int marginBottom = (int)Math.Round(shape.Bottom * 20f);
#pragma warning restore 219
		int width = 5 + (int)Math.Round(shape.Width * 20f);
		int height = (int)Math.Round(shape.Height * 20f);
		string startTag = "shape";
		Dictionary<string, string> _attrs = new Dictionary<string, string>();
		Dictionary<string, List<string[]>> _children = new Dictionary<string, List<string[]>>();
		StringBuilder sbValue = new StringBuilder();
		// left and top are left out when they round to zero; width and height are always written.
		// Left 0 with Top 10 yields position:absolute;top:200;width:...;height:....
		sbValue.AppendFormat("position:{0}", "absolute");
		if (marginLeft != 0)
			sbValue.AppendFormat(";left:{0}", marginLeft);
		if (marginTop != 0)
			sbValue.AppendFormat(";top:{0}", marginTop);
		sbValue.AppendFormat(";width:{0}", width);
		sbValue.AppendFormat(";height:{0}", height);
		// Rotation is written only if it rounds to non-zero. The angle is Rotation / 187746.8 *
		// 180 / PI rounded, so about 294913 gives 90.
		if ((int)Math.Round(shape.Rotation) != 0)
		{
			float angle = (float)(shape.Rotation / 187746.8f * 180f / Math.PI);
			sbValue.AppendFormat(";rotation:{0}", (int)Math.Round(angle));
		}
		// Both flips give flip:x y; a single flip gives only its own axis.
		if (shape.IsFlipHorizontal && shape.IsFlipVertical)
			sbValue.Append(";flip:x y");
		else if (shape.IsFlipHorizontal)
			sbValue.Append(";flip:x");
		else if (shape.IsFlipVertical)
			sbValue.Append(";flip:y");
		// Visibility is only written for hidden shapes, so the conditional always yields hidden.
		if (shape.IsHidden)
			sbValue.AppendFormat(";visibility:{0}", shape.IsHidden ? "hidden" : "visible");

		switch (shape.ShapeType)
		{
			case ExtendedCode.Freeform:
				_attrs.Add("style", sbValue.ToString());
				// The coordinate space is one less than the style size in each direction: width
				// 1445 and height 720 give 1444,719.
				_attrs.Add("coordsize", string.Format("{0},{1}", (width - 1), height - 1));
				StringBuilder sbPath = new StringBuilder();
				int[,] coordinate = shape.PolyCoordinates;
				int[] segment = shape.PolySegments;
				if ((coordinate != null) && (segment != null))
				{
					// c is the next row in PolyCoordinates; ch is a pending command letter;
					// preChar is the last letter written, so a repeated command becomes a comma.
					int c = 0;
					string ch = string.Empty;
					string preChar = string.Empty;

					// Each segment code sets i, the number of points to emit. 0x4000 starts an m
					// with one point. 0x0001 takes one point and 0x2001 takes three. 0xac00 and
					// 0xad00 queue l or c. 0x6001 and 0x8000 append x and e. Other codes below
					// 0x2000 give their own value as the count, and the rest are skipped.
					for (int sc = 0; sc < segment.Length; sc++)
					{
						int i = 0;
						int xv = c < coordinate.GetLength(0) ? coordinate[c, 0] : 0;
						int yv = c < coordinate.GetLength(0) ? coordinate[c, 1] : 0;
						switch (segment[sc])
						{
							case 0x4000:
								ch = "m";
								i = 1;
								break;

							case 0x6001:
								if (sbPath.Length > 0 && sbPath[sbPath.Length - 1] == ',')
									sbPath.Remove(sbPath.Length - 1, 1);
								sbPath.Append("x");
								break;

							case 0x8000:
								if (ch.Equals("l") || ch.Equals("c"))
								{
									if (sbPath[sbPath.Length - 1] == ',')
										sbPath.Length--;
								}
								sbPath.Append("e");
								break;

							case 0xac00:
								// l and c take a point themselves only at the last coordinate row;
								// otherwise the letter waits for the next segment that emits
								// points.
								i = (c == (coordinate.GetLength(0) - 1) ? 1 : 0);
								ch = "l";
								break;

							case 0xad00:
								i = (c == (coordinate.GetLength(0) - 1) ? 1 : 0);
								ch = "c";
								break;

							case 0x0001:
								i = segment[sc];
								break;

							case 0x2001:
								i = 3;
								break;

							case 0x0000:
								break;

							default:
								if (segment[sc] < 0x2000)
									i = segment[sc];
								break;
						}

						// Trace for rows (0,0),(100,0),(100,50) and segments
						// 0x4000,0xac00,2,0x6001,0x8000: m yields "m,", the queued l plus two
						// points yield "l100,,100,50", then "x" and "e" give m,l100,,100,50xe.
						for (int ic = 0; ic < i; ic++)
						{
							if (ic > 0 && c < coordinate.GetLength(0))
							{
								xv = coordinate[c, 0];
								yv = coordinate[c, 1];
								sbPath.Append(',');
							}

							if (ch.Length > 0)
							{
								if (ch.Equals(preChar))
									sbPath.Append(',');
								else
									sbPath.Append(ch);
								preChar = ch;
								ch = string.Empty;
							}
							// Zero coordinates are left out and only the comma stays, so point
							// (0,150) is written as ",150".
							if (xv != 0) sbPath.Append(xv);
							sbPath.Append(',');
							if (yv != 0) sbPath.Append(yv);
							c++;
						}
					}
				}
				_attrs.Add("path", sbPath.ToString());
				// stroked is added here early, so later stroke logic checks ContainsKey before
				// adding; Dictionary.Add would throw on a duplicate key.
				if (!shape.IsStroked) _attrs.Add("stroked", "f");
				// The empty path list is skipped when children are written, because only non-empty
				// lists produce an element.
				_children.Add("path", new List<string[]>());
				break;

			case ExtendedCode.Line:
				startTag = "line";
				// Lines carry only an absolute position plus raw from and to points; the scaled
				// size style above is not used.
				System.Drawing.Point startPoint = shape.DrawingShape.StartPoint;
				System.Drawing.Point endPoint = shape.DrawingShape.EndPoint;
				_attrs.Add("style", string.Format("position:{0}", "absolute"));
				_attrs.Add("from", string.Format("{0},{1}", startPoint.X, startPoint.Y));
				_attrs.Add("to", string.Format("{0},{1}", endPoint.X, endPoint.Y));
				break;

			case ExtendedCode.Rectangle:
				startTag = "rect";
				_attrs.Add("style", sbValue.ToString());
				_children.Add("path", new List<string[]>());
				//trim path by default.
				break;

			case ExtendedCode.Oval:
				startTag = "oval";
				_attrs.Add("style", sbValue.ToString());
				_children.Add("path", new List<string[]>());
				//trim path by default.
				break;

			case ExtendedCode.PictureFrame:
				_attrs.Add("style", sbValue.ToString());
				// With the name cleared, the id falls back to the _x0000_s form built from the
				// shape key.
				cNvSpPrName = string.Empty;
				//children "v:imagedata" or v:fill <- could be fill, but without image.

				if (shape.PictureLink != null && shape.PictureLink.Image != null)
				{
					string path = _addPartToImageList(shape.PictureLink.Image, shape.PictureLink.ImageFormat);
					// Backslashes are turned into forward slashes before the name is looked up in
					// the part's image list to derive the rId.
					path = path.Replace('\\', '/');
					int rId = 1 + imageIdsByPart[currentPartName].IndexOf(path);
					//rId
					List<string[]> at = new List<string[]>();
					at.Add(new string[] { "r", "id", string.Format("rId{0}", rId) });
					// Each child entry is a triple of prefix selector, local name and value; o
					// entries go to the Office namespace.
					at.Add(new string[] { "o", "title", shape.PictureLink.Title });
					_children.Add("imagedata", at);
				}
				else
				{
					List<string[]> at2 = new List<string[]>();
					// A picture frame without an image gets a fill child instead of imagedata.
					at2.Add(new string[] { "o", "detectmouseclick", "t" });
					_children.Add("fill", at2);
				}

				// children <- v:path
				List<string[]> at3 = new List<string[]>();
				// extrusionok is added only when there is no PictureLink at all; connecttype none
				// is always added.
				if (shape.PictureLink == null)
				{
					at3.Add(new string[] { "o", "extrusionok", "t" });
				}
				at3.Add(new string[] { "o", "connecttype", "none" });
				_children.Add("path", at3);
				break;
			case ExtendedCode.TextBoxShape:
				// Text boxes that do not wrap get mso-wrap-style none when they fit to text, and
				// tight otherwise.
				if (!shape.IsWrapText)
				{
					if (shape.IsFitShapeToText)
						sbValue.AppendFormat(";mso-wrap-style:{0}", "none");
					else
						sbValue.AppendFormat(";mso-wrap-style:{0}", "tight");
				}
				_attrs.Add("style", sbValue.ToString());

				// Assumes the drawing shape is a TextBoxShape. Empty or missing content falls back
				// to shape.Content, and a null result skips the textbox element.
				rtfShapeContent = ((C1.Word.Canvas.TextBoxShape)drawingShape).Content;
				if (rtfShapeContent == null || rtfShapeContent.Count == 0)
					rtfShapeContent = shape.Content;
				break;
			default:
				//for arc...
				_attrs.Add("style", sbValue.ToString());
				break;
		}

		// Picture frames skip all fill, stroke and opacity attributes and keep only their style
		// and children.
		if (shape.ShapeType != ExtendedCode.PictureFrame)
		{
			// A NoFill shape whose DrawingShape is not a FilledShape is written as unfilled.
			if (shape.NoFill || ((shape.DrawingShape is C1.Word.Canvas.FilledShape) && RtfColor.IsTransparent(shape.FillColor)))
			{
				// A shape with an image fill stays filled even when NoFill is set or the fill
				// color is transparent.
				C1.Word.Canvas.FilledShape fillShape = shape.DrawingShape as C1.Word.Canvas.FilledShape;
				if (fillShape == null || fillShape.Fill == null || fillShape.Fill.Image == null)
					_attrs.Add("filled", "f");
			}

			// White or transparent colors write no fillcolor. An earlier filled="f" is overwritten
			// by index, not added again.
			if (shape.IsFilled && !RtfColor.IsWhite(shape.FillColor) && !RtfColor.IsTransparent(shape.FillColor))
			{
				if (_attrs.ContainsKey("filled"))
					_attrs["filled"] = "t";
				else
					_attrs.Add("filled", "t");
				_attrs.Add("fillcolor", C1.Word.C1WordDocument.ColorToHexa(shape.FillColor, true));
			}

			//Solid color style line expected.
			bool strokeWritten = false;
			if (!RtfColor.IsTransparent(shape.LineColor))
			{
				// Read as (IsStroked and width 0) or width > 0. A positive width is written even
				// for unstroked shapes, which then also get stroked="f".
				if (shape.IsStroked && shape.LineWidth == 0 || shape.LineWidth > 0)
				{
					if (!shape.IsStroked && !_attrs.ContainsKey("stroked"))
						_attrs.Add("stroked", "f");
					if (!RtfColor.IsBlack(shape.LineColor))
						_attrs.Add("strokecolor", C1.Word.C1WordDocument.ColorToHexa(shape.LineColor, true));
					// Width 0 writes "0", 9525 writes nothing, and other widths are divided by
					// 12700 and written in points, so 25400 gives 2pt.
					if (shape.LineWidth == 0)
						_attrs.Add("strokeweight", "0");
					else if (shape.LineWidth != 9525)
					{
						_attrs.Add("strokeweight", string.Format("{0}pt", this._toInvStr(shape.LineWidth / 12700.0f)));
					}

					//one of values, dash, square, dot, dash_dot, long_dash_dot, long_dash_dot_dot.
					string dashStyleValue = _getDashValueToString((C1.Word.Canvas.ShapeDashedLineStyle)shape.DashStyle);
					if (!string.IsNullOrEmpty(dashStyleValue))
					{
						List<string[]> lstChild = new List<string[]>();
						lstChild.Add(new string[] { string.Empty, "dashstyle", dashStyleValue });
						_children.Add("stroke", lstChild);
					}
					strokeWritten = true;
				}
			}
			// Any shape that got no stroke attributes is marked unstroked unless that was already
			// recorded.
			if (!strokeWritten && !_attrs.ContainsKey("stroked"))
				_attrs.Add("stroked", "f");
			// Opacity is FillTransparency / 65536, so 32768 writes 0.5; exactly 65536 writes no
			// fill child.
			if (shape.IsFilled && shape.FillTransparency != 65536)
			{
				List<string[]> fillChild = new List<string[]>();
				float opacity = ((float)shape.FillTransparency / 65536);
				fillChild.Add(new string[] { "", "opacity", _toInvStr(opacity) });  //number between the 0.0(transparent) to 1.0(fixed).
				_children.Add("fill", fillChild);
			}
		}
		//Start write VML code....

		w.WriteStartElement(startTag, VmlNamespace);
		// The shape key is formatted as at least four uppercase hex digits, so key 1025 gives
		// _x0000_s0401.
		if (string.IsNullOrEmpty(cNvSpPrName))
			w.WriteAttributeString("id", string.Format("_x0000_s{0}", shape.ShapeKey.ToString("X4")));
		else
		{
			w.WriteAttributeString("id", cNvSpPrName);
			w.WriteAttributeString("spid", string.Format("_x0000_s{0}", shape.ShapeKey.ToString("X4")));
		}
		// The type reference uses the same _x0000_t number as the shapetype written when
		// writeContainer is true.
		w.WriteAttributeString("type", string.Format("#_x0000_t{0}", (int)shape.ShapeType));
		foreach (string key in _attrs.Keys)
			w.WriteAttributeString(key, _attrs[key]);

		foreach (string key in _children.Keys)
		{
			List<string[]> lst = _children[key];
			// Lists with no entries write nothing, which is how the empty path lists are dropped.
			if (lst.Count > 0)
			{
				w.WriteStartElement(key, VmlNamespace);
				foreach (string[] i in lst)
				{
					// r entries go to the relationships namespace, o entries to OfficeNamespace,
					// and an empty selector writes a plain attribute; any other selector is
					// ignored.
					switch (i[0])
					{
						case "r":
							w.WriteAttributeString(i[0], i[1], "http://schemas.openxmlformats.org/officeDocument/2006/relationships", i[2]);
							break;

						case "o":
							w.WriteAttributeString(i[0], i[1], OfficeNamespace, i[2]);
							break;

						case "":
							w.WriteAttributeString(i[1], i[2]);
							break;
					}
				}
				w.WriteEndElement();
			}
		}
		//Write fill if has image.
		if (shape.DrawingShape is C1.Word.Canvas.FilledShape && ((C1.Word.Canvas.FilledShape)shape.DrawingShape).IsFilled && !_children.ContainsKey("fill"))
		{
			// An image or typed fill is added only when no fill child was written above, so the
			// element never gets two fill children.
			GrapeCity.Documents.Drawing.Image fillImage = ((C1.Word.Canvas.FilledShape)shape.DrawingShape).Fill.Image;
			C1.Word.Canvas.FillType fillType = ((C1.Word.Canvas.FilledShape)shape.DrawingShape).Fill.FillType;
			if (fillImage != null || fillType != C1.Word.Canvas.FillType.None)
			{
				w.WriteStartElement("fill", VmlNamespace);
				if (fillImage != null)
				{
					// The image's encoding comes from RtfPicture.GetEncoding. The rId is its index
					// in the part's image list plus one.
					string path = _addPartToImageList(fillImage, C1.Word.Objects.RtfPicture.GetEncoding(fillImage));
					int rId = 1 + imageIdsByPart[currentPartName].IndexOf(path);
					w.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", rId));
				}

				//The fill mode should be assigned.
				if (fillType != C1.Word.Canvas.FillType.None)
					w.WriteAttributeString("type", _getShapeFillType(fillType));
				w.WriteEndElement();
			}
		}
		//Write the TextBox Content If Exists.
		if (rtfShapeContent != null && (shape.ShapeType != ExtendedCode.PictureFrame || rtfShapeContent.Count > 0))
		{
			// Written for any shape with content; for picture frames the content must also be
			// non-empty.
			w.WriteStartElement("textbox", VmlNamespace);
			C1.Word.RtfTextFlow textFlow = shape.TextFlow;
			// TopToBottom and BottomToTop set the vertical layout flow styles. Other flows only
			// add the fit-to-text flag, or no style when fitting is off.
			switch (textFlow)
			{
				case RtfTextFlow.TopToBottom:
					if (shape.IsFitShapeToText)
						w.WriteAttributeString("style", "mso-fit-shape-to-text:t;layout-flow:vertical-ideographic");
					else
						w.WriteAttributeString("style", "layout-flow:vertical-ideographic");
					break;

				case RtfTextFlow.BottomToTop:
					if (shape.IsFitShapeToText)
						w.WriteAttributeString("style", "mso-fit-shape-to-text:t;layout-flow:vertical;mso-layout-flow-alt:bottom-to-top");
					else
						w.WriteAttributeString("style", "layout-flow:vertical;mso-layout-flow-alt:bottom-to-top");
					break;

				default:
					if (shape.IsFitShapeToText)
						w.WriteAttributeString("style", "mso-fit-shape-to-text:t");
					break;
			}

			//the inline flow.
			bool writePara = rtfShapeContent is C1.Word.Objects.RtfParagraphContent;
			C1.Word.Canvas.TextBoxShape textBoxShape = shape.DrawingShape as C1.Word.Canvas.TextBoxShape;
			if (textBoxShape != null)
			{
				// Text box margins are divided by 635 and passed to _cvtToPoint. Other shapes get
				// a zero inset on all four sides.
				w.WriteAttributeString("inset", string.Format("{0},{1},{2},{3}",
					_cvtToPoint(textBoxShape.TextMarginLeft / 635.0f), _cvtToPoint(textBoxShape.TextMarginTop / 635.0f),
					_cvtToPoint(textBoxShape.TextMarginRight / 635.0f), _cvtToPoint(textBoxShape.TextMarginBottom / 635.0f)));
			}
			else
				w.WriteAttributeString("inset", string.Format("{0},{1},{2},{3}", 0, 0, 0, 0));

			// An empty content still gets the textbox element but no txbxContent inside it.
			if (rtfShapeContent.Count > 0)
			{
				w.WriteStartElement("txbxContent", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				WriteContent(w, rtfShapeContent, writePara);
				w.WriteEndElement();
			}

			w.WriteEndElement();
		}
		// Closes the element opened with startTag, after its attributes, children, fill and
		// textbox.
		w.WriteEndElement();
	}

	//write a content flow, wrapped into a paragraph if requested.
	private void WriteContent(XmlWriter w, C1.Word.Objects.IRtfContent content, bool writePara)
	{
		// Paragraphs and hyperlinks are written whole and return early, so writePara has no effect
		// for them.
		if (content is C1.Word.Objects.RtfParagraph)
		{
			WriteParagraph(w, (C1.Word.Objects.RtfParagraph)content);
			return;
		}
		if (content is C1.Word.Objects.RtfHyperlink)
		{
			WriteHyperlink(w, (C1.Word.Objects.RtfHyperlink)content);
			return;
		}
		// Other content is written object by object through WriteObject, wrapped in a single w:p
		// when writePara is true.
		if (writePara)
			w.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		foreach (C1.Word.Objects.RtfObject o in content)
			WriteObject(w, o);
		if (writePara)
			w.WriteEndElement();
	}

}

#pragma warning restore 1591
