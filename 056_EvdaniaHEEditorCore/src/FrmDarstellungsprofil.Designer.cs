namespace Evdania.HE_Editor.Core
{
    partial class FrmDarstellungsprofil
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDarstellungsprofil));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.btnAssignCurrentLayerSettingsToProfile = new System.Windows.Forms.Button();
            this.ucAktiv = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGroesseEingefaerbteSchachtelemente = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBreiteEingefaerbteTransportelemente = new Evdania.Gui.Forms.EvdaniaUserControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            resources.ApplyResources(this.btnAssignCurrentLayerSettingsToProfile, "btnAssignCurrentLayerSettingsToProfile");
            this.btnAssignCurrentLayerSettingsToProfile.Name = "btnAssignCurrentLayerSettingsToProfile";
            this.toolTip1.SetToolTip(this.btnAssignCurrentLayerSettingsToProfile, resources.GetString("btnAssignCurrentLayerSettingsToProfile.ToolTip"));
            this.btnAssignCurrentLayerSettingsToProfile.UseVisualStyleBackColor = true;
            this.btnAssignCurrentLayerSettingsToProfile.Click += new System.EventHandler(this.btnAssignCurrentLayerSettingsToProfile_Click);
            this.ucAktiv.DataMember = "Aktiv";
            resources.ApplyResources(this.ucAktiv, "ucAktiv");
            this.ucAktiv.DisplayNameLabel = "Aktiv";
            this.ucAktiv.FillComboWithChild = false;
            this.ucAktiv.GesamteBreite = false;
            this.ucAktiv.IndexDataControl = 4;
            this.ucAktiv.IstDateinameExport = false;
            this.ucAktiv.IstDateinameImport = false;
            this.ucAktiv.Isy_DisplayMember = "WertBedeutung";
            this.ucAktiv.Isy_Nullable = true;
            this.ucAktiv.Isy_TypeName = null;
            this.ucAktiv.Isy_ValueMember = null;
            this.ucAktiv.KeineEinheit = false;
            this.ucAktiv.Multiline = false;
            this.ucAktiv.Name = "ucAktiv";
            this.ucAktiv.RefCombo_EntityInListCondition = null;
            this.ucAktiv.ReferenzAlsCombobox = false;
            this.ucAktiv.ReferenzAlsComboboxNullable = false;
            this.ucAktiv.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAktiv.StringAlsCombobox = false;
            this.ucAktiv.UseCompatibleTextRendering = false;
            this.ucGroesseEingefaerbteSchachtelemente.ControlPosition = 200;
            this.ucGroesseEingefaerbteSchachtelemente.DataMember = "KnotenSizeEingefaerbt";
            resources.ApplyResources(this.ucGroesseEingefaerbteSchachtelemente, "ucGroesseEingefaerbteSchachtelemente");
            this.ucGroesseEingefaerbteSchachtelemente.DisplayNameLabel = "KnotenSizeEingefaerbt";
            this.ucGroesseEingefaerbteSchachtelemente.FillComboWithChild = false;
            this.ucGroesseEingefaerbteSchachtelemente.GesamteBreite = false;
            this.ucGroesseEingefaerbteSchachtelemente.IndexDataControl = 1;
            this.ucGroesseEingefaerbteSchachtelemente.IstDateinameExport = false;
            this.ucGroesseEingefaerbteSchachtelemente.IstDateinameImport = false;
            this.ucGroesseEingefaerbteSchachtelemente.Isy_DisplayMember = "WertBedeutung";
            this.ucGroesseEingefaerbteSchachtelemente.Isy_Nullable = true;
            this.ucGroesseEingefaerbteSchachtelemente.Isy_TypeName = null;
            this.ucGroesseEingefaerbteSchachtelemente.Isy_ValueMember = null;
            this.ucGroesseEingefaerbteSchachtelemente.KeineEinheit = false;
            this.ucGroesseEingefaerbteSchachtelemente.Multiline = false;
            this.ucGroesseEingefaerbteSchachtelemente.Name = "ucGroesseEingefaerbteSchachtelemente";
            this.ucGroesseEingefaerbteSchachtelemente.RefCombo_EntityInListCondition = null;
            this.ucGroesseEingefaerbteSchachtelemente.ReferenzAlsCombobox = false;
            this.ucGroesseEingefaerbteSchachtelemente.ReferenzAlsComboboxNullable = false;
            this.ucGroesseEingefaerbteSchachtelemente.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGroesseEingefaerbteSchachtelemente.StringAlsCombobox = false;
            this.ucGroesseEingefaerbteSchachtelemente.UseCompatibleTextRendering = false;
            this.ucBreiteEingefaerbteTransportelemente.ControlPosition = 200;
            this.ucBreiteEingefaerbteTransportelemente.DataMember = "KanteWidthEingefaerbt";
            resources.ApplyResources(this.ucBreiteEingefaerbteTransportelemente, "ucBreiteEingefaerbteTransportelemente");
            this.ucBreiteEingefaerbteTransportelemente.DisplayNameLabel = "KanteWidthEingefaerbt";
            this.ucBreiteEingefaerbteTransportelemente.FillComboWithChild = false;
            this.ucBreiteEingefaerbteTransportelemente.GesamteBreite = false;
            this.ucBreiteEingefaerbteTransportelemente.IndexDataControl = 1;
            this.ucBreiteEingefaerbteTransportelemente.IstDateinameExport = false;
            this.ucBreiteEingefaerbteTransportelemente.IstDateinameImport = false;
            this.ucBreiteEingefaerbteTransportelemente.Isy_DisplayMember = "WertBedeutung";
            this.ucBreiteEingefaerbteTransportelemente.Isy_Nullable = true;
            this.ucBreiteEingefaerbteTransportelemente.Isy_TypeName = null;
            this.ucBreiteEingefaerbteTransportelemente.Isy_ValueMember = null;
            this.ucBreiteEingefaerbteTransportelemente.KeineEinheit = false;
            this.ucBreiteEingefaerbteTransportelemente.Multiline = false;
            this.ucBreiteEingefaerbteTransportelemente.Name = "ucBreiteEingefaerbteTransportelemente";
            this.ucBreiteEingefaerbteTransportelemente.RefCombo_EntityInListCondition = null;
            this.ucBreiteEingefaerbteTransportelemente.ReferenzAlsCombobox = false;
            this.ucBreiteEingefaerbteTransportelemente.ReferenzAlsComboboxNullable = false;
            this.ucBreiteEingefaerbteTransportelemente.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBreiteEingefaerbteTransportelemente.StringAlsCombobox = false;
            this.ucBreiteEingefaerbteTransportelemente.UseCompatibleTextRendering = false;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucBreiteEingefaerbteTransportelemente);
            this.Controls.Add(this.ucGroesseEingefaerbteSchachtelemente);
            this.Controls.Add(this.ucAktiv);
            this.Controls.Add(this.btnAssignCurrentLayerSettingsToProfile);
            this.Controls.Add(this.ucNameKommentar1);
            this.Name = "FrmDarstellungsprofil";
            this.Controls.SetChildIndex(this.bindingNavigator1, 0);
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.btnAssignCurrentLayerSettingsToProfile, 0);
            this.Controls.SetChildIndex(this.ucAktiv, 0);
            this.Controls.SetChildIndex(this.ucGroesseEingefaerbteSchachtelemente, 0);
            this.Controls.SetChildIndex(this.ucBreiteEingefaerbteTransportelemente, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private UCNameKommentar ucNameKommentar1;
        private System.Windows.Forms.Button btnAssignCurrentLayerSettingsToProfile;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAktiv;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGroesseEingefaerbteSchachtelemente;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBreiteEingefaerbteTransportelemente;
    }
}
