/*
 * Converts pictures, drawing canvases and shape paths into WordprocessingML on a shared XmlWriter,
 * in either VML or DrawingML form. WritePictureShape writes a VML picture frame. Its image
 * reference is a relationship id taken from the per-part image list, and each call advances the
 * writer's shape counter. WriteDrawingCanvas uses the document's ShapesWord2007Compatible flag to
 * choose between an anchored DrawingML canvas inside a markup-compatibility choice and a VML
 * group. In both forms it gives each contained shape a fresh ShapeKey and passes it to WriteShape.
 * WriteRectangleGeometry and WriteShapeGeometry build vertex and segment-code arrays, which
 * WriteCustomGeometry turns into a DrawingML custGeom with guides, connection sites and a path.
 * Each method closes every element it opens itself.
 */
using C1.Word;
using C1.Word.Canvas;
using C1.Word.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml;

internal partial class DocxBodyWriter
{
	/// <summary>
	/// Writes picture b as a VML w:pict element. c is the optional drawing shape that supplies
	/// wrapping and z-order. When c is null, no absolute positioning, z-index or wrap markup is
	/// written.
	/// </summary>
	private void WritePictureShape(XmlWriter a, RtfPicture b, DrawingShape c)
	{
		// Records whether this method opened its own w:p, so that one extra end element is written
		// at the end.
		bool flag = false;
		RtfCell cellOwner = b.CellOwner;
		RtfParagraph rtfParagraph = b.ParagraphOwner;
		// When there is no owning paragraph but an alignment is set, a new RtfParagraph carrying
		// only that alignment is written around the picture. A picture with neither gets no
		// paragraph.
		if (rtfParagraph == null && b.Alignment != RtfHorizontalAlignment.Undefined)
		{
			rtfParagraph = new RtfParagraph();
			rtfParagraph.Alignment = b.Alignment;
			a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			this.WriteParagraphProperties(a, rtfParagraph, null, true, false);
			flag = true;
		}
		a.WriteStartElement("pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		GrapeCity.Documents.Drawing.Image image = b.Image;
		GrapeCity.Documents.Drawing.ImageEncoding imageFormat = b.ImageFormat;
		// The name returned here must match an entry in imageIdsByPart for the current part,
		// because the relationship id below comes from its position in that list.
		string fileName = this.GetImageFileName(image, imageFormat);
		ExtendedCode shapeType = ExtendedCode.PictureFrame;
		// 21600 by 21600 is the coordinate size of the shape type. The same values feed the
		// formulas and the tight-wrap coordinates.
		int num = 21600;
		int num2 = 21600;
		// The shapetype definition is written in three cases: for pictures with neither a
		// paragraph nor a cell owner, for any picture with a drawing shape, and for any picture
		// whose HasRightBorder or HasBottomBorder differs from 100. Otherwise only the type
		// reference on the shape is written.
		if ((rtfParagraph == null && cellOwner == null) || c != null || b.HasRightBorder != 100 || b.HasBottomBorder != 100)
		{
			a.WriteStartElement("shapetype", VmlNamespace);
			a.WriteAttributeString("id", "_x0000_t" + ((int)shapeType).ToString());
			a.WriteAttributeString("coordsize", num.ToString() + "," + num2.ToString());
			a.WriteAttributeString("o", "spt", OfficeNamespace, ((int)shapeType).ToString());
			a.WriteAttributeString("o", "preferrelative", OfficeNamespace, "t");
			// The path refers to formulas by zero-based position (@4, @5, @9, @11), so the f
			// elements below must keep their order. Inserting or removing one shifts every
			// reference.
			a.WriteAttributeString("path", "m@4@5l@4@11@9@11@9@5xe");
			a.WriteAttributeString("filled", ((RtfFilledObject)b).OwnerDocument ? "t" : "f");
			a.WriteAttributeString("stroked", "f");
			a.WriteStartElement("stroke", VmlNamespace);
			a.WriteAttributeString("joinstyle", "miter");
			a.WriteEndElement();
			a.WriteStartElement("formulas", VmlNamespace);
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "if lineDrawn pixelLineWidth 0");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum @0 1 0");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum 0 0 @1");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "prod @2 1 2");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			// Formulas 4, 5, 8 and 10 multiply by the coordinate size, and 9 and 11 add it.
			// Changing num or num2 therefore changes these as well as coordsize.
			a.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelWidth", num));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelHeight", num2));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum @0 0 1");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "prod @6 1 2");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelWidth", num));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("sum @8 {0} 0", num));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelHeight", num2));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("sum @10 {0} 0", num2));
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("path", VmlNamespace);
			a.WriteAttributeString("o", "extrusionok", OfficeNamespace, "f");
			a.WriteAttributeString("gradientshapeok", "t");
			a.WriteAttributeString("o", "connecttype", OfficeNamespace, "rect");
			a.WriteEndElement();
			a.WriteStartElement("lock", OfficeNamespace);
			a.WriteAttributeString("v", "ext", VmlNamespace, "edit");
			a.WriteAttributeString("aspectratio", "t");
			a.WriteEndElement();
			a.WriteEndElement();
		}
		// HasRightBorder and HasBottomBorder act as percentages of Width and Height. For Width 200
		// and HasRightBorder 50, 200*50/100 = 100 is written as width:100pt. Math.Round rounds
		// halves to the even neighbour.
		int num3 = (int)Math.Round((double)(b.Width * b.HasRightBorder / 100f));
		int num4 = (int)Math.Round((double)(b.Height * b.HasBottomBorder / 100f));
		a.WriteStartElement("shape", VmlNamespace);
		// The id uses the current shapeCounter, which is only incremented after the attributes are
		// written. Consecutive pictures therefore get consecutive _x0000_s numbers.
		a.WriteAttributeString("id", string.Format("_x0000_s{0}", this.shapeCounter));
		a.WriteAttributeString("type", "#_x0000_t" + ((int)shapeType).ToString());
		StringBuilder stringBuilder = new StringBuilder();
		// Only non-inline drawing shapes get absolute positioning with the fixed -.3pt and .3pt
		// margins. Inline shapes and pictures without a shape get only their size.
		if (c != null && c.Wrap != ShapeWrapType.Inline)
		{
			stringBuilder.Append("position:absolute;left:0;text-align:left;margin-left:-.3pt;margin-top:.3pt;");
		}
		stringBuilder.AppendFormat("width:{0}pt;height:{1}pt;", num3, num4);
		if (c != null)
		{
			stringBuilder.AppendFormat("z-index:{0};", (int)c.ZIndex);
		}
		// The style always ends with these positioning keys and no trailing semicolon, which is
		// why each earlier part ends with one.
		stringBuilder.Append("mso-position-horizontal:absolute;mso-position-horizontal-relative:text;mso-position-vertical:absolute;mso-position-vertical-relative:text");
		a.WriteAttributeString("style", stringBuilder.ToString());
		if (c != null)
		{
			switch (c.Wrap)
			{
			case ShapeWrapType.Around:
				a.WriteAttributeString("o", "allowoverlap", OfficeNamespace, "f");
				break;
			case ShapeWrapType.Tight:
				// With the fixed values, the coordinates come out as -35 0 -35 21558 21600 21558
				// 21600 0 -35 0 in the 21600 coordinate space of the shape type.
				a.WriteAttributeString("wrapcoords", string.Format("-{0} 0 -{0} {1} {2} {1} {3} 0 -{0} 0", new object[]
				{
					35,
					num - 42,
					num,
					num2
				}));
				a.WriteAttributeString("o", "allowoverlap", OfficeNamespace, "f");
				break;
			// Through writes a fill element instead of an allowoverlap attribute. It is not
			// matched by the wrap check below, so it gets no wrap element either.
			case ShapeWrapType.Through:
				a.WriteStartElement("fill", VmlNamespace);
				a.WriteAttributeString("opacity", "1");
				a.WriteAttributeString("o", "opacity2", OfficeNamespace, "1");
				a.WriteAttributeString("recolor", "f");
				a.WriteAttributeString("rotate", "f");
				a.WriteEndElement();
				break;
			}
		}
		this.shapeCounter++;
		// The relationship id is one plus the zero-based position of fileName in the list for
		// currentPartName, so the third listed image becomes rId3. That list must already exist
		// for this part and contain the name.
		int num5 = 1 + this.imageIdsByPart[this.currentPartName].IndexOf(fileName);
		a.WriteStartElement("imagedata", VmlNamespace);
		a.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", num5));
		a.WriteAttributeString("o", "title", OfficeNamespace, b.Title);
		a.WriteEndElement();
		// Only Around and Tight get a wrap element, typed through GetWrapTypeName. Other wrap
		// types get none.
		if (c != null && (c.Wrap == ShapeWrapType.Around || c.Wrap == ShapeWrapType.Tight))
		{
			a.WriteStartElement("wrap", OfficeWordNamespace);
			a.WriteAttributeString("type", this.GetWrapTypeName(c.Wrap));
			a.WriteEndElement();
		}
		// XmlWriter always closes the innermost open element. This call closes shape, the
		// conditional call closes pict, and the last call closes the self-opened paragraph, or
		// pict when there is no such paragraph.
		a.WriteEndElement();
		if (flag)
		{
			a.WriteEndElement();
		}
		a.WriteEndElement();
	}

	/// <summary>
	/// Builds a four-vertex outline of the canvas bounds at 20 per rounded unit and passes sizes of
	/// 0, so WriteCustomGeometry sizes the path from the bounding box. For example, Left 10, Top 5,
	/// Width 100 and Height 50 give vertices (200,100), (200,1100), (2200,1100), (2200,100) and a
	/// path of w 2001, h 1001.
	/// </summary>
	private void WriteRectangleGeometry(XmlWriter a, RtfDrawingCanvas b)
	{
		// Left and Top are clamped at 0 before scaling, but Width and Height are not, so a
		// negative position starts the outline at the origin.
		int num = 20 * (int)Math.Max(0.0, Math.Round((double)b.Left));
		int num2 = 20 * (int)Math.Max(0.0, Math.Round((double)b.Top));
		int num3 = 20 * (int)Math.Round((double)b.Width);
		int num4 = 20 * (int)Math.Round((double)b.Height);
		int[,] array = new int[,]
		{
			{
				num,
				num2
			},
			{
				num,
				num2 + num4
			},
			{
				num + num3,
				num2 + num4
			},
			{
				num + num3,
				num2
			}
		};
		// These are the segment codes as WriteCustomGeometry reads them. 16384 starts a moveTo,
		// 44032 sets the command to lnTo, 1 takes one vertex, 24577 closes using 24577 & 255 = 1
		// vertex, and 32768 is skipped. Here the fourth vertex is consumed by the close code.
		int[] array2 = new int[]
		{
			16384,
			44032,
			1,
			44032,
			1,
			44032,
			24577,
			32768
		};
		this.WriteCustomGeometry(a, array, array2, 0, 0);
	}

	/// <summary>
	/// Uses the shape's own path vertices and segments when they are present. Only when both are
	/// null does it build a closed rectangle of ShapeWidth by ShapeHeight starting at the origin.
	/// </summary>
	private void WriteShapeGeometry(XmlWriter a, RtfShape b)
	{
		int[,] array = b.PathVertices;
		int[] array2 = b.PathSegments;
		int num = 20 * (int)Math.Round((double)b.ShapeWidth);
		int num2 = 20 * (int)Math.Round((double)b.ShapeHeight);
		// If exactly one of the two arrays is null, no default is built, and WriteCustomGeometry
		// returns without writing anything.
		if (array == null && array2 == null)
		{
			int num3 = 0;
			int num4 = 0;
			int num5 = num;
			int num6 = num2;
			array = new int[,]
			{
				{
					num3,
					num4
				},
				{
					num3,
					num6
				},
				{
					num5,
					num6
				},
				{
					num5,
					num4
				},
				{
					num3,
					num4
				}
			};
			// This sequence has a fifth vertex equal to the first, and the close code consumes it.
			// Because that vertex matches the moveTo point, the path ends with an empty close
			// element rather than one carrying a point.
			array2 = new int[]
			{
				16384,
				44032,
				1,
				44032,
				1,
				44032,
				1,
				44032,
				24577,
				32768
			};
		}
		// Width and height are passed as minimum path sizes. WriteCustomGeometry grows them only
		// when the vertex span reaches them, so a default rectangle 2000 wide spans 2000 and gets
		// w 2001.
		this.WriteCustomGeometry(a, array, array2, num, num2);
	}

	/// <summary>
	/// Works in two passes. The first walks the segment codes in c, takes vertices from b in row
	/// order, collects alternating command names and point arrays in list, and tracks the bounding
	/// box. The second writes custGeom with a guide pair and a connection site per collected array,
	/// followed by a path built from those points.
	/// </summary>
	private void WriteCustomGeometry(XmlWriter a, int[,] b, int[] c, int d = 0, int e = 0)
	{
		if (b == null || c == null)
		{
			return;
		}
		int num = 0;
		int num2 = int.MaxValue;
		int num3 = int.MaxValue;
		int num4 = int.MinValue;
		int num5 = int.MinValue;
		string text = string.Empty;
		List<object> list = new List<object>();
		// Every moveTo entry in list refers to this same one-point array, so all of them hold the
		// most recent moveTo point. The close checks also compare against that point.
		PointF[] array = new PointF[1];
		// array2 is the pending point array. Once a case sets it, the block after the switch fills
		// it from b and appends it together with the current command name, then resets both.
		PointF[] array2 = null;
		for (int i = 0; i < c.Length; i++)
		{
			switch (c[i])
			{
			case 16384:
				text = "moveTo";
				array2 = array;
				break;
			// If vertices remain, close takes (code & 255) of them as its own points. If all
			// vertices are used, one of two things happens: when the last array is a single point
			// equal to the moveTo point, its command is renamed to close; otherwise close is
			// appended with the moveTo array.
			case 24577:
				text = "close";
				PointF[] array3 = (list.Count > 3) ? ((PointF[])list[list.Count - 1]) : new PointF[0];
				if (num < b.GetLength(0))
				{
					array2 = new PointF[c[i] & 255];
				}
				else if (array3.Length == 1 && array3[0] == array[0])
				{
					list[list.Count - 2] = text;
				}
				else
				{
					list.Add(text);
					list.Add(array);
				}
				break;
			// lnTo and cubicBezTo only set the command name. The point count comes from a
			// following code, such as 1 or 8193, which gives three points.
			case 44032:
				text = "lnTo";
				break;
			case 44288:
				text = "cubicBezTo";
				break;
			case 8193:
				array2 = new PointF[3];
				break;
			case 0:
			case 32768:
				break;
			// Any other code below 8192 is the point count for the pending command. Codes of 8192
			// and above that are not listed are ignored.
			default:
				if (c[i] < 8192)
				{
					array2 = new PointF[c[i]];
				}
				break;
			}
			if (array2 != null)
			{
				// The segment codes must not ask for more points than b has rows, since b[num, 0]
				// past the last row throws IndexOutOfRangeException. Each point read also widens
				// the bounding box.
				for (int j = 0; j < array2.Length; j++)
				{
					int num6 = b[num, 0];
					int num7 = b[num, 1];
					num2 = Math.Min(num6, num2);
					num3 = Math.Min(num7, num3);
					num4 = Math.Max(num6, num4);
					num5 = Math.Max(num7, num5);
					array2[j].X = (float)num6;
					array2[j].Y = (float)num7;
					num++;
				}
				list.Add(text);
				list.Add(array2);
				array2 = null;
				text = string.Empty;
			}
		}
		// The path size becomes span + 1 whenever the span reaches the given minimum. A span of
		// 500 with d 2000 keeps 2000, while a span of 2000 with d 2000 gives 2001.
		if (num4 - num2 >= d)
		{
			d = num4 - num2 + 1;
		}
		if (num5 - num3 >= e)
		{
			e = num5 - num3 + 1;
		}
		a.WriteStartElement("custGeom", DrawingMainNamespace);
		a.WriteStartElement("avLst", DrawingMainNamespace);
		a.WriteEndElement();
		num = 0;
		a.WriteStartElement("gdLst", DrawingMainNamespace);
		foreach (object obj in list)
		{
			// Guide names run T0, T1 and so on, two per non-empty point array. Writing stops once
			// 124 names exist, that is after 62 arrays. The connection list below uses the same
			// limit, so every cxn refers to a written guide.
			if (num >= 124)
			{
				break;
			}
			PointF[] array4 = obj as PointF[];
			if (array4 != null && array4.Length != 0)
			{
				for (int k = 0; k < array4.Length; k++)
				{
					a.WriteStartElement("gd", DrawingMainNamespace);
					a.WriteAttributeString("name", string.Format("T{0}", num));
					a.WriteAttributeString("fmla", string.Format("*/ {0} w {1}", array4[array4.Length - 1].X, d));
					a.WriteEndElement();
					a.WriteStartElement("gd", DrawingMainNamespace);
					a.WriteAttributeString("name", string.Format("T{0}", num + 1));
					a.WriteAttributeString("fmla", string.Format("*/ {0} h {1}", array4[array4.Length - 1].Y, e));
					a.WriteEndElement();
				}
				num += 2;
			}
		}
		a.WriteEndElement();
		a.WriteStartElement("ahLst", DrawingMainNamespace);
		a.WriteEndElement();
		num = 0;
		a.WriteStartElement("cxnLst", DrawingMainNamespace);
		foreach (object obj2 in list)
		{
			if (num >= 124)
			{
				break;
			}
			PointF[] array5 = obj2 as PointF[];
			if (array5 != null && array5.Length != 0)
			{
				for (int l = 0; l < array5.Length; l++)
				{
					a.WriteStartElement("cxn", DrawingMainNamespace);
					a.WriteAttributeString("ang", "0");
					a.WriteStartElement("pos", DrawingMainNamespace);
					a.WriteAttributeString("x", string.Format("T{0}", num));
					a.WriteAttributeString("y", string.Format("T{0}", num + 1));
					a.WriteEndElement();
					a.WriteEndElement();
				}
				num += 2;
			}
		}
		a.WriteEndElement();
		// The text rectangle covers the whole shape, from 0 at the top-left to the built-in r and
		// b guides.
		a.WriteStartElement("rect", DrawingMainNamespace);
		a.WriteAttributeString("b", "b");
		a.WriteAttributeString("r", "r");
		a.WriteAttributeString("t", "0");
		a.WriteAttributeString("l", "0");
		a.WriteEndElement();
		a.WriteStartElement("pathLst", DrawingMainNamespace);
		a.WriteStartElement("path", DrawingMainNamespace);
		a.WriteAttributeString("h", e.ToString());
		a.WriteAttributeString("w", d.ToString());
		// Each command name followed by a non-empty point array becomes one element with that name
		// and one pt child per point. A close whose single point equals the moveTo point is
		// written empty.
		for (int m = 0; m < list.Count; m++)
		{
			if (list[m] is string)
			{
				PointF[] array6 = m + 1 < list.Count ? (list[m + 1] as PointF[]) : new PointF[0];
				if (array6 != null && array6.Length != 0)
				{
					a.WriteStartElement(list[m].ToString(), DrawingMainNamespace);
					if (list[m].Equals("close") && array6.Length == array.Length && array6[0].Equals(array[0]))
					{
						a.WriteEndElement();
					}
					else
					{
						for (int n = 0; n < array6.Length; n++)
						{
							a.WriteStartElement("pt", DrawingMainNamespace);
							a.WriteAttributeString("x", array6[n].X.ToString());
							a.WriteAttributeString("y", array6[n].Y.ToString());
							a.WriteEndElement();
						}
						a.WriteEndElement();
					}
				}
			}
		}
		a.WriteEndElement();
		a.WriteEndElement();
		a.WriteEndElement();
	}

	/// <summary>
	/// Chooses the markup from document.ShapesWord2007Compatible. When the flag is false, it writes
	/// a DrawingML wpc canvas anchored inside a run; when true, it writes a VML group marked editas
	/// canvas.
	/// </summary>
	private void WriteDrawingCanvas(XmlWriter a, RtfDrawingCanvas b)
	{
		// These give the canvas size at 20 per unit and are used only as the VML group's
		// coordsize. The DrawingML branch works from Width and Height directly.
		int num3 = (int)Math.Round((double)(b.Width * 20f));
		int num4 = (int)Math.Round((double)(b.Height * 20f));
		if (!this.document.ShapesWord2007Compatible)
		{
			// Without an owning paragraph, a new one built from b.Owner is opened here and closed
			// at the end of this branch.
			bool flag = b.ParagraphOwner != null;
			if (!flag)
			{
				a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				this.WriteParagraphProperties(a, new RtfParagraph(b.Owner), null, true, false);
			}
			a.WriteStartElement("r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			a.WriteStartElement("rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			a.WriteElementString("noProof", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", string.Empty);
			a.WriteEndElement();
			a.WriteStartElement("AlternateContent", MarkupCompatibilityNs);
			a.WriteStartElement("Choice", MarkupCompatibilityNs);
			a.WriteAttributeString("Requires", "wpc");
			a.WriteStartElement("drawing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			a.WriteStartElement("anchor", WordDrawingNamespace);
			a.WriteAttributeString("distT", "0");
			a.WriteAttributeString("distB", "0");
			a.WriteAttributeString("distL", "114300");
			a.WriteAttributeString("distR", "114300");
			a.WriteAttributeString("simplePos", "0");
			a.WriteAttributeString("relativeHeight", "251660288");
			a.WriteAttributeString("behindDoc", b.IsBehindDocument ? "1" : "0");
			a.WriteAttributeString("locked", b.Inline ? "1" : "0");
			a.WriteAttributeString("layoutInCell", b.LayoutInCell ? "1" : "0");
			a.WriteAttributeString("allowOverlap", b.AllowOverlap ? "1" : "0");
			a.WriteStartElement("simplePos", WordDrawingNamespace);
			a.WriteAttributeString("x", "0");
			a.WriteAttributeString("y", "0");
			a.WriteEndElement();
			// With the Margin relation, the canvas Left is added to the offset. For example,
			// HorizontalPosition 10 and Left 5 pass 630 * 15 = 9450 to ToEmuString. The other
			// relations use HorizontalPosition alone.
			float num11 = b.HorizontalPosition;
			a.WriteStartElement("positionH", WordDrawingNamespace);
			switch (b.HorizontalPositionRelation)
			{
			case RtfCanvasRelationEnum.Page:
				a.WriteAttributeString("relativeFrom", "page");
				break;
			case RtfCanvasRelationEnum.Column:
				a.WriteAttributeString("relativeFrom", "column");
				break;
			case RtfCanvasRelationEnum.Margin:
				a.WriteAttributeString("relativeFrom", "margin");
				num11 += b.Left;
				break;
			default:
				a.WriteAttributeString("relativeFrom", "character");
				break;
			}
			a.WriteStartElement("posOffset", WordDrawingNamespace);
			a.WriteValue(this.ToEmuString(630f * num11));
			a.WriteEndElement();
			a.WriteEndElement();
			float num12 = b.VerticalPosition;
			a.WriteStartElement("positionV", WordDrawingNamespace);
			// Vertically, both Column and any unlisted relation map to line, while horizontally
			// Column maps to column.
			switch (b.VerticalPositionRelation)
			{
			case RtfCanvasRelationEnum.Page:
				a.WriteAttributeString("relativeFrom", "page");
				break;
			case RtfCanvasRelationEnum.Column:
				a.WriteAttributeString("relativeFrom", "line");
				break;
			case RtfCanvasRelationEnum.Margin:
				a.WriteAttributeString("relativeFrom", "margin");
				num12 += b.Top;
				break;
			default:
				a.WriteAttributeString("relativeFrom", "line");
				break;
			}
			a.WriteStartElement("posOffset", WordDrawingNamespace);
			a.WriteValue(this.ToEmuString(630f * num12));
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("extent", WordDrawingNamespace);
			// The extent uses the same 630 factor as the offsets, so a canvas of Width 100 passes
			// 63000 to ToEmuString.
			a.WriteAttributeString("cx", this.ToEmuString(630f * b.Width));
			a.WriteAttributeString("cy", this.ToEmuString(630f * b.Height));
			a.WriteEndElement();
			a.WriteStartElement("effectExtent", WordDrawingNamespace);
			a.WriteAttributeString("l", "0");
			a.WriteAttributeString("t", "0");
			a.WriteAttributeString("r", "0");
			a.WriteAttributeString("b", "0");
			a.WriteEndElement();
			a.WriteStartElement("wrapNone", WordDrawingNamespace);
			a.WriteEndElement();
			a.WriteStartElement("docPr", WordDrawingNamespace);
			a.WriteAttributeString("id", b.Id.ToString());
			a.WriteAttributeString("name", "Canvas 2");
			a.WriteEndElement();
			a.WriteStartElement("cNvGraphicFramePr", WordDrawingNamespace);
			a.WriteStartElement("graphicFrameLocks", DrawingMainNamespace);
			a.WriteAttributeString("xmlns", "a", null, DrawingMainNamespace);
			a.WriteAttributeString("noChangeAspect", "1");
			a.WriteAttributeString("noMove", "1");
			a.WriteAttributeString("noResize", "1");
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("graphic", DrawingMainNamespace);
			a.WriteAttributeString("xmlns", "a", null, DrawingMainNamespace);
			a.WriteStartElement("graphicData", DrawingMainNamespace);
			a.WriteAttributeString("uri", WordCanvasNamespace);
			a.WriteStartElement("wpc", WordCanvasNamespace);
			a.WriteStartElement("bg", WordCanvasNamespace);
			a.WriteStartElement("noFill", DrawingMainNamespace);
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("whole", WordCanvasNamespace);
			a.WriteStartElement("ln", DrawingMainNamespace);
			a.WriteStartElement("noFill", DrawingMainNamespace);
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteEndElement();
			int num13 = 1;
			if (this.shapeCountsByType.ContainsKey(ExtendedCode.NotPrimitive))
			{
				num13 += this.shapeCountsByType[ExtendedCode.NotPrimitive];
			}
			else
			{
				this.shapeCountsByType.Add(ExtendedCode.NotPrimitive, num13);
			}
			// ShapeKey values follow the canvas Id: with Id 5 and three shapes, the keys are 6, 7
			// and 8. The third WriteShape argument is true only for the first shape of each
			// ShapeType in this canvas, because the type is recorded after the call.
			int num15 = b.Id;
			List<ExtendedCode> list = new List<ExtendedCode>();
			foreach (RtfShape rtfShape in b.Shapes)
			{
				rtfShape.ShapeKey = ++num15;
				bool flag2 = !list.Contains(rtfShape.ShapeType);
				this.WriteShape(a, rtfShape, flag2);
				if (flag2)
				{
					list.Add(rtfShape.ShapeType);
				}
			}
			// These calls close wpc, graphicData and graphic. The size-relative elements that
			// follow belong to anchor.
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("sizeRelH", WordDrawing2010Ns);
			a.WriteAttributeString("relativeFrom", "page");
			a.WriteStartElement("pctWidth", WordDrawing2010Ns);
			a.WriteValue(0);
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("sizeRelV", WordDrawing2010Ns);
			a.WriteAttributeString("relativeFrom", "page");
			a.WriteStartElement("pctHeight", WordDrawing2010Ns);
			a.WriteValue(0);
			a.WriteEndElement();
			a.WriteEndElement();
			// These calls close anchor, drawing, Choice, AlternateContent and the run, in that
			// order.
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteEndElement();
			// Only a self-opened paragraph is closed here. With an owning paragraph, the caller's
			// element stays open.
			if (!flag)
			{
				a.WriteEndElement();
				return;
			}
		}
		else
		{
			// This branch always opens w:pict directly, with no paragraph or run around it, even
			// when ParagraphOwner is null.
			a.WriteStartElement("pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			string text;
			// The default relation yields an empty name, and empty names are left out of the style
			// entirely.
			switch (b.HorizontalPositionRelation)
			{
			case RtfCanvasRelationEnum.Column:
				text = "column";
				break;
			case RtfCanvasRelationEnum.Margin:
				text = "margin";
				break;
			case RtfCanvasRelationEnum.Page:
				text = "page";
				break;
			default:
				text = string.Empty;
				break;
			}
			string text2;
			switch (b.VerticalPositionRelation)
			{
			case RtfCanvasRelationEnum.Column:
				text2 = "column";
				break;
			case RtfCanvasRelationEnum.Margin:
				text2 = "margin";
				break;
			case RtfCanvasRelationEnum.Page:
				text2 = "page";
				break;
			default:
				text2 = string.Empty;
				break;
			}
			float num17 = b.HorizontalPosition;
			float num18 = b.VerticalPosition;
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat("position:{0};", "absolute");
			// Unlike the DrawingML branch, Left and Top are always added to the position here,
			// whatever the relation.
			stringBuilder.AppendFormat("margin-left:{0};", this.ToPointString(b.Left + num17));
			stringBuilder.AppendFormat("margin-top:{0};", this.ToPointString(b.Top + num18));
			stringBuilder.AppendFormat("width:{0};", this.ToPointString(b.Width));
			stringBuilder.AppendFormat("height:{0};", this.ToPointString(b.Height));
			stringBuilder.AppendFormat("z-index:{0}", (int)b.ZIndex);
			if (text != string.Empty)
			{
				stringBuilder.AppendFormat(";mso-position-horizontal-relative:{0}", text);
			}
			if (text2 != string.Empty)
			{
				stringBuilder.AppendFormat(";mso-position-vertical-relative:{0}", text2);
			}
			a.WriteStartElement("group", VmlNamespace);
			// The Id is written as four uppercase hex digits: Id 26 gives _x0000_s001A.
			a.WriteAttributeString("id", "_x0000_s" + b.Id.ToString("X4"));
			a.WriteAttributeString("editas", "canvas");
			a.WriteAttributeString("style", stringBuilder.ToString());
			// coordsize must be written before num3 and num4 are reset to 21600 for the shape type
			// below.
			a.WriteAttributeString("coordsize", string.Format("{0},{1}", num3, num4));
			a.WriteStartElement("lock", OfficeNamespace);
			a.WriteAttributeString("v", "ext", VmlNamespace, "edit");
			a.WriteAttributeString("rotation", "t");
			a.WriteAttributeString("aspectratio", "t");
			a.WriteAttributeString("position", "t");
			a.WriteEndElement();
			num3 = 21600;
			num4 = 21600;
			ExtendedCode shapeType = ExtendedCode.PictureFrame;
			// This is the same picture-frame shapetype as in WritePictureShape, but with filled
			// always f. Its path also depends on the formula order.
			a.WriteStartElement("shapetype", VmlNamespace);
			a.WriteAttributeString("id", "_x0000_t" + ((int)shapeType).ToString());
			a.WriteAttributeString("coordsize", num3.ToString() + "," + num4.ToString());
			a.WriteAttributeString("o", "spt", OfficeNamespace, ((int)shapeType).ToString());
			a.WriteAttributeString("o", "preferrelative", OfficeNamespace, "t");
			a.WriteAttributeString("path", "m@4@5l@4@11@9@11@9@5xe");
			a.WriteAttributeString("filled", "f");
			a.WriteAttributeString("stroked", "f");
			a.WriteStartElement("stroke", VmlNamespace);
			a.WriteAttributeString("joinstyle", "miter");
			a.WriteEndElement();
			a.WriteStartElement("formulas", VmlNamespace);
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "if lineDrawn pixelLineWidth 0");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum @0 1 0");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum 0 0 @1");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "prod @2 1 2");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelWidth", num3));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @3 {0} pixelHeight", num4));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "sum @0 0 1");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", "prod @6 1 2");
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelWidth", num3));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("sum @8 {0} 0", num3));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("prod @7 {0} pixelHeight", num4));
			a.WriteEndElement();
			a.WriteStartElement("f", VmlNamespace);
			a.WriteAttributeString("eqn", string.Format("sum @10 {0} 0", num4));
			a.WriteEndElement();
			a.WriteEndElement();
			a.WriteStartElement("path", VmlNamespace);
			a.WriteAttributeString("o", "extrusionok", OfficeNamespace, "f");
			a.WriteAttributeString("gradientshapeok", "t");
			a.WriteAttributeString("o", "connecttype", OfficeNamespace, "rect");
			a.WriteEndElement();
			a.WriteStartElement("lock", OfficeNamespace);
			a.WriteAttributeString("v", "ext", VmlNamespace, "edit");
			a.WriteAttributeString("aspectratio", "t");
			a.WriteEndElement();
			a.WriteEndElement();
			// Uses the same numbering and first-of-type rule as the DrawingML branch. The shapes
			// are written inside the group, which is closed before pict.
			int num19 = b.Id;
			List<ExtendedCode> list2 = new List<ExtendedCode>();
			foreach (RtfShape rtfShape2 in b.Shapes)
			{
				rtfShape2.ShapeKey = ++num19;
				bool flag3 = !list2.Contains(rtfShape2.ShapeType);
				this.WriteShape(a, rtfShape2, flag3);
				if (flag3)
				{
					list2.Add(rtfShape2.ShapeType);
				}
			}
			a.WriteEndElement();
			a.WriteEndElement();
		}
	}
}
