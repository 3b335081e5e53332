/*
 * Holds a table as a collection of rows of cells. After reading RTF rows, NormalizeColumns builds
 * one shared set of column boundaries, pads short rows, turns wide cells into horizontal merges,
 * links vertical merges and chooses which cells get an explicit width. WriteRtf writes the rows
 * directly for a top-level table and goes through WriteNested when the table sits inside a cell.
 * ReadRows parses the row and cell keywords of one table, including the nested-table markers.
 */
using System.Collections.Generic;
using C1.Util;

namespace C1.Word.Objects
{
  public class RtfTable
    : RtfDiagonalObject,
      IDocumentContent,
      IContent
  {
    private RtfRowCollection rows;

    private RtfTableStyle style;

    private C1.Util.ContentAlignment alignment;

    private bool isCellsFitPage;

    private bool isContentMerge;

    private int lastHeaderRow;

    private int columnCount;

    private float layoutOffset;

    private float layoutWidth;

    /// <summary>
    /// Initialize replaces this with an empty list on construction and on reset.
    /// </summary>
    private System.Collections.Generic.List<float> columnWidths;

    /// <summary>
    /// Builds rows by cols cells and records cols as ColumnCount, without calling NormalizeColumns.
    /// </summary>
    public RtfTable( int rows, int cols )
    {
      this.Initialize();
      this.rows = new RtfRowCollection( ( RtfObject )this );
      for ( int index = 0; index < rows; ++index )
        this.rows.Add( new RtfRow( this.Rows, cols ) );
      this.columnCount = cols;
    }

    internal RtfTable( RtfObject owner )
      : base( owner )
    {
      this.rows = new RtfRowCollection( ( RtfObject )this );
      this.Initialize();
    }

    private void Initialize()
    {
      this.columnWidths = new System.Collections.Generic.List<float>();
      this.isCellsFitPage = false;
      this.lastHeaderRow = -1;
    }

    public bool IsCellsFitPage
    {
      get
      {
        return this.isCellsFitPage;
      }
      set
      {
        this.isCellsFitPage = value;
      }
    }

    public bool IsContentMerge
    {
      get
      {
        return this.isContentMerge;
      }
      set
      {
        this.isContentMerge = value;
      }
    }

    public int LastHeaderRow
    {
      get
      {
        return this.lastHeaderRow;
      }
      set
      {
        this.lastHeaderRow = value;
      }
    }

    public int ColumnCount
    {
      get
      {
        return this.columnCount;
      }
      internal set
      {
        this.columnCount = value;
      }
    }

    public RtfRowCollection Rows
    {
      get
      {
        return this.rows;
      }
    }

    /// <summary>
    /// Only the upper bounds are checked: an index past the last row or cell returns null, while a
    /// negative index goes on to the collections.
    /// </summary>
    public RtfCell this[ int row, int col ]
    {
      get
      {
        if ( row < this.rows.Count && col < this.rows[ row ].Cells.Count )
          return this.rows[ row ].Cells[ col ];
        return ( RtfCell ) null;
      }
    }

    public RtfTableStyle Style
    {
      get
      {
        return this.style;
      }
      set
      {
        this.style = value;
      }
    }

    public C1.Util.ContentAlignment Alignment
    {
      get
      {
        return this.alignment;
      }
      set
      {
        this.alignment = value;
      }
    }

    internal float LayoutWidth
    {
      get
      {
        return this.layoutWidth;
      }
      set
      {
        this.layoutWidth = value;
      }
    }

    internal System.Collections.Generic.List<float> ColumnWidths
    {
      get
      {
        return this.columnWidths;
      }
    }

    internal float LayoutOffset
    {
      get
      {
        return this.layoutOffset;
      }
      set
      {
        this.layoutOffset = value;
      }
    }

    internal int NestingLevel
    {
      get
      {
        // A table with no table ancestors returns 1; a table nested in a cell of another table
        // returns 2.
        return 1 + this.CountAncestors( typeof ( RtfTable ) );
      }
    }

    internal override void ReadRtf( RtfReader rtfReader )
    {
      // Columns are normalised right after reading, so every row has at least ColumnCount cells.
      this.rows.ReadRtf( rtfReader );
      this.NormalizeColumns();
    }

    internal override void WriteRtf( RtfWriter rtfWriter )
    {
      rtfWriter.BeginGroup();
      if ( this.CellOwner != null )
        this.WriteNested( rtfWriter );
      else
        this.rows.WriteRtf( rtfWriter );
      rtfWriter.EndGroup();
    }

    internal override void ReadXml( System.Xml.XmlReader reader )
    {
    }

    internal override void WriteXml( System.Xml.XmlWriter writer )
    {
    }

    internal override void ReadText( System.IO.TextReader reader )
    {
    }

    internal override void WriteText( System.IO.TextWriter writer )
    {
      this.rows.WriteText( writer );
    }

    public override bool IsEmpty
    {
      get
      {
        if ( this.rows != null )
          return this.rows.Count == 0;
        return true;
      }
    }

    public override string GetTextValue()
    {
      if ( !this.IsEmpty )
        return this.rows.GetTextValue();
      return string.Empty;
    }

    internal override void ResetState()
    {
      base.ResetState();
      this.rows.Clear();
      this.Initialize();
    }

    internal override void RegisterColors( C1WordDocument document )
    {
      // The style joins the main section's stylesheet only when it has a name and is not there
      // yet, so a style shared by several tables is added once.
      if ( this.style != null && !string.IsNullOrEmpty( this.style.Name ) && !document.MainSection.Styles.Contains( ( RtfObject )this.style ) )
      {
        this.style.RegisterColors( document );
        document.MainSection.Styles.Add( ( RtfObject )this.style );
      }
      this.rows.RegisterColors( document );
      base.RegisterColors( document );
    }

    internal void NormalizeColumns()
    {
      // Distinct right boundaries of cells in first-seen order, not counting HorizontalFirst
      // cells; two boundaries within the 0.25 tolerance of each other count as one.
      System.Collections.Generic.List<float> boundaries = new System.Collections.Generic.List<float>();
      float tolerance = 0.25f;
      int rowCount = this.rows.Count;
      int maxColumns = 0;
      float startPosition = 0.0f;
      for ( int rowIndex = 0; rowIndex < rowCount; ++rowIndex )
      {
        int cellCount = this.rows[ rowIndex ].Cells.Count;
        maxColumns = System.Math.Max( maxColumns, cellCount );
        for ( int cellIndex = 0; cellIndex < cellCount; ++cellIndex )
        {
          RtfCell cell = this.rows[ rowIndex ].Cells[ cellIndex ];
          if ( cell.MergeType != RtfMergeCellType.HorizontalFirst )
          {
            bool found = false;
            foreach ( float boundary in boundaries )
            {
              if ( ( double ) System.Math.Abs( boundary - cell.RightBoundary ) < ( double ) tolerance )
              {
                found = true;
                break;
              }
            }
            if ( !found )
              boundaries.Add( cell.RightBoundary );
          }
        }
      }
      // ColumnCount is the larger of the widest row's cell count and the number of distinct
      // boundaries; when cells outnumber boundaries, the last boundary is repeated so that every
      // column index has one.
      this.columnCount = maxColumns = System.Math.Max( maxColumns, boundaries.Count );
      while ( boundaries.Count < maxColumns )
        boundaries.Add( boundaries[ boundaries.Count - 1 ] );
      for ( int rowIndex = 0; rowIndex < rowCount; ++rowIndex )
      {
        RtfRow rtfRow = this.rows[ rowIndex ];
        // Short rows get new cells up to maxColumns, each ending at its column's boundary and as
        // wide as the gap to the previous boundary.
        for ( int cellIndex = this.rows[ rowIndex ].Cells.Count; cellIndex < maxColumns; ++cellIndex )
        {
          RtfCell rtfCell = new RtfCell( rtfRow.Cells );
          rtfCell.RightBoundary = boundaries[ cellIndex ];
          rtfCell.ComputedWidth = rtfCell.RightBoundary - boundaries[ cellIndex - 1 ];
          rtfRow.Cells.Add( rtfCell );
        }
        for ( int cellIndex = 0; cellIndex < maxColumns; ++cellIndex )
        {
          RtfCell cell = rtfRow.Cells[ cellIndex ];
          // A cell with a negative ComputedWidth but a positive boundary takes its width from the
          // previous column boundary, or from 0 in the first column.
          if ( ( double ) cell.ComputedWidth < 0.0 && ( double ) cell.RightBoundary > 0.0 )
            cell.ComputedWidth = cell.RightBoundary - ( cellIndex > 0 ? boundaries[ cellIndex - 1 ] : startPosition );
          RtfMergeCellType rtfMergeCellType = cell.MergeType;
          // A visible cell is matched to the column whose boundary equals its right edge, and
          // empty cells are inserted after it so that it spans that far. For example, a cell at
          // index 1 that ends at boundary index 2 gets one inserted cell and spans 2 columns; with
          // ComputedWidth 200 and cell spacings of 5 and 5, each spanned column gets (200 - 10 *
          // 1) / 2 = 95.
          if ( cell.IsVisible )
          {
            int lastIndex = cellIndex;
            for ( ; lastIndex < boundaries.Count && ( double ) System.Math.Abs( boundaries[ lastIndex ] - cell.RightBoundary ) >= ( double ) tolerance; ++lastIndex )
              C1WordDocument.Assert( lastIndex < maxColumns );
            for ( int insertIndex = cellIndex; insertIndex < lastIndex; ++insertIndex )
              rtfRow.Cells.Insert( cellIndex + 1, new RtfCell( rtfRow.Cells ) );
            int cols = lastIndex - cellIndex + 1;
            cell.SetMerged( 1, cols );
            if ( cols > 1 )
            {
              float spacing = rtfRow.LeftCellSpacing + rtfRow.RightCellSpacing;
              float width = ( cell.ComputedWidth - spacing * ( float ) ( cols - 1 ) ) / ( float ) cols;
              for ( int offset = 0; offset < cols; ++offset )
                rtfRow.Cells[ cellIndex + offset ].ComputedWidth = width;
            }
          }
          // Walks up the same column to the nearest visible cell and extends its row span. With
          // that cell two rows above, distance is 2 and the call becomes SetMerged(3, columns).
          if ( rtfMergeCellType == RtfMergeCellType.VerticalPrevious )
          {
            int distance = 1;
            for ( ; !this.rows[ rowIndex - distance ].Cells[ cellIndex ].IsVisible; ++distance )
              C1WordDocument.Assert( distance < rowIndex );
            RtfCell rtfCell = this.rows[ rowIndex - distance ].Cells[ cellIndex ];
            C1WordDocument.Assert( cell.MergedColumns == rtfCell.MergedColumns );
            rtfCell.SetMerged( distance + 1, rtfCell.MergedColumns );
          }
        }
        // maxMatches is the largest number of other cells in the row that share a single cell's
        // width within tolerance, meaning how common the row's most frequent width is.
        int maxMatches = 0;
        for ( int cellIndex = 0; cellIndex < maxColumns; ++cellIndex )
        {
          float width = rtfRow.Cells[ cellIndex ].ComputedWidth;
          int matches = 0;
          for ( int otherIndex = 0; otherIndex < maxColumns; ++otherIndex )
          {
            if ( otherIndex != cellIndex && ( double ) System.Math.Abs( width - rtfRow.Cells[ otherIndex ].ComputedWidth ) < ( double ) tolerance )
              ++matches;
          }
          maxMatches = System.Math.Max( matches, maxMatches );
        }
        for ( int cellIndex = 0; cellIndex < maxColumns; ++cellIndex )
        {
          RtfCell rtfCell = rtfRow.Cells[ cellIndex ];
          float width = rtfCell.ComputedWidth;
          int matches = 0;
          int autoCount = 0;
          for ( int otherIndex = 0; otherIndex < maxColumns; ++otherIndex )
          {
            if ( otherIndex != cellIndex )
            {
              if ( rtfRow.Cells[ otherIndex ].IsAutoWidth )
                ++autoCount;
              else if ( ( double ) System.Math.Abs( width - rtfRow.Cells[ otherIndex ].ComputedWidth ) < ( double ) tolerance )
                ++matches;
            }
          }
          // Only widths that stand out get an explicit Width: at most half the row's columns may
          // share the width, the other cells may not all be auto width, and the width must match
          // fewer cells than the most common width does. With widths 100, 100, 100 and 50,
          // maxMatches is 2, so the 50 cell gets Width 50 while the 100 cells, at 2 matches each,
          // do not.
          if ( matches <= maxColumns / 2 && autoCount != maxColumns - 1 && ( matches == 0 || matches < maxMatches ) )
            rtfCell.Width = width;
        }
      }
    }

    /// <summary>
    /// Reads one row per outer pass and one cell token per inner pass. The loop continues while the
    /// next token is a break, a closed group, trowd or nestrow; any other token is marked for reuse
    /// and left for the caller.
    /// </summary>
    internal void ReadRows( RtfReader rtfReader )
    {
      int level = rtfReader.Level;
      do
      {
        RtfRow rtfRow = new RtfRow( this.rows );
        bool readingCells = true;
        int skipLevel = int.MaxValue;
        while ( readingCells )
        {
          // Passes over nestrow tokens, boundary tokens and everything at the level of a
          // nonesttables group or deeper.
          if ( rtfReader.Keyword == "nestrow" || rtfReader.Level >= skipLevel || rtfReader.IsBoundary )
          {
            if ( !rtfReader.ReadNextContent( false, false ) )
              return;
            continue;
          }
          if ( rtfReader.Keyword == "nonesttables" )
          {
            skipLevel = rtfReader.Level;
            if ( !rtfReader.ReadNextContent( false, false ) )
              return;
            continue;
          }
          int position = rtfReader.Position;
          skipLevel = int.MaxValue;
          RtfCell rtfCell = new RtfCell( rtfRow.Cells );
          rtfCell.ParseRtfToken( rtfReader );
          if ( rtfReader.TokenType == RtfTokenType.Keyword )
          {
            switch ( rtfReader.Keyword )
            {
              case "row":
              case "trowd":
                readingCells = false;
                break;
              case "nesttableprops":
                // Consumes consecutive nesttableprops and trowd tokens and leaves the first other
                // token for reuse.
                do
                  rtfReader.ReadNextContent( false, false );
                while ( rtfReader.Keyword == "nesttableprops" || rtfReader.Keyword == "trowd" );
                rtfReader.SetReuseCurrent( true );
                readingCells = false;
                break;
              case "nestcell":
                rtfRow.Cells.Add( rtfCell );
                rtfReader.ReadNextContent( false, false );
                break;
              case "cell":
                // A plain cell keyword rewinds the reader to the position saved before this token
                // and ends row reading without adding the current row.
                rtfReader.SeekTo( position );
                return;
              default:
                if ( rtfReader.Level < level )
                  return;
                break;
            }
          }
        }
        // The cell count is taken before rtfRow.ReadRtf runs, so a row joins the table only if the
        // loop above collected cells for it.
        int cellCount = rtfRow.CellCount;
        rtfRow.ReadRtf( rtfReader );
        if ( cellCount > 0 )
          this.rows.Add( rtfRow );
        if ( level < rtfReader.Level || !rtfReader.ReadNextContent( false, false ) )
          return;
      }
      while ( rtfReader.IsBreak || rtfReader.IsClosedGroup || rtfReader.Keyword == "trowd" || rtfReader.Keyword == "nestrow" );
      rtfReader.SetReuseCurrent( true );
    }

    /// <summary>
    /// Writes each row as its cell openings, then a destination group holding nesttableprops and
    /// the row properties, then a group holding nonesttables and par. When this table is the last
    /// content of an RtfInnerContent owner, it finishes with pard and intbl, adding itap when the
    /// owner has more than one RtfCell ancestor.
    /// </summary>
    private void WriteNested( RtfWriter rtfWriter )
    {
      for ( int index = 0; index < this.rows.Count; ++index )
      {
        RtfRow rtfRow = this.rows[ index ];
        int cellIndex = 0;
        while ( cellIndex < rtfRow.Cells.Count )
        {
          RtfCell rtfCell = rtfRow.Cells[ cellIndex ];
          rtfCell.WriteCellOpen( rtfWriter );
          // A hidden cell is stepped over using the span of the cell it merges into; Max with 1
          // keeps the index moving forward when MergedColumns is 0.
          if ( !rtfCell.IsVisible )
            rtfCell = rtfCell.MergedCell;
          cellIndex += System.Math.Max( rtfCell.MergedColumns, 1 );
        }
        rtfWriter.BeginDestination();
        rtfWriter.WriteKeyword( "nesttableprops" );
        rtfRow.WriteRtf( rtfWriter );
        rtfWriter.EndGroup();
        rtfWriter.BeginGroup();
        rtfWriter.WriteKeyword( "nonesttables" );
        rtfWriter.WriteKeyword( "par" );
        rtfWriter.EndGroup();
      }
      RtfInnerContent owner = this.Owner as RtfInnerContent;
      if ( owner == null || owner.GetNextContent( this ) != null )
        return;
      rtfWriter.WriteKeyword( "pard" );
      rtfWriter.WriteKeyword( "intbl" );
      int depth = this.Owner.CountAncestors( typeof ( RtfCell ) );
      if ( depth > 1 )
        rtfWriter.WriteControlWord( "itap", depth );
      rtfWriter.WriteText();
    }
  }
}
