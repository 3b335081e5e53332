using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    partial class UcUngleichmUeberregnungHystemVorlauf : UserControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht 
        /// werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNiederschlagszeitraum = new System.Windows.Forms.Label();
            this.lblSimulationszeit = new System.Windows.Forms.Label();
            this.lblRegenreihen = new System.Windows.Forms.Label();
            this.lblRegenschreiber = new System.Windows.Forms.Label();
            this.dateEditEnde = new C1.Win.Calendar.C1DateEdit();
            this.dateEditBeginn = new C1.Win.Calendar.C1DateEdit();
            this.btnZeitraum = new System.Windows.Forms.Button();
            this.lblVon = new System.Windows.Forms.Label();
            this.lblBis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBeginn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNiederschlagszeitraum
            // 
            this.lblNiederschlagszeitraum.AutoSize = true;
            this.lblNiederschlagszeitraum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblNiederschlagszeitraum.Location = new System.Drawing.Point(3, 28);
            this.lblNiederschlagszeitraum.Name = "lblNiederschlagszeitraum";
            this.lblNiederschlagszeitraum.Size = new System.Drawing.Size(113, 13);
            this.lblNiederschlagszeitraum.TabIndex = 39;
            this.lblNiederschlagszeitraum.Text = "Niederschlagszeitraum";
            // 
            // lblSimulationszeit
            // 
            this.lblSimulationszeit.AutoSize = true;
            this.lblSimulationszeit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblSimulationszeit.Location = new System.Drawing.Point(3, 53);
            this.lblSimulationszeit.Name = "lblSimulationszeit";
            this.lblSimulationszeit.Size = new System.Drawing.Size(76, 13);
            this.lblSimulationszeit.TabIndex = 38;
            this.lblSimulationszeit.Text = "Simulationszeit";
            this.lblSimulationszeit.Visible = false;
            // 
            // lblRegenreihen
            // 
            this.lblRegenreihen.AutoSize = true;
            this.lblRegenreihen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRegenreihen.Location = new System.Drawing.Point(213, 6);
            this.lblRegenreihen.Name = "lblRegenreihen";
            this.lblRegenreihen.Size = new System.Drawing.Size(68, 13);
            this.lblRegenreihen.TabIndex = 37;
            this.lblRegenreihen.Text = "Regenreihen";
            this.lblRegenreihen.Visible = false;
            // 
            // lblRegenschreiber
            // 
            this.lblRegenschreiber.AutoSize = true;
            this.lblRegenschreiber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblRegenschreiber.Location = new System.Drawing.Point(3, 6);
            this.lblRegenschreiber.Name = "lblRegenschreiber";
            this.lblRegenschreiber.Size = new System.Drawing.Size(82, 13);
            this.lblRegenschreiber.TabIndex = 36;
            this.lblRegenschreiber.Text = "Regenschreiber";
            this.lblRegenschreiber.Visible = false;
            // 
            // dateEditEnde
            // 
            this.dateEditEnde.AllowSpinLoop = false;
            this.dateEditEnde.Calendar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            this.dateEditEnde.Location = new System.Drawing.Point(259, 51);
            this.dateEditEnde.Name = "dateEditEnde";
            this.dateEditEnde.Size = new System.Drawing.Size(191, 18);
            this.dateEditEnde.TabIndex = 44;
            this.dateEditEnde.Tag = null;
            this.dateEditEnde.Visible = false;
            this.dateEditEnde.Validated += new System.EventHandler(this.dateEditEnde_Validated);
            // 
            // dateEditBeginn
            // 
            this.dateEditBeginn.AllowSpinLoop = false;
            this.dateEditBeginn.Calendar.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            this.dateEditBeginn.Location = new System.Drawing.Point(36, 52);
            this.dateEditBeginn.Name = "dateEditBeginn";
            this.dateEditBeginn.Size = new System.Drawing.Size(191, 18);
            this.dateEditBeginn.TabIndex = 43;
            this.dateEditBeginn.Tag = null;
            this.dateEditBeginn.Visible = false;
            this.dateEditBeginn.Validated += new System.EventHandler(this.dateEditBeginn_Validated);
            // 
            // btnZeitraum
            // 
            this.btnZeitraum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnZeitraum.Location = new System.Drawing.Point(325, 23);
            this.btnZeitraum.Name = "btnZeitraum";
            this.btnZeitraum.Size = new System.Drawing.Size(125, 22);
            this.btnZeitraum.TabIndex = 42;
            this.btnZeitraum.Text = "Zeitraum anpassen";
            this.btnZeitraum.UseVisualStyleBackColor = true;
            this.btnZeitraum.Click += new System.EventHandler(this.btnZeitraumAnpassen_Click);
            // 
            // lblVon
            // 
            this.lblVon.AutoSize = true;
            this.lblVon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblVon.Location = new System.Drawing.Point(5, 52);
            this.lblVon.Name = "lblVon";
            this.lblVon.Size = new System.Drawing.Size(25, 13);
            this.lblVon.TabIndex = 40;
            this.lblVon.Text = "von";
            // 
            // lblBis
            // 
            this.lblBis.AutoSize = true;
            this.lblBis.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblBis.Location = new System.Drawing.Point(233, 52);
            this.lblBis.Name = "lblBis";
            this.lblBis.Size = new System.Drawing.Size(20, 13);
            this.lblBis.TabIndex = 41;
            this.lblBis.Text = "bis";
            // 
            // UcUngleichmUeberregnungHystemVorlauf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.dateEditEnde);
            this.Controls.Add(this.dateEditBeginn);
            this.Controls.Add(this.btnZeitraum);
            this.Controls.Add(this.lblVon);
            this.Controls.Add(this.lblBis);
            this.Controls.Add(this.lblNiederschlagszeitraum);
            this.Controls.Add(this.lblSimulationszeit);
            this.Controls.Add(this.lblRegenreihen);
            this.Controls.Add(this.lblRegenschreiber);
            this.Name = "UcUngleichmUeberregnungHystemVorlauf";
            this.Size = new System.Drawing.Size(477, 80);
            ((System.ComponentModel.ISupportInitialize)(this.dateEditEnde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditBeginn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblNiederschlagszeitraum;
        private System.Windows.Forms.Label lblSimulationszeit;
        private System.Windows.Forms.Label lblRegenreihen;
        private System.Windows.Forms.Label lblRegenschreiber;

        private C1.Win.Calendar.C1DateEdit dateEditEnde;
        private C1.Win.Calendar.C1DateEdit dateEditBeginn;
        private System.Windows.Forms.Button btnZeitraum;

        private System.Windows.Forms.Label lblVon;
        private System.Windows.Forms.Label lblBis;
    }
}
