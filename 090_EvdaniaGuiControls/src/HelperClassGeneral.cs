using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Evdania.Basestructures;
using System.Diagnostics;
using System.Threading;
using System.Resources;

using System.Text.RegularExpressions;

using Evdania.ProgramManagement;

using System.Drawing;
using System.Globalization;

using C1.Win.TrueDBGrid;



namespace Evdania.Gui.Controls
{
    public class HelperClassGeneral : HelperClassBase
    {
        public const string HystemExperte = "HystemExperte";
        public const string ExtranExperte = "ExtranExperte";
        public const string Erweiterungen = "ShowErweiterungen";
        /// <summary>The project's comment (the variable 084's net file import and export read and write).</summary>
        public const string Kommentar = "Kommentar";
        public const string Schneeschmelze = "Schneeschmelze";
        public const string Koordinatensystem = "Koordinatensystem";
        public const string HoehenbezugssystemNeu = "HoehenbezugssystemNeu";
        public const string AnzahlHausAnschluesse = "AnzahlHausAnschluesse";
        public const string AnzahlStrassenAnschluesse = "AnzahlStrassenAnschluesse";

        public static int DefaultAnzahlHausAnschluesse = 10;
        public static int DefaultAnzahlStrassenAnschluesse = 5;

				
				//Lesen REvi aus Datei setzen
        public static string GetRevision()
        {
            string revi = string.Empty;
            try {
                string filepath = Path.Combine(HelperClassBase.StartupPath, "Support", "Revision.txt");
                using (StreamReader sr = new StreamReader(filepath)) {
                    string line;
                    // Read the first line of the file.
                    if ((line = sr.ReadLine()) != null) {
                        revi = line;
                    }
                }
            }
            catch (Exception /*e*/) {
                //ignore
            }

            // Also reached when the file exists but is empty or its first line is empty. If both
            // sources fail, an empty string is returned.
            if (revi == string.Empty) {
                try {
                    // GetCallingAssembly is the assembly whose code called GetRevision, so the
                    // fallback revision depends on the caller.
                    string location = System.Reflection.Assembly.GetCallingAssembly().Location;
                    var rvi = FileVersionInfo.GetVersionInfo(location);
                    int rev = rvi.FilePrivatePart;
                    return rev.ToString();
                }
                catch (Exception) {
                    //ignore
                }
            }
            return revi;
        }

        /// <summary>
        /// Built once per process with a new GUID, so each run writes its own layout files and a
        /// layout saved in one run is not found under the same name by the next.
        /// </summary>
        private static string filenameGridLayout = "_" + Guid.NewGuid().ToString() + "_EvdaniaTableLayout.xml";

        public static Version ProductVersion {get;set;}
        public static string CompanyName { get; set; }
        public static string ProductName { get; set; }
        /// <summary>
        /// returns the Path to the common app data at my.../CompanyName/ProgramName/Version
        /// </summary>
        /// <returns></returns>
        public static string GetCommonApplicationPath()
        {
            if (string.IsNullOrEmpty(CompanyName) || string.IsNullOrEmpty(ProductName))
                return null;
            return System.IO.Path.Combine(
                System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                CompanyName,
                ProductName,
                ProductVersion.ToString(2) //should work cause we load in the app constructor the CoponyName,product,version
                );
        }

        /// <summary>
        /// returns the Path to the local app data at my.../CompanyName/ProgramName/Version
        /// </summary>
        /// <returns></returns>
        public static string GetLocalApplicationPath()
        {
            return System.IO.Path.Combine(
                System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                CompanyName,
                ProductName,
                ProductVersion.ToString(2) //should work cause we load in the app constructor the CoponyName,product,version
                );
        }

        /// <summary>
        /// Dokuname erstellen und öffnen
        /// </summary>
        public static void ShowDokumentation(bool isEditor = true) {
            bool isFree = LizenzManager.ITWHPROGRAMM == Evdania.ProgramManagement.EvdaniaProgram.ViewerFree;
            // The editor always opens the DocFile manual, while the viewer picks the free or
            // licensed viewer manual. The language then picks DE or EN.
            ShowDocumentation(
                isEditor ? Gui.Controls.Properties.Settings.Default.DocFileDE : 
                    isFree ? Gui.Controls.Properties.Settings.Default.DocFileViewerFreeDE : 
                    Gui.Controls.Properties.Settings.Default.DocFileViewerDE, 
                isEditor ? Gui.Controls.Properties.Settings.Default.DocFileEN : 
                    isFree ? Gui.Controls.Properties.Settings.Default.DocFileViewerFreeEN : 
                    Gui.Controls.Properties.Settings.Default.DocFileViewerEN,
                ProduktSettings.Instance.Sprache
            );
        }

        /// <summary>
        /// Dokumentation öffnen
        /// </summary>
        /// <param name="documentationDE"></param>
        /// <param name="documentationEN"></param>
        /// <param name="sprache"></param>
        public static void ShowDocumentation(string documentationDE, string documentationEN, ESprache sprache) {
            try {
                string fileNameDE = documentationDE;
                // Every language other than German gets the English file.
                if (sprache != ESprache.Deutsch)
                    fileNameDE = documentationEN;

                // On .NET 8 UseShellExecute defaults to false. It must be true to open a document
                // with the application registered for its type.
                Process.Start(
                    new ProcessStartInfo(Path.Combine(HelperClassBase.StartupPath, @"Handbuch", fileNameDE))
                    { UseShellExecute = true, Verb = "open" });
            }
            catch (Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Configpath ermitteln
        /// </summary>
        public static string GetConfigFilePath() {
            return Path.Combine(HelperClassBase.StartupPath, @"config");
        }


        /// <summary>
        /// Enthaltene Texte aus eigenen Resource File lesen
        /// </summary>
        /// <param name="strXML"></param>
        /// <param name="rm"></param>
        public static string ReplaceDisplayTexts(string strXML, ResourceManager rm)
        {
            //welche anwender stecke sollen in der xml datei ersetzt werden
            Dictionary<string, string> m_ersetzungen = new Dictionary<string, string>();

            RegexOptions options = RegexOptions.IgnoreCase;
            Regex addr = new Regex(@"\{([^\{]+)\}", options);

            MatchCollection mc = addr.Matches(strXML);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    // Strips the braces, so "{Titel}" becomes key "Titel". Entries are keyed by
                    // the full match, so a placeholder occurring several times is looked up once.
                    string key = m.Value.Substring(1, m.Value.Length - 2);
                    if (!m_ersetzungen.ContainsKey(m.Value))
                    {
                        m_ersetzungen.Add(m.Value,
                            rm.GetString(key, System.Threading.Thread.CurrentThread.CurrentUICulture)
                        );
                    }
                }
            }

            //xml datei in sting builder lesen
            StringBuilder sbXML = new StringBuilder(strXML);
            //welche anwendertexte werden ersetzen
            foreach (KeyValuePair<string, string> kvpList in m_ersetzungen)
            {
                // A key missing from the resources or with empty text leaves the placeholder
                // unchanged. Replace swaps every occurrence.
                if (!string.IsNullOrEmpty(kvpList.Value))
                {
                    sbXML.Replace(kvpList.Key, kvpList.Value);
                }
            }

            return sbXML.ToString();
        }

        public static ESprache GetCurrenLanguage()
        {
            // Values:
            // de-De
            // de
            // en-US
            // en
            string lang = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            // TwoLetterISOLanguageName is already "de" or "en" for de-DE or en-US. Any other
            // language falls back to German.
            if (lang.Contains("de"))
                return ESprache.Deutsch;
            if (lang.Contains("en"))
                return ESprache.Englisch;
            return ESprache.Deutsch;
        }

        public static bool SetCurrentLanguage(ESprache Sprache,string strHelpfile)
        {
            return SetCurrentLanguage(Sprache, strHelpfile, false);
        }

        public static bool SetCurrentLanguage(ESprache Sprache, string strHelpfile,bool bSkipLic)
        {
            bool les = false;
            if (!bSkipLic)
            {
                les = LizenzManager.Instance.IsLangAllowed(Sprache);

            }
            else
                les = true;
            // Demo installations may switch to any language regardless of licence. When the switch
            // is refused, nothing changes and false is returned.
            if (les || LizenzManager.Instance.IsDemo)
            {
                SwitchLang(Sprache, strHelpfile);
                return true;
            }
            else
                return false;
        }

        private static void SwitchLang(ESprache sprache, string strHelpfile)
        {
            string country = Sprache2LanguageTag(sprache);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(country);
            CultureInfo nci = Thread.CurrentThread.CurrentUICulture;
            // The UI culture drives the texts, and its number and date formats are copied from
            // CurrentCulture so values formatted with the UI culture keep the regional formats.
            nci.NumberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
            nci.DateTimeFormat = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            Evdania.Basestructures.HelperClassBase.CurrentLanguage = country;
            // An empty help file name leaves EvdaniaHelp.HelpFile as it was.
            if (strHelpfile != string.Empty)
            {
                if (sprache == ESprache.Deutsch)
                    EvdaniaHelp.HelpFile = strHelpfile;
                else
                    EvdaniaHelp.HelpFile = GenLocalizedFilename(strHelpfile, country);
            }
        }

        /// <summary>
        /// Switches the UI language to the first licensed language
        /// </summary>
        /// <param name="strHelpfile"></param>
        public static ESprache SwitchToFirstLicencedLanguage(string strHelpfile)
        {
            // Switches without the licence and demo check done by SetCurrentLanguage.
            ESprache targetlang = LizenzManager.Instance.GetFirstLicencedLang();
            SwitchLang(targetlang, strHelpfile);
            return targetlang;
        }

        public static string GenLocalizedFilename(string strHelpFile, string Country)
        {
            // The directory part is dropped. Example: ("C:\Hilfe\handbuch.chm", "en") gives
            // "handbuch.en.chm".
            return string.Format("{0}.{1}{2}",
                Path.GetFileNameWithoutExtension(strHelpFile),
                Country,
                Path.GetExtension(strHelpFile)
            );
        }

        public static bool IsCoordinateValid(Int32 x, Int32 y) {
            int topbound = int.MaxValue;
            int minbound = int.MinValue;

            Screen _screen=null;


            foreach (var screen in Screen.AllScreens) {
                // topbound ends as the leftmost edge and minbound as the rightmost edge of all
                // screens.
                if (screen.Bounds.Left < topbound) {
                    topbound = screen.Bounds.Left;
                }                
                if (screen.Bounds.Right > minbound) {
                    minbound = screen.Bounds.Right;
                }
            }

            foreach (var screen in Screen.AllScreens) {
                // x must lie strictly between a screen's Left and Right, and if several screens
                // qualify the last one wins. y is then checked inclusively against that screen's
                // Top and Bottom.
                if (screen.Bounds.Left < x) {                    
                    if (screen.Bounds.Right > x) {
                        _screen= screen;
                    }
                }
            }
            //gib false wenn null, wenn außerhalb
            if (_screen == null)
                return false;
            if (x < topbound || x > minbound)
                return false;

            if (y < _screen.Bounds.Top || y > _screen.Bounds.Bottom)
                return false;

            return true;

        } // eof - IsCoordinateValid

        /// <summary>
        /// Hack zur Erkennung der TELVELOR Anwendung
        /// Dazu wird die TELVELOR Environment Variable abgefragt
        /// </summary>
        /// <returns></returns>
        public static  bool TelvelorIsTrue() {
            string result = System.Environment.GetEnvironmentVariable("KOSIM.TELVELOR");
            // Only the value "1", ignoring surrounding whitespace, counts as set.
            return !string.IsNullOrEmpty(result) && result.Trim() == "1";
        }

        public static void LogStartPerformanceIntern(string strMessage,out DateTime dt)
        {
            // The start time comes back through dt even when nothing is logged. Pass it unchanged
            // to LogEndPerformanceIntern, which logs the elapsed TimeSpan.
            dt = DateTime.Now;
            if (HE7intern())
            {
                Evdania.IO.Logger.Log.Message(strMessage + dt.ToString());
            }
        }

        public static void LogEndPerformanceIntern(string strMessage, DateTime dt)
        {
            if (HE7intern())
            {
                Evdania.IO.Logger.Log.Message(strMessage + (DateTime.Now - dt).ToString());
            }
        }

        /// <summary>
        /// prüft, ob die letzte Programmversion älter ist als die aktuelle Version des Produkts
        /// </summary>
        /// <param name="lastUsedVersion"></param>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        public static bool GetIsLastUsedProgramVersionOlder(string lastUsedVersion, string currentVersion) {
            bool programParamsChanged = false;
            // A missing last-used version always counts as older.
            if (string.IsNullOrEmpty(lastUsedVersion)) {
                programParamsChanged = true;
            }
            else {
                //also prüfen wenn unterschiedlies
                string[] v0 = lastUsedVersion.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                string[] v1 = currentVersion.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                //wenn unterschiedliche formatierung, auch neu speichern
                if (v0.Length != v1.Length) {
                    programParamsChanged = true;
                }
                else {
                    // Only the first three parts are compared, each as a number, and a part that
                    // does not parse as int is skipped. Returns true as soon as a last-used part
                    // is smaller, e.g. "1.2.3" against "1.3.0" at the second part.
                    for (int i = 0; i < v0.Length; i++) {


                        //ab vier teilen händische änderung
                        if (i < 3) {
                            int d0 = -1, d1 = -1;
                            if (int.TryParse(v0[i], out d0) && int.TryParse(v1[i], out d1)) {
                                if (d0 < d1) {
                                    programParamsChanged = true;
                                    break;
                                }
                                if (d0 > d1) {
                                    break;
                                }
                            }
                        }

                    }
                }
            }
            return programParamsChanged;
        }

        public static string LayoutFilename(string prefix) {
            // Slashes become underscores so the prefix stays a single file name in the temp
            // folder, e.g. "Netz/Haltung" gives "Netz_Haltung_<guid>_EvdaniaTableLayout.xml".
            // GetTempPath ends with a separator, so plain concatenation forms the path.
            var prefix1 = prefix.Replace('/', '_').Replace('\\', '_');

            return Path.GetTempPath() + prefix1 + filenameGridLayout;
        }

        /// <summary>
        /// Save the layout of grid to file
        /// </summary>
        public static void SaveFileGridLayout(C1TrueDBGrid grid, string prefixFilename) {
            try {
                grid.SaveLayout(LayoutFilename(prefixFilename));
            }
            catch (Exception exc) {
                Evdania.IO.Logger.Log.Message(exc);
                MessageBox.Show(exc.Message);
            }
        }

        public static string PrepareGridTitle(string gridTitle) {

            return gridTitle + "2";
        }

        /// <summary>
        /// Load the data grid layout from file
        /// </summary>
        public static void LoadFileGridLayout(C1TrueDBGrid grid, string prefixFilename) {
            try {
                grid.LoadLayout(LayoutFilename(prefixFilename));
            }
            catch (System.Reflection.TargetInvocationException) {
                //not relevant cause wrong file format    
            }
            catch (Exception exc) {
                Evdania.IO.Logger.Log.Message(exc);
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// löscht das TableLayout zum Prefix im TEMP Folder
        /// </summary>
        public static void DeleteFileGridLayout(string prefixFilename) {
            try {
                string path = LayoutFilename(prefixFilename);
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception exc) {
                Evdania.IO.Logger.Log.Message(exc);
            }
        }

        public static void DeleteAllTempFileGridLayouts() {
            string tempFolder = Path.GetTempPath();
            if (Directory.Exists(tempFolder)) {
                DirectoryInfo di = new DirectoryInfo(tempFolder);
                foreach (var fi in di.GetFiles("*.xml", SearchOption.TopDirectoryOnly)) {
                    // Only files ending in this run's GUID suffix or the fixed default name match,
                    // so layout files from earlier runs carry another GUID and stay in the temp
                    // folder.
                    if (fi.Name.EndsWith(filenameGridLayout) || fi.Name.EndsWith("_tmpDefaultTableLayout.xml")) {
                        try {
                            File.Delete(fi.FullName);
                        }
                        catch (Exception e2) {
                            Evdania.IO.Logger.Log.Message(e2);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// berechnet kürzesten Abstand zwischen Koordinate und Haltung
        /// </summary>
        /// <param name="koordSchachtOben"> Koordinaten VonSchacht</param>
        /// <param name="koordSchachtUnten"> Koordinaten BisSchacht</param>
        /// <param name="koordMouse"> akt. Mausposition</param>
        /// <returns></returns>
        public static double? CalcAbstandKoordinate2Haltung(PointF koordSchachtOben, PointF koordSchachtUnten, PointF koordMouse) {
            double a = Math.Pow(Math.Pow((double)(koordSchachtOben.X - koordMouse.X), 2) + Math.Pow((double)(koordSchachtOben.Y - koordMouse.Y), 2), 0.5);
            double b = Math.Pow(Math.Pow((double)(koordSchachtUnten.X - koordMouse.X), 2) + Math.Pow((double)(koordSchachtUnten.Y - koordMouse.Y), 2), 0.5);
            double c = Math.Pow(Math.Pow((double)(koordSchachtOben.X - koordSchachtUnten.X), 2) + Math.Pow((double)(koordSchachtOben.Y - koordSchachtUnten.Y), 2), 0.5);

            double halbflaeche = (0.5 * (a + b + c));
            // This is Heron's formula: the area comes from the three sides and the distance is
            // 2·area / c. For example, ends (0,0) and (4,0) with the mouse at (0,3) give a=3, b=5,
            // c=4, s=6, area=6 and distance 3. When the mouse point lies beyond either end, the
            // distance to the nearer manhole is returned instead.
            // When both ends are equal, c is 0 and the result is NaN, never null.
            if (a * a > b * b + c * c)
                return b;
            if (b * b > a * a + c * c)
                return a;
            double mindabstand = (2.0 / c) * Math.Pow(halbflaeche * (halbflaeche - a) * (halbflaeche - b) * (halbflaeche - c), 0.5);
            return mindabstand;
        } // eof - CalcAbstandKoordinate2Haltung


        /// <summary>
        /// Verarbeitet den Aufruf bei Batch um Probleme mit dem Variablen % beim Aufruf zu vermeiden
        /// </summary>
        /// <param name="filename">Dateiname</param>
        /// <returns></returns>
        public static string PrepareFilenameForBatch(string filename) {
            if (filename == null) {
                return null;
            }
            // In batch files % starts a variable reference, and doubling it gives a literal %,
            // e.g. "50%.dat" becomes "50%%.dat".
            return filename.Replace("%", "%%");
        }

        /// <summary>
        /// Codigurationsroutine für Drag and Drop, gegeben Datei
        /// - ohne Filter kann jede Datei identifiziert werden
        /// - mit Filter kann auf Dateiendungsbeispiel ".dat" gefiltert werden
        /// </summary>
        /// <param name="e"></param>
        /// <param name="filter"></param>
        public static void DragEnterFile(DragEventArgs e, string filter = null) {

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // Bedingung - wenn Werte in der Dropliste, muss es auch das gewünschte Format sein
                string[] s = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (s != null
                     ) {
                    // Only the first dropped file is tested, and the comparison ignores case, so
                    // ".dat" accepts "NETZ.DAT".
                    if (filter != null && !s[0].ToLower().EndsWith(filter.ToLower())) {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                    e.Effect = DragDropEffects.Copy;
                } else {
                    e.Effect = DragDropEffects.None;
                }
            } else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Liest die erste gedroppte Datei
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string GetDropFile(DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                string[] s = e.Data.GetData(DataFormats.FileDrop) as string[];
                // Further dropped files are ignored.
                if (s != null)
                    return s[0];
            }
            return null;
        }





    }

    #region Hilfsklassen

    /// <summary>
    /// Klasse zur Aktivierung von Hilfe
    /// </summary>
    internal class HelpStart
    {

        /// <summary>
        /// Dateiname für HelpStart.exe mit vollständigem Pfad
        /// </summary>
        private string FileName { get; set;  }

        /// <summary>
        /// Titel des Hilfe-Fensters
        /// </summary>
        private string Title { get; set; } = "GIPS Hilfe";

        /// <summary>
        /// Process Id des Hilfeprogrammes
        /// </summary>
        static private int ProcessId { get; set; }

        /// <summary>
        /// Konstruktion der Klasse.
        /// </summary>
        /// <param name="title">Titel des Hilfefensters</param>
        internal HelpStart(string title)
        {
            // HelpStart.exe is expected in the folder of the assembly containing this class.
            FileName = (new FileInfo(System.Reflection.Assembly.GetAssembly(typeof(HelpStart)).Location)
                .DirectoryName) + "\\" + "HelpStart.exe";
            Title = title;
        }

        /// <summary>
        /// Öffnet die gewählte Hilfedatei als modales Fenster.
        /// </summary>
        /// <param name="helpfile">Dateiname der Hilfedatei</param>
        /// <param name="navigator">angeforderte Ansicht</param>
        /// <param name="topicId">Topic Id zum anzuspringen</param>
        public void Start(string helpfile, HelpNavigator navigator, string topicId)
        {
            // ProcessId is static, so all instances share one help window, and starting help from
            // any instance closes the one opened before.
            Close(); // First close a previously opened help window.

            try
            {
                // Title and help file are quoted so they may contain spaces. navigator is passed
                // by its enum name and topicId unquoted.
                using (Process process = new Process { StartInfo = { FileName = FileName, Arguments = $"\"{Title}\" \"{helpfile}\" {navigator} {topicId}" } })
                {
                    process.Start();
                    // The id is read before the Process object is disposed. Disposing releases
                    // only the handle and leaves the viewer running.
                    ProcessId = process.Id;
                }
            }
            catch (Exception /*ex*/) { }
        }

        /// <summary>
        /// Schließt das Hilfefenster.
        /// </summary>
        public void Close()
        {
            if (ProcessId != 0)
            {
                try
                {
                    // If the viewer has already exited, GetProcessById throws and the failure is
                    // ignored.
                    using (Process process = Process.GetProcessById(ProcessId))
                    process?.Kill();
                } 
                catch (Exception /*ex*/) { }
            }
        }
    }

    #endregion helpstart
}
