namespace Evdania.HE_Editor.Core.MessdatenImport.AssistentPages
{
    partial class MessdatenPageBasis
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessdatenPageBasis));
            this.SuspendLayout();
            // 
            // MessdatenPageBasis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "MessdatenPageBasis";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
