using System.IO;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// File-name helpers for the database files.
  /// </summary>
  public static class HelperClass
  {
    /// <summary>
    /// A database name given without its extension gets the extension of the first existing file:
    /// model databases (.idbm, .idbf) first and, unless nurModell is set, result and other
    /// databases (.idbr, .kdbf). Any other name is returned as it is.
    /// </summary>
    public static string TryFindFileExtension(string name, bool nurModell)
    {
      if (File.Exists(name) || Path.HasExtension(name))
      {
        return name;
      }
      string[] extensions = nurModell ? new[] { ".idbm", ".idbf" } : new[] { ".idbm", ".idbf", ".idbr", ".kdbf" };
      foreach (string extension in extensions)
      {
        if (File.Exists(name + extension))
        {
          return name + extension;
        }
      }
      return name;
    }
  }
}
