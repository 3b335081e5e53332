/*
 * Models one table row for RTF reading and writing, plus the column layout of a document section.
 * While reading, RtfRow.ReadRtf walks tokens and sends row properties to ApplyProperty and cell
 * definitions and contents to the cell collection; an irow value can redirect later properties to
 * an earlier row. WriteRtf emits the row definition, then borders that fall back to the table
 * style, then spacing and padding, cell definitions and cell contents. Before output,
 * RegisterColors runs Calculate, which shares leftover width among cells without a fixed width and
 * stores a running offset on each cell. RtfColumnCollection parses and writes section column
 * keywords, and DistributeAutoWidths splits the client width among auto-width RtfColumn items
 * before colors are registered.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using C1.Util;
using ContentAlignment = C1.Util.ContentAlignment;

namespace C1.Word.Objects
{
    /// <summary>
    /// A row of the table object.
    /// </summary>
    public class RtfRow : RtfTableObject
    {
        RtfCellCollection _cells;										// cell collection
        RtfTableStyle _style;											// table style of document
        float _height;													// height of the row
        /// <summary>
        /// Only grows: the HasHorizontalGrid setter keeps the largest value assigned, and Calculate
        /// uses it as the row's outer extent before subtracting the left indent.
        /// </summary>
        float _smallestHeight;											// smallest height of the cell
        float _left;													// left indent
        /// <summary>
        /// Defaults to 100; WriteRtf writes it only when it differs, and GetAvailableWidth scales
        /// by it.
        /// </summary>
        int _widthPercent;												// width ( in percent mode )
        /// <summary>
        /// Type and raw width are kept apart so trwWidth and trftsWidth can arrive in either order;
        /// ApplyProperty converts to a percent once both are known.
        /// </summary>
        int _widthType;													// units of the width read from file
        int _widthRaw;													// width read from file in its units
        float _leftCellSpacing = 0;										// space between the left border of merged cell and the left side of cell 
        float _topCellSpacing = 0;										// space between the top border of merged cell and the top side of cell 
        float _rightCellSpacing = 0;									// space between the right border of merged cell and the right side of cell 
        float _bottomCellSpacing = 0;									// space between the bottom border of merged cell and the bottom side of cell  
        float _leftCellPadding;											// space between the left border of cell and the cell contents
        float _rightCellPadding;										// space between the right border of cell and the cell contents
        /// <summary>
        /// Stays -1 until an irow value is read; HasBottomBorder is true while it is -1, and
        /// ShapeKey exposes it.
        /// </summary>
        int _rowOwner = -1;												// owner of row
        /// <summary>
        /// Exposed through HasRightBorder; any nonzero value makes ReadRtf stop at the next row
        /// keyword and send pard into a paragraph instead of the cells.
        /// </summary>
        int _sectionIndex;												// bordering index of section in list
        /// <summary>
        /// Set by lastrow; keeps HasBottomBorder true even after an irow value has been read.
        /// </summary>
        bool _lastRow;													// row is last row 

        /// <summary>
        /// Creates the empty cell collection, then sets the Init defaults; Init does not touch
        /// _cells.
        /// </summary>
        internal RtfRow( RtfRowCollection owner )
            : base( ( RtfObject )owner )
        {
            _cells = new RtfCellCollection( this );
            Init();
        }

        /// <summary>
        /// Builds a row with cellCount new cells, each owned by the row's collection; a count of
        /// zero or less leaves the collection empty.
        /// </summary>
        internal RtfRow( RtfRowCollection owner, int cellCount )
            : base( ( RtfObject )owner )
        {
            Init();
            _cells = new RtfCellCollection( this );
            for ( int i = 0; i < cellCount; i++ )
            {
                RtfCell newCell = new RtfCell( _cells );
                _cells.Add( newCell );
            }
        }

        /// <summary>
        /// Restores padding, width and row-owner defaults only; height, left indent, cell spacing,
        /// _lastRow and _sectionIndex keep their values, also across ResetState.
        /// </summary>
        private void Init()
        {
            _leftCellPadding = 3.875f;
            _rightCellPadding = 3.875f;
            _widthPercent = 100;
            _widthType = 0;
            _widthRaw = 0;
            _rowOwner = -1;
        }

        /// <summary>
        /// Gets the index of row in table.
        /// </summary>
        public int Index
        {
            // Position of this row in the owning table's Rows collection; WriteRtf uses it to
            // choose the fallback top and bottom borders and to mark header rows.
            get
            {
                return OwnerDocument.Rows.IndexOf( this );
            }
        }

        /// <summary>
        /// Gets or sets the height of row in points.
        /// </summary>
        public float Height
        {
            get
            {
                return _height;
            }
            set
            {
                _height = value;
            }
        }

        /// <summary>
        /// Gets or sets the left indent of row in points.
        /// </summary>
        public float Left
        {
            get
            {
                return _left;
            }
            set
            {
                _left = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the width of row as a percentage of the current writing boundaries.
        /// </summary>
        public int WidthPercent
        {
            get
            {
                return _widthPercent;
            }
            set
            {
                _widthPercent = value;
            }
        }

        /// <summary>
        /// Gets the collection of cells in row.
        /// </summary>
        public RtfCellCollection Cells
        {
            get
            {
                return _cells;
            }
        }
        
        /// <summary>
        /// Gets or sets the space between the left border of cell and the left side of cell
        /// </summary>
        public float LeftCellSpacing
        {
            get
            {
                return _leftCellSpacing;
            }
            set
            {
                _leftCellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the space between the top border of cell and the top side of cell
        /// </summary>
        public float TopCellSpacing
        {
            get
            {
                return _topCellSpacing;
            }
            set
            {
                _topCellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the space between the right border of cell and the right side of cell 
        /// </summary>
        public float RightCellSpacing
        {
            get
            {
                return _rightCellSpacing;
            }
            set
            {
                _rightCellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the space between the bottom border of cell and the bottom side of cell  
        /// </summary>
        public float BottomCellSpacing
        {
            get
            {
                return _bottomCellSpacing;
            }
            set
            {
                _bottomCellSpacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the space between the left border of cell and the cell contents
        /// </summary>
        public float LeftCellPadding
        {
            get
            {
                return _leftCellPadding;
            }
            set
            {
                _leftCellPadding = value;
            }
        }

        /// <summary>
        /// Gets or sets the space between the right border of cell and the cell contents
        /// </summary>
        public float RightCellPadding
        {
            get
            {
                return _rightCellPadding;
            }
            set
            {
                _rightCellPadding = value;
            }
        }
        
        /// <summary>
        /// Expects the row's owner to be a row collection whose own owner is a table; the cast
        /// throws InvalidCastException when that grandparent is some other non-null type.
        /// </summary>
        internal RtfTable OwnerDocument
        {
            get
            {
                return ( RtfTable )Owner.Owner;
            }
        }

        /// <summary>
        /// Returns the raw irow index read from RTF, or -1 when none was read.
        /// </summary>
        internal int ShapeKey
        {
            get
            {
                return _rowOwner;
            }
        }

        /// <summary>
        /// Stores and returns _sectionIndex as an integer; ReadRtf treats any nonzero value as the
        /// signal to end the row at the next trowd, nestrow or row keyword.
        /// </summary>
        internal int HasRightBorder
        {
            get
            {
                return _sectionIndex;
            }
            set
            {
                _sectionIndex = value;
            }
        }

        /// <summary>
        /// True for a row that never received an irow value or was marked lastrow; ReadRtf checks
        /// it on a redirected row to decide whether a row keyword ends reading.
        /// </summary>
        internal bool HasBottomBorder
        {
            get
            {
                return _rowOwner == -1 || _lastRow;
            }
        }

        /// <summary>
        /// The setter never lowers the stored value: assigning 120 and then 80 leaves 120.
        /// </summary>
        internal float HasHorizontalGrid
        {
            get
            {
                return _smallestHeight;
            }
            set
            {
                _smallestHeight = Math.Max( _smallestHeight, value );
            }
        }

        /// <summary>
        /// Applies one row-level token to this row and reports whether it was recognised, so
        /// ReadRtf can offer unrecognised tokens elsewhere or skip them. Value tokens carry twips
        /// and are divided by 20 to get points; control tokens without values set flags or
        /// alignment.
        /// </summary>
        internal bool ApplyProperty( RtfReader context )
        {
            RtfPropertyToken props = context.Collection as RtfPropertyToken;
            if ( props != null )
            {
                switch ( context.Word )
                {
                    // The raw width is kept so a later trftsWidth can still convert it; with type
                    // 2 already known, 2500 becomes 2500 / 50 = 50 percent, and integer division
                    // drops the rest, so 2525 also gives 50.
                    case "trwWidth":
                        _widthRaw = props.Value;
                        if ( _widthType == 2 )
                        {
                            _widthPercent = _widthRaw / 50;
                        }
                        return true;

                    // Accepted without effect so the token is not skipped as unknown.
                    case "trftsWidthB":
                        return true;

                    case "ts":
                        // Looks the table style up by its number among the styles collected while
                        // reading; the assertion expects a table style, and the cast throws if
                        // another style type is found.
                        RtfStyle ts = context.ReadInfo.WriteInfo.Styles.Get( "ts", props.Value );
                        C1WordDocument.Assert( ts != null && ts is RtfTableStyle );
                        _style = ( RtfTableStyle )ts;
                        return true;

                    // Unit flags for padding and spacing are accepted but not stored; the values
                    // themselves are converted to points in the cases below.
                    case "trpaddfl":
                    case "trpaddfr":
                    case "trpaddft":
                    case "trpaddfb":
                    case "trspdfl":
                    case "trspdft":
                    case "trspdfr":
                    case "trspdfb":
                        return true;

                    case "trgaph":
                        return true;

                    // A value of 360 twips gives a height of 18 points.
                    case "trrh":
                        _height = props.Value / 20f;
                        return true;

                    case "trleft":
                        _left = props.Value / 20f;
                        return true;

                    case "trspdl":
                        _leftCellSpacing = props.Value / 20f;
                        return true;

                    case "trspdr":
                        _rightCellSpacing = props.Value / 20f;
                        return true;

                    case "trspdt":
                        _topCellSpacing = props.Value / 20f;
                        return true;

                    case "trspdb":
                        _bottomCellSpacing = props.Value / 20f;
                        return true;

                    case "trpaddl":
                        _leftCellPadding = props.Value / 20f;
                        return true;

                    case "trpaddr":
                        _rightCellPadding = props.Value / 20f;
                        return true;

                    // Covers the order where trwWidth came first: the percent is computed only
                    // when a positive raw width is already stored.
                    case "trftsWidth":
                        _widthType = props.Value;
                        if ( _widthType == 2 && _widthRaw > 0 )
                        {
                            _widthPercent = _widthRaw / 50;
                        }
                        return true;
                }
            }
            else if ( context.Collection is RtfControlToken )
            {
                switch ( context.Word )
                {
                    // Sets a flag on the whole table rather than on this row; WriteRtf then writes
                    // trkeep on each row while that flag is set.
                    case "trkeep":
                        OwnerDocument.IsCellsFitPage = true;
                        return true;

                    // Once set, HasBottomBorder stays true for this row.
                    case "lastrow":
                        _lastRow = true;
                        return true;

                    // Changes only the horizontal part of Alignment and keeps the vertical part,
                    // so MiddleRight becomes MiddleLeft; values that are already left-aligned, or
                    // outside these cases, stay as they are.
                    case "trql":
                        switch ( Alignment )
                        {
                            case ContentAlignment.TopCenter:
                            case ContentAlignment.TopRight:
                                Alignment = ContentAlignment.TopLeft;
                                break;

                            case ContentAlignment.MiddleCenter:
                            case ContentAlignment.MiddleRight:
                                Alignment = ContentAlignment.MiddleLeft;
                                break;

                            case ContentAlignment.BottomCenter:
                            case ContentAlignment.BottomRight:
                                Alignment = ContentAlignment.BottomLeft;
                                break;

                            default:
                                break;
                        }
                        return true;

                    // Same mapping toward the centre: BottomLeft and BottomRight both become
                    // BottomCenter.
                    case "trqc":
                        switch ( Alignment )
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.TopRight:
                                Alignment = ContentAlignment.TopCenter;
                                break;

                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.MiddleRight:
                                Alignment = ContentAlignment.MiddleCenter;
                                break;

                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.BottomRight:
                                Alignment = ContentAlignment.BottomCenter;
                                break;

                            default:
                                break;
                        }
                        return true;

                    // Same mapping toward the right: TopLeft and TopCenter both become TopRight.
                    case "trqr":
                        switch ( Alignment )
                        {
                            case ContentAlignment.TopLeft:
                            case ContentAlignment.TopCenter:
                                Alignment = ContentAlignment.TopRight;
                                break;

                            case ContentAlignment.MiddleLeft:
                            case ContentAlignment.MiddleCenter:
                                Alignment = ContentAlignment.MiddleRight;
                                break;

                            case ContentAlignment.BottomLeft:
                            case ContentAlignment.BottomCenter:
                                Alignment = ContentAlignment.BottomRight;
                                break;

                            default:
                                break;
                        }
                        return true;
                }
            }
            // Unrecognised word or token type; the caller decides what happens next.
            return false;
        }

        /// <summary>
        /// Reads the tokens of one row definition and its content until a token belongs elsewhere;
        /// that token is pushed back with SetReuseCurrent so the caller reads it next. Properties
        /// normally apply to this row, but an irow value switches the target to an existing row of
        /// the same table, so borders and properties after it land on that row.
        /// </summary>
        internal override void ReadRtf( RtfReader context )
        {
            int originalLevel = context.Level;
            // Target for property and border tokens: starts as this row and is replaced when irow
            // names an existing row.
            RtfRow row = this;
            // Created by pard when the cells can't take the content; its control words are tried
            // before row properties.
            RtfParagraph par = null;
            while ( context.ReadNextContent( false, false ) )
            {
                switch ( context.NodeType )
                {
                    case RtfTokenType.Keyword:
                        switch ( context.Word )
                        {
                            // Marks paragraphs inside a table; there is no state to change here.
                            case "intbl":
                                continue;

                            // A section reset at the same or a deeper group level ends the row,
                            // and the token is handed back so the section reader starts the new
                            // section with it; at a shallower level it is passed over.
                            case "sectd":
                                if ( originalLevel <= context.Level )
                                {
                                    context.SetReuseCurrent( true );
                                    return;
                                }
                                continue;


                            // Top, left, right and bottom border specifications are read into the
                            // current target row, which may be the row chosen by irow.
                            case "trbrdrt":
                            case "trbrdrl":
                            case "trbrdrr":
                            case "trbrdrb":
                                row.ReadBorder( context, context.Word );
                                continue;

                            // A row boundary ends reading when a redirected row already counts as
                            // having a bottom border, or when HasRightBorder is nonzero; the
                            // keyword is pushed back so the next row can start with it. Otherwise
                            // the target returns to this row.
                            case "trowd":
                            case "nestrow":
                            case "row":
                                if ( ( row != this && row.HasBottomBorder || _sectionIndex != 0 ) )
                                {
                                    context.SetReuseCurrent( true );
                                    return;
                                }
                                row = this;
                                continue;

                            // With no cells, or with a nonzero HasRightBorder, the paragraph reset
                            // only creates a paragraph to take the following control words;
                            // otherwise the cell collection reads the cell contents.
                            case "pard":
                                if ( _sectionIndex != 0 || _cells.Count <= 0 )
                                {
                                    par = new RtfParagraph( this );
                                    continue;
                                }

                                _cells.ReadCells( context );
                                continue;
                            default:
                                // A keyword longer than two characters that starts with cl is a
                                // cell-definition word; the cell collection reads from it, and the
                                // token it stopped on is pushed back so this loop handles it next.
                                if ( context.Word.Length > 2 && context.Word.Substring( 0, 2 ) == "cl" )
                                {
                                    _cells.ReadRtf( context );
                                    context.SetReuseCurrent( true );
                                    continue;
                                }
                                // Paragraph control words take precedence over row properties;
                                // tokens neither of them recognises are skipped.
                                if ( ( par != null && par.ApplyControlWord( context ) ) || row.ApplyProperty( context ) )
                                {
                                    continue;
                                }
                                global::RtfDocumentSection.SkipToken( context );
                                continue;
                        }
                    case RtfTokenType.Value:
                        RtfPropertyToken ip = ( RtfPropertyToken )context.Collection;
                        switch ( context.Word )
                        {
                            case "irowband":
                                continue;

                            // Redirects property tokens to an existing row only when the index is
                            // in range; the raw value is stored even when it is out of range,
                            // which makes HasBottomBorder false unless lastrow is also read.
                            case "irow":
                                if ( OwnerDocument != null && ip.Value >= 0 && OwnerDocument.Rows.Count > ip.Value )
                                {
                                    row = OwnerDocument.Rows[ip.Value];
                                }
                                _rowOwner = ip.Value;
                                continue;

                            // The cellx token is pushed back first so the cell collection starts
                            // with it as its current token.
                            case "cellx":
                                context.SetReuseCurrent( true );
                                _cells.ReadRtf( context );
                                continue;

                            default:
                                if ( ( par != null && par.ApplyControlWord( context ) ) || row.ApplyProperty( context ) )
                                {
                                    continue;
                                }
                                else
                                {
                                    global::RtfDocumentSection.SkipToken( context );
                                }
                                continue;
                        }
                    // Group tokens at or above the starting level are passed over; once the reader
                    // is deeper than where reading began, the row ends.
                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        if ( originalLevel >= context.Level )
                        {
                            continue;
                        }
                        return;

                    // Binary data and plain text inside the row definition are ignored.
                    case RtfTokenType.Binary:
                        continue;

                    case RtfTokenType.Text2:
                        continue;

                    default:
                        global::RtfDocumentSection.SkipToken( context );
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the row as RTF: trowd, the row properties, borders, spacing and padding, the cell
        /// definitions, and then either nestrow for a row inside a cell or the cell contents
        /// followed by row. All row and cell definitions are written before any cell text.
        /// </summary>
        internal override void WriteRtf( RtfWriter context )
        {
            int originalIndex = this.Index;
            context.WriteKeyword( "trowd" );
            // A style reference is written only when the owning table has a style.
            if ( OwnerDocument.Style != null )
            {
                context.WriteControlWord( "ts", OwnerDocument.Style.OwnerDocument );
            }
            if ( _height != 0 )
            {
                context.WriteControlWord( "trrh", _height );
            }
            // Only a width other than 100 percent is written, as percent type 2 in fiftieths: 50
            // percent writes trftsWidth 2 and trwWidth 2500, which ApplyProperty reads back as 50.
            if ( _widthPercent != 100f )
            {
                context.WriteControlWord( "trftsWidth", 2 );
                context.WriteControlWord( "trwWidth", _widthPercent * 50 );
            }
            // A table-wide setting, repeated on each row that is written.
            if ( OwnerDocument.IsCellsFitPage )
            {
                context.WriteKeyword( "trkeep" );
            }
            // Rows up to and including LastHeaderRow are marked as header rows; with LastHeaderRow
            // 1, rows 0 and 1 get trhdr.
            if ( this.Index <= OwnerDocument.LastHeaderRow )
            {
                context.WriteKeyword( "trhdr" );
            }
            // Only the horizontal part of Alignment matters here; a value outside the nine listed
            // cases writes no alignment keyword.
            switch ( Alignment )
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    context.WriteKeyword( "trql" );
                    break;

                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    context.WriteKeyword( "trqc" );
                    break;

                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    context.WriteKeyword( "trqr" );
                    break;
            }
            // The same gap value is written for every row.
            context.WriteControlWord( "trgaph", 10 );
            if ( _left > 0 )
            {
                context.WriteControlWord( "trleft", _left );
            }
            // Stays -1 unless whole-table style borders are chosen below, so by default the
            // fallback bottom border matches no row.
            int lastIndex = -1;
            // Fallback border source for sides that neither the row nor the table sets: the
            // style's row borders, or the style's whole-table borders when the row borders have
            // none; the whole-table borders then reach top and bottom only on the outer rows.
            RtfDiagonalObject stl = OwnerDocument.Style != null ? OwnerDocument.Style.Row : null;
            if ( stl != null && !stl.HasAnyBorder )
            {
                stl = OwnerDocument.Style.Table;
                lastIndex = OwnerDocument.Rows.Count - 1;
            }

            // DiagonalInfo(true) returns this row and DiagonalInfo(false) the table, so the row's
            // own top border is used when the row's flag is set, the table's when only the table's
            // flag is set, and otherwise the style fallback applies to the first row only
            // (originalIndex 0).
            RtfDiagonalObject diag = ( ( ( RtfBorderObject )this ).OwnerDocument || ( ( RtfBorderObject )OwnerDocument ).OwnerDocument ) ? DiagonalInfo( ( ( RtfBorderObject )this ).OwnerDocument ) : ( originalIndex == 0 ? stl : null );
            // A side is written only with a positive width and a style other than None; the same
            // check repeats for every side and grid below.
            if ( diag != null && diag.TopBorderWidth > 0 && diag.TopBorderStyle != RtfBorderStyle.None )
            {
                Color clr = diag.TopBorderColor;
                RtfBorderStyle brs = diag.TopBorderStyle;
                float wdh = diag.TopBorderWidth;
                context.WriteKeyword( "trbrdrt" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            // Left, right, both grids and both diagonals use the same row-or-table choice, but
            // their style fallback applies to every row, not only the outer ones.
            diag = ( ( ( RtfBorderObject )this ).ShapeKey || ( ( RtfBorderObject )OwnerDocument ).ShapeKey ) ? DiagonalInfo( ( ( RtfBorderObject )this ).ShapeKey ) : stl;
            if ( diag != null && diag.LeftBorderWidth > 0 && diag.LeftBorderStyle != RtfBorderStyle.None )
            {
                Color clr = diag.LeftBorderColor;
                RtfBorderStyle brs = diag.LeftBorderStyle;
                float wdh = diag.LeftBorderWidth;
                context.WriteKeyword( "trbrdrl" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            diag = ( base.HasRightBorder || ( ( RtfBorderObject )OwnerDocument ).HasRightBorder ) ? DiagonalInfo( base.HasRightBorder ) : stl;
            if ( diag != null && diag.RightBorderWidth > 0 && diag.RightBorderStyle != RtfBorderStyle.None )
            {
                Color clr = diag.RightBorderColor;
                RtfBorderStyle brs = diag.RightBorderStyle;
                float wdh = diag.RightBorderWidth;
                context.WriteKeyword( "trbrdrr" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            // The bottom fallback applies only when originalIndex equals lastIndex, which is the
            // last row when whole-table style borders are in use; with lastIndex at -1 no row
            // matches.
            diag = ( base.HasBottomBorder || ( ( RtfBorderObject )OwnerDocument ).HasBottomBorder ) ? DiagonalInfo( base.HasBottomBorder ) : originalIndex == lastIndex ? stl : null;
            if ( diag != null && diag.BottomBorderWidth > 0 && diag.BottomBorderStyle != RtfBorderStyle.None )
            {
                Color clr = diag.BottomBorderColor;
                RtfBorderStyle brs = diag.BottomBorderStyle;
                float wdh = diag.BottomBorderWidth;
                context.WriteKeyword( "trbrdrb" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            diag = ( base.HasHorizontalGrid || OwnerDocument.HasHorizontalGrid ) ? DiagonalInfo( base.HasHorizontalGrid ) : stl;
            if ( diag != null && diag.HorizontalGridWidth > 0 && diag.HorizontalGridStyle != RtfBorderStyle.None )
            {
                Color clr = diag.HorizontalGridColor;
                RtfBorderStyle brs = diag.HorizontalGridStyle;
                float wdh = diag.HorizontalGridWidth;
                context.WriteKeyword( "trbrdrh" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            diag = ( HasVerticalGrid || OwnerDocument.HasVerticalGrid ) ? DiagonalInfo( HasVerticalGrid ) : stl;
            if ( diag != null && diag.VerticalGridWidth > 0 && diag.VerticalGridStyle != RtfBorderStyle.None )
            {
                Color clr = diag.VerticalGridColor;
                RtfBorderStyle brs = diag.VerticalGridStyle;
                float wdh = diag.VerticalGridWidth;
                context.WriteKeyword( "trbrdrv" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            // Diagonals are written with trbrdgl and trbrdgr, chosen the same way as the sides.
            diag = ( base.OwnerDocument || ( ( RtfDiagonalObject )OwnerDocument ).OwnerDocument ) ? DiagonalInfo( base.OwnerDocument ) : stl;
            if ( diag != null && diag.ForwardDiagonalWidth > 0 && diag.ForwardDiagonalStyle != RtfBorderStyle.None )
            {
                Color clr = diag.ForwardDiagonalColor;
                RtfBorderStyle brs = diag.ForwardDiagonalStyle;
                float wdh = diag.ForwardDiagonalWidth;
                context.WriteKeyword( "trbrdgl" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            diag = ( base.ShapeKey || ( ( RtfDiagonalObject )OwnerDocument ).ShapeKey ) ? DiagonalInfo( base.ShapeKey ) : stl;
            if ( diag != null && diag.BackwardDiagonalWidth > 0 && diag.BackwardDiagonalStyle != RtfBorderStyle.None )
            {
                Color clr = diag.BackwardDiagonalColor;
                RtfBorderStyle brs = diag.BackwardDiagonalStyle;
                float wdh = diag.BackwardDiagonalWidth;
                context.WriteKeyword( "trbrdgr" );
                WriteBorderSpec( context, wdh, clr, brs );
            }
            // Spacing and padding come after the borders and before the cell definitions.
            WriteCellSpacing( context );
            // Writes one definition per visible span: a hidden cell is replaced by its merged
            // cell, and the index advances by that cell's span, at least 1. A first cell spanning
            // 3 columns moves i from 0 to 3.
            for ( int i = 0; i < _cells.Count; )
            {
                RtfCell cell = _cells[i];
                cell.WriteRtf( context );
                if ( !cell.IsVisible )
                {
                    cell = cell.MergedCell;
                }
                i += Math.Max( cell.MergedColumns, 1 );
            }
            // A row with a CellOwner ends with nestrow here; the content pass and the row keyword
            // are not written for it.
            if ( CellOwner != null )
            {
                context.WriteKeyword( "nestrow" );
                return;
            }
            // The content pass skips merged columns the same way as the definition pass, so both
            // passes visit the same cells.
            for ( int i = 0; i < _cells.Count; )
            {
                RtfCell cell = _cells[i];
                cell.WriteCellOpen( context );
                if ( !cell.IsVisible )
                {
                    cell = cell.MergedCell;
                }
                i += Math.Max( cell.MergedColumns, 1 );
            }
            // Pending text is flushed before the row keyword closes the row.
            context.WriteText();
            context.WriteKeyword( "row" );
        }

        /// <summary>
        /// Writes spacing and padding from this row when it has values of its own, otherwise from
        /// the table style's row. Each value written is followed by its unit flag 3.
        /// </summary>
        internal void WriteCellSpacing( RtfWriter context )
        {
            RtfRow rw;
            RtfRow st = OwnerDocument.Style != null ? OwnerDocument.Style.Row : null;
            // Spacing is chosen as a group: if any one side is positive, all four come from this
            // row, and its zero sides are then omitted rather than taken from the style.
            if ( LeftCellSpacing > 0 || TopCellSpacing > 0 || BottomCellSpacing > 0 || RightCellSpacing > 0 )
            {
                rw = this;
            }
            else
            {
                rw = st;
            }
            if ( rw != null )
            {
                if ( rw.LeftCellSpacing > 0 )
                {
                    context.WriteControlWord( "trspdl", rw.LeftCellSpacing );
                    context.WriteControlWord( "trspdfl", 3 );
                }
                if ( rw.TopCellSpacing > 0 )
                {
                    context.WriteControlWord( "trspdt", rw.TopCellSpacing );
                    context.WriteControlWord( "trspdft", 3 );
                }
                if ( rw.BottomCellSpacing > 0 )
                {
                    context.WriteControlWord( "trspdb", rw.BottomCellSpacing );
                    context.WriteControlWord( "trspdfb", 3 );
                }
                if ( rw.RightCellSpacing > 0 )
                {
                    context.WriteControlWord( "trspdr", rw.RightCellSpacing );
                    context.WriteControlWord( "trspdfr", 3 );
                }
            }
            // Padding is always written, as 0 on both sides when neither this row nor a style row
            // applies; Init sets 3.875 on both sides, so the row's own values are used unless both
            // are 0 or less.
            rw = ( LeftCellPadding > 0 || RightCellPadding > 0 ) ? this : st;
            context.WriteControlWord( "trpaddl", rw != null ? rw.LeftCellPadding : 0f );
            context.WriteControlWord( "trpaddr", rw != null ? rw.RightCellPadding : 0f );
            context.WriteControlWord( "trpaddfl", 3 );
            context.WriteControlWord( "trpaddfr", 3 );
        }

        /// <summary>
        /// The table supplies border data when isBorder is false and the row has a table; in every
        /// other case the row supplies its own.
        /// </summary>
        private RtfDiagonalObject DiagonalInfo( bool isBorder )
        {
            RtfTable tab = this.OwnerDocument;
            if ( !isBorder && tab != null )
            {
                return tab;
            }
            return this;
        }

        internal override void ReadXml( XmlReader xmlReader )
        {
        }

        internal override void WriteXml( XmlWriter xmlWriter )
        {
        }

        internal override void ReadText( TextReader textReader )
        {
        }

        /// <summary>
        /// Writes the row's visible text, putting a backspace character before every cell after the
        /// first and skipping merged columns the same way WriteRtf does.
        /// </summary>
        internal override void WriteText( TextWriter textWriter )
        {
            for ( int i = 0; i < _cells.Count; )
            {
                if ( i > 0 )
                {
                    textWriter.Write( '\u0008' );
                }
                RtfCell cell = _cells[i];
                cell.WriteText( textWriter );
                if ( !cell.IsVisible )
                {
                    cell = cell.MergedCell;
                }
                i += Math.Max( cell.MergedColumns, 1 );
            }
        }

        /// <summary>
        /// Gets the text of a row.
        /// </summary>
        public override string GetTextValue()
        {
            // An empty row yields an empty string without asking its cells.
            if ( IsEmpty )
            {
                return string.Empty;
            }
            return _cells.GetTextValue();
        }

        /// <summary>
        /// Recalculates widths and heights of row.
        /// </summary>
        public void Calculate( C1WordDocument document )
        {
            // With a recorded extent, the width is that extent minus the left indent, so 400 with
            // Left 20 gives 380; otherwise it is the largest offset already stored on a visible
            // cell.
            float allWidth = _smallestHeight > 0 ? _smallestHeight - _left : 0;
            if ( allWidth == 0 )
            {
                for ( int i = 0; i < _cells.Count; i++ )
                {
                    RtfCell cell = _cells[i];
                    if ( cell.IsVisible && cell.HasHorizontalGrid > 0 )
                    {
                        allWidth = Math.Max( allWidth, cell.HasHorizontalGrid );
                    }
                }
            }
            // Falls back to GetAvailableWidth when neither source gives a positive width.
            LayoutCells( allWidth > 0 ? allWidth : GetAvailableWidth( document ) );
        }

        internal void LayoutCells( float maxWidth )
        {
            // The left indent is subtracted from the given width, but inside a cell the containing
            // cell's width replaces the result entirely.
            float remainingWidth = maxWidth - _left;
            RtfCell styleCell = ( RtfCell )FindAncestor( typeof( RtfCell ) );
            if ( styleCell != null )
            {
                remainingWidth = styleCell.Width;
            }

            // Offsets are recomputed only when positive room is left. With maxWidth 500, Left 0,
            // paddings of 3.875, no spacing and three cells of which one is fixed at 100, the
            // remainder is 392.25, each auto cell gets 196.125 and recalculation runs; fixed cells
            // that overflow give a negative result and offsets stay as they were.
            if ( SetCellWidths( remainingWidth ) > 0 )
            {
                RecalculateCells();
            }
        }

        /// <summary>
        /// Stores a running offset on each visible cell: start at the left padding, then add left
        /// spacing, width and right spacing for each cell. A hidden cell takes the value already
        /// stored on its merged cell, and the index skips that cell's span.
        /// </summary>
        private void RecalculateCells()
        {
            float w = _leftCellPadding;
            for ( int i = 0; i < _cells.Count; )
            {
                RtfCell tempCell = _cells[i];
                if ( tempCell.IsVisible )
                {
                    w += _leftCellSpacing;
                    w += tempCell.Width;
                    w += _rightCellSpacing;
                    i += tempCell.MergedColumns;
                }
                else
                {
                    w = tempCell.MergedCell.HasHorizontalGrid;
                    i += tempCell.MergedCell.MergedColumns;
                }
                tempCell.HasHorizontalGrid = w;
            }
        }

        /// <summary>
        /// Subtracts the paddings, the spacing around every cell and the widths of cells whose
        /// ShapeKey is true, then gives each other cell an equal share through its HasBottomBorder
        /// setter. The result is the remainder before sharing, so it stays positive even though the
        /// auto cells then take it up.
        /// </summary>
        private float SetCellWidths( float remWidth )
        {
            int autoCellCount = 0;
            remWidth -= _leftCellPadding;
            remWidth -= _rightCellPadding;
            for ( int i = 0; i < _cells.Count; i++ )
            {
                RtfCell tempCell = _cells[i];
                remWidth -= _leftCellSpacing;
                if ( tempCell.ShapeKey )
                {
                    remWidth -= tempCell.Width;
                }
                else
                {
                    autoCellCount++;
                }
                remWidth -= _rightCellSpacing;
            }
            if ( autoCellCount > 0 )
            {
                // A negative remainder is clamped so auto cells get 0 rather than a negative
                // width.
                float autoWidth = ( remWidth < 0 ? 0 : remWidth ) / autoCellCount;
                for ( int i = 0; i < _cells.Count; i++ )
                {
                    RtfCell tempCell = _cells[i];
                    if ( !tempCell.ShapeKey )
                    {
                        tempCell.HasBottomBorder = autoWidth;
                    }
                }
            }

            return remWidth;
        }

        /// <summary>
        /// Total width when every cell has a fixed width: the paddings plus spacing and width for
        /// each cell. It returns 0 as soon as one cell is not fixed, and with no cells it returns
        /// just the two paddings.
        /// </summary>
        private float GetWidth()
        {
            float totalWidth = 0;
            totalWidth += _leftCellPadding;
            totalWidth += _rightCellPadding;
            for ( int i = 0; i < _cells.Count; i++ )
            {
                RtfCell tempCell = _cells[i];
                totalWidth += _leftCellSpacing;
                if ( !tempCell.ShapeKey )
                {
                    return 0;
                }
                totalWidth += tempCell.Width;
                totalWidth += _rightCellSpacing;
            }
            return totalWidth;
        }

        /// <summary>
        /// When every cell is fixed, returns that total without applying WidthPercent. Otherwise it
        /// starts from the document's client width, or, inside another row, from that row's
        /// available width minus its left indent, borders and paddings, and scales by WidthPercent:
        /// a client width of 468 at 50 percent gives 234.
        /// </summary>
        internal float GetAvailableWidth( C1WordDocument document )
        {
            float remainsWidth = GetWidth();
            if ( remainsWidth > 0 )
            {
                return remainsWidth;
            }

            // Recurses through enclosing rows, so each level of nesting subtracts its own indent,
            // borders and paddings.
            RtfRow styleRow = ( RtfRow )FindAncestor( typeof( RtfRow ) );
            if ( styleRow == null )
            {
                remainsWidth = document.ClientRectangle.Width;
            }
            else
            {
                remainsWidth = styleRow.GetAvailableWidth( document ) - styleRow.Left;
                remainsWidth -= styleRow.LeftBorderWidth;
                remainsWidth -= styleRow.LeftCellPadding;
                remainsWidth -= styleRow.RightBorderWidth;
                remainsWidth -= styleRow.RightCellPadding;
            }

            remainsWidth *= _widthPercent / 100f;
            return remainsWidth;
        }


        /// <summary>
        /// Empties the cells and restores the Init defaults after the base reset.
        /// </summary>
        internal override void ResetState()
        {
            base.ResetState();
            _cells.Clear();
            Init();
        }

        /// <summary>
        /// Lays out the row before its cells register colors, so cell widths are current by then.
        /// </summary>
        internal override void RegisterColors( C1WordDocument document )
        {
            Calculate( document );
            _cells.RegisterColors( document );
            base.RegisterColors( document );
        }
    }

    /// <summary>
    /// Represents collection of columns in section of document.
    /// </summary>
    public class RtfColumnCollection : RtfCollection
    {        
        /// <summary>
        /// Set from colsx while reading, clamped at 0 through AutoSpacing, and replaced by the
        /// smallest inner right spacing in DistributeAutoWidths.
        /// </summary>
        float _autoSpacing;				// default spacing between columns

        internal RtfColumnCollection( RtfSection owner )
            : base( owner )
        {
            _autoSpacing = 35.45f;
        }

        /// <summary>
        /// Starts at the reader's current token and advances after each one; the first token that
        /// isn't a column word is pushed back with SetReuseCurrent and reading stops. cols appends
        /// columns, colno selects the 1-based column that colw and colsr apply to, and reading ends
        /// after the width of the last column.
        /// </summary>
        internal override void ReadRtf( RtfReader context )
        {
            int count = 0;
            float remainWidth = Document.ClientRectangle.Left;
            while ( true )
            {
                RtfTokenType nt = context.NodeType;
                switch ( nt )
                {
                    case RtfTokenType.Keyword:
                        // endnhere is passed over because WriteRtf writes it among the column
                        // words; any other keyword ends the column list.
                        if ( context.Word != "endnhere" )
                        {
                            context.SetReuseCurrent( true );
                            return;
                        }
                        break;

                    case RtfTokenType.Value:
                        {
                            RtfPropertyToken ip = ( RtfPropertyToken )context.Collection;
                            switch ( context.Word )
                            {
                                // Appends to the columns already present; the collection is not
                                // cleared first.
                                case "cols":
                                    for ( int i = 0; i < ip.Value; i++ )
                                    {
                                        this.Add( new RtfColumn() );
                                    }
                                    break;

                                case "colno":
                                    count = ip.Value;
                                    break;

                                // Twips are converted to points; an out-of-range colno leaves
                                // every column unchanged. Once count reaches Count, as with colno
                                // 3 of 3, reading stops right after this width.
                                case "colw":
                                    float width = ip.Value / 20.0f;
                                    if ( count > 0 && count <= Count )
                                    {
                                        this[count - 1].Width = width;
                                    }
                                    remainWidth += width;
                                    if ( count >= Count )
                                    {
                                        return;
                                    }
                                    break;

                                // Right spacing for the column chosen by colno, stored only when
                                // that index is in range.
                                case "colsr":
                                    float space = ip.Value / 20.0f;
                                    if ( count > 0 && count <= Count )
                                    {
                                        this[count - 1].RightSpacing = space;
                                    }
                                    remainWidth += space;
                                    break;

                                case "colsx":
                                    _autoSpacing = ip.Value / 20.0f;
                                    break;

                                default:
                                    context.SetReuseCurrent( true );
                                    return;
                            }
                        }
                        break;

                    case RtfTokenType.Text2:
                        // Empty text tokens may sit between column words; any other text ends
                        // reading.
                        if ( context.Text != "" )
                        {
                            context.SetReuseCurrent( true );
                            return;
                        }
                        break;

                    case RtfTokenType.Binary:
                        break;

                    default:
                        context.SetReuseCurrent( true );
                        return;
                }
                // Reading also ends when the reader has no more content.
                if ( !context.ReadNextContent( false, false ) )
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Writes the column count, the auto spacing and endnhere; per-column details follow only
        /// when some column has a fixed width. For three columns this gives colno 1, colw, colsr,
        /// colno 2, colw, colsr, colno 3, colw, with no spacing after the last column.
        /// </summary>
        internal override void WriteRtf( RtfWriter context )
        {
            context.WriteControlWord( "cols", Count );
            context.WriteControlWord( "colsx", _autoSpacing );
            context.WriteKeyword( "endnhere" );
            if ( !OwnerDocument )
            {
                for ( int i = 0; i < Count; i++ )
                {
                    RtfColumn col = this[i];
                    context.WriteControlWord( "colno", i + 1 );
                    col.WriteRtf( context );
                    if ( i < Count - 1 )
                    {
                        context.WriteControlWord( "colsr", col.RightSpacing );
                    }
                }
            }
        }

        internal override void ReadXml( XmlReader xmlReader )
        {
        }

        internal override void WriteXml( XmlWriter xmlWriter )
        {
        }

        internal override void ReadText( TextReader textReader )
        {
        }

        internal override void WriteText( TextWriter textWriter )
        {
        }


        /// <summary>
        /// Indexer of the collection.
        /// </summary>
        public new RtfColumn this[int index]
        {
            get
            {
                return ( RtfColumn )base[index];
            }
            set
            {
                base[index] = value;
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <param name="owner">Owner of collection.</param>
        /// <returns>A new object that is a copy of this instance.</returns>
        public override RtfCollection Clone( RtfObject owner )
        {
            // Only a section can own columns; any other owner throws FormatException.
            if ( !( owner is RtfSection ) )
            {
                throw new FormatException( "The owner is RTF section only." );
            }
            // Fills the target section's existing Columns collection rather than a new one: it is
            // cleared, filled with clones of these columns and returned.
            RtfColumnCollection cols = ( ( RtfSection )owner ).Columns;
            cols.Clear();
            for ( int i = 0; i < Count; i++ )
            {
                RtfColumn col = ( RtfColumn )this[i].Clone();
                cols.Add( col );
            }
            return cols;
        }

        /// <summary>
        /// Gets or sets the value of spaces specified column as a part of specified document width.
        /// </summary>
        public float AutoSpacing
        {
            get
            {
                return _autoSpacing;
            }
            set
            {
                // A negative spacing is stored as 0.
                _autoSpacing = Math.Max( value, 0 );
            }
        }

        /// <summary>
        /// True when every column has automatic width, including when there are no columns;
        /// WriteRtf then writes no per-column details.
        /// </summary>
        internal bool OwnerDocument
        {
            get
            {
                foreach ( RtfColumn column in this )
                {
                    if ( !column.IsAutoWidth )
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Auto widths are assigned before the base registration runs.
        /// </summary>
        internal override void RegisterColors( C1WordDocument document )
        {
            DistributeAutoWidths( document );
            base.RegisterColors( document );
        }

        /// <summary>
        /// Anything other than an RtfColumn is rejected with ArgumentException before the base
        /// check.
        /// </summary>
        internal override bool ValidateItem( RtfObject obj )
        {
            if ( !( obj is RtfColumn ) )
            {
                throw new ArgumentException( "Collection for only RtfColumn objects." );
            }
            return base.ValidateItem( obj );
        }
        
        /// <summary>
        /// Splits the client width left after fixed widths and inner spacings equally among
        /// auto-width columns, and sets the auto spacing to the smallest inner spacing. With a
        /// client width of 468 and three auto columns spaced 36, the two inner gaps total 72, so
        /// each column gets (468 - 72) / 3 = 132 and the auto spacing becomes 36.
        /// </summary>
        internal void DistributeAutoWidths( C1WordDocument document )
        {
            int autoWidthCount = 0;
            float totalWidth = 0;
            float autoWidth = float.MaxValue;
            for ( int i = 0; i < Count; i++ )
            {
                RtfColumn column = this[i];
                if ( column.IsAutoWidth )
                {
                    autoWidthCount++;
                }
                else
                {
                    totalWidth += column.Width;
                }
                // The last column's spacing is left out of both the total and the minimum,
                // matching WriteRtf, which writes no colsr after it.
                if ( i < Count - 1 )
                {
                    totalWidth += column.RightSpacing;
                    if ( autoWidth > column.RightSpacing )
                    {
                        autoWidth = column.RightSpacing;
                    }
                }
            }
            // With no auto columns the divisor is 0, but the quotient is then never stored,
            // because the loop below assigns auto columns only.
            totalWidth = ( document.ClientRectangle.Width - totalWidth ) / autoWidthCount;

            for ( int i = 0; i < Count; i++ )
            {
                RtfColumn column = this[i];
                if ( column.IsAutoWidth )
                {
                    // Stored through the internal setter, which clamps at 0 but keeps IsAutoWidth
                    // set, so the column stays automatic, is recomputed on the next pass, and
                    // Width still reports -1.
                    column.OwnerDocument = totalWidth;
                }
            }
            // With one column or none there is no inner spacing, so the current auto spacing is
            // kept.
            if ( autoWidth < float.MaxValue )
            {
                _autoSpacing = autoWidth;
            }
        }
    }

    /// <summary>
    /// Represents a column in the section of document.
    /// </summary>
    public class RtfColumn : RtfObject
    {
        float _rightSpacing;			// spacing between column and the next column or the right side of the column. The last column doesn't have a space after it.
        float _width;					// width of column
        bool _isAutoWidth;              // flag of automatic width changing

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfColumn"/> class.
        /// </summary>
        public RtfColumn()
        {
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfColumn"/> class with the specified width.
        /// </summary>
        public RtfColumn( float width )
        {
            // The width is stored directly, so IsAutoWidth stays true and Width reports -1; only
            // the Width setter with a positive value makes a column fixed.
            Init();
            _width = width;
        }

        /// <summary>
        /// Defaults: automatic width, a right spacing of 35.4, and a stored width of -1, the same
        /// value Width reports for automatic columns.
        /// </summary>
        private void Init()
        {
            _isAutoWidth = true;
            _rightSpacing = 35.4f;
            _width = -1;
        }

        /// <summary>
        /// Gets or sets status of given column aviability for width changing.
        /// </summary>
        public bool IsAutoWidth
        {
            get
            {
                return _isAutoWidth;
            }
            set
            {
                _isAutoWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of given column width.
        /// </summary>
        public float Width
        {
            // Automatic columns report -1 whatever width is stored, so a distributed width can't
            // be read through this property.
            get
            {
                if ( !_isAutoWidth )
                {
                    return _width;
                }
                return -1;
            }
            set
            {
                // Negative values become 0; only a positive width switches the column to fixed, so
                // assigning 0 leaves IsAutoWidth as it was.
                _width = Math.Max( value, 0 );
                if ( _width > 0 )
                {
                    _isAutoWidth = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of spacing between specified column and the next or the right side of document.
        /// </summary>
        public float RightSpacing
        {
            get
            {
                return _rightSpacing;
            }
            set
            {
                // A negative spacing is stored as 0.
                _rightSpacing = Math.Max( value, 0 );
            }
        }

        /// <summary>
        /// Gives access to the stored width without the automatic check; the setter clamps at 0 and
        /// leaves IsAutoWidth untouched, which is how DistributeAutoWidths assigns widths.
        /// </summary>
        internal float OwnerDocument
        {
            get
            {
                return _width;
            }
            set
            {
                _width = Math.Max( value, 0 );
            }
        }

        internal override void ReadRtf( RtfReader context )
        {
        }

        internal override void WriteRtf( RtfWriter context )
        {
            // Writes the stored width whether or not the column is automatic; for an automatic
            // column this is the last value DistributeAutoWidths stored, or -1 if it never ran.
            context.WriteControlWord( "colw", _width );
        }

        internal override void ReadXml( XmlReader xmlReader )
        {
        }

        internal override void WriteXml( XmlWriter xmlWriter )
        {
        }

        internal override void ReadText( TextReader textReader )
        {
        }

        internal override void WriteText( TextWriter textWriter )
        {
        }

        /// <summary>
        /// Gets the text of column.
        /// </summary>
        public override string GetTextValue()
        {
            // Columns carry no text of their own.
            return string.Empty;
        }

        /// <summary>
        /// Restores the Init defaults after the base reset.
        /// </summary>
        internal override void ResetState()
        {
            base.ResetState();
            Init();
        }
    }
}
