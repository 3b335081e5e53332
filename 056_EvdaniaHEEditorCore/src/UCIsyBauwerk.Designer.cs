using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    partial class UCIsyBauwerk
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Verwende den Designer, um die Komponente zu ändern.
        /// Der Inhalt der Datei wird mit dem Code-Editor nicht empfohlen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyBauwerk));
            this.ucHersteller_Typ = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAdresseHersteller = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUFIS_Baunummer = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUebergabebauwerk = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBauwerkKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.lblHerstellerTyp = new System.Windows.Forms.Label();
            this.lblAdresseHersteller = new System.Windows.Forms.Label();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucHersteller_Typ
            // 
            this.ucHersteller_Typ.DataClass = "IsyBauwerkDO";
            this.ucHersteller_Typ.DataMember = "Hersteller_Typ";
            resources.ApplyResources(this.ucHersteller_Typ, "ucHersteller_Typ");
            this.ucHersteller_Typ.FillComboWithChild = false;
            this.ucHersteller_Typ.GesamteBreite = true;
            this.ucHersteller_Typ.IndexDataControl = 3;
            this.ucHersteller_Typ.IstDateinameExport = false;
            this.ucHersteller_Typ.IstDateinameImport = false;
            this.ucHersteller_Typ.Isy_DisplayMember = "WertBedeutung";
            this.ucHersteller_Typ.Isy_Nullable = true;
            this.ucHersteller_Typ.Isy_TypeName = null;
            this.ucHersteller_Typ.Isy_ValueMember = null;
            this.ucHersteller_Typ.KeineEinheit = true;
            this.ucHersteller_Typ.Multiline = true;
            this.ucHersteller_Typ.Name = "ucHersteller_Typ";
            this.ucHersteller_Typ.RefCombo_EntityInListCondition = null;
            this.ucHersteller_Typ.ReferenzAlsCombobox = false;
            this.ucHersteller_Typ.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHersteller_Typ.StringAlsCombobox = false;
            this.ucHersteller_Typ.UseCompatibleTextRendering = false;
            // 
            // ucAdresseHersteller
            // 
            this.ucAdresseHersteller.DataClass = "IsyBauwerkDO";
            this.ucAdresseHersteller.DataMember = "Adresse_Hersteller";
            resources.ApplyResources(this.ucAdresseHersteller, "ucAdresseHersteller");
            this.ucAdresseHersteller.FillComboWithChild = false;
            this.ucAdresseHersteller.GesamteBreite = true;
            this.ucAdresseHersteller.IndexDataControl = 3;
            this.ucAdresseHersteller.IstDateinameExport = false;
            this.ucAdresseHersteller.IstDateinameImport = false;
            this.ucAdresseHersteller.Isy_DisplayMember = "WertBedeutung";
            this.ucAdresseHersteller.Isy_Nullable = true;
            this.ucAdresseHersteller.Isy_TypeName = null;
            this.ucAdresseHersteller.Isy_ValueMember = null;
            this.ucAdresseHersteller.KeineEinheit = true;
            this.ucAdresseHersteller.Multiline = true;
            this.ucAdresseHersteller.Name = "ucAdresseHersteller";
            this.ucAdresseHersteller.RefCombo_EntityInListCondition = null;
            this.ucAdresseHersteller.ReferenzAlsCombobox = false;
            this.ucAdresseHersteller.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAdresseHersteller.StringAlsCombobox = false;
            this.ucAdresseHersteller.UseCompatibleTextRendering = false;
            // 
            // ucUFIS_Baunummer
            // 
            this.ucUFIS_Baunummer.DataClass = "IsyBauwerkDO";
            this.ucUFIS_Baunummer.DataMember = "UFIS_Baunummer";
            resources.ApplyResources(this.ucUFIS_Baunummer, "ucUFIS_Baunummer");
            this.ucUFIS_Baunummer.FillComboWithChild = false;
            this.ucUFIS_Baunummer.GesamteBreite = false;
            this.ucUFIS_Baunummer.IndexDataControl = 3;
            this.ucUFIS_Baunummer.IstDateinameExport = false;
            this.ucUFIS_Baunummer.IstDateinameImport = false;
            this.ucUFIS_Baunummer.Isy_DisplayMember = "WertBedeutung";
            this.ucUFIS_Baunummer.Isy_Nullable = true;
            this.ucUFIS_Baunummer.Isy_TypeName = null;
            this.ucUFIS_Baunummer.Isy_ValueMember = null;
            this.ucUFIS_Baunummer.KeineEinheit = false;
            this.ucUFIS_Baunummer.Multiline = false;
            this.ucUFIS_Baunummer.Name = "ucUFIS_Baunummer";
            this.ucUFIS_Baunummer.RefCombo_EntityInListCondition = null;
            this.ucUFIS_Baunummer.ReferenzAlsCombobox = false;
            this.ucUFIS_Baunummer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUFIS_Baunummer.StringAlsCombobox = false;
            this.ucUFIS_Baunummer.UseCompatibleTextRendering = false;
            // 
            // ucUebergabebauwerk
            // 
            this.ucUebergabebauwerk.DataClass = "IsyBauwerkDO";
            this.ucUebergabebauwerk.DataMember = "Uebergabebauwerk";
            resources.ApplyResources(this.ucUebergabebauwerk, "ucUebergabebauwerk");
            this.ucUebergabebauwerk.FillComboWithChild = false;
            this.ucUebergabebauwerk.GesamteBreite = false;
            this.ucUebergabebauwerk.IndexDataControl = 3;
            this.ucUebergabebauwerk.IstDateinameExport = false;
            this.ucUebergabebauwerk.IstDateinameImport = false;
            this.ucUebergabebauwerk.Isy_DisplayMember = "WertBedeutung";
            this.ucUebergabebauwerk.Isy_Nullable = true;
            this.ucUebergabebauwerk.Isy_TypeName = null;
            this.ucUebergabebauwerk.Isy_ValueMember = null;
            this.ucUebergabebauwerk.KeineEinheit = false;
            this.ucUebergabebauwerk.Multiline = false;
            this.ucUebergabebauwerk.Name = "ucUebergabebauwerk";
            this.ucUebergabebauwerk.RefCombo_EntityInListCondition = null;
            this.ucUebergabebauwerk.ReferenzAlsCombobox = false;
            this.ucUebergabebauwerk.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUebergabebauwerk.StringAlsCombobox = false;
            this.ucUebergabebauwerk.UseCompatibleTextRendering = false;
            // 
            // ucBauwerkKommentar
            // 
            this.ucBauwerkKommentar.DataClass = "IsyBauwerkDO";
            this.ucBauwerkKommentar.DataMember = "BauwerkKommentar";
            resources.ApplyResources(this.ucBauwerkKommentar, "ucBauwerkKommentar");
            this.ucBauwerkKommentar.FillComboWithChild = false;
            this.ucBauwerkKommentar.GesamteBreite = true;
            this.ucBauwerkKommentar.IndexDataControl = 4;
            this.ucBauwerkKommentar.IstDateinameExport = false;
            this.ucBauwerkKommentar.IstDateinameImport = false;
            this.ucBauwerkKommentar.Isy_DisplayMember = "WertBedeutung";
            this.ucBauwerkKommentar.Isy_Nullable = true;
            this.ucBauwerkKommentar.Isy_TypeName = null;
            this.ucBauwerkKommentar.Isy_ValueMember = null;
            this.ucBauwerkKommentar.KeineEinheit = true;
            this.ucBauwerkKommentar.Multiline = true;
            this.ucBauwerkKommentar.Name = "ucBauwerkKommentar";
            this.ucBauwerkKommentar.RefCombo_EntityInListCondition = null;
            this.ucBauwerkKommentar.ReferenzAlsCombobox = false;
            this.ucBauwerkKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBauwerkKommentar.StringAlsCombobox = false;
            this.ucBauwerkKommentar.UseCompatibleTextRendering = false;
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // lblHerstellerTyp
            // 
            resources.ApplyResources(this.lblHerstellerTyp, "lblHerstellerTyp");
            this.lblHerstellerTyp.Name = "lblHerstellerTyp";
            // 
            // lblAdresseHersteller
            // 
            resources.ApplyResources(this.lblAdresseHersteller, "lblAdresseHersteller");
            this.lblAdresseHersteller.Name = "lblAdresseHersteller";
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.DataClass = "IsyAnschlusspunktDO";
            this.evdaniaUserControl1.DataMember = "Strang";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 3;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // UCIsyBauwerk
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.evdaniaUserControl1);
            this.Controls.Add(this.lblAdresseHersteller);
            this.Controls.Add(this.lblHerstellerTyp);
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucBauwerkKommentar);
            this.Controls.Add(this.ucUebergabebauwerk);
            this.Controls.Add(this.ucUFIS_Baunummer);
            this.Controls.Add(this.ucAdresseHersteller);
            this.Controls.Add(this.ucHersteller_Typ);
            this.Name = "UCIsyBauwerk";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucHersteller_Typ;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAdresseHersteller;
        private Evdania.Gui.Forms.EvdaniaUserControl ucUFIS_Baunummer;
        private Evdania.Gui.Forms.EvdaniaUserControl ucUebergabebauwerk;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBauwerkKommentar;
        private System.Windows.Forms.Label lblKommentar;
        private System.Windows.Forms.Label lblHerstellerTyp;
        private System.Windows.Forms.Label lblAdresseHersteller;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
    }
}
