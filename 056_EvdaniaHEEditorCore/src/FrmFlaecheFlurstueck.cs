/*
 * Edits a FlurstueckDO in a form whose controls are built by the designer part and bound through
 * bindingSource1. Init connects the attached-area list, the Abflussparameter combo and the group
 * controls to the current entity, and position changes and closing keep the list control's entity
 * link in step. Taking a polyline replaces the entity's geometry and keeps the old one in
 * flaecheVorigeZuordnung, which cancel uses to put it back. Creating a Restflaeche uses the chosen
 * Abflussparameter and remembers it in a static field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmFlaecheFlurstueck : ObjectFlaecheFlurstueckDO
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this form; a choice made when
        /// creating a Restflaeche becomes the preselection in forms opened later.
        /// </summary>
        public static AbflussParameterDO defaultAbflussparameter;
        /// <summary>
        /// Geometry the entity had before the last polyline was taken; stays null until a polyline
        /// is taken, and cancel only restores when it is set.
        /// </summary>
        private object flaecheVorigeZuordnung;

        public FrmFlaecheFlurstueck()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            // Runs after base.Init, so the list control receives currentEntity and bindingSource1
            // as they are after the base setup.
            ucListeAngeschlFlaechen.Init(currentEntity, ExtranSystem, bindingSource1);
            InitAbflussparameter();
            InitGroupbox();
            ucZugeordneteGruppen1.Init(bindingSource1);
        }

        private void InitAbflussparameter()
        {
            var abflussParameterListe = ExtranSystem.GetBindingList<AbflussParameterDO>();
            cmbAbflussparameter.DataSource = abflussParameterListe;
            cmbAbflussparameter.DisplayMember = "Name";
            // The name search runs only while no default is known; if it yields null, the next
            // Init searches again.
            if (defaultAbflussparameter == null)
            {
                defaultAbflussparameter = abflussParameterListe.OriginalList.Find(ent => ent.Name == "Pre.Unbefestigt" ||
                                                                                         ent.Name == "Std.Unbefestigt" ||
                                                                                         ent.Name == "StdUnbefestigt");
            }
            cmbAbflussparameter.SelectedItem = defaultAbflussparameter;
        }

        private void InitGroupbox()
        {
            // The group box is enabled or disabled by the current entity's RestflaecheCreatable
            // value and follows it when the binding updates.
            grpRestflaeche.DataBindings.Add(new Binding("Enabled", bindingSource1, "RestflaecheCreatable"));
        }

        private void FrmFlaecheFlurstueck_Load(object sender, EventArgs e)
        {
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // Passes the list control the entity that is current after the base handling, so it
            // shows that record's attached areas.
            ucListeAngeschlFlaechen.EntityChanged(currentEntity);
        }

        protected override void OnClosed(EventArgs e)
        {
            if (currentEntity != null)
            {
                // Detaches the list control's handler from the entity so the entity no longer
                // calls into the closed form's control.
                ucListeAngeschlFlaechen.RemovePropertyChangedEventHandler(currentEntity);
            }

            base.OnClosed(e);
        }

        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
           
        }

        private void btnTakeKante_Click(object sender, System.EventArgs e)
        {
            var ent = GetCurrentEntity();
            if (ent == null)
            {
                return;
            }

            // Membername einlesen
            HelperClassDialog.SetHaltungRef(ent, "Haltung", this);
        }

        private void btnTakeRWB_Click(object sender, System.EventArgs e)
        {
            var ent = GetCurrentEntity();
            if (ent == null)
            {
                return;
            }

            // Membername einlesen
            HelperClassDialog.SetElementRef<RegenwasserbehandlungDO, ElementDO>(ent, "Regenwasserbehandlung", this);
        }

        private void btnTakePolyline_Click(object sender, EventArgs e)
        {
            // Returns at once unless EditorManager.Manager.IsAcad is true.
            if (!EditorManager.Manager.IsAcad)
            {
                return;
            }

            var flaeche = GetCurrentEntity() as FlurstueckDO;
            if (flaeche == null)
            {
                return;
            }

            object multipolygon = null;
            double distanceTolerance = 0.0;
            string tolMessage = "";
            var currentGeom = flaeche.GetGeometry();
            netzansichtOwner.GetPolylineArea(ref multipolygon, ref distanceTolerance, ref tolMessage, flaeche.GipsNo, flaeche.Name,
                                               true);
            // If GetPolylineArea leaves multipolygon null, the geometry stays as it was and no old
            // outline is saved.
            if (multipolygon != null)
            {
                flaecheVorigeZuordnung = currentGeom;
                
                flaeche.Geometry = (MultiPolygon) multipolygon;
            }
            Validate();
        }

        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // Take the geometry before base.btnCancel_Click runs, because the base cancel may
            // change the entity's geometry. This value is compared below with the outline saved
            // when a polyline was taken earlier.
            var currentpoly = currentEntity.Geometry;
            base.btnCancel_Click(sender, e);
            
            var flaecheZugeordnet = currentEntity;
            // Both values are typed object, so != compares references. Example: the geometry was
            // G0, taking a polyline set it to G1 and saved G0; on cancel currentpoly is G1, G0 !=
            // G1, so G0 is assigned back.
            if (flaecheZugeordnet != null && flaecheVorigeZuordnung != null && flaecheVorigeZuordnung != currentpoly)
            {
                // Handler entfernen, sonst Stack overflow (Endlosschleife beim Rücksetzen der alten Geometrie)
                AddRemoveEntityPropertyChangeEventHandler(flaecheZugeordnet, true);
                currentEntity.Geometry = (MultiPolygon) flaecheVorigeZuordnung;
                // Handler wieder hinzufügen, sonst Zuordnung ohne Neuzeichnen funktionslos
                AddRemoveEntityPropertyChangeEventHandler(flaecheZugeordnet, false);
            }

        }

        private void btnRestflaecheErzeugen_Click(object sender, EventArgs e)
        {
            // Stores the current combo selection as the shared default before the Restflaeche is
            // created.
            defaultAbflussparameter = cmbAbflussparameter.SelectedItem as AbflussParameterDO;
            currentEntity.CreateRestflaeche(defaultAbflussparameter);
            // Refreshes the list so it shows the entity's state after CreateRestflaeche.
            ucListeAngeschlFlaechen.RefreshGridElements();
        }
    }
}
