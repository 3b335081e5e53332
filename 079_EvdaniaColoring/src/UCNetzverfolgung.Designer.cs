namespace Evdania.Coloring
{
    partial class UCNetzverfolgung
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNetzverfolgung));
            this.panelColorPicker = new System.Windows.Forms.Panel();
            this.lblFarbe = new System.Windows.Forms.Label();
            this.colpickerOberhalb = new Evdania.Gui.Controls.CtrlColorPicker();
            this.txtResultat = new System.Windows.Forms.TextBox();
            this.chkStopAtSobauwerk = new System.Windows.Forms.CheckBox();
            this.lblHaltung = new System.Windows.Forms.Label();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkOberhalb = new System.Windows.Forms.RadioButton();
            this.chkUnterhalb = new System.Windows.Forms.RadioButton();
            this.txtTransportelement = new System.Windows.Forms.TextBox();
            this.chkSubnetz = new System.Windows.Forms.CheckBox();
            this.panelColorPicker.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelColorPicker
            // 
            this.panelColorPicker.Controls.Add(this.lblFarbe);
            this.panelColorPicker.Controls.Add(this.colpickerOberhalb);
            resources.ApplyResources(this.panelColorPicker, "panelColorPicker");
            this.panelColorPicker.Name = "panelColorPicker";
            // 
            // lblFarbe
            // 
            resources.ApplyResources(this.lblFarbe, "lblFarbe");
            this.lblFarbe.Name = "lblFarbe";
            // 
            // colpickerOberhalb
            // 
            this.colpickerOberhalb.ByLayer = false;
            this.colpickerOberhalb.Color = System.Drawing.Color.Black;
            this.colpickerOberhalb.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colpickerOberhalb, "colpickerOberhalb");
            this.colpickerOberhalb.Name = "colpickerOberhalb";
            // 
            // txtResultat
            // 
            resources.ApplyResources(this.txtResultat, "txtResultat");
            this.txtResultat.BackColor = System.Drawing.SystemColors.Control;
            this.txtResultat.Name = "txtResultat";
            this.txtResultat.ReadOnly = true;
            this.txtResultat.TabStop = false;
            // 
            // chkStopAtSobauwerk
            // 
            resources.ApplyResources(this.chkStopAtSobauwerk, "chkStopAtSobauwerk");
            this.chkStopAtSobauwerk.Checked = true;
            this.chkStopAtSobauwerk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkStopAtSobauwerk.Name = "chkStopAtSobauwerk";
            this.chkStopAtSobauwerk.UseVisualStyleBackColor = true;
            this.chkStopAtSobauwerk.CheckedChanged += new System.EventHandler(this.chkStopAtSobauwerk_CheckedChanged);
            // 
            // lblHaltung
            // 
            resources.ApplyResources(this.lblHaltung, "lblHaltung");
            this.lblHaltung.Name = "lblHaltung";
            // 
            // cmdSelect
            // 
            resources.ApplyResources(this.cmdSelect, "cmdSelect");
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.Tag = "DoSetEnable";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.chkOberhalb);
            this.panel4.Controls.Add(this.chkUnterhalb);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // chkOberhalb
            // 
            resources.ApplyResources(this.chkOberhalb, "chkOberhalb");
            this.chkOberhalb.Checked = true;
            this.chkOberhalb.Name = "chkOberhalb";
            this.chkOberhalb.TabStop = true;
            this.chkOberhalb.UseVisualStyleBackColor = true;
            this.chkOberhalb.CheckedChanged += new System.EventHandler(this.chkOberhalb_CheckedChanged);
            // 
            // chkUnterhalb
            // 
            resources.ApplyResources(this.chkUnterhalb, "chkUnterhalb");
            this.chkUnterhalb.Name = "chkUnterhalb";
            this.chkUnterhalb.UseVisualStyleBackColor = true;
            // 
            // txtTransportelement
            // 
            resources.ApplyResources(this.txtTransportelement, "txtTransportelement");
            this.txtTransportelement.Name = "txtTransportelement";
            this.txtTransportelement.TextChanged += new System.EventHandler(this.txtTransportelement_TextChanged);
            // 
            // chkSubnetz
            // 
            resources.ApplyResources(this.chkSubnetz, "chkSubnetz");
            this.chkSubnetz.Name = "chkSubnetz";
            this.chkSubnetz.UseVisualStyleBackColor = true;
            this.chkSubnetz.CheckedChanged += new System.EventHandler(this.chkSubnetz_CheckedChanged);
            // 
            // UCNetzverfolgung
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkSubnetz);
            this.Controls.Add(this.panelColorPicker);
            this.Controls.Add(this.txtResultat);
            this.Controls.Add(this.chkStopAtSobauwerk);
            this.Controls.Add(this.lblHaltung);
            this.Controls.Add(this.cmdSelect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.txtTransportelement);
            resources.ApplyResources(this, "$this");
            this.Name = "UCNetzverfolgung";
            this.panelColorPicker.ResumeLayout(false);
            this.panelColorPicker.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel panelColorPicker;
        private System.Windows.Forms.Label lblFarbe;
        private Evdania.Gui.Controls.CtrlColorPicker colpickerOberhalb;
        private System.Windows.Forms.TextBox txtResultat;
        private System.Windows.Forms.CheckBox chkStopAtSobauwerk;
        private System.Windows.Forms.Label lblHaltung;
        private System.Windows.Forms.Button cmdSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton chkOberhalb;
        private System.Windows.Forms.RadioButton chkUnterhalb;
        private System.Windows.Forms.TextBox txtTransportelement;
        private System.Windows.Forms.CheckBox chkSubnetz;
    }
}
