namespace Evdania.Extran.Gui
{
    partial class FrmKosimFrachtWelleImport
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblDateiname;
        internal System.Windows.Forms.TextBox txtDateiname;
        internal System.Windows.Forms.TextBox txtSchacht;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtDatenbank;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSelectWellendatei;
        private System.Windows.Forms.Button btnSelectErgebnisdatei;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKosimFrachtWelleImport));
            this.lblDateiname = new System.Windows.Forms.Label();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.txtSchacht = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDatenbank = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSelectWellendatei = new System.Windows.Forms.Button();
            this.btnSelectErgebnisdatei = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // txtSchacht
            // 
            resources.ApplyResources(this.txtSchacht, "txtSchacht");
            this.txtSchacht.Name = "txtSchacht";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtDatenbank
            // 
            resources.ApplyResources(this.txtDatenbank, "txtDatenbank");
            this.txtDatenbank.Name = "txtDatenbank";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnSelectWellendatei
            // 
            resources.ApplyResources(this.btnSelectWellendatei, "btnSelectWellendatei");
            this.btnSelectWellendatei.Name = "btnSelectWellendatei";
            this.btnSelectWellendatei.UseVisualStyleBackColor = true;
            this.btnSelectWellendatei.Click += new System.EventHandler(this.btnSelectWellendatei_Click);
            // 
            // btnSelectErgebnisdatei
            // 
            resources.ApplyResources(this.btnSelectErgebnisdatei, "btnSelectErgebnisdatei");
            this.btnSelectErgebnisdatei.Name = "btnSelectErgebnisdatei";
            this.btnSelectErgebnisdatei.UseVisualStyleBackColor = true;
            this.btnSelectErgebnisdatei.Click += new System.EventHandler(this.btnSelectErgebnisdatei_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmKosimFrachtWelleImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSelectErgebnisdatei);
            this.Controls.Add(this.btnSelectWellendatei);
            this.Controls.Add(this.txtSchacht);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDatenbank);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKosimFrachtWelleImport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
