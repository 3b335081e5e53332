/*
 * A defined name whose formula is kept as a stack of formula tokens. It is built either from a
 * BIFF record through BiffReader or from formula text through CellFormula.Lex. Formula turns the
 * tokens back into infix text, and WriteTo emits an EXTERNNAME record.
 */
#region Using directives

using System;
using System.Collections.Generic;
using C1.Excel;

#endregion

internal class DefinedName
{
    private short _index;
    private string _name;
    private bool _isHidden;
    private C1XLBook _book;
    private Stack<FormulaToken> _tokens = new Stack<FormulaToken>();

    public DefinedName(C1XLBook book, BiffReader br, bool isHidden)
    {
        _index = br.ReadInt16();
        // Four bytes are skipped on read, and WriteTo writes zero in their place.
        br.ReadInt32();
        _name = br.ReadShortString(true);
        // The formula is optional. When the record ends after the name, _tokens stays the empty
        // stack from the field initializer, and Formula returns an empty string.
        if (br.RemainingLength > 0)
        {
            int sz = br.ReadUInt16();
            _tokens = CellFormula.CalculateRPN(br.ReadBytes(sz), book);
        }
        _isHidden = isHidden;
        _book = book;
    }

    /// <summary>
    /// Names built from text are always hidden, and Index stays 0 until it is set.
    /// </summary>
    public DefinedName(C1XLBook book, string name, string formula)
    {
        _tokens = CellFormula.Lex(book, formula, WeekdayCode.Saturday);
        _isHidden = true;
        _name = name;
        _book = book;
    }

    public short Index
    {
        get { return _index; }
        set { _index = value; }
    }

    public string Name
    {
        get { return _name; }
        private set { _name = value; }
    }

    public bool IsHidden
    {
        get { return _isHidden; }
        private set { _isHidden = value; }
    }

    public C1XLBook Book
    {
        get { return _book; }
        private set { _book = value; }
    }

    public string Formula
    {
        get
        {
            if (_tokens != null && _tokens.Count > 0)
            {
                return CellFormula.InfixString(_tokens);
            }
            return string.Empty;
        }
    }

    public void WriteTo(BiffWriter bw)
    {
        // Writes the index, four zero bytes, the name as a Unicode string, then the token bytes
        // from CalculateRvaTokenStream.
        bw.BeginRecord(BiffRecordType.EXTERNNAME);
        bw.WriteInt16(Index);
        bw.WriteInt32(0);
        bw.WriteUnicodeString(Name);
        byte[] tokenStream = CellFormula.CalculateRvaTokenStream(_tokens);
        bw.WriteBytes(tokenStream);
        bw.EndRecord();
    }
}
