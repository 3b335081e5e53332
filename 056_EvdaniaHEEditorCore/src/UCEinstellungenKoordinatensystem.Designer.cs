namespace Evdania.HE_Editor.Core
{
    partial class UCEinstellungenKoordinatensystem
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenKoordinatensystem));
            this.label4 = new System.Windows.Forms.Label();
            this.comBoxKoSy = new System.Windows.Forms.ComboBox();
            this.lblHinweis = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // comBoxKoSy
            // 
            this.comBoxKoSy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comBoxKoSy.FormattingEnabled = true;
            resources.ApplyResources(this.comBoxKoSy, "comBoxKoSy");
            this.comBoxKoSy.Name = "comBoxKoSy";
            // 
            // lblHinweis
            // 
            resources.ApplyResources(this.lblHinweis, "lblHinweis");
            this.lblHinweis.Name = "lblHinweis";
            // 
            // UCEinstellungenKoordinatensystem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblHinweis);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comBoxKoSy);
            this.Name = "UCEinstellungenKoordinatensystem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comBoxKoSy;
        private System.Windows.Forms.Label lblHinweis;
    }
}
