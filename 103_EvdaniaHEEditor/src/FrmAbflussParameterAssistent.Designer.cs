namespace Evdania.HE_Editor
{
    partial class FrmAbflussParameterAssistent
    {
        private System.ComponentModel.IContainer components;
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
        private System.Windows.Forms.TextBox txtMuldenverlustU2;
        private System.Windows.Forms.Label lblMuldenverlustU2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBenetzungsverlustU2;
        private System.Windows.Forms.Label lblBenetzungsverlustU2;
        private System.Windows.Forms.TextBox txtMuldenauffuellgradU2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtAbflusswirksamerAnteilAnfU2;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilAnfU2;
        private System.Windows.Forms.Label lblMuldenauffuellgradU2;
        private System.Windows.Forms.TextBox txtAbflusswirksamerAnteilEndeU2;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeU2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtAbflusswirksamerAnteilEndeD2;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeD2;
        private System.Windows.Forms.ComboBox cbBodenklasseD2;
        private System.Windows.Forms.Label lblBodenklasseD2;
        private System.Windows.Forms.TextBox txtMuldenverlustD2;
        private System.Windows.Forms.Label lblMuldenverlustD2;
        private System.Windows.Forms.Label lblVerdunstungsfaktorU2;
        private System.Windows.Forms.TextBox txtVerdunstungsfaktorU2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtAbflusswirksamerAnteilEndeU1;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilEndeU1;
        private System.Windows.Forms.TextBox txtAbflusswirksamerAnteilAnfU1;
        private System.Windows.Forms.Label lblAbflusswirksamerAnteilAnfU1;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMuldenverlustU1;
        private System.Windows.Forms.Label lblMuldenverlustU1;
        private System.Windows.Forms.TextBox txtBenetzungsverlustU1;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblBenetzungsverlustU1;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox cbBodenklasseD1;
        private System.Windows.Forms.Label lblBodenklasseD1;
        private System.Windows.Forms.TextBox txtMuldenverlustD1;
        private System.Windows.Forms.Label lblMuldenverlustD1;
        private System.Windows.Forms.TextBox txtAnteilFlaecheDurchlaessig;
        private System.Windows.Forms.Label lblAnteilFlaecheDurchlaessig;
        private System.Windows.Forms.TextBox txtAnfangswassergehaltD1;
        private System.Windows.Forms.Label lblAnfangswassergehaltD1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtSaettigungswassergehalt;
        private System.Windows.Forms.Label lblSaettigungswassergehalt;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtPrefix;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflussParameterAssistent));
            this.rbEinzelereignis = new System.Windows.Forms.RadioButton();
            this.rbKontinuierlich = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBefestigt1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtAbflusswirksamerAnteilEndeU1 = new System.Windows.Forms.TextBox();
            this.lblAbflusswirksamerAnteilEndeU1 = new System.Windows.Forms.Label();
            this.txtAbflusswirksamerAnteilAnfU1 = new System.Windows.Forms.TextBox();
            this.lblAbflusswirksamerAnteilAnfU1 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtMuldenverlustU1 = new System.Windows.Forms.TextBox();
            this.lblMuldenverlustU1 = new System.Windows.Forms.Label();
            this.txtBenetzungsverlustU1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.lblBenetzungsverlustU1 = new System.Windows.Forms.Label();
            this.tabUnbefestigt1 = new System.Windows.Forms.TabPage();
            this.label33 = new System.Windows.Forms.Label();
            this.txtSaettigungswassergehalt = new System.Windows.Forms.TextBox();
            this.lblSaettigungswassergehalt = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtAnfangswassergehaltD1 = new System.Windows.Forms.TextBox();
            this.lblAnfangswassergehaltD1 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.cbBodenklasseD1 = new System.Windows.Forms.ComboBox();
            this.lblBodenklasseD1 = new System.Windows.Forms.Label();
            this.txtMuldenverlustD1 = new System.Windows.Forms.TextBox();
            this.lblMuldenverlustD1 = new System.Windows.Forms.Label();
            this.txtAnteilFlaecheDurchlaessig = new System.Windows.Forms.TextBox();
            this.lblAnteilFlaecheDurchlaessig = new System.Windows.Forms.Label();
            this.tabBefestigt2 = new System.Windows.Forms.TabPage();
            this.txtVerdunstungsfaktorU2 = new System.Windows.Forms.TextBox();
            this.lblVerdunstungsfaktorU2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMuldenverlustU2 = new System.Windows.Forms.TextBox();
            this.lblMuldenverlustU2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAbflusswirksamerAnteilEndeU2 = new System.Windows.Forms.TextBox();
            this.lblAbflusswirksamerAnteilEndeU2 = new System.Windows.Forms.Label();
            this.txtAbflusswirksamerAnteilAnfU2 = new System.Windows.Forms.TextBox();
            this.lblAbflusswirksamerAnteilAnfU2 = new System.Windows.Forms.Label();
            this.lblMuldenauffuellgradU2 = new System.Windows.Forms.Label();
            this.txtMuldenauffuellgradU2 = new System.Windows.Forms.TextBox();
            this.txtBenetzungsverlustU2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblBenetzungsverlustU2 = new System.Windows.Forms.Label();
            this.tabUnbefestigt2 = new System.Windows.Forms.TabPage();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.cbBodenklasseD2 = new System.Windows.Forms.ComboBox();
            this.lblBodenklasseD2 = new System.Windows.Forms.Label();
            this.txtMuldenverlustD2 = new System.Windows.Forms.TextBox();
            this.lblMuldenverlustD2 = new System.Windows.Forms.Label();
            this.txtAbflusswirksamerAnteilEndeD2 = new System.Windows.Forms.TextBox();
            this.lblAbflusswirksamerAnteilEndeD2 = new System.Windows.Forms.Label();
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
            this.SuspendLayout();
            // 
            // rbEinzelereignis
            // 
            resources.ApplyResources(this.rbEinzelereignis, "rbEinzelereignis");
            this.rbEinzelereignis.Checked = true;
            this.rbEinzelereignis.Name = "rbEinzelereignis";
            this.rbEinzelereignis.TabStop = true;
            this.rbEinzelereignis.UseVisualStyleBackColor = true;
            this.rbEinzelereignis.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
            // 
            // rbKontinuierlich
            // 
            resources.ApplyResources(this.rbKontinuierlich, "rbKontinuierlich");
            this.rbKontinuierlich.Name = "rbKontinuierlich";
            this.rbKontinuierlich.TabStop = true;
            this.rbKontinuierlich.UseVisualStyleBackColor = true;
            this.rbKontinuierlich.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbEinzelereignis);
            this.groupBox1.Controls.Add(this.rbKontinuierlich);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabBefestigt1
            // 
            this.tabBefestigt1.Controls.Add(this.groupBox3);
            this.tabBefestigt1.Controls.Add(this.label17);
            this.tabBefestigt1.Controls.Add(this.txtMuldenverlustU1);
            this.tabBefestigt1.Controls.Add(this.lblMuldenverlustU1);
            this.tabBefestigt1.Controls.Add(this.txtBenetzungsverlustU1);
            this.tabBefestigt1.Controls.Add(this.label19);
            this.tabBefestigt1.Controls.Add(this.lblBenetzungsverlustU1);
            resources.ApplyResources(this.tabBefestigt1, "tabBefestigt1");
            this.tabBefestigt1.Name = "tabBefestigt1";
            this.tabBefestigt1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.txtAbflusswirksamerAnteilEndeU1);
            this.groupBox3.Controls.Add(this.lblAbflusswirksamerAnteilEndeU1);
            this.groupBox3.Controls.Add(this.txtAbflusswirksamerAnteilAnfU1);
            this.groupBox3.Controls.Add(this.lblAbflusswirksamerAnteilAnfU1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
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
            // txtAbflusswirksamerAnteilEndeU1
            // 
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeU1, "txtAbflusswirksamerAnteilEndeU1");
            this.txtAbflusswirksamerAnteilEndeU1.Name = "txtAbflusswirksamerAnteilEndeU1";
            // 
            // lblAbflusswirksamerAnteilEndeU1
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeU1, "lblAbflusswirksamerAnteilEndeU1");
            this.lblAbflusswirksamerAnteilEndeU1.Name = "lblAbflusswirksamerAnteilEndeU1";
            // 
            // txtAbflusswirksamerAnteilAnfU1
            // 
            resources.ApplyResources(this.txtAbflusswirksamerAnteilAnfU1, "txtAbflusswirksamerAnteilAnfU1");
            this.txtAbflusswirksamerAnteilAnfU1.Name = "txtAbflusswirksamerAnteilAnfU1";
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
            // txtMuldenverlustU1
            // 
            resources.ApplyResources(this.txtMuldenverlustU1, "txtMuldenverlustU1");
            this.txtMuldenverlustU1.Name = "txtMuldenverlustU1";
            // 
            // lblMuldenverlustU1
            // 
            resources.ApplyResources(this.lblMuldenverlustU1, "lblMuldenverlustU1");
            this.lblMuldenverlustU1.Name = "lblMuldenverlustU1";
            // 
            // txtBenetzungsverlustU1
            // 
            resources.ApplyResources(this.txtBenetzungsverlustU1, "txtBenetzungsverlustU1");
            this.txtBenetzungsverlustU1.Name = "txtBenetzungsverlustU1";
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
            this.tabUnbefestigt1.Controls.Add(this.label33);
            this.tabUnbefestigt1.Controls.Add(this.txtSaettigungswassergehalt);
            this.tabUnbefestigt1.Controls.Add(this.lblSaettigungswassergehalt);
            this.tabUnbefestigt1.Controls.Add(this.label31);
            this.tabUnbefestigt1.Controls.Add(this.txtAnfangswassergehaltD1);
            this.tabUnbefestigt1.Controls.Add(this.lblAnfangswassergehaltD1);
            this.tabUnbefestigt1.Controls.Add(this.label23);
            this.tabUnbefestigt1.Controls.Add(this.label26);
            this.tabUnbefestigt1.Controls.Add(this.cbBodenklasseD1);
            this.tabUnbefestigt1.Controls.Add(this.lblBodenklasseD1);
            this.tabUnbefestigt1.Controls.Add(this.txtMuldenverlustD1);
            this.tabUnbefestigt1.Controls.Add(this.lblMuldenverlustD1);
            this.tabUnbefestigt1.Controls.Add(this.txtAnteilFlaecheDurchlaessig);
            this.tabUnbefestigt1.Controls.Add(this.lblAnteilFlaecheDurchlaessig);
            resources.ApplyResources(this.tabUnbefestigt1, "tabUnbefestigt1");
            this.tabUnbefestigt1.Name = "tabUnbefestigt1";
            this.tabUnbefestigt1.UseVisualStyleBackColor = true;
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // txtSaettigungswassergehalt
            // 
            resources.ApplyResources(this.txtSaettigungswassergehalt, "txtSaettigungswassergehalt");
            this.txtSaettigungswassergehalt.Name = "txtSaettigungswassergehalt";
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
            // txtAnfangswassergehaltD1
            // 
            resources.ApplyResources(this.txtAnfangswassergehaltD1, "txtAnfangswassergehaltD1");
            this.txtAnfangswassergehaltD1.Name = "txtAnfangswassergehaltD1";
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
            // txtMuldenverlustD1
            // 
            resources.ApplyResources(this.txtMuldenverlustD1, "txtMuldenverlustD1");
            this.txtMuldenverlustD1.Name = "txtMuldenverlustD1";
            // 
            // lblMuldenverlustD1
            // 
            resources.ApplyResources(this.lblMuldenverlustD1, "lblMuldenverlustD1");
            this.lblMuldenverlustD1.Name = "lblMuldenverlustD1";
            // 
            // txtAnteilFlaecheDurchlaessig
            // 
            resources.ApplyResources(this.txtAnteilFlaecheDurchlaessig, "txtAnteilFlaecheDurchlaessig");
            this.txtAnteilFlaecheDurchlaessig.Name = "txtAnteilFlaecheDurchlaessig";
            // 
            // lblAnteilFlaecheDurchlaessig
            // 
            resources.ApplyResources(this.lblAnteilFlaecheDurchlaessig, "lblAnteilFlaecheDurchlaessig");
            this.lblAnteilFlaecheDurchlaessig.Name = "lblAnteilFlaecheDurchlaessig";
            // 
            // tabBefestigt2
            // 
            this.tabBefestigt2.Controls.Add(this.txtVerdunstungsfaktorU2);
            this.tabBefestigt2.Controls.Add(this.lblVerdunstungsfaktorU2);
            this.tabBefestigt2.Controls.Add(this.label5);
            this.tabBefestigt2.Controls.Add(this.txtMuldenverlustU2);
            this.tabBefestigt2.Controls.Add(this.lblMuldenverlustU2);
            this.tabBefestigt2.Controls.Add(this.groupBox2);
            this.tabBefestigt2.Controls.Add(this.txtBenetzungsverlustU2);
            this.tabBefestigt2.Controls.Add(this.label2);
            this.tabBefestigt2.Controls.Add(this.lblBenetzungsverlustU2);
            resources.ApplyResources(this.tabBefestigt2, "tabBefestigt2");
            this.tabBefestigt2.Name = "tabBefestigt2";
            this.tabBefestigt2.UseVisualStyleBackColor = true;
            // 
            // txtVerdunstungsfaktorU2
            // 
            resources.ApplyResources(this.txtVerdunstungsfaktorU2, "txtVerdunstungsfaktorU2");
            this.txtVerdunstungsfaktorU2.Name = "txtVerdunstungsfaktorU2";
            // 
            // lblVerdunstungsfaktorU2
            // 
            resources.ApplyResources(this.lblVerdunstungsfaktorU2, "lblVerdunstungsfaktorU2");
            this.lblVerdunstungsfaktorU2.Name = "lblVerdunstungsfaktorU2";
            this.toolTip1.SetToolTip(this.lblVerdunstungsfaktorU2, resources.GetString("lblVerdunstungsfaktorU2.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtMuldenverlustU2
            // 
            resources.ApplyResources(this.txtMuldenverlustU2, "txtMuldenverlustU2");
            this.txtMuldenverlustU2.Name = "txtMuldenverlustU2";
            // 
            // lblMuldenverlustU2
            // 
            resources.ApplyResources(this.lblMuldenverlustU2, "lblMuldenverlustU2");
            this.lblMuldenverlustU2.Name = "lblMuldenverlustU2";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.txtAbflusswirksamerAnteilEndeU2);
            this.groupBox2.Controls.Add(this.lblAbflusswirksamerAnteilEndeU2);
            this.groupBox2.Controls.Add(this.txtAbflusswirksamerAnteilAnfU2);
            this.groupBox2.Controls.Add(this.lblAbflusswirksamerAnteilAnfU2);
            this.groupBox2.Controls.Add(this.lblMuldenauffuellgradU2);
            this.groupBox2.Controls.Add(this.txtMuldenauffuellgradU2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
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
            // txtAbflusswirksamerAnteilEndeU2
            // 
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeU2, "txtAbflusswirksamerAnteilEndeU2");
            this.txtAbflusswirksamerAnteilEndeU2.Name = "txtAbflusswirksamerAnteilEndeU2";
            // 
            // lblAbflusswirksamerAnteilEndeU2
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeU2, "lblAbflusswirksamerAnteilEndeU2");
            this.lblAbflusswirksamerAnteilEndeU2.Name = "lblAbflusswirksamerAnteilEndeU2";
            // 
            // txtAbflusswirksamerAnteilAnfU2
            // 
            resources.ApplyResources(this.txtAbflusswirksamerAnteilAnfU2, "txtAbflusswirksamerAnteilAnfU2");
            this.txtAbflusswirksamerAnteilAnfU2.Name = "txtAbflusswirksamerAnteilAnfU2";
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
            // txtMuldenauffuellgradU2
            // 
            resources.ApplyResources(this.txtMuldenauffuellgradU2, "txtMuldenauffuellgradU2");
            this.txtMuldenauffuellgradU2.Name = "txtMuldenauffuellgradU2";
            // 
            // txtBenetzungsverlustU2
            // 
            resources.ApplyResources(this.txtBenetzungsverlustU2, "txtBenetzungsverlustU2");
            this.txtBenetzungsverlustU2.Name = "txtBenetzungsverlustU2";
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
            this.tabUnbefestigt2.Controls.Add(this.label16);
            this.tabUnbefestigt2.Controls.Add(this.label15);
            this.tabUnbefestigt2.Controls.Add(this.cbBodenklasseD2);
            this.tabUnbefestigt2.Controls.Add(this.lblBodenklasseD2);
            this.tabUnbefestigt2.Controls.Add(this.txtMuldenverlustD2);
            this.tabUnbefestigt2.Controls.Add(this.lblMuldenverlustD2);
            this.tabUnbefestigt2.Controls.Add(this.txtAbflusswirksamerAnteilEndeD2);
            this.tabUnbefestigt2.Controls.Add(this.lblAbflusswirksamerAnteilEndeD2);
            resources.ApplyResources(this.tabUnbefestigt2, "tabUnbefestigt2");
            this.tabUnbefestigt2.Name = "tabUnbefestigt2";
            this.tabUnbefestigt2.UseVisualStyleBackColor = true;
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
            // txtMuldenverlustD2
            // 
            resources.ApplyResources(this.txtMuldenverlustD2, "txtMuldenverlustD2");
            this.txtMuldenverlustD2.Name = "txtMuldenverlustD2";
            // 
            // lblMuldenverlustD2
            // 
            resources.ApplyResources(this.lblMuldenverlustD2, "lblMuldenverlustD2");
            this.lblMuldenverlustD2.Name = "lblMuldenverlustD2";
            // 
            // txtAbflusswirksamerAnteilEndeD2
            // 
            resources.ApplyResources(this.txtAbflusswirksamerAnteilEndeD2, "txtAbflusswirksamerAnteilEndeD2");
            this.txtAbflusswirksamerAnteilEndeD2.Name = "txtAbflusswirksamerAnteilEndeD2";
            // 
            // lblAbflusswirksamerAnteilEndeD2
            // 
            resources.ApplyResources(this.lblAbflusswirksamerAnteilEndeD2, "lblAbflusswirksamerAnteilEndeD2");
            this.lblAbflusswirksamerAnteilEndeD2.Name = "lblAbflusswirksamerAnteilEndeD2";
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
