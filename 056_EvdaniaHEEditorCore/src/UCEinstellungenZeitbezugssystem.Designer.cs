namespace Evdania.HE_Editor.Core
{
    partial class ucEinstellungenZeitbezugssystem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucEinstellungenZeitbezugssystem));
            this.cmbZeitbezugssystem = new System.Windows.Forms.ComboBox();
            this.lblZBS = new System.Windows.Forms.Label();
            this.rbAlle = new System.Windows.Forms.RadioButton();
            this.rbEuropa = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cmbZeitbezugssystem
            // 
            this.cmbZeitbezugssystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZeitbezugssystem.FormattingEnabled = true;
            resources.ApplyResources(this.cmbZeitbezugssystem, "cmbZeitbezugssystem");
            this.cmbZeitbezugssystem.Name = "cmbZeitbezugssystem";
            this.cmbZeitbezugssystem.SelectedIndexChanged += new System.EventHandler(this.cmbZeitbezugssystem_SelectedIndexChanged);
            // 
            // lblZBS
            // 
            resources.ApplyResources(this.lblZBS, "lblZBS");
            this.lblZBS.Name = "lblZBS";
            // 
            // rbAlle
            // 
            resources.ApplyResources(this.rbAlle, "rbAlle");
            this.rbAlle.Name = "rbAlle";
            this.rbAlle.UseVisualStyleBackColor = true;
            this.rbAlle.CheckedChanged += new System.EventHandler(this.rbAlle_CheckedChanged);
            // 
            // rbEuropa
            // 
            resources.ApplyResources(this.rbEuropa, "rbEuropa");
            this.rbEuropa.Checked = true;
            this.rbEuropa.Name = "rbEuropa";
            this.rbEuropa.TabStop = true;
            this.rbEuropa.UseVisualStyleBackColor = true;
            this.rbEuropa.CheckedChanged += new System.EventHandler(this.rbAlle_CheckedChanged);
            // 
            // ucEinstellungenZeitbezugssystem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.rbEuropa);
            this.Controls.Add(this.rbAlle);
            this.Controls.Add(this.lblZBS);
            this.Controls.Add(this.cmbZeitbezugssystem);
            this.Name = "ucEinstellungenZeitbezugssystem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbZeitbezugssystem;
        private System.Windows.Forms.Label lblZBS;
        private System.Windows.Forms.RadioButton rbAlle;
        private System.Windows.Forms.RadioButton rbEuropa;
    }
}
