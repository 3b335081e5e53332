namespace Evdania.Viewer.Core
{
    partial class UcShowGraph
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowGraph));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemember = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInsertSame = new System.Windows.Forms.ToolStripMenuItem();
            this.messdatenEinfügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSkalierung = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScrollbar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuZeitUeberlagern = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.c1Chart1 = new C1.Win.Chart.FlexChart();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusDropDownCursorSerie = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusLabelCursor1Aktiv = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelCursor2Aktiv = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnMerken = new System.Windows.Forms.ToolStripButton();
            this.btnEinfügen = new System.Windows.Forms.ToolStripButton();
            this.btnEinfügenZwischenabl = new System.Windows.Forms.ToolStripButton();
            this.btnInsertSame = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnTable = new System.Windows.Forms.ToolStripButton();
            this.btnZoom = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnEinstellungen = new System.Windows.Forms.ToolStripButton();
            this.btnInfo = new System.Windows.Forms.ToolStripButton();
            this.btnZoomExtent = new System.Windows.Forms.ToolStripButton();
            this.btnGleitenderMittelwert = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGLTyp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cbZeitUeberlagern = new System.Windows.Forms.CheckBox();
            this.cboxScrollbar = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new C1.Win.SuperTooltip.C1SuperTooltip(this.components);
            this.cbDesignMode = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAktion});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuAktion
            // 
            this.mnuAktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuCopy,
            this.mnuRemember,
            this.mnuInsert,
            this.mnuInsertClipboard,
            this.mnuInsertSame,
            this.messdatenEinfügenToolStripMenuItem,
            this.mnuDelete,
            this.mnuTable,
            this.mnuZoom,
            this.mnuSkalierung,
            this.mnuScrollbar,
            this.mnuZeitUeberlagern,
            this.mnuInfo});
            this.mnuAktion.Name = "mnuAktion";
            resources.ApplyResources(this.mnuAktion, "mnuAktion");
            this.mnuAktion.DropDownOpening += new System.EventHandler(this.mnuAktion_DropDownOpening);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuRemember
            // 
            this.mnuRemember.Name = "mnuRemember";
            resources.ApplyResources(this.mnuRemember, "mnuRemember");
            this.mnuRemember.Click += new System.EventHandler(this.mnuRemember_Click);
            // 
            // mnuInsert
            // 
            this.mnuInsert.Name = "mnuInsert";
            resources.ApplyResources(this.mnuInsert, "mnuInsert");
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuInsertClipboard
            // 
            this.mnuInsertClipboard.Name = "mnuInsertClipboard";
            resources.ApplyResources(this.mnuInsertClipboard, "mnuInsertClipboard");
            this.mnuInsertClipboard.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
            // 
            // mnuInsertSame
            // 
            this.mnuInsertSame.Name = "mnuInsertSame";
            resources.ApplyResources(this.mnuInsertSame, "mnuInsertSame");
            this.mnuInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
            // 
            // messdatenEinfügenToolStripMenuItem
            // 
            resources.ApplyResources(this.messdatenEinfügenToolStripMenuItem, "messdatenEinfügenToolStripMenuItem");
            this.messdatenEinfügenToolStripMenuItem.Name = "messdatenEinfügenToolStripMenuItem";
            this.messdatenEinfügenToolStripMenuItem.Click += new System.EventHandler(this.messdatenEinfügenToolStripMenuItem_Click);
            // 
            // mnuDelete
            // 
            resources.ApplyResources(this.mnuDelete, "mnuDelete");
            this.mnuDelete.Name = "mnuDelete";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Name = "mnuTable";
            resources.ApplyResources(this.mnuTable, "mnuTable");
            this.mnuTable.Click += new System.EventHandler(this.mnuTable_Click);
            // 
            // mnuZoom
            // 
            this.mnuZoom.Name = "mnuZoom";
            resources.ApplyResources(this.mnuZoom, "mnuZoom");
            this.mnuZoom.Click += new System.EventHandler(this.mnuZoom_Click);
            // 
            // mnuSkalierung
            // 
            this.mnuSkalierung.Name = "mnuSkalierung";
            resources.ApplyResources(this.mnuSkalierung, "mnuSkalierung");
            this.mnuSkalierung.Click += new System.EventHandler(this.mnuSkalierung_Click);
            // 
            // mnuScrollbar
            // 
            this.mnuScrollbar.CheckOnClick = true;
            this.mnuScrollbar.Name = "mnuScrollbar";
            resources.ApplyResources(this.mnuScrollbar, "mnuScrollbar");
            this.mnuScrollbar.Click += new System.EventHandler(this.mnuScrollbar_Click);
            // 
            // mnuZeitUeberlagern
            // 
            this.mnuZeitUeberlagern.CheckOnClick = true;
            this.mnuZeitUeberlagern.Name = "mnuZeitUeberlagern";
            resources.ApplyResources(this.mnuZeitUeberlagern, "mnuZeitUeberlagern");
            this.mnuZeitUeberlagern.Click += new System.EventHandler(this.mnuZeitUeberlagern_Click);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Name = "mnuInfo";
            resources.ApplyResources(this.mnuInfo, "mnuInfo");
            this.mnuInfo.Click += new System.EventHandler(this.mnuInfo_Click);
            // 
            // c1Chart1
            // 
            this.c1Chart1.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            this.c1Chart1.AnimationLoad.Duration = 400;
            this.c1Chart1.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.c1Chart1.AnimationLoad.Type = C1.Chart.AnimationType.Update;
            this.c1Chart1.AnimationSettings = C1.Chart.AnimationSettings.Load;
            this.c1Chart1.AnimationUpdate.Duration = 400;
            this.c1Chart1.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.c1Chart1.AnimationUpdate.Type = C1.Chart.AnimationType.Update;
            this.c1Chart1.AxisX.AxisLine = true;
            this.c1Chart1.AxisX.Chart = this.c1Chart1;
            this.c1Chart1.AxisX.DataSource = null;
            this.c1Chart1.AxisX.Format = "HH:mm";
            this.c1Chart1.AxisX.Formatter = null;
            this.c1Chart1.AxisX.GroupProvider = null;
            this.c1Chart1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.c1Chart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisX.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisX.PlotAreaName = null;
            this.c1Chart1.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisX.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisX.TimeUnit = C1.Chart.TimeUnits.None;
            this.c1Chart1.AxisX.Title = "Zeit";
            this.c1Chart1.AxisY.AxisLine = true;
            this.c1Chart1.AxisY.Chart = this.c1Chart1;
            this.c1Chart1.AxisY.DataSource = null;
            this.c1Chart1.AxisY.Formatter = null;
            this.c1Chart1.AxisY.GroupProvider = null;
            this.c1Chart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.c1Chart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisY.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisY.PlotAreaName = null;
            this.c1Chart1.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisY.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisY.TimeUnit = C1.Chart.TimeUnits.None;
            this.c1Chart1.AxisY.Title = "Wert [Einheit]";
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.ChartType = C1.Chart.ChartType.Line;
            this.c1Chart1.DataLabel.Angle = 0;
            this.c1Chart1.DataLabel.Border = false;
            this.c1Chart1.DataLabel.ConnectingLine = false;
            this.c1Chart1.DataLabel.Content = null;
            this.c1Chart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.Value;
            this.c1Chart1.DataLabel.MaxAutoLabels = 100;
            this.c1Chart1.DataLabel.MaxLines = 0;
            this.c1Chart1.DataLabel.MaxWidth = 0;
            this.c1Chart1.DataLabel.Offset = 0;
            this.c1Chart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Stagger;
            this.c1Chart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.AddLeaderLines;
            this.c1Chart1.DataLabel.Position = C1.Chart.LabelPosition.Center;
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
            this.c1Chart1.Legend.ItemMaxWidth = 0;
            this.c1Chart1.Legend.Orientation = C1.Chart.Orientation.Vertical;
            this.c1Chart1.Legend.Position = C1.Chart.Position.Bottom;
            this.c1Chart1.Legend.Reversed = false;
            this.c1Chart1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
            this.c1Chart1.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.c1Chart1.Legend.Title = null;
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.Options.Chart = this.c1Chart1;
            elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize1.Value = 70D;
            this.c1Chart1.Options.ClusterSize = elementSize1;
            this.c1Chart1.PlotMargin = new System.Windows.Forms.Padding(0);
            this.c1Chart1.SelectedSeries = null;
            this.c1Chart1.SelectionMode = C1.Chart.ChartSelectionMode.ListBox;
            this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            series1.DataLabel = null;
            series1.Name = "test";
            series1.StackingGroup = -1;
            series1.Style.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(119)))), ((int)(((byte)(180)))));
            series1.Tooltip = null;
            this.c1Chart1.Series.Add(series1);
            this.c1Chart1.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.c1Chart1.ToolTip.Content = "";
            this.c1Chart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._KeyPress);
            this.c1Chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.c1Chart1_KeyUp);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "wmf";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname,
            this.statusDropDownCursorSerie,
            this.statusLabelCursor1Aktiv,
            this.statusLabelCursor2Aktiv});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // statusDropDownCursorSerie
            // 
            this.statusDropDownCursorSerie.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.statusDropDownCursorSerie, "statusDropDownCursorSerie");
            this.statusDropDownCursorSerie.Name = "statusDropDownCursorSerie";
            this.statusDropDownCursorSerie.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusDropDownCursorSerie_DropDownItemClicked);
            // 
            // statusLabelCursor1Aktiv
            // 
            this.statusLabelCursor1Aktiv.Name = "statusLabelCursor1Aktiv";
            resources.ApplyResources(this.statusLabelCursor1Aktiv, "statusLabelCursor1Aktiv");
            // 
            // statusLabelCursor2Aktiv
            // 
            this.statusLabelCursor2Aktiv.Name = "statusLabelCursor2Aktiv";
            resources.ApplyResources(this.statusLabelCursor2Aktiv, "statusLabelCursor2Aktiv");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSpeichern,
            this.btnCopy,
            this.btnMerken,
            this.btnEinfügen,
            this.btnEinfügenZwischenabl,
            this.btnInsertSame,
            this.btnDelete,
            this.btnTable,
            this.btnZoom,
            this.btnHelp,
            this.btnEinstellungen,
            this.btnInfo,
            this.btnZoomExtent,
            this.btnGleitenderMittelwert,
            this.toolStripSeparator2,
            this.btnGLTyp,
            this.toolStripSeparator1});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // btnSpeichern
            // 
            this.btnSpeichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // btnMerken
            // 
            this.btnMerken.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnMerken, "btnMerken");
            this.btnMerken.Name = "btnMerken";
            this.btnMerken.Click += new System.EventHandler(this.mnuRemember_Click);
            // 
            // btnEinfügen
            // 
            this.btnEinfügen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinfügen, "btnEinfügen");
            this.btnEinfügen.Name = "btnEinfügen";
            this.btnEinfügen.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // btnEinfügenZwischenabl
            // 
            this.btnEinfügenZwischenabl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinfügenZwischenabl, "btnEinfügenZwischenabl");
            this.btnEinfügenZwischenabl.Name = "btnEinfügenZwischenabl";
            this.btnEinfügenZwischenabl.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
            // 
            // btnInsertSame
            // 
            this.btnInsertSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInsertSame, "btnInsertSame");
            this.btnInsertSame.Name = "btnInsertSame";
            this.btnInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // btnTable
            // 
            this.btnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnTable, "btnTable");
            this.btnTable.Name = "btnTable";
            this.btnTable.Click += new System.EventHandler(this.mnuTable_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoom, "btnZoom");
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Click += new System.EventHandler(this.mnuZoom_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // btnEinstellungen
            // 
            this.btnEinstellungen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
            this.btnEinstellungen.Name = "btnEinstellungen";
            this.btnEinstellungen.Click += new System.EventHandler(this.mnuSkalierung_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // btnZoomExtent
            // 
            this.btnZoomExtent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZoomExtent, "btnZoomExtent");
            this.btnZoomExtent.Name = "btnZoomExtent";
            this.btnZoomExtent.Click += new System.EventHandler(this.btnZoomExtent_Click);
            // 
            // btnGleitenderMittelwert
            // 
            this.btnGleitenderMittelwert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGleitenderMittelwert, "btnGleitenderMittelwert");
            this.btnGleitenderMittelwert.Name = "btnGleitenderMittelwert";
            this.btnGleitenderMittelwert.Click += new System.EventHandler(this.btnGleitenderMittelwert_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // btnGLTyp
            // 
            this.btnGLTyp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnGLTyp, "btnGLTyp");
            this.btnGLTyp.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.btnGLTyp.Name = "btnGLTyp";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cbZeitUeberlagern
            // 
            resources.ApplyResources(this.cbZeitUeberlagern, "cbZeitUeberlagern");
            this.cbZeitUeberlagern.BackColor = System.Drawing.Color.Transparent;
            this.cbZeitUeberlagern.Name = "cbZeitUeberlagern";
            this.toolTip1.SetToolTip(this.cbZeitUeberlagern, resources.GetString("cbZeitUeberlagern.ToolTip"));
            this.cbZeitUeberlagern.UseVisualStyleBackColor = false;
            this.cbZeitUeberlagern.CheckedChanged += new System.EventHandler(this.cbZeitUeberlagern_CheckedChanged);
            // 
            // cboxScrollbar
            // 
            this.cboxScrollbar.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.cboxScrollbar, "cboxScrollbar");
            this.cboxScrollbar.Name = "cboxScrollbar";
            this.cboxScrollbar.UseVisualStyleBackColor = false;
            this.cboxScrollbar.CheckedChanged += new System.EventHandler(this.cboxScrollbar_CheckedChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolTip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            // 
            // cbDesignMode
            // 
            resources.ApplyResources(this.cbDesignMode, "cbDesignMode");
            this.cbDesignMode.BackColor = System.Drawing.Color.Transparent;
            this.cbDesignMode.Name = "cbDesignMode";
            this.toolTip1.SetToolTip(this.cbDesignMode, resources.GetString("cbDesignMode.ToolTip"));
            this.cbDesignMode.UseVisualStyleBackColor = false;
            // 
            // UcShowGraph
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbDesignMode);
            this.Controls.Add(this.cboxScrollbar);
            this.Controls.Add(this.cbZeitUeberlagern);
            this.Controls.Add(this.c1Chart1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "UcShowGraph";
            this.Load += new System.EventHandler(this.UcShowGraph_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private C1.Win.Chart.FlexChart c1Chart1;
        private System.Windows.Forms.ToolStripMenuItem mnuAktion;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuRemember;
        private System.Windows.Forms.ToolStripMenuItem mnuInsert;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertClipboard;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSpeichern;
        private System.Windows.Forms.ToolStripButton btnMerken;
        private System.Windows.Forms.ToolStripMenuItem mnuDelete;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnEinfügen;
        private System.Windows.Forms.ToolStripButton btnEinfügenZwischenabl;
        private System.Windows.Forms.ToolStripMenuItem mnuTable;
        private System.Windows.Forms.ToolStripButton btnTable;
        private System.Windows.Forms.ToolStripMenuItem mnuInsertSame;
        private System.Windows.Forms.ToolStripButton btnInsertSame;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuScrollbar;
        private System.Windows.Forms.CheckBox cbZeitUeberlagern;
        private System.Windows.Forms.ToolStripMenuItem mnuZeitUeberlagern;
        private System.Windows.Forms.CheckBox cboxScrollbar;
        private System.Windows.Forms.ToolStripDropDownButton btnGLTyp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuZoom;
        private System.Windows.Forms.ToolStripButton btnZoom;
        private System.Windows.Forms.ToolStripMenuItem mnuInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuSkalierung;
        private System.Windows.Forms.ToolStripButton btnEinstellungen;
        private C1.Win.SuperTooltip.C1SuperTooltip toolTip1;
        private System.Windows.Forms.ToolStripButton btnInfo;
        private System.Windows.Forms.CheckBox cbDesignMode;
        private System.Windows.Forms.ToolStripMenuItem messdatenEinfügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnZoomExtent;
        private System.Windows.Forms.ToolStripButton btnGleitenderMittelwert;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelCursor1Aktiv;
        private System.Windows.Forms.ToolStripDropDownButton statusDropDownCursorSerie;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelCursor2Aktiv;
    }
}
