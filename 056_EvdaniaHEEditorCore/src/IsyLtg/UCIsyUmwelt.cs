/*
 * Shows the soil type, water protection zone, groundwater distance and the two wastewater kinds of
 * an IsyAnschlusspunktDO, each in an EvdaniaUserControl bound through DataClass and DataMember.
 * All five children are set up the same way: a nullable value from the list type named in
 * Isy_TypeName, stored as ByteWert and displayed as WertBedeutung, shown without a unit
 * (KeineEinheit) and with IndexDataControl 3. Layout and captions come from the form resources, so
 * only the bindings are set in code.
 */
namespace Evdania.HE_Editor.Core.IsyLtg
{
    using System.Windows.Forms;
    using Evdania.Business.Framework;
    using Evdania.Gui.Forms;

    /// <summary>
    /// Steuerelement zur Anzeige der Bodenart, der Wasserschutzzone, des Grundwasserabstandes und der Abwasserart des
    /// IsyAnschlusspunkt.
    /// </summary>
    public class UCIsyUmwelt : EvdaniaControlContainer
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Bodenart.</i>
        /// </summary>
        private EvdaniaUserControl ucBodenart;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Wasserschutzzone.</i>
        /// </summary>
        private EvdaniaUserControl ucWasserschutzzone;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Grundwasserabstand.</i>
        /// </summary>
        private EvdaniaUserControl ucGWabstand;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Abwasserart (WGS).</i>
        /// </summary>
        private EvdaniaUserControl ucAbwasserartWGS;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Abwasserart.</i>
        /// </summary>
        private EvdaniaUserControl ucAbwasserart;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCIsyUmwelt" /> class.
        /// </summary>
        public UCIsyUmwelt()
        {
            // The five child fields are null until InitializeComponent has created them.
            this.InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null unless something was assigned to it; the check keeps Dispose
                // from failing on null.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // Called for both values of disposing, so the Control base releases its window handle
            // and the child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode muss nicht
        /// mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyUmwelt));
            this.ucBodenart = new EvdaniaUserControl();
            this.ucWasserschutzzone = new EvdaniaUserControl();
            this.ucGWabstand = new EvdaniaUserControl();
            this.ucAbwasserartWGS = new EvdaniaUserControl();
            this.ucAbwasserart = new EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucBodenart
            // 
            this.ucBodenart.DataClass = "IsyAnschlusspunktDO";
            this.ucBodenart.DataMember = "Bodenart";
            resources.ApplyResources(this.ucBodenart, "ucBodenart");
            this.ucBodenart.FillComboWithChild = false;
            this.ucBodenart.GesamteBreite = false;
            this.ucBodenart.IndexDataControl = 3;
            this.ucBodenart.IstDateinameExport = false;
            this.ucBodenart.IstDateinameImport = false;
            this.ucBodenart.Isy_DisplayMember = "WertBedeutung";
            this.ucBodenart.Isy_Nullable = true;
            this.ucBodenart.Isy_TypeName = "BodenartType";
            this.ucBodenart.Isy_ValueMember = "ByteWert";
            this.ucBodenart.KeineEinheit = true;
            this.ucBodenart.Multiline = false;
            this.ucBodenart.Name = "ucBodenart";
            this.ucBodenart.RefCombo_EntityInListCondition = null;
            this.ucBodenart.ReferenzAlsCombobox = false;
            this.ucBodenart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBodenart.StringAlsCombobox = false;
            this.ucBodenart.UseCompatibleTextRendering = false;
            // 
            // ucWasserschutzzone
            // 
            this.ucWasserschutzzone.DataClass = "IsyAnschlusspunktDO";
            this.ucWasserschutzzone.DataMember = "Wasserschutzzone";
            resources.ApplyResources(this.ucWasserschutzzone, "ucWasserschutzzone");
            this.ucWasserschutzzone.FillComboWithChild = false;
            this.ucWasserschutzzone.GesamteBreite = false;
            this.ucWasserschutzzone.IndexDataControl = 3;
            this.ucWasserschutzzone.IstDateinameExport = false;
            this.ucWasserschutzzone.IstDateinameImport = false;
            this.ucWasserschutzzone.Isy_DisplayMember = "WertBedeutung";
            this.ucWasserschutzzone.Isy_Nullable = true;
            this.ucWasserschutzzone.Isy_TypeName = "WasserschutzzoneType";
            this.ucWasserschutzzone.Isy_ValueMember = "ByteWert";
            this.ucWasserschutzzone.KeineEinheit = true;
            this.ucWasserschutzzone.Multiline = false;
            this.ucWasserschutzzone.Name = "ucWasserschutzzone";
            this.ucWasserschutzzone.RefCombo_EntityInListCondition = null;
            this.ucWasserschutzzone.ReferenzAlsCombobox = false;
            this.ucWasserschutzzone.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucWasserschutzzone.StringAlsCombobox = false;
            this.ucWasserschutzzone.UseCompatibleTextRendering = false;
            // 
            // ucGWabstand
            // 
            this.ucGWabstand.DataClass = "IsyAnschlusspunktDO";
            this.ucGWabstand.DataMember = "GWabstand";
            resources.ApplyResources(this.ucGWabstand, "ucGWabstand");
            this.ucGWabstand.FillComboWithChild = false;
            this.ucGWabstand.GesamteBreite = false;
            this.ucGWabstand.IndexDataControl = 3;
            this.ucGWabstand.IstDateinameExport = false;
            this.ucGWabstand.IstDateinameImport = false;
            this.ucGWabstand.Isy_DisplayMember = "WertBedeutung";
            this.ucGWabstand.Isy_Nullable = true;
            this.ucGWabstand.Isy_TypeName = "GWabstandType";
            this.ucGWabstand.Isy_ValueMember = "ByteWert";
            this.ucGWabstand.KeineEinheit = true;
            this.ucGWabstand.Multiline = false;
            this.ucGWabstand.Name = "ucGWabstand";
            this.ucGWabstand.RefCombo_EntityInListCondition = null;
            this.ucGWabstand.ReferenzAlsCombobox = false;
            this.ucGWabstand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGWabstand.StringAlsCombobox = false;
            this.ucGWabstand.UseCompatibleTextRendering = false;
            // 
            // ucAbwasserartWGS
            // 
            this.ucAbwasserartWGS.DataClass = "IsyAnschlusspunktDO";
            this.ucAbwasserartWGS.DataMember = "AbwasserartWGS";
            resources.ApplyResources(this.ucAbwasserartWGS, "ucAbwasserartWGS");
            this.ucAbwasserartWGS.FillComboWithChild = false;
            this.ucAbwasserartWGS.GesamteBreite = false;
            this.ucAbwasserartWGS.IndexDataControl = 3;
            this.ucAbwasserartWGS.IstDateinameExport = false;
            this.ucAbwasserartWGS.IstDateinameImport = false;
            this.ucAbwasserartWGS.Isy_DisplayMember = "WertBedeutung";
            this.ucAbwasserartWGS.Isy_Nullable = true;
            this.ucAbwasserartWGS.Isy_TypeName = "AbwasserartWgSType";
            this.ucAbwasserartWGS.Isy_ValueMember = "ByteWert";
            this.ucAbwasserartWGS.KeineEinheit = true;
            this.ucAbwasserartWGS.Multiline = false;
            this.ucAbwasserartWGS.Name = "ucAbwasserartWGS";
            this.ucAbwasserartWGS.RefCombo_EntityInListCondition = null;
            this.ucAbwasserartWGS.ReferenzAlsCombobox = false;
            this.ucAbwasserartWGS.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbwasserartWGS.StringAlsCombobox = false;
            this.ucAbwasserartWGS.UseCompatibleTextRendering = false;
            // 
            // ucAbwasserart
            // 
            this.ucAbwasserart.DataClass = "IsyAnschlusspunktDO";
            this.ucAbwasserart.DataMember = "Abwasserart";
            resources.ApplyResources(this.ucAbwasserart, "ucAbwasserart");
            this.ucAbwasserart.FillComboWithChild = false;
            this.ucAbwasserart.GesamteBreite = false;
            this.ucAbwasserart.IndexDataControl = 3;
            this.ucAbwasserart.IstDateinameExport = false;
            this.ucAbwasserart.IstDateinameImport = false;
            this.ucAbwasserart.Isy_DisplayMember = "WertBedeutung";
            this.ucAbwasserart.Isy_Nullable = true;
            this.ucAbwasserart.Isy_TypeName = "AbwasserartType";
            this.ucAbwasserart.Isy_ValueMember = "ByteWert";
            this.ucAbwasserart.KeineEinheit = true;
            this.ucAbwasserart.Multiline = false;
            this.ucAbwasserart.Name = "ucAbwasserart";
            this.ucAbwasserart.RefCombo_EntityInListCondition = null;
            this.ucAbwasserart.ReferenzAlsCombobox = false;
            this.ucAbwasserart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbwasserart.StringAlsCombobox = false;
            this.ucAbwasserart.UseCompatibleTextRendering = false;
            // 
            // UCIsyUmwelt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucBodenart);
            this.Controls.Add(this.ucWasserschutzzone);
            this.Controls.Add(this.ucGWabstand);
            this.Controls.Add(this.ucAbwasserartWGS);
            this.Controls.Add(this.ucAbwasserart);
            this.Name = "UCIsyUmwelt";
            this.ResumeLayout(false);

        }
    }
}
