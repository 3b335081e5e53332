namespace Evdania.HE_Editor.Core;

partial class UCSpeicherVolumenTabelle
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSpeicherVolumenTabelle));
        C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
        C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
        C1.Chart.ElementSize elementSize2 = new C1.Chart.ElementSize();
        C1.Win.Chart.Series series2 = new C1.Win.Chart.Series();
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        speicherschachthoehenGrid1 = new SpeicherschachthoehenGrid(components);
        tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        c1ChartHoeheVolumen = new C1.Win.Chart.FlexChart();
        c1ChartHoeheFlaeche = new C1.Win.Chart.FlexChart();
        tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        lblSohlhoehe = new System.Windows.Forms.Label();
        lblGelaendehoehe = new System.Windows.Forms.Label();
        tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
        cmdCopy = new System.Windows.Forms.Button();
        cmdPaste = new System.Windows.Forms.Button();
        button2 = new System.Windows.Forms.Button();
        toolTip1 = new System.Windows.Forms.ToolTip(components);
        tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)speicherschachthoehenGrid1).BeginInit();
        tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)c1ChartHoeheVolumen).BeginInit();
        ((System.ComponentModel.ISupportInitialize)c1ChartHoeheFlaeche).BeginInit();
        tableLayoutPanel3.SuspendLayout();
        tableLayoutPanel4.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
        tableLayoutPanel1.Controls.Add(speicherschachthoehenGrid1, 0, 1);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 3);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 0);
        tableLayoutPanel1.Controls.Add(tableLayoutPanel4, 0, 2);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        // 
        // speicherschachthoehenGrid1
        // 
        resources.ApplyResources(speicherschachthoehenGrid1, "speicherschachthoehenGrid1");
        speicherschachthoehenGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
        speicherschachthoehenGrid1.Images.Add((System.Drawing.Image)resources.GetObject("speicherschachthoehenGrid1.Images"));
        speicherschachthoehenGrid1.Images.Add((System.Drawing.Image)resources.GetObject("speicherschachthoehenGrid1.Images1"));
        speicherschachthoehenGrid1.EvdaniaCaptions = new string[1];
        speicherschachthoehenGrid1.EvdaniaDataMember = "Tabelle";
        speicherschachthoehenGrid1.Name = "speicherschachthoehenGrid1";
        speicherschachthoehenGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
        speicherschachthoehenGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
        speicherschachthoehenGrid1.PreviewInfo.ZoomFactor = 75D;
        speicherschachthoehenGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
        speicherschachthoehenGrid1.PrintInfo.MeasurementPrinterName = null;
        speicherschachthoehenGrid1.PropBag = resources.GetString("speicherschachthoehenGrid1.PropBag");
        speicherschachthoehenGrid1.Enter += speicherschachthoehenGrid1_Enter;
        // 
        // tableLayoutPanel2
        // 
        resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
        tableLayoutPanel2.Controls.Add(c1ChartHoeheVolumen, 0, 0);
        tableLayoutPanel2.Controls.Add(c1ChartHoeheFlaeche, 0, 0);
        tableLayoutPanel2.Name = "tableLayoutPanel2";
        // 
        // c1ChartHoeheVolumen
        // 
        c1ChartHoeheVolumen.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
        c1ChartHoeheVolumen.AnimationLoad.Duration = 400;
        c1ChartHoeheVolumen.AnimationLoad.Easing = C1.Chart.Easing.Linear;
        c1ChartHoeheVolumen.AnimationLoad.Type = C1.Chart.AnimationType.All;
        c1ChartHoeheVolumen.AnimationSettings = C1.Chart.AnimationSettings.None;
        c1ChartHoeheVolumen.AnimationUpdate.Duration = 400;
        c1ChartHoeheVolumen.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
        c1ChartHoeheVolumen.AnimationUpdate.Type = C1.Chart.AnimationType.All;
        c1ChartHoeheVolumen.AxisX.AxisLine = true;
        c1ChartHoeheVolumen.AxisX.Chart = c1ChartHoeheVolumen;
        c1ChartHoeheVolumen.AxisX.DataSource = null;
        c1ChartHoeheVolumen.AxisX.Formatter = null;
        c1ChartHoeheVolumen.AxisX.GroupProvider = null;
        c1ChartHoeheVolumen.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
        c1ChartHoeheVolumen.AxisX.GroupStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
        c1ChartHoeheVolumen.AxisX.GroupVisibilityLevel = 0;
        c1ChartHoeheVolumen.AxisX.MajorGrid = true;
        c1ChartHoeheVolumen.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(224, 224, 224);
        c1ChartHoeheVolumen.AxisX.MajorGridStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisX.MinorGridStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisX.MinorTickMarks = C1.Chart.TickMark.Inside;
        c1ChartHoeheVolumen.AxisX.PlotAreaName = null;
        c1ChartHoeheVolumen.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
        c1ChartHoeheVolumen.AxisX.Style.StrokeWidth = 2F;
        c1ChartHoeheVolumen.AxisX.Style.VerticalText = false;
        c1ChartHoeheVolumen.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
        c1ChartHoeheVolumen.AxisX.TitleStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisY.AxisLine = true;
        c1ChartHoeheVolumen.AxisY.Chart = c1ChartHoeheVolumen;
        c1ChartHoeheVolumen.AxisY.DataSource = null;
        c1ChartHoeheVolumen.AxisY.Formatter = null;
        c1ChartHoeheVolumen.AxisY.GroupProvider = null;
        c1ChartHoeheVolumen.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
        c1ChartHoeheVolumen.AxisY.GroupStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
        c1ChartHoeheVolumen.AxisY.GroupVisibilityLevel = 0;
        c1ChartHoeheVolumen.AxisY.MajorGrid = true;
        c1ChartHoeheVolumen.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(224, 224, 224);
        c1ChartHoeheVolumen.AxisY.MajorGridStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisY.MinorGridStyle.VerticalText = false;
        c1ChartHoeheVolumen.AxisY.MinorTickMarks = C1.Chart.TickMark.None;
        c1ChartHoeheVolumen.AxisY.PlotAreaName = null;
        c1ChartHoeheVolumen.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
        c1ChartHoeheVolumen.AxisY.Style.StrokeWidth = 2F;
        c1ChartHoeheVolumen.AxisY.Style.VerticalText = false;
        c1ChartHoeheVolumen.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
        c1ChartHoeheVolumen.AxisY.TitleStyle.VerticalText = false;
        c1ChartHoeheVolumen.BackColor = System.Drawing.Color.White;
        c1ChartHoeheVolumen.ChartType = C1.Chart.ChartType.Scatter;
        c1ChartHoeheVolumen.DataLabel.Angle = 0;
        c1ChartHoeheVolumen.DataLabel.Border = false;
        c1ChartHoeheVolumen.DataLabel.BorderStyle.VerticalText = false;
        c1ChartHoeheVolumen.DataLabel.ConnectingLine = false;
        c1ChartHoeheVolumen.DataLabel.Content = null;
        c1ChartHoeheVolumen.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
        c1ChartHoeheVolumen.DataLabel.MaxAutoLabels = 100;
        c1ChartHoeheVolumen.DataLabel.MaxLines = 0;
        c1ChartHoeheVolumen.DataLabel.MaxWidth = 0;
        c1ChartHoeheVolumen.DataLabel.Offset = 0;
        c1ChartHoeheVolumen.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
        c1ChartHoeheVolumen.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
        c1ChartHoeheVolumen.DataLabel.Position = C1.Chart.LabelPosition.None;
        c1ChartHoeheVolumen.DataLabel.Style.VerticalText = false;
        resources.ApplyResources(c1ChartHoeheVolumen, "c1ChartHoeheVolumen");
        c1ChartHoeheVolumen.Legend.ItemMaxWidth = 0;
        c1ChartHoeheVolumen.Legend.Orientation = C1.Chart.Orientation.Auto;
        c1ChartHoeheVolumen.Legend.Position = C1.Chart.Position.Left;
        c1ChartHoeheVolumen.Legend.Reversed = false;
        c1ChartHoeheVolumen.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
        c1ChartHoeheVolumen.Legend.TextWrapping = C1.Chart.TextWrapping.None;
        c1ChartHoeheVolumen.Legend.Title = null;
        c1ChartHoeheVolumen.Name = "c1ChartHoeheVolumen";
        elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
        elementSize1.Value = 70D;
        c1ChartHoeheVolumen.Options.ClusterSize = elementSize1;
        c1ChartHoeheVolumen.PlotMargin = new System.Windows.Forms.Padding(0);
        c1ChartHoeheVolumen.PlotStyle.VerticalText = false;
        c1ChartHoeheVolumen.SelectedSeries = null;
        c1ChartHoeheVolumen.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
        c1ChartHoeheVolumen.SelectionStyle.VerticalText = false;
        series1.DataLabel = null;
        series1.StackingGroup = -1;
        series1.Style.StrokeWidth = 2F;
        series1.Style.VerticalText = false;
        series1.SymbolStyle.VerticalText = false;
        series1.Tooltip = null;
        c1ChartHoeheVolumen.Series.Add(series1);
        c1ChartHoeheVolumen.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
        c1ChartHoeheVolumen.ToolTip.Content = "";
        // 
        // c1ChartHoeheFlaeche
        // 
        c1ChartHoeheFlaeche.AnimationLoad.Direction = C1.Chart.AnimationDirection.Y;
        c1ChartHoeheFlaeche.AnimationLoad.Duration = 400;
        c1ChartHoeheFlaeche.AnimationLoad.Easing = C1.Chart.Easing.Linear;
        c1ChartHoeheFlaeche.AnimationLoad.Type = C1.Chart.AnimationType.All;
        c1ChartHoeheFlaeche.AnimationSettings = C1.Chart.AnimationSettings.None;
        c1ChartHoeheFlaeche.AnimationUpdate.Duration = 400;
        c1ChartHoeheFlaeche.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
        c1ChartHoeheFlaeche.AnimationUpdate.Type = C1.Chart.AnimationType.All;
        c1ChartHoeheFlaeche.AxisX.AxisLine = true;
        c1ChartHoeheFlaeche.AxisX.Chart = c1ChartHoeheFlaeche;
        c1ChartHoeheFlaeche.AxisX.DataSource = null;
        c1ChartHoeheFlaeche.AxisX.Formatter = null;
        c1ChartHoeheFlaeche.AxisX.GroupProvider = null;
        c1ChartHoeheFlaeche.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
        c1ChartHoeheFlaeche.AxisX.GroupStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
        c1ChartHoeheFlaeche.AxisX.GroupVisibilityLevel = 0;
        c1ChartHoeheFlaeche.AxisX.MajorGrid = true;
        c1ChartHoeheFlaeche.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(224, 224, 224);
        c1ChartHoeheFlaeche.AxisX.MajorGridStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisX.MinorGridStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisX.MinorTickMarks = C1.Chart.TickMark.Inside;
        c1ChartHoeheFlaeche.AxisX.PlotAreaName = null;
        c1ChartHoeheFlaeche.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
        c1ChartHoeheFlaeche.AxisX.Style.StrokeWidth = 2F;
        c1ChartHoeheFlaeche.AxisX.Style.VerticalText = false;
        c1ChartHoeheFlaeche.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
        c1ChartHoeheFlaeche.AxisX.TitleStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisY.AxisLine = true;
        c1ChartHoeheFlaeche.AxisY.Chart = c1ChartHoeheFlaeche;
        c1ChartHoeheFlaeche.AxisY.DataSource = null;
        c1ChartHoeheFlaeche.AxisY.Formatter = null;
        c1ChartHoeheFlaeche.AxisY.GroupProvider = null;
        c1ChartHoeheFlaeche.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
        c1ChartHoeheFlaeche.AxisY.GroupStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Left;
        c1ChartHoeheFlaeche.AxisY.GroupVisibilityLevel = 0;
        c1ChartHoeheFlaeche.AxisY.MajorGrid = true;
        c1ChartHoeheFlaeche.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(224, 224, 224);
        c1ChartHoeheFlaeche.AxisY.MajorGridStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisY.MinorGridStyle.VerticalText = false;
        c1ChartHoeheFlaeche.AxisY.MinorTickMarks = C1.Chart.TickMark.None;
        c1ChartHoeheFlaeche.AxisY.PlotAreaName = null;
        c1ChartHoeheFlaeche.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
        c1ChartHoeheFlaeche.AxisY.Style.StrokeWidth = 2F;
        c1ChartHoeheFlaeche.AxisY.Style.VerticalText = false;
        c1ChartHoeheFlaeche.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
        c1ChartHoeheFlaeche.AxisY.TitleStyle.VerticalText = false;
        c1ChartHoeheFlaeche.BackColor = System.Drawing.Color.White;
        c1ChartHoeheFlaeche.ChartType = C1.Chart.ChartType.Scatter;
        c1ChartHoeheFlaeche.DataLabel.Angle = 0;
        c1ChartHoeheFlaeche.DataLabel.Border = false;
        c1ChartHoeheFlaeche.DataLabel.BorderStyle.VerticalText = false;
        c1ChartHoeheFlaeche.DataLabel.ConnectingLine = false;
        c1ChartHoeheFlaeche.DataLabel.Content = null;
        c1ChartHoeheFlaeche.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
        c1ChartHoeheFlaeche.DataLabel.MaxAutoLabels = 100;
        c1ChartHoeheFlaeche.DataLabel.MaxLines = 0;
        c1ChartHoeheFlaeche.DataLabel.MaxWidth = 0;
        c1ChartHoeheFlaeche.DataLabel.Offset = 0;
        c1ChartHoeheFlaeche.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Hide;
        c1ChartHoeheFlaeche.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
        c1ChartHoeheFlaeche.DataLabel.Position = C1.Chart.LabelPosition.None;
        c1ChartHoeheFlaeche.DataLabel.Style.VerticalText = false;
        resources.ApplyResources(c1ChartHoeheFlaeche, "c1ChartHoeheFlaeche");
        c1ChartHoeheFlaeche.Legend.ItemMaxWidth = 0;
        c1ChartHoeheFlaeche.Legend.Orientation = C1.Chart.Orientation.Auto;
        c1ChartHoeheFlaeche.Legend.Position = C1.Chart.Position.Left;
        c1ChartHoeheFlaeche.Legend.Reversed = false;
        c1ChartHoeheFlaeche.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
        c1ChartHoeheFlaeche.Legend.TextWrapping = C1.Chart.TextWrapping.None;
        c1ChartHoeheFlaeche.Legend.Title = null;
        c1ChartHoeheFlaeche.Name = "c1ChartHoeheFlaeche";
        elementSize2.SizeType = C1.Chart.ElementSizeType.Percentage;
        elementSize2.Value = 70D;
        c1ChartHoeheFlaeche.Options.ClusterSize = elementSize2;
        c1ChartHoeheFlaeche.PlotMargin = new System.Windows.Forms.Padding(0);
        c1ChartHoeheFlaeche.PlotStyle.StrokeColor = System.Drawing.Color.Transparent;
        c1ChartHoeheFlaeche.PlotStyle.VerticalText = false;
        c1ChartHoeheFlaeche.SelectedSeries = null;
        c1ChartHoeheFlaeche.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
        c1ChartHoeheFlaeche.SelectionStyle.VerticalText = false;
        series2.DataLabel = null;
        series2.StackingGroup = -1;
        series2.Style.StrokeWidth = 2F;
        series2.Style.VerticalText = false;
        series2.SymbolStyle.VerticalText = false;
        series2.Tooltip = null;
        c1ChartHoeheFlaeche.Series.Add(series2);
        c1ChartHoeheFlaeche.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
        c1ChartHoeheFlaeche.ToolTip.Content = "";
        // 
        // tableLayoutPanel3
        // 
        resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
        tableLayoutPanel3.Controls.Add(lblSohlhoehe, 0, 0);
        tableLayoutPanel3.Controls.Add(lblGelaendehoehe, 0, 0);
        tableLayoutPanel3.Name = "tableLayoutPanel3";
        // 
        // lblSohlhoehe
        // 
        resources.ApplyResources(lblSohlhoehe, "lblSohlhoehe");
        lblSohlhoehe.Name = "lblSohlhoehe";
        // 
        // lblGelaendehoehe
        // 
        resources.ApplyResources(lblGelaendehoehe, "lblGelaendehoehe");
        lblGelaendehoehe.Name = "lblGelaendehoehe";
        // 
        // tableLayoutPanel4
        // 
        resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
        tableLayoutPanel4.Controls.Add(cmdCopy, 0, 0);
        tableLayoutPanel4.Controls.Add(cmdPaste, 1, 0);
        tableLayoutPanel4.Name = "tableLayoutPanel4";
        // 
        // cmdCopy
        // 
        cmdCopy.Image = Evdania.HE_Editor.Core.Properties.Resources.Copy;
        resources.ApplyResources(cmdCopy, "cmdCopy");
        cmdCopy.Name = "cmdCopy";
        toolTip1.SetToolTip(cmdCopy, resources.GetString("cmdCopy.ToolTip"));
        cmdCopy.UseVisualStyleBackColor = true;
        cmdCopy.Click += cmdCopy_Click;
        // 
        // cmdPaste
        // 
        cmdPaste.Image = Evdania.HE_Editor.Core.Properties.Resources.Clipboard;
        resources.ApplyResources(cmdPaste, "cmdPaste");
        cmdPaste.Name = "cmdPaste";
        toolTip1.SetToolTip(cmdPaste, resources.GetString("cmdPaste.ToolTip"));
        cmdPaste.UseVisualStyleBackColor = true;
        cmdPaste.Click += cmdPaste_Click;
        // 
        // button2
        // 
        resources.ApplyResources(button2, "button2");
        button2.Name = "button2";
        // 
        // UCSpeicherVolumenTabelle
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        Controls.Add(tableLayoutPanel1);
        Name = "UCSpeicherVolumenTabelle";
        tableLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)speicherschachthoehenGrid1).EndInit();
        tableLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)c1ChartHoeheVolumen).EndInit();
        ((System.ComponentModel.ISupportInitialize)c1ChartHoeheFlaeche).EndInit();
        tableLayoutPanel3.ResumeLayout(false);
        tableLayoutPanel3.PerformLayout();
        tableLayoutPanel4.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private C1.Win.Chart.FlexChart c1ChartHoeheFlaeche;
    private C1.Win.Chart.FlexChart c1ChartHoeheVolumen;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private SpeicherschachthoehenGrid speicherschachthoehenGrid1;
    private System.Windows.Forms.Label lblGelaendehoehe;
    private System.Windows.Forms.Label lblSohlhoehe;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private System.Windows.Forms.Button cmdCopy;
    private System.Windows.Forms.Button cmdPaste;
    private System.Windows.Forms.ToolTip toolTip1;
}
