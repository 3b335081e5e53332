namespace Evdania.HE_Editor.Core
{
    partial class FrmEinstellungen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinstellungen));
            this.pnFoot = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tvKategorie = new System.Windows.Forms.TreeView();
            this.pnFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnFoot
            // 
            this.pnFoot.AccessibleDescription = null;
            this.pnFoot.AccessibleName = null;
            resources.ApplyResources(this.pnFoot, "pnFoot");
            this.pnFoot.BackgroundImage = null;
            this.pnFoot.Controls.Add(this.btnHelp);
            this.pnFoot.Controls.Add(this.btnAbort);
            this.pnFoot.Controls.Add(this.btnOK);
            this.pnFoot.Font = null;
            this.pnFoot.Name = "pnFoot";
            // 
            // btnHelp
            // 
            this.btnHelp.AccessibleDescription = null;
            this.btnHelp.AccessibleName = null;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.Font = null;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.AccessibleDescription = null;
            this.btnAbort.AccessibleName = null;
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.BackgroundImage = null;
            this.btnAbort.Font = null;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelMain
            // 
            this.panelMain.AccessibleDescription = null;
            this.panelMain.AccessibleName = null;
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackgroundImage = null;
            this.panelMain.Font = null;
            this.panelMain.Name = "panelMain";
            // 
            // tvKategorie
            // 
            this.tvKategorie.AccessibleDescription = null;
            this.tvKategorie.AccessibleName = null;
            resources.ApplyResources(this.tvKategorie, "tvKategorie");
            this.tvKategorie.BackgroundImage = null;
            this.tvKategorie.HideSelection = false;
            this.tvKategorie.Name = "tvKategorie";
            this.tvKategorie.ShowNodeToolTips = true;
            this.tvKategorie.ShowRootLines = false;
            this.tvKategorie.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvKategorie_AfterSelect);
            // 
            // FrmEinstellungen
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.tvKategorie);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.pnFoot);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEinstellungen";
            this.Shown += new System.EventHandler(this.FrmEinstellungen_Shown);
            this.pnFoot.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnFoot;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TreeView tvKategorie;
    }
}
