/*
 * Shows a parcel's number and area through bound fields, plus read-only paved area, unpaved area
 * and paved share computed from a FlurstueckDO. Init stores the view owner and shows the polyline
 * button only when IsAcad is set. A click on that button needs a stored owner. The click takes the
 * geometry from a polyline and refreshes the parent form's parcel details.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace Evdania.HE_Editor.Core
{
    public partial class UcFlurstueckDetail : EvdaniaControlContainer
    {
        private INetzansichtOwner netzansichtOwner;

        public UcFlurstueckDetail()
        {
            InitializeComponent();
        }

        internal void Init(INetzansichtOwner owner)
        {
            this.netzansichtOwner = owner;

            btnTakePolyline.Visible = EditorManager.Manager.IsAcad;
        }

        internal void UpdateBerechneteFlaechengroessen()
        {
            if (this.CurrentEntity == null)
            {
                return;
            }
            double anteilBefestigt = 0;
            // Bindings are refreshed first, so the fields match the entity before the computed
            // values are shown.
            ucFlurstueckflaeche.RefreshDataBinding();
            ucFlurstuecknummer.RefreshDataBinding();

            FlurstueckDO fs = this.CurrentEntity as FlurstueckDO;
            if (fs != null)
            {
                anteilBefestigt = fs.GetAnteilBefestigteTeilflaechenSimulation();
                // With "N1", 73.456 becomes "73.5"; the two areas show four decimals, so 1.23456
                // becomes "1.2346".
                txtBerechneterBefGrad.Text = anteilBefestigt.ToString("N1");
                txtBefestigteFlaeche.Text = fs.BefestigteFlaeche.ToString("0.0000");
                txtUnbefestigteFlaeche.Text = fs.UnbefestigteFlaeche.ToString("0.0000");
            }
        }

        private void btnTakePolyline_Click(object sender, EventArgs e)
        {
            if (!EditorManager.Manager.IsAcad || netzansichtOwner == null)
            {
                return;
            }
            var flurstueckDO = this.CurrentEntity as FlurstueckDO;
            if (flurstueckDO == null)
            {
                return;
            }
            FlaecheTakePolyline<FlurstueckDO> flaecheTakePolyline = new FlaecheTakePolyline<FlurstueckDO>(this.ParentForm);
            // The owner's change handler is detached while Go edits the parcel and reattached
            // afterwards.
            flurstueckDO.PropertyChanged -= this.netzansichtOwner?.aPropertyChangedEventHandler;

            // Go returns the previous assignment, if there was one, and the parent form keeps it.
            long? flaecheVorigeZuordnung = flaecheTakePolyline.Go(flurstueckDO);
            if (flaecheVorigeZuordnung.HasValue)
            {
                FrmFlurstueck frmFlurstueck = this.ParentForm as FrmFlurstueck;
                frmFlurstueck.flaecheVorigeZuordnung = flaecheVorigeZuordnung;
            }
            (this.ParentForm as FrmFlurstueck).UpdateFlurstueckDetails();

            flurstueckDO.PropertyChanged += this.netzansichtOwner?.aPropertyChangedEventHandler;
            flurstueckDO.Redraw = false;
            // Redraw ends true, and because it is set to false first, the final assignment is
            // always a change.
            flurstueckDO.Redraw = true;

            // Validate runs validation for the control that has focus.
            this.Validate();
        }
    }
}
