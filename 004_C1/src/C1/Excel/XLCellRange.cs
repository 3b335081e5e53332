/*
 * Models a rectangular block of cells that can span a run of sheets in one C1XLBook, with each
 * corner's row and column marked relative or absolute. Ranges are built from indices or parsed
 * from reference text, which may carry INDIRECT/OFFSET wrappers, sheet prefixes and named ranges,
 * and Normalize keeps each start at or before its end. ToString and ToAddress turn a range back
 * into text through CellReference. Value and Style read or write the covered cells on the sheets
 * listed by Sheets. The shift, subtract and extend methods change the bounds in place as sheets
 * change or ranges combine.
 */
namespace C1.Excel
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Text;

  public class XLCellRange : ICloneable
  {
    private C1XLBook book;
    /// <summary>
    /// Reference kinds for each corner. Normalize swaps a row or column pair only when its from and
    /// to kinds match.
    /// </summary>
    private XLReferenceType rowFromRef;
    private XLReferenceType columnFromRef;
    private XLReferenceType rowToRef;
    private XLReferenceType columnToRef;
    /// <summary>
    /// Inclusive sheet indices into Book.Sheets, where -1 means no sheet. SheetCount is 0 whenever
    /// either one is negative.
    /// </summary>
    private int sheetFrom;
    private int sheetTo;
    /// <summary>
    /// Zero-based inclusive bounds. A negative end makes RowCount or ColumnCount 0, as in the
    /// default state of 0 to -1.
    /// </summary>
    private int rowFrom;
    private int columnFrom;
    private int rowTo;
    private int columnTo;
    /// <summary>
    /// Set by the reference parser when the text is wrapped in INDIRECT( ) or OFFSET( ). ToString
    /// writes the same wrapper back.
    /// </summary>
    private XLRangeType rangeType;
    /// <summary>
    /// The integer arguments that follow the reference inside OFFSET( ), in order. The Offsets
    /// property turns null into an empty array.
    /// </summary>
    private int[] offsets;
    private short formatIndex = -1;

    /// <summary>
    /// Leaves exactly the state that IsDefault tests for: no sheet, empty rows and columns, and all
    /// references relative.
    /// </summary>
    public XLCellRange()
    {
      this.rowFromRef =  XLReferenceType.Relative;
      this.columnFromRef =  XLReferenceType.Relative;
      this.rowToRef =  XLReferenceType.Relative;
      this.columnToRef =  XLReferenceType.Relative;
      this.sheetFrom =  -1;
      this.sheetTo =  -1;
      this.rowFrom =  0;
      this.rowTo =  -1;
      this.columnFrom =  0;
      this.columnTo =  -1;
    }

    /// <summary>
    /// The sheet pair 0, -1 passes through Normalize, which swaps it. That leaves SheetFrom -1 and
    /// SheetTo 0, so SheetCount is 0 and there is no book.
    /// </summary>
    public XLCellRange(int rowFrom, int rowTo, int colFrom, int colTo)
      : this(0, -1, rowFrom, rowTo, colFrom, colTo, XLReferenceType.Relative, XLReferenceType.Relative, XLReferenceType.Relative, XLReferenceType.Relative)
    {
    }

    public XLCellRange(XLSheet sheet, int rowFrom, int rowTo, int colFrom, int colTo)
      : this(sheet, rowFrom, rowTo, colFrom, colTo, XLReferenceType.Relative, XLReferenceType.Relative, XLReferenceType.Relative, XLReferenceType.Relative)
    {
    }

    /// <summary>
    /// The chained constructor sets and normalizes the row and column bounds first. Only then does
    /// the sheet's position in its book replace both sheet indices.
    /// </summary>
    public XLCellRange(
      XLSheet sheet,
      int rowFrom,
      int rowTo,
      int colFrom,
      int colTo,
      XLReferenceType rowFromRef,
      XLReferenceType rowToRef,
      XLReferenceType colFromRef,
      XLReferenceType colToRef)
      : this(0, -1, rowFrom, rowTo, colFrom, colTo, rowFromRef, rowToRef, colFromRef, colToRef)
    {
      if (sheet == null)
        return;
      if (sheet.Book != null)
      {
        this.book =  sheet.Book;
        this.sheetFrom =  (this.sheetTo = this.book.Sheets.IndexOf(sheet));
        // The limits are checked against rowTo and columnTo after Normalize, so with matching
        // reference kinds the larger index is tested. With a limit of 65536 rows, rowTo 65536
        // throws and 65535 passes.
        if (this.rowTo >=  this.book.MaxRowCount)
          throw new ArgumentException(string.Format(Messages.MaxRowsExceeded, (object) (this.book.MaxRowCount - 1)));
        if (this.columnTo >=  this.book.MaxColumnCount)
          throw new ArgumentException(string.Format(Messages.MaxColumnsExceeded, (object) (this.book.MaxColumnCount - 1)));
      }
      else
        this.sheetFrom =  (this.sheetTo = 0);
    }

    public XLCellRange(
      XLSheet ws,
      int row,
      int col,
      XLReferenceType rowRef,
      XLReferenceType colRef)
      : this(ws, row, row, col, col, rowRef, colRef, rowRef, colRef)
    {
    }

    public XLCellRange(
      int sheetFrom,
      int sheetTo,
      int rowFrom,
      int rowTo,
      int colFrom,
      int colTo,
      XLReferenceType rowFromRef,
      XLReferenceType rowToRef,
      XLReferenceType colFromRef,
      XLReferenceType colToRef)
    {
      // Throws only when both starting indices are negative, or when a sheet index is above 32767.
      // A single negative start is allowed, and Normalize then sets it to its end: rowFrom -1 with
      // rowTo 4 gives rows 4 to 4.
      if (rowFrom < 0 && colFrom < 0)
        throw new ArgumentException(Messages.NegativeCellRangeStart);
      if (sheetFrom > 32767 || sheetTo > 32767)
        throw new ArgumentException(Messages.MaxSheetsExceeded);
      this.rowFromRef =  rowFromRef;
      this.columnFromRef =  colFromRef;
      this.rowToRef =  rowToRef;
      this.columnToRef =  colToRef;
      this.sheetFrom =  sheetFrom;
      this.sheetTo =  sheetTo;
      this.rowFrom =  rowFrom;
      this.rowTo =  rowTo;
      this.columnFrom =  colFrom;
      this.columnTo =  colTo;
      Normalize();
    }

    /// <summary>
    /// A reference without '!' gets this sheet's name prepended unchanged before the book-based
    /// constructor parses it.
    /// </summary>
    public XLCellRange(XLSheet sheet, string reference)
      : this(sheet.Book, reference.IndexOf('!') != -1 ? reference : $"{sheet.Name}!{reference}")
    {
    }

    /// <summary>
    /// Accepts an optional INDIRECT( or OFFSET( wrapper, an optional sheet or sheet:sheet prefix
    /// before '!', and then one or two ends. Each end is either a name from the book's named ranges
    /// or a cell reference in the book's reference mode.
    /// </summary>
    public XLCellRange(C1XLBook book, string reference)
      : this()
    {
      this.book =  book;
      string text = reference.Trim();
      // 9 and 7 are the lengths of "INDIRECT(" and "OFFSET(", and the extra 1 drops the closing
      // parenthesis.
      if (text.StartsWith("INDIRECT(") && text.EndsWith(")"))
      {
        text = text.Substring(9, text.Length - 10);
        this.rangeType =  XLRangeType.Indirect;
      }
      else if (text.StartsWith("OFFSET(") && text.EndsWith(")"))
      {
        text = text.Substring(7, text.Length - 8);
        this.rangeType =  XLRangeType.Offset;
        List<int> offsetList = new List<int>();
        // Everything after the first comma is read as offsets, and pieces that are not integers
        // are dropped. For "OFFSET(A1,2,3)" the text becomes "A1,2,3", Offsets becomes [2, 3], and
        // parsing goes on with "A1".
        string[] parts = text.Split(',');
        for (int index = 1; index < parts.Length; ++index)
        {
          int offset;
          if (int.TryParse(parts[index], out offset))
            offsetList.Add(offset);
        }
        this.offsets =  offsetList.ToArray();
        text = parts[0];
      }
      // Only the text after the last '!' is the address, and everything before it is the sheet
      // part. For "S1:S3!B2:C4" the sheets run from S1 to S3 and the address is "B2:C4".
      string[] bangParts = text.Split('!');
      string address;
      if (bangParts.Length == 1)
      {
        address = bangParts[0];
      }
      else
      {
        address = bangParts[bangParts.Length - 1];
        string[] sheetNames = text.Substring(0, text.Length - address.Length - 1).Split(':');
        if (sheetNames.Length == 1)
          this.sheetTo =  (this.sheetFrom = book.Sheets.IndexOf(sheetNames[0].Trim('\'')));
        else
        {
          this.sheetFrom =  book.Sheets.IndexOf(sheetNames[0].Trim('\''));
          // Assigning through the SheetTo setter runs Normalize, which swaps the pair if the
          // second sheet comes first in the book. Rows and columns still hold their defaults here,
          // so nothing else changes.
          SheetTo = book.Sheets.IndexOf(sheetNames[1].Trim('\''));
        }
      }
      string[] ends = address.Trim().Split(':');
      if (ends.Length == 1)
      {
        // A single token is tried first as a named range. Only when no name matches is it parsed
        // as a cell, and that cell fills both corners before the early return.
        XLCellRange namedRange = FindNamedRange(ends);
        if (namedRange != null)
        {
          CopyFrom(namedRange);
        }
        else
        {
          CellReference cellReference = new CellReference(ends[0].Trim(), book.ReferenceMode);
          this.columnToRef =  (this.columnFromRef = cellReference.ColumnType);
          this.rowToRef =  (this.rowFromRef = cellReference.RowType);
          this.columnTo =  (this.columnFrom = cellReference.Column);
          this.rowTo =  (this.rowFrom = cellReference.Row);
        }
        return;
      }
      else
      {
        // In a start:end pair each end is resolved on its own. A named start copies that name's
        // whole range, and a named end widens the range to cover it through ExtendTo.
        XLCellRange namedRange = FindNamedRange(ends[0]);
        if (namedRange != null)
          CopyFrom(namedRange);
        else
        {
          CellReference cellReference = new CellReference(ends[0].Trim(), book.ReferenceMode);
          this.columnToRef =  (this.columnFromRef = cellReference.ColumnType);
          this.rowToRef =  (this.rowFromRef = cellReference.RowType);
          this.columnTo =  (this.columnFrom = cellReference.Column);
          this.rowTo =  (this.rowFrom = cellReference.Row);
        }
        namedRange = FindNamedRange(ends[1]);
        if (namedRange != null)
        {
          ExtendTo(namedRange);
        }
        else
        {
          // A cell end overwrites only the to-corner and keeps the start set above. If the start
          // is row 4 and the end is row 0, Normalize swaps them to 0 to 4 when both ends share a
          // reference kind.
          CellReference cellReference = new CellReference(ends[1].Trim(), book.ReferenceMode);
          this.columnToRef =  cellReference.ColumnType;
          this.rowToRef =  cellReference.RowType;
          this.columnTo =  cellReference.Column;
          this.rowTo =  cellReference.Row;
        }
      }
      Normalize();
    }

    object ICloneable.Clone() => Clone();

    /// <summary>
    /// A clone carries no Book. Its ToString therefore drops the sheet prefix, and FormatAddress
    /// uses the defaults of 65536 rows and 256 columns.
    /// </summary>
    public XLCellRange Clone() => CloneWithBook(null);

    internal XLCellRange CloneWithBook(C1XLBook book)
    {
      // MemberwiseClone copies every field, including the offsets array reference, before the book
      // is replaced.
      XLCellRange xlCellRange = (XLCellRange) MemberwiseClone();
      xlCellRange.book =  book;
      return xlCellRange;
    }

    /// <summary>
    /// Builds the sheet prefix, then the address, then the wrapper. For the single sheet "My Sheet"
    /// with RangeType Offset and offsets 1 and 2, the result is OFFSET('My Sheet'!addr,1,2), where
    /// addr is FormatAddress's text.
    /// </summary>
    public override string ToString()
    {
      if (RowCount < 1 && ColumnCount < 1)
        return string.Empty;
      StringBuilder stringBuilder = new StringBuilder();
      // A sheet prefix is written only when there is a book, a non-empty sheet span, and a
      // sheetFrom inside the sheet list.
      if (Book != null && SheetCount > 0 && this.sheetFrom >=  0)
      {
        XLSheetCollection sheets = Book.Sheets;
        if (this.sheetFrom <  sheets.Count)
        {
          if (SheetFrom != SheetTo)
            stringBuilder.Append(QuoteSheetName(sheets[this.sheetFrom].Name)).Append(':').Append(QuoteSheetName(sheets[this.sheetTo].Name));
          else
            stringBuilder.Append(QuoteSheetName(sheets[this.sheetFrom].Name));
          // An empty sheet name leaves the buffer empty, and then no '!' is written.
          if (stringBuilder.Length > 0)
            stringBuilder.Append('!');
        }
      }
      stringBuilder.Append(FormatAddress(false));
      switch (this.rangeType)
      {
        case XLRangeType.Indirect:
          stringBuilder.Insert(0, "INDIRECT(");
          stringBuilder.Append(')');
          break;
        case XLRangeType.Offset:
          stringBuilder.Insert(0, "OFFSET(");
          for (int index = 0; index <  Offsets.Length; ++index)
          {
            stringBuilder.Append(',');
            stringBuilder.Append(Offsets[index]);
          }
          stringBuilder.Append(')');
          break;
      }
      return stringBuilder.ToString();
    }

    internal string ToAddress() => FormatAddress(true);

    /// <summary>
    /// Writes one CellReference for a single cell, or two joined by ':' otherwise. With clamp
    /// false, the start corner gets -1 for rows when the range has no rows or spans all maxRows
    /// rows, and the same holds for columns. The end corner gets -1 only when the range spans the
    /// full extent.
    /// </summary>
    private string FormatAddress(bool clamp)
    {
      int maxRows = Book != null ? Book.MaxRowCount : 65536;
      int maxColumns = Book != null ? Book.MaxColumnCount : 256;
      StringBuilder stringBuilder = new StringBuilder();
      if (RowFrom != RowTo || ColumnFrom != ColumnTo)
      {
        CellReference cellReference = CreateReference(RowCount > 0 && RowCount != maxRows ? RowFrom : -1, ColumnCount > 0 && ColumnCount != maxColumns ? ColumnFrom : -1, RowFromRef, ColumnFromRef, Book, clamp);
        stringBuilder.Append(cellReference.ToString()).Append(':');
        // With clamp true, rows 0 to 65535 in a 65536-row book first give a start row of -1, which
        // CreateReference clamps to 0. The end keeps 65535, so both corners carry real row
        // indices.
        cellReference = CreateReference(clamp || RowCount != maxRows ? RowTo : -1, clamp || ColumnCount != maxColumns ? ColumnTo : -1, RowToRef, ColumnToRef, Book, clamp);
        stringBuilder.Append(cellReference.ToString());
      }
      else
      {
        // A single cell writes only its start corner. Its row becomes -1 only when there are no
        // rows, and its column becomes -1 when there are no columns or the range spans every
        // column.
        CellReference cellReference = CreateReference(RowCount > 0 ? RowFrom : -1, ColumnCount > 0 && ColumnCount != maxColumns ? ColumnFrom : -1, RowFromRef, ColumnFromRef, Book, clamp);
        stringBuilder.Append(cellReference.ToString());
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Clamping pins row and column into 0 to the book's maximum minus one, or 65535 and 255
    /// without a book. For example, row -1 becomes 0 and row 70000 becomes 65535. The reference
    /// mode comes from the book, or else A1.
    /// </summary>
    private static CellReference CreateReference(
      int row,
      int col,
      XLReferenceType rowRef,
      XLReferenceType colRef,
      C1XLBook book = null,
      bool clamp = false)
    {
      if (clamp)
      {
        row = Math.Min(Math.Max(0, row), book != null ? book.MaxRowCount - 1 :  65535);
        col = Math.Min(Math.Max(0, col), book != null ? book.MaxColumnCount - 1 :  255);
      }
      return new CellReference(row, col, rowRef, colRef)
      {
        Mode =  (book != null ? book.ReferenceMode :  XLReferenceMode.A1)
      };
    }

    /// <summary>
    /// True only when both counts are below 1. A range with rows but no valid columns is not empty
    /// by this test.
    /// </summary>
    public bool IsEmpty => RowCount <  1 && ColumnCount <  1;

    public int RowFrom => this.rowFrom;

    public int ColumnFrom => this.columnFrom;

    /// <summary>
    /// Inclusive count: rows 2 to 5 give 4. The count is 0 when either bound is negative, which
    /// covers the default end of -1.
    /// </summary>
    public int RowCount => this.rowTo >=  0 && this.rowFrom >=  0 ? this.rowTo - this.rowFrom + 1 : 0;

    public int ColumnCount => this.columnTo >=  0 && this.columnFrom >=  0 ? this.columnTo - this.columnFrom + 1 : 0;

    public int SheetCount => this.sheetTo >=  0 && this.sheetFrom >=  0 ? this.sheetTo - this.sheetFrom + 1 : 0;

    /// <summary>
    /// Setting an end runs Normalize, so a value below the start can end up in RowFrom. With rows 5
    /// to 8 and matching reference kinds, RowTo = 2 leaves rows 2 to 5.
    /// </summary>
    public int RowTo
    {
      get => this.rowTo;
      set
      {
        this.rowTo =  value;
        Normalize();
      }
    }

    public int ColumnTo
    {
      get => this.columnTo;
      set
      {
        this.columnTo =  value;
        Normalize();
      }
    }

    public XLReferenceType RowFromRef
    {
      get => this.rowFromRef;
      internal set => this.rowFromRef = value;
    }

    public XLReferenceType ColumnFromRef
    {
      get => this.columnFromRef;
      internal set => this.columnFromRef = value;
    }

    public XLReferenceType RowToRef
    {
      get => this.rowToRef;
      internal set => this.rowToRef = value;
    }

    public XLReferenceType ColumnToRef
    {
      get => this.columnToRef;
      internal set => this.columnToRef = value;
    }

    public C1XLBook Book
    {
      get => this.book;
      internal set => this.book = value;
    }

    public XLRangeType RangeType
    {
      get => this.rangeType;
      set => this.rangeType = value;
    }

    internal int[] Offsets
    {
      get => this.offsets == null ? Array.Empty<int>() : this.offsets;
      set => this.offsets = value;
    }

    public int SheetFrom
    {
      get => this.sheetFrom;
      internal set => this.sheetFrom = value;
    }

    public int SheetTo
    {
      get => this.sheetTo;
      // Like RowTo, assigning here normalizes. The sheet pair swaps if the new end comes before
      // SheetFrom, whatever the reference kinds.
      set
      {
        this.sheetTo =  value;
        Normalize();
      }
    }

    /// <summary>
    /// Builds a new list on each call, holding the book's sheets from SheetFrom to SheetTo
    /// inclusive. The list is empty without a book or when either index is negative.
    /// </summary>
    public IReadOnlyList<XLSheet> Sheets
    {
      get
      {
        List<XLSheet> xlSheetList = new List<XLSheet>();
        if (Book != null && this.sheetFrom >=  0 && this.sheetTo >=  0)
        {
          for (int index = this.sheetFrom; index <=  this.sheetTo; ++index)
            xlSheetList.Add(Book.Sheets[index]);
        }
        return (IReadOnlyList<XLSheet>) xlSheetList;
      }
    }

    public object Value
    {
      // A single cell on one sheet returns that cell's value. A range that the sheet's merged
      // cells contain returns its top-left cell's value. Anything else joins the text of every
      // existing cell, sheet by sheet and row by row.
      get
      {
        if (Book == null)
          return (object) null;
        IReadOnlyList<XLSheet> sheets = Sheets;
        int count = sheets.Count;
        if (count == 0)
          return (object) null;
        if (count == 1 && RowCount == 1 && ColumnCount == 1)
        {
          XLCell cell = sheets[0].GetCell(this.rowFrom, this.columnFrom);
          return cell == null ? (object) null : cell.Value;
        }
        if (count == 1 && sheets[0].MergedCells.Contains(this))
          return sheets[0][this.rowFrom, this.columnFrom].Value;
        StringBuilder stringBuilder = new StringBuilder();
        foreach (XLSheet xlSheet in sheets)
        {
          for (int row = this.rowFrom; row <=  this.rowTo; ++row)
          {
            for (int col = this.columnFrom; col <=  this.columnTo; ++col)
            {
              XLCell cell = xlSheet.GetCell(row, col);
              if (cell != null)
              {
                // The separator goes in before the value checks. Once output has begun, an
                // existing cell with a null, shape or bitmap value still adds a line break.
                if (stringBuilder.Length > 0)
                  stringBuilder.Append('\n');
                XLStyle style = cell.Style;
                object cellValue = cell.Value;
                if (cellValue != null && !(cellValue is XLShape) && !(cellValue is GrapeCity.Documents.Imaging.GcBitmap))
                {
                  if (cellValue is string)
                    stringBuilder.Append(((string) cellValue).Replace(Environment.NewLine, "\n"));
                  else if (cellValue is double || cellValue is float)
                  {
                    // Numbers get currency formatting when the style's format contains "$"
                    // (invariant culture), else the current culture's symbol, else the current UI
                    // culture's symbol. Otherwise "f" gives fixed-point with the culture's default
                    // decimals, so 1234.5 becomes 1234.50 under the invariant culture.
                    if (style != null && style.Format.IndexOf("$") > -1)
                      stringBuilder.Append(Convert.ToDouble(cellValue).ToString("c", (IFormatProvider) CultureInfo.InvariantCulture));
                    else if (style != null && style.Format.IndexOf(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol) > -1)
                      stringBuilder.Append(Convert.ToDouble(cellValue).ToString("c", (IFormatProvider) CultureInfo.CurrentCulture));
                    else if (style != null && style.Format.IndexOf(CultureInfo.CurrentUICulture.NumberFormat.CurrencySymbol) > -1)
                      stringBuilder.Append(Convert.ToDouble(cellValue).ToString("c", (IFormatProvider) CultureInfo.CurrentUICulture));
                    else
                      stringBuilder.Append(Convert.ToDouble(cellValue).ToString("f"));
                  }
                  else
                    stringBuilder.Append(cellValue.ToString());
                }
              }
            }
          }
        }
        return (object) stringBuilder.ToString();
      }
      // Writes the same value into every cell of every listed sheet. The exception is a range that
      // the single sheet's merged cells contain, where only the top-left cell is set.
      set
      {
        if (Book == null)
          return;
        IReadOnlyList<XLSheet> sheets = Sheets;
        int count = sheets.Count;
        if (count == 0)
          return;
        // The book's isLoadingValue flag is true only while the cells below are written.
        Book.isLoadingValue =  true;
        if (count == 1 && sheets[0].MergedCells.Contains(this))
        {
          sheets[0][this.rowFrom, this.columnFrom].Value = value;
        }
        else
        {
          foreach (XLSheet xlSheet in sheets)
          {
            for (int row = this.rowFrom; row <=  this.rowTo; ++row)
            {
              for (int col = this.columnFrom; col <=  this.columnTo; ++col)
                xlSheet[row, col].Value = value;
            }
          }
        }
        Book.isLoadingValue =  false;
      }
    }

    public XLStyle Style
    {
      // The first existing cell with a style becomes the base. Each later cell's non-null style is
      // merged with the running result through MergeWithStyle, and no existing cells gives null. A
      // merged range on one sheet returns its top-left cell's style directly.
      get
      {
        if (Book == null)
          return (XLStyle) null;
        IReadOnlyList<XLSheet> sheets = Sheets;
        int count = sheets.Count;
        if (count == 0)
          return (XLStyle) null;
        if (count == 1 && sheets[0].MergedCells.Contains(this))
          return sheets[0][this.rowFrom, this.columnFrom].Style;
        XLStyle style = (XLStyle) null;
        foreach (XLSheet xlSheet in sheets)
        {
          for (int row = this.rowFrom; row <=  this.rowTo; ++row)
          {
            for (int col = this.columnFrom; col <=  this.columnTo; ++col)
            {
              XLCell cell = xlSheet.GetCell(row, col);
              if (cell != null)
              {
                if (style == null)
                  style = cell.Style;
                else if (cell.Style != null)
                  style = cell.Style.MergeWithStyle(style, false);
              }
            }
          }
        }
        return style;
      }
      // Assigns one style object to every cell in the span on every listed sheet, with no
      // merged-cell shortcut.
      set
      {
        if (Book == null)
          return;
        IReadOnlyList<XLSheet> sheets = Sheets;
        if (sheets.Count == 0)
          return;
        Book.isLoadingValue =  true;
        foreach (XLSheet xlSheet in sheets)
        {
          for (int row = this.rowFrom; row <=  this.rowTo; ++row)
          {
            for (int col = this.columnFrom; col <=  this.columnTo; ++col)
              xlSheet[row, col].Style = value;
          }
        }
        Book.isLoadingValue =  false;
      }
    }

    /// <summary>
    /// A sheet that belongs to a book must be in this range's book and lie within SheetFrom to
    /// SheetTo. A null or bookless sheet skips that test, so only rows and columns are compared.
    /// All bounds are inclusive.
    /// </summary>
    public bool Contains(XLSheet sheet, int row, int col)
    {
      if (sheet != null && sheet.Book != null)
      {
        if ((object) sheet.Book != (object) Book)
          return false;
        int sheetIndex = sheet.Book.Sheets.IndexOf(sheet);
        if (this.sheetFrom >  sheetIndex || sheetIndex >  this.sheetTo)
          return false;
      }
      return this.rowFrom <=  row && this.rowTo >=  row && this.columnFrom <=  col && this.columnTo >=  col;
    }

    /// <summary>
    /// The sheet span is compared only when both ranges have a book. Then cr's sheets must lie
    /// inside this range's sheets, and each of cr's row and column bounds must lie inside this
    /// range's.
    /// </summary>
    public bool Contains(XLCellRange cr)
    {
      if (Book != null && cr.Book != null)
      {
        if ((object) cr.Book != (object) Book)
          return false;
        if (this.sheetFrom >  cr.SheetFrom || this.sheetTo <  cr.SheetTo)
          return false;
      }
      return this.rowFrom <=  cr.RowFrom && this.rowTo >=  cr.RowTo && this.columnFrom <=  cr.ColumnFrom && this.columnTo >=  cr.ColumnTo;
    }

    /// <summary>
    /// Tests inclusive overlap on each axis: rows 1 to 3 and 3 to 5 share row 3 and intersect,
    /// while rows 1 to 3 and 4 to 5 do not. Sheets count only when both ranges have the same book.
    /// </summary>
    public bool Intersects(XLCellRange cr)
    {
      if (Book != null && cr.Book != null)
      {
        if ((object) Book != (object) cr.Book)
          return false;
        if (this.sheetFrom >  cr.SheetTo || this.sheetTo <  cr.SheetFrom)
          return false;
      }
      if (this.rowFrom >  cr.RowTo || this.rowTo <  cr.RowFrom || this.columnFrom > cr.ColumnTo)
        return false;
      return this.columnTo >= cr.ColumnFrom;
    }

    /// <summary>
    /// True exactly for the state the parameterless constructor leaves.
    /// </summary>
    internal bool IsDefault => this.rowFromRef ==  XLReferenceType.Relative && this.columnFromRef ==  XLReferenceType.Relative && this.rowToRef ==  XLReferenceType.Relative && this.columnToRef ==  XLReferenceType.Relative && this.sheetFrom ==  -1 && this.sheetTo ==  -1 && this.rowFrom ==  0 && this.rowTo ==  -1 && this.columnFrom ==  0 && this.columnTo ==  -1;

    internal short FormatIndex
    {
      get => this.formatIndex;
      set => this.formatIndex = value;
    }

    /// <summary>
    /// Moves the bounds for rows inserted (positive count) or removed (negative count) at index,
    /// but only when the range lies on that one sheet. The sheet index comes from this range's
    /// book, else from the sheet's book, else from SheetFrom.
    /// </summary>
    internal void ShiftRows(XLSheet sheet, int index, int count)
    {
      if (sheet == null || index < 0 || count == 0)
        return;
      C1XLBook c1xlBook = this.book != null ? this.book : sheet.Book;
      int sheetIndex = c1xlBook != null ? c1xlBook.Sheets.IndexOf(sheet) : this.sheetFrom;
      if (sheetIndex != this.sheetFrom || sheetIndex != this.sheetTo)
        return;
      // A change at or before the start moves the whole range, while one inside it moves only the
      // end. With rows 2 to 10 and a count of 3, index 1 gives rows 5 to 13 and index 5 gives rows
      // 2 to 13.
      if (index <= this.rowFrom)
        this.rowFrom += count;
      if (index <= this.rowTo)
      {
        this.rowTo += count;
      }
      else
      {
        // Past the end, the end moves only when the count is negative, index + count falls at or
        // before rowTo, and the range has more than one row. Rows 2 to 10 with index 12 and count
        // -3 reach row 9, so the end becomes 7.
        if (count >=  0 || index + count > this.rowTo || this.rowFrom >= this.rowTo)
          return;
        this.rowTo += count;
      }
    }

    /// <summary>
    /// Follows the same rules as ShiftRows, applied to columnFrom and columnTo.
    /// </summary>
    internal void ShiftColumns(XLSheet sheet, int index, int count)
    {
      if (sheet == null || index < 0 || count == 0)
        return;
      C1XLBook c1xlBook = this.book != null ? this.book : sheet.Book;
      int sheetIndex = c1xlBook != null ? c1xlBook.Sheets.IndexOf(sheet) : this.sheetFrom;
      if (sheetIndex != this.sheetFrom || sheetIndex != this.sheetTo)
        return;
      if (index <= this.columnFrom)
        this.columnFrom += count;
      if (index <= this.columnTo)
      {
        this.columnTo += count;
      }
      else
      {
        if (count >=  0 || index + count > this.columnTo || this.columnFrom >= this.columnTo)
          return;
        this.columnTo += count;
      }
    }

    /// <summary>
    /// Trims this range where the other range overlaps one of its edges, for rows and columns
    /// separately and ignoring sheets. Rows 0 to 10 minus rows 5 to 20 leave 0 to 4. Minus rows 3
    /// to 5, the first trim already cuts to 0 to 2, so only the part before the gap remains.
    /// </summary>
    internal void SubtractRange(XLCellRange range)
    {
      if (Book != null && range.Book != null && (object) Book != (object) range.Book)
        return;
      if (this.rowFrom < range.RowFrom && this.rowTo >= range.RowFrom)
        this.rowTo =  (range.RowFrom - 1);
      if (this.rowTo > range.RowTo && this.rowFrom <= range.RowTo)
        this.rowFrom =  (range.RowTo + 1);
      if (this.columnFrom < range.ColumnFrom && this.columnTo >= range.ColumnFrom)
        this.columnTo =  (range.ColumnFrom - 1);
      if (this.columnTo > range.ColumnTo && this.columnFrom <= range.ColumnTo)
        this.columnFrom =  (range.ColumnTo + 1);
    }

    /// <summary>
    /// Grows this range to the bounding box of both. Rows 2 to 4 extended by rows 7 to 9 give 2 to
    /// 9, rows in between included. Sheet bounds widen only when both ranges share a book, and no
    /// Normalize follows.
    /// </summary>
    internal void ExtendTo(XLCellRange range)
    {
      if (Book != null && range.Book != null && (object) Book == (object) range.Book)
      {
        this.sheetFrom =  Math.Min(this.sheetFrom, range.SheetFrom);
        this.sheetTo =  Math.Max(this.sheetTo, range.SheetTo);
      }
      this.rowFrom =  Math.Min(this.rowFrom, range.RowFrom);
      this.rowTo =  Math.Max(this.rowTo, range.RowTo);
      this.columnFrom =  Math.Min(this.columnFrom, range.ColumnFrom);
      this.columnTo =  Math.Max(this.columnTo, range.ColumnTo);
    }

    /// <summary>
    /// Fills a negative start from its end and puts each pair in ascending order. Here ends below
    /// zero count as 0 (sheets below -1), so rowFrom 3 with rowTo -1 becomes rows 0 to 3, and
    /// rowFrom 5 with rowTo 2 becomes 2 to 5. Rows and columns swap only when their reference kinds
    /// match, but the sheet pair always swaps.
    /// </summary>
    internal void Normalize()
    {
      int endSheet = this.sheetTo;
      int endRow = this.rowTo;
      int endColumn = this.columnTo;
      if (endSheet < -1)
        endSheet =  0;
      if (endRow <  0)
        endRow =  0;
      if (endColumn <  0)
        endColumn =  0;
      if (this.sheetFrom < -1)
        this.sheetFrom =  endSheet;
      if (this.rowFrom <  0)
        this.rowFrom =  endRow;
      if (this.columnFrom <  0)
        this.columnFrom =  endColumn;
      if (this.sheetFrom >  endSheet)
      {
        this.sheetTo =  this.sheetFrom;
        this.sheetFrom =  endSheet;
      }
      if (this.rowFrom > endRow && this.rowFromRef == this.rowToRef)
      {
        this.rowTo =  this.rowFrom;
        this.rowFrom =  endRow;
      }
      if (this.columnFrom <= endColumn || this.columnFromRef != this.columnToRef)
        return;
      this.columnTo =  this.columnFrom;
      this.columnFrom =  endColumn;
    }

    /// <summary>
    /// Leaves a name bare when each character is an ASCII letter, '.', '_', '^', a digit after the
    /// first position, or a wide character when allowWideChars is set. Otherwise the name is
    /// wrapped in single quotes with inner quotes doubled. Sheet1 stays bare, 1Q becomes '1Q', and
    /// Q's becomes 'Q''s'.
    /// </summary>
    internal static string QuoteSheetName(string name, bool allowWideChars = false)
    {
      bool needsQuotes = false;
      for (int index = 0; index <  name.Length; ++index)
      {
        char ch = name[index];
        switch (ch)
        {
          case '.':
          case '_':
            continue;
          default:
            if (ch != '^')
            {
              if (index <= 0 || ch < '0' || ch > '9')
              {
                if (ch < 'A' || ch > 'Z')
                {
                  if (ch < 'a' || ch > 'z')
                  {
                    if (!allowWideChars || !IsWideChar(ch))
                    {
                      needsQuotes = true;
                      // This break leaves only the switch, so the scan goes on with the flag
                      // already set.
                      break;
                    }
                    break;
                  }
                  break;
                }
                break;
              }
            }
            break;
        }
      }
      if (needsQuotes)
        return $"'{name.Replace("'", "''")}'";
      return name;
    }

    internal static bool IsWideChar(char ch) => ch >= 11904 && ch <= 55295 || ch >= 63744 && ch <= 64255 || ch >= 65072 && ch <= 65103;

    /// <summary>
    /// Copies sheets, reference kinds and bounds. Book, RangeType and Offsets keep their parsed
    /// values, so an OFFSET wrapper survives a named-range lookup.
    /// </summary>
    private void CopyFrom(XLCellRange range)
    {
      this.sheetFrom =  range.SheetFrom;
      this.sheetTo =  range.SheetTo;
      this.columnFromRef =  range.ColumnFromRef;
      this.columnToRef =  range.ColumnToRef;
      this.rowFromRef =  range.RowFromRef;
      this.rowToRef =  range.RowToRef;
      this.columnFrom =  range.ColumnFrom;
      this.columnTo =  range.ColumnTo;
      this.rowFrom =  range.RowFrom;
      this.rowTo =  range.RowTo;
    }

    /// <summary>
    /// Collects the book's named ranges whose Name equals any trimmed entry of names (ordinal,
    /// case-sensitive), and stops the scan once there are as many matches as names. It then unions
    /// all their cell ranges and returns null when no name matched. The first range is cloned with
    /// this book, so the result carries the book and ExtendTo never alters the named range's own
    /// objects.
    /// </summary>
    private XLCellRange FindNamedRange(params string[] names)
    {
      XLCellRange result = (XLCellRange) null;
      List<XLNamedRange> xlNamedRangeList = new List<XLNamedRange>();
      foreach (XLNamedRange namedRange in (IEnumerable) this.book.NamedRanges)
      {
        foreach (string name in names)
        {
          if (namedRange.Name.Equals(name.Trim()))
            xlNamedRangeList.Add(namedRange);
        }
        if (xlNamedRangeList.Count == names.Length)
          break;
      }
      if (xlNamedRangeList.Count > 0)
      {
        List<XLCellRange> xlCellRangeList = new List<XLCellRange>();
        foreach (XLNamedRange xlNamedRange in xlNamedRangeList)
          xlCellRangeList.AddRange((IEnumerable<XLCellRange>) xlNamedRange.CellRanges);
        foreach (XLCellRange xlCellRange in xlCellRangeList)
        {
          if (result != null)
            result.ExtendTo(xlCellRange);
          else
            result = xlCellRange.CloneWithBook(this.book);
        }
      }
      return result;
    }

    public static string ToA1(
      int row,
      int col,
      XLReferenceType rowRef = XLReferenceType.Relative,
      XLReferenceType colRef = XLReferenceType.Relative)
    {
      // No book is passed, so nothing is clamped and the mode defaults to A1. ToR1C1 below only
      // switches the mode afterwards.
      return CreateReference(row, col, rowRef, colRef).ToString();
    }

    public static string ToR1C1(
      int row,
      int col,
      XLReferenceType rowRef = XLReferenceType.Relative,
      XLReferenceType colRef = XLReferenceType.Relative)
    {
      CellReference cellReference = CreateReference(row, col, rowRef, colRef);
      cellReference.Mode =  XLReferenceMode.R1C1;
      return cellReference.ToString();
    }
  }
}
