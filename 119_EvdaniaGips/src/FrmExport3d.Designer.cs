namespace Evdania.Gips
{
    partial class FrmExport3d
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExport3d));
            this.chkElementfarbenExportieren = new System.Windows.Forms.CheckBox();
            this.chkZeichnungOeffnen = new System.Windows.Forms.CheckBox();
            this.grpElementauswahl = new System.Windows.Forms.GroupBox();
            this.radioAlle = new System.Windows.Forms.RadioButton();
            this.comboGruppe = new System.Windows.Forms.ComboBox();
            this.lblOk = new System.Windows.Forms.Label();
            this.btnWaehlen = new System.Windows.Forms.Button();
            this.radioGruppe = new System.Windows.Forms.RadioButton();
            this.radioWaehlen = new System.Windows.Forms.RadioButton();
            this.grpAusgabe = new System.Windows.Forms.GroupBox();
            this.txtDatei = new System.Windows.Forms.TextBox();
            this.btnDateiAuswahl = new System.Windows.Forms.Button();
            this.grpOptionen = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpElementauswahl.SuspendLayout();
            this.grpAusgabe.SuspendLayout();
            this.grpOptionen.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkElementfarbenExportieren
            // 
            resources.ApplyResources(this.chkElementfarbenExportieren, "chkElementfarbenExportieren");
            this.chkElementfarbenExportieren.Checked = true;
            this.chkElementfarbenExportieren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkElementfarbenExportieren.Name = "chkElementfarbenExportieren";
            this.chkElementfarbenExportieren.UseVisualStyleBackColor = true;
            // 
            // chkZeichnungOeffnen
            // 
            resources.ApplyResources(this.chkZeichnungOeffnen, "chkZeichnungOeffnen");
            this.chkZeichnungOeffnen.Checked = true;
            this.chkZeichnungOeffnen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkZeichnungOeffnen.Name = "chkZeichnungOeffnen";
            this.chkZeichnungOeffnen.UseVisualStyleBackColor = true;
            // 
            // grpElementauswahl
            // 
            this.grpElementauswahl.Controls.Add(this.radioAlle);
            this.grpElementauswahl.Controls.Add(this.comboGruppe);
            this.grpElementauswahl.Controls.Add(this.lblOk);
            this.grpElementauswahl.Controls.Add(this.btnWaehlen);
            this.grpElementauswahl.Controls.Add(this.radioGruppe);
            this.grpElementauswahl.Controls.Add(this.radioWaehlen);
            resources.ApplyResources(this.grpElementauswahl, "grpElementauswahl");
            this.grpElementauswahl.Name = "grpElementauswahl";
            this.grpElementauswahl.TabStop = false;
            // 
            // radioAlle
            // 
            resources.ApplyResources(this.radioAlle, "radioAlle");
            this.radioAlle.Name = "radioAlle";
            this.radioAlle.UseVisualStyleBackColor = true;
            this.radioAlle.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // comboGruppe
            // 
            resources.ApplyResources(this.comboGruppe, "comboGruppe");
            this.comboGruppe.FormattingEnabled = true;
            this.comboGruppe.Name = "comboGruppe";
            // 
            // lblOk
            // 
            resources.ApplyResources(this.lblOk, "lblOk");
            this.lblOk.ForeColor = System.Drawing.Color.Green;
            this.lblOk.Name = "lblOk";
            // 
            // btnWaehlen
            // 
            resources.ApplyResources(this.btnWaehlen, "btnWaehlen");
            this.btnWaehlen.Name = "btnWaehlen";
            this.btnWaehlen.UseVisualStyleBackColor = true;
            this.btnWaehlen.Click += new System.EventHandler(this.btnWaehlen_Click);
            // 
            // radioGruppe
            // 
            resources.ApplyResources(this.radioGruppe, "radioGruppe");
            this.radioGruppe.Name = "radioGruppe";
            this.radioGruppe.UseVisualStyleBackColor = true;
            this.radioGruppe.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // radioWaehlen
            // 
            resources.ApplyResources(this.radioWaehlen, "radioWaehlen");
            this.radioWaehlen.Checked = true;
            this.radioWaehlen.Name = "radioWaehlen";
            this.radioWaehlen.TabStop = true;
            this.radioWaehlen.UseVisualStyleBackColor = true;
            this.radioWaehlen.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // grpAusgabe
            // 
            this.grpAusgabe.Controls.Add(this.txtDatei);
            this.grpAusgabe.Controls.Add(this.btnDateiAuswahl);
            resources.ApplyResources(this.grpAusgabe, "grpAusgabe");
            this.grpAusgabe.Name = "grpAusgabe";
            this.grpAusgabe.TabStop = false;
            // 
            // txtDatei
            // 
            resources.ApplyResources(this.txtDatei, "txtDatei");
            this.txtDatei.Name = "txtDatei";
            this.txtDatei.TextChanged += new System.EventHandler(this.txtDatei_TextChanged);
            this.txtDatei.Validated += new System.EventHandler(this.txtDatei_Validated);
            // 
            // btnDateiAuswahl
            // 
            resources.ApplyResources(this.btnDateiAuswahl, "btnDateiAuswahl");
            this.btnDateiAuswahl.Name = "btnDateiAuswahl";
            this.btnDateiAuswahl.UseVisualStyleBackColor = true;
            this.btnDateiAuswahl.Click += new System.EventHandler(this.btnDateiAuswahl_Click);
            // 
            // grpOptionen
            // 
            this.grpOptionen.Controls.Add(this.chkZeichnungOeffnen);
            this.grpOptionen.Controls.Add(this.chkElementfarbenExportieren);
            resources.ApplyResources(this.grpOptionen, "grpOptionen");
            this.grpOptionen.Name = "grpOptionen";
            this.grpOptionen.TabStop = false;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // FrmExport3d
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpOptionen);
            this.Controls.Add(this.grpAusgabe);
            this.Controls.Add(this.grpElementauswahl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmExport3d";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FrmExport3d_Load);
            this.grpElementauswahl.ResumeLayout(false);
            this.grpElementauswahl.PerformLayout();
            this.grpAusgabe.ResumeLayout(false);
            this.grpAusgabe.PerformLayout();
            this.grpOptionen.ResumeLayout(false);
            this.grpOptionen.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox chkElementfarbenExportieren;
        private System.Windows.Forms.CheckBox chkZeichnungOeffnen;
        private System.Windows.Forms.GroupBox grpElementauswahl;
        private System.Windows.Forms.RadioButton radioGruppe;
        private System.Windows.Forms.RadioButton radioWaehlen;
        private System.Windows.Forms.GroupBox grpAusgabe;
        private System.Windows.Forms.TextBox txtDatei;
        private System.Windows.Forms.Button btnDateiAuswahl;
        private System.Windows.Forms.GroupBox grpOptionen;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.Label lblOk;
        private System.Windows.Forms.Button btnWaehlen;
        private System.Windows.Forms.ComboBox comboGruppe;
        private System.Windows.Forms.RadioButton radioAlle;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
