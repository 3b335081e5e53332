namespace PelraRo
{
  partial class FrmRegenreiheStatistik
  {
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenreiheStatistik));
            C1.Chart.ElementSize elementSize2 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series3 = new C1.Win.Chart.Series();
            C1.Win.Chart.Series series4 = new C1.Win.Chart.Series();
            C1.Chart.ElementSize elementSize4 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series5 = new C1.Win.Chart.Series();
            C1.Win.Chart.Series series6 = new C1.Win.Chart.Series();
            C1.Chart.ElementSize elementSize6 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series7 = new C1.Win.Chart.Series();
            C1.Chart.ElementSize elementSize8 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series8 = new C1.Win.Chart.Series();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageUebersicht = new System.Windows.Forms.TabPage();
            this.txtUebersicht = new System.Windows.Forms.TextBox();
            this.pageRegen = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbJahressummen = new System.Windows.Forms.RadioButton();
            this.cbJahr = new System.Windows.Forms.ComboBox();
            this.lblJahr = new System.Windows.Forms.Label();
            this.lblMonat = new System.Windows.Forms.Label();
            this.cbMonat = new System.Windows.Forms.ComboBox();
            this.rbJeJahr = new System.Windows.Forms.RadioButton();
            this.rbJeMonat = new System.Windows.Forms.RadioButton();
            this.chartLangjaehrigeStatistik = new C1.Win.Chart.FlexChart();
            this.chartRegenJeJahr = new C1.Win.Chart.FlexChart();
            this.pageAusfall = new System.Windows.Forms.TabPage();
            this.chartAusfallBalken = new C1.Win.Chart.FlexChart();
            this.chartAusfall = new C1.Win.Chart.FlexChart();
            this.pageJahresliste = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridTagesuebersicht = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.gridJahresstatistik = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.cbJahresliste = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cmdCopyDiagramTs = new System.Windows.Forms.ToolStripButton();
            this.cmdCopyTable = new System.Windows.Forms.ToolStripButton();
            this.tabControl1.SuspendLayout();
            this.pageUebersicht.SuspendLayout();
            this.pageRegen.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLangjaehrigeStatistik)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartRegenJeJahr)).BeginInit();
            this.pageAusfall.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartAusfallBalken)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAusfall)).BeginInit();
            this.pageJahresliste.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTagesuebersicht)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJahresstatistik)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.pageUebersicht);
            this.tabControl1.Controls.Add(this.pageRegen);
            this.tabControl1.Controls.Add(this.pageAusfall);
            this.tabControl1.Controls.Add(this.pageJahresliste);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // pageUebersicht
            // 
            this.pageUebersicht.Controls.Add(this.txtUebersicht);
            resources.ApplyResources(this.pageUebersicht, "pageUebersicht");
            this.pageUebersicht.Name = "pageUebersicht";
            this.pageUebersicht.UseVisualStyleBackColor = true;
            // 
            // txtUebersicht
            // 
            resources.ApplyResources(this.txtUebersicht, "txtUebersicht");
            this.txtUebersicht.Name = "txtUebersicht";
            this.txtUebersicht.ReadOnly = true;
            // 
            // pageRegen
            // 
            this.pageRegen.Controls.Add(this.panel1);
            this.pageRegen.Controls.Add(this.chartLangjaehrigeStatistik);
            this.pageRegen.Controls.Add(this.chartRegenJeJahr);
            resources.ApplyResources(this.pageRegen, "pageRegen");
            this.pageRegen.Name = "pageRegen";
            this.pageRegen.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbJahressummen);
            this.panel1.Controls.Add(this.cbJahr);
            this.panel1.Controls.Add(this.lblJahr);
            this.panel1.Controls.Add(this.lblMonat);
            this.panel1.Controls.Add(this.cbMonat);
            this.panel1.Controls.Add(this.rbJeJahr);
            this.panel1.Controls.Add(this.rbJeMonat);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rbJahressummen
            // 
            resources.ApplyResources(this.rbJahressummen, "rbJahressummen");
            this.rbJahressummen.Name = "rbJahressummen";
            this.rbJahressummen.TabStop = true;
            this.rbJahressummen.UseVisualStyleBackColor = true;
            this.rbJahressummen.CheckedChanged += new System.EventHandler(this.rbJeMonat_CheckedChanged);
            // 
            // cbJahr
            // 
            this.cbJahr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbJahr, "cbJahr");
            this.cbJahr.FormattingEnabled = true;
            this.cbJahr.Name = "cbJahr";
            this.cbJahr.SelectedIndexChanged += new System.EventHandler(this.cbJahr_SelectedIndexChanged);
            // 
            // lblJahr
            // 
            resources.ApplyResources(this.lblJahr, "lblJahr");
            this.lblJahr.Name = "lblJahr";
            // 
            // lblMonat
            // 
            resources.ApplyResources(this.lblMonat, "lblMonat");
            this.lblMonat.Name = "lblMonat";
            // 
            // cbMonat
            // 
            this.cbMonat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMonat.FormattingEnabled = true;
            this.cbMonat.Items.AddRange(new object[] {
            resources.GetString("cbMonat.Items"),
            resources.GetString("cbMonat.Items1"),
            resources.GetString("cbMonat.Items2"),
            resources.GetString("cbMonat.Items3"),
            resources.GetString("cbMonat.Items4"),
            resources.GetString("cbMonat.Items5"),
            resources.GetString("cbMonat.Items6"),
            resources.GetString("cbMonat.Items7"),
            resources.GetString("cbMonat.Items8"),
            resources.GetString("cbMonat.Items9"),
            resources.GetString("cbMonat.Items10"),
            resources.GetString("cbMonat.Items11")});
            resources.ApplyResources(this.cbMonat, "cbMonat");
            this.cbMonat.Name = "cbMonat";
            this.cbMonat.SelectedIndexChanged += new System.EventHandler(this.cbMonat_SelectedIndexChanged);
            // 
            // rbJeJahr
            // 
            resources.ApplyResources(this.rbJeJahr, "rbJeJahr");
            this.rbJeJahr.Name = "rbJeJahr";
            this.rbJeJahr.UseVisualStyleBackColor = true;
            this.rbJeJahr.CheckedChanged += new System.EventHandler(this.rbJeMonat_CheckedChanged);
            // 
            // rbJeMonat
            // 
            resources.ApplyResources(this.rbJeMonat, "rbJeMonat");
            this.rbJeMonat.Checked = true;
            this.rbJeMonat.Name = "rbJeMonat";
            this.rbJeMonat.TabStop = true;
            this.rbJeMonat.UseVisualStyleBackColor = true;
            this.rbJeMonat.CheckedChanged += new System.EventHandler(this.rbJeMonat_CheckedChanged);
            // 
            // chartLangjaehrigeStatistik
            // 
            resources.ApplyResources(this.chartLangjaehrigeStatistik, "chartLangjaehrigeStatistik");
            // 
            // 
            // 
            this.chartLangjaehrigeStatistik.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            this.chartLangjaehrigeStatistik.AnimationLoad.Duration = 400;
            this.chartLangjaehrigeStatistik.AnimationLoad.Easing = C1.Chart.Easing.Swing;
            this.chartLangjaehrigeStatistik.AnimationLoad.Type = C1.Chart.AnimationType.EaseOut;
            this.chartLangjaehrigeStatistik.AnimationSettings = C1.Chart.AnimationSettings.Load;
            this.chartLangjaehrigeStatistik.AnimationUpdate.Duration = 400;
            this.chartLangjaehrigeStatistik.AnimationUpdate.Easing = C1.Chart.Easing.Swing;
            this.chartLangjaehrigeStatistik.AnimationUpdate.Type = C1.Chart.AnimationType.EaseOut;
            this.chartLangjaehrigeStatistik.AxisX.AxisLine = true;
            this.chartLangjaehrigeStatistik.AxisX.Chart = this.chartLangjaehrigeStatistik;
            this.chartLangjaehrigeStatistik.AxisX.DataSource = null;
            this.chartLangjaehrigeStatistik.AxisX.Formatter = null;
            this.chartLangjaehrigeStatistik.AxisX.GroupProvider = null;
            this.chartLangjaehrigeStatistik.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartLangjaehrigeStatistik.AxisX.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisX.GroupStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartLangjaehrigeStatistik.AxisX.GroupVisibilityLevel = 0;
            this.chartLangjaehrigeStatistik.AxisX.LabelAngle = -30D;
            this.chartLangjaehrigeStatistik.AxisX.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisX.MajorGridStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisX.MajorUnit = 1D;
            this.chartLangjaehrigeStatistik.AxisX.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisX.MinorGridStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisX.PlotAreaName = null;
            this.chartLangjaehrigeStatistik.AxisX.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisX.Style.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisX.TimeUnit = C1.Chart.TimeUnits.Year;
            this.chartLangjaehrigeStatistik.AxisX.Title = "Jahr";
            this.chartLangjaehrigeStatistik.AxisX.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisX.TitleStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisY.AxisLine = true;
            this.chartLangjaehrigeStatistik.AxisY.Chart = this.chartLangjaehrigeStatistik;
            this.chartLangjaehrigeStatistik.AxisY.DataSource = null;
            this.chartLangjaehrigeStatistik.AxisY.Formatter = null;
            this.chartLangjaehrigeStatistik.AxisY.GroupProvider = null;
            this.chartLangjaehrigeStatistik.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartLangjaehrigeStatistik.AxisY.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisY.GroupStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartLangjaehrigeStatistik.AxisY.GroupVisibilityLevel = 0;
            this.chartLangjaehrigeStatistik.AxisY.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisY.MajorGridStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisY.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisY.MinorGridStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisY.PlotAreaName = null;
            this.chartLangjaehrigeStatistik.AxisY.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisY.Style.VerticalText = false;
            this.chartLangjaehrigeStatistik.AxisY.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartLangjaehrigeStatistik.AxisY.Title = "Regensumme [mm]";
            this.chartLangjaehrigeStatistik.AxisY.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.AxisY.TitleStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.BackColor = System.Drawing.Color.White;
            this.chartLangjaehrigeStatistik.DataLabel.Angle = 0;
            this.chartLangjaehrigeStatistik.DataLabel.Border = false;
            this.chartLangjaehrigeStatistik.DataLabel.BorderStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.DataLabel.ConnectingLine = false;
            this.chartLangjaehrigeStatistik.DataLabel.Content = null;
            this.chartLangjaehrigeStatistik.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
            this.chartLangjaehrigeStatistik.DataLabel.MaxAutoLabels = 100;
            this.chartLangjaehrigeStatistik.DataLabel.MaxLines = 0;
            this.chartLangjaehrigeStatistik.DataLabel.MaxWidth = 0;
            this.chartLangjaehrigeStatistik.DataLabel.Offset = 0;
            this.chartLangjaehrigeStatistik.DataLabel.Overlapping = C1.Chart.LabelOverlapping.NoOverlap;
            this.chartLangjaehrigeStatistik.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.AllowSampling;
            this.chartLangjaehrigeStatistik.DataLabel.Position = C1.Chart.LabelPosition.Top;
            this.chartLangjaehrigeStatistik.DataLabel.Style.VerticalText = false;
            this.chartLangjaehrigeStatistik.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chartLangjaehrigeStatistik.Legend.ItemMaxWidth = 0;
            this.chartLangjaehrigeStatistik.Legend.Orientation = C1.Chart.Orientation.Horizontal;
            this.chartLangjaehrigeStatistik.Legend.Position = C1.Chart.Position.Bottom;
            this.chartLangjaehrigeStatistik.Legend.Reversed = false;
            this.chartLangjaehrigeStatistik.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chartLangjaehrigeStatistik.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            this.chartLangjaehrigeStatistik.Legend.Title = null;
            this.chartLangjaehrigeStatistik.Name = "chartLangjaehrigeStatistik";
            // 
            // chartLangjaehrigeStatistik.Options
            // 
            this.chartLangjaehrigeStatistik.Options.Chart = this.chartLangjaehrigeStatistik;
          elementSize2.SizeType = C1.Chart.ElementSizeType.Percent;
          elementSize2.Value = 70D;
          this.chartLangjaehrigeStatistik.Options.ClusterSize = elementSize2;
            this.chartLangjaehrigeStatistik.PlotMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.chartLangjaehrigeStatistik.PlotStyle.FillColor = System.Drawing.Color.White;
            this.chartLangjaehrigeStatistik.PlotStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.PlotStyle.VerticalText = false;
            this.chartLangjaehrigeStatistik.SelectedSeries = null;
            this.chartLangjaehrigeStatistik.SelectionStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartLangjaehrigeStatistik.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.chartLangjaehrigeStatistik.SelectionStyle.VerticalText = false;
          series3.ChartType = C1.Chart.ChartType.Column;
          series3.DataLabel = null;
          series3.Name = "Jahr";
            series3.StackingGroup = -1;
            series3.Style.FillColor = System.Drawing.Color.LightPink;
            series3.Style.StrokeColor = System.Drawing.Color.Black;
            series3.Style.VerticalText = false;
            series3.SymbolStyle.VerticalText = false;
            series3.Tooltip = null;
          series4.ChartType = C1.Chart.ChartType.Line;
          series4.DataLabel = null;
          series4.Name = "Durchschnitt";
            series4.StackingGroup = -1;
            series4.Style.StrokeColor = System.Drawing.Color.Gray;
            series4.Style.VerticalText = false;
            series4.SymbolStyle.VerticalText = false;
            series4.Tooltip = null;
            this.chartLangjaehrigeStatistik.Series.Add(series3);
            this.chartLangjaehrigeStatistik.Series.Add(series4);
            this.chartLangjaehrigeStatistik.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chartLangjaehrigeStatistik.ToolTip.Content = "";
            this.chartLangjaehrigeStatistik.KeyDown += new System.Windows.Forms.KeyEventHandler(chartRegenJeMonat_KeyDown);
            this.chartLangjaehrigeStatistik.MouseEnter += new System.EventHandler(this.chartRegenJeMonat_MouseEnter);
            // 
            // chartRegenJeJahr
            // 
            resources.ApplyResources(this.chartRegenJeJahr, "chartRegenJeJahr");
            // 
            // 
            // 
            this.chartRegenJeJahr.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            this.chartRegenJeJahr.AnimationLoad.Duration = 400;
            this.chartRegenJeJahr.AnimationLoad.Easing = C1.Chart.Easing.Swing;
            this.chartRegenJeJahr.AnimationLoad.Type = C1.Chart.AnimationType.EaseOut;
            this.chartRegenJeJahr.AnimationSettings = C1.Chart.AnimationSettings.Load;
            this.chartRegenJeJahr.AnimationUpdate.Duration = 400;
            this.chartRegenJeJahr.AnimationUpdate.Easing = C1.Chart.Easing.Swing;
            this.chartRegenJeJahr.AnimationUpdate.Type = C1.Chart.AnimationType.EaseOut;
            this.chartRegenJeJahr.AxisX.AxisLine = true;
            this.chartRegenJeJahr.AxisX.Chart = this.chartRegenJeJahr;
            this.chartRegenJeJahr.AxisX.DataSource = null;
            this.chartRegenJeJahr.AxisX.Formatter = null;
            this.chartRegenJeJahr.AxisX.GroupProvider = null;
            this.chartRegenJeJahr.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartRegenJeJahr.AxisX.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisX.GroupStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartRegenJeJahr.AxisX.GroupVisibilityLevel = 0;
            this.chartRegenJeJahr.AxisX.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisX.MajorGridStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisX.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisX.MinorGridStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisX.PlotAreaName = null;
            this.chartRegenJeJahr.AxisX.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisX.Style.VerticalText = false;
            this.chartRegenJeJahr.AxisX.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartRegenJeJahr.AxisX.Title = "Monat";
            this.chartRegenJeJahr.AxisX.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisX.TitleStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisY.AxisLine = true;
            this.chartRegenJeJahr.AxisY.Chart = this.chartRegenJeJahr;
            this.chartRegenJeJahr.AxisY.DataSource = null;
            this.chartRegenJeJahr.AxisY.Formatter = null;
            this.chartRegenJeJahr.AxisY.GroupProvider = null;
            this.chartRegenJeJahr.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartRegenJeJahr.AxisY.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisY.GroupStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartRegenJeJahr.AxisY.GroupVisibilityLevel = 0;
            this.chartRegenJeJahr.AxisY.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisY.MajorGridStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisY.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisY.MinorGridStyle.VerticalText = false;
            this.chartRegenJeJahr.AxisY.PlotAreaName = null;
            this.chartRegenJeJahr.AxisY.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisY.Style.VerticalText = false;
            this.chartRegenJeJahr.AxisY.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartRegenJeJahr.AxisY.Title = "Regensumme [mm]";
            this.chartRegenJeJahr.AxisY.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.AxisY.TitleStyle.VerticalText = false;
            this.chartRegenJeJahr.BackColor = System.Drawing.Color.White;
            this.chartRegenJeJahr.DataLabel.Angle = 0;
            this.chartRegenJeJahr.DataLabel.Border = false;
            this.chartRegenJeJahr.DataLabel.BorderStyle.VerticalText = false;
            this.chartRegenJeJahr.DataLabel.ConnectingLine = false;
            this.chartRegenJeJahr.DataLabel.Content = null;
            this.chartRegenJeJahr.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
            this.chartRegenJeJahr.DataLabel.MaxAutoLabels = 100;
            this.chartRegenJeJahr.DataLabel.MaxLines = 0;
            this.chartRegenJeJahr.DataLabel.MaxWidth = 0;
            this.chartRegenJeJahr.DataLabel.Offset = 0;
            this.chartRegenJeJahr.DataLabel.Overlapping = C1.Chart.LabelOverlapping.NoOverlap;
            this.chartRegenJeJahr.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.AllowSampling;
            this.chartRegenJeJahr.DataLabel.Position = C1.Chart.LabelPosition.Top;
            this.chartRegenJeJahr.DataLabel.Style.VerticalText = false;
            this.chartRegenJeJahr.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chartRegenJeJahr.Legend.ItemMaxWidth = 0;
            this.chartRegenJeJahr.Legend.Orientation = C1.Chart.Orientation.Horizontal;
            this.chartRegenJeJahr.Legend.Position = C1.Chart.Position.Bottom;
            this.chartRegenJeJahr.Legend.Reversed = false;
            this.chartRegenJeJahr.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chartRegenJeJahr.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            this.chartRegenJeJahr.Legend.Title = null;
            this.chartRegenJeJahr.Name = "chartRegenJeJahr";
            // 
            // chartRegenJeJahr.Options
            // 
            this.chartRegenJeJahr.Options.Chart = this.chartRegenJeJahr;
          elementSize4.SizeType = C1.Chart.ElementSizeType.Percent;
          elementSize4.Value = 70D;
          this.chartRegenJeJahr.Options.ClusterSize = elementSize4;
            this.chartRegenJeJahr.PlotMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.chartRegenJeJahr.PlotStyle.FillColor = System.Drawing.Color.White;
            this.chartRegenJeJahr.PlotStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.PlotStyle.VerticalText = false;
            this.chartRegenJeJahr.SelectedSeries = null;
            this.chartRegenJeJahr.SelectionStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartRegenJeJahr.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.chartRegenJeJahr.SelectionStyle.VerticalText = false;
          series5.ChartType = C1.Chart.ChartType.Column;
          series5.DataLabel = null;
          series5.Name = "Jahr";
            series5.StackingGroup = -1;
            series5.Style.FillColor = System.Drawing.Color.LightPink;
            series5.Style.StrokeColor = System.Drawing.Color.Black;
            series5.Style.VerticalText = false;
            series5.SymbolStyle.VerticalText = false;
            series5.Tooltip = null;
          series6.ChartType = C1.Chart.ChartType.Column;
          series6.DataLabel = null;
          series6.Name = "Durchschnitt";
            series6.StackingGroup = -1;
            series6.Style.FillColor = System.Drawing.Color.DarkGray;
            series6.Style.StrokeColor = System.Drawing.Color.Black;
            series6.Style.VerticalText = false;
            series6.SymbolStyle.VerticalText = false;
            series6.Tooltip = null;
            this.chartRegenJeJahr.Series.Add(series5);
            this.chartRegenJeJahr.Series.Add(series6);
            this.chartRegenJeJahr.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chartRegenJeJahr.ToolTip.Content = "";
            this.chartRegenJeJahr.KeyDown += new System.Windows.Forms.KeyEventHandler(chartRegenJeJahr_KeyDown);
            this.chartRegenJeJahr.MouseEnter += new System.EventHandler(this.chartRegenJeJahr_MouseEnter);
            // 
            // pageAusfall
            // 
            this.pageAusfall.Controls.Add(this.chartAusfallBalken);
            this.pageAusfall.Controls.Add(this.chartAusfall);
            resources.ApplyResources(this.pageAusfall, "pageAusfall");
            this.pageAusfall.Name = "pageAusfall";
            this.pageAusfall.UseVisualStyleBackColor = true;
            // 
            // chartAusfallBalken
            // 
            resources.ApplyResources(this.chartAusfallBalken, "chartAusfallBalken");
            // 
            // 
            // 
            this.chartAusfallBalken.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            this.chartAusfallBalken.AnimationLoad.Duration = 400;
            this.chartAusfallBalken.AnimationLoad.Easing = C1.Chart.Easing.Swing;
            this.chartAusfallBalken.AnimationLoad.Type = C1.Chart.AnimationType.EaseOut;
            this.chartAusfallBalken.AnimationSettings = C1.Chart.AnimationSettings.Load;
            this.chartAusfallBalken.AnimationUpdate.Duration = 400;
            this.chartAusfallBalken.AnimationUpdate.Easing = C1.Chart.Easing.Swing;
            this.chartAusfallBalken.AnimationUpdate.Type = C1.Chart.AnimationType.EaseOut;
            this.chartAusfallBalken.AxisX.AxisLine = true;
            this.chartAusfallBalken.AxisX.Chart = this.chartAusfallBalken;
            this.chartAusfallBalken.AxisX.DataSource = null;
            this.chartAusfallBalken.AxisX.Formatter = null;
            this.chartAusfallBalken.AxisX.GroupProvider = null;
            this.chartAusfallBalken.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartAusfallBalken.AxisX.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisX.GroupStyle.VerticalText = false;
            this.chartAusfallBalken.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartAusfallBalken.AxisX.GroupVisibilityLevel = 0;
            this.chartAusfallBalken.AxisX.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisX.MajorGridStyle.VerticalText = false;
            this.chartAusfallBalken.AxisX.MajorUnit = 1D;
            this.chartAusfallBalken.AxisX.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisX.MinorGridStyle.VerticalText = false;
            this.chartAusfallBalken.AxisX.PlotAreaName = null;
            this.chartAusfallBalken.AxisX.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisX.Style.VerticalText = false;
            this.chartAusfallBalken.AxisX.TimeUnit = C1.Chart.TimeUnits.Month;
            this.chartAusfallBalken.AxisX.Title = "Monat";
            this.chartAusfallBalken.AxisX.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisX.TitleStyle.VerticalText = false;
            this.chartAusfallBalken.AxisY.AxisLine = true;
            this.chartAusfallBalken.AxisY.Chart = this.chartAusfallBalken;
            this.chartAusfallBalken.AxisY.DataSource = null;
            this.chartAusfallBalken.AxisY.Formatter = null;
            this.chartAusfallBalken.AxisY.GroupProvider = null;
            this.chartAusfallBalken.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartAusfallBalken.AxisY.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisY.GroupStyle.VerticalText = false;
            this.chartAusfallBalken.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartAusfallBalken.AxisY.GroupVisibilityLevel = 0;
            this.chartAusfallBalken.AxisY.MajorGrid = true;
            this.chartAusfallBalken.AxisY.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chartAusfallBalken.AxisY.MajorGridStyle.VerticalText = false;
            this.chartAusfallBalken.AxisY.Min = 0D;
            this.chartAusfallBalken.AxisY.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisY.MinorGridStyle.VerticalText = false;
            this.chartAusfallBalken.AxisY.PlotAreaName = null;
            this.chartAusfallBalken.AxisY.Style.FillColor = System.Drawing.Color.White;
            this.chartAusfallBalken.AxisY.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chartAusfallBalken.AxisY.Style.StrokeWidth = ((float)(2));
            this.chartAusfallBalken.AxisY.Style.VerticalText = false;
            this.chartAusfallBalken.AxisY.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartAusfallBalken.AxisY.Title = "Ausfall [Stunden]";
            this.chartAusfallBalken.AxisY.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.AxisY.TitleStyle.VerticalText = false;
            this.chartAusfallBalken.BackColor = System.Drawing.Color.White;
            this.chartAusfallBalken.DataLabel.Angle = 0;
            this.chartAusfallBalken.DataLabel.Border = false;
            this.chartAusfallBalken.DataLabel.BorderStyle.VerticalText = false;
            this.chartAusfallBalken.DataLabel.ConnectingLine = false;
            this.chartAusfallBalken.DataLabel.Content = null;
            this.chartAusfallBalken.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
            this.chartAusfallBalken.DataLabel.MaxAutoLabels = 100;
            this.chartAusfallBalken.DataLabel.MaxLines = 0;
            this.chartAusfallBalken.DataLabel.MaxWidth = 0;
            this.chartAusfallBalken.DataLabel.Offset = 0;
            this.chartAusfallBalken.DataLabel.Overlapping = C1.Chart.LabelOverlapping.NoOverlap;
            this.chartAusfallBalken.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.AllowSampling;
            this.chartAusfallBalken.DataLabel.Position = C1.Chart.LabelPosition.Top;
            this.chartAusfallBalken.DataLabel.Style.VerticalText = false;
            this.chartAusfallBalken.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chartAusfallBalken.Legend.ItemMaxWidth = 0;
            this.chartAusfallBalken.Legend.Orientation = C1.Chart.Orientation.Horizontal;
            this.chartAusfallBalken.Legend.Position = C1.Chart.Position.Bottom;
            this.chartAusfallBalken.Legend.Reversed = false;
            this.chartAusfallBalken.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chartAusfallBalken.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            this.chartAusfallBalken.Legend.Title = null;
            this.chartAusfallBalken.Name = "chartAusfallBalken";
            // 
            // chartAusfallBalken.Options
            // 
            this.chartAusfallBalken.Options.Chart = this.chartAusfallBalken;
          elementSize6.SizeType = C1.Chart.ElementSizeType.Percent;
          elementSize6.Value = 70D;
          this.chartAusfallBalken.Options.ClusterSize = elementSize6;
            this.chartAusfallBalken.PlotMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.chartAusfallBalken.PlotStyle.FillColor = System.Drawing.Color.White;
            this.chartAusfallBalken.PlotStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.PlotStyle.VerticalText = false;
            this.chartAusfallBalken.SelectedSeries = null;
            this.chartAusfallBalken.SelectionStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfallBalken.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.chartAusfallBalken.SelectionStyle.VerticalText = false;
          series7.ChartType = C1.Chart.ChartType.Column;
          series7.DataLabel = null;
            series7.StackingGroup = -1;
            series7.Style.FillColor = System.Drawing.Color.LightPink;
            series7.Style.StrokeColor = System.Drawing.Color.Black;
            series7.Style.VerticalText = false;
            series7.SymbolStyle.VerticalText = false;
            series7.Tooltip = null;
            this.chartAusfallBalken.Series.Add(series7);
            this.chartAusfallBalken.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chartAusfallBalken.ToolTip.Content = "";
            this.chartAusfallBalken.KeyDown += new System.Windows.Forms.KeyEventHandler(chartAusfallBalken_KeyDown);
            this.chartAusfallBalken.MouseEnter += new System.EventHandler(this.chartAusfallBalken_MouseEnter);
            // 
            // chartAusfall
            // 
            resources.ApplyResources(this.chartAusfall, "chartAusfall");
            // 
            // 
            // 
            this.chartAusfall.AnimationLoad.Direction = C1.Chart.AnimationDirection.Up;
            this.chartAusfall.AnimationLoad.Duration = 400;
            this.chartAusfall.AnimationLoad.Easing = C1.Chart.Easing.Swing;
            this.chartAusfall.AnimationLoad.Type = C1.Chart.AnimationType.EaseOut;
            this.chartAusfall.AnimationSettings = C1.Chart.AnimationSettings.Load;
            this.chartAusfall.AnimationUpdate.Duration = 400;
            this.chartAusfall.AnimationUpdate.Easing = C1.Chart.Easing.Swing;
            this.chartAusfall.AnimationUpdate.Type = C1.Chart.AnimationType.EaseOut;
            this.chartAusfall.AxisX.AxisLine = true;
            this.chartAusfall.AxisX.Chart = this.chartAusfall;
            this.chartAusfall.AxisX.DataSource = null;
            this.chartAusfall.AxisX.Format = "dd.MM.yyyy HH:mm";
            this.chartAusfall.AxisX.Formatter = null;
            this.chartAusfall.AxisX.GroupProvider = null;
            this.chartAusfall.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartAusfall.AxisX.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisX.GroupStyle.VerticalText = false;
            this.chartAusfall.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartAusfall.AxisX.GroupVisibilityLevel = 0;
            this.chartAusfall.AxisX.MajorGrid = true;
            this.chartAusfall.AxisX.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chartAusfall.AxisX.MajorGridStyle.VerticalText = false;
            this.chartAusfall.AxisX.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisX.MinorGridStyle.VerticalText = false;
            this.chartAusfall.AxisX.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chartAusfall.AxisX.PlotAreaName = null;
            this.chartAusfall.AxisX.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chartAusfall.AxisX.Style.StrokeWidth = ((float)(2));
            this.chartAusfall.AxisX.Style.VerticalText = false;
            this.chartAusfall.AxisX.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartAusfall.AxisX.Title = "Zeit";
            this.chartAusfall.AxisX.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisX.TitleStyle.VerticalText = false;
            this.chartAusfall.AxisY.AxisLine = true;
            this.chartAusfall.AxisY.Chart = this.chartAusfall;
            this.chartAusfall.AxisY.DataSource = null;
            this.chartAusfall.AxisY.Formatter = null;
            this.chartAusfall.AxisY.GroupProvider = null;
            this.chartAusfall.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.Tick;
            this.chartAusfall.AxisY.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisY.GroupStyle.VerticalText = false;
            this.chartAusfall.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.chartAusfall.AxisY.GroupVisibilityLevel = 0;
            this.chartAusfall.AxisY.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisY.MajorGridStyle.VerticalText = false;
            this.chartAusfall.AxisY.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisY.MinorGridStyle.VerticalText = false;
            this.chartAusfall.AxisY.MinorTickMarks = C1.Chart.TickMark.Outside;
            this.chartAusfall.AxisY.PlotAreaName = null;
            this.chartAusfall.AxisY.Style.FillColor = System.Drawing.Color.White;
            this.chartAusfall.AxisY.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chartAusfall.AxisY.Style.StrokeWidth = ((float)(2));
            this.chartAusfall.AxisY.Style.VerticalText = false;
            this.chartAusfall.AxisY.TimeUnit = C1.Chart.TimeUnits.Millisecond;
            this.chartAusfall.AxisY.Title = "Ausfall";
            this.chartAusfall.AxisY.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.AxisY.TitleStyle.VerticalText = false;
            this.chartAusfall.BackColor = System.Drawing.Color.White;
            this.chartAusfall.ChartType = C1.Chart.ChartType.Line;
            this.chartAusfall.DataLabel.Angle = 0;
            this.chartAusfall.DataLabel.Border = false;
            this.chartAusfall.DataLabel.BorderStyle.VerticalText = false;
            this.chartAusfall.DataLabel.ConnectingLine = false;
            this.chartAusfall.DataLabel.Content = null;
            this.chartAusfall.DataLabel.ContentOptions = C1.Chart.ContentOptions.Y;
            this.chartAusfall.DataLabel.MaxAutoLabels = 100;
            this.chartAusfall.DataLabel.MaxLines = 0;
            this.chartAusfall.DataLabel.MaxWidth = 0;
            this.chartAusfall.DataLabel.Offset = 0;
            this.chartAusfall.DataLabel.Overlapping = C1.Chart.LabelOverlapping.NoOverlap;
            this.chartAusfall.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.AllowSampling;
            this.chartAusfall.DataLabel.Position = C1.Chart.LabelPosition.Top;
            this.chartAusfall.DataLabel.Style.VerticalText = false;
            this.chartAusfall.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chartAusfall.Legend.ItemMaxWidth = 0;
            this.chartAusfall.Legend.Orientation = C1.Chart.Orientation.Horizontal;
            this.chartAusfall.Legend.Position = C1.Chart.Position.Bottom;
            this.chartAusfall.Legend.Reversed = false;
            this.chartAusfall.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chartAusfall.Legend.TextWrapping = C1.Chart.TextWrapping.NoWrap;
            this.chartAusfall.Legend.Title = null;
            this.chartAusfall.Name = "chartAusfall";
            // 
            // chartAusfall.Options
            // 
            this.chartAusfall.Options.Chart = this.chartAusfall;
          elementSize8.SizeType = C1.Chart.ElementSizeType.Percent;
          elementSize8.Value = 70D;
          this.chartAusfall.Options.ClusterSize = elementSize8;
            this.chartAusfall.PlotMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.chartAusfall.PlotStyle.FillColor = System.Drawing.Color.White;
            this.chartAusfall.PlotStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.PlotStyle.VerticalText = false;
            this.chartAusfall.SelectedSeries = null;
            this.chartAusfall.SelectionStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.chartAusfall.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.chartAusfall.SelectionStyle.VerticalText = false;
          series8.ChartType = C1.Chart.ChartType.Line;
          series8.DataLabel = null;
            series8.StackingGroup = -1;
            series8.Style.StrokeColor = System.Drawing.Color.LightPink;
            series8.Style.VerticalText = false;
            series8.SymbolStyle.VerticalText = false;
            series8.Tooltip = null;
            this.chartAusfall.Series.Add(series8);
            this.chartAusfall.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.chartAusfall.ToolTip.Content = "";
            this.chartAusfall.KeyDown += new System.Windows.Forms.KeyEventHandler(chartAusfall_KeyDown);
            this.chartAusfall.MouseEnter += new System.EventHandler(this.chartAusfall_MouseEnter);
            // 
            // pageJahresliste
            // 
            this.pageJahresliste.Controls.Add(this.splitContainer1);
            this.pageJahresliste.Controls.Add(this.btnNext);
            this.pageJahresliste.Controls.Add(this.btnPrev);
            this.pageJahresliste.Controls.Add(this.cbJahresliste);
            this.pageJahresliste.Controls.Add(this.label1);
            resources.ApplyResources(this.pageJahresliste, "pageJahresliste");
            this.pageJahresliste.Name = "pageJahresliste";
            this.pageJahresliste.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gridTagesuebersicht);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridJahresstatistik);
            // 
            // gridTagesuebersicht
            // 
            resources.ApplyResources(this.gridTagesuebersicht, "gridTagesuebersicht");
            this.gridTagesuebersicht.Images.Add(((System.Drawing.Image)(resources.GetObject("gridTagesuebersicht.Images"))));
            this.gridTagesuebersicht.Name = "gridTagesuebersicht";
            this.gridTagesuebersicht.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridTagesuebersicht.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridTagesuebersicht.PreviewInfo.ZoomFactor = 75D;
            this.gridTagesuebersicht.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.gridTagesuebersicht.PrintInfo.MeasurementPrinterName = null;
            this.gridTagesuebersicht.PropBag = resources.GetString("gridTagesuebersicht.PropBag");
            this.gridTagesuebersicht.FetchRowStyle += new C1.Win.TrueDBGrid.FetchRowStyleEventHandler(this.gridTagesuebersicht_FetchRowStyle);
            // 
            // gridJahresstatistik
            // 
            resources.ApplyResources(this.gridJahresstatistik, "gridJahresstatistik");
            this.gridJahresstatistik.Images.Add(((System.Drawing.Image)(resources.GetObject("gridJahresstatistik.Images"))));
            this.gridJahresstatistik.Name = "gridJahresstatistik";
            this.gridJahresstatistik.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridJahresstatistik.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridJahresstatistik.PreviewInfo.ZoomFactor = 75D;
            this.gridJahresstatistik.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.gridJahresstatistik.PrintInfo.MeasurementPrinterName = null;
            this.gridJahresstatistik.PropBag = resources.GetString("gridJahresstatistik.PropBag");
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            resources.ApplyResources(this.btnPrev, "btnPrev");
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // cbJahresliste
            // 
            this.cbJahresliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbJahresliste.FormattingEnabled = true;
            resources.ApplyResources(this.cbJahresliste, "cbJahresliste");
            this.cbJahresliste.Name = "cbJahresliste";
            this.cbJahresliste.SelectedIndexChanged += new System.EventHandler(this.cbJahresliste_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmdCopyDiagramTs,
            this.cmdCopyTable});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // cmdCopyDiagramTs
            // 
            this.cmdCopyDiagramTs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdCopyDiagramTs, "cmdCopyDiagramTs");
            this.cmdCopyDiagramTs.Name = "cmdCopyDiagramTs";
            this.cmdCopyDiagramTs.Click += new System.EventHandler(this.cmdCopyDiagramTs_Click);
            // 
            // cmdCopyTable
            // 
            this.cmdCopyTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.cmdCopyTable, "cmdCopyTable");
            this.cmdCopyTable.Name = "cmdCopyTable";
            this.cmdCopyTable.Click += new System.EventHandler(this.cmdCopyTable_Click);
            // 
            // FrmRegenreiheStatistik
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.tabControl1);
            this.Name = "FrmRegenreiheStatistik";
            this.Load += new System.EventHandler(this.FrmRegenreiheStatistik_Load);
            this.tabControl1.ResumeLayout(false);
            this.pageUebersicht.ResumeLayout(false);
            this.pageUebersicht.PerformLayout();
            this.pageRegen.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartLangjaehrigeStatistik)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartRegenJeJahr)).EndInit();
            this.pageAusfall.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartAusfallBalken)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartAusfall)).EndInit();
            this.pageJahresliste.ResumeLayout(false);
            this.pageJahresliste.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTagesuebersicht)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridJahresstatistik)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage pageUebersicht;
    private System.Windows.Forms.TabPage pageAusfall;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.TextBox txtUebersicht;
    private System.Windows.Forms.TabPage pageRegen;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ComboBox cbJahr;
    private System.Windows.Forms.Label lblJahr;
    private System.Windows.Forms.Label lblMonat;
    private System.Windows.Forms.ComboBox cbMonat;
    private System.Windows.Forms.RadioButton rbJeJahr;
    private System.Windows.Forms.RadioButton rbJeMonat;
    private C1.Win.Chart.FlexChart chartLangjaehrigeStatistik;
    private C1.Win.Chart.FlexChart chartRegenJeJahr;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton cmdCopyDiagramTs;
    private System.Windows.Forms.RadioButton rbJahressummen;
    private System.Windows.Forms.TabPage pageJahresliste;
    private System.Windows.Forms.Button btnNext;
    private System.Windows.Forms.Button btnPrev;
    private System.Windows.Forms.ComboBox cbJahresliste;
    private System.Windows.Forms.Label label1;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridTagesuebersicht;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridJahresstatistik;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ToolStripButton cmdCopyTable;
    private C1.Win.Chart.FlexChart chartAusfall;
    private C1.Win.Chart.FlexChart chartAusfallBalken;
  }
}
