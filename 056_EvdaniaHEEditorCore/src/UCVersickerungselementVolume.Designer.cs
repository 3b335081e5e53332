namespace Evdania.HE_Editor.Core
{
    partial class UCVersickerungselementVolume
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVersickerungselementVolume));
            this.ucLaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBreite = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHoehe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDurchmesser = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkoeffizient = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucLaenge
            // 
            this.ucLaenge.ControlPosition = 105;
            this.ucLaenge.DataMember = "Laenge";
            resources.ApplyResources(this.ucLaenge, "ucLaenge");
            this.ucLaenge.FillComboWithChild = false;
            this.ucLaenge.GesamteBreite = false;
            this.ucLaenge.IndexDataControl = 1;
            this.ucLaenge.IstDateinameExport = false;
            this.ucLaenge.IstDateinameImport = false;
            this.ucLaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucLaenge.Isy_Nullable = true;
            this.ucLaenge.Isy_TypeName = null;
            this.ucLaenge.Isy_ValueMember = null;
            this.ucLaenge.KeineEinheit = false;
            this.ucLaenge.Multiline = false;
            this.ucLaenge.Name = "ucLaenge";
            this.ucLaenge.RefCombo_EntityInListCondition = null;
            this.ucLaenge.ReferenzAlsCombobox = false;
            this.ucLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLaenge.StringAlsCombobox = false;
            this.ucLaenge.UseCompatibleTextRendering = false;
            // 
            // ucBreite
            // 
            this.ucBreite.ControlPosition = 105;
            this.ucBreite.DataMember = "Breite";
            resources.ApplyResources(this.ucBreite, "ucBreite");
            this.ucBreite.FillComboWithChild = false;
            this.ucBreite.GesamteBreite = false;
            this.ucBreite.IndexDataControl = 1;
            this.ucBreite.IstDateinameExport = false;
            this.ucBreite.IstDateinameImport = false;
            this.ucBreite.Isy_DisplayMember = "WertBedeutung";
            this.ucBreite.Isy_Nullable = true;
            this.ucBreite.Isy_TypeName = null;
            this.ucBreite.Isy_ValueMember = null;
            this.ucBreite.KeineEinheit = false;
            this.ucBreite.Multiline = false;
            this.ucBreite.Name = "ucBreite";
            this.ucBreite.RefCombo_EntityInListCondition = null;
            this.ucBreite.ReferenzAlsCombobox = false;
            this.ucBreite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBreite.StringAlsCombobox = false;
            this.ucBreite.UseCompatibleTextRendering = false;
            // 
            // ucHoehe
            // 
            this.ucHoehe.ControlPosition = 105;
            this.ucHoehe.DataMember = "Hoehe";
            resources.ApplyResources(this.ucHoehe, "ucHoehe");
            this.ucHoehe.FillComboWithChild = false;
            this.ucHoehe.GesamteBreite = false;
            this.ucHoehe.IndexDataControl = 1;
            this.ucHoehe.IstDateinameExport = false;
            this.ucHoehe.IstDateinameImport = false;
            this.ucHoehe.Isy_DisplayMember = "WertBedeutung";
            this.ucHoehe.Isy_Nullable = true;
            this.ucHoehe.Isy_TypeName = null;
            this.ucHoehe.Isy_ValueMember = null;
            this.ucHoehe.KeineEinheit = false;
            this.ucHoehe.Multiline = false;
            this.ucHoehe.Name = "ucHoehe";
            this.ucHoehe.RefCombo_EntityInListCondition = null;
            this.ucHoehe.ReferenzAlsCombobox = false;
            this.ucHoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHoehe.StringAlsCombobox = false;
            this.ucHoehe.UseCompatibleTextRendering = false;
            // 
            // ucDurchmesser
            // 
            this.ucDurchmesser.ControlPosition = 105;
            this.ucDurchmesser.DataMember = "Durchmesser";
            resources.ApplyResources(this.ucDurchmesser, "ucDurchmesser");
            this.ucDurchmesser.FillComboWithChild = false;
            this.ucDurchmesser.GesamteBreite = false;
            this.ucDurchmesser.IndexDataControl = 1;
            this.ucDurchmesser.IstDateinameExport = false;
            this.ucDurchmesser.IstDateinameImport = false;
            this.ucDurchmesser.Isy_DisplayMember = "WertBedeutung";
            this.ucDurchmesser.Isy_Nullable = true;
            this.ucDurchmesser.Isy_TypeName = null;
            this.ucDurchmesser.Isy_ValueMember = null;
            this.ucDurchmesser.KeineEinheit = false;
            this.ucDurchmesser.Multiline = false;
            this.ucDurchmesser.Name = "ucDurchmesser";
            this.ucDurchmesser.RefCombo_EntityInListCondition = null;
            this.ucDurchmesser.ReferenzAlsCombobox = false;
            this.ucDurchmesser.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDurchmesser.StringAlsCombobox = false;
            this.ucDurchmesser.UseCompatibleTextRendering = false;
            // 
            // ucSpeicherkoeffizient
            // 
            this.ucSpeicherkoeffizient.ControlPosition = 105;
            this.ucSpeicherkoeffizient.DataMember = "Speicherkoeffizient";
            resources.ApplyResources(this.ucSpeicherkoeffizient, "ucSpeicherkoeffizient");
            this.ucSpeicherkoeffizient.FillComboWithChild = false;
            this.ucSpeicherkoeffizient.GesamteBreite = false;
            this.ucSpeicherkoeffizient.IndexDataControl = 1;
            this.ucSpeicherkoeffizient.IstDateinameExport = false;
            this.ucSpeicherkoeffizient.IstDateinameImport = false;
            this.ucSpeicherkoeffizient.Isy_DisplayMember = "WertBedeutung";
            this.ucSpeicherkoeffizient.Isy_Nullable = true;
            this.ucSpeicherkoeffizient.Isy_TypeName = null;
            this.ucSpeicherkoeffizient.Isy_ValueMember = null;
            this.ucSpeicherkoeffizient.KeineEinheit = false;
            this.ucSpeicherkoeffizient.Multiline = false;
            this.ucSpeicherkoeffizient.Name = "ucSpeicherkoeffizient";
            this.ucSpeicherkoeffizient.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkoeffizient.ReferenzAlsCombobox = false;
            this.ucSpeicherkoeffizient.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSpeicherkoeffizient.StringAlsCombobox = false;
            this.ucSpeicherkoeffizient.UseCompatibleTextRendering = false;
            // 
            // UCVersickerungselementVolume
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucSpeicherkoeffizient);
            this.Controls.Add(this.ucDurchmesser);
            this.Controls.Add(this.ucHoehe);
            this.Controls.Add(this.ucBreite);
            this.Controls.Add(this.ucLaenge);
            this.Name = "UCVersickerungselementVolume";
            this.ResumeLayout(false);
        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucLaenge;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBreite;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHoehe;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDurchmesser;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkoeffizient;
    }
}
