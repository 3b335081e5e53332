namespace Evdania.Gips.Core
{
    partial class FrmScheitelgleichAnschliessen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScheitelgleichAnschliessen));
            this.lblHaltung2 = new System.Windows.Forms.Label();
            this.lblHaltung1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.btnHaltung1 = new System.Windows.Forms.Button();
            this.btnHaltung2 = new System.Windows.Forms.Button();
            this.lblSchacht = new System.Windows.Forms.Label();
            this.lblProfilhoehe1 = new System.Windows.Forms.Label();
            this.lblProfilhoehe2 = new System.Windows.Forms.Label();
            this.lblSohlhoehe1 = new System.Windows.Forms.Label();
            this.lblSohlhoehe2 = new System.Windows.Forms.Label();
            this.lblSchachtsohle = new System.Windows.Forms.Label();
            this.lblProfilhoehe = new System.Windows.Forms.Label();
            this.lblSohlhoehe = new System.Windows.Forms.Label();
            this.lblSchachtName = new System.Windows.Forms.Label();
            this.lblSohlhoeheNeu = new System.Windows.Forms.Label();
            this.lblSohlhoehe2Neu = new System.Windows.Forms.Label();
            this.lblSohehoeheNeu = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblHaltung2
            // 
            resources.ApplyResources(this.lblHaltung2, "lblHaltung2");
            this.lblHaltung2.Name = "lblHaltung2";
            // 
            // lblHaltung1
            // 
            resources.ApplyResources(this.lblHaltung1, "lblHaltung1");
            this.lblHaltung1.Name = "lblHaltung1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // btnHaltung1
            // 
            resources.ApplyResources(this.btnHaltung1, "btnHaltung1");
            this.btnHaltung1.Name = "btnHaltung1";
            this.btnHaltung1.UseVisualStyleBackColor = true;
            this.btnHaltung1.Click += new System.EventHandler(this.btnHaltung1_Click);
            // 
            // btnHaltung2
            // 
            resources.ApplyResources(this.btnHaltung2, "btnHaltung2");
            this.btnHaltung2.Name = "btnHaltung2";
            this.btnHaltung2.UseVisualStyleBackColor = true;
            this.btnHaltung2.Click += new System.EventHandler(this.btnHaltung2_Click);
            // 
            // lblSchacht
            // 
            resources.ApplyResources(this.lblSchacht, "lblSchacht");
            this.lblSchacht.Name = "lblSchacht";
            // 
            // lblProfilhoehe1
            // 
            resources.ApplyResources(this.lblProfilhoehe1, "lblProfilhoehe1");
            this.lblProfilhoehe1.Name = "lblProfilhoehe1";
            // 
            // lblProfilhoehe2
            // 
            resources.ApplyResources(this.lblProfilhoehe2, "lblProfilhoehe2");
            this.lblProfilhoehe2.Name = "lblProfilhoehe2";
            // 
            // lblSohlhoehe1
            // 
            resources.ApplyResources(this.lblSohlhoehe1, "lblSohlhoehe1");
            this.lblSohlhoehe1.Name = "lblSohlhoehe1";
            // 
            // lblSohlhoehe2
            // 
            resources.ApplyResources(this.lblSohlhoehe2, "lblSohlhoehe2");
            this.lblSohlhoehe2.Name = "lblSohlhoehe2";
            // 
            // lblSchachtsohle
            // 
            resources.ApplyResources(this.lblSchachtsohle, "lblSchachtsohle");
            this.lblSchachtsohle.Name = "lblSchachtsohle";
            // 
            // lblProfilhoehe
            // 
            resources.ApplyResources(this.lblProfilhoehe, "lblProfilhoehe");
            this.lblProfilhoehe.Name = "lblProfilhoehe";
            // 
            // lblSohlhoehe
            // 
            resources.ApplyResources(this.lblSohlhoehe, "lblSohlhoehe");
            this.lblSohlhoehe.Name = "lblSohlhoehe";
            // 
            // lblSchachtName
            // 
            resources.ApplyResources(this.lblSchachtName, "lblSchachtName");
            this.lblSchachtName.Name = "lblSchachtName";
            // 
            // lblSohlhoeheNeu
            // 
            resources.ApplyResources(this.lblSohlhoeheNeu, "lblSohlhoeheNeu");
            this.lblSohlhoeheNeu.Name = "lblSohlhoeheNeu";
            // 
            // lblSohlhoehe2Neu
            // 
            resources.ApplyResources(this.lblSohlhoehe2Neu, "lblSohlhoehe2Neu");
            this.lblSohlhoehe2Neu.Name = "lblSohlhoehe2Neu";
            // 
            // lblSohehoeheNeu
            // 
            resources.ApplyResources(this.lblSohehoeheNeu, "lblSohehoeheNeu");
            this.lblSohehoeheNeu.Name = "lblSohehoeheNeu";
            // 
            // FrmScheitelgleichAnschliessen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblSohehoeheNeu);
            this.Controls.Add(this.lblSohlhoeheNeu);
            this.Controls.Add(this.lblSohlhoehe2Neu);
            this.Controls.Add(this.lblSchachtName);
            this.Controls.Add(this.lblSohlhoehe);
            this.Controls.Add(this.lblProfilhoehe);
            this.Controls.Add(this.lblSchachtsohle);
            this.Controls.Add(this.lblSohlhoehe2);
            this.Controls.Add(this.lblSohlhoehe1);
            this.Controls.Add(this.lblProfilhoehe2);
            this.Controls.Add(this.lblProfilhoehe1);
            this.Controls.Add(this.lblSchacht);
            this.Controls.Add(this.btnHaltung2);
            this.Controls.Add(this.btnHaltung1);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblHaltung2);
            this.Controls.Add(this.lblHaltung1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmScheitelgleichAnschliessen";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblHaltung2;
        private System.Windows.Forms.Label lblHaltung1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.Button btnHaltung1;
        private System.Windows.Forms.Button btnHaltung2;
        private System.Windows.Forms.Label lblSchacht;
        private System.Windows.Forms.Label lblProfilhoehe1;
        private System.Windows.Forms.Label lblProfilhoehe2;
        private System.Windows.Forms.Label lblSohlhoehe1;
        private System.Windows.Forms.Label lblSohlhoehe2;
        private System.Windows.Forms.Label lblSchachtsohle;
        private System.Windows.Forms.Label lblProfilhoehe;
        private System.Windows.Forms.Label lblSohlhoehe;
        private System.Windows.Forms.Label lblSchachtName;
        private System.Windows.Forms.Label lblSohlhoeheNeu;
        private System.Windows.Forms.Label lblSohlhoehe2Neu;
        private System.Windows.Forms.Label lblSohehoeheNeu;
    }
}
