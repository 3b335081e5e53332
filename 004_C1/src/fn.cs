using System;
using System.IO;
using System.Text;
using C1.Excel;
using C1.Excel.Tokens;

#nullable disable

/// <summary>
/// Represents a reference to a single cell on one of the workbook sheets.
/// </summary>
internal class Ref3dToken : FormulaToken
{
  /// <summary>Constructs an instance of the Ref3dToken class.</summary>
  /// <param name="workbook">The `C1XLBook` that the formula belongs to.</param>
  public Ref3dToken(C1XLBook workbook)
    : base(workbook)
  {
    // A negative row, column, sheet and extern index marks the token as not yet bound to any cell.
    _column = -1;
    _rowIndex = -1;
    _rowRefType = XLReferenceType.Relative;
    _columnRefType = XLReferenceType.Relative;
    ValueClass = ReferenceClass.Reference;
    SheetIndex = -1;
    ExternIndex = -1;
  }

  /// <summary>Constructs an instance of the `Ref3dToken` class from a string.</summary>
  /// <param name="workbook">The book that the formula belongs to.</param>
  /// <param name="sheetName">The the name of the sheet that the formula is relative to.</param>
  /// <param name="cellRef">The a reference to a single cell (that is `A1` or `$A$1`).</param>
  /// <param name="externBook">
  /// An `XLExternalBook` instance if the workbook is supposed to be
  /// located in another book or `null` if the sheet is stored in this workbook.
  /// </param>
  public Ref3dToken(C1XLBook workbook, string sheetName, string cellRef, XLExternalBook externBook = null)
    : base(workbook)
  {
    // resolve external and internal sheets
    this.SheetIndex = workbook.FindSheetIndex(sheetName, externBook);
    // FindSheetIndex returns -1 when the name is not found in this book or in the linked book.
    if (SheetIndex == -1)
    {
      throw new IndexOutOfRangeException(sheetName);
    }
    this.ExternBook = externBook;
    this.ExternIndex = -1;

    // The reference text is parsed using the workbook's current reference mode, so the same string
    // can yield different indices under another mode.
    CellReference r = new CellReference(cellRef, workbook.ReferenceMode);
    _rowIndex = r.Row;
    _column = r.Column;
    _rowRefType = r.RowType;
    _columnRefType = r.ColumnType;

    // The class has to be set before the token is written, because the header byte carries it.
    ResolveClass();
  }

  /// <summary>
  /// Gets or sets the index of the sheet containing the cell being referenced.
  /// </summary>
  public int SheetIndex
  {
    get { return _sheetIndex; }
    set { _sheetIndex = value; }
  }

  /// <summary>
  /// Gets or sets the index of the column containing the cell being referenced.
  /// </summary>
  public int Column
  {
    get { return _column; }
    set { _column = value; }
  }
  
  /// <summary>
  /// Gets or sets the index of the row containing the cell being referenced.
  /// </summary>
  public int RowIndex
  {
    get { return _rowIndex; }
    set { _rowIndex = value; }
  }

  /// <summary>
  /// Gets or sets how the cell row is referenced.
  /// </summary>
  public XLReferenceType ReferenceTypeRow
  {
    get { return _rowRefType; }
    set { _rowRefType = value; }
  }

  /// <summary>
  /// Gets or sets how the cell column is referenced.
  /// </summary>
  public XLReferenceType ReferenceTypeColumn
  {
    get { return _columnRefType; }
    set { _columnRefType = value; }
  }

  /// <summary>
  /// Gets or sets the index of the external sheet reference used in this token.
  /// </summary>
  public short ExternIndex
  {
    get { return _externBookIndex; }
    set { _externBookIndex = value; }
  }

  /// <summary>
  /// Gets or sets <see cref="C1.Excel.XLExternalBook"/> referenced in this token.
  /// </summary>
  public XLExternalBook ExternBook
  {
    get { return _externBook; }
    set { _externBook = value; }
  }

  /// <summary>
  /// Gets the number of bytes that the token occupies in the stream.
  /// </summary>
  public override int Size
  {
    // This is one header byte, a 2-byte extern index, a 2-byte row and a 2-byte column-with-flags
    // word.
    get { return 7; }
  }

  /// <summary>
  /// Gets token type of the parsed formula token.
  /// </summary>
  public override TokenType Kind
  {
    get { return TokenType.Ref3d; }
  }

  /// <summary>
  /// Performs reading the token from the stream specified.
  /// </summary>
  public override void Read(BinaryReader br)
  {
    // fTokenClass has been injected into the token id earlier.
    base.Read(br);

    // ixti
    ExternIndex = br.ReadInt16();
    // The extern index selects an entry that names both the linked book and the first sheet, so
    // the sheet index is derived from it rather than stored.
    ExternSheetRef sheetRef = ExternSheetRef.GetRefOrDefault(Book, ExternIndex);
    ExternBook = sheetRef.externalBook;
    SheetIndex = sheetRef.firstSheet;

    // the row index as a 2-byte integer
    _rowIndex = br.ReadUInt16();

    // read the first bits of the last byte as row ref type
    ushort c = br.ReadUInt16();
    // The low 14 bits hold the column. For example, 0xC005 gives column 5 with both the row and
    // the column relative.
    _column = (ushort)(c & 0x3FFF);

    // Bit 15 set means the row is relative and bit 14 set means the column is relative. A cleared
    // bit means absolute.
    _rowRefType = (byte)((c & 0x8000) >> 15) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
    _columnRefType = (byte)((c & 0x4000) >> 14) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
  }

  /// <summary>
  /// Performs writing the token to the stream specified.
  /// </summary>
  public override void Write(BinaryWriter bw)
  {
    // ResolveClass runs before base.Write because the header byte encodes ValueClass.
    ResolveClass();

    base.Write(bw);

    bw.Write(ExternIndex);

    ushort b = 0;
    if (ReferenceTypeRow == XLReferenceType.Relative)
    {
      b |= 0x8000;
    }

    if (ReferenceTypeColumn == XLReferenceType.Relative)
    {
      b |= 0x4000;
    }

    // write the row as a 2-byte integer
    bw.Write((ushort)_rowIndex);

    // combine the column with the reference flags
    b |= (ushort)_column;
    bw.Write(b);
  }

  /// <summary>
  /// Displays the readable form of the token.
  /// </summary>
  public override string ToString()
  {
    StringBuilder b = new StringBuilder();

    string sheetName = string.Empty;
    XLSheet regularSheet = null;

    // A linked book is shown in brackets before the sheet name. The sheet is then quoted by the
    // shared step below.
    if (ExternBook != null && SheetIndex >= 0)
    {
      b.Append("[" + ExternBook.FileName + "]");
      sheetName = ExternBook.Sheets[SheetIndex].SheetName;
    }
    else if (ExternIndex >= 0 && ExternIndex < Book.formulaRecords.Count)
    {
      ExternSheetRef sheetRef = ExternSheetRef.GetRefOrDefault(Book, ExternIndex);
      XLExternalBook otherBook = sheetRef.externalBook;
      if (otherBook != null)
      {
        if (string.IsNullOrWhiteSpace(otherBook.FileName))
        {
          // A linked book without a file name is shown by its extern index counted from one, so
          // index 0 displays as [1].
          b.Append(string.Format("[{0}]", ExternIndex + 1));
        }
        else
        {
          b.Append("[" + otherBook.FileName + "]");
        }
        sheetName = otherBook.Sheets[sheetRef.firstSheet].SheetName;
      }
      else if (sheetRef.firstSheet >= 0 && sheetRef.firstSheet < Book.Sheets.Count) // self-reference
      {
        sheetName = Book.Sheets[sheetRef.firstSheet].Name;
      }
    }
    else if (SheetIndex >= 0)
    {
      regularSheet = Book.Sheets[SheetIndex];
      b.Append(XLCellRange.QuoteSheetName(regularSheet.Name, true));
      b.Append('!');
    }

    if (!string.IsNullOrEmpty(sheetName))
    {
      b.Append(XLCellRange.QuoteSheetName(sheetName, true));
      b.Append('!');
    }

    CellReference r = new CellReference(_rowIndex, _column, _rowRefType, _columnRefType);
    b.Append(r.ToString());

    return b.ToString();
  }

  internal override void OnSheetInserted(XLSheet sheet, int delta)
  {
    if (sheet == null || delta == 0)
    {
      return;
    }

    // A sheet inserted at or before the referenced position moves the reference by delta. For
    // example, inserting at index 2 while referencing 3 with delta 1 gives 4.
    if (Book.Sheets.IndexOf(sheet) <= SheetIndex)
    {
      SheetIndex += delta;
    }
  }

  internal override void OnRowsInserted(XLSheet sheet, int index, int delta)
  {
    if (sheet == null || index < 0 || delta == 0)
    {
      return;
    }

    if (Book.Sheets.IndexOf(sheet) != SheetIndex)
    {
      return;
    }

    // Rows inserted at or above the referenced row push it down. Rows inserted below it leave it
    // unchanged.
    if (index <= _rowIndex)
    {
      _rowIndex += delta;
    }
  }

  internal override void OnColumnsInserted(XLSheet sheet, int index, int delta)
  {
    if (sheet == null || index < 0 || delta == 0)
    {
      return;
    }

    if (Book.Sheets.IndexOf(sheet) != SheetIndex)
    {
      return;
    }

    if (index <= _column)
    {
      _column += delta;
    }
  }

  #region implementation

  private int _sheetIndex;
  private int _column;
  private int _rowIndex;
  private XLReferenceType _rowRefType;
  private XLReferenceType _columnRefType;
  private short _externBookIndex;
  private XLExternalBook _externBook;

  /// <summary>
  /// Sets reference class of the formula.
  /// </summary>
  protected void ResolveClass()
  {
    // This only runs while the token still has the default Value class. Once a class is assigned,
    // it is kept.
    if (ValueClass != ReferenceClass.Value)
    {
      return;
    }

    ValueClass = ReferenceClass.Reference;
    XLSheet sheet = null;

    // Cells in linked books are not inspected, so in that case the class stays Reference.
    if (ExternBook == null && SheetIndex >= 0 && SheetIndex < Book.Sheets.Count)
    {
      sheet = Book.Sheets[SheetIndex];
    }

    XLCell cell = sheet?.GetCell(_rowIndex, _column);

    if (cell != null && cell.FormulaRecord != null)
    {
      // search the formula tokens of the referenced cell.
      ReferenceClass c = ReferenceClass.Value;
      FormulaToken[] tokens = cell.FormulaRecord.Tokens;
      // The scan keeps the first non-Value class it finds and skips that token's subtree. If a
      // second non-Value token appears, the class falls back to Reference.
      for (int i = 0; i < tokens.Length; i++)
      {
        if (tokens[i].ValueClass == c)
        {
          // A shared formula among Value tokens makes the referenced cell count as an array
          // result.
          if (tokens[i] is SharedFormulaToken)
          {
            c = ReferenceClass.Array;
          }
        }
        else
        {
          if (c != ReferenceClass.Value)
          {
            c = ReferenceClass.Reference;
            break;
          }

          c = tokens[i].ValueClass;
          i += tokens[i].ChildrenSize;
        }
      }

      ValueClass = c != ReferenceClass.Value ? c : ReferenceClass.Reference;
      return;
    }

    if (cell != null && cell.Value != null)
    {
      ValueClass = ReferenceClass.Array;
      return;
    }

    // A missing cell on an existing sheet is treated as an array, the same as a cell that holds a
    // plain value.
    if (sheet != null && cell == null)
    {
      ValueClass = ReferenceClass.Array;
    }
  }

  #endregion
}

/// <summary>
/// Represents a reference to a range of cells on one of the workbook spreadsheets.
/// </summary>
internal class Area3dToken : Ref3dToken
{
  /// <summary>Constructs an instance of the Area3dToken class.</summary>
  /// <param name="workbook">The book that the formula belongs to.</param>
  public Area3dToken(C1XLBook workbook)
    : base(workbook)
  {
    RowIndex = -1;
    Column = -1;
    RefValue_SheetToIndex = -1;
    ReferenceTypeRow = XLReferenceType.Relative;
    ReferenceTypeColumn = XLReferenceType.Relative;
  }

  /// <summary>Constructs an instance of the Area3dToken class from a string.</summary>
  /// <param name="workbook">The book that the formula belongs to.</param>
  /// <param name="cellRange">
  /// The string containing reference to a range of cells (that is `A1:B2` or `A:C` or `1:2` or `$A$1:$B$2` or `$A:$C` or `$1:$2`).
  /// </param>
  /// <param name="externBook">
  /// An `XLExternalBook` instance if the workbook is supposed to be
  /// located in another book or `null` if the sheet is stored in this workbook.
  /// </param>
  public Area3dToken(C1XLBook workbook, string cellRange, XLExternalBook externBook = null)
    : base(workbook)
  {
    this.ExternBook = externBook;

    int colon = cellRange.IndexOf(':');
    if (colon > 0)
    {
      string secondPart = cellRange.Substring(colon + 1);
      // Checking for '!' past the colon detects a range that spans sheets, such as
      // Sheet1!A1:Sheet2!B2. In that case the first half is parsed on its own.
      bool secondHasSheet = secondPart.IndexOf('!') > 0;
      if (secondHasSheet)
      {
        cellRange = cellRange.Substring(0, colon);
      }

      // try to resolve the first sheetname,
      string sheetName;
      CellRangeList ra;
      // This is true only when a sheet name was given. A range without a sheet leaves the indices
      // at their defaults.
      if (ValidateArea(workbook, cellRange, out sheetName, out ra))
      {
        // resolve external and internal sheets
        SheetIndex = RefValue_SheetToIndex = workbook.FindSheetIndex(sheetName, externBook);

        RowIndex = ra.Cells[0].Row;
        Column = ra.Cells[0].Column;
        ReferenceTypeRow = ra.Cells[0].RowType;
        ReferenceTypeColumn = ra.Cells[0].ColumnType;

        if (ra.Cells.Length > 1)
        {
          RowIndexTo = ra.Cells[1].Row;
          ColumnTo = ra.Cells[1].Column;
          ReferenceTypeRowTo = ra.Cells[1].RowType;
          ReferenceTypeColumnTo = ra.Cells[1].ColumnType;
        }
      }

      // see if the second part of the area names its own sheet.
      if (secondHasSheet && ValidateArea(workbook, secondPart, out sheetName, out ra))
      {
        // The second half sets only the end sheet and end cell. The start stays as parsed from the
        // first half.
        RefValue_SheetToIndex = workbook.FindSheetIndex(sheetName, externBook);

        RowIndexTo = ra.Cells[0].Row;
        ColumnTo = ra.Cells[0].Column;
        ReferenceTypeRowTo = ra.Cells[0].RowType;
        ReferenceTypeColumnTo = ra.Cells[0].ColumnType;
      }
    }

    // an area of several cells with a relative start is treated as a reference.
    if (Count > 1
      && ReferenceTypeRow == XLReferenceType.Relative
      && ReferenceTypeColumn == XLReferenceType.Relative)
    {
      this.ValueClass = ReferenceClass.Reference;
    }
  }

  private bool ValidateArea(C1XLBook workbook, string sheetAndCell, out string sheetName, out CellRangeList cells)
  {
    string[] names = sheetAndCell.Split('!');

    sheetName = string.Empty;
    if (names.Length == 1)
    {
      cells = new CellRangeList(names[0], workbook.ReferenceMode);
    }
    else
    {
      sheetName = names[0];
      cells = new CellRangeList(names[1], workbook.ReferenceMode);
    }

    // A missing sheet part yields an empty name and a false result, even though the cells are
    // still parsed.
    return !string.IsNullOrEmpty(sheetName);
  }

  /// <summary>
  /// Gets or sets the index of the last sheet in this area.
  /// </summary>
  public int RefValue_SheetToIndex
  {
    get { return _sheetIndexTo; }
    set { _sheetIndexTo = value; }
  }

  /// <summary>
  /// Gets or sets the index of the last row in this area (i.e. the start of the last row). This value is zero-based.
  /// </summary>
  public int RowIndexTo
  {
    get { return _rowIndexTo; }
    set { _rowIndexTo = value; }
  }
  
  /// <summary>
  /// Gets or sets the index of the last column in this area (i.e. the end of the last column). This value is zero-based.
  /// </summary>
  public int ColumnTo
  {
    get { return _columnTo; }
    set { _columnTo = value; }
  }

  /// <summary>
  /// Gets or sets how the last row is indexed.
  /// </summary>
  public XLReferenceType ReferenceTypeRowTo
  {
    get { return _rowToRefType; }
    set { _rowToRefType = value; }
  }

  /// <summary>
  /// Gets or sets how the last column is indexed.
  /// </summary>
  public XLReferenceType ReferenceTypeColumnTo
  {
    get { return _columnToRefType; }
    set { _columnToRefType = value; }
  }

  /// <summary>
  /// Gets the total number of cells in this area.
  /// </summary>
  public int Count
  {
    get 
    {
      // Count is the rows times the columns. For example, A1:B3 gives 3 rows times 2 columns,
      // which is 6.
      return (RowIndexTo - RowIndex + 1) * (ColumnTo - Column + 1);
    }
  }

  /// <summary>
  /// Gets the number of bytes that the token occupies in the stream.
  /// </summary>
  public override int Size
  {
    // This is one header byte, a 2-byte extern index, two 2-byte rows and two 2-byte column words.
    get { return 11; }
  }

  /// <summary>
  /// Gets token type of the parsed formula token.
  /// </summary>
  public override TokenType Kind
  {
    get { return TokenType.Area3d; }
  }

  /// <summary>
  /// Performs reading the token from the stream specified.
  /// </summary>
  public override void Read(BinaryReader br)
  {
    // The header is read directly rather than through base.Read. That keeps it from consuming the
    // single-cell layout.
    SetClass(br.ReadByte());

    ExternIndex = br.ReadInt16();
    ExternSheetRef sheetRef = ExternSheetRef.GetRefOrDefault(Book, ExternIndex);
    ExternBook = sheetRef.externalBook;
    SheetIndex = sheetRef.firstSheet;
    // The extern entry supplies the last sheet as well, which lets a range span several sheets.
    RefValue_SheetToIndex = sheetRef.lastSheet;

    // The first two 2-byte integers are row indices.
    RowIndex = br.ReadUInt16();
    RowIndexTo = br.ReadUInt16();

    // The second two 2-byte integers are columnindices with
    // the first bits of the second bytes being reference types.
    ushort c = br.ReadUInt16();
    ushort cc = br.ReadUInt16();
    Column = (ushort)(c & 0x3FFF);
    ColumnTo = (ushort)(cc & 0x3FFF);

    ReferenceTypeRow = (byte)((c & 0x8000) >> 15) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
    ReferenceTypeColumn = (byte)((c & 0x4000) >> 14) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
    ReferenceTypeRowTo = (byte)((cc & 0x8000) >> 15) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
    ReferenceTypeColumnTo = (byte)((cc & 0x4000) >> 14) == 1 ? XLReferenceType.Relative : XLReferenceType.Absolute;
  }

  /// <summary>
  /// Performs writing the token to the stream specified.
  /// </summary>
  public override void Write(BinaryWriter bw)
  {
    ResolveClass();
    bw.Write(EncodedHeader);

    bw.Write((ushort)ExternIndex);

    ushort b = 0;
    ushort d = 0;
    if (ReferenceTypeRow == XLReferenceType.Relative)
    {
      b |= 0x8000;
    }

    if (ReferenceTypeColumn == XLReferenceType.Relative)
    {
      b |= 0x4000;
    }

    if (ReferenceTypeRowTo == XLReferenceType.Relative)
    {
      d |= 0x8000;
    }

    if (ReferenceTypeColumnTo == XLReferenceType.Relative)
    {
      d |= 0x4000;
    }

    bw.Write((ushort)RowIndex);
    // The end row and end column are clamped to the book's limits so that whole-row or
    // whole-column ranges stay in range.
    bw.Write((ushort)Math.Min(Book.MaxRowCount - 1, RowIndexTo));

    // combine the columns with the reference flags
    b |= (ushort)Column;
    d |= (ushort)Math.Min(Book.MaxColumnCount - 1, (ushort)ColumnTo);
    bw.Write(b);
    bw.Write(d);
  }

  /// <summary>
  /// Displays the readable form of the token.
  /// </summary>
  public override string ToString()
  {
    StringBuilder b = new StringBuilder();

    if (SheetIndex != -1)
    {
      if (ExternBook != null)
      {
        b.Append("[" + ExternBook.FileName + "]");
      }
      b.Append(XLCellRange.QuoteSheetName(ExternBook != null ? ExternBook.Sheets[SheetIndex].SheetName : Book.Sheets[SheetIndex].Name, true));

      // The second sheet name is added only when the range spans sheets, for example
      // Sheet1:Sheet3!A1:B2.
      if (RefValue_SheetToIndex != SheetIndex)
      {
        b.Append(':');
        b.Append(XLCellRange.QuoteSheetName(ExternBook != null ? ExternBook.Sheets[RefValue_SheetToIndex].SheetName : Book.Sheets[RefValue_SheetToIndex].Name, true));
      }

      b.Append('!');
    }
    CellReference r = new CellReference(RowIndex, Column, ReferenceTypeRow, ReferenceTypeColumn);
    b.Append(r.ToString());
    b.Append(':');
    r = new CellReference(_rowIndexTo, _columnTo, ReferenceTypeRowTo, ReferenceTypeColumnTo);
    b.Append(r.ToString());

    return b.ToString();
  }

  internal override void OnSheetInserted(XLSheet sheet, int delta)
  {
    if (sheet == null || delta == 0)
    {
      return;
    }

    // The end sheet is shifted first. base.OnSheetInserted then shifts the start sheet with the
    // same rule.
    if (Book.Sheets.IndexOf(sheet) <= RefValue_SheetToIndex)
    {
      RefValue_SheetToIndex += delta;
    }
    base.OnSheetInserted(sheet, delta);
  }

  internal override void OnRowsInserted(XLSheet sheet, int index, int delta)
  {
    if (sheet == null || index < 0 || delta == 0)
    {
      return;
    }

    int si = Book.Sheets.IndexOf(sheet);

    // Only sheets within the range's sheet span are affected. base then applies its own equality
    // check against the start sheet.
    if (si < SheetIndex || si > RefValue_SheetToIndex)
    {
      return;
    }

    base.OnRowsInserted(sheet, index, delta);

    if (index <= _rowIndexTo)
    {
      _rowIndexTo += delta;
    }
  }

  internal override void OnColumnsInserted(XLSheet sheet, int index, int delta)
  {
    if (sheet == null || index < 0 || delta == 0)
    {
      return;
    }

    int si = Book.Sheets.IndexOf(sheet);
    if (si < SheetIndex || si > RefValue_SheetToIndex)
    {
      return;
    }

    base.OnColumnsInserted(sheet, index, delta);

    if (index <= _columnTo)
    {
      _columnTo += delta;
    }
  }

  #region implementation

  private int _columnTo;
  private int _rowIndexTo;
  private int _sheetIndexTo;
  private XLReferenceType _rowToRefType;
  private XLReferenceType _columnToRefType;

  #endregion
}

/// <summary>
/// Represents a reference to a single cell on one of the spreadsheets
/// which is requested because parsing and filling a formula
/// has failed somehow.
/// </summary>
internal class Ref3dErrorToken : Ref3dToken
{
  /// <summary>Constructs an instance of the Ref3dErrorToken class.</summary>
  /// <param name="workbook">The book that the formula belogns to.</param>
  public Ref3dErrorToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  /// <summary>Constructs an instance of the Ref3dErrorToken class from a string.</summary>
  /// <param name="workbook">The book that the formula belogns to.</param>
  /// <param name="sheetName">The the name of the sheet that the formula is relative to.</param>
  /// <param name="cellRef">The a reference to a single cell (that is `A1` or `$A$1`).</param>
  /// <param name="externBook">
  /// An `XLExternalBook` instance if the workbook is supposed to be
  /// located in another book or `null` if the sheet is stored in this workbook.
  /// </param>
  public Ref3dErrorToken(C1XLBook workbook, string sheetName, string cellRef, XLExternalBook externBook = null)
    : base(workbook, sheetName, cellRef, externBook)
  {
  }

  /// <summary>
  /// Gets token type of the parsed formula token.
  /// </summary>
  public override TokenType Kind
  {
    get { return TokenType.RefErr3d; }
  }

  public override string ToString()
  {
    return "?";
  }
}

/// <summary>
/// Represents a reference to a range of cellls on one of the spreadsheets
/// which is requested because parsing and filling a formula
/// has failed somehow.
/// </summary>
internal class Area3dErrorToken : Area3dToken
{
  /// <summary>Constructs an instance of the Area3dErrorToken class.</summary>
  /// <param name="workbook">The book that the formula belogns to.</param>
  public Area3dErrorToken(C1XLBook workbook)
    : base(workbook)
  {
  }

  /// <summary>Constructs an instance of the Area3dErrorToken class from a string.</summary>
  /// <param name="workbook">The book that the formula belogns to.</param>
  /// <param name="cellRange">
  /// The xreference to a range of cell (that is `A1:B2` or `A:C` or `1:2` or `$A$1:$B$2` or `$A:$C` or `$1:$2`).
  /// </param>
  /// <param name="externBook">The a book which is being linked by this reference.</param>
  public Area3dErrorToken(C1XLBook workbook, string cellRange, XLExternalBook externBook = null)
    : base(workbook, cellRange, externBook)
  {
  }

  /// <summary>
  /// Gets token type of the parsed formula token.
  /// </summary>
  public override TokenType Kind
  {
    get { return TokenType.AreaErr3d; }
  }

  public override string ToString()
  {
    return "?";
  }
}
