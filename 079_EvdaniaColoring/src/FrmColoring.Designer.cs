namespace Evdania.Coloring
{
    partial class FrmColoring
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmColoring));
            this.tabSelection = new System.Windows.Forms.TabControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ucEinfaerbenBtnLoeschenSpeichernImport = new Evdania.Coloring.UCEinfaerbenBtnLoeschenSpeichernImport();
            this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe = new Evdania.Coloring.UCEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe();
            this.SuspendLayout();
            // 
            // tabSelection
            // 
            resources.ApplyResources(this.tabSelection, "tabSelection");
            this.tabSelection.Name = "tabSelection";
            this.tabSelection.SelectedIndex = 0;
            this.tabSelection.SelectedIndexChanged += new System.EventHandler(this.tabSelection_SelectedIndexChanged);
            // 
            // ucEinfaerbenBtnLoeschenSpeichernImport
            // 
            resources.ApplyResources(this.ucEinfaerbenBtnLoeschenSpeichernImport, "ucEinfaerbenBtnLoeschenSpeichernImport");
            this.ucEinfaerbenBtnLoeschenSpeichernImport.Name = "ucEinfaerbenBtnLoeschenSpeichernImport";
            // 
            // ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe
            // 
            resources.ApplyResources(this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe, "ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe");
            this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Name = "ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe";
            this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe.Load += new System.EventHandler(this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe_Load);
            // 
            // FrmColoring
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ucEinfaerbenBtnLoeschenSpeichernImport);
            this.Controls.Add(this.ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe);
            this.Controls.Add(this.tabSelection);
            this.MaximizeBox = false;
            this.Name = "FrmColoring";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabSelection;
        private UCEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe ucEinfaerbenBtnZuruecksAnzeigenSchliessenHilfe;
        private System.Windows.Forms.ToolTip toolTip1;
        private UCEinfaerbenBtnLoeschenSpeichernImport ucEinfaerbenBtnLoeschenSpeichernImport;
    }
}
