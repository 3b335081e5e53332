namespace Evdania.HE_Editor.Core
{
    partial class UCAussengebiete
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAussengebiete));
            this.lblAussengebiete = new System.Windows.Forms.Label();
            this.refgridAussengebiete = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.refgridAussengebiete)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAussengebiete
            // 
            resources.ApplyResources(this.lblAussengebiete, "lblAussengebiete");
            this.lblAussengebiete.Name = "lblAussengebiete";
            // 
            // refgridAussengebiete
            // 
            resources.ApplyResources(this.refgridAussengebiete, "refgridAussengebiete");
            this.refgridAussengebiete.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.refgridAussengebiete.GridsDataSource = null;
            this.refgridAussengebiete.Images.Add(((System.Drawing.Image)(resources.GetObject("refgridAussengebiete.Images"))));
            this.refgridAussengebiete.Name = "refgridAussengebiete";
            this.refgridAussengebiete.PreviewInfo.AllowSizing = ((bool)(resources.GetObject("refgridAussengebiete.PreviewInfo.AllowSizing")));
            this.refgridAussengebiete.PreviewInfo.Caption = resources.GetString("refgridAussengebiete.PreviewInfo.Caption");
            this.refgridAussengebiete.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refgridAussengebiete.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refgridAussengebiete.PreviewInfo.ToolBars = ((bool)(resources.GetObject("refgridAussengebiete.PreviewInfo.ToolBars")));
            this.refgridAussengebiete.PreviewInfo.UIStrings.Content = ((string[])(resources.GetObject("refgridAussengebiete.PreviewInfo.UIStrings.Content")));
            this.refgridAussengebiete.PreviewInfo.ZoomFactor = 75D;
            this.refgridAussengebiete.PrintInfo.MaxRowHeight = ((int)(resources.GetObject("refgridAussengebiete.PrintInfo.MaxRowHeight")));
            this.refgridAussengebiete.PrintInfo.OneFormPerPage = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.OneFormPerPage")));
            this.refgridAussengebiete.PrintInfo.OwnerDrawPageFooter = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.OwnerDrawPageFooter")));
            this.refgridAussengebiete.PrintInfo.OwnerDrawPageHeader = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.OwnerDrawPageHeader")));
            this.refgridAussengebiete.PrintInfo.PageFooter = resources.GetString("refgridAussengebiete.PrintInfo.PageFooter");
            this.refgridAussengebiete.PrintInfo.PageFooterHeight = ((int)(resources.GetObject("refgridAussengebiete.PrintInfo.PageFooterHeight")));
            this.refgridAussengebiete.PrintInfo.PageHeader = resources.GetString("refgridAussengebiete.PrintInfo.PageHeader");
            this.refgridAussengebiete.PrintInfo.PageHeaderHeight = ((int)(resources.GetObject("refgridAussengebiete.PrintInfo.PageHeaderHeight")));
            this.refgridAussengebiete.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("refgridAussengebiete.PrintInfo.PageSettings")));
            this.refgridAussengebiete.PrintInfo.PrintHorizontalSplits = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.PrintHorizontalSplits")));
            this.refgridAussengebiete.PrintInfo.ProgressCaption = resources.GetString("refgridAussengebiete.PrintInfo.ProgressCaption");
            this.refgridAussengebiete.PrintInfo.RepeatColumnFooters = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.RepeatColumnFooters")));
            this.refgridAussengebiete.PrintInfo.RepeatColumnHeaders = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.RepeatColumnHeaders")));
            this.refgridAussengebiete.PrintInfo.RepeatGridHeader = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.RepeatGridHeader")));
            this.refgridAussengebiete.PrintInfo.RepeatSplitHeaders = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.RepeatSplitHeaders")));
            this.refgridAussengebiete.PrintInfo.ShowOptionsDialog = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.ShowOptionsDialog")));
            this.refgridAussengebiete.PrintInfo.ShowProgressForm = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.ShowProgressForm")));
            this.refgridAussengebiete.PrintInfo.ShowSelection = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.ShowSelection")));
            this.refgridAussengebiete.PrintInfo.UseGridColors = ((bool)(resources.GetObject("refgridAussengebiete.PrintInfo.UseGridColors")));
            this.refgridAussengebiete.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("refgridAussengebiete.RowDivider.Color")));
            this.refgridAussengebiete.RowDivider.Style = ((C1.Win.TrueDBGrid.LineStyleEnum)(resources.GetObject("refgridAussengebiete.RowDivider.Style")));
            this.refgridAussengebiete.PropBag = resources.GetString("refgridAussengebiete.PropBag");
            // 
            // UCAussengebiete
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.refgridAussengebiete);
            this.Controls.Add(this.lblAussengebiete);
            this.Name = "UCAussengebiete";
            ((System.ComponentModel.ISupportInitialize)(this.refgridAussengebiete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAussengebiete;
        private Evdania.Gui.Forms.EvdaniaRefGrid refgridAussengebiete;
    }
}
