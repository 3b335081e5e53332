namespace Evdania.HE_Editor
{
    partial class FrmRegenreihe
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenreihe));
            this.ucRegenreihe = new PelraRo.UCRegenreihe();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource1
            // 
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
            // 
            // ucRegenreihe
            // 
            resources.ApplyResources(this.ucRegenreihe, "ucRegenreihe");
            this.ucRegenreihe.MinimumSize = new System.Drawing.Size(790, 604);
            this.ucRegenreihe.Name = "ucRegenreihe";
            // 
            // FrmRegenreihe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucRegenreihe);
            this.MaximizeBox = true;
            this.Name = "FrmRegenreihe";
            this.Controls.SetChildIndex(this.ucRegenreihe, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private PelraRo.UCRegenreihe ucRegenreihe;
    }
}
