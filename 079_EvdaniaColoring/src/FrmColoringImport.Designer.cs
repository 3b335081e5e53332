namespace Evdania.Coloring
{
    partial class FrmColoringImport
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmColoringImport));
            this.lblMeldungen = new System.Windows.Forms.Label();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.lblArt = new System.Windows.Forms.Label();
            this.lblModeErgebnis = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtDateiname = new Evdania.Gui.Controls.CtrlDateiname();
            this.lblDateiErgebnis = new System.Windows.Forms.Label();
            this.lblDatei = new System.Windows.Forms.Label();
            this.lblKategorie = new System.Windows.Forms.Label();
            this.lblKategorieErgebnis = new System.Windows.Forms.Label();
            this.lblAuswahlErgebnis = new System.Windows.Forms.Label();
            this.lblAuswahl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMeldungen
            // 
            resources.ApplyResources(this.lblMeldungen, "lblMeldungen");
            this.lblMeldungen.Name = "lblMeldungen";
            // 
            // tbResult
            // 
            resources.ApplyResources(this.tbResult, "tbResult");
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // lblArt
            // 
            resources.ApplyResources(this.lblArt, "lblArt");
            this.lblArt.Name = "lblArt";
            // 
            // lblModeErgebnis
            // 
            resources.ApplyResources(this.lblModeErgebnis, "lblModeErgebnis");
            this.lblModeErgebnis.Name = "lblModeErgebnis";
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Filename = "";
            this.txtDateiname.Filter = "";
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.Title = "";
            // 
            // lblDateiErgebnis
            // 
            resources.ApplyResources(this.lblDateiErgebnis, "lblDateiErgebnis");
            this.lblDateiErgebnis.Name = "lblDateiErgebnis";
            // 
            // lblDatei
            // 
            resources.ApplyResources(this.lblDatei, "lblDatei");
            this.lblDatei.Name = "lblDatei";
            // 
            // lblKategorie
            // 
            resources.ApplyResources(this.lblKategorie, "lblKategorie");
            this.lblKategorie.Name = "lblKategorie";
            // 
            // lblKategorieErgebnis
            // 
            resources.ApplyResources(this.lblKategorieErgebnis, "lblKategorieErgebnis");
            this.lblKategorieErgebnis.Name = "lblKategorieErgebnis";
            // 
            // lblAuswahlErgebnis
            // 
            resources.ApplyResources(this.lblAuswahlErgebnis, "lblAuswahlErgebnis");
            this.lblAuswahlErgebnis.Name = "lblAuswahlErgebnis";
            // 
            // lblAuswahl
            // 
            resources.ApplyResources(this.lblAuswahl, "lblAuswahl");
            this.lblAuswahl.Name = "lblAuswahl";
            // 
            // FrmColoringImport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblAuswahlErgebnis);
            this.Controls.Add(this.lblAuswahl);
            this.Controls.Add(this.lblKategorieErgebnis);
            this.Controls.Add(this.lblKategorie);
            this.Controls.Add(this.lblDatei);
            this.Controls.Add(this.lblArt);
            this.Controls.Add(this.lblDateiErgebnis);
            this.Controls.Add(this.lblModeErgebnis);
            this.Controls.Add(this.lblMeldungen);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.Name = "FrmColoringImport";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMeldungen;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnImport;
        private Evdania.Gui.Controls.CtrlDateiname txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Label lblArt;
        private System.Windows.Forms.Label lblModeErgebnis;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblDateiErgebnis;
        private System.Windows.Forms.Label lblDatei;
        private System.Windows.Forms.Label lblKategorie;
        private System.Windows.Forms.Label lblKategorieErgebnis;
        private System.Windows.Forms.Label lblAuswahlErgebnis;
        private System.Windows.Forms.Label lblAuswahl;
    }
}
