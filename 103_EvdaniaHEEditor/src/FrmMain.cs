/*
 * Main editor window logic that connects menus, toolbars and status bar to the network map view
 * (editorView) and to the shared EditorManager.Manager singleton, which owns the loaded system,
 * the window list and database handling. Most members are thin pass-throughs to one of those two
 * objects. The Load handler sets language, window layout, feature visibility, map handlers and a
 * status timer, and can open a database given on the command line. Node picking combines a
 * selection flag, a left-click counter and a last-reported counter, so a "select a node" message
 * appears at most once per click. Opening a database detaches and reattaches system event handlers
 * and resets display menus, and a one-second timer keeps the error/warning indicator up to date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using C1.Win.Command;
using DotSpatial.Controls;
using HEManagerInterface;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Properties;
using Evdania.ProgramManagement;
using evdania.Gui.Wpf.ViewModels;
using evdania.Gui.Wpf.Windows;
using net = Evdania.Extran.Data.DataObjects.ExtranSystem;
using Size = System.Drawing.Size;

namespace Evdania.HE_Editor
{
    public partial class FrmMain : FrmBasis, INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF, INetzansichtOwnerEditor, INetzansichtOwnerEditorEinstellungen, IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords, IDockPageContainer, IFrmMain, IMainFormUpdateInfo, IEvdaniaShowObjDialog
    {
        internal string ProgrammName
        {
            get { return programmName; }
        }
                /// <summary>
                /// Read from the manager on every access, so it follows database opens and closes;
                /// the code below treats null as "no database open".
                /// </summary>
                public EvdaniaSystem ExtranSystem
        {
            get
            {
                return EditorManager.Manager.ExtranSystem;
            }
        }


#region EvdaniaMap-Wrapper

        public EvdaniaView Netzansicht
        {
            get { return editorView; }
        }

        /// <summary>
        /// Passes false to the view's reset; the view decides what that flag controls.
        /// </summary>
        public void ResetNetzansicht()
        {
            editorView.ResetNetzansicht(false);
        }

        public void RefreshColor()
        {
            editorView.RefreshColor();
        }

        /// <summary>
        /// Reloads only the map layer holding objects of the given type, not the whole map; this
        /// depends on the view's layer manager being an EditorLayerManager.
        /// </summary>
        public void RefreshObjectType(Type typ)
        {
           (Netzansicht?.LayerManager as EditorLayerManager).ReloadLayerOfType(typ);
        }
        #endregion

        #region EditorManager
        
        public Form getParentForm()
        {
            return this;
        }

        public Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen
        {
            get { return EditorManager.Manager.DictionarySelectedGroupPartsTabellen; }
        }

        public bool AddFensterToFensterliste(Form fenster)
        {
            // Each call wraps the form in a new WinFormWrapper before handing it to the manager's
            // window list.
            return EditorManager.Manager.fensterListe.AddWindowToFensterliste(new WinFormWrapper(fenster));
        }

        public void RemoveFensterFromFensterliste(Form fenster)
        {
            EditorManager.Manager.fensterListe.RemoveFensterFromFensterliste(new WinFormWrapper(fenster));
        }

        /// <summary>
        /// Returns the window list's result for closing every registered window, with false passed
        /// as its option flag.
        /// </summary>
        public bool CloseAllWindows()
        {
            return EditorManager.Manager.fensterListe.CloseAllWindows(false);
        }

        public bool SaveDB()
        {
            return EditorManager.Manager.SaveDB();
        }
        /// <summary>
        /// Generic over the entity type; the handler comes from EntityPendingChangeEventHandling
        /// for that type.
        /// </summary>
        public IEntityPendingChangeEventHandling GetEntityPendingChangedEventHandling<T>() where T : BusinessEntity
        {
            return EntityPendingChangeEventHandling.GetEntityPendingChangeEventHandling<T>();
        }
        #endregion
        #region IEvdaniaShowObjDialog

        public void ShowChildObjectDialog(IHierarchicalObject objekt,KatalogdefinitionTabelle tabelle, string titel)
        {
            // Only EvdaniaObjektDO instances are passed on. Null and other types are ignored
            // without any message.
            if (objekt != null && objekt is EvdaniaObjektDO)
                EditorManager.Manager.ShowChildObjectDialog(objekt, tabelle, titel);
        }
        #endregion


        #region INetzansichtGruppe Members


        /// <summary>
        /// Swaps the PropertyChanged subscription from the old group to the new one, so only the
        /// current group's renames update the filter label and the old group stops doing so; the
        /// label is refreshed after every assignment, including null.
        /// </summary>
        private Gruppenfilter AktuellerGruppenfilter
        {
            get
            {
                return _aktuellerGruppenfilter;
            }
            set
            {

                if (_aktuellerGruppenfilter?.Gruppe != null)
                {
                    _aktuellerGruppenfilter.Gruppe.PropertyChanged -= _aktuelleGruppe_PropertyChanged;
                }
                
                _aktuellerGruppenfilter = value;

                if (_aktuellerGruppenfilter?.Gruppe != null)
                {
                    _aktuellerGruppenfilter.Gruppe.PropertyChanged += _aktuelleGruppe_PropertyChanged;
                }

                SetGruppenfilterText();
            }
        }

        private void _aktuelleGruppe_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the group's name affects the shown filter text; other property
            // changes are ignored.
            if (e.PropertyName == "Name")
            {
                SetGruppenfilterText();
            }
        }

        #endregion

        #region INetzansichtULF Members
        /// <summary>
        /// Mirrors the checked state of the "ignore 0 coordinates" menu item, so toggling the menu
        /// changes this value immediately.
        /// </summary>
        public bool Ignore0Koordinaten
        {
            get { return mnuIgnore0Coords.Checked; }
        }
        #endregion

        #region INetzansichtOwnerEditor Members
        public bool IsSingleNodeSelected
        {
            get
            {
                return editorView.IsSingleElementSelected<KnotenDO>();
            }
        }

        /// <summary>
        /// Same check as IsSingleNodeSelected, but for any element type the caller names.
        /// </summary>
        public bool IsSingleLinkSelected<T>()
        {
            return editorView.IsSingleElementSelected<T>();
        }

        /// <summary>
        /// Clears the map selection and arms node picking: the selection flag is set and the
        /// last-reported counter matches the click counter, so the next
        /// GetSelectedElement&lt;KnotenDO&gt; call gives no message until the user clicks or
        /// something is selected. Runs synchronously and returns a completed task.
        /// </summary>
        public Task ClearSelection()
        {
            editorView.NetzansichtClearSelection();
            m_LastReportedSelectionAttempt = m_SelectionAttemptCounter;
            m_IsLaengsschnittSelection.Value = true;
            return Task.CompletedTask;
        }

        internal bool IsUpdateDatabaseAnsichtRunning
        {
            get { return m_IsUpdateDatabaseAnsichtRunning; }
        }
        #endregion

        #region INetzansichtOwnerEditorEinstellungen Members
        /// <summary>
        /// Asking for a node or link directly ends any pending node-picking mode by clearing the
        /// flag.
        /// </summary>
        public Task<EvdaniaObjektDO> GetSelectedNode()
        {
            m_IsLaengsschnittSelection.Value = false;

            return Task.FromResult<EvdaniaObjektDO>(editorView.GetSelectedElement<KnotenDO>());
        }

        public Task<EvdaniaObjektDO> GetSelectedLink()
        {
            m_IsLaengsschnittSelection.Value = false;

            return Task.FromResult<EvdaniaObjektDO>(editorView.GetSelectedElement<KanteDO>());
        }

        /// <summary>
        /// In node-picking mode (flag set and T is KnotenDO) exactly one selected node is returned
        /// and ends the mode. Otherwise the result is null, and the selection is cleared and the
        /// message shown only if the user clicked since the last report or anything is selected.
        /// Example: after ClearSelection both counters are 5; two left clicks make the counter 7
        /// and two nodes are selected, so the message appears and last becomes 7; a second call
        /// with no click finds equal counters and an empty selection and stays silent. Other types,
        /// or mode off, return the view's selected element of type T.
        /// </summary>
        public Task<EvdaniaObjektDO> GetSelectedElement<T>() where T: EvdaniaObjektDO
        {
            EvdaniaObjektDO element;

            if (m_IsLaengsschnittSelection.Value && typeof(T) == typeof(KnotenDO))
            {
                List<T> list = editorView.GetListeSelektiert<T>();
                if (list.Count == 1)
                {
                    m_IsLaengsschnittSelection.Value = false;
                    element = list[0];
                }
                else
                {
                    element = null;
                    if (m_LastReportedSelectionAttempt != m_SelectionAttemptCounter || editorView.GetListeSelektiert<EvdaniaObjektDO>().Count > 0)
                    {
                        m_LastReportedSelectionAttempt = m_SelectionAttemptCounter;
                        editorView.NetzansichtClearSelection();

                        MessageBox.Show(this, "Bitte einen Knoten auswählen.", evdania.Gui.Wpf.Properties.Resources.AuswahlBenoetigt,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
               m_IsLaengsschnittSelection.Value = false;
               element = editorView.GetSelectedElement<T>();
            }

            return Task.FromResult(element);
        }

        /// <summary>
        /// Counts left-button releases on the map; GetSelectedElement compares this with the
        /// last-reported value to detect a new selection attempt.
        /// </summary>
        private void MapOnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                m_SelectionAttemptCounter++;
        }

        #endregion

        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2
        {
            get
            {
                return editorView.ListeGefundenerNetzobjekte2;
            }
        }


        #region Suche
        private void ToolStripTextboxGeosuche_MouseDown(object sender, MouseEventArgs e)
        {
            // Wenn der Text noch auf "GeoSucheStartText" steht wird der Text gelöscht
            if (toolStripTextboxGeosuche.TextBox.Text == Resources.GeosucheNachAdresseSuchen)
            {
                toolStripTextboxGeosuche.TextBox.Text = string.Empty;
            }
        }

        private void ToolStripButtonGeosucheExecute_Click(object sender, EventArgs e)
        {
            SucheNachAdresse();
        }

        /// <summary>
        /// On entering, the text is always cleared, prompt or not.
        /// </summary>
        private void ToolStripTextboxGeosuche_Enter(object sender, EventArgs e)
        {
            toolStripTextboxGeosuche.Text = string.Empty;
        }

        private void ToolStripTextboxGeosuche_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SucheNachAdresse();
        }

        /// <summary>
        /// Searches for the typed address in a geo-search window, and stops at once if the user has
        /// not consented to the online service.
        /// </summary>
        private void SucheNachAdresse()
        {
            if (!DSGVOUserConsent.EvdaniaServiceHasUserConsent()) return;

            // Window schon vorhanden?
            WndGeoSuche wndGeoSuche = new WndGeoSuche();
            // A throwaway window is built only to get its title, which is the key used to find an
            // already open search window in the manager's window list.
            var window = EditorManager.Manager.fensterListe.GetWindowFromFensterliste(wndGeoSuche.Title) as WndGeoSuche;

            // WindowModel erzeugen
            var winModel = new GeoSucheViewModel(ExtranSystem as net, this, EditorManager.Manager,
                toolStripTextboxGeosuche.TextBox.Text);


            if (window == null)
            {
                // window erstmal der eben erzeugten Variable zuweisen..
                wndGeoSuche.DataContext = winModel;
                // Lets the WPF window receive keyboard input while shown modeless from this
                // WinForms application.
                ElementHost.EnableModelessKeyboardInterop(wndGeoSuche);
            }
            else
            {
                // .. oder falls dieses schon vorhanden ist, dieses stattdessen zuweisen
                wndGeoSuche = window;
            }

            if (!wndGeoSuche.IsVisible)
            {
                // The view model, not the window, is registered in the window list, and only when
                // the window is being shown.
                wndGeoSuche.Show();
                EditorManager.Manager.fensterListe.AddWindowToFensterliste(winModel);
            }

            // Focusen und in den Vordergrund setzen, falls Fenstis minimized sind, wieder in vorherigen Zustand versetzen
            if (wndGeoSuche.WindowState == System.Windows.WindowState.Minimized)
            {
                wndGeoSuche.WindowState = System.Windows.WindowState.Normal;
            }

            wndGeoSuche.Activate();
            // Setting Topmost true and back to false brings the window to the front without
            // leaving it always on top.
            wndGeoSuche.Topmost = true;
            wndGeoSuche.Topmost = false;
            wndGeoSuche.Focus();
            wndGeoSuche.DataContext = winModel;
            // Restores the prompt text, which the MouseDown handler recognises and clears on the
            // next click.
            toolStripTextboxGeosuche.TextBox.Text = Resources.GeosucheNachAdresseSuchen;
        }

        #endregion

        #region Sonstiges

        private void MapOnGeoMouseMove(object sender, GeoMouseArgs geoMouseArgs)
        {
            // Coordinates are shown only when a system with at least one entity is loaded;
            // otherwise both fields are blanked. The "N" format uses the current culture's
            // separators with its default number of decimals.
            if (ExtranSystem != null && ExtranSystem.EntityList.Any())
            {
                txtKoordX.Text = geoMouseArgs.GeographicLocation.X.ToString("N");
                txtKoordY.Text = geoMouseArgs.GeographicLocation.Y.ToString("N");
            }
            else
            {
                txtKoordX.Text = "";
                txtKoordY.Text = "";

            }

        }

        /// <summary>
        /// Runs when the project changes: with a system loaded, both reference-system buttons are
        /// enabled, reset to their "none" text, then refreshed from the system, and handlers are
        /// attached so later changes keep them current; without a system both buttons are disabled.
        /// </summary>
        private void ManagerOnProjectStatusChanged()
        {
            if (EditorManager.Manager.ExtranSystem != null)
            {
                btnKBSAuswahl.Enabled = true;
                btnKBSAuswahl.Text = Resources.KBSStatusNull;

                btnHBSAuswahl.Enabled = true;
                btnHBSAuswahl.Text = Resources.HBSStatusNull;
                UpdateKoordinatenbezugssystemRelatedUI();
                (EditorManager.Manager.ExtranSystem as net).KoordinatenbezugssystemChanged += KoordinatensystemEpsgChanged;
                UpdateHoehenbezugssystemStatusBar();
                (EditorManager.Manager.ExtranSystem as net).HoehenbezugssystemChanged += HoehenbezugsystemChanged;

            }
            else
            {
                btnKBSAuswahl.Text = Resources.KBSStatusNull;
                btnKBSAuswahl.Enabled = false;


                btnHBSAuswahl.Enabled = false;
                btnHBSAuswahl.Text = Resources.HBSStatusNull;
            }

        }

        private void KoordinatensystemEpsgChanged(object sender, EventArgs eventArgs)
        {
            UpdateKoordinatenbezugssystemRelatedUI();
        }
        /// <summary>
        /// Besides the status bar, copies the system's display height reference into the static
        /// EvdaniaSystem.HoehenbezugssystemGlobal; skipped when the system is not the expected
        /// type.
        /// </summary>
        private void HoehenbezugsystemChanged(object sender, EventArgs eventArgs)
        {
            UpdateHoehenbezugssystemStatusBar();
            var system = ExtranSystem as net;
            if (system != null)
                EvdaniaSystem.HoehenbezugssystemGlobal = system.HoehenbezugssystemDisplay;
        }

        #endregion

        #region ******************************** Events ************************************

        //Form wird geöffnet
        private void FrmMain_Load(object sender, EventArgs e)
        {
            SetMainMenuStrip();
            mnuEinzugsflaeche.Text = Resources.Modellierungsflaeche + "...";

            LizenzManager.Instance.ValidateLicence(new LizenzAssistentImplementation());

            // An empty title is passed to the manager's title setter while no database is loaded
            // yet.
            EditorManager.Manager.SetWindowTitel(string.Empty);

            // Spracheinstellung setzen
            if (!HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, Resources.HelpFile))
            {
                //aktuell eingestellte Sprache ist nicht freigeschaltet oder vorhanden
                //nehme erste freigeschaltete Sprache
                var erstesFreigeschaltetes = ProduktSettings.Instance.Sprache;
                // The previously configured language is kept in the variable above before
                // switching, so the two can be compared. The new language is saved and the user
                // told before the application is asked to exit.
                var current = HelperClassGeneral.SwitchToFirstLicencedLanguage(Resources.HelpFile);
                ProduktSettings.Instance.Sprache = current;
                ProduktSettings.Instance.Save();
                MessageBox.Show(Resources.SpracheinstellungenKorrigiert);

                // If switching yielded the same language as before, the license assistant is
                // started before exiting.
                if (current == erstesFreigeschaltetes)
                {
                    LizenzManager.Instance.StartAssistent(new LizenzAssistentImplementation(), (string[])null);
                }

                // Application.Exit returns, so the statements below still run in this call.
                Application.Exit();
            }

            evdaniaHub.CheckForUpdates(false, false);

            lblDarstellungsprofil.Text = Resources.Darstellungsprofil;
            lblGruppe.Text = Resources.Gruppenfilter;
            pairsMenuItem_Tabpage = new Dictionary<C1DockingTabPage, ToolStripMenuItem>();

            // Layouteinstellungen können erst angewendet werden, wenn die Sprache gesetzt ist, ansonsten werden ToolTip
            // etc falsch initialisiert! Genauwer Grund aber unbekannt.
            pairsMenuItem_Tabpage.Add(tabPageOverview, mnuViewBaumansicht);

            // Fenstergröße / Position setzen?
            if (editorEinstellungen.FrmMain != null && editorEinstellungen.FrmMain.Height > 0)
            {
                // Saved size and position are applied only when the window is not minimized, and
                // the position only if the helper accepts the coordinates as valid.
                if (WindowState != FormWindowState.Minimized)
                {
                    Height = editorEinstellungen.FrmMain.Height;
                    Width = editorEinstellungen.FrmMain.Width;

                    if (HelperClassGeneral.IsCoordinateValid(editorEinstellungen.FrmMain.X, editorEinstellungen.FrmMain.Y))
                        SetDesktopLocation(editorEinstellungen.FrmMain.X, editorEinstellungen.FrmMain.Y);
                }

                var windowState = editorEinstellungen.FrmMain.WindowState;
                // A saved minimized state is never restored, so the window does not reopen
                // minimized.
                if (windowState != (int)FormWindowState.Minimized)
                {
                    WindowState = (FormWindowState)windowState;
                }

                if (editorEinstellungen.FrmMain.DiagramDockHeight > 0)
                {
                    var iHoehe = editorEinstellungen.FrmMain.DiagramDockHeight;
                    // The saved diagram dock height is clamped to at most the content panel height
                    // minus 20 and at least 50. Example: panel 600 and saved 900 gives 580; saved
                    // 30 gives 50; with a panel below 70 the lower bound wins and the result is
                    // 50.
                    if (iHoehe > toolStripContainer1.ContentPanel.Height - 20)
                        iHoehe = toolStripContainer1.ContentPanel.Height - 20;
                    if (iHoehe < 50)
                        iHoehe = 50;

                    // The dock is given half the width of dockBottom.
                    dockTabDiagramm.Size = new Size(dockBottom.Width / 2, iHoehe);
                }

                c1DockingTabRight.AutoHiding = editorEinstellungen.FrmMain.AutohideTree;
            }

            // Für Intern goodies anzeigen, sonst verstecken
            mnuFileImportCsvSeperator.Visible = HelperClassBase.HE7intern();
            // These items are shown only when HE7intern() is true; model checking is the one item
            // in this block that is always visible.
            mnuFremdwasserparameterToolStripMenuItem.Visible = HelperClassBase.HE7intern();

            mnuFileExportSWMM.Visible = HelperClassBase.HE7intern();
            mnuFileExportSWMMv2.Visible = HelperClassBase.HE7intern();
            bingToolStripMenuItem.Visible = HelperClassBase.HE7intern();
            openStreetMapLayerHinzufügenToolStripMenuItem.Visible = HelperClassBase.HE7intern();
            mnuFileImportTrockenwetter.Visible = HelperClassBase.HE7intern();
            mnuExtrasModellprüfung.Visible = true;
            mnuEntwicklertools.Visible = HelperClassBase.HE7intern();
            mnuEntwicklertoolsV2.Visible = HelperClassBase.HE7intern();

            mnuFileImportTrockenwetterv2.Visible = HelperClassBase.HE7intern();
            toolStripSeparator37.Visible = HelperClassBase.HE7intern();
            mnuOnlinediensteOpenStreetMapv2.Visible = HelperClassBase.HE7intern();
            mnuOnlinediensteBingv2.Visible = HelperClassBase.HE7intern();
            mnuKanalnetzHaltungsstrangUmbenennenv2.Visible = HelperClassBase.HE7intern();
            mnuKanalnetzObjekteUebertragenv2.Visible = HelperClassBase.HE7intern();
            mnuKanalnetzGenerierenv2.Visible = HelperClassBase.HE7intern();
            mnuA102.Visible = HelperClassBase.HE7intern();

            mnuViewBaumansicht.Checked = editorEinstellungen.ShowBaumansicht;
            // Applies the saved tree-view preference to both the menu check and the tab page.
            ToggleTabPageVisibleState(mnuViewBaumansicht, tabPageOverview, mnuViewBaumansicht.Checked);
            
            // Both map handlers are attached here once during Load; adding them again elsewhere
            // would make them fire twice.
            map.DragDrop += FrmMain_DragDrop;

            //Die mittlere Mausrad - ZoomToDrawing Funktion wieder aktivieren
            map.MouseDoubleClick += DoubleClickMiddleMouseButton;

            btnKBSAuswahl.Text = Resources.KBSStatusNull;
            btnKBSAuswahl.Enabled = false;

            btnHBSAuswahl.Text = Resources.HBSStatusNull;
            btnHBSAuswahl.Enabled = false;
            //ggf. Datenbank aus Kommandozeile übernehmen
            if (!String.IsNullOrEmpty(startDatenbank))
            {
                // Enabled states are set before and again after opening the start database, so
                // controls match the state both during and after the open.
                this.SetUserControlsEnabledState();
                OpenDatabase(startDatenbank, false);
            }
            this.SetUserControlsEnabledState();

            var culture = CultureInfo.CurrentCulture;
            // When decimal and group separators are the same, parsed and displayed numbers would
            // be ambiguous; the user is warned but loading continues.
            if (culture.NumberFormat.NumberDecimalSeparator == culture.NumberFormat.NumberGroupSeparator)
            {
                MessageBox.Show(Resources.CultureFehler, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            editorView.ListeZoomVerlaufChanged += ZoomSkaleVerlaufListe_Changed;
            this.SetViewToolDefault();

            // Timer um die anzahl an Fehler/Warnungsobjekten anzuzeigen.
            timerFehler.Interval = 1000;
            timerFehler.Tick += timerFehler_Tick;
            timerFehler.Start();

            // Fenster, das in der Suche genutzt wird auf das eigene setzen. 
            // Wird erst am ende gesetzt, damit alle notwendigen Funktionen bereits implementiert sind beim Erstellen des Forms
            mnuTextBoxSucheV2.ShowFormAction = (form) => { form.Show(this); };
            // Overflow and flow layout let the three menu strips wrap items instead of hiding them
            // on narrow windows.
            menuStripObjekte.CanOverflow = menuStripMain.CanOverflow = menuStripMainV2.CanOverflow = true;
            menuStripObjekte.LayoutStyle = menuStripMain.LayoutStyle = menuStripMainV2.LayoutStyle = ToolStripLayoutStyle.Flow;
            // Set last, after all handlers and settings are in place.
            m_isLoaded = true;
        }

        private void mnuTextBoxSucheV2_SelectEvent(SelectEventArgs args)
        {
            GefundenesNetzobjekt geoObjekt = args.GefundenesNetzobjekt;
            // Selection and zoom go to the manager's current network-view owner, which may be a
            // different window than this one; nothing happens if there is none.
            INetzansichtOwner owner = EditorManager.Manager.NetzansichtOwner;
            owner?.SelectObject(geoObjekt.name, geoObjekt.elementtyp, geoObjekt.Id);
            owner?.DoZoomToObj(geoObjekt.name, geoObjekt.elementtyp, geoObjekt.Id);

            // Resets the box to its prompt text after each chosen result.
            mnuTextBoxSucheV2.Text = mnuTextBoxSucheV2.SuchAufforderung;
        }

        private void mnuTextBoxSucheV2_Enter(object sender, EventArgs e)
        {
            // The autocomplete list is rebuilt from the view on every focus, so objects added
            // since the last search are offered.
            mnuTextBoxSucheV2.AutoCompleteSourceNetzObjekte = editorView.GetAlleNetzObjekte();
        }

        #endregion
        private void OpenDatabase(string filePath, bool createNew)
        {
            // Handlers are detached from the old system before the manager replaces it; if opening
            // fails the method returns with them still detached.
            UnregisterExtranSystemEventHandler();

            if (!EditorManager.Manager.OpenDatabase(filePath, createNew))
            {
                return;
            }

            RegisterExtranSystemEventHandlers();

            // After a successful open the view is zoomed to fit the map groups of the new data.
            editorView.LayerManager.ZoomFitMapGroups(true, true, true, true, false, 30);

            // Display options are reset to their defaults for each opened database, with the first
            // and v2 menus set to the same values.
            mnuNetzShowZuordnungslinien.Checked = false;
            mnuNetzShowZuordnungslinienv2.Checked = false;
            alsKreiseToolStripMenuItem.Checked = false;
            alsRechteckeToolStripMenuItem.Checked = false;

            flaechenMitGeometrieToolStripMenuItem.Checked = true;
            flaechenOhneAbflussHervorhebenToolStripMenuItem.Checked = true;

            mnuFlaechenzuordnungalsKreisev2.Checked = false;
            mnuFlaechenzuordnungalsRechteckev2.Checked = false;
            mnuFlaechenzuordnungFlaechenmitGeometriev2.Checked = true;
            mnuFlaechenzuordnungFlaechenohneAbflussv2.Checked = true;

            //GIPS - Graphisches Gebiet mnu sichtbar machen, falls Einzugsflaeche in jetztiger Datenbank vorhanden
            mnuFlurstueck.Visible = ExtranSystem.GetEnum(nameof(FlurstueckDO)).Any();
            mnuEinzugsflaeche.Visible = ExtranSystem.GetEnum(nameof(GipsEinzugsflaecheDO)).Any();

            var starterGips = new StarterGips() { FileName = filePath };
            // The GIPS open entry is shown only when the starter reports that the file can be
            // opened and started.
            mnuGipsOpenv2.Visible = starterGips.CanOpened && starterGips.IsStartable;
        }

        private void timerFehler_Tick(object sender, EventArgs e)
        {
            // With no system the image is cleared but the tooltip keeps its last text.
            if (ExtranSystem == null)
            {
                btnFehler.Image = null;
            }
            else if (ExtranSystem.Validator.AnzahlFehler > 0)
            {
                btnFehler.Image = imageListFehler.Images[2];
                btnFehler.ToolTipText = Resources.MeldungenFehler;
            }
            else if (ExtranSystem.Validator.AnzahlWarnungen > 0)
            {
                btnFehler.Image = imageListFehler.Images[1];
                btnFehler.ToolTipText = Resources.MeldungenWarnung;
            }
            else
            {
                btnFehler.Image = imageListFehler.Images[0];
                btnFehler.ToolTipText = Resources.KeineMeldungen;
            }
        }

        #region ********************************** Menüfunktionen *****************************************

        /// <summary>
        /// Enables or disables menus by whether a system is loaded.
        /// </summary>
        private void SetMenuItemsEnabledStateHe7()
        {
            var dbOpen = ExtranSystem != null;

            mnuBearbeiten.Enabled = dbOpen;
            mnuKanten.Enabled = dbOpen;
            mnuKnoten.Enabled = dbOpen;
            mnuOberflaechenabfluss.Enabled = dbOpen;
            mnuTrockenwetterabfluss.Enabled = dbOpen;
            mnuSonstiges.Enabled = dbOpen;
            mnuNetzansicht.Enabled = dbOpen;
            mnuFileImport.Enabled = dbOpen;
            mnuFileExport.Enabled = dbOpen;
            mnuFileSaveAs.Enabled = dbOpen;
            mnuParameter.Enabled = dbOpen;
            mnuParameterLangzeit.Enabled = dbOpen;
            mnuAssistenten.Enabled = dbOpen;


            foreach (ToolStripItem item in mnuExtras.DropDownItems)
            {
                // In the Extras menu every menu item follows dbOpen except the listed ones, which
                // stay usable without a database; separators and non-menu items are skipped.
                if (item is ToolStripMenuItem && item != mnuExtrasUpdates && item != mnuExtrasLizenzassistent &&
                    item != mnuExtrasProblembericht && item != mnuExtrasSimulation && item != mnuExtrasViewer && item != mnuExtrasEinstellungen && item != mnuExtrasJobListe)
                    item.Enabled = dbOpen;
            }
            //Hier noch Menüposition getrennt behandeln, wegen Änderung von Text und Hinzufügen eines EventHandlers
            if (!dbOpen && !mnuExtrasViewer.Text.EndsWith("..."))
            {
                mnuExtrasViewer.Text += "...";
                mnuExtrasViewer.Click += mnuExtrasViewer_Click;
            }

            // All zoom/pan toolbar items follow dbOpen, while the open button stays enabled in
            // every case so a database can always be opened.
            foreach (var val in toolStripZoomPanV2.Items)
                if (val is ToolStripItem)
                    (val as ToolStripItem).Enabled = dbOpen;
            btnOpen.Enabled = true;
        }

        #endregion

    }
}
