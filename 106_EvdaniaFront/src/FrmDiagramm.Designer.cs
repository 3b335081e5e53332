namespace Evdania.Front
{
    partial class FrmDiagramm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDiagramm));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.c1Chart1 = new C1.Win.Chart.FlexChart();
            this.tbMain = new System.Windows.Forms.ToolStrip();
            this.cmdToolbarRefresh = new System.Windows.Forms.ToolStripButton();
            this.ddcmdSchaechte = new System.Windows.Forms.ToolStripDropDownButton();
            this.ddcmdSchaechteWasserstand = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdSchaechteZufluss = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdSchaechteUeberstau = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdHaltungen = new System.Windows.Forms.ToolStripDropDownButton();
            this.ddcmdHaltungenDurchfluss = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdHaltungenGeschwgk = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdHaltungenHoben = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdHaltungenHunten = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdAnsicht = new System.Windows.Forms.ToolStripDropDownButton();
            this.ddcmdAutoAktualis = new System.Windows.Forms.ToolStripMenuItem();
            this.ddcmdHelp = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.tbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1Chart1
            // 
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
            this.c1Chart1.AnimationLoad.Direction = C1.Chart.AnimationDirection.XY;
            this.c1Chart1.AnimationLoad.Duration = 400;
            this.c1Chart1.AnimationLoad.Easing = C1.Chart.Easing.Swing;
            this.c1Chart1.AnimationLoad.Type = C1.Chart.AnimationType.Transform;
            this.c1Chart1.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.c1Chart1.AnimationUpdate.Duration = 400;
            this.c1Chart1.AnimationUpdate.Easing = C1.Chart.Easing.Swing;
            this.c1Chart1.AnimationUpdate.Type = C1.Chart.AnimationType.Transform;
            this.c1Chart1.AxisX.AxisLine = true;
            this.c1Chart1.AxisX.Chart = this.c1Chart1;
            this.c1Chart1.AxisX.DataSource = null;
            this.c1Chart1.AxisX.Format = "HH:mm";
            this.c1Chart1.AxisX.GroupProvider = null;
            this.c1Chart1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.Line;
            this.c1Chart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Outer;
            this.c1Chart1.AxisX.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisX.LabelMax = false;
            this.c1Chart1.AxisX.LabelMin = false;
            this.c1Chart1.AxisX.MajorGrid = true;
            this.c1Chart1.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.c1Chart1.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisX.PlotAreaName = null;
            this.c1Chart1.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisX.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisX.TimeUnit = C1.Chart.TimeUnits.Hour;
            this.c1Chart1.AxisX.Title = "Zeit";
            this.c1Chart1.AxisY.AxisLine = true;
            this.c1Chart1.AxisY.Chart = this.c1Chart1;
            this.c1Chart1.AxisY.DataSource = null;
            this.c1Chart1.AxisY.GroupProvider = null;
            this.c1Chart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.Line;
            this.c1Chart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Outer;
            this.c1Chart1.AxisY.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisY.LabelMax = false;
            this.c1Chart1.AxisY.LabelMin = false;
            this.c1Chart1.AxisY.MajorGrid = true;
            this.c1Chart1.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.c1Chart1.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.c1Chart1.AxisY.PlotAreaName = null;
            this.c1Chart1.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisY.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisY.TimeUnit = C1.Chart.TimeUnits.Hour;
            this.c1Chart1.AxisY.Title = "Durchfluss [cbm/s]";
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.DataLabel.Angle = 0;
            this.c1Chart1.DataLabel.Border = false;
            this.c1Chart1.DataLabel.ConnectingLine = false;
            this.c1Chart1.DataLabel.Content = null;
            this.c1Chart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
            this.c1Chart1.DataLabel.MaxAutoLabels = 100;
            this.c1Chart1.DataLabel.MaxLines = 0;
            this.c1Chart1.DataLabel.MaxWidth = 0;
            this.c1Chart1.DataLabel.Offset = 0;
            this.c1Chart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
            this.c1Chart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.VertOverlap;
            this.c1Chart1.DataLabel.Position = C1.Chart.LabelPosition.Center;
            this.c1Chart1.Legend.ItemMaxWidth = 0;
            this.c1Chart1.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.c1Chart1.Legend.Position = C1.Chart.Position.Right;
            this.c1Chart1.Legend.Reversed = false;
            this.c1Chart1.Legend.ScrollBars = C1.Chart.LegendScrollBars.Auto;
            this.c1Chart1.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            this.c1Chart1.Legend.Title = null;
            this.c1Chart1.Name = "c1Chart1";
            elementSize1.SizeType = C1.Chart.ElementSizeType.Absolute;
            elementSize1.Value = 70D;
            this.c1Chart1.Options.ClusterSize = elementSize1;
            this.c1Chart1.PlotMargin = new System.Windows.Forms.Padding(0);
            this.c1Chart1.PlotStyle.FillColor = System.Drawing.Color.White;
            this.c1Chart1.SelectedSeries = null;
            this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            series1.ChartType = C1.Chart.ChartType.Line;
            series1.DataLabel = null;
            series1.StackingGroup = -1;
            series1.Tooltip = null;
            this.c1Chart1.Series.Add(series1);
            this.c1Chart1.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.c1Chart1.ToolTip.Content = "";
            // 
            // tbMain
            // 
            this.tbMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdToolbarRefresh,
            this.ddcmdSchaechte,
            this.ddcmdHaltungen,
            this.ddcmdAnsicht,
            this.ddcmdHelp});
            resources.ApplyResources(this.tbMain, "tbMain");
            this.tbMain.Name = "tbMain";
            // 
            // cmdToolbarRefresh
            // 
            this.cmdToolbarRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdToolbarRefresh, "cmdToolbarRefresh");
            this.cmdToolbarRefresh.Name = "cmdToolbarRefresh";
            this.cmdToolbarRefresh.Click += new System.EventHandler(this.cmdToolbarRefresh_Click);
            // 
            // ddcmdSchaechte
            // 
            this.ddcmdSchaechte.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddcmdSchaechteWasserstand,
            this.ddcmdSchaechteZufluss,
            this.ddcmdSchaechteUeberstau});
            resources.ApplyResources(this.ddcmdSchaechte, "ddcmdSchaechte");
            this.ddcmdSchaechte.Name = "ddcmdSchaechte";
            // 
            // ddcmdSchaechteWasserstand
            // 
            this.ddcmdSchaechteWasserstand.Checked = true;
            this.ddcmdSchaechteWasserstand.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ddcmdSchaechteWasserstand.Name = "ddcmdSchaechteWasserstand";
            resources.ApplyResources(this.ddcmdSchaechteWasserstand, "ddcmdSchaechteWasserstand");
            this.ddcmdSchaechteWasserstand.Click += new System.EventHandler(this.ddcmdSchaechteWasserstand_Click);
            // 
            // ddcmdSchaechteZufluss
            // 
            this.ddcmdSchaechteZufluss.Name = "ddcmdSchaechteZufluss";
            resources.ApplyResources(this.ddcmdSchaechteZufluss, "ddcmdSchaechteZufluss");
            this.ddcmdSchaechteZufluss.Click += new System.EventHandler(this.ddcmdSchaechteZufluss_Click);
            // 
            // ddcmdSchaechteUeberstau
            // 
            this.ddcmdSchaechteUeberstau.Name = "ddcmdSchaechteUeberstau";
            resources.ApplyResources(this.ddcmdSchaechteUeberstau, "ddcmdSchaechteUeberstau");
            this.ddcmdSchaechteUeberstau.Click += new System.EventHandler(this.ddcmdSchaechteUeberstau_Click);
            // 
            // ddcmdHaltungen
            // 
            this.ddcmdHaltungen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddcmdHaltungenDurchfluss,
            this.ddcmdHaltungenGeschwgk,
            this.ddcmdHaltungenHoben,
            this.ddcmdHaltungenHunten});
            resources.ApplyResources(this.ddcmdHaltungen, "ddcmdHaltungen");
            this.ddcmdHaltungen.Name = "ddcmdHaltungen";
            // 
            // ddcmdHaltungenDurchfluss
            // 
            this.ddcmdHaltungenDurchfluss.Checked = true;
            this.ddcmdHaltungenDurchfluss.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ddcmdHaltungenDurchfluss.Name = "ddcmdHaltungenDurchfluss";
            resources.ApplyResources(this.ddcmdHaltungenDurchfluss, "ddcmdHaltungenDurchfluss");
            this.ddcmdHaltungenDurchfluss.Click += new System.EventHandler(this.ddcmdHaltungenDurchfluss_Click);
            // 
            // ddcmdHaltungenGeschwgk
            // 
            this.ddcmdHaltungenGeschwgk.Name = "ddcmdHaltungenGeschwgk";
            resources.ApplyResources(this.ddcmdHaltungenGeschwgk, "ddcmdHaltungenGeschwgk");
            this.ddcmdHaltungenGeschwgk.Click += new System.EventHandler(this.ddcmdHaltungenGeschwgk_Click);
            // 
            // ddcmdHaltungenHoben
            // 
            this.ddcmdHaltungenHoben.Name = "ddcmdHaltungenHoben";
            resources.ApplyResources(this.ddcmdHaltungenHoben, "ddcmdHaltungenHoben");
            this.ddcmdHaltungenHoben.Click += new System.EventHandler(this.ddcmdHaltungenHoben_Click);
            // 
            // ddcmdHaltungenHunten
            // 
            this.ddcmdHaltungenHunten.Name = "ddcmdHaltungenHunten";
            resources.ApplyResources(this.ddcmdHaltungenHunten, "ddcmdHaltungenHunten");
            this.ddcmdHaltungenHunten.Click += new System.EventHandler(this.ddcmdHaltungenHunten_Click);
            // 
            // ddcmdAnsicht
            // 
            this.ddcmdAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddcmdAnsicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddcmdAutoAktualis});
            resources.ApplyResources(this.ddcmdAnsicht, "ddcmdAnsicht");
            this.ddcmdAnsicht.Name = "ddcmdAnsicht";
            // 
            // ddcmdAutoAktualis
            // 
            this.ddcmdAutoAktualis.Name = "ddcmdAutoAktualis";
            resources.ApplyResources(this.ddcmdAutoAktualis, "ddcmdAutoAktualis");
            this.ddcmdAutoAktualis.Click += new System.EventHandler(this.ddcmdAutoAktualis_Click);
            // 
            // ddcmdHelp
            // 
            this.ddcmdHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ddcmdHelp, "ddcmdHelp");
            this.ddcmdHelp.Name = "ddcmdHelp";
            this.ddcmdHelp.Click += new System.EventHandler(this.ddcmdHelp_Click);
            // 
            // FrmDiagramm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbMain);
            this.Controls.Add(this.c1Chart1);
            this.Name = "FrmDiagramm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDiagramm_FormClosing);
            this.Load += new System.EventHandler(this.FrmDiagramm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.tbMain.ResumeLayout(false);
            this.tbMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private C1.Win.Chart.FlexChart c1Chart1;
        private System.Windows.Forms.ToolStrip tbMain;
        private System.Windows.Forms.ToolStripDropDownButton ddcmdSchaechte;
        private System.Windows.Forms.ToolStripMenuItem ddcmdSchaechteWasserstand;
        private System.Windows.Forms.ToolStripMenuItem ddcmdSchaechteZufluss;
        private System.Windows.Forms.ToolStripMenuItem ddcmdSchaechteUeberstau;
        private System.Windows.Forms.ToolStripDropDownButton ddcmdHaltungen;
        private System.Windows.Forms.ToolStripMenuItem ddcmdHaltungenDurchfluss;
        private System.Windows.Forms.ToolStripMenuItem ddcmdHaltungenGeschwgk;
        private System.Windows.Forms.ToolStripMenuItem ddcmdHaltungenHoben;
        private System.Windows.Forms.ToolStripMenuItem ddcmdHaltungenHunten;
        private System.Windows.Forms.ToolStripButton cmdToolbarRefresh;
        private System.Windows.Forms.ToolStripDropDownButton ddcmdAnsicht;
        private System.Windows.Forms.ToolStripMenuItem ddcmdAutoAktualis;
        private System.Windows.Forms.ToolStripButton ddcmdHelp;
    }
}
