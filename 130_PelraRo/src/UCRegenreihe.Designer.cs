namespace PelraRo
{
    partial class UCRegenreihe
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRegenreihe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            C1.Chart.ElementSize elementSize1 = new C1.Chart.ElementSize();
            C1.Win.Chart.Series series1 = new C1.Win.Chart.Series();
            this.cmdEinfuegen = new System.Windows.Forms.Button();
            this.chkFiltern = new System.Windows.Forms.CheckBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.lblIntervall = new System.Windows.Forms.Label();
            this.lblIntervallBeschr = new System.Windows.Forms.Label();
            this.lblZeitpunktBeschr = new System.Windows.Forms.Label();
            this.lblDatum = new System.Windows.Forms.Label();
            this.cmdSavePichture = new System.Windows.Forms.Button();
            this.cmdSetIntervallbreite = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdMinus = new System.Windows.Forms.Button();
            this.cmdPlus = new System.Windows.Forms.Button();
            this.cmdSet = new System.Windows.Forms.Button();
            this.dateditFilterBegin = new C1.Win.Calendar.C1DateEdit();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdAnfuegen = new System.Windows.Forms.Button();
            this.gridRegen = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.chkFilteranpassen = new System.Windows.Forms.CheckBox();
            this.chkFixSkalierung = new System.Windows.Forms.CheckBox();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.btnInsertClipboard = new System.Windows.Forms.Button();
            this.cmdImport = new System.Windows.Forms.Button();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.btnAusfallzeiten = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.chrtRegendaten = new C1.Win.Chart.FlexChart();
            this.ucWiederkehrzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDauerstufe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDatengrundlage = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMethode = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucIntervallbreite = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStation = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtName = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucModellregen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenbeginn = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenschreiber = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateditFilterBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRegen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.panelFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdEinfuegen
            // 
            resources.ApplyResources(this.cmdEinfuegen, "cmdEinfuegen");
            this.cmdEinfuegen.Name = "cmdEinfuegen";
            this.toolTip1.SetToolTip(this.cmdEinfuegen, resources.GetString("cmdEinfuegen.ToolTip"));
            this.cmdEinfuegen.UseVisualStyleBackColor = true;
            this.cmdEinfuegen.Click += new System.EventHandler(this.cmdEinfuegen_Click);
            // 
            // chkFiltern
            // 
            resources.ApplyResources(this.chkFiltern, "chkFiltern");
            this.chkFiltern.Name = "chkFiltern";
            this.toolTip1.SetToolTip(this.chkFiltern, resources.GetString("chkFiltern.ToolTip"));
            this.chkFiltern.UseVisualStyleBackColor = true;
            this.chkFiltern.CheckedChanged += new System.EventHandler(this.chkFiltern_CheckedChanged);
            this.chkFiltern.CheckStateChanged += new System.EventHandler(this.chkFiltern_CheckStateChanged);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            this.toolTip1.SetToolTip(this.cmdDelete, resources.GetString("cmdDelete.ToolTip"));
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // lblIntervall
            // 
            this.lblIntervall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblIntervall, "lblIntervall");
            this.lblIntervall.Name = "lblIntervall";
            this.lblIntervall.Tag = "DoSetEnable";
            // 
            // lblIntervallBeschr
            // 
            resources.ApplyResources(this.lblIntervallBeschr, "lblIntervallBeschr");
            this.lblIntervallBeschr.Name = "lblIntervallBeschr";
            this.lblIntervallBeschr.Tag = "DoSetEnable";
            // 
            // lblZeitpunktBeschr
            // 
            resources.ApplyResources(this.lblZeitpunktBeschr, "lblZeitpunktBeschr");
            this.lblZeitpunktBeschr.Name = "lblZeitpunktBeschr";
            this.lblZeitpunktBeschr.Tag = "DoSetEnable";
            // 
            // lblDatum
            // 
            this.lblDatum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblDatum, "lblDatum");
            this.lblDatum.Name = "lblDatum";
            this.lblDatum.Tag = "DoSetEnable";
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
            // cmdSetIntervallbreite
            // 
            resources.ApplyResources(this.cmdSetIntervallbreite, "cmdSetIntervallbreite");
            this.cmdSetIntervallbreite.Name = "cmdSetIntervallbreite";
            this.cmdSetIntervallbreite.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdSetIntervallbreite, resources.GetString("cmdSetIntervallbreite.ToolTip"));
            this.cmdSetIntervallbreite.UseVisualStyleBackColor = true;
            this.cmdSetIntervallbreite.EnabledChanged += new System.EventHandler(this.cmdSetIntervallbreite_EnabledChanged);
            this.cmdSetIntervallbreite.Click += new System.EventHandler(this.cmdSetIntervallbreite_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmdMinus);
            this.groupBox1.Controls.Add(this.cmdPlus);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmdMinus
            // 
            resources.ApplyResources(this.cmdMinus, "cmdMinus");
            this.cmdMinus.Name = "cmdMinus";
            this.cmdMinus.UseVisualStyleBackColor = true;
            this.cmdMinus.Click += new System.EventHandler(this.cmdMinus_Click);
            // 
            // cmdPlus
            // 
            resources.ApplyResources(this.cmdPlus, "cmdPlus");
            this.cmdPlus.Name = "cmdPlus";
            this.cmdPlus.UseVisualStyleBackColor = true;
            this.cmdPlus.Click += new System.EventHandler(this.cmdPlus_Click);
            // 
            // cmdSet
            // 
            resources.ApplyResources(this.cmdSet, "cmdSet");
            this.cmdSet.Name = "cmdSet";
            this.toolTip1.SetToolTip(this.cmdSet, resources.GetString("cmdSet.ToolTip"));
            this.cmdSet.UseVisualStyleBackColor = true;
            this.cmdSet.Click += new System.EventHandler(this.cmdSet_Click);
            // 
            // dateditFilterBegin
            // 
            this.dateditFilterBegin.Calendar.ClearText = "&Löschen";
            this.dateditFilterBegin.Calendar.DayNameLength = 1;
            this.dateditFilterBegin.Calendar.FirstDayOfWeek = ((System.DayOfWeek)(resources.GetObject("resource.FirstDayOfWeek")));
            this.dateditFilterBegin.Calendar.TodayFormat = "&Heute";
            this.dateditFilterBegin.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateditFilterBegin.EditFormat.CustomFormat = "dd.MM.yyyy HH:mm";
            this.dateditFilterBegin.EditFormat.Inherit = ((C1.Win.Input.FormatInfoInheritProperties)((((((C1.Win.Input.FormatInfoInheritProperties.Currency | C1.Win.Input.FormatInfoInheritProperties.DateTime)
                        | C1.Win.Input.FormatInfoInheritProperties.Invariants)
                        | C1.Win.Input.FormatInfoInheritProperties.Numeric)
                        | C1.Win.Input.FormatInfoInheritProperties.Percent)
                        | C1.Win.Input.FormatInfoInheritProperties.String)));
            resources.ApplyResources(this.dateditFilterBegin, "dateditFilterBegin");
            this.dateditFilterBegin.Name = "dateditFilterBegin";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmdAnfuegen
            // 
            resources.ApplyResources(this.cmdAnfuegen, "cmdAnfuegen");
            this.cmdAnfuegen.Name = "cmdAnfuegen";
            this.toolTip1.SetToolTip(this.cmdAnfuegen, resources.GetString("cmdAnfuegen.ToolTip"));
            this.cmdAnfuegen.UseVisualStyleBackColor = true;
            this.cmdAnfuegen.Click += new System.EventHandler(this.cmdAnfuegen_Click);
            // 
            // gridRegen
            // 
            this.gridRegen.AllowUserToAddRows = false;
            this.gridRegen.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.NullValue = "A";
            this.gridRegen.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = "null";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridRegen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridRegen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.NullValue = "null";
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRegen.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.gridRegen, "gridRegen");
            this.gridRegen.Name = "gridRegen";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridRegen.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.gridRegen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRegen.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRegen_CellEndEdit);
            this.gridRegen.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridRegen_CellFormatting);
            this.gridRegen.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridRegen_DataError);
            this.gridRegen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridRegen_KeyDown);
            this.gridRegen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridRegen_MouseUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trackBar1
            // 
            resources.ApplyResources(this.trackBar1, "trackBar1");
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Maximum = 4;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // chkFilteranpassen
            // 
            resources.ApplyResources(this.chkFilteranpassen, "chkFilteranpassen");
            this.chkFilteranpassen.Checked = true;
            this.chkFilteranpassen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFilteranpassen.Name = "chkFilteranpassen";
            this.toolTip1.SetToolTip(this.chkFilteranpassen, resources.GetString("chkFilteranpassen.ToolTip"));
            this.chkFilteranpassen.UseVisualStyleBackColor = true;
            // 
            // chkFixSkalierung
            // 
            resources.ApplyResources(this.chkFixSkalierung, "chkFixSkalierung");
            this.chkFixSkalierung.Name = "chkFixSkalierung";
            this.toolTip1.SetToolTip(this.chkFixSkalierung, resources.GetString("chkFixSkalierung.ToolTip"));
            this.chkFixSkalierung.UseVisualStyleBackColor = true;
            this.chkFixSkalierung.CheckedChanged += new System.EventHandler(this.chkFixSkalierung_CheckedChanged);
            // 
            // panelFilter
            // 
            this.panelFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFilter.Controls.Add(this.label2);
            this.panelFilter.Controls.Add(this.label3);
            this.panelFilter.Controls.Add(this.label4);
            this.panelFilter.Controls.Add(this.label5);
            this.panelFilter.Controls.Add(this.label6);
            this.panelFilter.Controls.Add(this.trackBar1);
            this.panelFilter.Controls.Add(this.label1);
            this.panelFilter.Controls.Add(this.groupBox1);
            this.panelFilter.Controls.Add(this.cmdSet);
            this.panelFilter.Controls.Add(this.dateditFilterBegin);
            this.panelFilter.Controls.Add(this.label7);
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Name = "panelFilter";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // btnInsertClipboard
            // 
            resources.ApplyResources(this.btnInsertClipboard, "btnInsertClipboard");
            this.btnInsertClipboard.Name = "btnInsertClipboard";
            this.toolTip1.SetToolTip(this.btnInsertClipboard, resources.GetString("btnInsertClipboard.ToolTip"));
            this.btnInsertClipboard.UseVisualStyleBackColor = true;
            this.btnInsertClipboard.Click += new System.EventHandler(this.btnInsertClipboard_Click);
            // 
            // cmdImport
            // 
            resources.ApplyResources(this.cmdImport, "cmdImport");
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.cmdImport, resources.GetString("cmdImport.ToolTip"));
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // btnAusfallzeiten
            // 
            resources.ApplyResources(this.btnAusfallzeiten, "btnAusfallzeiten");
            this.btnAusfallzeiten.Name = "btnAusfallzeiten";
            this.btnAusfallzeiten.UseVisualStyleBackColor = true;
            this.btnAusfallzeiten.Click += new System.EventHandler(this.btnAusfallzeiten_Click);
            // 
            // chrtRegendaten
            // 
            // 
            // 
            // 
            this.chrtRegendaten.AnimationLoad.Direction = C1.Chart.AnimationDirection.Clockwise;
            this.chrtRegendaten.AnimationLoad.Duration = 400;
            this.chrtRegendaten.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.chrtRegendaten.AnimationLoad.Type = C1.Chart.AnimationType.All;
            // 
            // 
            // 
            this.chrtRegendaten.AnimationSettings = C1.Chart.AnimationSettings.None;
            // 
            // 
            // 
            this.chrtRegendaten.AnimationUpdate.Duration = 400;
            this.chrtRegendaten.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.chrtRegendaten.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            // 
            // 
            // 
            this.chrtRegendaten.AxisX.AxisLine = true;
            this.chrtRegendaten.AxisX.Chart = this.chrtRegendaten;
            this.chrtRegendaten.AxisX.DataSource = null;
            this.chrtRegendaten.AxisX.Format = "dd.MM.yyyy HH:mm";
            this.chrtRegendaten.AxisX.Formatter = null;
            this.chrtRegendaten.AxisX.GroupProvider = null;
            this.chrtRegendaten.AxisX.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chrtRegendaten.AxisX.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Near;
            this.chrtRegendaten.AxisX.GroupVisibilityLevel = 0;
            this.chrtRegendaten.AxisX.LabelMax = true;
            this.chrtRegendaten.AxisX.LabelMin = true;
            this.chrtRegendaten.AxisX.MajorGrid = true;
            this.chrtRegendaten.AxisX.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chrtRegendaten.AxisX.MinorTickMarks = C1.Chart.TickMark.Inside;
            this.chrtRegendaten.AxisX.PlotAreaName = null;
            this.chrtRegendaten.AxisX.Position = C1.Chart.Position.Bottom;
            this.chrtRegendaten.AxisX.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chrtRegendaten.AxisX.Style.StrokeWidth = 2F;
            this.chrtRegendaten.AxisX.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chrtRegendaten.AxisX.Title = "Zeit";
            // 
            // 
            // 
            this.chrtRegendaten.AxisY.AxisLine = true;
            this.chrtRegendaten.AxisY.Chart = this.chrtRegendaten;
            this.chrtRegendaten.AxisY.DataSource = null;
            this.chrtRegendaten.AxisY.Formatter = null;
            this.chrtRegendaten.AxisY.GroupProvider = null;
            this.chrtRegendaten.AxisY.GroupSeparator = C1.Chart.AxisGroupSeparator.None;
            this.chrtRegendaten.AxisY.GroupTitleAlignment = C1.Chart.AxisLabelAlignment.Near;
            this.chrtRegendaten.AxisY.GroupVisibilityLevel = 0;
            this.chrtRegendaten.AxisY.MajorGrid = true;
            this.chrtRegendaten.AxisY.MajorGridStyle.StrokeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.chrtRegendaten.AxisY.Min = 0D;
            this.chrtRegendaten.AxisY.MinorTickMarks = C1.Chart.TickMark.Inside;
            this.chrtRegendaten.AxisY.PlotAreaName = null;
            this.chrtRegendaten.AxisY.Position = C1.Chart.Position.Left;
            this.chrtRegendaten.AxisY.Reversed = true;
            this.chrtRegendaten.AxisY.Style.StrokeColor = System.Drawing.Color.DimGray;
            this.chrtRegendaten.AxisY.Style.StrokeWidth = 2F;
            this.chrtRegendaten.AxisY.TimeUnit = C1.Chart.TimeUnits.Day;
            this.chrtRegendaten.AxisY.Title = "Niederschlag [mm]";
            this.chrtRegendaten.BackColor = System.Drawing.SystemColors.ControlLightLight;
            // 
            // 
            // 
            this.chrtRegendaten.DataLabel.Angle = 0;
            this.chrtRegendaten.DataLabel.Border = false;
            this.chrtRegendaten.DataLabel.ConnectingLine = false;
            this.chrtRegendaten.DataLabel.Content = null;
            this.chrtRegendaten.DataLabel.ContentOptions = C1.Chart.ContentOptions.HideUnboundLabel;
            this.chrtRegendaten.DataLabel.MaxAutoLabels = 100;
            this.chrtRegendaten.DataLabel.MaxLines = 0;
            this.chrtRegendaten.DataLabel.MaxWidth = 0;
            this.chrtRegendaten.DataLabel.Offset = 0;
            this.chrtRegendaten.DataLabel.Overlapping = C1.Chart.LabelOverlapping.Auto;
            this.chrtRegendaten.DataLabel.OverlappingOptions = C1.Chart.LabelOverlappingOptions.Rotate;
            this.chrtRegendaten.DataLabel.Position = C1.Chart.LabelPosition.Inside;
            // 
            // 
            // 
            this.chrtRegendaten.Legend.ItemMaxWidth = 0;
            this.chrtRegendaten.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.chrtRegendaten.Legend.Position = C1.Chart.Position.Top;
            this.chrtRegendaten.Legend.Reversed = false;
            this.chrtRegendaten.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.chrtRegendaten.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.chrtRegendaten.Legend.Title = null;
            resources.ApplyResources(this.chrtRegendaten, "chrtRegendaten");
            this.chrtRegendaten.Name = "chrtRegendaten";
            // 
            // 
            // 
            this.chrtRegendaten.Options.Chart = this.chrtRegendaten;
            elementSize1.SizeType = C1.Chart.ElementSizeType.Plot;
            elementSize1.Value = 100D;
            this.chrtRegendaten.Options.ClusterSize = elementSize1;
            this.chrtRegendaten.PlotMargin = new System.Windows.Forms.Padding(0);
            this.chrtRegendaten.PlotStyle.FillColor = System.Drawing.Color.White;
            this.chrtRegendaten.PlotStyle.StrokeColor = System.Drawing.Color.Transparent;
            this.chrtRegendaten.RenderMode = C1.Win.Chart.RenderMode.GDI;
            this.chrtRegendaten.SelectedSeries = null;
            this.chrtRegendaten.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            // 
            // 
            // 
            series1.ChartType = C1.Chart.ChartType.Line;
            series1.DataLabel = null;
            series1.StackingGroup = -1;
            series1.Style.FillColor = System.Drawing.Color.Red;
            series1.Style.StrokeColor = System.Drawing.Color.Black;
            series1.SymbolStyle.FillColor = System.Drawing.Color.White;
            series1.SymbolStyle.StrokeColor = System.Drawing.Color.Transparent;
            series1.Tooltip = null;
            this.chrtRegendaten.Series.Add(series1);
            this.chrtRegendaten.SmoothingMode = C1.Win.Chart.ChartSmoothingMode.Smoothed;
            this.chrtRegendaten.ToolTip.Content = "";
            this.chrtRegendaten.Click += new System.EventHandler(this.chrtRegendaten_Click);
            // 
            // ucWiederkehrzeit
            // 
            this.ucWiederkehrzeit.ControlPosition = 90;
            this.ucWiederkehrzeit.DataMember = "Wiederkehrzeit";
            resources.ApplyResources(this.ucWiederkehrzeit, "ucWiederkehrzeit");
            this.ucWiederkehrzeit.DisplayNameLabel = "Wiederkehrzeit";
            this.ucWiederkehrzeit.FillComboWithChild = false;
            this.ucWiederkehrzeit.GesamteBreite = false;
            this.ucWiederkehrzeit.IndexDataControl = 1;
            this.ucWiederkehrzeit.IstDateinameExport = false;
            this.ucWiederkehrzeit.IstDateinameImport = false;
            this.ucWiederkehrzeit.IstVerzeichnis = false;
            this.ucWiederkehrzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucWiederkehrzeit.Isy_Nullable = true;
            this.ucWiederkehrzeit.Isy_TypeName = null;
            this.ucWiederkehrzeit.Isy_ValueMember = null;
            this.ucWiederkehrzeit.KeineEinheit = false;
            this.ucWiederkehrzeit.Multiline = false;
            this.ucWiederkehrzeit.Name = "ucWiederkehrzeit";
            this.ucWiederkehrzeit.RefCombo_EntityInListCondition = null;
            this.ucWiederkehrzeit.ReferenzAlsCombobox = false;
            this.ucWiederkehrzeit.ReferenzAlsComboboxNullable = false;
            this.ucWiederkehrzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWiederkehrzeit.StringAlsCombobox = false;
            this.ucWiederkehrzeit.UseCompatibleTextRendering = false;
            // 
            // ucDauerstufe
            // 
            this.ucDauerstufe.ControlPosition = 90;
            this.ucDauerstufe.DataMember = "Dauerstufe";
            resources.ApplyResources(this.ucDauerstufe, "ucDauerstufe");
            this.ucDauerstufe.DisplayNameLabel = "Dauerstufe";
            this.ucDauerstufe.FillComboWithChild = false;
            this.ucDauerstufe.GesamteBreite = false;
            this.ucDauerstufe.IndexDataControl = 1;
            this.ucDauerstufe.IstDateinameExport = false;
            this.ucDauerstufe.IstDateinameImport = false;
            this.ucDauerstufe.IstVerzeichnis = false;
            this.ucDauerstufe.Isy_DisplayMember = "WertBedeutung";
            this.ucDauerstufe.Isy_Nullable = true;
            this.ucDauerstufe.Isy_TypeName = null;
            this.ucDauerstufe.Isy_ValueMember = null;
            this.ucDauerstufe.KeineEinheit = false;
            this.ucDauerstufe.Multiline = false;
            this.ucDauerstufe.Name = "ucDauerstufe";
            this.ucDauerstufe.RefCombo_EntityInListCondition = null;
            this.ucDauerstufe.ReferenzAlsCombobox = false;
            this.ucDauerstufe.ReferenzAlsComboboxNullable = true;
            this.ucDauerstufe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDauerstufe.StringAlsCombobox = false;
            this.ucDauerstufe.UseCompatibleTextRendering = false;
            // 
            // ucDatengrundlage
            // 
            this.ucDatengrundlage.ControlPosition = 90;
            this.ucDatengrundlage.DataMember = "Datengrundlage";
            resources.ApplyResources(this.ucDatengrundlage, "ucDatengrundlage");
            this.ucDatengrundlage.DisplayNameLabel = "Datengrundlage";
            this.ucDatengrundlage.FillComboWithChild = false;
            this.ucDatengrundlage.GesamteBreite = false;
            this.ucDatengrundlage.IndexDataControl = 1;
            this.ucDatengrundlage.IstDateinameExport = false;
            this.ucDatengrundlage.IstDateinameImport = false;
            this.ucDatengrundlage.IstVerzeichnis = false;
            this.ucDatengrundlage.Isy_DisplayMember = "WertBedeutung";
            this.ucDatengrundlage.Isy_Nullable = true;
            this.ucDatengrundlage.Isy_TypeName = null;
            this.ucDatengrundlage.Isy_ValueMember = null;
            this.ucDatengrundlage.KeineEinheit = false;
            this.ucDatengrundlage.Multiline = false;
            this.ucDatengrundlage.Name = "ucDatengrundlage";
            this.ucDatengrundlage.RefCombo_EntityInListCondition = null;
            this.ucDatengrundlage.ReferenzAlsCombobox = false;
            this.ucDatengrundlage.ReferenzAlsComboboxNullable = false;
            this.ucDatengrundlage.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDatengrundlage.StringAlsCombobox = false;
            this.ucDatengrundlage.UseCompatibleTextRendering = false;
            // 
            // ucMethode
            // 
            this.ucMethode.ControlPosition = 90;
            this.ucMethode.DataMember = "Methode";
            resources.ApplyResources(this.ucMethode, "ucMethode");
            this.ucMethode.DisplayNameLabel = "Methode";
            this.ucMethode.FillComboWithChild = false;
            this.ucMethode.GesamteBreite = false;
            this.ucMethode.IndexDataControl = 1;
            this.ucMethode.IstDateinameExport = false;
            this.ucMethode.IstDateinameImport = false;
            this.ucMethode.IstVerzeichnis = false;
            this.ucMethode.Isy_DisplayMember = "WertBedeutung";
            this.ucMethode.Isy_Nullable = true;
            this.ucMethode.Isy_TypeName = null;
            this.ucMethode.Isy_ValueMember = null;
            this.ucMethode.KeineEinheit = false;
            this.ucMethode.Multiline = false;
            this.ucMethode.Name = "ucMethode";
            this.ucMethode.RefCombo_EntityInListCondition = null;
            this.ucMethode.ReferenzAlsCombobox = false;
            this.ucMethode.ReferenzAlsComboboxNullable = false;
            this.ucMethode.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMethode.StringAlsCombobox = false;
            this.ucMethode.UseCompatibleTextRendering = false;
            // 
            // ucIntervallbreite
            // 
            this.ucIntervallbreite.DataMember = "Intervallbreite";
            resources.ApplyResources(this.ucIntervallbreite, "ucIntervallbreite");
            this.ucIntervallbreite.DisplayNameLabel = "Intervallbreite";
            this.ucIntervallbreite.FillComboWithChild = false;
            this.ucIntervallbreite.GesamteBreite = false;
            this.ucIntervallbreite.IndexDataControl = 4;
            this.ucIntervallbreite.IstDateinameExport = false;
            this.ucIntervallbreite.IstDateinameImport = false;
            this.ucIntervallbreite.IstVerzeichnis = false;
            this.ucIntervallbreite.Isy_DisplayMember = "WertBedeutung";
            this.ucIntervallbreite.Isy_Nullable = true;
            this.ucIntervallbreite.Isy_TypeName = null;
            this.ucIntervallbreite.Isy_ValueMember = null;
            this.ucIntervallbreite.KeineEinheit = false;
            this.ucIntervallbreite.Multiline = false;
            this.ucIntervallbreite.Name = "ucIntervallbreite";
            this.ucIntervallbreite.RefCombo_EntityInListCondition = null;
            this.ucIntervallbreite.ReferenzAlsCombobox = false;
            this.ucIntervallbreite.ReferenzAlsComboboxNullable = false;
            this.ucIntervallbreite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucIntervallbreite.StringAlsCombobox = false;
            this.ucIntervallbreite.UseCompatibleTextRendering = false;
            // 
            // ucStation
            // 
            this.ucStation.ControlPosition = 90;
            this.ucStation.DataMember = "Station";
            resources.ApplyResources(this.ucStation, "ucStation");
            this.ucStation.DisplayNameLabel = "Station";
            this.ucStation.FillComboWithChild = false;
            this.ucStation.GesamteBreite = false;
            this.ucStation.IndexDataControl = 1;
            this.ucStation.IstDateinameExport = false;
            this.ucStation.IstDateinameImport = false;
            this.ucStation.IstVerzeichnis = false;
            this.ucStation.Isy_DisplayMember = "WertBedeutung";
            this.ucStation.Isy_Nullable = true;
            this.ucStation.Isy_TypeName = null;
            this.ucStation.Isy_ValueMember = null;
            this.ucStation.KeineEinheit = false;
            this.ucStation.Multiline = false;
            this.ucStation.Name = "ucStation";
            this.ucStation.RefCombo_EntityInListCondition = null;
            this.ucStation.ReferenzAlsCombobox = false;
            this.ucStation.ReferenzAlsComboboxNullable = false;
            this.ucStation.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStation.StringAlsCombobox = false;
            this.ucStation.UseCompatibleTextRendering = false;
            // 
            // txtName
            // 
            this.txtName.ControlPosition = 90;
            this.txtName.DataMember = "Name";
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.DisplayNameLabel = "Name";
            this.txtName.FillComboWithChild = false;
            this.txtName.GesamteBreite = false;
            this.txtName.IndexDataControl = 1;
            this.txtName.IstDateinameExport = false;
            this.txtName.IstDateinameImport = false;
            this.txtName.IstVerzeichnis = false;
            this.txtName.Isy_DisplayMember = "WertBedeutung";
            this.txtName.Isy_Nullable = true;
            this.txtName.Isy_TypeName = null;
            this.txtName.Isy_ValueMember = null;
            this.txtName.KeineEinheit = false;
            this.txtName.Multiline = false;
            this.txtName.Name = "txtName";
            this.txtName.RefCombo_EntityInListCondition = null;
            this.txtName.ReferenzAlsCombobox = false;
            this.txtName.ReferenzAlsComboboxNullable = false;
            this.txtName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.txtName.StringAlsCombobox = false;
            this.txtName.UseCompatibleTextRendering = false;
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataMember = "Kommentar";
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.DisplayNameLabel = "Kommentar";
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 2;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.IstVerzeichnis = false;
            this.ucKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucKommentar.Isy_Nullable = true;
            this.ucKommentar.Isy_TypeName = null;
            this.ucKommentar.Isy_ValueMember = null;
            this.ucKommentar.KeineEinheit = false;
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ReferenzAlsComboboxNullable = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Vertical;
            this.ucKommentar.StringAlsCombobox = false;
            this.ucKommentar.UseCompatibleTextRendering = false;
            // 
            // ucModellregen
            // 
            this.ucModellregen.ControlPosition = 90;
            this.ucModellregen.DataMember = "Modellregen";
            resources.ApplyResources(this.ucModellregen, "ucModellregen");
            this.ucModellregen.DisplayNameLabel = "Modellregen";
            this.ucModellregen.FillComboWithChild = false;
            this.ucModellregen.GesamteBreite = false;
            this.ucModellregen.IndexDataControl = 1;
            this.ucModellregen.IstDateinameExport = false;
            this.ucModellregen.IstDateinameImport = false;
            this.ucModellregen.IstVerzeichnis = false;
            this.ucModellregen.Isy_DisplayMember = "WertBedeutung";
            this.ucModellregen.Isy_Nullable = true;
            this.ucModellregen.Isy_TypeName = null;
            this.ucModellregen.Isy_ValueMember = null;
            this.ucModellregen.KeineEinheit = false;
            this.ucModellregen.Multiline = false;
            this.ucModellregen.Name = "ucModellregen";
            this.ucModellregen.RefCombo_EntityInListCondition = null;
            this.ucModellregen.ReferenzAlsCombobox = false;
            this.ucModellregen.ReferenzAlsComboboxNullable = false;
            this.ucModellregen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucModellregen.StringAlsCombobox = false;
            this.ucModellregen.UseCompatibleTextRendering = false;
            // 
            // ucRegenende
            // 
            this.ucRegenende.ControlPosition = 90;
            this.ucRegenende.CustomFormat = " dd.MM.yyyy  HH:mm:ss";
            this.ucRegenende.DataMember = "Regenende";
            resources.ApplyResources(this.ucRegenende, "ucRegenende");
            this.ucRegenende.DisplayNameLabel = "Regenende";
            this.ucRegenende.FillComboWithChild = false;
            this.ucRegenende.GesamteBreite = false;
            this.ucRegenende.IndexDataControl = 1;
            this.ucRegenende.IstDateinameExport = false;
            this.ucRegenende.IstDateinameImport = false;
            this.ucRegenende.IstVerzeichnis = false;
            this.ucRegenende.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenende.Isy_Nullable = true;
            this.ucRegenende.Isy_TypeName = null;
            this.ucRegenende.Isy_ValueMember = null;
            this.ucRegenende.KeineEinheit = false;
            this.ucRegenende.Multiline = false;
            this.ucRegenende.Name = "ucRegenende";
            this.ucRegenende.RefCombo_EntityInListCondition = null;
            this.ucRegenende.ReferenzAlsCombobox = false;
            this.ucRegenende.ReferenzAlsComboboxNullable = false;
            this.ucRegenende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenende.StringAlsCombobox = false;
            this.ucRegenende.UseCompatibleTextRendering = false;
            // 
            // ucRegenbeginn
            // 
            this.ucRegenbeginn.ControlPosition = 90;
            this.ucRegenbeginn.CustomFormat = " dd.MM.yyyy  HH:mm:ss";
            this.ucRegenbeginn.DataMember = "Regenbeginn";
            resources.ApplyResources(this.ucRegenbeginn, "ucRegenbeginn");
            this.ucRegenbeginn.DisplayNameLabel = "Regenbeginn";
            this.ucRegenbeginn.FillComboWithChild = false;
            this.ucRegenbeginn.GesamteBreite = false;
            this.ucRegenbeginn.IndexDataControl = 1;
            this.ucRegenbeginn.IstDateinameExport = false;
            this.ucRegenbeginn.IstDateinameImport = false;
            this.ucRegenbeginn.IstVerzeichnis = false;
            this.ucRegenbeginn.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenbeginn.Isy_Nullable = true;
            this.ucRegenbeginn.Isy_TypeName = null;
            this.ucRegenbeginn.Isy_ValueMember = null;
            this.ucRegenbeginn.KeineEinheit = false;
            this.ucRegenbeginn.Multiline = false;
            this.ucRegenbeginn.Name = "ucRegenbeginn";
            this.ucRegenbeginn.RefCombo_EntityInListCondition = null;
            this.ucRegenbeginn.ReferenzAlsCombobox = false;
            this.ucRegenbeginn.ReferenzAlsComboboxNullable = false;
            this.ucRegenbeginn.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenbeginn.StringAlsCombobox = false;
            this.ucRegenbeginn.UseCompatibleTextRendering = false;
            // 
            // ucRegenschreiber
            // 
            this.ucRegenschreiber.ControlPosition = 90;
            this.ucRegenschreiber.DataMember = "Regenschreiber";
            resources.ApplyResources(this.ucRegenschreiber, "ucRegenschreiber");
            this.ucRegenschreiber.DisplayNameLabel = "Regenschreiber";
            this.ucRegenschreiber.FillComboWithChild = false;
            this.ucRegenschreiber.GesamteBreite = false;
            this.ucRegenschreiber.IndexDataControl = 1;
            this.ucRegenschreiber.IstDateinameExport = false;
            this.ucRegenschreiber.IstDateinameImport = false;
            this.ucRegenschreiber.IstVerzeichnis = false;
            this.ucRegenschreiber.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenschreiber.Isy_Nullable = true;
            this.ucRegenschreiber.Isy_TypeName = null;
            this.ucRegenschreiber.Isy_ValueMember = null;
            this.ucRegenschreiber.KeineEinheit = false;
            this.ucRegenschreiber.Multiline = false;
            this.ucRegenschreiber.Name = "ucRegenschreiber";
            this.ucRegenschreiber.RefCombo_EntityInListCondition = null;
            this.ucRegenschreiber.ReferenzAlsCombobox = true;
            this.ucRegenschreiber.ReferenzAlsComboboxNullable = false;
            this.ucRegenschreiber.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenschreiber.StringAlsCombobox = false;
            this.ucRegenschreiber.UseCompatibleTextRendering = false;
            // 
            // UCRegenreihe
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chrtRegendaten);
            this.Controls.Add(this.ucWiederkehrzeit);
            this.Controls.Add(this.ucDauerstufe);
            this.Controls.Add(this.ucDatengrundlage);
            this.Controls.Add(this.ucMethode);
            this.Controls.Add(this.ucIntervallbreite);
            this.Controls.Add(this.cmdEinfuegen);
            this.Controls.Add(this.chkFiltern);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.lblIntervall);
            this.Controls.Add(this.lblIntervallBeschr);
            this.Controls.Add(this.lblZeitpunktBeschr);
            this.Controls.Add(this.lblDatum);
            this.Controls.Add(this.cmdSavePichture);
            this.Controls.Add(this.cmdSetIntervallbreite);
            this.Controls.Add(this.cmdAnfuegen);
            this.Controls.Add(this.gridRegen);
            this.Controls.Add(this.chkFilteranpassen);
            this.Controls.Add(this.chkFixSkalierung);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.btnInsertClipboard);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.ucStation);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.ucModellregen);
            this.Controls.Add(this.ucRegenende);
            this.Controls.Add(this.ucRegenbeginn);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.btnAusfallzeiten);
            this.Controls.Add(this.ucRegenschreiber);
            resources.ApplyResources(this, "$this");
            this.Name = "UCRegenreihe";
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dateditFilterBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridRegen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRegendaten)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion /Vom Komponenten-Designer generierter Code

        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenschreiber;
        private Evdania.Gui.Forms.EvdaniaUserControl ucIntervallbreite;
        private System.Windows.Forms.Button cmdEinfuegen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkFiltern;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Label lblIntervall;
        private System.Windows.Forms.Label lblIntervallBeschr;
        private System.Windows.Forms.Label lblZeitpunktBeschr;
        private System.Windows.Forms.Label lblDatum;
        private System.Windows.Forms.Button cmdSavePichture;
        private System.Windows.Forms.Button cmdSetIntervallbreite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button cmdMinus;
        private System.Windows.Forms.Button cmdPlus;
        private System.Windows.Forms.Button cmdSet;
        private C1.Win.Calendar.C1DateEdit dateditFilterBegin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdAnfuegen;
        private System.Windows.Forms.DataGridView gridRegen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.CheckBox chkFilteranpassen;
        private System.Windows.Forms.CheckBox chkFixSkalierung;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnInsertClipboard;
        private System.Windows.Forms.Button cmdImport;
        private Evdania.Gui.Forms.EvdaniaUserControl ucStation;
        private Evdania.Gui.Forms.EvdaniaUserControl txtName;
        private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar;
        private Evdania.Gui.Forms.EvdaniaUserControl ucModellregen;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenende;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenbeginn;
        private System.Windows.Forms.Label lblKommentar;
        private System.Windows.Forms.Button btnAusfallzeiten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDatengrundlage;
        private Evdania.Gui.Forms.EvdaniaUserControl ucWiederkehrzeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMethode;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDauerstufe;
        private C1.Win.Chart.FlexChart chrtRegendaten;
    }
}
