using Evdania.Extran.Database;
using System;
using System.Data;
using System.IO;

namespace Evdania.Extran.Data.Net;

/// <summary>
/// Diese Exception tritt beim Import einer HydroEditor.Free Datei auf,
/// </summary>
public class HeViewerFreeImportException : Exception
{
    /// <summary>
    /// Erstellt eine neue Exception <see cref="HeViewerFreeImportException"/>.
    /// </summary>
    public HeViewerFreeImportException() : base(Properties.Resources.CannotImportHEViewerFreeDatabases ?? "") { }
}

/// <summary>
/// Diese Klasse implementiert den Export einer HydroEditor-Viewer Free-Datenbank.
/// </summary>
public class ExportHeViewerFree
{
    /// <summary>
    /// Marker name written into the copy, both as a variable row and as a view; detection accepts
    /// either form.
    /// </summary>
    private const string Name = "SAVEDBYVIEWER";
    private const string SqlSelect = "SELECT Inhalt FROM EVDANIA$VARIABLEN WHERE Name = 'SAVEDBYVIEWER'";

    /// <summary>
    /// Exportiert eine HydroEditor-Datenbank in eine Free-Datenbank.
    /// </summary>
    /// <param name="datenbank">Quell-Datenbank.</param>
    /// <param name="dateiname">Dateiname der Ziel-Datenbank.</param>
    public static void Exportieren(DirectDatabase datenbank, string dateiname)
    {
        var dateiinfo = new FileInfo(dateiname);
        var verzeichnis = dateiinfo.DirectoryName;
        if (string.IsNullOrEmpty(verzeichnis))
        {
            return;
        }

        var dirinfo = new DirectoryInfo(verzeichnis);
        if (!dirinfo.Exists)
        {
            return;
        }

        if (string.IsNullOrEmpty(dateiinfo.Name))
        {
            return;
        }

        // Copying a database onto itself would overwrite the source, so the export stops when both
        // paths resolve to the same file.
        if (dateiinfo.FullName == new FileInfo(datenbank.DatabaseName).FullName)
        {
            return;
        }

        // Every failure before the marker is written ends silently; the caller gets no error and
        // no target file may exist.
        try
        {
            File.Copy(datenbank.DatabaseName, dateiname, true);
        }
        catch (Exception)
        {
            return;
        }

        var neu = new DirectDatabase();
        try
        {
            neu.Open(dateiname);
            // The row and the view both carry the marker, so a copy still counts as a viewer
            // edition when only one of them survives.
            neu.ExecuteDirectNonQuery("INSERT INTO EVDANIA$VARIABLEN ( Name, Inhalt) VALUES ( 'SAVEDBYVIEWER','1')");
            neu.ExecuteDirectNonQuery("CREATE VIEW SAVEDBYVIEWER AS SELECT Inhalt FROM EVDANIA$VARIABLEN WHERE Name = 'SAVEDBYVIEWER'");
            neu.Commit();
            // The connection is closed explicitly after the commit; HasChanged is set only
            // afterwards, so Close does not try to save again.
            neu.Transaction.Connection.Close();
            neu.HasChanged = true;
            neu.Close();
        }
        catch (Exception)
        {
            // Errors while marking are swallowed; a copy without the marker can be left behind and
            // will not be detected as a viewer edition.
            try
            {
                if (neu.IsOpen)
                {
                    neu.Close();
                }
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }

    /// <summary>
    /// Prüft, ob eine HydroEditor-Datenbank ggf. auch eine HE-Viewer Free Datenbank ist.
    /// </summary>
    /// <param name="datenbank">grundsätzliche HE-Datenbank.</param>
    /// <returns>ja oder nein.</returns>
    public static bool IsHeViewerFree(DirectDatabase datenbank)
    {
        // A closed database is never reported as a viewer edition, even if the file carries the
        // marker.
        if (!datenbank.IsOpen)
        {
            return false;
        }

        // The view name is compared in upper case, because the table list can return it in a
        // different case.
        foreach (DataRow row in datenbank.GetTablesAndViews().Rows)
        {
            var x = Convert.ToString(row["TABLE_NAME"]);
            if (x.ToUpper() == Name)
            {
                return true;
            }
        }

        // Fallback for copies that lack the view: a non-null marker row is enough.
        var existiert = datenbank.ReadSingleValue(SqlSelect);
        return existiert != null;
    }
}
