namespace Evdania.HE_Editor.Core
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Evdania.Extran.Database;

    /// <summary>
    /// Interface zum Füllen des Ereignisfensters
    /// </summary>
    public interface IGoDia_GetCoords
    {
        /// <summary>
        /// Tool aktivieren mit Coordinaten und Form, das die Coordinaten bereitstellt
        /// </summary>
        /// <param name="evtHdl">EventHandler, der die Coordinaten bereitstellt</param>
        bool StartToolWaitForMouseClickCoord(EventHandler evtHdl);

        /// <summary>
        /// Ist eine Eingabe in der Karte angefordert (true), ansonsten sollen die Coordinaten nicht mehr weitergeleitet werden und fälschlicherweise Veränderungen hervorrufen
        /// </summary>
        bool Is_ToolWaitForMouseClickCoord_Busy { get; }

        /// <summary>
        /// Tool deaktivieren
        /// </summary>
        void StopToolWaitForMouseClickCoord();
    }

    /// <summary>
    /// Interface zum Auslesen von Clicks in der Karte
    /// </summary>
    public interface IGetClickCoords
    {
        /// <summary>
        /// Tool aktivieren, um Clickkoordinaten aus Karte zu bekommen, um z.B. Markisen zu plazieren(Bei Hoettra-Tool)
        /// </summary>
        /// <param name="evtHdl">EventHandler, der die Coordinaten bereitstellt</param>
        /// <param name="clicks">Anzahl der Clicks -1 für Doubleclick</param>
        bool StartToolWaitForMouseClickCoord(EventHandler evtHdl, int clicks);
    }

    /// <summary>
    /// Interface zum Füllen des ToolTips
    /// </summary>
    public interface IAcad_GetCoords
    {
        /// <summary>
        /// Ruft einen TooltTip mit Doppelclick aus an den Koordinaten übergebenem AutoCAD-Drawingview auf
        /// </summary>
        /// <param name="evtHdl">EventHandler, der die Coordinaten bereitstellt</param>
        /// <param name="xCoordStart">X-Startposition Tooltip, null -> Tooltip in MainFormView</param>
        /// <param name="yCoordStart">Y-Startposition Tooltip, null -> Tooltip in MainFormView</param>
        void GetCoords(EventHandler evtHdl, Form parentForm, double? xCoordStart, double? yCoordStart);
    }

    /// <summary>
    /// Interface zur Gips-Abteilung, Aufrufen der Kosimexport
    /// </summary>
    public interface IKosimExport
    {
        /// <summary>
        /// Abfragen Exportoptionen und Schreiben der Projektdateien soll die Kosim verwenden können
        /// </summary>
        bool WriteProjekt(Form parentForm, System.Drawing.Icon icon);
    }

    /// <summary>
    /// Factory-method so create IKosimExport class
    /// </summary>
    public interface IKosimExportFactory
    {
        /// <summary>
        /// The two file names are passed as given; bExportBelKat controls a further part of the
        /// export.
        /// </summary>
        IKosimExport GetExporter(Evdania.Extran.Data.DataObjects.ExtranSystem system, string strFileKdtx, string strFileIdbr, bool bExportBelKat);
    }

    /// <summary>
    /// Interface liest SQL-Ergebnisdatenbank aus
    /// </summary>
    public interface ISqlResultAccessor
    {
        /// <summary>
        /// Each call takes the file name, so opening, reading and closing are done per file.
        /// </summary>
        System.Threading.Tasks.Task OpenDb(string dateiname);

        /// <summary>
        /// The reading methods are asynchronous and return one list of result objects per call.
        /// </summary>
        System.Threading.Tasks.Task<List<ZebevRohrDTO>> GetZebevDataAsync(string dateiname);

        System.Threading.Tasks.Task<List<ExtranTransportelementDTO>> GetTransportelementDataAsync(string dateiname);

        System.Threading.Tasks.Task<List<ExtranTransportelementMaximalwerteDTO>> GetTransportelementMaximalwerteDataAsync(string dateiname);

        System.Threading.Tasks.Task<List<ExtranTransportelementDurchlussMinMaxDTO>> GetTransportelementDurchflussMinMaxDataAsync(string dateiname);

        /// <summary>
        /// Should follow OpenDb for the same file name.
        /// </summary>
        System.Threading.Tasks.Task CloseDb(string dateiname);
    }

    public interface ITabViewUserControl
    {
        TabControl TabControl { get; }
    }

    /// <summary>
    /// Interface für Auslesen der Anzeigen in StarkregenEreignisAnzeige-Usercontrol zur Automatisierung in Datenprüfung (Fehlerliste-RegenEreignisseAbdeckend)
    /// </summary>
    public interface IUcRegenEreignisAnzeigen
    {
        /// <summary>
        /// Das Control mit Menu zu IDBF bekommen
        /// </summary>
        MenuStrip MenuTabelle { get; }

        /// <summary>
        /// Das Ereignisgrid gridEreignisse
        /// </summary>
        Evdania.Gui.Forms.EvdaniaGrid GridEreignisse { get; }

        /// <summary>
        /// Das Item zum anzeigen der IDBF, dass die automatisierung auslösen soll, abrufen
        /// </summary>
        ToolStripMenuItem GetMenuItemEreignisIDBFanzeigen();

        /// <summary>
        /// Das Item zum löschen der IDBF, dass die automatisierung auslösen soll, abrufen
        /// </summary>
        ToolStripMenuItem GetMenuItemEreignisIDBFloeschen();

        /// <summary>
        /// Das Item zum Einzellauf des markierten Ereignises, dass die automatisierung auslösen soll, abrufen
        /// </summary>
        ToolStripMenuItem GetMenuItemEinzellauf();

        /// <summary>
        /// LabelAnzahl holen
        /// </summary>
        ToolStripStatusLabel LabelAnzahl { get; }

        /// <summary>
        /// LabelGefiltert holen
        /// </summary>
        ToolStripStatusLabel LabelGefiltert { get; }

        /// <summary>
        /// Originalanzahl Ereignisse
        /// </summary>
        int AnzahlEreignisseOrigin { get; }

        /// <summary>
        /// Anzahl angezeigter Ereignisse
        /// </summary>
        int AnzahlEreignisse { get; }

        /// <summary>
        /// Anzahl Ereignisse Liste
        /// </summary>
        List<Evdania.Extran.Data.DataObjects.RegenEreignisDO> Ereignisliste { get; }
    }

    /// <summary>
    /// Metagruppen-Formular
    /// </summary>
    public interface IFrmMetagruppe
    {
        /// <summary>
        /// Gives the form's system as its base type.
        /// </summary>
        Evdania.Business.Framework.EvdaniaSystem ExtranSystem { get; }

        Evdania.Business.Framework.BusinessEntity CurrentEntity { get; set; }

        /// <summary>
        /// refreshGrid decides whether the grid is reloaded after the change.
        /// </summary>
        void ChangeCurrentEntity(Evdania.Business.Framework.BusinessEntity newEntity, bool refreshGrid);

        bool CheckName();

        UCMetagruppe UcMetagruppe { get; }

        UCNameKommentar UcNameKommentar { get; }

        BindingNavigator BindingNavigator1 { get; }

        void EnableUserControlsMe(bool enable);

        void ValidateCurrentEntity();
    }

    /// <summary>
    /// Formular für Serien-Parametersätze
    /// </summary>
    public interface IFrmSerienParametersatz
    {
        /// <summary>
        /// null is allowed; it passes no decision on staying in the settings view.
        /// </summary>
        void DoSerieErzeugen(bool? stayInViewVorgaben);

        void InitErgebnisanzeige();

        bool CheckEntityName();

        void ValidateCurrentEntity();
    }

    /// <summary>
    /// Benutzerdefinierte Aktionen beim Start einer Simulation
    /// </summary>
    public interface IBelsaRixCustomActions
    {
        /// <summary>
        /// Called with the process id and result name of the started simulation.
        /// </summary>
        void OnProcessStarted(int processId, string resultName);
    }

    /// <summary>
    /// Values give the order of the views, starting at 0.
    /// </summary>
    public enum EViewState : int
    {
        e0Art = 0,
        e1EreignisAuswahl = 1,
        e2EreignisAnzeige = 2,
        e3SimVorbereitung = 3,
        e4Auswertung = 4
    }

    /// <summary>
    /// The same kind of steps as EViewState but with values shifted down by one, so the two enums
    /// cannot be cast into each other directly.
    /// </summary>
    internal enum EViewStateOtKoe : int
    {
        e1VorgabenOtterKoeniger = 0,
        e2EreignisAnzeige = 1,
        e3SimVorbereitung = 2,
        e4Auswertung = 3
    }

    /// <summary>
    /// Ordered from the shortest to the longest period.
    /// </summary>
    public enum EZeitraum : int
    {
        Tag = 0,
        Woche = 1,
        Monat = 2,
        Jahr = 3
    }

    #region / HUB-Update-Search Exit-Codes /

    /// <summary>
    /// Mögliche ExitCodes des UpdateSearchers
    /// </summary>
    public enum EvdaniaHub_SearchUpdateCliExitCodes : int
    {
        /// <summary>
        /// ExitCodes das auf das SearchUpdate mit Wait-parameter nicht gewartet wird
        /// </summary>
        HasntWaitingForResult = -3,

        /// <summary>
        /// SearchUpdate nicht installiert
        /// </summary>
        NotInstalled = -2,

        /// <summary>
        /// SearchUpdate erfolgreich
        /// </summary>
        Success = 0,

        /// <summary>
        /// UpdatesearchFailed
        /// </summary>
        UpdateSearchFailed = 1,

        /// <summary>
        /// UnknownError
        /// </summary>
        UnknownError = 2,

        /// <summary>
        /// Serivce update available
        /// </summary>
        ServiceUpdateAvailable = 4,

        /// <summary>
        /// Funktional update available
        /// </summary>
        FunctionalUpdateAvailable = 8,

        /// <summary>
        /// Service and Funktional Updates available
        /// </summary>
        ServiceAndFunctionalUpdatesAvailable = 12
    }
    #endregion
}

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// SQL-Abfragen für SqlResultAccessor/Auswertung
    /// </summary>
    public static class SqlQueries
    {
        /// <summary>
        /// Abfrage für Trockenwetterabfluss-Fließzeit, Auswertung ganz Tab
        /// </summary>
        public const string DurchflussTrockenQuery = "SELECT Name, DurchflussTrocken FROM Rohr UNION " +
            "SELECT Name, DurchflussTrocken FROM Pumpe UNION " +
            "SELECT Name, DurchflussTrocken FROM Wehr UNION " +
            "SELECT Name, DurchflussTrocken FROM Schieber UNION " +
            "SELECT Name, DurchflussTrocken FROM Drossel UNION " +
            "SELECT Name, DurchflussTrocken FROM GrundSeitenauslass UNION " +
            "SELECT Name, DurchflussTrocken FROM QRegler UNION " +
            "SELECT Name, DurchflussTrocken FROM HRegler";

        /// <summary>
        /// Abfrage für Leitungsstatistik-Tab
        /// </summary>
        public const string ZebevRohrQuery = "SELECT Name, Profiltyp, Geometrie1, Planungsstatus FROM Rohr";

        /// <summary>
        /// Abfrage für Maximalwerte-Auswertung-Tab, Volumen wird extra in QueryItem angegeben
        /// </summary>
        public const string GanglinieVolumenQuery = "SELECT Kante, GanglinieVolumen FROM LAU_MAX_EL";

        /// <summary>
        /// Abfrage für Extran-Transportelement-Auswertung (Grafisch und in Karte)-Tab
        /// </summary>
        public const string GanglinieDurchflussMinMaxQuery = "SELECT Kante, MAX(Durchfluss) as DurchflussMax, MIN(Durchfluss) as DurchflussMin FROM LAU_GL_EL GROUP BY Kante";
    }
}

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Verteilung der Einwohner
    /// </summary>
    public enum EVerteilung
    {
        /// <summary>
        /// Verteilung über Anzahl der Haltungen
        /// </summary>
        Arithmetisch,

        /// <summary>
        /// Verteilung über Länge der Haltungen
        /// </summary>
        Laengenproportional
    }
}
