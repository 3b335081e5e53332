namespace Evdania.Viewer.Core
{
    partial class FrmProjEinstellungenSave
    {
        /// <summary>
        /// required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// cleans up the used resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// required method for designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjEinstellungenSave));
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // FrmProjEinstellungenSave
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmProjEinstellungenSave";
            this.Load += new System.EventHandler(this.FrmProjEinstellungenSave_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
