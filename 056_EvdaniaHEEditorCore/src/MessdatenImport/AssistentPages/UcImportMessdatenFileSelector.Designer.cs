namespace Evdania.HE_Editor.Core.MessdatenImport.AssistentPages
{
    partial class UcImportMessdatenFileSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcImportMessdatenFileSelector));
            this.cmbVorschaudatei = new System.Windows.Forms.ComboBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbExcelDataSheet = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbVorschaudatei
            // 
            resources.ApplyResources(this.cmbVorschaudatei, "cmbVorschaudatei");
            this.cmbVorschaudatei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVorschaudatei.Name = "cmbVorschaudatei";
            this.cmbVorschaudatei.TabStop = false;
            this.cmbVorschaudatei.SelectedIndexChanged += new System.EventHandler(this.cmbVorschaudatei_SelectedIndexChanged);
            // 
            // btnSelectFile
            // 
            resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new System.EventHandler(this.btnSelectFile_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmbExcelDataSheet
            // 
            this.cmbExcelDataSheet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbExcelDataSheet, "cmbExcelDataSheet");
            this.cmbExcelDataSheet.FormattingEnabled = true;
            this.cmbExcelDataSheet.Name = "cmbExcelDataSheet";
            this.cmbExcelDataSheet.SelectedIndexChanged += new System.EventHandler(this.cmbExcelDataSheet_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // UcImportMessdatenFileSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbExcelDataSheet);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.cmbVorschaudatei);
            this.Name = "UcImportMessdatenFileSelector";
            this.Load += new System.EventHandler(this.UcImportMessdatenFileSelector_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cmbVorschaudatei;
        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbExcelDataSheet;
        private System.Windows.Forms.Label label2;
    }
}
