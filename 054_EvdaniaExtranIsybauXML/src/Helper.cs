namespace Evdania.Extran.IsybauXML
{
  using System;
  using System.Xml;

  /// <summary>
  /// Helper methods for reading XML node values.
  /// </summary>
  internal class Helper
  {
    #region Public Static Methods

    #region GetBoolFromNodeVaue
    /// <summary>
    /// Gets the BoolFromNodeVaue with the specified nod.
    /// </summary>
    /// <param name="nod">The nod.</param>
    /// <param name="standard">if set to <c>true</c> [standard].</param>
    /// <returns>The BoolFromNodeVaue</returns>
    public static bool GetBoolFromNodeVaue(System.Xml.XmlNode nod, bool standard)
    {
      // Stays the default unless one of the two parses succeeds, so text like "yes" or an empty
      // element returns standard.
      var res = standard;

      try
      {
        // Accepts "true"/"false" in any case, ignoring surrounding whitespace.
        res = bool.Parse(nod.InnerText);
      }
      catch (System.FormatException)
      {
        int value1;
        if (int.TryParse(nod.InnerText, out value1))
        {
          // Any nonzero whole number, e.g. -1 or 2, means true; only 0 means false.
          res = Convert.ToBoolean(value1);
        }
      }

      return res;
    }
    #endregion
    #endregion
  }
}
