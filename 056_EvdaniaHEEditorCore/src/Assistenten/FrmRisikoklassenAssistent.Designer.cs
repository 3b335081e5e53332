namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class FrmRisikoklassenAssistent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRisikoklassenAssistent));
            this.btnCreateXml = new System.Windows.Forms.Button();
            this.comboQuelle = new System.Windows.Forms.ComboBox();
            this.textTyp = new System.Windows.Forms.TextBox();
            this.textKommentar = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textHinweis = new System.Windows.Forms.TextBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.gridKlassen = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridKlassen)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCreateXml
            // 
            resources.ApplyResources(this.btnCreateXml, "btnCreateXml");
            this.btnCreateXml.Name = "btnCreateXml";
            this.btnCreateXml.UseVisualStyleBackColor = true;
            this.btnCreateXml.Click += new System.EventHandler(this.btnCreateXml_Click);
            // 
            // comboQuelle
            // 
            this.comboQuelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboQuelle.FormattingEnabled = true;
            resources.ApplyResources(this.comboQuelle, "comboQuelle");
            this.comboQuelle.Name = "comboQuelle";
            this.comboQuelle.SelectedIndexChanged += new System.EventHandler(this.comboQuelle_SelectedIndexChanged);
            // 
            // textTyp
            // 
            resources.ApplyResources(this.textTyp, "textTyp");
            this.textTyp.Name = "textTyp";
            this.textTyp.ReadOnly = true;
            // 
            // textKommentar
            // 
            resources.ApplyResources(this.textKommentar, "textKommentar");
            this.textKommentar.Name = "textKommentar";
            this.textKommentar.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textHinweis
            // 
            resources.ApplyResources(this.textHinweis, "textHinweis");
            this.textHinweis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textHinweis.Name = "textHinweis";
            this.textHinweis.ReadOnly = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // gridKlassen
            // 
            resources.ApplyResources(this.gridKlassen, "gridKlassen");
            this.gridKlassen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKlassen.Images"))));
            this.gridKlassen.Name = "gridKlassen";
            this.gridKlassen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridKlassen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridKlassen.PreviewInfo.ZoomFactor = 75D;
            this.gridKlassen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.gridKlassen.PrintInfo.MeasurementPrinterName = null;
            this.gridKlassen.PropBag = resources.GetString("gridKlassen.PropBag");
            // 
            // FrmRisikoklassenAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.gridKlassen);
            this.Controls.Add(this.textHinweis);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.textTyp);
            this.Controls.Add(this.textKommentar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCreateXml);
            this.Controls.Add(this.comboQuelle);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRisikoklassenAssistent";
            ((System.ComponentModel.ISupportInitialize)(this.gridKlassen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCreateXml;
        private System.Windows.Forms.ComboBox comboQuelle;
        private System.Windows.Forms.TextBox textTyp;
        private System.Windows.Forms.TextBox textKommentar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textHinweis;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCreate;
        private C1.Win.TrueDBGrid.C1TrueDBGrid gridKlassen;
    }
}
