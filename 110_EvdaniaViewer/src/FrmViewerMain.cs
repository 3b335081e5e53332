/*
 * Main window of the viewer: it holds the designer-built menus, toolbars, tree, network view and
 * map, and connects them to a ViewerManager passed into the constructor. The constructor only
 * stores the manager, the database list and the import definition. OnCreateControl then builds an
 * EvdaniaViewerView around the map and hands it to the manager as its ViewManager, so ViewerView,
 * MapAnsicht and the non-KOSIM search result list only work after the form's control has been
 * created. The same step sets the static IsKosimViewer flag, which changes how found network
 * objects are collected. Both recent-file menus and the open-file dialog end in OpenDatabase,
 * which is called with the chosen path text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Northwoods.Go;
using DotSpatial.Controls;
using Evdania.Basestructures;
using Evdania.ProgramManagement;

using Evdania.Viewer.Core;
using Evdania.Viewer.KosimViewer;
using Evdania.Viewer.ManagerInterface;
using HEManagerInterface;
using HE_Viewer.MapElements;
using System.Drawing;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gis.Interfaces;
using System.Collections.Specialized;
using System.ComponentModel;
using C1.Win.Command;
using Evdania.Gui.Controls;
using C1.Win.SuperTooltip;
using System.Drawing.Drawing2D;
using Evdania.HE_Viewer.Controls;

namespace Evdania.Viewer
{
    public partial class FrmViewerMain : System.Windows.Forms.Form, IEvdaniaSucheInNetzansicht, IFrmViewerMain, IDockPageContainer, IFrmMain
    {
        #region private - Felder

        /// <summary>
        /// Shared with the rest of the program: OnCreateControl gives it the view, the tooltip, the
        /// tree control and a reference to this form, and several properties below read straight
        /// through to it.
        /// </summary>
        private ViewerManager m_ViewerManager;
        private FrmNetzelementAuswahlNachFarbe dialogAuswahlNachFarbe;

        private Northwoods.Go.GoObject lastSelected = null;
        private bool isSettingCurrentDatabase = false;

        private int treeTabWidth = 0;
        private bool wasMinimized = false;

        private Importdefinition importDefinition = null;
        private List<string> datenbanken = null;

        private System.Windows.Forms.ToolStripLabel lblGruppe = new System.Windows.Forms.ToolStripLabel();

        private List<Evdania.Viewer.Core.Coloring.FrmColoring> listFrmColoring = new List<Evdania.Viewer.Core.Coloring.FrmColoring>();
        private readonly HideableControls hideableControls = new HideableControls();

        private UCGruppenfilter _ucGruppenfilter;
        private FrmViewerMain.Gruppenfilter _aktuellerGruppenfilter;
        /// <summary>
        /// Created in OnCreateControl as a copy of dockTabDiagramm, so it starts out with that
        /// docking tab's settings; internal so other classes in the assembly can reach it.
        /// </summary>
        internal C1.Win.Command.C1DockingTab dockTabVorlage;

        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ToolStripSeparator sepDatei4;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLast;
        private System.Windows.Forms.ToolStripSeparator sepDatei3;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateidatum;
        private System.Windows.Forms.ToolStripStatusLabel lblDateityp;
        private System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuGanglinie;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansicht;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomIn;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomOut;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAlles;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchiv;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivInput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivOutput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivAlles;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht2;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSearch;
        private System.Windows.Forms.ToolStripSeparator sepDatei1;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtExtern;
        private System.Windows.Forms.ToolStripMenuItem mnuFileImport;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExport;
        private System.Windows.Forms.Panel tabAnsicht;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.TabPage tabOverview;
        private Northwoods.Go.GoOverview netzansichtÜbersicht;
        private System.Windows.Forms.ToolStripMenuItem mnuExtras;
        private System.Windows.Forms.ToolStripMenuItem mnuLizenzassistent;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInhalt;
        private System.Windows.Forms.ToolStripSeparator sepHilfe2;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSuchen;
        private System.Windows.Forms.ToolStripSeparator sepHilfe1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpHomepage;
        private System.Windows.Forms.ToolStripMenuItem mnuFenster;
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterTabellen;
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterGanglinien;
        internal System.Windows.Forms.ToolStripMenuItem mnuFensterLaengsschnitte;
        private Evdania.Viewer.KosimViewer.NetzansichtView netzansicht;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht3;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtColor;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht4;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSpeichern;
        private System.Windows.Forms.SaveFileDialog saveBitmapDialog;
        private System.Windows.Forms.ToolStripSeparator sepFenster1;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterClose;
        private System.Windows.Forms.ToolStripSeparator sepDatei2;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileSave;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasTools;
        private System.Windows.Forms.ToolStripMenuItem mnuGLmitKonstanten;
        private System.Windows.Forms.ToolStripMenuItem mnu0KoordsIgnore;
        private System.Windows.Forms.ToolStripSeparator sepAnsicht1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PropertyGrid pgridInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuMassenauswertg;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private C1.Win.Command.C1CommandDock dockSide;
        private C1.Win.Command.C1DockingTab dockTabTree;
        private C1.Win.Command.C1DockingTabPage pageTree;
        internal C1.Win.Command.C1DockingTab dockTabDiagramm;
        internal C1.Win.Command.C1CommandDock dockBottom;
        private System.Windows.Forms.ToolStripMenuItem problemberichtToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListFehler;
        private System.Windows.Forms.Label lbFehlerStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAuswahlNachFarbe;
        private System.Windows.Forms.ToolStripSeparator sepExtras3;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasEinstellungen;
        private System.Windows.Forms.ToolStripSeparator sepSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtKopieren;
        private Evdania.HE_Viewer.Controls.UcTreeView ucTreeView1;
        private System.Windows.Forms.ToolStripMenuItem mnuMaximalauswrtg;
        private System.Windows.Forms.ToolStripMenuItem mnuErgebnisvergleich;
        private System.Windows.Forms.ToolStripMenuItem mnuSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuAnimation;
        private System.Windows.Forms.ToolStripSeparator sepExtras1;
        private System.Windows.Forms.ToolStripMenuItem mnuModelvergleich;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzShowEinfaerbungen;
        private System.Windows.Forms.ToolStripStatusLabel lblDocScale;
        private System.Windows.Forms.ToolStripStatusLabel txtboxDocScale;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDokumentation;
        private Evdania.Gis.UI.EvdaniaMap evdaniaMap1;
        private C1.Win.SuperTooltip.C1SuperTooltip tooltipMap;
        private System.Windows.Forms.TabControl tabBaum;
        private System.Windows.Forms.TabPage pageBaumansicht;
        private System.Windows.Forms.TabPage pageKartenansicht;
        private DotSpatial.Controls.Legend mapLegend;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtDrucken;
        private System.Windows.Forms.OpenFileDialog openLayerDialog;
        private System.Windows.Forms.SaveFileDialog saveLayerDialog;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtOnlinekarten;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlineKartenBing;
        private System.Windows.Forms.ToolStripMenuItem mnuWebMapServic;
        private System.Windows.Forms.ToolStripMenuItem mnuBingLuftbild;
        private System.Windows.Forms.ToolStripMenuItem mnuBingHybrid;
        private System.Windows.Forms.ToolStripMenuItem mnuBingStrassen;
        private System.Windows.Forms.ToolStripMenuItem mnuWFSFeatureabruf;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenOpenStreetMapKarte;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripMenuItem topPlusWebOpenHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuLaengsschnitt;
        private System.Windows.Forms.ToolStrip toolStripNetzansichtV2;
        private System.Windows.Forms.ToolStripButton btnVorherigeAnsicht;
        private System.Windows.Forms.ToolStripButton btnNaechsteAnsicht;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnOpenV2;
        private System.Windows.Forms.ToolStripButton btnSaveV2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnToolDefault;
        private System.Windows.Forms.ToolStripButton btnUnselect;
        private System.Windows.Forms.ToolStripButton btnPanTool;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnZoomToFit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
        private System.Windows.Forms.ToolStripButton btnDarstellprofVerwalten;
        private System.Windows.Forms.ToolStripComboBox cbDarstellungsprofile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        private System.Windows.Forms.ToolStripSplitButton btnGruppenfilter;
        private System.Windows.Forms.ToolStripTextBox txtFiltertext;
        private System.Windows.Forms.ToolStripButton btnGruppeAusSelection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripButton btnEinfaerbenAnzeigen;
        private System.Windows.Forms.ToolStripButton btnNetzelementeEinfaereben;
        private System.Windows.Forms.ToolStripButton btnElemAuswahlNachFarbe;
        private System.Windows.Forms.ToolStripButton btnResetColoring;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripButton btnBerichte;
        private System.Windows.Forms.MenuStrip mnuMainv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFilev2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClosev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExportv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileSavev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLastv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExitv2;
        private System.Windows.Forms.ToolStripMenuItem mnuImportv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtOnlinekartenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysev2;
        private System.Windows.Forms.ToolStripMenuItem mnuGangliniev2;
        private System.Windows.Forms.ToolStripMenuItem mnuGLmitKonstantenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsv2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuMassenauswertgv2;
        private System.Windows.Forms.ToolStripMenuItem mnuMaximalauswrtgv2;
        private System.Windows.Forms.ToolStripMenuItem mnuErgebnisvergleichv2;
        private System.Windows.Forms.ToolStripMenuItem mnuModellvergleichv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem mnuSQLv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem mnuLaengsschnittv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnimationv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtv2;
        private System.Windows.Forms.ToolStripMenuItem mnuElementSuchenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtEinfaerbenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtElementauswahlNachFarbev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtKoordinatenIgnorierenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtSpeichernv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtKopierenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtDruckenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasEinstellungenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasAlleFensterSchließenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasProblemberichtv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasLizenzassistentv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfev2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeInhaltv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeIndexv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeSuchenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeDokuv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeAufzaehlungenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhHomepagev2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhProduktFAQv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfepelraRodatenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhYoutubeKanalv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeFehlerMeldenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeInfoÜberHEv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivInputv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivOutputv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivAllesv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenTopPlusOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenWMSv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenWFSv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenOpenStreetMapv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenBingv2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripComboBox cbProdukte;
        private System.Windows.Forms.ToolStripMenuItem mnuImportev2;
        private Evdania.Gui.Controls.AutocompleteTextbox mnuTextBoxSucheV2;
        private System.Windows.Forms.ToolStripButton btnSynchronisiereNetze;
        private System.Windows.Forms.ToolStripButton btnZoomTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripDropDownButton btnPickKBS;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem fehlerMeldenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem mnuBerichtev2;
        private System.Windows.Forms.ToolStripDropDownButton btnPickHBS;
        private System.Windows.Forms.ToolStripMenuItem hintergrundkarteAdVBasemapdeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hinweiskarteStarkregenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extremeEreignisseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem außergewöhnlicheEreignisseToolStripMenuItem;

        /// <summary>
        /// Returns the form itself typed as object, for callers that only know the form through an
        /// interface.
        /// </summary>
        public object GetForm() {
            return this;
        }

        private EvdaniaViewerView ViewerView
        {
            // The cast assumes OnCreateControl has already put a EvdaniaViewerView in place.
            // Before that, the property is invalid.
            get { return (EvdaniaViewerView)m_ViewerManager.ViewManager; }
        }

        /// <summary>
        /// Reads m_ViewerManager on every access, so it always reflects the manager's current
        /// database list rather than a snapshot taken when the form was created.
        /// </summary>
        internal List<DatenbankManager> DatenbankListe
        {
            get { return this.m_ViewerManager.DatenbankListe; }
        }

        /// <summary>
        /// Also resolved through the manager on each access; the form keeps no database selection
        /// of its own.
        /// </summary>
        private DatenbankManager AktuelleDatenbank
        {
            get { return this.m_ViewerManager.AktuelleDatenbank; }
        }

        /// <summary>
        /// Taken from the check state of the older mnuGLmitKonstanten item; the v2 menu's
        /// mnuGLmitKonstantenv2 is not read here.
        /// </summary>
        public bool IsGLmitKonstanten
        {
            get { return mnuGLmitKonstanten.Checked; }
        }

        /// <summary>
        /// Gibt die aktuelle Netzansicht zurück.
        /// </summary>
        public IGoViewNetzansicht Netzansicht
        {
            get { return netzansicht; }
        }

        /// <summary>
        /// Gibt die aktuelle Kartenansicht zurück.
        /// </summary>
        public IMapProperties MapAnsicht
        {
            // Goes through m_ViewerManager.ViewManager, which OnCreateControl replaces with the
            // EvdaniaViewerView built around evdaniaMap1.
            get { return this.m_ViewerManager.ViewManager.Map; }
        }

        public bool IsShowEinfaerbungenOn
        {
            // Returns a constant false, whatever the state of any menu item or toolbar button.
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Static, so every instance of the form shares it; it stays false until some instance runs
        /// OnCreateControl, and the last instance to do so determines the value.
        /// </summary>
        public static bool IsKosimViewer { get; private set; }
         
        /// <summary>
        /// Übergibt die Objekte gefunden durch Suche im Viewer (Gruppierung aus HE7 und ViewerBasis)
        /// </summary>
        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2
        {
            get
            {
                // In KOSIM mode the list is built from the current selection in the network view;
                // otherwise the map-based view supplies the list.
                if (IsKosimViewer)
                {
                    List<GefundenesNetzobjekt> liste = new List<GefundenesNetzobjekt>();
                    foreach (GoObject obj in this.netzansicht.Selection)
                    {
                        string name = string.Empty;
                        string art = string.Empty;
                        // Only IViewerNode and DiagramLink objects carry Name and Art; any other
                        // selected object keeps an empty name and is dropped by the length check
                        // below.
                        if (obj is IViewerNode)
                        {
                            name = (obj as IViewerNode).Name;
                            art = (obj as IViewerNode).Art;
                        }
                        else if (obj is DiagramLink)
                        {
                            name = (obj as DiagramLink).Name;
                            art = (obj as DiagramLink).Art;
                        }

                        // Entries without a name are skipped. For example, a selection holding a
                        // node named "N1" and a link with an empty name yields a single entry for
                        // "N1".
                        if (name.Length > 0)
                            liste.Add(new GefundenesNetzobjekt(name, art));
                    }
                    return liste;
                }
                else
                {
                    // Relies on the cast in ViewerView, so this branch needs OnCreateControl to
                    // have installed the EvdaniaViewerView first.
                    return ((EvdaniaView)this.ViewerView).ListeGefundenerNetzobjekte2;
                }
            }
        }

        /// <summary>
        /// InitializeComponent runs first so that all designer fields exist. After that the
        /// arguments are only stored; no view, tree or map wiring happens until OnCreateControl.
        /// </summary>
        public FrmViewerMain(ViewerManager viewerMan, List<string> dbs, Importdefinition importdefinition)
        {
            InitializeComponent();
            m_ViewerManager = viewerMan;
            importDefinition = importdefinition;
            datenbanken = dbs;
        }

        protected override void OnCreateControl()
        {
            // Checks both the form's own DesignMode and its Site's flag, where a missing Site
            // counts as not design mode. In the designer only the base creation runs, and all
            // runtime wiring below is skipped.
            if (this.DesignMode || (this.Site?.DesignMode ?? false))
            {
                base.OnCreateControl();
                return;
            }

            // Must come before the view is built, because the EvdaniaViewerView constructor reads
            // the tooltip back from m_ViewerManager.TooltipMap.
            m_ViewerManager.TooltipMap = tooltipMap;
            // From here on the manager's ViewManager is the map-based view, which makes the
            // ViewerView cast valid; the lines that follow depend on this order.
            m_ViewerManager.ViewManager = new EvdaniaViewerView(evdaniaMap1, m_ViewerManager.TooltipMap, m_ViewerManager.LaengsschnittHelper, m_ViewerManager);
            // Gives the view its context menu provider, and the view receives this form as its
            // Hauptformular, before any user interaction can reach it.
            ViewerView.ContextMenuProvider = new FrmViewerMain.ContextMenuProvider();
            ((EvdaniaView)ViewerView).Hauptformular = this;
            ((DotSpatial.Controls.Map)evdaniaMap1).Legend = mapLegend;
            // Only these three extensions are registered with the map, while the open dialog below
            // also accepts kdbf files.
            evdaniaMap1.DatabaseExtensions = new List<string>() { ".idbf", ".idbm", ".idbr" };

            // Exact, case-sensitive comparison of the product setting with "KOSIM"; the result is
            // copied to the manager so that both sides agree on the mode.
            IsKosimViewer = ProduktSettings.PRODUCT == "KOSIM";
            m_ViewerManager.IsKosimViewer = IsKosimViewer;
            // MainForm is set before the tree control and the recent-file list are configured, so
            // manager calls made during those steps can already reach this form.
            m_ViewerManager.MainForm = this;
            m_ViewerManager.SetTreeViewControl(ucTreeView1, Properties.Settings.Default.InterneDarstellung, null, true, true, true);
            // Assigned through the type name, so it sets the default for all UcBasis controls
            // created afterwards, not just those on this form.
            UcBasis.ucUseStandard = eUcUse.DOCKPAGE;

            // Status bar contents and the recent-file menus are filled once the manager is fully
            // wired.
            UpdateStatusbarInfos();
            m_ViewerManager.SetLastFiles();

            // The overview tab draws and tracks the same network view the form shows, so both stay
            // in step.
            netzansichtÜbersicht.Observed = netzansicht;

            dockTabVorlage = new C1DockingTab();
            // Copies dockTabDiagramm into the freshly created template, which keeps the settings
            // of the designer-built diagram tab for later use.
            DockPageManager.CopyDockTabPage(dockTabDiagramm, dockTabVorlage);

            // Takes the info page out of the tab control at runtime; txtInfo and the page object
            // remain as fields but are no longer shown in that control.
            tabControl1.Controls.Remove(tabInfo);

            // The SQL menu and the OpenStreetMap and Bing v2 entries are shown only when
            // HelperClassBase.HE7intern() returns true, and hidden otherwise.
            mnuSQL.Visible = HelperClassBase.HE7intern();
            mnuOnlinekartenOpenStreetMapv2.Visible = HelperClassBase.HE7intern();
            mnuOnlinekartenBingv2.Visible = HelperClassBase.HE7intern();

            if (!this.DesignMode)
            {
                // These three visibility steps run after the product flag and the HE7intern checks
                // above, so they see the final mode.
                DefineGuiVisibility();
                GUIVisible();
                SetViewerFreeItems();
            }

            // The tree tab width is recorded after the application font is applied, so it reflects
            // the form with its final font.
            this.Font = ProduktSettings.Instance.MainApplicationFont;
            treeTabWidth = dockTabTree.Width;

            // The base implementation is called last, after all runtime wiring is in place.
            base.OnCreateControl();
        }

        /// <summary>
        /// Rebuilds the classic recent-file menu from scratch each time it is called. A null or
        /// empty collection leaves the menu empty and disabled. Otherwise there is one item per
        /// string, in the collection's order, with duplicates repeated; for example, two paths give
        /// two enabled items.
        /// </summary>
        public void SetLastFiles(StringCollection lastFiles)
        {
            mnuFileLast.Enabled = false;
            mnuFileLast.DropDownItems.Clear();
            if (lastFiles != null && lastFiles.Count > 0)
            {
                mnuFileLast.Enabled = true;
                foreach (string datei in lastFiles)
                {
                    // The item's text is the full path, and the click handler later passes that
                    // same text to OpenDatabase.
                    ToolStripMenuItem item = new ToolStripMenuItem(datei);
                    item.Click += new EventHandler(mnuFileLast_Click);
                    mnuFileLast.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Same rebuild as SetLastFiles, but for the v2 menu and its own click handler, so each
        /// menu has to be refreshed through its own method.
        /// </summary>
        public void SetLastFilesv2(StringCollection lastFiles)
        {
            mnuFileLastv2.Enabled = false;
            mnuFileLastv2.DropDownItems.Clear();
            if (lastFiles != null && lastFiles.Count > 0)
            {
                mnuFileLastv2.Enabled = true;
                foreach (string datei in lastFiles)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(datei);
                    item.Click += new EventHandler(mnuFileLastv2_Click);
                    mnuFileLastv2.DropDownItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Clicks that don't come from a ToolStripMenuItem are ignored. Any exception from opening
        /// is reported in a message box with just its message, and the menu stays usable.
        /// </summary>
        private void mnuFileLast_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item != null)
                    OpenDatabase(item.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of mnuFileLast_Click for the v2 recent-file menu, with the same null check
        /// and message-box error handling.
        /// </summary>
        private void mnuFileLastv2_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item != null)
                    OpenDatabase(item.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Shows a file dialog whose filter and multi-selection depend on the licensed program,
        /// then opens each chosen file that has a supported extension.
        /// </summary>
        private void mnuDatabaseOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = Properties.Resources.OpenFileTitle;
            string extIdbr = "idbr";
            string extIdbm = "idbm";
            string extKdbf = "kdbf";
            string extIdbf = "idbf";

            openFileDialog1.Filter = $"{Properties.Resources.EvdaniaDatenbanken} (*.{extIdbr};*.{extIdbm};*.{extIdbf};*.{extKdbf})|*.{extIdbr};*.{extIdbm};*.{extIdbf};*.{extKdbf}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            // Filter choice: KOSIM keeps the default with all four extensions, ErgebnisViewer
            // offers only idbr result databases, and every other program gets idbr, idbm and idbf.
            // Each filter also adds an "all files" entry.
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ErgebnisViewer)
            {
                openFileDialog1.Filter = $"{Properties.Resources.EvdaniaErgebnisdatenbanken} (*.{extIdbr})|*.{extIdbr}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            }
            else if (LizenzManager.ITWHPROGRAMM != EvdaniaProgram.Kosim)
            {
                openFileDialog1.Filter = $"{Properties.Resources.EvdaniaDatenbanken} (*.{extIdbr};*.{extIdbm};*.{extIdbf})|*.{extIdbr};*.{extIdbm};*.{extIdbf}|{Properties.Resources.AlleDateien} (*.*)|*.*";
            }

            // Clears the previous choice so the dialog doesn't come up with the last selected file
            // preselected.
            openFileDialog1.FileName = "";
            // ErgebnisViewer users can pick only one file at a time; all other programs can open
            // several databases at once.
            openFileDialog1.Multiselect = LizenzManager.ITWHPROGRAMM != EvdaniaProgram.ErgebnisViewer;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Each selected file is handled in its own try block, so if one file fails to
                // open, its error is shown and the loop carries on with the next file.
                foreach (string dateiname in openFileDialog1.FileNames)
                {
                    try
                    {
                        // Lowercases the extension and strips the leading dot, so "Netz.IDBR"
                        // becomes ".IDBR", then "idbr", and matches below. A name with no
                        // extension gives an empty string, on which Remove throws; the catch below
                        // then shows that exception's message.
                        string extension = Path.GetExtension(dateiname).ToLower().Remove(0, 1);
                        // Needed despite the dialog filter, because the "all files" entry allows
                        // any name. kdbf is accepted here for every program, even where the filter
                        // doesn't list it.
                        if (extension == extIdbr || extension == extIdbm || extension == extKdbf || extension == extIdbf)
                            OpenDatabase(dateiname);
                        else
                            MessageBox.Show(string.Format(Properties.Resources.NichtBekannteExtension, "." + extension));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
    }
}
