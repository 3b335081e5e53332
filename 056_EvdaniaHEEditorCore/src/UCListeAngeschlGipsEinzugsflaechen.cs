/*
 * Lists the GIPS catchment areas attached to the current pipe in a grid and lets the user add or
 * remove them. Init must run first: it stores the pipe, the system and the binding source that
 * both button handlers use, and sets up the grid columns, while EntityChanged later swaps only the
 * pipe. Each handler wraps its work in UserInteractionStarted and UserInteractionEnded on the
 * parent object dialog, when one is found. After a confirmed change it revalidates the pipe and
 * refreshes the grid.
 */
using System;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Collections.Generic;
using System.Data;
using Evdania.HE_Editor.Core.Properties;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCListeAngeschlGipsEinzugsflaechen : UserControl
    {
        #region attributes

        private RohrDO currentRohr;
        private EvdaniaSystem extranSystem;
        private BindingSource bindingSource;

        #endregion

        #region construction and destruction 

        public UCListeAngeschlGipsEinzugsflaechen()
        {
            InitializeComponent();
            // Single-row selection keeps refGridFlaechen.Row a single index, which the remove
            // handler maps back to one area.
            refGridFlaechen.MultiSelect = MultiSelectEnum.None;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Initialisiert die Tabellen
        /// </summary>
        /// <param name="currentEntity">Das aktuelle Extrandatenobjekt</param>
        /// <param name="extranSystem">Das aktuelle Systemobjekt</param>
        /// <param name="bindingSource">Bindingsource zur Verbindung von Formulartabellen und Grids</param>
        public void Init(RohrDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource)
        {
            this.currentRohr = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;
            List<DataColumn> cols = new List<DataColumn>();

            // This local instance only supplies the display name and the column definitions. It is
            // created through BaseEntity, not through extranSystem.
            GipsEinzugsflaecheDO dummy = BaseEntity.CreateEntity<GipsEinzugsflaecheDO>();
            Text = dummy.GetDisplayName();
            cols.Add(dummy.CreateDataColumn("IsHaltungsflaeche"));
            cols.Add(dummy.CreateDataColumn("IsEinzugsflaeche"));
            cols.Add(dummy.CreateDataColumn("IsTwEinzugsflaeche"));
            cols.Add(dummy.CreateDataColumn("Groesse", true));
            cols.Add(dummy.CreateDataColumn("Layer"));
            cols.Add(dummy.CreateDataColumn("Kommentar"));

            // The filter delegate admits only GipsEinzugsflaecheDO entities to the grid.
            refGridFlaechen.Init(bindingSource, delegate (BusinessEntity f) { return f is GipsEinzugsflaecheDO;}, false, cols);

            // This must follow refGridFlaechen.Init, because the Groesse column is looked up by
            // name among the columns built from cols.
            refGridFlaechen.Columns["Groesse"].NumberFormat = dummy.GetDoubleFormatString("Groesse");
        }

        /// <summary>
        /// Wird bei Änderung des Extran-Datenobjektes aufgerufen
        /// </summary>
        /// <param name="currentEntity">Das neue Datenobjekt</param>
        public void EntityChanged(RohrDO currentEntity)
        {
            // Only the reference changes and the grid is not reinitialised, so the handlers act on
            // the new pipe from the next click on.
            this.currentRohr = currentEntity;
        }

        #endregion

        #region private methods

        #region event methods

        private void btnAddFlaeche_Click(object sender, EventArgs e)
        {
            if (currentRohr != null)
            {
                IFrmObjektDialog parentObjektDialog = ParentHelper.GetParentObjektdialog(this);
                parentObjektDialog?.UserInteractionStarted(Resources.EinzugsflaecheErstellen);

                // The new area is created in the system and linked to the pipe before the dialog
                // opens, so it already exists while the user edits it.
                GipsEinzugsflaecheDO newObj = extranSystem.CreateEntity<GipsEinzugsflaecheDO>();
                newObj.HaltungRef = currentRohr;

                // Validation and refresh run only when the dialog is confirmed, but
                // UserInteractionEnded below runs on either result.
                if (newObj.ShowModalDialog())
                {
                    if (!newObj.Validate())
                    {
                        // An invalid area is deleted at once when it has no name or no handle.
                        // Otherwise the user chooses between keeping it for correction (OK) and
                        // deleting it (Cancel).
                        if (string.IsNullOrWhiteSpace(newObj.Name) || !newObj.Handle.HasValue)
                        {
                            extranSystem.Delete(newObj);
                        }
                        else if (!newObj.Validate() && MessageBox.Show("Bitte kontrollieren Sie das neu hinzugefügte Element auf fehlende/fehlerhafte Angaben!", "GIPS", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            extranSystem.Delete(newObj);
                        }
                    }
                    // The pipe is revalidated after every outcome of the check above, including a
                    // deletion.
                    currentRohr.Validate();
                    refGridFlaechen.RefreshGridElements();
                }
                parentObjektDialog?.UserInteractionEnded(Resources.EinzugsflaecheErstellen);
            }
        }

        private void btnRemoveFlaeche_Click(object sender, EventArgs e)
        {
            if (currentRohr != null)
            {
                int row = refGridFlaechen.Row;
                GipsEinzugsflaecheDO currentObj = null;
                // Only GipsEinzugsflaecheDO entries are counted against the grid row. With
                // ListRefs [other, F1, other, F2] and Row 1, F1 moves row from 1 to 0 and then F2
                // matches. A negative or too large row leaves currentObj null.
                foreach (BusinessEntity be in currentRohr.ListRefs)
                {
                    if (be is GipsEinzugsflaecheDO)
                    {
                        if (row-- == 0)
                        {
                            currentObj = be as GipsEinzugsflaecheDO;
                            break;
                        }
                    }
                }
                // A missing area, or any answer other than Yes below, ends the handler before an
                // interaction is started.
                if (currentObj == null) return;
                if (MessageBox.Show(string.Format(Resources.FlaecheLoeschen, currentObj.Name), "",
                    MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                IFrmObjektDialog parentObjektDialog = ParentHelper.GetParentObjektdialog(this);
                parentObjektDialog?.UserInteractionStarted(Resources.EinzugsflaecheLoeschen);

                // Deleting first means the grid refresh and the pipe validation both see the area
                // gone.
                extranSystem.Delete(currentObj);
                refGridFlaechen.RefreshGridElements();

                currentRohr.Validate();

                parentObjektDialog?.UserInteractionEnded(Resources.EinzugsflaecheLoeschen);
            }
        }
        #endregion

        #endregion

    }
}
