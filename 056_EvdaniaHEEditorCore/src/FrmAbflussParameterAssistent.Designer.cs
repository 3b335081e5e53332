namespace Evdania.HE_Editor.Core
{
    partial class FrmAbflussParameterAssistent
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflussParameterAssistent));
            this.rbEinzelereignis = new System.Windows.Forms.RadioButton();
            this.rbKontinuierlich = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbA102 = new System.Windows.Forms.RadioButton();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBefestigt1 = new System.Windows.Forms.TabPage();
            this.txtMuldenverlustU1 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtBenetzungsverlustU1 = new Evdania.Gui.Controls.NumericTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtAbflusswirksamerAnteilEndeU1 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAbflusswirksamerAnteilAnfU1 = new Evdania.Gui.Controls.NumericTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.lblAbflusswirksamerAnteilEndeU1 = new System.Windows.Forms.Label();
            this.lblAbflusswirksamerAnteilAnfU1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblMuldenverlustU1 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblBenetzungsverlustU1 = new System.Windows.Forms.Label();
            this.tabUnbefestigt1 = new System.Windows.Forms.TabPage();
            this.txtSaettigungswassergehalt = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAnfangswassergehaltD1 = new Evdania.Gui.Controls.NumericTextBox();
            this.tbMuldenverlustD1 = new Evdania.Gui.Controls.NumericTextBox();
            this.tbBenVerlustUnbef1 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAnteilFlaecheDurchlaessig = new Evdania.Gui.Controls.NumericTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.lblSaettigungswassergehalt = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lblAnfangswassergehaltD1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.cbBodenklasseD1 = new System.Windows.Forms.ComboBox();
            this.lblBodenklasseD1 = new System.Windows.Forms.Label();
            this.lblMuldenverlustD1 = new System.Windows.Forms.Label();
            this.lblAnteilFlaecheDurchlaessig = new System.Windows.Forms.Label();
            this.tabBefestigt2 = new System.Windows.Forms.TabPage();
            this.txtMuldenverlustU2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtBenetzungsverlustU2 = new Evdania.Gui.Controls.NumericTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMuldenverlustU2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtAbflusswirksamerAnteilEndeU2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAbflusswirksamerAnteilAnfU2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtMuldenauffuellgradU2 = new Evdania.Gui.Controls.NumericTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblAbflusswirksamerAnteilEndeU2 = new System.Windows.Forms.Label();
            this.lblAbflusswirksamerAnteilAnfU2 = new System.Windows.Forms.Label();
            this.lblMuldenauffuellgradU2 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBenetzungsverlustU2 = new System.Windows.Forms.Label();
            this.tabUnbefestigt2 = new System.Windows.Forms.TabPage();
            this.tbMuldenverlustD2 = new Evdania.Gui.Controls.NumericTextBox();
            this.tbBenVerlustUnbef2 = new Evdania.Gui.Controls.NumericTextBox();
            this.txtAbflusswirksamerAnteilEndeD2 = new Evdania.Gui.Controls.NumericTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbBodenklasseD2 = new System.Windows.Forms.ComboBox();
            this.lblBodenklasseD2 = new System.Windows.Forms.Label();
            this.lblMuldenverlustD2 = new System.Windows.Forms.Label();
            this.lblAbflusswirksamerAnteilEndeD2 = new System.Windows.Forms.Label();
            this.tabA102 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.chkCreateStoffgroessen = new System.Windows.Forms.CheckBox();
            this.lblKeineEinstellungen = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabBefestigt1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabUnbefestigt1.SuspendLayout();
            this.tabBefestigt2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabUnbefestigt2.SuspendLayout();
            this.tabA102.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbEinzelereignis
            // 
            resources.ApplyResources(this.rbEinzelereignis, "rbEinzelereignis");
            this.rbEinzelereignis.Name = "rbEinzelereignis";
            this.rbEinzelereignis.UseVisualStyleBackColor = true;
            this.rbEinzelereignis.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
            // 
            // rbKontinuierlich
            // 
            resources.ApplyResources(this.rbKontinuierlich, "rbKontinuierlich");
            this.rbKontinuierlich.Checked = true;
            this.rbKontinuierlich.Name = "rbKontinuierlich";
            this.rbKontinuierlich.TabStop = true;
            this.rbKontinuierlich.UseVisualStyleBackColor = true;
            this.rbKontinuierlich.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbA102);
            this.groupBox1.Controls.Add(this.rbEinzelereignis);
            this.groupBox1.Controls.Add(this.rbKontinuierlich);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbA102
            // 
            resources.ApplyResources(this.rbA102, "rbA102");
            this.rbA102.Name = "rbA102";
            this.rbA102.UseVisualStyleBackColor = true;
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
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBefestigt1);
            this.tabControl1.Controls.Add(this.tabUnbefestigt1);
            this.tabControl1.Controls.Add(this.tabBefestigt2);
            this.tabControl1.Controls.Add(this.tabUnbefestigt2);
            this.tabControl1.Controls.Add(this.tabA102);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabBefestigt1
            // 
            this.tabBefestigt1.Controls.Add(this.txtMuldenverlustU1);
            this.tabBefestigt1.Controls.Add(this.txtBenetzungsverlustU1);
            this.tabBefestigt1.Controls.Add(this.groupBox3);
            this.tabBefestigt1.Controls.Add(this.label17);
            this.tabBefestigt1.Controls.Add(this.lblMuldenverlustU1);
            this.tabBefestigt1.Controls.Add(this.label19);
            this.tabBefestigt1.Controls.Add(this.lblBenetzungsverlustU1);
            resources.ApplyResources(this.tabBefestigt1, "tabBefestigt1");
            this.tabBefestigt1.Name = "tabBefestigt1";
            this.tabBefestigt1.UseVisualStyleBackColor = true;
            // 
            // txtMuldenverlustU1
            // 
            this.txtMuldenverlustU1.AllowDigits = true;
            this.txtMuldenverlustU1.AllowGroupSeperator = false;
            this.txtMuldenverlustU1.AllowNegativ = false;
            this.txtMuldenverlustU1.FractionalDigits = -1;
            resources.ApplyResources(this.txtMuldenverlustU1, "txtMuldenverlustU1");
            this.txtMuldenverlustU1.Name = "txtMuldenverlustU1";
            // 
            // txtBenetzungsverlustU1
            // 
            this.txtBenetzungsverlustU1.AllowDigits = true;
            this.txtBenetzungsverlustU1.AllowGroupSeperator = false;
            this.txtBenetzungsverlustU1.AllowNegativ = false;
            this.txtBenetzungsverlustU1.FractionalDigits = -1;
            resources.ApplyResources(this.txtBenetzungsverlustU1, "txtBenetzungsverlustU1");
            this.txtBenetzungsverlustU1.Name = "txtBenetzungsverlustU1";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtAbflusswirksamerAnteilEndeU1);
            this.groupBox3.Controls.Add(this.txtAbflusswirksamerAnteilAnfU1);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.lblAbflusswirksamerAnteilEndeU1);
            this.groupBox3.Controls.Add(this.lblAbflusswirksamerAnteilAnfU1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // txtAbflusswirksamerAnteilEndeU1
            // 
            this.txtAbflusswirksamerAnteilEndeU1.AllowDigits = true;
            this.txtAbflusswirksamerAnteilEndeU1.AllowGroupSeperator = false;
            this.txtAbflusswirksamerAnteilEndeU1.AllowNegativ = false;
            this.txtAbflusswirksamerAnteilEndeU1.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeU1, "txtAbflusswirksamerAnteilEndeU1");
            this.txtAbflusswirksamerAnteilEndeU1.Name = "txtAbflusswirksamerAnteilEndeU1";
            // 
            // txtAbflusswirksamerAnteilAnfU1
            // 
            this.txtAbflusswirksamerAnteilAnfU1.AllowDigits = true;
            this.txtAbflusswirksamerAnteilAnfU1.AllowGroupSeperator = false;
            this.txtAbflusswirksamerAnteilAnfU1.AllowNegativ = false;
            this.txtAbflusswirksamerAnteilAnfU1.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbflusswirksamerAnteilAnfU1, "txtAbflusswirksamerAnteilAnfU1");
            this.txtAbflusswirksamerAnteilAnfU1.Name = "txtAbflusswirksamerAnteilAnfU1";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // lblAbflusswirksamerAnteilEndeU1
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeU1, "lblAbflusswirksamerAnteilEndeU1");
            this.lblAbflusswirksamerAnteilEndeU1.Name = "lblAbflusswirksamerAnteilEndeU1";
            // 
            // lblAbflusswirksamerAnteilAnfU1
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilAnfU1, "lblAbflusswirksamerAnteilAnfU1");
            this.lblAbflusswirksamerAnteilAnfU1.Name = "lblAbflusswirksamerAnteilAnfU1";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // lblMuldenverlustU1
            // 
            resources.ApplyResources(this.lblMuldenverlustU1, "lblMuldenverlustU1");
            this.lblMuldenverlustU1.Name = "lblMuldenverlustU1";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // lblBenetzungsverlustU1
            // 
            resources.ApplyResources(this.lblBenetzungsverlustU1, "lblBenetzungsverlustU1");
            this.lblBenetzungsverlustU1.Name = "lblBenetzungsverlustU1";
            // 
            // tabUnbefestigt1
            // 
            this.tabUnbefestigt1.Controls.Add(this.txtSaettigungswassergehalt);
            this.tabUnbefestigt1.Controls.Add(this.txtAnfangswassergehaltD1);
            this.tabUnbefestigt1.Controls.Add(this.tbMuldenverlustD1);
            this.tabUnbefestigt1.Controls.Add(this.tbBenVerlustUnbef1);
            this.tabUnbefestigt1.Controls.Add(this.txtAnteilFlaecheDurchlaessig);
            this.tabUnbefestigt1.Controls.Add(this.label1);
            this.tabUnbefestigt1.Controls.Add(this.label3);
            this.tabUnbefestigt1.Controls.Add(this.label33);
            this.tabUnbefestigt1.Controls.Add(this.lblSaettigungswassergehalt);
            this.tabUnbefestigt1.Controls.Add(this.label31);
            this.tabUnbefestigt1.Controls.Add(this.lblAnfangswassergehaltD1);
            this.tabUnbefestigt1.Controls.Add(this.label23);
            this.tabUnbefestigt1.Controls.Add(this.label26);
            this.tabUnbefestigt1.Controls.Add(this.cbBodenklasseD1);
            this.tabUnbefestigt1.Controls.Add(this.lblBodenklasseD1);
            this.tabUnbefestigt1.Controls.Add(this.lblMuldenverlustD1);
            this.tabUnbefestigt1.Controls.Add(this.lblAnteilFlaecheDurchlaessig);
            resources.ApplyResources(this.tabUnbefestigt1, "tabUnbefestigt1");
            this.tabUnbefestigt1.Name = "tabUnbefestigt1";
            this.tabUnbefestigt1.UseVisualStyleBackColor = true;
            // 
            // txtSaettigungswassergehalt
            // 
            this.txtSaettigungswassergehalt.AllowDigits = true;
            this.txtSaettigungswassergehalt.AllowGroupSeperator = false;
            this.txtSaettigungswassergehalt.AllowNegativ = false;
            this.txtSaettigungswassergehalt.FractionalDigits = -1;
            resources.ApplyResources(this.txtSaettigungswassergehalt, "txtSaettigungswassergehalt");
            this.txtSaettigungswassergehalt.Name = "txtSaettigungswassergehalt";
            // 
            // txtAnfangswassergehaltD1
            // 
            this.txtAnfangswassergehaltD1.AllowDigits = true;
            this.txtAnfangswassergehaltD1.AllowGroupSeperator = false;
            this.txtAnfangswassergehaltD1.AllowNegativ = false;
            this.txtAnfangswassergehaltD1.FractionalDigits = -1;
            resources.ApplyResources(this.txtAnfangswassergehaltD1, "txtAnfangswassergehaltD1");
            this.txtAnfangswassergehaltD1.Name = "txtAnfangswassergehaltD1";
            // 
            // tbMuldenverlustD1
            // 
            this.tbMuldenverlustD1.AllowDigits = true;
            this.tbMuldenverlustD1.AllowGroupSeperator = false;
            this.tbMuldenverlustD1.AllowNegativ = false;
            this.tbMuldenverlustD1.FractionalDigits = -1;
            resources.ApplyResources(this.tbMuldenverlustD1, "tbMuldenverlustD1");
            this.tbMuldenverlustD1.Name = "tbMuldenverlustD1";
            // 
            // tbBenVerlustUnbef1
            // 
            this.tbBenVerlustUnbef1.AllowDigits = true;
            this.tbBenVerlustUnbef1.AllowGroupSeperator = false;
            this.tbBenVerlustUnbef1.AllowNegativ = false;
            this.tbBenVerlustUnbef1.FractionalDigits = -1;
            resources.ApplyResources(this.tbBenVerlustUnbef1, "tbBenVerlustUnbef1");
            this.tbBenVerlustUnbef1.Name = "tbBenVerlustUnbef1";
            // 
            // txtAnteilFlaecheDurchlaessig
            // 
            this.txtAnteilFlaecheDurchlaessig.AllowDigits = true;
            this.txtAnteilFlaecheDurchlaessig.AllowGroupSeperator = false;
            this.txtAnteilFlaecheDurchlaessig.AllowNegativ = false;
            this.txtAnteilFlaecheDurchlaessig.FractionalDigits = -1;
            resources.ApplyResources(this.txtAnteilFlaecheDurchlaessig, "txtAnteilFlaecheDurchlaessig");
            this.txtAnteilFlaecheDurchlaessig.Name = "txtAnteilFlaecheDurchlaessig";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // lblSaettigungswassergehalt
            // 
            resources.ApplyResources(this.lblSaettigungswassergehalt, "lblSaettigungswassergehalt");
            this.lblSaettigungswassergehalt.Name = "lblSaettigungswassergehalt";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // lblAnfangswassergehaltD1
            // 
            resources.ApplyResources(this.lblAnfangswassergehaltD1, "lblAnfangswassergehaltD1");
            this.lblAnfangswassergehaltD1.Name = "lblAnfangswassergehaltD1";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // cbBodenklasseD1
            // 
            this.cbBodenklasseD1.FormattingEnabled = true;
            resources.ApplyResources(this.cbBodenklasseD1, "cbBodenklasseD1");
            this.cbBodenklasseD1.Name = "cbBodenklasseD1";
            this.cbBodenklasseD1.SelectedIndexChanged += new System.EventHandler(this.cbBodenklasseD1_SelectedIndexChanged);
            // 
            // lblBodenklasseD1
            // 
            resources.ApplyResources(this.lblBodenklasseD1, "lblBodenklasseD1");
            this.lblBodenklasseD1.Name = "lblBodenklasseD1";
            // 
            // lblMuldenverlustD1
            // 
            resources.ApplyResources(this.lblMuldenverlustD1, "lblMuldenverlustD1");
            this.lblMuldenverlustD1.Name = "lblMuldenverlustD1";
            // 
            // lblAnteilFlaecheDurchlaessig
            // 
            resources.ApplyResources(this.lblAnteilFlaecheDurchlaessig, "lblAnteilFlaecheDurchlaessig");
            this.lblAnteilFlaecheDurchlaessig.Name = "lblAnteilFlaecheDurchlaessig";
            // 
            // tabBefestigt2
            // 
            this.tabBefestigt2.Controls.Add(this.txtMuldenverlustU2);
            this.tabBefestigt2.Controls.Add(this.txtBenetzungsverlustU2);
            this.tabBefestigt2.Controls.Add(this.label5);
            this.tabBefestigt2.Controls.Add(this.lblMuldenverlustU2);
            this.tabBefestigt2.Controls.Add(this.groupBox2);
            this.tabBefestigt2.Controls.Add(this.label2);
            this.tabBefestigt2.Controls.Add(this.lblBenetzungsverlustU2);
            resources.ApplyResources(this.tabBefestigt2, "tabBefestigt2");
            this.tabBefestigt2.Name = "tabBefestigt2";
            this.tabBefestigt2.UseVisualStyleBackColor = true;
            // 
            // txtMuldenverlustU2
            // 
            this.txtMuldenverlustU2.AllowDigits = true;
            this.txtMuldenverlustU2.AllowGroupSeperator = false;
            this.txtMuldenverlustU2.AllowNegativ = false;
            this.txtMuldenverlustU2.FractionalDigits = -1;
            resources.ApplyResources(this.txtMuldenverlustU2, "txtMuldenverlustU2");
            this.txtMuldenverlustU2.Name = "txtMuldenverlustU2";
            // 
            // txtBenetzungsverlustU2
            // 
            this.txtBenetzungsverlustU2.AllowDigits = true;
            this.txtBenetzungsverlustU2.AllowGroupSeperator = false;
            this.txtBenetzungsverlustU2.AllowNegativ = false;
            this.txtBenetzungsverlustU2.FractionalDigits = -1;
            resources.ApplyResources(this.txtBenetzungsverlustU2, "txtBenetzungsverlustU2");
            this.txtBenetzungsverlustU2.Name = "txtBenetzungsverlustU2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblMuldenverlustU2
            // 
            resources.ApplyResources(this.lblMuldenverlustU2, "lblMuldenverlustU2");
            this.lblMuldenverlustU2.Name = "lblMuldenverlustU2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtAbflusswirksamerAnteilEndeU2);
            this.groupBox2.Controls.Add(this.txtAbflusswirksamerAnteilAnfU2);
            this.groupBox2.Controls.Add(this.txtMuldenauffuellgradU2);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.lblAbflusswirksamerAnteilEndeU2);
            this.groupBox2.Controls.Add(this.lblAbflusswirksamerAnteilAnfU2);
            this.groupBox2.Controls.Add(this.lblMuldenauffuellgradU2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtAbflusswirksamerAnteilEndeU2
            // 
            this.txtAbflusswirksamerAnteilEndeU2.AllowDigits = true;
            this.txtAbflusswirksamerAnteilEndeU2.AllowGroupSeperator = false;
            this.txtAbflusswirksamerAnteilEndeU2.AllowNegativ = false;
            this.txtAbflusswirksamerAnteilEndeU2.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeU2, "txtAbflusswirksamerAnteilEndeU2");
            this.txtAbflusswirksamerAnteilEndeU2.Name = "txtAbflusswirksamerAnteilEndeU2";
            // 
            // txtAbflusswirksamerAnteilAnfU2
            // 
            this.txtAbflusswirksamerAnteilAnfU2.AllowDigits = true;
            this.txtAbflusswirksamerAnteilAnfU2.AllowGroupSeperator = false;
            this.txtAbflusswirksamerAnteilAnfU2.AllowNegativ = false;
            this.txtAbflusswirksamerAnteilAnfU2.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbflusswirksamerAnteilAnfU2, "txtAbflusswirksamerAnteilAnfU2");
            this.txtAbflusswirksamerAnteilAnfU2.Name = "txtAbflusswirksamerAnteilAnfU2";
            // 
            // txtMuldenauffuellgradU2
            // 
            this.txtMuldenauffuellgradU2.AllowDigits = true;
            this.txtMuldenauffuellgradU2.AllowGroupSeperator = false;
            this.txtMuldenauffuellgradU2.AllowNegativ = false;
            this.txtMuldenauffuellgradU2.FractionalDigits = -1;
            resources.ApplyResources(this.txtMuldenauffuellgradU2, "txtMuldenauffuellgradU2");
            this.txtMuldenauffuellgradU2.Name = "txtMuldenauffuellgradU2";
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // lblAbflusswirksamerAnteilEndeU2
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeU2, "lblAbflusswirksamerAnteilEndeU2");
            this.lblAbflusswirksamerAnteilEndeU2.Name = "lblAbflusswirksamerAnteilEndeU2";
            // 
            // lblAbflusswirksamerAnteilAnfU2
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilAnfU2, "lblAbflusswirksamerAnteilAnfU2");
            this.lblAbflusswirksamerAnteilAnfU2.Name = "lblAbflusswirksamerAnteilAnfU2";
            // 
            // lblMuldenauffuellgradU2
            // 
            resources.ApplyResources(this.lblMuldenauffuellgradU2, "lblMuldenauffuellgradU2");
            this.lblMuldenauffuellgradU2.Name = "lblMuldenauffuellgradU2";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblBenetzungsverlustU2
            // 
            resources.ApplyResources(this.lblBenetzungsverlustU2, "lblBenetzungsverlustU2");
            this.lblBenetzungsverlustU2.Name = "lblBenetzungsverlustU2";
            // 
            // tabUnbefestigt2
            // 
            this.tabUnbefestigt2.Controls.Add(this.tbMuldenverlustD2);
            this.tabUnbefestigt2.Controls.Add(this.tbBenVerlustUnbef2);
            this.tabUnbefestigt2.Controls.Add(this.txtAbflusswirksamerAnteilEndeD2);
            this.tabUnbefestigt2.Controls.Add(this.label4);
            this.tabUnbefestigt2.Controls.Add(this.label6);
            this.tabUnbefestigt2.Controls.Add(this.label16);
            this.tabUnbefestigt2.Controls.Add(this.label15);
            this.tabUnbefestigt2.Controls.Add(this.cbBodenklasseD2);
            this.tabUnbefestigt2.Controls.Add(this.lblBodenklasseD2);
            this.tabUnbefestigt2.Controls.Add(this.lblMuldenverlustD2);
            this.tabUnbefestigt2.Controls.Add(this.lblAbflusswirksamerAnteilEndeD2);
            resources.ApplyResources(this.tabUnbefestigt2, "tabUnbefestigt2");
            this.tabUnbefestigt2.Name = "tabUnbefestigt2";
            this.tabUnbefestigt2.UseVisualStyleBackColor = true;
            // 
            // tbMuldenverlustD2
            // 
            this.tbMuldenverlustD2.AllowDigits = true;
            this.tbMuldenverlustD2.AllowGroupSeperator = false;
            this.tbMuldenverlustD2.AllowNegativ = false;
            this.tbMuldenverlustD2.FractionalDigits = -1;
            resources.ApplyResources(this.tbMuldenverlustD2, "tbMuldenverlustD2");
            this.tbMuldenverlustD2.Name = "tbMuldenverlustD2";
            // 
            // tbBenVerlustUnbef2
            // 
            this.tbBenVerlustUnbef2.AllowDigits = true;
            this.tbBenVerlustUnbef2.AllowGroupSeperator = false;
            this.tbBenVerlustUnbef2.AllowNegativ = false;
            this.tbBenVerlustUnbef2.FractionalDigits = -1;
            resources.ApplyResources(this.tbBenVerlustUnbef2, "tbBenVerlustUnbef2");
            this.tbBenVerlustUnbef2.Name = "tbBenVerlustUnbef2";
            // 
            // txtAbflusswirksamerAnteilEndeD2
            // 
            this.txtAbflusswirksamerAnteilEndeD2.AllowDigits = true;
            this.txtAbflusswirksamerAnteilEndeD2.AllowGroupSeperator = false;
            this.txtAbflusswirksamerAnteilEndeD2.AllowNegativ = false;
            this.txtAbflusswirksamerAnteilEndeD2.FractionalDigits = -1;
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeD2, "txtAbflusswirksamerAnteilEndeD2");
            this.txtAbflusswirksamerAnteilEndeD2.Name = "txtAbflusswirksamerAnteilEndeD2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cbBodenklasseD2
            // 
            this.cbBodenklasseD2.FormattingEnabled = true;
            resources.ApplyResources(this.cbBodenklasseD2, "cbBodenklasseD2");
            this.cbBodenklasseD2.Name = "cbBodenklasseD2";
            // 
            // lblBodenklasseD2
            // 
            resources.ApplyResources(this.lblBodenklasseD2, "lblBodenklasseD2");
            this.lblBodenklasseD2.Name = "lblBodenklasseD2";
            // 
            // lblMuldenverlustD2
            // 
            resources.ApplyResources(this.lblMuldenverlustD2, "lblMuldenverlustD2");
            this.lblMuldenverlustD2.Name = "lblMuldenverlustD2";
            // 
            // lblAbflusswirksamerAnteilEndeD2
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeD2, "lblAbflusswirksamerAnteilEndeD2");
            this.lblAbflusswirksamerAnteilEndeD2.Name = "lblAbflusswirksamerAnteilEndeD2";
            // 
            // tabA102
            // 
            this.tabA102.Controls.Add(this.label7);
            this.tabA102.Controls.Add(this.chkCreateStoffgroessen);
            this.tabA102.Controls.Add(this.lblKeineEinstellungen);
            resources.ApplyResources(this.tabA102, "tabA102");
            this.tabA102.Name = "tabA102";
            this.tabA102.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // chkCreateStoffgroessen
            // 
            resources.ApplyResources(this.chkCreateStoffgroessen, "chkCreateStoffgroessen");
            this.chkCreateStoffgroessen.Checked = true;
            this.chkCreateStoffgroessen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateStoffgroessen.Name = "chkCreateStoffgroessen";
            this.chkCreateStoffgroessen.UseVisualStyleBackColor = true;
            // 
            // lblKeineEinstellungen
            // 
            resources.ApplyResources(this.lblKeineEinstellungen, "lblKeineEinstellungen");
            this.lblKeineEinstellungen.Name = "lblKeineEinstellungen";
            // 
            // txtPrefix
            // 
            resources.ApplyResources(this.txtPrefix, "txtPrefix");
            this.txtPrefix.Name = "txtPrefix";
            this.toolTip1.SetToolTip(this.txtPrefix, resources.GetString("txtPrefix.ToolTip"));
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // FrmAbflussParameterAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmAbflussParameterAssistent";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabBefestigt1.ResumeLayout(false);
            this.tabBefestigt1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabUnbefestigt1.ResumeLayout(false);
            this.tabUnbefestigt1.PerformLayout();
            this.tabBefestigt2.ResumeLayout(false);
            this.tabBefestigt2.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabUnbefestigt2.ResumeLayout(false);
            this.tabUnbefestigt2.PerformLayout();
            this.tabA102.ResumeLayout(false);
            this.tabA102.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rbEinzelereignis;
        private System.Windows.Forms.RadioButton rbKontinuierlich;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabBefestigt1;
        private System.Windows.Forms.TabPage tabUnbefestigt1;
        private System.Windows.Forms.TabPage tabBefestigt2;
        private System.Windows.Forms.TabPage tabUnbefestigt2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblMuldenverlustU2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblBenetzungsverlustU2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilAnfU2;
        private System.Windows.Forms.Label lblMuldenauffuellgradU2;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeU2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeD2;
        private System.Windows.Forms.ComboBox cbBodenklasseD2;
        private System.Windows.Forms.Label lblBodenklasseD2;
        private System.Windows.Forms.Label lblMuldenverlustD2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeU1;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilAnfU1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblMuldenverlustU1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblBenetzungsverlustU1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cbBodenklasseD1;
        private System.Windows.Forms.Label lblBodenklasseD1;
        private System.Windows.Forms.Label lblMuldenverlustD1;
        private System.Windows.Forms.Label lblAnteilFlaecheDurchlaessig;
        private System.Windows.Forms.Label lblAnfangswassergehaltD1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblSaettigungswassergehalt;
        private System.Windows.Forms.TextBox txtPrefix;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton rbA102;
        private System.Windows.Forms.TabPage tabA102;
        private System.Windows.Forms.Label lblKeineEinstellungen;
        private System.Windows.Forms.CheckBox chkCreateStoffgroessen;
        private System.Windows.Forms.Label label7;
        private Gui.Controls.NumericTextBox txtAnteilFlaecheDurchlaessig;
        private Gui.Controls.NumericTextBox tbMuldenverlustD1;
        private Gui.Controls.NumericTextBox tbBenVerlustUnbef1;
        private Gui.Controls.NumericTextBox txtAnfangswassergehaltD1;
        private Gui.Controls.NumericTextBox txtSaettigungswassergehalt;
        private Gui.Controls.NumericTextBox txtMuldenverlustU2;
        private Gui.Controls.NumericTextBox txtBenetzungsverlustU2;
        private Gui.Controls.NumericTextBox txtAbflusswirksamerAnteilAnfU2;
        private Gui.Controls.NumericTextBox txtMuldenauffuellgradU2;
        private Gui.Controls.NumericTextBox txtAbflusswirksamerAnteilEndeU2;
        private Gui.Controls.NumericTextBox txtAbflusswirksamerAnteilEndeD2;
        private Gui.Controls.NumericTextBox tbBenVerlustUnbef2;
        private Gui.Controls.NumericTextBox tbMuldenverlustD2;
        private Gui.Controls.NumericTextBox txtMuldenverlustU1;
        private Gui.Controls.NumericTextBox txtBenetzungsverlustU1;
        private Gui.Controls.NumericTextBox txtAbflusswirksamerAnteilAnfU1;
        private Gui.Controls.NumericTextBox txtAbflusswirksamerAnteilEndeU1;
    }
}
