namespace Evdania.HE_Editor.Core
{
    partial class UcImportTableFormatbeschreibung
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
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcImportTableFormatbeschreibung));
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.nudKopfzeile = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.gpbFelderbeschreibung = new System.Windows.Forms.GroupBox();
            this.ucFormatbeschreibungsDesigner = new UcTableFormatbeschreibungsdesigner();
            this.btnLaden = new System.Windows.Forms.Button();
            this.nudStartDerDatenAbZeile = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.cbDezTrennzeichen = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbFeldTrennzeichen = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtBisZeichenLoeschen_Hinten = new System.Windows.Forms.TextBox();
            this.txtBisZeichenLoeschen_Vorne = new System.Windows.Forms.TextBox();
            this.lblBisZeichenLoeschen_Hinten = new System.Windows.Forms.Label();
            this.lblBisZeichenLoeschen_Vorne = new System.Windows.Forms.Label();
            this.lblFesteAnzahlZeichenLoeschen_Hinten = new System.Windows.Forms.Label();
            this.rdbBisZuEinemBestimmtenZeichenLoeschen = new System.Windows.Forms.RadioButton();
            this.rdbFesteAnzahlZeichenLoeschen = new System.Windows.Forms.RadioButton();
            this.rdbKeineAenderung = new System.Windows.Forms.RadioButton();
            this.nudFesteAnzahlZeichenLoeschen_Hinten = new System.Windows.Forms.NumericUpDown();
            this.nudFesteAnzahlZeichenLoeschen_Vorne = new System.Windows.Forms.NumericUpDown();
            this.lblFesteAnzahlZeichenLoeschen_Vorne = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtKommentar = new System.Windows.Forms.TextBox();
            this.gpbCsvOptionen = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudKopfzeile)).BeginInit();
            this.gpbFelderbeschreibung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDerDatenAbZeile)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFesteAnzahlZeichenLoeschen_Hinten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFesteAnzahlZeichenLoeschen_Vorne)).BeginInit();
            this.gpbCsvOptionen.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSpeichern
            // 
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // nudKopfzeile
            // 
            resources.ApplyResources(this.nudKopfzeile, "nudKopfzeile");
            this.nudKopfzeile.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudKopfzeile.Name = "nudKopfzeile";
            this.nudKopfzeile.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudKopfzeile.ValueChanged += new System.EventHandler(this.nudKopfzeile_ValueChanged);
            // 
            // label7
            // 
            this.label7.AutoEllipsis = true;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gpbFelderbeschreibung
            // 
            resources.ApplyResources(this.gpbFelderbeschreibung, "gpbFelderbeschreibung");
            this.gpbFelderbeschreibung.Controls.Add(this.ucFormatbeschreibungsDesigner);
            this.gpbFelderbeschreibung.Name = "gpbFelderbeschreibung";
            this.gpbFelderbeschreibung.TabStop = false;
            // 
            // ucFormatbeschreibungsDesigner
            // 
            resources.ApplyResources(this.ucFormatbeschreibungsDesigner, "ucFormatbeschreibungsDesigner");
            this.ucFormatbeschreibungsDesigner.Contents = null;
            this.ucFormatbeschreibungsDesigner.MessdatenFormatbeschreibung = ((Evdania.ImportExport.MessdatenImport.MessdatenFormatbeschreibung)(resources.GetObject("ucFormatbeschreibungsDesigner.MessdatenFormatbeschreibung")));
            this.ucFormatbeschreibungsDesigner.Name = "ucFormatbeschreibungsDesigner";
            // 
            // btnLaden
            // 
            resources.ApplyResources(this.btnLaden, "btnLaden");
            this.btnLaden.Name = "btnLaden";
            this.btnLaden.UseVisualStyleBackColor = true;
            this.btnLaden.Click += new System.EventHandler(this.btnLaden_Click);
            // 
            // nudStartDerDatenAbZeile
            // 
            resources.ApplyResources(this.nudStartDerDatenAbZeile, "nudStartDerDatenAbZeile");
            this.nudStartDerDatenAbZeile.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudStartDerDatenAbZeile.Name = "nudStartDerDatenAbZeile";
            this.nudStartDerDatenAbZeile.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.nudStartDerDatenAbZeile.ValueChanged += new System.EventHandler(this.nudStartDerDatenAbZeile_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbDezTrennzeichen
            // 
            this.cbDezTrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDezTrennzeichen.FormattingEnabled = true;
            resources.ApplyResources(this.cbDezTrennzeichen, "cbDezTrennzeichen");
            this.cbDezTrennzeichen.Name = "cbDezTrennzeichen";
            this.cbDezTrennzeichen.SelectedIndexChanged += new System.EventHandler(this.cbDezTrennzeichen_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // cbFeldTrennzeichen
            // 
            this.cbFeldTrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFeldTrennzeichen.FormattingEnabled = true;
            resources.ApplyResources(this.cbFeldTrennzeichen, "cbFeldTrennzeichen");
            this.cbFeldTrennzeichen.Name = "cbFeldTrennzeichen";
            this.cbFeldTrennzeichen.SelectedIndexChanged += new System.EventHandler(this.cbFeldTrennzeichen_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.nudKopfzeile);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.nudStartDerDatenAbZeile);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.txtBisZeichenLoeschen_Hinten);
            this.groupBox2.Controls.Add(this.txtBisZeichenLoeschen_Vorne);
            this.groupBox2.Controls.Add(this.lblBisZeichenLoeschen_Hinten);
            this.groupBox2.Controls.Add(this.lblBisZeichenLoeschen_Vorne);
            this.groupBox2.Controls.Add(this.lblFesteAnzahlZeichenLoeschen_Hinten);
            this.groupBox2.Controls.Add(this.rdbBisZuEinemBestimmtenZeichenLoeschen);
            this.groupBox2.Controls.Add(this.rdbFesteAnzahlZeichenLoeschen);
            this.groupBox2.Controls.Add(this.rdbKeineAenderung);
            this.groupBox2.Controls.Add(this.nudFesteAnzahlZeichenLoeschen_Hinten);
            this.groupBox2.Controls.Add(this.nudFesteAnzahlZeichenLoeschen_Vorne);
            this.groupBox2.Controls.Add(this.lblFesteAnzahlZeichenLoeschen_Vorne);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // txtBisZeichenLoeschen_Hinten
            // 
            resources.ApplyResources(this.txtBisZeichenLoeschen_Hinten, "txtBisZeichenLoeschen_Hinten");
            this.txtBisZeichenLoeschen_Hinten.Name = "txtBisZeichenLoeschen_Hinten";
            this.txtBisZeichenLoeschen_Hinten.TextChanged += new System.EventHandler(this.txtBisZeichenLoeschen_Hinten_TextChanged);
            // 
            // txtBisZeichenLoeschen_Vorne
            // 
            resources.ApplyResources(this.txtBisZeichenLoeschen_Vorne, "txtBisZeichenLoeschen_Vorne");
            this.txtBisZeichenLoeschen_Vorne.Name = "txtBisZeichenLoeschen_Vorne";
            this.txtBisZeichenLoeschen_Vorne.TextChanged += new System.EventHandler(this.txtBisZeichenLoeschen_Vorne_TextChanged);
            // 
            // lblBisZeichenLoeschen_Hinten
            // 
            this.lblBisZeichenLoeschen_Hinten.AutoEllipsis = true;
            resources.ApplyResources(this.lblBisZeichenLoeschen_Hinten, "lblBisZeichenLoeschen_Hinten");
            this.lblBisZeichenLoeschen_Hinten.Name = "lblBisZeichenLoeschen_Hinten";
            // 
            // lblBisZeichenLoeschen_Vorne
            // 
            this.lblBisZeichenLoeschen_Vorne.AutoEllipsis = true;
            resources.ApplyResources(this.lblBisZeichenLoeschen_Vorne, "lblBisZeichenLoeschen_Vorne");
            this.lblBisZeichenLoeschen_Vorne.Name = "lblBisZeichenLoeschen_Vorne";
            // 
            // lblFesteAnzahlZeichenLoeschen_Hinten
            // 
            this.lblFesteAnzahlZeichenLoeschen_Hinten.AutoEllipsis = true;
            resources.ApplyResources(this.lblFesteAnzahlZeichenLoeschen_Hinten, "lblFesteAnzahlZeichenLoeschen_Hinten");
            this.lblFesteAnzahlZeichenLoeschen_Hinten.Name = "lblFesteAnzahlZeichenLoeschen_Hinten";
            // 
            // rdbBisZuEinemBestimmtenZeichenLoeschen
            // 
            resources.ApplyResources(this.rdbBisZuEinemBestimmtenZeichenLoeschen, "rdbBisZuEinemBestimmtenZeichenLoeschen");
            this.rdbBisZuEinemBestimmtenZeichenLoeschen.Name = "rdbBisZuEinemBestimmtenZeichenLoeschen";
            this.rdbBisZuEinemBestimmtenZeichenLoeschen.UseVisualStyleBackColor = true;
            this.rdbBisZuEinemBestimmtenZeichenLoeschen.CheckedChanged += new System.EventHandler(this.RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged);
            // 
            // rdbFesteAnzahlZeichenLoeschen
            // 
            resources.ApplyResources(this.rdbFesteAnzahlZeichenLoeschen, "rdbFesteAnzahlZeichenLoeschen");
            this.rdbFesteAnzahlZeichenLoeschen.Name = "rdbFesteAnzahlZeichenLoeschen";
            this.rdbFesteAnzahlZeichenLoeschen.UseVisualStyleBackColor = true;
            this.rdbFesteAnzahlZeichenLoeschen.CheckedChanged += new System.EventHandler(this.RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged);
            // 
            // rdbKeineAenderung
            // 
            resources.ApplyResources(this.rdbKeineAenderung, "rdbKeineAenderung");
            this.rdbKeineAenderung.Checked = true;
            this.rdbKeineAenderung.Name = "rdbKeineAenderung";
            this.rdbKeineAenderung.TabStop = true;
            this.rdbKeineAenderung.UseVisualStyleBackColor = true;
            this.rdbKeineAenderung.CheckedChanged += new System.EventHandler(this.RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged);
            // 
            // nudFesteAnzahlZeichenLoeschen_Hinten
            // 
            resources.ApplyResources(this.nudFesteAnzahlZeichenLoeschen_Hinten, "nudFesteAnzahlZeichenLoeschen_Hinten");
            this.nudFesteAnzahlZeichenLoeschen_Hinten.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudFesteAnzahlZeichenLoeschen_Hinten.Name = "nudFesteAnzahlZeichenLoeschen_Hinten";
            this.nudFesteAnzahlZeichenLoeschen_Hinten.ValueChanged += new System.EventHandler(this.nudFesteAnzahlZeichenLoeschen_Hinten_ValueChanged);
            // 
            // nudFesteAnzahlZeichenLoeschen_Vorne
            // 
            resources.ApplyResources(this.nudFesteAnzahlZeichenLoeschen_Vorne, "nudFesteAnzahlZeichenLoeschen_Vorne");
            this.nudFesteAnzahlZeichenLoeschen_Vorne.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.nudFesteAnzahlZeichenLoeschen_Vorne.Name = "nudFesteAnzahlZeichenLoeschen_Vorne";
            this.nudFesteAnzahlZeichenLoeschen_Vorne.ValueChanged += new System.EventHandler(this.nudFesteAnzahlZeichenLoeschen_Vorne_ValueChanged);
            // 
            // lblFesteAnzahlZeichenLoeschen_Vorne
            // 
            this.lblFesteAnzahlZeichenLoeschen_Vorne.AutoEllipsis = true;
            resources.ApplyResources(this.lblFesteAnzahlZeichenLoeschen_Vorne, "lblFesteAnzahlZeichenLoeschen_Vorne");
            this.lblFesteAnzahlZeichenLoeschen_Vorne.Name = "lblFesteAnzahlZeichenLoeschen_Vorne";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtKommentar
            // 
            resources.ApplyResources(this.txtKommentar, "txtKommentar");
            this.txtKommentar.Name = "txtKommentar";
            this.txtKommentar.TextChanged += new System.EventHandler(this.tbKommentar_TextChanged);
            // 
            // gpbCsvOptionen
            // 
            resources.ApplyResources(this.gpbCsvOptionen, "gpbCsvOptionen");
            this.gpbCsvOptionen.Controls.Add(this.label1);
            this.gpbCsvOptionen.Controls.Add(this.cbFeldTrennzeichen);
            this.gpbCsvOptionen.Controls.Add(this.cbDezTrennzeichen);
            this.gpbCsvOptionen.Controls.Add(this.label3);
            this.gpbCsvOptionen.Controls.Add(this.label2);
            this.gpbCsvOptionen.Name = "gpbCsvOptionen";
            this.gpbCsvOptionen.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UcImportTableFormatbeschreibung
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gpbCsvOptionen);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnLaden);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSpeichern);
            this.Controls.Add(this.gpbFelderbeschreibung);
            this.Controls.Add(this.txtKommentar);
            this.Controls.Add(this.label6);
            this.Name = "UcImportTableFormatbeschreibung";
            ((System.ComponentModel.ISupportInitialize)(this.nudKopfzeile)).EndInit();
            this.gpbFelderbeschreibung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudStartDerDatenAbZeile)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudFesteAnzahlZeichenLoeschen_Hinten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudFesteAnzahlZeichenLoeschen_Vorne)).EndInit();
            this.gpbCsvOptionen.ResumeLayout(false);
            this.gpbCsvOptionen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSpeichern;
        private System.Windows.Forms.NumericUpDown nudKopfzeile;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gpbFelderbeschreibung;
        private System.Windows.Forms.NumericUpDown nudStartDerDatenAbZeile;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbDezTrennzeichen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbFeldTrennzeichen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtKommentar;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rdbBisZuEinemBestimmtenZeichenLoeschen;
        private System.Windows.Forms.RadioButton rdbFesteAnzahlZeichenLoeschen;
        private System.Windows.Forms.RadioButton rdbKeineAenderung;
        private System.Windows.Forms.NumericUpDown nudFesteAnzahlZeichenLoeschen_Hinten;
        private System.Windows.Forms.NumericUpDown nudFesteAnzahlZeichenLoeschen_Vorne;
        private System.Windows.Forms.Label lblFesteAnzahlZeichenLoeschen_Vorne;
        private System.Windows.Forms.Label lblFesteAnzahlZeichenLoeschen_Hinten;
        private System.Windows.Forms.TextBox txtBisZeichenLoeschen_Hinten;
        private System.Windows.Forms.TextBox txtBisZeichenLoeschen_Vorne;
        private System.Windows.Forms.Label lblBisZeichenLoeschen_Hinten;
        private System.Windows.Forms.Label lblBisZeichenLoeschen_Vorne;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnLaden;
        internal UcTableFormatbeschreibungsdesigner ucFormatbeschreibungsDesigner;
        private System.Windows.Forms.GroupBox gpbCsvOptionen;
        private System.Windows.Forms.Label label1;
    }
}
