namespace FenbeFen
{
  partial class PageReset
  {
    private System.ComponentModel.IContainer components;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageReset));
      this.txtMeldung = new System.Windows.Forms.TextBox();
      this.lblHeader = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // txtMeldung
      // 
      resources.ApplyResources(this.txtMeldung, "txtMeldung");
      this.txtMeldung.Name = "txtMeldung";
      this.txtMeldung.ReadOnly = true;
      // 
      // lblHeader
      // 
      resources.ApplyResources(this.lblHeader, "lblHeader");
      this.lblHeader.Name = "lblHeader";
      // 
      // PageReset
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblHeader);
      this.Controls.Add(this.txtMeldung);
      this.HelpId = 1035;
      this.Name = "PageReset";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.TextBox txtMeldung;
    private System.Windows.Forms.Label lblHeader;
  }
}
