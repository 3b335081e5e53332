using System;
using System.Windows.Forms;

namespace Evdania.Viewer;

partial class FrmViewerMain
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewerMain));
            C1.Win.Command.CentralTabMinimumSize centralTabMinimumSize4 = new C1.Win.Command.CentralTabMinimumSize();
            C1.Win.Command.CentralTabMinimumSize centralTabMinimumSize2 = new C1.Win.Command.CentralTabMinimumSize();
            this.toolStripContainer1 = new ToolStripContainer();
            this.statusStrip1 = new StatusStrip();
            this.lblDateityp = new ToolStripStatusLabel();
            this.lblDateidatum = new ToolStripStatusLabel();
            this.lblAnzahl = new ToolStripStatusLabel();
            this.lblDocScale = new ToolStripStatusLabel();
            this.txtboxDocScale = new ToolStripStatusLabel();
            this.btnPickKBS = new ToolStripDropDownButton();
            this.btnPickHBS = new ToolStripDropDownButton();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.tabAnsicht = new Panel();
            this.evdaniaMap1 = new Evdania.Gis.UI.EvdaniaMap();
            this.dockBottom = new C1.Win.Command.C1CommandDock();
            this.lbFehlerStatus = new Label();
            this.dockTabDiagramm = new C1.Win.Command.C1DockingTab();
            this.dockSide = new C1.Win.Command.C1CommandDock();
            this.dockTabTree = new C1.Win.Command.C1DockingTab();
            this.pageTree = new C1.Win.Command.C1DockingTabPage();
            this.splitContainer2 = new SplitContainer();
            this.tabBaum = new TabControl();
            this.pageBaumansicht = new TabPage();
            this.ucTreeView1 = new Evdania.HE_Viewer.Controls.UcTreeView();
            this.pageKartenansicht = new TabPage();
            this.mapLegend = new DotSpatial.Controls.Legend();
            this.tabControl1 = new TabControl();
            this.tabOverview = new TabPage();
            this.netzansichtÜbersicht = new Northwoods.Go.GoOverview();
            this.tabInfo = new TabPage();
            this.pgridInfo = new PropertyGrid();
            this.txtInfo = new TextBox();
            this.mnuMainv2 = new MenuStrip();
            this.mnuFilev2 = new ToolStripMenuItem();
            this.mnuFileOpenv2 = new ToolStripMenuItem();
            this.mnuFileClosev2 = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.mnuFileExportv2 = new ToolStripMenuItem();
            this.mnuFileArchivev2 = new ToolStripMenuItem();
            this.mnuFileArchivInputv2 = new ToolStripMenuItem();
            this.mnuFileArchivOutputv2 = new ToolStripMenuItem();
            this.mnuFileArchivAllesv2 = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.mnuProjFileOpenv2 = new ToolStripMenuItem();
            this.mnuProjFileSavev2 = new ToolStripMenuItem();
            this.toolStripSeparator11 = new ToolStripSeparator();
            this.mnuFileLastv2 = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.mnuFileExitv2 = new ToolStripMenuItem();
            this.mnuImportv2 = new ToolStripMenuItem();
            this.mnuAnsichtOnlinekartenv2 = new ToolStripMenuItem();
            this.mnuOnlinekartenTopPlusOpenv2 = new ToolStripMenuItem();
            this.hintergrundkarteAdVBasemapdeToolStripMenuItem = new ToolStripMenuItem();
            this.mnuOnlinekartenWMSv2 = new ToolStripMenuItem();
            this.mnuOnlinekartenWFSv2 = new ToolStripMenuItem();
            this.mnuOnlinekartenOpenStreetMapv2 = new ToolStripMenuItem();
            this.mnuOnlinekartenBingv2 = new ToolStripMenuItem();
            this.toolStripMenuItem8 = new ToolStripMenuItem();
            this.toolStripMenuItem9 = new ToolStripMenuItem();
            this.toolStripMenuItem10 = new ToolStripMenuItem();
            this.hinweiskarteStarkregenToolStripMenuItem = new ToolStripMenuItem();
            this.extremeEreignisseToolStripMenuItem = new ToolStripMenuItem();
            this.außergewöhnlicheEreignisseToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator13 = new ToolStripSeparator();
            this.mnuImportev2 = new ToolStripMenuItem();
            this.mnuAnalysev2 = new ToolStripMenuItem();
            this.mnuGangliniev2 = new ToolStripMenuItem();
            this.mnuGLmitKonstantenv2 = new ToolStripMenuItem();
            this.toolStripSeparator14 = new ToolStripSeparator();
            this.mnuToolsv2 = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripMenuItem();
            this.mnuMassenauswertgv2 = new ToolStripMenuItem();
            this.mnuMaximalauswrtgv2 = new ToolStripMenuItem();
            this.mnuErgebnisvergleichv2 = new ToolStripMenuItem();
            this.mnuModellvergleichv2 = new ToolStripMenuItem();
            this.toolStripSeparator15 = new ToolStripSeparator();
            this.mnuSQLv2 = new ToolStripMenuItem();
            this.toolStripSeparator16 = new ToolStripSeparator();
            this.mnuLaengsschnittv2 = new ToolStripMenuItem();
            this.mnuAnimationv2 = new ToolStripMenuItem();
            this.mnuBerichtev2 = new ToolStripMenuItem();
            this.mnuAnsichtv2 = new ToolStripMenuItem();
            this.mnuElementSuchenv2 = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.mnuAnsichtEinfaerbenv2 = new ToolStripMenuItem();
            this.mnuAnsichtElementauswahlNachFarbev2 = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.mnuAnsichtKoordinatenIgnorierenv2 = new ToolStripMenuItem();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.mnuAnsichtSpeichernv2 = new ToolStripMenuItem();
            this.mnuAnsichtKopierenv2 = new ToolStripMenuItem();
            this.mnuAnsichtDruckenv2 = new ToolStripMenuItem();
            this.mnuExtrasv2 = new ToolStripMenuItem();
            this.mnuExtrasEinstellungenv2 = new ToolStripMenuItem();
            this.mnuExtrasAlleFensterSchließenv2 = new ToolStripMenuItem();
            this.toolStripSeparator18 = new ToolStripSeparator();
            this.mnuExtrasProblemberichtv2 = new ToolStripMenuItem();
            this.mnuExtrasLizenzassistentv2 = new ToolStripMenuItem();
            this.mnuHilfev2 = new ToolStripMenuItem();
            this.mnuHilfeInhaltv2 = new ToolStripMenuItem();
            this.mnuHilfeIndexv2 = new ToolStripMenuItem();
            this.mnuHilfeSuchenv2 = new ToolStripMenuItem();
            this.toolStripSeparator32 = new ToolStripSeparator();
            this.mnuHilfeDokuv2 = new ToolStripMenuItem();
            this.toolStripSeparator34 = new ToolStripSeparator();
            this.mnuHilfeAufzaehlungenv2 = new ToolStripMenuItem();
            this.toolStripSeparator33 = new ToolStripSeparator();
            this.mnuHilfeitwhHomepagev2 = new ToolStripMenuItem();
            this.mnuHilfeitwhProduktFAQv2 = new ToolStripMenuItem();
            this.mnuHilfepelraRodatenv2 = new ToolStripMenuItem();
            this.mnuHilfeitwhYoutubeKanalv2 = new ToolStripMenuItem();
            this.toolStripSeparator36 = new ToolStripSeparator();
            this.mnuHilfeFehlerMeldenv2 = new ToolStripMenuItem();
            this.toolStripSeparator35 = new ToolStripSeparator();
            this.mnuHilfeInfoÜberHEv2 = new ToolStripMenuItem();
            this.mnuTextBoxSucheV2 = new Evdania.Gui.Controls.AutocompleteTextbox();
            this.mnuMain = new MenuStrip();
            this.mnuFile = new ToolStripMenuItem();
            this.mnuFileOpen = new ToolStripMenuItem();
            this.mnuFileClose = new ToolStripMenuItem();
            this.sepDatei1 = new ToolStripSeparator();
            this.mnuFileImport = new ToolStripMenuItem();
            this.mnuFileExport = new ToolStripMenuItem();
            this.mnuFileArchiv = new ToolStripMenuItem();
            this.mnuFileArchivInput = new ToolStripMenuItem();
            this.mnuFileArchivOutput = new ToolStripMenuItem();
            this.mnuFileArchivAlles = new ToolStripMenuItem();
            this.sepDatei2 = new ToolStripSeparator();
            this.mnuProjFileOpen = new ToolStripMenuItem();
            this.mnuProjFileSave = new ToolStripMenuItem();
            this.sepDatei3 = new ToolStripSeparator();
            this.mnuFileLast = new ToolStripMenuItem();
            this.sepDatei4 = new ToolStripSeparator();
            this.mnuFileExit = new ToolStripMenuItem();
            this.mnuAnsicht = new ToolStripMenuItem();
            this.mnuGanglinie = new ToolStripMenuItem();
            this.sepAnsicht1 = new ToolStripSeparator();
            this.mnuGLmitKonstanten = new ToolStripMenuItem();
            this.mnuAnsichtExtern = new ToolStripMenuItem();
            this.mnuNetzansicht = new ToolStripMenuItem();
            this.mnu0KoordsIgnore = new ToolStripMenuItem();
            this.mnuNetzShowEinfaerbungen = new ToolStripMenuItem();
            this.mnuNetzansichtOnlinekarten = new ToolStripMenuItem();
            this.topPlusWebOpenHinzufügenToolStripMenuItem = new ToolStripMenuItem();
            this.mnuWebMapServic = new ToolStripMenuItem();
            this.mnuWFSFeatureabruf = new ToolStripMenuItem();
            this.mnuOnlinekartenOpenStreetMapKarte = new ToolStripMenuItem();
            this.mnuOnlineKartenBing = new ToolStripMenuItem();
            this.mnuBingLuftbild = new ToolStripMenuItem();
            this.mnuBingHybrid = new ToolStripMenuItem();
            this.mnuBingStrassen = new ToolStripMenuItem();
            this.sepNetzansicht1 = new ToolStripSeparator();
            this.mnuNetzansichtZoomOut = new ToolStripMenuItem();
            this.mnuNetzansichtZoomIn = new ToolStripMenuItem();
            this.mnuNetzansichtAlles = new ToolStripMenuItem();
            this.sepNetzansicht2 = new ToolStripSeparator();
            this.mnuNetzansichtSearch = new ToolStripMenuItem();
            this.sepNetzansicht3 = new ToolStripSeparator();
            this.mnuNetzansichtColor = new ToolStripMenuItem();
            this.mnuNetzansichtAuswahlNachFarbe = new ToolStripMenuItem();
            this.sepNetzansicht4 = new ToolStripSeparator();
            this.mnuNetzansichtSpeichern = new ToolStripMenuItem();
            this.mnuNetzansichtKopieren = new ToolStripMenuItem();
            this.mnuNetzansichtDrucken = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.mnuLaengsschnitt = new ToolStripMenuItem();
            this.mnuExtras = new ToolStripMenuItem();
            this.mnuExtrasEinstellungen = new ToolStripMenuItem();
            this.sepExtras1 = new ToolStripSeparator();
            this.mnuExtrasTools = new ToolStripMenuItem();
            this.mnuMassenauswertg = new ToolStripMenuItem();
            this.mnuMaximalauswrtg = new ToolStripMenuItem();
            this.mnuErgebnisvergleich = new ToolStripMenuItem();
            this.mnuModelvergleich = new ToolStripMenuItem();
            this.sepSQL = new ToolStripSeparator();
            this.mnuSQL = new ToolStripMenuItem();
            this.mnuAnimation = new ToolStripMenuItem();
            this.sepExtras3 = new ToolStripSeparator();
            this.problemberichtToolStripMenuItem = new ToolStripMenuItem();
            this.mnuLizenzassistent = new ToolStripMenuItem();
            this.mnuFenster = new ToolStripMenuItem();
            this.mnuFensterGanglinien = new ToolStripMenuItem();
            this.mnuFensterTabellen = new ToolStripMenuItem();
            this.mnuFensterLaengsschnitte = new ToolStripMenuItem();
            this.sepFenster1 = new ToolStripSeparator();
            this.mnuFensterClose = new ToolStripMenuItem();
            this.mnuHelp = new ToolStripMenuItem();
            this.mnuHelpInhalt = new ToolStripMenuItem();
            this.mnuHelpSuchen = new ToolStripMenuItem();
            this.mnuHelpDokumentation = new ToolStripMenuItem();
            this.sepHilfe1 = new ToolStripSeparator();
            this.mnuHelpHomepage = new ToolStripMenuItem();
            this.sepHilfe2 = new ToolStripSeparator();
            this.fehlerMeldenToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator21 = new ToolStripSeparator();
            this.mnuHelpInfo = new ToolStripMenuItem();
            this.toolStripNetzansichtV2 = new ToolStrip();
            this.btnVorherigeAnsicht = new ToolStripButton();
            this.btnNaechsteAnsicht = new ToolStripButton();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.btnOpenV2 = new ToolStripButton();
            this.btnSaveV2 = new ToolStripButton();
            this.toolStripSeparator20 = new ToolStripSeparator();
            this.btnBerichte = new ToolStripButton();
            this.cbProdukte = new ToolStripComboBox();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.btnToolDefault = new ToolStripButton();
            this.btnUnselect = new ToolStripButton();
            this.btnPanTool = new ToolStripButton();
            this.toolStripSeparator19 = new ToolStripSeparator();
            this.btnZoomTool = new ToolStripButton();
            this.btnZoomIn = new ToolStripButton();
            this.btnZoomOut = new ToolStripButton();
            this.btnZoomToFit = new ToolStripButton();
            this.toolStripSeparator40 = new ToolStripSeparator();
            this.btnDarstellprofVerwalten = new ToolStripButton();
            this.cbDarstellungsprofile = new ToolStripComboBox();
            this.toolStripSeparator42 = new ToolStripSeparator();
            this.btnGruppenfilter = new ToolStripSplitButton();
            this.txtFiltertext = new ToolStripTextBox();
            this.btnGruppeAusSelection = new ToolStripButton();
            this.toolStripSeparator26 = new ToolStripSeparator();
            this.btnEinfaerbenAnzeigen = new ToolStripButton();
            this.btnNetzelementeEinfaereben = new ToolStripButton();
            this.btnElemAuswahlNachFarbe = new ToolStripButton();
            this.btnResetColoring = new ToolStripButton();
            this.toolStripSeparator41 = new ToolStripSeparator();
            this.btnSynchronisiereNetze = new ToolStripButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveBitmapDialog = new SaveFileDialog();
            this.toolTip1 = new ToolTip(this.components);
            this.imageListFehler = new ImageList(this.components);
            this.tooltipMap = new C1.Win.SuperTooltip.C1SuperTooltip(this.components);
            this.openLayerDialog = new OpenFileDialog();
            this.saveLayerDialog = new SaveFileDialog();
            this.netzansicht = new KosimViewer.NetzansichtView();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabAnsicht.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockBottom)).BeginInit();
            this.dockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockTabDiagramm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockSide)).BeginInit();
            this.dockSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockTabTree)).BeginInit();
            this.dockTabTree.SuspendLayout();
            this.pageTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabBaum.SuspendLayout();
            this.pageBaumansicht.SuspendLayout();
            this.pageKartenansicht.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabOverview.SuspendLayout();
            this.tabInfo.SuspendLayout();
            this.mnuMainv2.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.toolStripNetzansichtV2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            resources.ApplyResources(this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabAnsicht);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dockBottom);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dockSide);
            resources.ApplyResources(this.toolStripContainer1, "toolStripContainer1");
            this.toolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // toolStripContainer1.RightToolStripPanel
            // 
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMainv2);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.mnuMain);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripNetzansichtV2);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblDateityp,
            this.lblDateidatum,
            this.lblAnzahl,
            this.lblDocScale,
            this.txtboxDocScale,
            this.btnPickKBS,
            this.btnPickHBS,
            this.toolStripProgressBar1});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateityp
            // 
            this.lblDateityp.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.lblDateityp.Name = "lblDateityp";
            resources.ApplyResources(this.lblDateityp, "lblDateityp");
            // 
            // lblDateidatum
            // 
            this.lblDateidatum.BorderSides = (ToolStripStatusLabelBorderSides)(ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Top | ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Bottom);
            this.lblDateidatum.BorderStyle = Border3DStyle.SunkenInner;
            this.lblDateidatum.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.lblDateidatum.Name = "lblDateidatum";
            resources.ApplyResources(this.lblDateidatum, "lblDateidatum");
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // lblDocScale
            // 
            this.lblDocScale.Name = "lblDocScale";
            resources.ApplyResources(this.lblDocScale, "lblDocScale");
            // 
            // txtboxDocScale
            // 
            this.txtboxDocScale.Name = "txtboxDocScale";
            resources.ApplyResources(this.txtboxDocScale, "txtboxDocScale");
            // 
            // btnPickKBS
            // 
            resources.ApplyResources(this.btnPickKBS, "btnPickKBS");
            this.btnPickKBS.Name = "btnPickKBS";
            this.btnPickKBS.ShowDropDownArrow = false;
            this.btnPickKBS.Click += new EventHandler(this.btnPickKBS_Click);
            // 
            // btnPickHBS
            // 
            resources.ApplyResources(this.btnPickHBS, "btnPickHBS");
            this.btnPickHBS.Name = "btnPickHBS";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.MarqueeAnimationSpeed = 40;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            this.toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            // 
            // tabAnsicht
            // 
            this.tabAnsicht.Controls.Add(this.evdaniaMap1);
            resources.ApplyResources(this.tabAnsicht, "tabAnsicht");
            this.tabAnsicht.Name = "tabAnsicht";
            // 
            // evdaniaMap1
            // 
            this.evdaniaMap1.AllowDrop = true;
            this.evdaniaMap1.BackColor = System.Drawing.Color.White;
            this.evdaniaMap1.CollisionDetection = false;
            this.evdaniaMap1.DatabaseExtensions = (System.Collections.Generic.List<string>)(resources.GetObject("evdaniaMap1.DatabaseExtensions"));
            resources.ApplyResources(this.evdaniaMap1, "evdaniaMap1");
            this.evdaniaMap1.DragDrop = null;
            this.evdaniaMap1.ExtendBuffer = false;
            this.evdaniaMap1.FunctionMode = DotSpatial.Controls.FunctionMode.None;
            this.evdaniaMap1.IsBusy = false;
            this.evdaniaMap1.IsZoomedToMaxExtent = false;
            this.evdaniaMap1.LayerManager = null;
            this.evdaniaMap1.Legend = null;
            this.evdaniaMap1.Name = "evdaniaMap1";
            this.evdaniaMap1.ProgressHandler = null;
            this.evdaniaMap1.ProjectionModeDefine = DotSpatial.Controls.ActionMode.Never;
            this.evdaniaMap1.ProjectionModeReproject = DotSpatial.Controls.ActionMode.Never;
            this.evdaniaMap1.RedrawLayersWhileResizing = false;
            this.evdaniaMap1.SelectionEnabled = true;
            this.evdaniaMap1.ZoomOutFartherThanMaxExtent = true;
            // 
            // dockBottom
            // 
            this.dockBottom.AutoDockLeft = false;
            this.dockBottom.AutoDockRight = false;
            centralTabMinimumSize4.Width = 20;
            centralTabMinimumSize4.WidthType = System.Windows.Forms.SizeType.Absolute;
            this.dockBottom.CentralTabMinimumSize = centralTabMinimumSize4;
            this.dockBottom.Controls.Add(this.lbFehlerStatus);
            this.dockBottom.Controls.Add(this.dockTabDiagramm);
            resources.ApplyResources(this.dockBottom, "dockBottom");
            this.dockBottom.Id = 1;
            this.dockBottom.Name = "dockBottom";
            // 
            // lbFehlerStatus
            // 
            this.lbFehlerStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lbFehlerStatus, "lbFehlerStatus");
            this.lbFehlerStatus.Name = "lbFehlerStatus";
            this.lbFehlerStatus.Click += new EventHandler(this.lbFehlerStatus_Click);
            // 
            // dockTabDiagramm
            // 
            this.dockTabDiagramm.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.dockTabDiagramm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dockTabDiagramm.CanAutoHide = true;
            this.dockTabDiagramm.CanCloseTabs = true;
            this.dockTabDiagramm.CanMoveTabs = true;
            this.dockTabDiagramm.KeepClosedPages = false;
            resources.ApplyResources(this.dockTabDiagramm, "dockTabDiagramm");
            this.dockTabDiagramm.MultiLine = true;
            this.dockTabDiagramm.Name = "dockTabDiagramm";
            this.dockTabDiagramm.ShowCaption = true;
            this.dockTabDiagramm.UIStrings.Content = ((string[])(resources.GetObject("dockTabDiagramm.UIStrings.Content")));
            this.dockTabDiagramm.SizeChanged += new EventHandler(this.dockTabDiagramm_SizeChanged);
            // 
            // dockSide
            // 
            this.dockSide.AllowFloat = false;
            this.dockSide.AutoDockBottom = false;
            this.dockSide.AutoDockTop = false;
            centralTabMinimumSize2.Width = 20;
            centralTabMinimumSize2.WidthType = System.Windows.Forms.SizeType.Absolute;
            this.dockSide.CentralTabMinimumSize = centralTabMinimumSize2;
            this.dockSide.Controls.Add(this.dockTabTree);
            resources.ApplyResources(this.dockSide, "dockSide");
            this.dockSide.Id = 5;
            this.dockSide.Name = "dockSide";
            this.dockSide.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.dockSide_ControlAdded);
            this.dockSide.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.dockSide_ControlRemoved);
            this.dockSide.Resize += new EventHandler(this.dockSide_Resize);
            // 
            // dockTabTree
            // 
            this.dockTabTree.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.dockTabTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dockTabTree.CanAutoHide = true;
            this.dockTabTree.Controls.Add(this.pageTree);
            resources.ApplyResources(this.dockTabTree, "dockTabTree");
            this.dockTabTree.Name = "dockTabTree";
            this.dockTabTree.ShowCaption = true;
            this.dockTabTree.ShowSingleTab = false;
            this.dockTabTree.TabSizeMode = C1.Win.Command.TabSizeModeEnum.HotTrack;
            this.dockTabTree.UIStrings.Content = ((string[])(resources.GetObject("dockTabTree.UIStrings.Content")));
            // 
            // pageTree
            // 
            this.pageTree.CaptionVisible = true;
            this.pageTree.Controls.Add(this.splitContainer2);
            resources.ApplyResources(this.pageTree, "pageTree");
            this.pageTree.Name = "pageTree";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tabBaum);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tabControl1);
            // 
            // tabBaum
            // 
            resources.ApplyResources(this.tabBaum, "tabBaum");
            this.tabBaum.Controls.Add(this.pageBaumansicht);
            this.tabBaum.Controls.Add(this.pageKartenansicht);
            this.tabBaum.Multiline = true;
            this.tabBaum.Name = "tabBaum";
            this.tabBaum.SelectedIndex = 0;
            // 
            // pageBaumansicht
            // 
            this.pageBaumansicht.Controls.Add(this.ucTreeView1);
            resources.ApplyResources(this.pageBaumansicht, "pageBaumansicht");
            this.pageBaumansicht.Name = "pageBaumansicht";
            this.pageBaumansicht.UseVisualStyleBackColor = true;
            // 
            // ucTreeView1
            // 
            resources.ApplyResources(this.ucTreeView1, "ucTreeView1");
            this.ucTreeView1.FileClose_Click = null;
            this.ucTreeView1.Name = "ucTreeView1";
            this.ucTreeView1.TreeViewControl_AfterSelect = null;
            this.ucTreeView1.UcManagerDelegate = null;
            // 
            // pageKartenansicht
            // 
            this.pageKartenansicht.Controls.Add(this.mapLegend);
            resources.ApplyResources(this.pageKartenansicht, "pageKartenansicht");
            this.pageKartenansicht.Name = "pageKartenansicht";
            this.pageKartenansicht.UseVisualStyleBackColor = true;
            // 
            // mapLegend
            // 
            this.mapLegend.BackColor = System.Drawing.Color.White;
            this.mapLegend.ControlRectangle = new System.Drawing.Rectangle(0, 0, 104, 349);
            resources.ApplyResources(this.mapLegend, "mapLegend");
            this.mapLegend.DocumentRectangle = new System.Drawing.Rectangle(0, 0, 187, 428);
            this.mapLegend.HorizontalScrollEnabled = true;
            this.mapLegend.Indentation = 30;
            this.mapLegend.IsInitialized = false;
            this.mapLegend.Name = "mapLegend";
            this.mapLegend.ProgressHandler = null;
            this.mapLegend.ResetOnResize = false;
            this.mapLegend.SelectionFontColor = System.Drawing.Color.Black;
            this.mapLegend.SelectionHighlight = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(238)))), ((int)(((byte)(252)))));
            this.mapLegend.UseLegendForSelection = true;
            this.mapLegend.VerticalScrollEnabled = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabOverview);
            this.tabControl1.Controls.Add(this.tabInfo);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabOverview
            // 
            this.tabOverview.Controls.Add(this.netzansichtÜbersicht);
            resources.ApplyResources(this.tabOverview, "tabOverview");
            this.tabOverview.Name = "tabOverview";
            this.tabOverview.UseVisualStyleBackColor = true;
            // 
            // netzansichtÜbersicht
            // 
            this.netzansichtÜbersicht.AllowCopy = false;
            this.netzansichtÜbersicht.AllowDelete = false;
            this.netzansichtÜbersicht.AllowDragOut = false;
            this.netzansichtÜbersicht.AllowDrop = false;
            this.netzansichtÜbersicht.AllowEdit = false;
            this.netzansichtÜbersicht.AllowInsert = false;
            this.netzansichtÜbersicht.AllowLink = false;
            this.netzansichtÜbersicht.AllowReshape = false;
            this.netzansichtÜbersicht.AllowResize = false;
            this.netzansichtÜbersicht.ArrowMoveLarge = 10F;
            this.netzansichtÜbersicht.ArrowMoveSmall = 1F;
            this.netzansichtÜbersicht.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.netzansichtÜbersicht, "netzansichtÜbersicht");
            this.netzansichtÜbersicht.DocScale = 0.125F;
            this.netzansichtÜbersicht.DragsRealtime = true;
            this.netzansichtÜbersicht.Name = "netzansichtÜbersicht";
            this.netzansichtÜbersicht.ShowsNegativeCoordinates = false;
            this.netzansichtÜbersicht.MouseUp += new System.Windows.Forms.MouseEventHandler(this.netzansichtÜbersicht_MouseUp);
            this.netzansichtÜbersicht.Resize += new EventHandler(this.netzansichtÜbersicht_Resize);
            // 
            // tabInfo
            // 
            this.tabInfo.Controls.Add(this.pgridInfo);
            this.tabInfo.Controls.Add(this.txtInfo);
            resources.ApplyResources(this.tabInfo, "tabInfo");
            this.tabInfo.Name = "tabInfo";
            this.tabInfo.UseVisualStyleBackColor = true;
            // 
            // pgridInfo
            // 
            resources.ApplyResources(this.pgridInfo, "pgridInfo");
            this.pgridInfo.LineColor = System.Drawing.SystemColors.ControlDark;
            this.pgridInfo.Name = "pgridInfo";
            // 
            // txtInfo
            // 
            resources.ApplyResources(this.txtInfo, "txtInfo");
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            // 
            // mnuMainv2
            // 
            this.mnuMainv2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mnuMainv2, "mnuMainv2");
            this.mnuMainv2.Items.AddRange(new ToolStripItem[] {
            this.mnuFilev2,
            this.mnuImportv2,
            this.mnuAnalysev2,
            this.mnuBerichtev2,
            this.mnuAnsichtv2,
            this.mnuExtrasv2,
            this.mnuHilfev2,
            this.mnuTextBoxSucheV2});
            this.mnuMainv2.Name = "mnuMainv2";
            // 
            // mnuFilev2
            // 
            this.mnuFilev2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFileOpenv2,
            this.mnuFileClosev2,
            this.toolStripSeparator9,
            this.mnuFileExportv2,
            this.mnuFileArchivev2,
            this.toolStripSeparator4,
            this.mnuProjFileOpenv2,
            this.mnuProjFileSavev2,
            this.toolStripSeparator11,
            this.mnuFileLastv2,
            this.toolStripSeparator10,
            this.mnuFileExitv2});
            this.mnuFilev2.Name = "mnuFilev2";
            resources.ApplyResources(this.mnuFilev2, "mnuFilev2");
            this.mnuFilev2.DropDownOpening += new EventHandler(this.mnuFile_DropDownOpening);
            // 
            // mnuFileOpenv2
            // 
            resources.ApplyResources(this.mnuFileOpenv2, "mnuFileOpenv2");
            this.mnuFileOpenv2.Name = "mnuFileOpenv2";
            this.mnuFileOpenv2.Click += new EventHandler(this.mnuDatabaseOpen_Click);
            // 
            // mnuFileClosev2
            // 
            this.mnuFileClosev2.Name = "mnuFileClosev2";
            resources.ApplyResources(this.mnuFileClosev2, "mnuFileClosev2");
            this.mnuFileClosev2.Click += new EventHandler(this.mnuFileClose_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // mnuFileExportv2
            // 
            this.mnuFileExportv2.Name = "mnuFileExportv2";
            resources.ApplyResources(this.mnuFileExportv2, "mnuFileExportv2");
            // 
            // mnuFileArchivev2
            // 
            this.mnuFileArchivev2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFileArchivInputv2,
            this.mnuFileArchivOutputv2,
            this.mnuFileArchivAllesv2});
            this.mnuFileArchivev2.Name = "mnuFileArchivev2";
            resources.ApplyResources(this.mnuFileArchivev2, "mnuFileArchivev2");
            // 
            // mnuFileArchivInputv2
            // 
            resources.ApplyResources(this.mnuFileArchivInputv2, "mnuFileArchivInputv2");
            this.mnuFileArchivInputv2.Name = "mnuFileArchivInputv2";
            this.mnuFileArchivInputv2.Click += new EventHandler(this.mnuFileArchivInput_Click);
            // 
            // mnuFileArchivOutputv2
            // 
            resources.ApplyResources(this.mnuFileArchivOutputv2, "mnuFileArchivOutputv2");
            this.mnuFileArchivOutputv2.Name = "mnuFileArchivOutputv2";
            this.mnuFileArchivOutputv2.Click += new EventHandler(this.mnuFileArchivOutput_Click);
            // 
            // mnuFileArchivAllesv2
            // 
            resources.ApplyResources(this.mnuFileArchivAllesv2, "mnuFileArchivAllesv2");
            this.mnuFileArchivAllesv2.Name = "mnuFileArchivAllesv2";
            this.mnuFileArchivAllesv2.Click += new EventHandler(this.mnuFileArchivAlles_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuProjFileOpenv2
            // 
            resources.ApplyResources(this.mnuProjFileOpenv2, "mnuProjFileOpenv2");
            this.mnuProjFileOpenv2.Name = "mnuProjFileOpenv2";
            this.mnuProjFileOpenv2.Click += new EventHandler(this.mnuProjFileOpen_Click);
            // 
            // mnuProjFileSavev2
            // 
            resources.ApplyResources(this.mnuProjFileSavev2, "mnuProjFileSavev2");
            this.mnuProjFileSavev2.Name = "mnuProjFileSavev2";
            this.mnuProjFileSavev2.Click += new EventHandler(this.mnuProjFileSave_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // mnuFileLastv2
            // 
            this.mnuFileLastv2.Name = "mnuFileLastv2";
            resources.ApplyResources(this.mnuFileLastv2, "mnuFileLastv2");
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // mnuFileExitv2
            // 
            this.mnuFileExitv2.Name = "mnuFileExitv2";
            resources.ApplyResources(this.mnuFileExitv2, "mnuFileExitv2");
            this.mnuFileExitv2.Click += new EventHandler(this.mnuFileExit_Click);
            // 
            // mnuImportv2
            // 
            this.mnuImportv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuAnsichtOnlinekartenv2,
            this.toolStripSeparator13,
            this.mnuImportev2});
            this.mnuImportv2.Name = "mnuImportv2";
            resources.ApplyResources(this.mnuImportv2, "mnuImportv2");
            this.mnuImportv2.DropDownOpening += new EventHandler(this.mnuImportv2_DropDownOpening);
            // 
            // mnuAnsichtOnlinekartenv2
            // 
            this.mnuAnsichtOnlinekartenv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuOnlinekartenTopPlusOpenv2,
            this.hintergrundkarteAdVBasemapdeToolStripMenuItem,
            this.mnuOnlinekartenWMSv2,
            this.mnuOnlinekartenWFSv2,
            this.mnuOnlinekartenOpenStreetMapv2,
            this.mnuOnlinekartenBingv2,
            this.hinweiskarteStarkregenToolStripMenuItem});
            resources.ApplyResources(this.mnuAnsichtOnlinekartenv2, "mnuAnsichtOnlinekartenv2");
            this.mnuAnsichtOnlinekartenv2.Name = "mnuAnsichtOnlinekartenv2";
            // 
            // mnuOnlinekartenTopPlusOpenv2
            // 
            this.mnuOnlinekartenTopPlusOpenv2.Name = "mnuOnlinekartenTopPlusOpenv2";
            resources.ApplyResources(this.mnuOnlinekartenTopPlusOpenv2, "mnuOnlinekartenTopPlusOpenv2");
            this.mnuOnlinekartenTopPlusOpenv2.Click += new EventHandler(this.topPlusWebOpenHinzufügenToolStripMenuItem_Click);
            // 
            // hintergrundkarteAdVBasemapdeToolStripMenuItem
            // 
            this.hintergrundkarteAdVBasemapdeToolStripMenuItem.Name = "hintergrundkarteAdVBasemapdeToolStripMenuItem";
            resources.ApplyResources(this.hintergrundkarteAdVBasemapdeToolStripMenuItem, "hintergrundkarteAdVBasemapdeToolStripMenuItem");
            this.hintergrundkarteAdVBasemapdeToolStripMenuItem.Click += new EventHandler(this.hintergrundkarteAdVBasemapdeToolStripMenuItem_Click);
            // 
            // mnuOnlinekartenWMSv2
            // 
            this.mnuOnlinekartenWMSv2.Name = "mnuOnlinekartenWMSv2";
            resources.ApplyResources(this.mnuOnlinekartenWMSv2, "mnuOnlinekartenWMSv2");
            this.mnuOnlinekartenWMSv2.Click += new EventHandler(this.mnuWebMapServic_Click);
            // 
            // mnuOnlinekartenWFSv2
            // 
            this.mnuOnlinekartenWFSv2.Name = "mnuOnlinekartenWFSv2";
            resources.ApplyResources(this.mnuOnlinekartenWFSv2, "mnuOnlinekartenWFSv2");
            this.mnuOnlinekartenWFSv2.Click += new EventHandler(this.mnuWFSFeatureabruf_Click);
            // 
            // mnuOnlinekartenOpenStreetMapv2
            // 
            this.mnuOnlinekartenOpenStreetMapv2.Name = "mnuOnlinekartenOpenStreetMapv2";
            resources.ApplyResources(this.mnuOnlinekartenOpenStreetMapv2, "mnuOnlinekartenOpenStreetMapv2");
            this.mnuOnlinekartenOpenStreetMapv2.Tag = "OpenStreetMap";
            this.mnuOnlinekartenOpenStreetMapv2.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // mnuOnlinekartenBingv2
            // 
            this.mnuOnlinekartenBingv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem9,
            this.toolStripMenuItem10});
            this.mnuOnlinekartenBingv2.Name = "mnuOnlinekartenBingv2";
            resources.ApplyResources(this.mnuOnlinekartenBingv2, "mnuOnlinekartenBingv2");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Tag = "BingAerial";
            this.toolStripMenuItem8.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Tag = "BingHybrid";
            this.toolStripMenuItem9.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Tag = "BingRoads";
            this.toolStripMenuItem10.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // hinweiskarteStarkregenToolStripMenuItem
            // 
            this.hinweiskarteStarkregenToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.extremeEreignisseToolStripMenuItem,
            this.außergewöhnlicheEreignisseToolStripMenuItem});
            this.hinweiskarteStarkregenToolStripMenuItem.Name = "hinweiskarteStarkregenToolStripMenuItem";
            resources.ApplyResources(this.hinweiskarteStarkregenToolStripMenuItem, "hinweiskarteStarkregenToolStripMenuItem");
            // 
            // extremeEreignisseToolStripMenuItem
            // 
            this.extremeEreignisseToolStripMenuItem.Name = "extremeEreignisseToolStripMenuItem";
            resources.ApplyResources(this.extremeEreignisseToolStripMenuItem, "extremeEreignisseToolStripMenuItem");
            this.extremeEreignisseToolStripMenuItem.Click += new EventHandler(this.extremeEreignisseToolStripMenuItem_Click);
            // 
            // außergewöhnlicheEreignisseToolStripMenuItem
            // 
            this.außergewöhnlicheEreignisseToolStripMenuItem.Name = "außergewöhnlicheEreignisseToolStripMenuItem";
            resources.ApplyResources(this.außergewöhnlicheEreignisseToolStripMenuItem, "außergewöhnlicheEreignisseToolStripMenuItem");
            this.außergewöhnlicheEreignisseToolStripMenuItem.Click += new EventHandler(this.außergewöhnlicheEreignisseToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // mnuImportev2
            // 
            this.mnuImportev2.Name = "mnuImportev2";
            resources.ApplyResources(this.mnuImportev2, "mnuImportev2");
            // 
            // mnuAnalysev2
            // 
            this.mnuAnalysev2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuGangliniev2,
            this.mnuGLmitKonstantenv2,
            this.toolStripSeparator14,
            this.mnuToolsv2,
            this.mnuMassenauswertgv2,
            this.mnuMaximalauswrtgv2,
            this.mnuErgebnisvergleichv2,
            this.mnuModellvergleichv2,
            this.toolStripSeparator15,
            this.mnuSQLv2,
            this.toolStripSeparator16,
            this.mnuLaengsschnittv2,
            this.mnuAnimationv2});
            this.mnuAnalysev2.Name = "mnuAnalysev2";
            resources.ApplyResources(this.mnuAnalysev2, "mnuAnalysev2");
            this.mnuAnalysev2.DropDownOpening += new EventHandler(this.mnuAnalysev2_DropDownOpening);
            // 
            // mnuGangliniev2
            // 
            this.mnuGangliniev2.Name = "mnuGangliniev2";
            resources.ApplyResources(this.mnuGangliniev2, "mnuGangliniev2");
            this.mnuGangliniev2.Click += new EventHandler(this.mnuGanglinie_Click);
            // 
            // mnuGLmitKonstantenv2
            // 
            this.mnuGLmitKonstantenv2.CheckOnClick = true;
            this.mnuGLmitKonstantenv2.Name = "mnuGLmitKonstantenv2";
            resources.ApplyResources(this.mnuGLmitKonstantenv2, "mnuGLmitKonstantenv2");
            this.mnuGLmitKonstantenv2.Click += new EventHandler(this.mnuGLmitKonstanten_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuToolsv2
            // 
            this.mnuToolsv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.toolStripMenuItem3});
            this.mnuToolsv2.Name = "mnuToolsv2";
            resources.ApplyResources(this.mnuToolsv2, "mnuToolsv2");
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // mnuMassenauswertgv2
            // 
            resources.ApplyResources(this.mnuMassenauswertgv2, "mnuMassenauswertgv2");
            this.mnuMassenauswertgv2.Name = "mnuMassenauswertgv2";
            this.mnuMassenauswertgv2.Click += new EventHandler(this.mnuMassenauswertg_Click);
            // 
            // mnuMaximalauswrtgv2
            // 
            resources.ApplyResources(this.mnuMaximalauswrtgv2, "mnuMaximalauswrtgv2");
            this.mnuMaximalauswrtgv2.Name = "mnuMaximalauswrtgv2";
            this.mnuMaximalauswrtgv2.Click += new EventHandler(this.mnuMaximalauswrtg_Click);
            // 
            // mnuErgebnisvergleichv2
            // 
            resources.ApplyResources(this.mnuErgebnisvergleichv2, "mnuErgebnisvergleichv2");
            this.mnuErgebnisvergleichv2.Name = "mnuErgebnisvergleichv2";
            this.mnuErgebnisvergleichv2.Click += new EventHandler(this.mnuErgebnisvergleich_Click);
            // 
            // mnuModellvergleichv2
            // 
            resources.ApplyResources(this.mnuModellvergleichv2, "mnuModellvergleichv2");
            this.mnuModellvergleichv2.Name = "mnuModellvergleichv2";
            this.mnuModellvergleichv2.Click += new EventHandler(this.mnuModelvergleich_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // mnuSQLv2
            // 
            this.mnuSQLv2.Name = "mnuSQLv2";
            resources.ApplyResources(this.mnuSQLv2, "mnuSQLv2");
            this.mnuSQLv2.Click += new EventHandler(this.mnuSQL_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(this.toolStripSeparator16, "toolStripSeparator16");
            // 
            // mnuLaengsschnittv2
            // 
            resources.ApplyResources(this.mnuLaengsschnittv2, "mnuLaengsschnittv2");
            this.mnuLaengsschnittv2.Name = "mnuLaengsschnittv2";
            this.mnuLaengsschnittv2.Click += new EventHandler(this.mnuLaengsschnitt_Click);
            // 
            // mnuAnimationv2
            // 
            this.mnuAnimationv2.Name = "mnuAnimationv2";
            resources.ApplyResources(this.mnuAnimationv2, "mnuAnimationv2");
            this.mnuAnimationv2.Click += new EventHandler(this.mnuAnimation_Click);
            // 
            // mnuBerichtev2
            // 
            this.mnuBerichtev2.Name = "mnuBerichtev2";
            resources.ApplyResources(this.mnuBerichtev2, "mnuBerichtev2");
            // 
            // mnuAnsichtv2
            // 
            this.mnuAnsichtv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuElementSuchenv2,
            this.toolStripSeparator5,
            this.mnuAnsichtEinfaerbenv2,
            this.mnuAnsichtElementauswahlNachFarbev2,
            this.toolStripSeparator6,
            this.mnuAnsichtKoordinatenIgnorierenv2,
            this.toolStripSeparator8,
            this.mnuAnsichtSpeichernv2,
            this.mnuAnsichtKopierenv2,
            this.mnuAnsichtDruckenv2});
            this.mnuAnsichtv2.Name = "mnuAnsichtv2";
            resources.ApplyResources(this.mnuAnsichtv2, "mnuAnsichtv2");
            // 
            // mnuElementSuchenv2
            // 
            resources.ApplyResources(this.mnuElementSuchenv2, "mnuElementSuchenv2");
            this.mnuElementSuchenv2.Name = "mnuElementSuchenv2";
            this.mnuElementSuchenv2.Click += new EventHandler(this.mnuNetzansichtSearch_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuAnsichtEinfaerbenv2
            // 
            resources.ApplyResources(this.mnuAnsichtEinfaerbenv2, "mnuAnsichtEinfaerbenv2");
            this.mnuAnsichtEinfaerbenv2.Name = "mnuAnsichtEinfaerbenv2";
            this.mnuAnsichtEinfaerbenv2.Click += new EventHandler(this.mnuNetzansichtColor_Click);
            // 
            // mnuAnsichtElementauswahlNachFarbev2
            // 
            resources.ApplyResources(this.mnuAnsichtElementauswahlNachFarbev2, "mnuAnsichtElementauswahlNachFarbev2");
            this.mnuAnsichtElementauswahlNachFarbev2.Name = "mnuAnsichtElementauswahlNachFarbev2";
            this.mnuAnsichtElementauswahlNachFarbev2.Click += new EventHandler(this.mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuAnsichtKoordinatenIgnorierenv2
            // 
            this.mnuAnsichtKoordinatenIgnorierenv2.CheckOnClick = true;
            this.mnuAnsichtKoordinatenIgnorierenv2.Name = "mnuAnsichtKoordinatenIgnorierenv2";
            resources.ApplyResources(this.mnuAnsichtKoordinatenIgnorierenv2, "mnuAnsichtKoordinatenIgnorierenv2");
            this.mnuAnsichtKoordinatenIgnorierenv2.Click += new EventHandler(this.mnuAnsichtKoordinatenIgnorierenv2_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnuAnsichtSpeichernv2
            // 
            this.mnuAnsichtSpeichernv2.Name = "mnuAnsichtSpeichernv2";
            resources.ApplyResources(this.mnuAnsichtSpeichernv2, "mnuAnsichtSpeichernv2");
            this.mnuAnsichtSpeichernv2.Click += new EventHandler(this.mnuNetzansichtSpeichern_Click);
            // 
            // mnuAnsichtKopierenv2
            // 
            resources.ApplyResources(this.mnuAnsichtKopierenv2, "mnuAnsichtKopierenv2");
            this.mnuAnsichtKopierenv2.Name = "mnuAnsichtKopierenv2";
            this.mnuAnsichtKopierenv2.Click += new EventHandler(this.mnuNetzansichtKopieren_Click);
            // 
            // mnuAnsichtDruckenv2
            // 
            resources.ApplyResources(this.mnuAnsichtDruckenv2, "mnuAnsichtDruckenv2");
            this.mnuAnsichtDruckenv2.Name = "mnuAnsichtDruckenv2";
            this.mnuAnsichtDruckenv2.Click += new EventHandler(this.mnuNetzansichtDrucken_Click);
            // 
            // mnuExtrasv2
            // 
            this.mnuExtrasv2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuExtrasEinstellungenv2,
            this.mnuExtrasAlleFensterSchließenv2,
            this.toolStripSeparator18,
            this.mnuExtrasProblemberichtv2,
            this.mnuExtrasLizenzassistentv2});
            this.mnuExtrasv2.Name = "mnuExtrasv2";
            resources.ApplyResources(this.mnuExtrasv2, "mnuExtrasv2");
            // 
            // mnuExtrasEinstellungenv2
            // 
            resources.ApplyResources(this.mnuExtrasEinstellungenv2, "mnuExtrasEinstellungenv2");
            this.mnuExtrasEinstellungenv2.Name = "mnuExtrasEinstellungenv2";
            this.mnuExtrasEinstellungenv2.Click += new EventHandler(this.mnuExtrasEinstellungen_Click);
            // 
            // mnuExtrasAlleFensterSchließenv2
            // 
            resources.ApplyResources(this.mnuExtrasAlleFensterSchließenv2, "mnuExtrasAlleFensterSchließenv2");
            this.mnuExtrasAlleFensterSchließenv2.Name = "mnuExtrasAlleFensterSchließenv2";
            this.mnuExtrasAlleFensterSchließenv2.Click += new EventHandler(this.mnuFensterClose_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(this.toolStripSeparator18, "toolStripSeparator18");
            // 
            // mnuExtrasProblemberichtv2
            // 
            resources.ApplyResources(this.mnuExtrasProblemberichtv2, "mnuExtrasProblemberichtv2");
            this.mnuExtrasProblemberichtv2.Name = "mnuExtrasProblemberichtv2";
            this.mnuExtrasProblemberichtv2.Click += new EventHandler(this.problemberichtToolStripMenuItem_Click);
            // 
            // mnuExtrasLizenzassistentv2
            // 
            resources.ApplyResources(this.mnuExtrasLizenzassistentv2, "mnuExtrasLizenzassistentv2");
            this.mnuExtrasLizenzassistentv2.Name = "mnuExtrasLizenzassistentv2";
            this.mnuExtrasLizenzassistentv2.Click += new EventHandler(this.mnuLizenzassistent_Click);
            // 
            // mnuHilfev2
            // 
            this.mnuHilfev2.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuHilfeInhaltv2,
            this.mnuHilfeIndexv2,
            this.mnuHilfeSuchenv2,
            this.toolStripSeparator32,
            this.mnuHilfeDokuv2,
            this.toolStripSeparator34,
            this.mnuHilfeAufzaehlungenv2,
            this.toolStripSeparator33,
            this.mnuHilfeitwhHomepagev2,
            this.mnuHilfeitwhProduktFAQv2,
            this.mnuHilfepelraRodatenv2,
            this.mnuHilfeitwhYoutubeKanalv2,
            this.toolStripSeparator36,
            this.mnuHilfeFehlerMeldenv2,
            this.toolStripSeparator35,
            this.mnuHilfeInfoÜberHEv2});
            this.mnuHilfev2.Name = "mnuHilfev2";
            resources.ApplyResources(this.mnuHilfev2, "mnuHilfev2");
            this.mnuHilfev2.Click += new EventHandler(this.mnuHelp_Click);
            // 
            // mnuHilfeInhaltv2
            // 
            resources.ApplyResources(this.mnuHilfeInhaltv2, "mnuHilfeInhaltv2");
            this.mnuHilfeInhaltv2.Name = "mnuHilfeInhaltv2";
            this.mnuHilfeInhaltv2.Click += new EventHandler(this.mnuHelpInhalt_Click);
            // 
            // mnuHilfeIndexv2
            // 
            resources.ApplyResources(this.mnuHilfeIndexv2, "mnuHilfeIndexv2");
            this.mnuHilfeIndexv2.Name = "mnuHilfeIndexv2";
            this.mnuHilfeIndexv2.Click += new EventHandler(this.mnuHilfeIndexv2_Click);
            // 
            // mnuHilfeSuchenv2
            // 
            resources.ApplyResources(this.mnuHilfeSuchenv2, "mnuHilfeSuchenv2");
            this.mnuHilfeSuchenv2.Name = "mnuHilfeSuchenv2";
            this.mnuHilfeSuchenv2.Click += new EventHandler(this.mnuHelpSuchen_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(this.toolStripSeparator32, "toolStripSeparator32");
            // 
            // mnuHilfeDokuv2
            // 
            resources.ApplyResources(this.mnuHilfeDokuv2, "mnuHilfeDokuv2");
            this.mnuHilfeDokuv2.Name = "mnuHilfeDokuv2";
            this.mnuHilfeDokuv2.Click += new EventHandler(this.mnuHelpDokumentation_Click);
            // 
            // toolStripSeparator34
            // 
            this.toolStripSeparator34.Name = "toolStripSeparator34";
            resources.ApplyResources(this.toolStripSeparator34, "toolStripSeparator34");
            // 
            // mnuHilfeAufzaehlungenv2
            // 
            this.mnuHilfeAufzaehlungenv2.Name = "mnuHilfeAufzaehlungenv2";
            resources.ApplyResources(this.mnuHilfeAufzaehlungenv2, "mnuHilfeAufzaehlungenv2");
            this.mnuHilfeAufzaehlungenv2.Click += new EventHandler(this.mnuHilfeAufzaehlungenv2_Click);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(this.toolStripSeparator33, "toolStripSeparator33");
            // 
            // mnuHilfeitwhHomepagev2
            // 
            resources.ApplyResources(this.mnuHilfeitwhHomepagev2, "mnuHilfeitwhHomepagev2");
            this.mnuHilfeitwhHomepagev2.Name = "mnuHilfeitwhHomepagev2";
            this.mnuHilfeitwhHomepagev2.Click += new EventHandler(this.mnuHelpHomepage_Click);
            // 
            // mnuHilfeitwhProduktFAQv2
            // 
            resources.ApplyResources(this.mnuHilfeitwhProduktFAQv2, "mnuHilfeitwhProduktFAQv2");
            this.mnuHilfeitwhProduktFAQv2.Name = "mnuHilfeitwhProduktFAQv2";
            this.mnuHilfeitwhProduktFAQv2.Click += new EventHandler(this.mnuHilfeitwhProduktFAQv2_Click);
            // 
            // mnuHilfepelraRodatenv2
            // 
            resources.ApplyResources(this.mnuHilfepelraRodatenv2, "mnuHilfepelraRodatenv2");
            this.mnuHilfepelraRodatenv2.Name = "mnuHilfepelraRodatenv2";
            this.mnuHilfepelraRodatenv2.Click += new EventHandler(this.mnuHilfepelraRodatenv2_Click);
            // 
            // mnuHilfeitwhYoutubeKanalv2
            // 
            resources.ApplyResources(this.mnuHilfeitwhYoutubeKanalv2, "mnuHilfeitwhYoutubeKanalv2");
            this.mnuHilfeitwhYoutubeKanalv2.Name = "mnuHilfeitwhYoutubeKanalv2";
            this.mnuHilfeitwhYoutubeKanalv2.Click += new EventHandler(this.mnuHilfeitwhYoutubeKanalv2_Click);
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator36";
            resources.ApplyResources(this.toolStripSeparator36, "toolStripSeparator36");
            // 
            // mnuHilfeFehlerMeldenv2
            // 
            this.mnuHilfeFehlerMeldenv2.Name = "mnuHilfeFehlerMeldenv2";
            resources.ApplyResources(this.mnuHilfeFehlerMeldenv2, "mnuHilfeFehlerMeldenv2");
            this.mnuHilfeFehlerMeldenv2.Click += new EventHandler(this.mnuHilfeFehlerMeldenv2_Click);
            // 
            // toolStripSeparator35
            // 
            this.toolStripSeparator35.Name = "toolStripSeparator35";
            resources.ApplyResources(this.toolStripSeparator35, "toolStripSeparator35");
            // 
            // mnuHilfeInfoÜberHEv2
            // 
            this.mnuHilfeInfoÜberHEv2.Name = "mnuHilfeInfoÜberHEv2";
            resources.ApplyResources(this.mnuHilfeInfoÜberHEv2, "mnuHilfeInfoÜberHEv2");
            this.mnuHilfeInfoÜberHEv2.Click += new EventHandler(this.mnuHelpInfo_Click);
            // 
            // mnuTextBoxSucheV2
            // 
            this.mnuTextBoxSucheV2.AutoCompleteSourceNetzObjekte = null;
            this.mnuTextBoxSucheV2.AutoToolTip = true;
            resources.ApplyResources(this.mnuTextBoxSucheV2, "mnuTextBoxSucheV2");
            this.mnuTextBoxSucheV2.ForeColor = System.Drawing.SystemColors.WindowFrame;
            this.mnuTextBoxSucheV2.Name = "mnuTextBoxSucheV2";
            this.mnuTextBoxSucheV2.ShowFormAction = null;
            this.mnuTextBoxSucheV2.SelectEvent += new Evdania.Gui.Controls.AutocompleteTextbox.SelectEventHandler(this.mnuTextBoxSucheV2_SelectEvent);
            this.mnuTextBoxSucheV2.Enter += new EventHandler(this.mnuTextBoxSucheV2_Enter);
            // 
            // mnuMain
            // 
            this.mnuMain.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Items.AddRange(new ToolStripItem[] {
            this.mnuFile,
            this.mnuAnsicht,
            this.mnuNetzansicht,
            this.mnuExtras,
            this.mnuFenster,
            this.mnuHelp});
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFileOpen,
            this.mnuFileClose,
            this.sepDatei1,
            this.mnuFileImport,
            this.mnuFileExport,
            this.mnuFileArchiv,
            this.sepDatei2,
            this.mnuProjFileOpen,
            this.mnuProjFileSave,
            this.sepDatei3,
            this.mnuFileLast,
            this.sepDatei4,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            this.mnuFile.DropDownOpening += new EventHandler(this.mnuFile_DropDownOpening);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Click += new EventHandler(this.mnuDatabaseOpen_Click);
            // 
            // mnuFileClose
            // 
            this.mnuFileClose.Name = "mnuFileClose";
            resources.ApplyResources(this.mnuFileClose, "mnuFileClose");
            this.mnuFileClose.Click += new EventHandler(this.mnuFileClose_Click);
            // 
            // sepDatei1
            // 
            this.sepDatei1.Name = "sepDatei1";
            resources.ApplyResources(this.sepDatei1, "sepDatei1");
            // 
            // mnuFileImport
            // 
            resources.ApplyResources(this.mnuFileImport, "mnuFileImport");
            this.mnuFileImport.Name = "mnuFileImport";
            // 
            // mnuFileExport
            // 
            resources.ApplyResources(this.mnuFileExport, "mnuFileExport");
            this.mnuFileExport.Name = "mnuFileExport";
            // 
            // mnuFileArchiv
            // 
            this.mnuFileArchiv.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFileArchivInput,
            this.mnuFileArchivOutput,
            this.mnuFileArchivAlles});
            this.mnuFileArchiv.Name = "mnuFileArchiv";
            resources.ApplyResources(this.mnuFileArchiv, "mnuFileArchiv");
            // 
            // mnuFileArchivInput
            // 
            resources.ApplyResources(this.mnuFileArchivInput, "mnuFileArchivInput");
            this.mnuFileArchivInput.Name = "mnuFileArchivInput";
            this.mnuFileArchivInput.Click += new EventHandler(this.mnuFileArchivInput_Click);
            // 
            // mnuFileArchivOutput
            // 
            resources.ApplyResources(this.mnuFileArchivOutput, "mnuFileArchivOutput");
            this.mnuFileArchivOutput.Name = "mnuFileArchivOutput";
            this.mnuFileArchivOutput.Click += new EventHandler(this.mnuFileArchivOutput_Click);
            // 
            // mnuFileArchivAlles
            // 
            resources.ApplyResources(this.mnuFileArchivAlles, "mnuFileArchivAlles");
            this.mnuFileArchivAlles.Name = "mnuFileArchivAlles";
            this.mnuFileArchivAlles.Click += new EventHandler(this.mnuFileArchivAlles_Click);
            // 
            // sepDatei2
            // 
            this.sepDatei2.Name = "sepDatei2";
            resources.ApplyResources(this.sepDatei2, "sepDatei2");
            // 
            // mnuProjFileOpen
            // 
            resources.ApplyResources(this.mnuProjFileOpen, "mnuProjFileOpen");
            this.mnuProjFileOpen.Name = "mnuProjFileOpen";
            this.mnuProjFileOpen.Click += new EventHandler(this.mnuProjFileOpen_Click);
            // 
            // mnuProjFileSave
            // 
            resources.ApplyResources(this.mnuProjFileSave, "mnuProjFileSave");
            this.mnuProjFileSave.Name = "mnuProjFileSave";
            this.mnuProjFileSave.Click += new EventHandler(this.mnuProjFileSave_Click);
            // 
            // sepDatei3
            // 
            this.sepDatei3.Name = "sepDatei3";
            resources.ApplyResources(this.sepDatei3, "sepDatei3");
            // 
            // mnuFileLast
            // 
            resources.ApplyResources(this.mnuFileLast, "mnuFileLast");
            this.mnuFileLast.Name = "mnuFileLast";
            // 
            // sepDatei4
            // 
            this.sepDatei4.Name = "sepDatei4";
            resources.ApplyResources(this.sepDatei4, "sepDatei4");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new EventHandler(this.mnuFileExit_Click);
            // 
            // mnuAnsicht
            // 
            this.mnuAnsicht.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuGanglinie,
            this.sepAnsicht1,
            this.mnuGLmitKonstanten,
            this.mnuAnsichtExtern});
            this.mnuAnsicht.Name = "mnuAnsicht";
            resources.ApplyResources(this.mnuAnsicht, "mnuAnsicht");
            this.mnuAnsicht.DropDownOpening += new EventHandler(this.mnuAnsicht_DropDownOpening);
            // 
            // mnuGanglinie
            // 
            resources.ApplyResources(this.mnuGanglinie, "mnuGanglinie");
            this.mnuGanglinie.Name = "mnuGanglinie";
            this.mnuGanglinie.Click += new EventHandler(this.mnuGanglinie_Click);
            // 
            // sepAnsicht1
            // 
            this.sepAnsicht1.Name = "sepAnsicht1";
            resources.ApplyResources(this.sepAnsicht1, "sepAnsicht1");
            // 
            // mnuGLmitKonstanten
            // 
            this.mnuGLmitKonstanten.CheckOnClick = true;
            this.mnuGLmitKonstanten.Name = "mnuGLmitKonstanten";
            resources.ApplyResources(this.mnuGLmitKonstanten, "mnuGLmitKonstanten");
            this.mnuGLmitKonstanten.Click += new EventHandler(this.mnuGLmitKonstanten_Click);
            // 
            // mnuAnsichtExtern
            // 
            resources.ApplyResources(this.mnuAnsichtExtern, "mnuAnsichtExtern");
            this.mnuAnsichtExtern.Name = "mnuAnsichtExtern";
            // 
            // mnuNetzansicht
            // 
            this.mnuNetzansicht.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnu0KoordsIgnore,
            this.mnuNetzShowEinfaerbungen,
            this.mnuNetzansichtOnlinekarten,
            this.sepNetzansicht1,
            this.mnuNetzansichtZoomOut,
            this.mnuNetzansichtZoomIn,
            this.mnuNetzansichtAlles,
            this.sepNetzansicht2,
            this.mnuNetzansichtSearch,
            this.sepNetzansicht3,
            this.mnuNetzansichtColor,
            this.mnuNetzansichtAuswahlNachFarbe,
            this.sepNetzansicht4,
            this.mnuNetzansichtSpeichern,
            this.mnuNetzansichtKopieren,
            this.mnuNetzansichtDrucken,
            this.toolStripSeparator2,
            this.mnuLaengsschnitt});
            this.mnuNetzansicht.Name = "mnuNetzansicht";
            resources.ApplyResources(this.mnuNetzansicht, "mnuNetzansicht");
            this.mnuNetzansicht.DropDownOpening += new EventHandler(this.mnuNetzansicht_DropDownOpening);
            // 
            // mnu0KoordsIgnore
            // 
            this.mnu0KoordsIgnore.CheckOnClick = true;
            this.mnu0KoordsIgnore.Name = "mnu0KoordsIgnore";
            resources.ApplyResources(this.mnu0KoordsIgnore, "mnu0KoordsIgnore");
            this.mnu0KoordsIgnore.Click += new EventHandler(this.mnu0KoordsIgnore_Click);
            // 
            // mnuNetzShowEinfaerbungen
            // 
            this.mnuNetzShowEinfaerbungen.Checked = true;
            this.mnuNetzShowEinfaerbungen.CheckOnClick = true;
            this.mnuNetzShowEinfaerbungen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuNetzShowEinfaerbungen.Name = "mnuNetzShowEinfaerbungen";
            resources.ApplyResources(this.mnuNetzShowEinfaerbungen, "mnuNetzShowEinfaerbungen");
            this.mnuNetzShowEinfaerbungen.Click += new EventHandler(this.mnuNetzEinfaerbungen_Click);
            // 
            // mnuNetzansichtOnlinekarten
            // 
            this.mnuNetzansichtOnlinekarten.DropDownItems.AddRange(new ToolStripItem[] {
            this.topPlusWebOpenHinzufügenToolStripMenuItem,
            this.mnuWebMapServic,
            this.mnuWFSFeatureabruf,
            this.mnuOnlinekartenOpenStreetMapKarte,
            this.mnuOnlineKartenBing});
            this.mnuNetzansichtOnlinekarten.Name = "mnuNetzansichtOnlinekarten";
            resources.ApplyResources(this.mnuNetzansichtOnlinekarten, "mnuNetzansichtOnlinekarten");
            // 
            // topPlusWebOpenHinzufügenToolStripMenuItem
            // 
            this.topPlusWebOpenHinzufügenToolStripMenuItem.Name = "topPlusWebOpenHinzufügenToolStripMenuItem";
            resources.ApplyResources(this.topPlusWebOpenHinzufügenToolStripMenuItem, "topPlusWebOpenHinzufügenToolStripMenuItem");
            this.topPlusWebOpenHinzufügenToolStripMenuItem.Click += new EventHandler(this.topPlusWebOpenHinzufügenToolStripMenuItem_Click);
            // 
            // mnuWebMapServic
            // 
            this.mnuWebMapServic.Name = "mnuWebMapServic";
            resources.ApplyResources(this.mnuWebMapServic, "mnuWebMapServic");
            this.mnuWebMapServic.Click += new EventHandler(this.mnuWebMapServic_Click);
            // 
            // mnuWFSFeatureabruf
            // 
            this.mnuWFSFeatureabruf.Name = "mnuWFSFeatureabruf";
            resources.ApplyResources(this.mnuWFSFeatureabruf, "mnuWFSFeatureabruf");
            this.mnuWFSFeatureabruf.Click += new EventHandler(this.mnuWFSFeatureabruf_Click);
            // 
            // mnuOnlinekartenOpenStreetMapKarte
            // 
            this.mnuOnlinekartenOpenStreetMapKarte.Name = "mnuOnlinekartenOpenStreetMapKarte";
            resources.ApplyResources(this.mnuOnlinekartenOpenStreetMapKarte, "mnuOnlinekartenOpenStreetMapKarte");
            this.mnuOnlinekartenOpenStreetMapKarte.Tag = "OpenStreetMap";
            this.mnuOnlinekartenOpenStreetMapKarte.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // mnuOnlineKartenBing
            // 
            this.mnuOnlineKartenBing.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuBingLuftbild,
            this.mnuBingHybrid,
            this.mnuBingStrassen});
            this.mnuOnlineKartenBing.Name = "mnuOnlineKartenBing";
            resources.ApplyResources(this.mnuOnlineKartenBing, "mnuOnlineKartenBing");
            // 
            // mnuBingLuftbild
            // 
            this.mnuBingLuftbild.Name = "mnuBingLuftbild";
            resources.ApplyResources(this.mnuBingLuftbild, "mnuBingLuftbild");
            this.mnuBingLuftbild.Tag = "BingAerial";
            this.mnuBingLuftbild.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // mnuBingHybrid
            // 
            this.mnuBingHybrid.Name = "mnuBingHybrid";
            resources.ApplyResources(this.mnuBingHybrid, "mnuBingHybrid");
            this.mnuBingHybrid.Tag = "BingHybrid";
            this.mnuBingHybrid.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // mnuBingStrassen
            // 
            this.mnuBingStrassen.Name = "mnuBingStrassen";
            resources.ApplyResources(this.mnuBingStrassen, "mnuBingStrassen");
            this.mnuBingStrassen.Tag = "BingRoads";
            this.mnuBingStrassen.Click += new EventHandler(this.mnuOnlinekarten_Click);
            // 
            // sepNetzansicht1
            // 
            this.sepNetzansicht1.Name = "sepNetzansicht1";
            resources.ApplyResources(this.sepNetzansicht1, "sepNetzansicht1");
            // 
            // mnuNetzansichtZoomOut
            // 
            this.mnuNetzansichtZoomOut.Name = "mnuNetzansichtZoomOut";
            resources.ApplyResources(this.mnuNetzansichtZoomOut, "mnuNetzansichtZoomOut");
            this.mnuNetzansichtZoomOut.Click += new EventHandler(this.mnuNetzansichtZoomOut_Click);
            // 
            // mnuNetzansichtZoomIn
            // 
            this.mnuNetzansichtZoomIn.Name = "mnuNetzansichtZoomIn";
            resources.ApplyResources(this.mnuNetzansichtZoomIn, "mnuNetzansichtZoomIn");
            this.mnuNetzansichtZoomIn.Click += new EventHandler(this.mnuNetzansichtZoomIn_Click);
            // 
            // mnuNetzansichtAlles
            // 
            this.mnuNetzansichtAlles.Name = "mnuNetzansichtAlles";
            resources.ApplyResources(this.mnuNetzansichtAlles, "mnuNetzansichtAlles");
            this.mnuNetzansichtAlles.Click += new EventHandler(this.mnuNetzansichtZoomAll_Click);
            // 
            // sepNetzansicht2
            // 
            this.sepNetzansicht2.Name = "sepNetzansicht2";
            resources.ApplyResources(this.sepNetzansicht2, "sepNetzansicht2");
            // 
            // mnuNetzansichtSearch
            // 
            this.mnuNetzansichtSearch.Name = "mnuNetzansichtSearch";
            resources.ApplyResources(this.mnuNetzansichtSearch, "mnuNetzansichtSearch");
            this.mnuNetzansichtSearch.Click += new EventHandler(this.mnuNetzansichtSearch_Click);
            // 
            // sepNetzansicht3
            // 
            this.sepNetzansicht3.Name = "sepNetzansicht3";
            resources.ApplyResources(this.sepNetzansicht3, "sepNetzansicht3");
            // 
            // mnuNetzansichtColor
            // 
            resources.ApplyResources(this.mnuNetzansichtColor, "mnuNetzansichtColor");
            this.mnuNetzansichtColor.Name = "mnuNetzansichtColor";
            this.mnuNetzansichtColor.Click += new EventHandler(this.mnuNetzansichtColor_Click);
            // 
            // mnuNetzansichtAuswahlNachFarbe
            // 
            resources.ApplyResources(this.mnuNetzansichtAuswahlNachFarbe, "mnuNetzansichtAuswahlNachFarbe");
            this.mnuNetzansichtAuswahlNachFarbe.Name = "mnuNetzansichtAuswahlNachFarbe";
            this.mnuNetzansichtAuswahlNachFarbe.Click += new EventHandler(this.mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // sepNetzansicht4
            // 
            this.sepNetzansicht4.Name = "sepNetzansicht4";
            resources.ApplyResources(this.sepNetzansicht4, "sepNetzansicht4");
            // 
            // mnuNetzansichtSpeichern
            // 
            this.mnuNetzansichtSpeichern.Name = "mnuNetzansichtSpeichern";
            resources.ApplyResources(this.mnuNetzansichtSpeichern, "mnuNetzansichtSpeichern");
            this.mnuNetzansichtSpeichern.Click += new EventHandler(this.mnuNetzansichtSpeichern_Click);
            // 
            // mnuNetzansichtKopieren
            // 
            this.mnuNetzansichtKopieren.Name = "mnuNetzansichtKopieren";
            resources.ApplyResources(this.mnuNetzansichtKopieren, "mnuNetzansichtKopieren");
            this.mnuNetzansichtKopieren.Click += new EventHandler(this.mnuNetzansichtKopieren_Click);
            // 
            // mnuNetzansichtDrucken
            // 
            this.mnuNetzansichtDrucken.Name = "mnuNetzansichtDrucken";
            resources.ApplyResources(this.mnuNetzansichtDrucken, "mnuNetzansichtDrucken");
            this.mnuNetzansichtDrucken.Click += new EventHandler(this.mnuNetzansichtDrucken_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuLaengsschnitt
            // 
            resources.ApplyResources(this.mnuLaengsschnitt, "mnuLaengsschnitt");
            this.mnuLaengsschnitt.Name = "mnuLaengsschnitt";
            this.mnuLaengsschnitt.Click += new EventHandler(this.mnuLaengsschnitt_Click);
            // 
            // mnuExtras
            // 
            this.mnuExtras.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuExtrasEinstellungen,
            this.sepExtras1,
            this.mnuExtrasTools,
            this.mnuMassenauswertg,
            this.mnuMaximalauswrtg,
            this.mnuErgebnisvergleich,
            this.mnuModelvergleich,
            this.sepSQL,
            this.mnuSQL,
            this.mnuAnimation,
            this.sepExtras3,
            this.problemberichtToolStripMenuItem,
            this.mnuLizenzassistent});
            this.mnuExtras.Name = "mnuExtras";
            resources.ApplyResources(this.mnuExtras, "mnuExtras");
            this.mnuExtras.DropDownOpening += new EventHandler(this.mnuExtras_DropDownOpening);
            // 
            // mnuExtrasEinstellungen
            // 
            this.mnuExtrasEinstellungen.Name = "mnuExtrasEinstellungen";
            resources.ApplyResources(this.mnuExtrasEinstellungen, "mnuExtrasEinstellungen");
            this.mnuExtrasEinstellungen.Click += new EventHandler(this.mnuExtrasEinstellungen_Click);
            // 
            // sepExtras1
            // 
            this.sepExtras1.Name = "sepExtras1";
            resources.ApplyResources(this.sepExtras1, "sepExtras1");
            // 
            // mnuExtrasTools
            // 
            this.mnuExtrasTools.Name = "mnuExtrasTools";
            resources.ApplyResources(this.mnuExtrasTools, "mnuExtrasTools");
            // 
            // mnuMassenauswertg
            // 
            this.mnuMassenauswertg.Name = "mnuMassenauswertg";
            resources.ApplyResources(this.mnuMassenauswertg, "mnuMassenauswertg");
            this.mnuMassenauswertg.Click += new EventHandler(this.mnuMassenauswertg_Click);
            // 
            // mnuMaximalauswrtg
            // 
            this.mnuMaximalauswrtg.Name = "mnuMaximalauswrtg";
            resources.ApplyResources(this.mnuMaximalauswrtg, "mnuMaximalauswrtg");
            this.mnuMaximalauswrtg.Click += new EventHandler(this.mnuMaximalauswrtg_Click);
            // 
            // mnuErgebnisvergleich
            // 
            this.mnuErgebnisvergleich.Name = "mnuErgebnisvergleich";
            resources.ApplyResources(this.mnuErgebnisvergleich, "mnuErgebnisvergleich");
            this.mnuErgebnisvergleich.Click += new EventHandler(this.mnuErgebnisvergleich_Click);
            // 
            // mnuModelvergleich
            // 
            this.mnuModelvergleich.Name = "mnuModelvergleich";
            resources.ApplyResources(this.mnuModelvergleich, "mnuModelvergleich");
            this.mnuModelvergleich.Click += new EventHandler(this.mnuModelvergleich_Click);
            // 
            // sepSQL
            // 
            this.sepSQL.Name = "sepSQL";
            resources.ApplyResources(this.sepSQL, "sepSQL");
            // 
            // mnuSQL
            // 
            this.mnuSQL.Name = "mnuSQL";
            resources.ApplyResources(this.mnuSQL, "mnuSQL");
            this.mnuSQL.Click += new EventHandler(this.mnuSQL_Click);
            // 
            // mnuAnimation
            // 
            this.mnuAnimation.Name = "mnuAnimation";
            resources.ApplyResources(this.mnuAnimation, "mnuAnimation");
            this.mnuAnimation.Click += new EventHandler(this.mnuAnimation_Click);
            // 
            // sepExtras3
            // 
            this.sepExtras3.Name = "sepExtras3";
            resources.ApplyResources(this.sepExtras3, "sepExtras3");
            // 
            // problemberichtToolStripMenuItem
            // 
            this.problemberichtToolStripMenuItem.Name = "problemberichtToolStripMenuItem";
            resources.ApplyResources(this.problemberichtToolStripMenuItem, "problemberichtToolStripMenuItem");
            this.problemberichtToolStripMenuItem.Click += new EventHandler(this.problemberichtToolStripMenuItem_Click);
            // 
            // mnuLizenzassistent
            // 
            this.mnuLizenzassistent.Name = "mnuLizenzassistent";
            resources.ApplyResources(this.mnuLizenzassistent, "mnuLizenzassistent");
            this.mnuLizenzassistent.Click += new EventHandler(this.mnuLizenzassistent_Click);
            // 
            // mnuFenster
            // 
            this.mnuFenster.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuFensterGanglinien,
            this.mnuFensterTabellen,
            this.mnuFensterLaengsschnitte,
            this.sepFenster1,
            this.mnuFensterClose});
            this.mnuFenster.Name = "mnuFenster";
            resources.ApplyResources(this.mnuFenster, "mnuFenster");
            // 
            // mnuFensterGanglinien
            // 
            this.mnuFensterGanglinien.Name = "mnuFensterGanglinien";
            resources.ApplyResources(this.mnuFensterGanglinien, "mnuFensterGanglinien");
            // 
            // mnuFensterTabellen
            // 
            this.mnuFensterTabellen.Name = "mnuFensterTabellen";
            resources.ApplyResources(this.mnuFensterTabellen, "mnuFensterTabellen");
            // 
            // mnuFensterLaengsschnitte
            // 
            this.mnuFensterLaengsschnitte.Name = "mnuFensterLaengsschnitte";
            resources.ApplyResources(this.mnuFensterLaengsschnitte, "mnuFensterLaengsschnitte");
            // 
            // sepFenster1
            // 
            this.sepFenster1.Name = "sepFenster1";
            resources.ApplyResources(this.sepFenster1, "sepFenster1");
            // 
            // mnuFensterClose
            // 
            this.mnuFensterClose.Name = "mnuFensterClose";
            resources.ApplyResources(this.mnuFensterClose, "mnuFensterClose");
            this.mnuFensterClose.Click += new EventHandler(this.mnuFensterClose_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuHelpInhalt,
            this.mnuHelpSuchen,
            this.mnuHelpDokumentation,
            this.sepHilfe1,
            this.mnuHelpHomepage,
            this.sepHilfe2,
            this.fehlerMeldenToolStripMenuItem,
            this.toolStripSeparator21,
            this.mnuHelpInfo});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            this.mnuHelp.Click += new EventHandler(this.mnuHelp_Click);
            // 
            // mnuHelpInhalt
            // 
            resources.ApplyResources(this.mnuHelpInhalt, "mnuHelpInhalt");
            this.mnuHelpInhalt.Name = "mnuHelpInhalt";
            this.mnuHelpInhalt.Click += new EventHandler(this.mnuHelpInhalt_Click);
            // 
            // mnuHelpSuchen
            // 
            resources.ApplyResources(this.mnuHelpSuchen, "mnuHelpSuchen");
            this.mnuHelpSuchen.Name = "mnuHelpSuchen";
            this.mnuHelpSuchen.Click += new EventHandler(this.mnuHelpSuchen_Click);
            // 
            // mnuHelpDokumentation
            // 
            resources.ApplyResources(this.mnuHelpDokumentation, "mnuHelpDokumentation");
            this.mnuHelpDokumentation.Name = "mnuHelpDokumentation";
            this.mnuHelpDokumentation.Click += new EventHandler(this.mnuHelpDokumentation_Click);
            // 
            // sepHilfe1
            // 
            this.sepHilfe1.Name = "sepHilfe1";
            resources.ApplyResources(this.sepHilfe1, "sepHilfe1");
            // 
            // mnuHelpHomepage
            // 
            resources.ApplyResources(this.mnuHelpHomepage, "mnuHelpHomepage");
            this.mnuHelpHomepage.Name = "mnuHelpHomepage";
            this.mnuHelpHomepage.Click += new EventHandler(this.mnuHelpHomepage_Click);
            // 
            // sepHilfe2
            // 
            this.sepHilfe2.Name = "sepHilfe2";
            resources.ApplyResources(this.sepHilfe2, "sepHilfe2");
            // 
            // fehlerMeldenToolStripMenuItem
            // 
            this.fehlerMeldenToolStripMenuItem.Name = "fehlerMeldenToolStripMenuItem";
            resources.ApplyResources(this.fehlerMeldenToolStripMenuItem, "fehlerMeldenToolStripMenuItem");
            this.fehlerMeldenToolStripMenuItem.Click += new EventHandler(this.mnuHilfeFehlerMeldenv2_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(this.toolStripSeparator21, "toolStripSeparator21");
            // 
            // mnuHelpInfo
            // 
            resources.ApplyResources(this.mnuHelpInfo, "mnuHelpInfo");
            this.mnuHelpInfo.Name = "mnuHelpInfo";
            this.mnuHelpInfo.Click += new EventHandler(this.mnuHelpInfo_Click);
            // 
            // toolStripNetzansichtV2
            // 
            this.toolStripNetzansichtV2.AllowMerge = false;
            this.toolStripNetzansichtV2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.toolStripNetzansichtV2, "toolStripNetzansichtV2");
            this.toolStripNetzansichtV2.Items.AddRange(new ToolStripItem[] {
            this.btnVorherigeAnsicht,
            this.btnNaechsteAnsicht,
            this.toolStripSeparator7,
            this.btnOpenV2,
            this.btnSaveV2,
            this.toolStripSeparator20,
            this.btnBerichte,
            this.cbProdukte,
            this.toolStripSeparator3,
            this.btnToolDefault,
            this.btnUnselect,
            this.btnPanTool,
            this.toolStripSeparator19,
            this.btnZoomTool,
            this.btnZoomIn,
            this.btnZoomOut,
            this.btnZoomToFit,
            this.toolStripSeparator40,
            this.btnDarstellprofVerwalten,
            this.cbDarstellungsprofile,
            this.toolStripSeparator42,
            this.btnGruppenfilter,
            this.txtFiltertext,
            this.btnGruppeAusSelection,
            this.toolStripSeparator26,
            this.btnEinfaerbenAnzeigen,
            this.btnNetzelementeEinfaereben,
            this.btnElemAuswahlNachFarbe,
            this.btnResetColoring,
            this.toolStripSeparator41,
            this.btnSynchronisiereNetze});
            this.toolStripNetzansichtV2.Name = "toolStripNetzansichtV2";
            // 
            // btnVorherigeAnsicht
            // 
            this.btnVorherigeAnsicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnVorherigeAnsicht, "btnVorherigeAnsicht");
            this.btnVorherigeAnsicht.Name = "btnVorherigeAnsicht";
            this.btnVorherigeAnsicht.Click += new EventHandler(this.btnVorherigeAnsicht_Click);
            // 
            // btnNaechsteAnsicht
            // 
            this.btnNaechsteAnsicht.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNaechsteAnsicht, "btnNaechsteAnsicht");
            this.btnNaechsteAnsicht.Name = "btnNaechsteAnsicht";
            this.btnNaechsteAnsicht.Click += new EventHandler(this.btnNaechsteAnsicht_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // btnOpenV2
            // 
            this.btnOpenV2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnOpenV2, "btnOpenV2");
            this.btnOpenV2.Name = "btnOpenV2";
            this.btnOpenV2.Click += new EventHandler(this.mnuDatabaseOpen_Click);
            // 
            // btnSaveV2
            // 
            this.btnSaveV2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSaveV2, "btnSaveV2");
            this.btnSaveV2.Name = "btnSaveV2";
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(this.toolStripSeparator20, "toolStripSeparator20");
            // 
            // btnBerichte
            // 
            this.btnBerichte.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnBerichte, "btnBerichte");
            this.btnBerichte.Name = "btnBerichte";
            this.btnBerichte.Click += new EventHandler(this.mnuReports_Click);
            // 
            // cbProdukte
            // 
            this.cbProdukte.Name = "cbProdukte";
            resources.ApplyResources(this.cbProdukte, "cbProdukte");
            this.cbProdukte.SelectedIndexChanged += new EventHandler(this.cbProdukte_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnToolDefault
            // 
            this.btnToolDefault.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnToolDefault, "btnToolDefault");
            this.btnToolDefault.Name = "btnToolDefault";
            this.btnToolDefault.Click += new EventHandler(this.btnToolDefault_Click);
            // 
            // btnUnselect
            // 
            this.btnUnselect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnUnselect, "btnUnselect");
            this.btnUnselect.Name = "btnUnselect";
            this.btnUnselect.Click += new EventHandler(this.btnUnselectV2_Click);
            // 
            // btnPanTool
            // 
            this.btnPanTool.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPanTool, "btnPanTool");
            this.btnPanTool.Name = "btnPanTool";
            this.btnPanTool.Click += new EventHandler(this.btnPanTool_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(this.toolStripSeparator19, "toolStripSeparator19");
            // 
            // btnZoomTool
            // 
            resources.ApplyResources(this.btnZoomTool, "btnZoomTool");
            this.btnZoomTool.CheckOnClick = true;
            this.btnZoomTool.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnZoomTool.Name = "btnZoomTool";
            this.btnZoomTool.Click += new EventHandler(this.btnZoomTool_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Click += new EventHandler(this.mnuNetzansichtZoomIn_Click);
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
            this.btnZoomOut.Name = "btnZoomOut";
            this.btnZoomOut.Click += new EventHandler(this.mnuNetzansichtZoomOut_Click);
            // 
            // btnZoomToFit
            // 
            this.btnZoomToFit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomToFit, "btnZoomToFit");
            this.btnZoomToFit.Name = "btnZoomToFit";
            this.btnZoomToFit.Click += new EventHandler(this.mnuNetzansichtZoomAll_Click);
            // 
            // toolStripSeparator40
            // 
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            resources.ApplyResources(this.toolStripSeparator40, "toolStripSeparator40");
            // 
            // btnDarstellprofVerwalten
            // 
            this.btnDarstellprofVerwalten.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDarstellprofVerwalten, "btnDarstellprofVerwalten");
            this.btnDarstellprofVerwalten.Name = "btnDarstellprofVerwalten";
            // 
            // cbDarstellungsprofile
            // 
            this.cbDarstellungsprofile.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDarstellungsprofile.Name = "cbDarstellungsprofile";
            resources.ApplyResources(this.cbDarstellungsprofile, "cbDarstellungsprofile");
            this.cbDarstellungsprofile.SelectedIndexChanged += new EventHandler(this.cbDarstellungsprofile_SelectedIndexChanged);
            // 
            // toolStripSeparator42
            // 
            this.toolStripSeparator42.Name = "toolStripSeparator42";
            resources.ApplyResources(this.toolStripSeparator42, "toolStripSeparator42");
            // 
            // btnGruppenfilter
            // 
            this.btnGruppenfilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnGruppenfilter, "btnGruppenfilter");
            this.btnGruppenfilter.Name = "btnGruppenfilter";
            this.btnGruppenfilter.DropDownOpening += new EventHandler(this.btnGruppenfilter_DropDownOpening);
            // 
            // txtFiltertext
            // 
            this.txtFiltertext.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.txtFiltertext, "txtFiltertext");
            this.txtFiltertext.Name = "txtFiltertext";
            this.txtFiltertext.ReadOnly = true;
            // 
            // btnGruppeAusSelection
            // 
            this.btnGruppeAusSelection.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnGruppeAusSelection, "btnGruppeAusSelection");
            this.btnGruppeAusSelection.Name = "btnGruppeAusSelection";
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(this.toolStripSeparator26, "toolStripSeparator26");
            // 
            // btnEinfaerbenAnzeigen
            // 
            this.btnEinfaerbenAnzeigen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinfaerbenAnzeigen, "btnEinfaerbenAnzeigen");
            this.btnEinfaerbenAnzeigen.Name = "btnEinfaerbenAnzeigen";
            this.btnEinfaerbenAnzeigen.Click += new EventHandler(this.mnuNetzEinfaerbungen_Click);
            // 
            // btnNetzelementeEinfaereben
            // 
            this.btnNetzelementeEinfaereben.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNetzelementeEinfaereben, "btnNetzelementeEinfaereben");
            this.btnNetzelementeEinfaereben.Name = "btnNetzelementeEinfaereben";
            this.btnNetzelementeEinfaereben.Click += new EventHandler(this.mnuNetzansichtColor_Click);
            // 
            // btnElemAuswahlNachFarbe
            // 
            this.btnElemAuswahlNachFarbe.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnElemAuswahlNachFarbe, "btnElemAuswahlNachFarbe");
            this.btnElemAuswahlNachFarbe.Name = "btnElemAuswahlNachFarbe";
            this.btnElemAuswahlNachFarbe.Click += new EventHandler(this.mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // btnResetColoring
            // 
            this.btnResetColoring.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetColoring, "btnResetColoring");
            this.btnResetColoring.Name = "btnResetColoring";
            this.btnResetColoring.Click += new EventHandler(this.btnResetColoringV2_Click);
            // 
            // toolStripSeparator41
            // 
            this.toolStripSeparator41.Name = "toolStripSeparator41";
            resources.ApplyResources(this.toolStripSeparator41, "toolStripSeparator41");
            // 
            // btnSynchronisiereNetze
            // 
            resources.ApplyResources(this.btnSynchronisiereNetze, "btnSynchronisiereNetze");
            this.btnSynchronisiereNetze.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSynchronisiereNetze.Name = "btnSynchronisiereNetze";
            this.btnSynchronisiereNetze.Click += new EventHandler(this.btnSynchronisiereNetze_Click);
            // 
            // saveBitmapDialog
            // 
            this.saveBitmapDialog.DefaultExt = "wmf";
            resources.ApplyResources(this.saveBitmapDialog, "saveBitmapDialog");
            // 
            // imageListFehler
            // 
            this.imageListFehler.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListFehler.ImageStream")));
            this.imageListFehler.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFehler.Images.SetKeyName(0, "Validate1.png");
            this.imageListFehler.Images.SetKeyName(1, "SeriousWarning1.png");
            this.imageListFehler.Images.SetKeyName(2, "Warning.png");
            // 
            // tooltipMap
            // 
            ((C1.Win.SuperTooltip.C1SuperTooltipBase)(this.tooltipMap)).Font = new System.Drawing.Font("Tahoma", 8F);
            this.tooltipMap.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            // 
            // openLayerDialog
            // 
            this.openLayerDialog.DefaultExt = "layer";
            resources.ApplyResources(this.openLayerDialog, "openLayerDialog");
            // 
            // saveLayerDialog
            // 
            this.saveLayerDialog.DefaultExt = "layer";
            resources.ApplyResources(this.saveLayerDialog, "saveLayerDialog");
            // 
            // netzansicht
            // 
            this.netzansicht.AllowCopy = false;
            this.netzansicht.AllowDelete = false;
            this.netzansicht.AllowDragOut = false;
            this.netzansicht.AllowDrop = false;
            this.netzansicht.AllowEdit = false;
            this.netzansicht.AllowInsert = false;
            this.netzansicht.AllowLink = false;
            this.netzansicht.AllowMove = false;
            this.netzansicht.AllowReshape = false;
            this.netzansicht.AllowResize = false;
            this.netzansicht.ArrowMoveLarge = 10F;
            this.netzansicht.ArrowMoveSmall = 1F;
            this.netzansicht.BackColor = System.Drawing.Color.White;
            this.netzansicht.ContextClickSingleSelection = false;
            this.netzansicht.CurrentForm = null;
            resources.ApplyResources(this.netzansicht, "netzansicht");
            this.netzansicht.HatEinfaerben = false;
            this.netzansicht.Ignoriere0Koordinaten = false;
            this.netzansicht.ListeZoomVerlaufChanged = null;
            this.netzansicht.Name = "netzansicht";
            this.netzansicht.ViewToolStartedEvent = null;
            this.netzansicht.ViewToolStoppedEvent = null;
            // 
            // FrmViewerMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmViewerMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new EventHandler(this.FrmViewerMain_Load);
            this.Shown += new EventHandler(this.Form1_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
            this.Resize += new EventHandler(this.FrmViewerMain_Resize);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabAnsicht.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockBottom)).EndInit();
            this.dockBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockTabDiagramm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockSide)).EndInit();
            this.dockSide.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockTabTree)).EndInit();
            this.dockTabTree.ResumeLayout(false);
            this.pageTree.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tabBaum.ResumeLayout(false);
            this.pageBaumansicht.ResumeLayout(false);
            this.pageKartenansicht.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabOverview.ResumeLayout(false);
            this.tabInfo.ResumeLayout(false);
            this.tabInfo.PerformLayout();
            this.mnuMainv2.ResumeLayout(false);
            this.mnuMainv2.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.toolStripNetzansichtV2.ResumeLayout(false);
            this.toolStripNetzansichtV2.PerformLayout();
            this.ResumeLayout(false);
    }

    #endregion
}
