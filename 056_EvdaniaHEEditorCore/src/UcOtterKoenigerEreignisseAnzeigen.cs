/*
 * Shows the rain events of the parameter set held in CurrentEntity in an editable grid and offers
 * the actions that work on them. InitEreignisse takes the event list from the parameter set, wraps
 * it in a new BindingSource, binds it to gridEreignisse and sets the date and duration column
 * formats. Selection, single runs, result display and deletion, the context menu and rain diagrams
 * are passed on to a HelperRegenEreignisGrid built in the constructor. DoAktualisierung is the
 * shared refresh step that most actions end with. CurrentEntity must be set before InitEreignisse
 * runs, or the grid stays unbound and every count reads 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.Gui.Forms;
using C1.Win.TrueDBGrid;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core {
    /// <summary>
    /// The grid, menus and status labels are reachable through the public accessors below, and the
    /// constructor passes this control to the helper.
    /// </summary>
    public class UcOtterKoenigerEreignisseAnzeigen : EvdaniaControlContainer, IUcRegenEreignisAnzeigen {
        /// <summary>
        /// Created once in the constructor, after InitializeComponent, so the controls it receives
        /// already exist.
        /// </summary>
        HelperRegenEreignisGrid helperClass;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip mnuTabelle;
        private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAsSeen;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterEntfernen;
        private Evdania.Gui.Forms.EvdaniaGrid gridEreignisse;
        private System.Windows.Forms.StatusStrip statusStrip1;
        protected System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripStatusLabel lblGefiltert;
        private System.Windows.Forms.Button btnDelAllEinzelErg;
        private System.Windows.Forms.Button btnAlleWaehlen;
        private System.Windows.Forms.Button btnAuswahlAufheben;
        private System.Windows.Forms.Button btnAktualisieren;
        private System.Windows.Forms.Button btnAuswahlInvert;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCopyAll;
        private System.Windows.Forms.ToolStripButton btnCopyAsSeen;
        private System.Windows.Forms.ToolStripButton btnCopySelectedCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnResetAnsicht;
        private System.Windows.Forms.ToolStripButton btnFilterAus;
        private System.Windows.Forms.ToolStripMenuItem mnuEinzellauf;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFanzeigen;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFloeschen;
        private System.Windows.Forms.ContextMenuStrip cmRegenereignis;
        private System.Windows.Forms.Button btnGefiltertWaehlen;
        private System.Windows.Forms.Button btnSchließeRegendiagramme;
        private System.Windows.Forms.Button btnÖffneRegendiagramme;
        private System.Windows.Forms.ToolStripMenuItem mnuRegendiagramm;

        public MenuStrip MenuTabelle { get { return mnuTabelle; } }
        public EvdaniaGrid GridEreignisse { get { return gridEreignisse; } }
        public ToolStripMenuItem GetMenuItemEreignisIDBFanzeigen() { return mnuEreignisIDBFanzeigen; }
        public ToolStripMenuItem GetMenuItemEreignisIDBFloeschen() { return mnuEreignisIDBFloeschen; }
        public ToolStripMenuItem GetMenuItemEinzellauf() { return mnuEinzellauf; }
        public ToolStripStatusLabel LabelAnzahl { get { return lblAnzahl; } }
        public ToolStripStatusLabel LabelGefiltert { get { return lblGefiltert; } }

        /// <summary>
        /// Counts the binding list's OriginalList rather than the list itself. AnzahlEreignisse
        /// counts the list directly. Both return 0 while the grid has no BindingSource, for example
        /// after InitEreignisse has run with no CurrentEntity.
        /// </summary>
        public int AnzahlEreignisseOrigin {
            get {
                int trefferAnzOrigin = 0;
                if (gridEreignisse.DataSource is BindingSource) {
                    trefferAnzOrigin =
                        ((gridEreignisse.DataSource as BindingSource).DataSource as EvdaniaBindingList<OtterKoenigerEreignisDO>).OriginalList.Count;
                }
                return trefferAnzOrigin;
            }
        }
        public int AnzahlEreignisse {
            get {
                int trefferAnz = 0;
                if (gridEreignisse.DataSource is BindingSource) {
                    trefferAnz =
                        ((gridEreignisse.DataSource as BindingSource).DataSource as EvdaniaBindingList<OtterKoenigerEreignisDO>).Count;
                }
                return trefferAnz;
            }
        }
        /// <summary>
        /// Builds a new list on every call. It is empty when the grid has no BindingSource or when
        /// the inner DataSource is not an OtterKoenigerEreignisDO binding list.
        /// </summary>
        public List<RegenEreignisDO> Ereignisliste {
            get {
                List<RegenEreignisDO> ereignisse = new List<RegenEreignisDO>();
                if (gridEreignisse.DataSource is BindingSource) {
                    EvdaniaBindingList<OtterKoenigerEreignisDO> entitiesOrigin =
                        (gridEreignisse.DataSource as BindingSource).DataSource as EvdaniaBindingList<OtterKoenigerEreignisDO>;
                    if (entitiesOrigin != null)
                        ereignisse.AddRange(entitiesOrigin.Cast<RegenEreignisDO>());
                }
                return ereignisse;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates gridEreignisse, which receives
        /// DefaultEntity here, and the controls the helper lays out.
        /// </summary>
        public UcOtterKoenigerEreignisseAnzeigen() {
            InitializeComponent();

            gridEreignisse.DefaultEntity = BaseEntity.CreateEntity<OtterKoenigerEreignisDO>();
            helperClass = new HelperRegenEreignisGrid(this);
            helperClass.InitControlsLayout();
        }
        /// <summary>
        /// Rebinds the grid from scratch and is also the second half of ResetGridLayout. It ends
        /// with a footer update and DoAktualisierung, so button states match the newly bound list.
        /// </summary>
        internal void InitEreignisse() {
            // Layout stays suspended until ResumeLayout below, so the grid is not redrawn between
            // the DataSource change and the column formatting.
            gridEreignisse.SuspendLayout();
            if (CurrentEntity != null) {
                OtterKoenigerParametersatzDO ps = CurrentEntity as OtterKoenigerParametersatzDO;
                Text = ps.Name;

                // update der zugewiesenen DataSource
                BindingSource bs = new BindingSource();
                EvdaniaBindingList<OtterKoenigerEreignisDO> blEreignisse = ps.GetEreignisListe();
                // ListChanged lets bl_ListChanged write the list's sort order back to the
                // parameter set and refresh the footer.
                blEreignisse.ListChanged += new ListChangedEventHandler(bl_ListChanged);
                bs.DataSource = blEreignisse;
                gridEreignisse.DataSource = bs;

                // Initialisierungen
                foreach (C1DisplayColumn col in gridEreignisse.Splits[0].DisplayColumns) {
                    switch (col.DataColumn.DataField) {
                        case "Beginn": col.DataColumn.NumberFormat = "dd.MM.yyyy HH:mm"; break;
                        case "Ende": col.DataColumn.NumberFormat = "dd.MM.yyyy HH:mm"; break;
                        case "Dauer":
                            // In C1 TrueDBGrid this NumberFormat value routes the column's text
                            // through the FormatText event, which InitializeComponent wires to
                            // gridEreignisse_FormatText.
                            col.DataColumn.NumberFormat = "FormatText Event";
                            col.FetchStyle = true;
                            break;
                        default: break;
                    }
                }
            }
            else { gridEreignisse.DataSource = null; }
            gridEreignisse.ResumeLayout();
            helperClass.SetTabellenfussInfos();
            DoAktualisierung();
        }

        /// <summary>
        /// Runs on every change to the bound list. The sort order is stored on the parameter set
        /// only while one is current, but the footer is refreshed in every case.
        /// </summary>
        private void bl_ListChanged(object sender, ListChangedEventArgs e) {
            if(CurrentEntity != null) {
                OtterKoenigerParametersatzDO ps = CurrentEntity as OtterKoenigerParametersatzDO;
                EvdaniaBindingList<OtterKoenigerEreignisDO> blEreignisse = sender as EvdaniaBindingList<OtterKoenigerEreignisDO>;
                ps.Sortierung = blEreignisse.Sortierung;
            }
            helperClass.SetTabellenfussInfos();
        }

        /// <summary>
        /// The four selection buttons (all on, invert, all off, filtered on) differ only in the
        /// ETypBerechnungaenderung value passed to the helper with CurrentEntity.
        /// </summary>
        private void btnAlleMarkieren_Click(object sender, EventArgs e) {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAn, CurrentEntity);
        }

        private void btnAuswahlInvert_Click(object sender, EventArgs e) {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.Invertiere, CurrentEntity);
        }

        private void btnAuswahlAufheben_Click(object sender, EventArgs e) {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAus, CurrentEntity);
        }
        /// <summary>
        /// Takes from the parameter set's ListRefs only the OtterKoenigerEreignisDO entries that
        /// report a result. One entry gets the singular prompt; several get the plural prompt with
        /// the count filled in, for example 3. An IOException on one event is shown, and the loop
        /// continues with the rest. DoAktualisierung runs even when nothing was found or the user
        /// declined, so the button state is re-evaluated.
        /// </summary>
        private void btnDelAllEinzelErg_Click(object sender, EventArgs e) {
            if (CurrentEntity == null) { return; }
            List<IBusinessEntity> einzelErg = new List<IBusinessEntity>(
                (CurrentEntity as OtterKoenigerParametersatzDO).ListRefs.Where(l =>
                    (l is OtterKoenigerEreignisDO) && (l as OtterKoenigerEreignisDO).IstErgebnisVorhanden()
                ));
            if (einzelErg != null && einzelErg.Count > 0) {
                bool loeschen = false;
                if (einzelErg.Count == 1) {
                    loeschen = MessageBox.Show(Properties.Resources.ErgebnisAlleLoeschenSing,
                        "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                else {
                    loeschen = MessageBox.Show(string.Format(Properties.Resources.ErgebnisAlleLoeschenPl, einzelErg.Count.ToString()),
                        "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }
                if (loeschen) {
                    foreach (BusinessEntity entity in einzelErg) {
                        try {
                            (entity as OtterKoenigerEreignisDO).LoescheErgebnisdatenbank();
                        }
                        catch (System.IO.IOException ex) {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
            DoAktualisierung();
        }

        private void btnAktualisieren_Click(object sender, EventArgs e) {
            DoAktualisierung();
        }
        /// <summary>
        /// The parameter set's result flags are refreshed before they are read. The delete-all
        /// button is enabled only when no simulation is running and at least one result exists.
        /// With no entity, both flags stay false and the button is disabled.
        /// </summary>
        private void DoAktualisierung() {
            bool isSimLaufend = false;
            bool isBereitsErgebnisseVorhanden = false;
            if (CurrentEntity != null) {
                OtterKoenigerParametersatzDO ps = CurrentEntity as OtterKoenigerParametersatzDO;
                ps.AktualisiereErgebnisVorhanden();
                isSimLaufend = ps.IsSimulationRunning;
                isBereitsErgebnisseVorhanden = (ps.GetAnzahlErgebnisseAlleVorhanden() > 0);
            }
            
            btnDelAllEinzelErg.Enabled = !isSimLaufend && isBereitsErgebnisseVorhanden;
            helperClass.ForceGridUpdate();
        }

        /// <summary>
        /// All three copy actions pass Text, which InitEreignisse sets to the parameter set's name,
        /// together with the copy kind.
        /// </summary>
        private void btnCopyAll_Click(object sender, EventArgs e) {
            gridEreignisse.CopyIntoClipboard(global::Evdania.Gui.Forms.EvdaniaGrid.MyCopyTableKind.All, Text, null);
        }
        private void btnCopyAsSeen_Click(object sender, EventArgs e) {
            gridEreignisse.CopyIntoClipboard(global::Evdania.Gui.Forms.EvdaniaGrid.MyCopyTableKind.AsSeen, Text, null);
        }
        private void btnCopySelectedCells_Click(object sender, EventArgs e) {
            gridEreignisse.CopyIntoClipboard(global::Evdania.Gui.Forms.EvdaniaGrid.MyCopyTableKind.SelectedCells, Text, null);
        }
        private void btnResetAnsicht_Click(object sender, EventArgs e) {
            ResetGridLayout();
        }
        /// <summary>
        /// The filter is cleared in three places, the grid flag, the BindingSource filter string
        /// and the grid's own filter, before the footer counts are recalculated.
        /// </summary>
        private void btnFilterAus_Click(object sender, EventArgs e) {
            gridEreignisse.FilterActive = false;
            if (gridEreignisse.DataSource is BindingSource) { (gridEreignisse.DataSource as BindingSource).Filter = ""; }
            gridEreignisse.ClearFilter();
            helperClass.SetTabellenfussInfos();
        }

        /// <summary>
        /// The helper receives the current entity cast to SerienParametersatzDO together with the
        /// mouse event.
        /// </summary>
        private void gridEreignisse_MouseUp(object sender, MouseEventArgs e) {
            helperClass.ShowGridContextMenu(CurrentEntity as SerienParametersatzDO, e);
        }

        /// <summary>
        /// A single run changes the stored results, so a refresh follows.
        /// mnuEreignisIDBFanzeigen_Click only displays results and skips the refresh.
        /// </summary>
        private void mnuEinzellauf_Click(object sender, EventArgs e) {
            helperClass.MenuitemEinzellauf_ClickEvent();
            DoAktualisierung();
        }
        private void mnuEreignisIDBFanzeigen_Click(object sender, EventArgs e) {
            helperClass.MenuitemEreignisIDBFanzeigen_ClickEvent();
        }
        private void mnuEreignisIDBFloeschen_Click(object sender, EventArgs e) {
            helperClass.MenuitemEreignisIDBFloeschen_ClickEvent();
            DoAktualisierung();
        }
        /// <summary>
        /// With KostraDWD as the method for the rainfall depth, the Regensumme column is made
        /// read-only. With any other method it is editable.
        /// </summary>
        internal void UpdateColumnModellregenRegensumme() {
            if (CurrentEntity == null) { return; }
            bool isNiederschlagshoeheVorgegeben = (CurrentEntity as OtterKoenigerParametersatzDO).ArtBestimmungNiederschlagshoehe == EArtBestimmungNiederschlagshoehe.KostraDWD;
            gridEreignisse.SetColumnReadOnly("Regensumme", isNiederschlagshoeheVorgegeben);
        }
        /// <summary>
        /// The filter is cleared and the grid unbound before InitEreignisse rebinds it with a fresh
        /// BindingSource and reapplies the column formats.
        /// </summary>
        private void ResetGridLayout() {
            if (gridEreignisse.DataSource is BindingSource) { (gridEreignisse.DataSource as BindingSource).Filter = null; }
            gridEreignisse.DataSource = null;
            InitEreignisse();
        }
        /// <summary>
        /// Runs only when the control becomes visible, so a change to the rainfall-depth method
        /// made elsewhere is reflected in the Regensumme column and the buttons.
        /// </summary>
        private void UcOtterKoenigerEreignisseAnzeigen_VisibleChanged(object sender, EventArgs e) {
            if (Visible) {
                UpdateColumnModellregenRegensumme();
                DoAktualisierung();
            }
        }

        private void btnGefiltertWaehlen_Click(object sender, EventArgs e) {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.FilterAn, CurrentEntity);
        }

        /// <summary>
        /// Any non-empty value must parse as a TimeSpan. Total hours are printed with at least two
        /// digits, so 1.02:30:00 becomes 26:30 and 05:07:00 becomes 05:07. Empty values are left
        /// unchanged.
        /// </summary>
        private void gridEreignisse_FormatText(object sender, FormatTextEventArgs e) {
            if (!string.IsNullOrEmpty(e.Value)) {
                TimeSpan ts = TimeSpan.Parse(e.Value);
                e.Value = string.Format("{0:###00}:{1:00}", (int)ts.TotalHours, ts.Minutes);
            }
        }

        /// <summary>
        /// Both ways of opening diagrams enable the close button, and closing all diagrams disables
        /// it again.
        /// </summary>
        private void btnÖffneRegendiagramme_Click(object sender, EventArgs e) {
            helperClass.zeigeRegendiagrammFuerAusgewaehlteEreignisse(this);
            btnSchließeRegendiagramme.Enabled = true;
        }

        private void mnuRegendiagramm_Click(object sender, EventArgs e) {
            helperClass.Regendiagramm_Clickevent(this);
            btnSchließeRegendiagramme.Enabled = true;
        }

        public void btnSchließeRegendiagramme_Click(object sender, EventArgs e) {
            helperClass.CloseAlleRegendiagrammFenster();
            btnSchließeRegendiagramme.Enabled = false;
        }

        /// <summary>
        /// Releases the component container that owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menus, grid, context menu, status strip, buttons and toolbar, applies their
        /// localized resources and wires every event handler used above. The grid gets
        /// cmRegenereignis as its context menu and its FormatText and MouseUp handlers here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcOtterKoenigerEreignisseAnzeigen));
            this.mnuTabelle = new System.Windows.Forms.MenuStrip();
            this.aktionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAsSeen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectedCells = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.gridEreignisse = new Evdania.Gui.Forms.EvdaniaGrid();
            this.cmRegenereignis = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEinzellauf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFanzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFloeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegendiagramm = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnDelAllEinzelErg = new System.Windows.Forms.Button();
            this.btnAlleWaehlen = new System.Windows.Forms.Button();
            this.btnAuswahlAufheben = new System.Windows.Forms.Button();
            this.btnAktualisieren = new System.Windows.Forms.Button();
            this.btnAuswahlInvert = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCopyAll = new System.Windows.Forms.ToolStripButton();
            this.btnCopyAsSeen = new System.Windows.Forms.ToolStripButton();
            this.btnCopySelectedCells = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnFilterAus = new System.Windows.Forms.ToolStripButton();
            this.btnGefiltertWaehlen = new System.Windows.Forms.Button();
            this.btnSchließeRegendiagramme = new System.Windows.Forms.Button();
            this.btnÖffneRegendiagramme = new System.Windows.Forms.Button();
            this.mnuTabelle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).BeginInit();
            this.cmRegenereignis.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuTabelle
            // 
            this.mnuTabelle.BackColor = System.Drawing.SystemColors.Control;
            this.mnuTabelle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktionToolStripMenuItem});
            resources.ApplyResources(this.mnuTabelle, "mnuTabelle");
            this.mnuTabelle.Name = "mnuTabelle";
            // 
            // aktionToolStripMenuItem
            // 
            this.aktionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.mnuCopyAll,
            this.mnuCopyAsSeen,
            this.mnuCopySelectedCells,
            this.toolStripSeparator6,
            this.mnuResetAnsicht,
            this.mnuFilterEntfernen});
            this.aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
            resources.ApplyResources(this.aktionToolStripMenuItem, "aktionToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuCopyAll
            // 
            this.mnuCopyAll.Name = "mnuCopyAll";
            resources.ApplyResources(this.mnuCopyAll, "mnuCopyAll");
            // 
            // mnuCopyAsSeen
            // 
            this.mnuCopyAsSeen.Name = "mnuCopyAsSeen";
            resources.ApplyResources(this.mnuCopyAsSeen, "mnuCopyAsSeen");
            // 
            // mnuCopySelectedCells
            // 
            this.mnuCopySelectedCells.Name = "mnuCopySelectedCells";
            resources.ApplyResources(this.mnuCopySelectedCells, "mnuCopySelectedCells");
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuResetAnsicht
            // 
            this.mnuResetAnsicht.Name = "mnuResetAnsicht";
            resources.ApplyResources(this.mnuResetAnsicht, "mnuResetAnsicht");
            // 
            // mnuFilterEntfernen
            // 
            this.mnuFilterEntfernen.Name = "mnuFilterEntfernen";
            resources.ApplyResources(this.mnuFilterEntfernen, "mnuFilterEntfernen");
            // 
            // gridEreignisse
            // 
            resources.ApplyResources(this.gridEreignisse, "gridEreignisse");
            this.gridEreignisse.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridEreignisse.ContextMenuStrip = this.cmRegenereignis;
            this.gridEreignisse.DefaultEntity = null;
            this.gridEreignisse.DefaultEntity2 = null;
            this.gridEreignisse.Images.Add(((System.Drawing.Image)(resources.GetObject("gridEreignisse.Images"))));
            this.gridEreignisse.KatalogdefinitionTabelle = null;
            this.gridEreignisse.Name = "gridEreignisse";
            this.gridEreignisse.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridEreignisse.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridEreignisse.PreviewInfo.ZoomFactor = 75D;
            this.gridEreignisse.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridEreignisse.PrintInfo.MeasurementPrinterName = null;
            this.gridEreignisse.ShowObjectType = false;
            this.gridEreignisse.ShowState = false;
            this.gridEreignisse.UseCompatibleTextRendering = false;
            this.gridEreignisse.FormatText += new C1.Win.TrueDBGrid.FormatTextEventHandler(this.gridEreignisse_FormatText);
            this.gridEreignisse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridEreignisse_MouseUp);
            this.gridEreignisse.PropBag = resources.GetString("gridEreignisse.PropBag");
            // 
            // cmRegenereignis
            // 
            this.cmRegenereignis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEinzellauf,
            this.mnuEreignisIDBFanzeigen,
            this.mnuEreignisIDBFloeschen,
            this.mnuRegendiagramm});
            this.cmRegenereignis.Name = "cmRegenereignis";
            resources.ApplyResources(this.cmRegenereignis, "cmRegenereignis");
            // 
            // mnuEinzellauf
            // 
            this.mnuEinzellauf.Name = "mnuEinzellauf";
            resources.ApplyResources(this.mnuEinzellauf, "mnuEinzellauf");
            this.mnuEinzellauf.Click += new System.EventHandler(this.mnuEinzellauf_Click);
            // 
            // mnuEreignisIDBFanzeigen
            // 
            this.mnuEreignisIDBFanzeigen.Name = "mnuEreignisIDBFanzeigen";
            resources.ApplyResources(this.mnuEreignisIDBFanzeigen, "mnuEreignisIDBFanzeigen");
            this.mnuEreignisIDBFanzeigen.Click += new System.EventHandler(this.mnuEreignisIDBFanzeigen_Click);
            // 
            // mnuEreignisIDBFloeschen
            // 
            this.mnuEreignisIDBFloeschen.Name = "mnuEreignisIDBFloeschen";
            resources.ApplyResources(this.mnuEreignisIDBFloeschen, "mnuEreignisIDBFloeschen");
            this.mnuEreignisIDBFloeschen.Click += new System.EventHandler(this.mnuEreignisIDBFloeschen_Click);
            // 
            // mnuRegendiagramm
            // 
            this.mnuRegendiagramm.Name = "mnuRegendiagramm";
            resources.ApplyResources(this.mnuRegendiagramm, "mnuRegendiagramm");
            this.mnuRegendiagramm.Click += new System.EventHandler(this.mnuRegendiagramm_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAnzahl,
            this.lblGefiltert});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.SizingGrip = false;
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // lblGefiltert
            // 
            this.lblGefiltert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGefiltert.Name = "lblGefiltert";
            resources.ApplyResources(this.lblGefiltert, "lblGefiltert");
            // 
            // btnDelAllEinzelErg
            // 
            resources.ApplyResources(this.btnDelAllEinzelErg, "btnDelAllEinzelErg");
            this.btnDelAllEinzelErg.Name = "btnDelAllEinzelErg";
            this.btnDelAllEinzelErg.UseVisualStyleBackColor = true;
            this.btnDelAllEinzelErg.Click += new System.EventHandler(this.btnDelAllEinzelErg_Click);
            // 
            // btnAlleWaehlen
            // 
            resources.ApplyResources(this.btnAlleWaehlen, "btnAlleWaehlen");
            this.btnAlleWaehlen.Name = "btnAlleWaehlen";
            this.btnAlleWaehlen.UseVisualStyleBackColor = true;
            this.btnAlleWaehlen.Click += new System.EventHandler(this.btnAlleMarkieren_Click);
            // 
            // btnAuswahlAufheben
            // 
            resources.ApplyResources(this.btnAuswahlAufheben, "btnAuswahlAufheben");
            this.btnAuswahlAufheben.Name = "btnAuswahlAufheben";
            this.btnAuswahlAufheben.UseVisualStyleBackColor = true;
            this.btnAuswahlAufheben.Click += new System.EventHandler(this.btnAuswahlAufheben_Click);
            // 
            // btnAktualisieren
            // 
            resources.ApplyResources(this.btnAktualisieren, "btnAktualisieren");
            this.btnAktualisieren.Name = "btnAktualisieren";
            this.btnAktualisieren.UseVisualStyleBackColor = true;
            this.btnAktualisieren.Click += new System.EventHandler(this.btnAktualisieren_Click);
            // 
            // btnAuswahlInvert
            // 
            resources.ApplyResources(this.btnAuswahlInvert, "btnAuswahlInvert");
            this.btnAuswahlInvert.Name = "btnAuswahlInvert";
            this.btnAuswahlInvert.UseVisualStyleBackColor = true;
            this.btnAuswahlInvert.Click += new System.EventHandler(this.btnAuswahlInvert_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopyAll,
            this.btnCopyAsSeen,
            this.btnCopySelectedCells,
            this.toolStripSeparator5,
            this.btnResetAnsicht,
            this.btnFilterAus});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnCopyAll
            // 
            this.btnCopyAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopyAll, "btnCopyAll");
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // btnCopyAsSeen
            // 
            this.btnCopyAsSeen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopyAsSeen, "btnCopyAsSeen");
            this.btnCopyAsSeen.Name = "btnCopyAsSeen";
            this.btnCopyAsSeen.Click += new System.EventHandler(this.btnCopyAsSeen_Click);
            // 
            // btnCopySelectedCells
            // 
            this.btnCopySelectedCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopySelectedCells, "btnCopySelectedCells");
            this.btnCopySelectedCells.Name = "btnCopySelectedCells";
            this.btnCopySelectedCells.Click += new System.EventHandler(this.btnCopySelectedCells_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // btnResetAnsicht
            // 
            this.btnResetAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetAnsicht, "btnResetAnsicht");
            this.btnResetAnsicht.Name = "btnResetAnsicht";
            this.btnResetAnsicht.Click += new System.EventHandler(this.btnResetAnsicht_Click);
            // 
            // btnFilterAus
            // 
            this.btnFilterAus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterAus, "btnFilterAus");
            this.btnFilterAus.Name = "btnFilterAus";
            this.btnFilterAus.Click += new System.EventHandler(this.btnFilterAus_Click);
            // 
            // btnGefiltertWaehlen
            // 
            resources.ApplyResources(this.btnGefiltertWaehlen, "btnGefiltertWaehlen");
            this.btnGefiltertWaehlen.Name = "btnGefiltertWaehlen";
            this.btnGefiltertWaehlen.UseVisualStyleBackColor = true;
            this.btnGefiltertWaehlen.Click += new System.EventHandler(this.btnGefiltertWaehlen_Click);
            // 
            // btnSchließeRegendiagramme
            // 
            resources.ApplyResources(this.btnSchließeRegendiagramme, "btnSchließeRegendiagramme");
            this.btnSchließeRegendiagramme.Name = "btnSchließeRegendiagramme";
            this.btnSchließeRegendiagramme.UseVisualStyleBackColor = true;
            this.btnSchließeRegendiagramme.Click += new System.EventHandler(this.btnSchließeRegendiagramme_Click);
            // 
            // btnÖffneRegendiagramme
            // 
            resources.ApplyResources(this.btnÖffneRegendiagramme, "btnÖffneRegendiagramme");
            this.btnÖffneRegendiagramme.Name = "btnÖffneRegendiagramme";
            this.btnÖffneRegendiagramme.UseVisualStyleBackColor = true;
            this.btnÖffneRegendiagramme.Click += new System.EventHandler(this.btnÖffneRegendiagramme_Click);
            // 
            // UcOtterKoenigerEreignisseAnzeigen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnSchließeRegendiagramme);
            this.Controls.Add(this.btnÖffneRegendiagramme);
            this.Controls.Add(this.btnGefiltertWaehlen);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnDelAllEinzelErg);
            this.Controls.Add(this.btnAlleWaehlen);
            this.Controls.Add(this.btnAuswahlAufheben);
            this.Controls.Add(this.btnAktualisieren);
            this.Controls.Add(this.btnAuswahlInvert);
            this.Controls.Add(this.gridEreignisse);
            this.Controls.Add(this.mnuTabelle);
            this.Name = "UcOtterKoenigerEreignisseAnzeigen";
            this.VisibleChanged += new System.EventHandler(this.UcOtterKoenigerEreignisseAnzeigen_VisibleChanged);
            this.mnuTabelle.ResumeLayout(false);
            this.mnuTabelle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).EndInit();
            this.cmRegenereignis.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
