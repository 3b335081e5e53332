namespace Evdania.HE_Editor
{
    partial class FrmExportRegen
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportRegen));
            this.cmdDatei = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmbRegenreihe = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfoStammdaten = new System.Windows.Forms.Label();
            this.txtInfoStammdaten = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbRegenschreiber = new System.Windows.Forms.ComboBox();
            this.c1dtpBegin = new C1.Win.C1Input.C1DateEdit();
            this.c1dtpEnd = new C1.Win.C1Input.C1DateEdit();
            this.lblDateBegin = new System.Windows.Forms.Label();
            this.lblDateEnde = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1dtpBegin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dtpEnd)).BeginInit();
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
            this.txtDateiname.Validating += new System.ComponentModel.CancelEventHandler(this.txtDateiname_Validating);
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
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
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmbRegenreihe
            // 
            this.cmbRegenreihe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegenreihe.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRegenreihe, "cmbRegenreihe");
            this.cmbRegenreihe.Name = "cmbRegenreihe";
            this.cmbRegenreihe.SelectedIndexChanged += new System.EventHandler(this.cmbRegenreihe_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblInfoStammdaten
            // 
            resources.ApplyResources(this.lblInfoStammdaten, "lblInfoStammdaten");
            this.lblInfoStammdaten.Name = "lblInfoStammdaten";
            // 
            // txtInfoStammdaten
            // 
            resources.ApplyResources(this.txtInfoStammdaten, "txtInfoStammdaten");
            this.txtInfoStammdaten.Name = "txtInfoStammdaten";
            this.txtInfoStammdaten.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbRegenschreiber
            // 
            this.cmbRegenschreiber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegenschreiber.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRegenschreiber, "cmbRegenschreiber");
            this.cmbRegenschreiber.Name = "cmbRegenschreiber";
            // 
            // c1dtpBegin
            // 
            resources.ApplyResources(this.c1dtpBegin, "c1dtpBegin");
            this.c1dtpBegin.Calendar.ClearText = "&Löschen";
            this.c1dtpBegin.Calendar.DayNameLength = 1;
            this.c1dtpBegin.Calendar.TodayText = "&Heute";
            this.c1dtpBegin.Name = "c1dtpBegin";
            this.c1dtpBegin.Tag = null;
            // 
            // c1dtpEnd
            // 
            resources.ApplyResources(this.c1dtpEnd, "c1dtpEnd");
            this.c1dtpEnd.Calendar.ClearText = "&Löschen";
            this.c1dtpEnd.Calendar.DayNameLength = 1;
            this.c1dtpEnd.Calendar.TodayText = "&Heute";
            this.c1dtpEnd.Name = "c1dtpEnd";
            this.c1dtpEnd.Tag = null;
            // 
            // lblDateBegin
            // 
            resources.ApplyResources(this.lblDateBegin, "lblDateBegin");
            this.lblDateBegin.Name = "lblDateBegin";
            // 
            // lblDateEnde
            // 
            resources.ApplyResources(this.lblDateEnde, "lblDateEnde");
            this.lblDateEnde.Name = "lblDateEnde";
            // 
            // FrmExportRegen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDateEnde);
            this.Controls.Add(this.lblDateBegin);
            this.Controls.Add(this.c1dtpEnd);
            this.Controls.Add(this.c1dtpBegin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbRegenschreiber);
            this.Controls.Add(this.lblInfoStammdaten);
            this.Controls.Add(this.txtInfoStammdaten);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbRegenreihe);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdDatei);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportRegen";
            this.Load += new System.EventHandler(this.FrmExportRegen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1dtpBegin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1dtpEnd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cmdDatei;
        private System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.ComboBox cmbRegenreihe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInfoStammdaten;
        private System.Windows.Forms.TextBox txtInfoStammdaten;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbRegenschreiber;
        private C1.Win.C1Input.C1DateEdit c1dtpBegin;
        private C1.Win.C1Input.C1DateEdit c1dtpEnd;
        private System.Windows.Forms.Label lblDateBegin;
        private System.Windows.Forms.Label lblDateEnde;
    }
}
