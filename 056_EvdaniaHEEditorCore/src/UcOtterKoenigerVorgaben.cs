/*
 * Edits the settings of an OTTER/KÖNIGER parameter set, bound through data controls, and whether
 * precipitation depth comes from a KOSTRA record or manual entry. InitVorgaben sets the radio
 * buttons from the current entity. UpdateArtBestimmungNiederschlagshoehe writes the radio choice
 * back, enables the KOSTRA field and reruns InitButtonErzeugen, which enables the generate button.
 * Generating the series and revalidating go through the parent form, which must implement
 * IFrmSerienParametersatz. Editing the return period while a batch runs asks whether to stop the
 * batch or undo the edit.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
  public class UcOtterKoenigerVorgaben : EvdaniaControlContainer
  {
    private System.ComponentModel.IContainer components = null;        
    private System.Windows.Forms.Button btnErzeugenSerie;
    private EvdaniaUserControl ucWiederkehrzeit;
    private EvdaniaUserControl ucRegenhaeufigkeit;
    private EvdaniaUserControl ucRegenbeginn;
    private System.Windows.Forms.GroupBox gbStatistischeEckdaten;
    private EvdaniaUserControl ucKostraDatensatz;
    private System.Windows.Forms.RadioButton rbKostra;
    private System.Windows.Forms.RadioButton rbManuell;    

    public UcOtterKoenigerVorgaben()
    {
      InitializeComponent();
    }

    internal void InitVorgaben()
    {
      // Without an entity, the whole group is disabled and manual entry is shown.
      if (CurrentEntity == null)
      {
        gbStatistischeEckdaten.Enabled = false;
        rbManuell.Checked = true;
      }
      else
      {
        gbStatistischeEckdaten.Enabled = true;

        // The cast throws unless the entity is an OtterKoenigerParametersatzDO.
        var isKostra = ((OtterKoenigerParametersatzDO)CurrentEntity).ArtBestimmungNiederschlagshoehe == EArtBestimmungNiederschlagshoehe.KostraDWD;

        // For a newly created set, KOSTRA is turned off when no KostraDO record exists in the
        // database.
        if (CurrentEntity.StateModelDB == BaseEntity.ERecordState.Created)
        {
          var anyKostraInDB = CurrentEntity.EvdaniaSystem.GetList<KostraDO>().Any();

          // Kostra-Option sollte nur aktiv sein, wenn in der Datenbank ein Kostra-Datensatz gibt.
          if (!anyKostraInDB)
            isKostra = false;
        }

        ucKostraDatensatz.Enabled = isKostra;

        // Checking either button flips rbKostra.Checked when its state differs, which runs
        // rbKostra_CheckedChanged.
        if (isKostra)
          rbKostra.Checked = true;
        else
          rbManuell.Checked = true;        

        // The handler only runs on a change, so a mismatch can remain. Example: a new set stored
        // as KostraDWD, no KostraDO in the database, rbManuell already checked. Here the manual
        // choice is written back explicitly.
        if (((OtterKoenigerParametersatzDO)CurrentEntity).ArtBestimmungNiederschlagshoehe !=
          (isKostra ? EArtBestimmungNiederschlagshoehe.KostraDWD : EArtBestimmungNiederschlagshoehe.ManuelleEingabe))
          UpdateArtBestimmungNiederschlagshoehe();
      }
    }
    
    internal void InitButtonErzeugen()
    {
      btnErzeugenSerie.Enabled = false;

      if (CurrentEntity != null)
      {
        var parametersatz = CurrentEntity as OtterKoenigerParametersatzDO;
        // The flag ends up as the enable result. The return period must be valid, and then either
        // manual entry is chosen, or KOSTRA with a referenced record and a nonzero Wiederkehrzeit.
        var anyInputMissing = parametersatz.IsWiederkehrzeitValid();

        if (anyInputMissing)
        {
          anyInputMissing = false;

          if (parametersatz.ArtBestimmungNiederschlagshoehe == EArtBestimmungNiederschlagshoehe.ManuelleEingabe)
            anyInputMissing = true;

          else if (parametersatz.ArtBestimmungNiederschlagshoehe == EArtBestimmungNiederschlagshoehe.KostraDWD
            && parametersatz.KostraDatensatzRef != null && parametersatz.Wiederkehrzeit != 0)
            anyInputMissing = true;
        }

       btnErzeugenSerie.Enabled = anyInputMissing;
      }      
    }

    /// <summary>
    /// Generation is handed to the parent form; the cast throws if the form lacks
    /// IFrmSerienParametersatz.
    /// </summary>
    private void btnErzeugenSerie_Click(object sender, EventArgs e)
    {
      ((IFrmSerienParametersatz)ParentForm).DoSerieErzeugen(false);
    }

    private void rbKostra_CheckedChanged(object sender, EventArgs e)
    {
      UpdateArtBestimmungNiederschlagshoehe();
    }

    /// <summary>
    /// Does nothing without an entity, so the KOSTRA field's enabled state then stays as it was.
    /// </summary>
    internal void UpdateArtBestimmungNiederschlagshoehe()
    {
      if (CurrentEntity == null)
        return;
      ((OtterKoenigerParametersatzDO)CurrentEntity).ArtBestimmungNiederschlagshoehe = rbKostra.Checked ?
        EArtBestimmungNiederschlagshoehe.KostraDWD : EArtBestimmungNiederschlagshoehe.ManuelleEingabe;
      ucKostraDatensatz.Enabled = rbKostra.Checked;
      InitButtonErzeugen();
    }

    private void ucWiederkehrzeit_Validated(object sender, EventArgs e)
    {
      // Only matters while the set's batch is running; otherwise the edited value is kept without
      // a prompt.
      if (CurrentEntity != null && ((SerienParametersatzDO)CurrentEntity).BatchIsRunning)
      {
        var parametersatz = CurrentEntity as OtterKoenigerParametersatzDO;
        if (parametersatz.IsWiederkehrzeitUnchanged)
          return;

        // Yes stops the batch and keeps the new return period; No calls Undo on the set instead.
        if (MessageBox.Show(HE_Editor.Core.Properties.Resources.FrageBatchBeenden2, HE_Editor.Core.Properties.Resources.Frage,
          MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          parametersatz.BatchStoppen();
        }
        else
        {
          parametersatz.Undo();
        }
        // Either answer is followed by revalidating the entity and then the parent form.
        parametersatz.Validate();
        ((IFrmSerienParametersatz)ParentForm).ValidateCurrentEntity();
      }
    }    

    #region Vom Komponenten-Designer generierter Code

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

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcOtterKoenigerVorgaben));
      this.btnErzeugenSerie = new System.Windows.Forms.Button();
      this.ucWiederkehrzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenhaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenbeginn = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.gbStatistischeEckdaten = new System.Windows.Forms.GroupBox();
      this.ucKostraDatensatz = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.rbKostra = new System.Windows.Forms.RadioButton();
      this.rbManuell = new System.Windows.Forms.RadioButton();
      this.gbStatistischeEckdaten.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnErzeugenSerie
      // 
      resources.ApplyResources(this.btnErzeugenSerie, "btnErzeugenSerie");
      this.btnErzeugenSerie.Name = "btnErzeugenSerie";
      this.btnErzeugenSerie.UseVisualStyleBackColor = true;
      this.btnErzeugenSerie.Click += new System.EventHandler(this.btnErzeugenSerie_Click);
      // 
      // ucWiederkehrzeit
      // 
      this.ucWiederkehrzeit.DataClass = "OtterKoenigerParametersatzDO";
      this.ucWiederkehrzeit.DataMember = "Wiederkehrzeit";
      resources.ApplyResources(this.ucWiederkehrzeit, "ucWiederkehrzeit");
      this.ucWiederkehrzeit.DisplayNameLabel = "Wiederkehrzeit T";
      this.ucWiederkehrzeit.FillComboWithChild = false;
      this.ucWiederkehrzeit.GesamteBreite = false;
      this.ucWiederkehrzeit.IndexDataControl = 5;
      this.ucWiederkehrzeit.IstDateinameExport = false;
      this.ucWiederkehrzeit.IstDateinameImport = false;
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
      this.ucWiederkehrzeit.Validated += new System.EventHandler(this.ucWiederkehrzeit_Validated);
      // 
      // ucRegenhaeufigkeit
      // 
      this.ucRegenhaeufigkeit.DataClass = "OtterKoenigerParametersatzDO";
      this.ucRegenhaeufigkeit.DataMember = "Regenhaeufigkeit";
      resources.ApplyResources(this.ucRegenhaeufigkeit, "ucRegenhaeufigkeit");
      this.ucRegenhaeufigkeit.DisplayNameLabel = "Regenhäufigkeit [n]";
      this.ucRegenhaeufigkeit.FillComboWithChild = false;
      this.ucRegenhaeufigkeit.GesamteBreite = false;
      this.ucRegenhaeufigkeit.IndexDataControl = 4;
      this.ucRegenhaeufigkeit.IstDateinameExport = false;
      this.ucRegenhaeufigkeit.IstDateinameImport = false;
      this.ucRegenhaeufigkeit.Isy_DisplayMember = "WertBedeutung";
      this.ucRegenhaeufigkeit.Isy_Nullable = true;
      this.ucRegenhaeufigkeit.Isy_TypeName = null;
      this.ucRegenhaeufigkeit.Isy_ValueMember = null;
      this.ucRegenhaeufigkeit.KeineEinheit = false;
      this.ucRegenhaeufigkeit.Multiline = false;
      this.ucRegenhaeufigkeit.Name = "ucRegenhaeufigkeit";
      this.ucRegenhaeufigkeit.RefCombo_EntityInListCondition = null;
      this.ucRegenhaeufigkeit.ReferenzAlsCombobox = false;
      this.ucRegenhaeufigkeit.ReferenzAlsComboboxNullable = false;
      this.ucRegenhaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucRegenhaeufigkeit.StringAlsCombobox = false;
      this.ucRegenhaeufigkeit.UseCompatibleTextRendering = false;
      // 
      // ucRegenbeginn
      // 
      this.ucRegenbeginn.DataClass = "OtterKoenigerParametersatzDO";
      this.ucRegenbeginn.DataMember = "Regenbeginn";
      resources.ApplyResources(this.ucRegenbeginn, "ucRegenbeginn");
      this.ucRegenbeginn.DisplayNameLabel = "Regenbeginn";
      this.ucRegenbeginn.FillComboWithChild = false;
      this.ucRegenbeginn.GesamteBreite = false;
      this.ucRegenbeginn.IndexDataControl = 3;
      this.ucRegenbeginn.IstDateinameExport = false;
      this.ucRegenbeginn.IstDateinameImport = false;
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
      // gbStatistischeEckdaten
      // 
      resources.ApplyResources(this.gbStatistischeEckdaten, "gbStatistischeEckdaten");
      this.gbStatistischeEckdaten.Controls.Add(this.ucKostraDatensatz);
      this.gbStatistischeEckdaten.Controls.Add(this.rbKostra);
      this.gbStatistischeEckdaten.Controls.Add(this.rbManuell);
      this.gbStatistischeEckdaten.Name = "gbStatistischeEckdaten";
      this.gbStatistischeEckdaten.TabStop = false;
      // 
      // ucKostraDatensatz
      // 
      this.ucKostraDatensatz.ControlPosition = 146;
      this.ucKostraDatensatz.DataClass = "OtterKoenigerParametersatzDO";
      this.ucKostraDatensatz.DataMember = "KostraDatensatz";
      resources.ApplyResources(this.ucKostraDatensatz, "ucKostraDatensatz");
      this.ucKostraDatensatz.DisplayNameLabel = "Kostra Datensatz";
      this.ucKostraDatensatz.FillComboWithChild = true;      
      this.ucKostraDatensatz.GesamteBreite = false;
      this.ucKostraDatensatz.IndexDataControl = 1;
      this.ucKostraDatensatz.IstDateinameExport = false;
      this.ucKostraDatensatz.IstDateinameImport = false;
      this.ucKostraDatensatz.Isy_DisplayMember = "WertBedeutung";
      this.ucKostraDatensatz.Isy_Nullable = true;
      this.ucKostraDatensatz.Isy_TypeName = null;
      this.ucKostraDatensatz.Isy_ValueMember = null;
      this.ucKostraDatensatz.KeineEinheit = false;
      this.ucKostraDatensatz.Multiline = false;
      this.ucKostraDatensatz.Name = "ucKostraDatensatz";
      this.ucKostraDatensatz.RefCombo_EntityInListCondition = null;
      this.ucKostraDatensatz.ReferenzAlsCombobox = true;
      this.ucKostraDatensatz.ReferenzAlsComboboxNullable = false;
      this.ucKostraDatensatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucKostraDatensatz.StringAlsCombobox = false;
      this.ucKostraDatensatz.UseCompatibleTextRendering = false;
      // 
      // rbKostra
      // 
      resources.ApplyResources(this.rbKostra, "rbKostra");
      this.rbKostra.Name = "rbKostra";
      this.rbKostra.TabStop = true;
      this.rbKostra.UseVisualStyleBackColor = true;
      this.rbKostra.CheckedChanged += new System.EventHandler(this.rbKostra_CheckedChanged);
      // 
      // rbManuell
      // 
      resources.ApplyResources(this.rbManuell, "rbManuell");
      this.rbManuell.Name = "rbManuell";
      this.rbManuell.TabStop = true;
      this.rbManuell.UseVisualStyleBackColor = true;
      // 
      // UcOtterKoenigerVorgaben
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.gbStatistischeEckdaten);
      this.Controls.Add(this.ucRegenbeginn);
      this.Controls.Add(this.ucRegenhaeufigkeit);
      this.Controls.Add(this.ucWiederkehrzeit);
      this.Controls.Add(this.btnErzeugenSerie);
      this.Name = "UcOtterKoenigerVorgaben";
      this.gbStatistischeEckdaten.ResumeLayout(false);
      this.gbStatistischeEckdaten.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
