using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core;

public class LaengsschnittHelper : ILaengsschnitthelper
{
    public bool CheckIsDbAvailable()
    {
        // Checks whether the current database reference is set and open. A missing AktuelleDatenbank
        // also counts as not available.
        if (ViewerManager.Manager.AktuelleDatenbank == null ||
            ViewerManager.Manager.AktuelleDatenbank.DB == null ||
            (ViewerManager.Manager.AktuelleDatenbank.DB.IsOpen == false)) return false;
        return true;
    }

    public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
    {
        var launcher = new LaengsschnittLauncher(laengsschnittDefintion);

        var ucShowLaengsschnitt = new UcShowLaengsschnitt(ViewerManager.Manager.MainForm,
            launcher,
            new FileInfo(ViewerManager.Manager.AktuelleDatenbank.Dateiname),
            ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
        ucShowLaengsschnitt.ExtensionMethods = new LaengsschnittCrossSectionMethods();

        ucShowLaengsschnitt.Database = ViewerManager.Manager.AktuelleDatenbank.Dateiname;
        ucShowLaengsschnitt.HBS = ViewerManager.Manager.AktuelleDatenbank.GetHBS();
        ucShowLaengsschnitt.DoSetCustromUcManager(
            ViewerManager.Manager.ucTreeView.UcManagerDelegate);
        // Registers the control with the current database before placing it.
        ViewerManager.Manager.AktuelleDatenbank.alleControls.Add(ucShowLaengsschnitt);
        ucShowLaengsschnitt.PlaceUserControl();
    }

    public string DatenbankName
    {
        get
        {
            if (ViewerManager.Manager.AktuelleDatenbank == null) return string.Empty;
            return ViewerManager.Manager.AktuelleDatenbank.Basename;
        }
    }

    /// <summary>
    /// Speichert den relativen Pfad zur aktuellen Längsschnittdatei in der Datenbank (in die Tabelle Projekteinstellungen).
    /// Setzt die Parameter in der aktuellen Datenbank-Referenz (für das Zeichungsobjekt Längsschnitt).
    /// </summary>
    public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
    {
        // An invalid name or extension returns false without a message. A valid name for a file
        // that does not exist shows a message and also returns false.
        if (Projekteinstellung.ValidateDateiname(fileName, HelperClassLaengsschnitt.FileExtension))
        {
            if (File.Exists(fileName) == false)
            {
                MessageBox.Show("Datei existiert nicht");
                return false;
            }

            var fileInfo = new FileInfo(fileName);
            // The stored path is the relative directory from the database folder plus the file
            // name.
            var relDateipfad = Path.Combine(HelperClass
                    .GetRelativpfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, fileName),
                fileInfo.Name);
            ProjektEinstellDateiViewer.SaveProjEinstellDateipfadInDB(fileInfo.Name, relDateipfad);
            ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei = relDateipfad;
            // The in-memory references are only updated after the path has been written to the
            // database.
            ViewerManager.Manager.AktuelleDatenbank.ProjEinstLaengsschnitt = projEinstellgLaengsschnitt;
        }
        else
        {
            return false;
        }

        return true;
    }

    public void DeleteProjEinstPathInDB(string relDateipfad)
    {
        if (string.IsNullOrEmpty(relDateipfad))
        {
            return;
        }

        string absDateipfad;
        var fileInfo = new FileInfo(relDateipfad);
        // A path starting with ".\" that cannot be found from the working directory is taken as
        // already relative and passed on unchanged.
        if (!fileInfo.Exists && relDateipfad.StartsWith(".\\"))
        {
            absDateipfad = relDateipfad;
        }
        else
        {
            absDateipfad =
                Path.Combine(
                    HelperClass.GetRelativpfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory,
                        relDateipfad), fileInfo.Name);
        }

        ProjektEinstellDateiViewer.DeleteProjEinstellgDateipfadInDB(absDateipfad);
    }


    /// <summary>
    /// Prüft, ob sich die in der aktuellen Datenbank eingetragene Längsschnittdatei aus dem angegebenen Relativpfad (ausgehend vom Datenbankverzeichnis) laden lässt.
    /// </summary>
    /// <returns>Meldung, wenn die Datei nicht geladen werden kann. Leerstring, falls kein Relativpfad gesetzt ist oder die Datei geladen werden kann.</returns>
    public string GetIsRelDateipfadLaengsschnittdateiValid()
    {
        if (string.IsNullOrEmpty(ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei))
        {
            return "";
        }

        Projekteinstellung projEinstLaengsschnittAusDatenbank;
        Projekteinstellung.LoadFromFile(
            HelperClass.GetAbsolutenDateipfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory,
                ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei), out projEinstLaengsschnittAusDatenbank, out var exception);

        // Only the presence of an exception matters. The loaded setting itself is discarded.
        return exception is null ? "" : Resources.LS_RelDateipfadInvalid;
    }

    /// <summary>
    /// Die Längsschnitte einer Projekteinstellungsdatei (.prjcfg), aller Produkte darin. Ein Längsschnitt, dessen Pfad
    /// nicht einen Knoten mehr als Kanten hat, wird ausgelassen und setzt <paramref name="hadInvalidData"/>; eine Datei,
    /// die sich nicht lesen lässt, wirft ihren Fehler.
    /// </summary>
    public List<TypLaengsschnitt> LoadLaengsschnittDefinitions(string fileName, out bool hadInvalidData)
    {
        if (!Projekteinstellung.LoadFromFile(fileName, out var projekteinstellung, out var exception))
        {
            throw exception;
        }

        var alle = projekteinstellung.ProduktbezogeneEinstellungen.SelectMany(p => p.LaengsschnittFenster).ToList();
        var gueltige = alle.Where(ls => ls.Knotenliste.Count > 0 && ls.Knotenliste.Count == ls.Kantenliste.Count + 1).ToList();
        hadInvalidData = gueltige.Count < alle.Count;
        return gueltige;
    }

    public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition)
    {
        var groupHelper = new GruppenHelper(ViewerManager.Manager.AktuelleDatenbank.DB);

        // If the group already exists, the user must confirm before anything is written. Declining
        // leaves the database untouched.
        if (groupHelper.Exist(bezeichnung))
        {
            if (MessageBox.Show(string.Format(Resources.GruppeExistiert, bezeichnung),
                    string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }
        }

        var nextGroupId = groupHelper.CreateGruppe(bezeichnung, kommentar);
        // Nodes are assigned as SCHACHT and links as ROHR, whatever their actual type. Commit
        // applies all three steps together.
        groupHelper.CreateGruppenzuordnungKnoten(bezeichnung, nextGroupId, laengsschnittDefinition.Knotenliste,
            "SCHACHT");
        groupHelper.CreateGruppenzuordnungKanten(bezeichnung, nextGroupId, laengsschnittDefinition.Kantenliste,
            "ROHR");
        groupHelper.Commit();
    }
}
