namespace Gips.Start
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.lblInfoAutoCADVersionen = new System.Windows.Forms.Label();
            this.lblAutoCADInfo2 = new System.Windows.Forms.Label();
            this.lblBricsCAD1 = new System.Windows.Forms.Label();
            this.grpStartOptionen = new System.Windows.Forms.GroupBox();
            this.chkBearbeiten = new System.Windows.Forms.CheckBox();
            this.chkAlsStandardSetzen = new System.Windows.Forms.CheckBox();
            this.lblCommands = new System.Windows.Forms.Label();
            this.txtCommand2 = new System.Windows.Forms.TextBox();
            this.txtCommand1 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.txtParameter1 = new System.Windows.Forms.TextBox();
            this.txtRegKey = new System.Windows.Forms.TextBox();
            this.txtRegPathVerzeichnis = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblParameter = new System.Windows.Forms.Label();
            this.lblRegKey = new System.Windows.Forms.Label();
            this.lblRegPath = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.rdZuruecksetzen = new System.Windows.Forms.RadioButton();
            this.rdNeueStartoption = new System.Windows.Forms.RadioButton();
            this.rdProgrammAuswaehlen = new System.Windows.Forms.RadioButton();
            this.rdAutomatischeProgrammwahl = new System.Windows.Forms.RadioButton();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnAbbrechen = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ErweiterteOptionenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.grpStartOptionen.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblInfoAutoCADVersionen
            // 
            resources.ApplyResources(this.lblInfoAutoCADVersionen, "lblInfoAutoCADVersionen");
            this.lblInfoAutoCADVersionen.Name = "lblInfoAutoCADVersionen";
            // 
            // lblAutoCADInfo2
            // 
            resources.ApplyResources(this.lblAutoCADInfo2, "lblAutoCADInfo2");
            this.lblAutoCADInfo2.Name = "lblAutoCADInfo2";
            // 
            // lblBricsCAD1
            // 
            resources.ApplyResources(this.lblBricsCAD1, "lblBricsCAD1");
            this.lblBricsCAD1.Name = "lblBricsCAD1";
            // 
            // grpStartOptionen
            // 
            resources.ApplyResources(this.grpStartOptionen, "grpStartOptionen");
            this.grpStartOptionen.Controls.Add(this.chkBearbeiten);
            this.grpStartOptionen.Controls.Add(this.chkAlsStandardSetzen);
            this.grpStartOptionen.Controls.Add(this.lblCommands);
            this.grpStartOptionen.Controls.Add(this.txtCommand2);
            this.grpStartOptionen.Controls.Add(this.txtCommand1);
            this.grpStartOptionen.Controls.Add(this.textBox3);
            this.grpStartOptionen.Controls.Add(this.label2);
            this.grpStartOptionen.Controls.Add(this.textBox2);
            this.grpStartOptionen.Controls.Add(this.textBox1);
            this.grpStartOptionen.Controls.Add(this.txtParameter1);
            this.grpStartOptionen.Controls.Add(this.txtRegKey);
            this.grpStartOptionen.Controls.Add(this.txtRegPathVerzeichnis);
            this.grpStartOptionen.Controls.Add(this.txtName);
            this.grpStartOptionen.Controls.Add(this.lblParameter);
            this.grpStartOptionen.Controls.Add(this.lblRegKey);
            this.grpStartOptionen.Controls.Add(this.lblRegPath);
            this.grpStartOptionen.Controls.Add(this.lblName);
            this.grpStartOptionen.Controls.Add(this.comboBox1);
            this.grpStartOptionen.Controls.Add(this.rdZuruecksetzen);
            this.grpStartOptionen.Controls.Add(this.rdNeueStartoption);
            this.grpStartOptionen.Controls.Add(this.rdProgrammAuswaehlen);
            this.grpStartOptionen.Controls.Add(this.rdAutomatischeProgrammwahl);
            this.grpStartOptionen.Name = "grpStartOptionen";
            this.grpStartOptionen.TabStop = false;
            // 
            // chkBearbeiten
            // 
            resources.ApplyResources(this.chkBearbeiten, "chkBearbeiten");
            this.chkBearbeiten.Name = "chkBearbeiten";
            this.chkBearbeiten.Tag = "Extended";
            this.chkBearbeiten.UseVisualStyleBackColor = true;
            // 
            // chkAlsStandardSetzen
            // 
            resources.ApplyResources(this.chkAlsStandardSetzen, "chkAlsStandardSetzen");
            this.chkAlsStandardSetzen.Name = "chkAlsStandardSetzen";
            this.chkAlsStandardSetzen.UseVisualStyleBackColor = true;
            // 
            // lblCommands
            // 
            resources.ApplyResources(this.lblCommands, "lblCommands");
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Tag = "Extended";
            // 
            // txtCommand2
            // 
            resources.ApplyResources(this.txtCommand2, "txtCommand2");
            this.txtCommand2.Name = "txtCommand2";
            this.txtCommand2.Tag = "Extended";
            // 
            // txtCommand1
            // 
            resources.ApplyResources(this.txtCommand1, "txtCommand1");
            this.txtCommand1.Name = "txtCommand1";
            this.txtCommand1.Tag = "Extended";
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.Tag = "Extended";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Tag = "Extended";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.Tag = "Extended";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.Tag = "Extended";
            // 
            // txtParameter1
            // 
            resources.ApplyResources(this.txtParameter1, "txtParameter1");
            this.txtParameter1.Name = "txtParameter1";
            this.txtParameter1.Tag = "Extended";
            // 
            // txtRegKey
            // 
            resources.ApplyResources(this.txtRegKey, "txtRegKey");
            this.txtRegKey.Name = "txtRegKey";
            this.txtRegKey.Tag = "Extended";
            // 
            // txtRegPathVerzeichnis
            // 
            resources.ApplyResources(this.txtRegPathVerzeichnis, "txtRegPathVerzeichnis");
            this.txtRegPathVerzeichnis.Name = "txtRegPathVerzeichnis";
            this.txtRegPathVerzeichnis.Tag = "Extended";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Tag = "Extended";
            // 
            // lblParameter
            // 
            resources.ApplyResources(this.lblParameter, "lblParameter");
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Tag = "Extended";
            // 
            // lblRegKey
            // 
            resources.ApplyResources(this.lblRegKey, "lblRegKey");
            this.lblRegKey.Name = "lblRegKey";
            this.lblRegKey.Tag = "Extended";
            // 
            // lblRegPath
            // 
            resources.ApplyResources(this.lblRegPath, "lblRegPath");
            this.lblRegPath.Name = "lblRegPath";
            this.lblRegPath.Tag = "Extended";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            this.lblName.Tag = "Extended";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            // 
            // rdZuruecksetzen
            // 
            resources.ApplyResources(this.rdZuruecksetzen, "rdZuruecksetzen");
            this.rdZuruecksetzen.Name = "rdZuruecksetzen";
            this.rdZuruecksetzen.UseVisualStyleBackColor = true;
            // 
            // rdNeueStartoption
            // 
            resources.ApplyResources(this.rdNeueStartoption, "rdNeueStartoption");
            this.rdNeueStartoption.Name = "rdNeueStartoption";
            this.rdNeueStartoption.Tag = "Extended";
            this.rdNeueStartoption.UseVisualStyleBackColor = true;
            // 
            // rdProgrammAuswaehlen
            // 
            resources.ApplyResources(this.rdProgrammAuswaehlen, "rdProgrammAuswaehlen");
            this.rdProgrammAuswaehlen.Name = "rdProgrammAuswaehlen";
            this.rdProgrammAuswaehlen.UseVisualStyleBackColor = true;
            // 
            // rdAutomatischeProgrammwahl
            // 
            resources.ApplyResources(this.rdAutomatischeProgrammwahl, "rdAutomatischeProgrammwahl");
            this.rdAutomatischeProgrammwahl.Checked = true;
            this.rdAutomatischeProgrammwahl.Name = "rdAutomatischeProgrammwahl";
            this.rdAutomatischeProgrammwahl.TabStop = true;
            this.rdAutomatischeProgrammwahl.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
            this.btnAbbrechen.Name = "btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ErweiterteOptionenToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // ErweiterteOptionenToolStripMenuItem
            // 
            this.ErweiterteOptionenToolStripMenuItem.Name = "ErweiterteOptionenToolStripMenuItem";
            resources.ApplyResources(this.ErweiterteOptionenToolStripMenuItem, "ErweiterteOptionenToolStripMenuItem");
            this.ErweiterteOptionenToolStripMenuItem.Click += new System.EventHandler(this.ErweiterteOptionenToolStripMenuItem_Click);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.btnAbbrechen);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.grpStartOptionen);
            this.Controls.Add(this.lblBricsCAD1);
            this.Controls.Add(this.lblAutoCADInfo2);
            this.Controls.Add(this.lblInfoAutoCADVersionen);
            this.Controls.Add(this.label1);
            this.Name = "FrmMain";
            this.grpStartOptionen.ResumeLayout(false);
            this.grpStartOptionen.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblInfoAutoCADVersionen;
        private System.Windows.Forms.Label lblAutoCADInfo2;
        private System.Windows.Forms.Label lblBricsCAD1;
        private System.Windows.Forms.GroupBox grpStartOptionen;
        private System.Windows.Forms.TextBox txtParameter1;
        private System.Windows.Forms.TextBox txtRegKey;
        private System.Windows.Forms.TextBox txtRegPathVerzeichnis;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblParameter;
        private System.Windows.Forms.Label lblRegKey;
        private System.Windows.Forms.Label lblRegPath;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton rdNeueStartoption;
        private System.Windows.Forms.RadioButton rdProgrammAuswaehlen;
        private System.Windows.Forms.RadioButton rdAutomatischeProgrammwahl;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label lblCommands;
        private System.Windows.Forms.TextBox txtCommand2;
        private System.Windows.Forms.TextBox txtCommand1;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkAlsStandardSetzen;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.CheckBox chkBearbeiten;
        private System.Windows.Forms.RadioButton rdZuruecksetzen;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnAbbrechen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ErweiterteOptionenToolStripMenuItem;
    }
}
