namespace Evdania.Gui.Forms
{
    partial class FrmEinfaerbenImport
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinfaerbenImport));
            this.txtDateiname = new Evdania.Gui.Controls.CtrlDateiname();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.tbResult = new System.Windows.Forms.TextBox();
            this.lblMeldungen = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtDateiname
            // 
            this.txtDateiname.AutoSize = true;
            this.txtDateiname.Filename = "";
            this.txtDateiname.Filter = "";
            this.txtDateiname.Location = new System.Drawing.Point(12, 24);
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.Size = new System.Drawing.Size(538, 29);
            this.txtDateiname.TabIndex = 5;
            this.txtDateiname.Title = "";
            // 
            // lblDateiname
            // 
            this.lblDateiname.AutoSize = true;
            this.lblDateiname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDateiname.Location = new System.Drawing.Point(9, 8);
            this.lblDateiname.Name = "lblDateiname";
            this.lblDateiname.Size = new System.Drawing.Size(58, 13);
            this.lblDateiname.TabIndex = 4;
            this.lblDateiname.Text = "Dateiname";
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(394, 252);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 9;
            this.btnAbort.Text = "Abbrechen";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHelp.Location = new System.Drawing.Point(475, 252);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 8;
            this.btnHelp.Text = "Hilfe";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnImport.Location = new System.Drawing.Point(313, 252);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Importieren";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // tbResult
            // 
            this.tbResult.Location = new System.Drawing.Point(12, 86);
            this.tbResult.Multiline = true;
            this.tbResult.Name = "tbResult";
            this.tbResult.ReadOnly = true;
            this.tbResult.Size = new System.Drawing.Size(538, 160);
            this.tbResult.TabIndex = 10;
            // 
            // lblMeldungen
            // 
            this.lblMeldungen.AutoSize = true;
            this.lblMeldungen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblMeldungen.Location = new System.Drawing.Point(12, 70);
            this.lblMeldungen.MinimumSize = new System.Drawing.Size(60, 13);
            this.lblMeldungen.Name = "lblMeldungen";
            this.lblMeldungen.Size = new System.Drawing.Size(60, 13);
            this.lblMeldungen.TabIndex = 11;
            this.lblMeldungen.Text = "Meldungen";
            // 
            // FrmEinfaerbenImport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 296);
            this.Controls.Add(this.lblMeldungen);
            this.Controls.Add(this.tbResult);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmEinfaerbenImport";
            this.Text = "Import von Einfärbungen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Evdania.Gui.Controls.CtrlDateiname txtDateiname;
        private System.Windows.Forms.Label lblDateiname;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.TextBox tbResult;
        private System.Windows.Forms.Label lblMeldungen;
    }
}
