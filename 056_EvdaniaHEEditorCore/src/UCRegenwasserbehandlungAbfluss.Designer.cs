namespace Evdania.HE_Editor.Core
{
    partial class UCRegenwasserbehandlungAbfluss
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox groupBox;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDrosselleistung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDraenrohrHoehe;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRegenwasserbehandlungAbfluss));
            this.panel = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.ucDrosselleistung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDraenrohrHoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.panel.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.ucDrosselleistung);
            this.groupBox.Controls.Add(this.ucDraenrohrHoehe);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // ucDrosselleistung
            // 
            this.ucDrosselleistung.ControlPosition = 125;
            this.ucDrosselleistung.DataMember = "Drosselleistung";
            resources.ApplyResources(this.ucDrosselleistung, "ucDrosselleistung");
            this.ucDrosselleistung.DisplayNameLabel = "Drosselleistung";
            this.ucDrosselleistung.FillComboWithChild = false;
            this.ucDrosselleistung.GesamteBreite = false;
            this.ucDrosselleistung.IndexDataControl = 1;
            this.ucDrosselleistung.IstDateinameExport = false;
            this.ucDrosselleistung.IstDateinameImport = false;
            this.ucDrosselleistung.IstVerzeichnis = false;
            this.ucDrosselleistung.Isy_DisplayMember = "WertBedeutung";
            this.ucDrosselleistung.Isy_Nullable = true;
            this.ucDrosselleistung.Isy_TypeName = null;
            this.ucDrosselleistung.Isy_ValueMember = null;
            this.ucDrosselleistung.KeineEinheit = false;
            this.ucDrosselleistung.Multiline = false;
            this.ucDrosselleistung.Name = "ucDrosselleistung";
            this.ucDrosselleistung.RefCombo_EntityInListCondition = null;
            this.ucDrosselleistung.ReferenzAlsCombobox = false;
            this.ucDrosselleistung.ReferenzAlsComboboxNullable = false;
            this.ucDrosselleistung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDrosselleistung.StringAlsCombobox = false;
            this.ucDrosselleistung.UseCompatibleTextRendering = false;
            // 
            // ucDraenrohrHoehe
            // 
            this.ucDraenrohrHoehe.ControlPosition = 195;
            this.ucDraenrohrHoehe.DataMember = "DraenrohrsohleUeberRigolensohle";
            resources.ApplyResources(this.ucDraenrohrHoehe, "ucDraenrohrHoehe");
            this.ucDraenrohrHoehe.DisplayNameLabel = "DraenrohrsohleUeberRigolensohle";
            this.ucDraenrohrHoehe.FillComboWithChild = false;
            this.ucDraenrohrHoehe.GesamteBreite = false;
            this.ucDraenrohrHoehe.IndexDataControl = 1;
            this.ucDraenrohrHoehe.IstDateinameExport = false;
            this.ucDraenrohrHoehe.IstDateinameImport = false;
            this.ucDraenrohrHoehe.IstVerzeichnis = false;
            this.ucDraenrohrHoehe.Isy_DisplayMember = "WertBedeutung";
            this.ucDraenrohrHoehe.Isy_Nullable = true;
            this.ucDraenrohrHoehe.Isy_TypeName = null;
            this.ucDraenrohrHoehe.Isy_ValueMember = null;
            this.ucDraenrohrHoehe.KeineEinheit = false;
            this.ucDraenrohrHoehe.Multiline = false;
            this.ucDraenrohrHoehe.Name = "ucDraenrohrHoehe";
            this.ucDraenrohrHoehe.RefCombo_EntityInListCondition = null;
            this.ucDraenrohrHoehe.ReferenzAlsCombobox = false;
            this.ucDraenrohrHoehe.ReferenzAlsComboboxNullable = false;
            this.ucDraenrohrHoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDraenrohrHoehe.StringAlsCombobox = false;
            this.ucDraenrohrHoehe.UseCompatibleTextRendering = false;
            // 
            // UCRegenwasserbehandlungAbfluss
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel);
            this.Name = "UCRegenwasserbehandlungAbfluss";
            this.panel.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
