/*
 * Converts an in-memory table and section model into WordprocessingML elements on an XmlWriter.
 * WriteTable builds a sorted list of column x positions, either from the table's Bounds or by
 * merging cell right edges across rows, and hands it to WriteRow. WriteRow passes that list and a
 * running x position to WriteCell for each cell, and WriteCell returns where the next cell starts.
 * WriteSection groups loose inline content into paragraphs, writes its sectPr through
 * WriteSectionProperties and then recurses into subsections. Every method closes each element it
 * opens, so the writer ends at the nesting depth it started at.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using C1.Util;
using C1.Word;
using C1.Word.Objects;

internal partial class DocxBodyWriter
{
    /// <summary>
    /// Writes the tbl element in three parts in this order: table properties, a tblGrid built from
    /// a sorted list of x positions starting at 0, and one tr per row. The same position list is
    /// shared with WriteRow and WriteCell, so its last entry is the full row width and each pair of
    /// neighbouring entries bounds one grid column.
    /// </summary>
    private void WriteTable(System.Xml.XmlWriter a, RtfTable b)
    {
        a.WriteStartElement("tbl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // Write properties of the table.
        a.WriteStartElement("tblPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // Table style
        if (b.Style != null && this.document.p_c.p_g.Contains(b.Style))
        {
            // The style reference is written only when the table's style is present in the
            // document's p_c.p_g collection; a style not found there is left out rather than
            // referenced by name.
            a.WriteStartElement("tblStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.Style.Name);
            a.WriteEndElement();
        }

        // A negative PreferredWidth omits tblW entirely; zero writes w=0 with type auto; a
        // positive value writes only the w attribute.
        if (b.PreferredWidth >= 0)
        {
            a.WriteStartElement("tblW", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.PreferredWidth));
            if (b.PreferredWidth == 0)
            {
                a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "auto");
            }
            a.WriteEndElement();
        }

        // Only the horizontal part of the alignment matters here: the three Left values leave the
        // string empty, so no jc element is written.
        string alignStr = string.Empty;
        switch (b.Alignment)
        {
            case ContentAlignment.TopCenter:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.BottomCenter:
                alignStr = "center";
                break;
            case ContentAlignment.TopRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.BottomRight:
                alignStr = "right";
                break;
        }

        if (!string.IsNullOrEmpty(alignStr))
        {
            a.WriteStartElement("jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", alignStr);
            a.WriteEndElement();
        }

        // Table indention
        a.WriteStartElement("tblInd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The indent is the same fixed dxa value for every table, independent of the table's own
        // properties.
        a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "78");
        a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
        a.WriteEndElement();

        // Table border settings.
        if (b.HasAnyBorder)
        {
            // Table-level borders go through m_ba only when the table reports some border;
            // otherwise tblBorders is omitted.
            m_ba(a, "tblBorders", b, true);
        }

        // The layout type is fixed for every table written here.
        a.WriteStartElement("tblLayout", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "fixed");
        a.WriteEndElement(); //tblLayout

        a.WriteEndElement(); //tblPr

        // Write table's grid
        List<float> positions = new List<float>();
        // The list starts at 0 so that the first grid column's width is measured from the table's
        // left edge.
        positions.Add(0);

        // With explicit Bounds, each entry is a column width and the positions are their running
        // sums: Bounds 100, 200, 150 give 0, 100, 300, 450 and grid columns 100, 200, 150.
        if (b.Bounds.Count > 0)
        {
            float pos = 0;
            for (int i = 0; i < b.Bounds.Count; i++)
            {
                pos += b.Bounds[i];
                positions.Add(pos);
            }
        }
        else
        {
            // Without Bounds the grid is the union of every row's cell right edges. Only visible
            // cells with positive width advance pos, and a new edge is added only when no existing
            // position lies within 2 units of it, so rows whose edges differ slightly share one
            // grid line.
            for (int r = 0; r < b.Rows.Count; r++)
            {
                float pos = 0;
                for (int c = 0; c < b.ColumnCount; c++)
                {
                    var cell = b[r, c];
                    if (cell != null && cell.IsVisible)
                    {
                        var w = cell.Width;
                        if (w > 0)
                        {
                            int index = -1;
                            pos += w;

                            // Example: row one has widths 100 and 100 (edges 100, 200) and row two
                            // has 150 and 51 (edges 150, 201); 201 falls within 2 of 200 and is
                            // skipped, leaving 0, 100, 200, 150.
                            for (int i = 0; i < positions.Count; i++)
                            {
                                if (Math.Abs(positions[i] - pos) < 2)
                                {
                                    index = i;
                                    break;
                                }
                            }

                            if (index < 0)
                            {
                                positions.Add(pos);
                            }
                        }
                    }
                }
            }

            // Edges from later rows are appended out of order, so the list is sorted before widths
            // are taken as differences; the example becomes 0, 100, 150, 200 and grid columns 100,
            // 50, 50.
            positions.Sort();
        }

        a.WriteStartElement("tblGrid", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // Each gridCol width is the gap between consecutive positions. When the list holds only 0,
        // no gridCol is written and tblGrid is empty.
        float lastPos = positions[0];

        for (int i = 1; i < positions.Count; i++)
        {
            float width = positions[i] - lastPos;
            a.WriteStartElement("gridCol", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(width));
            a.WriteEndElement();

            lastPos = positions[i];
        }

        a.WriteEndElement();

        //write rows
        for (int r = 0; r < b.Rows.Count; r++)
        {
            // Each row receives the same positions list; WriteRow and WriteCell read it but do not
            // change it.
            WriteRow(a, b.Rows[r], positions);
        }

        a.WriteEndElement();
    }

    /// <summary>
    /// Writes one tr: fixed revision attributes, a tblPrEx repeating the table style and setting
    /// top and bottom cell margins, optional row properties, then the cells. c is the grid position
    /// list from WriteTable, so its last entry is taken as the row's full width.
    /// </summary>
    private void WriteRow(System.Xml.XmlWriter a, RtfRow b, List<float> c)
    {
        a.WriteStartElement("tr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "rsidR", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "00000000");
        a.WriteAttributeString("w", "rsidRPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "00C871B3");

        a.WriteStartElement("tblPrEx", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // Table style
        if (b.Table.Style != null && this.document.p_c.p_g.Contains(b.Table.Style))
        {
            a.WriteStartElement("tblStyle", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.Table.Style.Name);
            a.WriteEndElement();
        }

        a.WriteStartElement("tblCellMar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        a.WriteStartElement("top", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        // The spacings are formatted with the invariant culture so the attribute text does not
        // depend on the current culture.
        a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.TopCellSpacing.ToString(System.Globalization.CultureInfo.InvariantCulture));
        a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
        a.WriteEndElement();

        a.WriteStartElement("bottom", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.BottomCellSpacing.ToString(System.Globalization.CultureInfo.InvariantCulture));
        a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
        a.WriteEndElement();

        a.WriteEndElement();
        a.WriteEndElement(); //tblPrEx

        float width = c[c.Count - 1];
        // trPr is written only when the row has a nonzero height or a width percent other than
        // 100; a default row produces no trPr.
        if (b.Height != 0 || b.WidthPercent != 100)
        {
            a.WriteStartElement("trPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (b.Height != 0)
            {
                a.WriteStartElement("trHeight", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                // The height's magnitude is used and raised to at least 1, while the sign only
                // selects the rule: -0.5 writes 1 with hRule exact, and 300 writes 300 with no
                // rule.
                a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(Math.Max(1f, Math.Abs(b.Height))));
                // A negative height is an exact height.
                if (b.Height < 0)
                    a.WriteAttributeString("w", "hRule", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "exact");
                a.WriteEndElement();
            }

            if (b.WidthPercent != 100)
            {
                // The part of the row not covered by WidthPercent becomes trailing space: width
                // 9000 at 80 percent gives gridAfter 1800 and leaves 7200 for the cells. The
                // gridAfter count is written as 1, with the computed amount in wAfter.
                float gridAfter = width * (1f - b.WidthPercent / 100f);
                width -= gridAfter;
                a.WriteStartElement("gridAfter", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "1");
                a.WriteEndElement();

                a.WriteStartElement("wAfter", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(gridAfter));
                a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
                a.WriteEndElement();
            }

            a.WriteEndElement(); //trPr
        }

        string alignStr = string.Empty;
        switch (b.Alignment)
        {
            case ContentAlignment.TopCenter:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.BottomCenter:
                alignStr = "center";
                break;
            case ContentAlignment.TopRight:
            case ContentAlignment.MiddleRight:
            case ContentAlignment.BottomRight:
                alignStr = "right";
                break;
        }

        if (!string.IsNullOrEmpty(alignStr))
        {
            a.WriteStartElement("jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", alignStr);
            a.WriteEndElement();
        }

        // posX is the left edge of the next cell; each WriteCell call returns the left edge of the
        // cell after it.
        float posX = 0;

        // At most the first 63 cells are read. The index advances by the merge width of the cell,
        // or of its MergedCell when the cell is hidden, and by at least 1: a cell with
        // MergedColumns 3 at index 2 makes the next index 5, so the cells it covers are not
        // written as separate tc elements.
        for (int i = 0; i < Math.Min(63, b.Cells.Count);)
        {
            var cell = b.Cells[i];
            posX = WriteCell(a, cell, posX, width, c);

            if (!cell.IsVisible)
                cell = cell.MergedCell;

            i += Math.Max(cell.MergedColumns, 1);
        }

        a.WriteEndElement();
    }

    /// <summary>
    /// Writes one tc with its properties and content, and returns the x position where the next
    /// cell starts. posX is this cell's left edge and positions is the grid list from WriteTable.
    /// </summary>
    private float WriteCell(System.Xml.XmlWriter a, RtfCell b, float posX, float rowWidth, List<float> positions)
    {
        a.WriteStartElement("tc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteStartElement("tcPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // tcW uses the cell's own Width; only after it is written is width replaced by the merge
        // owner's width, which then drives the span count and the fallback return value.
        float width = b.Width;

        a.WriteStartElement("tcW", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(width));
        a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
        a.WriteEndElement();

        if (b.MergedCell != null)
        {
            width = b.MergedCell.Width;
        }

        // The span is counted from grid index b.Index: each grid position more than 2 units right
        // of posX counts one column, and counting stops at the first position within 2 units of
        // the cell's right edge. With positions 0, 100, 150, 200, Index 0, posX 0 and width 200,
        // the count takes 100, 150 and 200 and stops, giving 3.
        int mergedColumns = 0;
        var posIndex = b.Index;
        for (int i = posIndex; i < positions.Count; i++)
        {
            if (posX < positions[i] - 2)
            {
                mergedColumns++;

                if (posX + width <= positions[i] + 2)
                {
                    break;
                }
            }
        }

        // For the first cell of a horizontal or combined merge, the model's MergedColumns replaces
        // the measured span.
        if (b.Merge == RtfMergeCellType.BothFirst || b.Merge == RtfMergeCellType.HorizontalFirst)
        {
            mergedColumns = b.MergedColumns;
        }

        // A span of 0 or 1 writes no gridSpan, so the cell occupies one grid column.
        if (mergedColumns > 1)
        {
            a.WriteStartElement("gridSpan", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", mergedColumns.ToString());
            a.WriteEndElement();//gridSpan
        }


        // A vertical merge starts at a First cell with val restart; Previous cells write vMerge
        // with no val, which WordprocessingML reads as continuing the merge from the cell above.
        if (b.Merge == RtfMergeCellType.VerticalFirst ||
            b.Merge == RtfMergeCellType.BothFirst ||
            b.Merge == RtfMergeCellType.VerticalPrevious ||
            b.Merge == RtfMergeCellType.BothPrevious)
        {
            a.WriteStartElement("vMerge", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            if (b.Merge == RtfMergeCellType.VerticalFirst || b.Merge == RtfMergeCellType.BothFirst)
            {
                a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "restart");
            }
            a.WriteEndElement();
        }


        // Cell borders and margins
        if (b.CellSpacingBorder.Style == null || !b.IsNoBorder)
        {
            // Borders and margins are written when the spacing border has no style or the cell is
            // not marked as borderless; within that, margins appear only if some padding is
            // positive.
            m_ba(a, "tcBorders", b, true);
            WriteCellMargins(a, "tcMar", b);
        }

        // Shading comes from the first non-transparent back filling among the cell, its row and
        // the cell's spacing border, in that order; if all three are transparent, no shd element
        // is written.
        RtfFilledObject currPar;
        if (!RtfColor.IsTransparent(b.BackFilling))
            currPar = b;
        else if (!RtfColor.IsTransparent(b.Row.BackFilling))
            currPar = b.Row;
        else
            currPar = b.CellSpacingBorder;

        if (!RtfColor.IsTransparent(currPar.BackFilling))
        {
            a.WriteStartElement("shd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bn(currPar.Pattern));
            // Both colours go through m_bq with a fully transparent white as its second argument.
            a.WriteAttributeString("w", "color", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bq(currPar.ForeFilling, System.Drawing.Color.FromArgb(0, 255, 255, 255)));
            a.WriteAttributeString("w", "fill", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bq(currPar.BackFilling, System.Drawing.Color.FromArgb(0, 255, 255, 255)));
            a.WriteEndElement();
        }

        // Only the vertical part of the alignment is used here: Middle values map to center and
        // Bottom values to bottom, while Top values write no vAlign.
        string alignStr = string.Empty;
        switch (b.Alignment)
        {
            case ContentAlignment.MiddleLeft:
            case ContentAlignment.MiddleCenter:
            case ContentAlignment.MiddleRight:
                alignStr = "center";
                break;
            case ContentAlignment.BottomLeft:
            case ContentAlignment.BottomCenter:
            case ContentAlignment.BottomRight:
                alignStr = "bottom";
                break;
        }

        if (!string.IsNullOrEmpty(alignStr))
        {
            a.WriteStartElement("vAlign", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", alignStr);
            a.WriteEndElement();
        }

        // TopToBottom maps to tbRl; every other flow that is not LeftToRight is written as btLr.
        if (b.TextFlow != RtfTextFlow.LeftToRight)
        {
            a.WriteStartElement("textDirection", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.TextFlow == RtfTextFlow.TopToBottom ? "tbRl" : "btLr");
            a.WriteEndElement();
        }

        a.WriteEndElement(); //tcPr

        //Write content
        if (b.Content.Count > 0)
        {
            // hasPar records whether the most recently written item was a paragraph: an RtfString
            // sets it, and any other item sets it to whether that item is an RtfParagraph, so only
            // the last item decides.
            bool hasPar = false;

            foreach (var c in b.Content)
            {
                if (c is RtfString)
                {
                    // Each RtfString gets its own paragraph with fixed properties: widow control,
                    // auto spacing and right-indent adjustment switched off, a fixed auto line
                    // spacing with no space after, and the cell's horizontal alignment as jc.
                    a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteStartElement("pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteStartElement("widowControl", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "0");
                    a.WriteEndElement();//widowControl

                    a.WriteStartElement("autoSpaceDN", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "0");
                    a.WriteEndElement();//autoSpaceDN

                    a.WriteStartElement("adjustRightInd", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "0");
                    a.WriteEndElement();//adjustRightInd

                    a.WriteStartElement("spacing", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                    a.WriteAttributeString("w", "lineRule", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "auto");
                    a.WriteAttributeString("w", "line", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "240");
                    a.WriteAttributeString("w", "after", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "0");
                    a.WriteEndElement();//spacing

                    // The same horizontal mapping as the table uses: Center values give center,
                    // Right values give right, and Left values write no jc.
                    string alignStr2 = string.Empty;
                    switch (b.Alignment)
                    {
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            alignStr2 = "center";
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            alignStr2 = "right";
                            break;
                    }

                    if (!string.IsNullOrEmpty(alignStr2))
                    {
                        a.WriteStartElement("jc", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                        a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", alignStr2);
                        a.WriteEndElement();//jc
                    }

                    a.WriteEndElement(); //pPr

                    m_x(a, c);
                    a.WriteEndElement(); //p

                    hasPar = true;
                }
                else
                {
                    // Other items go to m_x unchanged, without a wrapping paragraph.
                    hasPar = c is RtfParagraph;
                    m_x(a, c);
                }
            }

            // When the last item was neither a string nor an RtfParagraph, an empty paragraph is
            // added so the cell ends with a p element.
            if (!hasPar)
            {
                a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                a.WriteEndElement();//p
            }
        }
        else
        {
            // An empty cell still gets a paragraph: one built on the cell, carrying the document's
            // current font and the cell's fore filling, is passed to m_x.
            var newPar = new RtfParagraph(b);
            newPar.Font = document.CurrentFont;
            newPar.ForeFilling = b.ForeFilling;
            m_x(a, newPar);
        }

        a.WriteEndElement(); //tc

        // The next cell starts at the grid position after the span: Index 0 with span 3 returns
        // positions[3], which is 200 in the example above. When that index runs past the list, the
        // result is posX plus the width used for the span.
        posIndex += Math.Max(1, mergedColumns);
        return posIndex < positions.Count ? positions[posIndex] : posX + width;
    }

    /// <summary>
    /// Writes one sectPr. isLast only picks the rsidR value; the caller decides whether the element
    /// sits inside a paragraph's pPr or directly in the body.
    /// </summary>
    private void WriteSectionProperties(System.Xml.XmlWriter a, RtfSection b, bool isLast)
    {
        a.WriteStartElement("sectPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        a.WriteAttributeString("w", "rsidR", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", isLast ? "003E491C" : "00000000");

        // The default break writes no type element; Even, None and Odd map to evenPage, continuous
        // and oddPage.
        if (b.SectionBreak != default(RtfSectionBreak))
        {
            a.WriteStartElement("type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            switch (b.SectionBreak)
            {
                case RtfSectionBreak.Even:
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "evenPage");
                    break;
                case RtfSectionBreak.None:
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "continuous");
                    break;
                case RtfSectionBreak.Odd:
                    a.WriteAttributeString("w", "val", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "oddPage");
                    break;
            }
            a.WriteEndElement();
        }

        // Header and footer are referenced only when they have content. The relationship id is the
        // position of m_t's string in imageIdsByPart for the current part, plus one: position 2
        // gives rId3.
        if (b.Header.Content.Count > 0)
        {
            var str = m_t(b.Header);
            var hIndex = 1 + imageIdsByPart[currentPartName].IndexOf(str);
            a.WriteStartElement("headerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "default");
            a.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", hIndex));
            a.WriteEndElement();
        }

        if (b.Footer.Content.Count > 0)
        {
            var str = m_t(b.Footer);
            var fIndex = 1 + imageIdsByPart[currentPartName].IndexOf(str);
            a.WriteStartElement("footerReference", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "default");
            a.WriteAttributeString("r", "id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships", string.Format("rId{0}", fIndex));
            a.WriteEndElement();
        }

        var size = b.PageSize;
        // Page dimensions are scaled by 20, rounded and capped at 32767, the largest Int16: a
        // width of 612 gives 12240, while 2000 would give 40000 and is capped.
        var w = Math.Min((int)System.Math.Round(size.Width * 20), 32767);
        var h = Math.Min((int)System.Math.Round(size.Height * 20), 32767);

        a.WriteStartElement("pgSz", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", w.ToString());
        a.WriteAttributeString("w", "h", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", h.ToString());
        // Orientation is marked landscape only when width strictly exceeds height; a square page
        // writes no orient attribute.
        if (size.Width > size.Height)
        {
            a.WriteAttributeString("w", "orient", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "landscape");
        }
        a.WriteEndElement();

        a.WriteStartElement("pgMar", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "top", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.TopMargin));
        a.WriteAttributeString("w", "right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.RightMargin));
        a.WriteAttributeString("w", "bottom", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.BottomMargin));
        a.WriteAttributeString("w", "left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.LeftMargin));
        a.WriteAttributeString("w", "header", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.HeaderY));
        a.WriteAttributeString("w", "footer", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.FooterY));
        a.WriteAttributeString("w", "gutter", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "0");
        a.WriteEndElement();

        // Page borders are written only if at least one side has positive width, and WriteBorders
        // receives the section itself.
        if (b.TopBorderWidth > 0 || b.BottomBorderWidth > 0 || b.LeftBorderWidth > 0 || b.RightBorderWidth > 0)
        {
            WriteBorders(a, "pgBorders", b);
        }

        a.WriteStartElement("cols", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

        // num is written only for a non-empty column list, but space is written in every case.
        var colCount = b.Columns.Count;
        bool hasColWidth = false;

        if (colCount > 0)
        {
            a.WriteAttributeString("w", "num", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", b.Columns.Count.ToString());
        }
        a.WriteAttributeString("w", "space", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(b.ColumnSpacing));

        // A width of -1 marks a column without a width of its own. col children are written only
        // if at least one column has another width; then every column gets a col, with w only
        // where set and space on every column except the last.
        for (int i = 0; i < colCount; i++)
        {
            if (b.Columns[i].Width != -1)
            {
                hasColWidth = true;
                break;
            }
        }

        if (hasColWidth)
        {
            for (int i = 0; i < colCount; i++)
            {
                var col = b.Columns[i];
                a.WriteStartElement("col", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                if (col.Width != -1)
                {
                    a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(col.Width));
                }

                if (i < colCount - 1)
                {
                    a.WriteAttributeString("w", "space", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(col.RightSpacing));
                }
                a.WriteEndElement();  //col
            }
        }

        a.WriteEndElement();  //cols

        a.WriteStartElement("docGrid", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
        a.WriteAttributeString("w", "linePitch", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "360");
        a.WriteEndElement();//docGrid
        a.WriteEndElement();//sectPr
    }

    /// <summary>
    /// Writes a section's body content, then its sectPr, then an optional table-of-contents
    /// paragraph, then its subsections. isLast marks a section whose sectPr is written directly in
    /// the body instead of inside a paragraph.
    /// </summary>
    private void WriteSection(System.Xml.XmlWriter a, RtfSection b, bool isLast = true)
    {
        #region Write content (not include subsection)

        // Consecutive inline items (IsParContent) are collected into one paragraph par, and the
        // first block-level item flushes it, so each run of loose inline content between blocks
        // becomes a single paragraph.
        RtfParagraph par = null;
        var subSections = new List<RtfSection>();
        var toc = b.TocField;

        foreach (var item in b.Content)
        {
            // Header and footer items are skipped here because WriteSectionProperties refers to
            // them by relationship id; nested sections are kept for after this section's
            // properties.
            if (item is RtfHeaderFooter) continue;
            if (item is RtfSection r)
            {
                subSections.Add(r);
            }
            else if (!item.IsEmpty)
            {
                if (item.IsParContent)
                {
                    if (par == null)
                    {
                        par = new RtfParagraph(b);
                    }

                    // A picture sets the gathered paragraph's alignment; with several pictures,
                    // the last one's alignment wins.
                    if (item is RtfPicture pic)
                    {
                        par.Alignment = pic.Alignment;
                    }

                    par.Add(item);
                }
                else
                {
                    // When a block item follows pending inline content, the paragraph is written
                    // first. A line break right after such a flush is dropped, since the closed
                    // paragraph already ends there; a line break with nothing pending is written
                    // through m_x.
                    if (par != null)
                    {
                        m_x(a, par);
                        par = null;
                        if (item is RtfLineBreak) continue;
                    }

                    m_x(a, item);
                }
            }
        }

        // Inline content left at the end of the section is flushed here.
        if (par != null)
        {
            m_x(a, par);
        }
        #endregion Write content (not include subsection)


        // A section with subsections is never treated as last, so its sectPr goes into a paragraph
        // and the last subsection can take the body-level place.
        isLast &= subSections.Count == 0;

        // For a section that is not last, sectPr is nested inside a paragraph's pPr after a bBdr
        // element from WriteBorders; WordprocessingML orders sectPr after the other paragraph
        // properties, so the border has to come first. The two end calls below close pPr and p.
        if (!isLast)
        {
            a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteStartElement("pPr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            WriteBorders(a, "bBdr", b);
        }

        WriteSectionProperties(a, b, isLast);

        if (!isLast)
        {
            a.WriteEndElement();
            a.WriteEndElement();
        }

        // The TOC field paragraph comes after the section properties, so for a section that is not
        // last it becomes the first content of the following section.
        if (toc != null)
        {
            a.WriteStartElement("p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            WriteFieldRun(a, toc, SextState.Sext3);
            a.WriteEndElement();//p
        }

        // Subsections are written only for an RtfDocumentSection, and the last of them is passed
        // true so that its sectPr can close the body.
        if (b is RtfDocumentSection)
        {
            for (int i = 0; i < subSections.Count; i++)
            {
                WriteSection(a, subSections[i], i == subSections.Count - 1);
            }
        }
    }

    /// <summary>
    /// Writes the margin element named by b only when some padding is positive; then all four sides
    /// are written in the order top, left, bottom, right, zeros included, each in dxa.
    /// </summary>
    private void WriteCellMargins(System.Xml.XmlWriter a, string b, RtfCell c)
    {
        if (c.LeftPadding > 0 || c.RightPadding > 0 || c.TopPadding > 0 || c.BottomPadding > 0)
        {
            a.WriteStartElement(b, "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            //Write top padding
            a.WriteStartElement("top", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(c.TopPadding));
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
            a.WriteEndElement();//top

            //Write left padding
            a.WriteStartElement("left", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(c.LeftPadding));
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
            a.WriteEndElement();//left

            //Write bottom padding
            a.WriteStartElement("bottom", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(c.BottomPadding));
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
            a.WriteEndElement();//bottom

            //Write right padding
            a.WriteStartElement("right", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            a.WriteAttributeString("w", "w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", m_bi(c.RightPadding));
            a.WriteAttributeString("w", "type", "http://schemas.openxmlformats.org/wordprocessingml/2006/main", "dxa");
            a.WriteEndElement();//right

            a.WriteEndElement();//tcMar
        }
    }

    /// <summary>
    /// Borders written through this method pass false as m_ba's last argument, where table and cell
    /// borders pass true.
    /// </summary>
    private void WriteBorders(System.Xml.XmlWriter a, string b, RtfBorderObject c)
    {
        m_ba(a, b, c, false);
    }
}
