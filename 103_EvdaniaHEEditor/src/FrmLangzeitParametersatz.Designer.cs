using Evdania.Gui.Controls;

namespace Evdania.HE_Editor
{
    partial class FrmLangzeitParametersatz
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLangzeitParametersatz));
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ucLzParamSimVorbZebev1 = new UCLzParamSimVorbZebev();
            this.btnZebevEreignisseErzeugen = new System.Windows.Forms.Button();
            this.ucLzParamEAuswahlEinzel1 = new UCLzParamEAuswahlEinzel();
            this.ucLangzeitErgebnis1 = new UCLangzeitErgebnis();
            this.ucLzParamSimVorbSerieEinzel = new UCLzParamSimVorbSerieEinzel();
            this.ucLzParamEreignisseAnzeigen1 = new UCLzParamEreignisseAnzeigen();
            this.ucLzParamSimArt1 = new UCLzParamSimArt();
            this.ucLzParamEAuswahlSerie1 = new UCLzParamEAuswahlSerie();
            this.ucNameKommentar1 = new UCNameKommentar();
            this.btnState0 = new System.Windows.Forms.Button();
            this.btnState1 = new System.Windows.Forms.Button();
            this.btnState3 = new System.Windows.Forms.Button();
            this.btnState2 = new System.Windows.Forms.Button();
            this.btnState4 = new System.Windows.Forms.Button();
            this.lbInfoSimArt = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProviderLabel1
            // 
            resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.ucLzParamSimVorbZebev1);
            this.pnlContent.Controls.Add(this.btnZebevEreignisseErzeugen);
            this.pnlContent.Controls.Add(this.ucLzParamEAuswahlEinzel1);
            this.pnlContent.Controls.Add(this.ucLangzeitErgebnis1);
            this.pnlContent.Controls.Add(this.ucLzParamSimVorbSerieEinzel);
            this.pnlContent.Controls.Add(this.ucLzParamEreignisseAnzeigen1);
            this.pnlContent.Controls.Add(this.ucLzParamSimArt1);
            this.pnlContent.Controls.Add(this.ucLzParamEAuswahlSerie1);
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // ucLzParamSimVorbZebev1
            // 
            resources.ApplyResources(this.ucLzParamSimVorbZebev1, "ucLzParamSimVorbZebev1");
            this.ucLzParamSimVorbZebev1.Name = "ucLzParamSimVorbZebev1";
            // 
            // btnZebevEreignisseErzeugen
            // 
            resources.ApplyResources(this.btnZebevEreignisseErzeugen, "btnZebevEreignisseErzeugen");
            this.btnZebevEreignisseErzeugen.Name = "btnZebevEreignisseErzeugen";
            this.btnZebevEreignisseErzeugen.UseVisualStyleBackColor = true;
            this.btnZebevEreignisseErzeugen.Click += new System.EventHandler(this.btnZebevEreignisseErzeugen_Click);
            // 
            // ucLzParamEAuswahlEinzel1
            // 
            resources.ApplyResources(this.ucLzParamEAuswahlEinzel1, "ucLzParamEAuswahlEinzel1");
            this.ucLzParamEAuswahlEinzel1.Name = "ucLzParamEAuswahlEinzel1";
            // 
            // ucLangzeitErgebnis1
            // 
            resources.ApplyResources(this.ucLangzeitErgebnis1, "ucLangzeitErgebnis1");
            this.ucLangzeitErgebnis1.Name = "ucLangzeitErgebnis1";
            // 
            // ucLzParamSimVorbSerieEinzel
            // 
            resources.ApplyResources(this.ucLzParamSimVorbSerieEinzel, "ucLzParamSimVorbSerieEinzel");
            this.ucLzParamSimVorbSerieEinzel.Name = "ucLzParamSimVorbSerieEinzel";
            // 
            // ucLzParamEreignisseAnzeigen1
            // 
            resources.ApplyResources(this.ucLzParamEreignisseAnzeigen1, "ucLzParamEreignisseAnzeigen1");
            this.ucLzParamEreignisseAnzeigen1.Name = "ucLzParamEreignisseAnzeigen1";
            // 
            // ucLzParamSimArt1
            // 
            resources.ApplyResources(this.ucLzParamSimArt1, "ucLzParamSimArt1");
            this.ucLzParamSimArt1.Name = "ucLzParamSimArt1";
            // 
            // ucLzParamEAuswahlSerie1
            // 
            resources.ApplyResources(this.ucLzParamEAuswahlSerie1, "ucLzParamEAuswahlSerie1");
            this.ucLzParamEAuswahlSerie1.Name = "ucLzParamEAuswahlSerie1";
            this.ucLzParamEAuswahlSerie1.Tag = "";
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
            this.btnState0.Click += new System.EventHandler(this.btnState0_Click);
            // 
            // btnState1
            // 
            resources.ApplyResources(this.btnState1, "btnState1");
            this.btnState1.Name = "btnState1";
            this.btnState1.UseVisualStyleBackColor = true;
            this.btnState1.Click += new System.EventHandler(this.btnState1_Click);
            // 
            // btnState3
            // 
            resources.ApplyResources(this.btnState3, "btnState3");
            this.btnState3.Name = "btnState3";
            this.btnState3.UseVisualStyleBackColor = true;
            this.btnState3.Click += new System.EventHandler(this.btnState3_Click);
            // 
            // btnState2
            // 
            resources.ApplyResources(this.btnState2, "btnState2");
            this.btnState2.Name = "btnState2";
            this.btnState2.UseVisualStyleBackColor = true;
            this.btnState2.Click += new System.EventHandler(this.btnState2_Click);
            // 
            // btnState4
            // 
            resources.ApplyResources(this.btnState4, "btnState4");
            this.btnState4.Name = "btnState4";
            this.btnState4.UseVisualStyleBackColor = true;
            this.btnState4.Click += new System.EventHandler(this.btnState4_Click);
            // 
            // lbInfoSimArt
            // 
            resources.ApplyResources(this.lbInfoSimArt, "lbInfoSimArt");
            this.lbInfoSimArt.Name = "lbInfoSimArt";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Name = "panel2";
            // 
            // FrmLangzeitParametersatz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lbInfoSimArt);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.ucNameKommentar1);
            this.Controls.Add(this.btnState4);
            this.Controls.Add(this.btnState2);
            this.Controls.Add(this.btnState3);
            this.Controls.Add(this.btnState1);
            this.Controls.Add(this.btnState0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmLangzeitParametersatz";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLangzeitParametersatz_FormClosing);
            this.Controls.SetChildIndex(this.btnState0, 0);
            this.Controls.SetChildIndex(this.btnState1, 0);
            this.Controls.SetChildIndex(this.btnState3, 0);
            this.Controls.SetChildIndex(this.btnState2, 0);
            this.Controls.SetChildIndex(this.btnState4, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.pnlContent, 0);
            this.Controls.SetChildIndex(this.lbInfoSimArt, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.Panel pnlContent;
        private UCLzParamEAuswahlSerie ucLzParamEAuswahlSerie1;
        private UCLzParamSimArt ucLzParamSimArt1;
        private System.Windows.Forms.Button btnState0;
        private System.Windows.Forms.Button btnState1;
        private System.Windows.Forms.Button btnState3;
        private System.Windows.Forms.Button btnState2;
        private System.Windows.Forms.Button btnState4;
        private UCLzParamEreignisseAnzeigen ucLzParamEreignisseAnzeigen1;
        private UCLzParamSimVorbSerieEinzel ucLzParamSimVorbSerieEinzel;
        private UCLangzeitErgebnis ucLangzeitErgebnis1;
        private System.Windows.Forms.Label lbInfoSimArt;
        private System.Windows.Forms.Panel panel2;
        private UCLzParamEAuswahlEinzel ucLzParamEAuswahlEinzel1;
        private System.Windows.Forms.Button btnZebevEreignisseErzeugen;
        private UCLzParamSimVorbZebev ucLzParamSimVorbZebev1;
    }
}
