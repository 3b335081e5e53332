using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class UCLaengsteFliesszeitProgress
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lblProcessedEnts;
        private System.Windows.Forms.Button btnCancel;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (UCLaengsteFliesszeitProgress));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblProcessedEnts = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();

        // 
        // progressBar1
        // 
        resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Step = 1;

        // 
        // lblProcessedEnts
        // 
        resources.ApplyResources(this.lblProcessedEnts, "lblProcessedEnts");
            this.lblProcessedEnts.Name = "lblProcessedEnts";

        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // UCLaengsteFliesszeitProgress
        // 
        resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblProcessedEnts);
            this.Controls.Add(this.progressBar1);
            this.Name = "UCLaengsteFliesszeitProgress";
            this.Load += new System.EventHandler(this.UCLaengsteFliesszeitProgress_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
