/*
 * Turns the RTF object model into WordprocessingML elements through an XmlWriter: paragraphs, text
 * runs, hyperlinks, bookmarks, breaks, structured document tags and fields. WriteParagraph opens a
 * p, calls WriteParagraphProperties for pPr, then passes each content object to WriteObject. Text
 * becomes runs through WriteRun, WriteRunProperties and WriteFontProperties, which write only what
 * differs from a base paragraph style, a base run or the document defaults. Instance state carries
 * between calls: currentStyleName is "Hyperlink" while hyperlink children are written,
 * pendingPageBreak is set by a page break and cleared by the next bookmark outside a paragraph,
 * and bookmarkNames and imageIdsByPart hand out ids. Each method opens and closes its own
 * elements, so callers must invoke it where its element is valid, for example runs inside a p.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Xml;
using C1;
using C1.Word;
using C1.Word.Objects;
using Font = C1.Util.Font;

internal partial class DocxBodyWriter
{
	/// <summary>
	/// Writes one pPr block. When baseParagraph is given, spacing and indents are compared with it
	/// so that only overrides are written. Children are emitted in the order of the code below.
	/// </summary>
	private void WriteParagraphProperties(XmlWriter writer, RtfParagraph paragraph, RtfParagraph baseParagraph = null, bool writeRunProperties = true, bool isStyle = false)
	{
		writer.WriteStartElement("pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		this.WriteBorders(writer, "bBdr", paragraph);
		RtfParagraphStyle paragraphStyle = paragraph.Style;
		// A paragraph with a named style gets pStyle, and writeRunProperties is cleared. The rPr
		// block further down is then skipped unless the paragraph is a list item.
		if (paragraphStyle != null && !string.IsNullOrEmpty(paragraphStyle.Name))
		{
			writer.WriteStartElement("pStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", paragraphStyle.Name);
			writer.WriteEndElement();
			writeRunProperties = false;
		}
		int listId;
		int listLevel;
		bool isListItem = paragraph.TryGetListInfo(out listId, out listLevel);
		// Uses a non-short-circuit '|', so both sides are evaluated. Numbering and shading are
		// written for paragraphs in a cell, paragraphs with no paragraph owner, and list items.
		// Other nested paragraphs get neither.
		if ((paragraph.CellOwner != null || paragraph.ParagraphOwner == null) | isListItem)
		{
			if (isListItem)
			{
				writer.WriteStartElement("numPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteStartElement("ilvl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", listLevel.ToString());
				writer.WriteEndElement();
				writer.WriteStartElement("numId", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", listId.ToString());
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			// Shading is written only for a non-transparent back filling. Black and transparent
			// white are the fallbacks FormatColor receives for the fore and back colors.
			if (!RtfColor.IsTransparent(paragraph.BackFilling))
			{
				writer.WriteStartElement("shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.GetPatternName(paragraph.Pattern));
				writer.WriteAttributeString("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.FormatColor(paragraph.ForeFilling, Color.FromArgb(255, 0, 0, 0)));
				writer.WriteAttributeString("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.FormatColor(paragraph.BackFilling, Color.FromArgb(0, 255, 255, 255)));
				writer.WriteEndElement();
			}
		}
		// listIndent is an offset added to every tab position and to the left indent. It stays 0
		// when the paragraph has no tab indents. Example: HasHorizontalGrid 0, ListLevelIndent 18
		// and a tab at 36 give a tab pos of ToTwips(54).
		float listIndent = 0f;
		float[] tabIndents = paragraph.TabIndents;
		if (tabIndents != null && tabIndents.Length != 0)
		{
			if (paragraph.HasHorizontalGrid != 0f)
			{
				listIndent = paragraph.HasHorizontalGrid;
			}
			else
			{
				listIndent = this.document.ListLevelIndent;
			}
			writer.WriteStartElement("tabs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			for (int i = 0; i < tabIndents.Length; i++)
			{
				writer.WriteStartElement("tab", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				// Tabs of a paragraph owned by an RtfListLevel are numbering tabs; all others are
				// left tabs.
				writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", (paragraph.Owner is RtfListLevel) ? "num" : "left");
				writer.WriteAttributeString("w", "pos", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(listIndent + tabIndents[i]));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		// The spacing element is considered only when there is no base or one of the three values
		// differs from it. It is then written only if some value is off its default: 0 for before
		// and after, 12 for line spacing.
		if (baseParagraph == null || baseParagraph.SpacesBefore != paragraph.SpacesBefore || baseParagraph.SpacesAfter != paragraph.SpacesAfter || !(baseParagraph.SpaceBetweenLines == paragraph.SpaceBetweenLines))
		{
			if (paragraph.SpacesAfter > 0f || paragraph.SpacesBefore > 0f || paragraph.SpaceBetweenLines != 12f)
			{
				writer.WriteStartElement("spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				// Each attribute is also checked against the base. Example: base before 6,
				// paragraph before 6 and after 3 writes only after.
				if (paragraph.SpacesBefore > 0f && (baseParagraph == null || baseParagraph.SpacesBefore != paragraph.SpacesBefore))
				{
					writer.WriteAttributeString("w", "before", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(paragraph.SpacesBefore));
				}
				if (paragraph.SpacesAfter > 0f && (baseParagraph == null || baseParagraph.SpacesAfter != paragraph.SpacesAfter))
				{
					writer.WriteAttributeString("w", "after", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(Math.Max(0f, paragraph.SpacesAfter)));
				}
				if (paragraph.SpaceBetweenLines != 12f && (baseParagraph == null || baseParagraph.SpaceBetweenLines != paragraph.SpaceBetweenLines))
				{
					writer.WriteAttributeString("w", "line", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(paragraph.SpaceBetweenLines));
					// atLeast makes the line value a minimum line height rather than an exact one.
					writer.WriteAttributeString("w", "lineRule", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "atLeast");
				}
				writer.WriteEndElement();
			}
		}
		// Same pattern as spacing: the ind element is considered only when there is no base or an
		// indent differs from it, and written only when some indent is nonzero.
		if (baseParagraph == null || baseParagraph.FirstLineIndent != paragraph.FirstLineIndent || baseParagraph.LeftIndent != paragraph.LeftIndent || !(baseParagraph.RightIndent == paragraph.RightIndent))
		{
			if (paragraph.FirstLineIndent != 0f || paragraph.LeftIndent != 0f || paragraph.RightIndent != 0f)
			{
				writer.WriteStartElement("ind", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				// leftChars is written whenever it is non-negative, even if LeftIndent is 0.
				if (paragraph.LeftChars >= 0)
				{
					writer.WriteAttributeString("w", "leftChars", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.FormatInteger(paragraph.LeftChars));
				}
				if (paragraph.LeftIndent != 0f)
				{
					writer.WriteAttributeString("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(listIndent + paragraph.LeftIndent));
				}
				if (paragraph.RightIndent != 0f)
				{
					writer.WriteAttributeString("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(paragraph.RightIndent));
				}
				if (paragraph.FirstLineIndent != 0f)
				{
					writer.WriteAttributeString("w", "firstLine", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(paragraph.FirstLineIndent));
				}
				// The hanging indent comes from HasHorizontalGrid. Without it, list-level
				// paragraphs fall back to the document's ListLevelIndent.
				if (paragraph.HasHorizontalGrid != 0f)
				{
					writer.WriteAttributeString("w", "hanging", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(paragraph.HasHorizontalGrid));
				}
				else if (this.document.ListLevelIndent != 0f && paragraph.Owner is RtfListLevel)
				{
					writer.WriteAttributeString("w", "hanging", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.ToTwips(this.document.ListLevelIndent));
				}
				writer.WriteEndElement();
			}
		}
		// The non-short-circuit '|' lets list items get paragraph-mark run properties even when a
		// style suppressed them above.
		if (writeRunProperties | isListItem)
		{
			// A temporary RtfString carries the paragraph's common font, colors and culture so
			// that WriteRunProperties can be reused. No base run is passed, so it compares against
			// document defaults only.
			RtfString rtfString2 = new RtfString(paragraph);
			rtfString2.Text = paragraph.OwnerDocument;
			rtfString2.Font = paragraph.CommonFont();
			rtfString2.Culture = paragraph.IsNoBorder;
			rtfString2.ForeColor = paragraph.CommonForeColor();
			rtfString2.BackColor = paragraph.CommonBackColor();
			this.WriteRunProperties(writer, rtfString2, null, false, false, false);
		}
		RtfHorizontalAlignment alignment = paragraph.Alignment;
		// A paragraph holding only a picture and having no alignment of its own takes the
		// picture's alignment.
		if (paragraph.Content.Count == 1 && alignment == RtfHorizontalAlignment.Undefined)
		{
			RtfObject rtfObject = paragraph.Content[0];
			if (rtfObject is RtfPicture)
			{
				alignment = ((RtfPicture)rtfObject).Alignment;
			}
		}
		// Undefined alignment writes no jc, leaving alignment to the style or defaults.
		if (alignment != RtfHorizontalAlignment.Undefined)
		{
			writer.WriteStartElement("jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.GetAlignmentName(alignment));
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a paragraph and may split it into several sibling p elements. Inside a paragraph with
	/// more than one object, an empty-text RtfString acts as a split marker.
	/// </summary>
	private void WriteParagraph(XmlWriter writer, RtfParagraph paragraph)
	{
		writer.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		RtfParagraphStyle style = paragraph.Style;
		// The style's own paragraph is the base, so only direct formatting that differs from the
		// style is written.
		this.WriteParagraphProperties(writer, paragraph, (style != null) ? style.Paragraph : null, true, false);
		int count = paragraph.Content.Count;
		// An empty paragraph still gets one run from a blank RtfString carrying the paragraph's
		// fore color.
		if (count == 0)
		{
			RtfString rtfString = new RtfString(paragraph);
			rtfString.ForeColor = paragraph.ForeColor;
			this.WriteObject(writer, rtfString);
		}
		// rtfParagraph is the current target. While it is the paragraph itself, objects are
		// written straight into this p. A split marker sets it to null, and the next object then
		// creates a clone that collects the objects after it. Example: content A, "", B, C writes
		// A here and appends B and C to one clone.
		RtfParagraph rtfParagraph = paragraph;
		List<RtfParagraph> list = new List<RtfParagraph>();
		for (int i = 0; i < count; i++)
		{
			RtfObject rtfObject = paragraph.Content[i];
			// Objects reporting IsEmpty are skipped entirely and do not affect splitting.
			if (!rtfObject.IsEmpty)
			{
				if (count > 1 && rtfObject is RtfString && ((RtfString)rtfObject).Text.Equals(string.Empty))
				{
					rtfParagraph = null;
				}
				else
				{
					if (rtfParagraph == null)
					{
						rtfParagraph = (RtfParagraph)paragraph.Clone();
						rtfParagraph.Owner = paragraph.Owner;
						list.Add(rtfParagraph);
					}
					if (rtfParagraph == paragraph)
					{
						// A drawing canvas is wrapped in its own run with noProof. That run is
						// closed after WriteObject returns.
						if (rtfObject is RtfDrawingCanvas)
						{
							writer.WriteStartElement("r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
							writer.WriteStartElement("rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
							writer.WriteStartElement("noProof", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
							writer.WriteEndElement();
							writer.WriteEndElement();
						}
						this.WriteObject(writer, rtfObject);
						if (rtfObject is RtfDrawingCanvas)
						{
							writer.WriteEndElement();
						}
					}
					else
					{
						rtfParagraph.Content.Add(rtfObject);
					}
				}
			}
		}
		// The p is closed before the split paragraphs are written, so they become siblings rather
		// than nested paragraphs.
		writer.WriteEndElement();
		foreach (RtfParagraph splitParagraph in list)
		{
			// Recursive. A clone can split again if it holds further markers.
			this.WriteParagraph(writer, splitParagraph);
		}
	}

	/// <summary>
	/// Writes font-related rPr children, emitting only what differs from baseFont. A null base
	/// writes everything. Bold, italic and strikeout are written only when set on this font and not
	/// on the base, so a base that has them and a font that lacks them writes nothing.
	/// </summary>
	private void WriteFontProperties(XmlWriter writer, Font font, Font baseFont = null, bool eastAsia = false, bool skipSize = false, bool defaultHint = false)
	{
		if (baseFont == null || !font.Name.Equals(baseFont.Name))
		{
			writer.WriteStartElement("rFonts", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "ascii", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", font.Name);
			writer.WriteAttributeString("w", "hAnsi", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", font.Name);
			if (eastAsia)
			{
				writer.WriteAttributeString("w", "eastAsia", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", font.Name);
			}
			// eastAsia adds both the eastAsia font attribute and the eastAsia hint. defaultHint
			// applies only when eastAsia is false.
			if (eastAsia)
			{
				writer.WriteAttributeString("w", "hint", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "eastAsia");
			}
			else if (defaultHint)
			{
				writer.WriteAttributeString("w", "hint", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "default");
			}
			writer.WriteEndElement();
		}
		if (!skipSize && (baseFont == null || font.Size != baseFont.Size))
		{
			// Sizes are written in half-points, truncated by the int cast. Example: 10.5 gives 21
			// and 10.75 also gives 21.
			string value = ((int)(2f * font.Size)).ToString();
			writer.WriteStartElement("sz", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", value);
			writer.WriteEndElement();
			writer.WriteStartElement("szCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", value);
			writer.WriteEndElement();
		}
		if (font.Bold && (baseFont == null || !baseFont.Bold))
		{
			writer.WriteStartElement("b", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteEndElement();
			writer.WriteStartElement("bCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteEndElement();
		}
		if (font.Italic && (baseFont == null || !baseFont.Italic))
		{
			writer.WriteStartElement("i", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteEndElement();
			writer.WriteStartElement("iCs", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteEndElement();
		}
		if (font.Strikeout && (baseFont == null || !baseFont.Strikeout))
		{
			writer.WriteStartElement("strike", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Two fonts match when name, style and size are all equal.
	/// </summary>
	private bool FontsMatch(Font first, Font second)
	{
		return first.Name.Equals(second.Name) && first.Style == second.Style && first.Size == second.Size;
	}

	/// <summary>
	/// Writes one rPr for a run. Each property is emitted only when it differs from baseText, or
	/// from the document defaults when there is no base. force overrides the default-font and
	/// fore-color checks.
	/// </summary>
	private void WriteRunProperties(XmlWriter writer, RtfString text, RtfString baseText = null, bool skipSize = false, bool force = false, bool defaultHint = false)
	{
		Font font = text.Font;
		// A run counts as east Asian if it is flagged so or its text is detected as CJK. This
		// affects the rFonts attributes and the lang rule below.
		bool isEastAsia = text.IsEastAsia || RtfString.IsCJK(text.Text);
		writer.WriteStartElement("rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// currentStyleName is set by WriteHyperlink for the duration of its children, which adds
		// rStyle to their runs.
		if (this.currentStyleName != null && this.currentStyleName.Length > 0)
		{
			writer.WriteStartElement("rStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.currentStyleName);
			writer.WriteEndElement();
		}
		// The whole font block is skipped when the font equals the document default, unless force
		// is set. When written, it is compared against baseText's font or the default font.
		if (!this.FontsMatch(font, this.document.DefaultFont) || force)
		{
			Font font2 = (baseText != null) ? baseText.Font : this.document.DefaultFont;
			this.WriteFontProperties(writer, font, font2, isEastAsia, skipSize, defaultHint);
		}
		if (text.Underline != RtfUnderlineStyle.None && (baseText == null || baseText.Underline != text.Underline))
		{
			writer.WriteStartElement("u", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.GetUnderlineName(text.Underline));
			writer.WriteEndElement();
		}
		// Subscript takes precedence: when both flags are set, only subscript is written.
		if (text.Subscript && (baseText == null || baseText.Subscript != text.Subscript))
		{
			writer.WriteStartElement("vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "subscript");
			writer.WriteEndElement();
		}
		else if (text.Superscript && (baseText == null || baseText.Superscript != text.Superscript))
		{
			writer.WriteStartElement("vertAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "superscript");
			writer.WriteEndElement();
		}
		if (text.Expand != 0f && (baseText == null || baseText.Expand != text.Expand))
		{
			writer.WriteStartElement("spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			// Expand is multiplied by 20 and rounded. Example: 0.5 becomes 10 and 1.26 becomes 25.
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", ((int)Math.Round((double)(text.Expand * 20f))).ToString());
			writer.WriteEndElement();
		}
		if (text.ForeColor != this.document.DefaultForeColor && ((baseText == null || baseText.ForeColor != text.ForeColor) | force))
		{
			// A non-empty but transparent fore color hides the text with vanish instead of writing
			// a color.
			if (!RtfColor.IsEmpty(text.ForeColor) && RtfColor.IsTransparent(text.ForeColor))
			{
				writer.WriteStartElement("vanish", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteEndElement();
			}
			if (!RtfColor.IsTransparent(text.ForeColor))
			{
				// When skipSize is true, black is not written as an explicit color.
				if (!skipSize || !RtfColor.IsBlack(text.ForeColor))
				{
					writer.WriteStartElement("color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", global::C1.Word.C1WordDocument.ColorToHex(text.ForeColor));
					writer.WriteEndElement();
				}
			}
		}
		if (baseText == null || baseText.BackColor != text.BackColor)
		{
			// White and transparent backgrounds write nothing. A color that ColorToName can name
			// becomes a highlight. A result starting with "#" is written as a clear shd with that
			// hex fill.
			if (!RtfColor.IsWhite(text.BackColor) && !RtfColor.IsTransparent(text.BackColor))
			{
				string colorName = global::C1.Word.C1WordDocument.ColorToName(text.BackColor, true);
				if (!colorName.StartsWith("#"))
				{
					writer.WriteStartElement("highlight", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", colorName);
					writer.WriteEndElement();
				}
				else
				{
					writer.WriteStartElement("shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "clear");
					writer.WriteAttributeString("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "auto");
					writer.WriteAttributeString("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", global::C1.Word.C1WordDocument.ColorToHex(text.BackColor));
					writer.WriteEndElement();
				}
			}
		}
		if (baseText == null || baseText.Culture != text.Culture)
		{
			if (text.Culture != this.document.CurrentCulture)
			{
				string name = text.Culture.Name;
				// '|' binds tighter than '&&' here. The name must be non-empty, and then either
				// not start with "en-" or the run must be east Asian. Example: "fr-FR" is written,
				// and "en-GB" is written only for east Asian text.
				if (!string.IsNullOrEmpty(name) && !name.StartsWith("en-") | isEastAsia)
				{
					writer.WriteStartElement("lang", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", name);
					writer.WriteEndElement();
				}
			}
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one w:r for an RtfString, using the owning paragraph style's string as the base for
	/// run properties.
	/// </summary>
	private void WriteRun(XmlWriter writer, RtfString text)
	{
		writer.WriteStartElement("r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		RtfParagraphStyle rtfParagraphStyle = (text.ParagraphOwner != null) ? text.ParagraphOwner.Style : null;
		this.WriteRunProperties(writer, text, (rtfParagraphStyle != null) ? rtfParagraphStyle.String : null, false, false, false);
		// Text made up only of NUL characters produces a run holding only rPr.
		if (text.Text.Trim(new char[]
		{
			'\0'
		}).Length > 0)
		{
			// Tabs become tab elements between t elements. Example: "a\tb" writes t(a), tab, t(b).
			// "\tx" writes tab, t(x), because empty parts are skipped.
			string[] array = text.Text.Split(new char[]
			{
				'\t'
			});
			for (int i = 0; i < array.Length; i++)
			{
				if (i > 0)
				{
					writer.WriteStartElement("tab", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					writer.WriteEndElement();
				}
				string part = array[i];
				if (part.Length != 0)
				{
					writer.WriteStartElement("t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
					// Leading or trailing spaces need xml:space="preserve"; otherwise consumers
					// may drop them.
					if (part.StartsWith(" ") || part.EndsWith(" "))
					{
						writer.WriteAttributeString("xml", "space", null, "preserve");
					}
					writer.WriteValue(RtfString.ConvertAnsiQuotes(part));
					writer.WriteEndElement();
				}
			}
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Flattens nested IRtfContent recursively and writes only the leaf objects, in order.
	/// </summary>
	private void WriteObjects(XmlWriter writer, RtfObject rtfObject)
	{
		IRtfContent rtfContent = rtfObject as IRtfContent;
		if (rtfContent == null)
		{
			this.WriteObject(writer, rtfObject);
			return;
		}
		foreach (RtfObject child in rtfContent)
		{
			this.WriteObjects(writer, child);
		}
	}

	/// <summary>
	/// Writes a w:hyperlink. Outside a paragraph it is wrapped in its own p whose pPr carries the
	/// current culture's lang.
	/// </summary>
	private void WriteHyperlink(XmlWriter writer, RtfHyperlink hyperlink)
	{
		RtfParagraph rtfParagraph = hyperlink.ParagraphOwner;
		if (rtfParagraph == null)
		{
			writer.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteStartElement("pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteStartElement("lang", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.document.CurrentCulture.Name);
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		string text = hyperlink.Target;
		RtfParagraphContent rtfParagraphContent = hyperlink.Content;
		writer.WriteStartElement("hyperlink", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		writer.WriteAttributeString("w", "history", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "1");
		// Content with more than one object is written as an internal anchor to the target. Its
		// flattened children are written without the Hyperlink run style.
		if (rtfParagraphContent.Count > 1)
		{
			writer.WriteAttributeString("w", "anchor", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", text);
			this.WriteObjects(writer, hyperlink);
		}
		else
		{
			// A target matching a bookmark name is prefixed with "#" before the relationship
			// lookup.
			if (this.document.Bookmarks.Names.Contains(text))
			{
				text = "#" + text;
			}
			// The relationship id is the 1-based position of the target in the current part's
			// imageIdsByPart list. A new target is appended. Example: with 2 entries already
			// listed, a new target gets rId3, and a repeated target reuses its id.
			int relationIndex = 1 + this.imageIdsByPart[this.currentPartName].IndexOf(text);
			if (relationIndex == 0)
			{
				relationIndex = 1 + this.imageIdsByPart[this.currentPartName].Count;
				this.imageIdsByPart[this.currentPartName].Add(text);
			}
			writer.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", relationIndex));
			// Sets the run style for the children. The finally block clears it even if writing
			// throws, so later runs are not styled as hyperlinks.
			this.currentStyleName = "Hyperlink";
			try
			{
				// A hyperlink with no content displays its target text.
				if (rtfParagraphContent.Count == 0)
				{
					rtfParagraphContent = new RtfParagraphContent(hyperlink);
					rtfParagraphContent.Add(new RtfString(hyperlink.Target));
				}
				foreach (RtfObject child in rtfParagraphContent)
				{
					this.WriteObject(writer, child);
				}
			}
			finally
			{
				this.currentStyleName = null;
			}
		}
		writer.WriteEndElement();
		if (rtfParagraph == null)
		{
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes bookmarkStart or bookmarkEnd. First, a pending page break is followed by an empty
	/// paragraph when the bookmark sits outside a paragraph.
	/// </summary>
	private void WriteBookmark(XmlWriter writer, RtfBookmark bookmark)
	{
		if (this.pendingPageBreak && bookmark.ParagraphOwner == null)
		{
			this.WriteParagraph(writer, new RtfParagraph(this.document.CurrentSection));
			this.pendingPageBreak = false;
		}
		string name = bookmark.Name;
		// An empty name writes nothing, though the pending page break above has already been
		// handled.
		if (name.Equals(string.Empty))
		{
			return;
		}
		// The id is the name's index in bookmarkNames, so a start and end with the same name share
		// an id. Example: the first new name gets 0 and the second gets 1.
		int bookmarkId = this.bookmarkNames.IndexOf(name);
		if (bookmarkId == -1)
		{
			bookmarkId = this.bookmarkNames.Count;
			this.bookmarkNames.Add(name);
		}
		string localName = null;
		if (bookmark is RtfBookmarkStart)
		{
			localName = "bookmarkStart";
		}
		else if (bookmark is RtfBookmarkEnd)
		{
			localName = "bookmarkEnd";
		}
		writer.WriteStartElement(localName, "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		writer.WriteAttributeString("w", "id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", bookmarkId.ToString());
		if (bookmark is RtfBookmarkStart)
		{
			// Only the start element carries the name; the end element is matched by id.
			writer.WriteAttributeString("w", "name", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", name);
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes a break. Inside a paragraph it gets its own run using the paragraph's font and any
	/// non-black fore color.
	/// </summary>
	private void WriteBreak(XmlWriter writer, RtfBreak rtfBreak)
	{
		RtfParagraph rtfParagraph = rtfBreak.ParagraphOwner;
		if (rtfParagraph != null)
		{
			writer.WriteStartElement("r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteStartElement("rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			this.WriteFontProperties(writer, rtfParagraph.Font, null, false, false, false);
			if (!RtfColor.IsBlack(rtfParagraph.ForeColor))
			{
				writer.WriteStartElement("color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
				writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", this.FormatColor(rtfParagraph.ForeColor, Color.FromArgb(255, 0, 0, 0)));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		else if (rtfBreak is RtfLineBreak && rtfBreak.Owner is RtfInnerContent && rtfBreak.Owner.Owner is RtfSection)
		{
			rtfParagraph = new RtfParagraph(rtfBreak.Owner);
			this.WriteParagraph(writer, rtfParagraph);
			return;
		}
		writer.WriteStartElement("br", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		string value = null;
		// A page break sets pendingPageBreak for WriteBookmark. A line break writes br with no
		// type attribute, because the empty string is filtered out below. A column break gets type
		// column.
		if (rtfBreak is RtfPageBreak)
		{
			value = "page";
			this.pendingPageBreak = true;
		}
		else if (rtfBreak is RtfLineBreak)
		{
			value = string.Empty;
		}
		else if (rtfBreak is RtfColumnBreak)
		{
			value = "column";
		}
		if (!string.IsNullOrEmpty(value))
		{
			writer.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", value);
		}
		writer.WriteEndElement();
		// Closes the run opened for breaks inside a paragraph.
		if (rtfParagraph != null)
		{
			writer.WriteEndElement();
		}
	}

	/// <summary>
	/// Writes a structured document tag. sdtPr uses SdtText's run properties with the default hint,
	/// and sdtEndPr uses SdtEndText's.
	/// </summary>
	private void WriteSdt(XmlWriter writer, RtfSdtContent sdt)
	{
		writer.WriteStartElement("sdt", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		writer.WriteStartElement("sdtPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		this.WriteRunProperties(writer, sdt.SdtText, null, false, false, true);
		// An Id of 0 omits the id element.
		if (sdt.Id != 0)
		{
			writer.WriteStartElement("id", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", sdt.Id.ToString());
			writer.WriteEndElement();
		}
		writer.WriteStartElement("docPartObj", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		writer.WriteStartElement("docPartGallery", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// docPartGallery and docPartUnique are always written, but each carries a val only when
		// its string is non-empty.
		if (!string.IsNullOrEmpty(sdt.PartGallery))
		{
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", sdt.PartGallery);
		}
		writer.WriteEndElement();
		writer.WriteStartElement("docPartUnique", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		if (!string.IsNullOrEmpty(sdt.PartUnique))
		{
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", sdt.PartUnique);
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteEndElement();
		writer.WriteStartElement("sdtEndPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		this.WriteRunProperties(writer, sdt.SdtEndText, null, false, false, false);
		writer.WriteEndElement();
		RtfTocField tocField = sdt.TocField;
		writer.WriteStartElement("sdtContent", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The tag's content is written first. A TOC field is then closed with an end fldChar run
		// in a paragraph of its own.
		this.WriteContent(writer, sdt, false);
		if (tocField != null)
		{
			writer.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			this.WriteFieldRun(writer, tocField, SextState.Sext3);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		writer.WriteEndElement();
	}

	/// <summary>
	/// Writes one run of a field. The state selects which part: begin, separate, end, instruction
	/// text or the result value. Any other state yields a run with only rPr.
	/// </summary>
	private void WriteFieldRun(XmlWriter writer, RtfSimpleField field, SextState state)
	{
		writer.WriteStartElement("r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		writer.WriteStartElement("rPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// Uses the owning paragraph's font, falling back to the document's current font.
		Font font = this.document.CurrentFont;
		if (field.ParagraphOwner != null)
		{
			font = field.ParagraphOwner.Font;
		}
		this.WriteFontProperties(writer, font, null, false, false, false);
		if (field.OwnerDocument != this.document.CurrentCulture && !string.IsNullOrWhiteSpace(field.OwnerDocument.Name))
		{
			writer.WriteStartElement("lang", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", field.OwnerDocument.Name);
			writer.WriteEndElement();
		}
		writer.WriteEndElement();
		switch (state)
		{
		case SextState.Sext1:
			writer.WriteStartElement("fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "begin");
			writer.WriteEndElement();
			break;
		case SextState.Sext2:
			writer.WriteStartElement("fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "separate");
			writer.WriteEndElement();
			break;
		case SextState.Sext3:
			writer.WriteStartElement("fldChar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("w", "fldCharType", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "end");
			writer.WriteEndElement();
			break;
		case SextState.Sext4:
			writer.WriteStartElement("instrText", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			writer.WriteAttributeString("xml", "space", null, "preserve");
			// UniqueName is written as the field instruction, and whitespace is preserved.
			writer.WriteValue(field.UniqueName);
			writer.WriteEndElement();
			break;
		case SextState.Sext5:
			writer.WriteStartElement("t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
			// The value is written via ToString(), so callers must not pass Sext5 when Value is
			// null.
			writer.WriteValue(field.Value.ToString());
			writer.WriteEndElement();
			break;
		}
		writer.WriteEndElement();
	}

	/// <summary>
	/// Emits a field's runs in order: begin, then instruction. A complex field adds only a separate
	/// run and no end run here. A simple field with a value adds separate, the value and end.
	/// Without a value it writes just begin, instruction and end.
	/// </summary>
	private void WriteSimpleField(XmlWriter writer, RtfSimpleField field)
	{
		RtfParagraph rtfParagraph = field.ParagraphOwner;
		// A field outside a paragraph is wrapped in its own p, which is closed at the end.
		if (rtfParagraph == null)
		{
			writer.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		}
		bool isComplex = field is RtfComplexField;
		this.WriteFieldRun(writer, field, SextState.Sext1);
		this.WriteFieldRun(writer, field, SextState.Sext4);
		if (isComplex)
		{
			this.WriteFieldRun(writer, field, SextState.Sext2);
		}
		else if (field.Value != null)
		{
			this.WriteFieldRun(writer, field, SextState.Sext2);
			this.WriteFieldRun(writer, field, SextState.Sext5);
		}
		if (!isComplex)
		{
			this.WriteFieldRun(writer, field, SextState.Sext3);
		}
		if (rtfParagraph == null)
		{
			writer.WriteEndElement();
		}
	}
}
