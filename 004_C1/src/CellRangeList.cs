/*
 * Holds one cell reference or a range as an array of CellReference parsed from colon-separated
 * text. It answers whether a given row and column fall inside, and at what row-major offset.
 * ToString writes the parts back joined by colons.
 */
#region Using directives

using System.Text;
using C1.Excel;

#endregion

internal class CellRangeList
{
    private CellReference[] _refs;

    /// <summary>
    /// Each part is parsed on its own with the same preferred mode, but CellReference may still
    /// detect a different notation for any one part.
    /// </summary>
    public CellRangeList(string reference, XLReferenceMode referenceMode)
    {
        string[] refs = SplitRef(reference);
        int length = refs.Length;
        _refs = new CellReference[length];
        for (int i = 0; i < length; i++)
        {
            _refs[i] = new CellReference(refs[i], referenceMode);
        }
    }

    /// <summary>
    /// The given array is used as is, so later changes to it show in this list.
    /// </summary>
    public CellRangeList(CellReference[] refs)
    {
        _refs = refs;
    }

    public int Count
    {
        get { return _refs.Length; }
    }

    public CellReference[] Cells
    {
        get { return _refs; }
        set { _refs = value; }
    }

    public bool Contains(int row, int col)
    {
        int index;
        return TryGetCellOffset(row, col, out index);
    }

    public bool TryGetCellOffset(int row, int col, out int offset)
    {
        // int.MaxValue is the offset left on every miss, including an empty list.
        offset = int.MaxValue;
        if (_refs.Length == 1)
        {
            var a = _refs[0];
            if (row == a.Row && col == a.Column)
            {
                offset = 0;
                return true;
            }
        }
        else if (_refs.Length > 1)
        {
            // With two or more references, only the first two count, as top-left and bottom-right
            // corners, both inclusive; corners given in reverse order match no cell.
            var a = _refs[0];
            var b = _refs[1];
            // For A1:C3 (rows and columns 0 to 2), row 1 and column 2 give 1 * 3 + 2 = 5.
            if (row >= a.Row && row <= b.Row && col >= a.Column && col <= b.Column)
            {
                // The offset is the row-major position of the cell within the range;
                // each cell in the range gets its own offset.
                offset = (row - a.Row) * (b.Column - a.Column + 1) + (col - a.Column);
                return true;
            }
        }

        return false;
    }

    public override string ToString()
    {
        StringBuilder strings = new StringBuilder();
        for (int i = 0; i < Count; i++)
        {
            if (i > 0)
            {
                strings.Append(':');
            }
            strings.Append(_refs[i].ToString());
        }

        return strings.ToString();
    }

    private static string[] SplitRef(string reference)
    {
        return reference.Split(':');
    }
}
