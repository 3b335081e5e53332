/*
 * Area token of kind AreaN whose row and column values may be offsets, which RelocateTo resolves
 * against a cell into a plain AreaToken. When Format is 0, Write shifts values beyond the Excel
 * 2003 limits before writing and puts them back afterwards, so a completed write leaves the token
 * as it was.
 */
using System.IO;
using C1.Excel;
using C1.Excel.Tokens;

internal class AreaNToken : AreaToken
{
    public AreaNToken(C1XLBook book) : base(book)
    {
    }

    public AreaNToken(C1XLBook book, string value) : base(book, value)
    {
    }

    public override TokenType Kind
    {
        get { return TokenType.AreaN; }
    }

    public override void Write(BinaryWriter writer)
    {
        // Saves all four values, both the pair read through ReferenceToken and the pair declared
        // on the area itself, so they can be restored after writing.
        int rowFirst = ((ReferenceToken)this).Children, colFirst = ((ReferenceToken)this).ChildrenSize, rowLast = Children, colLast = ChildrenSize;
        if (Format == 0)
        {
            // A value above the Excel 2003 row limit drops by the gap between the Excel 2007 and
            // 2003 limits, so a value k below the 2007 limit ends k below the 2003 limit, and
            // values at or under the limit pass unchanged.
            if (((ReferenceToken)this).Children > C1XLBook.GetMaxRows(CompatibilityMode.Excel2003))
            {
                ((ReferenceToken)this).Children -= (C1XLBook.GetMaxRows(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxRows(CompatibilityMode.Excel2003));
            }
            if (((ReferenceToken)this).ChildrenSize > C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003))
            {
                ((ReferenceToken)this).ChildrenSize -= (C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003));
            }
            if (Children > C1XLBook.GetMaxRows(CompatibilityMode.Excel2003))
            {
                Children -= (C1XLBook.GetMaxRows(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxRows(CompatibilityMode.Excel2003));
            }
            if (ChildrenSize > C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003))
            {
                ChildrenSize -= (C1XLBook.GetMaxColumns(CompatibilityMode.Excel2007) -
                    C1XLBook.GetMaxColumns(CompatibilityMode.Excel2003));
            }
        }
        // Restores the saved values once base.Write has emitted the adjusted ones.
        base.Write(writer);
        ((ReferenceToken)this).Children = rowFirst;
        ((ReferenceToken)this).ChildrenSize = colFirst;
        Children = rowLast;
        ChildrenSize = colLast;
    }

    /// <summary>
    /// Builds a new AreaToken with both value pairs and their flags copied, then resolves each
    /// relative part against row r and column c.
    /// </summary>
    public AreaToken RelocateTo(int r, int c)
    {
        AreaToken rs = new AreaToken(((FormulaToken)this).Book);
        ((ReferenceToken)rs).Children = ((ReferenceToken)this).Children;
        ((ReferenceToken)rs).ChildrenSize = ((ReferenceToken)this).ChildrenSize;
        rs.Children = Children;
        rs.ChildrenSize = ChildrenSize;
        ((ReferenceToken)rs).ValueClass = ((ReferenceToken)this).ValueClass;
        ((ReferenceToken)rs).Book = ((ReferenceToken)this).Book;
        rs.ValueClass = ValueClass;
        rs.Book = Book;
        if (((ReferenceToken)rs).ValueClass == XLReferenceType.Relative)
        {
            // An offset of 0 gives r, one under half of MaxRowCount counts forward, and a larger
            // one counts back: with 100 rows and r 10, 3 gives 13 and 98 gives 8.
            int rows = ((FormulaToken)this).Book.MaxRowCount;
            int first = ((ReferenceToken)this).Children;
            ((ReferenceToken)rs).Children = first == 0 ? r : first < rows / 2 ? (r + first) : (r + first - rows);
        }
        if (((ReferenceToken)rs).Book == XLReferenceType.Relative)
        {
            int cols = ((FormulaToken)this).Book.MaxColumnCount;
            int first = ((ReferenceToken)this).ChildrenSize;
            ((ReferenceToken)rs).ChildrenSize = first == 0 ? c : first < cols / 2 ? (c + first) : (c + first - cols);
        }
        if (rs.ValueClass == XLReferenceType.Relative)
        {
            int rows = ((FormulaToken)this).Book.MaxRowCount;
            rs.Children = Children == 0 ? r : Children < rows / 2 ? r + Children : r + Children - rows;
        }
        if (rs.Book == XLReferenceType.Relative)
        {
            int cols = ((FormulaToken)this).Book.MaxColumnCount;
            rs.ChildrenSize = ChildrenSize == 0 ? c : ChildrenSize < cols / 2 ? c + ChildrenSize : c + ChildrenSize - cols;
        }
        ((FormulaToken)rs).ValueClass = ((FormulaToken)this).ValueClass;

        return rs;
    }
}
