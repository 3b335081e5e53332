namespace Evdania.Gips
{
    partial class FrmHaltungsstrang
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHaltungsstrang));
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblDurchmesser = new System.Windows.Forms.Label();
            this.mtbDurchmesser = new System.Windows.Forms.MaskedTextBox();
            this.grpNaming = new System.Windows.Forms.GroupBox();
            this.mtbNamingSuffix = new System.Windows.Forms.MaskedTextBox();
            this.mtbNamingInfixStart = new System.Windows.Forms.MaskedTextBox();
            this.mtbNamingInfixInkrement = new System.Windows.Forms.MaskedTextBox();
            this.lblPostfix = new System.Windows.Forms.Label();
            this.lblInkrement = new System.Windows.Forms.Label();
            this.lblStartwert = new System.Windows.Forms.Label();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.mtbNamingPrefix = new System.Windows.Forms.MaskedTextBox();
            this.grpHaltungseigenschaften = new System.Windows.Forms.GroupBox();
            this.chkScheitelgleich = new System.Windows.Forms.CheckBox();
            this.chkHoehenmodellVerwenden = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblKanalart = new System.Windows.Forms.Label();
            this.cmboKanalart = new System.Windows.Forms.ComboBox();
            this.lblKonstSchachtabstand = new System.Windows.Forms.Label();
            this.chkRueckwaerts = new System.Windows.Forms.CheckBox();
            this.mtbKonstSchachtabstand = new System.Windows.Forms.MaskedTextBox();
            this.mtbEinbautiefe = new System.Windows.Forms.MaskedTextBox();
            this.mtbGefaelle = new System.Windows.Forms.MaskedTextBox();
            this.mtbSohlhoehe = new System.Windows.Forms.MaskedTextBox();
            this.lblEinbautiefe = new System.Windows.Forms.Label();
            this.lblSohlhoehe = new System.Windows.Forms.Label();
            this.lblGefaelle = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpErsterSchacht = new System.Windows.Forms.GroupBox();
            this.lblGewaehlterSchacht = new System.Windows.Forms.Label();
            this.btnPickSchacht = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpNaming.SuspendLayout();
            this.grpHaltungseigenschaften.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grpErsterSchacht.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblDurchmesser
            // 
            resources.ApplyResources(this.lblDurchmesser, "lblDurchmesser");
            this.lblDurchmesser.Name = "lblDurchmesser";
            // 
            // mtbDurchmesser
            // 
            resources.ApplyResources(this.mtbDurchmesser, "mtbDurchmesser");
            this.mtbDurchmesser.Name = "mtbDurchmesser";
            // 
            // grpNaming
            // 
            this.grpNaming.Controls.Add(this.mtbNamingSuffix);
            this.grpNaming.Controls.Add(this.mtbNamingInfixStart);
            this.grpNaming.Controls.Add(this.mtbNamingInfixInkrement);
            this.grpNaming.Controls.Add(this.lblPostfix);
            this.grpNaming.Controls.Add(this.lblInkrement);
            this.grpNaming.Controls.Add(this.lblStartwert);
            this.grpNaming.Controls.Add(this.lblPrefix);
            this.grpNaming.Controls.Add(this.mtbNamingPrefix);
            resources.ApplyResources(this.grpNaming, "grpNaming");
            this.grpNaming.Name = "grpNaming";
            this.grpNaming.TabStop = false;
            // 
            // mtbNamingSuffix
            // 
            resources.ApplyResources(this.mtbNamingSuffix, "mtbNamingSuffix");
            this.mtbNamingSuffix.Name = "mtbNamingSuffix";
            // 
            // mtbNamingInfixStart
            // 
            resources.ApplyResources(this.mtbNamingInfixStart, "mtbNamingInfixStart");
            this.mtbNamingInfixStart.Name = "mtbNamingInfixStart";
            // 
            // mtbNamingInfixInkrement
            // 
            resources.ApplyResources(this.mtbNamingInfixInkrement, "mtbNamingInfixInkrement");
            this.mtbNamingInfixInkrement.Name = "mtbNamingInfixInkrement";
            // 
            // lblPostfix
            // 
            resources.ApplyResources(this.lblPostfix, "lblPostfix");
            this.lblPostfix.Name = "lblPostfix";
            // 
            // lblInkrement
            // 
            resources.ApplyResources(this.lblInkrement, "lblInkrement");
            this.lblInkrement.Name = "lblInkrement";
            // 
            // lblStartwert
            // 
            resources.ApplyResources(this.lblStartwert, "lblStartwert");
            this.lblStartwert.Name = "lblStartwert";
            // 
            // lblPrefix
            // 
            resources.ApplyResources(this.lblPrefix, "lblPrefix");
            this.lblPrefix.Name = "lblPrefix";
            // 
            // mtbNamingPrefix
            // 
            resources.ApplyResources(this.mtbNamingPrefix, "mtbNamingPrefix");
            this.mtbNamingPrefix.Name = "mtbNamingPrefix";
            // 
            // grpHaltungseigenschaften
            // 
            this.grpHaltungseigenschaften.Controls.Add(this.chkScheitelgleich);
            this.grpHaltungseigenschaften.Controls.Add(this.chkHoehenmodellVerwenden);
            this.grpHaltungseigenschaften.Controls.Add(this.label6);
            this.grpHaltungseigenschaften.Controls.Add(this.label5);
            this.grpHaltungseigenschaften.Controls.Add(this.label4);
            this.grpHaltungseigenschaften.Controls.Add(this.label3);
            this.grpHaltungseigenschaften.Controls.Add(this.label2);
            this.grpHaltungseigenschaften.Controls.Add(this.lblKanalart);
            this.grpHaltungseigenschaften.Controls.Add(this.cmboKanalart);
            this.grpHaltungseigenschaften.Controls.Add(this.lblKonstSchachtabstand);
            this.grpHaltungseigenschaften.Controls.Add(this.chkRueckwaerts);
            this.grpHaltungseigenschaften.Controls.Add(this.mtbKonstSchachtabstand);
            this.grpHaltungseigenschaften.Controls.Add(this.mtbEinbautiefe);
            this.grpHaltungseigenschaften.Controls.Add(this.mtbGefaelle);
            this.grpHaltungseigenschaften.Controls.Add(this.mtbSohlhoehe);
            this.grpHaltungseigenschaften.Controls.Add(this.lblEinbautiefe);
            this.grpHaltungseigenschaften.Controls.Add(this.lblSohlhoehe);
            this.grpHaltungseigenschaften.Controls.Add(this.lblGefaelle);
            this.grpHaltungseigenschaften.Controls.Add(this.lblDurchmesser);
            this.grpHaltungseigenschaften.Controls.Add(this.mtbDurchmesser);
            resources.ApplyResources(this.grpHaltungseigenschaften, "grpHaltungseigenschaften");
            this.grpHaltungseigenschaften.Name = "grpHaltungseigenschaften";
            this.grpHaltungseigenschaften.TabStop = false;
            // 
            // chkScheitelgleich
            // 
            resources.ApplyResources(this.chkScheitelgleich, "chkScheitelgleich");
            this.chkScheitelgleich.Name = "chkScheitelgleich";
            this.chkScheitelgleich.UseVisualStyleBackColor = true;
            this.chkScheitelgleich.CheckedChanged += new System.EventHandler(this.chkScheitelgleich_CheckedChanged);
            // 
            // chkHoehenmodellVerwenden
            // 
            resources.ApplyResources(this.chkHoehenmodellVerwenden, "chkHoehenmodellVerwenden");
            this.chkHoehenmodellVerwenden.Name = "chkHoehenmodellVerwenden";
            this.toolTip1.SetToolTip(this.chkHoehenmodellVerwenden, resources.GetString("chkHoehenmodellVerwenden.ToolTip"));
            this.chkHoehenmodellVerwenden.UseVisualStyleBackColor = true;
            this.chkHoehenmodellVerwenden.CheckedChanged += new System.EventHandler(this.chkHoehenmodellVerwenden_CheckedChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblKanalart
            // 
            resources.ApplyResources(this.lblKanalart, "lblKanalart");
            this.lblKanalart.Name = "lblKanalart";
            // 
            // cmboKanalart
            // 
            this.cmboKanalart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboKanalart.FormattingEnabled = true;
            resources.ApplyResources(this.cmboKanalart, "cmboKanalart");
            this.cmboKanalart.Name = "cmboKanalart";
            // 
            // lblKonstSchachtabstand
            // 
            resources.ApplyResources(this.lblKonstSchachtabstand, "lblKonstSchachtabstand");
            this.lblKonstSchachtabstand.Name = "lblKonstSchachtabstand";
            // 
            // chkRueckwaerts
            // 
            resources.ApplyResources(this.chkRueckwaerts, "chkRueckwaerts");
            this.chkRueckwaerts.Name = "chkRueckwaerts";
            this.chkRueckwaerts.UseVisualStyleBackColor = true;
            this.chkRueckwaerts.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // mtbKonstSchachtabstand
            // 
            resources.ApplyResources(this.mtbKonstSchachtabstand, "mtbKonstSchachtabstand");
            this.mtbKonstSchachtabstand.Name = "mtbKonstSchachtabstand";
            // 
            // mtbEinbautiefe
            // 
            resources.ApplyResources(this.mtbEinbautiefe, "mtbEinbautiefe");
            this.mtbEinbautiefe.Name = "mtbEinbautiefe";
            // 
            // mtbGefaelle
            // 
            resources.ApplyResources(this.mtbGefaelle, "mtbGefaelle");
            this.mtbGefaelle.Name = "mtbGefaelle";
            // 
            // mtbSohlhoehe
            // 
            resources.ApplyResources(this.mtbSohlhoehe, "mtbSohlhoehe");
            this.mtbSohlhoehe.Name = "mtbSohlhoehe";
            // 
            // lblEinbautiefe
            // 
            resources.ApplyResources(this.lblEinbautiefe, "lblEinbautiefe");
            this.lblEinbautiefe.Name = "lblEinbautiefe";
            // 
            // lblSohlhoehe
            // 
            resources.ApplyResources(this.lblSohlhoehe, "lblSohlhoehe");
            this.lblSohlhoehe.Name = "lblSohlhoehe";
            // 
            // lblGefaelle
            // 
            resources.ApplyResources(this.lblGefaelle, "lblGefaelle");
            this.lblGefaelle.Name = "lblGefaelle";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // grpErsterSchacht
            // 
            this.grpErsterSchacht.Controls.Add(this.lblGewaehlterSchacht);
            this.grpErsterSchacht.Controls.Add(this.btnPickSchacht);
            this.grpErsterSchacht.Controls.Add(this.label1);
            resources.ApplyResources(this.grpErsterSchacht, "grpErsterSchacht");
            this.grpErsterSchacht.Name = "grpErsterSchacht";
            this.grpErsterSchacht.TabStop = false;
            // 
            // lblGewaehlterSchacht
            // 
            resources.ApplyResources(this.lblGewaehlterSchacht, "lblGewaehlterSchacht");
            this.lblGewaehlterSchacht.Name = "lblGewaehlterSchacht";
            // 
            // btnPickSchacht
            // 
            resources.ApplyResources(this.btnPickSchacht, "btnPickSchacht");
            this.btnPickSchacht.Name = "btnPickSchacht";
            this.btnPickSchacht.UseVisualStyleBackColor = true;
            this.btnPickSchacht.Click += new System.EventHandler(this.btnPickSchacht_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmHaltungsstrang
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpErsterSchacht);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpHaltungseigenschaften);
            this.Controls.Add(this.grpNaming);
            this.Controls.Add(this.btnHelp);
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHaltungsstrang";
            this.grpNaming.ResumeLayout(false);
            this.grpNaming.PerformLayout();
            this.grpHaltungseigenschaften.ResumeLayout(false);
            this.grpHaltungseigenschaften.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grpErsterSchacht.ResumeLayout(false);
            this.grpErsterSchacht.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblDurchmesser;
        private System.Windows.Forms.MaskedTextBox mtbDurchmesser;
        private System.Windows.Forms.GroupBox grpNaming;
        private System.Windows.Forms.GroupBox grpHaltungseigenschaften;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblEinbautiefe;
        private System.Windows.Forms.Label lblSohlhoehe;
        private System.Windows.Forms.Label lblGefaelle;
        private System.Windows.Forms.MaskedTextBox mtbNamingSuffix;
        private System.Windows.Forms.MaskedTextBox mtbNamingInfixStart;
        private System.Windows.Forms.MaskedTextBox mtbNamingInfixInkrement;
        private System.Windows.Forms.Label lblPostfix;
        private System.Windows.Forms.Label lblInkrement;
        private System.Windows.Forms.Label lblStartwert;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.MaskedTextBox mtbNamingPrefix;
        private System.Windows.Forms.MaskedTextBox mtbKonstSchachtabstand;
        private System.Windows.Forms.Label lblKonstSchachtabstand;
        private System.Windows.Forms.MaskedTextBox mtbEinbautiefe;
        private System.Windows.Forms.MaskedTextBox mtbGefaelle;
        private System.Windows.Forms.MaskedTextBox mtbSohlhoehe;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox chkRueckwaerts;
        private System.Windows.Forms.GroupBox grpErsterSchacht;
        private System.Windows.Forms.ComboBox cmboKanalart;
        private System.Windows.Forms.Label lblKanalart;
        private System.Windows.Forms.Button btnPickSchacht;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGewaehlterSchacht;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.CheckBox chkHoehenmodellVerwenden;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkScheitelgleich;
    }
}
