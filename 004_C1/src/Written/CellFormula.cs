// Written for this build: the formula of a cell (and of a validation rule, a conditional format, a
// defined name), which no part holds. It keeps the formula as text or as parsed tokens (the Ptg
// tokens of 004: operands, operators, references, functions) and turns one into the other: text
// is parsed into tokens in reverse Polish order; tokens are written as the BIFF8 rgce/rgcb bytes
// ([MS-XLS] 2.5.198.103 CellParsedFormula) and read back from them; the text of tokens is built from
// their Compose/ToString. Shared and array formulas keep their master (the formula of the first
// cell, which holds the range), data tables their input cells; a shared member's text is the
// master's with its relative references moved to the member's cell. In BIFF files a shared formula
// is written out in full in each cell; an array formula as its master's ARRAY record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using C1.Excel;
using C1.Excel.Tokens;

internal class CellFormula : LinkedCellData
{
    // Kinds of formula, as the readers name them with WeekdayCode: Monday shared, Tuesday and
    // Wednesday array, Thursday data table, Friday defined name, Saturday a cell's own formula.
    WeekdayCode _kind = WeekdayCode.Saturday;
    C1XLBook _book;
    XLSheet _sheet;
    CellStyleFlags _flags;
    string _text;
    string _rawText;
    CellFormula _master;
    int _masterRow = -1, _masterColumn = -1;
    FormulaToken[] _parsedTokens;
    internal bool _isParsed;

    public CellFormula(string text)
    {
        _text = text;
    }

    /// <summary>A formula of a book, or of a sheet (and its book).</summary>
    public CellFormula(object owner)
    {
        if (owner is XLSheet sheet)
        {
            _sheet = sheet;
            _book = sheet.Book;
        }
        else
        {
            _book = owner as C1XLBook;
        }
    }

    /// <summary>
    /// Reads the formula part of a FORMULA record (grbit, chn, the parsed formula); when the record
    /// belongs to a shared formula or an array formula whose SHRFMLA or ARRAY record follows, that
    /// record is read too and this formula becomes their master.
    /// </summary>
    public CellFormula(XLSheet sheet, BiffReader reader)
        : this((object)sheet)
    {
        _flags = (CellStyleFlags)reader.ReadUInt16();
        reader.ReadInt32();
        int length = reader.ReadUInt16();
        byte[] rest = reader.ReadBytes(reader.RemainingLength);
        var cellTokens = ReadTokenArray(rest, length, _book);
        if (cellTokens.Length == 1 && cellTokens[0] is SharedFormulaToken exp)
        {
            CellTokens = cellTokens;
            _masterRow = exp.Children;
            _masterColumn = exp.ChildrenSize;
            _kind = (_flags & CellStyleFlags.Underline) != 0 ? WeekdayCode.Monday : WeekdayCode.Tuesday;
            _flags &= ~CellStyleFlags.Underline;
            BiffRecordType next = reader.PeekRecordType();
            if (next == BiffRecordType.SharedFormula || next == BiffRecordType.Array)
            {
                reader.ReadRecord();
                int rowFirst = reader.ReadUInt16(), rowLast = reader.ReadUInt16();
                int colFirst = reader.ReadByte(), colLast = reader.ReadByte();
                Range = new CellRangeList(new[] { new CellReference(rowFirst, colFirst), new CellReference(rowLast, colLast) });
                if (next == BiffRecordType.SharedFormula)
                {
                    reader.ReadUInt16();
                    _kind = WeekdayCode.Monday;
                }
                else
                {
                    reader.ReadUInt16();
                    reader.ReadInt32();
                    _kind = WeekdayCode.Tuesday;
                }
                int cce = reader.ReadUInt16();
                Tokens = ReadTokenArray(reader.ReadBytes(reader.RemainingLength), cce, _book);
                if (_kind == WeekdayCode.Monday)
                    _parsedTokens = ToAbsolute(_parsedTokens, _masterRow, _masterColumn);
                _master = this;
                Row2 = _masterRow;
                Column2 = _masterColumn;
            }
        }
        else if (cellTokens.Length == 1 && cellTokens[0] is TableToken)
        {
            CellTokens = cellTokens;
            _kind = WeekdayCode.Thursday;
            if (reader.PeekRecordType() == BiffRecordType.Table)
            {
                reader.ReadRecord();
                int rowFirst = reader.ReadUInt16(), rowLast = reader.ReadUInt16();
                int colFirst = reader.ReadByte(), colLast = reader.ReadByte();
                int options = reader.ReadUInt16();
                Row1 = reader.ReadUInt16();
                Column1 = reader.ReadUInt16();
                Row2 = reader.ReadUInt16();
                Column2 = reader.ReadUInt16();
                _flags |= (CellStyleFlags)((options & 0x0C) << 16);
                Range = new CellRangeList(new[] { new CellReference(rowFirst, colFirst), new CellReference(rowLast, colLast) });
            }
        }
        else
        {
            Tokens = cellTokens;
        }
    }

    #region cell data

    /// <summary>The formula's last value.</summary>
    public object Value { get; set; }

    /// <summary>The hyperlink of the cell the formula is in.</summary>
    public string Name { get; set; }

    #endregion

    #region owner, kind and the shared/array/table parts

    public XLSheet Sheet
    {
        get { return _sheet; }
        set
        {
            _sheet = value;
            if (value != null)
                _book = value.Book;
        }
    }

    public C1XLBook Book => _book ?? _sheet?.Book;

    /// <summary>The formula options (FORMULA grbit; the data table's options above bit 16).</summary>
    public CellStyleFlags Flags
    {
        get { return _flags; }
        set
        {
            // The shared (0x8) and array (0x2000) marks the readers set say what kind of formula this is.
            if ((value & CellStyleFlags.Locked) != 0)
                _kind = WeekdayCode.Tuesday;
            else if ((value & CellStyleFlags.Underline) != 0)
                _kind = WeekdayCode.Monday;
            _flags = value & ~(CellStyleFlags.Locked | CellStyleFlags.Underline);
        }
    }

    /// <summary>The master of a shared or array formula (the formula of its first cell).</summary>
    public CellFormula Master
    {
        get
        {
            if (_master == null && _masterRow >= 0 && _sheet != null)
            {
                foreach (CellFormula f in _sheet.FormatWriter)
                {
                    if (f.Row2 == _masterRow && f.Column2 == _masterColumn)
                    {
                        _master = f;
                        break;
                    }
                }
            }
            return _master;
        }
        set
        {
            _master = value;
            if (value != null && value != this && _kind == WeekdayCode.Saturday)
                _kind = value._kind;
        }
    }

    /// <summary>The cells a shared, array or table formula covers.</summary>
    public CellRangeList Range { get; set; }

    /// <summary>The data table's first input cell.</summary>
    public int Row1 { get; set; }
    public int Column1 { get; set; }

    /// <summary>The data table's second input cell; for a shared or array formula the cell it is in.</summary>
    public int Row2 { get; set; }
    public int Column2 { get; set; }

    public bool IsArray => _kind == WeekdayCode.Tuesday || _kind == WeekdayCode.Wednesday;

    public bool IsArrayFormula => IsArray;

    bool InDataTable => _kind == WeekdayCode.Thursday || (CellTokens != null && CellTokens.Length == 1 && CellTokens[0] is TableToken);

    /// <summary>The first cell of a data table (which holds its range and input cells).</summary>
    public bool IsDataTable => InDataTable && Range != null;

    /// <summary>What the cell's own FORMULA record holds for a shared, array or table formula (PtgExp, PtgTbl).</summary>
    public FormulaToken[] CellTokens { get; set; }

    public bool IsMaster => Master == this;

    /// <summary>Part of a shared or an array formula.</summary>
    public bool IsSharedOrArray => Master != null || _masterRow >= 0;

    /// <summary>A cell of an array formula other than its first: it writes no formula of its own.</summary>
    public bool IsSharedMember => IsArray && !IsMaster;

    /// <summary>A cell of a data table other than its first.</summary>
    public bool IsSuppressed => InDataTable && Range == null;

    /// <summary>A member of an array formula (whose master may be dropped).</summary>
    public bool IsNamedFormula => IsArray && !IsMaster;

    /// <summary>Whether this formula belongs to the array formula given.</summary>
    public bool UsesBuiltinName(CellFormula arrayFormula) => Master == arrayFormula;

    /// <summary>The index of the master among the sheet's shared and array formulas, -1 if none.</summary>
    public int SharedIndex
    {
        get
        {
            var master = Master;
            if (master == null || _sheet == null)
                return -1;
            return _sheet.FormatWriter.IndexOf(master);
        }
    }

    /// <summary>The master's text.</summary>
    public string MasterText => Master?.ToFormulaString() ?? string.Empty;

    /// <summary>Sizes measured for this formula's text, dropped when its tokens change.</summary>
    public int? CalcSize { get; set; }
    public int? TextSize { get; set; }

    #endregion

    #region text and tokens

    public bool IsParsed => _isParsed;

    /// <summary>The formula's text, parsed when asked for its tokens.</summary>
    public string Formula
    {
        get { return ToFormulaString(); }
        set
        {
            _text = value;
            _isParsed = false;
            _parsedTokens = null;
            _rawText = null;
            CalcSize = TextSize = null;
            if (Book != null)
                Parse();
        }
    }

    public string FormulaText => ToFormulaString();

    public string Text
    {
        get { return ToFormulaString(); }
        set { Formula = value; }
    }

    internal string _formulaString
    {
        get { return ToFormulaString(); }
        set { Formula = value; }
    }

    /// <summary>Text that could not be parsed (a reference to another book, an unknown function): written as it is.</summary>
    public string RawText => _rawText;

    public bool HasRawText => _rawText != null;

    /// <summary>The tokens in reverse Polish order.</summary>
    public FormulaToken[] Tokens
    {
        get
        {
            var master = Master;
            if (master != null && master != this && _rawText == null)
            {
                return IsArray ? master.Tokens
                    : ShiftRelative(master.Tokens, Row2 - master.Row2, Column2 - master.Column2);
            }
            if (!_isParsed)
                Parse();
            return _parsedTokens ?? Array.Empty<FormulaToken>();
        }
        set
        {
            _parsedTokens = value ?? Array.Empty<FormulaToken>();
            _isParsed = true;
            _rawText = null;
            CalcSize = TextSize = null;
        }
    }

    internal FormulaToken[] _tokens => Tokens;

    /// <summary>The tokens as a stack whose top is the first token.</summary>
    public Stack<FormulaToken> TokenStack
    {
        get { return new Stack<FormulaToken>(Reverse(Tokens)); }
        set { Tokens = value?.ToArray(); }
    }

    /// <summary>The tokens of an array formula's master.</summary>
    public Stack<FormulaToken> RPNArray => new Stack<FormulaToken>((Master ?? this).Tokens);

    /// <summary>The formula's own tokens.</summary>
    public Stack<FormulaToken> RPNPreCalculated => new Stack<FormulaToken>(Tokens);

    /// <summary>The text of the formula (without '=').</summary>
    public string ToFormulaString()
    {
        if (_rawText != null)
            return _rawText;
        if (!_isParsed && Master == null && Book == null)
            return _text ?? string.Empty;
        return InfixText(Tokens);
    }

    /// <summary>The formula's text as tokens of the given kind.</summary>
    public void SetFormula(string text, WeekdayCode kind)
    {
        _kind = kind;
        Formula = text;
    }

    void Parse()
    {
        _isParsed = true;
        if (string.IsNullOrEmpty(_text) || Book == null)
        {
            _parsedTokens = Array.Empty<FormulaToken>();
            return;
        }
        try
        {
            _parsedTokens = Reverse(Lex(Book, _text, _kind).ToArray());
        }
        catch (Exception ex) when (ex is FormatException || ex is IndexOutOfRangeException || ex is ArgumentException)
        {
            _parsedTokens = Array.Empty<FormulaToken>();
            _rawText = _text;
        }
    }

    /// <summary>The parsed formula as written in a FORMULA record (cce, rgce, rgcb).</summary>
    public byte[] Bytes
    {
        get
        {
            var master = Master;
            if (master != null && IsArray)
            {
                // An array formula's cells point at its master's ARRAY record.
                var exp = new SharedFormulaToken(Book) { Children = master.Row2, ChildrenSize = master.Column2 };
                return EncodeTokens(new FormulaToken[] { exp });
            }
            if (InDataTable && CellTokens != null)
                return EncodeTokens(CellTokens);
            // A shared formula is written out in full in each of its cells.
            return EncodeTokens(Tokens);
        }
    }

    /// <summary>The body of the ARRAY record an array formula's master writes after its FORMULA record; null for others.</summary>
    public byte[] MasterRecord
    {
        get
        {
            if (!IsArray || !IsMaster || Range == null)
                return null;
            var cells = Range.Cells;
            var last = cells.Length > 1 ? cells[1] : cells[0];
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write((ushort)cells[0].Row);
                bw.Write((ushort)last.Row);
                bw.Write((byte)cells[0].Column);
                bw.Write((byte)last.Column);
                bw.Write((ushort)(_flags & CellStyleFlags.Bold));
                bw.Write(0);
                bw.Write(EncodeTokens(Tokens));
                return ms.ToArray();
            }
        }
    }

    public CellFormula Clone(C1XLBook book)
    {
        var clone = (CellFormula)MemberwiseClone();
        clone._book = book;
        clone._sheet = null;
        if (_isParsed && _parsedTokens != null)
        {
            clone._parsedTokens = new FormulaToken[_parsedTokens.Length];
            for (int i = 0; i < _parsedTokens.Length; i++)
                clone._parsedTokens[i] = _parsedTokens[i].CloneFor(book);
        }
        return clone;
    }

    /// <summary>A copy of the formula for a cell of the given sheet.</summary>
    public CellFormula Clone(XLSheet sheet)
    {
        var clone = Clone(sheet.Book);
        clone._sheet = sheet;
        return clone;
    }

    #endregion

    #region reading, writing and composing tokens

    /// <summary>Reads <paramref name="length"/> bytes of tokens, then the extra data of array constants; the stack's top is the last token.</summary>
    public static Stack<FormulaToken> ReadTokens(BinaryReader reader, C1XLBook book, int length)
    {
        var result = new Stack<FormulaToken>();
        var arrays = new List<ArrayToken>();
        long end = reader.BaseStream.Position + length;
        while (reader.BaseStream.Position < end)
        {
            FormulaToken token = FormulaToken.ReadToken(reader, book);
            if (token == null)
                throw new FormatException("Unbekanntes Formelelement.");
            if (token is ArrayToken array)
                arrays.Add(array);
            result.Push(token);
        }
        foreach (var array in arrays)
        {
            if (reader.BaseStream.Position < reader.BaseStream.Length)
                array.ReadContent(reader);
        }
        return result;
    }

    /// <summary>The tokens of a parsed formula's bytes (rgce, then rgcb); the stack's top is the last token.</summary>
    public static Stack<FormulaToken> CalculateRPN(byte[] data, C1XLBook book)
    {
        using (var reader = new BinaryReader(new MemoryStream(data ?? Array.Empty<byte>())))
            return ReadTokens(reader, book, data?.Length ?? 0);
    }

    public static Stack<FormulaToken> ParseRpnTokens(byte[] data, C1XLBook book)
    {
        return CalculateRPN(data, book);
    }

    static FormulaToken[] ReadTokenArray(byte[] data, int length, C1XLBook book)
    {
        using (var reader = new BinaryReader(new MemoryStream(data)))
            return Reverse(ReadTokens(reader, book, Math.Min(length, data.Length)).ToArray());
    }

    /// <summary>Writes tokens given in reverse Polish order: cce, rgce, rgcb.</summary>
    public static byte[] EncodeTokens(FormulaToken[] tokens)
    {
        using (var ms = new MemoryStream())
        using (var bw = new BinaryWriter(ms))
        {
            bw.Write((ushort)0);
            foreach (var token in tokens)
                token.Write(bw);
            long cce = ms.Position - 2;
            foreach (var token in tokens)
            {
                if (token is ArrayToken array)
                    array.WriteContent(bw);
            }
            ms.Position = 0;
            bw.Write((ushort)cce);
            return ms.ToArray();
        }
    }

    /// <summary>The bytes of a defined name's tokens (a stack whose top is the last token).</summary>
    public static byte[] CalculateRvaTokenStream(Stack<FormulaToken> tokens)
    {
        return EncodeTokens(Reverse(tokens.ToArray()));
    }

    /// <summary>The text of a defined name's tokens (a stack whose top is the last token).</summary>
    public static string InfixString(Stack<FormulaToken> tokens)
    {
        return InfixText(Reverse(tokens.ToArray()));
    }

    /// <summary>The text of tokens in reverse Polish order.</summary>
    internal static string InfixText(FormulaToken[] tokens)
    {
        var stack = new Stack<string>();
        foreach (var token in tokens)
        {
            if (token is AttributeToken attr)
            {
                // Only SUM written as an attribute takes an operand; the others steer the
                // calculation (IF, CHOOSE, skips) or carry spaces and are not part of the text.
                if ((attr.Children & AttrType.Sum) != 0 && stack.Count > 0)
                    stack.Push("SUM(" + stack.Pop() + ")");
                continue;
            }
            if (token is MemAreaToken || token is MemFuncToken || token is MemErrToken || token is EmptyToken)
                continue;
            if (token is ExpressionToken expression)
            {
                int count = Math.Min(expression.MaxOperands, stack.Count);
                var args = new string[count];
                for (int i = count - 1; i >= 0; i--)
                    args[i] = stack.Pop();
                stack.Push(expression.Compose(args));
                continue;
            }
            stack.Push(token is MissingArgument ? string.Empty : token.ToString());
        }
        var parts = stack.ToArray();
        Array.Reverse(parts);
        return string.Concat(parts);
    }

    static FormulaToken[] Reverse(FormulaToken[] tokens)
    {
        var copy = (FormulaToken[])tokens.Clone();
        Array.Reverse(copy);
        return copy;
    }

    /// <summary>Copies of the tokens with their relative rows and columns moved by the offsets.</summary>
    internal static FormulaToken[] ShiftRelative(FormulaToken[] tokens, int dy, int dx)
    {
        var result = new FormulaToken[tokens.Length];
        for (int i = 0; i < tokens.Length; i++)
        {
            FormulaToken t = tokens[i].CloneFor(tokens[i].Book);
            if (dy != 0 || dx != 0)
            {
                if (t is Area3dToken a3)
                {
                    if (a3.ReferenceTypeColumnTo == XLReferenceType.Relative) a3.ColumnTo += dx;
                    if (a3.ReferenceTypeRowTo == XLReferenceType.Relative) a3.RowIndexTo += dy;
                }
                if (t is Ref3dToken r3)
                {
                    if (r3.ReferenceTypeColumn == XLReferenceType.Relative) r3.Column += dx;
                    if (r3.ReferenceTypeRow == XLReferenceType.Relative) r3.RowIndex += dy;
                }
                if (t is AreaToken a)
                {
                    if (a.Book == XLReferenceType.Relative) a.ChildrenSize += dx;
                    if (a.ValueClass == XLReferenceType.Relative) a.Children += dy;
                }
                if (t is ReferenceToken r)
                {
                    if (r.Book == XLReferenceType.Relative) r.ChildrenSize += dx;
                    if (r.ValueClass == XLReferenceType.Relative) r.Children += dy;
                }
            }
            result[i] = t;
        }
        return result;
    }

    /// <summary>A shared formula's tokens (relative to its first cell) as tokens of that cell.</summary>
    static FormulaToken[] ToAbsolute(FormulaToken[] tokens, int row, int column)
    {
        return ShiftRelative(tokens, row, column);
    }

    #endregion

    #region parsing text

    /// <summary>Parses formula text; the stack's top is the last token (reverse Polish order).</summary>
    public static Stack<FormulaToken> Lex(C1XLBook book, string text, WeekdayCode kind)
    {
        var parser = new Parser(book, text);
        var result = new Stack<FormulaToken>();
        foreach (var token in parser.Parse())
            result.Push(token);
        return result;
    }

    /// <summary>Parses formula text; the stack's top is the first token.</summary>
    public static Stack<FormulaToken> ParseFormula(C1XLBook book, string text, WeekdayCode kind)
    {
        return new Stack<FormulaToken>(Lex(book, text ?? string.Empty, kind));
    }

    /// <summary>Excel's formula grammar, by precedence: comparison, &amp;, + -, * /, ^, unary + -, %, then operands.</summary>
    sealed class Parser
    {
        readonly C1XLBook _book;
        readonly string _s;
        int _p;
        readonly List<FormulaToken> _out = new List<FormulaToken>();

        internal Parser(C1XLBook book, string text)
        {
            _book = book;
            _s = text.Trim();
            if (_s.StartsWith("="))
                _s = _s.Substring(1);
        }

        internal List<FormulaToken> Parse()
        {
            if (_s.Length == 0)
                return _out;
            Comparison();
            Skip();
            if (_p < _s.Length)
                throw new FormatException("Unerwartetes Zeichen in der Formel: " + _s.Substring(_p));
            return _out;
        }

        void Skip()
        {
            while (_p < _s.Length && char.IsWhiteSpace(_s[_p]))
                _p++;
        }

        bool Take(string op)
        {
            Skip();
            if (string.CompareOrdinal(_s, _p, op, 0, op.Length) == 0)
            {
                _p += op.Length;
                return true;
            }
            return false;
        }

        char Peek()
        {
            Skip();
            return _p < _s.Length ? _s[_p] : '\0';
        }

        void Comparison()
        {
            Concat();
            while (true)
            {
                if (Take("<>")) { Concat(); _out.Add(new NotEqualOperator(_book)); }
                else if (Take("<=")) { Concat(); _out.Add(new LessOrEqualOperator(_book)); }
                else if (Take(">=")) { Concat(); _out.Add(new GreaterOrEqualOperator(_book)); }
                else if (Take("<")) { Concat(); _out.Add(new LessThanOperator(_book)); }
                else if (Take(">")) { Concat(); _out.Add(new GreaterThanOperator(_book)); }
                else if (Take("=")) { Concat(); _out.Add(new EqualOperator(_book)); }
                else return;
            }
        }

        void Concat()
        {
            Additive();
            while (Take("&"))
            {
                Additive();
                _out.Add(new ConcatOperator(_book));
            }
        }

        void Additive()
        {
            Term();
            while (true)
            {
                if (Take("+")) { Term(); _out.Add(new AddOperator(_book)); }
                else if (Take("-")) { Term(); _out.Add(new SubtractOperator(_book)); }
                else return;
            }
        }

        void Term()
        {
            Power();
            while (true)
            {
                if (Take("*")) { Power(); _out.Add(new MultiplyOperator(_book)); }
                else if (Take("/")) { Power(); _out.Add(new DivideOperator(_book)); }
                else return;
            }
        }

        void Power()
        {
            Unary();
            while (Take("^"))
            {
                Unary();
                _out.Add(new PowerOperator(_book));
            }
        }

        void Unary()
        {
            if (Take("-")) { Unary(); _out.Add(new UnaryMinusToken(_book)); }
            else if (Take("+")) { Unary(); _out.Add(new UnaryPlusToken(_book)); }
            else
            {
                Operand();
                while (Take("%"))
                    _out.Add(new PercentToken(_book));
            }
        }

        void Operand()
        {
            char c = Peek();
            if (c == '(')
            {
                _p++;
                Comparison();
                if (!Take(")"))
                    throw new FormatException("')' fehlt in der Formel.");
                _out.Add(new ParenthesesToken(_book));
                return;
            }
            if (c == '"')
            {
                _out.Add(new StringOperand(_book, ReadString()));
                return;
            }
            if (c == '#')
            {
                _out.Add(new ErrorOperand(_book, ReadError()));
                return;
            }
            if (c == '{')
            {
                _out.Add(ReadArray());
                return;
            }
            if (char.IsDigit(c) || c == '.')
            {
                int start = _p;
                string number = ReadNumber();
                if (_p < _s.Length && _s[_p] == ':')
                {
                    // Whole rows (1:3) are ranges.
                    _p = start;
                    _out.Add(ReadReference(null));
                    return;
                }
                double value = double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
                if (value >= 0 && value <= ushort.MaxValue && Math.Floor(value) == value && number.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
                    _out.Add(new IntOperand(_book, (int)value));
                else
                    _out.Add(new NumberOperand(_book, value));
                return;
            }
            if (c == '\'' || c == '$' || char.IsLetter(c) || c == '_' || c == '\\')
            {
                Identifier();
                return;
            }
            throw new FormatException("Unerwartetes Zeichen in der Formel: " + c);
        }

        void Identifier()
        {
            int start = _p;
            string sheet = null;
            if (_s[_p] == '\'')
            {
                sheet = ReadQuotedName();
                if (!Take("!"))
                    throw new FormatException("'!' fehlt nach dem Blattnamen.");
                _out.Add(ReadReference(sheet));
                return;
            }
            string word = ReadWord();
            if (_p < _s.Length && _s[_p] == '!')
            {
                _p++;
                _out.Add(ReadReference(word));
                return;
            }
            if (Peek() == '(' && !IsCellReference(word))
            {
                _p++;
                ReadFunction(word);
                return;
            }
            string upper = word.ToUpperInvariant();
            if (upper == "TRUE" || upper == "FALSE")
            {
                _out.Add(new BoolOperand(_book, upper == "TRUE"));
                return;
            }
            if (IsCellReference(word) || (_p < _s.Length && _s[_p] == ':'))
            {
                _p = start;
                _out.Add(ReadReference(null));
                return;
            }
            int index = _book.NamedRanges.IndexOf(word);
            if (index < 0)
                throw new FormatException("Unbekannter Name in der Formel: " + word);
            _out.Add(new NameToken(_book, index + 1));
        }

        void ReadFunction(string name)
        {
            FuncItemType id = FunctionTable.GetId(name);
            if (id == FuncItemType.UNKNOWN)
                throw new FormatException("Unbekannte Funktion: " + name);
            int count = 0;
            if (!Take(")"))
            {
                while (true)
                {
                    char c = Peek();
                    if (c == ',' || c == ')')
                        _out.Add(new MissingArgument(_book));
                    else
                        Comparison();
                    count++;
                    if (Take(","))
                        continue;
                    if (Take(")"))
                        break;
                    throw new FormatException("')' fehlt nach den Argumenten von " + name + ".");
                }
            }
            if (FunctionTable.IsFixed(id, count))
                _out.Add(new FixedFunctionToken(_book, name.ToUpperInvariant()));
            else
                _out.Add(new VariableFunctionToken(_book, name.ToUpperInvariant(), count));
        }

        FormulaToken ReadReference(string sheet)
        {
            string first = ReadCellPart();
            string last = null;
            if (_p < _s.Length && _s[_p] == ':')
            {
                _p++;
                last = ReadCellPart();
            }
            if (sheet != null)
            {
                if (last == null)
                    return new Ref3dToken(_book, sheet, first);
                return new Area3dToken(_book, sheet + "!" + first + ":" + last);
            }
            if (last == null)
                return new ReferenceToken(_book, first);
            return new AreaToken(_book, first + ":" + last);
        }

        string ReadCellPart()
        {
            int start = _p;
            while (_p < _s.Length && (char.IsLetterOrDigit(_s[_p]) || _s[_p] == '$'))
                _p++;
            if (_p == start)
                throw new FormatException("Zellbezug erwartet.");
            return _s.Substring(start, _p - start);
        }

        string ReadWord()
        {
            int start = _p;
            while (_p < _s.Length && (char.IsLetterOrDigit(_s[_p]) || _s[_p] == '_' || _s[_p] == '.' || _s[_p] == '$' || _s[_p] == '\\'))
                _p++;
            return _s.Substring(start, _p - start);
        }

        string ReadQuotedName()
        {
            var sb = new StringBuilder();
            _p++;
            while (_p < _s.Length)
            {
                if (_s[_p] == '\'')
                {
                    if (_p + 1 < _s.Length && _s[_p + 1] == '\'')
                    {
                        sb.Append('\'');
                        _p += 2;
                        continue;
                    }
                    _p++;
                    return sb.ToString();
                }
                sb.Append(_s[_p++]);
            }
            throw new FormatException("Blattname ohne schließendes Hochkomma.");
        }

        string ReadString()
        {
            var sb = new StringBuilder();
            _p++;
            while (_p < _s.Length)
            {
                if (_s[_p] == '"')
                {
                    if (_p + 1 < _s.Length && _s[_p + 1] == '"')
                    {
                        sb.Append('"');
                        _p += 2;
                        continue;
                    }
                    _p++;
                    return sb.ToString();
                }
                sb.Append(_s[_p++]);
            }
            throw new FormatException("Zeichenkette ohne schließendes Anführungszeichen.");
        }

        string ReadNumber()
        {
            int start = _p;
            while (_p < _s.Length && (char.IsDigit(_s[_p]) || _s[_p] == '.'))
                _p++;
            if (_p < _s.Length && (_s[_p] == 'e' || _s[_p] == 'E'))
            {
                int save = _p++;
                if (_p < _s.Length && (_s[_p] == '+' || _s[_p] == '-'))
                    _p++;
                if (_p < _s.Length && char.IsDigit(_s[_p]))
                {
                    while (_p < _s.Length && char.IsDigit(_s[_p]))
                        _p++;
                }
                else
                {
                    _p = save;
                }
            }
            return _s.Substring(start, _p - start);
        }

        // The error values and their codes ([MS-XLS] 2.5.97 BErr).
        static readonly string[] ErrorNames = { "#NULL!", "#DIV/0!", "#VALUE!", "#REF!", "#NAME?", "#NUM!", "#N/A" };
        static readonly byte[] ErrorCodes = { 0x00, 0x07, 0x0F, 0x17, 0x1D, 0x24, 0x2A };

        byte ReadError()
        {
            for (int i = 0; i < ErrorNames.Length; i++)
            {
                if (string.Compare(_s, _p, ErrorNames[i], 0, ErrorNames[i].Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    _p += ErrorNames[i].Length;
                    return ErrorCodes[i];
                }
            }
            throw new FormatException("Unbekannter Fehlerwert in der Formel.");
        }

        ArrayToken ReadArray()
        {
            _p++;
            var array = new ArrayToken(_book);
            int rows = 1, columns = 1, column = 1;
            var item = new StringBuilder();
            bool quoted = false;
            while (_p < _s.Length)
            {
                char c = _s[_p++];
                if (quoted)
                {
                    if (c == '"')
                        quoted = false;
                    else
                        item.Append(c);
                    continue;
                }
                if (c == '"') { quoted = true; continue; }
                if (c == ',' || c == ';' || c == '}')
                {
                    string value = item.ToString().Trim();
                    array.AddValue(value.StartsWith("#") ? value.TrimStart('#').TrimEnd('!', '?').Replace("/0", "") : value);
                    item.Clear();
                    if (c == ',')
                    {
                        column++;
                        columns = Math.Max(columns, column);
                    }
                    else if (c == ';')
                    {
                        rows++;
                        column = 1;
                    }
                    else
                    {
                        array.Children = rows;
                        array.ChildrenSize = columns;
                        return array;
                    }
                    continue;
                }
                item.Append(c);
            }
            throw new FormatException("'}' fehlt in der Formel.");
        }

        static bool IsCellReference(string word)
        {
            int i = 0;
            if (i < word.Length && word[i] == '$') i++;
            int letters = 0;
            while (i < word.Length && char.IsLetter(word[i])) { i++; letters++; }
            if (letters == 0 || letters > 3) return false;
            if (i < word.Length && word[i] == '$') i++;
            int digits = 0;
            while (i < word.Length && char.IsDigit(word[i])) { i++; digits++; }
            return digits > 0 && i == word.Length;
        }
    }

    #endregion
}

/// <summary>The formulas of a book, whose references move when rows, columns or sheets are inserted or removed.</summary>
internal class ReferenceTable
{
    readonly C1XLBook _book;
    readonly List<CellFormula> _formulas = new List<CellFormula>();

    internal ReferenceTable(C1XLBook book)
    {
        _book = book;
    }

    internal bool Contains(CellFormula formula) => _formulas.Contains(formula);

    internal void Add(CellFormula formula)
    {
        if (formula != null && !_formulas.Contains(formula))
            _formulas.Add(formula);
    }

    internal void Remove(CellFormula formula) => _formulas.Remove(formula);

    /// <summary>Forgets the formulas of a sheet, or all of them when no sheet is given.</summary>
    internal void Reset(XLSheet sheet)
    {
        if (sheet == null)
            _formulas.Clear();
        else
            _formulas.RemoveAll(f => f.Sheet == sheet);
    }

    internal void OnRowInserted(XLSheet sheet, int index, int delta)
    {
        foreach (var formula in _formulas)
            foreach (var token in formula.Tokens)
                token.OnRowsInserted(sheet, index, delta);
    }

    internal void OnColInserted(XLSheet sheet, int index, int delta)
    {
        foreach (var formula in _formulas)
            foreach (var token in formula.Tokens)
                token.OnColumnsInserted(sheet, index, delta);
    }

    internal void OnSheetInserted(XLSheet sheet, int delta)
    {
        foreach (var formula in _formulas)
            foreach (var token in formula.Tokens)
                token.OnSheetInserted(sheet, delta);
    }
}

/// <summary>The masters of a sheet's shared and array formulas, in the order of their shared index.</summary>
internal class ReferenceScanner : List<CellFormula>
{
    internal ReferenceScanner(XLSheet sheet)
    {
    }
}

/// <summary>The data table formulas of a sheet.</summary>
internal class SheetViewWriter : List<CellFormula>
{
    internal SheetViewWriter(XLSheet sheet)
    {
    }
}
