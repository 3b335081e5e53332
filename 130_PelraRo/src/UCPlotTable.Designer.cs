namespace PelraRo
{
    partial class UCPlotTable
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPlotTable));
            C1.Chart.ElementSize elementSize5 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.btnUmwandlung = new System.Windows.Forms.Button();
            this.btnSort = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.btnAppend = new System.Windows.Forms.Button();
            this.gridDaten = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.btnInsertClipboard = new System.Windows.Forms.Button();
            this.chartDaten = new C1.Win.Chart.FlexChart();
            this.cmdSavePichture = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rangeSelector = new UCRangeSelector();
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDaten)).BeginInit();
            this.SuspendLayout();
            // 
            // btnUmwandlung
            // 
            resources.ApplyResources(this.btnUmwandlung, "btnUmwandlung");
            this.btnUmwandlung.Name = "btnUmwandlung";
            this.btnUmwandlung.UseVisualStyleBackColor = true;
            this.btnUmwandlung.Click += new System.EventHandler(this.btnUmwandlung_Click);
            // 
            // btnSort
            // 
            resources.ApplyResources(this.btnSort, "btnSort");
            this.btnSort.Name = "btnSort";
            this.toolTip1.SetToolTip(this.btnSort, resources.GetString("btnSort.ToolTip"));
            this.btnSort.UseVisualStyleBackColor = true;
            this.btnSort.Click += new System.EventHandler(this.btnSort_Click);
            // 
            // btnInsert
            // 
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.btnInsert.Name = "btnInsert";
            this.toolTip1.SetToolTip(this.btnInsert, resources.GetString("btnInsert.ToolTip"));
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // cmdCopy
            // 
            resources.ApplyResources(this.cmdCopy, "cmdCopy");
            this.cmdCopy.Name = "cmdCopy";
            this.toolTip1.SetToolTip(this.cmdCopy, resources.GetString("cmdCopy.ToolTip"));
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            this.toolTip1.SetToolTip(this.cmdDelete, resources.GetString("cmdDelete.ToolTip"));
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // btnAppend
            // 
            resources.ApplyResources(this.btnAppend, "btnAppend");
            this.btnAppend.Name = "btnAppend";
            this.toolTip1.SetToolTip(this.btnAppend, resources.GetString("btnAppend.ToolTip"));
            this.btnAppend.UseVisualStyleBackColor = true;
            this.btnAppend.Click += new System.EventHandler(this.btnAppend_Click);
            // 
            // gridDaten
            // 
            resources.ApplyResources(this.gridDaten, "gridDaten");
            this.gridDaten.Name = "gridDaten";
            this.gridDaten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridDaten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridDaten.PreviewInfo.ZoomFactor = 75D;
            this.gridDaten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.DefaultPrinter;
            this.gridDaten.PrintInfo.MeasurementPrinterName = null;
            this.gridDaten.PropBag = resources.GetString("gridDaten.PropBag");
            this.gridDaten.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.gridDaten_AfterColUpdate);
            this.gridDaten.AfterUpdate += new System.EventHandler(this.gridDaten_AfterUpdate);
            // 
            // btnInsertClipboard
            // 
            resources.ApplyResources(this.btnInsertClipboard, "btnInsertClipboard");
            this.btnInsertClipboard.Name = "btnInsertClipboard";
            this.toolTip1.SetToolTip(this.btnInsertClipboard, resources.GetString("btnInsertClipboard.ToolTip"));
            this.btnInsertClipboard.UseVisualStyleBackColor = true;
            this.btnInsertClipboard.Click += new System.EventHandler(this.btnInsertClipboard_Click);
            // 
            // chartDaten
            // 
            resources.ApplyResources(this.chartDaten, "chartDaten");
            this.chartDaten.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            ((C1.Chart.AnimationOptions)(this.chartDaten.AnimationLoad)).Duration = 400;
            ((C1.Chart.AnimationOptions)(this.chartDaten.AnimationLoad)).Easing = C1.Chart.Easing.Linear;
            ((C1.Chart.AnimationOptions)(this.chartDaten.AnimationLoad)).Type = C1.Chart.AnimationType.Wipe;
            this.chartDaten.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.chartDaten.AnimationUpdate.Duration = 400;
            this.chartDaten.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.chartDaten.AnimationUpdate.Type = C1.Chart.AnimationType.Wipe;
            this.chartDaten.AxisX.AxisLine = true;
            this.chartDaten.AxisX.Chart = this.chartDaten;
            this.chartDaten.AxisX.DataSource = null;
            this.chartDaten.AxisX.Formatter = null;
            this.chartDaten.AxisX.GroupProvider = null;
            this.chartDaten.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chartDaten.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartDaten.AxisX.GroupVisibilityLevel = 0;
            this.chartDaten.AxisX.PlotAreaName = null;
            this.chartDaten.AxisX.Position = C1.Chart.Position.Bottom;
            this.chartDaten.AxisX.Style.StrokeColor = System.Drawing.Color.Black;
            this.chartDaten.AxisX.TimeUnit = C1.Chart.TimeUnits.Automatic;
            this.chartDaten.AxisX.Title = "Zeit";
            this.chartDaten.AxisY.AxisLine = true;
            this.chartDaten.AxisY.Chart = this.chartDaten;
            this.chartDaten.AxisY.DataSource = null;
            this.chartDaten.AxisY.Formatter = null;
            this.chartDaten.AxisY.GroupProvider = null;
            this.chartDaten.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chartDaten.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartDaten.AxisY.GroupVisibilityLevel = 0;
            this.chartDaten.AxisY.MajorGrid = true;
            this.chartDaten.AxisY.MajorTickMarks = C1.Chart.TickMark.Outside;
            this.chartDaten.AxisY.PlotAreaName = null;
            this.chartDaten.AxisY.Position = C1.Chart.Position.Left;
            this.chartDaten.AxisY.TimeUnit = C1.Chart.TimeUnits.Automatic;
            this.chartDaten.BackColor = System.Drawing.SystemColors.Control;
            this.chartDaten.Binding = "Value";
            this.chartDaten.BindingX = "Key";
            this.chartDaten.ChartType = C1.Chart.ChartType.Line;
            this.chartDaten.DataLabel.Angle = 0;
            this.chartDaten.DataLabel.Border = false;
            this.chartDaten.DataLabel.ConnectingLine = false;
            this.chartDaten.DataLabel.Content = null;
            this.chartDaten.DataLabel.ContentOptions = C1.Chart.ContentOptions.PointValues;
            this.chartDaten.DataLabel.MaxAutoLabels = 100;
            this.chartDaten.DataLabel.MaxLines = 0;
            this.chartDaten.DataLabel.MaxWidth = 0;
            this.chartDaten.DataLabel.Offset = 0;
            this.chartDaten.DataLabel.Overlapping = C1.Chart.LabelOverlapping.ShowAll;
            this.chartDaten.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.Automatic;
            this.chartDaten.DataLabel.Position = C1.Chart.LabelPosition.Auto;
            this.chartDaten.Legend.ItemMaxWidth = 0;
            this.chartDaten.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.chartDaten.Legend.Position = C1.Chart.Position.None;
            this.chartDaten.Legend.Reversed = false;
            this.chartDaten.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chartDaten.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.chartDaten.Legend.Title = null;
            this.chartDaten.Name = "chartDaten";
            this.chartDaten.Options.Chart = this.chartDaten;
            elementSize5.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize5.Value = 70D;
            this.chartDaten.Options.ClusterSize = elementSize5;
            this.chartDaten.PlotMargin = new System.Windows.Forms.Padding(0);
            this.chartDaten.SelectedSeries = null;
            this.chartDaten.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            series1.DataLabel = null;
            series1.Name = "Series 1";
            series1.StackingGroup = -1;
            series1.SymbolSize = 0;
            series1.Tooltip = null;
            this.chartDaten.Series.Add(series1);
            this.chartDaten.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chartDaten.ToolTip.Content = "{value:0.0000}";
            // 
            // cmdSavePichture
            // 
            resources.ApplyResources(this.cmdSavePichture, "cmdSavePichture");
            this.cmdSavePichture.Name = "cmdSavePichture";
            this.cmdSavePichture.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdSavePichture, resources.GetString("cmdSavePichture.ToolTip"));
            this.cmdSavePichture.UseVisualStyleBackColor = true;
            this.cmdSavePichture.Click += new System.EventHandler(this.cmdSavePicture_Click);
            // 
            // rangeSelector
            // 
            resources.ApplyResources(this.rangeSelector, "rangeSelector");
            this.rangeSelector.Name = "rangeSelector";
            // 
            // UCPlotTable
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnUmwandlung);
            this.Controls.Add(this.btnSort);
            this.Controls.Add(this.btnInsert);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.rangeSelector);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.btnAppend);
            this.Controls.Add(this.gridDaten);
            this.Controls.Add(this.btnInsertClipboard);
            this.Controls.Add(this.chartDaten);
            this.Controls.Add(this.cmdSavePichture);
            resources.ApplyResources(this, "$this");
            this.Name = "UCPlotTable";
            ((System.ComponentModel.ISupportInitialize)(this.gridDaten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartDaten)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnUmwandlung;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnSort;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button cmdCopy;
        private UCRangeSelector rangeSelector;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button btnAppend;
        private C1.Win.TrueDBGrid.C1TrueDBGrid gridDaten;
        private System.Windows.Forms.Button btnInsertClipboard;
        private C1.Win.Chart.FlexChart chartDaten;
        private System.Windows.Forms.Button cmdSavePichture;

    }
}
