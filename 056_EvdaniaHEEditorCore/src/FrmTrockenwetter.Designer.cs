namespace Evdania.HE_Editor.Core
{
    partial class FrmTrockenwetter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTrockenwetter));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.txtDateiversion = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblKnoten = new System.Windows.Forms.Label();
            this.lblKanten = new System.Windows.Forms.Label();
            this.lblStoffe = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gridKnoten = new Evdania.Gui.Forms.EvdaniaGrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.gridKanten = new Evdania.Gui.Forms.EvdaniaGrid();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gridBefFlaechen = new Evdania.Gui.Forms.EvdaniaGrid();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gridUnbefFlaechen = new Evdania.Gui.Forms.EvdaniaGrid();
            this.lblBefFlaechen = new System.Windows.Forms.Label();
            this.lblUnbefFlaechen = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKanten)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBefFlaechen)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUnbefFlaechen)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(179, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Dateiversion der Trockenwetterdatei";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Trockenwetterdatei";
            // 
            // txtDateiname
            // 
            this.txtDateiname.Location = new System.Drawing.Point(216, 13);
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.ReadOnly = true;
            this.txtDateiname.Size = new System.Drawing.Size(805, 20);
            this.txtDateiname.TabIndex = 2;
            // 
            // txtDateiversion
            // 
            this.txtDateiversion.Location = new System.Drawing.Point(216, 39);
            this.txtDateiversion.Name = "txtDateiversion";
            this.txtDateiversion.ReadOnly = true;
            this.txtDateiversion.Size = new System.Drawing.Size(57, 20);
            this.txtDateiversion.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Anzahl";
            // 
            // lblKnoten
            // 
            this.lblKnoten.AutoSize = true;
            this.lblKnoten.Location = new System.Drawing.Point(93, 70);
            this.lblKnoten.Name = "lblKnoten";
            this.lblKnoten.Size = new System.Drawing.Size(44, 13);
            this.lblKnoten.TabIndex = 5;
            this.lblKnoten.Text = "Knoten:";
            // 
            // lblKanten
            // 
            this.lblKanten.AutoSize = true;
            this.lblKanten.Location = new System.Drawing.Point(193, 70);
            this.lblKanten.Name = "lblKanten";
            this.lblKanten.Size = new System.Drawing.Size(44, 13);
            this.lblKanten.TabIndex = 6;
            this.lblKanten.Text = "Kanten:";
            // 
            // lblStoffe
            // 
            this.lblStoffe.AutoSize = true;
            this.lblStoffe.Location = new System.Drawing.Point(293, 70);
            this.lblStoffe.Name = "lblStoffe";
            this.lblStoffe.Size = new System.Drawing.Size(38, 13);
            this.lblStoffe.TabIndex = 7;
            this.lblStoffe.Text = "Stoffe:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(18, 99);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1094, 508);
            this.tabControl1.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gridKnoten);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1086, 482);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Knoten";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gridKnoten
            // 
            this.gridKnoten.AllowFilter = false;
            this.gridKnoten.AllowUpdate = false;
            this.gridKnoten.CaptionHeight = 32;
            this.gridKnoten.CellTips = C1.Win.TrueDBGrid.CellTipEnum.DataError;
            this.gridKnoten.DefaultEntity = null;
            this.gridKnoten.DefaultEntity2 = null;
            this.gridKnoten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKnoten.FilterBar = true;
            this.gridKnoten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKnoten.Images"))));
            this.gridKnoten.KatalogdefinitionTabelle = null;
            this.gridKnoten.Location = new System.Drawing.Point(3, 3);
            this.gridKnoten.Name = "gridKnoten";
            // 
            // 
            // 
            this.gridKnoten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridKnoten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridKnoten.PreviewInfo.ZoomFactor = 75D;
            // 
            // 
            // 
            this.gridKnoten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Device;
            this.gridKnoten.PrintInfo.MeasurementPrinterName = null;
            this.gridKnoten.RowHeight = 30;
            this.gridKnoten.ShowObjectType = false;
            this.gridKnoten.ShowState = false;
            this.gridKnoten.Size = new System.Drawing.Size(1080, 476);
            this.gridKnoten.TabIndex = 0;
            this.gridKnoten.PropBag = resources.GetString("gridKnoten.PropBag");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.gridKanten);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1086, 482);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Kanten";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridKanten
            // 
            this.gridKanten.AllowFilter = false;
            this.gridKanten.AllowUpdate = false;
            this.gridKanten.CaptionHeight = 32;
            this.gridKanten.CellTips = C1.Win.TrueDBGrid.CellTipEnum.DataError;
            this.gridKanten.DefaultEntity = null;
            this.gridKanten.DefaultEntity2 = null;
            this.gridKanten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKanten.FilterBar = true;
            this.gridKanten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKanten.Images"))));
            this.gridKanten.KatalogdefinitionTabelle = null;
            this.gridKanten.Location = new System.Drawing.Point(3, 3);
            this.gridKanten.Name = "gridKanten";
            // 
            // 
            // 
            this.gridKanten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridKanten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridKanten.PreviewInfo.ZoomFactor = 75D;
            // 
            // 
            // 
            this.gridKanten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Device;
            this.gridKanten.PrintInfo.MeasurementPrinterName = null;
            this.gridKanten.RowHeight = 30;
            this.gridKanten.ShowObjectType = false;
            this.gridKanten.ShowState = false;
            this.gridKanten.Size = new System.Drawing.Size(1080, 476);
            this.gridKanten.TabIndex = 0;
            this.gridKanten.UnboundColumnFetch += new C1.Win.TrueDBGrid.UnboundColumnFetchEventHandler(this.gridKanten_UnboundColumnFetch);
            this.gridKanten.PropBag = resources.GetString("gridKanten.PropBag");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gridBefFlaechen);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(1086, 482);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Bef. Flächen";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gridBefFlaechen
            // 
            this.gridBefFlaechen.AllowFilter = false;
            this.gridBefFlaechen.AllowUpdate = false;
            this.gridBefFlaechen.CaptionHeight = 32;
            this.gridBefFlaechen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.DataError;
            this.gridBefFlaechen.DefaultEntity = null;
            this.gridBefFlaechen.DefaultEntity2 = null;
            this.gridBefFlaechen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBefFlaechen.FilterBar = true;
            this.gridBefFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridBefFlaechen.Images"))));
            this.gridBefFlaechen.KatalogdefinitionTabelle = null;
            this.gridBefFlaechen.Location = new System.Drawing.Point(0, 0);
            this.gridBefFlaechen.Name = "gridBefFlaechen";
            // 
            // 
            // 
            this.gridBefFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridBefFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridBefFlaechen.PreviewInfo.ZoomFactor = 75D;
            // 
            // 
            // 
            this.gridBefFlaechen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Device;
            this.gridBefFlaechen.PrintInfo.MeasurementPrinterName = null;
            this.gridBefFlaechen.RowHeight = 30;
            this.gridBefFlaechen.ShowObjectType = false;
            this.gridBefFlaechen.ShowState = false;
            this.gridBefFlaechen.Size = new System.Drawing.Size(1086, 482);
            this.gridBefFlaechen.TabIndex = 1;
            this.gridBefFlaechen.PropBag = resources.GetString("gridBefFlaechen.PropBag");
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.gridUnbefFlaechen);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(1086, 482);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Unbef. Flächen";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // gridUnbefFlaechen
            // 
            this.gridUnbefFlaechen.AllowFilter = false;
            this.gridUnbefFlaechen.AllowUpdate = false;
            this.gridUnbefFlaechen.CaptionHeight = 32;
            this.gridUnbefFlaechen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.DataError;
            this.gridUnbefFlaechen.DefaultEntity = null;
            this.gridUnbefFlaechen.DefaultEntity2 = null;
            this.gridUnbefFlaechen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUnbefFlaechen.FilterBar = true;
            this.gridUnbefFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("gridUnbefFlaechen.Images"))));
            this.gridUnbefFlaechen.KatalogdefinitionTabelle = null;
            this.gridUnbefFlaechen.Location = new System.Drawing.Point(0, 0);
            this.gridUnbefFlaechen.Name = "gridUnbefFlaechen";
            // 
            // 
            // 
            this.gridUnbefFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridUnbefFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridUnbefFlaechen.PreviewInfo.ZoomFactor = 75D;
            // 
            // 
            // 
            this.gridUnbefFlaechen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Device;
            this.gridUnbefFlaechen.PrintInfo.MeasurementPrinterName = null;
            this.gridUnbefFlaechen.RowHeight = 30;
            this.gridUnbefFlaechen.ShowObjectType = false;
            this.gridUnbefFlaechen.ShowState = false;
            this.gridUnbefFlaechen.Size = new System.Drawing.Size(1086, 482);
            this.gridUnbefFlaechen.TabIndex = 2;
            this.gridUnbefFlaechen.PropBag = resources.GetString("gridUnbefFlaechen.PropBag");
            // 
            // lblBefFlaechen
            // 
            this.lblBefFlaechen.AutoSize = true;
            this.lblBefFlaechen.Location = new System.Drawing.Point(387, 70);
            this.lblBefFlaechen.Name = "lblBefFlaechen";
            this.lblBefFlaechen.Size = new System.Drawing.Size(70, 13);
            this.lblBefFlaechen.TabIndex = 9;
            this.lblBefFlaechen.Text = "Bef. Flächen:";
            // 
            // lblUnbefFlaechen
            // 
            this.lblUnbefFlaechen.AutoSize = true;
            this.lblUnbefFlaechen.Location = new System.Drawing.Point(513, 70);
            this.lblUnbefFlaechen.Name = "lblUnbefFlaechen";
            this.lblUnbefFlaechen.Size = new System.Drawing.Size(83, 13);
            this.lblUnbefFlaechen.TabIndex = 10;
            this.lblUnbefFlaechen.Text = "Unbef. Flächen:";
            // 
            // FrmTrockenwetter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1124, 619);
            this.Controls.Add(this.lblUnbefFlaechen);
            this.Controls.Add(this.lblBefFlaechen);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lblStoffe);
            this.Controls.Add(this.lblKanten);
            this.Controls.Add(this.lblKnoten);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDateiversion);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "FrmTrockenwetter";
            this.Text = "Trockenwetter";
            this.Load += new System.EventHandler(this.FrmTrockenwetter_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridKanten)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBefFlaechen)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUnbefFlaechen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.TextBox txtDateiversion;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblKnoten;
        private System.Windows.Forms.Label lblKanten;
        private System.Windows.Forms.Label lblStoffe;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Gui.Forms.EvdaniaGrid gridKnoten;
        private System.Windows.Forms.TabPage tabPage2;
        private Gui.Forms.EvdaniaGrid gridKanten;
        private System.Windows.Forms.Label lblBefFlaechen;
        private System.Windows.Forms.Label lblUnbefFlaechen;
        private System.Windows.Forms.TabPage tabPage3;
        private Gui.Forms.EvdaniaGrid gridBefFlaechen;
        private System.Windows.Forms.TabPage tabPage4;
        private Gui.Forms.EvdaniaGrid gridUnbefFlaechen;
    }
}
