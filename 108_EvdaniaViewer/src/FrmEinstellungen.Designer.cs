namespace Evdania.Viewer
{
    partial class FrmEinstellungen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinstellungen));
            this.btnHelp = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.pnFoot = new System.Windows.Forms.Panel();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tvKategorie = new System.Windows.Forms.TreeView();
            this.pnFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // pnFoot
            // 
            this.pnFoot.Controls.Add(this.btnHelp);
            this.pnFoot.Controls.Add(this.btnAbort);
            this.pnFoot.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnFoot, "pnFoot");
            this.pnFoot.Name = "pnFoot";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tvKategorie
            // 
            resources.ApplyResources(this.tvKategorie, "tvKategorie");
            this.tvKategorie.HideSelection = false;
            this.tvKategorie.Name = "tvKategorie";
            this.tvKategorie.ShowNodeToolTips = true;
            this.tvKategorie.ShowRootLines = false;
            this.tvKategorie.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvKategorie_AfterSelect);
            // 
            // FrmEinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.tvKategorie);
            this.Controls.Add(this.pnFoot);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEinstellungen";
            this.Shown += new System.EventHandler(this.FrmEinstellungen_Shown);
            this.pnFoot.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel pnFoot;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TreeView tvKategorie;
    }
}
