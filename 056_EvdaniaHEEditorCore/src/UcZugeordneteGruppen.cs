using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Zeigt alle dem aktuellen Element zugeodrneten Gruppen
    /// </summary>
    public partial class UcZugeordneteGruppen : UserControl, IUserControlWithCustomAction
    {
        private BusinessEntity currentEntity;

        /// <summary>The dialog's undo steps (set by the object dialogs that hold it).</summary>
        public IObjektDialogCustomActions CustomActions { get; set; }
        public bool DialogIsClosed { get; set; }
        /// <summary>
        /// Filter passed to the grid: only group assignments are listed, whatever else the binding
        /// source exposes.
        /// </summary>
        private static ShowObjekt fv = delegate(BusinessEntity gz) { return gz is GruppenzuordnungDO; };

        private BindingSource bindingSource;

        /// <summary>
        /// Dieses UserControl zeigt alle dem aktuellen Element zugeodrneten Gruppen
        /// </summary>
        public UcZugeordneteGruppen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialisiert die enthaltene EvdaniaRefGrid
        ///
        /// Sollte stets als erstes aufgerufen werden. Die Bindingsource gibt die einzelnen anzuzeigenden Elemente vor.
        /// In diesem Fall sind dies Gruppenzuordnungen.
        /// </summary>
        /// <param name="bindingSource"></param>
        public void Init(BindingSource bindingSource)
        {
            this.bindingSource = bindingSource;

            if (bindingSource != null)
            {
                // The first entity is taken without refreshing, because the grid is initialised
                // further down and would have nothing to refresh yet.
                if (bindingSource.Current != null && bindingSource.Current is BusinessEntity)
                {
                    ChangeCurrentEntity(bindingSource.Current as BusinessEntity, false);
                }

                List<DataColumn> columnListOwn = new List<DataColumn>();

                // This entity only supplies the column definition for the grid; it is never shown
                // or kept.
                GruppenzuordnungDO dummy = BaseEntity.CreateEntity<GruppenzuordnungDO>();

                DataColumn grp = dummy.CreateDataColumn("Gruppe");
                grp.Caption = Properties.Resources.Name;
                columnListOwn.Add(grp);
                

                evdaniaRefGridGruppen.Init(bindingSource, fv, false, false, columnListOwn, true);

                if (evdaniaRefGridGruppen.Splits[0].DisplayColumns.Count > 0)
                {
                    C1DisplayColumn col = evdaniaRefGridGruppen.Splits[0].DisplayColumns[0];
                    // Stretches the single column across the grid, leaving room for the record
                    // selector, the vertical scroll bar and a 5 pixel margin, e.g. 230 - 17 - 5 -
                    // 17 = 191 when selector and scroll bar are 17 wide.
                    col.Width = evdaniaRefGridGruppen.Width - evdaniaRefGridGruppen.Splits[0].RecordSelectorWidth - 5 - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                }

                // Double-click opens the group itself instead of the assignment row.
                evdaniaRefGridGruppen.selectRefObjektToOpen += new SelectRefObjectToOpen(LeseGruppeAusZuordnung);
            }
        }

        /// <summary>
        /// Bei änderung der Aktuellen Position der BindingSource 
        /// anzuzeigendes AKtualisieren
        /// </summary>
        public void DataSourcePositionChanged()
        {
            if (bindingSource != null)
            {
                if (bindingSource.Current != null && bindingSource.Current is BusinessEntity)
                {
                    ChangeCurrentEntity(bindingSource.Current as BusinessEntity, true);
                }
                else
                {
                    // With no entity current, the old element is unhooked and the grid emptied, so
                    // it never shows groups of a deselected element.
                    ChangeCurrentEntity(null, true);
                }
            }
        }

        #region Darstellung Anstoßen und Reagieren

        /// <summary>
        /// Wechselt das aktuelle Objekt auf dem gerade dargestellt wird
        /// </summary>
        /// <param name="newEntity"></param>
        /// <param name="refreshGrid"></param>
        private void ChangeCurrentEntity(BusinessEntity newEntity, bool refreshGrid)
        {
            // Same entity again: nothing to do, so the handler is never subscribed twice.
            if (newEntity != currentEntity)
            {
                //Verbindung zum alten Element trennen
                if (currentEntity != null)
                {
                    // Unsubscribing keeps the old element from calling back into this control
                    // after it is no longer shown.
                    currentEntity.PropertyChanged -= new PropertyChangedEventHandler(currentEntity_PropertyChanged);
                }

                currentEntity = newEntity;

                //Verbindung zum neunen Element herstellen
                if (currentEntity != null)
                {
                    currentEntity.PropertyChanged += new PropertyChangedEventHandler(currentEntity_PropertyChanged);
                }
                //Inhalt der Liste anzeigen
                if (refreshGrid)
                {
                    evdaniaRefGridGruppen.RefreshGridElements();
                }
            }
        }

        /// <summary>
        /// Neuanzeige ausfuehren wenn neue Gruppenzuordnung erzeugt wurde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void currentEntity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to assignments matter here; other property changes do not touch the
            // list.
            if (e.PropertyName == "ListRefs" || e.PropertyName == "GroupAddedTo")
            {
                evdaniaRefGridGruppen.RefreshGridElements();
            }
        }

        /// <summary>
        /// Methode, um beim Doppelclick auf die Gruppe im EvdaniaRefGrid die eigentliche Gruppe statt derer Zuordnung zu öffnen
        /// </summary>
        /// <param name="selectedEntity">die selektierte Gruppenzuordnung</param>
        /// <returns>die eigentlich gewünschte Gruppe</returns>
        private BusinessEntity LeseGruppeAusZuordnung(BusinessEntity selectedEntity)
        {
            BusinessEntity result = null;
            if (selectedEntity is GruppenzuordnungDO)
            {
                // Yields null for any other entity type, so nothing is opened.
                result = (selectedEntity as GruppenzuordnungDO).GruppeRef;
            }
            return result;
        }

        /// <summary>
        /// Aufraeumen
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();

                // Detaches from the last element so it holds no reference to the disposed control.
                ChangeCurrentEntity(null, false);
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
