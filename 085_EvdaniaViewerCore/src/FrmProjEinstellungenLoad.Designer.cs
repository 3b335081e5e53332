namespace Evdania.Viewer.Core
{
    partial class FrmProjEinstellungenLoad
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjEinstellungenLoad));
            this.SuspendLayout();
            // 
            // FrmProjEinstellungenLoad
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmProjEinstellungenLoad";
            this.Load += new System.EventHandler(this.FrmProjEinstellungenLoad_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
