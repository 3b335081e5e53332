using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Die Klasse stellt die Flurstücke dar.
    /// </summary>
    public partial class UCListeAngeschlFlurstuecke : UserControl
    {
        #region Felder & Properties

        private RohrDO currentRohr;

        private EvdaniaSystem extranSystem;

        private BindingSource bindingSource;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt das Benutzersteuerelement UCListeAngeschlFlurstuecke.
        /// </summary>
        public UCListeAngeschlFlurstuecke()
        {
            InitializeComponent();
            // Only one row can be selected, so the remove handler deals with a single parcel taken
            // from Row.
            refGridFlaechen.MultiSelect = C1.Win.TrueDBGrid.MultiSelectEnum.None;
        }

        #endregion

        #region Initialisierung

        /// <summary>
        /// Initialisiert diese Instanz.
        /// </summary>
        /// <param name="currentEntity">Die aktuelle Entity.</param>
        /// <param name="extranSystem">Das EvdaniaSystem.</param>
        /// <param name="bindingSource">Die BindingSource.</param>
        public void Init(RohrDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource)
        {
            this.currentRohr = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;
            List<DataColumn> columns = new List<DataColumn>();
            FlurstueckDO flurstueckDO = BaseEntity.CreateEntity<FlurstueckDO>();
            Text = flurstueckDO.GetDisplayName(null);
            columns.Add(flurstueckDO.CreateDataColumn(nameof(FlurstueckDO.Typ)));
            columns.Add(flurstueckDO.CreateDataColumn(nameof(FlurstueckDO.Flurstuecknummer)));
            // The area column is created with the extra true flag, unlike the other columns.
            columns.Add(flurstueckDO.CreateDataColumn(nameof(FlurstueckDO.GroesseGeom),true));
            columns.Add(flurstueckDO.CreateDataColumn(nameof(FlurstueckDO.Kommentar)));
            // The filter keeps only FlurstueckDO references from the binding source in the grid.
            refGridFlaechen.Init(bindingSource, (f) => { return f is FlurstueckDO; }, false, columns, null);
            // The area column uses the entity's own number format for GroesseGeom.
            refGridFlaechen.Columns[nameof(FlurstueckDO.GroesseGeom)].NumberFormat = flurstueckDO.GetDoubleFormatString(nameof(FlurstueckDO.GroesseGeom));
        }

        #endregion

        #region Öffentliche Methoden

        #region Aktualisieren

        /// <summary>
        /// Aktualisiert die Darstellung.
        /// </summary>
        /// <param name="currentEntity">Das zurzeit verwendete Rohr.</param>
        public void EntityChanged(RohrDO currentEntity)
        {
            // Only the reference is swapped; the grid keeps the binding source given to Init.
            currentRohr = currentEntity;
        }

        #endregion

        #endregion

        #region Button Ereignisse

        /// <summary>
        /// Behandelt das Click-Ereignis der Schaltfläche Neue Fläche hinzufügen.
        /// </summary>
        /// <param name="sender">Die Bedienoberfläche, die das Ereignis ausgelöst hat.</param>
        /// <param name="e">Die nach dem Ereignis aufgetretenen Argumente.</param>
        private void btnAddFlaeche_Click(object sender, System.EventArgs e)
        {
         
        }

        /// <summary>
        /// Behandelt das Click-Ereignis der Schaltfläche Ausgewählte Fläche entfernen.
        /// </summary>
        /// <param name="sender">Die Bedienoberfläche, die das Ereignis ausgelöst hat.</param>
        /// <param name="e">Die nach dem Ereignis aufgetretenen Argumente.</param>
        private void btnRemoveFlaeche_Click(object sender, System.EventArgs e)
        {
            if (currentRohr != null)
            {
                int selectedRow = refGridFlaechen.Row;
                FlurstueckDO flurstueck = null;
                foreach (BusinessEntity refs in currentRohr.ListRefs)
                {
                    if (refs is FlurstueckDO)
                    {
                        // Maps the grid row to a parcel by counting only the FlurstueckDO entries
                        // in ListRefs, so it relies on the grid showing those entries in the same
                        // order; e.g. refs [Rohr, Flurstueck A, Flurstueck B] with row 1 selects
                        // B.
                        if (selectedRow-- == 0)
                        {
                            flurstueck = refs as FlurstueckDO;
                            break;
                        }
                    }
                }
                // Nothing is deleted when the row index is past the last parcel, for example when
                // the grid is empty.
                if (flurstueck == null)
                {
                    return;
                }
                if (MessageBox.Show(string.Format(Resources.FlurstueckLoeschen, flurstueck.Name), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    IFrmObjektDialog parentFrm = ParentHelper.GetParentObjektdialog(this);
                    // Start and end wrap the delete, refresh and validation under the same
                    // resource key; the parent dialog may be absent, hence the null checks.
                    parentFrm?.UserInteractionStarted(Resources.FlurstueckLoeschen);
                    extranSystem.Delete(flurstueck);
                    // The grid is refreshed after the delete so the removed parcel disappears
                    // before the pipe is validated.
                    refGridFlaechen.RefreshGridElements();
                    // The pipe is validated again because removing a connected parcel can change
                    // its state.
                    currentRohr.Validate();
                    parentFrm?.UserInteractionEnded(Resources.FlurstueckLoeschen);
                }
            }
        }

        #endregion
    }
}
