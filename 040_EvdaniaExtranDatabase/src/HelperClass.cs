using System.IO;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// File-name helpers for the database files.
  /// </summary>
  public static partial class HelperClass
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
    /// Verzeichnis einer Datei oder ein Verzeichnis relativ zum Basisverzeichnis (etwa dem der Modelldatenbank):
    /// "" für das Basisverzeichnis selbst, "Unter\Ordner" darunter, mit ".." daneben. Liegt es auf einem anderen
    /// Laufwerk, bleibt der absolute Pfad.
    /// </summary>
    public static string GetRelativpfad(string basisVerzeichnis, string pfad)
    {
      string verzeichnis = File.Exists(pfad) ? Path.GetDirectoryName(Path.GetFullPath(pfad)) : Path.GetFullPath(pfad);
      string basis = Path.GetFullPath(basisVerzeichnis);
      if (!string.Equals(Path.GetPathRoot(basis), Path.GetPathRoot(verzeichnis), System.StringComparison.OrdinalIgnoreCase))
      {
        return verzeichnis;
      }
      var basisUri = new System.Uri(MitTrenner(basis));
      var relativ = System.Uri.UnescapeDataString(basisUri.MakeRelativeUri(new System.Uri(MitTrenner(verzeichnis))).ToString());
      return relativ.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
    }

    /// <summary>Ein relativ zum Basisverzeichnis angegebenes Verzeichnis als absoluter Pfad.</summary>
    public static string GetAbsolutpfad(string basisVerzeichnis, string relativpfad)
    {
      return Path.GetFullPath(Path.Combine(basisVerzeichnis, relativpfad));
    }

    /// <summary>Ein relativ zum Basisverzeichnis angegebener Dateipfad als absoluter Pfad; ohne Dateipfad leer.</summary>
    public static string GetAbsolutenDateipfad(string basisVerzeichnis, string dateipfad)
    {
      return string.IsNullOrEmpty(dateipfad) ? string.Empty : Path.GetFullPath(Path.Combine(basisVerzeichnis, dateipfad));
    }

    private static string MitTrenner(string verzeichnis)
    {
      return verzeichnis.EndsWith(Path.DirectorySeparatorChar.ToString()) ? verzeichnis : verzeichnis + Path.DirectorySeparatorChar;
    }
  }
}
