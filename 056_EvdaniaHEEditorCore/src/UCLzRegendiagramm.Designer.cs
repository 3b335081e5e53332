namespace Evdania.HE_Editor.Core
{
    partial class UCLzRegendiagramm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzRegendiagramm));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdCopyDiagramTs = new System.Windows.Forms.ToolStripButton();
            this.cmCopyTableTS = new System.Windows.Forms.ToolStripButton();
            this.chrtRegendaten = new C1.Win.Chart.FlexChart();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdCopyDiagramTs,
            this.cmCopyTableTS});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // cmdCopyDiagramTs
            // 
            this.cmdCopyDiagramTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdCopyDiagramTs, "cmdCopyDiagramTs");
            this.cmdCopyDiagramTs.Name = "cmdCopyDiagramTs";
            this.cmdCopyDiagramTs.Click += new System.EventHandler(this.cmdCopyDiagramTs_Click);
            // 
            // cmCopyTableTS
            // 
            this.cmCopyTableTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmCopyTableTS, "cmCopyTableTS");
            this.cmCopyTableTS.Name = "cmCopyTableTS";
            this.cmCopyTableTS.Click += new System.EventHandler(this.cmCopyTableTS_Click);
            // 
            // chrtRegendaten
            // 
            this.chrtRegendaten.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
            this.chrtRegendaten.AnimationLoad.Duration = 400;
            this.chrtRegendaten.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.chrtRegendaten.AnimationLoad.Type = C1.Chart.AnimationType.All;
            this.chrtRegendaten.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.chrtRegendaten.AnimationUpdate.Duration = 400;
            this.chrtRegendaten.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.chrtRegendaten.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            this.chrtRegendaten.AxisX.AxisLine = true;
            this.chrtRegendaten.AxisX.Chart = this.chrtRegendaten;
            this.chrtRegendaten.AxisX.DataSource = null;
            this.chrtRegendaten.AxisX.Format = "dd.MM.yyyy HH:mm";
            this.chrtRegendaten.AxisX.Formatter = null;
            this.chrtRegendaten.AxisX.GroupProvider = null;
            this.chrtRegendaten.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chrtRegendaten.AxisX.GroupStyle.VerticalText = false;
            this.chrtRegendaten.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chrtRegendaten.AxisX.GroupVisibilityLevel = 0;
            this.chrtRegendaten.AxisX.MajorGrid = true;
            this.chrtRegendaten.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chrtRegendaten.AxisX.MajorGridStyle.VerticalText = false;
            this.chrtRegendaten.AxisX.MinorGridStyle.VerticalText = false;
            this.chrtRegendaten.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chrtRegendaten.AxisX.PlotAreaName = null;
            this.chrtRegendaten.AxisX.Position = C1.Chart.Position.Top;
            this.chrtRegendaten.AxisX.Style.VerticalText = false;
            this.chrtRegendaten.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chrtRegendaten.AxisX.Title = "Zeit";
            this.chrtRegendaten.AxisX.TitleStyle.VerticalText = false;
            this.chrtRegendaten.AxisY.AxisLine = true;
            this.chrtRegendaten.AxisY.Chart = this.chrtRegendaten;
            this.chrtRegendaten.AxisY.DataSource = null;
            this.chrtRegendaten.AxisY.Formatter = null;
            this.chrtRegendaten.AxisY.GroupProvider = null;
            this.chrtRegendaten.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chrtRegendaten.AxisY.GroupStyle.VerticalText = false;
            this.chrtRegendaten.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chrtRegendaten.AxisY.GroupVisibilityLevel = 0;
            this.chrtRegendaten.AxisY.MajorGrid = true;
            this.chrtRegendaten.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chrtRegendaten.AxisY.MajorGridStyle.VerticalText = false;
            this.chrtRegendaten.AxisY.MinorGridStyle.VerticalText = false;
            this.chrtRegendaten.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chrtRegendaten.AxisY.PlotAreaName = null;
            this.chrtRegendaten.AxisY.Reversed = true;
            this.chrtRegendaten.AxisY.Style.VerticalText = false;
            this.chrtRegendaten.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chrtRegendaten.AxisY.Title = "Niederschlag [mm]";
            this.chrtRegendaten.AxisY.TitleStyle.VerticalText = false;
            this.chrtRegendaten.BackColor = System.Drawing.Color.White;
            this.chrtRegendaten.DataLabel.Angle = 0;
            this.chrtRegendaten.DataLabel.Border = false;
            this.chrtRegendaten.DataLabel.BorderStyle.VerticalText = false;
            this.chrtRegendaten.DataLabel.ConnectingLine = false;
            this.chrtRegendaten.DataLabel.Content = null;
            this.chrtRegendaten.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
            this.chrtRegendaten.DataLabel.MaxAutoLabels = 100;
            this.chrtRegendaten.DataLabel.MaxLines = 0;
            this.chrtRegendaten.DataLabel.MaxWidth = 0;
            this.chrtRegendaten.DataLabel.Offset = 0;
            this.chrtRegendaten.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Show;
            this.chrtRegendaten.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
            this.chrtRegendaten.DataLabel.Position = C1.Chart.LabelPosition.None;
            this.chrtRegendaten.DataLabel.Style.VerticalText = false;
            resources.ApplyResources(this.chrtRegendaten, "chrtRegendaten");
            this.chrtRegendaten.Legend.ItemMaxWidth = 0;
            this.chrtRegendaten.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.chrtRegendaten.Legend.Position = C1.Chart.Position.Left;
            this.chrtRegendaten.Legend.Reversed = false;
            this.chrtRegendaten.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chrtRegendaten.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.chrtRegendaten.Legend.Title = null;
            this.chrtRegendaten.Name = "chrtRegendaten";
            elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize1.Value = 100D;
            this.chrtRegendaten.Options.ClusterSize = elementSize1;
            this.chrtRegendaten.PlotMargin = new System.Windows.Forms.Padding(0);
            this.chrtRegendaten.PlotStyle.VerticalText = false;
            this.chrtRegendaten.SelectedSeries = null;
            this.chrtRegendaten.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.chrtRegendaten.SelectionStyle.VerticalText = false;
            series1.DataLabel = null;
            series1.StackingGroup = -1;
            series1.Style.FillColor = System.Drawing.Color.Red;
            series1.Style.StrokeColor = System.Drawing.Color.Black;
            series1.Style.VerticalText = false;
            series1.SymbolStyle.VerticalText = false;
            series1.Tooltip = null;
            this.chrtRegendaten.Series.Add(series1);
            this.chrtRegendaten.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chrtRegendaten.ToolTip.Content = "";
            // 
            // UCLzRegendiagramm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chrtRegendaten);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UCLzRegendiagramm";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton cmdCopyDiagramTs;
        private C1.Win.Chart.FlexChart chrtRegendaten;
        private System.Windows.Forms.ToolStripButton cmCopyTableTS;
    }
}
