/*
 * Shows ten editor fields bound to RohrDO members, laid out in two columns of one user control.
 * The constructor builds and binds them. Init must run after the control sits on a form, because
 * it reads ParentForm. RefreshDatabinding rebinds the two outer-dimension fields.
 */
#pragma warning disable IDE0044
#pragma warning disable CA1805
#pragma warning disable IDE1006

namespace Evdania.HE_Editor.Core
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Evdania.Gui.Forms;

    public class UCBautechnik : UserControl
    {
        #region Fields

        private IContainer components;
        private EvdaniaUserControl ucInliner;
        private EvdaniaUserControl ucSystem;
        private EvdaniaUserControl ucRueckschlagklappe;
        private EvdaniaUserControl ucPlanungsstatus;
        private EvdaniaUserControl ucKanalart;
        private EvdaniaUserControl ucWanddicke;
        private EvdaniaUserControl ucAussenmassBreite;
        private EvdaniaUserControl ucStrasse;
        private EvdaniaUserControl ucAussenmassHoehe;
        private EvdaniaUserControl ucTransportkanal;

        #endregion

        #region Constructors

        public UCBautechnik()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void Init()
        {
            // ParentForm is null until the control is hosted, so an earlier call leaves this field
            // hidden.
            this.ucRueckschlagklappe.Visible = this.ParentForm is FrmHaltung;

            // Gives the Inliner field the same back color as the Wanddicke field.
            this.ucInliner.BackColor = this.ucWanddicke.BackColor;
        }

        public void RefreshDatabinding()
        {
            // Only width and height are rebound; the other eight fields keep their bindings.
            this.ucAussenmassBreite.RefreshDataBinding();
            this.ucAussenmassHoehe.RefreshDataBinding();
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Fields sit at x 4 or 317, with rows about 32 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucAussenmassHoehe = new EvdaniaUserControl();
            this.ucStrasse = new EvdaniaUserControl();
            this.ucAussenmassBreite = new EvdaniaUserControl();
            this.ucWanddicke = new EvdaniaUserControl();
            this.ucInliner = new EvdaniaUserControl();
            this.ucSystem = new EvdaniaUserControl();
            this.ucRueckschlagklappe = new EvdaniaUserControl();
            this.ucPlanungsstatus = new EvdaniaUserControl();
            this.ucKanalart = new EvdaniaUserControl();
            this.ucTransportkanal = new EvdaniaUserControl();
            this.SuspendLayout();
            //
            // ucAussenmassHoehe
            //
            this.ucAussenmassHoehe.DataClass = "RohrDO";
            this.ucAussenmassHoehe.DataMember = "AussenmassHoehe";
            this.ucAussenmassHoehe.DisplayName = null;
            this.ucAussenmassHoehe.DisplayNameLabel = "Außenmaß Höhe";
            this.ucAussenmassHoehe.FillComboWithChild = false;
            this.ucAussenmassHoehe.GesamteBreite = false;
            this.ucAussenmassHoehe.IndexDataControl = 3;
            this.ucAussenmassHoehe.IstDateinameExport = false;
            this.ucAussenmassHoehe.IstDateinameImport = false;
            this.ucAussenmassHoehe.IstVerzeichnis = false;
            this.ucAussenmassHoehe.Isy_DisplayMember = "WertBedeutung";
            this.ucAussenmassHoehe.Isy_Nullable = true;
            this.ucAussenmassHoehe.Isy_TypeName = null;
            this.ucAussenmassHoehe.Isy_ValueMember = null;
            this.ucAussenmassHoehe.KeineEinheit = false;
            this.ucAussenmassHoehe.Location = new Point(317, 106);
            this.ucAussenmassHoehe.Margin = new Padding(5, 3, 5, 3);
            this.ucAussenmassHoehe.Multiline = false;
            this.ucAussenmassHoehe.Name = "ucAussenmassHoehe";
            this.ucAussenmassHoehe.RefCombo_EntityInListCondition = null;
            this.ucAussenmassHoehe.ReferenzAlsCombobox = false;
            this.ucAussenmassHoehe.ReferenzAlsComboboxNullable = false;
            this.ucAussenmassHoehe.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucAussenmassHoehe.Size = new Size(303, 25);
            this.ucAussenmassHoehe.StringAlsCombobox = false;
            this.ucAussenmassHoehe.TabIndex = 26;
            this.ucAussenmassHoehe.UseCompatibleTextRendering = false;
            //
            // ucStrasse
            //
            this.ucStrasse.ControlPosition = 92;
            this.ucStrasse.DataClass = "RohrDO";
            this.ucStrasse.DataMember = "Strasse";
            this.ucStrasse.DisplayName = null;
            this.ucStrasse.DisplayNameLabel = "Straße";
            this.ucStrasse.FillComboWithChild = false;
            this.ucStrasse.GesamteBreite = false;
            this.ucStrasse.IndexDataControl = 1;
            this.ucStrasse.IstDateinameExport = false;
            this.ucStrasse.IstDateinameImport = false;
            this.ucStrasse.IstVerzeichnis = false;
            this.ucStrasse.Isy_DisplayMember = "WertBedeutung";
            this.ucStrasse.Isy_Nullable = true;
            this.ucStrasse.Isy_TypeName = null;
            this.ucStrasse.Isy_ValueMember = null;
            this.ucStrasse.KeineEinheit = false;
            this.ucStrasse.Location = new Point(4, 240);
            this.ucStrasse.Margin = new Padding(5, 3, 5, 3);
            this.ucStrasse.Multiline = false;
            this.ucStrasse.Name = "ucStrasse";
            this.ucStrasse.RefCombo_EntityInListCondition = null;
            this.ucStrasse.ReferenzAlsCombobox = true;
            this.ucStrasse.ReferenzAlsComboboxNullable = false;
            this.ucStrasse.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucStrasse.Size = new Size(303, 25);
            this.ucStrasse.StringAlsCombobox = false;
            this.ucStrasse.TabIndex = 25;
            this.ucStrasse.UseCompatibleTextRendering = false;
            //
            // ucAussenmassBreite
            //
            this.ucAussenmassBreite.DataClass = "RohrDO";
            this.ucAussenmassBreite.DataMember = "AussenmassBreite";
            this.ucAussenmassBreite.DisplayName = null;
            this.ucAussenmassBreite.DisplayNameLabel = "Außenmaß Breite";
            this.ucAussenmassBreite.FillComboWithChild = false;
            this.ucAussenmassBreite.GesamteBreite = false;
            this.ucAussenmassBreite.IndexDataControl = 3;
            this.ucAussenmassBreite.IstDateinameExport = false;
            this.ucAussenmassBreite.IstDateinameImport = false;
            this.ucAussenmassBreite.IstVerzeichnis = false;
            this.ucAussenmassBreite.Isy_DisplayMember = "WertBedeutung";
            this.ucAussenmassBreite.Isy_Nullable = true;
            this.ucAussenmassBreite.Isy_TypeName = null;
            this.ucAussenmassBreite.Isy_ValueMember = null;
            this.ucAussenmassBreite.KeineEinheit = false;
            this.ucAussenmassBreite.Location = new Point(317, 74);
            this.ucAussenmassBreite.Margin = new Padding(5, 3, 5, 3);
            this.ucAussenmassBreite.Multiline = false;
            this.ucAussenmassBreite.Name = "ucAussenmassBreite";
            this.ucAussenmassBreite.RefCombo_EntityInListCondition = null;
            this.ucAussenmassBreite.ReferenzAlsCombobox = false;
            this.ucAussenmassBreite.ReferenzAlsComboboxNullable = false;
            this.ucAussenmassBreite.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucAussenmassBreite.Size = new Size(303, 25);
            this.ucAussenmassBreite.StringAlsCombobox = false;
            this.ucAussenmassBreite.TabIndex = 24;
            this.ucAussenmassBreite.UseCompatibleTextRendering = false;
            //
            // ucWanddicke
            //
            this.ucWanddicke.DataClass = "RohrDO";
            this.ucWanddicke.DataMember = "Wanddicke";
            this.ucWanddicke.DisplayName = null;
            this.ucWanddicke.DisplayNameLabel = "Wanddicke";
            this.ucWanddicke.FillComboWithChild = false;
            this.ucWanddicke.GesamteBreite = false;
            this.ucWanddicke.IndexDataControl = 3;
            this.ucWanddicke.IstDateinameExport = false;
            this.ucWanddicke.IstDateinameImport = false;
            this.ucWanddicke.IstVerzeichnis = false;
            this.ucWanddicke.Isy_DisplayMember = "WertBedeutung";
            this.ucWanddicke.Isy_Nullable = true;
            this.ucWanddicke.Isy_TypeName = null;
            this.ucWanddicke.Isy_ValueMember = null;
            this.ucWanddicke.KeineEinheit = false;
            this.ucWanddicke.Location = new Point(317, 42);
            this.ucWanddicke.Margin = new Padding(5, 3, 5, 3);
            this.ucWanddicke.Multiline = false;
            this.ucWanddicke.Name = "ucWanddicke";
            this.ucWanddicke.RefCombo_EntityInListCondition = null;
            this.ucWanddicke.ReferenzAlsCombobox = false;
            this.ucWanddicke.ReferenzAlsComboboxNullable = false;
            this.ucWanddicke.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucWanddicke.Size = new Size(303, 25);
            this.ucWanddicke.StringAlsCombobox = false;
            this.ucWanddicke.TabIndex = 23;
            this.ucWanddicke.UseCompatibleTextRendering = false;
            //
            // ucInliner
            //
            this.ucInliner.DataClass = "RohrDO";
            this.ucInliner.DataMember = "Inliner";
            this.ucInliner.DisplayName = null;
            this.ucInliner.DisplayNameLabel = "Inliner";
            this.ucInliner.FillComboWithChild = false;
            this.ucInliner.GesamteBreite = false;
            this.ucInliner.IndexDataControl = 3;
            this.ucInliner.IstDateinameExport = false;
            this.ucInliner.IstDateinameImport = false;
            this.ucInliner.IstVerzeichnis = false;
            this.ucInliner.Isy_DisplayMember = "WertBedeutung";
            this.ucInliner.Isy_Nullable = true;
            this.ucInliner.Isy_TypeName = null;
            this.ucInliner.Isy_ValueMember = null;
            this.ucInliner.KeineEinheit = false;
            this.ucInliner.Location = new Point(317, 138);
            this.ucInliner.Margin = new Padding(5, 3, 5, 3);
            this.ucInliner.Multiline = false;
            this.ucInliner.Name = "ucInliner";
            this.ucInliner.RefCombo_EntityInListCondition = null;
            this.ucInliner.ReferenzAlsCombobox = false;
            this.ucInliner.ReferenzAlsComboboxNullable = false;
            this.ucInliner.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucInliner.Size = new Size(303, 25);
            this.ucInliner.StringAlsCombobox = false;
            this.ucInliner.TabIndex = 22;
            this.ucInliner.UseCompatibleTextRendering = false;
            //
            // ucSystem
            //
            this.ucSystem.DataClass = "RohrDO";
            this.ucSystem.DataMember = "Abflussart";
            this.ucSystem.DisplayName = null;
            this.ucSystem.DisplayNameLabel = "System";
            this.ucSystem.FillComboWithChild = false;
            this.ucSystem.GesamteBreite = false;
            this.ucSystem.IndexDataControl = 3;
            this.ucSystem.IstDateinameExport = false;
            this.ucSystem.IstDateinameImport = false;
            this.ucSystem.IstVerzeichnis = false;
            this.ucSystem.Isy_DisplayMember = "WertBedeutung";
            this.ucSystem.Isy_Nullable = true;
            this.ucSystem.Isy_TypeName = null;
            this.ucSystem.Isy_ValueMember = null;
            this.ucSystem.KeineEinheit = true;
            this.ucSystem.Location = new Point(317, 9);
            this.ucSystem.Margin = new Padding(5, 3, 5, 3);
            this.ucSystem.Multiline = false;
            this.ucSystem.Name = "ucSystem";
            this.ucSystem.RefCombo_EntityInListCondition = null;
            this.ucSystem.ReferenzAlsCombobox = false;
            this.ucSystem.ReferenzAlsComboboxNullable = false;
            this.ucSystem.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucSystem.Size = new Size(303, 25);
            this.ucSystem.StringAlsCombobox = false;
            this.ucSystem.TabIndex = 21;
            this.ucSystem.UseCompatibleTextRendering = false;
            //
            // ucRueckschlagklappe
            //
            this.ucRueckschlagklappe.DataClass = "RohrDO";
            this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
            this.ucRueckschlagklappe.DisplayName = null;
            this.ucRueckschlagklappe.DisplayNameLabel = "Rückschlagklappe";
            this.ucRueckschlagklappe.FillComboWithChild = false;
            this.ucRueckschlagklappe.GesamteBreite = false;
            this.ucRueckschlagklappe.IndexDataControl = 3;
            this.ucRueckschlagklappe.IstDateinameExport = false;
            this.ucRueckschlagklappe.IstDateinameImport = false;
            this.ucRueckschlagklappe.IstVerzeichnis = false;
            this.ucRueckschlagklappe.Isy_DisplayMember = "WertBedeutung";
            this.ucRueckschlagklappe.Isy_Nullable = true;
            this.ucRueckschlagklappe.Isy_TypeName = null;
            this.ucRueckschlagklappe.Isy_ValueMember = null;
            this.ucRueckschlagklappe.KeineEinheit = false;
            this.ucRueckschlagklappe.Location = new Point(4, 74);
            this.ucRueckschlagklappe.Margin = new Padding(5, 3, 5, 3);
            this.ucRueckschlagklappe.Multiline = false;
            this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
            this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
            this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
            this.ucRueckschlagklappe.ReferenzAlsComboboxNullable = false;
            this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucRueckschlagklappe.Size = new Size(303, 25);
            this.ucRueckschlagklappe.StringAlsCombobox = false;
            this.ucRueckschlagklappe.TabIndex = 20;
            this.ucRueckschlagklappe.UseCompatibleTextRendering = false;
            this.ucRueckschlagklappe.Visible = false;
            //
            // ucPlanungsstatus
            //
            this.ucPlanungsstatus.DataClass = "RohrDO";
            this.ucPlanungsstatus.DataMember = "Planungsstatus";
            this.ucPlanungsstatus.DisplayName = null;
            this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
            this.ucPlanungsstatus.FillComboWithChild = false;
            this.ucPlanungsstatus.GesamteBreite = false;
            this.ucPlanungsstatus.IndexDataControl = 3;
            this.ucPlanungsstatus.IstDateinameExport = false;
            this.ucPlanungsstatus.IstDateinameImport = false;
            this.ucPlanungsstatus.IstVerzeichnis = false;
            this.ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
            this.ucPlanungsstatus.Isy_Nullable = true;
            this.ucPlanungsstatus.Isy_TypeName = null;
            this.ucPlanungsstatus.Isy_ValueMember = null;
            this.ucPlanungsstatus.KeineEinheit = false;
            this.ucPlanungsstatus.Location = new Point(4, 42);
            this.ucPlanungsstatus.Margin = new Padding(5, 3, 5, 3);
            this.ucPlanungsstatus.Multiline = false;
            this.ucPlanungsstatus.Name = "ucPlanungsstatus";
            this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
            this.ucPlanungsstatus.ReferenzAlsCombobox = false;
            this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
            this.ucPlanungsstatus.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucPlanungsstatus.Size = new Size(303, 25);
            this.ucPlanungsstatus.StringAlsCombobox = false;
            this.ucPlanungsstatus.TabIndex = 18;
            this.ucPlanungsstatus.UseCompatibleTextRendering = false;
            //
            // ucKanalart
            //
            this.ucKanalart.DataClass = "RohrDO";
            this.ucKanalart.DataMember = "Kanalart";
            this.ucKanalart.DisplayName = null;
            this.ucKanalart.DisplayNameLabel = "Kanalart";
            this.ucKanalart.FillComboWithChild = false;
            this.ucKanalart.GesamteBreite = false;
            this.ucKanalart.IndexDataControl = 3;
            this.ucKanalart.IstDateinameExport = false;
            this.ucKanalart.IstDateinameImport = false;
            this.ucKanalart.IstVerzeichnis = false;
            this.ucKanalart.Isy_DisplayMember = "WertBedeutung";
            this.ucKanalart.Isy_Nullable = true;
            this.ucKanalart.Isy_TypeName = null;
            this.ucKanalart.Isy_ValueMember = null;
            this.ucKanalart.KeineEinheit = false;
            this.ucKanalart.Location = new Point(4, 9);
            this.ucKanalart.Margin = new Padding(5, 3, 5, 3);
            this.ucKanalart.Multiline = false;
            this.ucKanalart.Name = "ucKanalart";
            this.ucKanalart.RefCombo_EntityInListCondition = null;
            this.ucKanalart.ReferenzAlsCombobox = false;
            this.ucKanalart.ReferenzAlsComboboxNullable = false;
            this.ucKanalart.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucKanalart.Size = new Size(303, 25);
            this.ucKanalart.StringAlsCombobox = false;
            this.ucKanalart.TabIndex = 17;
            this.ucKanalart.UseCompatibleTextRendering = false;
            //
            // ucTransportkanal
            //
            this.ucTransportkanal.DataClass = "RohrDO";
            this.ucTransportkanal.DataMember = "Transporthaltung";
            this.ucTransportkanal.DisplayName = null;
            this.ucTransportkanal.DisplayNameLabel = "Transporthaltung";
            this.ucTransportkanal.FillComboWithChild = false;
            this.ucTransportkanal.GesamteBreite = false;
            this.ucTransportkanal.IndexDataControl = 3;
            this.ucTransportkanal.IstDateinameExport = false;
            this.ucTransportkanal.IstDateinameImport = false;
            this.ucTransportkanal.IstVerzeichnis = false;
            this.ucTransportkanal.Isy_DisplayMember = "WertBedeutung";
            this.ucTransportkanal.Isy_Nullable = true;
            this.ucTransportkanal.Isy_TypeName = null;
            this.ucTransportkanal.Isy_ValueMember = null;
            this.ucTransportkanal.KeineEinheit = false;
            this.ucTransportkanal.Location = new Point(4, 106);
            this.ucTransportkanal.Margin = new Padding(5, 3, 5, 3);
            this.ucTransportkanal.Multiline = false;
            this.ucTransportkanal.Name = "ucTransportkanal";
            this.ucTransportkanal.RefCombo_EntityInListCondition = null;
            this.ucTransportkanal.ReferenzAlsCombobox = false;
            this.ucTransportkanal.ReferenzAlsComboboxNullable = false;
            this.ucTransportkanal.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucTransportkanal.Size = new Size(303, 25);
            this.ucTransportkanal.StringAlsCombobox = false;
            this.ucTransportkanal.TabIndex = 27;
            this.ucTransportkanal.UseCompatibleTextRendering = false;
            //
            // UCBautechnik
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ucTransportkanal);
            this.Controls.Add(this.ucAussenmassHoehe);
            this.Controls.Add(this.ucStrasse);
            this.Controls.Add(this.ucAussenmassBreite);
            this.Controls.Add(this.ucWanddicke);
            this.Controls.Add(this.ucInliner);
            this.Controls.Add(this.ucSystem);
            this.Controls.Add(this.ucRueckschlagklappe);
            this.Controls.Add(this.ucPlanungsstatus);
            this.Controls.Add(this.ucKanalart);
            this.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "UCBautechnik";
            this.Size = new Size(622, 366);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
#pragma warning restore IDE0044
#pragma warning restore CA1805
#pragma warning restore IDE1006
