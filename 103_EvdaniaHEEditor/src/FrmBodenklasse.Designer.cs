namespace Evdania.HE_Editor
{
  partial class FrmBodenklasse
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
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBodenklasse));
      this.bodenklasseDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.ucInfiltrationsrateAnf = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucInfiltrationsrateEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucInfiltrationsrateStart = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRueckgangkonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenerationskonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucNameKommentar1 = new Evdania.HE_Editor.UCNameKommentar();
      this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bodenklasseDOBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
      this.SuspendLayout();
      // 
      // bodenklasseDOBindingSource
      // 
      this.bodenklasseDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.BodenklasseDO);
      // 
      // ucInfiltrationsrateAnf
      // 
      this.ucInfiltrationsrateAnf.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "InfiltrationsrateAnfang", true));
      this.ucInfiltrationsrateAnf.DataMember = "InfiltrationsrateAnfang";
      this.ucInfiltrationsrateAnf.DisplayName = null;
      this.ucInfiltrationsrateAnf.FillComboWithChild = false;
      this.ucInfiltrationsrateAnf.GesamteBreite = false;
      this.ucInfiltrationsrateAnf.IndexDataControl = 4;
      this.ucInfiltrationsrateAnf.IstDateinameExport = false;
      this.ucInfiltrationsrateAnf.IstDateinameImport = false;
      this.ucInfiltrationsrateAnf.KeineEinheit = false;
      resources.ApplyResources(this.ucInfiltrationsrateAnf, "ucInfiltrationsrateAnf");
      this.ucInfiltrationsrateAnf.Multiline = false;
      this.ucInfiltrationsrateAnf.Name = "ucInfiltrationsrateAnf";
      this.ucInfiltrationsrateAnf.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateAnf.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateAnf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucInfiltrationsrateEnde
      // 
      this.ucInfiltrationsrateEnde.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "InfiltrationsrateEnde", true));
      this.ucInfiltrationsrateEnde.DataMember = "InfiltrationsrateEnde";
      this.ucInfiltrationsrateEnde.DisplayName = null;
      this.ucInfiltrationsrateEnde.FillComboWithChild = false;
      this.ucInfiltrationsrateEnde.GesamteBreite = false;
      this.ucInfiltrationsrateEnde.IndexDataControl = 4;
      this.ucInfiltrationsrateEnde.IstDateinameExport = false;
      this.ucInfiltrationsrateEnde.IstDateinameImport = false;
      this.ucInfiltrationsrateEnde.KeineEinheit = false;
      resources.ApplyResources(this.ucInfiltrationsrateEnde, "ucInfiltrationsrateEnde");
      this.ucInfiltrationsrateEnde.Multiline = false;
      this.ucInfiltrationsrateEnde.Name = "ucInfiltrationsrateEnde";
      this.ucInfiltrationsrateEnde.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateEnde.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucInfiltrationsrateStart
      // 
      this.ucInfiltrationsrateStart.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "InfiltrationsrateStart", true));
      this.ucInfiltrationsrateStart.DataMember = "InfiltrationsrateStart";
      this.ucInfiltrationsrateStart.DisplayName = null;
      this.ucInfiltrationsrateStart.FillComboWithChild = false;
      this.ucInfiltrationsrateStart.GesamteBreite = false;
      this.ucInfiltrationsrateStart.IndexDataControl = 4;
      this.ucInfiltrationsrateStart.IstDateinameExport = false;
      this.ucInfiltrationsrateStart.IstDateinameImport = false;
      this.ucInfiltrationsrateStart.KeineEinheit = false;
      resources.ApplyResources(this.ucInfiltrationsrateStart, "ucInfiltrationsrateStart");
      this.ucInfiltrationsrateStart.Multiline = false;
      this.ucInfiltrationsrateStart.Name = "ucInfiltrationsrateStart";
      this.ucInfiltrationsrateStart.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateStart.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucRueckgangkonstante
      // 
      this.ucRueckgangkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "Rueckgangskonstante", true));
      this.ucRueckgangkonstante.DataMember = "Rueckgangskonstante";
      this.ucRueckgangkonstante.DisplayName = null;
      this.ucRueckgangkonstante.FillComboWithChild = false;
      this.ucRueckgangkonstante.GesamteBreite = false;
      this.ucRueckgangkonstante.IndexDataControl = 4;
      this.ucRueckgangkonstante.IstDateinameExport = false;
      this.ucRueckgangkonstante.IstDateinameImport = false;
      this.ucRueckgangkonstante.KeineEinheit = false;
      resources.ApplyResources(this.ucRueckgangkonstante, "ucRueckgangkonstante");
      this.ucRueckgangkonstante.Multiline = false;
      this.ucRueckgangkonstante.Name = "ucRueckgangkonstante";
      this.ucRueckgangkonstante.RefCombo_EntityInListCondition = null;
      this.ucRueckgangkonstante.ReferenzAlsCombobox = false;
      this.ucRueckgangkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucRegenerationskonstante
      // 
      this.ucRegenerationskonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "Regenerationskonstante", true));
      this.ucRegenerationskonstante.DataMember = "Regenerationskonstante";
      this.ucRegenerationskonstante.DisplayName = null;
      this.ucRegenerationskonstante.FillComboWithChild = false;
      this.ucRegenerationskonstante.GesamteBreite = false;
      this.ucRegenerationskonstante.IndexDataControl = 4;
      this.ucRegenerationskonstante.IstDateinameExport = false;
      this.ucRegenerationskonstante.IstDateinameImport = false;
      this.ucRegenerationskonstante.KeineEinheit = false;
      resources.ApplyResources(this.ucRegenerationskonstante, "ucRegenerationskonstante");
      this.ucRegenerationskonstante.Multiline = false;
      this.ucRegenerationskonstante.Name = "ucRegenerationskonstante";
      this.ucRegenerationskonstante.RefCombo_EntityInListCondition = null;
      this.ucRegenerationskonstante.ReferenzAlsCombobox = false;
      this.ucRegenerationskonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // evdaniaRefGrid1
      // 
      resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
      this.evdaniaRefGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
      this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
      this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
      this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
      this.evdaniaRefGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings")));
      this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
      // 
      // FrmBodenklasse
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.evdaniaRefGrid1);
      this.Controls.Add(this.ucNameKommentar1);
      this.Controls.Add(this.ucRegenerationskonstante);
      this.Controls.Add(this.ucRueckgangkonstante);
      this.Controls.Add(this.ucInfiltrationsrateStart);
      this.Controls.Add(this.ucInfiltrationsrateEnde);
      this.Controls.Add(this.ucInfiltrationsrateAnf);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmBodenklasse";
      this.Controls.SetChildIndex(this.ucInfiltrationsrateAnf, 0);
      this.Controls.SetChildIndex(this.ucInfiltrationsrateEnde, 0);
      this.Controls.SetChildIndex(this.ucInfiltrationsrateStart, 0);
      this.Controls.SetChildIndex(this.ucRueckgangkonstante, 0);
      this.Controls.SetChildIndex(this.ucRegenerationskonstante, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.evdaniaRefGrid1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bodenklasseDOBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.BindingSource bodenklasseDOBindingSource;
    private Evdania.Gui.Forms.EvdaniaUserControl ucInfiltrationsrateAnf;
    private Evdania.Gui.Forms.EvdaniaUserControl ucInfiltrationsrateEnde;
    private Evdania.Gui.Forms.EvdaniaUserControl ucInfiltrationsrateStart;
    private Evdania.Gui.Forms.EvdaniaUserControl ucRueckgangkonstante;
    private Evdania.Gui.Forms.EvdaniaUserControl ucRegenerationskonstante;
    private UCNameKommentar ucNameKommentar1;
    private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
  }
}
