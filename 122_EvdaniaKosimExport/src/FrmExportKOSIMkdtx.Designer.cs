namespace Evdania.Kosim.Export
{
    partial class FrmExportKOSIMkdtx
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportKOSIMkdtx));
            this.cmbKosimVersion = new System.Windows.Forms.ComboBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.lblDatei = new System.Windows.Forms.Label();
            this.txtKstxDatei = new System.Windows.Forms.TextBox();
            this.cmdSelectFile = new System.Windows.Forms.Button();
            this.lblErgebnisdatei = new System.Windows.Forms.Label();
            this.txtErgebnisdatei = new System.Windows.Forms.TextBox();
            this.cmdSelectIdbr = new System.Windows.Forms.Button();
            this.chkExportBelastngskateg = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmbKosimVersion
            // 
            this.cmbKosimVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKosimVersion.FormattingEnabled = true;
            resources.ApplyResources(this.cmbKosimVersion, "cmbKosimVersion");
            this.cmbKosimVersion.Name = "cmbKosimVersion";
            this.cmbKosimVersion.SelectedValueChanged += new System.EventHandler(this.cmbKosimVersion_SelectedValueChanged);
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // lblDatei
            // 
            resources.ApplyResources(this.lblDatei, "lblDatei");
            this.lblDatei.Name = "lblDatei";
            // 
            // txtKstxDatei
            // 
            resources.ApplyResources(this.txtKstxDatei, "txtKstxDatei");
            this.txtKstxDatei.Name = "txtKstxDatei";
            // 
            // cmdSelectFile
            // 
            resources.ApplyResources(this.cmdSelectFile, "cmdSelectFile");
            this.cmdSelectFile.Name = "cmdSelectFile";
            this.cmdSelectFile.UseVisualStyleBackColor = true;
            this.cmdSelectFile.Click += new System.EventHandler(this.cmdSelectFile_Click);
            // 
            // lblErgebnisdatei
            // 
            resources.ApplyResources(this.lblErgebnisdatei, "lblErgebnisdatei");
            this.lblErgebnisdatei.Name = "lblErgebnisdatei";
            // 
            // txtErgebnisdatei
            // 
            resources.ApplyResources(this.txtErgebnisdatei, "txtErgebnisdatei");
            this.txtErgebnisdatei.Name = "txtErgebnisdatei";
            // 
            // cmdSelectIdbr
            // 
            resources.ApplyResources(this.cmdSelectIdbr, "cmdSelectIdbr");
            this.cmdSelectIdbr.Name = "cmdSelectIdbr";
            this.cmdSelectIdbr.UseVisualStyleBackColor = true;
            this.cmdSelectIdbr.Click += new System.EventHandler(this.cmdSelectIdbr_Click);
            // 
            // chkExportBelastngskateg
            // 
            this.chkExportBelastngskateg.Checked = true;
            this.chkExportBelastngskateg.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkExportBelastngskateg, "chkExportBelastngskateg");
            this.chkExportBelastngskateg.Name = "chkExportBelastngskateg";
            this.chkExportBelastngskateg.UseVisualStyleBackColor = true;
            // 
            // FrmExportKOSIMkdtx
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkExportBelastngskateg);
            this.Controls.Add(this.lblErgebnisdatei);
            this.Controls.Add(this.txtErgebnisdatei);
            this.Controls.Add(this.cmdSelectIdbr);
            this.Controls.Add(this.lblDatei);
            this.Controls.Add(this.txtKstxDatei);
            this.Controls.Add(this.cmdSelectFile);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.cmbKosimVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportKOSIMkdtx";
            this.Load += new System.EventHandler(this.frmExportKOSIMkstx_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox cmbKosimVersion;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label lblDatei;
        private System.Windows.Forms.TextBox txtKstxDatei;
        private System.Windows.Forms.Button cmdSelectFile;
        private System.Windows.Forms.Label lblErgebnisdatei;
        private System.Windows.Forms.TextBox txtErgebnisdatei;
        private System.Windows.Forms.Button cmdSelectIdbr;
        private System.Windows.Forms.CheckBox chkExportBelastngskateg;
    }
}
