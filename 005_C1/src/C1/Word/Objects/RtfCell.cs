/*
 * A table cell that holds its own size, padding, text flow, merge spans and nested content, and
 * reads and writes itself as RTF. Reading runs in two passes. ReadRtf and ReadCellProperty take
 * the cell-definition keywords up to cellx, then ParseRtfToken fills Content with paragraphs,
 * fields and nested tables until a keyword ends the cell. Writing is also split: WriteRtf emits
 * the definition, with borders resolved from cell, row, table and table style, and WriteCellOpen
 * later emits the content followed by cell or nestcell. Merging links covered cells to an origin
 * cell through _mergedCell, and the size, text and color code all checks that link.
 */
using System;
using System.IO;
using C1.Util;

namespace C1.Word.Objects
{
    /// <summary>
    /// Represents RTF table cell.
    /// </summary>
    public class RtfCell : RtfTableObject
    {
        /// <summary>
        /// Only one bit is defined. The Width setter, a positive cellx while reading, and ShapeKey
        /// raise it; only ShapeKey clears it.
        /// </summary>
        [Flags]
        private enum CellFlags : byte
        {
            ExplicitWidth = 0x1,
        }

        /// <summary>
        /// Holds CellFlags bits; ShapeKey is the internal way to read and write them.
        /// </summary>
        CellFlags _stateFlags;
        /// <summary>
        /// Created on first use by Content. A cell whose content was never touched keeps null here,
        /// and WriteCellOpen, WriteText and GetTextValue then skip it.
        /// </summary>
        RtfInnerContent _content;
        /// <summary>
        /// All in points. A negative _right means the right edge is not known yet. A _width of -1
        /// is the marker left by a positive cellx, and WriteRtf then writes -1 for clwWidth.
        /// </summary>
        float _width, _right, _leftPadding, _topPadding, _rightPadding, _bottomPadding;
        RtfTextFlow _textFlow;
        /// <summary>
        /// Spans of a merge group, stored on its origin cell; 1 by 1 means the cell is not merged.
        /// </summary>
        int _mergedRows, _mergedColumns;
        /// <summary>
        /// Origin cell of the group that covers this one. It is null for every visible cell and is
        /// set only by SetMergedCell.
        /// </summary>
        RtfCell _mergedCell;
        /// <summary>
        /// Merge kind as read from clmgf, clvmgf, clmrg and clvmrg. Merge computes its answer from
        /// the spans instead, and ApplyMerge and SetMergedCell reset this field to None.
        /// </summary>
        RtfMergeCellType _mergeType;

        /// <summary>
        /// The owner is the row's cell collection; Row walks Owner.Owner to reach the row itself.
        /// </summary>
        internal RtfCell(RtfCellCollection owner)
            : base(owner)
        {
            InitCommon();
        }

        /// <summary>
        /// Shared by the constructor and ResetState. It resets only text flow, merge kind, spans,
        /// width and right edge; padding, content and the merge link keep their values.
        /// </summary>
        void InitCommon()
        {
            _textFlow = RtfTextFlow.LeftToRight;
            _mergeType = RtfMergeCellType.None;

            _mergedRows = _mergedColumns = 1;
            // The default width works out to 112 points.
            _width = 5600f / 50f;
            // -1 marks the right edge as not yet calculated; the Right getter tests for a negative
            // value.
            _right = -1;
        }


        /// <summary>
        /// Index of cell inside parent row.
        /// </summary>
        public int Index { get { return Row.Cells.IndexOf(this); } }


        /// <summary>
        /// Gets cell content as list of <see cref="RtfSection"/>, <see cref="RtfString"/> and <see cref="RtfTable"/>.
        /// </summary>
        public RtfInnerContent Content
        {
            get
            {
                // Lazy creation, with this cell passed as the owner of the inner content.
                if (_content == null)
                    _content = new RtfInnerContent(this);
                return _content;
            }
        }


        /// <summary>
        /// Height of cell in points (1/72 inch).
        /// </summary>
        public float Height
        {
            get
            {
                // A covered cell has no size of its own; the origin cell reports the whole area.
                if (_mergedCell != null)
                    return 0;

                float height = Row.Height;
                // For a vertical span, the heights of the rows below are added together with their
                // top and bottom cell spacing. Example: row height 20, span 3, spacing 1 above and
                // 1 below on each lower row gives 20 + 2 × (1 + 20 + 1) = 64.
                if (_mergedRows > 1)
                {
                    int rowIndex = Row.Index;
                    var table = OwnerDocument;
                    for (int i = 1; i < _mergedRows; i++)
                    {
                        var vcRow = table.Rows[rowIndex + i];

                        height += vcRow.TopCellSpacing;
                        height += vcRow.Height;
                        height += vcRow.BottomCellSpacing;
                    }
                }

                return height;
            }
        }


        /// <summary>
        /// Width of cell in points (1/72 inch).
        /// </summary>
        public float Width
        {
            get
            {
                // Covered cells report zero width, like Height.
                if (_mergedCell != null)
                    return 0;

                // For a horizontal span, the widths of the cells to the right are added, plus the
                // row's left and right cell spacing for each of them. Example: _width 50,
                // MergedColumns 2, neighbour _width 30, spacing 2 on each side gives 50 + 2 + 30 +
                // 2 = 84.
                if (_mergedColumns <= 1)
                    return _width;
                else
                {
                    var row = Row;
                    int index = Index;

                    float width = _width;
                    for (int i = 1; i < _mergedColumns; i++)
                    {
                        var vcCell = row.Cells[index + i];

                        width += row.LeftCellSpacing;
                        // The neighbour is covered by this cell, so its Width getter would return
                        // 0; its raw field still holds its real width.
                        width += vcCell._width;   //NO width property used
                        width += row.RightCellSpacing;
                    }

                    return width;
                }
            }
            set
            {
                // The explicit-width bit set here is read back through ShapeKey.
                _stateFlags |= CellFlags.ExplicitWidth;
                _width = value;
            }
        }


        /// <summary>
        /// Right edge of cell in points (1/72 inch).
        /// </summary>
        public float Right
        {
            get
            {
                // A negative edge makes the getter ask Row.Calculate for it when the cell has a
                // Document. Without a Document, the negative value is returned as it is.
                if (_right < 0)
                {
                    var doc = this.Document;
                    if (doc != null)
                        this.Row.Calculate(doc);
                }
                return _right;
            }
        }


        /// <summary>
        /// Space between cell borders and text.
        /// </summary>
        public float LeftPadding
        {
            // The four paddings are in points. ReadCellProperty fills them from twips, and
            // WriteRtf writes them only when at least one is positive.
            get { return _leftPadding; }
            set { _leftPadding = value; }
        }

        /// <summary>
        /// Space between cell borders and text.
        /// </summary>
        public float TopPadding
        {
            get { return _topPadding; }
            set { _topPadding = value; }
        }

        /// <summary>
        /// Space between cell borders and text.
        /// </summary>
        public float RightPadding
        {
            get { return _rightPadding; }
            set { _rightPadding = value; }
        }

        /// <summary>
        /// Space between cell borders and text.
        /// </summary>
        public float BottomPadding
        {
            get { return _bottomPadding; }
            set { _bottomPadding = value; }
        }


        /// <summary>
        /// Direction of text flow.
        /// </summary>
        public RtfTextFlow TextFlow
        {
            get { return _textFlow; }
            set { _textFlow = value; }
        }


        /// <summary>
        /// Type of cell horisontal / vertical merge.
        /// </summary>
        public RtfMergeCellType Merge
        {
            get
            {
                // The result comes from the spans, not from _mergeType. An origin with 2 rows and
                // 3 columns gives BothFirst; a cell covered by that origin gives BothPrevious.
                if (_mergedCell == null)
                {
                    if (_mergedRows > 1 && _mergedColumns > 1)
                        return RtfMergeCellType.BothFirst;
                    else if (_mergedColumns > 1)
                        return RtfMergeCellType.HorizontalFirst;
                    else if (_mergedRows > 1)
                        return RtfMergeCellType.VerticalFirst;
                    else
                        return RtfMergeCellType.None;
                }
                else
                {
                    // A covered cell whose origin has spans of 1 in both directions raises
                    // FormatException. WriteRtf reads Merge, so the exception also reaches it.
                    if (_mergedCell._mergedRows > 1 && _mergedCell._mergedColumns > 1)
                        return RtfMergeCellType.BothPrevious;
                    else if (_mergedCell._mergedColumns > 1)
                        return RtfMergeCellType.HorizontalPrevious;
                    else if (_mergedCell._mergedRows > 1)
                        return RtfMergeCellType.VerticalPrevious;
                    else
                        throw new FormatException("Incorrect merged cell.");
                }
            }
        }


        /// <summary>
        /// Cell to which this is cell merged with.
        /// </summary>
        public RtfCell MergedCell
        {
            get { return _mergedCell; }
        }


        /// <summary>
        /// Determines whether cell is visible.
        /// </summary>
        public bool IsVisible
        {
            // Only the merge link counts: covered cells are invisible, every other cell is
            // visible.
            get { return _mergedCell == null; }
        }


        /// <summary>
        /// Determines whether this cell is part of merged group of cells.
        /// </summary>
        public bool IsMerged
        {
            // Only the spans count, so a covered cell reports false unless its own spans exceed 1.
            get { return _mergedRows > 1 || _mergedColumns > 1; }
        }


        /// <summary>
        /// Number of table rows the cell is merged vertically.
        /// </summary>
        public int MergedRows
        {
            get { return _mergedRows; }
        }


        /// <summary>
        /// Number of table columns the cell is merged horizontally.
        /// </summary>
        public int MergedColumns
        {
            get { return _mergedColumns; }
        }


        /// <summary>
        /// Parent cell row.
        /// </summary>
        public RtfRow Row
        {
            // Null when the collection's owner is not an RtfRow.
            get { return Owner.Owner as RtfRow; }
        }

        internal RtfTable OwnerDocument
        {
            get
            {
                var row = Row;
                // The table is the owner of the collection that owns the row; the result is null
                // when the cell has no row.
                return row == null ? null : row.Owner.Owner as RtfTable;
            }
        }

        /// <summary>
        /// Reads and writes the ExplicitWidth bit.
        /// </summary>
        internal bool ShapeKey
        {
            get { return (_stateFlags & CellFlags.ExplicitWidth) != 0; }
            set
            {
                if (value)
                    _stateFlags |= CellFlags.ExplicitWidth;
                else
                    _stateFlags &= ~CellFlags.ExplicitWidth;
            }
        }


        /// <summary>
        /// True when any of the four paddings is positive; borders are not looked at.
        /// </summary>
        internal bool HasRightBorder
        { get { return _topPadding > 0 || _leftPadding > 0 || _rightPadding > 0 || _bottomPadding > 0; } }

        /// <summary>
        /// Direct access to the raw _width field. It bypasses the span sum and the covered-cell
        /// zero of Width.
        /// </summary>
        internal float HasBottomBorder
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Direct access to the raw _right field, without the calculation that the Right getter may
        /// trigger.
        /// </summary>
        internal float HasHorizontalGrid
        {
            get { return _right; }
            set { _right = value; }
        }

        /// <summary>
        /// Exposes the raw merge kind read from RTF.
        /// </summary>
        internal RtfMergeCellType HasVerticalGrid
        {
            get { return _mergeType; }
        }

        /// <summary>
        /// Sets cell as merged with neighbour(s) cells.
        /// </summary>
        /// <param name="rows">Number of table rows to merge vertically.</param>
        /// <param name="cols">Number of table columns to merge horizontally.</param>
        /// <remarks>To unmerge cells set rows and columns values to 1.</remarks>
        /// <returns>true if successfull; otherwise false.</returns>
        public bool SetMerged(int rows, int cols)
        {
            // Public entry point that merges in place without inserting cells. Passing 1 and 1
            // unmerges: the old covered cells are released and no new ones are linked.
            return ApplyMerge(rows, cols, false);
        }


        /// <summary>
        /// Returns false for a covered cell, since only a visible cell may start a group. With
        /// insert true, each covered position that is empty or holds a visible cell gets a new cell
        /// inserted, which pushes the existing visible cells to the right.
        /// </summary>
        internal bool ApplyMerge(int rows, int cols, bool insert)
        {
            if (!IsVisible)
                return false;

            // Values below 1 are raised to 1, so 0 or a negative span behaves like an unmerge.
            rows = Math.Max(1, rows);
            cols = Math.Max(1, cols);

            int thisRowIndex = Row.Index;
            int thisIndex = Index;
            var table = OwnerDocument;

            // The old group is released first by clearing only the link on each covered cell;
            // their widths, borders and appended content stay as they are.
            if (IsMerged)
            {
                for (int r = 0; r < _mergedRows; r++)
                {
                    for (int c = 0; c < _mergedColumns; c++)
                    {
                        // Skips position (0, 0), which is this cell.
                        if (r != 0 || c != 0)
                        {
                            var mergedCell = table[thisRowIndex + r, thisIndex + c];
                            if (mergedCell != null)
                                UnsetMergedCell(mergedCell);
                        }
                    }
                }
            }

            // Walks the new rectangle row by row. Example: SetMerged(2, 3) visits 5 positions
            // besides this cell: (0,1), (0,2), (1,0), (1,1), (1,2).
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    if (r != 0 || c != 0)
                    {
                        var mergedCell = table[thisRowIndex + r, thisIndex + c];
                        var mergedRow = table.Rows[thisRowIndex + r];

                        if (insert)
                        {
                            // An already covered cell is reused. Any other position gets a new
                            // zero-width cell inserted at that column index, so the cells after it
                            // in that row move right by one.
                            if (mergedCell == null || mergedCell.IsVisible)
                            {
                                mergedCell = new RtfCell(mergedRow.Cells);
                                mergedCell._width = 0;

                                mergedRow.Cells.Insert(thisIndex + c, mergedCell);
                            }
                        }

                        // c > 0 means the cell is to the right of the origin and r > 0 means it is
                        // below. These two flags choose which borders and which width
                        // SetMergedCell takes over.
                        SetMergedCell(mergedCell, c > 0, r > 0);
                    }
                }
            }

            // The new spans replace the old ones only here, after the release loop above has used
            // the old spans to find the previous group.
            _mergeType = RtfMergeCellType.None;   //First cell always None
            _mergedRows = rows;
            _mergedColumns = cols;

            return true;
        }

        /// <summary>
        /// Links one covered cell to this origin and takes over what the outer edge of the group
        /// needs.
        /// </summary>
        void SetMergedCell(RtfCell cell, bool hSet, bool vSet)
        {
            // A visible right border on a cell to the right replaces the origin's, so the last
            // such cell visited decides the group's right edge.
            if (hSet && cell.RightBorderWidth > 0)
            {
                RightBorderStyle = cell.RightBorderStyle;
                RightBorderWidth = cell.RightBorderWidth;
                RightBorderColor = cell.RightBorderColor;
            }

            // Bottom borders are taken the same way, from cells in the rows below.
            if (vSet && cell.BottomBorderWidth > 0)
            {
                BottomBorderStyle = cell.BottomBorderStyle;
                BottomBorderWidth = cell.BottomBorderWidth;
                BottomBorderColor = cell.BottomBorderColor;
            }

            // Cells in rows below take the width of the first row's cell in the same column, so the
            // column edges line up.
            if (vSet)
                cell._width = Row.Cells[cell.Index]._width;

            var table = OwnerDocument;
            // With content merging on, each object of the covered cell is appended to the origin,
            // with a line break before it whenever the origin already has content. Example: origin
            // "A" and covered "B" give "A", a line break, then "B". The covered cell's own list is
            // not cleared here.
            if (table != null && table.IsContentMerge)
            {
                foreach (RtfObject obj in cell.Content)
                {
                    if (Content.Count > 0)
                        Content.Add(new RtfLineBreak());

                    this.Content.Add(obj);
                }
            }

            // The merge kind is cleared and the link set last. After this, IsVisible is false and
            // the cell reports zero width, zero height and no text.
            cell._mergeType = RtfMergeCellType.None;
            cell._mergedCell = this;
        }

        /// <summary>
        /// Only the link is cleared; widths, borders and appended content are not restored.
        /// </summary>
        void UnsetMergedCell(RtfCell cell)
        {
            cell._mergedCell = null;
        }


        /// <summary>
        /// Gives the width available for content. It takes the distance from the previous cell's
        /// right edge (or the row's LeftCellPadding for the first cell) to this cell's right edge,
        /// then subtracts the spacing on both sides and both border widths. Example: left 100,
        /// right 180, spacing 2 and 2, borders 1 and 1 gives 80 − 6 = 74. Raw _right fields are
        /// used, so the edges must already be known.
        /// </summary>
        internal float GetContentWidth()
        {
            int cellIndex = Index;
            var row = Row;
            float left = cellIndex == 0 ? row.LeftCellPadding : row.Cells[cellIndex - 1]._right;

            return (_right - left) - (row.LeftCellSpacing + LeftBorderWidth + RightBorderWidth + row.RightCellSpacing);
        }

        /// <summary>
        /// Reads one cell's content, starting at the current token. It stops at a cell end, at a
        /// row or section keyword, or when the group level drops below where it started. Tokens
        /// that begin content are pushed back with SetReuseCurrent, so the paragraph reader sees
        /// them again.
        /// </summary>
        internal void ParseRtfToken(RtfReader reader)
        {
            int prevLevel = reader.Level;
            Type objType = null;
            var rtfObjectRead = false;
            // Holds the last unknown keyword that started a paragraph.
            var lastControlKeyword = string.Empty;

            do
            {
                switch (reader.TokenType)
                {
                    // Non-empty text starts a paragraph; empty text is ignored.
                    case RtfTokenType.Text2:
                        if (reader.Value != "")
                        {
                            reader.SetReuseCurrent(true);
                            rtfObjectRead = true;
                        }
                        break;
                    case RtfTokenType.Keyword:
                        switch (reader.Keyword)
                        {
                            // These keywords belong to the enclosing row, table or section, so
                            // they are pushed back for the caller and the cell ends.
                            case "sectd":
                            case "trowd":
                            case "row":
                            case "nesttableprops":
                            case "nonesttables":
                                reader.SetReuseCurrent(true);
                                return;
                            // The cell end is consumed here rather than pushed back, and the row's
                            // HasRightBorder member is incremented by one.
                            case "nestcell":
                            case "cell":
                                if (Row != null)
                                    Row.HasRightBorder += 1;
                                return;
                            case "listtext":
                                Document.CheckExistingList();
                                objType = typeof(RtfListText);
                                rtfObjectRead = true;
                                break;
                            case "pard":
                                Document.CheckExistingList();
                                objType = typeof(RtfParagraph);
                                rtfObjectRead = true;
                                break;
                            case "field":
                                // A field that fails to parse gives null and is dropped.
                                var rtfField = RtfField.ParseField(reader, Content.Owner);
                                if (rtfField == null)
                                    break;

                                Content.Add(rtfField);
                                break;
                            default:
                                // A new unknown keyword is pushed back and read as a paragraph. If
                                // the same keyword arrives again right after, the method pushes it
                                // back and returns instead of starting another paragraph on it, so
                                // a keyword the paragraph reader leaves unread cannot be read over
                                // and over.
                                rtfObjectRead = lastControlKeyword.Equals(reader.Keyword) == false;
                                if (rtfObjectRead)
                                {
                                    lastControlKeyword = reader.Keyword;
                                    reader.SetReuseCurrent(true);
                                    break;
                                }
                                reader.SetReuseCurrent(true);
                                return;
                        }
                        break;
                    case RtfTokenType.Value:
                        reader.SetReuseCurrent(true);
                        rtfObjectRead = true;
                        break;
                    // Group boundaries inside the cell are passed over; one that brings the level
                    // below the starting level ends the cell.
                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        if (reader.Level < prevLevel)
                            return;
                        break;
                    case RtfTokenType.Binary:
                        break;
                    default:
                        RtfDocumentSection.SkipToken(reader);
                        break;
                }

                // Reads one object from the pushed-back token. List text keeps its own type; every
                // other start, including plain text and property values, uses a paragraph.
                if (rtfObjectRead)
                {
                    //create object
                    var position = reader.Position;
                    var cellCollection = Owner as RtfCellCollection;
                    var pr = objType == typeof(RtfListText) ? new RtfListText(this) : new RtfParagraph(this);

                    // The collection's alignment is applied before reading and updated from the
                    // paragraph afterwards, so the next paragraph in the row starts with the last
                    // alignment seen.
                    if (cellCollection != null && cellCollection.Alignment != RtfHorizontalAlignment.Undefined)
                        pr.Alignment = cellCollection.Alignment;

                    pr.ReadRtf(reader);

                    if (cellCollection != null && cellCollection.Alignment != pr.Alignment)
                        cellCollection.Alignment = pr.Alignment;

                    // When the paragraph's ShapeKey exceeds the owning table's HasBottomBorder
                    // value, the reader rewinds to the saved position. The same tokens are then
                    // read as an RtfTable, which is added to this cell's content in place of the
                    // paragraph.
                    int ownerLevel = OwnerDocument.HasBottomBorder;
                    if (pr.ShapeKey > ownerLevel)
                    {
                        reader.SeekTo(position);
                        var vrt = new RtfTable(Content);
                        vrt.ReadRows(reader);
                        Content.Add(vrt);
                    }
                    else if (objType != null || pr.Alignment != RtfHorizontalAlignment.Undefined)
                        Content.Add(pr);
                    else
                    {
                        // A paragraph with no starting keyword and no alignment is unwrapped, and
                        // its objects are added directly to the cell.
                        foreach (RtfObject o in pr.Content)
                            Content.Add(o);
                    }

                    //prepare for next entering to loop
                    objType = null;
                    rtfObjectRead = false;
                }
            }
            while (reader.ReadNextContent(false, false));
        }

        /// <summary>
        /// Writes the content part of a cell after the definitions; a covered cell writes only its
        /// closing keyword.
        /// </summary>
        internal void WriteCellOpen(RtfWriter writer)
        {
            if (_content != null && _mergedCell == null)
            {
                // A lone string gets a paragraph reset inside the table first, using only the
                // horizontal part of Alignment. For example, BottomCenter gives qc.
                if (_content.Count == 1 && _content[0] is RtfString)
                {
                    writer.WriteKeyword("pard");
                    writer.WriteKeyword("intbl");
                    writer.WriteKeyword("nowidctlpar");

                    switch (Alignment)
                    {
                        case ContentAlignment.TopLeft:
                        case ContentAlignment.MiddleLeft:
                        case ContentAlignment.BottomLeft:
                            writer.WriteKeyword("ql");
                            break;
                        case ContentAlignment.TopCenter:
                        case ContentAlignment.MiddleCenter:
                        case ContentAlignment.BottomCenter:
                            writer.WriteKeyword("qc");
                            break;
                        case ContentAlignment.TopRight:
                        case ContentAlignment.MiddleRight:
                        case ContentAlignment.BottomRight:
                            writer.WriteKeyword("qr");
                            break;
                    }
                }

                _content.WriteRtf(writer);
            }

            // A cell with a CellOwner ends with nestcell, any other cell with cell.
            if (CellOwner != null)
                writer.WriteKeyword("nestcell");
            else
                writer.WriteKeyword("cell");
        }

        /// <summary>
        /// Returns true when the keyword was handled, including the ones that are accepted but
        /// ignored, so callers skip a token only on false. Filling and shading with the cl prefix
        /// are tried before the keyword switches.
        /// </summary>
        internal bool ReadCellProperty(RtfReader reader)
        {
            if (TryReadFilling(reader, "cl"))
                return true;

            if (TryReadShading(reader, "cl"))
                return true;

            var valueToken = reader.Token as RtfPropertyToken;

            if (valueToken != null)
            {
                switch (reader.Keyword)
                {
                    // Unit flags and the pattern color are accepted without being stored; WriteRtf
                    // writes its own fixed unit values.
                    case "clftsWidth":
                    case "clpadfl":
                    case "clpadft":
                    case "clpadfr":
                    case "clpadfb":
                        return true;

                    // RTF values are in twips; dividing by 20 gives points, so clwWidth 2240
                    // becomes 112.
                    case "clwWidth":
                        _width = valueToken.Value / 20f;
                        return true;

                    case "clcbpat":
                        return true;

                    case "clpadl":
                        _leftPadding = valueToken.Value / 20f;
                        return true;

                    case "clpadt":
                        _topPadding = valueToken.Value / 20f;
                        return true;

                    case "clpadr":
                        _rightPadding = valueToken.Value / 20f;
                        return true;

                    case "clpadb":
                        _bottomPadding = valueToken.Value / 20f;
                        return true;
                }
            }
            else if (reader.Token is RtfControlToken)
            {
                switch (reader.Keyword)
                {
                    // These control words carry no value. The merge words set _mergeType, and the
                    // text-flow words set TextFlow.
                    case "clmgf":
                        _mergeType = RtfMergeCellType.HorizontalFirst;
                        return true;
                    case "clvmgf":
                        _mergeType = RtfMergeCellType.VerticalFirst;
                        return true;
                    case "clmrg":
                        _mergeType = RtfMergeCellType.HorizontalPrevious;
                        return true;
                    case "clvmrg":
                        _mergeType = RtfMergeCellType.VerticalPrevious;
                        return true;
                    // The vertical-alignment words keep the horizontal part of Alignment:
                    // MiddleRight with clvertalt becomes TopRight. An alignment already in the
                    // target position is left unchanged.
                    case "clvertalt":
                        switch (Alignment)
                        {
                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.BottomLeft:
                                Alignment = ContentAlignment.TopLeft;
                                break;
                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.BottomCenter:
                                Alignment = ContentAlignment.TopCenter;
                                break;
                            case ContentAlignment.MiddleRight:
                            case ContentAlignment.BottomRight:
                                Alignment = ContentAlignment.TopRight;
                                break;
                        }
                        return true;
                    case "clvertalc":
                        switch (Alignment)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.BottomLeft:
                                Alignment = ContentAlignment.MiddleLeft;
                                break;
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.BottomCenter:
                                Alignment = ContentAlignment.MiddleCenter;
                                break;
                            case ContentAlignment.TopRight:
                            case ContentAlignment.BottomRight:
                                Alignment = ContentAlignment.MiddleRight;
                                break;
                        }
                        return true;
                    case "clvertalb":
                        switch (Alignment)
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.MiddleLeft:
                                Alignment = ContentAlignment.BottomLeft;
                                break;
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.MiddleCenter:
                                Alignment = ContentAlignment.BottomCenter;
                                break;
                            case ContentAlignment.TopRight:
                            case ContentAlignment.MiddleRight:
                                Alignment = ContentAlignment.BottomRight;
                                break;
                        }
                        return true;
                    case "cltxlrtb":
                        TextFlow = RtfTextFlow.LeftToRight;
                        return true;
                    case "cltxbtlr":
                        TextFlow = RtfTextFlow.BottomToTop;
                        return true;
                    case "cltxtbrl":
                        TextFlow = RtfTextFlow.TopToBottom;
                        return true;
                    case "clshdrawnil":
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the cell definition, border and property keywords included. cellx ends the
        /// definition; row and nestrow end it without one.
        /// </summary>
        internal override void ReadRtf(RtfReader reader)
        {
            do
            {
                switch (reader.TokenType)
                {
                    case RtfTokenType.Keyword:
                        switch (reader.Keyword)
                        {
                            // On this path the merge keywords are passed over and never reach
                            // ReadCellProperty, so they do not set _mergeType here.
                            case "brdrnone":
                            case "clmgf":
                            case "clmrg":
                            case "clvmgf":
                            case "clvmrg":
                                continue;
                            // ReadBorder reads each side's border specification, given the side
                            // keyword.
                            case "clbrdrt":
                            case "clbrdrl":
                            case "clbrdrb":
                            case "clbrdrr":
                                ReadBorder(reader, reader.Keyword);
                                continue;
                            case "nestrow":
                            case "row":
                                return;
                            default:
                                if (ReadCellProperty(reader) == false)
                                    RtfDocumentSection.SkipToken(reader);
                                break;
                        }
                        continue;
                    case RtfTokenType.Value:
                        var propToken = (RtfPropertyToken)reader.Token;

                        // cellx closes the definition. A positive value sets the right edge in
                        // points, marks the width as explicit and sets the -1 width marker. Zero
                        // or negative values leave the cell unchanged.
                        if (reader.Keyword == "cellx")
                        {
                            var value = propToken.Value / 20f;
                            if (value > 0)
                            {
                                _right = value;
                                _width = -1;
                                _stateFlags |= CellFlags.ExplicitWidth;
                            }
                            return;
                        }

                        if (ReadCellProperty(reader) == false)
                            RtfDocumentSection.SkipToken(reader);
                        continue;
                    case RtfTokenType.Binary:
                        continue;
                    case RtfTokenType.GroupStart:
                        continue;
                    case RtfTokenType.GroupEnd:
                        continue;
                    case RtfTokenType.Text2:
                        continue;
                    default:
                        RtfDocumentSection.SkipToken(reader);
                        break;
                }
            }
            while (reader.ReadNextContent(false, false));
        }

        /// <summary>
        /// Writes the definition keywords in a fixed order: merge, vertical alignment, the four
        /// borders, grid lines, diagonals, shading, text flow, width, padding and finally cellx.
        /// cellx comes last because in RTF it closes the cell definition.
        /// </summary>
        internal override void WriteRtf(RtfWriter writer)
        {
            var ownerRowIndex = Row.Index;
            var cellIndex = Index;
            var lastRowIndex = OwnerDocument.Rows.Count - 1;
            var lastCellIndex = Row.Cells.Count - 1;

            // RtfCell.MergeType
            switch (Merge)
            {
                // Merges in both directions are written with the vertical keywords only.
                case RtfMergeCellType.HorizontalFirst:
                    writer.WriteKeyword("clmgf");
                    break;
                case RtfMergeCellType.VerticalFirst:
                case RtfMergeCellType.BothFirst:
                    writer.WriteKeyword("clvmgf");
                    break;
                case RtfMergeCellType.HorizontalPrevious:
                    writer.WriteKeyword("clmrg");
                    break;
                case RtfMergeCellType.VerticalPrevious:
                case RtfMergeCellType.BothPrevious:
                    writer.WriteKeyword("clvmrg");
                    break;
            }

            switch (Alignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    writer.WriteKeyword("clvertalt");
                    break;
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    writer.WriteKeyword("clvertalc");
                    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    writer.WriteKeyword("clvertalb");
                    break;
            }

            // Fallback from the table style: its Cell part, or its Table part when the Cell part
            // has no borders.
            var tableStyle = OwnerDocument.Style;
            RtfDiagonalObject styleCell = tableStyle != null ? tableStyle.Cell : null;

            if (styleCell != null && !styleCell.HasAnyBorder)
                styleCell = tableStyle.Table;


            float width = 0;
            System.Drawing.Color color;
            RtfBorderStyle borderStyle;
            RtfDiagonalObject border;

            // A negative border width on the cell forces brdrnone and overrides every fallback.
            if (TopBorderWidth < 0)
            {
                writer.WriteKeyword("clbrdrt");
                writer.WriteKeyword("brdrnone");
            }
            else
            {
                // The top border comes from this cell when the cell's own flag is set. Otherwise
                // only cells in the first row fall back to the table, then the row, then the
                // style; other rows get no top border from outside.
                border = ((RtfBorderObject)this).OwnerDocument ? this : ownerRowIndex != 0 ? null : ((RtfBorderObject)OwnerDocument).OwnerDocument ? OwnerDocument : ((RtfBorderObject)Row).OwnerDocument ? Row : styleCell;

                if (border != null && border.TopBorderWidth > 0 && border.TopBorderStyle != RtfBorderStyle.None)
                {
                    color = border.TopBorderColor;
                    borderStyle = border.TopBorderStyle;
                    width = border.TopBorderWidth;
                    writer.WriteKeyword("clbrdrt");
                    WriteBorderSpec(writer, width, color, borderStyle);
                }
            }

            if (LeftBorderWidth < 0)
            {
                writer.WriteKeyword("clbrdrl");
                writer.WriteKeyword("brdrnone");
            }
            else
            {
                // The left border follows the same pattern, with the fallback only for the first
                // cell in the row and without the row step.
                border = ((RtfBorderObject)this).ShapeKey ? this : cellIndex != 0 ? null : ((RtfBorderObject)OwnerDocument).ShapeKey ? OwnerDocument : styleCell;

                if (border != null && border.LeftBorderWidth > 0 && border.LeftBorderStyle != RtfBorderStyle.None)
                {
                    color = border.LeftBorderColor;
                    borderStyle = border.LeftBorderStyle;
                    width = border.LeftBorderWidth;
                    writer.WriteKeyword("clbrdrl");
                    WriteBorderSpec(writer, width, color, borderStyle);
                }
            }

            if (BottomBorderWidth < 0)
            {
                writer.WriteKeyword("clbrdrb");
                writer.WriteKeyword("brdrnone");
            }
            else
            {
                // The bottom border falls back to table, row and style only in the last row.
                border = base.HasBottomBorder ? this : ownerRowIndex != lastRowIndex ? null : ((RtfBorderObject)OwnerDocument).HasBottomBorder ? OwnerDocument : ((RtfBorderObject)Row).HasBottomBorder ? Row : styleCell;

                if (border != null && border.BottomBorderWidth > 0 && border.BottomBorderStyle != RtfBorderStyle.None)
                {
                    color = border.BottomBorderColor;
                    borderStyle = border.BottomBorderStyle;
                    width = border.BottomBorderWidth;
                    writer.WriteKeyword("clbrdrb");
                    WriteBorderSpec(writer, width, color, borderStyle);
                }
            }

            if (RightBorderWidth < 0)
            {
                writer.WriteKeyword("clbrdrr");
                writer.WriteKeyword("brdrnone");
            }
            else
            {
                // The right border falls back to table and style only for the last cell in the
                // row.
                border = base.HasRightBorder ? this : cellIndex != lastCellIndex ? null : ((RtfBorderObject)OwnerDocument).HasRightBorder ? OwnerDocument : styleCell;

                if (border != null && border.RightBorderWidth > 0 && border.RightBorderStyle != RtfBorderStyle.None)
                {
                    color = border.RightBorderColor;
                    borderStyle = border.RightBorderStyle;
                    width = border.RightBorderWidth;
                    writer.WriteKeyword("clbrdrr");
                    WriteBorderSpec(writer, width, color, borderStyle);
                }
            }

            //horisontal flag
            border = base.HasHorizontalGrid ? this : ((RtfBorderObject)Row).HasHorizontalGrid ? Row : OwnerDocument.HasHorizontalGrid ? OwnerDocument : styleCell;

            // Inner horizontal grid lines go out as a bottom border on every row but the last,
            // after any outer bottom border. The source is the cell, then the row, the table and
            // the style.
            if (ownerRowIndex != lastRowIndex && border != null && border.HorizontalGridWidth > 0)
            {
                color = border.HorizontalGridColor;
                borderStyle = border.HorizontalGridStyle;
                width = border.HorizontalGridWidth;
                writer.WriteKeyword("clbrdrb");
                WriteBorderSpec(writer, width, color, borderStyle);
            }

            // Inner vertical grid lines go out as a right border on every cell except the last in
            // the row.
            border = base.HasVerticalGrid ? this : Row.HasVerticalGrid ? Row : OwnerDocument.HasVerticalGrid ? OwnerDocument : styleCell;

            if (cellIndex != lastCellIndex && border != null && border.VerticalGridWidth > 0 && border.VerticalGridStyle != RtfBorderStyle.None)
            {
                color = border.VerticalGridColor;
                borderStyle = border.VerticalGridStyle;
                width = border.VerticalGridWidth;
                writer.WriteKeyword("clbrdrr");
                WriteBorderSpec(writer, width, color, borderStyle);
            }

            // Diagonals use the cell, row, table and style fallback in every position: forward
            // ones write cldgll, backward ones cldglu.
            border = base.OwnerDocument ? this : ((RtfDiagonalObject)Row).OwnerDocument ? Row : ((RtfDiagonalObject)OwnerDocument).OwnerDocument ? OwnerDocument : styleCell;

            if (border != null && border.ForwardDiagonalWidth > 0 && border.ForwardDiagonalStyle != RtfBorderStyle.None)
            {
                color = border.ForwardDiagonalColor;
                borderStyle = border.ForwardDiagonalStyle;
                width = border.ForwardDiagonalWidth;
                writer.WriteKeyword("cldgll");
                WriteBorderSpec(writer, width, color, borderStyle);
            }

            border = base.ShapeKey ? this : ((RtfDiagonalObject)Row).ShapeKey ? Row : ((RtfDiagonalObject)OwnerDocument).ShapeKey ? OwnerDocument : styleCell;

            if (border != null && border.BackwardDiagonalWidth > 0 && border.BackwardDiagonalStyle != RtfBorderStyle.None)
            {
                color = border.BackwardDiagonalColor;
                borderStyle = border.BackwardDiagonalStyle;
                width = border.BackwardDiagonalWidth;
                writer.WriteKeyword("cldglu");
                WriteBorderSpec(writer, width, color, borderStyle);
            }

            //background
            border = BackFilling.A > 0 ? this : Row.BackFilling.A > 0 ? Row : OwnerDocument.BackFilling.A > 0 ? OwnerDocument : styleCell;

            // The first of cell, row and table whose BackFilling has non-zero alpha writes filling
            // and pattern; otherwise the style object does, if there is one.
            if (border != null)
            {
                border.WriteFilling(writer, "cl");
                border.WritePattern(writer, "cl");
            }

            switch (TextFlow)
            {
                case RtfTextFlow.LeftToRight:
                    writer.WriteKeyword("cltxlrtb");
                    break;
                case RtfTextFlow.BottomToTop:
                    writer.WriteKeyword("cltxbtlr");
                    break;
                case RtfTextFlow.TopToBottom:
                    writer.WriteKeyword("cltxtbrl");
                    break;
            }

            // The width unit word is always written as 3. clwWidth gets the span sum from Width,
            // or -1 when _width holds the marker set by cellx.
            writer.WriteControlWord("clftsWidth", 3);
            writer.WriteControlWord("clwWidth", _width >= 0 ? Width : -1f);

            // Padding keywords are written only when some padding is positive, each with unit flag
            // 3.
            if (_leftPadding > 0 || _topPadding > 0 || _rightPadding > 0 || _bottomPadding > 0)
            {
                writer.WriteControlWord("clpadl", _leftPadding);
                writer.WriteControlWord("clpadt", _topPadding);
                writer.WriteControlWord("clpadr", _rightPadding);
                writer.WriteControlWord("clpadb", _bottomPadding);
                writer.WriteControlWord("clpadfl", 3);
                writer.WriteControlWord("clpadft", 3);
                writer.WriteControlWord("clpadfr", 3);
                writer.WriteControlWord("clpadfb", 3);
            }

            // _right is written as it is, so an edge that was never computed goes out as -1.
            writer.WriteControlWord("cellx", _right);
            writer.WriteText();
        }

        /// <summary>
        /// XML reading and writing and plain-text reading do nothing for a cell.
        /// </summary>
        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        internal override void WriteXml(System.Xml.XmlWriter writer)
        {
        }

        internal override void ReadText(TextReader reader)
        {
        }

        internal override void WriteText(TextWriter writer)
        {
            // A covered cell writes no text; with content merging on, its content was appended to
            // the origin.
            if (_content != null && _mergedCell == null)
                _content.WriteText(writer);
        }

        /// <summary>
        /// Gets inner text of this control.
        /// </summary>
        public override string GetTextValue()
        {
            // Empty for covered cells and for cells whose content was never created.
            if (_content != null && _mergedCell == null)
                return _content.GetTextValue();
            else
                return string.Empty;
        }

        /// <summary>
        /// Gets or sets foreground color of control.
        /// </summary>
        public override System.Drawing.Color ForeFilling
        {
            get
            {
                // Falls back from the cell to its row and then to the table; when all are
                // transparent, the result is white with zero alpha. The setter stores only on the
                // cell.
                if (!RtfColor.IsTransparent(base.ForeFilling))
                    return base.ForeFilling;
                else if (!RtfColor.IsTransparent(Row.ForeFilling))
                    return Row.ForeFilling;
                else if (!RtfColor.IsTransparent(this.OwnerDocument.ForeFilling))
                    return this.OwnerDocument.ForeFilling;
                else
                    return System.Drawing.Color.FromArgb(0, 255, 255, 255);
            }
            set { base.ForeFilling = value; }
        }

        /// <summary>
        /// Gets or sets background color of control.
        /// </summary>
        public override System.Drawing.Color BackFilling
        {
            get
            {
                if (!RtfColor.IsTransparent(base.BackFilling))
                    return base.BackFilling;
                else if (!RtfColor.IsTransparent(Row.BackFilling))
                    return Row.BackFilling;
                else if (!RtfColor.IsTransparent(this.OwnerDocument.BackFilling))
                    return this.OwnerDocument.BackFilling;
                else
                    return System.Drawing.Color.FromArgb(0, 255, 255, 255);
            }
            set { base.BackFilling = value; }
        }

        /// <summary>
        /// Gets or sets background pattern of control.
        /// </summary>
        public override RtfPatternType Pattern
        {
            get
            {
                // The same fallback chain for the pattern, ending in Automatic.
                if (base.Pattern != RtfPatternType.Automatic)
                    return base.Pattern;
                else if (Row.Pattern != RtfPatternType.Automatic)
                    return Row.Pattern;
                else if (this.OwnerDocument.Pattern != RtfPatternType.Automatic)
                    return this.OwnerDocument.Pattern;
                else
                    return RtfPatternType.Automatic;
            }
            set { base.Pattern = value; }
        }

        /// <summary>
        /// The base reset runs first, then the cell defaults are restored.
        /// </summary>
        internal override void ResetState()
        {
            base.ResetState();
            InitCommon();
        }

        internal override void RegisterColors(C1WordDocument doc)
        {
            // Before colors are registered, each covered cell gets the origin's four borders, both
            // fills and the pattern. The fills copied are the values from the origin's getters,
            // which already fall back to row and table. Content colors and base colors are
            // registered after this.
            if (IsMerged)
            {
                int thisRowIndex = Row.Index;
                int thisIndex = Index;
                var table = OwnerDocument;

                for (int r = 0; r < _mergedRows; r++)
                {
                    for (int c = 0; c < _mergedColumns; c++)
                    {
                        if (r != 0 || c != 0)
                        {
                            // Cells are looked up by table position, so the group's cells must
                            // still sit where ApplyMerge linked them.
                            var mergedCell = table[thisRowIndex + r, thisIndex + c];
                            mergedCell.LeftBorderColor = LeftBorderColor;
                            mergedCell.LeftBorderStyle = LeftBorderStyle;
                            mergedCell.LeftBorderWidth = LeftBorderWidth;
                            mergedCell.TopBorderColor = TopBorderColor;
                            mergedCell.TopBorderStyle = TopBorderStyle;
                            mergedCell.TopBorderWidth = TopBorderWidth;
                            mergedCell.RightBorderColor = RightBorderColor;
                            mergedCell.RightBorderStyle = RightBorderStyle;
                            mergedCell.RightBorderWidth = RightBorderWidth;
                            mergedCell.BottomBorderColor = BottomBorderColor;
                            mergedCell.BottomBorderStyle = BottomBorderStyle;
                            mergedCell.BottomBorderWidth = BottomBorderWidth;
                            mergedCell.ForeFilling = ForeFilling;
                            mergedCell.BackFilling = BackFilling;
                            mergedCell.Pattern = Pattern;
                        }
                    }
                }
            }

            // Content colors are registered only when content was ever created.
            if (_content != null)
                _content.RegisterColors(doc);

            base.RegisterColors(doc);
        }
    }
}
