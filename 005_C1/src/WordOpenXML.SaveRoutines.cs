/*
 * Writes three WordprocessingML XML parts of a DOCX package, the styles, settings and web settings
 * parts, each into the XmlWriter it is given. Each method produces one whole XML document: a
 * standalone declaration, a line break, a root element in the "w" namespace with its namespace
 * declarations, fixed or document-derived children, and a closing WriteEndDocument. Because each
 * method begins with WriteStartDocument, it needs a writer that has not written anything yet. The
 * styles writer reads this.document's default font and style collection. It also changes that
 * collection by filling in missing style titles and names, so those values stay on the document
 * after saving. Property and border output for styles goes through the class's shared helpers
 * (WriteParagraphProperties, WriteRunProperties, WriteBorders, WriteCellMargins, TwipsToDxa).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using C1.Word;
using C1.Word.Objects;
using C1.Util;

internal partial class DocxBodyWriter
{
    /// <summary>
    /// Main WordprocessingML namespace; every element and attribute below is written in it under
    /// the "w" prefix.
    /// </summary>
    private const string ns_w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

    #region written parts
    /// <summary>
    /// Writes the styles part in order: document defaults, then latent style exceptions from a
    /// fixed table, then one w:style per entry in the document's style collection.
    /// </summary>
    private void WriteStyles(XmlWriter xmlWriter)
    {
        // Passing true writes standalone="yes" in the XML declaration, and the raw newline that
        // follows places the root element on its own line.
        xmlWriter.WriteStartDocument(true);
        xmlWriter.WriteRaw(Environment.NewLine);
        xmlWriter.WriteStartElement("w", "styles", ns_w);
        WriteNSDeclarations(xmlWriter, PartNamespaces.Common);
        xmlWriter.WriteStartElement("docDefaults", ns_w);
        xmlWriter.WriteStartElement("rPrDefault", ns_w);
        xmlWriter.WriteStartElement("rPr", ns_w);
        // The default font's name fills the ascii, hAnsi and complex-script font slots, while the
        // East Asian slot always gets the fixed name written below.
        Font font = this.document.DefaultFont;
        xmlWriter.WriteStartElement("rFonts", ns_w);
        xmlWriter.WriteAttributeString("w", "ascii", ns_w, font.Name);
        xmlWriter.WriteAttributeString("w", "eastAsia", ns_w, "SimSun");
        xmlWriter.WriteAttributeString("w", "hAnsi", ns_w, font.Name);
        xmlWriter.WriteAttributeString("w", "cs", ns_w, font.Name);
        xmlWriter.WriteEndElement();

        // The current UI culture of the process doing the save sets only the East Asian language,
        // so the same document can produce different output on different machines; the other two
        // languages are fixed.
        CultureInfo currentCulture = CultureInfo.CurrentUICulture;
        xmlWriter.WriteStartElement("lang", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "en-US");
        xmlWriter.WriteAttributeString("w", "eastAsia", ns_w, currentCulture.Name);
        xmlWriter.WriteAttributeString("w", "bidi", ns_w, "ar-SA");
        xmlWriter.WriteEndElement();

        // w:sz counts half-points, so the point size is doubled and truncated: 10.5 pt becomes 21
        // and 11.3 pt gives 22.6, which truncates to 22. sz and szCs share the value.
        string size = ((int)(2f * font.Size)).ToString();
        xmlWriter.WriteStartElement("sz", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, size);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("szCs", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, size);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        // Default paragraph spacing: with lineRule "auto" the line value is in 240ths of a line,
        // so 240 means single spacing, and there is no space after paragraphs.
        xmlWriter.WriteStartElement("pPrDefault", ns_w);
        xmlWriter.WriteStartElement("pPr", ns_w);
        xmlWriter.WriteStartElement("spacing", ns_w);
        xmlWriter.WriteAttributeString("w", "lineRule", ns_w, "auto");
        xmlWriter.WriteAttributeString("w", "line", ns_w, "240");
        xmlWriter.WriteAttributeString("w", "after", ns_w, "0");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("versionOfBuiltInStylenames", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "7");
        xmlWriter.WriteEndElement();

        // Columns per row: style name, semi-hidden flag, UI priority (-1 means leave it out),
        // unhide-when-used flag, quick-format flag. The loop below turns each row into one
        // lsdException.
        object[,] standartStyles = new object[,]
		{
			{"Normal", false, 0, false, true},
			{"heading 1", false, 9, false, true},
			{"heading 2", false, 9, false, true},
			{"heading 3", false, 9, false, true},
			{"heading 4", true, 9, true, true},
			{"heading 5", true, 9, true, true},
			{"heading 6", true, 9, true, true},
			{"heading 7", true, 9, true, true},
			{"heading 8", true, 9, true, true},
			{"heading 9", true, 9, true, true},
			{"toc 1", true, 39, true, true},
			{"toc 2", true, 39, true, true},
			{"toc 3", true, 39, true, true},
			{"toc 4", true, 39, true, true},
			{"toc 5", true, 39, true, true},
			{"toc 6", true, 39, true, true},
			{"toc 7", true, 39, true, true},
			{"toc 8", true, 39, true, true},
			{"toc 9", true, 39, true, true},
			{"caption", false, 35, false, true},
			{"Title", false, 10, false, true},
			{"Default Paragraph Font", true, -1, false, false},
			{"Subtitle", false, 11, false, true},
			{"Strong", false, 22, false, true},
			{"Emphasis", false, 20, false, true},
			{"Table Grid", false, 40, false, false},
			{"Placeholder Text", true, -1, false, false},
			{"No Spacing", false, 1, false, true},
			{"B2 Light Shading", false, 40, false, false},
			{"B2 Light List", false, 40, false, false},
			{"B2 Light Grid", false, 40, false, false},
			{"B2 Medium Shading 1", false, 40, false, false},
			{"B2 Medium Shading 2", false, 40, false, false},
			{"B2 Medium List 1", false, 40, false, false},
			{"B2 Medium List 2", false, 40, false, false},
			{"B2 Medium Grid 1", false, 40, false, false},
			{"B2 Medium Grid 2", false, 40, false, false},
			{"B2 Medium Grid 3", false, 40, false, false},
			{"B2 Dark List", false, 40, false, false},
			{"B2 Colorful Shading", false, 40, false, false},
			{"B2 Colorful List", false, 40, false, false},
			{"B2 Colorful Grid", false, 40, false, false},
			{"B2 Light Shading Accent 1", false, 41, false, false},
			{"B2 Light List Accent 1", false, 41, false, false},
			{"B2 Light Grid Accent 1", false, 41, false, false},
			{"B2 Medium Shading 1 Accent 1", false, 41, false, false},
			{"B2 Medium Shading 2 Accent 1", false, 41, false, false},
			{"B2 Medium List 1 Accent 1", false, 41, false, false},
			{"Revision", true, -1, false, false},
			{"List Paragraph", false, 34, false, true},
			{"Quote", false, 29, false, true},
			{"Intense Quote", false, 30, false, true},
			{"B2 Medium List 2 Accent 1", false, 41, false, false},
			{"B2 Medium Grid 1 Accent 1", false, 41, false, false},
			{"B2 Medium Grid 2 Accent 1", false, 41, false, false},
			{"B2 Medium Grid 3 Accent 1", false, 41, false, false},
			{"B2 Dark List Accent 1", false, 41, false, false},
			{"B2 Colorful Shading Accent 1", false, 41, false, false},
			{"B2 Colorful List Accent 1", false, 41, false, false},
			{"B2 Colorful Grid Accent 1", false, 41, false, false},
			{"B2 Light Shading Accent 2", false, 42, false, false},
			{"B2 Light List Accent 2", false, 42, false, false},
			{"B2 Light Grid Accent 2", false, 42, false, false},
			{"B2 Medium Shading 1 Accent 2", false, 42, false, false},
			{"B2 Medium Shading 2 Accent 2", false, 42, false, false},
			{"B2 Medium List 1 Accent 2", false, 42, false, false},
			{"B2 Medium List 2 Accent 2", false, 42, false, false},
			{"B2 Medium Grid 1 Accent 2", false, 42, false, false},
			{"B2 Medium Grid 2 Accent 2", false, 42, false, false},
			{"B2 Medium Grid 3 Accent 2", false, 42, false, false},
			{"B2 Dark List Accent 2", false, 42, false, false},
			{"B2 Colorful Shading Accent 2", false, 42, false, false},
			{"B2 Colorful List Accent 2", false, 42, false, false},
			{"B2 Colorful Grid Accent 2", false, 42, false, false},
			{"B2 Light Shading Accent 3", false, 43, false, false},
			{"B2 Light List Accent 3", false, 43, false, false},
			{"B2 Light Grid Accent 3", false, 43, false, false},
			{"B2 Medium Shading 1 Accent 3", false, 43, false, false},
			{"B2 Medium Shading 2 Accent 3", false, 43, false, false},
			{"B2 Medium List 1 Accent 3", false, 43, false, false},
			{"B2 Medium List 2 Accent 3", false, 43, false, false},
			{"B2 Medium Grid 1 Accent 3", false, 43, false, false},
			{"B2 Medium Grid 2 Accent 3", false, 43, false, false},
			{"B2 Medium Grid 3 Accent 3", false, 43, false, false},
			{"B2 Dark List Accent 3", false, 43, false, false},
			{"B2 Colorful Shading Accent 3", false, 43, false, false},
			{"B2 Colorful List Accent 3", false, 43, false, false},
			{"B2 Colorful Grid Accent 3", false, 43, false, false},
			{"B2 Light Shading Accent 4", false, 44, false, false},
			{"B2 Light List Accent 4", false, 44, false, false},
			{"B2 Light Grid Accent 4", false, 44, false, false},
			{"B2 Medium Shading 1 Accent 4", false, 44, false, false},
			{"B2 Medium Shading 2 Accent 4", false, 44, false, false},
			{"B2 Medium List 1 Accent 4", false, 44, false, false},
			{"B2 Medium List 2 Accent 4", false, 44, false, false},
			{"B2 Medium Grid 1 Accent 4", false, 44, false, false},
			{"B2 Medium Grid 2 Accent 4", false, 44, false, false},
			{"B2 Medium Grid 3 Accent 4", false, 44, false, false},
			{"B2 Dark List Accent 4", false, 44, false, false},
			{"B2 Colorful Shading Accent 4", false, 44, false, false},
			{"B2 Colorful List Accent 4", false, 44, false, false},
			{"B2 Colorful Grid Accent 4", false, 44, false, false},
			{"B2 Light Shading Accent 5", false, 45, false, false},
			{"B2 Light List Accent 5", false, 45, false, false},
			{"B2 Light Grid Accent 5", false, 45, false, false},
			{"B2 Medium Shading 1 Accent 5", false, 45, false, false},
			{"B2 Medium Shading 2 Accent 5", false, 45, false, false},
			{"B2 Medium List 1 Accent 5", false, 45, false, false},
			{"B2 Medium List 2 Accent 5", false, 45, false, false},
			{"B2 Medium Grid 1 Accent 5", false, 45, false, false},
			{"B2 Medium Grid 2 Accent 5", false, 45, false, false},
			{"B2 Dark List Accent 5", false, 45, false, false},
			{"B2 Colorful Shading Accent 5", false, 45, false, false},
			{"B2 Colorful List Accent 5", false, 45, false, false},
			{"B2 Colorful Grid Accent 5", false, 45, false, false},
			{"B2 Light Shading Accent 6", false, 46, false, false},
			{"B2 Light List Accent 6", false, 46, false, false},
			{"B2 Light Grid Accent 6", false, 46, false, false},
			{"B2 Medium Shading 1 Accent 6", false, 46, false, false},
			{"B2 Medium Shading 2 Accent 6", false, 46, false, false},
			{"B2 Medium List 1 Accent 6", false, 46, false, false},
			{"B2 Medium List 2 Accent 6", false, 46, false, false},
			{"B2 Medium Grid 1 Accent 6", false, 46, false, false},
			{"B2 Medium Grid 2 Accent 6", false, 46, false, false},
			{"B2 Medium Grid 3 Accent 6", false, 46, false, false},
			{"B2 Dark List Accent 6", false, 46, false, false},
			{"B2 Colorful Shading Accent 6", false, 46, false, false},
			{"B2 Colorful List Accent 6", false, 46, false, false},
			{"B2 Colorful Grid Accent 6", false, 46, false, false},
			{"Subtle Emphasis", false, 19, false, true},
			{"Intense Emphasis", false, 21, false, true},
			{"Subtle Reference", false, 31, false, true},
			{"Intense Reference", false, 32, false, true},
			{"Book Title", false, 33, false, true}
		};
        // These defaults (semi-hidden on, unhide-when-used on, quick format off) decide which
        // attributes each exception must write to override them; count is fixed at 256 whatever
        // the table length.
        xmlWriter.WriteStartElement("latentStyles", ns_w);
        xmlWriter.WriteAttributeString("w", "defLockedState", ns_w, "off");
        xmlWriter.WriteAttributeString("w", "defUIPriority", ns_w, "99");
        xmlWriter.WriteAttributeString("w", "defSemiHidden", ns_w, "on");
        xmlWriter.WriteAttributeString("w", "defUnhideWhenUsed", ns_w, "on");
        xmlWriter.WriteAttributeString("w", "defQFormat", ns_w, "off");
        xmlWriter.WriteAttributeString("w", "count", ns_w, "256");
        // Writes an attribute only where a row differs from the latentStyles defaults. "Normal"
        // gets semiHidden off, uiPriority 0, unhideWhenUsed off and qFormat on, while "Revision"
        // gets only its name because it matches every default and its priority is -1.
        for (int index = 0; index < standartStyles.GetLength(0); index++)
        {
            xmlWriter.WriteStartElement("lsdException", ns_w);
            xmlWriter.WriteAttributeString("w", "name", ns_w, (string)standartStyles[index, 0]);
            if (!(bool)standartStyles[index, 1])
            {
                xmlWriter.WriteAttributeString("w", "semiHidden", ns_w, "off");
            }
            if ((int)standartStyles[index, 2] >= 0)
            {
                xmlWriter.WriteAttributeString("w", "uiPriority", ns_w, ((int)standartStyles[index, 2]).ToString());
            }
            if (!(bool)standartStyles[index, 3])
            {
                xmlWriter.WriteAttributeString("w", "unhideWhenUsed", ns_w, "off");
            }
            if ((bool)standartStyles[index, 4])
            {
                xmlWriter.WriteAttributeString("w", "qFormat", ns_w, "on");
            }
            xmlWriter.WriteEndElement();
        }
        xmlWriter.WriteEndElement();
        // Counter for generated style ids. It starts at -1 so the first unnamed style gets "a",
        // then "a0", "a1" and so on. Styles that already have a name do not move it.
        int notTitledStyles = -1;
        // Titles and names assigned in this loop are stored on the document's style objects, so a
        // later save finds them already set and does not regenerate them.
        foreach (RtfStyle rtfStyle in this.document.Content.Styles)
        {
            string type = string.Empty;
            // The type tests run in this order and the first match wins. A style matching none of
            // them keeps an empty type, is written with w:type="" and gets no type-specific
            // children from the switch.
            if (rtfStyle is RtfListStyle)
            {
                type = "numbering";
                if (string.IsNullOrEmpty(rtfStyle.Title))
                {
                    rtfStyle.Title = "No List";
                }
            }
            else if (rtfStyle is RtfTableStyle)
            {
                type = "table";
                if (string.IsNullOrEmpty(rtfStyle.Title))
                {
                    rtfStyle.Title = "Normal Table";
                }
            }
            else if (rtfStyle is RtfParagraphStyle)
            {
                type = "paragraph";
                if (string.IsNullOrEmpty(rtfStyle.Title))
                {
                    rtfStyle.Title = "Normal";
                }
            }
            else if (rtfStyle is RtfCharacterStyle)
            {
                type = "character";
                if (string.IsNullOrEmpty(rtfStyle.Title))
                {
                    rtfStyle.Title = "Default Paragraph Font";
                }
            }
            if (string.IsNullOrEmpty(rtfStyle.Name))
            {
                // Trace: with the counter at -1 the name is "a" and the counter becomes 0; the
                // next unnamed style gets "a0" and leaves the counter at 1.
                rtfStyle.Name = notTitledStyles < 0 ? "a" : string.Format("a{0}", notTitledStyles);
                notTitledStyles++;
            }

            xmlWriter.WriteStartElement("style", ns_w);
            xmlWriter.WriteAttributeString("w", "type", ns_w, type);
            // Every style without a base is marked as a default, so each root style of each type
            // carries w:default="1".
            if (rtfStyle.BasedOn == null)
            {
                xmlWriter.WriteAttributeString("w", "default", ns_w, "1");
            }

            // The style id is the Name, which may have been generated just above. basedOn below
            // references the base style's Name as it stands at this point in the loop.
            xmlWriter.WriteAttributeString("w", "styleId", ns_w, rtfStyle.Name);
            xmlWriter.WriteStartElement("name", ns_w);
            xmlWriter.WriteAttributeString("w", "val", ns_w, rtfStyle.Title);
            xmlWriter.WriteEndElement();
            if (rtfStyle.BasedOn != null)
            {
                xmlWriter.WriteStartElement("basedOn", ns_w);
                xmlWriter.WriteAttributeString("w", "val", ns_w, rtfStyle.BasedOn.Name);
                xmlWriter.WriteEndElement();
            }
            // The value is written as w:uiPriority only when it is positive; zero or negative
            // leaves the element out.
            if (rtfStyle.ShapeKey > 0)
            {
                xmlWriter.WriteStartElement("uiPriority", ns_w);
                xmlWriter.WriteAttributeString("w", "val", ns_w, rtfStyle.ShapeKey.ToString());
                xmlWriter.WriteEndElement();
            }

            switch (type)
            {

                // Paragraph styles always get an empty qFormat. Their paragraph and run settings
                // are passed together with the base style's settings, or with null when the base
                // is missing or is not a paragraph style.
                case "paragraph":
                    RtfParagraphStyle rtfBasePS = rtfStyle.BasedOn as RtfParagraphStyle;
                    xmlWriter.WriteStartElement("qFormat", ns_w);
                    xmlWriter.WriteEndElement();
                    WriteParagraphProperties(xmlWriter, ((RtfParagraphStyle)rtfStyle).Paragraph, rtfBasePS == null ? (RtfParagraph)null : rtfBasePS.Paragraph, true, false);
                    WriteRunProperties(xmlWriter, ((RtfParagraphStyle)rtfStyle).String, rtfBasePS == null ? null : rtfBasePS.String, false, false, false);
                    break;
                // Character styles get only the semiHidden and unhideWhenUsed markers, with no run
                // properties.
                case "character":
                    xmlWriter.WriteStartElement("semiHidden", ns_w);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("unhideWhenUsed", ns_w);
                    xmlWriter.WriteEndElement();
                    break;
                case "table":
                    RtfTableStyle ts = (RtfTableStyle)rtfStyle;
                    // The cast requires a table style's BasedOn to be null or another table style;
                    // any other base type throws InvalidCastException here.
                    RtfTableStyle ts_parent = (RtfTableStyle)rtfStyle.BasedOn;

                    xmlWriter.WriteStartElement("semiHidden", ns_w);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("unhideWhenUsed", ns_w);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("tblPr", ns_w);
                    xmlWriter.WriteStartElement("tblInd", ns_w);
                    // The table's left indent is always written, converted by TwipsToDxa and
                    // tagged with type "dxa".
                    xmlWriter.WriteAttributeString("w", "w", ns_w, TwipsToDxa(ts.Table.LeftIndent));
                    xmlWriter.WriteAttributeString("w", "type", ns_w, "dxa");
                    xmlWriter.WriteEndElement();
                    // Borders are written only when the table's border settings are marked as
                    // modified, and cell margins only when at least one padding side is positive.
                    // Otherwise tblPr holds just the indent.
                    if (ts.Table.ModifiedBorders)
                    {
                        WriteBorders(xmlWriter, "tblBorders", ts.Table);
                    }
                    if (ts.Cell.LeftPadding > 0.0F || ts.Cell.TopPadding > 0.0F || ts.Cell.RightPadding > 0.0F || ts.Cell.BottomPadding > 0.0F)
                    {
                        WriteCellMargins(xmlWriter, "tblCellMar", ts.Cell);
                    }
                    xmlWriter.WriteEndElement();
                    break;
            }
            xmlWriter.WriteEndElement();
        }
        // Closes w:styles; WriteEndDocument then closes anything still open and finishes the
        // document.
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
    }

    /// <summary>
    /// Writes the settings part. Apart from the compatibility branch and the theme font language,
    /// its output is the same fixed set of elements for every document.
    /// </summary>
    private void WriteSettings(XmlWriter xmlWriter)
    {
        xmlWriter.WriteStartDocument(true);
        xmlWriter.WriteRaw(Environment.NewLine);
        xmlWriter.WriteStartElement("w", "settings", ns_w);
        // The settings root uses its own namespace set, which is needed by the Office and VML
        // elements in shapeDefaults at the end.
        WriteNSDeclarations(xmlWriter, PartNamespaces.Settings);
        xmlWriter.WriteStartElement("zoom", ns_w);
        xmlWriter.WriteAttributeString("w", "percent", ns_w, "100");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("bordersDoNotSurroundHeader", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("bordersDoNotSurroundFooter", ns_w);
        xmlWriter.WriteEndElement();
        // The default tab stop is in twips, 1440 per inch, so 720 gives a tab stop every half
        // inch.
        xmlWriter.WriteStartElement("defaultTabStop", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "720");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("characterSpacingControl", ns_w);
        // The attribute value is the same in both modes. ShapesWord2007Compatible chooses the
        // compatibility block below.
        xmlWriter.WriteAttributeString("w", "val", ns_w, "doNotCompress");
        xmlWriter.WriteEndElement();
        // These compat flags are written for every document; only the last entry depends on the
        // compatibility mode.
        xmlWriter.WriteStartElement("compat", ns_w);
        xmlWriter.WriteStartElement("spaceForUL", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("balanceSingleByteDoubleByteWidth", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("doNotLeaveBackslashAlone", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("ulTrailSpace", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("doNotExpandShiftReturn", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("adjustLineHeightInTable", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("doNotUseHTMLParagraphAutoSpacing", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("splitPgBreakAndParaMark", ns_w);
        xmlWriter.WriteEndElement();
        // In Word 2007 compatible mode a single flag is written; otherwise two compatSetting
        // entries name the compatibility mode and enable OpenType features.
        if (this.document.ShapesWord2007Compatible)
        {
            xmlWriter.WriteStartElement("useWord97LineBreakRules", ns_w);
            xmlWriter.WriteEndElement();
        }
        else
        {
            xmlWriter.WriteStartElement("compatSetting", ns_w);
            xmlWriter.WriteAttributeString("w", "val", ns_w, "15");
            xmlWriter.WriteAttributeString("w", "uri", ns_w, "http://schemas.microsoft.com/office/word");
            xmlWriter.WriteAttributeString("w", "name", ns_w, "compatibilityMode");
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement("compatSetting", ns_w);
            xmlWriter.WriteAttributeString("w", "val", ns_w, "1");
            xmlWriter.WriteAttributeString("w", "uri", ns_w, "http://schemas.microsoft.com/office/word");
            xmlWriter.WriteAttributeString("w", "name", ns_w, "enableOpenTypeFeatures");
            xmlWriter.WriteEndElement();
        }
        xmlWriter.WriteEndElement();
        // The revision-save ids are a fixed list, and the rsidRoot value written below is one of
        // its entries, so every saved file carries the same ids.
        List<string> rsids = new List<string>();
        rsids.Add("00000000");
        rsids.Add("0001323F");
        rsids.Add("00C96063");
        xmlWriter.WriteStartElement("rsids", ns_w);
        xmlWriter.WriteStartElement("rsidRoot", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "0001323F");
        xmlWriter.WriteEndElement();
        // Each list entry becomes one w:rsid in list order; the ToString call returns the string
        // it is given.
        for (int i = 0; i < rsids.Count; i++)
        {
            xmlWriter.WriteStartElement("rsid", ns_w);
            xmlWriter.WriteAttributeString("w", "val", ns_w, rsids[i].ToString());
            xmlWriter.WriteEndElement();
        }
        xmlWriter.WriteEndElement();
        // Fixed math layout defaults, all written with the "w" prefix in ns_w.
        xmlWriter.WriteStartElement("mathPr", ns_w);
        xmlWriter.WriteStartElement("mathFont", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "Cambria Math");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("brkBin", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "before");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("brkBinSub", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "--");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("smallFrac", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "off");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("dispDef", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("lMargin", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "0");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("rMargin", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "0");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("defJc", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "centerGroup");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("wrapIndent", ns_w);
        // Also in twips, so the math wrap indent is one inch.
        xmlWriter.WriteAttributeString("w", "val", ns_w, "1440");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("intLim", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "subSup");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("naryLim", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, "undOvr");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        // Like the East Asian language in the styles part, the theme font language comes from the
        // current UI culture of the process doing the save.
        xmlWriter.WriteStartElement("themeFontLang", ns_w);
        xmlWriter.WriteAttributeString("w", "val", ns_w, CultureInfo.CurrentUICulture.Name);
        xmlWriter.WriteEndElement();
        // Maps each color slot to a theme color. Background and text slots map to light and dark,
        // and the accent and hyperlink slots map to themselves.
        xmlWriter.WriteStartElement("clrSchemeMapping", ns_w);
        xmlWriter.WriteAttributeString("w", "bg1", ns_w, "light1");
        xmlWriter.WriteAttributeString("w", "t1", ns_w, "dark1");
        xmlWriter.WriteAttributeString("w", "bg2", ns_w, "light2");
        xmlWriter.WriteAttributeString("w", "t2", ns_w, "dark2");
        xmlWriter.WriteAttributeString("w", "accent1", ns_w, "accent1");
        xmlWriter.WriteAttributeString("w", "accent2", ns_w, "accent2");
        xmlWriter.WriteAttributeString("w", "accent3", ns_w, "accent3");
        xmlWriter.WriteAttributeString("w", "accent4", ns_w, "accent4");
        xmlWriter.WriteAttributeString("w", "accent5", ns_w, "accent5");
        xmlWriter.WriteAttributeString("w", "accent6", ns_w, "accent6");
        xmlWriter.WriteAttributeString("w", "hyperlink", ns_w, "hyperlink");
        xmlWriter.WriteAttributeString("w", "followedHyperlink", ns_w, "followedHyperlink");
        xmlWriter.WriteEndElement();
        // The children are in the Office namespace and their ext attribute in the VML namespace;
        // spidmax and data have no prefix and are written with no namespace.
        xmlWriter.WriteStartElement("shapeDefaults", ns_w);
        xmlWriter.WriteStartElement("shapedefaults", OfficeNamespace);
        xmlWriter.WriteAttributeString("v", "ext", VmlNamespace, "edit");
        xmlWriter.WriteAttributeString("spidmax", "2050");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("shapelayout", OfficeNamespace);
        xmlWriter.WriteAttributeString("v", "ext", VmlNamespace, "edit");
        xmlWriter.WriteStartElement("idmap", OfficeNamespace);
        xmlWriter.WriteAttributeString("v", "ext", VmlNamespace, "edit");
        xmlWriter.WriteAttributeString("data", "1");
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement(); // w:shapeDefaults
        // Closes w:settings.
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
    }

    /// <summary>
    /// Writes the web settings part: a root with the common namespace declarations and two empty
    /// flag elements, the same for every document.
    /// </summary>
    private void WriteWebSettings(XmlWriter xmlWriter)
    {
        xmlWriter.WriteStartDocument(true);
        xmlWriter.WriteRaw(Environment.NewLine);
        xmlWriter.WriteStartElement("w", "webSettings", ns_w);
        WriteNSDeclarations(xmlWriter, PartNamespaces.Common);
        xmlWriter.WriteStartElement("optimizeForBrowser", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteStartElement("allowPNG", ns_w);
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndElement();
        xmlWriter.WriteEndDocument();
    }
    #endregion
}
