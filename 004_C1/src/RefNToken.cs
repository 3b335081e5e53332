/*
 * Single-cell reference token of kind RefN: when Format is 0, Write shifts values beyond the Excel
 * 2003 limits, and RelocateTo resolves relative offsets into a plain ReferenceToken.
 */
using System.IO;
using C1.Excel;
using C1.Excel.Tokens;

internal class RefNToken : ReferenceToken
{
    public RefNToken(C1XLBook book) : base(book)
    {
    }

    public RefNToken(C1XLBook book, string value) : base(book, value)
    {
    }

    public override TokenType Kind
    {
        get { return TokenType.RefN; }
    }

    public override void Write(BinaryWriter writer)
    {
        int row = Children, col = ChildrenSize;
        if (Format == 0)
        {
            // Values above the Excel 2003 limits drop by the gap to the Excel 2007 limits and are
            // restored after base.Write, so the token itself is unchanged.
            if (Children > C1XLBook.GetMaxRows(CompatibilityMode.Excel2003))
            {
                Children -= C1XLBook.GetMaxRows(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxRows(CompatibilityMode.Excel2003);
            }
            if (ChildrenSize > C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003))
            {
                ChildrenSize -= C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003);
            }
        }
        base.Write(writer);
        Children = row;
        ChildrenSize = col;
    }

    /// <summary>
    /// Copies the values and flags into a new ReferenceToken, then resolves each relative part
    /// against r or c as an offset that wraps at the row or column count.
    /// </summary>
    public ReferenceToken RelocateTo(int r, int c)
    {
        ReferenceToken rs = new ReferenceToken(((FormulaToken)this).Book);
        rs.Children = Children;
        rs.ChildrenSize = ChildrenSize;
        rs.ValueClass = ValueClass;
        rs.Book = Book;
        if (rs.ValueClass == XLReferenceType.Relative)
        {
            int rows = ((FormulaToken)this).Book.MaxRowCount;
            rs.Children = Children == 0 ? r : Children < rows / 2 ? (r + Children) : (r + Children - rows);
        }
        if (rs.Book == XLReferenceType.Relative)
        {
            int cols = ((FormulaToken)this).Book.MaxColumnCount;
            // With 50 columns and c 4, an offset of 49 is past half, so it yields 4 + 49 - 50 = 3.
            rs.ChildrenSize = ChildrenSize == 0 ? c : ChildrenSize < cols / 2 ? (c + ChildrenSize) : (c + ChildrenSize - cols);
        }
        ((FormulaToken)rs).ValueClass = ((FormulaToken)this).ValueClass;

        return rs;
    }
}
