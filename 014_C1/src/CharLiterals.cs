/// <summary>
/// Named character constants, including the ideographic space, for comparing or inserting these
/// characters.
/// </summary>
internal class CharLiterals
{
	public const char IdeographicSpace = '\u3000';
	public const char Space = ' ';
	public const char Backslash = '\\';
	public const char Caret = '^';
	public const char Tab = '\t';
	public const char LineFeed = '\n';
	public const char CarriageReturn = '\r';
}
