/*
 * Lays out three designer-built EvdaniaUserControl input fields whose DataMember values are
 * Konstante, Koeffizient and Exponent, with position and text taken from the class's resources
 * through ComponentResourceManager. The constructor runs InitializeComponent, which creates the
 * fields, configures them and adds them to this container's Controls while layout is suspended.
 */
namespace Evdania.HE_Editor.Core
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using Evdania.Business.Framework;
    using Evdania.Gui.Forms;

    /// <summary>
    /// Benutzeroberfläche zum Anzeigen und Bearbeiten von Schachtkennwerten bei funktionaler Beschreibung des
    /// Speichervolumens
    /// </summary>
    public class UCSpeicherFunktional : EvdaniaControlContainer
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Field whose DataMember is Konstante.
        /// </summary>
        private EvdaniaUserControl ucKonstante;
        /// <summary>
        /// Field whose DataMember is Koeffizient.
        /// </summary>
        private EvdaniaUserControl ucKoeffizient;
        /// <summary>
        /// Field whose DataMember is Exponent.
        /// </summary>
        private EvdaniaUserControl ucExponent;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="UCSpeicherFunktional"/> class.
        /// </summary>
        public UCSpeicherFunktional()
        {
            // Builds and configures the three child fields before the control is used.
            InitializeComponent();
        }

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on an explicit dispose; the null check covers a
            // container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs the inherited cleanup whatever the branch above did.
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSpeicherFunktional));
            this.ucKonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKoeffizient = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExponent = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucKonstante
            // 
            this.ucKonstante.ControlPosition = 105;
            this.ucKonstante.DataMember = "Konstante";
            resources.ApplyResources(this.ucKonstante, "ucKonstante");
            this.ucKonstante.FillComboWithChild = false;
            this.ucKonstante.GesamteBreite = false;
            this.ucKonstante.IndexDataControl = 1;
            this.ucKonstante.IstDateinameExport = false;
            this.ucKonstante.IstDateinameImport = false;
            this.ucKonstante.Isy_DisplayMember = "WertBedeutung";
            this.ucKonstante.Isy_Nullable = true;
            this.ucKonstante.Isy_TypeName = null;
            this.ucKonstante.Isy_ValueMember = null;
            this.ucKonstante.KeineEinheit = false;
            this.ucKonstante.Multiline = false;
            this.ucKonstante.Name = "ucKonstante";
            this.ucKonstante.RefCombo_EntityInListCondition = null;
            this.ucKonstante.ReferenzAlsCombobox = false;
            this.ucKonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKonstante.StringAlsCombobox = false;
            this.ucKonstante.UseCompatibleTextRendering = false;
            // 
            // ucKoeffizient
            // 
            this.ucKoeffizient.ControlPosition = 105;
            this.ucKoeffizient.DataMember = "Koeffizient";
            resources.ApplyResources(this.ucKoeffizient, "ucKoeffizient");
            this.ucKoeffizient.FillComboWithChild = false;
            this.ucKoeffizient.GesamteBreite = false;
            this.ucKoeffizient.IndexDataControl = 1;
            this.ucKoeffizient.IstDateinameExport = false;
            this.ucKoeffizient.IstDateinameImport = false;
            this.ucKoeffizient.Isy_DisplayMember = "WertBedeutung";
            this.ucKoeffizient.Isy_Nullable = true;
            this.ucKoeffizient.Isy_TypeName = null;
            this.ucKoeffizient.Isy_ValueMember = null;
            this.ucKoeffizient.KeineEinheit = false;
            this.ucKoeffizient.Multiline = false;
            this.ucKoeffizient.Name = "ucKoeffizient";
            this.ucKoeffizient.RefCombo_EntityInListCondition = null;
            this.ucKoeffizient.ReferenzAlsCombobox = false;
            this.ucKoeffizient.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKoeffizient.StringAlsCombobox = false;
            this.ucKoeffizient.UseCompatibleTextRendering = false;
            // 
            // ucExponent
            // 
            this.ucExponent.ControlPosition = 105;
            this.ucExponent.DataMember = "Exponent";
            resources.ApplyResources(this.ucExponent, "ucExponent");
            this.ucExponent.FillComboWithChild = false;
            this.ucExponent.GesamteBreite = false;
            this.ucExponent.IndexDataControl = 1;
            this.ucExponent.IstDateinameExport = false;
            this.ucExponent.IstDateinameImport = false;
            this.ucExponent.Isy_DisplayMember = "WertBedeutung";
            this.ucExponent.Isy_Nullable = true;
            this.ucExponent.Isy_TypeName = null;
            this.ucExponent.Isy_ValueMember = null;
            this.ucExponent.KeineEinheit = false;
            this.ucExponent.Multiline = false;
            this.ucExponent.Name = "ucExponent";
            this.ucExponent.RefCombo_EntityInListCondition = null;
            this.ucExponent.ReferenzAlsCombobox = false;
            this.ucExponent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucExponent.StringAlsCombobox = false;
            this.ucExponent.UseCompatibleTextRendering = false;
            // 
            // UCSpeicherFunktional
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucKonstante);
            this.Controls.Add(this.ucKoeffizient);
            this.Controls.Add(this.ucExponent);
            this.Name = "UCSpeicherFunktional";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
