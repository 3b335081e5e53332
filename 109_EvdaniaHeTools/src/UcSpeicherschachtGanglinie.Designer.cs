namespace Evdania.HeTools
{
  partial class UcSpeicherschachtGanglinie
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcSpeicherschachtGanglinie));
      this.label5 = new System.Windows.Forms.Label();
      this.txtMaxLaenge = new System.Windows.Forms.TextBox();
      this.cmdDoWork = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.txtDateiIdbf = new System.Windows.Forms.TextBox();
      this.cmdSelectIdbf = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // txtMaxLaenge
      // 
      resources.ApplyResources(this.txtMaxLaenge, "txtMaxLaenge");
      this.txtMaxLaenge.Name = "txtMaxLaenge";
      // 
      // cmdDoWork
      // 
      resources.ApplyResources(this.cmdDoWork, "cmdDoWork");
      this.cmdDoWork.Name = "cmdDoWork";
      this.cmdDoWork.UseVisualStyleBackColor = true;
      this.cmdDoWork.Click += new System.EventHandler(this.cmdDoWork_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // txtDateiIdbf
      // 
      resources.ApplyResources(this.txtDateiIdbf, "txtDateiIdbf");
      this.txtDateiIdbf.Name = "txtDateiIdbf";
      // 
      // cmdSelectIdbf
      // 
      resources.ApplyResources(this.cmdSelectIdbf, "cmdSelectIdbf");
      this.cmdSelectIdbf.Name = "cmdSelectIdbf";
      this.cmdSelectIdbf.UseVisualStyleBackColor = true;
      this.cmdSelectIdbf.Click += new System.EventHandler(this.cmdSelectIdbf_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // UcSpeicherschachtGanglinie
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.txtMaxLaenge);
      this.Controls.Add(this.cmdDoWork);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.txtDateiIdbf);
      this.Controls.Add(this.cmdSelectIdbf);
      this.Name = "UcSpeicherschachtGanglinie";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtMaxLaenge;
    private System.Windows.Forms.Button cmdDoWork;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtDateiIdbf;
    private System.Windows.Forms.Button cmdSelectIdbf;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
  }
}
