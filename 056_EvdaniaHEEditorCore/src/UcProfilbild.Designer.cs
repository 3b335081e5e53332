
namespace Evdania.HE_Editor.Core
{
    partial class UcProfilbild
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcProfilbild));
            this.lblProfilbild = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnPickProfilbild = new System.Windows.Forms.Button();
            this.btnProfilbildEntfernen = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCopyImage = new System.Windows.Forms.Button();
            this.btnOpenInSystemImageViewer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProfilbild
            // 
            resources.ApplyResources(this.lblProfilbild, "lblProfilbild");
            this.lblProfilbild.Name = "lblProfilbild";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBox1_DragDrop);
            this.pictureBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBox1_DragEnter);
            // 
            // btnPickProfilbild
            // 
            resources.ApplyResources(this.btnPickProfilbild, "btnPickProfilbild");
            this.btnPickProfilbild.Name = "btnPickProfilbild";
            this.toolTip1.SetToolTip(this.btnPickProfilbild, resources.GetString("btnPickProfilbild.ToolTip"));
            this.btnPickProfilbild.UseVisualStyleBackColor = true;
            this.btnPickProfilbild.Click += new System.EventHandler(this.btnPickProfilbild_Click);
            // 
            // btnProfilbildEntfernen
            // 
            resources.ApplyResources(this.btnProfilbildEntfernen, "btnProfilbildEntfernen");
            this.btnProfilbildEntfernen.Name = "btnProfilbildEntfernen";
            this.toolTip1.SetToolTip(this.btnProfilbildEntfernen, resources.GetString("btnProfilbildEntfernen.ToolTip"));
            this.btnProfilbildEntfernen.UseVisualStyleBackColor = true;
            this.btnProfilbildEntfernen.Click += new System.EventHandler(this.btnProfilbildEntfernen_Click);
            // 
            // btnCopyImage
            // 
            resources.ApplyResources(this.btnCopyImage, "btnCopyImage");
            this.btnCopyImage.Name = "btnCopyImage";
            this.toolTip1.SetToolTip(this.btnCopyImage, resources.GetString("btnCopyImage.ToolTip"));
            this.btnCopyImage.UseVisualStyleBackColor = true;
            this.btnCopyImage.Click += new System.EventHandler(this.btnCopyImage_Click);
            // 
            // btnOpenInSystemImageViewer
            // 
            resources.ApplyResources(this.btnOpenInSystemImageViewer, "btnOpenInSystemImageViewer");
            this.btnOpenInSystemImageViewer.Name = "btnOpenInSystemImageViewer";
            this.toolTip1.SetToolTip(this.btnOpenInSystemImageViewer, resources.GetString("btnOpenInSystemImageViewer.ToolTip"));
            this.btnOpenInSystemImageViewer.UseVisualStyleBackColor = true;
            this.btnOpenInSystemImageViewer.Click += new System.EventHandler(this.openInImageViewer_Click);
            // 
            // UcProfilbild
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOpenInSystemImageViewer);
            this.Controls.Add(this.btnCopyImage);
            this.Controls.Add(this.btnProfilbildEntfernen);
            this.Controls.Add(this.lblProfilbild);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnPickProfilbild);
            this.Name = "UcProfilbild";
            this.Load += new System.EventHandler(this.UcProfilbild_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProfilbild;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnPickProfilbild;
        private System.Windows.Forms.Button btnProfilbildEntfernen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCopyImage;
        private System.Windows.Forms.Button btnOpenInSystemImageViewer;
    }
}
