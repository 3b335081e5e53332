namespace Evdania.Viewer
{
    partial class FrmReportManager
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportManager));
            this.lstBerichte = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstThemen = new System.Windows.Forms.ListView();
            this.colForVerticalScrollbar = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.gbOptionen = new System.Windows.Forms.GroupBox();
            this.gbWeiterOpt = new System.Windows.Forms.GroupBox();
            this.btnGLsDefinieren = new System.Windows.Forms.Button();
            this.btnWeitereOptionen = new System.Windows.Forms.Button();
            this.chkGanglinienSkalierung = new System.Windows.Forms.CheckBox();
            this.chkInhaltsverzeichnis = new System.Windows.Forms.CheckBox();
            this.chkDeckblatt = new System.Windows.Forms.CheckBox();
            this.chkLeereAbschnitte = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnFirmendaten = new System.Windows.Forms.Button();
            this.chkBerichtskopf = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbSeiteMAnzahl = new System.Windows.Forms.RadioButton();
            this.rbSeite = new System.Windows.Forms.RadioButton();
            this.txtSeite = new System.Windows.Forms.NumericUpDown();
            this.lbSeite = new System.Windows.Forms.Label();
            this.chkSeitenzahl = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDatum = new System.Windows.Forms.DateTimePicker();
            this.chkDatum = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeineAuswahl = new System.Windows.Forms.Button();
            this.btnAuswahlInvertieren = new System.Windows.Forms.Button();
            this.btnAllesAuswaehlen = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.gboxVergleich = new System.Windows.Forms.GroupBox();
            this.btnVergleichsbericht = new System.Windows.Forms.Button();
            this.lbDiffAnzeigeModus = new System.Windows.Forms.Label();
            this.cboxVerglArt = new System.Windows.Forms.ComboBox();
            this.cbDatenbankliste = new System.Windows.Forms.ComboBox();
            this.lbVergleich = new System.Windows.Forms.Label();
            this.cbVergleich = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbOptionen.SuspendLayout();
            this.gbWeiterOpt.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gboxVergleich.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBerichte
            // 
            this.lstBerichte.FormattingEnabled = true;
            resources.ApplyResources(this.lstBerichte, "lstBerichte");
            this.lstBerichte.Name = "lstBerichte";
            this.lstBerichte.SelectedIndexChanged += new System.EventHandler(this.lstBerichte_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lstThemen
            // 
            this.lstThemen.CheckBoxes = true;
            this.lstThemen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colForVerticalScrollbar});
            this.lstThemen.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            resources.ApplyResources(this.lstThemen, "lstThemen");
            this.lstThemen.Name = "lstThemen";
            this.lstThemen.ShowGroups = false;
            this.lstThemen.ShowItemToolTips = true;
            this.lstThemen.UseCompatibleStateImageBehavior = false;
            this.lstThemen.View = System.Windows.Forms.View.Details;
            this.lstThemen.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstThemen_ItemChecked);
            // 
            // colForVerticalScrollbar
            // 
            resources.ApplyResources(this.colForVerticalScrollbar, "colForVerticalScrollbar");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbOptionen
            // 
            this.gbOptionen.Controls.Add(this.gbWeiterOpt);
            this.gbOptionen.Controls.Add(this.groupBox4);
            this.gbOptionen.Controls.Add(this.groupBox3);
            this.gbOptionen.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.gbOptionen, "gbOptionen");
            this.gbOptionen.Name = "gbOptionen";
            this.gbOptionen.TabStop = false;
            // 
            // gbWeiterOpt
            // 
            this.gbWeiterOpt.Controls.Add(this.btnGLsDefinieren);
            this.gbWeiterOpt.Controls.Add(this.btnWeitereOptionen);
            this.gbWeiterOpt.Controls.Add(this.chkGanglinienSkalierung);
            this.gbWeiterOpt.Controls.Add(this.chkInhaltsverzeichnis);
            this.gbWeiterOpt.Controls.Add(this.chkDeckblatt);
            this.gbWeiterOpt.Controls.Add(this.chkLeereAbschnitte);
            this.gbWeiterOpt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.gbWeiterOpt, "gbWeiterOpt");
            this.gbWeiterOpt.Name = "gbWeiterOpt";
            this.gbWeiterOpt.TabStop = false;
            // 
            // btnGLsDefinieren
            // 
            resources.ApplyResources(this.btnGLsDefinieren, "btnGLsDefinieren");
            this.btnGLsDefinieren.Name = "btnGLsDefinieren";
            this.btnGLsDefinieren.UseVisualStyleBackColor = true;
            this.btnGLsDefinieren.Click += new System.EventHandler(this.btnGLsDefinieren_Click);
            // 
            // btnWeitereOptionen
            // 
            resources.ApplyResources(this.btnWeitereOptionen, "btnWeitereOptionen");
            this.btnWeitereOptionen.Name = "btnWeitereOptionen";
            this.btnWeitereOptionen.UseVisualStyleBackColor = true;
            this.btnWeitereOptionen.Click += new System.EventHandler(this.btnWeitereOptionen_Click);
            // 
            // chkGanglinienSkalierung
            // 
            resources.ApplyResources(this.chkGanglinienSkalierung, "chkGanglinienSkalierung");
            this.chkGanglinienSkalierung.Name = "chkGanglinienSkalierung";
            this.chkGanglinienSkalierung.UseVisualStyleBackColor = true;
            // 
            // chkInhaltsverzeichnis
            // 
            resources.ApplyResources(this.chkInhaltsverzeichnis, "chkInhaltsverzeichnis");
            this.chkInhaltsverzeichnis.Name = "chkInhaltsverzeichnis";
            this.chkInhaltsverzeichnis.UseVisualStyleBackColor = true;
            // 
            // chkDeckblatt
            // 
            resources.ApplyResources(this.chkDeckblatt, "chkDeckblatt");
            this.chkDeckblatt.Name = "chkDeckblatt";
            this.chkDeckblatt.UseVisualStyleBackColor = true;
            // 
            // chkLeereAbschnitte
            // 
            resources.ApplyResources(this.chkLeereAbschnitte, "chkLeereAbschnitte");
            this.chkLeereAbschnitte.Name = "chkLeereAbschnitte";
            this.chkLeereAbschnitte.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnFirmendaten);
            this.groupBox4.Controls.Add(this.chkBerichtskopf);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnFirmendaten
            // 
            resources.ApplyResources(this.btnFirmendaten, "btnFirmendaten");
            this.btnFirmendaten.Name = "btnFirmendaten";
            this.btnFirmendaten.UseVisualStyleBackColor = true;
            this.btnFirmendaten.Click += new System.EventHandler(this.btnFirmendaten_Click);
            // 
            // chkBerichtskopf
            // 
            resources.ApplyResources(this.chkBerichtskopf, "chkBerichtskopf");
            this.chkBerichtskopf.Checked = true;
            this.chkBerichtskopf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBerichtskopf.Name = "chkBerichtskopf";
            this.chkBerichtskopf.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbSeiteMAnzahl);
            this.groupBox3.Controls.Add(this.rbSeite);
            this.groupBox3.Controls.Add(this.txtSeite);
            this.groupBox3.Controls.Add(this.lbSeite);
            this.groupBox3.Controls.Add(this.chkSeitenzahl);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbSeiteMAnzahl
            // 
            resources.ApplyResources(this.rbSeiteMAnzahl, "rbSeiteMAnzahl");
            this.rbSeiteMAnzahl.Checked = true;
            this.rbSeiteMAnzahl.Name = "rbSeiteMAnzahl";
            this.rbSeiteMAnzahl.TabStop = true;
            this.rbSeiteMAnzahl.UseVisualStyleBackColor = true;
            // 
            // rbSeite
            // 
            resources.ApplyResources(this.rbSeite, "rbSeite");
            this.rbSeite.Name = "rbSeite";
            this.rbSeite.UseVisualStyleBackColor = true;
            // 
            // txtSeite
            // 
            resources.ApplyResources(this.txtSeite, "txtSeite");
            this.txtSeite.Name = "txtSeite";
            this.txtSeite.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbSeite
            // 
            resources.ApplyResources(this.lbSeite, "lbSeite");
            this.lbSeite.Name = "lbSeite";
            // 
            // chkSeitenzahl
            // 
            resources.ApplyResources(this.chkSeitenzahl, "chkSeitenzahl");
            this.chkSeitenzahl.Checked = true;
            this.chkSeitenzahl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeitenzahl.Name = "chkSeitenzahl";
            this.chkSeitenzahl.UseVisualStyleBackColor = true;
            this.chkSeitenzahl.CheckedChanged += new System.EventHandler(this.chkSeitenzahl_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDatum);
            this.groupBox2.Controls.Add(this.chkDatum);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtDatum
            // 
            resources.ApplyResources(this.txtDatum, "txtDatum");
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Value = new System.DateTime(2009, 3, 31, 0, 0, 0, 0);
            // 
            // chkDatum
            // 
            resources.ApplyResources(this.chkDatum, "chkDatum");
            this.chkDatum.Checked = true;
            this.chkDatum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDatum.Name = "chkDatum";
            this.chkDatum.UseVisualStyleBackColor = true;
            this.chkDatum.CheckedChanged += new System.EventHandler(this.chkDatum_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            this.panel1.Name = "panel1";
            // 
            // btnKeineAuswahl
            // 
            resources.ApplyResources(this.btnKeineAuswahl, "btnKeineAuswahl");
            this.btnKeineAuswahl.Name = "btnKeineAuswahl";
            this.btnKeineAuswahl.UseVisualStyleBackColor = true;
            this.btnKeineAuswahl.Click += new System.EventHandler(this.btnKeineAuswahl_Click);
            // 
            // btnAuswahlInvertieren
            // 
            resources.ApplyResources(this.btnAuswahlInvertieren, "btnAuswahlInvertieren");
            this.btnAuswahlInvertieren.Name = "btnAuswahlInvertieren";
            this.btnAuswahlInvertieren.UseVisualStyleBackColor = true;
            this.btnAuswahlInvertieren.Click += new System.EventHandler(this.btnAuswahlInvertieren_Click);
            // 
            // btnAllesAuswaehlen
            // 
            resources.ApplyResources(this.btnAllesAuswaehlen, "btnAllesAuswaehlen");
            this.btnAllesAuswaehlen.Name = "btnAllesAuswaehlen";
            this.btnAllesAuswaehlen.UseVisualStyleBackColor = true;
            this.btnAllesAuswaehlen.Click += new System.EventHandler(this.btnAllesAuswaehlen_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // gboxVergleich
            // 
            this.gboxVergleich.Controls.Add(this.btnVergleichsbericht);
            this.gboxVergleich.Controls.Add(this.lbDiffAnzeigeModus);
            this.gboxVergleich.Controls.Add(this.cboxVerglArt);
            this.gboxVergleich.Controls.Add(this.cbDatenbankliste);
            this.gboxVergleich.Controls.Add(this.lbVergleich);
            this.gboxVergleich.Controls.Add(this.cbVergleich);
            resources.ApplyResources(this.gboxVergleich, "gboxVergleich");
            this.gboxVergleich.Name = "gboxVergleich";
            this.gboxVergleich.TabStop = false;
            // 
            // btnVergleichsbericht
            // 
            resources.ApplyResources(this.btnVergleichsbericht, "btnVergleichsbericht");
            this.btnVergleichsbericht.Name = "btnVergleichsbericht";
            this.btnVergleichsbericht.UseVisualStyleBackColor = true;
            this.btnVergleichsbericht.Click += new System.EventHandler(this.btnVergleichsbericht_Click);
            // 
            // lbDiffAnzeigeModus
            // 
            resources.ApplyResources(this.lbDiffAnzeigeModus, "lbDiffAnzeigeModus");
            this.lbDiffAnzeigeModus.Name = "lbDiffAnzeigeModus";
            // 
            // cboxVerglArt
            // 
            this.cboxVerglArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxVerglArt, "cboxVerglArt");
            this.cboxVerglArt.FormattingEnabled = true;
            this.cboxVerglArt.Name = "cboxVerglArt";
            // 
            // cbDatenbankliste
            // 
            this.cbDatenbankliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDatenbankliste, "cbDatenbankliste");
            this.cbDatenbankliste.FormattingEnabled = true;
            this.cbDatenbankliste.Name = "cbDatenbankliste";
            this.cbDatenbankliste.SelectedIndexChanged += new System.EventHandler(this.cbDatenbankliste_SelectedIndexChanged);
            // 
            // lbVergleich
            // 
            resources.ApplyResources(this.lbVergleich, "lbVergleich");
            this.lbVergleich.Name = "lbVergleich";
            // 
            // cbVergleich
            // 
            resources.ApplyResources(this.cbVergleich, "cbVergleich");
            this.cbVergleich.Name = "cbVergleich";
            this.cbVergleich.UseVisualStyleBackColor = true;
            this.cbVergleich.CheckedChanged += new System.EventHandler(this.cbVergleich_CheckedChanged);
            // 
            // FrmReportManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gboxVergleich);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbOptionen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstThemen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBerichte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmReportManager";
            this.Load += new System.EventHandler(this.FrmReportManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReportManager_FormClosing);
            this.gbOptionen.ResumeLayout(false);
            this.gbWeiterOpt.ResumeLayout(false);
            this.gbWeiterOpt.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gboxVergleich.ResumeLayout(false);
            this.gboxVergleich.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox lstBerichte;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstThemen;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox gbOptionen;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnKeineAuswahl;
        private System.Windows.Forms.Button btnAuswahlInvertieren;
        private System.Windows.Forms.Button btnAllesAuswaehlen;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnFirmendaten;
        private System.Windows.Forms.CheckBox chkBerichtskopf;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown txtSeite;
        private System.Windows.Forms.Label lbSeite;
        private System.Windows.Forms.CheckBox chkSeitenzahl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker txtDatum;
        private System.Windows.Forms.CheckBox chkDatum;
        private System.Windows.Forms.RadioButton rbSeite;
        private System.Windows.Forms.RadioButton rbSeiteMAnzahl;
        private System.Windows.Forms.ColumnHeader colForVerticalScrollbar;
        private System.Windows.Forms.GroupBox gbWeiterOpt;
        private System.Windows.Forms.CheckBox chkGanglinienSkalierung;
        private System.Windows.Forms.CheckBox chkInhaltsverzeichnis;
        private System.Windows.Forms.CheckBox chkDeckblatt;
        private System.Windows.Forms.CheckBox chkLeereAbschnitte;
        private System.Windows.Forms.Button btnWeitereOptionen;
        private System.Windows.Forms.Button btnGLsDefinieren;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.GroupBox gboxVergleich;
        private System.Windows.Forms.Label lbDiffAnzeigeModus;
        private System.Windows.Forms.ComboBox cboxVerglArt;
        private System.Windows.Forms.ComboBox cbDatenbankliste;
        private System.Windows.Forms.Label lbVergleich;
        private System.Windows.Forms.CheckBox cbVergleich;
        private System.Windows.Forms.Button btnVergleichsbericht;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
