namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class FrmGrobnetzAssistent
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGrobnetzAssistent));
            this.chkMehrAls1Abgehend = new System.Windows.Forms.CheckBox();
            this.chkProfilhoehe = new System.Windows.Forms.CheckBox();
            this.lblProfilUnit = new System.Windows.Forms.Label();
            this.txtProfil = new Evdania.Gui.Controls.NumericTextBox();
            this.btnInfoLog = new System.Windows.Forms.Button();
            this.txtSohldifferenz = new Evdania.Gui.Controls.NumericTextBox();
            this.lblSohldifferenz = new System.Windows.Forms.Label();
            this.chkSkip3KantenAnKnoten = new System.Windows.Forms.CheckBox();
            this.lblM2 = new System.Windows.Forms.Label();
            this.cmdSelLog = new System.Windows.Forms.Button();
            this.lblProzent = new System.Windows.Forms.Label();
            this.txtLogDatei = new System.Windows.Forms.TextBox();
            this.lblMaxHaltSohldifferenz = new System.Windows.Forms.Label();
            this.cmdDoWork = new System.Windows.Forms.Button();
            this.txtMaxHaltLaenge2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAbwProzQuer = new Evdania.Gui.Controls.NumericTextBox();
            this.lblMaxLaengeKuzeHaltungen = new System.Windows.Forms.Label();
            this.lblMaxLaengeUnit = new System.Windows.Forms.Label();
            this.txtMaxHaltLaenge1 = new Evdania.Gui.Controls.NumericTextBox();
            this.lblMaxQuerschnitt = new System.Windows.Forms.Label();
            this.chkMergeKurzeHaltungen = new System.Windows.Forms.CheckBox();
            this.chkPruefeQuerschnitt = new System.Windows.Forms.CheckBox();
            this.chkDelSeitEinmHaltungen = new System.Windows.Forms.CheckBox();
            this.txtMaxLaenge = new Evdania.Gui.Controls.NumericTextBox();
            this.lblMaxLaenge = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCreateLogfile = new System.Windows.Forms.CheckBox();
            this.chkKanalart = new System.Windows.Forms.CheckBox();
            this.chkMesselemente = new System.Windows.Forms.CheckBox();
            this.chkBauwerke = new System.Windows.Forms.CheckBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.label46 = new System.Windows.Forms.Label();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBox20 = new System.Windows.Forms.TextBox();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.textBox16 = new System.Windows.Forms.TextBox();
            this.textBox17 = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.textBox18 = new System.Windows.Forms.TextBox();
            this.textBox19 = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.textBox14 = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.textBox15 = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.lblSohdiffUnit = new System.Windows.Forms.Label();
            this.lblM = new System.Windows.Forms.Label();
            this.grpEinmuendendeHaltungenZusammenfassen = new System.Windows.Forms.GroupBox();
            this.grpKurzeHaltungenZusammenfassen = new System.Windows.Forms.GroupBox();
            this.txtErgebnis = new System.Windows.Forms.TextBox();
            this.lblErgebnis = new System.Windows.Forms.Label();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.cmbGruppe = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.grpEinmuendendeHaltungenZusammenfassen.SuspendLayout();
            this.grpKurzeHaltungenZusammenfassen.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkMehrAls1Abgehend
            // 
            resources.ApplyResources(this.chkMehrAls1Abgehend, "chkMehrAls1Abgehend");
            this.chkMehrAls1Abgehend.Name = "chkMehrAls1Abgehend";
            this.chkMehrAls1Abgehend.UseVisualStyleBackColor = true;
            // 
            // chkProfilhoehe
            // 
            resources.ApplyResources(this.chkProfilhoehe, "chkProfilhoehe");
            this.chkProfilhoehe.Name = "chkProfilhoehe";
            this.chkProfilhoehe.UseVisualStyleBackColor = true;
            this.chkProfilhoehe.CheckedChanged += new System.EventHandler(this.chkProfilhoehe_CheckedChanged);
            // 
            // lblProfilUnit
            // 
            resources.ApplyResources(this.lblProfilUnit, "lblProfilUnit");
            this.lblProfilUnit.Name = "lblProfilUnit";
            // 
            // txtProfil
            // 
            this.txtProfil.AllowDigits = false;
            this.txtProfil.AllowGroupSeperator = false;
            this.txtProfil.AllowNegativ = false;
            this.txtProfil.FractionalDigits = -1;
            resources.ApplyResources(this.txtProfil, "txtProfil");
            this.txtProfil.Name = "txtProfil";
            // 
            // btnInfoLog
            // 
            resources.ApplyResources(this.btnInfoLog, "btnInfoLog");
            this.btnInfoLog.Name = "btnInfoLog";
            this.btnInfoLog.UseVisualStyleBackColor = true;
            this.btnInfoLog.Click += new System.EventHandler(this.btnInfoLog_Click);
            // 
            // txtSohldifferenz
            // 
            this.txtSohldifferenz.AllowDigits = false;
            this.txtSohldifferenz.AllowGroupSeperator = false;
            this.txtSohldifferenz.AllowNegativ = false;
            this.txtSohldifferenz.FractionalDigits = -1;
            resources.ApplyResources(this.txtSohldifferenz, "txtSohldifferenz");
            this.txtSohldifferenz.Name = "txtSohldifferenz";
            // 
            // lblSohldifferenz
            // 
            resources.ApplyResources(this.lblSohldifferenz, "lblSohldifferenz");
            this.lblSohldifferenz.Name = "lblSohldifferenz";
            // 
            // chkSkip3KantenAnKnoten
            // 
            this.chkSkip3KantenAnKnoten.Checked = true;
            this.chkSkip3KantenAnKnoten.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkSkip3KantenAnKnoten, "chkSkip3KantenAnKnoten");
            this.chkSkip3KantenAnKnoten.Name = "chkSkip3KantenAnKnoten";
            this.chkSkip3KantenAnKnoten.UseVisualStyleBackColor = true;
            // 
            // lblM2
            // 
            resources.ApplyResources(this.lblM2, "lblM2");
            this.lblM2.Name = "lblM2";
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
            // lblMaxHaltSohldifferenz
            // 
            resources.ApplyResources(this.lblMaxHaltSohldifferenz, "lblMaxHaltSohldifferenz");
            this.lblMaxHaltSohldifferenz.Name = "lblMaxHaltSohldifferenz";
            // 
            // cmdDoWork
            // 
            resources.ApplyResources(this.cmdDoWork, "cmdDoWork");
            this.cmdDoWork.Name = "cmdDoWork";
            this.cmdDoWork.UseVisualStyleBackColor = true;
            this.cmdDoWork.Click += new System.EventHandler(this.cmdDoWork_Click);
            // 
            // txtMaxHaltLaenge2
            // 
            this.txtMaxHaltLaenge2.AllowDigits = false;
            this.txtMaxHaltLaenge2.AllowGroupSeperator = false;
            this.txtMaxHaltLaenge2.AllowNegativ = false;
            this.txtMaxHaltLaenge2.FractionalDigits = -1;
            resources.ApplyResources(this.txtMaxHaltLaenge2, "txtMaxHaltLaenge2");
            this.txtMaxHaltLaenge2.Name = "txtMaxHaltLaenge2";
            // 
            // txtAbwProzQuer
            // 
            this.txtAbwProzQuer.AllowDigits = false;
            this.txtAbwProzQuer.AllowGroupSeperator = false;
            this.txtAbwProzQuer.AllowNegativ = false;
            this.txtAbwProzQuer.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbwProzQuer, "txtAbwProzQuer");
            this.txtAbwProzQuer.Name = "txtAbwProzQuer";
            // 
            // lblMaxLaengeKuzeHaltungen
            // 
            resources.ApplyResources(this.lblMaxLaengeKuzeHaltungen, "lblMaxLaengeKuzeHaltungen");
            this.lblMaxLaengeKuzeHaltungen.Name = "lblMaxLaengeKuzeHaltungen";
            // 
            // lblMaxLaengeUnit
            // 
            resources.ApplyResources(this.lblMaxLaengeUnit, "lblMaxLaengeUnit");
            this.lblMaxLaengeUnit.Name = "lblMaxLaengeUnit";
            // 
            // txtMaxHaltLaenge1
            // 
            this.txtMaxHaltLaenge1.AllowDigits = false;
            this.txtMaxHaltLaenge1.AllowGroupSeperator = false;
            this.txtMaxHaltLaenge1.AllowNegativ = false;
            this.txtMaxHaltLaenge1.FractionalDigits = -1;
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
            this.chkMergeKurzeHaltungen.Checked = true;
            this.chkMergeKurzeHaltungen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergeKurzeHaltungen.Name = "chkMergeKurzeHaltungen";
            this.chkMergeKurzeHaltungen.UseVisualStyleBackColor = true;
            this.chkMergeKurzeHaltungen.CheckedChanged += new System.EventHandler(this.chkMergeKurzeHaltungen_CheckedChanged);
            // 
            // chkPruefeQuerschnitt
            // 
            resources.ApplyResources(this.chkPruefeQuerschnitt, "chkPruefeQuerschnitt");
            this.chkPruefeQuerschnitt.Checked = true;
            this.chkPruefeQuerschnitt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPruefeQuerschnitt.Name = "chkPruefeQuerschnitt";
            this.chkPruefeQuerschnitt.UseVisualStyleBackColor = true;
            this.chkPruefeQuerschnitt.CheckedChanged += new System.EventHandler(this.chkPruefeQuerschnitt_CheckedChanged);
            // 
            // chkDelSeitEinmHaltungen
            // 
            resources.ApplyResources(this.chkDelSeitEinmHaltungen, "chkDelSeitEinmHaltungen");
            this.chkDelSeitEinmHaltungen.Checked = true;
            this.chkDelSeitEinmHaltungen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDelSeitEinmHaltungen.Name = "chkDelSeitEinmHaltungen";
            this.chkDelSeitEinmHaltungen.UseVisualStyleBackColor = true;
            this.chkDelSeitEinmHaltungen.CheckedChanged += new System.EventHandler(this.chkDelSeitEinmHaltungen_CheckedChanged);
            // 
            // txtMaxLaenge
            // 
            this.txtMaxLaenge.AllowDigits = false;
            this.txtMaxLaenge.AllowGroupSeperator = false;
            this.txtMaxLaenge.AllowNegativ = false;
            this.txtMaxLaenge.FractionalDigits = -1;
            resources.ApplyResources(this.txtMaxLaenge, "txtMaxLaenge");
            this.txtMaxLaenge.Name = "txtMaxLaenge";
            // 
            // lblMaxLaenge
            // 
            resources.ApplyResources(this.lblMaxLaenge, "lblMaxLaenge");
            this.lblMaxLaenge.Name = "lblMaxLaenge";
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkCreateLogfile);
            this.groupBox1.Controls.Add(this.chkKanalart);
            this.groupBox1.Controls.Add(this.chkMesselemente);
            this.groupBox1.Controls.Add(this.chkBauwerke);
            this.groupBox1.Controls.Add(this.checkBox17);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.cmdSelLog);
            this.groupBox1.Controls.Add(this.textBox11);
            this.groupBox1.Controls.Add(this.txtLogDatei);
            this.groupBox1.Controls.Add(this.checkBox16);
            this.groupBox1.Controls.Add(this.checkBox11);
            this.groupBox1.Controls.Add(this.checkBox12);
            this.groupBox1.Controls.Add(this.label46);
            this.groupBox1.Controls.Add(this.checkBox13);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.textBox20);
            this.groupBox1.Controls.Add(this.textBox12);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this.label32);
            this.groupBox1.Controls.Add(this.textBox13);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.checkBox14);
            this.groupBox1.Controls.Add(this.textBox14);
            this.groupBox1.Controls.Add(this.label38);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.textBox15);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.label36);
            this.groupBox1.Controls.Add(this.label37);
            this.groupBox1.Controls.Add(this.checkBox15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkCreateLogfile
            // 
            resources.ApplyResources(this.chkCreateLogfile, "chkCreateLogfile");
            this.chkCreateLogfile.Name = "chkCreateLogfile";
            this.chkCreateLogfile.UseVisualStyleBackColor = true;
            // 
            // chkKanalart
            // 
            resources.ApplyResources(this.chkKanalart, "chkKanalart");
            this.chkKanalart.Checked = true;
            this.chkKanalart.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKanalart.Name = "chkKanalart";
            this.chkKanalart.UseVisualStyleBackColor = true;
            // 
            // chkMesselemente
            // 
            resources.ApplyResources(this.chkMesselemente, "chkMesselemente");
            this.chkMesselemente.Checked = true;
            this.chkMesselemente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMesselemente.Name = "chkMesselemente";
            this.chkMesselemente.UseVisualStyleBackColor = true;
            // 
            // chkBauwerke
            // 
            resources.ApplyResources(this.chkBauwerke, "chkBauwerke");
            this.chkBauwerke.Checked = true;
            this.chkBauwerke.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBauwerke.Name = "chkBauwerke";
            this.chkBauwerke.UseVisualStyleBackColor = true;
            // 
            // checkBox17
            // 
            resources.ApplyResources(this.checkBox17, "checkBox17");
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, "textBox11");
            this.textBox11.Name = "textBox11";
            // 
            // checkBox16
            // 
            resources.ApplyResources(this.checkBox16, "checkBox16");
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.UseVisualStyleBackColor = true;
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.CheckedChanged += new System.EventHandler(this.chkDelSeitEinmHaltungen_CheckedChanged);
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.UseVisualStyleBackColor = true;
            this.checkBox12.CheckedChanged += new System.EventHandler(this.chkPruefeQuerschnitt_CheckedChanged);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.UseVisualStyleBackColor = true;
            this.checkBox13.CheckedChanged += new System.EventHandler(this.chkMergeKurzeHaltungen_CheckedChanged);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // textBox20
            // 
            resources.ApplyResources(this.textBox20, "textBox20");
            this.textBox20.Name = "textBox20";
            // 
            // textBox12
            // 
            resources.ApplyResources(this.textBox12, "textBox12");
            this.textBox12.Name = "textBox12";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // textBox13
            // 
            resources.ApplyResources(this.textBox13, "textBox13");
            this.textBox13.Name = "textBox13";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox16);
            this.groupBox4.Controls.Add(this.textBox17);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.textBox18);
            this.groupBox4.Controls.Add(this.textBox19);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.label43);
            this.groupBox4.Controls.Add(this.label44);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // textBox16
            // 
            resources.ApplyResources(this.textBox16, "textBox16");
            this.textBox16.Name = "textBox16";
            // 
            // textBox17
            // 
            resources.ApplyResources(this.textBox17, "textBox17");
            this.textBox17.Name = "textBox17";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // textBox18
            // 
            resources.ApplyResources(this.textBox18, "textBox18");
            this.textBox18.Name = "textBox18";
            // 
            // textBox19
            // 
            resources.ApplyResources(this.textBox19, "textBox19");
            this.textBox19.Name = "textBox19";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // checkBox14
            // 
            resources.ApplyResources(this.checkBox14, "checkBox14");
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.UseVisualStyleBackColor = true;
            // 
            // textBox14
            // 
            resources.ApplyResources(this.textBox14, "textBox14");
            this.textBox14.Name = "textBox14";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // textBox15
            // 
            resources.ApplyResources(this.textBox15, "textBox15");
            this.textBox15.Name = "textBox15";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // checkBox15
            // 
            resources.ApplyResources(this.checkBox15, "checkBox15");
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // lblSohdiffUnit
            // 
            resources.ApplyResources(this.lblSohdiffUnit, "lblSohdiffUnit");
            this.lblSohdiffUnit.Name = "lblSohdiffUnit";
            // 
            // lblM
            // 
            resources.ApplyResources(this.lblM, "lblM");
            this.lblM.Name = "lblM";
            // 
            // grpEinmuendendeHaltungenZusammenfassen
            // 
            resources.ApplyResources(this.grpEinmuendendeHaltungenZusammenfassen, "grpEinmuendendeHaltungenZusammenfassen");
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.chkDelSeitEinmHaltungen);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.lblMaxLaenge);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.txtMaxLaenge);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.lblMaxLaengeUnit);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.chkProfilhoehe);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.txtProfil);
            this.grpEinmuendendeHaltungenZusammenfassen.Controls.Add(this.lblProfilUnit);
            this.grpEinmuendendeHaltungenZusammenfassen.Name = "grpEinmuendendeHaltungenZusammenfassen";
            this.grpEinmuendendeHaltungenZusammenfassen.TabStop = false;
            // 
            // grpKurzeHaltungenZusammenfassen
            // 
            resources.ApplyResources(this.grpKurzeHaltungenZusammenfassen, "grpKurzeHaltungenZusammenfassen");
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.chkMergeKurzeHaltungen);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.chkSkip3KantenAnKnoten);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.chkPruefeQuerschnitt);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblMaxQuerschnitt);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.chkMehrAls1Abgehend);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.txtMaxHaltLaenge1);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblMaxLaengeKuzeHaltungen);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.txtAbwProzQuer);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblSohdiffUnit);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.txtMaxHaltLaenge2);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.txtSohldifferenz);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblMaxHaltSohldifferenz);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblSohldifferenz);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblProzent);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblM2);
            this.grpKurzeHaltungenZusammenfassen.Controls.Add(this.lblM);
            this.grpKurzeHaltungenZusammenfassen.Name = "grpKurzeHaltungenZusammenfassen";
            this.grpKurzeHaltungenZusammenfassen.TabStop = false;
            // 
            // txtErgebnis
            // 
            resources.ApplyResources(this.txtErgebnis, "txtErgebnis");
            this.txtErgebnis.Name = "txtErgebnis";
            this.txtErgebnis.ReadOnly = true;
            // 
            // lblErgebnis
            // 
            resources.ApplyResources(this.lblErgebnis, "lblErgebnis");
            this.lblErgebnis.Name = "lblErgebnis";
            // 
            // lblGruppe
            // 
            resources.ApplyResources(this.lblGruppe, "lblGruppe");
            this.lblGruppe.Name = "lblGruppe";
            // 
            // cmbGruppe
            // 
            resources.ApplyResources(this.cmbGruppe, "cmbGruppe");
            this.cmbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGruppe.FormattingEnabled = true;
            this.cmbGruppe.Items.AddRange(new object[] {
            resources.GetString("cmbGruppe.Items")});
            this.cmbGruppe.Name = "cmbGruppe";
            this.cmbGruppe.Sorted = true;
            // 
            // FrmGrobnetzAssistent
            // 
            this.AcceptButton = this.cmdDoWork;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cmdOK;
            this.Controls.Add(this.lblGruppe);
            this.Controls.Add(this.cmbGruppe);
            this.Controls.Add(this.lblErgebnis);
            this.Controls.Add(this.txtErgebnis);
            this.Controls.Add(this.grpKurzeHaltungenZusammenfassen);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.btnInfoLog);
            this.Controls.Add(this.cmdDoWork);
            this.Controls.Add(this.grpEinmuendendeHaltungenZusammenfassen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmGrobnetzAssistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGrobnetzAssistent_FormClosing);
            this.Load += new System.EventHandler(this.FrmGrobnetzAssistent_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.grpEinmuendendeHaltungenZusammenfassen.ResumeLayout(false);
            this.grpEinmuendendeHaltungenZusammenfassen.PerformLayout();
            this.grpKurzeHaltungenZusammenfassen.ResumeLayout(false);
            this.grpKurzeHaltungenZusammenfassen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox chkMehrAls1Abgehend;
        private System.Windows.Forms.CheckBox chkProfilhoehe;
        private System.Windows.Forms.Label lblProfilUnit;
        private Evdania.Gui.Controls.NumericTextBox txtProfil;
        private System.Windows.Forms.Button btnInfoLog;
        private Evdania.Gui.Controls.NumericTextBox txtSohldifferenz;
        private System.Windows.Forms.Label lblSohldifferenz;
        private System.Windows.Forms.CheckBox chkSkip3KantenAnKnoten;
        private System.Windows.Forms.Label lblM2;
        private System.Windows.Forms.Button cmdSelLog;
        private System.Windows.Forms.Label lblProzent;
        private System.Windows.Forms.TextBox txtLogDatei;
        private System.Windows.Forms.Label lblMaxHaltSohldifferenz;
        private System.Windows.Forms.Button cmdDoWork;
        private Evdania.Gui.Controls.NumericTextBox txtMaxHaltLaenge2;
        private Evdania.Gui.Controls.NumericTextBox txtAbwProzQuer;
        private System.Windows.Forms.Label lblMaxLaengeKuzeHaltungen;
        private System.Windows.Forms.Label lblMaxLaengeUnit;
        private Evdania.Gui.Controls.NumericTextBox txtMaxHaltLaenge1;
        private System.Windows.Forms.Label lblMaxQuerschnitt;
        private System.Windows.Forms.CheckBox chkMergeKurzeHaltungen;
        private System.Windows.Forms.CheckBox chkPruefeQuerschnitt;
        private System.Windows.Forms.CheckBox chkDelSeitEinmHaltungen;
        private Evdania.Gui.Controls.NumericTextBox txtMaxLaenge;
        private System.Windows.Forms.Label lblMaxLaenge;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkKanalart;
        private System.Windows.Forms.CheckBox chkMesselemente;
        private System.Windows.Forms.CheckBox chkBauwerke;
        private System.Windows.Forms.CheckBox checkBox17;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.CheckBox checkBox16;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.CheckBox checkBox12;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.CheckBox checkBox13;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBox20;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.CheckBox checkBox14;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.CheckBox checkBox15;
        private System.Windows.Forms.Label lblSohdiffUnit;
        private System.Windows.Forms.Label lblM;
        private System.Windows.Forms.CheckBox chkCreateLogfile;
        private System.Windows.Forms.GroupBox grpEinmuendendeHaltungenZusammenfassen;
        private System.Windows.Forms.GroupBox grpKurzeHaltungenZusammenfassen;
        private System.Windows.Forms.TextBox txtErgebnis;
        private System.Windows.Forms.Label lblErgebnis;
        private System.Windows.Forms.Label lblGruppe;
        private System.Windows.Forms.ComboBox cmbGruppe;
    }
}
