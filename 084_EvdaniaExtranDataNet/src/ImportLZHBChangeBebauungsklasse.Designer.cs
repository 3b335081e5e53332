namespace Evdania.Extran.Data.Net
{
    partial class ImportLZHBChangeBebauungsklasse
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

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNo = new System.Windows.Forms.Button();
            this.btnJa = new System.Windows.Forms.Button();
            this.cbDontAskAgain = new System.Windows.Forms.CheckBox();
            this.lbIst = new System.Windows.Forms.Label();
            this.lbFrage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnNo
            // 
            this.btnNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(330, 134);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(54, 23);
            this.btnNo.TabIndex = 2;
            this.btnNo.Text = "Nein";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnJa
            // 
            this.btnJa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnJa.Location = new System.Drawing.Point(270, 134);
            this.btnJa.Name = "btnJa";
            this.btnJa.Size = new System.Drawing.Size(54, 23);
            this.btnJa.TabIndex = 1;
            this.btnJa.Text = "Ja";
            this.btnJa.UseVisualStyleBackColor = true;
            this.btnJa.Click += new System.EventHandler(this.btnJa_Click);
            // 
            // cbDontAskAgain
            // 
            this.cbDontAskAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbDontAskAgain.AutoSize = true;
            this.cbDontAskAgain.Location = new System.Drawing.Point(12, 138);
            this.cbDontAskAgain.Name = "cbDontAskAgain";
            this.cbDontAskAgain.Size = new System.Drawing.Size(230, 17);
            this.cbDontAskAgain.TabIndex = 3;
            this.cbDontAskAgain.Text = "Antwort merken und nicht mehr nachfragen";
            this.cbDontAskAgain.UseVisualStyleBackColor = true;
            // 
            // lbIst
            // 
            this.lbIst.Location = new System.Drawing.Point(9, 9);
            this.lbIst.Name = "lbIst";
            this.lbIst.Size = new System.Drawing.Size(375, 69);
            this.lbIst.TabIndex = 0;
            this.lbIst.Text = "Bebauungsklasse ändern ?";
            // 
            // lbFrage
            // 
            this.lbFrage.AutoSize = true;
            this.lbFrage.Location = new System.Drawing.Point(9, 82);
            this.lbFrage.Name = "lbFrage";
            this.lbFrage.Size = new System.Drawing.Size(136, 13);
            this.lbFrage.TabIndex = 5;
            this.lbFrage.Text = "Bebauungsklasse ändern ?";
            // 
            // ImportLZHBChangeBebauungsklasse
            // 
            this.AcceptButton = this.btnJa;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnNo;
            this.ClientSize = new System.Drawing.Size(396, 169);
            this.ControlBox = false;
            this.Controls.Add(this.lbFrage);
            this.Controls.Add(this.lbIst);
            this.Controls.Add(this.cbDontAskAgain);
            this.Controls.Add(this.btnJa);
            this.Controls.Add(this.btnNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ImportLZHBChangeBebauungsklasse";
            this.ShowIcon = false;
            this.Text = "LZHB-Import: Bebauungsklasse anpassen?";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnJa;
        private System.Windows.Forms.CheckBox cbDontAskAgain;
        private System.Windows.Forms.Label lbIst;
        private System.Windows.Forms.Label lbFrage;
    }
}
