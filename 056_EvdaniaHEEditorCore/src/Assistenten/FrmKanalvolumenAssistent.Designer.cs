namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class FrmKanalvolumenAssistent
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKanalvolumenAssistent));
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageEinstellungen = new System.Windows.Forms.TabPage();
            this.label5 = new System.Windows.Forms.Label();
            this.btnTrockenwetterdatei = new System.Windows.Forms.Button();
            this.txtTrockenwetterdatei = new System.Windows.Forms.TextBox();
            this.chkMitTrockenwetter = new System.Windows.Forms.CheckBox();
            this.cbGruppe = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAbbruchhoehe = new C1.Win.Input.C1NumericEdit();
            this.rbAbbruch5 = new System.Windows.Forms.RadioButton();
            this.rbAbbruch4 = new System.Windows.Forms.RadioButton();
            this.rbAbbruch3 = new System.Windows.Forms.RadioButton();
            this.rbAbbruch2 = new System.Windows.Forms.RadioButton();
            this.rbAbbruch1 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSchachtoberflaeche = new C1.Win.Input.C1NumericEdit();
            this.txtProfilhoehe = new C1.Win.Input.C1NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkMitDruckrohrleitung = new System.Windows.Forms.CheckBox();
            this.chkMitGerinne = new System.Windows.Forms.CheckBox();
            this.chkMitSpeicherschaechten = new System.Windows.Forms.CheckBox();
            this.chkMitSchaechten = new System.Windows.Forms.CheckBox();
            this.btnBerechnen = new System.Windows.Forms.Button();
            this.pageStatistik = new System.Windows.Forms.TabPage();
            this.gridStatistik = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.pageTabelle = new System.Windows.Forms.TabPage();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.pageChart = new System.Windows.Forms.TabPage();
            this.rbXWasserstand = new System.Windows.Forms.RadioButton();
            this.rbXVolumen = new System.Windows.Forms.RadioButton();
            this.c1Chart1 = new C1.Win.Chart.FlexChart();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.pageEinstellungen.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbbruchhoehe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSchachtoberflaeche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProfilhoehe)).BeginInit();
            this.pageStatistik.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridStatistik)).BeginInit();
            this.pageTabelle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.pageChart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.pageEinstellungen);
            this.tabControl1.Controls.Add(this.pageStatistik);
            this.tabControl1.Controls.Add(this.pageTabelle);
            this.tabControl1.Controls.Add(this.pageChart);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // pageEinstellungen
            // 
            this.pageEinstellungen.Controls.Add(this.btnClose);
            this.pageEinstellungen.Controls.Add(this.label5);
            this.pageEinstellungen.Controls.Add(this.btnHelp);
            this.pageEinstellungen.Controls.Add(this.btnTrockenwetterdatei);
            this.pageEinstellungen.Controls.Add(this.txtTrockenwetterdatei);
            this.pageEinstellungen.Controls.Add(this.chkMitTrockenwetter);
            this.pageEinstellungen.Controls.Add(this.cbGruppe);
            this.pageEinstellungen.Controls.Add(this.label6);
            this.pageEinstellungen.Controls.Add(this.groupBox1);
            this.pageEinstellungen.Controls.Add(this.label4);
            this.pageEinstellungen.Controls.Add(this.label3);
            this.pageEinstellungen.Controls.Add(this.txtSchachtoberflaeche);
            this.pageEinstellungen.Controls.Add(this.txtProfilhoehe);
            this.pageEinstellungen.Controls.Add(this.label2);
            this.pageEinstellungen.Controls.Add(this.label1);
            this.pageEinstellungen.Controls.Add(this.chkMitDruckrohrleitung);
            this.pageEinstellungen.Controls.Add(this.chkMitGerinne);
            this.pageEinstellungen.Controls.Add(this.chkMitSpeicherschaechten);
            this.pageEinstellungen.Controls.Add(this.chkMitSchaechten);
            this.pageEinstellungen.Controls.Add(this.btnBerechnen);
            resources.ApplyResources(this.pageEinstellungen, "pageEinstellungen");
            this.pageEinstellungen.Name = "pageEinstellungen";
            this.pageEinstellungen.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnTrockenwetterdatei
            // 
            resources.ApplyResources(this.btnTrockenwetterdatei, "btnTrockenwetterdatei");
            this.btnTrockenwetterdatei.Name = "btnTrockenwetterdatei";
            this.btnTrockenwetterdatei.UseVisualStyleBackColor = true;
            this.btnTrockenwetterdatei.Click += new System.EventHandler(this.btnTrockenwetterdatei_Click);
            // 
            // txtTrockenwetterdatei
            // 
            resources.ApplyResources(this.txtTrockenwetterdatei, "txtTrockenwetterdatei");
            this.txtTrockenwetterdatei.Name = "txtTrockenwetterdatei";
            // 
            // chkMitTrockenwetter
            // 
            resources.ApplyResources(this.chkMitTrockenwetter, "chkMitTrockenwetter");
            this.chkMitTrockenwetter.Name = "chkMitTrockenwetter";
            this.chkMitTrockenwetter.UseVisualStyleBackColor = true;
            this.chkMitTrockenwetter.CheckedChanged += new System.EventHandler(this.chkMitTrockenwetter_CheckedChanged);
            // 
            // cbGruppe
            // 
            this.cbGruppe.FormattingEnabled = true;
            resources.ApplyResources(this.cbGruppe, "cbGruppe");
            this.cbGruppe.Name = "cbGruppe";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtAbbruchhoehe);
            this.groupBox1.Controls.Add(this.rbAbbruch5);
            this.groupBox1.Controls.Add(this.rbAbbruch4);
            this.groupBox1.Controls.Add(this.rbAbbruch3);
            this.groupBox1.Controls.Add(this.rbAbbruch2);
            this.groupBox1.Controls.Add(this.rbAbbruch1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txtAbbruchhoehe
            // 
            resources.ApplyResources(this.txtAbbruchhoehe, "txtAbbruchhoehe");
            this.txtAbbruchhoehe.Name = "txtAbbruchhoehe";
            this.txtAbbruchhoehe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // rbAbbruch5
            // 
            resources.ApplyResources(this.rbAbbruch5, "rbAbbruch5");
            this.rbAbbruch5.Name = "rbAbbruch5";
            this.rbAbbruch5.UseVisualStyleBackColor = true;
            this.rbAbbruch5.CheckedChanged += new System.EventHandler(this.rbAbbruch5_CheckedChanged);
            // 
            // rbAbbruch4
            // 
            resources.ApplyResources(this.rbAbbruch4, "rbAbbruch4");
            this.rbAbbruch4.Checked = true;
            this.rbAbbruch4.Name = "rbAbbruch4";
            this.rbAbbruch4.TabStop = true;
            this.rbAbbruch4.UseVisualStyleBackColor = true;
            // 
            // rbAbbruch3
            // 
            resources.ApplyResources(this.rbAbbruch3, "rbAbbruch3");
            this.rbAbbruch3.Name = "rbAbbruch3";
            this.rbAbbruch3.UseVisualStyleBackColor = true;
            // 
            // rbAbbruch2
            // 
            resources.ApplyResources(this.rbAbbruch2, "rbAbbruch2");
            this.rbAbbruch2.Name = "rbAbbruch2";
            this.rbAbbruch2.UseVisualStyleBackColor = true;
            // 
            // rbAbbruch1
            // 
            resources.ApplyResources(this.rbAbbruch1, "rbAbbruch1");
            this.rbAbbruch1.Name = "rbAbbruch1";
            this.rbAbbruch1.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtSchachtoberflaeche
            // 
            resources.ApplyResources(this.txtSchachtoberflaeche, "txtSchachtoberflaeche");
            this.txtSchachtoberflaeche.Name = "txtSchachtoberflaeche";
            this.txtSchachtoberflaeche.PostValidation.AllowDbNull = false;
            this.txtSchachtoberflaeche.PostValidation.ErrorMessage = "Wert muss >= 0 sein.";
            this.txtSchachtoberflaeche.PostValidation.Inherit = C1.Win.Input.PostValidationInheritProperties.AllowDbNull;
            this.txtSchachtoberflaeche.Value = new decimal(new int[] {
            78,
            0,
            0,
            131072});
            // 
            // txtProfilhoehe
            // 
            resources.ApplyResources(this.txtProfilhoehe, "txtProfilhoehe");
            this.txtProfilhoehe.Name = "txtProfilhoehe";
            this.txtProfilhoehe.PostValidation.AllowDbNull = false;
            this.txtProfilhoehe.PostValidation.ErrorMessage = "Wert muss >= 0 sein.";
            this.txtProfilhoehe.PostValidation.Inherit = C1.Win.Input.PostValidationInheritProperties.AllowDbNull;
            this.txtProfilhoehe.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkMitDruckrohrleitung
            // 
            resources.ApplyResources(this.chkMitDruckrohrleitung, "chkMitDruckrohrleitung");
            this.chkMitDruckrohrleitung.Name = "chkMitDruckrohrleitung";
            this.chkMitDruckrohrleitung.UseVisualStyleBackColor = true;
            // 
            // chkMitGerinne
            // 
            resources.ApplyResources(this.chkMitGerinne, "chkMitGerinne");
            this.chkMitGerinne.Checked = true;
            this.chkMitGerinne.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitGerinne.Name = "chkMitGerinne";
            this.chkMitGerinne.UseVisualStyleBackColor = true;
            // 
            // chkMitSpeicherschaechten
            // 
            resources.ApplyResources(this.chkMitSpeicherschaechten, "chkMitSpeicherschaechten");
            this.chkMitSpeicherschaechten.Checked = true;
            this.chkMitSpeicherschaechten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitSpeicherschaechten.Name = "chkMitSpeicherschaechten";
            this.chkMitSpeicherschaechten.UseVisualStyleBackColor = true;
            // 
            // chkMitSchaechten
            // 
            resources.ApplyResources(this.chkMitSchaechten, "chkMitSchaechten");
            this.chkMitSchaechten.Checked = true;
            this.chkMitSchaechten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitSchaechten.Name = "chkMitSchaechten";
            this.chkMitSchaechten.UseVisualStyleBackColor = true;
            // 
            // btnBerechnen
            // 
            resources.ApplyResources(this.btnBerechnen, "btnBerechnen");
            this.btnBerechnen.Name = "btnBerechnen";
            this.btnBerechnen.UseVisualStyleBackColor = true;
            this.btnBerechnen.Click += new System.EventHandler(this.btnBerechnen_Click);
            // 
            // pageStatistik
            // 
            this.pageStatistik.Controls.Add(this.gridStatistik);
            resources.ApplyResources(this.pageStatistik, "pageStatistik");
            this.pageStatistik.Name = "pageStatistik";
            this.pageStatistik.UseVisualStyleBackColor = true;
            // 
            // gridStatistik
            // 
            resources.ApplyResources(this.gridStatistik, "gridStatistik");
            this.gridStatistik.Images.Add(((System.Drawing.Image)(resources.GetObject("gridStatistik.Images"))));
            this.gridStatistik.Name = "gridStatistik";
            this.gridStatistik.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridStatistik.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridStatistik.PreviewInfo.ZoomFactor = 75D;
            this.gridStatistik.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridStatistik.PrintInfo.MeasurementPrinterName = null;
            this.gridStatistik.PropBag = resources.GetString("gridStatistik.PropBag");
            // 
            // pageTabelle
            // 
            this.pageTabelle.Controls.Add(this.grid);
            resources.ApplyResources(this.pageTabelle, "pageTabelle");
            this.pageTabelle.Name = "pageTabelle";
            this.pageTabelle.UseVisualStyleBackColor = true;
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // pageChart
            // 
            this.pageChart.Controls.Add(this.rbXWasserstand);
            this.pageChart.Controls.Add(this.rbXVolumen);
            this.pageChart.Controls.Add(this.c1Chart1);
            resources.ApplyResources(this.pageChart, "pageChart");
            this.pageChart.Name = "pageChart";
            this.pageChart.UseVisualStyleBackColor = true;
            // 
            // rbXWasserstand
            // 
            resources.ApplyResources(this.rbXWasserstand, "rbXWasserstand");
            this.rbXWasserstand.Name = "rbXWasserstand";
            this.rbXWasserstand.UseVisualStyleBackColor = true;
            this.rbXWasserstand.CheckedChanged += new System.EventHandler(this.rbXVolumen_CheckedChanged);
            // 
            // rbXVolumen
            // 
            resources.ApplyResources(this.rbXVolumen, "rbXVolumen");
            this.rbXVolumen.Checked = true;
            this.rbXVolumen.Name = "rbXVolumen";
            this.rbXVolumen.TabStop = true;
            this.rbXVolumen.UseVisualStyleBackColor = true;
            this.rbXVolumen.CheckedChanged += new System.EventHandler(this.rbXVolumen_CheckedChanged);
            // 
            // c1Chart1
            // 
            resources.ApplyResources(this.c1Chart1, "c1Chart1");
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
            this.c1Chart1.AxisX.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisX.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisX.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisX.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisX.PlotAreaName = null;
            this.c1Chart1.AxisX.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            this.c1Chart1.AxisX.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisY.AxisLine = true;
            this.c1Chart1.AxisY.Chart = this.c1Chart1;
            this.c1Chart1.AxisY.DataSource = null;
            this.c1Chart1.AxisY.Formatter = null;
            this.c1Chart1.AxisY.GroupProvider = null;
            this.c1Chart1.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.c1Chart1.AxisY.GroupStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Center;
            this.c1Chart1.AxisY.GroupVisibilityLevel = 0;
            this.c1Chart1.AxisY.MajorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisY.MinorGridStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisY.PlotAreaName = null;
            this.c1Chart1.AxisY.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            this.c1Chart1.AxisY.TitleStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.BackColor = System.Drawing.Color.Transparent;
            this.c1Chart1.DataLabel.Angle = 0;
            this.c1Chart1.DataLabel.Border = false;
            this.c1Chart1.DataLabel.ConnectingLine = false;
            this.c1Chart1.DataLabel.Content = null;
            this.c1Chart1.DataLabel.ContentOptions = C1.Chart.ContentOptions.WordWrap;
            this.c1Chart1.DataLabel.MaxAutoLabels = 100;
            this.c1Chart1.DataLabel.MaxLines = 0;
            this.c1Chart1.DataLabel.MaxWidth = 0;
            this.c1Chart1.DataLabel.Offset = 0;
            this.c1Chart1.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Show;
            this.c1Chart1.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.OutsidePlotArea;
            this.c1Chart1.DataLabel.Position = C1.Chart.LabelPosition.None;
            this.c1Chart1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.c1Chart1.Legend.ItemMaxWidth = 0;
            this.c1Chart1.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.c1Chart1.Legend.Position = C1.Chart.Position.Right;
            this.c1Chart1.Legend.Reversed = false;
            this.c1Chart1.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.c1Chart1.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.c1Chart1.Legend.Title = null;
            this.c1Chart1.Name = "c1Chart1";
            this.c1Chart1.Options.Chart = this.c1Chart1;
            elementSize1.SizeType = C1.Chart.ElementSizeType.Percentage;
            elementSize1.Value = 70D;
            this.c1Chart1.Options.ClusterSize = elementSize1;
            this.c1Chart1.PlotMargin = new System.Windows.Forms.Padding(0);
            this.c1Chart1.PlotStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.SelectedSeries = null;
            this.c1Chart1.SelectionStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.c1Chart1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.c1Chart1.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.AntiAlias;
            this.c1Chart1.ToolTip.Content = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // FrmKanalvolumenAssistent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKanalvolumenAssistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKanalvolumenAssistent_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.pageEinstellungen.ResumeLayout(false);
            this.pageEinstellungen.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAbbruchhoehe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSchachtoberflaeche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProfilhoehe)).EndInit();
            this.pageStatistik.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridStatistik)).EndInit();
            this.pageTabelle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.pageChart.ResumeLayout(false);
            this.pageChart.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageEinstellungen;
        private System.Windows.Forms.Button btnBerechnen;
        private System.Windows.Forms.TabPage pageTabelle;
        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.TabPage pageChart;
        private System.Windows.Forms.TabPage pageStatistik;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.CheckBox chkMitSpeicherschaechten;
        private System.Windows.Forms.CheckBox chkMitSchaechten;
        private System.Windows.Forms.CheckBox chkMitDruckrohrleitung;
        private System.Windows.Forms.CheckBox chkMitGerinne;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private C1.Win.Input.C1NumericEdit txtSchachtoberflaeche;
        private C1.Win.Input.C1NumericEdit txtProfilhoehe;
        private C1.Win.Chart.FlexChart c1Chart1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbAbbruch5;
        private System.Windows.Forms.RadioButton rbAbbruch4;
        private System.Windows.Forms.RadioButton rbAbbruch3;
        private System.Windows.Forms.RadioButton rbAbbruch2;
        private System.Windows.Forms.RadioButton rbAbbruch1;
        private System.Windows.Forms.ComboBox cbGruppe;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private C1.Win.Input.C1NumericEdit txtAbbruchhoehe;
        private System.Windows.Forms.Button btnTrockenwetterdatei;
        private System.Windows.Forms.TextBox txtTrockenwetterdatei;
        private System.Windows.Forms.CheckBox chkMitTrockenwetter;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.RadioButton rbXWasserstand;
        private System.Windows.Forms.RadioButton rbXVolumen;
        private System.Windows.Forms.Label label5;
        private C1.Win.TrueDBGrid.C1TrueDBGrid gridStatistik;
    }
}
