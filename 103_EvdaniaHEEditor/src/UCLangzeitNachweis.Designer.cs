using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    partial class UCLangzeitNachweis
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbUeberflutung = new System.Windows.Forms.RadioButton();
            this.rbUeberstau = new System.Windows.Forms.RadioButton();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add( this.rbUeberflutung );
            this.groupBox3.Controls.Add( this.rbUeberstau );
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point( 0, 0 );
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size( 264, 95 );
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Nachweis";
            // 
            // rbUeberflutung
            // 
            this.rbUeberflutung.AutoSize = true;
            this.rbUeberflutung.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbUeberflutung.Location = new System.Drawing.Point( 23, 43 );
            this.rbUeberflutung.Name = "rbUeberflutung";
            this.rbUeberflutung.Size = new System.Drawing.Size( 80, 17 );
            this.rbUeberflutung.TabIndex = 1;
            this.rbUeberflutung.TabStop = true;
            this.rbUeberflutung.Text = "Überflutung";
            this.rbUeberflutung.UseVisualStyleBackColor = true;
            this.rbUeberflutung.CheckedChanged += new System.EventHandler( this.rbUeberstau_CheckedChanged );
            // 
            // rbUeberstau
            // 
            this.rbUeberstau.AutoSize = true;
            this.rbUeberstau.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rbUeberstau.Location = new System.Drawing.Point( 23, 19 );
            this.rbUeberstau.Name = "rbUeberstau";
            this.rbUeberstau.Size = new System.Drawing.Size( 68, 17 );
            this.rbUeberstau.TabIndex = 0;
            this.rbUeberstau.TabStop = true;
            this.rbUeberstau.Text = "Überstau";
            this.rbUeberstau.UseVisualStyleBackColor = true;
            this.rbUeberstau.CheckedChanged += new System.EventHandler( this.rbUeberstau_CheckedChanged );
            // 
            // UCLangzeitNachweis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.groupBox3 );
            this.Name = "UCLangzeitNachweis";
            this.Size = new System.Drawing.Size( 264, 95 );
            this.groupBox3.ResumeLayout( false );
            this.groupBox3.PerformLayout();
            this.ResumeLayout( false );

        }

        #endregion

        private GroupBox groupBox3;
        private RadioButton rbUeberflutung;
        private RadioButton rbUeberstau;
    }
}
