namespace Evdania.HeTools
{
    partial class UcGrobnetz
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcGrobnetz));
            this.btnInfoLog = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSohldifferenz = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtDateiIdbf = new System.Windows.Forms.TextBox();
            this.chkSkip3KantenAnKnoten = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cmdSelectIdbf = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cmdSelLog = new System.Windows.Forms.Button();
            this.lblProzent = new System.Windows.Forms.Label();
            this.txtLogDatei = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmdDoWork = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMaxHaltLaenge2 = new System.Windows.Forms.TextBox();
            this.chkValidate = new System.Windows.Forms.CheckBox();
            this.txtAbwProzQuer = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMaxLaengeUnit = new System.Windows.Forms.Label();
            this.txtMaxHaltLaenge1 = new System.Windows.Forms.TextBox();
            this.lblMaxQuerschnitt = new System.Windows.Forms.Label();
            this.chkMergeKurzeHaltungen = new System.Windows.Forms.CheckBox();
            this.chkPruefeQuerschnitt = new System.Windows.Forms.CheckBox();
            this.chkDelSeitEinmHaltungen = new System.Windows.Forms.CheckBox();
            this.txtMaxLaenge = new System.Windows.Forms.TextBox();
            this.lblMaxLaenge = new System.Windows.Forms.Label();
            this.chkBauwerke = new System.Windows.Forms.CheckBox();
            this.chkMesselemente = new System.Windows.Forms.CheckBox();
            this.chkKanalart = new System.Windows.Forms.CheckBox();
            this.grpStatistik = new System.Windows.Forms.GroupBox();
            this.txtHaltungenNachher = new System.Windows.Forms.TextBox();
            this.txtSchaechteNacher = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtHaltungenVorher = new System.Windows.Forms.TextBox();
            this.txtSchaechteVorher = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lblProfil = new System.Windows.Forms.Label();
            this.txtProfil = new System.Windows.Forms.TextBox();
            this.lblProfilUnit = new System.Windows.Forms.Label();
            this.chkProfilhoehe = new System.Windows.Forms.CheckBox();
            this.chkMehrAls1Abgehend = new System.Windows.Forms.CheckBox();
            this.grpStatistik.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInfoLog
            // 
            resources.ApplyResources(this.btnInfoLog, "btnInfoLog");
            this.btnInfoLog.Name = "btnInfoLog";
            this.btnInfoLog.UseVisualStyleBackColor = true;
            this.btnInfoLog.Click += new System.EventHandler(this.btnInfoLog_Click);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // txtSohldifferenz
            // 
            resources.ApplyResources(this.txtSohldifferenz, "txtSohldifferenz");
            this.txtSohldifferenz.Name = "txtSohldifferenz";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // txtDateiIdbf
            // 
            resources.ApplyResources(this.txtDateiIdbf, "txtDateiIdbf");
            this.txtDateiIdbf.Name = "txtDateiIdbf";
            // 
            // chkSkip3KantenAnKnoten
            // 
            resources.ApplyResources(this.chkSkip3KantenAnKnoten, "chkSkip3KantenAnKnoten");
            this.chkSkip3KantenAnKnoten.Name = "chkSkip3KantenAnKnoten";
            this.chkSkip3KantenAnKnoten.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cmdSelectIdbf
            // 
            resources.ApplyResources(this.cmdSelectIdbf, "cmdSelectIdbf");
            this.cmdSelectIdbf.Name = "cmdSelectIdbf";
            this.cmdSelectIdbf.UseVisualStyleBackColor = true;
            this.cmdSelectIdbf.Click += new System.EventHandler(this.cmdSelectIdbf_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmdSelLog
            // 
            resources.ApplyResources(this.cmdSelLog, "cmdSelLog");
            this.cmdSelLog.Name = "cmdSelLog";
            this.cmdSelLog.UseVisualStyleBackColor = true;
            this.cmdSelLog.Click += new System.EventHandler(this.cmdSelLog_Click);
            // 
            // lblProzent
            // 
            resources.ApplyResources(this.lblProzent, "lblProzent");
            this.lblProzent.Name = "lblProzent";
            // 
            // txtLogDatei
            // 
            resources.ApplyResources(this.txtLogDatei, "txtLogDatei");
            this.txtLogDatei.Name = "txtLogDatei";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cmdDoWork
            // 
            resources.ApplyResources(this.cmdDoWork, "cmdDoWork");
            this.cmdDoWork.Name = "cmdDoWork";
            this.cmdDoWork.UseVisualStyleBackColor = true;
            this.cmdDoWork.Click += new System.EventHandler(this.cmdDoWork_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtMaxHaltLaenge2
            // 
            resources.ApplyResources(this.txtMaxHaltLaenge2, "txtMaxHaltLaenge2");
            this.txtMaxHaltLaenge2.Name = "txtMaxHaltLaenge2";
            // 
            // chkValidate
            // 
            resources.ApplyResources(this.chkValidate, "chkValidate");
            this.chkValidate.Name = "chkValidate";
            this.chkValidate.UseVisualStyleBackColor = true;
            // 
            // txtAbwProzQuer
            // 
            resources.ApplyResources(this.txtAbwProzQuer, "txtAbwProzQuer");
            this.txtAbwProzQuer.Name = "txtAbwProzQuer";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblMaxLaengeUnit
            // 
            resources.ApplyResources(this.lblMaxLaengeUnit, "lblMaxLaengeUnit");
            this.lblMaxLaengeUnit.Name = "lblMaxLaengeUnit";
            // 
            // txtMaxHaltLaenge1
            // 
            resources.ApplyResources(this.txtMaxHaltLaenge1, "txtMaxHaltLaenge1");
            this.txtMaxHaltLaenge1.Name = "txtMaxHaltLaenge1";
            // 
            // lblMaxQuerschnitt
            // 
            resources.ApplyResources(this.lblMaxQuerschnitt, "lblMaxQuerschnitt");
            this.lblMaxQuerschnitt.Name = "lblMaxQuerschnitt";
            // 
            // chkMergeKurzeHaltungen
            // 
            resources.ApplyResources(this.chkMergeKurzeHaltungen, "chkMergeKurzeHaltungen");
            this.chkMergeKurzeHaltungen.Name = "chkMergeKurzeHaltungen";
            this.chkMergeKurzeHaltungen.UseVisualStyleBackColor = true;
            this.chkMergeKurzeHaltungen.CheckedChanged += new System.EventHandler(this.chkMergeKurzeHaltungen_CheckedChanged);
            // 
            // chkPruefeQuerschnitt
            // 
            resources.ApplyResources(this.chkPruefeQuerschnitt, "chkPruefeQuerschnitt");
            this.chkPruefeQuerschnitt.Name = "chkPruefeQuerschnitt";
            this.chkPruefeQuerschnitt.UseVisualStyleBackColor = true;
            this.chkPruefeQuerschnitt.CheckedChanged += new System.EventHandler(this.chkPruefeQuerschnitt_CheckedChanged);
            // 
            // chkDelSeitEinmHaltungen
            // 
            resources.ApplyResources(this.chkDelSeitEinmHaltungen, "chkDelSeitEinmHaltungen");
            this.chkDelSeitEinmHaltungen.Name = "chkDelSeitEinmHaltungen";
            this.chkDelSeitEinmHaltungen.UseVisualStyleBackColor = true;
            this.chkDelSeitEinmHaltungen.CheckedChanged += new System.EventHandler(this.chkDelSeitEinmHaltungen_CheckedChanged);
            // 
            // txtMaxLaenge
            // 
            resources.ApplyResources(this.txtMaxLaenge, "txtMaxLaenge");
            this.txtMaxLaenge.Name = "txtMaxLaenge";
            // 
            // lblMaxLaenge
            // 
            resources.ApplyResources(this.lblMaxLaenge, "lblMaxLaenge");
            this.lblMaxLaenge.Name = "lblMaxLaenge";
            // 
            // chkBauwerke
            // 
            resources.ApplyResources(this.chkBauwerke, "chkBauwerke");
            this.chkBauwerke.Name = "chkBauwerke";
            this.chkBauwerke.UseVisualStyleBackColor = true;
            // 
            // chkMesselemente
            // 
            resources.ApplyResources(this.chkMesselemente, "chkMesselemente");
            this.chkMesselemente.Name = "chkMesselemente";
            this.chkMesselemente.UseVisualStyleBackColor = true;
            // 
            // chkKanalart
            // 
            resources.ApplyResources(this.chkKanalart, "chkKanalart");
            this.chkKanalart.Name = "chkKanalart";
            this.chkKanalart.UseVisualStyleBackColor = true;
            // 
            // grpStatistik
            // 
            this.grpStatistik.Controls.Add(this.txtHaltungenNachher);
            this.grpStatistik.Controls.Add(this.txtSchaechteNacher);
            this.grpStatistik.Controls.Add(this.label15);
            this.grpStatistik.Controls.Add(this.label16);
            this.grpStatistik.Controls.Add(this.label14);
            this.grpStatistik.Controls.Add(this.txtHaltungenVorher);
            this.grpStatistik.Controls.Add(this.txtSchaechteVorher);
            this.grpStatistik.Controls.Add(this.label12);
            this.grpStatistik.Controls.Add(this.label10);
            this.grpStatistik.Controls.Add(this.label9);
            resources.ApplyResources(this.grpStatistik, "grpStatistik");
            this.grpStatistik.Name = "grpStatistik";
            this.grpStatistik.TabStop = false;
            // 
            // txtHaltungenNachher
            // 
            resources.ApplyResources(this.txtHaltungenNachher, "txtHaltungenNachher");
            this.txtHaltungenNachher.Name = "txtHaltungenNachher";
            // 
            // txtSchaechteNacher
            // 
            resources.ApplyResources(this.txtSchaechteNacher, "txtSchaechteNacher");
            this.txtSchaechteNacher.Name = "txtSchaechteNacher";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // txtHaltungenVorher
            // 
            resources.ApplyResources(this.txtHaltungenVorher, "txtHaltungenVorher");
            this.txtHaltungenVorher.Name = "txtHaltungenVorher";
            // 
            // txtSchaechteVorher
            // 
            resources.ApplyResources(this.txtSchaechteVorher, "txtSchaechteVorher");
            this.txtSchaechteVorher.Name = "txtSchaechteVorher";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // lblProfil
            // 
            resources.ApplyResources(this.lblProfil, "lblProfil");
            this.lblProfil.Name = "lblProfil";
            // 
            // txtProfil
            // 
            resources.ApplyResources(this.txtProfil, "txtProfil");
            this.txtProfil.Name = "txtProfil";
            // 
            // lblProfilUnit
            // 
            resources.ApplyResources(this.lblProfilUnit, "lblProfilUnit");
            this.lblProfilUnit.Name = "lblProfilUnit";
            // 
            // chkProfilhoehe
            // 
            resources.ApplyResources(this.chkProfilhoehe, "chkProfilhoehe");
            this.chkProfilhoehe.Name = "chkProfilhoehe";
            this.chkProfilhoehe.UseVisualStyleBackColor = true;
            this.chkProfilhoehe.CheckedChanged += new System.EventHandler(this.chkProfilhoehe_CheckedChanged);
            // 
            // chkMehrAls1Abgehend
            // 
            resources.ApplyResources(this.chkMehrAls1Abgehend, "chkMehrAls1Abgehend");
            this.chkMehrAls1Abgehend.Name = "chkMehrAls1Abgehend";
            this.chkMehrAls1Abgehend.UseVisualStyleBackColor = true;
            // 
            // UcGrobnetz
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkMehrAls1Abgehend);
            this.Controls.Add(this.chkProfilhoehe);
            this.Controls.Add(this.lblProfilUnit);
            this.Controls.Add(this.txtProfil);
            this.Controls.Add(this.lblProfil);
            this.Controls.Add(this.grpStatistik);
            this.Controls.Add(this.chkKanalart);
            this.Controls.Add(this.chkMesselemente);
            this.Controls.Add(this.chkBauwerke);
            this.Controls.Add(this.btnInfoLog);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSohldifferenz);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtDateiIdbf);
            this.Controls.Add(this.chkSkip3KantenAnKnoten);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cmdSelectIdbf);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cmdSelLog);
            this.Controls.Add(this.lblProzent);
            this.Controls.Add(this.txtLogDatei);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmdDoWork);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMaxHaltLaenge2);
            this.Controls.Add(this.chkValidate);
            this.Controls.Add(this.txtAbwProzQuer);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblMaxLaengeUnit);
            this.Controls.Add(this.txtMaxHaltLaenge1);
            this.Controls.Add(this.lblMaxQuerschnitt);
            this.Controls.Add(this.chkMergeKurzeHaltungen);
            this.Controls.Add(this.chkPruefeQuerschnitt);
            this.Controls.Add(this.chkDelSeitEinmHaltungen);
            this.Controls.Add(this.txtMaxLaenge);
            this.Controls.Add(this.lblMaxLaenge);
            this.Name = "UcGrobnetz";
            this.grpStatistik.ResumeLayout(false);
            this.grpStatistik.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnInfoLog;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSohldifferenz;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtDateiIdbf;
        private System.Windows.Forms.CheckBox chkSkip3KantenAnKnoten;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button cmdSelectIdbf;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button cmdSelLog;
        private System.Windows.Forms.Label lblProzent;
        private System.Windows.Forms.TextBox txtLogDatei;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button cmdDoWork;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtMaxHaltLaenge2;
        private System.Windows.Forms.CheckBox chkValidate;
        private System.Windows.Forms.TextBox txtAbwProzQuer;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblMaxLaengeUnit;
        private System.Windows.Forms.TextBox txtMaxHaltLaenge1;
        private System.Windows.Forms.Label lblMaxQuerschnitt;
        private System.Windows.Forms.CheckBox chkMergeKurzeHaltungen;
        private System.Windows.Forms.CheckBox chkPruefeQuerschnitt;
        private System.Windows.Forms.CheckBox chkDelSeitEinmHaltungen;
        private System.Windows.Forms.TextBox txtMaxLaenge;
        private System.Windows.Forms.Label lblMaxLaenge;
        private System.Windows.Forms.CheckBox chkBauwerke;
        private System.Windows.Forms.CheckBox chkMesselemente;
        private System.Windows.Forms.CheckBox chkKanalart;
        private System.Windows.Forms.GroupBox grpStatistik;
        private System.Windows.Forms.TextBox txtHaltungenNachher;
        private System.Windows.Forms.TextBox txtSchaechteNacher;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtHaltungenVorher;
        private System.Windows.Forms.TextBox txtSchaechteVorher;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblProfil;
        private System.Windows.Forms.TextBox txtProfil;
        private System.Windows.Forms.Label lblProfilUnit;
        private System.Windows.Forms.CheckBox chkProfilhoehe;
        private System.Windows.Forms.CheckBox chkMehrAls1Abgehend;
    }
}
