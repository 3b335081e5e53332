namespace Evdania.HE_Editor.Core
{
    partial class FrmBodenklassenAssistent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBodenklassenAssistent));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExecute = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lvBodenklassen = new System.Windows.Forms.ListView();
            this.lblOption = new System.Windows.Forms.Label();
            this.cbOption = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtWStart = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.btnHelp.AccessibleDescription = null;
            this.btnHelp.AccessibleName = null;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackgroundImage = null;
            this.btnHelp.Font = null;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnExecute.AccessibleDescription = null;
            this.btnExecute.AccessibleName = null;
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.BackgroundImage = null;
            this.btnExecute.Font = null;
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            this.lvBodenklassen.AccessibleDescription = null;
            this.lvBodenklassen.AccessibleName = null;
            resources.ApplyResources(this.lvBodenklassen, "lvBodenklassen");
            this.lvBodenklassen.BackgroundImage = null;
            this.lvBodenklassen.Font = null;
            this.lvBodenklassen.Name = "lvBodenklassen";
            this.lvBodenklassen.UseCompatibleStateImageBehavior = false;
            this.lvBodenklassen.View = System.Windows.Forms.View.List;
            this.lvBodenklassen.SelectedIndexChanged += new System.EventHandler(this.lvBodenklassen_SelectedIndexChanged);
            this.lblOption.AccessibleDescription = null;
            this.lblOption.AccessibleName = null;
            resources.ApplyResources(this.lblOption, "lblOption");
            this.lblOption.Font = null;
            this.lblOption.Name = "lblOption";
            this.cbOption.AccessibleDescription = null;
            this.cbOption.AccessibleName = null;
            resources.ApplyResources(this.cbOption, "cbOption");
            this.cbOption.BackgroundImage = null;
            this.cbOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOption.Font = null;
            this.cbOption.FormattingEnabled = true;
            this.cbOption.Name = "cbOption";
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            this.txtWStart.AccessibleDescription = null;
            this.txtWStart.AccessibleName = null;
            resources.ApplyResources(this.txtWStart, "txtWStart");
            this.txtWStart.BackgroundImage = null;
            this.txtWStart.Font = null;
            this.txtWStart.Name = "txtWStart";
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = null;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtWStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblOption);
            this.Controls.Add(this.cbOption);
            this.Controls.Add(this.lvBodenklassen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmBodenklassenAssistent";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmBodenklassenAssistent_Load);
            this.Shown += new System.EventHandler(this.FrmBodenklassenAssistent_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lvBodenklassen;
        private System.Windows.Forms.Label lblOption;
        private System.Windows.Forms.ComboBox cbOption;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtWStart;
        private System.Windows.Forms.Label label3;
    }
}
