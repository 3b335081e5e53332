namespace Evdania.HE_Editor.Core.IsyLtg
{
    partial class UCIsyKante
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyKante));
            this.ucSoehlhoeheZulauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSohlhoeheAblauf = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStrang = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMaterial = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucSoehlhoeheZulauf
            // 
            this.ucSoehlhoeheZulauf.DataClass = "IsyLeitungDO";
            this.ucSoehlhoeheZulauf.DataMember = "SohlhoeheZulauf";
            resources.ApplyResources(this.ucSoehlhoeheZulauf, "ucSoehlhoeheZulauf");
            this.ucSoehlhoeheZulauf.FillComboWithChild = false;
            this.ucSoehlhoeheZulauf.GesamteBreite = false;
            this.ucSoehlhoeheZulauf.IndexDataControl = 3;
            this.ucSoehlhoeheZulauf.IstDateinameExport = false;
            this.ucSoehlhoeheZulauf.IstDateinameImport = false;
            this.ucSoehlhoeheZulauf.Isy_DisplayMember = "WertBedeutung";
            this.ucSoehlhoeheZulauf.Isy_Nullable = true;
            this.ucSoehlhoeheZulauf.Isy_TypeName = null;
            this.ucSoehlhoeheZulauf.Isy_ValueMember = null;
            this.ucSoehlhoeheZulauf.KeineEinheit = false;
            this.ucSoehlhoeheZulauf.Multiline = false;
            this.ucSoehlhoeheZulauf.Name = "ucSoehlhoeheZulauf";
            this.ucSoehlhoeheZulauf.RefCombo_EntityInListCondition = null;
            this.ucSoehlhoeheZulauf.ReferenzAlsCombobox = false;
            this.ucSoehlhoeheZulauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSoehlhoeheZulauf.StringAlsCombobox = false;
            this.ucSoehlhoeheZulauf.UseCompatibleTextRendering = false;
            // 
            // ucSohlhoeheAblauf
            // 
            this.ucSohlhoeheAblauf.DataClass = "IsyLeitungDO";
            this.ucSohlhoeheAblauf.DataMember = "SohlhoeheAblauf";
            resources.ApplyResources(this.ucSohlhoeheAblauf, "ucSohlhoeheAblauf");
            this.ucSohlhoeheAblauf.FillComboWithChild = false;
            this.ucSohlhoeheAblauf.GesamteBreite = false;
            this.ucSohlhoeheAblauf.IndexDataControl = 3;
            this.ucSohlhoeheAblauf.IstDateinameExport = false;
            this.ucSohlhoeheAblauf.IstDateinameImport = false;
            this.ucSohlhoeheAblauf.Isy_DisplayMember = "WertBedeutung";
            this.ucSohlhoeheAblauf.Isy_Nullable = true;
            this.ucSohlhoeheAblauf.Isy_TypeName = null;
            this.ucSohlhoeheAblauf.Isy_ValueMember = null;
            this.ucSohlhoeheAblauf.KeineEinheit = false;
            this.ucSohlhoeheAblauf.Multiline = false;
            this.ucSohlhoeheAblauf.Name = "ucSohlhoeheAblauf";
            this.ucSohlhoeheAblauf.RefCombo_EntityInListCondition = null;
            this.ucSohlhoeheAblauf.ReferenzAlsCombobox = false;
            this.ucSohlhoeheAblauf.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSohlhoeheAblauf.StringAlsCombobox = false;
            this.ucSohlhoeheAblauf.UseCompatibleTextRendering = false;
            // 
            // ucStrang
            // 
            this.ucStrang.DataClass = "IsyLeitungDO";
            this.ucStrang.DataMember = "Strang";
            resources.ApplyResources(this.ucStrang, "ucStrang");
            this.ucStrang.FillComboWithChild = false;
            this.ucStrang.GesamteBreite = false;
            this.ucStrang.IndexDataControl = 3;
            this.ucStrang.IstDateinameExport = false;
            this.ucStrang.IstDateinameImport = false;
            this.ucStrang.Isy_DisplayMember = "WertBedeutung";
            this.ucStrang.Isy_Nullable = true;
            this.ucStrang.Isy_TypeName = null;
            this.ucStrang.Isy_ValueMember = null;
            this.ucStrang.KeineEinheit = false;
            this.ucStrang.Multiline = false;
            this.ucStrang.Name = "ucStrang";
            this.ucStrang.RefCombo_EntityInListCondition = null;
            this.ucStrang.ReferenzAlsCombobox = false;
            this.ucStrang.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStrang.StringAlsCombobox = false;
            this.ucStrang.UseCompatibleTextRendering = false;
            // 
            // ucLaenge
            // 
            this.ucLaenge.DataClass = "IsyLeitungDO";
            this.ucLaenge.DataMember = "Laenge";
            resources.ApplyResources(this.ucLaenge, "ucLaenge");
            this.ucLaenge.FillComboWithChild = false;
            this.ucLaenge.GesamteBreite = false;
            this.ucLaenge.IndexDataControl = 3;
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
            // ucMaterial
            // 
            this.ucMaterial.DataClass = "IsyLeitungDO";
            this.ucMaterial.DataMember = "Material";
            resources.ApplyResources(this.ucMaterial, "ucMaterial");
            this.ucMaterial.FillComboWithChild = false;
            this.ucMaterial.GesamteBreite = false;
            this.ucMaterial.IndexDataControl = 3;
            this.ucMaterial.IstDateinameExport = false;
            this.ucMaterial.IstDateinameImport = false;
            this.ucMaterial.Isy_DisplayMember = "WertBedeutung";
            this.ucMaterial.Isy_Nullable = true;
            this.ucMaterial.Isy_TypeName = "MaterialType";
            this.ucMaterial.Isy_ValueMember = "Wert";
            this.ucMaterial.KeineEinheit = false;
            this.ucMaterial.Multiline = false;
            this.ucMaterial.Name = "ucMaterial";
            this.ucMaterial.RefCombo_EntityInListCondition = null;
            this.ucMaterial.ReferenzAlsCombobox = false;
            this.ucMaterial.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMaterial.StringAlsCombobox = false;
            this.ucMaterial.UseCompatibleTextRendering = false;
            // 
            // UCIsyKante
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucMaterial);
            this.Controls.Add(this.ucLaenge);
            this.Controls.Add(this.ucStrang);
            this.Controls.Add(this.ucSohlhoeheAblauf);
            this.Controls.Add(this.ucSoehlhoeheZulauf);
            this.Name = "UCIsyKante";
            this.ResumeLayout(false);
        }
        #endregion

        private Gui.Forms.EvdaniaUserControl ucSoehlhoeheZulauf;
        private Gui.Forms.EvdaniaUserControl ucSohlhoeheAblauf;
        private Gui.Forms.EvdaniaUserControl ucStrang;
        private Gui.Forms.EvdaniaUserControl ucLaenge;
        private Gui.Forms.EvdaniaUserControl ucMaterial;
    }
}
