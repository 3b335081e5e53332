namespace Evdania.Gips
{
    partial class FrmGeknickterVerlauf
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGeknickterVerlauf));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.btnVerlaufDigitalisieren = new System.Windows.Forms.Button();
            this.btnPolylinieUebernehmen = new System.Windows.Forms.Button();
            this.btnGeometrieLoeschen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
            // 
            // btnVerlaufDigitalisieren
            // 
            resources.ApplyResources(this.btnVerlaufDigitalisieren, "btnVerlaufDigitalisieren");
            this.btnVerlaufDigitalisieren.Name = "btnVerlaufDigitalisieren";
            this.btnVerlaufDigitalisieren.UseVisualStyleBackColor = true;
            this.btnVerlaufDigitalisieren.Click += new System.EventHandler(this.btnVerlaufDigitalisieren_Click);
            // 
            // btnPolylinieUebernehmen
            // 
            resources.ApplyResources(this.btnPolylinieUebernehmen, "btnPolylinieUebernehmen");
            this.btnPolylinieUebernehmen.Name = "btnPolylinieUebernehmen";
            this.btnPolylinieUebernehmen.UseVisualStyleBackColor = true;
            this.btnPolylinieUebernehmen.Click += new System.EventHandler(this.btnPolylinieUebernehmen_Click);
            // 
            // btnGeometrieLoeschen
            // 
            resources.ApplyResources(this.btnGeometrieLoeschen, "btnGeometrieLoeschen");
            this.btnGeometrieLoeschen.Name = "btnGeometrieLoeschen";
            this.btnGeometrieLoeschen.UseVisualStyleBackColor = true;
            this.btnGeometrieLoeschen.Click += new System.EventHandler(this.btnGeometrieLoeschen_Click);
            // 
            // FrmGeknickterVerlauf
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnGeometrieLoeschen);
            this.Controls.Add(this.btnPolylinieUebernehmen);
            this.Controls.Add(this.btnVerlaufDigitalisieren);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbbrechen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGeknickterVerlauf";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Button btnVerlaufDigitalisieren;
        private System.Windows.Forms.Button btnPolylinieUebernehmen;
        private System.Windows.Forms.Button btnGeometrieLoeschen;
    }
}
