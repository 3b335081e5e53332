/*
 * Edit dialog for a BodenklasseDO soil class, built on the generic object dialog. Five value
 * controls bind their Tag to properties of BodenklasseDO through bodenklasseDOBindingSource, with
 * a name/comment control alongside. After the base dialog's Init has run, a reference grid is
 * bound to the inherited bindingSource1 and limited to AbflussParameterDO items. Help and disposal
 * are routed to the shared help system and the base form.
 */
using System.Data;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  ///  Dialog für Bodenklassen.
  /// </summary>
  public class FrmBodenklasse : ObjectBodenklasseDO
  {
    #region Windows Form-Designer generierter Code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Standardkonstruktor.
    /// </summary>
    public FrmBodenklasse()
    {
      InitializeComponent();
    }

    /// <summary>
    ///  Initialisierungsfunktion für weitere Atribute.
    /// </summary>
    protected override void Init()
    {
      base.Init();
      // Runs after base.Init so the grid is wired to the inherited bindingSource1 once the base
      // dialog has set itself up; the lambda lets the grid accept only objects that are
      // AbflussParameterDO.
      evdaniaRefGrid1.Init(bindingSource1, p => p is AbflussParameterDO, false, null, null);
    }

    /// <summary>
    ///  Öffnet die Hilfe.
    /// </summary>
    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.BodenklassenDefinieren);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the EvdaniaForm and optionally 
    /// releases the managed resources.
    /// </summary>
    /// <param name="disposing">
    ///  true to release both managed and unmanaged resources; false to 
    ///  releases only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // components is never assigned in this form's InitializeComponent, so unless other code sets
      // it this branch is skipped and only the base form disposes.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBodenklasse));
      this.bodenklasseDOBindingSource = new System.Windows.Forms.BindingSource();
      this.ucInfiltrationsrateAnf = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucInfiltrationsrateEnde = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucInfiltrationsrateStart = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRueckgangkonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenerationskonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
      this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid();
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
      resources.ApplyResources(this.ucInfiltrationsrateAnf, "ucInfiltrationsrateAnf");
      this.ucInfiltrationsrateAnf.DisplayNameLabel = "Anfangsinfiltrationsrate";
      this.ucInfiltrationsrateAnf.FillComboWithChild = false;
      this.ucInfiltrationsrateAnf.GesamteBreite = false;
      this.ucInfiltrationsrateAnf.IndexDataControl = 4;
      this.ucInfiltrationsrateAnf.IstDateinameExport = false;
      this.ucInfiltrationsrateAnf.IstDateinameImport = false;
      this.ucInfiltrationsrateAnf.Isy_DisplayMember = "WertBedeutung";
      this.ucInfiltrationsrateAnf.Isy_Nullable = true;
      this.ucInfiltrationsrateAnf.Isy_TypeName = null;
      this.ucInfiltrationsrateAnf.Isy_ValueMember = null;
      this.ucInfiltrationsrateAnf.KeineEinheit = false;
      this.ucInfiltrationsrateAnf.Multiline = false;
      this.ucInfiltrationsrateAnf.Name = "ucInfiltrationsrateAnf";
      this.ucInfiltrationsrateAnf.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateAnf.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateAnf.ReferenzAlsComboboxNullable = false;
      this.ucInfiltrationsrateAnf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucInfiltrationsrateAnf.StringAlsCombobox = false;
      this.ucInfiltrationsrateAnf.UseCompatibleTextRendering = false;
      // 
      // ucInfiltrationsrateEnde
      // 
      this.ucInfiltrationsrateEnde.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "InfiltrationsrateEnde", true));
      this.ucInfiltrationsrateEnde.DataMember = "InfiltrationsrateEnde";
      resources.ApplyResources(this.ucInfiltrationsrateEnde, "ucInfiltrationsrateEnde");
      this.ucInfiltrationsrateEnde.DisplayNameLabel = "Endinfiltrationsrate";
      this.ucInfiltrationsrateEnde.FillComboWithChild = false;
      this.ucInfiltrationsrateEnde.GesamteBreite = false;
      this.ucInfiltrationsrateEnde.IndexDataControl = 4;
      this.ucInfiltrationsrateEnde.IstDateinameExport = false;
      this.ucInfiltrationsrateEnde.IstDateinameImport = false;
      this.ucInfiltrationsrateEnde.Isy_DisplayMember = "WertBedeutung";
      this.ucInfiltrationsrateEnde.Isy_Nullable = true;
      this.ucInfiltrationsrateEnde.Isy_TypeName = null;
      this.ucInfiltrationsrateEnde.Isy_ValueMember = null;
      this.ucInfiltrationsrateEnde.KeineEinheit = false;
      this.ucInfiltrationsrateEnde.Multiline = false;
      this.ucInfiltrationsrateEnde.Name = "ucInfiltrationsrateEnde";
      this.ucInfiltrationsrateEnde.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateEnde.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateEnde.ReferenzAlsComboboxNullable = false;
      this.ucInfiltrationsrateEnde.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucInfiltrationsrateEnde.StringAlsCombobox = false;
      this.ucInfiltrationsrateEnde.UseCompatibleTextRendering = false;
      // 
      // ucInfiltrationsrateStart
      // 
      this.ucInfiltrationsrateStart.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "InfiltrationsrateStart", true));
      this.ucInfiltrationsrateStart.DataMember = "InfiltrationsrateStart";
      resources.ApplyResources(this.ucInfiltrationsrateStart, "ucInfiltrationsrateStart");
      this.ucInfiltrationsrateStart.DisplayNameLabel = "Infiltrationsrate Start";
      this.ucInfiltrationsrateStart.FillComboWithChild = false;
      this.ucInfiltrationsrateStart.GesamteBreite = false;
      this.ucInfiltrationsrateStart.IndexDataControl = 4;
      this.ucInfiltrationsrateStart.IstDateinameExport = false;
      this.ucInfiltrationsrateStart.IstDateinameImport = false;
      this.ucInfiltrationsrateStart.Isy_DisplayMember = "WertBedeutung";
      this.ucInfiltrationsrateStart.Isy_Nullable = true;
      this.ucInfiltrationsrateStart.Isy_TypeName = null;
      this.ucInfiltrationsrateStart.Isy_ValueMember = null;
      this.ucInfiltrationsrateStart.KeineEinheit = false;
      this.ucInfiltrationsrateStart.Multiline = false;
      this.ucInfiltrationsrateStart.Name = "ucInfiltrationsrateStart";
      this.ucInfiltrationsrateStart.RefCombo_EntityInListCondition = null;
      this.ucInfiltrationsrateStart.ReferenzAlsCombobox = false;
      this.ucInfiltrationsrateStart.ReferenzAlsComboboxNullable = false;
      this.ucInfiltrationsrateStart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucInfiltrationsrateStart.StringAlsCombobox = false;
      this.ucInfiltrationsrateStart.UseCompatibleTextRendering = false;
      // 
      // ucRueckgangkonstante
      // 
      this.ucRueckgangkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "Rueckgangskonstante", true));
      this.ucRueckgangkonstante.DataMember = "Rueckgangskonstante";
      resources.ApplyResources(this.ucRueckgangkonstante, "ucRueckgangkonstante");
      this.ucRueckgangkonstante.DisplayNameLabel = "Rückgangskonstante";
      this.ucRueckgangkonstante.FillComboWithChild = false;
      this.ucRueckgangkonstante.GesamteBreite = false;
      this.ucRueckgangkonstante.IndexDataControl = 4;
      this.ucRueckgangkonstante.IstDateinameExport = false;
      this.ucRueckgangkonstante.IstDateinameImport = false;
      this.ucRueckgangkonstante.Isy_DisplayMember = "WertBedeutung";
      this.ucRueckgangkonstante.Isy_Nullable = true;
      this.ucRueckgangkonstante.Isy_TypeName = null;
      this.ucRueckgangkonstante.Isy_ValueMember = null;
      this.ucRueckgangkonstante.KeineEinheit = false;
      this.ucRueckgangkonstante.Multiline = false;
      this.ucRueckgangkonstante.Name = "ucRueckgangkonstante";
      this.ucRueckgangkonstante.RefCombo_EntityInListCondition = null;
      this.ucRueckgangkonstante.ReferenzAlsCombobox = false;
      this.ucRueckgangkonstante.ReferenzAlsComboboxNullable = false;
      this.ucRueckgangkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucRueckgangkonstante.StringAlsCombobox = false;
      this.ucRueckgangkonstante.UseCompatibleTextRendering = false;
      // 
      // ucRegenerationskonstante
      // 
      this.ucRegenerationskonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.bodenklasseDOBindingSource, "Regenerationskonstante", true));
      this.ucRegenerationskonstante.DataMember = "Regenerationskonstante";
      resources.ApplyResources(this.ucRegenerationskonstante, "ucRegenerationskonstante");
      this.ucRegenerationskonstante.DisplayNameLabel = "Regenerationskonstante";
      this.ucRegenerationskonstante.FillComboWithChild = false;
      this.ucRegenerationskonstante.GesamteBreite = false;
      this.ucRegenerationskonstante.IndexDataControl = 4;
      this.ucRegenerationskonstante.IstDateinameExport = false;
      this.ucRegenerationskonstante.IstDateinameImport = false;
      this.ucRegenerationskonstante.Isy_DisplayMember = "WertBedeutung";
      this.ucRegenerationskonstante.Isy_Nullable = true;
      this.ucRegenerationskonstante.Isy_TypeName = null;
      this.ucRegenerationskonstante.Isy_ValueMember = null;
      this.ucRegenerationskonstante.KeineEinheit = false;
      this.ucRegenerationskonstante.Multiline = false;
      this.ucRegenerationskonstante.Name = "ucRegenerationskonstante";
      this.ucRegenerationskonstante.RefCombo_EntityInListCondition = null;
      this.ucRegenerationskonstante.ReferenzAlsCombobox = false;
      this.ucRegenerationskonstante.ReferenzAlsComboboxNullable = false;
      this.ucRegenerationskonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucRegenerationskonstante.StringAlsCombobox = false;
      this.ucRegenerationskonstante.UseCompatibleTextRendering = false;
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // evdaniaRefGrid1
      // 
      resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
      this.evdaniaRefGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
      this.evdaniaRefGrid1.GridsDataSource = null;
      this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
      this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
      this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75;
      this.evdaniaRefGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
      this.evdaniaRefGrid1.PrintInfo.MeasurementPrinterName = null;
      this.evdaniaRefGrid1.UseCompatibleTextRendering = false;
      this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
      // 
      // FrmBodenklasse
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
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

    #endregion

    #region UI-Objekte

    /// <summary>
    /// Typed by BodenklasseDO; each value control binds its Tag to one property through this
    /// source, e.g. Regenerationskonstante.
    /// </summary>
    private BindingSource bodenklasseDOBindingSource;
    private EvdaniaUserControl ucInfiltrationsrateAnf;
    private EvdaniaUserControl ucInfiltrationsrateEnde;
    private EvdaniaUserControl ucInfiltrationsrateStart;
    private EvdaniaUserControl ucRueckgangkonstante;
    private EvdaniaUserControl ucRegenerationskonstante;
    private UCNameKommentar ucNameKommentar1;
    private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;

    #endregion
  }


  #region Objekt-Dialog

  /// <summary>
  ///  Dialog für Bodenklassen.
  /// </summary>
  public class ObjectBodenklasseDO : FrmObjektdialog<Evdania.Extran.Data.DataObjects.BodenklasseDO>
  {
  }
  #endregion
}
