namespace Evdania.HE_Editor.Core
{
    partial class UCGipsLabelContent
    {
        /// <summary>Designer-Komponenten</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Freigeben der Ressourcen
        /// </summary>
        /// <param name="disposing"></param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGipsLabelContent));
            this.c1TrueDBGrid1 = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // c1TrueDBGrid1
            // 
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
            this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
            this.c1TrueDBGrid1.AfterUpdate += new System.EventHandler(this.c1TrueDBGrid1_AfterUpdate);
            this.c1TrueDBGrid1.FetchCellTips += new C1.Win.TrueDBGrid.FetchCellTipsEventHandler(this.c1TrueDBGrid1_FetchCellTips);
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // UCGipsLabelContent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.c1TrueDBGrid1);
            this.Name = "UCGipsLabelContent";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.UCGipsLabelContent_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        private C1.Win.TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
    }
}
