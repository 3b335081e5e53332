namespace Evdania.HE_Editor.Core
{
    partial class FrmOtterKoenigerParametersatz
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOtterKoenigerParametersatz));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ucOtterKoenigerMethode1 = new UcOtterKoenigerMethode();
            this.ucOtterKoenigerVorgaben1 = new UcOtterKoenigerVorgaben();
            this.ucOtterKoenigerVorgabenModellregengruppen1 = new UcOtterKoenigerVorgabenModellregengruppen();
            this.ucOtterKoenigerEreignisseAnzeigen1 = new UcOtterKoenigerEreignisseAnzeigen();
            this.ucLzParamSimVorbSerieEinzel1 = new UCLzParamSimVorbSerieEinzel();
            this.ucOtterKoenigerErgebnis1 = new UcOtterKoenigerErgebnis();
            this.ucNameKommentar1 = new UCNameKommentar();
            this.btnState0 = new System.Windows.Forms.Button();
            this.btnState1 = new System.Windows.Forms.Button();
            this.btnState2 = new System.Windows.Forms.Button();
            this.btnState3 = new System.Windows.Forms.Button();
            this.btnState4 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.ucOtterKoenigerErgebnis1);
            this.pnlContent.Controls.Add(this.ucLzParamSimVorbSerieEinzel1);
            this.pnlContent.Controls.Add(this.ucOtterKoenigerEreignisseAnzeigen1);
            this.pnlContent.Controls.Add(this.ucOtterKoenigerVorgabenModellregengruppen1);
            this.pnlContent.Controls.Add(this.ucOtterKoenigerVorgaben1);
            this.pnlContent.Controls.Add(this.ucOtterKoenigerMethode1);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // ucOtterKoenigerMethode1
            // 
            resources.ApplyResources(this.ucOtterKoenigerMethode1, "ucOtterKoenigerMethode1");
            this.ucOtterKoenigerMethode1.Name = "ucOtterKoenigerMethode1";
            // 
            // ucOtterKoenigerVorgaben1
            // 
            resources.ApplyResources(this.ucOtterKoenigerVorgaben1, "ucOtterKoenigerVorgaben1");
            this.ucOtterKoenigerVorgaben1.Name = "ucOtterKoenigerVorgaben1";
            // 
            // ucOtterKoenigerVorgabenModellregengruppen1
            // 
            resources.ApplyResources(this.ucOtterKoenigerVorgabenModellregengruppen1, "ucOtterKoenigerVorgabenModellregengruppen1");
            this.ucOtterKoenigerVorgabenModellregengruppen1.Name = "ucOtterKoenigerVorgabenModellregengruppen1";
            // 
            // ucOtterKoenigerEreignisseAnzeigen1
            // 
            resources.ApplyResources(this.ucOtterKoenigerEreignisseAnzeigen1, "ucOtterKoenigerEreignisseAnzeigen1");
            this.ucOtterKoenigerEreignisseAnzeigen1.Name = "ucOtterKoenigerEreignisseAnzeigen1";
            // 
            // ucLzParamSimVorbSerieEinzel1
            // 
            resources.ApplyResources(this.ucLzParamSimVorbSerieEinzel1, "ucLzParamSimVorbSerieEinzel1");
            this.ucLzParamSimVorbSerieEinzel1.Name = "ucLzParamSimVorbSerieEinzel1";
            // 
            // ucOtterKoenigerErgebnis1
            // 
            resources.ApplyResources(this.ucOtterKoenigerErgebnis1, "ucOtterKoenigerErgebnis1");
            this.ucOtterKoenigerErgebnis1.Name = "ucOtterKoenigerErgebnis1";
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // btnState0
            // 
            resources.ApplyResources(this.btnState0, "btnState0");
            this.btnState0.Name = "btnState0";
            this.btnState0.UseVisualStyleBackColor = true;
            this.btnState0.Click += new System.EventHandler(this.btnState_Click);
            // 
            // btnState1
            // 
            resources.ApplyResources(this.btnState1, "btnState1");
            this.btnState1.Name = "btnState1";
            this.btnState1.UseVisualStyleBackColor = true;
            this.btnState1.Click += new System.EventHandler(this.btnState_Click);
            // 
            // btnState2
            // 
            resources.ApplyResources(this.btnState2, "btnState2");
            this.btnState2.Name = "btnState2";
            this.btnState2.UseVisualStyleBackColor = true;
            this.btnState2.Click += new System.EventHandler(this.btnState_Click);
            // 
            // btnState3
            // 
            resources.ApplyResources(this.btnState3, "btnState3");
            this.btnState3.Name = "btnState3";
            this.btnState3.UseVisualStyleBackColor = true;
            this.btnState3.Click += new System.EventHandler(this.btnState_Click);
            // 
            // btnState4
            // 
            resources.ApplyResources(this.btnState4, "btnState4");
            this.btnState4.Name = "btnState4";
            this.btnState4.UseVisualStyleBackColor = true;
            this.btnState4.Click += new System.EventHandler(this.btnState_Click);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Name = "panel2";
            // 
            // FrmOtterKoenigerParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.btnState4);
            this.Controls.Add(this.btnState3);
            this.Controls.Add(this.btnState2);
            this.Controls.Add(this.btnState1);
            this.Controls.Add(this.btnState0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmOtterKoenigerParametersatz";
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.Panel pnlContent;
        private UcOtterKoenigerMethode ucOtterKoenigerMethode1;
        private UcOtterKoenigerVorgaben ucOtterKoenigerVorgaben1;
        private UcOtterKoenigerVorgabenModellregengruppen ucOtterKoenigerVorgabenModellregengruppen1;
        private UcOtterKoenigerEreignisseAnzeigen ucOtterKoenigerEreignisseAnzeigen1;
        private UCLzParamSimVorbSerieEinzel ucLzParamSimVorbSerieEinzel1;
        private UcOtterKoenigerErgebnis ucOtterKoenigerErgebnis1;
        private System.Windows.Forms.Button btnState0;
        private System.Windows.Forms.Button btnState1;
        private System.Windows.Forms.Button btnState2;
        private System.Windows.Forms.Button btnState3;
        private System.Windows.Forms.Button btnState4;
        private System.Windows.Forms.Panel panel2;
    }
}
