using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  ///  Dialog für Bodenklassen2D.
  /// </summary>
  public class FrmBodenklasse2D : ObjectBodenklasse2DDO
  {
    #region Windows Form-Designer generierter Code

    /// <summary>
    /// Created in InitializeComponent and handed to the support-point grid's constructor; released
    /// in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Standardkonstruktor.
    /// </summary>
    public FrmBodenklasse2D()
    {
      InitializeComponent();
    }

    /// <summary>
    ///  Wird ausgeführt, wenn das Formular geladen wird.
    /// </summary>
    protected override void FrmObjektdialog_Load(object sender, EventArgs e)
    {
      // The base load runs first so currentEntity is set before visibility is derived from it.
      base.FrmObjektdialog_Load(sender, e);

      if (currentEntity != null)
      {
        TypChanged();
      }
    }

    /// <summary>
    ///  Wird ausgeführt, wenn die Position in der Datenquelle am Bindungsobjekt verändert wird.
    /// </summary>
    /// <param name="bSetLastPosition">Hier wird festgelegt, ob die letzte Position gesetzt werden soll.</param>
    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);

      // A new position means a different entity is shown, so visibility must follow that entity's
      // flag.
      TypChanged();
    }

    /// <summary>
    /// Wird ausgeführt, wenn der Wert einer Eigenschaft in dem Business-Entity, das dem Dialog zugewiesen ist, geändert wird.
    /// </summary>
    /// <param name="sender">Objekt, das dieses Event erzeugte.</param>
    /// <param name="e">Objekt, das zusätzliche Informationen zum Event enthält.</param>
    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnEntityPropertyChanged(sender, e);

      // Only this property decides visibility, so changes to other properties skip the toggle.
      if (e.PropertyName == "IstTiefenabhaengig")
      {
        TypChanged();
      }
    }

    /// <summary>
    ///  Regelt die Sichtbarkeit (Tiefenwerte).
    /// </summary>
    private void TypChanged()
    {
      // The as-cast yields null both without an entity and for any other type; the method then
      // leaves visibility as it was.
      Bodenklasse2DDO b = currentEntity as Bodenklasse2DDO;

      if (b == null)
        return;

      // Exactly one of the two editors is visible: with IstTiefenabhaengig true the grid shows and
      // ucWert hides, with false the reverse.
      ucWert.Visible = !b.IstTiefenabhaengig;
      stuetzpunkteGrid1.Visible = b.IstTiefenabhaengig;
    }

    /// <summary>
    ///  Öffnet die Hilfe.
    /// </summary>
    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_FogPro.Bodenklasse2dDefinieren);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBodenklasse2D));
      this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
      this.ucWert = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.stuetzpunkteGrid1 = new Evdania.HE_Editor.Core.Bodenklasse2DStuetzpunkteGrid(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.stuetzpunkteGrid1)).BeginInit();
      this.SuspendLayout();
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // ucWert
      // 
      this.ucWert.DataMember = "ManningStricklerBeiwert";
      resources.ApplyResources(this.ucWert, "ucWert");
      this.ucWert.DisplayNameLabel = "Manning-Strickler-Beiwert";
      this.ucWert.FillComboWithChild = false;
      this.ucWert.GesamteBreite = false;
      this.ucWert.IndexDataControl = 4;
      this.ucWert.IstDateinameExport = false;
      this.ucWert.IstDateinameImport = false;
      this.ucWert.Isy_DisplayMember = "WertBedeutung";
      this.ucWert.Isy_Nullable = true;
      this.ucWert.Isy_TypeName = null;
      this.ucWert.Isy_ValueMember = null;
      this.ucWert.KeineEinheit = false;
      this.ucWert.Multiline = false;
      this.ucWert.Name = "ucWert";
      this.ucWert.RefCombo_EntityInListCondition = null;
      this.ucWert.ReferenzAlsCombobox = false;
      this.ucWert.ReferenzAlsComboboxNullable = false;
      this.ucWert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucWert.StringAlsCombobox = false;
      this.ucWert.UseCompatibleTextRendering = false;
      // 
      // evdaniaUserControl1
      // 
      this.evdaniaUserControl1.DataMember = "IstTiefenabhaengig";
      resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
      this.evdaniaUserControl1.DisplayNameLabel = "Tiefenabhaengig";
      this.evdaniaUserControl1.FillComboWithChild = false;
      this.evdaniaUserControl1.GesamteBreite = false;
      this.evdaniaUserControl1.IndexDataControl = 4;
      this.evdaniaUserControl1.IstDateinameExport = false;
      this.evdaniaUserControl1.IstDateinameImport = false;
      this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaUserControl1.Isy_Nullable = true;
      this.evdaniaUserControl1.Isy_TypeName = null;
      this.evdaniaUserControl1.Isy_ValueMember = null;
      this.evdaniaUserControl1.KeineEinheit = false;
      this.evdaniaUserControl1.Multiline = false;
      this.evdaniaUserControl1.Name = "evdaniaUserControl1";
      this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
      this.evdaniaUserControl1.ReferenzAlsCombobox = false;
      this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
      this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.evdaniaUserControl1.StringAlsCombobox = false;
      this.evdaniaUserControl1.UseCompatibleTextRendering = false;
      // 
      // stuetzpunkteGrid1
      // 
      resources.ApplyResources(this.stuetzpunkteGrid1, "stuetzpunkteGrid1");
      this.stuetzpunkteGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
      this.stuetzpunkteGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("stuetzpunkteGrid1.Images"))));
      this.stuetzpunkteGrid1.EvdaniaCaptions = new string[1];
      this.stuetzpunkteGrid1.EvdaniaDataMember = "Tabelle";
      this.stuetzpunkteGrid1.Name = "stuetzpunkteGrid1";
      this.stuetzpunkteGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.stuetzpunkteGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.stuetzpunkteGrid1.PreviewInfo.ZoomFactor = 75;
      this.stuetzpunkteGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
      this.stuetzpunkteGrid1.PrintInfo.MeasurementPrinterName = null;
      this.stuetzpunkteGrid1.PropBag = resources.GetString("stuetzpunkteGrid1.PropBag");
      // 
      // FrmBodenklasse2D
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.stuetzpunkteGrid1);
      this.Controls.Add(this.evdaniaUserControl1);
      this.Controls.Add(this.ucWert);
      this.Controls.Add(this.ucNameKommentar1);
      this.Name = "FrmBodenklasse2D";
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.ucWert, 0);
      this.Controls.SetChildIndex(this.evdaniaUserControl1, 0);
      this.Controls.SetChildIndex(this.stuetzpunkteGrid1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.stuetzpunkteGrid1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    #endregion

    #region UI-Objekte

    private UCNameKommentar ucNameKommentar1;
    private EvdaniaUserControl ucWert;
    /// <summary>
    /// Edits IstTiefenabhaengig; changing it raises the property change that triggers TypChanged.
    /// </summary>
    private EvdaniaUserControl evdaniaUserControl1;
    /// <summary>
    /// Edits the entity's Tabelle member and is shown only for depth-dependent soil classes.
    /// </summary>
    private Bodenklasse2DStuetzpunkteGrid stuetzpunkteGrid1;

    #endregion

  }

  #region Objekt-Dialog

  /// <summary>
  ///  Dialog für Bodenklasse2D.
  /// </summary>
  public class ObjectBodenklasse2DDO : FrmObjektdialog<Bodenklasse2DDO>
  {
  }
  #endregion
}
