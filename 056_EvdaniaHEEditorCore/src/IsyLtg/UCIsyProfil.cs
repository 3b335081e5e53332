/*
 * Shows the profile attributes of an IsyLeitungDO in five EvdaniaUserControl children, each bound
 * through DataClass "IsyLeitungDO" and the property name given in DataMember. Position and
 * captions of every child come from the form resources. Profilart is the only child that names a
 * list type ("ProfilartType") and stores ByteWert as its value, and Sonderprofil differs from the
 * rest by IndexDataControl 4 instead of 2.
 */
namespace Evdania.HE_Editor.Core.IsyLtg
{
    using System;
    using System.Windows.Forms;
    using Evdania.Business.Framework;
    using Evdania.Gui.Forms;

    /// <summary>
    /// Steuerelement zur Anzeige der Profil-Attribute einer IsyLeitung.
    /// </summary>
    public class UCIsyProfil : EvdaniaControlContainer
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Sonderprofil.</i>
        /// </summary>
        private EvdaniaUserControl ucSonderprofil;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Profilart.</i>
        /// </summary>
        private EvdaniaUserControl ucProfilart;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>ProfilID.</i>
        /// </summary>
        private EvdaniaUserControl ucProfilID;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Profilbreite.</i>
        /// </summary>
        private EvdaniaUserControl ucProfilbreite;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Profilhöhe.</i>
        /// </summary>
        private EvdaniaUserControl ucProfilhoehe;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCIsyProfil" /> class.
        /// </summary>
        public UCIsyProfil()
        {
            // Creates and configures the five child controls; the child fields stay null until
            // this has run.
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
            // Managed objects are released only when called through Dispose(); when called from a
            // finalizer (false) they may already be gone.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // Runs in both cases, so the base class can release its own handle and the child
            // controls held in Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode muss nicht
        /// mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyProfil));
            this.ucSonderprofil = new EvdaniaUserControl();
            this.ucProfilart = new EvdaniaUserControl();
            this.ucProfilID = new EvdaniaUserControl();
            this.ucProfilbreite = new EvdaniaUserControl();
            this.ucProfilhoehe = new EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucSonderprofil
            // 
            this.ucSonderprofil.DataClass = "IsyLeitungDO";
            this.ucSonderprofil.DataMember = "Sonderprofil";
            resources.ApplyResources(this.ucSonderprofil, "ucSonderprofil");
            this.ucSonderprofil.FillComboWithChild = false;
            this.ucSonderprofil.GesamteBreite = false;
            this.ucSonderprofil.IndexDataControl = 4;
            this.ucSonderprofil.IstDateinameExport = false;
            this.ucSonderprofil.IstDateinameImport = false;
            this.ucSonderprofil.Isy_DisplayMember = "WertBedeutung";
            this.ucSonderprofil.Isy_Nullable = true;
            this.ucSonderprofil.Isy_TypeName = null;
            this.ucSonderprofil.Isy_ValueMember = null;
            this.ucSonderprofil.KeineEinheit = false;
            this.ucSonderprofil.Multiline = false;
            this.ucSonderprofil.Name = "ucSonderprofil";
            this.ucSonderprofil.RefCombo_EntityInListCondition = null;
            this.ucSonderprofil.ReferenzAlsCombobox = false;
            this.ucSonderprofil.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSonderprofil.StringAlsCombobox = false;
            this.ucSonderprofil.UseCompatibleTextRendering = false;
            // 
            // ucProfilart
            // 
            this.ucProfilart.DataClass = "IsyLeitungDO";
            this.ucProfilart.DataMember = "Profilart";
            resources.ApplyResources(this.ucProfilart, "ucProfilart");
            this.ucProfilart.FillComboWithChild = false;
            this.ucProfilart.GesamteBreite = false;
            this.ucProfilart.IndexDataControl = 2;
            this.ucProfilart.IstDateinameExport = false;
            this.ucProfilart.IstDateinameImport = false;
            this.ucProfilart.Isy_DisplayMember = "WertBedeutung";
            this.ucProfilart.Isy_Nullable = true;
            this.ucProfilart.Isy_TypeName = "ProfilartType";
            this.ucProfilart.Isy_ValueMember = "ByteWert";
            this.ucProfilart.KeineEinheit = false;
            this.ucProfilart.Multiline = false;
            this.ucProfilart.Name = "ucProfilart";
            this.ucProfilart.RefCombo_EntityInListCondition = null;
            this.ucProfilart.ReferenzAlsCombobox = false;
            this.ucProfilart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfilart.StringAlsCombobox = false;
            this.ucProfilart.UseCompatibleTextRendering = false;
            // 
            // ucProfilID
            // 
            this.ucProfilID.DataClass = "IsyLeitungDO";
            this.ucProfilID.DataMember = "ProfilID";
            resources.ApplyResources(this.ucProfilID, "ucProfilID");
            this.ucProfilID.FillComboWithChild = false;
            this.ucProfilID.GesamteBreite = false;
            this.ucProfilID.IndexDataControl = 2;
            this.ucProfilID.IstDateinameExport = false;
            this.ucProfilID.IstDateinameImport = false;
            this.ucProfilID.Isy_DisplayMember = "WertBedeutung";
            this.ucProfilID.Isy_Nullable = true;
            this.ucProfilID.Isy_TypeName = null;
            this.ucProfilID.Isy_ValueMember = null;
            this.ucProfilID.KeineEinheit = false;
            this.ucProfilID.Multiline = false;
            this.ucProfilID.Name = "ucProfilID";
            this.ucProfilID.RefCombo_EntityInListCondition = null;
            this.ucProfilID.ReferenzAlsCombobox = false;
            this.ucProfilID.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfilID.StringAlsCombobox = false;
            this.ucProfilID.UseCompatibleTextRendering = false;
            // 
            // ucProfilbreite
            // 
            this.ucProfilbreite.DataClass = "IsyLeitungDO";
            this.ucProfilbreite.DataMember = "Profilbreite";
            resources.ApplyResources(this.ucProfilbreite, "ucProfilbreite");
            this.ucProfilbreite.FillComboWithChild = false;
            this.ucProfilbreite.GesamteBreite = false;
            this.ucProfilbreite.IndexDataControl = 2;
            this.ucProfilbreite.IstDateinameExport = false;
            this.ucProfilbreite.IstDateinameImport = false;
            this.ucProfilbreite.Isy_DisplayMember = "WertBedeutung";
            this.ucProfilbreite.Isy_Nullable = true;
            this.ucProfilbreite.Isy_TypeName = null;
            this.ucProfilbreite.Isy_ValueMember = null;
            this.ucProfilbreite.KeineEinheit = false;
            this.ucProfilbreite.Multiline = false;
            this.ucProfilbreite.Name = "ucProfilbreite";
            this.ucProfilbreite.RefCombo_EntityInListCondition = null;
            this.ucProfilbreite.ReferenzAlsCombobox = false;
            this.ucProfilbreite.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfilbreite.StringAlsCombobox = false;
            this.ucProfilbreite.UseCompatibleTextRendering = false;
            // 
            // ucProfilhoehe
            // 
            this.ucProfilhoehe.DataClass = "IsyLeitungDO";
            this.ucProfilhoehe.DataMember = "Profilhoehe";
            resources.ApplyResources(this.ucProfilhoehe, "ucProfilhoehe");
            this.ucProfilhoehe.FillComboWithChild = false;
            this.ucProfilhoehe.GesamteBreite = false;
            this.ucProfilhoehe.IndexDataControl = 2;
            this.ucProfilhoehe.IstDateinameExport = false;
            this.ucProfilhoehe.IstDateinameImport = false;
            this.ucProfilhoehe.Isy_DisplayMember = "WertBedeutung";
            this.ucProfilhoehe.Isy_Nullable = true;
            this.ucProfilhoehe.Isy_TypeName = null;
            this.ucProfilhoehe.Isy_ValueMember = null;
            this.ucProfilhoehe.KeineEinheit = false;
            this.ucProfilhoehe.Multiline = false;
            this.ucProfilhoehe.Name = "ucProfilhoehe";
            this.ucProfilhoehe.RefCombo_EntityInListCondition = null;
            this.ucProfilhoehe.ReferenzAlsCombobox = false;
            this.ucProfilhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucProfilhoehe.StringAlsCombobox = false;
            this.ucProfilhoehe.UseCompatibleTextRendering = false;
            // 
            // UCIsyProfil
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucProfilhoehe);
            this.Controls.Add(this.ucProfilbreite);
            this.Controls.Add(this.ucProfilID);
            this.Controls.Add(this.ucProfilart);
            this.Controls.Add(this.ucSonderprofil);
            this.Name = "UCIsyProfil";
            this.ResumeLayout(false);

        }
    }
}
