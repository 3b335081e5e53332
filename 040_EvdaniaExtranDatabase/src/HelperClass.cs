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
    /// <summary>
    /// Ein relativer Pfad wird unter dem Basisverzeichnis aufgelöst; ein absoluter bleibt, wie er ist.
    /// </summary>
    public static string GetAbsolutpfad(string basisVerzeichnis, string pfad)
    {
      if (string.IsNullOrEmpty(pfad) || Path.IsPathRooted(pfad) || string.IsNullOrEmpty(basisVerzeichnis))
        return pfad;
      return Path.GetFullPath(Path.Combine(basisVerzeichnis, pfad));
    }

    /// <summary>
    /// Der Pfad relativ zum Basisverzeichnis (etwa ..\Radar); auf einem anderen Laufwerk bleibt er absolut.
    /// </summary>
    public static string GetRelativpfad(string basisVerzeichnis, string pfad)
    {
      if (string.IsNullOrEmpty(pfad) || string.IsNullOrEmpty(basisVerzeichnis) || !Path.IsPathRooted(pfad))
        return pfad;
      var basis = new System.Uri(Path.GetFullPath(basisVerzeichnis).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
      var ziel = new System.Uri(Path.GetFullPath(pfad));
      if (basis.Scheme != ziel.Scheme)
        return pfad;
      string relativ = System.Uri.UnescapeDataString(basis.MakeRelativeUri(ziel).ToString());
      if (Path.IsPathRooted(relativ))
        return pfad;
      return relativ.Replace('/', Path.DirectorySeparatorChar);
    }
  }
}
