namespace Evdania.HE_Editor.Core
{
    partial class FrmRegenreihe
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PelraRo.UCRegenreihe ucRegenreihe;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenreihe));
            this.ucRegenreihe = new PelraRo.UCRegenreihe();
        ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
        this.SuspendLayout();
        // 
        // bindingNavigator1
        // 
        resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
        // 
        // bindingSource1
        // 
        this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
        // 
        // errorProviderLabel1
        // 
        resources.ApplyResources(this.errorProviderLabel1, "errorProviderLabel1");
        // 
        // ucRegenreihe
        // 
        resources.ApplyResources(this.ucRegenreihe, "ucRegenreihe");
        this.ucRegenreihe.Name = "ucRegenreihe";
        // 
        // FrmRegenreihe
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        resources.ApplyResources(this, "$this");
        this.Controls.Add(this.ucRegenreihe);
        this.MaximizeBox = true;
        this.Name = "FrmRegenreihe";
        this.Controls.SetChildIndex(this.bindingNavigator1, 0);
        this.Controls.SetChildIndex(this.ucRegenreihe, 0);
        ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

        #endregion
    }
    }
}
