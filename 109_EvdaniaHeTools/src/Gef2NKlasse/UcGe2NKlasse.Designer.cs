namespace Evdania.HeTools.Gef2NKlasse
{
  partial class UcGe2NKlasse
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

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcGe2NKlasse));
      this.cmdCalculate = new System.Windows.Forms.Button();
      this.txtDatei = new System.Windows.Forms.TextBox();
      this.cmdSelect = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // cmdCalculate
      // 
      resources.ApplyResources(this.cmdCalculate, "cmdCalculate");
      this.cmdCalculate.Name = "cmdCalculate";
      this.cmdCalculate.UseVisualStyleBackColor = true;
      this.cmdCalculate.Click += new System.EventHandler(this.cmdCalculate_Click);
      // 
      // txtDatei
      // 
      resources.ApplyResources(this.txtDatei, "txtDatei");
      this.txtDatei.Name = "txtDatei";
      // 
      // cmdSelect
      // 
      resources.ApplyResources(this.cmdSelect, "cmdSelect");
      this.cmdSelect.Name = "cmdSelect";
      this.cmdSelect.UseVisualStyleBackColor = true;
      this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // UcGe2NKlasse
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cmdCalculate);
      this.Controls.Add(this.txtDatei);
      this.Controls.Add(this.cmdSelect);
      this.Name = "UcGe2NKlasse";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Button cmdCalculate;
    private System.Windows.Forms.TextBox txtDatei;
    private System.Windows.Forms.Button cmdSelect;
    private System.Windows.Forms.Label label1;
  }
}
