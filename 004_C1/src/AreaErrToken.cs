/*
 * Area token of kind AreaErr whose text form is always #REF!, whatever area value it was built
 * from.
 */
using C1.Excel;
using C1.Excel.Tokens;

internal class AreaErrToken : AreaToken
{
    public AreaErrToken(C1XLBook book) : base(book)
    {
    }

    public AreaErrToken(C1XLBook book, string value) : base(book, value)
    {
    }

    public override TokenType Kind
    {
        get { return TokenType.AreaErr; }
    }

    public override string ToString()
    {
        return "#REF!";
    }
}
