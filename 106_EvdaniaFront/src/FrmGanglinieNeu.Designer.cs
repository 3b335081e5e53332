namespace Evdania.Front
{
  partial class FrmGanglinieNeu
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Vom Windows Form-Designer generierter Code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmGanglinieNeu ) );
      this.cmdClose = new System.Windows.Forms.Button();
      this.cmdShow = new System.Windows.Forms.Button();
      this.cmdHelp = new System.Windows.Forms.Button();
      this.cmbTyp = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.c1TrueDBGrid1 = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.lblGroesse = new System.Windows.Forms.Label();
      this.cmbGroesse = new System.Windows.Forms.ComboBox();
      this.lblNamen = new System.Windows.Forms.Label();
      this.chkAutoAktualisierung = new System.Windows.Forms.CheckBox();
      this.lblFilter = new System.Windows.Forms.Label();
      this.cmbFilter = new System.Windows.Forms.ComboBox();
      ( ( System.ComponentModel.ISupportInitialize ) ( this.c1TrueDBGrid1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // cmdClose
      // 
      resources.ApplyResources( this.cmdClose, "cmdClose" );
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.UseVisualStyleBackColor = true;
      this.cmdClose.Click += new System.EventHandler( this.cmdClose_Click );
      // 
      // cmdShow
      // 
      resources.ApplyResources( this.cmdShow, "cmdShow" );
      this.cmdShow.Name = "cmdShow";
      this.cmdShow.UseVisualStyleBackColor = true;
      this.cmdShow.Click += new System.EventHandler( this.cmdShow_Click );
      // 
      // cmdHelp
      // 
      resources.ApplyResources( this.cmdHelp, "cmdHelp" );
      this.cmdHelp.Name = "cmdHelp";
      this.cmdHelp.UseVisualStyleBackColor = true;
      this.cmdHelp.Click += new System.EventHandler( this.cmdHelp_Click );
      // 
      // cmbTyp
      // 
      this.cmbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbTyp.FormattingEnabled = true;
      resources.ApplyResources( this.cmbTyp, "cmbTyp" );
      this.cmbTyp.Name = "cmbTyp";
      this.cmbTyp.SelectedIndexChanged += new System.EventHandler( this.cmbTyp_SelectedIndexChanged );
      this.cmbTyp.SelectedValueChanged += new System.EventHandler( this.cmbTyp_SelectedValueChanged );
      // 
      // label1
      // 
      resources.ApplyResources( this.label1, "label1" );
      this.label1.Name = "label1";
      // 
      // c1TrueDBGrid1
      // 
      resources.ApplyResources( this.c1TrueDBGrid1, "c1TrueDBGrid1" );
      this.c1TrueDBGrid1.Images.Add( ( ( System.Drawing.Image ) ( resources.GetObject( "c1TrueDBGrid1.Images" ) ) ) );
      this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
      this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point( 0, 0 );
      this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size( 0, 0 );
      this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
      this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
      this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
      this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
      this.c1TrueDBGrid1.PropBag = resources.GetString( "c1TrueDBGrid1.PropBag" );
      // 
      // lblGroesse
      // 
      resources.ApplyResources( this.lblGroesse, "lblGroesse" );
      this.lblGroesse.Name = "lblGroesse";
      // 
      // cmbGroesse
      // 
      resources.ApplyResources( this.cmbGroesse, "cmbGroesse" );
      this.cmbGroesse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGroesse.FormattingEnabled = true;
      this.cmbGroesse.Name = "cmbGroesse";
      // 
      // lblNamen
      // 
      resources.ApplyResources( this.lblNamen, "lblNamen" );
      this.lblNamen.Name = "lblNamen";
      // 
      // chkAutoAktualisierung
      // 
      resources.ApplyResources( this.chkAutoAktualisierung, "chkAutoAktualisierung" );
      this.chkAutoAktualisierung.Name = "chkAutoAktualisierung";
      this.chkAutoAktualisierung.UseVisualStyleBackColor = true;
      // 
      // lblFilter
      // 
      resources.ApplyResources( this.lblFilter, "lblFilter" );
      this.lblFilter.Name = "lblFilter";
      // 
      // cmbFilter
      // 
      this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbFilter.FormattingEnabled = true;
      resources.ApplyResources( this.cmbFilter, "cmbFilter" );
      this.cmbFilter.Name = "cmbFilter";
      this.cmbFilter.SelectedIndexChanged += new System.EventHandler( this.cmbFilter_SelectedIndexChanged );
      // 
      // FrmGanglinieNeu
      // 
      resources.ApplyResources( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add( this.cmbFilter );
      this.Controls.Add( this.lblFilter );
      this.Controls.Add( this.chkAutoAktualisierung );
      this.Controls.Add( this.lblNamen );
      this.Controls.Add( this.cmbGroesse );
      this.Controls.Add( this.lblGroesse );
      this.Controls.Add( this.c1TrueDBGrid1 );
      this.Controls.Add( this.label1 );
      this.Controls.Add( this.cmbTyp );
      this.Controls.Add( this.cmdHelp );
      this.Controls.Add( this.cmdShow );
      this.Controls.Add( this.cmdClose );
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmGanglinieNeu";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.FrmGanglinieNeu_FormClosed );
      ( ( System.ComponentModel.ISupportInitialize ) ( this.c1TrueDBGrid1 ) ).EndInit();
      this.ResumeLayout( false );
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button cmdClose;
    private System.Windows.Forms.Button cmdShow;
    private System.Windows.Forms.Button cmdHelp;
    private System.Windows.Forms.ComboBox cmbTyp;
    private System.Windows.Forms.Label label1;
    private C1.Win.TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
    private System.Windows.Forms.Label lblGroesse;
    private System.Windows.Forms.ComboBox cmbGroesse;
    private System.Windows.Forms.Label lblNamen;
    private System.Windows.Forms.CheckBox chkAutoAktualisierung;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.ComboBox cmbFilter;
  }
}
