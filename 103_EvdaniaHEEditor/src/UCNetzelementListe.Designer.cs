namespace Evdania.HE_Editor
{
    partial class UCNetzelementListe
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNetzelementListe));
            this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            this.label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
            this.evdaniaRefGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75;
            this.evdaniaRefGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGrid1.PrintInfo.PageSettings")));
            this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // UCNetzelementListe
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.evdaniaRefGrid1);
            this.Name = "UCNetzelementListe";
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
        private System.Windows.Forms.Label label;

    }
}
