using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using GrapeCity.Documents.Text;

namespace C1.Excel
{
    /// <summary>
    /// Specifies a criteria used to control the values a user can enter into a cell.
    /// </summary>
    public class XLDataValidation
    {
        /// <summary>
        /// Creates an empty rule with no validation type and no comparison, owned by the given
        /// workbook. Ranges is created before Book is assigned, so a null book throws after the
        /// collection already exists.
        /// </summary>
        public XLDataValidation(C1XLBook book)
        {
            Ranges = new XLDataValidationRangeCollection(this);
            ValidationType = XLValidationType.None;
            Operator = XLComparisonOperator.NoComparision;
            Book = book ?? throw new ArgumentNullException("book");
        }

        #region object model

        /// <summary>
        /// Gets or sets type of criteria.
        /// </summary>
        public XLValidationType ValidationType { get; set; }

        /// <summary>
        /// Gets or sets comparison operator for the criteria.
        /// </summary>
        public XLComparisonOperator Operator { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether data validation list uses the text lookup option.
        /// </summary>
        public bool TextLookup { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether blank values should be allowed.
        /// </summary>
        public bool AllowBlank { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether the prompt should be shown when cell is selected.
        /// </summary>
        public bool ShowInputMessage { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether the error should be shown when an invalid value is entered into a cell.
        /// </summary>
        public bool ShowErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets value indicating whether the drop-down should be hidden when data validation used as a list.
        /// </summary>
        public bool HideDropDown { get; set; }

        /// <summary>
        /// Gets or sets value indicating how the error messages are presented to the user when an invalid value is entered.
        /// </summary>
        public XLErrorStyle ErrorStyle { get; set; }

        /// <summary>
        /// Gets or sets the title of the prompt.
        /// </summary>
        public string ErrorTitle { get; set; }

        /// <summary>
        /// Gets or sets the text of the error message.
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Gets or sets the title of the prompt to the user after the validation has been entered.
        /// </summary>
        public string PromptTitle { get; set; }

        /// <summary>
        /// Gets or sets the text of the prompt.
        /// </summary>
        public string Prompt { get; set; }

        /// <summary>
        /// Gets or sets how the data validation IME will be set when attempting to enter ideographic text in a cell.
        /// </summary>
        public IMEModeType IMEMode { get; set; }

        /// <summary>
        /// Gets a workbook this validation belongs to.
        /// </summary>
        public C1XLBook Book { get; private set; }

        #endregion


        #region Data Validation Toolkit

        /// <summary>
        /// Gets a formula used for validation, can be set using a range reference or a list of strings.
        /// </summary>
        public string FirstFormula
        {
            get
            {
                if (m_firstFormula == null)
                    return string.Empty;
                return m_firstFormula.FormulaText;
            }
            set
            {
                // The formula is parsed against the book with Saturday passed as the weekday code.
                // Null or unparsable input is handled by the parser, not here.
                m_firstFormula = new CellFormula(Book) {TokenStack = CellFormula.ParseFormula(Book, value, WeekdayCode.Saturday)};
            }
        }

        /// <summary>
        /// Gets a formula used for validation.
        /// </summary>
        public string SecondFormula
        {
            get
            {
                if (m_secondFormula == null)
                    return string.Empty;
                return m_secondFormula.FormulaText;
            }
            set
            {
                // Unlike FirstFormula, this setter assigns Tokens from the parsed stack turned
                // into an array rather than setting TokenStack.
                m_secondFormula = new CellFormula(Book);
                var toks = CellFormula.ParseFormula(Book, value, WeekdayCode.Saturday);
                m_secondFormula.Tokens = toks.ToArray();
            }
        }

        /// <summary>
        /// Gets a collection of range references used for validation.
        /// </summary>
        public XLDataValidationRangeCollection Ranges { get; private set; }

        /// <summary>
        /// This is a shallow copy, so the clone shares Book and both formula objects with the
        /// source rule. Ranges is a new collection owned by the clone, holding the same ranges.
        /// </summary>
        public XLDataValidation Clone()
        {
            var clone = (XLDataValidation)MemberwiseClone();
            clone.Ranges = new XLDataValidationRangeCollection(clone);
            foreach (XLRange rg in Ranges)
                clone.Ranges.Add(rg);
            return clone;
        }

        /// <summary>
        /// This only applies to a list rule whose first formula is a single string operand with at
        /// least one item. A range-reference list leaves TextLookup unchanged.
        /// </summary>
        internal void EnableTextLookupForList()
        {
            if (ValidationType == XLValidationType.List && m_firstFormula != null && m_firstFormula.Tokens.Length == 1)
            {
                StringOperand sl = m_firstFormula.Tokens[0] as StringOperand;
                if (sl != null && sl.Children.Length > 0)
                {
                    TextLookup = true;
                    // Assigning Children back to itself runs the property setter once more on the
                    // same items.
                    sl.Children = sl.Children;
                }
            }
        }

        /// <summary>
        /// The parser returns RPN tokens as a stack, and enumerating a stack gives the top first.
        /// Inserting each token at index 0 restores the order in which they were read.
        /// </summary>
        private static CellFormula ParseFormulaBytes(C1XLBook book, byte[] data)
        {
            var toks = CellFormula.ParseRpnTokens(data, book);
            var nm = new CellFormula(book);
            List<FormulaToken> ltoks = new List<FormulaToken>();
            foreach (var tok in toks.ToArray())
                ltoks.Insert(0, tok);
            nm.Tokens = ltoks.ToArray();
            return nm;
        }

        #endregion


        #region Biff

        /// <summary>
        /// Field order must match the DataValidation record exactly: flags, four strings, two
        /// formula blocks, then the ranges. Trailing NULs are stripped so that strings written with
        /// a terminator come back unchanged.
        /// </summary>
        internal void ReadValidation(BiffReader b)
        {
            int flags = b.ReadInt32();
            PromptTitle = b.ReadString().TrimEnd('\0');
            ErrorTitle = b.ReadString().TrimEnd('\0');
            Prompt = b.ReadString().TrimEnd('\0');
            Error = b.ReadString().TrimEnd('\0');

            // Each formula block is a 16-bit byte length, then a 16-bit field that is ignored
            // here, then the token bytes. A length of zero means the formula is absent and it
            // stays null.
            ushort len = b.ReadUInt16();//first formula length
            b.ReadUInt16();//no use
            if (len > 0)
                m_firstFormula = ParseFormulaBytes(Book, b.ReadBytes(len));

            ushort len2 = b.ReadUInt16();//second formula length
            b.ReadUInt16();//no use
            if (len2 > 0)
                m_secondFormula = ParseFormulaBytes(Book, b.ReadBytes(len2));

            int count = b.ReadUInt16();//range count
            for (int i = 0; i < count; i++)
                Ranges.Add(new XLRange(b));

            // The flag bits decode as follows: bits 0-3 hold the type, bits 4-6 the error style,
            // bit 7 text lookup, bit 8 allow blank, and bit 9 hide drop-down. Bits 18 and 19 show
            // the input and error messages, and bits 20-23 hold the operator.
            ValidationType = (XLValidationType)(byte)(flags & 0xF);
            ErrorStyle = (XLErrorStyle)(byte)((flags & 0x70) >> 4);

            TextLookup = (flags & 0x80) != 0;
            AllowBlank = (flags & 0x100) != 0;
            HideDropDown = (flags & 0x200) != 0;
            ShowInputMessage = (flags & 0x40000) != 0;
            ShowErrorMessage = (flags & 0x80000) != 0;

            Operator = (XLComparisonOperator)(byte)((flags >> 20) & 0xF);
        }

        /// <summary>
        /// This writes one DataValidation record, using the same bit layout and field order that
        /// ReadValidation decodes.
        /// </summary>
        internal void WriteValidation(BiffWriter b)
        {
            b.BeginRecord(BiffRecordType.DataValidation);

            // The byte casts keep each enum within its own field only while its value fits the
            // width shown in the reader. For example, List with a Stop style writes the type in
            // bits 0-3 and the style at bit 4.
            int flags = (byte)ValidationType;
            flags |= (byte)ErrorStyle << 4;
            if (TextLookup) flags |= 0x80;
            if (AllowBlank) flags |= 0x100;
            if (HideDropDown) flags |= 0x200;
            if (ShowInputMessage) flags |= 0x40000;
            if (ShowErrorMessage) flags |= 0x80000;
            flags |= (byte)Operator << 20;

            b.WriteInt32(flags);
            // A NUL is appended because the reader trims it. A null string concatenates as empty,
            // so only the terminator is written.
            b.WriteString(PromptTitle + '\0');
            b.WriteString(ErrorTitle + '\0');
            b.WriteString(Prompt + '\0');
            b.WriteString(Error + '\0');

            WriteParsedExpression(b, m_firstFormula != null ? m_firstFormula.Bytes : null, 0);
            WriteParsedExpression(b, m_secondFormula != null ? m_secondFormula.Bytes : null, 1);

            b.WriteUInt16((ushort)Ranges.Count);

            foreach (XLRange rg in Ranges)
                rg.Write(b);

            b.EndRecord();
        }

        /// <summary>
        /// The formula bytes are expected to start with a 2-byte little-endian length followed by
        /// the tokens. For example, data {3,0,a,b,c} writes length 3 and then a, b, c.
        /// </summary>
        private void WriteParsedExpression(BiffWriter b, byte[] data, int singleId)
        {
            // A missing or too-short formula is written as a zero length followed by the id. The
            // id value 0 or 1 fills the field that the reader skips.
            if (data == null || data.Length < 2)
            {
                b.WriteUInt16(0);
                b.WriteUInt16((ushort)singleId);
                return;
            }

            int len = data[1] << 8 | data[0];
            b.WriteUInt16((ushort)len);
            b.WriteUInt16((ushort)singleId);
            for (int i = 0; i < len; i++)
                b.WriteByte(data[i + 2]);
        }

        #endregion


        #region privates

        private CellFormula m_firstFormula;
        private CellFormula m_secondFormula;

        #endregion
    }
}
