/*
 * Acts as the single, lazily created hub through which the CAD host's commands, menus and dialogs
 * reach the currently open GIPS project. The static projekt field holds that project. Most
 * commands first call CheckProjectExists, which also reapplies the number format, and some also
 * call CheckNetzansichtActive; they then forward to projekt, its Netz drawing, the viewer
 * interface or a freshly built command object. OpenProject, NewProject and the NewProjectFromDb
 * variants create projekt and bind a HoehenmodellManager to it, while CloseProject saves or
 * discards, disposes and clears both and refreshes the status indicator. Start runs the platform
 * check, licence validation, licence-to-workspace alignment, timer wiring and welcome dialog in
 * that order. The remaining members implement the owner interfaces and answer selection, colour,
 * coordinate and search requests with null, empty, false or completed-task results when no project
 * is open.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Drawing = Evdania.Gips.Drawing;
using Evdania.Acad;
using ResultWrapper = Evdania.Gui.Controls.ResultWrapper;
using Evdania.Gips.Acad;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.HydrZustandsklassifizierung;
using Evdania.Gips.UI.Views;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Core.Coloring;
using evdania.Gui.Wpf;
using evdania.Gui.Wpf.ViewModels;
using evdania.Gui.Wpf.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Gips.ThiessenPolygonBuilder;
using Evdania.Gips.ThiessenPolygonBuilder.UI;
using Evdania.Gips.UI.ViewModels;
using System.Drawing;
using Evdania.Basestructures;
using Autodesk.AutoCAD.EditorInput;
using Evdania.Gips.Properties;
using Evdania.Gips.Coloring;
using GridSetterFactory = Evdania.Gips.Coloring.GridSetterFactory;
using Evdania.ISYLtg;
using Evdania.ProgramManagement;
using System.IO;
using Gips.Interface;
using DotSpatial.Data;
using System.Windows.Input;
using Evdania.Gis.WFSClient;
using System.Threading.Tasks;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
    /// <summary>
    /// Summary description for GipsManager.
    /// </summary>
    public partial class GipsManager : Evdania.Gui.Forms.IGipsNetzansichtOwner,
                               Evdania.Gui.Forms.INetzansichtOwner,
                               Evdania.Gui.Controls.IEvdaniaSucheInNetzansicht,
                               Evdania.Gui.Forms.INetzansichtGruppe,
                               Evdania.Gui.Forms.INetzansichtULF,
                               Evdania.Gui.Forms.INetzansichtOwnerEditorEinstellungen,
                               Evdania.HE_Editor.Core.IFrmEditorMain,
                               Evdania.HE_Editor.Core.IAcad_GetCoords,
                               Evdania.HE_Editor.Core.IGoDia_GetCoords,
                               Evdania.HE_Editor.Core.IGetClickCoords,
                               Evdania.HE_Editor.Core.IGipsManager,
                               Evdania.Gui.Controls.IEvdaniaShowObjDialog,
                               Evdania.Gui.Controls.ILaengsschnittResultManager
    {
        /// <summary>
        /// Holds the one manager instance; it is assigned only inside the Manager getter, on first
        /// access.
        /// </summary>
        static GipsManager manager = null;
        /// <summary>
        /// The open project, or null when none is open. It is static so the static recent-file
        /// callbacks (OpenProjectFile, OpenWithHEEditor) can compare against it; the open and
        /// new-project methods assign it and CloseProject clears it after disposing it.
        /// </summary>
        static GipsProject projekt = null;
        /// <summary>
        /// Created once by CreateGuiIntegration. CloseProject, timerFehler_Tick and
        /// MustRegenGuiIntegration dereference it without a null check, so CreateGuiIntegration
        /// must have run before those are reached.
        /// </summary>
        Acad.GuiIntegration guiIntegration = null;
        /// <summary>
        /// Über diese Interface greift GIPS auf den zugehörigen Zeichnungsviewer zu.
        /// </summary>
        private Evdania.Viewer.ManagerInterface.IViewerManagerEx viewerInterface = null;
        /// <summary>
        /// Filled through the out parameter of the GuiIntegration constructor; Start uses it to
        /// copy the example files only when this is the first GIPS start.
        /// </summary>
        private bool isFirstGipsStart = false;
        private string _language;
        /// <summary>
        /// Chooses the branch in SetNumberFormat: true restores the cached original number format,
        /// false copies the UI culture's number format into the current culture.
        /// </summary>
        private bool UseAutoCADFormat;
        /// <summary>
        /// Snapshot of the thread culture's number format, taken on the first SetNumberFormat call
        /// so the original can be restored later even after the culture's format was overwritten.
        /// </summary>
        private System.Globalization.NumberFormatInfo nfiOrg = null;
        /// <summary>
        /// Holds the launcher of the running wave animation so its Stop method can serve as the
        /// playback stop action; LaunchWelle replaces it on each run.
        /// </summary>
        private GipsLaengsschnittWelleLauncher welleLauncher = null;
        
        /// <summary>
        /// Update checker identified by the program name and this assembly's version; Start calls
        /// CheckForUpdates on it once.
        /// </summary>
        private EvdaniaHub evdaniaHub = new EvdaniaHub { Programm = "GIPS", Version = GipsManager.Version };

        ListView listView = new ListView();

        /// <summary>
        /// The initializer passes four static callbacks for open, remove, open-with-editor and
        /// clear. OpenWithHEEditorAction is read here once, at construction, so if the external
        /// editor was not startable at that moment the list receives null for that action for the
        /// manager's whole lifetime.
        /// </summary>
        private Acad.MruList mruListe = new Acad.MruList(OpenProjectFile, RemoveFileFromMRUList, OpenWithHEEditorAction, ClearMRUList);

        /// <summary>
        /// Original colour of each edge highlighted during the adjacent-edge selection, keyed by
        /// edge; int.MaxValue marks an edge that had no colour. An edge is stored only the first
        /// time it is highlighted, so repeated rounds never overwrite the true original, and the
        /// dictionary is emptied at the end of a completed selection.
        /// </summary>
        private Dictionary<KanteDO, int> netzplanEinfaerbungBak = new Dictionary<KanteDO, int>();

        /// <summary>
        /// Bound to the project by the open and new-project methods and set to null by
        /// CloseProject; the DEM commands below use it only after CheckProjectExists has confirmed
        /// a project.
        /// </summary>
        public HoehenmodellManager HoehenmodellManager { get; set; } = null;

        /// <summary>
        /// Any exception from the import is shown in full, including its stack trace, instead of
        /// propagating to the host.
        /// </summary>
        public void StartDEMImport()
        {
            if (!CheckProjectExists()) return;
            try
            {
                HoehenmodellManager.Import();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Like the other DEM commands here, this returns right after the 'no project' message and
        /// otherwise forwards to HoehenmodellManager; the false argument, also used by
        /// EntladeHoehenmodell, is passed on unchanged.
        /// </summary>
        public void LoescheHoehenmodell()
        {
            if(!CheckProjectExists()) return;
            HoehenmodellManager.LoescheHoehenmodell(false);
        }

        public void LadeHoehenmodell()
        {
            if (!CheckProjectExists() ) return;
            HoehenmodellManager.Load();
        }

        public void EntladeHoehenmodell()
        {
            if (!CheckProjectExists()) return;
            HoehenmodellManager.Unload(false);
        }

        public void RenderHoehenmodell()
        {
            if (!CheckProjectExists() ) return;
            HoehenmodellManager.Render();
        }
        public void RenderHoehenmodellPng()
        {
            if (!CheckProjectExists()) return;
            HoehenmodellManager.RenderPng();
        }

        public void RenderHoehenmodellUmgrenzung()
        {
            if (!CheckProjectExists()) return;
            HoehenmodellManager.RenderUmgrenzung();
        }

        public void HoehenmodellZPick()
        {
            if (!CheckProjectExists()) return;
            HoehenmodellManager.ZPick();
        }

        public void HoehenmodellStatus()
        {
            if (!CheckProjectExists()) return;
            // Shows the DEM manager's own text representation as the status report.
            MessageBox.Show(HoehenmodellManager.ToString());
        }

        /// <summary>
        /// Wrapped in ResourceSwitcher.Use, as are the node-based DEM creation below and the larger
        /// entry points Start, OpenProject and CloseProject.
        /// </summary>
        public void HoehenmodellKnotenAssistent()
        {
            if (!CheckProjectExists()) return;
            ResourceSwitcher.Use(() => { HoehenmodellManager.HoehenmodellAssistent(); });
        }

        public void HoehenmodellAusKnotenErzeugen()
        {
            if (!CheckProjectExists()) return;
            ResourceSwitcher.Use(() => { HoehenmodellManager.HoehenmodellAusKnotenErzeugen(); });
        }

        /// <summary>
        /// Returns an empty string rather than null when no project or no project data exists, so
        /// callers can use the result directly as a path string.
        /// </summary>
        public string DatabaseFile
        {
            get { return projekt?.Daten?.ModelDatabaseName ?? ""; }
        }

        public GuiIntegration GuiIntegration
        {
            get { return guiIntegration; }
        }

        /// <summary>
        /// Read by reflection from the assembly that contains GipsManager on every access; the same
        /// value is stamped into evdaniaHub when the manager is constructed.
        /// </summary>
        public static Version Version
        {
            get { return System.Reflection.Assembly.GetAssembly(typeof(GipsManager)).GetName().Version; }
        }

        /// <summary>
        /// Über diese Interface greift GIPS auf den zugehörigen Zeichnungsviewer zu.
        /// </summary>
        public Evdania.Viewer.ManagerInterface.IViewerManagerEx ViewerManager
        {
            get { return viewerInterface; }
        }

        public System.Globalization.CultureInfo GipsCultureInfo { get; private set; }

        public System.Globalization.CultureInfo PrevCultureInfo { get; set; }

        /// <summary>
        /// Sprache der Oberfläche. Setzt auch die zugehörige Kultur.
        /// </summary>
        public string Language
        {
            get { return _language; }
            set
            {
                // The field is set before the culture is built, so an unknown culture name makes
                // the CultureInfo constructor throw while _language already holds the new value
                // and GipsCultureInfo still holds the old culture.
                _language = value;
                GipsCultureInfo = new System.Globalization.CultureInfo(_language);
            }
        }

        public SitzungsEinstellungen Sitzungseinstellungen { get; set; } = new SitzungsEinstellungen();

        /// <summary>
        /// Interface-Member für das Treeview im Results-Tabcontrol.
        /// </summary>
        public UCResult getResultTab()
        {
            // Null until CreateGuiIntegration has created the GUI integration.
            return guiIntegration?.ResultUc;
        }

        /// <summary>
        /// Liefert die einzige Instanz des GipsManagers.
        /// </summary>
        public static GipsManager Manager
        {
            // Lazy singleton: the first read constructs the manager and runs Init once; every
            // later read returns that same instance. Start touches this property only to force the
            // initialisation.
            get
            {
                if (manager != null)
                    return manager;

                manager = new GipsManager();
                manager.Init();
                return manager;
            }
        }

        public string StartupPath
        {
            get { return EditorManager.Manager.StartupPath; }
        }

        /// <summary>
        /// BitmapCacheOption.OnLoad reads the whole image when it is created, so the icon file is
        /// not kept open afterwards.
        /// </summary>
        private void LoadGipsIcon(string path)
        {
            EditorManager.Manager.IconImageSource = System.Windows.Media.Imaging.BitmapFrame.Create(new Uri(path),
                System.Windows.Media.Imaging.BitmapCreateOptions.None,
                System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
        }

        /// <summary>
        /// One-shot flag: when set, the next ShowModelessDialog call shows the form as a host-owned
        /// modeless dialog and then clears the flag; otherwise forms are shown with a plain
        /// Form.Show.
        /// </summary>
        private bool _ShowModeless = false;
        public bool ShowModeless
        {
            get { return _ShowModeless; }
            set { _ShowModeless = value; }
        }
        /// <summary>
        /// Zeigt die übergebene Modallos an.
        /// </summary>
        /// <param name="frm"></param>
        public void ShowModelessDialog(Form frm)
        {
            // The form's icon is saved and written back around the host call because showing the
            // form through the host can replace it.
            if (_ShowModeless)
            {
                // Den Programmicon, der im jeweiligen Dialog gesetzt worden ist (GipsIcon), merken
                Icon curIcon = frm.Icon;
                AcadShowModelessDialog(frm);

                // Den Programmicon wiederherstellen
                frm.Icon = curIcon;
                _ShowModeless = false;
            }
            else frm.Show();
        }
        /// <summary>
        /// Shows the form modeless and owned by the host's main window, then repairs a negative
        /// position by restoring the size and centring the form on the main window. Example: main
        /// window at (100, 50) sized 1600x900 and form 800x600 gives (100 + 800 - 400, 50 + 450 -
        /// 300) = (500, 200).
        /// </summary>
        private void AcadShowModelessDialog(Form form)
        {
            // The size is captured before the host call and reapplied only when the resulting
            // position is found to be invalid.
            Size gipsFormSize = form.Size;

            // Muß vor "Application.ShowModelessDialog" aufgerufen werden, sonst ist "form" an die Größe des MainWindow gebunden!
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle, form);

            // Bei Aufruf eines modallosen Fensters kann die Fensterposition ungültig sein.
            // Dann wird das Fenster auf das Hauptfenster zentriert.
            if (form.Location.X < 0 || form.Location.Y < 0)
            {
                form.Size = gipsFormSize;
                form.StartPosition = FormStartPosition.WindowsDefaultLocation;
                System.Drawing.Point acadLocation = Autodesk.AutoCAD.Windows.WindowExtension.GetLocation(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow);
                System.Drawing.Size acadSize = Autodesk.AutoCAD.Windows.WindowExtension.GetSize(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow);
                form.Location = new System.Drawing.Point(acadLocation.X + acadSize.Width / 2 - form.Size.Width / 2,
                              acadLocation.Y + acadSize.Height / 2 - form.Size.Height / 2);
            }
        }

        /// <summary>
        /// Setzt das Zahlenformat nach den Benutzereinstellungen.
        /// </summary>
        public void SetNumberFormat()
        {
            // Only the first call caches the format, so every later restore returns to the value
            // seen before any change by this method.
            if(nfiOrg == null)
                nfiOrg = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;

            // The network-plan number format is copied into the CAD helper on every call,
            // independent of the branch below.
            Evdania.Acad.Std.HelperClass.nfiNetzplan = EvdaniaObjektDO.nfiNetzplan;

            // Die UICulture gibt die "Region & Language"-settings unter Win2k wieder, so dass die manuell eingestellten Systemeinstellungen hier übernommen werden. 
            if (!UseAutoCADFormat)
            {
                try
                {
                    // Assigning NumberFormat throws InvalidOperationException when the current
                    // culture is read-only; the exception is swallowed so the helper culture below
                    // is still updated.
                    System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat;
                }
                catch (Exception)
                {
                }
                Evdania.Gui.Forms.HelperClass.ci.NumberFormat = System.Threading.Thread.CurrentThread.CurrentUICulture.NumberFormat;
            }
            else
            {
                try
                {
                    // Restores the snapshot taken on the first call; the same read-only culture
                    // case is swallowed here.
                    System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat = nfiOrg;
                }
                catch (Exception)
                {
                }
                Evdania.Gui.Forms.HelperClass.ci.NumberFormat = nfiOrg;
            }
        }
        #region IGipsNetzansichtOwner Members

        /// <summary>
        /// Gips-Objekt-Erweiterungen
        /// </summary>
        /// <param name="senderForm"></param>
        /// <param name="ent"></param>
        /// <param name="bs"></param>
        /// <param name="onOff"></param>
        public void GipsExtRequestHandler(Form senderForm, BusinessEntity ent, BindingSource bs, bool onOff)
        {
            // Adds or removes the 'GIPS extensions' tab page on an object dialog; without a
            // sending form only an error message is shown.
            if (senderForm == null)
            {
                MessageBox.Show(Properties.Resources.GIPSErweiterungenFehlerBeimAnzeigen);
                return;
            }

            // Falls Keine Entity übergeben wurde, sollen bestehende Seiten der Liste entfernt werden
            if (ent == null) onOff = false;

            // Gips-Objekt-"Erweiterungen" nur für Netzobjekt-Entities bereitstellen
            if (ent == null ||
                                ent is ElementDO ||
                                ent is FlaecheDO ||
                                ent is RegenschreiberDO ||
                                ent is AussengebietDO ||
                                ent is IsyAbwassertechnischeAnlageDO ||
                                ent is GipsEinzugsflaecheDO ||
                                ent is FlurstueckDO)
            {
                // Es kann sein, daß im Objektdialog mehrere TabControls vorhanden sind. Beispiel: Doppelschacht
                IEnumerable<TabControl> tabControlList = senderForm.Controls.OfType<TabControl>();

                // Only the first tab control on the form is used; without one, the first
                // ITabViewUserControl's inner tab control is used, and with neither the method
                // returns without change.
                TabControl.TabPageCollection tabList;
                if (tabControlList.Any())
                    tabList = tabControlList.ElementAt(0).TabPages;
                else
                {
                    IEnumerable<ITabViewUserControl> itabDialogController = senderForm.Controls.OfType<ITabViewUserControl>();

                    if (!itabDialogController.Any()) return;

                    tabList = itabDialogController.ElementAt(0).TabControl.TabPages;
                }

                // A page is built only for a non-null entity and hosts a control that receives the
                // entity type and binding source. Pages are matched by their text and removed by
                // their name, both set to the same resource string. The page is added only if
                // absent, onOff is true and a page was built; it is removed only if present and
                // onOff is false, so repeated requests never add a second page.
                TabPage tp = null;
                if (ent != null)
                {
                    tp = new TabPage(Properties.Resources.GIPSErweiterungen)
                    {
                        Name = Properties.Resources.GIPSErweiterungen
                    };
                    tp.UseVisualStyleBackColor = true;

                    // Usercontrol über den Events gemanaget werden mit in den Tabpage
                    UCGipsObjectExtension ucg = new UCGipsObjectExtension(ent.GetType(), bs);
                    tp.Controls.Add(ucg);
                }

                // Prüfen ob Seite in Form vorhanden ist...
                bool bFound = tabList.Cast<TabPage>().Any(tp1 => tp1.Text.Equals(Properties.Resources.GIPSErweiterungen));

                // Neue Tabpage ist dazuzufügen ...
                if (!bFound & onOff && tp != null)
                    tabList.Add(tp);

                // Tabpage ist zu entfernen ...
                if (bFound && !onOff)
                    tabList.RemoveByKey(Properties.Resources.GIPSErweiterungen);
            }
        }

        /// <summary>
        /// Unsubscribes the stored error-status handler so the status check stops running once the
        /// quit sequence begins.
        /// </summary>
        private void callback_BeginQuit(object sender, EventArgs e)
        {
            TimerFehler.Tick -= eventHandlerTimerFehler_Tick;
        }

        #endregion
        /// <summary>
        /// Screenmenü während der Laufzeit anlegen.
        /// </summary>
        public void CreateGuiIntegration()
        {
            #region Zuerst die in den Einstellungen gespeicherten Toolbars holen

            try
            {
                // A missing Toolbars setting counts as zero entries, so the array passed on is
                // empty rather than null.
                int nlen = Properties.Settings.Default.Toolbars?.Count ?? 0;
                string[] toolbars = new string[nlen];
                Properties.Settings.Default.Toolbars?.CopyTo(toolbars, 0);

                #endregion

                // The integration is built only once; later calls reuse it and only reopen the
                // palette and refresh the recent-file menu.
                if (guiIntegration == null)
                {
                    guiIntegration = new GuiIntegration(StartupPath, new HelpMenuItemCommandHandler(), getFormUcManager,
                                                        LizenzManager.Instance.IsGipsAdvanced, LizenzManager.Instance.IsSchullizenz,
                                                        Language, toolbars, out isFirstGipsStart);
                }

                guiIntegration.OpenPalette();

                mruListe.GipsGuiIntegration = this.guiIntegration;
                // The open project's database path, if any, is passed so the menu can mark the
                // current file.
                mruListe.PutListIntoMenue(GipsEinstellungen.Settings.MRU.Path, GipsEinstellungen.Settings.MRU.MaxMRU, projekt?.Daten?.ModelDatabaseName);
            }
            catch(Exception e)
            {
                // Any failure while building the GUI is reported to the user and does not
                // propagate.
                Drawing.ShowError("Fehler beim Anpassen der Oberfläche.", e);
            }
        }

        /// <summary>
        /// Prüft, ob die Oberfläche neu angelegt werden muss, weil Lizenzumfang und Arbeitsbereich nicht zusammenpassen.
        /// </summary>
        public bool MustRegenGuiIntegration()
        {
            // True exactly when licence tier and workspace disagree: an advanced licence with a
            // basic workspace, or a basic licence with an advanced workspace. Example:
            // IsGipsAdvanced true and IsGipsAdvancedWorkspace false gives true, which triggers a
            // GUI rebuild.
            bool isGipsAdvanced = LizenzManager.Instance.IsGipsAdvanced;
            bool isAdvancedWorkspace = guiIntegration.IsGipsAdvancedWorkspace(Language);
            if (isGipsAdvanced & isAdvancedWorkspace || !isGipsAdvanced && !isAdvancedWorkspace)
                return false;

            return true;
        }

        /// <summary>
        /// Zeigt die Hilfe zu den Gips-Befehlen an.
        /// </summary>
        public void ShowCommandReference()
        {
            if(guiIntegration != null)
                guiIntegration.ShowCommandReference();
        }
        /// <summary>
        /// Befehlspalette bzw. Toolpalette einschalten.
        /// </summary>
        public void ShowPalette()
        {
            if(guiIntegration != null)
                guiIntegration.OpenPalette();
        }

        public void ClosePalette()
        {
            if (guiIntegration != null)
                guiIntegration.ClosePalette();
        }

        /// <summary>
        /// Registry-Key für die Brics-Palette anlegen, falls nicht schon ein Menü geladen ist.
        /// (Der Key kann nicht von der Assembly selbst angelegt werden.)
        /// </summary>
        public void PaletteCreateKey()
        {
            if (guiIntegration != null)
                guiIntegration.CreatePaletteRegistryKey();
        }

        /// <summary>
        /// Ergebnis-Manager einschalten.
        /// </summary>
        public void OpenResultTab()
        {
            // Opens the result databases only when both the GUI integration and a project exist;
            // true is forwarded unchanged to OpenResultDatabases.
            if (guiIntegration != null && CheckProjectExists())
                projekt.OpenResultDatabases(true);
        }
        /// <summary>
        /// Ergebnis-Anzeige im Pallete anzeigen.
        /// </summary>
        public void ShowPalette_ResultTab()
        {
            if (guiIntegration != null)
            {
                // The result tab is initialised through the project's InitResultTab callback, so
                // it is shown only with an open project.
                if (CheckProjectExists())
                {
                    guiIntegration.ShowPalette_ResultTab(new UCResult.InitMe(projekt.InitResultTab));
                }

                // Die zuletzt verwendeten Dateien stehen evtl. noch aus, da die Paletteneinstellung erst später erfolgen kann (und Fehler verursacht).
                SetLastFiles();
            }
        }
        /// <summary>
        /// Projekt-Manager im Palettefenster einschalten.
        /// </summary>
        public void ShowPalette_ProjectTab()
        {
            // Unlike the other palette commands, this one dereferences guiIntegration without a
            // null check once a project exists.
            if (CheckProjectExists())
            {
                guiIntegration.ShowPalette_ProjectTab();
            }
        }
        /// <summary>
        /// Schließt alle Paletten bevor das Menü entfernt wird.
        /// </summary>
        public void MenuUnload()
        {
            if (guiIntegration != null)
                guiIntegration.MenuUnload();
        }
        /// <summary>
        /// Lädt alle Paletten erneut, nachdem sie geschlossen/entfernt wurden.
        /// </summary>
        public void MenuLoad()
        {
            if (guiIntegration != null)
                guiIntegration.MenuLoad(Language, false);
        }
        /// <summary>
        /// Toobar-Buttons zusammenklappen.
        /// </summary>
        public void ShowMenuPalette()
        {
            if (guiIntegration != null)
                guiIntegration.ShowMenuPalette();
        }
        /// <summary>
        /// Öffnet den Dialog "Über GIPS 8".
        /// </summary>
        public void ShowAboutDialog()
        {
            FrmAbout frm = new FrmAbout();
            frm.ShowDialog();
        }
        /// <summary>
        /// Öffnet den Dialog mit allen im Menü angebotenen Einstellungen.
        /// </summary>
        public void ShowEinstellungen(bool preferCheckPage = false)
        {
            // Builds product-dependent settings from the local and common application paths,
            // product name, config file path and defaults taken from the assembly settings, and
            // hands them to the dialog with the editor settings, the current project (null if
            // none) and the viewer's hydrograph settings when a viewer exists.
            ProduktabhaengigeEinstellung produktEinstellungen = ProduktabhaengigeEinstellung.CreateFromConfig(HelperClassGeneral.GetLocalApplicationPath(),
                                                                    HelperClassGeneral.GetCommonApplicationPath(),
                                                                    HelperClassGeneral.ProductName,
                                                                    HelperClassGeneral.GetConfigFilePath(),
                                                                    ProduktabhaengigeEinstellung.GetDefaults(Gips.Properties.Settings.Default));

            // Einstellungen können sich in der Datei geändert haben -> neu holen
            EditorManager.Manager.ReloadEinstellungen();

            // The editor settings are reloaded just before the dialog is built, so it shows the
            // file's current content.
            FrmGipsEinstellungen frm = new FrmGipsEinstellungen(produktEinstellungen, EditorManager.Manager.Einstellungen,
                projekt, viewerInterface?.GetEinstellungenGanglinien(), preferCheckPage);

            // der Gipsmanager kann von überall aus aufgerufen werden, auch wenn das Menü noch nicht geladen ist. (GuiIntegration == null)
            frm.Icon = EditorManager.Manager.Icon;
            // Shown modally; the icon comes from the editor manager because this may run before
            // any GIPS menu is loaded.
            frm.ShowDialog();
        }

        public void ShowLizenzassistent()
        {
            // Runs the licence assistant without arguments and then applies the same check as on
            // its close, so a changed licence tier leads to a GUI rebuild.
            LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation(), (string[])null);
            ExitLizenzassistent(null, new EventArgs());
        }

        public void ExitLizenzassistent(object sender, EventArgs args)
        {
            ResourceSwitcher.Use(() =>
            {
                // LizenzumfangGeaendert runs only when licence tier and workspace disagree, so a
                // normal close leaves the GUI untouched.
                if (MustRegenGuiIntegration())
                    LizenzumfangGeaendert(LizenzManager.Instance.IsGipsAdvanced);
            });
        }

        /// <summary>
        /// Öffnet das Hilfedokument.
        /// </summary>
        public void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelp.HelpFile, HelpNavigator.TableOfContents, EvdaniaHelpTopicId_HystemExtran.Willkommen);
        }
        /// <summary>
        /// Erweiterte Dokumentation einblenden (wenn vorhanden).
        /// </summary>
        public void ShowDocumentation()
        {
            HelperClassGeneral.ShowDocumentation(
                GipsEinstellungen.Settings.DocFileDE,
                GipsEinstellungen.Settings.DocFileEN,
                HelperClassBase.LanguageTag2Sprache(GipsEinstellungen.Settings.Language));
        }
        /// <summary>
        /// Startet GIPS nachdem alle Einstellungen geändert wurden.
        /// </summary>
        public void Start()
        {
            // Pfad- und Datei-Instanzen müssen noch angelegt werden, weil das Lib beim ersten Mal geladen wird,
            // aber vor dem Aufruf "Initialize" !
            if (!Versions.CheckBrxVersion()) // Abbrechen, falls eine Latform vorhanden ist, die nicht zugelassen ist
            {
                // An unsupported platform ends the session at once through Quit, before any
                // licence or GUI work.
                Quit();
                return;
            }

            // Reading Manager forces the singleton and its Init to exist before any of the steps
            // below.
            Manager.GetType();

            // Zeichnungsbeispiele kopieren (falls vorhanden)
            HelperClass.CopyBeispiele(false);

            // Beispieldateien kopieren für erste Benutzung von GIPS
            if (isFirstGipsStart)
                HelperClass.CopyExampleFilesIfNotExists();

            ResourceSwitcher.Use(() =>
            {
                // Licence validation runs first, so IsGipsAdvanced is current when it is copied to
                // the editor and compared with the workspace.
                LizenzManager.Instance.ValidateLicence(true, new LizenzAssistentImplementation(), false, false);
                EditorManager.Manager.IsGipsAdvanced = LizenzManager.Instance.IsGipsAdvanced;
                
                if (MustRegenGuiIntegration())
                    LizenzumfangGeaendert(LizenzManager.Instance.IsGipsAdvanced);

                HelperClass.AssemblyFileVersion();
                evdaniaHub.CheckForUpdates(false, false);

                // The handler delegate is kept in a field so Quit and callback_BeginQuit can
                // unsubscribe exactly this instance.
                eventHandlerTimerFehler_Tick = new EventHandler(timerFehler_Tick);
                // wird erst bei BeginSave richtig gestartet!
                TimerFehler.Interval = 3000;
                TimerFehler.Tick += eventHandlerTimerFehler_Tick;

                // The quick-access toolbar timer gets a handler that rebuilds the toolbar on each
                // tick.
                eventHandlerTimerQAT_Tick = new EventHandler(timerQAT_Tick);
                TimerQAT.Interval = 3000;
                TimerQAT.Tick += eventHandlerTimerQAT_Tick;

                // The earlier 3000 ms interval is overwritten before starting, so the quick-access
                // toolbar refreshes every 5000 ms.
                TimerQAT.Interval = 5000;
                TimerQAT.Start();

                // Better BRX help viewer support (a lot of little windows)
                if (Versions.IsBRX && Versions.GetBcVersion() >= EBcVersion.V21)
                {
                    // From BricsCAD V21 on, help runs in an external viewer executable, and the
                    // QuitWillStart handler closes it again when the host shuts down.
                    EvdaniaHelp.CallExecutable = true;
                    EvdaniaHelp.HelpStarterTitle = "GIPS Helpfile Viewer for BricsCAD";
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.QuitWillStart += new EventHandler(AcadApp_QuitWillStart);
                }
            });

            // The welcome dialog is requested without force, after licence and GUI setup are done.
            Welcome(false);
        }

        void AcadApp_QuitWillStart(object sender, EventArgs e)
        {
            // Closes the external help viewer only when help was set up to run as an executable.
            if (EvdaniaHelp.CallExecutable)
            {
                EvdaniaHelp.CloseHelpStarter();
            }
        }

        /// <summary>
        /// Interface-Member für die GipsFormUCs.
        /// </summary>
        public HEManagerInterface.IUcManager getFormUcManager()
        {
            // Each call returns a new UC manager with a fresh result form, sharing the current
            // viewer interface.
            return new GipsFormUcManager(new Gips.Acad.FrmResult(), viewerInterface);
        }

        private void InitViewerInterface()
        {
            // Creates the viewer only once; a null result from the factory leaves viewerInterface
            // null and skips all further setup.
            if (viewerInterface == null)
            {
                // All viewer settings are kept under the common application data path, whose
                // folder is created if missing.
                string pathViewerSettings = EditorManager.Manager.CommonAppDataPath;

                viewerInterface = Evdania.Viewer.ManagerInterface.ViewerManagerFabrik.GetViewerManagerFull(null, null);

                if (viewerInterface != null)
                {
                    // Alle Viewereinstellungen kommen ins Common Application Data
                    viewerInterface.SaveDirectoryEinstellungen = pathViewerSettings;

                    if (!Directory.Exists(pathViewerSettings))
                    {
                        Directory.CreateDirectory(pathViewerSettings);
                    }

                    // Viewer-Einstellungen nur kopieren, falls diese noch nicht vorhanden sind.
                    if (!File.Exists(pathViewerSettings + "\\Einstellungen.config.xml"))
                    {
                        // The default settings file is copied only when none exists, so user
                        // changes survive later starts.
                        File.Copy(StartupPath + "\\config\\Einstellungen.config.xml", pathViewerSettings + "\\Einstellungen.config.xml");
                    }

                    // Settings are loaded after the copy, so the first run reads the defaults; the
                    // viewer is then linked to this manager for network-view searches, a link
                    // CloseProject removes again.
                    viewerInterface.LoadSettings();

                    // Den Viewer mit der Sucheinnetzansicht in Verbindung bringen
                    viewerInterface.SucheInNetzansicht = this;
                }
            }
        }

        public static void OpenProjectFile(string file)
        {
            // A request for the file already open is ignored; paths are compared after FileInfo
            // normalisation, so relative and absolute spellings of the same file match. Otherwise
            // the file is opened without a dialog but with messages.
            if (projekt != null &&
                new System.IO.FileInfo(projekt.Daten.ModelDatabaseName).FullName == new System.IO.FileInfo(file).FullName)
                return;

            Manager.OpenProject(file, false, true);
        }

        public static void RemoveFileFromMRUList(string file)
        {
            // Settings are saved only when the file was actually in the list.
            if (GipsEinstellungen.Settings.MRU.Path.Contains(file))
            {
                GipsEinstellungen.Settings.MRU.Path.Remove(file);
                GipsEinstellungen.Save();
            }
        }

        public static void ClearMRUList()
        {
            GipsEinstellungen.Settings.MRU.Path.Clear();
            GipsEinstellungen.Save();
        }

        public void QuitWithoutSaving()
        {
            Logger.Log.Message("");
            // Without a project nothing happens and the host is not quit.
            if(projekt == null) return;

            // The other document is fetched before closing because projekt is null afterwards; the
            // quit command is sent to it only after the user confirmed closing without saving.
            Document doc = projekt.GetOtherDocument();
            if (CloseProject(true, false, true))
            {
                TimerQAT.Stop();
                doc.SendStringToExecute("_quit ", false, false, false);
            }
        }

        public void Quit()
        {
            Logger.Log.Message("");
            // The error-status handler is removed first so it no longer runs during shutdown.
            if (eventHandlerTimerFehler_Tick != null)
                TimerFehler.Tick -= eventHandlerTimerFehler_Tick;

            // Closes with saving after a prompt that offers Cancel; on Cancel nothing else
            // happens. Otherwise the host quits through a queued _quit command when a document is
            // open, or directly when none is; without a project the close succeeds at once and the
            // host quits.
            if (CloseProject(true, true, true))
            {
                TimerQAT.Stop();
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count != 0)
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_quit ", false, false, false);
                else
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.Quit();
            }
        }

        public bool OpenProjectDirect(string file)
        {
            // Opens the given file without a file dialog and without messages.
            return OpenProject(file, false, false);
        }

        /// <summary>
        /// Evaluated on each read: null when the external editor cannot be started, otherwise the
        /// OpenWithHEEditor delegate.
        /// </summary>
        private static Action<string> OpenWithHEEditorAction => !new StarterHEEditor().IsStartable ? null : (Action<string>)OpenWithHEEditor;
        
        public static void OpenWithHEEditor(string file)
        {
            // Hands the file to the external editor. A GIPS project open on the same file is first
            // closed with saving and without prompts, so both programs never have it open
            // together; any exception ends the attempt silently.
            try
            {
                var gipsStarter = new StarterHEEditor { FileName = file };
                if (!gipsStarter.CanOpened || !gipsStarter.IsStartable)
                    return;

                if (projekt != null &&
                    new FileInfo(projekt.Daten.ModelDatabaseName).FullName == new FileInfo(file).FullName)
                    Manager.CloseProject(false, true, false);

                gipsStarter.Start();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        public bool OpenProjectMRU(short n)
        {
            bool bret = false;
            // n is a zero-based index into the recent-file list; a missing list or an index past
            // its end returns false without opening.
            if (GipsEinstellungen.Settings.MRU != null && GipsEinstellungen.Settings.MRU.Path.Count > n)
            {
                bret = OpenProject(GipsEinstellungen.Settings.MRU.Path[n], false, true);
            }
            return bret;
        }

        private bool OpenProject(string fileName, bool withDialog, bool withMessages)
        {
            // Asks before replacing an open project; if the user declines, the existing project
            // stays and true is returned without opening anything. A failed Open resets projekt to
            // null and returns false. On success a DEM manager is bound, symbol names are loaded
            // when the standard block definitions check passes, and on BricsCAD the selection
            // preview variable is adjusted.
            bool bret = true;

            ResourceSwitcher.Use(() =>
            {
                // Clears any leftover wave-animation flag before the project changes.
                WelleRunning = false;
                Logger.Log.Message("");
                // Aktuelles Projekt schließen ?
                if (projekt != null &&
                    MessageBox.Show(Properties.Resources.GipsProjektSchliessenFrage,
                                    Properties.Resources.GipsProjektOeffnen,
                                    MessageBoxButtons.OKCancel) == DialogResult.OK)
                    CloseProject(false, true, false);

                // geschlossen ?
                if (projekt == null)
                {
                    // The project object exists before Open so the palette can be shown while the
                    // file loads.
                    projekt = new GipsProject(viewerInterface);
                    ShowPalette();
                    if (!projekt.Open(fileName, withDialog, withMessages))
                    {
                        bret = false;
                        projekt = null;
                    }

                    if (bret)
                    {
                        HoehenmodellManager = new HoehenmodellManager(projekt);
                        if (guiIntegration.CheckStandardBlockDefinitions())
                            projekt?.Netz.LoadSymbolNames();

                        if(Versions.IsBRX)
                        {
                            // set a better value than default to prevent new drawings with default 'LONGTIP' in GipsAreaConfiguration
                            GipsMapPreviewDelay.SetSELECTIONPREVIEW(); // Better limited than default 'off' or 'always'
                        }
                    }
                }
            });

            return bret;
        }

        public bool OpenProject()
        {
            return OpenProject("", true, true);
        }

        public void SaveProject()
        {
            Logger.Log.Message("");
            if (CheckProjectExists())
                projekt.Save();
        }

        public void SaveProjectAs()
        {
            Logger.Log.Message("");
            if (CheckProjectExists())
                projekt.SaveAs();
        }

        public void NewProject()
        {
            // Same close-then-create pattern as OpenProject, but with a new empty project; a
            // failed CreateNew leaves projekt null.
            Logger.Log.Message("");
            // Aktuelles Projekt schließen ?
            if (projekt != null &&
                                MessageBox.Show(Properties.Resources.GipsProjektSchliessenFrage,
                                                Properties.Resources.NeuesGipsProjekt,
                                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                CloseProject(false, true, false);

            // geschlossen ?
            if (projekt == null)
            {
                projekt = new GipsProject(viewerInterface);
                if (projekt.CreateNew())
                {
                    // The GUI is told about the new project only when an integration exists.
                    if (guiIntegration != null)
                        guiIntegration.OpenProject();

                    HoehenmodellManager = new HoehenmodellManager(projekt);

                    if (Versions.IsBRX)
                    {
                        // set a better value than default to prevent new drawings with default 'LONGTIP' in GipsAreaConfiguration
                        GipsMapPreviewDelay.SetSELECTIONPREVIEW(); // Better limited than default 'off' or 'always'
                    }
                }
                else
                    projekt = null;
            }
        }

        public void NewProjectFromDb()
        {
            // Creates a project from a database the user picks. A failed NewFromDb disposes and
            // drops the project; any exception is logged and also clears it. The GUI is notified
            // only when a project remains after the try block.
            Logger.Log.Message("");
            // Aktuelles Projekt schließen ?
            if (projekt != null &&
                                MessageBox.Show(Properties.Resources.GipsProjektSchliessenFrage,
                                                Properties.Resources.NeuesProjektAusDatenbank,
                                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                CloseProject(false, true, false);

            // geschlossen ?
            if (projekt == null)
            {
                try
                {
                    projekt = new GipsProject(viewerInterface);
                    if (!projekt.NewFromDb())
                        if (projekt != null)
                        {
                            projekt.Dispose();
                            projekt = null;
                        }
                    // Runs after a failed NewFromDb as well, binding the DEM manager to a null
                    // project in that case.
                    HoehenmodellManager = new HoehenmodellManager(projekt);

                    if (Versions.IsBRX)
                    {
                        // set a better value than default to prevent new drawings with default 'LONGTIP' in GipsAreaConfiguration
                        GipsMapPreviewDelay.SetSELECTIONPREVIEW(); // Better limited than default 'off' or 'always'
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    if (projekt != null)
                        projekt.Dispose();
                    projekt = null;
                }

                if (projekt != null && guiIntegration != null)
                    guiIntegration.OpenProject();
            }
        }

        /// <summary>
        /// Öffnet einen GIPS-Projektdateien (*.idbf)-Dateinamen, der übergeben wird.
        /// </summary>
        /// <param name="filePath">Pfad zum GIPS-Projektdateinamen (*.idbf)</param>
        public void NewProjectFromDbDirect(string filePath)
        {
            // Same sequence as NewProjectFromDb, but with the database path given by the caller;
            // the legacy import uses it to open its converted database.
            Logger.Log.Message("");
            // Aktuelles Projekt schließen ?
            if (projekt != null &&
                                MessageBox.Show(Properties.Resources.GipsProjektSchliessenFrage,
                                                Properties.Resources.NeuesProjektAusDatenbank,
                                                MessageBoxButtons.OKCancel) == DialogResult.OK)
                CloseProject(false, true, false);

            // geschlossen ?
            if (projekt == null)
            {
                try
                {
                    projekt = new GipsProject(viewerInterface);
                    if (!projekt.NewFromDb(filePath))
                    {
                        if (projekt != null) projekt.Dispose();
                        projekt = null;
                    }

                    HoehenmodellManager = new HoehenmodellManager(projekt);
                    if (Versions.IsBRX)
                    {
                        // set a better value than default to prevent new drawings with default 'LONGTIP' in GipsAreaConfiguration
                        GipsMapPreviewDelay.SetSELECTIONPREVIEW(); // Better limited than default 'off' or 'always'
                    }
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                    projekt?.Dispose();
                    projekt = null;
                }
                if (projekt != null && guiIntegration != null)
                    guiIntegration.OpenProject();
            }
        }

        public void CloseProjectWithoutSaving()
        {
            // Closes without a prompt and without saving.
            CloseProject(true, false, false);
        }

        /// <summary>
        /// Schliesst das GIPS-Projekt.
        /// </summary>
        /// <param name="showMessageBox">Flag, ob ein Hinweisfenster angezeigt wird.</param>
        /// <param name="save">Flag, ob gespeichert wird, oder nicht.</param>
        /// <param name="abbrechenButton">Flag, ob im Hinweisfenster ein Abbrechenbutton angezeigt wird.</param>
        /// <returns></returns>
        public bool CloseProject(bool showMessageBox, bool save, bool abbrechenButton)
        {
            // Returns false only when the user chose Cancel. Without a project it returns true
            // after stopping the error timer, clearing the wave flag and unlinking the viewer
            // search.
            bool go = true;
            Logger.Log.Message("");
            TimerFehler.Stop();
            bool projectExists = false;
            WelleRunning = false;
            // Den Viewer mit der Sucheinnetzansicht von der Verbindung trennen
            if (viewerInterface != null)
                viewerInterface.SucheInNetzansicht = null;
            projectExists = projekt != null;
            ResourceSwitcher.Use(() =>
            {
                if (projectExists)
                {
                    // The question text depends on whether the project will be saved.
                    string question = save ? Resources.ProjektSchliessen : Resources.ProjektOhneSpeichernSchliessen;

                    // Last Zoom in die CurrentDwg-Datei schreiben
                    GipsKennung kennung = projekt.Netz?.Kennung;
                    // The last zoom is written before the prompt, so it is stored even if the user
                    // then cancels.
                    kennung?.WriteLastZoom();

                    if(projekt.IsBigProject)
                    {
                        // bei großen Projekten erst Zoom 0 bei nächstem Zoom-Aufruf
                        Evdania.Acad.Commands.gips_Zoom0();
                    }

                    // Fragen ob Projekt geschlossen werden soll
                    if (showMessageBox)
                    {
                        // Wenn Abbrechen zur Verfügung stehen soll
                        if (abbrechenButton)
                            go = MessageBox.Show(question, Resources.ProjektSchliessenTitel, MessageBoxButtons.OKCancel) == DialogResult.OK;
                        else // Hinweis mit OK-Button reicht!
                            MessageBox.Show(question, Resources.ProjektSchliessenTitel);
                    }

                    // The order matters: save or discard, close the longitudinal section, close
                    // and dispose the project, update the GUI, and only then clear projekt and the
                    // DEM manager.
                    if (go)
                    {
                        if (save)
                        {
                            // Projekt zuerst speichern falls gefordert
                            projekt.Save();
                            // LS schliessen falls geöffnet
                            projekt.LaengsSchnitt?.Close(false);
                            // Projekt schliessen
                            projekt.Close();
                        }
                        else
                        {
                            // LS schliessen falls geöffnet
                            projekt.LaengsSchnitt?.Close(true);
                            projekt.CloseWithoutSaving();
                        }

                        // Projekt freigeben
                        projekt.Dispose();
                        guiIntegration.CloseProject();
                        projekt = null;

                        HoehenmodellManager = null;
                        // Called directly once projekt is null, which sets the status image to
                        // keineAngabe.
                        timerFehler_Tick(null, null);
                        // This return leaves only the lambda; go stays true and the zoom-previous
                        // command below is skipped.
                        return;
                    }
                    // Reached only when the user cancelled; a zoom-previous command is queued on
                    // the active document.
                    Drawing.MdiActiveDocument.SendStringToExecute("_zoom _p ", false, true, true);
                }
            });

            return go;
        }

        public void RedrawAll()
        {
            if (CheckProjectExists() && CheckNetzansichtActive())
                projekt.RedrawAll();
        }

        /// <summary>
        /// Prüft, ob noch Fenster von GIPS-Kommandos geöffnet sind.
        /// </summary>
        /// <returns></returns>
        private bool CheckForRemainingWindows(bool tryClose)
        {
            // With tryClose, every listed window is first asked to close; true is returned only
            // when no window remains open, otherwise the user is asked to close the object
            // dialogs.
            if (tryClose)
                EditorManager.Manager.fensterListe.CloseAllWindows(false);

            // Es gibt noch Fenstern (e.g. aufgerufene Dialoge, InputBoxes...)?
            if (EditorManager.Manager.fensterListe.GetOpenWindowCount() > 0)
            {
                MessageBox.Show(Gips.Properties.Resources.BitteObjektdialogeSchliessen);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Öffnet den Problembericht.
        /// </summary>
        public void ShowProblembericht()
        {
            // The problem report is built from the current log file and shown modally.
            Form frm = new Evdania.Gui.Controls.FrmProblembericht(Logger.Log.Filename, true);
            frm.Icon = EditorManager.Manager.Icon;
            frm.ShowDialog();
        }


        /// <summary>
        /// Öffnet das Feld "Objekt bearbeiten".
        /// </summary>
        public void Objectdialog()
        {
            // Without a project this does nothing and shows no message, unlike the commands below
            // that use CheckProjectExists.
            if (projekt != null)
                projekt.Objectdialog();
        }

        /// <summary>
        /// Löscht das/die ausgewählte(n) Objekt(e).
        /// </summary>
        public void DeleteObject()
        {
            if (CheckProjectExists())
                projekt.DeleteObject();
        }

        public void DeleteObject(Gips7Classes objektklasse)
        {
            if (CheckProjectExists())
                projekt.DeleteObject(objektklasse);
        }

        public void DeleteObject(EFlaechentyp typ)
        {
            if (CheckProjectExists())
                projekt.DeleteObject(typ);
        }

        /// <summary>
        /// Legt ein neues Objekt der gegebenen GIPS7-Klasse an.
        /// </summary>
        /// <param name="objektklasse">Die GIPS7-Klasse des neuen Objekts.</param>
        public void NewObject(Gips7Classes objektklasse)
        {
            if (CheckProjectExists())
                projekt.NewObject(objektklasse);
        }

        public void NewObject(EFlaechentyp typ)
        {
            if (CheckProjectExists())
                projekt.NewObject(typ);
        }

        public void ConvertPolyline2Areas()
        {
            if (CheckProjectExists())
                projekt.ConvertPolyline2Areas();
        }

        /// <summary>
        /// Legt ein neues Einzugsflächenobjekt des gegebenen Typs an.
        /// </summary>
        /// <param name="typ">Der Typ des neuen Objekts.</param>
        public void NewObject(EGipsEinzugsflaechenTyp typ)
        {
            if (CheckProjectExists())
                projekt.NewObject(typ);
        }

        /// <summary>
        /// Legt ein neues Flurstückobjekt des gegebenen Typs an.
        /// </summary>
        /// <param name="typ">Der Typ des neuen Objekts.</param>
        public void NewObject(EFlurstueckTyp typ)
        {
            if (CheckProjectExists())
                projekt.NewObject(typ);
        }

        /// <summary>
        /// Legt ein neues Knotenobjekt (Schacht etc.) an und verbindet es mit der Haltung
        /// unterhalb eines durch Benutzereingabe spezifizierten Punktes bzw. Mausklicks.
        /// </summary>
        /// <typeparam name="T">Typ des neuen Knotenobjekts, muss von KnotenDO abgeleitet sein.</typeparam>
        public void NewKnotenMitAbstand<T>() where T : KnotenDO, new()
        {
            // Needs both an open project and the network drawing as the active document; either
            // check shows its own hint on failure.
            if (!CheckProjectExists() || !CheckNetzansichtActive()) return;
            projekt.NewSchachtMitAbstand<T>();
        }

        /// <summary>
        /// Ändert das/die ausgewählte(n) Objekt(e) der gegebenen GIPS7-Klasse.
        /// </summary>
        /// <param name="objektklasse">Die GIPS7-Klasse des Objekts.</param>
        public void ChangeObject(Gips7Classes objektklasse)
        {
            if (CheckProjectExists())
                projekt.Objectdialog(objektklasse);
        }

        public void ChangeArea(EFlaechentyp typ)
        {
            if (CheckProjectExists())
                projekt.Objectdialog(typ);
        }

        /// <summary>
        /// Öffnet den Layerdialog für eine bestimmte GIPS-Klasse.
        /// </summary>
        /// <param name="typ">Die GIPS-Klasse des Objekts.</param>
        public void OpenLayerDialog(Gips7Classes typ)
        {
            if (CheckProjectExists())
                projekt.OpenLayerDialog(typ);
        }

        /// <summary>
        /// Löscht die Freistellung, in der sich der Startpunkt der letzten Haltung befindet.
        /// </summary>
        public void ClearFreistellung()
        {
            if (CheckProjectExists())
                projekt.ClearFreistellung();
        }

        /// <summary>
        /// Löscht die selektierte(n) Freistellung(en).
        /// </summary>
        public void ClearSelectedFreistellungen()
        {
            if (CheckProjectExists())
                projekt.ClearSelectedFreistellungen();
        }

        /// <summary>
        /// Löscht alle Freistellungen im Netz.
        /// </summary>
        public void ClearAllFreistellungen()
        {
            if (CheckProjectExists())
                projekt.ClearAllFreistellungen();
        }

        /// <summary>
        /// Verschiebt die zuletzt bestätigte Selektion an einen neuen Platz.
        /// </summary>
        public void MoveFreistellungen()
        {
            if (CheckProjectExists())
                projekt.MoveFreistellungen();
        }

        /// <summary>
        /// Öffnet den Längsschnittdialog.
        /// </summary>
        public void OpenLaengsSchnittDialog()
        {
            if (CheckProjectExists())
                projekt.OpenLaengsSchnittDialog();
        }

        /// <summary>
        /// Öffnet den Längsschnitt Konfigurationsdialog.
        /// </summary>
        public void OpenLaengsSchnittConfigurationDialog()
        {
            // Loads the stored longitudinal-section configuration, or a new one if none exists,
            // and edits it in a modal object dialog.
            if (CheckProjectExists())
            {
                // die gespeicherte Konfiguration holen oder eine neue, falls keine vorhanden
                GipsLaengsschnittConfigurationDO laengsschnittConfig = GipsLaengsschnittConfigurationDO.GetConfiguration(projekt.Daten);

                // die für Knotensymbole notwendige Namensliste lesen
                if (projekt.Netz != null)
                {
                    // Failing to read the node symbol names is logged but does not stop the dialog
                    // from opening.
                    try
                    {
                        projekt.Netz.LoadSymbolNames();
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message(e);
                    }
                }

                // den Dialog öffnen
                FrmGipsLaengsschnittConfiguration frm = new FrmGipsLaengsschnittConfiguration();
                frm.Icon = EditorManager.Manager.Icon;
                EditorManager.Manager.ShowModalObjectDialog(laengsschnittConfig, frm);
            }
        }

        /// <summary>
        /// Öffnet den 3-Farbplan-Konfigurationsdialog.
        /// </summary>
        public void Open3FarbplanDialog()
        {
            if (CheckProjectExists())
                projekt.Open3FarbplanDialog();
        }

        /// <summary>
        /// Öffnet den Dialog für die Graf. Auswertung
        /// </summary>
        public void ResultGraphDialog()
        {
            if (CheckProjectExists())
                projekt.ResultTab_SingleGraph();
        }

        /// <summary>
        /// Prüft die Polylinien der aktiven Zeichnung.
        /// </summary>
        public void CheckPolylines()
        {
            // Works on the active drawing and needs no open project.
            PolylineChecker polylineChecker = new PolylineChecker(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);
            polylineChecker.ShowDialog();
        }

        /// <summary>
        /// Alle Dialoge schließen.
        /// </summary>
        public void CloseAllWindows()
        {
            EditorManager.Manager.fensterListe.CloseAllWindows(false);
        }

        /// <summary>
        /// Alle Häkchen in der Netzansicht löschen.
        /// </summary>
        public void ResetColor()
        {
            // Needs an open project, an existing network and the network drawing as the active
            // document.
            if (CheckProjectExists() && projekt.Netz != null && CheckNetzansichtActive())
                projekt.Netz.ResetColor();
        }

        /// <summary>
        /// Zoom das Netz.
        /// </summary>
        public void ZoomNet()
        {
            if (CheckProjectExists())
                projekt.ZoomNet();
        }

        /// <summary>
        /// Anzeige des Gruppendialogs.
        /// </summary>
        public void OpenGruppenDialog()
        {
            // Object dialogs here are opened by the data-object type name given as a string.
            if (CheckProjectExists())
                EditorManager.Manager.ShowObjectDialog("GruppeDO");
        }
        /// <summary>
        /// Anzeige des OffenenGerinne-Dialogs.
        /// </summary>
        public void OpenGerinneDialog()
        {
            if (CheckProjectExists())
                EditorManager.Manager.ShowObjectDialog("OffenesSonderprofilDO");
        }

        /// <summary>
        /// Öffnet den Dialog "Sonderprofil".
        /// </summary>
        public void ShowProfilDialog()
        {
            if (CheckProjectExists())
                EditorManager.Manager.ShowObjectDialog("SonderprofilDO");
        }

        /// <summary>
        /// Öffnet den Dialog "Messdatenspalten"
        /// </summary>
        public void ShowMessdatenDialog()
        {
            if (CheckProjectExists())
                EditorManager.Manager.ShowObjectDialog("MessdatenDO");
        }

        /// <summary>
        /// Löscht Arbeitsbereich
        /// </summary>
        public void DeleteWorkspace()
        {
            // The standard template is copied before the workspace is deleted, as in
            // LizenzumfangGeaendert.
            CopyTemplate();
            if (guiIntegration != null)
                guiIntegration.DeleteWorkspace();

        }

        /// <summary>
        /// Wird vom Lizenzassistenten aufgerufen, wenn sich der Lizenzumfang geändert hat.
        /// </summary>
        /// <param name="isGipsAdvanced">Gibt an, ob eine GIPS-Advanced-Lizenz freigeschaltet ist.</param>
        public void LizenzumfangGeaendert(bool isGipsAdvanced)
        {
            // Copies the standard template before the GUI integration adapts to the new licence
            // tier.
            CopyTemplate();
            if (guiIntegration != null)
                guiIntegration.LizenzumfangGeaendert(isGipsAdvanced);
        }

        /// <summary>
        /// Kopiert die Standardvorlage.
        /// </summary>
        public void CopyTemplate()
        {
            if (guiIntegration != null)
                guiIntegration.CopyStandardTemplate(true);
        }

        /// <summary>
        /// Menüicons überschreiben
        /// </summary>
        public void CopyToolbarIcons()
        {
            if (guiIntegration != null)
                guiIntegration.CopyIcons(true);
        }

        /// <summary>
        /// Wandle Polylinien in Selectionsset um.
        /// </summary>
        public void PolySelect()
        {
            if (CheckProjectExists())
                projekt.ConvertPolyline2Selection();
        }

        public void ShowLangzeitThemenplan(bool showUeberstau)
        {
            if (CheckProjectExists())
                projekt.ShowLangzeitThemenplan(showUeberstau);
        }

        /// <summary>
        /// Öffnet ein Formular zum Testen bestimmter Funktionen.
        /// </summary>
        public void ShowTestObjektDialog()
        {
            // The test dialog is opened by its full type name.
            if (CheckProjectExists())
                EditorManager.Manager.ShowDialog("Evdania.HE_Editor.Core.FrmTestDialog");
        }

        /// <summary>
        /// Anzeige der Langzeitinformationen.
        /// </summary>
        public void ShowLangzeitInfo()
        {
            if (CheckProjectExists())
            {
                projekt.ShowLangzeitInfo();
            }
        }

        /// <summary>
        /// Anzeige der hydraulischen Informationen.
        /// </summary>
        public void ShowHydrInfo()
        {
            if (CheckProjectExists() && CheckNetzansichtActive())
            {
                projekt.ShowHydrInfo();
            }
        }

        /// <summary>
        /// Anzeige des Formulars zur Ergebnisdatenverwaltung.
        /// </summary>
        public void ShowAddiotionalResultDbForm()
        {
            if (CheckProjectExists())
            {
                // Shown as a modal dialog of the host application, bound to the current project.
                Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new FrmErgebnisdatenverwaltung(projekt));
            }
        }
        /// <summary>
        /// Anzeige der Schraffur-Layerauswahl.
        /// </summary>
        public void ShowGipsLayerSchraffur()
        {
            FrmGipsSchraffur frm = new FrmGipsSchraffur();

            // The hatch command runs only after OK, with input and output layer, pattern, scale,
            // angle and colour option taken from the dialog.
            if (frm.ShowDialog() != DialogResult.OK)
                return; 

            CmdPolySchraffur.Go(frm.SelectedInputLayer, frm.SelectedOutputLayer, frm.HatchPattern, frm.Skalierung, frm.Winkel, frm.SchraffurWieObjektfarbe);
        }

        /// <summary>
        /// Layer kopieren nach neunem Layer mit ausgewählten Eigenschaften.
        /// </summary>
        public void ShowGipsLayerKopie()
        {
            // Needs no open project.
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new FrmLayerKopie());
        }

        /// <summary>
        /// Anzeigen der Xdata
        /// </summary>
        public void ShowEntityXData()
        {
            if (CheckProjectExists() && projekt.Netz != null)
                projekt.Netz.ShowEntityXData();
        }

        /// <summary>
        /// Anzeigen des zum DWG-Objekt gehörenden GIPS-Objektes.
        /// </summary>
        public void FindObjectByHandle()
        {
            if (CheckProjectExists() && projekt.Netz != null)
                projekt.Netz.FindObjectByHandle();
        }

        /// <summary>
        /// Lässt den Benutzer ein Element auswählen und gibt ihn zurück.
        /// </summary>
        /// <returns>Das vom Benutzer selektierte Element oder null.</returns>
        public ElementDO PickElementDO()
        {
            if (!CheckProjectExists())
                return null;

            // The pick runs inside a FocusKeeper scope, which is disposed after the element has
            // been returned.
            using (new FocusKeeper())
            {
                return projekt.Netz.SelectionHelper.GetElementByUser();
            }
        }

        /// <summary>
        /// Neuzeichnen der Linien und Symbole mit neuer Konfiguration.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="lastOpenedGipsVersion">Optional: Zuletzt verwendete GIPS-Version.</param>
        public void KonfigNeuzeichnen(object config, int? lastOpenedGipsVersion)
        {
            // Ignores anything that is not an object configuration and does nothing without a
            // project. With a version number, the configurations are first upgraded from that
            // version, then redrawn.
            if (!(config is GipsObjectConfigurationDO)) return;
           
            if (projekt != null) 
            {
                if (lastOpenedGipsVersion != null)
                    projekt.ObjectConfigManager.UpdateConfigs((int)lastOpenedGipsVersion);

                projekt.KonfigNeuzeichnen((GipsObjectConfigurationDO)config);
            }
        }

        public System.ComponentModel.PropertyChangedEventHandler aPropertyChangedEventHandler
        {
            // Reading this without a project shows the 'no project' message, because
            // CheckProjectExists is used; the result is then null.
            get { return (CheckProjectExists() && projekt.Netz != null) ? projekt.Netz.aPropertyChangedEventHandler : null; }
        }
        #region IEvdaniaSucheInNetzansicht Members

        /// <summary>
        /// Schaltet eine Netzansicht in den Vordergrund
        /// </summary>
        /// <param name="suchString">Das Suchargument</param>
        public Task DoSearchAndSelectInNetzansicht(string suchString)
        {
            // All search-interface methods run synchronously and return an already completed task;
            // without a project or network they return at once.
            if (projekt == null || projekt.Netz == null)
                return Task.CompletedTask;

            projekt.Netz.DoSearchAndSelectInNetzansicht(suchString);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Selektiert ein objekt im Netzansichtsfenster
        /// </summary>
        /// <param name="objName">Name des Objektes</param>
        /// <param name="objTyp">Entitytyp</param>
        /// <param name="id">Objekt-Id</param>
        public Task SelectObject(string objName, string objTyp, int id)
        {
            if (projekt == null || projekt.Netz == null)
                return Task.CompletedTask;

            // The object is selected by its id.
            projekt.Netz.SelectObject(id);
            return Task.CompletedTask;
        }

        public bool DoSelectDuringGoToElement
        {
            get
            {
                //Check if current process is "bricscad" or "bricscad.exe"
                return !System.Diagnostics.Process.GetCurrentProcess().ProcessName.Contains("bricscad"); // do not do selection to prevent zoom effect (net.brx 32/64bit)
            }
        }

        public bool HasDocScale => false;

        /// <summary>
        /// Zoomt im Netzansichtsfenster auf ein Objekt
        /// </summary>
        /// <param name="objName">Name des Objektes</param>
        /// <param name="objTyp">Entitytyp</param>
        /// <param name="objId">Objekt-Id</param>
        public Task DoZoomToObj(string objName, string objTyp, int objId)
        {
            if (projekt == null)
                return Task.CompletedTask;

            projekt.DoZoomToObj(objName, objTyp, objId);
            return Task.CompletedTask;
        }


        /// <summary>
        /// Holt die Liste gefundener Netzobjekte
        /// </summary>
        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2
        {
            get
            {
                if (projekt == null || projekt.Netz == null)
                    return new List<GefundenesNetzobjekt>();

                return projekt.Netz.GetSelectedObjects2();
            }
        }

        /// <summary>
        /// Zoom scale used by go-to navigation; starts at 5 and is freely settable.
        /// </summary>
        float docScale = 5f;
        public float GeheZuDocScale
        {
            get
            {
                return docScale;
            }
            set
            {
                this.docScale = value;
            }
        }

        public IEntityPendingChangeEventHandling GetEntityPendingChangedEventHandling<T>() where T : BusinessEntity
        {
            // Returns the coordinate change handler when KnotenDO is one to four levels up T's
            // base-type chain, otherwise null. Example: a class deriving from a class that derives
            // from KnotenDO matches at the second level; T equal to KnotenDO itself matches no
            // level.
            IEntityPendingChangeEventHandling ret = null;

            Type type = typeof(T);
            Type coordinateClass = typeof(KnotenDO);
            if (type.BaseType == coordinateClass ||
                type.BaseType.BaseType == coordinateClass ||
                type.BaseType?.BaseType?.BaseType == coordinateClass ||
                type.BaseType?.BaseType?.BaseType?.BaseType == coordinateClass)
                return CoordinateChangeAndSaveEventHandling.GetInstance(projekt);

            return ret;
        }

        public string SelectionAsFilter(string className, string filterProperty = "Name")
        {
            // Without a project or network an empty string is returned, not null.
            if (projekt == null)
                return "";
            if (projekt.Netz == null)
                return "";
            return projekt.Netz.SelectionAsFilter(className, filterProperty);
        }

        public Task SelectElements(List<ModellObjektDO> listElems)
        {
            if (projekt == null)
                return Task.CompletedTask;
            if (projekt.Netz == null)
                return Task.CompletedTask;
            projekt.Netz.SelectElements(listElems);
            return Task.CompletedTask;
        }

        public List<int> SelectionAsIdList(string className)
        {
            // Without a project or network an empty list is returned, not null.
            if (projekt == null)
                return new List<int>();
            if (projekt.Netz == null)
                return new List<int>();
            return projekt.Netz.SelectionAsIdList(className);
        }

        public Form CurrentForm
        {
            set
            {
                // The form is stored globally in CurrentDialog and, when a network exists, also on
                // the network; the property has no getter.
                CurrentDialog.Current = value;
                if (projekt != null && projekt.Netz != null)
                    projekt.Netz.CurrentForm = value;
            }
        }
        #endregion

        #region IEvdaniaShowObjDialog Members

        /// <summary>
        /// Öffnet einen Objektdialog mit einem best. Objekt
        /// </summary>
        /// <param name="objName">Der Name des Objektes</param>
        /// <param name="ObjTyp">Typangabe des Objektes</param>
        /// <param name="elementId">Id des Objektes</param>
        public Task ShowObjektDialog(string objName, string ObjTyp, int elementId)
        {
            // Looks the object up by id only and opens its own dialog if it is a BusinessEntity;
            // requires an open project.
            var entity = projekt.Daten.GetById(elementId);
            if (entity != null)
            {
                var modelEntity = entity as BusinessEntity;
                if (modelEntity != null)
                    modelEntity.ShowDialog();
            }
            return Task.CompletedTask;
        }
        #endregion

        /// <summary>
        /// Dieser Event so als Zwischending zwischen DB GIS-Event und Polylinie-Update für Face-Objekte
        /// </summary>
        /// <param name="flaeche"></param>
        public void SetFlaechenPolylinieWithTypeQuery(IFlaeche flaeche, long? handle, string layer)
        {
            // For a FlaecheDO the user first picks the area type in a modal dialog, listed in the
            // window list while shown and removed on both outcomes; cancelling stops without
            // changes. Other area kinds get the polyline directly.
            if (projekt != null && projekt.Netz != null)
            {
                if( flaeche is FlaecheDO)
                {
                    FrmFlaecheTypWaehlen frm = new FrmFlaecheTypWaehlen(((FlaecheDO)flaeche).GipsFlaechentyp);
                    WinFormWrapper winFormWrapper = new WinFormWrapper(frm);

                    EditorManager.Manager.fensterListe.AddWindowToFensterliste(winFormWrapper);

                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        EditorManager.Manager.fensterListe.RemoveFensterFromFensterliste(winFormWrapper);

                        return;
                    }

                    EditorManager.Manager.fensterListe.RemoveFensterFromFensterliste(winFormWrapper);

                    projekt.Netz.SetFlaechenPolylinie(flaeche, handle, frm.Flaechentyp, layer);
                }
                else
                    projekt.Netz.SetFlaechenPolylinie(flaeche, handle,  layer);
            }
        }

        /// <summary>
        /// Extrahiert die geometric und die Fläche aus einer AutoCAD Polyline
        /// </summary>
        /// <param name="geometry">Der zu suchende LinearRing</param>
        /// <param name="area">out: Fläche der Geometry in CAD-Einheiten</param>
        /// <param name="layer">out: Der Layer der Polyline</param>
        /// <returns>true, wenn da Polyline gefunden wurde false sonst</returns>
        public bool GetPolylineArea(ref object geometry, ref long? handle, ref double area, ref string layer, short objektklasse, string name, bool onlyFreePolyline)
        {
            // Versuche die zu dieser Geometry gehörende Polyline zu finden
            bool bFound = false;
            // False without project or network; otherwise the network lookup fills the ref
            // arguments and decides the result.
            if (projekt != null && projekt.Netz != null)
                bFound = projekt.Netz.GetPolylineArea(ref geometry, ref handle, ref area, ref layer, objektklasse, name, onlyFreePolyline);

            return bFound;
        }

        /// <summary>
        /// Extrahiert die geometric und die Fläche aus einer AutoCAD Polyline
        /// </summary>
        /// <param name="geometry">Der zu suchende LinearRing</param>
        /// <param name="area">out: Fläche der Geometry in CAD-Einheiten</param>
        /// <param name="layer">out: Der Layer der Polyline</param>
        /// <returns>true, wenn da Polyline gefunden wurde false sonst</returns>
        public bool GetPolylineArea(ref object geometry, ref double area, ref string layer, short objektklasse, string name, bool onlyFreePolyline)
        {
            // Versuche die zu dieser Geometry gehörende Polyline zu finden
            bool bFound = false;
            // Same lookup as the overload above, without returning a handle.
            if (projekt != null && projekt.Netz != null)
                bFound = projekt.Netz.GetPolylineArea(ref geometry, ref area, ref layer, objektklasse, name, onlyFreePolyline);

            return bFound;
        }

        /// <summary>
        /// Schacht-Objektdialog öffnen
        /// </summary>
        public void NewSchacht()
        {
            NewObject(Gips7Classes.SchachtDO);
        }
        /// <summary>
        /// Haltung-Objektdialog öffnen
        /// </summary>
        public void NewHaltung()
        {
            NewObject(Gips7Classes.RohrDO);
        }
        /// <summary>
        /// Einzugsfläche-Objektdialog öffnen
        /// </summary>
        public void NewEinzugsflaeche(EGipsEinzugsflaechenTyp typ)
        {
            // Unlike NewObject, this also requires an existing network.
            if (CheckProjectExists() && projekt.Netz != null)
                projekt.NewObject(typ);
        }

        /// <summary>
        /// Zuweisung eines Profiles mit ausgewählter Polyline.
        /// </summary>
        /// <param name="profil">Das neue Profil.</param>
        /// <returns>true, wenn Zuweisung erfoglreich war</returns>
        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            // False without a project.
            return projekt != null ? projekt.AssignSelectedPolyLine(profil) : false;
        }

        /// <summary>
        /// Gibt an, ob genau ein Knotenobjekt im Netz selektiert ist.
        /// </summary>
        public bool IsSingleNodeSelected
        {
            get
            {
                return projekt != null ? projekt.IsSingleNodeSelected : false;
            }
        }

        /// <summary>
        /// Focus goes back to the current dialog after the lookup; the returned task is already
        /// completed.
        /// </summary>
        public Task<EvdaniaObjektDO> GetSelectedNode()
        {
            EvdaniaObjektDO result = null;
            if (projekt != null)
            {
                result = projekt.GetSelectedNode();
                CurrentDialog.SetFocus();
            }
            return Task.FromResult(result);
        }
        
        /// <summary>
        /// Gibt an, ob genau eine Haltung des Typs T im Netz selektiert ist.
        /// </summary>
        public bool IsSingleLinkSelected<T>()
        {
            return projekt != null && projekt.IsSingleLinkSelected<T>();
        }
        public Task ClearSelection()
        {
            // Without a project or network nothing is cleared.
            if (projekt?.Netz == null)
                return Task.CompletedTask;
            projekt.Netz.NetzansichtClearSelection();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Gibt an, ob genau eine Haltung des Typs T im Netz selektiert ist.
        /// </summary>
        public bool IsSingleIsyLinkSelected<T>()
        {
            return projekt != null && projekt.IsSingleIsyLinkSelected<T>();
        }

        /// <summary>
        /// Gibt an, ob genau ein Knotenobjekt im Netz selektiert ist.
        /// </summary>
        public bool IsSingleIsyNodeSelected<T>()
        {
            return projekt != null && projekt.IsSingleIsyNodeSelected<T>();
        }
        
        /// <summary>
        /// Gibt das zuletzt selektierte KanteDO/GipsHaltungDO-Objekt zurück.
        /// </summary>
        public Task<EvdaniaObjektDO> GetSelectedLink()
        {
            EvdaniaObjektDO result = null;
            if (projekt != null)
            {
                result = projekt.GetSelectedLink();
                CurrentDialog.SetFocus();
            }
            return Task.FromResult(result);
        }

        /// <summary>
        /// Gibt das zuletzt selektierte KanteDO/GipsHaltungDO-Objekt zurück.
        /// </summary>
        public EvdaniaObjektDO GetSelectedIsyLink()
        {
            EvdaniaObjektDO result = null;
            if (projekt != null)
            {
                result = projekt.GetSelectedIsyLink();
                CurrentDialog.SetFocus();
            }
            return result;
        }
        
        /// <summary>
        /// Gibt das zuletzt selektierte Knotenobjekt zurück.
        /// </summary>
        public IsyStammKnotenTypeDO GetSelectedIsyNode()
        {
            IsyStammKnotenTypeDO result = null;
            if (projekt != null)
            {
                result = projekt.GetSelectedIsyNode();
                CurrentDialog.SetFocus();
            }
            return result;
        }

        /// <summary>
        /// Gibt das zuletzt selektieerte Objekt zurück, falls es dieses eines bestimmten Typen ist. Sonst null.
        /// </summary>
        public Task<EvdaniaObjektDO> GetSelectedElement<T>() where T : EvdaniaObjektDO
        {
            // Tries the selected link first, then the selected node, and only if neither is a T
            // asks the project for a T; each step also returns focus to the current dialog.
            // Reading .Result does not wait, because both methods return completed tasks.
            EvdaniaObjektDO result = null;
            if (projekt != null)
            {
                EvdaniaObjektDO link = GetSelectedLink().Result;
                if (link is T)
                    result = link;
                else
                {
                    link = GetSelectedNode().Result;
                    if (link is T)
                        result = link;
                }
                if (result == null)
                    result = projekt.GetSelectedElement<T>();
                CurrentDialog.SetFocus();
            }
            return Task.FromResult(result);
        }

        public object GetView()
        {
            // Returns the project's network view, or null without a project.
            if (projekt != null)
                return projekt.Netz;

            return null;
        }

        public void ResetNetzansicht()
        {
        }

        public void RefreshColor()
        {
        }

        public void RefreshObjectType(Type typ)
        {
            // Forwards only when a project is open.
            projekt?.RefreshObjectType(typ);
        }

        public void UpdateLegend(EvdaniaSystem evdaniaSystem)
        {
        }


        public bool LegendVisible { get; set; }

        public CtrlColorPicker GetColorPicker()
        {
            // Each call returns a new colour picker control.
            return new LangzeitThemenplan.controls.CtrlColorPicker2();
        }

        public object GetGipsColorPicker()
        {
            return new UcGipsColorPicker();
        }

        /// <summary>
        /// Liefert für einen .NET-Farbe die entsprechende ColorIndex-Nummer.
        /// </summary>
        /// <param name="col">C# color</param>
        /// <returns>Colorindex</returns>
        public short? GetColorIndex(System.Drawing.Color col)
        {
            try
            {
                // Any failure while converting the colour returns null instead of throwing.
                return Autodesk.AutoCAD.Colors.Color.FromColor(col).ColorIndex;
            }
            catch (Exception)
            {
                return null; // nicht so wichtig, wenn Name nicht gefunden wird ?!
            }
        }

        #region INetzansichtOwnerEditorEinstellung Members

        /// <summary>
        /// Liefert true, wenn der Typ ein Netzansichtsobjekt ist.
        /// </summary>
        /// <param name="type">Untersuchter Type.</param>
        /// <returns>true, wenn der Typ ein Netzansichtsobjekt ist.</returns>
        public bool IsNetzansichtObjekt(Type type)
        {
            bool ret = false;
            // ElementDO and IsyAbwassertechnischeAnlageDO qualify only through subclasses, since
            // IsSubclassOf is false for the type itself; the other listed types must match
            // exactly, so their subclasses give false.
            if (type.IsSubclassOf(typeof(ElementDO)) ||
                type == typeof(FlaecheDO) ||
                type == typeof(FlurstueckDO) ||
                type == typeof(GipsEinzugsflaecheDO) ||
                type == typeof(RegenschreiberDO) ||
                type.IsSubclassOf(typeof(IsyAbwassertechnischeAnlageDO)) ||
                type == typeof(AussengebietDO) ||
                type == typeof(SchachtMitHaltungenGonDO))
                return true;

            return ret;
        }
        #endregion

        /// <summary>
        /// Anzeigen des TextstilDialog
        /// </summary>
        public void OpenTextstilDialog(System.Windows.Forms.Form callingForm)
        {
            if (CheckProjectExists() && projekt.Netz != null)
                projekt.Netz.OpenTextstilDialog(callingForm);
        }

        Evdania.Gui.Forms.IAuswahlAktionProvider auswahlAktionenTabelle = null;

        /// <summary>
        /// Zugriff auf die Aktionliste im Auswahlmenü.
        /// </summary>
        public Evdania.Gui.Forms.IAuswahlAktionProvider AuswahlAktionenTabelle
        {
            get { return auswahlAktionenTabelle; }
            set { auswahlAktionenTabelle = value; }
        }

        /// <summary>
        /// Holt das Selections-Objekt zurück (falls vorhanden).
        /// </summary>
        /// <returns>Selectionsobjekt.</returns>
        public object GetISelection()
        {
            if (projekt == null)
                return null;
            // Returns a new Selection over the network on each call.
            return new Selection(projekt.Netz);
        }

        public void SetPolygonGeometry(EvdaniaObjektDO objekt)
        {
            // Finds the object's open dialog by display name and object name and minimises it,
            // then starts the polygon geometry capture for the object with that window.
            var entityName = objekt.GetDisplayName(string.Empty);
            var wind = EditorManager.Manager.fensterListe.GetWindowFromFensterliste(entityName, objekt.Name);
            if (wind != null)
                wind.WindowState = System.Windows.WindowState.Minimized;
            new ActionAsAcadCommand(projekt, wind).SetPolygonGeometry(objekt);
        }

        public System.Windows.Forms.Cursor Cursor { get; set; }
        public string Text { get; set; }

        public System.Windows.Forms.Form getParentForm()
        {
            return null;
        }

        public bool Focus()
        {
            // True only when a network exists and focus was handed to the CAD window.
            if (projekt != null && projekt.Netz != null)
            {
                projekt.Netz.SetFocusAutoCAD();
                return true;
            }

            return false;
        }

        public bool Is_ToolWaitForMouseClickCoord_Busy { get; set; } = false;

        /// <summary>
        /// Fordert den Benutzer auf, eine Koordinate in der Zeichnung zu picken (wie GetCoords).
        /// </summary>
        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl)
        {
            return StartToolWaitForMouseClickCoord(evtHdl, 1);
        }

        public bool StartToolWaitForMouseClickCoord(EventHandler evtHdl, int clicks)
        {
            // Returns false without a project; otherwise starts coordinate capture without parent
            // form or start point and returns true at once, before any click has been made.
            if (projekt == null)
                return false;
            GetCoords(evtHdl, null, null, null);
            return true;
        }

        public void StopToolWaitForMouseClickCoord()
        {

        }

        /// <summary>
        /// Fordert den Benutzer auf eine Koordinatenposition zum Starten/Kopieren von Objekten zu bestimmen
        /// </summary>
        public void GetCoords(EventHandler evtHdl, Form parentForm, double? xCoordStart, double? yCoordStart)
        {
            // Without a project the request is dropped silently.
            if (projekt != null)
                projekt.GetCoords(evtHdl, parentForm, xCoordStart, yCoordStart);
        }

        /// <summary>
        /// Workspace umstellen.
        /// </summary>
        private void ChangeWorkspace()
        {
            try
            {
                // On the very first start (StartCount below 1) the host workspace is switched to
                // GIPS, then to the language's standard workspace, and back to GIPS. StartCount is
                // incremented and saved on every call, and any failure is swallowed.
                if (Gips.Properties.Settings.Default.StartCount < 1)
                {
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("WSCURRENT", "GIPS");
                    if (Language.ToLower().Contains("de"))
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("WSCURRENT", "Konstruieren");
                    else if (Language.ToLower().Contains("en"))
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("WSCURRENT", "Drafting");

                    Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("WSCURRENT", "GIPS");
                }

                Gips.Properties.Settings.Default.StartCount++;
                Gips.Properties.Settings.Default.Save();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Merkt sich die zuletzt geöffneten Dateien. Kann für öffnen zuletzt verwendeter Dateien im Menü benutzt werden.
        /// </summary>
        /// <param name="dateiname">Dateiname der zuletzt geöffneten Datei.</param>
        public void UpdateLastUsedFiles(string dateiname)
        {
            // Missing MRU structures are created first. A new name is inserted at the front and
            // the list is trimmed by dropping the entry at index MaxMRU; a known name moves to the
            // front. Example: MaxMRU 4 and [a,b,c,d]; adding e gives [e,a,b,c], adding c gives
            // [c,a,b,d]. An empty name changes nothing in the list but still saves and becomes the
            // remembered file.
            if (GipsEinstellungen.Settings.MRU == null)
                GipsEinstellungen.Settings.MRU = new MRUType();
            if (GipsEinstellungen.Settings.MRU.Path == null)
                GipsEinstellungen.Settings.MRU.Path = new List<string>();
            if (dateiname.Length > 0)
            {
                if (!GipsEinstellungen.Settings.MRU.Path.Contains(dateiname))
                {
                    GipsEinstellungen.Settings.MRU.Path.Insert(0, dateiname);
                    if (GipsEinstellungen.Settings.MRU.Path.Count > GipsEinstellungen.Settings.MRU.MaxMRU)
                        GipsEinstellungen.Settings.MRU.Path.RemoveAt(GipsEinstellungen.Settings.MRU.MaxMRU);
                }
                else
                {
                    GipsEinstellungen.Settings.MRU.Path.Remove(dateiname);
                    GipsEinstellungen.Settings.MRU.Path.Insert(0, dateiname);
                }
            }
            GipsEinstellungen.Save();
            // Remembered so SetLastFiles can mark this file as current when no project is open
            // yet.
            activeFile = dateiname;
        }

        private string activeFile;
        /// <summary>
        /// Liste der bisher benutzten Dateien im Menü eintragen.
        /// </summary>
        public void SetLastFiles()
        {
            // Marks the open project's file, or else the remembered file, as current; the
            // remembered name is cleared after this single use.
            if (mruListe == null) return;

            mruListe.PutListIntoMenue(GipsEinstellungen.Settings.MRU.Path, GipsEinstellungen.Settings.MRU.MaxMRU, projekt?.Daten?.ModelDatabaseName ?? activeFile);
            activeFile = null;

            GipsEinstellungen.Save();
        }

        /// <summary>
        /// Anzeige des Dialogs "Objekt auswählen".
        /// </summary>
        /// <param name="objektklasse">Die GIPS-Klasse des Objekts.</param>
        public void OpenConfigDialog(Gips7Classes objektklasse)
        {
            if (CheckProjectExists())
                projekt.OpenConfigDialog(objektklasse);
        }

        /// <summary>
        /// Anzeige des Dialogs "Gips-Massstab".
        /// </summary>
        public void OpenGipsMassstab()
        {
            if (CheckProjectExists())
                projekt.OpenGipsMassstab();
        }

        /// <summary>
        /// Hilfsmethode für einen anderen Datenbank-Ansicht-Mechanismus.
        /// </summary>
        public void SetUserControlsEnabledState()
        {
        }

        /// <summary>
        /// Anzeigeaktualisierung von Neuzeichnen.
        /// </summary>
        public void UpdateDatabaseAnsicht(bool alles)
        {
            // Needs an open project with loaded data.
            if (CheckProjectExists() && projekt.Daten != null)
                projekt.UpdateNetworkMap(alles);
        }

        private void Dialog_NetzImportFinished(object sender, NetzImportFinishedEventArgs args)
        {
            // Null arguments are ignored. A FlaecheDO import gets the area post-processing; every
            // other object type is handled as a catchment-area import.
            if (args == null)
                return;

            if (args.ObjectType == typeof(FlaecheDO))
            {
                NetzImportFinished netzImportFinished = new NetzImportFinished(projekt);

                netzImportFinished.NetzImportFinished_Flaeche(args);
            }

            else
            {
                NetzImportFinished netzImportFinished = new NetzImportFinished(projekt);

                netzImportFinished.NetzImportFinished_GipsEinzugsflaeche(args);
            }
        }

        public List<string> GetLinienTypen()
        {
            if (projekt != null && projekt.Netz != null)
                return projekt.Netz.GetLinienTypen();

            return null;
        }

        public List<string> GetTextStile()
        {
            if (projekt != null && projekt.Netz != null)
                return projekt.Netz.GetTextStile();

            return null;
        }

        public List<string> GetSchraffurStile()
        {
            if (projekt != null && projekt.Netz != null)
                return projekt.Netz.GetSchraffurStile();
            
            return null;
        }



        public Dictionary<string, string> GetContentDict(Gips7Classes objekttyp, string contentType)
        {
            return MapObjectConfig.GetContentDict(objekttyp, contentType);
        }

        /// <summary>
        /// Bereitstellen der ergebnisinformationen.
        /// </summary>
        /// <returns></returns>
        public List<GipsResultWrapper> GetGipsResultInfo()
        {
            // Null when GetResultInfo returns null; otherwise each entry is copied into a
            // GipsResultWrapper.
            return GetResultInfo()?.Select(r => new GipsResultWrapper(r.ResultName, r.ResultPath, r.ResultTypes)).ToList();
        }

        public List<ResultWrapper> GetResultInfo()
        {
            // Null without a project or result list. Each result file is offered once: a result is
            // skipped when an earlier entry resolves to the same full path.
            if (projekt == null) return null;
            if (projekt.ProjektResults == null) return null;

            List<ResultWrapper> liste = new List<ResultWrapper>();
            foreach (var r in projekt.ProjektResults)
            {
                // Jede Ergebnisdatei nur einmal bereitstellen
                if (liste.Any(prjEnt => new FileInfo(prjEnt.ResultPath).FullName == new FileInfo(r.DatabaseName).FullName) == false)
                {
                    liste.Add(new ResultWrapper(r.Name, r.DatabaseName, r.ResultTypes));
                }
            }
            return liste;
        }

        /// <summary>
        /// Den Namen des Treeview-Nodes für die FileName holen
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string GetTreeViewName(string fileName)
        {
            // Forwarded to the viewer, which must exist.
            return viewerInterface.GetTreeViewName(fileName);
        }

        public IGridSetterFactory GetGridSetterFactory()
        {
            // The shared colour handler is created once and kept in a static field; each call
            // still returns a new factory.
            if (GridSetterGips.GipsColorHandler == null)
                GridSetterGips.GipsColorHandler = new GipsColorHandler();
            return new GridSetterFactory();
        }

        /// <summary>
        /// Gibt die derzeitig im Viewer aktive ResultDatabase zurück.
        /// </summary>
        public Evdania.Extran.Database.ResultDatabase ResultDb
        {
            get
            {
                Evdania.Viewer.ManagerInterface.IViewerManagerEx vi = viewerInterface;
                // Picks the viewer's result database whose file name equals the active database
                // name; null without a viewer or without a match.
                return vi != null ? (Evdania.Extran.Database.ResultDatabase)vi.ResultDatabaseList.Find(result => result.Dateiname == vi.ActiveDatabase) : null;
            }
        }

        /// <summary>
        /// Gibt die derzeitig aktiven Gips-Massstabseinstellungen zurück.
        /// Diese befinden sich entweder im Netz oder im Längsschnitt.
        /// </summary>
        public GipsMassstab GipsMassstab
        {
            get
            {
                // Returns the network's scale settings; null without project or network.
                if (CheckProjectExists() && projekt.Netz != null)
                    return projekt.Netz.GipsMassstab;

                return null;
            }
        }

        /// <summary>
        /// Anzeigen des GridsetterForm.
        /// </summary>
        public void ShowFrmEinfaerben()
        {
            // Opens the colouring form with project data, network, a grid setter factory and the
            // active result database.
            if (CheckProjectExists())
                FrmColoring.Show(projekt.Daten, projekt.Netz, GetGridSetterFactory(), ResultDb, null);
        }

        public Task<List<KanteDO>> GetSelectionForAdjacentEdges(List<string> selectedEdges)
        {
            List<KanteDO> ret = null;
            // Resolves each edge name to its KanteDO by name, then runs the interactive selection
            // inside a FocusKeeper scope; the result is wrapped in a completed task.
            ResourceSwitcher.Use(() =>
            {

                List<KanteDO> convertedSelectedEdges = selectedEdges.Select(str => projekt.Daten.GetByName<KanteDO>(str)).ToList();

                using (new FocusKeeper())
                    ret = GetSelectionForAdjacentEdges(convertedSelectedEdges);
            });
            return Task.FromResult(ret);
        }

        private Tuple<KnotenDO, KnotenDO> GetHeadAndTailForSelection(List<KanteDO> existingSelection)
        {
            // Finds the two open ends of a chain by counting how many selected edges touch each
            // node; a node touched once is an end. Example: edges A-B and B-C give A:1, B:2, C:1,
            // so the ends are A and C. A single edge yields both its nodes; an empty list or a
            // closed ring gives (null, null). With more than two ends, the first two in dictionary
            // enumeration order are used.
            Dictionary<KnotenDO, int> nodesWithEdgeCount = new Dictionary<KnotenDO, int>();

            foreach (KanteDO e in existingSelection)
            {
                int count = 0;
                // TryGetValue leaves count at 0 for a node not seen yet; removing and re-adding
                // stores count + 1.
                nodesWithEdgeCount.TryGetValue(e.SchachtObenRef, out count);
                nodesWithEdgeCount.Remove(e.SchachtObenRef);
                nodesWithEdgeCount.Add(e.SchachtObenRef, count + 1);

                nodesWithEdgeCount.TryGetValue(e.SchachtUntenRef, out count);
                nodesWithEdgeCount.Remove(e.SchachtUntenRef);
                nodesWithEdgeCount.Add(e.SchachtUntenRef, count + 1);
            }

            KnotenDO firstKnotenDO = null;
            KnotenDO secondKnotenDO = null;

            foreach (KnotenDO node in nodesWithEdgeCount.Keys)
            {
                int count = 0;
                nodesWithEdgeCount.TryGetValue(node, out count);

                if (count == 1 && firstKnotenDO == null)
                {
                    firstKnotenDO = node;
                }
                else if (count == 1 && secondKnotenDO == null)
                {
                    secondKnotenDO = node;
                }
            }

            if (secondKnotenDO != null && firstKnotenDO != null)
            {
                return new Tuple<KnotenDO, KnotenDO>(firstKnotenDO, secondKnotenDO);
            }

            return new Tuple<KnotenDO, KnotenDO>(null, null);
        }


        private void BackupColorForKanten(List<KanteDO> kanten)
        {
            // Only edges not yet backed up are stored; an edge without colour is stored as
            // int.MaxValue.
            foreach (KanteDO kante in kanten.Where(kante => !netzplanEinfaerbungBak.ContainsKey(kante)))
            {
                netzplanEinfaerbungBak.Add(kante, kante.Color.HasValue ? kante.Color.Value : int.MaxValue);
            }
        }

        private void RestoreColorsForKanten()
        {
            // Edges with a saved colour get it back as an ARGB value; edges saved as int.MaxValue
            // have their colour reset instead.
            foreach (var kv in netzplanEinfaerbungBak.Where(o => o.Value != int.MaxValue))
            {
                projekt.Netz.SetKantenColor(new List<KanteDO>() { kv.Key }, System.Drawing.Color.FromArgb(kv.Value));
            }
            projekt.Netz.ResetColor(netzplanEinfaerbungBak.Where(o => o.Value == int.MaxValue)
                .Select(p => p.Key).Cast<ModellObjektDO>().ToList());
        }

        private List<KanteDO> GetSelectionForAdjacentEdges(List<KanteDO> selectedEdges)
        {
            // Interactive loop that grows a connected chain of edges. Each round paints the chain
            // in ACI colour 7 and lets the user pick edges; a picked edge is added if it is the
            // first one or touches one of the chain's two open ends. Cancel restores the colours
            // and returns this copy of the initial edges; a round with no picked edges ends the
            // loop, restores the colours and returns the grown chain.
            var existingSelection = new List<KanteDO>(selectedEdges);
            //first focus on drawing 
            projekt.Netz.SetFocusToDrawing();

            if (selectedEdges == null)
            {
                selectedEdges = new List<KanteDO>();
            }

            var netzSelection = new Selection(projekt.Netz);

            List<KanteDO> foundKantenDOs;
            do
            {
                // ACI colour 7 is the highlight for the current chain; originals are backed up
                // just before painting.
                Autodesk.AutoCAD.Colors.Color color = Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByAci, 7);

                BackupColorForKanten(selectedEdges);
                projekt.Netz.SetKantenColor(selectedEdges, color.ColorValue);

                PromptStatus status;
                foundKantenDOs = netzSelection.GetObjectsByUser<KanteDO>(true, out status);

                if (status == PromptStatus.Cancel)
                {
                    RestoreColorsForKanten();
                    return existingSelection;
                }

                // The ends are computed once per round and recomputed after each edge that was not
                // yet in the chain.
                Tuple<KnotenDO, KnotenDO> headAndTail = GetHeadAndTailForSelection(selectedEdges);

                bool loopAgain = true;

                // The scan repeats while anything was added, since picked edges can come in any
                // order. Example: chain ends A and C, picks listed as [D-E, C-D]: the first pass
                // adds only C-D, making D an end, and the second pass adds D-E.
                while (loopAgain)
                {
                    loopAgain = false;
                    foreach (KanteDO kante in foundKantenDOs)
                    {
                        if (!selectedEdges.Contains(kante))
                        {
                            if (selectedEdges.Count == 0)
                            {
                                loopAgain = true;
                                selectedEdges.Add(kante);
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.GetSelectionForAdjacentEdges_ErstesElement + ": " + kante.Name);
                            }
                            else if (kante.SchachtObenRef.Equals(headAndTail.Item1) ||
                                kante.SchachtObenRef.Equals(headAndTail.Item2) ||
                                kante.SchachtUntenRef.Equals(headAndTail.Item1) ||
                                kante.SchachtUntenRef.Equals(headAndTail.Item2))
                            {
                                loopAgain = true;
                                selectedEdges.Add(kante);
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.GetSelectionForAdjacentEdges_WeiterfuehrendeElemente + ": " + kante.Name);
                            }

                            headAndTail = GetHeadAndTailForSelection(selectedEdges);
                        }
                    }
                }
            } while (foundKantenDOs.Count != 0);

            RestoreColorsForKanten();
            // The backup is emptied so the next selection starts with fresh originals.
            netzplanEinfaerbungBak.Clear();

            return selectedEdges;
        }

        public void ZoomToKanten(List<string> selectedEdges)
        {
            // Zooms only when the network drawing is the active document.
            if (IsNetzansichtAktive())
            {
                projekt.Netz.ZoomToKanten(selectedEdges);
            }
        }

        public bool IsNetzansichtAktive()
        {
            // Unlike CheckNetzansichtActive this shows no hint when another drawing is active,
            // though CheckProjectExists still shows the 'no project' message.
            bool b = false;
            if (CheckProjectExists() && projekt.Netz != null)
                b = projekt.Netz.IsActiveDocument();

            return b;
        }

        public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
        {
            // Short-circuits to false without a project, so the network is not touched.
            return CheckProjectExists() && projekt.Netz.UpdateEntities(listEntities, redrawEntities);
        }

        public double? DoGelaendehoehenInterpolation(KnotenDO fuerSchacht)
        {
            double? neueHoehe = null;
            // The out value is captured from inside the lambda; null without a project or when the
            // command yields no height.
            ResourceSwitcher.Use(() =>
            {
                if (projekt != null)
                    CmdSchachtHoehenInterpolation.Go(projekt, fuerSchacht, out neueHoehe);
            });
            return neueHoehe;
        }

        public double? GetDHAndDHFromDEM(KnotenDO fuerSchacht)
        {
            // Returns the DEM height at the node's X and Y; null without a project or without a
            // loaded DEM. Both coordinates must have values.
            if (!CheckProjectExists()) return null;
            if (!HoehenmodellManager.IsDEMLoaded()) return null;

            Hoehenmodell dem = HoehenmodellManager.Hoehenmodell;
            return dem.GetHoehe(fuerSchacht.XKoordinate.Value, fuerSchacht.YKoordinate.Value);
        }

        /// <summary>
        /// Wait form shared by StartWaitThread, EndWaitThread and startWait; each start replaces
        /// it.
        /// </summary>
        FrmWait frm = null;

        public void StartWaitThread()
        {
            // Shown through the window list; EndWaitThread closes whichever form this field holds,
            // if any.
            frm = new FrmWait();
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frm);
        }

        public void EndWaitThread()
        {
            frm?.Close();
        }

        private void startWait()
        {
            // Shows the wait form modally on the calling thread; if that thread is aborted while
            // it is shown, the form is closed and disposed.
            try
            {
                frm = new FrmWait();
                frm.ShowDialog();
            }
            catch (System.Threading.ThreadAbortException)
            {
                if (frm != null)
                {
                    frm.Close();
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Öffnet den Finder für sich schneidende Haltungen.
        /// </summary>
        public void ShowDurchdrHaltungenDialog()
        {
            // Needs an open project and the network drawing as the active document.
            if (!(CheckProjectExists() && CheckNetzansichtActive()))
                return;

            FrmDurchdringendeHaltungen durchdringendeHaltungenForm = new FrmDurchdringendeHaltungen(projekt);
            if (durchdringendeHaltungenForm.ShowDialog() != DialogResult.OK)
                return;

            double scaleFactor = durchdringendeHaltungenForm.SkalierungsFaktor;
            double diameterOffset = durchdringendeHaltungenForm.RohrdurchmesserOffset;
            System.Drawing.Color color = durchdringendeHaltungenForm.AusgewaehlteFarbe;
            bool selection = durchdringendeHaltungenForm.ShouldSelect;

            // A scale factor of exactly 0 is replaced by 1 before the intersection search runs.
            CmdIntersectionFinder.Go(projekt, scaleFactor.Equals(0) ? 1 : scaleFactor, diameterOffset, selection, color);
        }

        /// <summary>
        /// Quick-Access-Toolbar aktualisieren.
        /// </summary>
        EventHandler eventHandlerTimerQAT_Tick;
        /// <summary>
        /// A Windows Forms timer, so ticks run on the UI thread; Start sets it to 5000 ms and
        /// starts it, QuitWithoutSaving and Quit stop it.
        /// </summary>
        public Timer TimerQAT = new Timer();
        private void timerQAT_Tick(object sender, EventArgs e)
        {
            // Rebuilds the quick-access toolbar on each tick once the GUI integration exists.
            if (guiIntegration == null) return;

            guiIntegration.CreateNewQAT();
        }

        /// <summary>
        /// Fehlerstatus im Timer abfragen und im der Statusleiste anzeigen.
        /// </summary>
        EventHandler eventHandlerTimerFehler_Tick;
        /// <summary>
        /// Start sets its interval to 3000 ms but does not start it; CloseProject stops it.
        /// </summary>
        public Timer TimerFehler = new Timer();
        private void timerFehler_Tick(object sender, EventArgs e)
        {
            // Maps validator counts to the status image with priority errors, then warnings, then
            // OK; no project or no data gives keineAngabe. Example: 0 errors and 2 warnings shows
            // Warnings.
            if (projekt != null)
            {
                if (projekt.Daten != null)
                {
                    if (projekt.Daten.Validator.AnzahlFehler > 0)
                        guiIntegration.SetErrorImage(Acad.GuiIntegration.eError.Errors);
                    else if (projekt.Daten.Validator.AnzahlWarnungen > 0)
                        guiIntegration.SetErrorImage(Acad.GuiIntegration.eError.Warnings);
                    else
                        guiIntegration.SetErrorImage(Acad.GuiIntegration.eError.Ok);
                }
                else
                    guiIntegration.SetErrorImage(Acad.GuiIntegration.eError.keineAngabe);
            }
            else
                guiIntegration.SetErrorImage(Acad.GuiIntegration.eError.keineAngabe);
        }

        /// <summary>
        /// Anzeige des Dialogs HydrResultAnalyser
        /// </summary>
        internal void ShowHydrZustandsklassifizierungGUI()
        {
            // Needs an open project and the network drawing as the active document.
            if (CheckProjectExists() && CheckNetzansichtActive())
            {
                CmdHydrZustKlassifizierung.GoForm(projekt);
            }
        }

        /// <summary>
        /// Startet den Import einer Altproktdatenbank.
        /// </summary>
        public void DoAltprojektImport()
        {
            // Imports a legacy project: obtain the old database, drawing and target database
            // paths, close any open project after confirmation, confirm overwriting an existing
            // target, convert the old database, open the result as a new project, then import the
            // old drawing and run the comparison.
            string oldDbFile;
            string dwgFile;
            string modelDbFile;

            // Holding Ctrl opens a form where all three paths are entered by hand; otherwise a
            // picker supplies the old database and drawing, and the target path is derived from
            // the old database.
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                var frmTestAltprojektImport = new FrmAltprojektUebernahme();
                if (frmTestAltprojektImport.ShowDialog() != DialogResult.OK)
                    return;

                oldDbFile = frmTestAltprojektImport.MdbFilePath;
                dwgFile = frmTestAltprojektImport.DwgFilePath;
                modelDbFile = frmTestAltprojektImport.ModellDatabaseFilePath;
            }
            else
            {
                if (!CmdAltProjektUebernahme.ShowMdbPicker(out oldDbFile, out dwgFile))
                    return;

                modelDbFile = CmdAltProjektUebernahme.GetModellDatabasePath(oldDbFile);
            }

            // Aktuelles Projekt schließen falls nötig
            if (projekt != null)
            {
                if (MessageBox.Show(Properties.Resources.GipsProjektSchliessenFrage,
                    Properties.Resources.GipsAltprojektUebernehmen, MessageBoxButtons.OKCancel) == DialogResult.OK)
                    GipsManager.Manager.CloseProject(false, true, false);
                else
                    return;
            }

            // Wenn im Zielverzeichnis bereits eine Datenbank vorhanden ist, nur nach Bestätigung überschreiben.
            if (File.Exists(modelDbFile) && MessageBox.Show(Resources.ApImportDestDbWillBeOverwritten,
                Resources.ApImportDestDbAlreadyExists, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;

            // Durchlauf kann längere Zeit dauern...
            using (new CursorKeeper(System.Windows.Forms.Cursors.WaitCursor))
            {
                var commands = new CmdAltProjektUebernahme(oldDbFile, dwgFile, modelDbFile);

                if (!commands.DoMdbImport())
                    return;

                // The last four characters of the target path are replaced by 'idbf'. Example:
                // 'C:\p\net.xxxx' becomes 'C:\p\net.idbf'.
                string modelDbFileIdbf = modelDbFile.Substring(0, modelDbFile.Length - 4) + "idbf";
                NewProjectFromDbDirect(modelDbFileIdbf);

                // NewProjectFromDbDirect leaves projekt null on any failure, which is detected
                // here.
                if (projekt == null)
                {
                    MessageBox.Show(Resources.ApImportErrorLoadingNewIdbf, string.Empty,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!commands.DoDwgImport(projekt))
                    MessageBox.Show(Resources.ApImportErrorParsingOldDwg, string.Empty,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                // The comparison runs even when the drawing import reported an error.
                projekt.Netz.Comparison();
            }
        }

        public void FlaechenAutomZuweisen(Evdania.HE_Editor.Core.FlaechenAutomZuordnen.EFlaechenZuweisenTyp typ)
        {
            if (!CheckProjectExists()) return;
            // The network's property-changed handler is passed along to the automatic area
            // assignment.
            EditorManager.Manager.FlaechenAutomZuweisen(typ, projekt.Netz.aPropertyChangedEventHandler);
        }
        public void FlaechenAktualisieren()
        {
            if (!CheckProjectExists() || !CheckNetzansichtActive()) return;
            // Needs an open project and the network drawing as the active document.
            CmdFlaechenAktualisierung cmdFlaecheAktuliseren = new CmdFlaechenAktualisierung(projekt);
            cmdFlaecheAktuliseren.Go();
        }


        #region Einzugsflächen

        /// <summary>
        /// GIPS-Thiessen-Generierung
        /// </summary>
        internal void EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended typ)
        {
            if (!CheckProjectExists()) return;

            // The dialog is shown through the window list; the generation itself runs later in
            // performThiessenGenerierung, when the form closes.
            FrmEFThiessen ef = new FrmEFThiessen(projekt, typ);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(ef);
            ef.FormClosed += performThiessenGenerierung;
        }


        /// <summary>
        /// GIPS-EF-Automatische Zuweisung.
        /// </summary>
        internal void EFAutomZuordnen(EGipsEinzugsflaechenTyp typ)
        {
            if (!CheckProjectExists()) return;
            // Type All is routed to the pipe-area assignment, which additionally passes whether
            // several areas per pipe are allowed.
            if (typ == EGipsEinzugsflaechenTyp.All)
            {
                HFAutomZuordnen();
                return;
            }
            FrmEFAutomZuweisen frmEFAutomZuweisen = new FrmEFAutomZuweisen(projekt, typ);
            if (frmEFAutomZuweisen.ShowDialog() != DialogResult.OK) return;

            CmdEFAutomZuordnung cmdEFAutomZuordnung = new CmdEFAutomZuordnung(projekt,
                                                                              frmEFAutomZuweisen.AssignmentDistance,
                                                                              typ);

            // The two input exceptions become user messages; other exceptions propagate.
            try
            {
                cmdEFAutomZuordnung.GoEFAutomZuordnen(
                    frmEFAutomZuweisen.EinzugsflaechenLayer,
                    frmEFAutomZuweisen.MischwasserZuweisen,
                    frmEFAutomZuweisen.SchmutzwasserZuweisen,
                    frmEFAutomZuweisen.RegenwasserZuweisen,
                    frmEFAutomZuweisen.Gruppenzugehoerigkeit,
                    frmEFAutomZuweisen.NurUnzugeordnete,
                    frmEFAutomZuweisen.TransportHaltungenIgnorieren);
            }
            catch (EFZuordnungWrongInputException)
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
            }
            catch (EFZuordnungEmptyInputException)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
            }
        }

        /// <summary>
        /// GIPS-EF-Automatische Einfärben.
        /// </summary>
        internal void EFEinfaerben(EGipsEinzugsflaechenTypExtended typ)
        {
            if (!CheckProjectExists()) return;

            FrmEFEinfaerben frmEFEinfaerben = new FrmEFEinfaerben(projekt, typ);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmEFEinfaerben);
        }

        /// <summary>
        /// GIPS-EF-Zuweisung vererben
        /// </summary>
        internal void EFZuordnungVererben(EGipsEinzugsflaechenTyp typ)
        {
            if (!CheckProjectExists()) return;

            // Uses the implied selection; Value is null when nothing was preselected.
            var ss = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.SelectImplied().Value;

            var cmd = new CmdEFAutomZuordnung(projekt, EGipsEinzugsflaechenTyp.All);
            if (ss != null)
            {
                var entities = ss.GetObjectIds();
                // Every preselected entity must meet the catchment-area criteria, otherwise the
                // command stops with a message.
                if (!entities.All(EinzugsflaechenManager.MatchesEFCriteria))
                {
                    MessageBox.Show(Properties.Resources.ZaunobjektNurPolylinienErlaubt);
                    return;
                }
            }

            // The dialog is told whether a selection exists, and that selection is passed on to
            // the inheritance step.
            FrmEinzugsflaecheZuordnungsVererben frmEFZuordnungsVererben = new FrmEinzugsflaecheZuordnungsVererben(projekt, ss != null);
            if (frmEFZuordnungsVererben.ShowDialog() != DialogResult.OK)
                return;

            cmd.OverrideExisting = frmEFZuordnungsVererben.OverrideExistingAssignments;
            cmd.GoEFZuordnungVererben(
                frmEFZuordnungsVererben.ForAllFromLayer,
                frmEFZuordnungsVererben.ForZaunObjectsInSelection,
                ss);
        }

        /// <summary>
        /// GIPS-EF-TW-Abfluss berechnen
        /// </summary>
        internal void TwEFBerechnenDialog()
        {
            if (!CheckProjectExists()) return;

            FrmEFTwBerechnen ef = new FrmEFTwBerechnen(projekt);
            // The calculation is deferred to TwEFBerechneGroessen, which runs when the form
            // closes.
            ef.FormClosed += TwEFBerechneGroessen;
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(ef);
        }

        private void TwEFBerechneGroessen(object sender, FormClosedEventArgs e)
        {
            // Runs only when the dialog ended with OK. Catchment areas on the chosen layer are
            // turned into ObjectIds from their stored handles, and the chosen group is passed only
            // when the group option is active.
            FrmEFTwBerechnen frmEFTwBerechnen = (FrmEFTwBerechnen)sender;
            if (frmEFTwBerechnen.DialogResult != DialogResult.OK)
                return;

            System.Collections.Generic.List<ObjectId> entities = projekt.EinzugsflaechenManager.CollectEinzugsflaechen(frmEFTwBerechnen.ForLayer, false).Select(ezf => Drawing.ObjectIdFromHandle(projekt.Netz.AcadDatabase, ezf.Handle.Value)).ToList();

            CmdTwEFBerechnen cmdTwEFBerechnen = new CmdTwEFBerechnen(projekt, entities, frmEFTwBerechnen.GruppeAktiv ? frmEFTwBerechnen.ForGruppe : null);

            cmdTwEFBerechnen.Berechne();

            MessageBox.Show(Resources.TwEFBerechneGroessen_BerechnungAbgeschlossen);
        }

        /// <summary>
        /// GIPS-HF-Verschneidung
        /// </summary>
        internal void HFVerschneidung()
        {
            if (!CheckProjectExists()) return;

            FrmHaltungsflaechenVerschneidung formStatistikHaltungsflachenverschneidung = new FrmHaltungsflaechenVerschneidung(projekt);
            if (formStatistikHaltungsflachenverschneidung.ShowDialog() != DialogResult.OK) return;

            AbflussParameterDO defaultParameterBefestigt = formStatistikHaltungsflachenverschneidung.BefestigterParameter;
            AbflussParameterDO defaultParameterUnbefestigt = formStatistikHaltungsflachenverschneidung.UnbefestigterParameter;

            CmdEFVerschneidung cmdEFVerschneidung =
                new CmdEFVerschneidung(projekt,
                                       defaultParameterBefestigt,
                                       defaultParameterUnbefestigt);

            var efManager = new EinzugsflaechenManager(projekt);

            // HFFromLayer 0 means areas are collected from the chosen layer; any other value uses
            // the areas picked in the dialog.
            var entities = formStatistikHaltungsflachenverschneidung.HFFromLayer == 0
                    ? efManager.CollectEinzugsflaechen(formStatistikHaltungsflachenverschneidung.SelectedLayer, false)
                        : formStatistikHaltungsflachenverschneidung.EinzugsflaechePick;

            if (entities.Count == 0)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
                return;
            }

            // Stops unless every area is a closed polyline.
            if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(entities))
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
                return;
            }


            // Lump-sum areas do not stop the intersection; the user is only told they are not
            // taken into account.
            var pauschalflaechen = projekt.Daten.GetList<PauschalflaecheDO>();
            if (pauschalflaechen.Any())
            {
                // User informieren, dass Pauschalflächen nicht mit berücksichtigt werden
                MessageBox.Show(Resources.PauschalflaechenWerdenNichtBeruecksichtigtBeiHaltungsflaechenverschneidung1,
                                "GIPS");
            }
            

            try
            {
                // A geometry error during the intersection becomes a user message.
                cmdEFVerschneidung.VerschneideMP(entities);
            }
            catch (MPolygonNotOkException)
            {
                MessageBox.Show(Resources.KeineVerschneidungMitFehlerhaftenGeometrienMoeglich);
            }

        }

        /// <summary>
        /// GIPS-Flurstück-Befestigungsgradermittlung
        /// </summary>
        internal void FlurstueckBefGradErmitteln()
        {
            if (!CheckProjectExists())
                return;

            // Stops unless at least one parcel of type Befestigungsgrad exists.
            if (projekt.Daten.GetList<FlurstueckDO>(fl => fl.Typ == EFlurstueckTyp.Befestigungsgrad).Count == 0)
            {
                MessageBox.Show(Resources.KeineBefestigungsgradFlurstueckeVorhanden);
                return;
            }

            // The view model is shared by the WPF window and the command, so values entered in the
            // window reach the command; the calculation runs only when the window returns true.
            var viewModel = new FlurstueckBefestigungsgradErmittlungViewModel();
            var flurstueckGradErmCmd = new CmdFlurstueckBefGradErmitteln(projekt, viewModel);
            var view = new WndFlurstueckBefestigungsgradErmittlung
            {
                DataContext = viewModel
            };
            if (!view.ShowDialog().GetValueOrDefault())
                return;

            flurstueckGradErmCmd.FlurstueckBefGradErmitteln();
        }

        /// <summary>
        /// GIPS-HF-Verschneidung-Layer-BefestigungsGrad
        /// </summary>
        internal void HFVerschneidungLayerBefestigungsGrad()
        {
            if (!CheckProjectExists()) return;

            FrmLayerBefestigungsgrad hfVerschneidungLayerConfigForm = new FrmLayerBefestigungsgrad(projekt);
            if (hfVerschneidungLayerConfigForm.ShowDialog() != DialogResult.OK) return;

            AbflussParameterDO defaultParameterBefestigt = hfVerschneidungLayerConfigForm.BefestigterParameter;
            AbflussParameterDO defaultParameterUnbefestigt = hfVerschneidungLayerConfigForm.UnbefestigterParameter;

            CmdEFVerschneidung cmdEFVerschneidung =
                new CmdEFVerschneidung(projekt,
                                       defaultParameterBefestigt,
                                       defaultParameterUnbefestigt);

            var efManager = new EinzugsflaechenManager(projekt);

            var entities = hfVerschneidungLayerConfigForm.HFFromLayer == 0
                    ? efManager.CollectEinzugsflaechen(hfVerschneidungLayerConfigForm.SelectedHFLayer, false)
                        : hfVerschneidungLayerConfigForm.EinzugsflaechePick;

            // Layers whose names end in three digits give a sealing degree in percent. Example: a
            // layer named 'BEF_075' yields 75, stored as 0.75 for every entity on it; other layer
            // names are skipped.
            var entitiesWithBefGrad = new List<Tuple<ObjectId, double>>();
            var layers = hfVerschneidungLayerConfigForm.Layers;

            List<string> list;
            foreach (string layerName in layers)
            {
                int befGrad;
                if (int.TryParse(layerName.Substring(layerName.Length - 3), out befGrad))
                {
                    var ocs = LayerManager.GetAllEntitiesFromLayer(layerName);
                    entitiesWithBefGrad.AddRange(ocs.Cast<ObjectId>().Select(id => new Tuple<ObjectId, double>(id, befGrad / 100.0)));
                }
            }

            if (entities.Count == 0)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
                return;
            }

            // When a pipe has more than one pipe area, the message names the first entry and lists
            // the rest in parentheses. Example: ['H1','H2','H3'] gives the formatted text for H1,
            // then '(H2,H3)' and the abort note.
            if (!CmdEFVerschneidung.CheckNotSingle(entities, out list))
            {
                string message = string.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, list[0]);
                list.RemoveAt(0);
                if (list.Count > 0)
                {
                    message += "(" + list[0];
                    list.Skip(1).ToList().ForEach(ent => { message += "," + ent; });
                    message = message + ")";
                }
                message = message + " " + Resources.AktionWirdAbgebrochen;
                MessageBox.Show(message);
                return;
            }

            if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(entities))
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
                return;
            }
            try
            {
                cmdEFVerschneidung.VerschneideMitBefestigungsGradenMP(entities, entitiesWithBefGrad);
            }
            catch (MPolygonNotOkException)
            {
                MessageBox.Show(Resources.KeineVerschneidungMitFehlerhaftenGeometrienMoeglich);
            }

        }

        /// <summary>
        /// GIPS-eEL-Verschneidung-Layer
        /// </summary>
        internal void HfDoHaltungsflaechenVerschneidungLayerEel()
        {
            if (!CheckProjectExists()) return;
            var eelLayerForm = new FrmLayerEEL(projekt);
            if (eelLayerForm.ShowDialog() != DialogResult.OK) return;

            // No default runoff parameters are passed for the inflow variant.
            var cmdEfVerschneidung = new CmdEFVerschneidung(projekt, null, null);

            var efManager = new EinzugsflaechenManager(projekt);

            var entities = eelLayerForm.HFFromLayer == 0
                    ? efManager.CollectEinzugsflaechen(eelLayerForm.SelectedHFLayer, false)
                        : eelLayerForm.EinzugsflaechePick;

            // Pairs each entity on a numbered layer with the inflow value decoded from that
            // layer's name.
            var entitiesWithZufluss = new List<Tuple<ObjectId, double>>();
            var layers = eelLayerForm.Layers;

            foreach (string layerName in layers)
            {
                double zufluss;
                // The last three characters are turned into a decimal by inserting a decimal point after
                // the first digit. Example: "Zufluss_125" gives "1.25", which is 1.25.
                // The value is parsed with the invariant culture, independent of the current culture.
                if (double.TryParse(layerName.Substring(layerName.Length - 3).Insert(1, "."), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out zufluss))
                {
                    var ocs = LayerManager.GetAllEntitiesFromLayer(layerName);
                    entitiesWithZufluss.AddRange(ocs.Cast<ObjectId>().Select(id => new Tuple<ObjectId, double>(id, zufluss)));
                }
            }

            if (entities.Count == 0)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
                return;
            }

            // Only in internal builds is the user asked; any answer other than Yes, including
            // Cancel, selects the older intersection path. Otherwise the multipolygon path is
            // used.
            bool doMultiPolygonDataReady = Basestructures.HelperClassBase.GIPS8Intern() ? MessageBox.Show("Soll die neue Flächenverschneidung mit MultiPolygon verwendet werden?", "GIPS", MessageBoxButtons.YesNoCancel) == DialogResult.Yes : true;

            if (!doMultiPolygonDataReady)
            {
                // The older path cannot process multipart areas, so it stops if any selected area
                // would have to be split.
                if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(projekt.Daten, entities, true))
                {
                    MessageBox.Show(Resources.MeldungMultipartFlaechenKoennenNichtBearbeitetWerden);
                    return;
                }
            }


            if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(entities))
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
                return;
            }

            cmdEfVerschneidung.VerschneideMitZufluessen(entities, entitiesWithZufluss, eelLayerForm.DoMW, eelLayerForm.DoSW,
                                                        eelLayerForm.DoRW, doMultiPolygonDataReady);
        }

        private bool CheckMultiPolygonUsage()
        {

            // False with a message when any area geometry of the project would have to be split.
            if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary(projekt.Daten, true))
            {
                MessageBox.Show(Resources.MeldungMultipartFlaechenKoennenNichtBearbeitetWerden);
                return false;
            }
            return true;
        }
        /// <summary>
        /// GIPS-HF-Abflussbeiwert.
        /// </summary>
        internal void HFBefestigungsgrad()
        {
            if (!CheckProjectExists()) return;

            FrmHaltungsflaechenBefestigungsgrad hfBefConfigForm = new FrmHaltungsflaechenBefestigungsgrad(projekt);
            if (hfBefConfigForm.ShowDialog() != DialogResult.OK) return;

            // Built with the sealed and unsealed runoff parameters chosen in the dialog.
            CmdEFBefGrade cmdEFAbflussBeiwert = new CmdEFBefGrade(projekt,
                                                                  hfBefConfigForm.BefestigterParameter,
                                                                  hfBefConfigForm.UnbefestigterParameter);
            var efManager = new EinzugsflaechenManager(projekt);

            var entities = hfBefConfigForm.HFFromLayer == 0
                    ? efManager.CollectEinzugsflaechen(hfBefConfigForm.SelectedLayer, false)
                        : hfBefConfigForm.EinzugsflaechePick;

            if (entities.Count == 0)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
                return;
            }
            if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(entities))
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
                return;
            }
            // Runs with the sealing degree and the data-object supplier chosen in the dialog.
            cmdEFAbflussBeiwert.DoBefestigungsgrad(entities, hfBefConfigForm.Befestigungsgrad, hfBefConfigForm.GetDOs);
        }

        /// <summary>
        /// GIPS-HF-Automatische Zuweisung für Haltungsflächen.
        /// </summary>
        private void HFAutomZuordnen()
        {
            if (!CheckProjectExists()) return;

            // Like EFAutomZuordnen but for all area types, with the extra 'several per pipe'
            // option.
            FrmEFAutomZuweisen frmHFAutomZuweisen = new FrmEFAutomZuweisen(projekt, EGipsEinzugsflaechenTyp.All);
            if (frmHFAutomZuweisen.ShowDialog() != DialogResult.OK) return;

            CmdEFAutomZuordnung cmdHFAutomZuordnung = new CmdEFAutomZuordnung(projekt,
                                                                              frmHFAutomZuweisen.AssignmentDistance,
                                                                              EGipsEinzugsflaechenTyp.All);

            try
            {
                cmdHFAutomZuordnung.GoHFAutomZuordnen(
                    frmHFAutomZuweisen.EinzugsflaechenLayer,
                    frmHFAutomZuweisen.MischwasserZuweisen,
                    frmHFAutomZuweisen.SchmutzwasserZuweisen,
                    frmHFAutomZuweisen.RegenwasserZuweisen,
                    frmHFAutomZuweisen.Gruppenzugehoerigkeit,
                    frmHFAutomZuweisen.NurUnzugeordnete,
                    frmHFAutomZuweisen.TransportHaltungenIgnorieren,
                    frmHFAutomZuweisen.MehrereProHaltung);

            }
            catch (EFZuordnungWrongInputException)
            {
                MessageBox.Show(Resources.NichtNurGeschlossenePolylinienAufHaltungsflaechenlayer);
            }
            catch (EFZuordnungEmptyInputException)
            {
                MessageBox.Show(Resources.KeineElementeAufHaltungsflaechenlayer);
            }
        }

        private void performThiessenGenerierung(object sender, FormClosedEventArgs e)
        {
            // Runs when the Thiessen dialog closes, and only after OK. Edges lacking an upper or
            // lower node trigger a yes/no question, and any answer but Yes cancels.
            FrmEFThiessen frmEFThiessen = (sender as FrmEFThiessen);
            if (frmEFThiessen.DialogResult != DialogResult.OK)
                return;

            if (projekt.Daten.GetEnum<KanteDO>().Any(ent => ent.SchachtObenRef == null || ent.SchachtUntenRef == null))
                if (MessageBox.Show(Resources.ThiessenFehlendeSchaechteFrage, "GIPS", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    return;

            CmdThiessen cmdThiessen = new CmdThiessen(projekt);
            // The document is locked because the generation runs from a form event rather than
            // from inside a command.
            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                cmdThiessen.Go(frmEFThiessen.ThiessenSettings);
            }
        }

        #endregion

        public void ExportFreistellungen()
        {
            if (CheckProjectExists())
                projekt.ExportFreistellungen();
        }

        public void ImportFreistellungen()
        {
            if (CheckProjectExists())
                projekt.ImportFreistellungen();
        }

        public bool CheckProjectExists()
        {
            // The number format is reapplied on every call, before the project check.
            SetNumberFormat();
            if (projekt != null) return true;

            MessageBox.Show(Properties.Resources.KeinGipsProjektGeoeffnet, "GIPS");
            return false;
        }

        public bool CheckNetzansichtActive()
        {
            // Silent false without a project; with one, a hint is shown unless the network drawing
            // is the active document.
            if (projekt == null) return false;
            if (projekt.Netz.IsActiveDocument()) return true;

            MessageBox.Show(Properties.Resources.ZurNetzansichtWechseln, "GIPS");
            return false;
        }

        #region Längsschnitt
        public void CreateHaltungsstrang()
        {
            if (!CheckProjectExists()) return;
            if (!CheckNetzansichtActive()) return;
            // The command object is handed to the form, which drives it while shown through the
            // window list.
            CmdHaltungsstrang cmdHaltungsstrang = new CmdHaltungsstrang(projekt);
            FrmHaltungsstrang frmHaltungsstrang = new FrmHaltungsstrang(projekt, cmdHaltungsstrang);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmHaltungsstrang);
        }

        public void DoOberhalbUnterhalbStatistik()
        {
            if (!CheckProjectExists()) return;
            new FrmStatistikOberhalbUnterhalb(projekt).Show();
        }

        public void DoHaltungsStrangGefaelleAnpassen()
        {
            if (!CheckProjectExists()) return;

            Selection selection = new Selection(projekt.Netz);

            // In the network drawing the network is updated directly; in the longitudinal section
            // drawing the changed objects are queued for the network and the section is redrawn if
            // its form exists.
            if (Drawing.MdiActiveDocument != projekt.LaengsSchnitt?.GetDocument())
            {
                Core.Starter.DoHaltungsStrangGefaelleAnpassen(projekt.Daten, selection, projekt.Netz);
            }
            else // Längsschnittzeichnung
            {
                // die Haltung aktualiseren
                List<EvdaniaObjektDO> updateEntities = Core.Starter.DoHaltungsStrangGefaelleAnpassen(projekt.Daten, selection, null);
                // Aktualisierung der Netzzeichnung vormerken
                projekt.Netz.AppendToListUpdateEntities(updateEntities);

                // Längsschnitt neu anzeigen, falls vorhanden
                if (FrmGipsLaengsschnitt.Form != null)
                    FrmGipsLaengsschnitt.Form.ShowLaengsschnitt();
            }
        }

        public void HaltungsstrangUmbenennen()
        {
            if (!CheckProjectExists()) return;

            Selection selection = new Selection(projekt.Netz);

            // The form returned by the starter is shown through the window list.
            Form newForm = Core.Starter.HaltungsstrangUmbenennen(projekt.Daten, selection, projekt.Netz);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(newForm);
        }

        public void ObjekteUebertragen()
        {
            if (!CheckProjectExists()) return;

            Selection selection = new Selection(projekt.Netz);

            Form newForm;
            // In the section drawing no network is passed, so updates are left to the close
            // handler.
            if (Drawing.MdiActiveDocument != projekt.LaengsSchnitt?.GetDocument()) // Netzzeichnung
                newForm = Core.Starter.ObjekteUebertragen(selection, projekt.Netz);
            else // Längsschnittzeichnung
                newForm = Core.Starter.ObjekteUebertragen(selection, null);
            // When the form closes, IListUpdateEntities_FrmClosed applies the changed objects to
            // the drawings.
            newForm.FormClosed += new FormClosedEventHandler(IListUpdateEntities_FrmClosed);

            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(newForm);
        }

        public void Schachtliste()
        {
            if (!CheckProjectExists()) return;

            Schachtliste schachtliste = new Schachtliste(projekt.Daten);
            schachtliste.Show();
        }

        public void ScheitelgleichAnschliessen()
        {
            if (!CheckProjectExists()) return;

            Form form = Core.Starter.ScheitelgleichAnschliessen(new Selection(projekt.Netz), projekt.Netz);
            // Shares the close handler that applies the changed objects to the drawings.
            form.FormClosed += new FormClosedEventHandler(IListUpdateEntities_FrmClosed);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(form);
        }

        #endregion

        public void RegenschreiberZuordnung()
        {
            if (!CheckProjectExists()) return;

            CmdRegenschreiberZuordnung cmd = new CmdRegenschreiberZuordnung(projekt);

            cmd.ShowDialog();
        }

        public void MultipartTeilen()
        {
            if (!CheckProjectExists()) return;

            CmdMultipartTeilen cmd = new CmdMultipartTeilen(projekt);
            cmd.Execute();
        }

        public void DevideMPolygonAssistent()
        {
            if (!CheckProjectExists()) return;
            CmdDevideMPolygonAssistent cmdDevideMPolygonAssistent = new CmdDevideMPolygonAssistent(projekt);
            cmdDevideMPolygonAssistent.ShowDialog();
        }

        public void CreateMPolygon()
        {
            // Needs no open project.
            CmdCreateMPolygon cmdMP = new CmdCreateMPolygon();
            cmdMP.Execute();
        }
        /// <summary>
        /// Created on the first Welcome call; language and licence tier are captured at that moment
        /// and reused for later calls.
        /// </summary>
        CmdWelcomeDialog cmdWelcome = null;
        public void Welcome(bool force = false)
        {
            if (cmdWelcome == null)
                cmdWelcome = new CmdWelcomeDialog(Language, EditorManager.Manager.IsGipsAdvanced);
            cmdWelcome.Show(force);
        }
        #region Privates
        private void IListUpdateEntities_FrmClosed(object sender, FormClosedEventArgs e)
        {
            // The sender must implement IListUpdateEntities. The document setter is created before
            // any redraw and SetBack runs last; changed objects are queued while the section
            // drawing is active and redrawn at once in the network drawing.
            DrawingSetterAfterCommand setter = new DrawingSetterAfterCommand(projekt);
            if ((FrmGipsLaengsschnitt.Form != null) && (!FrmGipsLaengsschnitt.Form.IsDisposed))
            {
                FrmGipsLaengsschnitt.Form.ShowLaengsschnitt();
            }
            List<EvdaniaObjektDO> list = (sender as Core.Interface.IListUpdateEntities).ListUpdateEntities;

            if (list != null && list.Any())
            {
                if (Drawing.MdiActiveDocument == projekt.LaengsSchnitt?.GetDocument())
                    projekt.Netz.AppendToListUpdateEntities(list); // im Längsschnitt update erst bei Activate
                else // Netzzeichnung
                    projekt.Netz.UpdateEntities(list, true); // neu zeichnen
            }

            setter.SetBack();
        }

        #endregion

        #region WindowObjects wechseln
        public void ExportLaengsschnitte()
        {
            if (!CheckProjectExists()) return;
            new FrmGipsLaengsschnittExport(projekt).ShowDialog();
        }

        public void ImportConfigDOsFromIdbf()
        {
            if (!CheckProjectExists()) return;
            // Offers the four GIPS object configuration types for import from another model
            // database.
            FrmSelDOImport frmSel = new FrmSelDOImport(projekt.Daten, new List<Type>() {
                typeof(GipsPointConfigurationDO),
                typeof(GipsLineConfigurationDO),
                typeof(GipsAreaConfigurationDO),
                typeof(GipsArrowConfigurationDO)},
                Resources.GipsKonfigurationen,
                FrmSelDOImport.eImportArt.ObjectConfig);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmSel);
        }

        public void ImportLsDOsFromIdbf()
        {
            if (!CheckProjectExists()) return;
            // Offers longitudinal-section definitions and their configurations for import.
            FrmSelDOImport frmSel = new FrmSelDOImport(projekt.Daten, new List<Type>() { typeof(GipsLaengsschnittDO), typeof(GipsLaengsschnittConfigurationDO) },
                                                       BaseEntity.GetDisplayName<GipsLaengsschnittDO>(),
                                                       FrmSelDOImport.eImportArt.BasicMasterData);
            frmSel.Text = Resources.LaengsschnittdefinitionenAusModelldatenbank;
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmSel);
        }

        public void ImportHESonderprofilDOsFromIdbf()
        {
            if (!CheckProjectExists()) return;
            FrmSelDOImport frmSel = new FrmSelDOImport(projekt.Daten, new List<Type>() {
                typeof(SonderprofilDO)},
                BaseEntity.GetDisplayName<SonderprofilDO>(),
                FrmSelDOImport.eImportArt.SonderprofilConfig);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmSel);
        }

        public void ImportGruppeDOsFromIdbf()
        {
            if (!CheckProjectExists()) return;
            FrmSelDOImport frmSel = new FrmSelDOImport(projekt.Daten, new List<Type>() {
                typeof(GruppeDO)},
                BaseEntity.GetDisplayName<GruppeDO>(),
                FrmSelDOImport.eImportArt.GruppeConfig);
            EditorManager.Manager.fensterListe.ShowFensterlistenDialog(frmSel);
        }

        /// <summary>
        /// Startet den Konfigurationsassistenten.
        /// </summary>
        public void KonfigurationsAssistent()
        {
            if (!CheckProjectExists()) return;

            CmdAssistentKonfiguration cmd = new CmdAssistentKonfiguration(projekt);
            cmd.Go();
        }

        /// <summary>
        /// Öffnet den Assistenten für die Abflusskonzentrationsparameter.
        /// </summary>
        public void AbflussKonzParAssistent()
        {
            if (!CheckProjectExists()) return;

            new FrmAbflussKonzParameterAssistent(projekt.Daten).ShowDialog();
        }

        /// <summary>
        /// Einfügen der Liste der Risikoklassen nach Zusimmung des Users nach Layern zuordnen.
        /// </summary>
        public void RisikoklassenZuordnungAssistent()
        {
            if (!CheckProjectExists()) return;

            // Liste der Layer holen
            List<string> layers = Evdania.Acad.Layer.GetLayerList(projekt.Netz.GetDocument());

            // The command is bound to the project; the assistant is shown only when the network
            // drawing has at least one layer.
            RisikoklassenZuordnenByLayerCommand cmd = new RisikoklassenZuordnenByLayerCommand { Project = projekt };

            if (layers?.Count > 0)
            {
                var assist = new Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.AssistentRisikoklassenZuordnung(
                    Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.AssistentRisikoklassenZuordnung.EZuordnen.Layer, projekt.Daten)
                {
                    Layer = layers,
                    ZuordnenCommand = cmd,
                };

                assist.ShowDialog();
            }
        }

        /// <summary>
        /// Guards against a second wave animation; cleared on every exit of LaunchWelle and by
        /// OpenProject and CloseProject.
        /// </summary>
        public bool WelleRunning { get; set; }

        public void LaunchWelle()
        {
            if (!CheckProjectExists()) return;
            // Only results of type EXTRAN are accepted.
            if (!projekt.IsActiveResultOfType(new List<string>() { "EXTRAN" }))
            {
                MessageBox.Show(Resources.LaengsschnittWelleErgebnisFalscherTyp);
                return;
            }
            if (WelleRunning)
            {
                MessageBox.Show(Resources.LaengsschnittWelleLaeuftBereits);
                return;
            }
            //flag welle is running
            WelleRunning = true;
            Document doc = Drawing.MdiActiveDocument;
            // The launcher is bound to the active document; a false Start means the drawing cannot
            // show the wave.
            welleLauncher = new GipsLaengsschnittWelleLauncher(doc, viewerInterface);
            if (!welleLauncher.Start())
            {
                MessageBox.Show(Resources.LaengsschnittWelleZeichnungNichtOk);
                WelleRunning = false;
                return;
            }

            WellenErgebnisExtranParameter wellenErgebnisExtranParameter = welleLauncher.GetErgebnisParametersatz();

            if (wellenErgebnisExtranParameter == null)
            {
                MessageBox.Show(Resources.LaunchWelle_KeinParametersatzInErgebnisdatei);
                WelleRunning = false;
                return;
            }

            // Playback callbacks: stop ends the launcher, play/pause toggles Playing, and the step
            // actions set a one-step request only while paused.
            GipsLaengschnittTransientDrawConfig config = new GipsLaengschnittTransientDrawConfig(viewerInterface.ActiveDatabase, wellenErgebnisExtranParameter);
            config.StopAction = welleLauncher.Stop;
            config.PlayPauseAction = () =>
            {
                config.Playing = !config.Playing;
            };
            config.StepForwardAction = () =>
            {
                if (!config.Playing)
                    config.StepForward = true;
            };
            config.StepBackwardAction = () =>
            {
                if (!config.Playing)
                    config.StepBackward = true;
            };

            // Form auf die DocumentLocation der Zeichnung schieben
            FrmWelleKonfiguration frmWave = new FrmWelleKonfiguration(config);
            // The dialog is placed 50 units right of and below the drawing window's
            // device-independent origin.
            System.Windows.Point documentLocation = doc.Window.DeviceIndependentLocation;
            frmWave.Location = new System.Drawing.Point((int)documentLocation.X + 50, (int)documentLocation.Y + 50);
            frmWave.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

            if (frmWave.ShowDialog() != DialogResult.OK)
            {
                WelleRunning = false;
                return;
            }

            // Drawing errors become messages, and the finally block clears WelleRunning in every
            // case.
            try
            {
                welleLauncher.DrawWelle(config);
            }
            catch (GipsExceptionKeineGanglinien)
            {
                MessageBox.Show(Resources.LaunchWelle_KeineGangliniendaten);
            }
            catch (Exception e)
            {
                MessageBox.Show(Resources.LaunchWelle_AllgemeinerFehler + "\n" + e.Message);
            }
            finally
            {
                WelleRunning = false;
            }
        }

        public void ImportIsyLtg()
        {
            if (!CheckProjectExists()) return;

            projekt.ImportIsyLtg();
        }

        /// <summary>
        /// The three ISYBAU exports differ only in the format version passed to the project.
        /// </summary>
        public void ExportIsyLtg2006()
        {
            if (!CheckProjectExists()) return;
           
            projekt.ExportIsyLtg(EIsybauFormat.Isybau2006);
        }

        public void ExportIsyLtg2024()
        {
            if (!CheckProjectExists()) return;

            projekt.ExportIsyLtg(EIsybauFormat.Isybau2024);
        }

        public void ExportIsyLtg2013()
        {
            if (!CheckProjectExists()) return;

            projekt.ExportIsyLtg(EIsybauFormat.Isybau2013);
        }

        #endregion

        #region IGipsNetzansichtOwner Members


        /// <summary>
        /// These entry points receive host result buffers and hand them to a new
        /// ActionAsAcadCommand, or DrawingSetterAfterCommand, bound to the current project.
        /// </summary>
        public void RemoveElement(ResultBuffer args)
        {
            if (CheckProjectExists())
                new ActionAsAcadCommand(projekt).RemoveElement(args);

        }

        public void UnEraseEntities(ResultBuffer args)
        {
            if (CheckProjectExists())
                new ActionAsAcadCommand(projekt).UnEraseEntities(args);

        }

        public void SetDocument(ResultBuffer args)
        {
            if (CheckProjectExists())
                new DrawingSetterAfterCommand(projekt).SetDocument(args);

        }

        public void UpdateEntity(ResultBuffer args)
        {
            if (CheckProjectExists())
                new ActionAsAcadCommand(projekt).UpdateEntity(args);

        }

        public void ShowObjectDialog(ResultBuffer args)
        {
            if (CheckProjectExists())
                new ActionAsAcadCommand(projekt).ShowObjectDialog(args);
        }

        public void SetPolygonGeometry(ResultBuffer args)
        {
            if (CheckProjectExists())
                new ActionAsAcadCommand(projekt).SetPolygonGeometry(args);
        }

        public void SetBigProject()
        {
            // Prompts for the number of pipes from which a project counts as big. Values above -1
            // are rounded with Math.Round's to-even rule, e.g. 2.5 gives 2 and 3.5 gives 4; values
            // above int.MaxValue become 1000000000; -1 or below gives 0. The current value is
            // echoed even when the prompt was cancelled.
            Document doc = Drawing.MdiActiveDocument;
            if (CheckProjectExists())
            {
                string prompt = Resources.BigProjectAnzahlderHaltungen + " " + projekt.EinstellungenAllgemein.BigProject.ToString() + " " + Resources.NeuerWert;
                PromptDoubleResult promptDoubleResult = doc.Editor.GetDouble(prompt);
                if (promptDoubleResult.Status == PromptStatus.OK)
                {
                    if (promptDoubleResult.Value > -1)
                        projekt.EinstellungenAllgemein.BigProject = Math.Round(promptDoubleResult.Value) > int.MaxValue ? 1000000000 : (int)Math.Round(promptDoubleResult.Value);
                    else
                        projekt.EinstellungenAllgemein.BigProject = 0;
                }

                doc.Editor.WriteMessage(Resources.SetBigProject_ProjektGrossAbXHaltungen, projekt.EinstellungenAllgemein.BigProject);
            }
        }

        /// <summary>
        /// Anzahl der Elemente für das Neuzeichnen setzen
        /// </summary>
        public static int ElementsForUpdate = 1000;

        public void SetElementsForUpdate()
        {
            // Same input rules as SetBigProject, without needing a project; the static default is
            // 1000 elements.
            Document doc = Drawing.MdiActiveDocument;
            
            string prompt = string.Format(Resources.SetElementsForUpdate_Meldung, ElementsForUpdate);
            PromptDoubleResult promptDoubleResult = doc.Editor.GetDouble(prompt);
            if (promptDoubleResult.Status == PromptStatus.OK)
            {
                if (promptDoubleResult.Value > -1)
                    ElementsForUpdate = Math.Round(promptDoubleResult.Value) > int.MaxValue ? 1000000000 : (int)Math.Round(promptDoubleResult.Value);
                else
                    ElementsForUpdate = 0;
            }

            doc.Editor.WriteMessage(Resources.SetElementsForUpdate_Meldung, ElementsForUpdate);
        }

        public void HaltungenZusammenfassen()
        {
            if (!CheckProjectExists()) return;

            Selection selection = new Selection(projekt.Netz);
            NetzUpdate netzUpdate;
            if (Drawing.MdiActiveDocument != projekt.LaengsSchnitt?.GetDocument()) // Netzzeichnung
            {
                // In the network drawing the merge gets a callback that redraws changed objects
                // immediately.
                netzUpdate = new NetzUpdate((list, redraw) => projekt.Netz.UpdateEntities(list, true, redraw));
                CmdMergeSplitHaltung cmdMergeSplit = new CmdMergeSplitHaltung(projekt.Daten, selection, netzUpdate);
                cmdMergeSplit.HaltungenZusammenfassen();
            }
            else // Längsschnittzeichnung
            {
                // The database event handler is removed before redrawing in the section drawing
                // because CAD events raised there fail during element selection. It is added back
                // after the merge, whether or not a new pipe exists.
                var laengschnittViewModel = EditorManager.Manager.fensterListe.GetWindowFromFensterliste<ObjectDialogViewModel<GipsLaengsschnittDO>>() as ObjectDialogViewModel<GipsLaengsschnittDO>;
                // The section path needs the open section dialog's view model and a view that can
                // redraw the section; without either nothing is merged.
                if (laengschnittViewModel == null)
                    return;
                var laengschnittWindow = laengschnittViewModel.ObjectViewModel as evdania.Gui.Wpf.ICanShowLaengsschnitt;
                if (laengschnittWindow == null)
                    return;

                projekt.Netz.AddDbEventHandler(false); //Vor dem Neuzeichnen DbEventhandler wegnehmen, weil es hier bei CAD-Event-Call zu Fehlern kommt (DoSelectElement)
                DrawingSetterAfterCommand ccDocSetter = new DrawingSetterAfterCommand(projekt);
                CmdMergeSplitHaltung cmdMergeSplit = new CmdMergeSplitHaltung(projekt.Daten, selection);
                cmdMergeSplit.HaltungenZusammenfassen();
                // With a new pipe the section is redrawn, the document restored, network updates
                // queued and the new pipe's dialog opened.
                if (cmdMergeSplit.HaltungNeu != null)
                {
                    laengschnittWindow.ShowLaengsschnitt();
                    ccDocSetter.SetBack();
                    projekt.Netz.AppendToListUpdateEntities(cmdMergeSplit.ListUpdateEntities);
                    projekt.Netz.AddDbEventHandler(true); //DbEventhandler wieder hinzu
                    new ActionAsAcadCommand(projekt).ShowObjectDialg(cmdMergeSplit.HaltungNeu);
                }
                else
                    projekt.Netz.AddDbEventHandler(true);
            }
        }

        public void HaltungTeilen()
        {
            if (!CheckProjectExists()) return;

            Selection selection = new Selection(projekt.Netz);
            NetzUpdate netzUpdate;
            // Same branching as HaltungenZusammenfassen; true is passed to HaltungTeilen only in
            // the section drawing, and no object dialog is opened afterwards.
            if (Drawing.MdiActiveDocument != projekt.LaengsSchnitt?.GetDocument()) // Netzzeichnung
            {
                netzUpdate = new NetzUpdate((list, redraw) => projekt.Netz.UpdateEntities(list, true, redraw));
                CmdMergeSplitHaltung cmdMergeSplit = new CmdMergeSplitHaltung(projekt.Daten, selection, netzUpdate);
                cmdMergeSplit.HaltungTeilen(false);
            }
            else // Längsschnittzeichnung
            {
                var laengschnittViewModel = EditorManager.Manager.fensterListe.GetWindowFromFensterliste<ObjectDialogViewModel<GipsLaengsschnittDO>>() as ObjectDialogViewModel<GipsLaengsschnittDO>;
                if (laengschnittViewModel == null)
                    return;
                var laengschnittWindow = laengschnittViewModel.ObjectViewModel as evdania.Gui.Wpf.ICanShowLaengsschnitt;
                if (laengschnittWindow == null)
                    return;

                projekt.Netz.AddDbEventHandler(false); //Vor dem Neuzeichnen DbEventhandler wegnehmen, weil es hier bei CAD-Event-Call zu Fehlern kommt (DoSelectElement)
                DrawingSetterAfterCommand ccDocSetter = new DrawingSetterAfterCommand(projekt);
                CmdMergeSplitHaltung cmdMergeSplit = new CmdMergeSplitHaltung(projekt.Daten, selection);
                cmdMergeSplit.HaltungTeilen(true);
                if (cmdMergeSplit.HaltungNeu != null)
                {
                    laengschnittWindow.ShowLaengsschnitt();
                    ccDocSetter.SetBack();
                    projekt.Netz.AppendToListUpdateEntities(cmdMergeSplit.ListUpdateEntities);
                    projekt.Netz.AddDbEventHandler(true); //DbEventhandler wieder hinzu
                }
                else
                    projekt.Netz.AddDbEventHandler(true);
            }
        }

        public void ShapefileOnLayer()
        {
            if (!CheckProjectExists()) return;
            CmdShapefileOnLayer cmd = new CmdShapefileOnLayer(projekt);
            cmd.ShapefileOnLayer();
        }

        public void DifferenzflaechenFlurstuecke(int idFlurstueck = -1)
        {
            if (!CheckProjectExists()) return;
            CmdDifferenzflaechenFlurstuecke cmd;
            FlurstueckDO flstueckDO = null;
            // -1 or an id with no parcel leads to a command created without a parcel.
            if (idFlurstueck != -1)
                flstueckDO = projekt.Daten.GetById<FlurstueckDO>(idFlurstueck);
            if (flstueckDO != null)
                cmd = new CmdDifferenzflaechenFlurstuecke(projekt.Daten, flstueckDO);
            else
                cmd = new CmdDifferenzflaechenFlurstuecke(projekt.Daten, null);
            cmd.DifferenzflaechenFlurstuecke();
        }


        public bool UserChangeGeometry(KanteDO kante)
        {
            // Only objects belonging to the open project's data system are handled; others return
            // false. Requires an open project.
            if (kante == null) return false;
            if (projekt.Daten != kante.EvdaniaSystem) return false;
            return projekt.UserChangeGeometry(kante);
        }

        public bool UserChangeGeometry(IsyLeitungDO leitung)
        {
            if (leitung == null) return false;
            if (projekt.Daten != leitung.EvdaniaSystem) return false;
            return projekt.UserChangeGeometry(leitung);
        }


        #endregion
        #region WFS
        private void WfsPluginOnWfsDataAvailable(object sender, WfsFeatureSetReceivedEventArgs e)
        {
            // Missing or empty feature sets are ignored; otherwise the features go to the GIS data
            // import.
            if (e.FeatureSet == null || e.FeatureSet.NumRows() == 0)
                return;

            EditorManager.Manager.DoGisDatenuebernahme(EditorManager.Manager.ExtranSystem as ExtranSystem, EditorManager.Manager.Icon, e.FeatureSet, string.Empty);
        }
        #endregion
        #region IGipsNetzansichtOwner Members


        public void Export3d()
        {
            if (!CheckProjectExists()) return;
            projekt.Export3d();
        }

        #region GIPS-Access-Calls
        public void GipsCopyClip(bool copy)
        {
            // Without a project the host's own copy or paste command runs, after the 'no project'
            // message from CheckProjectExists; with one, the network handles the clipboard.
            if (!CheckProjectExists())
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(copy ? "_copyclip " : "_pasteclip ", false, false, false);
            }
            else
            {
                projekt.Netz?.GipsCopyClip(copy);

            }
        }

        public void ImportFlurstueck()
        {
            if (!CheckProjectExists()) return;
            // Starts the GIS import for parcels without a feature set.
            EditorManager.Manager.DoGisDatenuebernahme(EditorManager.Manager.ExtranSystem as ExtranSystem, EditorManager.Manager.Icon, null, "", typeof(FlurstueckDO));
        }
        #endregion
        #endregion

        #region IGIPSObjdlgEnvironment Members

        public void NewGipsDocument()
        {
            GipsDocument.NewDocument("gips7.dwt");
        }

        public void ShowChildObjectDialog(Extran.Data.DataObjects.IHierarchicalObject objekt, Evdania.Gui.Controls.KatalogdefinitionTabelle tabelle, string titel)
        {
            // Only EvdaniaObjektDO instances get a child dialog.
            if (objekt != null && objekt is EvdaniaObjektDO)
            {
                EditorManager.Manager.ShowChildObjectDialog(objekt, tabelle, titel);
            }
        }

        public void SetViewToolDefault()
        {
        }

        public void ShowEinstellungenDialog(IWin32Window parent, bool switchToChecksSettings)
        {
            // Opens the settings with the check page preferred.
            ShowEinstellungen(true);
        }

        /// <summary>
        /// Each read creates a new delegate bound to the current network's handler, so an open
        /// project with a network is required.
        /// </summary>
        public EventHandler Entity_Accepted => new EventHandler(projekt.Netz.Entity_Accepted);

        public EventHandler Entity_Undone => new EventHandler(projekt.Netz.Entity_Undone);
        #endregion

        /// <summary>
        /// Objects registered through AddJustCreatedObject; in this class an entry is removed only
        /// when a PauschalflaecheDO dialog closes for it.
        /// </summary>
        private List<EvdaniaObjektDO> justCreatedObjects = new List<EvdaniaObjektDO>();
        public bool IsJustCreatedObject(EvdaniaObjektDO objekt)
        {
            return justCreatedObjects.Contains(objekt);
        }

        internal void AddJustCreatedObject(EvdaniaObjektDO objekt)
        {
            justCreatedObjects.Add(objekt);
        }

        #region IGipsNetzansichtOwner Members


        private void WpfDialog_Closed(object sender, EventArgs e)
        {
            // Dispatches on the name of the first generic argument of the dialog's view-model
            // type, so the DataContext must be a generic type. Configuration dialogs pass edited
            // and deleted elements to the project, the scale dialog raises its change event, and
            // arrow changes may trigger redraws.
            ObjectDialog objectDialog = sender as ObjectDialog;
            object context = objectDialog.DataContext;
            string typeName = context.GetType().GenericTypeArguments.First().Name;

            IEnumerable<EvdaniaObjektDO> elements;
            IEnumerable<EvdaniaObjektDO> deletedObjects;

            switch (typeName)
            {
                case "PauschalflaecheDO":
                    var vm = context as ObjectDialogViewModel<PauschalflaecheDO>;
                    var fo = vm?.FirstObject as EvdaniaObjektDO;
                    if (fo != null && IsJustCreatedObject(fo))
                    {
                        justCreatedObjects.Remove(fo);
                    }
                    return;

                case "GipsPointConfigurationDO":
                    elements = (context as ObjectDialogViewModel<GipsPointConfigurationDO>)?.Elements;
                    deletedObjects = (context as ObjectDialogViewModel<GipsPointConfigurationDO>)?.DeletedObjects;
                    projekt?.GipsObjectConfiguration_Closed(elements, deletedObjects);
                    return;

                case "GipsLineConfigurationDO":
                    elements = (context as ObjectDialogViewModel<GipsLineConfigurationDO>)?.Elements;
                    deletedObjects = (context as ObjectDialogViewModel<GipsLineConfigurationDO>)?.DeletedObjects;
                    projekt?.GipsObjectConfiguration_Closed(elements, deletedObjects);
                    return;

                case "GipsAreaConfigurationDO":
                    elements = (context as ObjectDialogViewModel<GipsAreaConfigurationDO>)?.Elements;
                    deletedObjects = (context as ObjectDialogViewModel<GipsAreaConfigurationDO>)?.DeletedObjects;
                    projekt?.GipsObjectConfiguration_Closed(elements, deletedObjects);
                    return;

                case "GipsMassstabDO":
                    // throwNow is set before ThrowChanged is called.
                    GipsMassstab.throwNow = true;
                    GipsMassstab.ThrowChanged();
                    return;

                case "GipsArrowConfigurationDO":
                    elements = (context as ObjectDialogViewModel<GipsArrowConfigurationDO>)?.Elements;
                    // For each changed arrow with references the user is asked once; on Yes, only
                    // referencing configurations that changed themselves are redrawn. HasChanged
                    // is reset for every arrow, whatever the answer.
                    foreach (EvdaniaObjektDO element in elements)
                    {
                        GipsArrowConfigurationDO arrowConfig = element as GipsArrowConfigurationDO;
                        if (arrowConfig == null)
                            continue;

                        // Bei geänderten Pfeilen die verwendenden Konfigurationen nach Rückfrage neu zeichnen
                        if (arrowConfig.HasChanged && arrowConfig.ListRefs.Count > 0 &&
                            MessageBox.Show(string.Format(Resources.AenderungBeiDemPfeil, arrowConfig.Name) + " " + Resources.FrageZeichnungAktualisieren,
                                            "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            arrowConfig.ListRefs.ForEach(config =>
                            {
                                if (config is GipsObjectConfigurationDO && (config as GipsObjectConfigurationDO).HasChanged)
                                    KonfigNeuzeichnen(config, null);
                            });
                        }
                        arrowConfig.HasChanged = false;
                    }
                    return;

                default:
                    return;
            }
        }

        public void SetViewExtent(Extent extent)
        {
        }

        public void HighlightArea(NetTopologySuite.Geometries.Polygon polygon)
        {
        }

        public List<string> GetGipsComboBoxListItems(evdania.Gui.Wpf.Controls.GipsComboBoxTypeEnum comboBoxType, evdania.Gui.Wpf.Controls.GipsComboBoxAcadDatabaseType dbType)
        {
            Database db = null;
            // Project type reads from the network drawing and returns an empty list without a
            // project; other types use the host's working database. Block names come from a static
            // list, not from the database.
            if (dbType == evdania.Gui.Wpf.Controls.GipsComboBoxAcadDatabaseType.Project)
            {
                if (!CheckProjectExists())
                    return new List<string>();
                db = projekt.Netz.AcadDatabase;
            }
            else
            {
                db = HostApplicationServices.WorkingDatabase;
            }

            switch (comboBoxType)
            {
                case evdania.Gui.Wpf.Controls.GipsComboBoxTypeEnum.LineType:
                    return Drawing.GetLineTypes(db);
                case evdania.Gui.Wpf.Controls.GipsComboBoxTypeEnum.TextStyle:
                    return Drawing.GetTextStyles(db);
                case evdania.Gui.Wpf.Controls.GipsComboBoxTypeEnum.Block:
                    return GipsPointConfigurationDO.listBlocknames;
                default:
                    return new List<string>();
            }
        }

        public short GetAciColor(bool onlyAci, bool byLayer, short? preset)
        {
            return LangzeitThemenplan.controls.CtrlColorPicker2.GetAciColor(onlyAci, byLayer, preset);
        }

        public string GetColorNameForDisplayWithAciColor(short col)
        {
            // -1 and 256 both map to the ByLayer colour name; any other value is treated as a
            // plain ACI index.
            if (col == -1 || col == 256)
            {
                return Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, 256).ColorNameForDisplay;
            }
            else
            {
                return Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.None, col).ColorNameForDisplay;
            }
        }
        #endregion
    }
}
