namespace Evdania.HE_Editor.Core.IsyLtg
{
    using System.Windows.Forms;
    using Evdania.Business.Framework;
    using Evdania.Gui.Forms;

    /// <summary>
    /// Steuerelement zur Anzeige der <c>Versickerungsanlagetyp</c> eines
    /// <see cref="IsyBauwerk">IsyBauwerk</see>.
    /// </summary>
    public class UCIsyVersickerungsanlage : UserControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Steuerelement zur Eingabe/Anzeige des Attributs <i>Versickerungsanlagetyp.</i>
        /// </summary>
        private EvdaniaUserControl ucVersickerungsanlagetyp;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCIsyVersickerungsanlage" /> class.
        /// </summary>
        public UCIsyVersickerungsanlage()
        {
            // Unlike the other panels, this one derives from a plain UserControl. Its single
            // control is bound to the IsyBauwerkDO member Versickanltyp, which does not match the
            // control name.
            this.InitializeComponent();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///     <see langword="true" />
        ///     if managed resources should be disposed; otherwise,
        ///     false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on explicit disposal.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // Control.Dispose also disposes the child controls added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode muss nicht
        /// mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(UCIsyVersickerungsanlage));
            this.ucVersickerungsanlagetyp = new EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucVersickerungsanlagetyp
            // 
            this.ucVersickerungsanlagetyp.DataClass = "IsyBauwerkDO";
            this.ucVersickerungsanlagetyp.DataMember = "Versickanltyp";
            resources.ApplyResources(this.ucVersickerungsanlagetyp, "ucVersickerungsanlagetyp");
            this.ucVersickerungsanlagetyp.FillComboWithChild = false;
            this.ucVersickerungsanlagetyp.GesamteBreite = false;
            this.ucVersickerungsanlagetyp.IndexDataControl = 3;
            this.ucVersickerungsanlagetyp.IstDateinameExport = false;
            this.ucVersickerungsanlagetyp.IstDateinameImport = false;
            this.ucVersickerungsanlagetyp.Isy_DisplayMember = "WertBedeutung";
            this.ucVersickerungsanlagetyp.Isy_Nullable = true;
            this.ucVersickerungsanlagetyp.Isy_TypeName = "VersickerungsanlagetypType";
            this.ucVersickerungsanlagetyp.Isy_ValueMember = "ByteWert";
            this.ucVersickerungsanlagetyp.KeineEinheit = false;
            this.ucVersickerungsanlagetyp.Multiline = false;
            this.ucVersickerungsanlagetyp.Name = "ucVersickerungsanlagetyp";
            this.ucVersickerungsanlagetyp.RefCombo_EntityInListCondition = null;
            this.ucVersickerungsanlagetyp.ReferenzAlsCombobox = false;
            this.ucVersickerungsanlagetyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucVersickerungsanlagetyp.StringAlsCombobox = false;
            this.ucVersickerungsanlagetyp.UseCompatibleTextRendering = false;
            // 
            // UCIsyVersickerungsanlage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucVersickerungsanlagetyp);
            this.Name = "UCIsyVersickerungsanlage";
            this.ResumeLayout(false);
        }
    }
}
