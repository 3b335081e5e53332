// Written for this build: a defined name of the workbook, which no part holds. A name stands for cell
// ranges or for a formula, for the whole book or one sheet; the built-in names ([MS-XLS] 2.5.155
// Lbl: Print_Area, Print_Titles, …) are kept by their code. It is read from and written as the BIFF8
// NAME record (Lbl) and written to Open XML as its text (Refers).
using System;
using System.Collections.Generic;
using System.Text;
using C1.Excel.Tokens;

/// <summary>Options of a defined name (Lbl grbit).</summary>
[Flags]
internal enum NameFlags : ushort
{
    None = 0,
    Hidden = 0x0001,
    Function = 0x0002,
    BuiltIn = 0x0020,
}

namespace C1.Excel
{
    /// <summary>A defined name: cell ranges or a formula under a name.</summary>
    public class XLNamedRange
    {
        // The built-in names by code ([MS-XLS] 2.5.155).
        static readonly string[] BuiltInNames =
        {
            "Consolidate_Area", "Auto_Open", "Auto_Close", "Extract", "Database", "Criteria", "Print_Area",
            "Print_Titles", "Recorder", "Data_Form", "Auto_Activate", "Auto_Deactivate", "Sheet_Title", "_FilterDatabase",
        };

        internal C1XLBook _book;
        internal int _localSheetIndex;
        internal int _builtInc = -1;
        internal XLCellRange[] m_cells;
        string _name;
        Stack<FormulaToken> _expression;

        internal XLNamedRange(C1XLBook book, string name, XLCellRange[] cellRanges)
        {
            _book = book;
            SetName(name);
            m_cells = cellRanges ?? new XLCellRange[0];
        }

        internal XLNamedRange(C1XLBook book, string name, Stack<FormulaToken> expression)
        {
            _book = book;
            SetName(name);
            _expression = expression;
            m_cells = ToRanges(expression);
        }

        /// <summary>Reads a NAME record.</summary>
        internal XLNamedRange(C1XLBook book, BiffReader reader)
        {
            _book = book;
            Flags = (NameFlags)reader.ReadUInt16();
            reader.ReadByte();
            int nameLength = reader.ReadByte();
            int formulaLength = reader.ReadUInt16();
            reader.ReadUInt16();
            _localSheetIndex = reader.ReadUInt16();
            reader.ReadInt32();
            string name = reader.ReadStringOfLength(nameLength);
            if ((Flags & NameFlags.BuiltIn) != 0 && name.Length > 0)
            {
                _builtInc = name[0];
                _name = GetBuiltInName(_builtInc);
            }
            else
            {
                _name = name;
            }
            Comment = string.Empty;
            if (formulaLength > 0)
            {
                _expression = CellFormula.CalculateRPN(reader.ReadBytes(reader.RemainingLength), book);
                m_cells = ToRanges(_expression);
            }
            else
            {
                m_cells = new XLCellRange[0];
            }
        }

        void SetName(string name)
        {
            _name = name ?? string.Empty;
            Comment = string.Empty;
            string plain = _name.StartsWith("_xlnm.", StringComparison.Ordinal) ? _name.Substring(6) : _name;
            int code = Array.IndexOf(BuiltInNames, plain);
            if (code >= 0)
            {
                _builtInc = code;
                _name = plain;
                Flags |= NameFlags.BuiltIn;
            }
        }

        /// <summary>The name (a built-in one without its "_xlnm." prefix).</summary>
        public string Name => _name;

        public string Comment { get; set; }

        public C1XLBook Book => _book;

        internal NameFlags Flags { get; set; }

        /// <summary>0 for a name of the whole book, else 1 plus the index of its sheet.</summary>
        public int LocalSheetIndex
        {
            get { return _localSheetIndex; }
            set { _localSheetIndex = value; }
        }

        public bool IsBuiltInName => _builtInc >= 0;

        /// <summary>A name for a function that is newer than the file format ("_xlfn."), kept hidden.</summary>
        public bool IsHiddenName => _name.StartsWith("_xlfn.", StringComparison.Ordinal);

        /// <summary>A name without ranges or formula.</summary>
        public bool IsNameOnly => (m_cells == null || m_cells.Length == 0) && (_expression == null || _expression.Count == 0);

        public bool IsEmpty => CellRanges.Length == 0;

        public bool IsValid => !IsNameOnly && _name.Length > 0;

        public bool IsInUse => IsValid || IsBuiltInName || IsHiddenName;

        /// <summary>The sheet the name's first range is on, -1 when it has none.</summary>
        public int SheetIndex
        {
            get
            {
                var ranges = CellRanges;
                return ranges.Length > 0 ? ranges[0].SheetFrom : -1;
            }
        }

        public XLCellRange[] CellRanges
        {
            get
            {
                if (m_cells == null)
                    m_cells = ToRanges(_expression);
                return m_cells;
            }
        }

        public XLCellRange CellRange
        {
            get
            {
                var ranges = CellRanges;
                return ranges.Length > 0 ? ranges[0] : null;
            }
        }

        /// <summary>What the name stands for, as Open XML writes it: its ranges, or its formula.</summary>
        public string Refers
        {
            get
            {
                var ranges = CellRanges;
                if (ranges.Length > 0)
                {
                    var sb = new StringBuilder();
                    foreach (var range in ranges)
                    {
                        if (sb.Length > 0)
                            sb.Append(',');
                        sb.Append(range.ToString());
                    }
                    return sb.ToString();
                }
                return _expression != null && _expression.Count > 0 ? CellFormula.InfixString(_expression) : string.Empty;
            }
        }

        internal static string GetBuiltInName(int code)
        {
            return code >= 0 && code < BuiltInNames.Length ? BuiltInNames[code] : string.Empty;
        }

        /// <summary>Whether a name can be a defined name (letter, '_' or '\' first; letters, digits, '_', '.', '\' after).</summary>
        internal static bool IsValidName(string name)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            char first = name[0];
            if (!char.IsLetter(first) && first != '_' && first != '\\')
                return false;
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.' && c != '\\')
                    return false;
            }
            return true;
        }

        /// <summary>The ranges a formula of only sheet references (and unions of them) stands for; none for any other formula.</summary>
        internal static XLCellRange[] ToRanges(Stack<FormulaToken> tokens)
        {
            var result = new List<XLCellRange>();
            if (tokens == null)
                return result.ToArray();
            foreach (var token in tokens)
            {
                if (token is Area3dToken area)
                {
                    result.Insert(0, new XLCellRange(area.SheetIndex, area.RefValue_SheetToIndex, area.RowIndex, area.RowIndexTo, area.Column, area.ColumnTo,
                        area.ReferenceTypeRow, area.ReferenceTypeRowTo, area.ReferenceTypeColumn, area.ReferenceTypeColumnTo) { Book = area.Book });
                }
                else if (token is Ref3dToken cell)
                {
                    result.Insert(0, new XLCellRange(cell.SheetIndex, cell.SheetIndex, cell.RowIndex, cell.RowIndex, cell.Column, cell.Column,
                        cell.ReferenceTypeRow, cell.ReferenceTypeRow, cell.ReferenceTypeColumn, cell.ReferenceTypeColumn) { Book = cell.Book });
                }
                else if (!(token is UnionOperator) && !(token is ParenthesesToken) && !(token is MemAreaToken) && !(token is MemFuncToken))
                {
                    return new XLCellRange[0];
                }
            }
            return result.ToArray();
        }

        /// <summary>A copy of the name for another book.</summary>
        internal XLNamedRange Clone(C1XLBook book)
        {
            var clone = (XLNamedRange)MemberwiseClone();
            clone._book = book;
            if (m_cells != null)
            {
                clone.m_cells = new XLCellRange[m_cells.Length];
                for (int i = 0; i < m_cells.Length; i++)
                    clone.m_cells[i] = m_cells[i].CloneWithBook(book);
            }
            return clone;
        }

        /// <summary>
        /// The name after a sheet is removed: its ranges on that sheet go, those on later sheets move
        /// one sheet down; true when no range is left.
        /// </summary>
        internal bool OnSheetRemoved(XLSheet sheet)
        {
            if (_book == null || m_cells == null || m_cells.Length == 0)
                return false;
            int index = _book.Sheets.IndexOf(sheet);
            if (index < 0)
                return false;
            var kept = new List<XLCellRange>();
            foreach (var range in m_cells)
            {
                if (range.SheetFrom == index && range.SheetTo == index)
                    continue;
                if (range.SheetFrom > index)
                    range.SheetFrom--;
                if (range.SheetTo > index)
                    range.SheetTo--;
                kept.Add(range);
            }
            m_cells = kept.ToArray();
            if (_localSheetIndex == index + 1)
                _localSheetIndex = 0;
            else if (_localSheetIndex > index + 1)
                _localSheetIndex--;
            return m_cells.Length == 0;
        }

        /// <summary>Writes the NAME record (its ranges as 3-D references, or its formula).</summary>
        internal void WriteTo(BiffWriter writer)
        {
            byte[] formula;
            var ranges = CellRanges;
            if (ranges.Length > 0)
            {
                var tokens = new List<FormulaToken>();
                foreach (var range in ranges)
                {
                    var area = new Area3dToken(_book)
                    {
                        SheetIndex = range.SheetFrom,
                        RefValue_SheetToIndex = range.SheetTo,
                        RowIndex = range.RowFrom,
                        RowIndexTo = range.RowTo,
                        Column = range.ColumnFrom,
                        ColumnTo = range.ColumnTo,
                        ReferenceTypeRow = XLReferenceType.Absolute,
                        ReferenceTypeRowTo = XLReferenceType.Absolute,
                        ReferenceTypeColumn = XLReferenceType.Absolute,
                        ReferenceTypeColumnTo = XLReferenceType.Absolute,
                    };
                    area.ExternIndex = ExternSheetRef.GetOrAddRefIndex(_book, range.SheetFrom, range.SheetTo, null);
                    tokens.Add(area);
                    if (tokens.Count > 1)
                        tokens.Add(new UnionOperator(_book));
                }
                formula = CellFormula.EncodeTokens(tokens.ToArray());
            }
            else if (_expression != null && _expression.Count > 0)
            {
                formula = CellFormula.CalculateRvaTokenStream(_expression);
            }
            else
            {
                formula = new byte[] { 0, 0 };
            }

            string name = IsBuiltInName ? ((char)_builtInc).ToString() : _name;
            bool unicode = BiffWriter.RequiresUnicode(name);
            NameFlags flags = IsBuiltInName ? Flags | NameFlags.BuiltIn : Flags & ~NameFlags.BuiltIn;
            writer.BeginRecord(BiffRecordType.Name);
            writer.WriteUInt16((ushort)flags);
            writer.WriteByte(0);
            writer.WriteByte((byte)name.Length);
            writer.WriteUInt16((ushort)(formula[0] | (formula[1] << 8)));
            writer.WriteUInt16(0);
            writer.WriteUInt16((ushort)_localSheetIndex);
            writer.WriteInt32(0);
            writer.WriteByte((byte)(unicode ? 1 : 0));
            writer.WriteChars(name, unicode);
            writer.WriteBytesRange(formula, 2, formula.Length - 2);
            writer.EndRecord();
        }
    }
}
