namespace Evdania.Extran.IsybauXML.ExportStamm
{
    partial class FrmExportStammdaten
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportStammdaten));
            this.cmdDatei = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkKeepProfilIds = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdDatei
            // 
            resources.ApplyResources(this.cmdDatei, "cmdDatei");
            this.cmdDatei.Name = "cmdDatei";
            this.cmdDatei.UseVisualStyleBackColor = true;
            this.cmdDatei.Click += new System.EventHandler(this.cmdDatei_Click);
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkKeepProfilIds
            // 
            resources.ApplyResources(this.chkKeepProfilIds, "chkKeepProfilIds");
            this.chkKeepProfilIds.Checked = true;
            this.chkKeepProfilIds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKeepProfilIds.Name = "chkKeepProfilIds";
            this.chkKeepProfilIds.UseVisualStyleBackColor = true;
            // 
            // FrmExportStammdaten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkKeepProfilIds);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.cmdDatei);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportStammdaten";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button cmdDatei;
        private System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.CheckBox chkKeepProfilIds;
    }
}
