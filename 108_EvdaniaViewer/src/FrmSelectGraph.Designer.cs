namespace Evdania.Viewer
{
  partial class FrmSelectGraph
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
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraph));
      this.label1 = new System.Windows.Forms.Label();
      this.cbTyp = new System.Windows.Forms.ComboBox();
      this.btnShow = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.lblVariable1 = new System.Windows.Forms.Label();
      this.cbVariable1 = new System.Windows.Forms.ComboBox();
      this.txtError = new System.Windows.Forms.TextBox();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
      this.chkKonstanten = new System.Windows.Forms.CheckBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.lblVariable2 = new System.Windows.Forms.Label();
      this.cbVariable2 = new System.Windows.Forms.ComboBox();
      this.cboxElemTyp = new System.Windows.Forms.ComboBox();
      this.lbElemTyp = new System.Windows.Forms.Label();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cbTyp
      // 
      this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTyp.FormattingEnabled = true;
      resources.ApplyResources(this.cbTyp, "cbTyp");
      this.cbTyp.Name = "cbTyp";
      this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
      this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
      // 
      // btnShow
      // 
      resources.ApplyResources(this.btnShow, "btnShow");
      this.btnShow.Name = "btnShow";
      this.btnShow.UseVisualStyleBackColor = true;
      this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // lblVariable1
      // 
      resources.ApplyResources(this.lblVariable1, "lblVariable1");
      this.lblVariable1.Name = "lblVariable1";
      // 
      // cbVariable1
      // 
      this.cbVariable1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbVariable1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbVariable1.FormattingEnabled = true;
      resources.ApplyResources(this.cbVariable1, "cbVariable1");
      this.cbVariable1.Name = "cbVariable1";
      // 
      // txtError
      // 
      resources.ApplyResources(this.txtError, "txtError");
      this.txtError.Name = "txtError";
      this.txtError.ReadOnly = true;
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
      resources.ApplyResources(this.statusStrip1, "statusStrip1");
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.SizingGrip = false;
      // 
      // lblDateiname
      // 
      this.lblDateiname.Name = "lblDateiname";
      resources.ApplyResources(this.lblDateiname, "lblDateiname");
      // 
      // chkKonstanten
      // 
      resources.ApplyResources(this.chkKonstanten, "chkKonstanten");
      this.chkKonstanten.Name = "chkKonstanten";
      this.chkKonstanten.UseVisualStyleBackColor = true;
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // lblVariable2
      // 
      resources.ApplyResources(this.lblVariable2, "lblVariable2");
      this.lblVariable2.Name = "lblVariable2";
      // 
      // cbVariable2
      // 
      this.cbVariable2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbVariable2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbVariable2.FormattingEnabled = true;
      resources.ApplyResources(this.cbVariable2, "cbVariable2");
      this.cbVariable2.Name = "cbVariable2";
      // 
      // cboxElemTyp
      // 
      this.cboxElemTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cboxElemTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cboxElemTyp.FormattingEnabled = true;
      resources.ApplyResources(this.cboxElemTyp, "cboxElemTyp");
      this.cboxElemTyp.Name = "cboxElemTyp";
      this.cboxElemTyp.SelectedIndexChanged += new System.EventHandler(this.cboxElemTyp_SelectedIndexChanged);
      // 
      // lbElemTyp
      // 
      resources.ApplyResources(this.lbElemTyp, "lbElemTyp");
      this.lbElemTyp.Name = "lbElemTyp";
      // 
      // FrmSelectGraph
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbElemTyp);
      this.Controls.Add(this.cboxElemTyp);
      this.Controls.Add(this.cbVariable2);
      this.Controls.Add(this.lblVariable2);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.chkKonstanten);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.txtError);
      this.Controls.Add(this.cbVariable1);
      this.Controls.Add(this.lblVariable1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnShow);
      this.Controls.Add(this.cbTyp);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FrmSelectGraph";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectGraph_FormClosing);
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbTyp;
    private System.Windows.Forms.Button btnShow;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label lblVariable1;
    private System.Windows.Forms.ComboBox cbVariable1;
    private System.Windows.Forms.TextBox txtError;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
    private System.Windows.Forms.CheckBox chkKonstanten;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Label lblVariable2;
    private System.Windows.Forms.ComboBox cbVariable2;
    private System.Windows.Forms.ComboBox cboxElemTyp;
    private System.Windows.Forms.Label lbElemTyp;
  }
}
