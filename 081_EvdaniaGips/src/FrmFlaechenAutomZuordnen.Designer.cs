namespace Evdania.Gips
{
	partial class FrmFlaechenAutomZuordnen
	{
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaechenAutomZuordnen));
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.grpEingabe = new System.Windows.Forms.GroupBox();
            this.chkFlaechenBefGrad = new System.Windows.Forms.CheckBox();
            this.chkFlurstuecke = new System.Windows.Forms.CheckBox();
            this.chkGewaesserflächen = new System.Windows.Forms.CheckBox();
            this.chkStrassenflaechen = new System.Windows.Forms.CheckBox();
            this.chkGruenflächen = new System.Windows.Forms.CheckBox();
            this.chkGebaeudeflaechen = new System.Windows.Forms.CheckBox();
            this.grpZuweisung = new System.Windows.Forms.GroupBox();
            this.chkNurUnzugeordnete = new System.Windows.Forms.CheckBox();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkRW = new System.Windows.Forms.CheckBox();
            this.chkSW = new System.Windows.Forms.CheckBox();
            this.chkMW = new System.Windows.Forms.CheckBox();
            this.lblGruppen = new System.Windows.Forms.Label();
            this.cmbGruppen = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.grpEingabe.SuspendLayout();
            this.grpZuweisung.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Checked = true;
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDown1
            // 
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // grpEingabe
            // 
            this.grpEingabe.Controls.Add(this.chkFlaechenBefGrad);
            this.grpEingabe.Controls.Add(this.chkFlurstuecke);
            this.grpEingabe.Controls.Add(this.chkGewaesserflächen);
            this.grpEingabe.Controls.Add(this.chkStrassenflaechen);
            this.grpEingabe.Controls.Add(this.chkGruenflächen);
            this.grpEingabe.Controls.Add(this.chkGebaeudeflaechen);
            resources.ApplyResources(this.grpEingabe, "grpEingabe");
            this.grpEingabe.Name = "grpEingabe";
            this.grpEingabe.TabStop = false;
            // 
            // chkFlaechenBefGrad
            // 
            resources.ApplyResources(this.chkFlaechenBefGrad, "chkFlaechenBefGrad");
            this.chkFlaechenBefGrad.Name = "chkFlaechenBefGrad";
            this.chkFlaechenBefGrad.UseVisualStyleBackColor = true;
            // 
            // chkFlurstuecke
            // 
            resources.ApplyResources(this.chkFlurstuecke, "chkFlurstuecke");
            this.chkFlurstuecke.Name = "chkFlurstuecke";
            this.chkFlurstuecke.UseVisualStyleBackColor = true;
            // 
            // chkGewaesserflächen
            // 
            resources.ApplyResources(this.chkGewaesserflächen, "chkGewaesserflächen");
            this.chkGewaesserflächen.Name = "chkGewaesserflächen";
            this.chkGewaesserflächen.UseVisualStyleBackColor = true;
            // 
            // chkStrassenflaechen
            // 
            resources.ApplyResources(this.chkStrassenflaechen, "chkStrassenflaechen");
            this.chkStrassenflaechen.Name = "chkStrassenflaechen";
            this.chkStrassenflaechen.UseVisualStyleBackColor = true;
            // 
            // chkGruenflächen
            // 
            resources.ApplyResources(this.chkGruenflächen, "chkGruenflächen");
            this.chkGruenflächen.Name = "chkGruenflächen";
            this.chkGruenflächen.UseVisualStyleBackColor = true;
            // 
            // chkGebaeudeflaechen
            // 
            resources.ApplyResources(this.chkGebaeudeflaechen, "chkGebaeudeflaechen");
            this.chkGebaeudeflaechen.Checked = true;
            this.chkGebaeudeflaechen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGebaeudeflaechen.Name = "chkGebaeudeflaechen";
            this.chkGebaeudeflaechen.UseVisualStyleBackColor = true;
            // 
            // grpZuweisung
            // 
            this.grpZuweisung.Controls.Add(this.lblGruppen);
            this.grpZuweisung.Controls.Add(this.cmbGruppen);
            this.grpZuweisung.Controls.Add(this.chkNurUnzugeordnete);
            this.grpZuweisung.Controls.Add(this.chkTransport);
            this.grpZuweisung.Controls.Add(this.label2);
            this.grpZuweisung.Controls.Add(this.chkRW);
            this.grpZuweisung.Controls.Add(this.chkSW);
            this.grpZuweisung.Controls.Add(this.chkMW);
            this.grpZuweisung.Controls.Add(this.radioButton2);
            this.grpZuweisung.Controls.Add(this.label1);
            this.grpZuweisung.Controls.Add(this.numericUpDown1);
            resources.ApplyResources(this.grpZuweisung, "grpZuweisung");
            this.grpZuweisung.Name = "grpZuweisung";
            this.grpZuweisung.TabStop = false;
            // 
            // chkNurUnzugeordnete
            // 
            resources.ApplyResources(this.chkNurUnzugeordnete, "chkNurUnzugeordnete");
            this.chkNurUnzugeordnete.Checked = true;
            this.chkNurUnzugeordnete.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNurUnzugeordnete.Name = "chkNurUnzugeordnete";
            this.chkNurUnzugeordnete.UseVisualStyleBackColor = true;
            // 
            // chkTransport
            // 
            resources.ApplyResources(this.chkTransport, "chkTransport");
            this.chkTransport.Checked = true;
            this.chkTransport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkRW
            // 
            resources.ApplyResources(this.chkRW, "chkRW");
            this.chkRW.Checked = true;
            this.chkRW.CheckState = System.Windows.Forms.CheckState.Checked;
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
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // cmbGruppen
            // 
            this.cmbGruppen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGruppen.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGruppen, "cmbGruppen");
            this.cmbGruppen.Name = "cmbGruppen";
            // 
            // FrmFlaechenAutomZuordnen
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpZuweisung);
            this.Controls.Add(this.grpEingabe);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlaechenAutomZuordnen";
            this.Load += new System.EventHandler(this.FrmFlaechenAutomZuordnen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.grpEingabe.ResumeLayout(false);
            this.grpEingabe.PerformLayout();
            this.grpZuweisung.ResumeLayout(false);
            this.grpZuweisung.PerformLayout();
            this.ResumeLayout(false);
        }

		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.GroupBox grpEingabe;
		private System.Windows.Forms.GroupBox grpZuweisung;
		private System.Windows.Forms.CheckBox chkGewaesserflächen;
		private System.Windows.Forms.CheckBox chkStrassenflaechen;
		private System.Windows.Forms.CheckBox chkGruenflächen;
		private System.Windows.Forms.CheckBox chkGebaeudeflaechen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkRW;
		private System.Windows.Forms.CheckBox chkSW;
		private System.Windows.Forms.CheckBox chkMW;
		private System.Windows.Forms.CheckBox chkFlaechenBefGrad;
		private System.Windows.Forms.CheckBox chkFlurstuecke;
		private System.Windows.Forms.CheckBox chkTransport;
		private System.Windows.Forms.CheckBox chkNurUnzugeordnete;
		private System.Windows.Forms.Label lblGruppen;
		private System.Windows.Forms.ComboBox cmbGruppen;
	}
}
