using System;
using System.ComponentModel;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a font object.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class Font : IFont
  {
    /// <summary>
    /// Gets or sets the font name.
    /// </summary>
    public string FontName { get; set; }
    /// <summary>
    /// Gets or sets the font size.
    /// </summary>
    public double FontSize { get; set; }

    /// <summary>
    /// Parses font string and creates appropriate <see cref="Font"/> object.
    /// </summary>
    /// <param name="s">Font string value.</param>
    /// <returns>New <see cref="Font"/> object.</returns>
    public static Font Parse(string s)
    {
      var font = new Font();
      // Takes the last token as the name and the one before it as the size. "Bold 12pt Arial"
      // gives Arial at size 12. "12 Times New Roman" gives name "Roman" and size 0, because "New"
      // does not parse.
      var parts = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      var ind = parts.Length;
      if (parts.Length > 0)
      {
        font.FontName = parts[ind - 1];
        if(ind > 1)
          font.ParseFontSize(parts[ind - 2]);
      }

      return font;
    }

    /// <summary>
    /// Parses font size.
    /// </summary>
    /// <param name="s">String which contains font size.</param>
    public void ParseFontSize(string s)
    {
      if (string.IsNullOrEmpty(s)) return;

      int ix = 0;
      // Keeps only the characters before the first letter, so "12pt" gives 12. Text that does not
      // parse leaves FontSize unchanged.
      for (; ix < s.Length; ix++)
      {
        if (Char.IsLetter(s[ix]))
          break;
      }
      var s1 = s.Substring(0, ix);
      var s2 = s.Substring(ix, s.Length - ix);
      
      double val = 0;
      if(double.TryParse(s1, out val))
      {
        FontSize = val;
      }
    }
  } // class Font
}
