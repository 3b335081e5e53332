namespace Evdania.HE_Editor
{
    partial class UCEinstellungenAllgemein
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
            this.chkShowAktionMenue = new System.Windows.Forms.CheckBox();
            this.btnBeispieldatenAkt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chkShowAktionMenue
            // 
            this.chkShowAktionMenue.AutoSize = true;
            this.chkShowAktionMenue.Location = new System.Drawing.Point(20, 20);
            this.chkShowAktionMenue.Margin = new System.Windows.Forms.Padding(20, 20, 3, 3);
            this.chkShowAktionMenue.Name = "chkShowAktionMenue";
            this.chkShowAktionMenue.Size = new System.Drawing.Size(132, 17);
            this.chkShowAktionMenue.TabIndex = 0;
            this.chkShowAktionMenue.Text = "Menü Aktion anzeigen";
            this.chkShowAktionMenue.UseVisualStyleBackColor = true;
            this.chkShowAktionMenue.CheckedChanged += new System.EventHandler(this.chkShowAktionMenue_CheckedChanged);
            // 
            // btnBeispieldatenAkt
            // 
            this.btnBeispieldatenAkt.Location = new System.Drawing.Point(20, 65);
            this.btnBeispieldatenAkt.Name = "btnBeispieldatenAkt";
            this.btnBeispieldatenAkt.Size = new System.Drawing.Size(91, 41);
            this.btnBeispieldatenAkt.TabIndex = 1;
            this.btnBeispieldatenAkt.Text = "Beispieldaten aktualisieren";
            this.btnBeispieldatenAkt.UseVisualStyleBackColor = true;
            this.btnBeispieldatenAkt.Click += new System.EventHandler(this.btnBeispieldatenAkt_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(117, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(166, 31);
            this.label1.TabIndex = 2;
            this.label1.Text = "Setzt die Beispieldaten auf den Stand der Installation zurück.";
            // 
            // UCEinstellungenAllgemein
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBeispieldatenAkt);
            this.Controls.Add(this.chkShowAktionMenue);
            this.Name = "UCEinstellungenAllgemein";
            this.Size = new System.Drawing.Size(286, 109);
            this.Load += new System.EventHandler(this.UCEinstellungenAllgemein_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowAktionMenue;
        private System.Windows.Forms.Button btnBeispieldatenAkt;
        private System.Windows.Forms.Label label1;
    }
}
