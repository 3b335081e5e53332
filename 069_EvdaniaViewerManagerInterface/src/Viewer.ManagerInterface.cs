using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using HEManagerInterface;
using Evdania.Basestructures;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gis.Interfaces;
using HE_Viewer.MapElements;
using NetTopologySuite.Geometries;
using System.Drawing;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;


namespace Evdania.Viewer.ManagerInterface
{
    /// <summary>
    /// Typen für das ViewerManager-Interface
    /// </summary>

    /// <summary>
    /// Eigenschaften / Einstellungen zur Darstellung im View.
    /// </summary>
    public struct DarstellungEinstellungen
    {
        #region Properties
        /// <summary>
        /// Flag, welches angibt, ob der View auf Basis der gespeicherten Sichtfenstereinstellungen aufgebaut werden soll.
        /// </summary>
        public bool isViewSaved;
        /// <summary>
        /// Ausdehung des Sichtfensters aus den gespeicherten Sichtfenstereinstellungen.
        /// </summary>
        public double docScale;
        /// <summary>
        /// Höhe des Sichtfensters aus den gespeicherten Sichtfenstereinstellungen.
        /// </summary>
        public double docHeight;
        /// <summary>
        /// Linke untere Koordinate  X des Sichtfensters aus den gespeicherten Sichtfenstereinstellungen.
        /// </summary>
        public double docPosX;
        /// <summary>
        /// Linke untere Koordinate Y des Sichtfensters aus den gespeicherten Sichtfenstereinstellungen.
        /// </summary>
        public double docPosY;
        #endregion
    }


    /// <summary>
    /// Viewermanager Fabrik
    /// </summary>
    public class ViewerManagerFabrik
    {
        /// <summary>
        /// Liefert eine Instanz des Viewermanagers.
        /// Alle Gui-Elemente des Viewermanager werden initialisiert.
        /// </summary>
        /// <param name="configPath">Der Pfad der XML-Konfiguration</param>
        /// <param name="logfile">Ziehlpfad der Logdatei</param>
        /// <returns>eine Instanz des ViewerManagers.</returns>
        public static IViewerManagerEx GetViewerManagerFull(string configPath, string logfile)
        {
            // The core assembly is loaded by file name at runtime rather than referenced, so this
            // library compiles without it. The two strings must match the core's file name and the
            // full type name of its ViewerManager. The arguments must match a constructor taking
            // the configuration path and the log file path, in that order. Any failure in creating
            // the instance or casting it returns null, so callers must check the result.
            return GetInterface<IViewerManagerEx>("HE-Viewer.Core.dll", "Evdania.Viewer.Core.ViewerManager", new object[] { configPath, logfile });
        }

        #region Private Methoden
        /// <summary>
        /// Liefert eine Instanz des Viewerinterface.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dllName">Der Name der Assembly</param>
        /// <param name="klassenName">Der Namespace.Klassenname  der Implemetation.</param>
        /// <returns>eine Instanz</returns>
        private static T GetInterface<T>(string dllName, string klassenName)
        {
            // This call sits outside the try block, so an exception from the last load attempt in
            // GetDll reaches the caller instead of turning into a null result.
            Assembly dllAssembly = GetDll(dllName);

            T instance = default(T);

            try
            {
                // Returns null when the type is not found. An instance that does not implement T
                // throws on the cast and ends up as the default value in the catch.
                instance = (T)dllAssembly.CreateInstance(klassenName);
            }
            catch
            {
                // Every exception from creating the instance is swallowed here, including
                // exceptions from its constructor, so the cause is lost and the caller only sees
                // the default value.
                instance = default(T);
            }

            return instance;
        }

        /// <summary>
        /// Liefert eine Instanz des ViewermangerInterface.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dllName">Der Name der Assembly</param>
        /// <param name="klassenName">Der Namespace.Klassenname  der Implemetation.</param>
        /// <param name="constructorArgs">Parameter des Constructors.</param>
        /// <returns>eine Instanz</returns>
        private static T GetInterface<T>(string dllName, string klassenName, object[] constructorArgs)
        {
            // As in the overload without arguments, a load failure is not caught here and
            // propagates to the caller.
            Assembly dllAssembly = GetDll(dllName);

            T instance = default(T);

            try
            {
                // The type name is matched ignoring case (second argument true). The argument
                // array is matched against the public constructors by count and type. A mismatch
                // or an exception in the constructor is caught below and gives the default value.
                instance = (T)dllAssembly.CreateInstance(klassenName, true, BindingFlags.Default, null, constructorArgs, null, null);
            }
            catch
            {
                // A constructor that throws, for example on a bad config path, looks the same to
                // the caller as a missing type: both give the default value.
                instance = default(T);
            }

            return instance;
        }

        /// <summary>
        /// Liefert eine Instanz des angefragten Assemblie.
        /// </summary>
        /// <param name="dllName">Der gewünschte Name der Assembly.</param>
        /// <returns>Eine Assemblieinstanz.</returns>
        private static Assembly GetDll(string dllName)
        {
            Assembly a = null;

            // Assemblies already in the AppDomain are reused first, so the same assembly is not
            // loaded twice.
            foreach (Assembly ass in AppDomain.CurrentDomain.GetAssemblies())
            {
                // FullName is compared with plain ordinal string equality, so only an exact match
                // reuses a loaded assembly.
                if (ass.FullName == dllName)
                {
                    a = ass;
                    break;
                }
            }

            if (a == null)
            {
                // The lookup is anchored to the directory of this contract library, not the
                // process working directory, so the core is expected to sit next to this DLL.
                FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
                string dirModulAssembly = fi.DirectoryName;

                try
                {
                    // The path is built with a backslash, which follows the Windows Forms target
                    // of this library.
                    a = Assembly.LoadFrom(dirModulAssembly + "\\" + dllName);
                }
                catch (Exception)
                {
                    // Fallback: the bare name is resolved against the current working directory.
                    // If this load also fails, its exception is not caught and leaves GetDll.
                    a = Assembly.LoadFrom(dllName);
                }
            }

            // Never null when this point is reached: either an assembly was found, a load
            // succeeded, or an exception was thrown.
            return a;
        }

        /// <summary>
        /// Prüft, ob eine Assemblie oder Datei vorhanden ist.
        /// </summary>
        /// <param name="dllName">Der Name der Assembie</param>
        /// <returns></returns>
        public static bool ExistAssembly(string dllName)
        {
            // Checks only the directory of this library. It ignores assemblies already loaded and
            // the working-directory fallback that GetDll uses, so a false result does not prove
            // that GetDll would fail.
            FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);
            string dirModulAssembly = fi.DirectoryName;
            // File.Exists returns false, rather than throwing, for an invalid or inaccessible
            // path.
            return File.Exists(dirModulAssembly + "\\" + dllName);
        }
        #endregion
    }


    /// <summary>
    /// Delegat zur Einstellung der Gui für eine aktive DB.
    /// </summary>
    /// <param name="db"></param>
    public delegate void SetGuiForActiveDatabase(string db);

    /// <summary>
    /// Interface eines Viewermanager
    /// </summary>
    /// <remarks>
    /// Deprecated: Zusätzliche Funktionalität in IViewerManagerEx ausgelagert
    /// </remarks>
    public interface IViewerManager
    {

        /// <summary>
        /// Aktive SqlLite-Datenbank
        /// </summary>
        string ActiveDatabase
        {
            get;
        }

        /// <summary>
        /// Setzt die Inforation in der Statusbar
        /// </summary>
        /// <param name="text">Der Text</param>
        void SetInfoText(string text);

        /// <summary>
        /// Setzt die Anzahl die in der TAbelle entahlten Objekte.
        /// </summary>
        /// <param name="text">Der Text.</param>
        void SetLabelAnzahlText(string text);

        /// <summary>
        /// Setzt die aktive Datenbank
        /// </summary>
        /// <param name="database">Die Datenbank</param>
        /// <returns>O.k./Fehler</returns>
        bool SetActiveDatabase(string database);

        /// <summary>
        /// Zeigt eine Tabelle an.
        /// </summary>
        /// <param name="tableName">Der Tabellenname</param>
        /// <param name="Db">Die Database</param>
        /// <param name="titel">Der Titel</param>
        /// <param name="bIsTable">Tabelle (true) / View (false)</param>
        /// <param name="ucManager">Der UserControl-Manager</param>
        UserControl ShowTable(string tableName, string Db, string titel, bool bIsTable, IUcManager ucManager);
        /// <summary>
        /// Schliesst die  geöffnete Datei> 
        /// Löscht die Liste der verfügbaren SqlLite, Filtereinstellung etc..
        /// </summary>
        /// <returns></returns>
        void FileClose();

        
    }
 
    /// <summary>
    /// Erweiterung des BimViewerManager-Interface 
    /// <see cref=" Evdania.Viewer.ManagerInterface.IViewerManager"/>
    /// </summary>
    public interface IViewerManagerEx : IViewerManager
    {
           
        /// <summary>
        /// Delegate zur setzung der Gui für eine aktive Datenbank 
        /// </summary>
        SetGuiForActiveDatabase DelegateSetGuiForActiveDatabase
        {
            set;
        }

        /// <summary>
        /// Aktuell aktiver Ergebnistyp
        /// </summary>
        string ActiveResultType
        { get; }

        /// <summary>
        /// Liste der offenen Datenbanken
        /// </summary>
        List<string> DatabaseList
        { get; }

        /// <summary>
        /// Liste der offenen Datenbanken
        /// </summary>
        public List<IResultDatabase> ResultDatabaseList
        { get; }

        /// <summary>
        /// Schließt die ausgewählte Datenbank
        /// </summary>
        /// <param name="database">Die Datenbank</param>
        void CloseDatabase(List<string> listDatabases);

        /// <summary>
        /// Schließt alle Datenbanken
        /// </summary>
        /// <param name="database">Die Datenbank</param>
        void CloseAllDatabases();


        /// <summary>
        /// Schließt alle Fenster
        /// </summary>
        void CloseAllWindows();

        /// <summary>
        /// Mögliche Ergebnistypen eine Datenbank.
        /// </summary>
        /// <returns>Die Liste der möglichen Ergebnistypen.</returns>
        List<string> GetResultTypeList();

        /// <summary>
        /// Funktion der akuellen Ergebnisdatenbank
        /// </summary>
        /// <returns></returns>
        string GetResultFunction();

        /// <summary>
        /// Key der Funktion der akuellen Ergebnisdatenbank
        /// </summary>
        /// <returns></returns>
        string GetResultFunctionKuerzel();

        /// <summary>
        /// Liefert die Datastruktur zu den Ergebnistypen.
        /// </summary>
        Dictionary<string, List<string>> ResultTypeLists
        {
            get;
        }


        /// <summary>
        /// Liefert die Versionsnummer.
        /// </summary>
        /// <returns>Die Versionsnummer</returns>
        string GetVersion();


        /// <summary>
        /// Öffnet die Datenbank
        /// </summary>
        /// <param name="sqllist">Eine Liste der SqlLite-Datenbanken</param>
        /// <returns>O.K./Fehler</returns>
        /// <returns>O.K./Fehler</returns>
        bool OpenDatabase(List<string> listDatabases);

        /// <summary>
        /// Setzt den aktuell aktiven Ergebnistyps.
        /// </summary>
        /// <param name="resultType">Die Beschreibung des Ergebnistypen.</param>
        /// <returns>O.K./Fehler</returns>
        bool SetActiveResultType(string resultType);


        /// <summary>
        /// Aktuell aktiver Ergebnistyp
        /// </summary>
        UserControl ShowCurve(string elementName, ElementType elementType, string variable2Name, string curve, string Db, IUcManager ucManager);


        /// <summary>
        /// Liefert eine Liste der möglichen Ganglinien.
        /// </summary>
        /// <param name="elementtyp">Der Elementtyp.</param>
        /// <param name="resultType">Der  Ergebnistyp.</param>
        /// <returns>Liste der  Ganglinien.</returns>
        List<string> GetCurveList(ElementType elementtype, string resultType);
        
        
        /// <summary>
        /// Zeigt den ReportAssistenten an.
        /// </summary>
        /// <returns>Aktion erfolgreich true, Aktion abegebrochen false </returns>
        bool ShowReportAssistant();

        /// <summary>
        /// Zeigt den CurveManger an.
        /// </summary>
        /// <returns>Aktion erfolgreich true, Aktion abegebrochen false </returns>
        bool ShowCurveManager(GetUcManager ucManagerDelegate);

        
        /// <summary>
        /// Zeigt den MassDataAnalysis an.
        /// </summary>
        void ShowMassDataAnalysis();

        /// <summary>
        /// Icon des ViewerManagers
        /// </summary>
        Icon Icon
        {
            get;set;
        }

        /// <summary>
        /// Adds the opened window  to the viewer 
        /// </summary>
        /// <param name="ucManager"></param>
        void AddWindow(IUcManager ucManager);

        /// <summary>
        /// Removes the  window from the viewer 
        /// </summary>
        /// <param name="ucManager"></param>
        void RemoveWindow(IUcManager ucManager);

        /// <summary>
        /// Loades the settings
        /// </summary>
        void LoadSettings();

        /// <summary>
        /// Identifies and sets the User controls of the viewer manager
        /// </summary>
        /// <param name="uc_TreeView"></param>
        void SetTreeViewControl(IUcTreeView uc_TreeView, bool isInterneDarstellung, string prefixActiveDbNode, bool isContextMenuItemInfo, bool isContextMenuItemCloseDb, bool isChangeActDbAllowed);

        /// <summary>
        /// Zeigt den InfobDialog für SQLite- Datenbanken an 
        /// </summary>
        void ShowIDBFInfoDialog();

        /// <summary>
        /// Biset der ajhnlame für den Baum in einer ViewerView ein.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        string GetTreeViewName(string fileName);

        /// <summary>
        /// Einstellungen Abflussplot
        /// </summary>
        /// <returns></returns>
        UserControl GetEinstellungenGanglinien();

        /// <summary>
        /// Zentraler Speicherort für Einstellungenn
        /// </summary>
        string SaveDirectoryEinstellungen
        {
            get;set;
        }

        /// <summary>
        /// Liefert das Verzeichns der CommonAppData
        ///</summary>
        ///<returns>Das Verzeichnis</returns>
        string CommonAppDataPath
        {
            get;set;
        }

        /// <summary>
        /// Objekt einer Suche, die man im aktiven Netzansicht/Übersicht markieren soll.
        ///</summary>
        object SucheInNetzansicht
        {
            get;set;
        }

        /// <summary>
        /// Anzeiger ob die aktive Datenbank eine GIPS-Datenbank ist.
        /// </summary>
        bool IsGips
        {
            get;set;
        }

        /// <summary>
        /// Ergebnisfunktionskonfigurationen 
        ///</summary>
        public List<IResultConfig> ResultConfigList
        {
            get;
        }

    }


    /// <summary>
    /// Interface eines View's 
    /// </summary>
    public interface IViewerView
    {
        /// <summary>
        /// Gezeichnete Elemente.
        /// </summary>
        IMapProperties Map
        { get; }

        #region Einstellungen

        /// <summary>
        /// Gets or sets ignoriere0Koordinaten.
        /// </summary>
        bool Ignoriere0Koordinaten
        {get;set;}

        /// <summary>
        /// Koordinatensystem  (EPSG)
        /// </summary>
        int? KBSAuthorityCode
        {get;set;}

        /// <summary>
        /// Die verwendetet HBS-Transformation
        /// </summary>
        EHbs HBS
        {get;set;}
        #endregion

        #region Bild

        /// <summary>
        /// Tells whether any element is currently selected in the view.
        /// </summary>
        bool ExistsSelection
        {
            get;
        }

        /// <summary>
        /// Captures the current view as a bitmap. The caller owns the returned Bitmap and must
        /// dispose it.
        /// </summary>
        Bitmap GetBitmap();

        /// <summary>
        /// Renders an image of width by height pixels of the map area starting at x, y with the
        /// extent viewWidth by viewHeight in map units, independent of the visible viewport. The
        /// caller disposes the result.
        /// </summary>
        Task<Bitmap> GetBitmapAsync(int width, int height, double x, double y, double viewWidth, double viewHeight);
        #endregion

        #region Einfärbung

        /// <summary>
        /// Gets EinfaerbungKanteWidth.
        /// </summary>
        float EinfaerbungKanteWidth
        {get;}

        /// <summary>
        /// Gets EinfaerbungKnotenSize.
        /// </summary>
        float EinfaerbungKnotenSize
        {get;  }

        /// <summary>
        /// Löscht alle selektierten Elemente.
        /// </summary>
        void NetzansichtClearSelection();

        /// <summary>
        /// Flagtelemente, so dass diese überzeichnet werden.
        /// </summary>
        /// <param name="liste">Liste der Flaggelemente.</param>
        void SelectLinks(List<string> liste);
        
        /// <summary>
        /// Flagtelemente, so dass diese überzeichnet werden.
        /// </summary>
        /// <param name="liste">Liste der Flaggelemente.</param>
        void SelectNodes(List<string> liste);

        /// <summary>
        /// Liste der Elemnete
        /// </summary>
        /// <returns>Liste der Namen</returns>
        HashSet<string> GetNetzansichtNodes();

        /// <summary>
        /// Liste der Elemnete
        /// </summary>
        /// <returns>Liste der Namen</returns>
        HashSet<string> GetNetzansichtEdges();

        /// <summary>
        /// Färbt Elemnte in der Grafik mit definiten Werten farblich ein.
        /// </summary>
        /// <param name="zuordnungKnoten">Zuordnung der Knoten. (Vergangener Fix zur Mehrfareb-Beschriftung, vor Einfärben werden alle Visibilities auf true gesetzt => führt zu Probleme in "Besonderen Einstellungen")</param>
        /// <param name="zuordnungKanten">Zuordnung der Kanten.</param>
        /// <param name="zuordnungEinzelflaechen">Zuordnung der Einzelflächen.</param>
        /// <param name="zuordnungEinzugsflaechen">Zuordnung der Einzugsflächen.</param>
        /// <param name="zuordnungStrassenablaeufe">Zuordnung der Straßenabläufe.</param>
        /// <param name="reset">Soll die Farbeinstellungen resetet weden Ja/Nein.</param>
        void Einfaerben(Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten, Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen, Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe, bool reset);

        /// <summary>
        /// Färbt alle Elemente wieder ein.
        /// </summary>
        void Einfaerben();

        /// <summary>
        /// Färbt alle Elemente wieder ein.
        /// </summary>
        /// <param name="subKategorie">Kategorie der einzufärbenden Elemente</param>
        void ResetColor(ESubKategorie subKategorie);

        /// <summary>
        /// Färbt alle Elemente wieder ein.
        /// </summary>
        void ResetColor();
        #endregion

        #region Elemente

        /// <summary>
        /// Content is rebuilt in the order ClearContent, CreateLayers, PrepareAdd, the AddElement
        /// calls, and then FinishedAdd.
        /// </summary>
        void ClearContent();
        void CreateLayers();
        void PrepareAdd();
        void Refresh();
        /// <summary>
        /// applyScheme chooses whether the colour scheme is applied once all elements have been
        /// added.
        /// </summary>
        void FinishedAdd(bool applyScheme);
        /// <summary>
        /// The provider receives an element id and returns the tooltip text for it.
        /// </summary>
        void SetTooltipProvider(Func<int, string> tooltipProvider);
        void SetAllLayerVisbility(bool visible);
        void ZoomFitMapGroups(bool calcExtentSchachtElemente, bool calcExtentTransportelemente, bool calcExtentFlaechenobjekte, bool calcExtentSonstigeElemente, bool calcExtentHintergrundkarten);
        /// <summary>
        /// groesseRand sets the size of the margin added around the computed extent. The flags
        /// choose which element groups count towards that extent.
        /// </summary>
        void ZoomFitMapGroups(bool calcExtentSchachtElemente, bool calcExtentTransportelemente, bool calcExtentFlaechenobjekte, bool calcExtentSonstigeElemente, bool calcExtentHintergrundkarten, int groesseRand);
        /// <summary>
        /// ZoomToObj changes the scale to show the object, while PanToObj only moves the view. Both
        /// find the object by its name together with its object type.
        /// </summary>
        void ZoomToObj(string name, EObjekttyp objekttyp);
        void PanToObj(string name, EObjekttyp objekttyp);
        /// <summary>
        /// The viewport is given by a corner point and an extent in map units.
        /// </summary>
        void SetViewpoint(double x, double y, double width, double height);
        ProduktabhaengigeEinstellung Einstellungen
        { get; set; }
        FesteProduktabhaengeEinstellung FesteEinstellungen
        { get; }
        #endregion

        #region Add Top Layer

        void AddElement(IBasemapProperties basemapProperties);
        void AddElement(IGeoImage geoImage);
        void AddElement(IEvdaniaShapeFile shapefile);
        void AddElement(IGeometrieObjekt element);
        void AddRainRasterLayer(EvdaniaRaster raster, string layerName, float opacity);

        void AddImageLayer(MapImage image);
        /// <summary>
        /// The link is built from the names of its upper and lower nodes and an explicit geometry.
        /// </summary>
        MapLink CreateLinkFromNodes(int elementtyp, string oben, string unten, Geometry geometry);
        Dictionary<string, HE_Viewer.MapElements.MapNode> GetNodeDictionary();
        /// <summary>
        /// Returns the names of the selected elements of type T only.
        /// </summary>
        List<string> GetListSelected<T>() where T : MapElement;
        void SetLayerDefinition(string layerDefinition);
        void SetStandardLayerDefinition(string name);
        /// <summary>
        /// IgnoreLayerEvents and ListenToLayerEvents are meant to be used in pairs around bulk
        /// layer changes, so handlers do not fire once per change.
        /// </summary>
        void IgnoreLayerEvents();
        void ListenToLayerEvents();
        /// <summary>
        /// Sets the node size and edge width used when colouring. They are read back through
        /// EinfaerbungKnotenSize and EinfaerbungKanteWidth.
        /// </summary>
        void SetEinfaerbeEinstellungen(double knotenSize, double kanteWidth);
        MapElement GetElementById(int id);
        MapElement GetElementByName(string name, EObjekttyp objekttyp);
        /// <summary>
        /// Returns the kind and type of an element through out parameters, looked up by its numeric
        /// id.
        /// </summary>
        void GetArtById(int id, out int art, out int typ);
        List<string> KnotenTypen
        {
            get;
        }
        List<string> KantenTypen
        {
            get;
        }
        #endregion

    }

    /// <summary>
    /// Typen eines Objektes im View
    /// </summary>
    public enum EObjekttyp
    {
        /// <summary>
        /// Undefiniert
        /// </summary>
        Undefiniert,
        /// <summary>
        /// Kante
        /// </summary>
        Kante,
        /// <summary>
        /// Knoten
        /// </summary>
        Knoten,
        /// <summary>
        /// Einzeleinleiter
        /// </summary>
        Einzeleinleiter,
        /// <summary>
        /// Aussengebiet
        /// </summary>
        Aussengebiet,
        /// <summary>
        /// Bauwerk
        /// </summary>
        Bauwerk,
        /// <summary>
        /// Regenschreiber
        /// </summary>
        Regenschreiber,
        /// <summary>
        /// Einzelflaeche
        /// </summary>
        Einzelflaeche,
        /// <summary>
        /// Einzugsflaeche
        /// </summary>
        Einzugsflaeche,
        /// <summary>
        /// Regenwasserbehandlung
        /// </summary>
        Regenwasserbehandlung,
        /// <summary>
        /// Strassenablauf
        /// </summary>
        Strassenablauf,
        /// <summary>
        /// Flurstück
        /// </summary>
        Flurstueck,
        /// <summary>
        /// Notiz
        /// </summary>
        Notiz,
    }

    /// <summary>
    /// Netzelement
    /// </summary>
    public enum ElementType
    {
#pragma warning disable 1591
        Rohr,
        Wehr,
        Pumpe,
        Grundseitenauslass,
        Schieber,
        Qregler,
        Hregler,
        Drossel,
        Knoten,
        Speicherschacht,
        Auslass,
        Versickerungselement,
        AG,
        // Names 118/119's code uses from older schemes
        Abfluesse, AussengebietGanglinie, Durchflusszeitreihen, GEV, Hydrographen, Level, Niederschlag, Pruefbauwerk,
        Speicherzeitraeume, Spitzenabflusszeitpunkte, Volumen, Wasserhaushaltgroessen, Zusatzhydrograph
#pragma warning restore 1591
    }

    /// <summary>
    /// Wraps a network-view document so that callers can clear it without knowing its concrete
    /// type.
    /// </summary>
    public interface IGoDocumentWrapper
    {
        void Clear();
    }

    /// <summary>
    /// Schnittstelle zur Einfärbung einer Netzansicht,zur Selektion von Objektne im Netz, des Sichtfenster Netzansichten.
    /// Wird verwendet zur Darstellung von Suchergebnissen, Löschugen , etc.
    /// </summary>
    public interface IGoViewNetzansicht
    {
        /// <summary>
        /// Ignoriert oder darstellt die Elemente, die keine vollständigen Koordinaten besitzen.
        /// </summary>
        bool Ignoriere0Koordinaten { set; get; }
        
        /// <summary>
        /// Anzahl der selektierten Objekte.
        /// </summary>
        int SelectionCount { get; }

        /// <summary>
        /// Selektierte Knoten
        /// </summary>
        IEnumerable<string> SelectedNodes { get; }

        /// <summary>
        /// Selektierte Haltungen
        /// </summary>
        IEnumerable<string> SelectedLinks { get; }

        /// <summary>
        /// Die allgemeinen Darstellungseinstellungen.
        /// </summary>
        ProduktabhaengigeEinstellung Einstellungen { get; }

       
        /// <summary>
        /// Die produktabhängige Darstellungseinstellung.
        /// </summary>
        FesteProduktabhaengeEinstellung FesteEinstellungen { get; }

        /// <summary>
        /// Löscht alle selektierten Elemente.
        /// </summary>
        void NetzansichtClearSelection();

        /// <summary>
        /// Flagtelemente, so dass diese überzeichnet werden.
        /// </summary>
        /// <param name="liste">Liste der Flaggelemente.</param>
        void SelectLinks(List<string> liste);

        
        /// <summary>
        /// Flagtelemente, so dass diese überzeichnet werden.
        /// </summary>
        /// <param name="liste">Liste der Flaggelemente.</param>
        void SelectNodes(List<string> liste);

        /// <summary>
        /// Färbt Knoten in der Grafik mit definiten Werten farblich ein.
        /// </summary>
        /// <param name="zuordnungKnoten">Dictionary mit Name und Farbe.</param>
        /// <param name="reset">Sollen die Einstellungen resetet werden.</param>
        void EinfaerbenKnoten(Dictionary<string, EvdaniaColor> zuordnungKnoten, bool reset);

        /// <summary>
        /// Färbt Kanten in der Grafik mit definiten Werten farblich ein.
        /// </summary>
        /// <param name="zuordnungKanten">Dictionary mit Name und Farbe.</param>
        /// <param name="reset">Sollen die Einstellungen resetet werden.</param>
        void EinfaerbenKanten(Dictionary<string, EvdaniaColor> zuordnungKanten, bool reset);


        /// <summary>
        /// Färbt alle Elemente wieder ein.
        /// </summary>
        void ResetColor();

        /// <summary>
        /// The type parameter T selects the kind of view object returned. The objects are returned
        /// as a list.
        /// </summary>
        List<T> GetNetzansichtObjects<T>();
        List<T> GetNetzansichtLinks<T>();
        List<T> GetNetzansichtNodes<T>();

        void ClearDocument();

        IGoDocumentWrapper GetNewDocument();

        void SaveBitmap(string dateiname);

        /// <summary>
        /// isNetzGelesen is passed by reference so the view can report back whether the network has
        /// been read. darstellungEinstellungen is copied because it is a struct, so changes made
        /// inside are not seen by the caller. When isViewSaved is false, the saved position and
        /// scale fields in it are meant to be ignored.
        /// </summary>
        bool ShowNetzansicht(IGoDocumentWrapper document, bool erzwingeNeuzeichnen, DarstellungEinstellungen darstellungEinstellungen, ref bool isNetzGelesen, bool returnToLastZoomScaleState, bool keepEELState);
    }

    /// <summary>
    /// Schnittstelle zur Anzeige und Verwaltung von Längsschnitten.
    /// </summary>
    public interface ILaengsschnitthelper
    {
        /// <summary>
        /// Prüft, ob eine Datenbank verfügbar ist.
        /// </summary>
        /// <returns>Datenbank verfügbar Ja/Nein</returns>
        bool CheckIsDbAvailable();

        /// <summary>
        /// Zeigt einen Längsschnitt an.
        /// </summary>
        /// <param name="id">Die Id.</param>
        /// <param name="laengsschnittDefintion">Die Längsschnittdefinition.</param>
        void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion);

        /// <summary>
        /// Der Name der Datenbank
        /// </summary>
        string DatenbankName
        { get; }

        /// <summary>
        /// Speichert den Pfad der Projekteinstellung in der Datenbank.
        /// </summary>
        /// <param name="fileName">Der Dateiname.</param>
        /// <param name="projEinstellgLaengsschnitt">Die Projekteinstellung des Längsschnitts.</param>
        /// <returns>O.K./Fehler</returns>
        bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt);

        /// <summary>
        /// Löscht den Pfad der Projekteinstellung in der Datenbank.
        /// </summary>
        /// <param name="relDateipfad">Der relative Dateipfad.</param>
        void DeleteProjEinstPathInDB(string relDateipfad);

        /// <summary>
        /// Liefert den gültigen relativen Dateipfad der Längsschnittdatei.
        /// </summary>
        /// <returns>Der relative Dateipfad</returns>
        string GetIsRelDateipfadLaengsschnittdateiValid();

        /// <summary>
        /// Gruppiert einen Längsschnitt.
        /// </summary>
        /// <param name="bezeichnung">Die Bezeichnung.</param>
        /// <param name="kommentar">Der Kommentar.</param>
        /// <param name="laengsschnittDefinition">Die Längsschnittdefinition.</param>
        void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefinition);
    }

    /// <summary>
    /// Schnittstelle zum Zurücksetzen der Einfärbung.
    /// </summary>
    public interface IResetColor
    {
        /// <summary>
        /// Färbt alle Elemente wieder ein.
        /// </summary>
        void ResetColor();
    }

    /// <summary>
    /// Schnittstelle des Baums der Datenbanken im Viewer.
    /// </summary>
    public interface IUcTreeView
    {
        /// <summary>
        /// Interne Darstellung Ja/Nein
        /// </summary>
        bool IsInterneDarstellung
        {
            set;
        }

        /// <summary>
        /// Der zugehörige Viewermanager
        /// </summary>
        IViewerManager ViewerManager
        {
            set;
        }
    }
}
