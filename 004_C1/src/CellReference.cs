/*
 * Parses a single cell reference, in A1 or R1C1 text, into a zero-based row and column with an
 * absolute or relative flag for each, and writes it back in either notation. The string
 * constructor chooses its parser through DetectReferenceMode, which can override the caller's
 * mode, and splits A1 text with GetNames. Static helpers convert zero-based column numbers to
 * letters and back. OffsetFormula rewrites an R1C1 reference as A1 text shifted by a base cell.
 */
#region Using directives

using System;
using System.Text;
using C1.Excel;

#endregion

internal class CellReference
{
    /// <summary>
    /// _row and _col are zero-based, and -1 marks a part the text left out, such as the row of a
    /// column-only reference.
    /// </summary>
    private int _row;
    private int _col;
    private XLReferenceType _rowType;
    private XLReferenceType _colType;
    /// <summary>
    /// The notation ToString writes; the string constructor stores the caller's mode here even when
    /// detection parses the text as the other notation.
    /// </summary>
    private XLReferenceMode _referenceMode;

    // create the reference from the string
    public CellReference(string reference, XLReferenceMode referenceMode)
    {
        _row = _col = -1;
        _referenceMode = referenceMode;
        _rowType = _colType = XLReferenceType.Relative;

        // Detection only picks the parser below, so Mode keeps the caller's value and ToString
        // writes in that notation.
        referenceMode = DetectReferenceMode(reference, referenceMode);

        if (referenceMode == XLReferenceMode.A1)
        {
            // GetNames splits the column letters from the row digits: "$B$3" becomes "$B" and
            // "$3", which gives column 1 and row 2, both absolute.
            string[] names = GetNames(reference);
            string name = names[0];
            if (name.Length > 1 && name[0] == '$')
            {
                _colType = XLReferenceType.Absolute;
                name = name.Substring(1);
            }
            if (name.Length > 0)
            {
                _col = ParseColumnLetters(name);
            }

            name = ((names.Length > 1) ? names[1].Trim() : string.Empty);
            if (name.Length > 1 && name[0] == '$')
            {
                _rowType = XLReferenceType.Absolute;
                name = name.Substring(1);
            }
            if (name.Length > 0)
            {
                // Row numbers in the text are one-based; row text that is not a number makes
                // Convert.ToInt32 throw FormatException.
                _row = System.Convert.ToInt32(name) - 1;
            }
            return;
        }

        // Splitting "$R3$C2" on R and C gives "$", "3$" and "2". A '$' before R makes the row
        // absolute. A '$' before C ends up trailing the row part, where it makes the column
        // absolute. The result is row 2 and column 1.
        string[] strings = reference.Split(new char[] { 'R', 'C' });
        string s = strings[0].Trim();
        if (s.Length > 0 && s[0] == '$')
        {
            _rowType = XLReferenceType.Absolute;
        }

        s = ((strings.Length > 1) ? strings[1].Trim() : string.Empty);
        if (s.Length > 1 && s.EndsWith("$"))
        {
            _colType = XLReferenceType.Absolute;
            s = s.TrimEnd(new char[] { '$', ' ' });
        }
        if (s.Length > 0)
        {
            _row = System.Convert.ToInt32(s) - 1;
        }

        s = ((strings.Length > 2) ? strings[2].Trim() : string.Empty);
        if (s.Length > 0)
        {
            _col = System.Convert.ToInt32(s.Trim()) - 1;
        }
    }

    // create the reference using values
    public CellReference(int row, int col)
    {
        _rowType = _colType = XLReferenceType.Relative;
        _row = row;
        _col = col;
    }

    // create the reference using values
    public CellReference(int row, int col, XLReferenceType rowType, XLReferenceType colType)
    {
        _row = row;
        _col = col;
        _rowType = rowType;
        _colType = colType;
    }

    public XLReferenceMode Mode
    {
        get { return _referenceMode; }
        set { _referenceMode = value; }
    }

    public int Row
    {
        get { return _row; }
        set { _row = value; }
    }

    public int Column
    {
        get { return _col; }
        set { _col = value; }
    }

    public XLReferenceType RowType
    {
        get { return _rowType; }
        set { _rowType = value; }
    }

    public XLReferenceType ColumnType
    {
        get { return _colType; }
        set { _colType = value; }
    }

    /// <summary>
    /// Change the given reference with respect to the row and column.
    /// </summary>
    /// <param name="reference">Excel reference (R1C1).</param>
    /// <param name="row">The row to change the reference with.</param>
    /// <param name="col">The column to change the reference with.</param>
    public static string OffsetFormula(string reference, int row, int col)
    {
        int oldr, oldc = col;

        // Searching from position 1 skips the leading R. The text between R and C is the row part
        // and the rest is the column part, and each must hold a number, bracketed when relative.
        int index = reference.IndexOf('C', 1);
        StringBuilder ret = new StringBuilder();

        // Relative parts add the bracketed offset to the given zero-based base. Absolute parts are
        // one-based and get a '$'. For example, "R[1]C[-2]" with row 5 and column 4 gives "C7",
        // and "R3C2" gives "$B$3".
        if (GetRelativeRef(reference.Substring(index + 1), out oldc))
        {
            oldc += col;
        }
        else
        {
            oldc--;
            ret.Append('$');
        }

        ret.Append(ToColumnLetters(oldc));

        if (GetRelativeRef(reference.Substring(1, index - 1), out oldr))
        {
            oldr += row;
        }
        else
        {
            oldr--;
            ret.Append('$');
        }

        ret.Append((oldr + 1));

        return ret.ToString();
    }

    public string ToR1C1(int row, int col)
    {
        StringBuilder ret = new StringBuilder();

        ret.Append('R');

        // A relative part writes the bracketed difference between the argument and this reference
        // (row - Row), with an empty bracket when that difference is zero. An absolute part writes
        // its one-based number. For example, a relative Row 2 with row 5 gives "R[3]", and an
        // absolute Column 1 gives "C2".
        if (_rowType == XLReferenceType.Relative)
        {
            ret.Append('[');
            int g = (row - Row);
            if (g != 0)
            {
                ret.Append(g);
            }
            ret.Append(']');
        }
        else
        {
            ret.Append(Row + 1);
        }

        ret.Append('C');

        if (_colType == XLReferenceType.Relative)
        {
            ret.Append('[');
            int g = (col - Column);
            if (g != 0)
            {
                ret.Append(g);
            }
            ret.Append(']');
        }
        else
        {
            ret.Append((Column + 1));
        }

        return ret.ToString();
    }

    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();

        // Parts set to -1 are skipped, so a column-only reference prints just its letters. In R1C1
        // form the '$' goes before R or C, which is the layout the string constructor reads back,
        // as in "$R3$C2".
        if (_referenceMode == XLReferenceMode.A1)
        {
            if (_col >= 0)
            {
                if (_colType == XLReferenceType.Absolute)
                {
                    builder.Append('$');
                }
                builder.Append(ToColumnLetters(_col));
            }
            if (_row >= 0)
            {
                if (_rowType == XLReferenceType.Absolute)
                {
                    builder.Append('$');
                }
                builder.Append((_row + 1));
            }
        }
        else
        {
            if (_row >= 0)
            {
                if (_rowType == XLReferenceType.Absolute)
                {
                    builder.Append('$');
                }
                builder.Append('R').Append(_row + 1);
            }
            if (_col >= 0)
            {
                if (_colType == XLReferenceType.Absolute)
                {
                    builder.Append('$');
                }
                builder.Append('C').Append(_col + 1);
            }
        }

        return builder.ToString();
    }

    internal static XLReferenceMode DetectReferenceMode(string name, XLReferenceMode mode)
    {
        // If the name is just two numbers, it's a plain R1C1 reference
        int number;
        string[] parts = name.Split(new char[] { '$', 'R', 'C' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 2 && int.TryParse(parts[0], out number) && int.TryParse(parts[1], out number))
            return XLReferenceMode.R1C1;

        // Otherwise, try to infer the reference mode
        int length = name.Length;
        int l = 0;
        int l2 = 0;
        int c = 0;

        bool isA1 = true;

        for (int i = 0; i < name.Length; i++)
        {
            if (name[i] == '$')
            {
                l++;
            }
            else
            {
                // isA1 stays true only while the name leads with letters and '$'. After the first
                // other character, letters are no longer counted, so a letter after a digit leaves
                // l short of the length.
                if (isA1 && char.IsLetter(name, i))
                {
                    if (char.IsLower(name, i))
                    {
                        l2++;
                    }
                    if (char.IsUpper(name, i))
                    {
                        c++;
                    }
                    l++;
                }
                else
                {
                    isA1 = false;
                    if (char.IsDigit(name, i))
                    {
                        l++;
                    }
                }
            }
        }

        // l equals the length only for leading letters and '$' followed by digits and '$'.
        // Mixed-case letters then fall back to the given mode: "$b$3" gives A1, while "Ab3" keeps
        // mode.
        if (l == length)
        {
            if (!isA1 || c == l || l2 == l)
            {
                if (c == 0 || l2 == 0)
                {
                    return XLReferenceMode.A1;
                }
            }
        }
        return mode;
    }

    private static string[] GetNames(string value)
    {
        string[] tokens = new string[2];
        char[] digits = value.ToCharArray();
        int i = 0;
        bool acceptLetter = true;

        for (; i < digits.Length; i++)
        {
            // The split comes at the first digit, or at a '$' that is past the first character or
            // directly before a digit. acceptLetter is cleared after the first character, so "A$1"
            // gives "A" and "$1", and "$3" gives an empty column part.
            if (char.IsDigit(digits[i]) || (digits[i] == '$' && (!acceptLetter || (i + 1 < digits.Length && char.IsDigit(digits[i + 1])))))
            {
                break;
            }
            else
            {
                acceptLetter = false;
            }
        }

        tokens[0] = value.Substring(0, i);
        tokens[1] = value.Substring(i);

        return tokens;
    }

    private static bool GetRelativeRef(string relativeString, out int number)
    {
        bool isRelative = false;
        // "[-2]" yields -2 and true, while "3" yields 3 and false; the last character is dropped
        // as the closing bracket.
        if (relativeString[0] == '[')
        {
            isRelative = true;
            relativeString = relativeString.Substring(1, relativeString.Length - 2);
        }

        number = System.Convert.ToInt32(relativeString);
        return isRelative;
    }

    internal static string ToColumnLetters(int column)
    {
        int i = column;
        StringBuilder sb = new StringBuilder();

        while (true)
        {
            // This is bijective base 26 on a zero-based column: 27 gives 27 % 26 = 1, or 'B'; then
            // 27 / 26 = 1, minus 1 is 0, or 'A'; so the result is "AB". Column 0 is "A".
            var m = i % 26;
            int ic = (m + 0x41);
            char c = (char)ic;
            sb.Insert(0, new string(c, 1));

            i /= 26;
            if (i == 0)
            {
                break;
            }
            // The decrement makes each higher letter count from A as 1, so 26 becomes "AA" rather
            // than "BA".
            i--;
        }

        return sb.ToString();
    }

    /// <summary>
    /// The inverse of ToColumnLetters, accepting letters of either case: "AB" is 1*26 + 2 - 1 = 27.
    /// </summary>
    internal static int ParseColumnLetters(string column)
    {
        int length = column.Length;
        int ret = 0;
        int mul = 1;
        for (int i = length - 1; i > -1; i--)
        {
            int col = System.Convert.ToInt32(char.ToUpperInvariant(column[i]));
            ret += ((col - 0x40) * mul);
            mul *= 26;
        }

        // Subtracting one makes the result zero-based, to match ToColumnLetters.
        return ret - 1;
    }
}
