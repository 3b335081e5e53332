/*
 * Defines the binary formula tokens for function calls and operands: fixed- and variable-argument
 * function calls, inline arrays, defined-name references, single-cell and area references,
 * memory-area, memory-function and memory-error tokens, deleted references and external-name
 * references. Each token class reports its byte Size and TokenType Kind, reads and writes its own
 * fields around the shared header through BinaryReader and BinaryWriter, and builds formula text
 * in ToString. Several classes hide inherited members such as Children, ChildrenSize, ValueClass
 * and Book with `new` to hold their own fields, so casts to FormulaToken or ReferenceToken pick
 * which member is meant. Reference tokens also shift when rows or columns are inserted, and
 * RelocateTo converts them into offset-based tokens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text.RegularExpressions;
using C1.Excel;
using C1.Excel.Tokens;

#pragma warning disable 1591

#region formula

/// <summary>
/// A function representation.
/// </summary>
class FixedFunctionToken : FunctionTokenBase
{
    #region ctor

    public FixedFunctionToken(C1XLBook book)
        : base(book)
    {
    }
    /// <summary>
    /// Resolves the function id from its name and, when a descriptor is known, uses the
    /// descriptor's return type as the token's value class. The cast to FormulaToken makes sure the
    /// base class's ValueClass is the one being set.
    /// </summary>
    public FixedFunctionToken(C1XLBook book, string name)
        : base(book)
    {
        FunctionId = GetFunctionId(name);
        if (FunctionId != FuncItemType.UNKNOWN)
        {
            FunctionDescriptor f = GetDescriptor(FunctionId);
            if (!f.IsUnknown)
                ((FormulaToken)this).ValueClass = f.returnType;
        }
    }

    #endregion

    #region public

    /// <summary>
    /// Three bytes: the header plus the 16-bit function id written by WriteBody.
    /// </summary>
    public override int Size
    {
        get { return 3; }
    }
    public override TokenType Kind
    {
        get { return TokenType.Func; }
    }
    public override void ReadBody(BinaryReader sr)
    {
        base.ReadBody(sr);

        // The function id is stored as a signed 16-bit value right after whatever the base body
        // holds, and WriteBody writes it back in the same order.
        FunctionId = (FuncItemType)sr.ReadInt16();
    }
    public override void WriteBody(BinaryWriter bw)
    {
        base.WriteBody(bw);
        bw.Write((short)FunctionId);
    }
    #endregion
}

/// <summary>
/// A variable function representation.
/// </summary>
class VariableFunctionToken : FunctionTokenBase
{
    #region object model

    /// <summary>
    /// Argument count. It is kept in an int but stored on disk as a single byte, so only 0 to 255
    /// survive a write.
    /// </summary>
    private int m_paramCount;

    public VariableFunctionToken(C1XLBook book)
        : base(book)
    {
    }
    /// <summary>
    /// Unlike the fixed-argument token, the value class comes from the descriptor's first argument
    /// type, and only when that type list is non-empty.
    /// </summary>
    public VariableFunctionToken(C1XLBook book, string name, int paramcount)
        : base(book)
    {
        m_paramCount = paramcount;
        FunctionId = GetFunctionId(name);
        if (FunctionId != FuncItemType.UNKNOWN)
        {
            FunctionDescriptor f = GetDescriptor(FunctionId);
            if (!f.IsUnknown && f.argTypes != null && f.argTypes.Length > 0)
                ((FormulaToken)this).ValueClass = f.argTypes[0];
        }
    }
    #endregion

    #region public

    /// <summary>
    /// Four bytes: the header, one count byte and the 16-bit function id.
    /// </summary>
    public override int Size
    {
        get { return 4; }
    }
    public override int ArgCount
    {
        get { return m_paramCount; }
    }
    public override TokenType Kind
    {
        get { return TokenType.FuncVar; }
    }
    public override void ReadBody(BinaryReader sr)
    {
        base.ReadBody(sr);

        // The argument count byte comes before the function id, and WriteBody keeps that same
        // order.
        m_paramCount = (int)sr.ReadByte();
        FunctionId = (FuncItemType)sr.ReadInt16();
    }
    public override void WriteBody(BinaryWriter bw)
    {
        base.WriteBody(bw);

        // The cast keeps only the low eight bits, so a count of 300 would be written as 44.
        bw.Write((byte)m_paramCount);
        bw.Write((short)FunctionId);
    }
    #endregion
}

#endregion

#region vals

/// <summary>
/// Base class of operand tokens.
/// </summary>
abstract class OperandToken : FormulaToken
{
    public OperandToken(C1XLBook book)
        : base(book)
    {
    }
}

/// <summary>
/// Represents an array.
/// </summary>
class ArrayToken : OperandToken
{
    #region fields
    /// <summary>
    /// Array values in row-major order: booleans, doubles, strings, bytes holding error codes, or
    /// null for empty cells.
    /// </summary>
    private System.Collections.Generic.List<object> m_arr;
    private int m_colcount;
    private int m_rowcount;

    #endregion

    #region object model

    /// <summary>
    /// A new array starts as 1 by 1 with an empty value list, so ToString and WriteContent need at
    /// least one value to have been added.
    /// </summary>
    public ArrayToken(C1XLBook book)
        : base(book)
    {
        base.ValueClass = ReferenceClass.Array;
        m_arr = new System.Collections.Generic.List<object>();
        m_rowcount = m_colcount = 1;
    }

    /// <summary>
    /// Row count
    /// </summary>
    public new int Children
    {
        // Children holds the row count here.
        get
        {
            return m_rowcount;
        }
        set
        {
            m_rowcount = value;
        }
    }

    /// <summary>
    /// Column count.
    /// </summary>
    public new int ChildrenSize
    {
        // ChildrenSize holds the column count here.
        get
        {
            return m_colcount;
        }
        set
        {
            m_colcount = value;
        }
    }

    #endregion

    #region public

    public override TokenType Kind
    {
        get { return TokenType.Array; }
    }

    public override int Size
    {
        get { return 8; }
    }

    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        sr.BaseStream.Position += 7; // bytes of unknown nature
    }

    public override void Write(BinaryWriter bw)
    {
        base.Write(bw);
        // The ToString example below is built from the row-major list.
        bw.Write((byte)1); // unknown nature
        for (int i = 0; i < 6; i++) // bytes of unknown nature
            bw.Write((byte)0);
    }

    /// <summary>
    /// Composes a string representation of array.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Rows are separated by ';' and columns by ','. For example, two rows of two values 1, 2,
        // 3, 4 become "{1,2;3,4}", and null entries leave an empty slot such as "{1,}".
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('{');
        for (int row = 0; row < Children; row++)
        {
            if (row > 0)
                sb.Append(';');
            for (int col = 0; col < ChildrenSize; col++)
            {
                if (col > 0)
                    sb.Append(',');
                // Row-major index. In a 3-column array, row 1, column 2 maps to 1*3+2 = 5.
                int n = row * ChildrenSize + col;
                if (m_arr[n] != null)
                    sb.Append(m_arr[n].ToString());
            }
        }
        sb.Append('}');
        return sb.ToString();
    }

    /// <summary>
    /// Adds a value to the array.
    /// </summary>
    /// <param name="val"></param>
    public void AddValue(string val)
    {
        // val must not be null because ToLower is called on it. "true" and "false" match in any
        // case and become bool. Text that the regex accepts becomes a double. The listed error
        // names are case-sensitive and become their error byte. Any other non-empty text stays a
        // string, and "" becomes null, an empty cell. For example, "TRUE" gives true, "-1.5" gives
        // -1.5, "1e5" stays the string "1e5", and "N/A" gives an error byte.
        if (val.ToLower().Equals("true"))
            m_arr.Add(true);
        else if (val.ToLower().Equals("false"))
            m_arr.Add(false);
        else if (re.IsMatch(val))
            m_arr.Add(Convert.ToDouble(val, CultureInfo.InvariantCulture));
        else if (val.Equals("NULL"))
            m_arr.Add((byte)0x00);
        else if (val.Equals("DIV"))
            m_arr.Add((byte)0x07);
        else if (val.Equals("VALUE"))
            m_arr.Add((byte)0x0F);
        else if (val.Equals("REF"))
            m_arr.Add((byte)0x17);
        else if (val.Equals("NAME"))
            m_arr.Add((byte)0x1D);
        else if (val.Equals("NUM"))
            m_arr.Add((byte)0x24);
        else if (val.Equals("N/A"))
            m_arr.Add((byte)0x2A);
        else if (!String.IsNullOrEmpty(val))
            m_arr.Add(val);
        else
            m_arr.Add(null);
    }
    #endregion

    #region private

    /// <summary>
    /// Accepts an optional minus sign followed by digits, with or without a fractional part, such
    /// as "12", "-0.5" or ".5". It rejects a leading '+', exponents and a trailing dot like "3.".
    /// </summary>
    static System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"^-?(\d+|\d*\.\d+)$", System.Text.RegularExpressions.RegexOptions.Singleline);

    /// <summary>
    /// Bool, error byte, double and empty items take nine bytes: one type byte plus eight bytes of
    /// data or padding, as WriteValue writes them. Strings take one type byte plus the length StrXL
    /// measures without writing.
    /// </summary>
    private int ItemEstSize(object o)
    {
        if ((o == null) || (o is bool) || (o is byte) || (o is double))
            return 9;
        if (o is string)
            return 1 + StrXL(null, (string)o);
        return 5;
    }

    private int ArrEstSize
    {
        get
        {
            // Starts at three for the column-count byte and row-count word that WriteContent
            // writes first.
            int n = 3;
            for (int i = 0; i < m_arr.Count; i++)
                n += ItemEstSize(m_arr[i]);
            return n;
        }
    }

    internal void ReadContent(BinaryReader sr)
    {
        // Both counts are stored minus one, so a column byte of 2 and a row word of 0 mean 3
        // columns and 1 row, which is 3 items.
        m_colcount = sr.ReadByte() + 1;
        m_rowcount = sr.ReadUInt16() + 1;

        int N = m_colcount * m_rowcount;

        // Reading stops at the first unrecognized item type, so the list can end up shorter than
        // rows times columns.
        for (int i = 0; i < N; i++)
        {
            if (!ReadValue(i, sr))
                break;
        }
    }

    /// <summary>
    /// Reads a value from stream; returns false if the item type is not recognized.
    /// </summary>
    /// <param name="n">Index n = row * column count + col index.</param>
    /// <param name="sr">Stream</param>
    /// <returns>True when an item was read</returns>
    internal bool ReadValue(int n, BinaryReader sr)
    {
        object val = null;

        // Each item starts with a type byte. Fixed-size items are padded to eight data bytes,
        // while strings have variable length.
        switch ((ArrayElementType)sr.ReadByte())
        {
            case ArrayElementType.Empty:
                // An empty item adds null to the list, which keeps the row-major positions of
                // later items aligned.
                sr.BaseStream.Position += 8;
                break;

            case ArrayElementType.Number:
                val = sr.ReadDouble();
                break;

            case ArrayElementType.String:
                val = ArrStr(sr);
                break;

            case ArrayElementType.Boolean:
                val = sr.ReadBoolean();
                sr.BaseStream.Position += 7; // suffix
                break;

            case ArrayElementType.Error:
                val = sr.ReadByte();
                sr.BaseStream.Position += 7; // suffix
                break;

            default:
                sr.BaseStream.Position += 4; // skip 4 members of unknown nature of N-nth array item
                return false;
        }
        m_arr.Add(val);
        return true;
    }

    internal void WriteContent(BinaryWriter sw)
    {
        // The counts are written minus one, matching ReadContent. A 2-row by 3-column array writes
        // 2 and then 1.
        sw.Write((byte)(ChildrenSize - 1));
        sw.Write((ushort)(Children - 1));

        // Every index up to rows times columns must exist in the list, or the m_arr[n] lookup in
        // WriteValue fails.
        int N = ChildrenSize * Children;

        for (int i = 0; i < N; i++)
            WriteValue(i, sw);
    }

    internal void WriteValue(int n, BinaryWriter bw)
    {
        object data = m_arr[n];

        // A value of any type not listed here writes nothing at all, not even a type byte.
        if (data == null)
        {
            bw.Write((byte)ArrayElementType.Empty);
            for (int i = 0; i < 8; i++)
                bw.Write((byte)0);
        }
        else if (data is double)
        {
            bw.Write((byte)ArrayElementType.Number);
            bw.Write((double)data);
        }
        else if (data is string)
        {
            bw.Write((byte)ArrayElementType.String);
            StrXL(bw, (string)data);
        }
        else if (data is bool) // that is a bool
        {
            bw.Write((byte)ArrayElementType.Boolean);
            bw.Write((bool)data);
            for (int i = 0; i < 7; i++)     // suffix
                bw.Write((byte)0);
        }
        else if (data is byte) // this is an error
        {
            bw.Write((byte)ArrayElementType.Error);
            bw.Write((byte)data);
            for (int i = 0; i < 7; i++) // suffix
                bw.Write((byte)0);
        }
    }

    private string ArrStr(BinaryReader sr)
    {
        // Reads the string directly from the underlying stream through a BiffReader, so the
        // BinaryReader's position moves past it.
        BiffReader br = new BiffReader(sr.BaseStream, (BiffRecordType)0x201);
        return br.ReadString();
    }

    /// <summary>
    /// Encodes the string as a record into a scratch stream and returns the number of bytes
    /// produced. With a null writer it only measures, which is how ItemEstSize uses it. Otherwise
    /// it copies the bytes into bw.
    /// </summary>
    private int StrXL(BinaryWriter bw, string str)
    {
        int count = 0;
        using (MemoryStream stream = new MemoryStream())
        {
            BiffWriter bt = new BiffWriter(stream, -1L);
            bt.BeginRecord(BiffRecordType.String);
            bt.WriteChars(str, true);
            bt.EndRecord();
            count = (int)stream.Length;
            if (bw != null)
                bw.Write(stream.ToArray());
        }
        return count;
    }

    #endregion
}

/// <summary>
/// Name reference.
/// </summary>
class NameToken : OperandToken
{
    /// <summary>
    /// One-based index into the book's named ranges. ToString uses m_index - 1, and 0 or less
    /// counts as invalid.
    /// </summary>
    private int m_index;

    #region ctor

    public NameToken(C1XLBook book)
        : this(book, -1, ReferenceClass.Value)
    {
    }

    public NameToken(C1XLBook book, int nameIndex)
        : this(book, nameIndex, ReferenceClass.Value)
    {
    }

    public NameToken(C1XLBook book, int nameIndex, ReferenceClass clas)
        : base(book)
    {
        this.m_index = nameIndex;
        this.ValueClass = clas;
    }

    #endregion

    #region public

    /// <summary>
    /// The getter clamps the index into 1 to NamedRanges.Count when a book is present, so index 0
    /// or an empty name list gives 1, and index 10 with three names gives 3. Write stores this
    /// clamped value, not the raw index.
    /// </summary>
    public new int Children
    {
        get
        {
            if (Book != null)
                return Math.Max(1, Math.Min(m_index, Book.NamedRanges.Count));
            return m_index;
        }
        set { m_index = value; }
    }
    public override TokenType Kind
    {
        get { return TokenType.Name; }
    }
    public override int Size
    {
        get { return 5; }
    }
    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        m_index = sr.ReadUInt16();
        // Skips the two bytes after the index, which Write fills with zero.
        sr.BaseStream.Position += 2;
    }
    public override void Write(BinaryWriter bw)
    {
        base.Write(bw);
        bw.Write((ushort)Children);
        bw.Write((ushort)0);
    }
    public override string ToString()
    {
        // Out-of-range indexes fall through to an empty string. Hidden names have their first six
        // characters removed before the name is quoted.
        if (m_index > 0 && m_index <= Book.NamedRanges.Count)
        {
            XLNamedRange cell = Book.NamedRanges[m_index - 1];
            string s = cell.Name;
            if (cell.IsHiddenName)
                s = s.Substring(6);
            return XLCellRange.QuoteSheetName(s, true);
        }

        // invalid name reference - invalid defined name index
        return String.Empty;
    }
    #endregion
}

/// <summary>
/// A cell reference.
/// </summary>
class ReferenceToken : OperandToken
{
    #region fld and ctor

    /// <summary>
    /// Zero-based row and column. The absoluteness fields are exposed through the hiding properties
    /// ValueClass for the row and Book for the column.
    /// </summary>
    private int m_row, m_col;
    private XLReferenceType m_abscol, m_absrow;

    /// <summary>
    /// Row and column -1 mark a reference that has not been set yet. Both parts start relative.
    /// </summary>
    public ReferenceToken(C1XLBook book)
        : base(book)
    {
        this.m_col = -1;
        this.m_row = -1;
        this.m_abscol = XLReferenceType.Relative;
        this.m_absrow = XLReferenceType.Relative;
        base.ValueClass = ReferenceClass.Reference;
    }
    public ReferenceToken(C1XLBook book, string reference)
        : base(book)
    {
        // Parses the reference text in the book's current reference mode and copies its row,
        // column and both absoluteness types.
        CellReference cc = new CellReference(reference, book.ReferenceMode);
        this.m_row = cc.Row;
        this.m_col = cc.Column;
        this.m_absrow = cc.RowType;
        this.m_abscol = cc.ColumnType;
        base.ValueClass = ReferenceClass.Reference;
    }

    #endregion

    #region public

    /// <summary>
    /// Row index
    /// </summary>
    public new int Children
    {
        // Children holds the row index here.
        get { return m_row; }
        set { m_row = value; }
    }

    /// <summary>
    /// Column index
    /// </summary>
    public new int ChildrenSize
    {
        get { return m_col; }
        set { m_col = value; }
    }

    /// <summary>
    /// Row absoluteness type
    /// </summary>
    public new XLReferenceType ValueClass
    {
        // ValueClass is reused for the row's absoluteness type, so code that needs the token's
        // value class casts to FormulaToken.
        get { return m_absrow; }
        set { m_absrow = value; }
    }

    /// <summary>
    /// Column absoluteness type
    /// </summary>
    public new XLReferenceType Book
    {
        // Book is reused for the column's absoluteness type, so the owning workbook is reached as
        // base.Book or through a FormulaToken cast.
        get { return m_abscol; }
        set { m_abscol = value; }
    }

    public override int Size
    {
        get { return 5; }
    }

    public override TokenType Kind
    {
        get { return TokenType.Ref; }
    }

    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        // The row is a 16-bit word. The next word packs the column in its low 14 bits, the row
        // flag in bit 15 and the column flag in bit 14. For example, 0xC005 gives column 5 with
        // both flag bits set.
        m_row = sr.ReadUInt16();
        ushort t = sr.ReadUInt16();
        m_col = t & 0x3FFF;
        m_absrow = (XLReferenceType)(byte)((t & 0x8000) >> 15);
        m_abscol = (XLReferenceType)(byte)((t & 0x4000) >> 14);
    }

    public override void Write(BinaryWriter bw)
    {
        base.Write(bw);
        bw.Write((ushort)m_row);
        ushort t = (ushort)m_col;
        // The flag bits are set exactly when a part is Relative, matching the bit positions Read
        // decodes.
        if (m_absrow == XLReferenceType.Relative)
            t |= 0x8000;
        if (m_abscol == XLReferenceType.Relative)
            t |= 0x4000;
        bw.Write(t);
    }

    public override string ToString()
    {
        CellReference c = new CellReference(m_row, m_col, m_absrow, m_abscol);
        return c.ToString();
    }

    internal override void OnRowsInserted(XLSheet sheet, int startRow, int count)
    {
        if ((sheet == null) || (startRow < 0) || count == 0)
            return;

        int curRow = m_row;
        // A row at or below the insertion point moves down by count. For example, row 5 with two
        // rows inserted at row 3 becomes row 7. A negative count moves the row up by the same
        // rule.
        if (startRow <= curRow)
            m_row += count;
    }

    internal override void OnColumnsInserted(XLSheet sheet, int startCol, int count)
    {
        if ((sheet == null) || (startCol < 0) || count == 0)
            return;

        int curCol = m_col;
        // Same rule for columns: a column at or after startCol shifts by count.
        if (startCol <= curCol)
            m_col += count;
    }


    /// <summary>
    /// Creates a reference whose relative parts are offsets from the given cell.
    /// </summary>
    /// <param name="row">Current row</param>
    /// <param name="col">Current column</param>
    /// <returns>Converted reference</returns>
    public ReferenceToken RelocateTo(int row, int col)
    {
        // The new offset token copies this reference's row, column and both flags through its
        // hiding properties, and only the relative parts are then rewritten.
        RefNToken r = new RefNToken(base.Book);

        r.Children = m_row;
        r.ChildrenSize = m_col;
        r.ValueClass = m_absrow;
        r.Book = this.m_abscol;

        if (r.ValueClass == XLReferenceType.Relative)
        {
            int h = base.Book.MaxRowCount;
            // A relative row becomes an offset from the given row. When the offset is negative and
            // the given row lies in the lower half of the limit, it wraps by adding the row limit.
            // For example, with a limit of 100, m_row 2 and row 5, the offset is 100+2-5 = 97.
            // With row 60 the result is 2-60 = -58.
            r.Children = m_row == row ? 0 : row > m_row && row < h / 2 ? h + m_row - row : m_row - row;
        }

        if (r.Book == XLReferenceType.Relative)
        {
            int w = base.Book.MaxColumnCount;
            // Columns follow the same rule with the column limit. For example, with a limit of 16,
            // m_col 1 and col 4, the offset is 16+1-4 = 13.
            r.ChildrenSize = m_col == col ? 0 : col > m_col && col < w / 2 ? w + m_col - col : m_col - col;
        }

        ((FormulaToken)r).ValueClass = base.ValueClass;
        return r;
    }

    #endregion
}

/// <summary>
/// cell range reference
/// </summary>
class AreaToken : ReferenceToken
{
    /// <summary>
    /// Second corner of the area. The first corner is stored in the base ReferenceToken fields.
    /// </summary>
    private int m_row2, m_col2;
    private XLReferenceType m_abscol2, m_absrow2;

    #region ctor

    public AreaToken(C1XLBook book)
        : base(book)
    {
        this.m_col2 = -1;
        this.m_row2 = -1;
        this.m_abscol2 = XLReferenceType.Relative;
        this.m_absrow2 = XLReferenceType.Relative;
    }

    public AreaToken(C1XLBook book, string reference)
        : base(book)
    {
        CellRangeList ar = new CellRangeList(reference, book.ReferenceMode);

        // Needs at least two cells in the parsed list. The first cell becomes the base corner and
        // the second becomes this token's end corner.
        base.Children = ar.Cells[0].Row;
        base.ChildrenSize = ar.Cells[0].Column;
        base.ValueClass = ar.Cells[0].RowType;
        base.Book = ar.Cells[0].ColumnType;
        m_row2 = ar.Cells[1].Row;
        m_col2 = ar.Cells[1].Column;
        m_absrow2 = ar.Cells[1].RowType;
        m_abscol2 = ar.Cells[1].ColumnType;
        // Uses the cell count declared below. A multi-cell area whose first corner is fully
        // relative gets the Value class. For example, A1:B2 with no $ covers 4 cells and is
        // switched.
        if (EncodedHeader > 1 && base.ValueClass == XLReferenceType.Relative && base.Book == XLReferenceType.Relative)
            ((FormulaToken)this).ValueClass = ReferenceClass.Value;

    }

    #endregion
    #region public

    /// <summary>
    /// Children, ChildrenSize, ValueClass and Book here refer to the second corner. base.Children
    /// and the other base members reach the first corner.
    /// </summary>
    public new int Children
    {
        get { return m_row2; }
        set { m_row2 = value; }
    }
    public new int ChildrenSize
    {
        get { return m_col2; }
        set { m_col2 = value; }
    }
    public new XLReferenceType ValueClass
    {
        get { return m_absrow2; }
        set { m_absrow2 = value; }
    }
    public new XLReferenceType Book
    {
        get { return m_abscol2; }
        set { m_abscol2 = value; }
    }

    /// <summary>
    /// Number of cells in the area.
    /// </summary>
    public new int EncodedHeader
    {
        // Rows times columns, counted inclusively. For example, rows 2 to 4 and columns 1 to 2
        // give 3*2 = 6. A corner still at -1 makes the result meaningless.
        get { return (m_row2 - base.Children + 1) * (m_col2 - base.ChildrenSize + 1); }
    }
    public override int Size
    {
        get { return 9; }
    }
    public override TokenType Kind
    {
        get { return TokenType.Area; }
    }
    public override void Read(BinaryReader sr)
    {
        // Reads a single header byte instead of calling base.Read, because ReferenceToken.Read
        // would consume a row and column in the wrong layout.
        sr.ReadByte();
        base.Children = sr.ReadUInt16();
        m_row2 = sr.ReadUInt16();
        ushort t = sr.ReadUInt16();
        ushort p = sr.ReadUInt16();
        // Both column words use the same packing as ReferenceToken, with the column in the low 14
        // bits and the row and column flags in bits 15 and 14.
        base.ChildrenSize = t & 0x3FFF;
        m_col2 = p & 0x3FFF;
        base.ValueClass = (XLReferenceType)(byte)((t & 0x8000) >> 15);
        base.Book = (XLReferenceType)(byte)((t & 0x4000) >> 14);
        m_absrow2 = (XLReferenceType)(byte)((p & 0x8000) >> 15);
        m_abscol2 = (XLReferenceType)(byte)((p & 0x4000) >> 14);
    }
    public override void Write(BinaryWriter bw)
    {
        // base.EncodedHeader is the inherited header, not the cell count declared in this class.
        bw.Write(base.EncodedHeader);
        ushort t = 0;
        ushort p = 0;
        if (base.ValueClass == XLReferenceType.Relative)
            t |= 0x8000;
        if (base.Book == XLReferenceType.Relative)
            t |= 0x4000;
        if (m_absrow2 == XLReferenceType.Relative)
            p |= 0x8000;
        if (m_abscol2 == XLReferenceType.Relative)
            p |= 0x4000;
        // The layout is first row, last row, then the two packed column words, which is the same
        // order Read expects.
        bw.Write((ushort)base.Children);
        bw.Write((ushort)m_row2);
        t |= (ushort)base.ChildrenSize;
        p |= (ushort)m_col2;
        bw.Write(t);
        bw.Write(p);
    }
    public override string ToString()
    {
        CellReference cf = new CellReference(base.Children, base.ChildrenSize, base.ValueClass, base.Book);
        CellReference ct = new CellReference(m_row2, m_col2, m_absrow2, m_abscol2);
        return cf.ToString() + ":" + ct.ToString();
    }

    internal override void OnRowsInserted(XLSheet sheet, int startRow, int count)
    {
        if ((sheet == null) || (startRow < 0) || count == 0)
            return;
        base.OnRowsInserted(sheet, startRow, count);

        // Moves the first corner through the base class, then the last row. For a negative count
        // the comparison point is startRow + count. For example, removing two rows at row 5 shifts
        // an end row of 3 or more.
        if (startRow + (count < 0 ? count : 0) <= m_row2)
            m_row2 += count;
    }

    internal override void OnColumnsInserted(XLSheet sheet, int startCol, int count)
    {
        if ((sheet == null) || (startCol < 0) || count == 0)
            return;
        base.OnColumnsInserted(sheet, startCol, count);

        // Same rule for the end column, using startCol + count when count is negative.
        if (startCol + (count < 0 ? count : 0) <= m_col2)
            m_col2 += count;
    }

    /// <summary>
    /// Creates an area whose relative parts are offsets from the given cell.
    /// </summary>
    /// <param name="row">Current row</param>
    /// <param name="col">Current column</param>
    /// <returns>Converted reference</returns>
    public new AreaToken RelocateTo(int row, int col)
    {
        // Builds an offset-based area. The ReferenceToken casts address the first corner, and the
        // plain members address the second corner.
        AreaNToken r = new AreaNToken(((FormulaToken)this).Book);

        ((ReferenceToken)r).Children = base.Children;
        ((ReferenceToken)r).ChildrenSize = base.ChildrenSize;
        r.Children = m_row2;
        r.ChildrenSize = m_col2;
        ((ReferenceToken)r).ValueClass = base.ValueClass;
        ((ReferenceToken)r).Book = base.Book;
        r.ValueClass = m_absrow2;
        r.Book = m_abscol2;

        if (((ReferenceToken)r).ValueClass == XLReferenceType.Relative)
        {
            // For the first row, the wrap condition compares the row with h - row, not h / 2. For
            // example, with h 100, first row 2 and row 5, 2 < 95 holds and the offset is 100+2-5 =
            // 97.
            int h = ((FormulaToken)this).Book.MaxRowCount;
            ((ReferenceToken)r).Children = base.Children == row ? 0
                : row > base.Children && base.Children < h - row ? h + base.Children - row : base.Children - row;
        }

        if (((ReferenceToken)r).Book == XLReferenceType.Relative)
        {
            // The first column uses the same w - col comparison for its wrap.
            int w = ((FormulaToken)this).Book.MaxColumnCount;
            ((ReferenceToken)r).ChildrenSize = base.ChildrenSize == col ? 0
                : col > base.ChildrenSize && base.ChildrenSize < w - col ? w + base.ChildrenSize - col : base.ChildrenSize - col;
        }

        if (r.ValueClass == XLReferenceType.Relative)
        {
            // The end row follows the single-reference rule with the h / 2 limit.
            int h = ((FormulaToken)this).Book.MaxRowCount;
            r.Children = m_row2 == row ? 0
                : row > m_row2 && row < h / 2 ? h + m_row2 - row : m_row2 - row;
        }

        if (r.Book == XLReferenceType.Relative)
        {
            // The end column follows the same h / 2 style rule, using the column limit.
            int w = ((FormulaToken)this).Book.MaxColumnCount;
            r.ChildrenSize = m_col2 == col ? 0
                : col > m_col2 && col < w / 2 ? w + m_col2 - col : m_col2 - col;
        }

        ((FormulaToken)r).ValueClass = ((FormulaToken)this).ValueClass;
        return r;
    }
    #endregion
}

/// <summary>
/// Represents an area.
/// </summary>
class MemAreaToken : OperandToken
{
    #region field, const

    /// <summary>
    /// Both values are read and written as given. m_cce is exposed through Children.
    /// </summary>
    int m_u;
    int m_cce;

    #endregion

    #region ctor

    public MemAreaToken(C1XLBook book)
        : base(book)
    {
        this.ValueClass = ReferenceClass.Reference;
    }

    #endregion

    #region public

    public new int Children
    {
        get { return m_cce; }
        set { m_cce = value; }
    }

    public override TokenType Kind
    {
        get { return TokenType.MemArea; }
    }

    public override int Size
    {
        get { return 7; }
    }
    /// <summary>
    /// A 32-bit value followed by a 16-bit one after the header. Write writes the header directly
    /// and then these same fields.
    /// </summary>
    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        m_u = sr.ReadInt32();
        m_cce = sr.ReadInt16();

    }
    public override void Write(BinaryWriter bw)
    {
        bw.Write(EncodedHeader);
        bw.Write(m_u);
        bw.Write((short)m_cce);
    }
    public override string ToString()
    {
        return string.Empty;
    }
    #endregion
}

/// <summary>
/// Represents an area in name definition/formula.
/// </summary>
class MemAreaNToken : MemAreaToken
{
    #region ctor

    public MemAreaNToken(C1XLBook book)
        : base(book)
    {
    }

    #endregion

    #region public

    public override TokenType Kind
    {
        get { return TokenType.MemAreaN; }
    }
    #endregion
}

/// <summary>
/// Represents a function definition in name definition/formula.
/// </summary>
class MemFuncToken : OperandToken
{
    #region field, const

    /// <summary>
    /// Exposed through Children and written as a signed 16-bit value after the header.
    /// </summary>
    private int m_cce;

    #endregion

    #region ctor

    public MemFuncToken(C1XLBook book)
        : this(book, 0)
    {
    }

    public MemFuncToken(C1XLBook book, int cce)
        : base(book)
    {
        // Both constructors give this token the Reference value class.
        this.ValueClass = ReferenceClass.Reference;
        this.m_cce = cce;
    }

    #endregion

    #region public

    public new int Children
    {
        get { return m_cce; }
        set { m_cce = value; }
    }

    public override int Size
    {
        get { return 3; }
    }

    public override TokenType Kind
    {
        get { return TokenType.MemFunc; }
    }

    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        this.m_cce = sr.ReadInt16();
    }

    public override void Write(BinaryWriter bw)
    {
        bw.Write(EncodedHeader);
        bw.Write((short)m_cce);
    }

    public override string ToString()
    {
        return String.Empty;
    }
    #endregion
}

/// <summary>
/// Represents a memory error token.
/// </summary>
class MemErrToken : OperandToken
{
    #region field, const

    /// <summary>
    /// Starts at -1 and is replaced by the 16-bit value from Read.
    /// </summary>
    private int m_u;

    #endregion

    #region ctor

    public MemErrToken(C1XLBook book)
        : base(book)
    {
        m_u = -1;
    }

    #endregion

    #region public

    public override int Size
    {
        get { return 7; }
    }
    public override TokenType Kind
    {
        get { return TokenType.MemErr; }
    }
    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        // Skips four bytes before the 16-bit value. Write fills that gap with a zero Int32.
        sr.BaseStream.Position += 4;
        m_u = sr.ReadInt16();
    }
    public override void Write(BinaryWriter bw)
    {
        base.Write(bw);
        bw.Write(0); // unknown nature
        bw.Write((short)m_u); // unknown nature
    }
    public override string ToString()
    {
        return "ERR#";
    }
    #endregion
}

/// <summary>
/// A unrecognized cell reference.
/// </summary>
class RefErrToken : ReferenceToken
{
    /// <summary>
    /// Both absoluteness flags are set Absolute and the row and column are set to 0, while the
    /// token's own class is set to Value through a cast. Here Book and ValueClass are
    /// ReferenceToken's hiding members for column and row flags.
    /// </summary>
    public RefErrToken(C1XLBook book)
        : base(book)
    {
        this.Book = XLReferenceType.Absolute;
        this.ValueClass = XLReferenceType.Absolute;
        this.ChildrenSize = this.Children = 0;
        ((FormulaToken)this).ValueClass = ReferenceClass.Value;
    }

    public override TokenType Kind
    {
        get { return TokenType.RefErr; }
    }

    public override string ToString()
    {
        return "#REF!";
    }
}

/// <summary>
/// Base class of tokens that write their header before their own data.
/// </summary>
abstract class SizedToken : OperandToken
{
    #region ctor

    public SizedToken(C1XLBook book)
        : base(book)
    {
    }

    #endregion

    #region public

    /// <summary>
    /// Subclasses call this first and then append their own fields, so the header always comes
    /// before the data.
    /// </summary>
    public override void Write(BinaryWriter bw)
    {
        bw.Write(EncodedHeader);
    }
    #endregion
}

/// <summary>
/// A reference to a name through an external sheet reference.
/// </summary>
class NameXToken : SizedToken
{
    /// <summary>
    /// Children exposes the sheet-reference index and ChildrenSize exposes the zero-based name
    /// index.
    /// </summary>
    private int m_sheetRef;
    private int m_nameIndex;

    #region ctor

    public NameXToken(C1XLBook book)
        : base(book)
    {
        base.ValueClass = ReferenceClass.Value;
        Children = -1;
        ChildrenSize = -1;
    }

    /// <summary>
    /// Both fields start at -1 in the chained constructor and are then overwritten with the given
    /// indexes.
    /// </summary>
    public NameXToken(C1XLBook book, int sheetRef, int nameIndex)
        : this(book)
    {
        Children = sheetRef;
        ChildrenSize = nameIndex;
    }

    #endregion

    #region public

    /// <summary>
    /// Index of the external sheet reference.
    /// </summary>
    public new int Children
    {
        get { return m_sheetRef; }
        set { m_sheetRef = value; }
    }

    /// <summary>
    /// Index of the name.
    /// </summary>
    public new int ChildrenSize
    {
        get { return m_nameIndex; }
        set { m_nameIndex = value; }
    }

    /// <summary>
    /// Sheets covered by the external sheet reference.
    /// </summary>
    public new XLSheet[] ValueClass
    {
        // Looks up the external sheet reference at Children and returns every sheet from its first
        // to last index inclusive. An index out of range returns an empty array.
        get
        {
            List<XLSheet> sheets = new List<XLSheet>();
            if (Children >= 0 && Children < Book.formulaRecords.Count)
            {
                ExternSheetRef sheetRef = Book.formulaRecords[Children];
                for (int i = sheetRef.firstSheet; i <= sheetRef.lastSheet; i++)
                    sheets.Add(Book.Sheets[i]);
            }
            return sheets.ToArray();
        }
    }

    public override int Size
    {
        get { return 7; }
    }

    public override TokenType Kind
    {
        get { return TokenType.NameX; }
    }

    public override void Read(BinaryReader sr)
    {
        base.Read(sr);
        Children = sr.ReadUInt16();
        // The file stores the name index one-based, while the token keeps it zero-based. Write
        // adds the one back, so a stored 3 is held as 2.
        ChildrenSize = sr.ReadUInt16() - 1;
        sr.BaseStream.Position += 2;
    }

    public override void Write(BinaryWriter bw)
    {
        base.Write(bw);
        bw.Write((ushort)Children);
        // Adds back the one that Read removed and then writes two zero bytes to match the two
        // skipped on read.
        bw.Write((ushort)(ChildrenSize + 1));
        bw.Write((ushort)0);
    }

    public override string ToString()
    {
        // Looks in objectRecords first. A name whose formula is "#REF!" prints only its name.
        // Otherwise the output is name!formula, or just the formula when Children is -1.
        if (ChildrenSize >= 0 && ChildrenSize < Book.objectRecords.Count)
        {
            DefinedName name = Book.objectRecords[ChildrenSize];
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (name.Formula.Equals("#REF!"))
            {
                sb.Append(name.Name);
            }
            else
            {
                if (Children != -1)
                    sb.Append(name.Name).Append('!');
                sb.Append(name.Formula);
            }
            return sb.ToString();
        }
        // Falls back to the named ranges with the same index. A non-empty range is prefixed with
        // its sheet name and '!' when the sheet index is valid. Anything else yields an empty
        // string.
        if (ChildrenSize >= 0 && ChildrenSize < Book.NamedRanges.Count)
        {
            XLNamedRange range = Book.NamedRanges[ChildrenSize];
            if (!range.IsEmpty)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                if (range.SheetIndex >= 0 && range.SheetIndex < Book.Sheets.Count)
                    sb.Append(Book.Sheets[range.SheetIndex].Name).Append('!');
                sb.Append(range.Name);
                return sb.ToString();
            }
        }
        return string.Empty;
    }
    #endregion
}

#endregion
