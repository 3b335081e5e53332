using System;

namespace Evdania.Viewer.Core
{
    partial class UcShowBalken
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public class BalkenElement
        {
            public int Index { get; set; }
            public double MaxWert { get; set; }
            public double Wert { get; set; }
            public double YMax { get { return MaxWert - Wert; } }
            public bool Anzeigen { get; set; }
        }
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
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowBalken));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            C1.Win.Chart.Series series2 = new C1.Win.Chart.Series();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTable = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBalkenauswahl = new System.Windows.Forms.ToolStripMenuItem();
            this.c1Chart1 = new C1.Win.Chart.FlexChart();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnTable = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.lblGruppen = new System.Windows.Forms.ToolStripLabel();
            this.cbGruppen = new System.Windows.Forms.ToolStripComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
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
            this.mnuTable,
            this.mnuBalkenauswahl});
            this.mnuAktion.Name = "mnuAktion";
            resources.ApplyResources(this.mnuAktion, "mnuAktion");
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            resources.ApplyResources(this.mnuSave, "mnuSave");
            this.mnuSave.Click += new System.EventHandler(mnuSave_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuTable
            // 
            this.mnuTable.Name = "mnuTable";
            resources.ApplyResources(this.mnuTable, "mnuTable");
            // 
            // mnuBalkenauswahl
            // 
            this.mnuBalkenauswahl.Name = "mnuBalkenauswahl";
            resources.ApplyResources(this.mnuBalkenauswahl, "mnuBalkenauswahl");
            this.mnuBalkenauswahl.Click += new System.EventHandler(this.mnuBalkenauswahl_Click);
            // 
            // c1Chart1
            // 
            this.c1Chart1.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
            this.c1Chart1.AnimationLoad.Duration = 400;
            this.c1Chart1.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.c1Chart1.AnimationLoad.Type = C1.Chart.AnimationType.All;
            this.c1Chart1.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.c1Chart1.AnimationUpdate.Duration = 400;
            this.c1Chart1.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.c1Chart1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            this.c1Chart1.AxisX.AxisLine = true;
            this.c1Chart1.AxisX.Chart = this.c1Chart1;
            this.c1Chart1.AxisX.DataSource = null;
            this.c1Chart1.AxisX.Formatter = null;
            this.c1Chart1.AxisX.GroupProvider = null;
            this.c1Chart1.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.c1Chart1.AxisX.GroupStyle.VerticalText = false;
            this.c1Chart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisX.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisX.MajorGridStyle.VerticalText = false;
            this.c1Chart1.AxisX.MinorGridStyle.VerticalText = false;
            this.c1Chart1.AxisX.PlotAreaName = null;
            this.c1Chart1.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisX.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisX.Style.VerticalText = false;
            this.c1Chart1.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            this.c1Chart1.AxisX.Title = "PlatzhalterWerte";
            this.c1Chart1.AxisX.TitleStyle.VerticalText = false;
            this.c1Chart1.AxisY.AxisLine = true;
            this.c1Chart1.AxisY.Chart = this.c1Chart1;
            this.c1Chart1.AxisY.DataSource = null;
            this.c1Chart1.AxisY.Formatter = null;
            this.c1Chart1.AxisY.GroupProvider = null;
            this.c1Chart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.c1Chart1.AxisY.GroupStyle.VerticalText = false;
            this.c1Chart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisY.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisY.MajorGridStyle.VerticalText = false;
            this.c1Chart1.AxisY.MinorGridStyle.VerticalText = false;
            this.c1Chart1.AxisY.PlotAreaName = null;
            this.c1Chart1.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.c1Chart1.AxisY.Style.StrokeWidth = 2F;
            this.c1Chart1.AxisY.Style.VerticalText = false;
            this.c1Chart1.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            this.c1Chart1.AxisY.Title = "PlatzhalterBauwerke";
            this.c1Chart1.AxisY.TitleStyle.VerticalText = false;
            this.c1Chart1.BackColor = System.Drawing.Color.White;
            this.c1Chart1.ChartType = C1.Chart.ChartType.Bar;
            this.c1Chart1.DataLabel.Angle = 0;
            this.c1Chart1.DataLabel.Border = false;
            this.c1Chart1.DataLabel.BorderStyle.VerticalText = false;
            this.c1Chart1.DataLabel.ConnectingLine = false;
            this.c1Chart1.DataLabel.Content = null;
            this.c1Chart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.Trim;
            this.c1Chart1.DataLabel.MaxAutoLabels = 100;
            this.c1Chart1.DataLabel.MaxLines = 0;
            this.c1Chart1.DataLabel.MaxWidth = 0;
            this.c1Chart1.DataLabel.Offset = 0;
            this.c1Chart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Auto;
            this.c1Chart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
            this.c1Chart1.DataLabel.Position = C1.Chart.LabelPosition.None;
            this.c1Chart1.DataLabel.Style.VerticalText = false;
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
            this.c1Chart1.Legend.ItemMaxWidth = 0;
            this.c1Chart1.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.c1Chart1.Legend.Position = C1.Chart.Position.Left;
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
            this.c1Chart1.PlotStyle.VerticalText = false;
            this.c1Chart1.SelectedSeries = null;
            this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.c1Chart1.SelectionStyle.VerticalText = false;
            series1.DataLabel = null;
            series1.StackingGroup = -1;
            series1.Style.FillColor = System.Drawing.Color.Cyan;
            series1.Style.StrokeColor = System.Drawing.Color.Black;
            series1.Style.VerticalText = false;
            series1.SymbolStyle.VerticalText = false;
            series1.Tooltip = null;
            series2.DataLabel = null;
            series2.StackingGroup = -1;
            series2.Style.FillColor = System.Drawing.Color.LightGray;
            series2.Style.StrokeColor = System.Drawing.Color.Black;
            series2.Style.VerticalText = false;
            series2.SymbolStyle.VerticalText = false;
            series2.Tooltip = null;
            this.c1Chart1.Series.Add(series1);
            this.c1Chart1.Series.Add(series2);
            this.c1Chart1.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.c1Chart1.Stacking = C1.Chart.Stacking.Stacked;
            this.c1Chart1.ToolTip.Content = "";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "wmf";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSpeichern,
            this.btnCopy,
            this.btnTable,
            this.btnHelp,
            this.lblGruppen,
            this.cbGruppen});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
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
            // btnTable
            // 
            this.btnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnTable, "btnTable");
            this.btnTable.Name = "btnTable";
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // lblGruppen
            // 
            this.lblGruppen.Name = "lblGruppen";
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            // 
            // cbGruppen
            // 
            this.cbGruppen.Name = "cbGruppen";
            resources.ApplyResources(this.cbGruppen, "cbGruppen");
            this.cbGruppen.DropDown += new System.EventHandler(this.cbGruppen_DropDown);
            this.cbGruppen.SelectedIndexChanged += new System.EventHandler(this.cbGruppen_SelectedIndexChanged);
            this.cbGruppen.EnabledChanged += new System.EventHandler(this.cbGruppen_EnabledChanged);
            // 
            // UcShowBalken
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.c1Chart1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "UcShowBalken";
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
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnSpeichern;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuTable;
        private System.Windows.Forms.ToolStripButton btnTable;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem mnuBalkenauswahl;
        private System.Windows.Forms.ToolStripLabel lblGruppen;
        private System.Windows.Forms.ToolStripComboBox cbGruppen;
    }
}
