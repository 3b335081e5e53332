namespace Evdania.HE_Editor.Core
{
    partial class UCEreignisbilanzierung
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEreignisbilanzierung));
            this.ucTrenndauer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEndeDurchfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBeginnDurchfluss = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBilanzierung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucIndividuell = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucTrenndauer
            // 
            this.ucTrenndauer.DataClass = "WehrDO";
            this.ucTrenndauer.DataMember = "EreignisTrenndauer";
            resources.ApplyResources(this.ucTrenndauer, "ucTrenndauer");
            this.ucTrenndauer.FillComboWithChild = false;
            this.ucTrenndauer.GesamteBreite = false;
            this.ucTrenndauer.IndexDataControl = 4;
            this.ucTrenndauer.IstDateinameExport = false;
            this.ucTrenndauer.IstDateinameImport = false;
            this.ucTrenndauer.Isy_DisplayMember = "WertBedeutung";
            this.ucTrenndauer.Isy_Nullable = true;
            this.ucTrenndauer.Isy_TypeName = null;
            this.ucTrenndauer.Isy_ValueMember = null;
            this.ucTrenndauer.KeineEinheit = false;
            this.ucTrenndauer.Multiline = false;
            this.ucTrenndauer.Name = "ucTrenndauer";
            this.ucTrenndauer.RefCombo_EntityInListCondition = null;
            this.ucTrenndauer.ReferenzAlsCombobox = false;
            this.ucTrenndauer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrenndauer.StringAlsCombobox = false;
            this.ucTrenndauer.UseCompatibleTextRendering = false;
            // 
            // ucEndeDurchfluss
            // 
            this.ucEndeDurchfluss.DataClass = "WehrDO";
            this.ucEndeDurchfluss.DataMember = "EreignisGrenzwertEnde";
            resources.ApplyResources(this.ucEndeDurchfluss, "ucEndeDurchfluss");
            this.ucEndeDurchfluss.FillComboWithChild = false;
            this.ucEndeDurchfluss.GesamteBreite = false;
            this.ucEndeDurchfluss.IndexDataControl = 4;
            this.ucEndeDurchfluss.IstDateinameExport = false;
            this.ucEndeDurchfluss.IstDateinameImport = false;
            this.ucEndeDurchfluss.Isy_DisplayMember = "WertBedeutung";
            this.ucEndeDurchfluss.Isy_Nullable = true;
            this.ucEndeDurchfluss.Isy_TypeName = null;
            this.ucEndeDurchfluss.Isy_ValueMember = null;
            this.ucEndeDurchfluss.KeineEinheit = false;
            this.ucEndeDurchfluss.Multiline = false;
            this.ucEndeDurchfluss.Name = "ucEndeDurchfluss";
            this.ucEndeDurchfluss.RefCombo_EntityInListCondition = null;
            this.ucEndeDurchfluss.ReferenzAlsCombobox = false;
            this.ucEndeDurchfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEndeDurchfluss.StringAlsCombobox = false;
            this.ucEndeDurchfluss.UseCompatibleTextRendering = false;
            // 
            // ucBeginnDurchfluss
            // 
            this.ucBeginnDurchfluss.DataClass = "WehrDO";
            this.ucBeginnDurchfluss.DataMember = "EreignisGrenzwertAnfang";
            resources.ApplyResources(this.ucBeginnDurchfluss, "ucBeginnDurchfluss");
            this.ucBeginnDurchfluss.FillComboWithChild = false;
            this.ucBeginnDurchfluss.GesamteBreite = false;
            this.ucBeginnDurchfluss.IndexDataControl = 4;
            this.ucBeginnDurchfluss.IstDateinameExport = false;
            this.ucBeginnDurchfluss.IstDateinameImport = false;
            this.ucBeginnDurchfluss.Isy_DisplayMember = "WertBedeutung";
            this.ucBeginnDurchfluss.Isy_Nullable = true;
            this.ucBeginnDurchfluss.Isy_TypeName = null;
            this.ucBeginnDurchfluss.Isy_ValueMember = null;
            this.ucBeginnDurchfluss.KeineEinheit = false;
            this.ucBeginnDurchfluss.Multiline = false;
            this.ucBeginnDurchfluss.Name = "ucBeginnDurchfluss";
            this.ucBeginnDurchfluss.RefCombo_EntityInListCondition = null;
            this.ucBeginnDurchfluss.ReferenzAlsCombobox = false;
            this.ucBeginnDurchfluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBeginnDurchfluss.StringAlsCombobox = false;
            this.ucBeginnDurchfluss.UseCompatibleTextRendering = false;
            // 
            // ucBilanzierung
            // 
            this.ucBilanzierung.DataClass = "WehrDO";
            this.ucBilanzierung.DataMember = "Ereignisbilanzierung";
            resources.ApplyResources(this.ucBilanzierung, "ucBilanzierung");
            this.ucBilanzierung.FillComboWithChild = false;
            this.ucBilanzierung.GesamteBreite = false;
            this.ucBilanzierung.IndexDataControl = 4;
            this.ucBilanzierung.IstDateinameExport = false;
            this.ucBilanzierung.IstDateinameImport = false;
            this.ucBilanzierung.Isy_DisplayMember = "WertBedeutung";
            this.ucBilanzierung.Isy_Nullable = true;
            this.ucBilanzierung.Isy_TypeName = null;
            this.ucBilanzierung.Isy_ValueMember = null;
            this.ucBilanzierung.KeineEinheit = false;
            this.ucBilanzierung.Multiline = false;
            this.ucBilanzierung.Name = "ucBilanzierung";
            this.ucBilanzierung.RefCombo_EntityInListCondition = null;
            this.ucBilanzierung.ReferenzAlsCombobox = false;
            this.ucBilanzierung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBilanzierung.StringAlsCombobox = false;
            this.ucBilanzierung.UseCompatibleTextRendering = false;
            // 
            // ucIndividuell
            // 
            this.ucIndividuell.DataClass = "WehrDO";
            this.ucIndividuell.DataMember = "EreignisIndividuell";
            resources.ApplyResources(this.ucIndividuell, "ucIndividuell");
            this.ucIndividuell.FillComboWithChild = false;
            this.ucIndividuell.GesamteBreite = false;
            this.ucIndividuell.IndexDataControl = 4;
            this.ucIndividuell.IstDateinameExport = false;
            this.ucIndividuell.IstDateinameImport = false;
            this.ucIndividuell.Isy_DisplayMember = "WertBedeutung";
            this.ucIndividuell.Isy_Nullable = true;
            this.ucIndividuell.Isy_TypeName = null;
            this.ucIndividuell.Isy_ValueMember = null;
            this.ucIndividuell.KeineEinheit = false;
            this.ucIndividuell.Multiline = false;
            this.ucIndividuell.Name = "ucIndividuell";
            this.ucIndividuell.RefCombo_EntityInListCondition = null;
            this.ucIndividuell.ReferenzAlsCombobox = false;
            this.ucIndividuell.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucIndividuell.StringAlsCombobox = false;
            this.ucIndividuell.UseCompatibleTextRendering = false;
            // 
            // UCEreignisbilanzierung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucIndividuell);
            this.Controls.Add(this.ucTrenndauer);
            this.Controls.Add(this.ucEndeDurchfluss);
            this.Controls.Add(this.ucBeginnDurchfluss);
            this.Controls.Add(this.ucBilanzierung);
            this.Name = "UCEreignisbilanzierung";
            this.ResumeLayout(false);
        }

        private Evdania.Gui.Forms.EvdaniaUserControl ucTrenndauer;
        private Evdania.Gui.Forms.EvdaniaUserControl ucEndeDurchfluss;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBeginnDurchfluss;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBilanzierung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucIndividuell;
    }
}
