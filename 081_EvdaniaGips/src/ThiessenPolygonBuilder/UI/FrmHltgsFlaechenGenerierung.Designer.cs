namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    partial class FrmHltgsFlaechenGenerierung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmHltgsFlaechenGenerierung ) );
            this.btnGo = new System.Windows.Forms.Button();
            this.grpFilters = new System.Windows.Forms.GroupBox();
            this.chkFilterOnGruppe = new System.Windows.Forms.CheckBox();
            this.chkFilterOnKanalart = new System.Windows.Forms.CheckBox();
            this.chkFilterOnLaenge = new System.Windows.Forms.CheckBox();
            this.chkRW = new System.Windows.Forms.CheckBox();
            this.chkSW = new System.Windows.Forms.CheckBox();
            this.chkMW = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbHaltungslaenge = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider( this.components );
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.edgeOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblPlus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.rbAutoGrenze = new System.Windows.Forms.RadioButton();
            this.rbPickGrenze = new System.Windows.Forms.RadioButton();
            this.btnPickPolyline = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.layerComboBox1 = new Evdania.Acad.LayerComboBox( this.components );
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.lblHaltungslaenge = new System.Windows.Forms.Label();
            this.lblKanalart = new System.Windows.Forms.Label();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.gipsThiessenProgressBar1 = new GipsThiessenProgressBar();
            this.kanalartComboBox1 = new Evdania.Acad.KanalartComboBox( this.components );
            this.gruppenComboBox1 = new Evdania.Acad.GruppenComboBox( this.components );
            this.grpFilters.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider1 ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.edgeOffsetNumericUpDown ) ).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGo
            // 
            resources.ApplyResources( this.btnGo, "btnGo" );
            this.btnGo.Name = "btnGo";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler( this.btnGo_Click );
            // 
            // grpFilters
            // 
            this.grpFilters.Controls.Add( this.lblGruppe );
            this.grpFilters.Controls.Add( this.lblKanalart );
            this.grpFilters.Controls.Add( this.lblHaltungslaenge );
            this.grpFilters.Controls.Add( this.chkFilterOnGruppe );
            this.grpFilters.Controls.Add( this.chkFilterOnKanalart );
            this.grpFilters.Controls.Add( this.chkFilterOnLaenge );
            this.grpFilters.Controls.Add( this.chkRW );
            this.grpFilters.Controls.Add( this.chkSW );
            this.grpFilters.Controls.Add( this.chkMW );
            this.grpFilters.Controls.Add( this.label2 );
            this.grpFilters.Controls.Add( this.kanalartComboBox1 );
            this.grpFilters.Controls.Add( this.gruppenComboBox1 );
            this.grpFilters.Controls.Add( this.label3 );
            this.grpFilters.Controls.Add( this.tbHaltungslaenge );
            resources.ApplyResources( this.grpFilters, "grpFilters" );
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.TabStop = false;
            // 
            // chkFilterOnGruppe
            // 
            resources.ApplyResources( this.chkFilterOnGruppe, "chkFilterOnGruppe" );
            this.chkFilterOnGruppe.Name = "chkFilterOnGruppe";
            this.chkFilterOnGruppe.UseVisualStyleBackColor = true;
            this.chkFilterOnGruppe.CheckedChanged += new System.EventHandler( this.chkFilterOnGruppe_CheckedChanged );
            // 
            // chkFilterOnKanalart
            // 
            resources.ApplyResources( this.chkFilterOnKanalart, "chkFilterOnKanalart" );
            this.chkFilterOnKanalart.Name = "chkFilterOnKanalart";
            this.chkFilterOnKanalart.UseVisualStyleBackColor = true;
            this.chkFilterOnKanalart.CheckedChanged += new System.EventHandler( this.chkFilterOnKanalart_CheckedChanged );
            // 
            // chkFilterOnLaenge
            // 
            resources.ApplyResources( this.chkFilterOnLaenge, "chkFilterOnLaenge" );
            this.chkFilterOnLaenge.Name = "chkFilterOnLaenge";
            this.chkFilterOnLaenge.UseVisualStyleBackColor = true;
            this.chkFilterOnLaenge.CheckedChanged += new System.EventHandler( this.chkFilterOnLaenge_CheckedChanged );
            // 
            // chkRW
            // 
            resources.ApplyResources( this.chkRW, "chkRW" );
            this.chkRW.Name = "chkRW";
            this.chkRW.UseVisualStyleBackColor = true;
            // 
            // chkSW
            // 
            resources.ApplyResources( this.chkSW, "chkSW" );
            this.chkSW.Name = "chkSW";
            this.chkSW.UseVisualStyleBackColor = true;
            // 
            // chkMW
            // 
            resources.ApplyResources( this.chkMW, "chkMW" );
            this.chkMW.Name = "chkMW";
            this.chkMW.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // tbHaltungslaenge
            // 
            resources.ApplyResources( this.tbHaltungslaenge, "tbHaltungslaenge" );
            this.errorProvider1.SetIconPadding( this.tbHaltungslaenge, ( (int)( resources.GetObject( "tbHaltungslaenge.IconPadding" ) ) ) );
            this.tbHaltungslaenge.Name = "tbHaltungslaenge";
            this.tbHaltungslaenge.TextChanged += new System.EventHandler( this.tbHaltungslaenge_TextChanged );
            this.tbHaltungslaenge.GotFocus += new System.EventHandler( this.tbHaltungslaenge_GotFocus );
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 1000;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
            // 
            // btnHelp
            // 
            resources.ApplyResources( this.btnHelp, "btnHelp" );
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler( this.btnHelp_Click );
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources( this.btnCancel, "btnCancel" );
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // edgeOffsetNumericUpDown
            // 
            resources.ApplyResources( this.edgeOffsetNumericUpDown, "edgeOffsetNumericUpDown" );
            this.edgeOffsetNumericUpDown.Name = "edgeOffsetNumericUpDown";
            this.edgeOffsetNumericUpDown.Value = new decimal( new int[] {
            5,
            0,
            0,
            0} );
            // 
            // lblPlus
            // 
            resources.ApplyResources( this.lblPlus, "lblPlus" );
            this.lblPlus.Name = "lblPlus";
            // 
            // label4
            // 
            resources.ApplyResources( this.label4, "label4" );
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip( this.label4, resources.GetString( "label4.ToolTip" ) );
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add( this.lblStatus );
            this.groupBox1.Controls.Add( this.rbAutoGrenze );
            this.groupBox1.Controls.Add( this.rbPickGrenze );
            this.groupBox1.Controls.Add( this.btnPickPolyline );
            this.groupBox1.Controls.Add( this.edgeOffsetNumericUpDown );
            this.groupBox1.Controls.Add( this.lblPlus );
            this.groupBox1.Controls.Add( this.label4 );
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblStatus
            // 
            resources.ApplyResources( this.lblStatus, "lblStatus" );
            this.lblStatus.Name = "lblStatus";
            // 
            // rbAutoGrenze
            // 
            resources.ApplyResources( this.rbAutoGrenze, "rbAutoGrenze" );
            this.rbAutoGrenze.Checked = true;
            this.rbAutoGrenze.Name = "rbAutoGrenze";
            this.rbAutoGrenze.TabStop = true;
            this.rbAutoGrenze.Tag = "Haltungslaenge";
            this.rbAutoGrenze.UseVisualStyleBackColor = true;
            this.rbAutoGrenze.CheckedChanged += new System.EventHandler( this.rbAutoGrenze_CheckedChanged );
            // 
            // rbPickGrenze
            // 
            resources.ApplyResources( this.rbPickGrenze, "rbPickGrenze" );
            this.rbPickGrenze.Name = "rbPickGrenze";
            this.rbPickGrenze.UseVisualStyleBackColor = true;
            this.rbPickGrenze.CheckedChanged += new System.EventHandler( this.rbPickGrenze_CheckedChanged );
            // 
            // btnPickPolyline
            // 
            resources.ApplyResources( this.btnPickPolyline, "btnPickPolyline" );
            this.btnPickPolyline.Name = "btnPickPolyline";
            this.btnPickPolyline.UseVisualStyleBackColor = true;
            this.btnPickPolyline.Click += new System.EventHandler( this.btnPickPolyline_Click );
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add( this.layerComboBox1 );
            resources.ApplyResources( this.groupBox2, "groupBox2" );
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // layerComboBox1
            // 
            this.layerComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerComboBox1.FormattingEnabled = true;
            resources.ApplyResources( this.layerComboBox1, "layerComboBox1" );
            this.layerComboBox1.Name = "layerComboBox1";
            this.layerComboBox1.Sorted = true;
            // 
            // lblHaltungslaenge
            // 
            resources.ApplyResources( this.lblHaltungslaenge, "lblHaltungslaenge" );
            this.lblHaltungslaenge.Name = "lblHaltungslaenge";
            // 
            // lblKanalart
            // 
            resources.ApplyResources( this.lblKanalart, "lblKanalart" );
            this.lblKanalart.Name = "lblKanalart";
            // 
            // lblGruppe
            // 
            resources.ApplyResources( this.lblGruppe, "lblGruppe" );
            this.lblGruppe.Name = "lblGruppe";
            // 
            // gipsThiessenProgressBar1
            // 
            resources.ApplyResources( this.gipsThiessenProgressBar1, "gipsThiessenProgressBar1" );
            this.gipsThiessenProgressBar1.Message = "Status";
            this.gipsThiessenProgressBar1.Name = "gipsThiessenProgressBar1";
            // 
            // kanalartComboBox1
            // 
            this.kanalartComboBox1.CausesValidation = false;
            this.kanalartComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.kanalartComboBox1, "kanalartComboBox1" );
            this.kanalartComboBox1.FormattingEnabled = true;
            this.kanalartComboBox1.Name = "kanalartComboBox1";
            this.kanalartComboBox1.Sorted = true;
            this.kanalartComboBox1.SelectedIndexChanged += new System.EventHandler( this.kanalartComboBox1_SelectedIndexChanged );
            // 
            // gruppenComboBox1
            // 
            this.gruppenComboBox1.CausesValidation = false;
            this.gruppenComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources( this.gruppenComboBox1, "gruppenComboBox1" );
            this.gruppenComboBox1.FormattingEnabled = true;
            this.gruppenComboBox1.Name = "gruppenComboBox1";
            this.gruppenComboBox1.Sorted = true;
            // 
            // FrmHltgsFlaechenGenerierung
            // 
            this.AcceptButton = this.btnGo;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add( this.groupBox2 );
            this.Controls.Add( this.groupBox1 );
            this.Controls.Add( this.gipsThiessenProgressBar1 );
            this.Controls.Add( this.btnCancel );
            this.Controls.Add( this.btnHelp );
            this.Controls.Add( this.grpFilters );
            this.Controls.Add( this.btnGo );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHltgsFlaechenGenerierung";
            this.Load += new System.EventHandler( this.FrmHltgsFlaechenGenerierung_Load );
            this.grpFilters.ResumeLayout( false );
            this.grpFilters.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider1 ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.edgeOffsetNumericUpDown ) ).EndInit();
            this.groupBox1.ResumeLayout( false );
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.GroupBox grpFilters;
        private Evdania.Acad.GruppenComboBox gruppenComboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbHaltungslaenge;
        private Evdania.Acad.KanalartComboBox kanalartComboBox1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.NumericUpDown edgeOffsetNumericUpDown;
        private System.Windows.Forms.Label lblPlus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPickPolyline;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.RadioButton rbAutoGrenze;
        private System.Windows.Forms.RadioButton rbPickGrenze;
        private GipsThiessenProgressBar gipsThiessenProgressBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private Evdania.Acad.LayerComboBox layerComboBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkRW;
        private System.Windows.Forms.CheckBox chkSW;
        private System.Windows.Forms.CheckBox chkMW;
        private System.Windows.Forms.CheckBox chkFilterOnGruppe;
        private System.Windows.Forms.CheckBox chkFilterOnKanalart;
        private System.Windows.Forms.CheckBox chkFilterOnLaenge;
        private System.Windows.Forms.Label lblGruppe;
        private System.Windows.Forms.Label lblKanalart;
        private System.Windows.Forms.Label lblHaltungslaenge;

    }
}
