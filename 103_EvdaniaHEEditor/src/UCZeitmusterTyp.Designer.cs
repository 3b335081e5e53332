using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
  partial class UCZeitmusterTyp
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

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCZeitmusterTyp));
      this.checkBox1 = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.evdaniaGridListDouble1 = new Evdania.Gui.Forms.EvdaniaGridListDouble(this.components);
      this.lbPruefsumme = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaGridListDouble1)).BeginInit();
      this.SuspendLayout();
      // 
      // checkBox1
      // 
      resources.ApplyResources(this.checkBox1, "checkBox1");
      this.checkBox1.Name = "checkBox1";
      this.checkBox1.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // evdaniaGridListDouble1
      // 
      resources.ApplyResources(this.evdaniaGridListDouble1, "evdaniaGridListDouble1");
      this.evdaniaGridListDouble1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
      this.evdaniaGridListDouble1.ColCaptionBedeutung = global::Evdania.HE_Editor.Properties.Resources.AboutText;
      this.evdaniaGridListDouble1.ColCaptionValue = global::Evdania.HE_Editor.Properties.Resources.AboutText;
      this.evdaniaGridListDouble1.GridValueChanged = null;
      this.evdaniaGridListDouble1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaGridListDouble1.Images"))));
      this.evdaniaGridListDouble1.EvdaniaCaptions = new string[] {
        "Nr",
        "Bedeutung",
        "Value"};
      this.evdaniaGridListDouble1.EvdaniaDataMember = null;
      this.evdaniaGridListDouble1.Name = "evdaniaGridListDouble1";
      this.evdaniaGridListDouble1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.evdaniaGridListDouble1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.evdaniaGridListDouble1.PreviewInfo.ZoomFactor = 75D;
      this.evdaniaGridListDouble1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaGridListDouble1.PrintInfo.PageSettings")));
      this.evdaniaGridListDouble1.Validated += new System.EventHandler(this.evdaniaGridListDouble1_Validated);
      this.evdaniaGridListDouble1.PropBag = resources.GetString("evdaniaGridListDouble1.PropBag");
      this.evdaniaGridListDouble1.Nachkommastellen = 1;
      // 
      // lbPruefsumme
      // 
      resources.ApplyResources(this.lbPruefsumme, "lbPruefsumme");
      this.lbPruefsumme.Name = "lbPruefsumme";
      // 
      // UCZeitmusterTyp
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbPruefsumme);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.checkBox1);
      this.Controls.Add(this.evdaniaGridListDouble1);
      this.Name = "UCZeitmusterTyp";
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaGridListDouble1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private EvdaniaGridListDouble evdaniaGridListDouble1;
    private System.Windows.Forms.CheckBox checkBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbPruefsumme;
  }
}
