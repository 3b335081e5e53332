namespace Evdania.HE_Editor.Core
{
    partial class UCMetagruppe
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnColoring;
        private System.Windows.Forms.Panel pnlGroups;
        private System.Windows.Forms.Label lblGruppenDerSammelGruppe;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridGroups;
        private System.Windows.Forms.Panel pnlAllGroups;
        private System.Windows.Forms.Label lblAllGroups;
        private Evdania.Gui.Forms.EvdaniaGrid evdaniaGridGroups;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ImageList imageFileButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMetagruppe));
            this.btnColoring = new System.Windows.Forms.Button();
            this.pnlGroups = new System.Windows.Forms.Panel();
            this.lblGruppenDerSammelGruppe = new System.Windows.Forms.Label();
            this.evdaniaRefGridGroups = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.pnlAllGroups = new System.Windows.Forms.Panel();
            this.lblAllGroups = new System.Windows.Forms.Label();
            this.evdaniaGridGroups = new Evdania.Gui.Forms.EvdaniaGrid();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.imageFileButton = new System.Windows.Forms.ImageList(this.components);
            this.pnlGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGroups)).BeginInit();
            this.pnlAllGroups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaGridGroups)).BeginInit();
            this.SuspendLayout();
            // 
            // btnColoring
            // 
            resources.ApplyResources(this.btnColoring, "btnColoring");
            this.btnColoring.Name = "btnColoring";
            this.btnColoring.UseVisualStyleBackColor = true;
            this.btnColoring.Click += new System.EventHandler(this.btnColoring_Click);
            // 
            // pnlGroups
            // 
            resources.ApplyResources(this.pnlGroups, "pnlGroups");
            this.pnlGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroups.Controls.Add(this.lblGruppenDerSammelGruppe);
            this.pnlGroups.Controls.Add(this.evdaniaRefGridGroups);
            this.pnlGroups.Name = "pnlGroups";
            // 
            // lblGruppenDerSammelGruppe
            // 
            resources.ApplyResources(this.lblGruppenDerSammelGruppe, "lblGruppenDerSammelGruppe");
            this.lblGruppenDerSammelGruppe.Name = "lblGruppenDerSammelGruppe";
            // 
            // evdaniaRefGridGroups
            // 
            resources.ApplyResources(this.evdaniaRefGridGroups, "evdaniaRefGridGroups");
            this.evdaniaRefGridGroups.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridGroups.GridsDataSource = null;
            this.evdaniaRefGridGroups.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridGroups.Images"))));
            this.evdaniaRefGridGroups.Name = "evdaniaRefGridGroups";
            this.evdaniaRefGridGroups.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridGroups.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridGroups.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGridGroups.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.evdaniaRefGridGroups.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGridGroups.UseCompatibleTextRendering = false;
            this.evdaniaRefGridGroups.SelChange += new C1.Win.TrueDBGrid.CancelEventHandler(this.evdaniaRefGridGroups_SelChange);
            this.evdaniaRefGridGroups.PropBag = resources.GetString("evdaniaRefGridGroups.PropBag");
            // 
            // pnlAllGroups
            // 
            resources.ApplyResources(this.pnlAllGroups, "pnlAllGroups");
            this.pnlAllGroups.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAllGroups.Controls.Add(this.lblAllGroups);
            this.pnlAllGroups.Controls.Add(this.evdaniaGridGroups);
            this.pnlAllGroups.Name = "pnlAllGroups";
            // 
            // lblAllGroups
            // 
            resources.ApplyResources(this.lblAllGroups, "lblAllGroups");
            this.lblAllGroups.Name = "lblAllGroups";
            // 
            // evdaniaGridGroups
            // 
            resources.ApplyResources(this.evdaniaGridGroups, "evdaniaGridGroups");
            this.evdaniaGridGroups.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.evdaniaGridGroups.DefaultEntity = null;
            this.evdaniaGridGroups.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaGridGroups.Images"))));
            this.evdaniaGridGroups.Name = "evdaniaGridGroups";
            this.evdaniaGridGroups.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaGridGroups.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaGridGroups.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaGridGroups.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.evdaniaGridGroups.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaGridGroups.ShowObjectType = false;
            this.evdaniaGridGroups.ShowState = false;
            this.evdaniaGridGroups.UseCompatibleTextRendering = false;
            this.evdaniaGridGroups.SelChange += new C1.Win.TrueDBGrid.CancelEventHandler(this.evdaniaGridGroups_SelChange);
            this.evdaniaGridGroups.PropBag = resources.GetString("evdaniaGridGroups.PropBag");
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // imageFileButton
            // 
            this.imageFileButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageFileButton.ImageStream")));
            this.imageFileButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imageFileButton.Images.SetKeyName(0, "FileButtonX.PNG");
            // 
            // UCMetagruppe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnColoring);
            this.Controls.Add(this.pnlGroups);
            this.Controls.Add(this.pnlAllGroups);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Name = "UCMetagruppe";
            this.pnlGroups.ResumeLayout(false);
            this.pnlGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGroups)).EndInit();
            this.pnlAllGroups.ResumeLayout(false);
            this.pnlAllGroups.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaGridGroups)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
