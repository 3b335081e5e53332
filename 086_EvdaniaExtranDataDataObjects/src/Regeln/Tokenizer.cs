namespace Evdania.Extran.Data.DataObjects.Regeln
{
  /// <summary>
  /// Splits the rule text into tokens separated by white space; quoted sections are kept together.
  /// </summary>
  public class Tokenizer
  {
    #region private fields

    private int   iStart;
    private string text;

    #endregion

    #region con-/destructors

    /// <summary>
    /// Creates Tokenizer instance for the given rule text.
    /// </summary>
    public Tokenizer(string text)
    {
      this.text = text;
      this.iStart = 0;
    }

    #endregion

    /// <summary>
    /// Returns the next token, or an empty string once the input is exhausted; callers use the
    /// empty string as end of input. Whitespace ends a token only after some content has been seen
    /// outside quotes, so leading blanks are skipped and quoted spaces are kept.
    /// </summary>
    public string NextToken()
    {
      string value = string.Empty;
      if (iStart == -1)
      {
        return value;
      }

      int i = iStart;
      bool inQuote = false;
      bool quote = false;

      // do not change spaces in quoted section
      while (i < text.Length - 1)
      {
        char c = text[i];
        if (c == '\"')
        {
          inQuote = !inQuote;
          quote = true;
        }
        else if ((' ' == c || '\t' == c || '\r' == c || '\n' == c))
        {
          if (quote && !inQuote)
          {
            break;
          }
        }
        else
        {
          quote = true;
        }

        i++;
      }

      int iEnd = i - iStart + 1;
      if (i == text.Length)
      {
        iEnd = i - iStart;
      }

      value = text.Substring(iStart, iEnd);
      // Reaching the last index marks the end, so later calls return an empty string.
      if (i >= text.Length - 1)
      {
        iStart = -1;
      }
      else
      {
        iStart = i + 1;
      }

      value = value.Trim();
      // The outer quotes are removed after trimming. For example, "\"Node A\"" yields Node A.
      value = value.Trim('\"');
      return value;
    }

    public string NextUpperToken()
    {
      return this.NextToken().ToUpperInvariant();
    }
  }
}
