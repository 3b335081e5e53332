namespace Evdania.Front
{
    partial class FrmSimulationsStart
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSimulationsStart));
            lblSimArt = new System.Windows.Forms.Label();
            cmbSimArt = new System.Windows.Forms.ComboBox();
            lblHyspar = new System.Windows.Forms.Label();
            cmbHyspar = new System.Windows.Forms.ComboBox();
            gbInfos = new System.Windows.Forms.GroupBox();
            txtBoxInfo = new System.Windows.Forms.TextBox();
            cmdHelp = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            cmdOk = new System.Windows.Forms.Button();
            cmbExtpar = new System.Windows.Forms.ComboBox();
            lblExtpar = new System.Windows.Forms.Label();
            lblParameterdatei = new System.Windows.Forms.Label();
            cmdSelectParameterdatei = new System.Windows.Forms.Button();
            txtParameterdatei = new System.Windows.Forms.TextBox();
            chkWarten = new System.Windows.Forms.CheckBox();
            chkShowWindowOnStart = new System.Windows.Forms.CheckBox();
            cmbZebpar = new System.Windows.Forms.ComboBox();
            lblZebpar = new System.Windows.Forms.Label();
            chkOnlyBatch = new System.Windows.Forms.CheckBox();
            panBatchfields = new System.Windows.Forms.Panel();
            lblBatchdatei = new System.Windows.Forms.Label();
            cmdBatchdatei = new System.Windows.Forms.Button();
            txtBatchdatei = new System.Windows.Forms.TextBox();
            cmdOpen = new System.Windows.Forms.Button();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            gbInfos.SuspendLayout();
            panBatchfields.SuspendLayout();
            SuspendLayout();
            // 
            // lblSimArt
            // 
            resources.ApplyResources(lblSimArt, "lblSimArt");
            lblSimArt.Name = "lblSimArt";
            // 
            // cmbSimArt
            // 
            cmbSimArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSimArt.FormattingEnabled = true;
            resources.ApplyResources(cmbSimArt, "cmbSimArt");
            cmbSimArt.Name = "cmbSimArt";
            cmbSimArt.SelectedIndexChanged += cmbSimArt_SelectedIndexChanged;
            // 
            // lblHyspar
            // 
            resources.ApplyResources(lblHyspar, "lblHyspar");
            lblHyspar.Name = "lblHyspar";
            // 
            // cmbHyspar
            // 
            cmbHyspar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbHyspar.FormattingEnabled = true;
            resources.ApplyResources(cmbHyspar, "cmbHyspar");
            cmbHyspar.Name = "cmbHyspar";
            cmbHyspar.Sorted = true;
            cmbHyspar.SelectedIndexChanged += cmbPar_SelectedIndexChanged;
            // 
            // gbInfos
            // 
            resources.ApplyResources(gbInfos, "gbInfos");
            gbInfos.Controls.Add(txtBoxInfo);
            gbInfos.Name = "gbInfos";
            gbInfos.TabStop = false;
            // 
            // txtBoxInfo
            // 
            resources.ApplyResources(txtBoxInfo, "txtBoxInfo");
            txtBoxInfo.BackColor = System.Drawing.SystemColors.Control;
            txtBoxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            txtBoxInfo.Name = "txtBoxInfo";
            // 
            // cmdHelp
            // 
            resources.ApplyResources(cmdHelp, "cmdHelp");
            cmdHelp.Name = "cmdHelp";
            cmdHelp.UseVisualStyleBackColor = true;
            cmdHelp.Click += cmdHelp_Click;
            // 
            // cmdCancel
            // 
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.Click += cmdCancel_Click;
            // 
            // cmdOk
            // 
            resources.ApplyResources(cmdOk, "cmdOk");
            cmdOk.Name = "cmdOk";
            cmdOk.UseVisualStyleBackColor = true;
            cmdOk.Click += cmdOk_Click;
            // 
            // cmbExtpar
            // 
            cmbExtpar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbExtpar.FormattingEnabled = true;
            resources.ApplyResources(cmbExtpar, "cmbExtpar");
            cmbExtpar.Name = "cmbExtpar";
            cmbExtpar.Sorted = true;
            cmbExtpar.SelectedIndexChanged += cmbPar_SelectedIndexChanged;
            // 
            // lblExtpar
            // 
            resources.ApplyResources(lblExtpar, "lblExtpar");
            lblExtpar.Name = "lblExtpar";
            // 
            // lblParameterdatei
            // 
            resources.ApplyResources(lblParameterdatei, "lblParameterdatei");
            lblParameterdatei.Name = "lblParameterdatei";
            // 
            // cmdSelectParameterdatei
            // 
            resources.ApplyResources(cmdSelectParameterdatei, "cmdSelectParameterdatei");
            cmdSelectParameterdatei.Name = "cmdSelectParameterdatei";
            cmdSelectParameterdatei.UseVisualStyleBackColor = true;
            cmdSelectParameterdatei.Click += cmdSelectParameterdatei_Click;
            // 
            // txtParameterdatei
            // 
            resources.ApplyResources(txtParameterdatei, "txtParameterdatei");
            txtParameterdatei.Name = "txtParameterdatei";
            txtParameterdatei.Leave += txtParameterdatei_Leave;
            txtParameterdatei.Validating += txtParameterdatei_Validating;
            // 
            // chkWarten
            // 
            resources.ApplyResources(chkWarten, "chkWarten");
            chkWarten.Checked = true;
            chkWarten.CheckState = System.Windows.Forms.CheckState.Checked;
            chkWarten.Name = "chkWarten";
            chkWarten.UseVisualStyleBackColor = true;
            // 
            // chkShowWindowOnStart
            // 
            resources.ApplyResources(chkShowWindowOnStart, "chkShowWindowOnStart");
            chkShowWindowOnStart.Name = "chkShowWindowOnStart";
            chkShowWindowOnStart.UseVisualStyleBackColor = true;
            // 
            // cmbZebpar
            // 
            cmbZebpar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbZebpar.FormattingEnabled = true;
            resources.ApplyResources(cmbZebpar, "cmbZebpar");
            cmbZebpar.Name = "cmbZebpar";
            cmbZebpar.Sorted = true;
            cmbZebpar.SelectedIndexChanged += cmbPar_SelectedIndexChanged;
            // 
            // lblZebpar
            // 
            resources.ApplyResources(lblZebpar, "lblZebpar");
            lblZebpar.Name = "lblZebpar";
            // 
            // chkOnlyBatch
            // 
            resources.ApplyResources(chkOnlyBatch, "chkOnlyBatch");
            chkOnlyBatch.Name = "chkOnlyBatch";
            chkOnlyBatch.UseVisualStyleBackColor = true;
            chkOnlyBatch.CheckedChanged += chkOnlyBatch_CheckedChanged;
            // 
            // panBatchfields
            // 
            panBatchfields.Controls.Add(lblBatchdatei);
            panBatchfields.Controls.Add(cmdBatchdatei);
            panBatchfields.Controls.Add(txtBatchdatei);
            resources.ApplyResources(panBatchfields, "panBatchfields");
            panBatchfields.Name = "panBatchfields";
            // 
            // lblBatchdatei
            // 
            resources.ApplyResources(lblBatchdatei, "lblBatchdatei");
            lblBatchdatei.Name = "lblBatchdatei";
            // 
            // cmdBatchdatei
            // 
            resources.ApplyResources(cmdBatchdatei, "cmdBatchdatei");
            cmdBatchdatei.Name = "cmdBatchdatei";
            cmdBatchdatei.UseVisualStyleBackColor = true;
            cmdBatchdatei.Click += cmdBatchdatei_Click;
            // 
            // txtBatchdatei
            // 
            resources.ApplyResources(txtBatchdatei, "txtBatchdatei");
            txtBatchdatei.Name = "txtBatchdatei";
            txtBatchdatei.ReadOnly = true;
            // 
            // cmdOpen
            // 
            resources.ApplyResources(cmdOpen, "cmdOpen");
            cmdOpen.Name = "cmdOpen";
            toolTip1.SetToolTip(cmdOpen, resources.GetString("cmdOpen.ToolTip"));
            cmdOpen.UseVisualStyleBackColor = true;
            cmdOpen.Click += cmdOpen_Click;
            // 
            // FrmSimulationsStart
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cmdOpen);
            Controls.Add(panBatchfields);
            Controls.Add(chkOnlyBatch);
            Controls.Add(lblZebpar);
            Controls.Add(cmbZebpar);
            Controls.Add(chkShowWindowOnStart);
            Controls.Add(chkWarten);
            Controls.Add(lblParameterdatei);
            Controls.Add(cmdSelectParameterdatei);
            Controls.Add(txtParameterdatei);
            Controls.Add(cmbExtpar);
            Controls.Add(lblExtpar);
            Controls.Add(cmdHelp);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(gbInfos);
            Controls.Add(cmbHyspar);
            Controls.Add(lblHyspar);
            Controls.Add(cmbSimArt);
            Controls.Add(lblSimArt);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSimulationsStart";
            ShowInTaskbar = false;
            FormClosing += FrmSimulationsStart_FormClosing;
            Load += FrmSimulationsStart_Load;
            gbInfos.ResumeLayout(false);
            gbInfos.PerformLayout();
            panBatchfields.ResumeLayout(false);
            panBatchfields.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSimArt;
        private System.Windows.Forms.ComboBox cmbSimArt;
        private System.Windows.Forms.Label lblHyspar;
        private System.Windows.Forms.ComboBox cmbHyspar;
        private System.Windows.Forms.GroupBox gbInfos;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.ComboBox cmbExtpar;
        private System.Windows.Forms.Label lblExtpar;
        private System.Windows.Forms.Label lblParameterdatei;
        private System.Windows.Forms.Button cmdSelectParameterdatei;
        private System.Windows.Forms.TextBox txtParameterdatei;
        private System.Windows.Forms.TextBox txtBoxInfo;
        private System.Windows.Forms.CheckBox chkWarten;
        private System.Windows.Forms.CheckBox chkShowWindowOnStart;
        private System.Windows.Forms.ComboBox cmbZebpar;
        private System.Windows.Forms.Label lblZebpar;
        private System.Windows.Forms.CheckBox chkOnlyBatch;
        private System.Windows.Forms.Panel panBatchfields;
        private System.Windows.Forms.Label lblBatchdatei;
        private System.Windows.Forms.Button cmdBatchdatei;
        private System.Windows.Forms.TextBox txtBatchdatei;
        private System.Windows.Forms.Button cmdOpen;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
