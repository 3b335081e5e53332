namespace Evdania.HeTools.GerinneImportExcel
{
    partial class UserProfilConvExcel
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
            this.chkStripNames = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtExcelDatei = new System.Windows.Forms.TextBox();
            this.cmdSelExcel = new System.Windows.Forms.Button();
            this.cmdImport = new System.Windows.Forms.Button();
            this.txtDateiIdbf = new System.Windows.Forms.TextBox();
            this.cmdSelectIdbf = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkStripNames
            // 
            this.chkStripNames.AutoSize = true;
            this.chkStripNames.Location = new System.Drawing.Point(227, 107);
            this.chkStripNames.Name = "chkStripNames";
            this.chkStripNames.Size = new System.Drawing.Size(235, 17);
            this.chkStripNames.TabIndex = 22;
            this.chkStripNames.Text = "Namen enthalten unterschiedliche Nummern";
            this.chkStripNames.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(122, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Excel-Datei";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(122, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "HE Datenbank";
            // 
            // txtExcelDatei
            // 
            this.txtExcelDatei.Location = new System.Drawing.Point(122, 34);
            this.txtExcelDatei.Name = "txtExcelDatei";
            this.txtExcelDatei.Size = new System.Drawing.Size(393, 20);
            this.txtExcelDatei.TabIndex = 19;
            this.txtExcelDatei.Text = "D:\\projekte\\HE75Test\\Gefaelle2Neigungsklasse\\Daten\\Beispiel.xlsx";
            // 
            // cmdSelExcel
            // 
            this.cmdSelExcel.Location = new System.Drawing.Point(521, 31);
            this.cmdSelExcel.Name = "cmdSelExcel";
            this.cmdSelExcel.Size = new System.Drawing.Size(30, 23);
            this.cmdSelExcel.TabIndex = 18;
            this.cmdSelExcel.Text = "...";
            this.cmdSelExcel.UseVisualStyleBackColor = true;
            this.cmdSelExcel.Click += new System.EventHandler(this.cmdSelExcel_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Location = new System.Drawing.Point(227, 140);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(219, 23);
            this.cmdImport.TabIndex = 17;
            this.cmdImport.Text = "Importieren";
            this.cmdImport.UseVisualStyleBackColor = true;
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // txtDateiIdbf
            // 
            this.txtDateiIdbf.Location = new System.Drawing.Point(122, 80);
            this.txtDateiIdbf.Name = "txtDateiIdbf";
            this.txtDateiIdbf.Size = new System.Drawing.Size(393, 20);
            this.txtDateiIdbf.TabIndex = 15;
            this.txtDateiIdbf.Text = "D:\\projekte\\HE75Test\\Gefaelle2Neigungsklasse\\Daten\\test.idbf";
            // 
            // cmdSelectIdbf
            // 
            this.cmdSelectIdbf.Location = new System.Drawing.Point(521, 77);
            this.cmdSelectIdbf.Name = "cmdSelectIdbf";
            this.cmdSelectIdbf.Size = new System.Drawing.Size(30, 23);
            this.cmdSelectIdbf.TabIndex = 14;
            this.cmdSelectIdbf.Text = "...";
            this.cmdSelectIdbf.UseVisualStyleBackColor = true;
            this.cmdSelectIdbf.Click += new System.EventHandler(this.cmdSelectIdbf_Click);
            // 
            // UserProfilConvExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkStripNames);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtExcelDatei);
            this.Controls.Add(this.cmdSelExcel);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.txtDateiIdbf);
            this.Controls.Add(this.cmdSelectIdbf);
            this.Name = "UserProfilConvExcel";
            this.Size = new System.Drawing.Size(673, 210);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkStripNames;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExcelDatei;
        private System.Windows.Forms.Button cmdSelExcel;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.TextBox txtDateiIdbf;
        private System.Windows.Forms.Button cmdSelectIdbf;
    }
}
