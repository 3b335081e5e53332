namespace Evdania.HE_Editor
{
    partial class UCEinstellungenKommandozeile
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkAlteAusgabe = new System.Windows.Forms.CheckBox();
            this.chkWaitOnExit = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkAlteAusgabe
            // 
            this.chkAlteAusgabe.AutoSize = true;
            this.chkAlteAusgabe.Location = new System.Drawing.Point(22, 19);
            this.chkAlteAusgabe.Name = "chkAlteAusgabe";
            this.chkAlteAusgabe.Size = new System.Drawing.Size(190, 17);
            this.chkAlteAusgabe.TabIndex = 0;
            this.chkAlteAusgabe.Text = "Alte Ausgabedateien unterdrücken";
            this.chkAlteAusgabe.UseVisualStyleBackColor = true;
            // 
            // chkWaitOnExit
            // 
            this.chkWaitOnExit.AutoSize = true;
            this.chkWaitOnExit.Location = new System.Drawing.Point(22, 43);
            this.chkWaitOnExit.Name = "chkWaitOnExit";
            this.chkWaitOnExit.Size = new System.Drawing.Size(168, 17);
            this.chkWaitOnExit.TabIndex = 1;
            this.chkWaitOnExit.Text = "Warten nach Simulationsende";
            this.chkWaitOnExit.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenKommandozeile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkWaitOnExit);
            this.Controls.Add(this.chkAlteAusgabe);
            this.Name = "UCEinstellungenKommandozeile";
            this.Size = new System.Drawing.Size(268, 110);
            this.Load += new System.EventHandler(this.UCEinstellungenKommandozeile_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkAlteAusgabe;
        private System.Windows.Forms.CheckBox chkWaitOnExit;
    }
}
