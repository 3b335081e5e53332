/*
 * Dialog that collects a target file name, an evaluation type and a proof type for exporting
 * long-term results. After it closes with OK, the caller reads them from txtDateiname, Auswertung
 * and ArtNachweis. The caller must set Art before showing it, because the Load handler reads Art
 * to disable the options that do not apply. The name can be typed or picked with saveFileDialog1.
 * btnSelect and btnOK share that dialog's FileName, which decides whether btnOK still has to ask
 * about overwriting.
 */
using System;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
  public class FrmExportLangzeitErgebnisse : FrmBasis
  {
    /// <summary>
    /// Set by the caller before the form loads: guete disables both evaluation choices, abfluss
    /// disables the whole evaluation group, and any other value leaves every option enabled.
    /// </summary>
    internal Evdania.Extran.Data.DataObjects.ELangzeitArt Art;
    internal Evdania.Extran.Data.DataObjects.ELangzeitNachweis2006 ArtNachweis;
    /// <summary>
    /// Keeps this Isybau2006 default, and ArtNachweis keeps its default enum value, if btnOK finds
    /// neither evaluation radio button checked.
    /// </summary>
    internal Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung Auswertung = 
                                              Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.Isybau2006;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label lblDateiname;
    private System.Windows.Forms.Button btnSelect;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    internal System.Windows.Forms.TextBox txtDateiname;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.GroupBox grpAuswertung;
    private System.Windows.Forms.GroupBox grpNachweis;
    private System.Windows.Forms.RadioButton rbIsybau2006;
    private System.Windows.Forms.RadioButton rbEinfach;
    private System.Windows.Forms.RadioButton rbUeberflutung;
    private System.Windows.Forms.RadioButton rbUeberstau;

    public FrmExportLangzeitErgebnisse()
    {
      this.InitializeComponent();
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      // The button's own DialogResult of Cancel is applied before this handler runs, so this
      // overwrites it and callers see Abort; closing through the window frame still yields Cancel.
      this.DialogResult = DialogResult.Abort;
      this.Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // An empty name keeps the dialog open so the user can correct it.
      if (this.txtDateiname.Text.Length == 0)
      {
        MessageBox.Show(Evdania.Extran.Gui.Properties.Resources.DateinameFehlt, this.Text);
        return;
      }

      // Wurde die Datei mit dem Dateibrowser ausgewählt, so ist der Abfragedialog bereits erfolgt
      if ((this.txtDateiname.Text != this.saveFileDialog1.FileName) &&
          System.IO.File.Exists(this.txtDateiname.Text))
      {
        if (MessageBox.Show(string.Format(Evdania.Extran.Gui.Properties.Resources.DateiExistiert, this.txtDateiname.Text),
                            this.Text, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.No)
        {
          // Nicht überschreiben --> zurück zur ExportLangzeitErgebnisse Einstellung
          return;
        }
      }

      // Auswertetyp und Nachweistyp zuweisen
      if (this.rbEinfach.Checked)
      {
        // Simple evaluation offers no proof choice, since grpNachweis is disabled while rbEinfach
        // is checked, so ArtNachweis is fixed to Ueberstau.
        this.Auswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.einfach;
        this.ArtNachweis = Evdania.Extran.Data.DataObjects.ELangzeitNachweis2006.Ueberstau;
      }
      else if (this.rbIsybau2006.Checked)
      {
        this.Auswertung = Evdania.Extran.Data.DataObjects.ELangzeitArtAuswertung.Isybau2006;
        if (this.rbUeberstau.Checked)
        {
          this.ArtNachweis = Evdania.Extran.Data.DataObjects.ELangzeitNachweis2006.Ueberstau;
        }
        else
        {
          this.ArtNachweis = Evdania.Extran.Data.DataObjects.ELangzeitNachweis2006.Ueberflutung;
        }
      }

      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private void btnSelect_Click(object sender, EventArgs e)
    {
      saveFileDialog1.FileName = this.txtDateiname.Text;
      // With OverwritePrompt the file dialog asks about existing files itself, which is why btnOK
      // skips its own question while the text still equals FileName.
      saveFileDialog1.OverwritePrompt = true;

      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        this.txtDateiname.Text = saveFileDialog1.FileName;
      }
      else
      {
        // Clearing FileName on cancel makes btnOK ask again for any existing path typed
        // afterwards, because it no longer matches.
        saveFileDialog1.FileName = string.Empty;
      }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ExportLangzeitErgebnisse);
    }

    private void FrmExportLangzeitErgebnisse_Load(object sender, EventArgs e)
    {
      switch (Art)
      {
        // Wenn Gewässergüte, dann Auswertetypen deaktivieren
        case Evdania.Extran.Data.DataObjects.ELangzeitArt.guete:
          this.rbEinfach.Enabled = false;
          this.rbIsybau2006.Enabled = false;
          break;
        // Wenn Langzeitmodell LM, dann Nachweistypen deaktivieren
        case Evdania.Extran.Data.DataObjects.ELangzeitArt.abfluss:
          // Disabling the group also disables the nested grpNachweis and its radio buttons.
          this.grpAuswertung.Enabled = false;
          break;
      }
    }

    /// <summary>
    /// Wired to both rbEinfach and rbIsybau2006, so it runs on every toggle of the pair; the result
    /// depends only on rbEinfach.Checked.
    /// </summary>
    private void rbEinfach_CheckedChanged(object sender, EventArgs e)
    {
      if (this.rbEinfach.Checked)
      {
        this.grpNachweis.Enabled = false;
      }
      else
      {
        this.grpNachweis.Enabled = true;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportLangzeitErgebnisse));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.lblDateiname = new System.Windows.Forms.Label();
      this.txtDateiname = new System.Windows.Forms.TextBox();
      this.btnSelect = new System.Windows.Forms.Button();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.btnHelp = new System.Windows.Forms.Button();
      this.grpAuswertung = new System.Windows.Forms.GroupBox();
      this.grpNachweis = new System.Windows.Forms.GroupBox();
      this.rbUeberflutung = new System.Windows.Forms.RadioButton();
      this.rbUeberstau = new System.Windows.Forms.RadioButton();
      this.rbIsybau2006 = new System.Windows.Forms.RadioButton();
      this.rbEinfach = new System.Windows.Forms.RadioButton();
      this.grpAuswertung.SuspendLayout();
      this.grpNachweis.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // lblDateiname
      // 
      resources.ApplyResources(this.lblDateiname, "lblDateiname");
      this.lblDateiname.Name = "lblDateiname";
      // 
      // txtDateiname
      // 
      resources.ApplyResources(this.txtDateiname, "txtDateiname");
      this.txtDateiname.Name = "txtDateiname";
      // 
      // btnSelect
      // 
      resources.ApplyResources(this.btnSelect, "btnSelect");
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.UseVisualStyleBackColor = true;
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "net";
      resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // grpAuswertung
      // 
      this.grpAuswertung.Controls.Add(this.grpNachweis);
      this.grpAuswertung.Controls.Add(this.rbIsybau2006);
      this.grpAuswertung.Controls.Add(this.rbEinfach);
      resources.ApplyResources(this.grpAuswertung, "grpAuswertung");
      this.grpAuswertung.Name = "grpAuswertung";
      this.grpAuswertung.TabStop = false;
      // 
      // grpNachweis
      // 
      this.grpNachweis.Controls.Add(this.rbUeberflutung);
      this.grpNachweis.Controls.Add(this.rbUeberstau);
      resources.ApplyResources(this.grpNachweis, "grpNachweis");
      this.grpNachweis.Name = "grpNachweis";
      this.grpNachweis.TabStop = false;
      // 
      // rbUeberflutung
      // 
      resources.ApplyResources(this.rbUeberflutung, "rbUeberflutung");
      this.rbUeberflutung.Name = "rbUeberflutung";
      this.rbUeberflutung.UseVisualStyleBackColor = true;
      // 
      // rbUeberstau
      // 
      resources.ApplyResources(this.rbUeberstau, "rbUeberstau");
      this.rbUeberstau.Checked = true;
      this.rbUeberstau.Name = "rbUeberstau";
      this.rbUeberstau.TabStop = true;
      this.rbUeberstau.UseVisualStyleBackColor = true;
      // 
      // rbIsybau2006
      // 
      resources.ApplyResources(this.rbIsybau2006, "rbIsybau2006");
      this.rbIsybau2006.Checked = true;
      this.rbIsybau2006.Name = "rbIsybau2006";
      this.rbIsybau2006.TabStop = true;
      this.rbIsybau2006.UseVisualStyleBackColor = true;
      this.rbIsybau2006.CheckedChanged += new System.EventHandler(this.rbEinfach_CheckedChanged);
      // 
      // rbEinfach
      // 
      resources.ApplyResources(this.rbEinfach, "rbEinfach");
      this.rbEinfach.Name = "rbEinfach";
      this.rbEinfach.UseVisualStyleBackColor = true;
      this.rbEinfach.CheckedChanged += new System.EventHandler(this.rbEinfach_CheckedChanged);
      // 
      // FrmExportLangzeitErgebnisse
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = this.btnAbort;
      this.Controls.Add(this.grpAuswertung);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnSelect);
      this.Controls.Add(this.txtDateiname);
      this.Controls.Add(this.lblDateiname);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmExportLangzeitErgebnisse";
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FrmExportLangzeitErgebnisse_Load);
      this.grpAuswertung.ResumeLayout(false);
      this.grpAuswertung.PerformLayout();
      this.grpNachweis.ResumeLayout(false);
      this.grpNachweis.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
