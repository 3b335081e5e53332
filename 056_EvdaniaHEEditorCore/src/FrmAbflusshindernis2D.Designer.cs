namespace Evdania.HE_Editor.Core
{
    partial class FrmAbflusshindernis2D
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        public FrmAbflusshindernis2D()
        {
            InitializeComponent();
        }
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbflusshindernis2D));
            ucNameKommentar1 = new UCNameKommentar();
            ((System.ComponentModel.ISupportInitialize)bindingSource1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // FrmAbflusshindernis2D
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(ucNameKommentar1);
            Name = "FrmAbflusshindernis2D";
            Controls.SetChildIndex(ucNameKommentar1, 0);
            ((System.ComponentModel.ISupportInitialize)bindingSource1).EndInit();
            ((System.ComponentModel.ISupportInitialize)errorProvider1).EndInit();
            ((System.ComponentModel.ISupportInitialize)warningProvider).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private UCNameKommentar ucNameKommentar1;
    }

    public class ObjectAbflusshindernis2DDO : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.Abflusshindernis2DDO>
    {
    }
}
