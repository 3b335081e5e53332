namespace Evdania.HE_Editor.Core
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
            this.lblRegenreihe = new System.Windows.Forms.Label();
            this.lblInfoStammdaten = new System.Windows.Forms.Label();
            this.txtInfoStammdaten = new System.Windows.Forms.TextBox();
            this.lblRegenschreiber = new System.Windows.Forms.Label();
            this.cmbRegenschreiber = new System.Windows.Forms.ComboBox();
            this.c1dtpBegin = new C1.Win.Calendar.C1DateEdit();
            this.c1dtpEnd = new C1.Win.Calendar.C1DateEdit();
            this.lblDateBegin = new System.Windows.Forms.Label();
            this.lblDateEnde = new System.Windows.Forms.Label();
            this.cmbDateiformat = new System.Windows.Forms.ComboBox();
            this.lblDateiFormat = new System.Windows.Forms.Label();
            this.chbExportSummenganglinie = new System.Windows.Forms.CheckBox();
            this.chkJahresdateien = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStation = new System.Windows.Forms.TextBox();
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
            // lblRegenreihe
            // 
            resources.ApplyResources(this.lblRegenreihe, "lblRegenreihe");
            this.lblRegenreihe.Name = "lblRegenreihe";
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
            // lblRegenschreiber
            // 
            resources.ApplyResources(this.lblRegenschreiber, "lblRegenschreiber");
            this.lblRegenschreiber.Name = "lblRegenschreiber";
            // 
            // cmbRegenschreiber
            // 
            this.cmbRegenschreiber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegenschreiber.FormattingEnabled = true;
            resources.ApplyResources(this.cmbRegenschreiber, "cmbRegenschreiber");
            this.cmbRegenschreiber.Name = "cmbRegenschreiber";
            this.cmbRegenschreiber.SelectedIndexChanged += new System.EventHandler(this.cmbRegenschreiber_SelectedIndexChanged);
            // 
            // c1dtpBegin
            // 
            this.c1dtpBegin.Calendar.ClearText = "&Löschen";
            this.c1dtpBegin.Calendar.DayNameLength = 1;
            this.c1dtpBegin.Calendar.FirstDayOfWeek = ((System.DayOfWeek)(resources.GetObject("resource.FirstDayOfWeek")));
            this.c1dtpBegin.Calendar.TodayFormat = "&Heute";
            resources.ApplyResources(this.c1dtpBegin, "c1dtpBegin");
            this.c1dtpBegin.Name = "c1dtpBegin";
            this.c1dtpBegin.ValueChanged += new System.EventHandler(this.c1dtpBegin_ValueChanged);
            // 
            // c1dtpEnd
            // 
            this.c1dtpEnd.Calendar.ClearText = "&Löschen";
            this.c1dtpEnd.Calendar.DayNameLength = 1;
            this.c1dtpEnd.Calendar.FirstDayOfWeek = ((System.DayOfWeek)(resources.GetObject("resource.FirstDayOfWeek1")));
            this.c1dtpEnd.Calendar.TodayFormat = "&Heute";
            resources.ApplyResources(this.c1dtpEnd, "c1dtpEnd");
            this.c1dtpEnd.Name = "c1dtpEnd";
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
            // cmbDateiformat
            // 
            this.cmbDateiformat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateiformat.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDateiformat, "cmbDateiformat");
            this.cmbDateiformat.Name = "cmbDateiformat";
            this.cmbDateiformat.SelectedIndexChanged += new System.EventHandler(this.cmbDateiformat_SelectedIndexChanged);
            // 
            // lblDateiFormat
            // 
            resources.ApplyResources(this.lblDateiFormat, "lblDateiFormat");
            this.lblDateiFormat.Name = "lblDateiFormat";
            // 
            // chbExportSummenganglinie
            // 
            resources.ApplyResources(this.chbExportSummenganglinie, "chbExportSummenganglinie");
            this.chbExportSummenganglinie.Name = "chbExportSummenganglinie";
            this.chbExportSummenganglinie.UseVisualStyleBackColor = true;
            // 
            // chkJahresdateien
            // 
            resources.ApplyResources(this.chkJahresdateien, "chkJahresdateien");
            this.chkJahresdateien.Name = "chkJahresdateien";
            this.chkJahresdateien.UseVisualStyleBackColor = true;
            this.chkJahresdateien.CheckedChanged += new System.EventHandler(this.chkJahresdateien_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtStation
            // 
            resources.ApplyResources(this.txtStation, "txtStation");
            this.txtStation.Name = "txtStation";
            this.txtStation.ReadOnly = true;
            // 
            // FrmExportRegen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtStation);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkJahresdateien);
            this.Controls.Add(this.chbExportSummenganglinie);
            this.Controls.Add(this.lblDateiFormat);
            this.Controls.Add(this.cmbDateiformat);
            this.Controls.Add(this.lblDateEnde);
            this.Controls.Add(this.lblDateBegin);
            this.Controls.Add(this.c1dtpEnd);
            this.Controls.Add(this.c1dtpBegin);
            this.Controls.Add(this.lblRegenschreiber);
            this.Controls.Add(this.cmbRegenschreiber);
            this.Controls.Add(this.lblInfoStammdaten);
            this.Controls.Add(this.txtInfoStammdaten);
            this.Controls.Add(this.lblRegenreihe);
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
        private System.Windows.Forms.Label lblRegenreihe;
        private System.Windows.Forms.Label lblInfoStammdaten;
        private System.Windows.Forms.TextBox txtInfoStammdaten;
        private System.Windows.Forms.Label lblRegenschreiber;
        private System.Windows.Forms.ComboBox cmbRegenschreiber;
        private C1.Win.Calendar.C1DateEdit c1dtpBegin;
        private C1.Win.Calendar.C1DateEdit c1dtpEnd;
        private System.Windows.Forms.Label lblDateBegin;
        private System.Windows.Forms.Label lblDateEnde;
        private System.Windows.Forms.ComboBox cmbDateiformat;
        private System.Windows.Forms.Label lblDateiFormat;
        private System.Windows.Forms.CheckBox chbExportSummenganglinie;
        private System.Windows.Forms.CheckBox chkJahresdateien;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtStation;
    }
}
