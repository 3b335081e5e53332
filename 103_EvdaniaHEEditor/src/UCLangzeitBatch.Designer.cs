namespace Evdania.HE_Editor
{
  partial class UCLangzeitBatch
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

    private void InitializeComponent()
    {
      this.ucBatch = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.btnBatchErzeugen = new System.Windows.Forms.Button();
      this.btnBatchAusfuehren = new System.Windows.Forms.Button();
      this.ucAnzahlBatchdateien = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.lbInfotext = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // ucBatch
      // 
      this.ucBatch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.ucBatch.DataClass = "LangzeitParametersatzDO";
      this.ucBatch.DataMember = "Batchdatei";
      this.ucBatch.Dateifilter = "Batchdateien (*.cmd)|*.cmd| Alle Dateien (*.*)|*.*";
      this.ucBatch.DefaultExt = ".cmd";
      this.ucBatch.DisplayName = null;
      this.ucBatch.FillComboWithChild = false;
      this.ucBatch.GesamteBreite = false;
      this.ucBatch.IndexDataControl = 2;
      this.ucBatch.IstDateinameExport = true;
      this.ucBatch.IstDateinameImport = false;
      this.ucBatch.KeineEinheit = false;
      this.ucBatch.Location = new System.Drawing.Point(3, 12);
      this.ucBatch.Multiline = false;
      this.ucBatch.Name = "ucBatch";
      this.ucBatch.RefCombo_EntityInListCondition = null;
      this.ucBatch.ReferenzAlsCombobox = false;
      this.ucBatch.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucBatch.Size = new System.Drawing.Size(644, 22);
      this.ucBatch.TabIndex = 0;
      // 
      // btnBatchErzeugen
      // 
      this.btnBatchErzeugen.Location = new System.Drawing.Point(173, 68);
      this.btnBatchErzeugen.Name = "btnBatchErzeugen";
      this.btnBatchErzeugen.Size = new System.Drawing.Size(100, 23);
      this.btnBatchErzeugen.TabIndex = 2;
      this.btnBatchErzeugen.Text = "Batch erzeugen";
      this.btnBatchErzeugen.UseVisualStyleBackColor = true;
      this.btnBatchErzeugen.Click += new System.EventHandler(this.btnBatchErzeugen_Click);
      // 
      // btnBatchAusfuehren
      // 
      this.btnBatchAusfuehren.Location = new System.Drawing.Point(173, 97);
      this.btnBatchAusfuehren.Name = "btnBatchAusfuehren";
      this.btnBatchAusfuehren.Size = new System.Drawing.Size(100, 23);
      this.btnBatchAusfuehren.TabIndex = 3;
      this.btnBatchAusfuehren.Text = "Batch ausführen";
      this.btnBatchAusfuehren.UseVisualStyleBackColor = true;
      this.btnBatchAusfuehren.Click += new System.EventHandler(this.btnBatchAusfuehren_Click);
      // 
      // ucAnzahlBatchdateien
      // 
      this.ucAnzahlBatchdateien.DataClass = "LangzeitParametersatzDO";
      this.ucAnzahlBatchdateien.DataMember = "AnzahlBatchdateien";
      this.ucAnzahlBatchdateien.DisplayName = null;
      this.ucAnzahlBatchdateien.FillComboWithChild = false;
      this.ucAnzahlBatchdateien.GesamteBreite = false;
      this.ucAnzahlBatchdateien.IndexDataControl = 4;
      this.ucAnzahlBatchdateien.IstDateinameExport = false;
      this.ucAnzahlBatchdateien.IstDateinameImport = false;
      this.ucAnzahlBatchdateien.KeineEinheit = false;
      this.ucAnzahlBatchdateien.Location = new System.Drawing.Point(3, 40);
      this.ucAnzahlBatchdateien.Multiline = false;
      this.ucAnzahlBatchdateien.Name = "ucAnzahlBatchdateien";
      this.ucAnzahlBatchdateien.RefCombo_EntityInListCondition = null;
      this.ucAnzahlBatchdateien.ReferenzAlsCombobox = false;
      this.ucAnzahlBatchdateien.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucAnzahlBatchdateien.Size = new System.Drawing.Size(337, 22);
      this.ucAnzahlBatchdateien.TabIndex = 1;
      // 
      // lbInfotext
      // 
      this.lbInfotext.Location = new System.Drawing.Point(331, 40);
      this.lbInfotext.Name = "lbInfotext";
      this.lbInfotext.Size = new System.Drawing.Size(306, 68);
      this.lbInfotext.TabIndex = 4;
      this.lbInfotext.Text = "Wenn Sie die Langzeit-Simulation mit mehr als einer Batchdatei durchführen, kann die Seriensimulation-Ausgabedate \"[Name]\" nicht erzeugt werden.";
      this.lbInfotext.Visible = false;
      // 
      // UCLangzeitBatch
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbInfotext);
      this.Controls.Add(this.ucAnzahlBatchdateien);
      this.Controls.Add(this.btnBatchAusfuehren);
      this.Controls.Add(this.btnBatchErzeugen);
      this.Controls.Add(this.ucBatch);
      this.Name = "UCLangzeitBatch";
      this.Size = new System.Drawing.Size(651, 121);
      this.ResumeLayout(false);
    }

    private Evdania.Gui.Forms.EvdaniaUserControl ucBatch;
    private System.Windows.Forms.Button btnBatchErzeugen;
    private System.Windows.Forms.Button btnBatchAusfuehren;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAnzahlBatchdateien;
    private System.Windows.Forms.Label lbInfotext;
  }
}
