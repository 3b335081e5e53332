#region *** using ***
// System
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

// Evdania
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IO;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor;

// VelteNor
using C1.Win.C1TrueDBGrid;
#endregion

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Shows the events of a long-term parameter set.
    /// </summary>
    public class UCLzParamEreignisseAnzeigen : EvdaniaControlContainer
    {
        /// <summary>
        /// Starts true so that only the first full export writes the user's grid layout to a file.
        /// Later exports find it false and reload the layout saved at that first export.
        /// </summary>
        bool bSaveFileGridLayout = true;

        /// <summary>
        /// Set again by every watcher event and cleared by the next timer tick. The refresh runs
        /// only on a tick that finds it already false, which means a whole interval passed with no
        /// new event.
        /// </summary>
        private bool fileWatcherWait; // To wait for the FileSystemWatcher

        /// <summary>
        /// Benoetigte Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnAlleWaehlen;
        private System.Windows.Forms.Button btnAuswahlAufheben;
        private System.Windows.Forms.Button btnAktualisieren;
        private Evdania.Gui.Forms.EvdaniaGrid gridEreignisse;
        private System.Windows.Forms.Button btnAuswahlInvert;

        #region *** Table manipulation ***

        /// <summary>
        /// Hidden in the constructor; its items duplicate the toolbar buttons.
        /// </summary>
        private System.Windows.Forms.MenuStrip mnuTabelle;
        private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAsSeen;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterEntfernen;

        #endregion
        
        /// <summary>
        /// Attached to the grid. gridEreignisse_MouseUp enables its three items each time from the
        /// state of the parameter set and of the clicked row.
        /// </summary>
        private ContextMenuStrip cmEreignisAnzeigen;
        private System.Windows.Forms.ToolStripMenuItem mnuEinzellauf;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFanzeigen;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFloeschen;
        private StatusStrip statusStrip1;
        protected ToolStripStatusLabel lblAnzahl;
        private ToolStripStatusLabel lblGefiltert;
        private ToolStrip toolStrip1;
        private ToolStripButton btnCopyAll;
        private ToolStripButton btnCopyAsSeen;
        private ToolStripButton btnCopySelectedCells;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton btnResetAnsicht;
        private ToolStripButton btnFilterAus;
        private Button btnDelAllEinzelErg;

        /// <summary>
        /// Watches *.idbf files and reports their creation, deletion and renaming. The
        /// VisibleChanged handler points it at the model database directory and switches it on only
        /// while the control is visible.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher1;
        /// <summary>
        /// One-second interval, used to delay the refresh after file events until they stop
        /// arriving.
        /// </summary>
        private Timer timer1;

        /// <summary>
        /// The designer setup must run first because it creates gridEreignisse and mnuTabelle,
        /// which the following lines change.
        /// </summary>
        public UCLzParamEreignisseAnzeigen()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Runs after InitializeComponent, because the designer code sets DefaultEntity to
            // null.
            gridEreignisse.DefaultEntity = BaseEntity.CreateEntity<LangzeitEreignisseDO>();

            //...Table Manipulation Menu (used as in class DataViewer ) is visible disabled
            mnuTabelle.Visible = false;
            // With the menu hidden, the grid moves up from y 52 to y 25 and grows by the freed 27
            // pixels (52 - 25). Its bottom edge therefore stays where the designer placed it.
            if (mnuTabelle.Visible)
                gridEreignisse.Location = new System.Drawing.Point(gridEreignisse.Location.X, 52);
            else
            {
                gridEreignisse.Location = new System.Drawing.Point(gridEreignisse.Location.X, 25);
                gridEreignisse.Size = new System.Drawing.Size(gridEreignisse.Size.Width, gridEreignisse.Size.Height + 27);
            }
        }

        #region *** Component Designer generated code ***
        /// <summary>
        /// Bereinigung der verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu and the timer, because both were created with
            // this.components as their container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The menu items and the toolbar buttons share the same copy, reset and filter handlers.
        /// The watcher's SynchronizingObject is this control, so its events run on the UI thread
        /// and may touch controls directly.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEreignisseAnzeigen));
            this.btnAlleWaehlen = new System.Windows.Forms.Button();
            this.btnAuswahlAufheben = new System.Windows.Forms.Button();
            this.btnAktualisieren = new System.Windows.Forms.Button();
            this.gridEreignisse = new Evdania.Gui.Forms.EvdaniaGrid();
            this.cmEreignisAnzeigen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEinzellauf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFanzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFloeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAuswahlInvert = new System.Windows.Forms.Button();
            this.mnuTabelle = new System.Windows.Forms.MenuStrip();
            this.aktionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAsSeen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectedCells = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnCopyAll = new System.Windows.Forms.ToolStripButton();
            this.btnCopyAsSeen = new System.Windows.Forms.ToolStripButton();
            this.btnCopySelectedCells = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnFilterAus = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnDelAllEinzelErg = new System.Windows.Forms.Button();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).BeginInit();
            this.cmEreignisAnzeigen.SuspendLayout();
            this.mnuTabelle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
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
            // gridEreignisse
            // 
            resources.ApplyResources(this.gridEreignisse, "gridEreignisse");
            this.gridEreignisse.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.gridEreignisse.ContextMenuStrip = this.cmEreignisAnzeigen;
            this.gridEreignisse.DefaultEntity = null;
            this.gridEreignisse.Images.Add(((System.Drawing.Image)(resources.GetObject("gridEreignisse.Images"))));
            this.gridEreignisse.Name = "gridEreignisse";
            this.gridEreignisse.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridEreignisse.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridEreignisse.PreviewInfo.ZoomFactor = 75;
            this.gridEreignisse.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridEreignisse.PrintInfo.PageSettings")));
            this.gridEreignisse.ShowObjectType = false;
            this.gridEreignisse.ShowState = false;
            this.gridEreignisse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridEreignisse_MouseUp);
            this.gridEreignisse.PropBag = resources.GetString("gridEreignisse.PropBag");
            // 
            // cmEreignisAnzeigen
            // 
            this.cmEreignisAnzeigen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEinzellauf,
            this.mnuEreignisIDBFanzeigen,
            this.mnuEreignisIDBFloeschen});
            this.cmEreignisAnzeigen.Name = "cmEreignisAnzeigen";
            resources.ApplyResources(this.cmEreignisAnzeigen, "cmEreignisAnzeigen");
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
            // btnAuswahlInvert
            // 
            resources.ApplyResources(this.btnAuswahlInvert, "btnAuswahlInvert");
            this.btnAuswahlInvert.Name = "btnAuswahlInvert";
            this.btnAuswahlInvert.UseVisualStyleBackColor = true;
            this.btnAuswahlInvert.Click += new System.EventHandler(this.btnAuswahlInvert_Click);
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
            this.mnuCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // mnuCopyAsSeen
            // 
            this.mnuCopyAsSeen.Name = "mnuCopyAsSeen";
            resources.ApplyResources(this.mnuCopyAsSeen, "mnuCopyAsSeen");
            this.mnuCopyAsSeen.Click += new System.EventHandler(this.btnCopyAsSeen_Click);
            // 
            // mnuCopySelectedCells
            // 
            this.mnuCopySelectedCells.Name = "mnuCopySelectedCells";
            resources.ApplyResources(this.mnuCopySelectedCells, "mnuCopySelectedCells");
            this.mnuCopySelectedCells.Click += new System.EventHandler(this.btnCopySelectedCells_Click);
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
            this.mnuResetAnsicht.Click += new System.EventHandler(this.btnResetAnsicht_Click);
            // 
            // mnuFilterEntfernen
            // 
            this.mnuFilterEntfernen.Name = "mnuFilterEntfernen";
            resources.ApplyResources(this.mnuFilterEntfernen, "mnuFilterEntfernen");
            this.mnuFilterEntfernen.Click += new System.EventHandler(this.btnFilterAus_Click);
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
            // btnDelAllEinzelErg
            // 
            resources.ApplyResources(this.btnDelAllEinzelErg, "btnDelAllEinzelErg");
            this.btnDelAllEinzelErg.Name = "btnDelAllEinzelErg";
            this.btnDelAllEinzelErg.UseVisualStyleBackColor = true;
            this.btnDelAllEinzelErg.Click += new System.EventHandler(this.btnDelAllEinzelErg_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            this.fileSystemWatcher1.Filter = "*.idbf";
            this.fileSystemWatcher1.NotifyFilter = ((System.IO.NotifyFilters)(((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.LastWrite)
                        | System.IO.NotifyFilters.LastAccess)));
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UCLzParamEreignisseAnzeigen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuTabelle);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.gridEreignisse);
            this.Controls.Add(this.btnDelAllEinzelErg);
            this.Controls.Add(this.btnAlleWaehlen);
            this.Controls.Add(this.btnAuswahlAufheben);
            this.Controls.Add(this.btnAktualisieren);
            this.Controls.Add(this.btnAuswahlInvert);
            this.Name = "UCLzParamEreignisseAnzeigen";
            this.VisibleChanged += new System.EventHandler(this.UCLzParamEreignisseAnzeigen_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).EndInit();
            this.cmEreignisAnzeigen.ResumeLayout(false);
            this.mnuTabelle.ResumeLayout(false);
            this.mnuTabelle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Binds the grid to the event list of the current parameter set and chooses visible
        /// columns by the set's Art. It then updates the footer and the button state.
        /// ResetGridLayout also calls it to rebuild the grid from scratch.
        /// </summary>
        internal void InitEreignisse()
        {
            // Paired with ResumeLayout below, so the column changes are laid out once rather than
            // per column.
            this.gridEreignisse.SuspendLayout();
            
            if (CurrentEntity != null)
            {
                // CurrentEntity is expected to be a LangzeitParametersatzDO; the cast result is
                // used without a null check.
                LangzeitParametersatzDO e = CurrentEntity as LangzeitParametersatzDO;
                Text = e.Name;
                BindingSource src = new BindingSource();
                EvdaniaBindingList<LangzeitEreignisseDO> lstEreignisse = e.GetEreignisListe();
                // Keeps the parameter set's sort order and the footer counts in step with sorting
                // and filtering of this list.
                lstEreignisse.ListChanged += new ListChangedEventHandler(bl_ListChanged);
                src.DataSource = lstEreignisse;
                // The other methods rely on this shape: a BindingSource whose DataSource is the
                // EvdaniaBindingList of events.
                this.gridEreignisse.DataSource = src;

                // For any Art other than these two, both flags are false. Example: Art Maximalwert
                // hides Haeufigkeit and shows the rain sum, return period, time and Dauer columns.
                // Art Haeufigkeit shows Haeufigkeit and hides the rest listed below.
                bool bHaeufigkeitPruefung = e.Art == ELangzeitArt.Haeufigkeit;
                bool bMaximalwertPruefung = e.Art == ELangzeitArt.Maximalwert;

                // Only the first split is adjusted. Columns not named in the switch keep the
                // visibility they already have.
                foreach (C1DisplayColumn displayColumn in gridEreignisse.Splits[0].DisplayColumns)
                {
                    string sSpaltenName = displayColumn.DataColumn.DataField;
                    switch (sSpaltenName)
                    {
                        case "Haeufigkeit":
                            displayColumn.Visible = bHaeufigkeitPruefung;
                            break;
                        case "Regensumme5":
                        case "Regensumme10":
                        case "Regensumme15":
                        case "Regensumme20":
                        case "Regensumme30":
                        case "Regensumme45":
                        case "Regensumme60":
                        case "Regensumme90":
                        case "Regensumme120":
                        case "Regensumme180":
                        case "Regensumme240":
                        case "Regensumme360":
                        case "Regensumme480":
                        case "Regensumme720":
                        case "Regensumme1440":
                            displayColumn.Visible = !bHaeufigkeitPruefung;
                            break;
                        case "Wiederkehrzeit5":
                        case "Wiederkehrzeit10":
                        case "Wiederkehrzeit15":
                        case "Wiederkehrzeit20":
                        case "Wiederkehrzeit30":
                        case "Wiederkehrzeit45":
                        case "Wiederkehrzeit60":
                        case "Wiederkehrzeit90":
                        case "Wiederkehrzeit120":
                        case "Wiederkehrzeit180":
                        case "Wiederkehrzeit240":
                        case "Wiederkehrzeit360":
                        case "Wiederkehrzeit480":
                        case "Wiederkehrzeit720":
                        case "Wiederkehrzeit1440":
                            displayColumn.Visible = bMaximalwertPruefung;
                            break;
                        case "Beginn":
                        case "Ende":
                            // Shows start and end as day.month.year hours:minutes.
                            displayColumn.DataColumn.NumberFormat = "dd.MM.yyyy HH:mm";
                            displayColumn.Visible = !bHaeufigkeitPruefung;
                            break;
                        case "Dauer":
                            // Turns on per-cell style fetching for this column through the grid's
                            // FetchCellStyle event.
                            displayColumn.FetchStyle = true;
                            displayColumn.Visible = !bHaeufigkeitPruefung;
                            break;
                        case "Regensumme":
                        case "Regenspende":
                            displayColumn.Visible = !bHaeufigkeitPruefung;
                            break;
                    }
                }
            }
            else
            {
                // A null DataSource makes SetTabellenfussInfos clear both footer labels.
                this.gridEreignisse.DataSource = null;
            }


            this.gridEreignisse.ResumeLayout();
            SetTabellenfussInfos();
            DoAktualisierung();
        }

        /// <summary>
        /// Copies the list's current sort order onto the parameter set, so the chosen sorting stays
        /// with it, then recounts the footer after any list change.
        /// </summary>
        private void bl_ListChanged(object sender, ListChangedEventArgs e)
        {
            //Änderung der Sortierung?
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO parametersatz = CurrentEntity as LangzeitParametersatzDO;
                var blist = sender as EvdaniaBindingList<LangzeitEreignisseDO>;
                parametersatz.Sortierung = blist.Sortierung;
            }
            SetTabellenfussInfos();
        }

        private void btnAlleMarkieren_Click(object sender, EventArgs e)
        {
            ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAn);
        }


        private void btnAuswahlInvert_Click(object sender, EventArgs e)
        {
            ChangeAuswahlBerechnung(ETypBerechnungaenderung.Invertiere);
        }

        private void btnAuswahlAufheben_Click(object sender, EventArgs e)
        {
            ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAus);
        }

        /// <param name="wieAendern">0: alle Berechnen, 1: alle nicht Berechnen, 2: Auswahl invertieren</param>
        private void ChangeAuswahlBerechnung(ETypBerechnungaenderung wieAendern)
        {
            // Sets the Berechnen flag of the events: all on, all off, or each one inverted.
            if (CurrentEntity == null)
                return;

            BindingSource src = gridEreignisse.DataSource as BindingSource;
            if (src != null)
            { 
                // Clearing the filter first lets the loop reach every event of the list, not only
                // those the filter shows. Example: with 3 of 10 rows shown, AlleAn sets all 10
                // events to true.
                string sFilterAlt = "";
                if (src.Filter != "")
                {
                    sFilterAlt = src.Filter;
                    src.Filter = "";
                }

                // Read before the loop so the same sort can be applied again once the filter is
                // restored.
                string sOldSort = gridEreignisse.Sortierung;
                var bl = (src.DataSource as EvdaniaBindingList<LangzeitEreignisseDO>);
                if (bl == null)
                    return;
                foreach (LangzeitEreignisseDO ereignis in bl)
                {
                    switch (wieAendern)
                    {
                        case ETypBerechnungaenderung.AlleAn:
                            ereignis.Berechnen = true;
                            break;
                        case ETypBerechnungaenderung.AlleAus:
                            ereignis.Berechnen = false;
                            break;
                        case ETypBerechnungaenderung.Invertiere:
                            ereignis.Berechnen = !ereignis.Berechnen;
                            break;
                    }
                }

                // Restores the saved filter and sort, so the user sees the same rows in the same
                // order as before.
                src.Filter = sFilterAlt;
                src.Sort = sOldSort;
            }
            SetTabellenfussInfos();
            // The flags were changed on the objects directly, so the grid is made to repaint them.
            ForceGridUpdate();
        }

        /// <summary>
        /// This creates a gridupdate through scrolling.
        /// </summary>
        private void ForceGridUpdate()
        {
            // Scrolling one row down and straight back leaves the position unchanged but makes the
            // grid redraw its cells.
            gridEreignisse.ScrollGrid(0, 1);
            gridEreignisse.ScrollGrid(0, -1);
        }

        private void btnAktualisieren_Click(object sender, EventArgs e)
        {
            DoAktualisierung();
        }

        /// <summary>
        /// Refreshes which results exist and enables the delete-all button only when no simulation
        /// is running and at least one result exists. Example: 5 results during a running
        /// simulation leave the button disabled.
        /// </summary>
        private void DoAktualisierung()
        {
            bool bIsSimRunning = false;
            bool bErgVorhanden = false;

            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO s = CurrentEntity as LangzeitParametersatzDO;
                // Runs before the count below, so the count is read after the results have been
                // refreshed.
                s.AktualisiereErgebnisVorhanden();
                bIsSimRunning = s.IsSimulationRunning;
                bErgVorhanden = s.GetAnzahlErgebnisseAlleVorhanden() > 0;
            }
            btnDelAllEinzelErg.Enabled = (bIsSimRunning ? false : bErgVorhanden);
            ForceGridUpdate();
        }

        private void btnCopyAll_Click(object sender, EventArgs e)
        {
            CopyIntoClipboard(MyCopyTableKind.All);
        }

        private void btnCopyAsSeen_Click(object sender, EventArgs e)
        {
            CopyIntoClipboard(MyCopyTableKind.AsSeen);
        }

        private void btnCopySelectedCells_Click(object sender, EventArgs e)
        {
            CopyIntoClipboard(MyCopyTableKind.SelectedCells);
        }

        private void btnResetAnsicht_Click(object sender, EventArgs e)
        {
            ResetGridLayout();
        }

        /// <summary>
        /// Turns off the grid's filter bar, empties the BindingSource filter and the grid's filter
        /// values, then recounts.
        /// </summary>
        private void btnFilterAus_Click(object sender, EventArgs e)
        {
            this.gridEreignisse.FilterActive = false;
            (this.gridEreignisse.DataSource as BindingSource).Filter = "";
            this.gridEreignisse.ClearFilter();
            SetTabellenfussInfos();
        }


        /// <summary>
        /// Fills the footer with the total event count and, when a filter hides rows, the number
        /// still shown. Example: 10 events with 4 shown gives the Anzahl2 text for 10 and "-  "
        /// followed by the Anzahl2 text for 4 and the Gefiltert word. Exactly 1 uses the
        /// AnzahlEiner text instead.
        /// </summary>
        private void SetTabellenfussInfos()
        {
            if (this.gridEreignisse.DataSource == null)
            {
                this.lblAnzahl.Text = "";
                this.lblGefiltert.Text = "";
                return;
            }

            // OriginalList holds every event regardless of filter; Count on the next line is what
            // remains after filtering.
            int nAll = (((this.gridEreignisse.DataSource as BindingSource).DataSource as EvdaniaBindingList<LangzeitEreignisseDO>).OriginalList).Count;
            int nCur = (((this.gridEreignisse.DataSource as BindingSource).DataSource as EvdaniaBindingList<LangzeitEreignisseDO>)).Count;

            if (nAll == 1)
                lblAnzahl.Text = string.Format(Properties.Resources.AnzahlEiner, nAll);
            else
                lblAnzahl.Text = string.Format(Properties.Resources.Anzahl2, nAll);

            if (nAll == nCur)
                lblGefiltert.Text = "";
            else
            {
                if (nCur == 1)
                    lblGefiltert.Text = string.Format("-  {1} {0}", Properties.Resources.Gefiltert, string.Format(Properties.Resources.AnzahlEiner, nCur));
                else
                    lblGefiltert.Text = string.Format("-  {1} {0}", Properties.Resources.Gefiltert, string.Format(Properties.Resources.Anzahl2, nCur));
            }
        }

        /// <summary>
        /// Selects the row under the cursor so the context menu acts on the row that was clicked.
        /// All three items start disabled and are enabled only by the checks below.
        /// </summary>
        private void gridEreignisse_MouseUp(object sender, MouseEventArgs e)
        {
            // wähle Zeile unter Cursor aus
            this.gridEreignisse.Row = gridEreignisse.RowContaining(e.Y);
            mnuEreignisIDBFanzeigen.Enabled = false;
            mnuEreignisIDBFloeschen.Enabled = false;
            mnuEinzellauf.Enabled = false;
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO s = CurrentEntity as LangzeitParametersatzDO;
                // A single run is offered only while the parameter set has no error text.
                if (string.IsNullOrEmpty(s.Error))
                    mnuEinzellauf.Enabled = true;
                BindingSource bsrc = gridEreignisse.DataSource as BindingSource;
                if (bsrc != null)
                {
                    LangzeitEreignisseDO curEvent = bsrc.Current as LangzeitEreignisseDO;
                    if (curEvent != null)
                    {
                        mnuEreignisIDBFanzeigen.Enabled = curEvent.IstErgebnisVorhanden();
                        // Deleting a result is refused while a simulation of the set is running,
                        // even when the result exists.
                        mnuEreignisIDBFloeschen.Enabled = curEvent.IstErgebnisVorhanden() && !s.IsSimulationRunning;
                    }
                }
            }
        }

        /// <summary>
        /// Starts a simulation of the current event only, and only if the confirmation dialog
        /// returns true.
        /// </summary>
        private void mnuEinzellauf_Click(object sender, EventArgs e)
        {
            if (CurrentEntity != null)
            {
                BindingSource bsrc = gridEreignisse.DataSource as BindingSource;
                if (bsrc != null)
                {
                    LangzeitEreignisseDO curEvent = bsrc.Current as LangzeitEreignisseDO;
                    if (curEvent != null)
                    {
                        if(HelperClassDialog.SimulationAusfuehren())
                        {
                            curEvent.SimulationStarten();
                            ForceGridUpdate();
                        }
                    }
                }
            }
        }

        private void mnuEreignisIDBFanzeigen_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
                return;
            BindingSource bsrc = gridEreignisse.DataSource as BindingSource;
            if (bsrc != null)
            {
                LangzeitEreignisseDO curEvent = bsrc.Current as LangzeitEreignisseDO;
                if (curEvent != null)
                {
                    curEvent.ZeigeErgebnisdatenbank();
                }
            }
        }

        /// <summary>
        /// Deletes the current event's result database after a yes/no question that names it. The
        /// try runs only when there is a current event and the answer is Yes. An IOException is
        /// shown to the user, and the refresh runs only after a successful deletion.
        /// </summary>
        private void mnuEreignisIDBFloeschen_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
                return;
            BindingSource bsrc = gridEreignisse.DataSource as BindingSource;
            if (bsrc != null)
            {
                LangzeitEreignisseDO ld = bsrc.Current as LangzeitEreignisseDO;
                if(ld != null)
                if (MessageBox.Show(string.Format(Properties.Resources.ErgebnisLoeschen, ld.Ergebnisdatenbank()), 
                    "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                try
                {
                    ld.LoescheErgebnisdatenbank();
                    DoAktualisierung();

                }
                catch (IOException exc)
                {
                    MessageBox.Show(exc.Message);
                }
            }
        }

        /// <summary>
        /// Deletes every existing event result of the parameter set after one question, with
        /// singular or plural wording by count. Each deletion has its own try, so one IOException
        /// does not stop the rest. The refresh runs at the end even if nothing was deleted.
        /// </summary>
        private void btnDelAllEinzelErg_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
                return;
            LangzeitParametersatzDO lzSim = CurrentEntity as LangzeitParametersatzDO;

            // Takes from ListRefs only the entries that are LangzeitEreignisseDO and currently
            // have a result.
            var liste = (from BusinessEntity l in lzSim.ListRefs where (l is LangzeitEreignisseDO) && ((l as LangzeitEreignisseDO).IstErgebnisVorhanden()) select l).ToList();

            if (liste != null && liste.Count() > 0)
            {
                bool bYes = false;
                if (liste.Count() == 1)
                    bYes = MessageBox.Show(Properties.Resources.ErgebnisAlleLoeschenSing,
                                "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                else
                    bYes = MessageBox.Show(string.Format(Properties.Resources.ErgebnisAlleLoeschenPl, liste.Count().ToString()),
                                "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                if (bYes)
                    foreach (BusinessEntity bent in liste)
                    {
                        try
                        {
                            (bent as LangzeitEreignisseDO).LoescheErgebnisdatenbank();
                        }
                        catch (IOException exc)
                        {
                            MessageBox.Show(exc.Message);
                        }
                    }
            }
            DoAktualisierung();
        }

        /// <summary>
        /// Drops the filter and the binding, then rebinds through InitEreignisse, which builds a
        /// new BindingSource and reapplies column visibility and formats.
        /// </summary>
        private void ResetGridLayout()
        {
            (gridEreignisse.DataSource as BindingSource).Filter = null;
            gridEreignisse.DataSource = null;
            InitEreignisse();
        }


        #region *** Helper functions ***

        /// <summary>
        /// Copies the requested grid rows content into the Systems clipboard
        /// </summary>
        /// <param name="wasKopieren">0: komplett, 2: markierte Zellen, 1: Ansicht</param>
        private void CopyIntoClipboard(MyCopyTableKind wasKopieren)
        {
            // The export writes into this memory stream with tab separators; the text is then read
            // back and put on the clipboard.
            MemoryStream str = new MemoryStream();
            Evdania.IO.CSVWriter csvWriter = new Evdania.IO.CSVWriter(str);
            // TAB is a reasonable separator for speadsheets but CSV is fine too.
            csvWriter.Separator = Evdania.IO.CSVWriter.SeparatorType.Tab;
            switch (wasKopieren)
            {
                case MyCopyTableKind.All:
                    CSVExportKomplett(csvWriter, false);
                    break;
                case MyCopyTableKind.AsSeen:
                    HelperClass.CSVExportWieAnsicht(this.gridEreignisse, this.Text, csvWriter, false);
                    break;
                case MyCopyTableKind.SelectedCells:
                    HelperClass.CSVExportMarkierteZellen(this.gridEreignisse, this.Text, csvWriter, false);
                    break;
                // An unknown kind falls back to the full export.
                default:
                    CSVExportKomplett(csvWriter, false);
                    break;
            }
            
            str.Flush();
            StreamReader sr = new StreamReader(str);
            // The writer leaves the stream position at the end, so without this seek ReadToEnd
            // would return nothing.
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string inhalt = sr.ReadToEnd();
            // Clipboard.SetText rejects an empty string, so an empty export leaves the clipboard
            // unchanged.
            if (!string.IsNullOrEmpty(inhalt))
                Clipboard.SetText(inhalt, TextDataFormat.Text);
        }


        /// <summary>
        /// Exports the grid data as CSV showing non-selected columns.
        /// </summary>
        /// <param name="writer">file for saving CSV to</param>
        /// <param name="immerMitDezimalpunkt"></param>
        private void CSVExportKomplett(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            // Exports all rows of the grid with its default layout and filter removed, then gives
            // back the user's layout and filter.
            if (this.gridEreignisse.DataSource == null)
                return;

            // The layout file name is the control's Text with "2" appended.
            string strFile = this.Text + "2";

            if (bSaveFileGridLayout)
            {
                HelperClassGeneral.SaveFileGridLayout(gridEreignisse, strFile);

                bSaveFileGridLayout = false;
            }

            // The filter must be read before ResetGridLayout, which replaces the BindingSource; it
            // is put on that new BindingSource after the export.
            string strFilter = (this.gridEreignisse.DataSource as BindingSource).Filter;
            (this.gridEreignisse.DataSource as BindingSource).Filter = null;
            ResetGridLayout();

            HelperClass.SchreibeCSVZeilen(this.gridEreignisse, this.Text, writer, immerMitDezimalpunkt);

            // Restores the column layout saved before the reset, so the user's view returns once
            // the rows are written.
            HelperClassGeneral.LoadFileGridLayout(gridEreignisse, strFile);

            (this.gridEreignisse.DataSource as BindingSource).Filter = strFilter;
        }

        #endregion *** Helper functions ***

        /// <summary>
        /// Creation and deletion of .idbf files go through the same delayed refresh as renaming.
        /// </summary>
        private void fileSystemWatcher1_OnChanged(object sender, FileSystemEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        /// <summary>
        /// Ignored when no parameter set is shown. Each event re-arms the wait flag, which pushes
        /// the refresh back.
        /// </summary>
        private void StartDelayedRefresh_FileChanged()
        {
            if (CurrentEntity == null)
                return;
            if (!timer1.Enabled)
                timer1.Enabled = true;
            fileWatcherWait = true;
        }

        /// <summary>
        /// Trace: an event at 0 s sets the flag and starts the timer. The tick near 1 s clears the
        /// flag. If no further event came, the tick near 2 s stops the timer and refreshes. A burst
        /// of events thus causes one refresh about one to two seconds after the last of them.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (fileWatcherWait)
            {
                fileWatcherWait = false;
            }
            else
            {
                timer1.Enabled = false;
                if (CurrentEntity == null)
                    return;
                DoAktualisierung();
            }
        }

        /// <summary>
        /// Keeps the watcher running only while the control is visible. The comparison skips the
        /// work when the watcher already matches the visibility.
        /// </summary>
        private void UCLzParamEreignisseAnzeigen_VisibleChanged(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
                return;

            if(fileSystemWatcher1.EnableRaisingEvents != this.Visible)
            {
                if (Visible)
                {
                    // The path is set to the current model's database directory before events are
                    // switched on, and the display is refreshed to catch changes made while
                    // hidden.
                    fileSystemWatcher1.Path = CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
                    DoAktualisierung();
                }
                fileSystemWatcher1.EnableRaisingEvents = Visible;
            }
        }

        //...Table Manipulation Menu class Members

        // For copying the table
        private enum MyCopyTableKind
        {
            All,   //...kompletter Teil
            AsSeen,//...Ausschnitt, der im Grid gerade sichtbar ist
            SelectedCells  //...selektierte Zellen
        }
    }
}
