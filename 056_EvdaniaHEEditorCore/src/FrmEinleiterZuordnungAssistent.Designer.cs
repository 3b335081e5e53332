namespace Evdania.HE_Editor.Core
{
    partial class FrmEinleiterZuordnungAssistent
    {
        
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Button btnHelp;
        internal System.Windows.Forms.Button btnSchließen;
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkOverrideZuordnungen;
        private System.Windows.Forms.Label lblOverrideZuordnungen;
        private System.Windows.Forms.NumericUpDown numMaxDist;
        private System.Windows.Forms.Label lblMaxDist;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkRW;
        private System.Windows.Forms.CheckBox chkSW;
        private System.Windows.Forms.CheckBox chkMW;
        private System.Windows.Forms.Label lblKanalarten;
        private System.Windows.Forms.ComboBox cmboGrpEEL;
        private System.Windows.Forms.ComboBox cmboGrpHaltung;
        private System.Windows.Forms.Label lblGrpEEL;
        private System.Windows.Forms.Label lblGrpHaltungen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmboHerkunft;
        private System.Windows.Forms.Label lblHerkunft;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.Label lblTransport;
        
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinleiterZuordnungAssistent));
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkOverrideZuordnungen = new System.Windows.Forms.CheckBox();
            this.lblOverrideZuordnungen = new System.Windows.Forms.Label();
            this.numMaxDist = new System.Windows.Forms.NumericUpDown();
            this.lblMaxDist = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.lblTransport = new System.Windows.Forms.Label();
            this.chkRW = new System.Windows.Forms.CheckBox();
            this.chkSW = new System.Windows.Forms.CheckBox();
            this.chkMW = new System.Windows.Forms.CheckBox();
            this.lblKanalarten = new System.Windows.Forms.Label();
            this.cmboGrpHaltung = new System.Windows.Forms.ComboBox();
            this.lblGrpHaltungen = new System.Windows.Forms.Label();
            this.cmboGrpEEL = new System.Windows.Forms.ComboBox();
            this.lblGrpEEL = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnSchließen = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmboHerkunft = new System.Windows.Forms.ComboBox();
            this.lblHerkunft = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDist)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.chkOverrideZuordnungen);
            this.groupBox2.Controls.Add(this.lblOverrideZuordnungen);
            this.groupBox2.Controls.Add(this.numMaxDist);
            this.groupBox2.Controls.Add(this.lblMaxDist);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkOverrideZuordnungen
            // 
            resources.ApplyResources(this.chkOverrideZuordnungen, "chkOverrideZuordnungen");
            this.chkOverrideZuordnungen.Name = "chkOverrideZuordnungen";
            this.chkOverrideZuordnungen.UseVisualStyleBackColor = true;
            // 
            // lblOverrideZuordnungen
            // 
            resources.ApplyResources(this.lblOverrideZuordnungen, "lblOverrideZuordnungen");
            this.lblOverrideZuordnungen.Name = "lblOverrideZuordnungen";
            // 
            // numMaxDist
            // 
            resources.ApplyResources(this.numMaxDist, "numMaxDist");
            this.numMaxDist.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numMaxDist.Name = "numMaxDist";
            this.numMaxDist.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblMaxDist
            // 
            resources.ApplyResources(this.lblMaxDist, "lblMaxDist");
            this.lblMaxDist.Name = "lblMaxDist";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkTransport);
            this.groupBox1.Controls.Add(this.lblTransport);
            this.groupBox1.Controls.Add(this.chkRW);
            this.groupBox1.Controls.Add(this.chkSW);
            this.groupBox1.Controls.Add(this.chkMW);
            this.groupBox1.Controls.Add(this.lblKanalarten);
            this.groupBox1.Controls.Add(this.cmboGrpHaltung);
            this.groupBox1.Controls.Add(this.lblGrpHaltungen);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkTransport
            // 
            resources.ApplyResources(this.chkTransport, "chkTransport");
            this.chkTransport.Checked = true;
            this.chkTransport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.UseVisualStyleBackColor = true;
            // 
            // lblTransport
            // 
            resources.ApplyResources(this.lblTransport, "lblTransport");
            this.lblTransport.Name = "lblTransport";
            // 
            // chkRW
            // 
            resources.ApplyResources(this.chkRW, "chkRW");
            this.chkRW.Name = "chkRW";
            this.chkRW.UseVisualStyleBackColor = true;
            // 
            // chkSW
            // 
            resources.ApplyResources(this.chkSW, "chkSW");
            this.chkSW.Checked = true;
            this.chkSW.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSW.Name = "chkSW";
            this.chkSW.UseVisualStyleBackColor = true;
            // 
            // chkMW
            // 
            resources.ApplyResources(this.chkMW, "chkMW");
            this.chkMW.Checked = true;
            this.chkMW.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMW.Name = "chkMW";
            this.chkMW.UseVisualStyleBackColor = true;
            // 
            // lblKanalarten
            // 
            resources.ApplyResources(this.lblKanalarten, "lblKanalarten");
            this.lblKanalarten.Name = "lblKanalarten";
            // 
            // cmboGrpHaltung
            // 
            this.cmboGrpHaltung.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboGrpHaltung.FormattingEnabled = true;
            resources.ApplyResources(this.cmboGrpHaltung, "cmboGrpHaltung");
            this.cmboGrpHaltung.Name = "cmboGrpHaltung";
            // 
            // lblGrpHaltungen
            // 
            resources.ApplyResources(this.lblGrpHaltungen, "lblGrpHaltungen");
            this.lblGrpHaltungen.Name = "lblGrpHaltungen";
            // 
            // cmboGrpEEL
            // 
            this.cmboGrpEEL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboGrpEEL.FormattingEnabled = true;
            resources.ApplyResources(this.cmboGrpEEL, "cmboGrpEEL");
            this.cmboGrpEEL.Name = "cmboGrpEEL";
            // 
            // lblGrpEEL
            // 
            resources.ApplyResources(this.lblGrpEEL, "lblGrpEEL");
            this.lblGrpEEL.Name = "lblGrpEEL";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnSchließen
            // 
            this.btnSchließen.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnSchließen, "btnSchließen");
            this.btnSchließen.Name = "btnSchließen";
            this.btnSchließen.UseVisualStyleBackColor = true;
            this.btnSchließen.Click += new System.EventHandler(this.btnSchließen_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmboHerkunft);
            this.groupBox3.Controls.Add(this.lblHerkunft);
            this.groupBox3.Controls.Add(this.lblGrpEEL);
            this.groupBox3.Controls.Add(this.cmboGrpEEL);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // cmboHerkunft
            // 
            this.cmboHerkunft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmboHerkunft.FormattingEnabled = true;
            resources.ApplyResources(this.cmboHerkunft, "cmboHerkunft");
            this.cmboHerkunft.Name = "cmboHerkunft";
            // 
            // lblHerkunft
            // 
            resources.ApplyResources(this.lblHerkunft, "lblHerkunft");
            this.lblHerkunft.Name = "lblHerkunft";
            // 
            // FrmEinleiterZuordnungAssistent
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnSchließen;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnSchließen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmEinleiterZuordnungAssistent";
            this.Shown += new System.EventHandler(this.FrmEinleiterAssistent_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxDist)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        
        #endregion
    }
}
