namespace Evdania.Gui.Controls
{
    partial class UcMessdatenImportPreview
    {
        #region Component Designer generated code

        /// <inheritdoc cref="System.Windows.Forms.Control.Dispose(Boolean)"/>
        /// <param name="disposing">true, to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcMessdatenImportPreview));
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbInfoBlau2 = new System.Windows.Forms.Label();
            this.lbInfoGrau2 = new System.Windows.Forms.Label();
            this.lbInfoBlau1 = new System.Windows.Forms.Label();
            this.lbInfoGrau1 = new System.Windows.Forms.Label();
            this.lbAnzZeilen = new System.Windows.Forms.Label();
            this.lbAnzSpalten = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.gridVorschauSpalten = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVorschauSpalten)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lbInfoBlau2);
            this.panel2.Controls.Add(this.lbInfoGrau2);
            this.panel2.Controls.Add(this.lbInfoBlau1);
            this.panel2.Controls.Add(this.lbInfoGrau1);
            this.panel2.Controls.Add(this.lbAnzZeilen);
            this.panel2.Controls.Add(this.lbAnzSpalten);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.gridVorschauSpalten);
            this.panel2.Controls.Add(this.btnRefresh);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.btnSelect);
            this.panel2.Controls.Add(this.txtDateiname);
            this.panel2.Controls.Add(this.label8);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lbInfoBlau2
            // 
            resources.ApplyResources(this.lbInfoBlau2, "lbInfoBlau2");
            this.lbInfoBlau2.BackColor = System.Drawing.SystemColors.Control;
            this.lbInfoBlau2.Name = "lbInfoBlau2";
            // 
            // lbInfoGrau2
            // 
            this.lbInfoGrau2.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.lbInfoGrau2, "lbInfoGrau2");
            this.lbInfoGrau2.BackColor = System.Drawing.SystemColors.Control;
            this.lbInfoGrau2.Name = "lbInfoGrau2";
            // 
            // lbInfoBlau1
            // 
            resources.ApplyResources(this.lbInfoBlau1, "lbInfoBlau1");
            this.lbInfoBlau1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lbInfoBlau1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbInfoBlau1.Name = "lbInfoBlau1";
            // 
            // lbInfoGrau1
            // 
            resources.ApplyResources(this.lbInfoGrau1, "lbInfoGrau1");
            this.lbInfoGrau1.BackColor = System.Drawing.Color.LightGray;
            this.lbInfoGrau1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbInfoGrau1.Name = "lbInfoGrau1";
            // 
            // lbAnzZeilen
            // 
            resources.ApplyResources(this.lbAnzZeilen, "lbAnzZeilen");
            this.lbAnzZeilen.Name = "lbAnzZeilen";
            // 
            // lbAnzSpalten
            // 
            resources.ApplyResources(this.lbAnzSpalten, "lbAnzSpalten");
            this.lbAnzSpalten.Name = "lbAnzSpalten";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // gridVorschauSpalten
            // 
            resources.ApplyResources(this.gridVorschauSpalten, "gridVorschauSpalten");
            this.gridVorschauSpalten.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.None;
            this.gridVorschauSpalten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridVorschauSpalten.Images"))));
            this.gridVorschauSpalten.MultiSelect = C1.Win.TrueDBGrid.MultiSelectEnum.None;
            this.gridVorschauSpalten.Name = "gridVorschauSpalten";
            this.gridVorschauSpalten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridVorschauSpalten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridVorschauSpalten.PreviewInfo.ZoomFactor = 75D;
            this.gridVorschauSpalten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.MeasurementPrinter;
            this.gridVorschauSpalten.PrintInfo.MeasurementPrinterName = null;
            this.gridVorschauSpalten.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("gridVorschauSpalten.PrintInfo.PageSettings")));
            this.gridVorschauSpalten.UseCompatibleTextRendering = false;
            this.gridVorschauSpalten.FetchRowStyle += new C1.Win.TrueDBGrid.FetchRowStyleEventHandler(this.gridVorschauSpalten_FetchRowStyle);
            this.gridVorschauSpalten.PropBag = resources.GetString("gridVorschauSpalten.PropBag");
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // UcMessdatenImportPreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Name = "UcMessdatenImportPreview";
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridVorschauSpalten)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbAnzZeilen;
        private System.Windows.Forms.Label lbAnzSpalten;
        private System.Windows.Forms.Label label10;

        private C1.Win.TrueDBGrid.C1TrueDBGrid gridVorschauSpalten;

        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnSelect;
        internal System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label lbInfoGrau1;
        private System.Windows.Forms.Label lbInfoBlau1;
        private System.Windows.Forms.Label lbInfoBlau2;
        private System.Windows.Forms.Label lbInfoGrau2;
    }
}
