namespace Evdania.Viewer
{
  partial class FrmStandardFensterBasis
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
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Viewer.FrmStandardFensterBasis));
      this.SuspendLayout();
      // 
      // FrmStandardFensterBasis
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FrmStandardFensterBasis";
      this.Load += new System.EventHandler(this.FrmFensterBasis_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmFensterBasis_FormClosing);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
