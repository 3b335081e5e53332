using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Properties;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public partial class UCNetzelementListe : UserControl, IEvdaniaUserControl
    {
        private ErrorProvider warningProvider = null;

        public ErrorProvider WarningProvider
        {
            get { return warningProvider; }
        }

        private ErrorProvider errorProvider = null;

        public ErrorProvider ErrorProvider
        {
            get { return errorProvider; }
        }

        #region Event Definition
        public event Gui.Forms.ShowHEDialogEventHandler ShowHEDialog;

        #endregion

        #region Labeltext + Setter/Getter
        public String Labeltext
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                // An empty text hides the label, so it takes up no visible space.
                if (label.Text.Length == 0)
                {
                    label.Visible = false;
                }
                else
                {
                    label.Visible = true;
                }
            }
        }

        public bool IsLabeltextBold
        {
            get { return label.Font.Bold; }
            set
            {
                Font font = null;
                if (value)
                {
                    // The new Font is derived from the current one, so family and size are kept
                    // and only the style changes.
                    font = new Font(label.Font, FontStyle.Bold);
                }
                else
                {
                    font = new Font(label.Font, FontStyle.Regular);
                }
                label.Font = font;
            }
        }


        #endregion

        #region Validierung

        /// <summary>
        /// Die Methode setzt den Errorprovider für das Netzgruppen-Grid.
        /// </summary>
        public void SetErrorProvider()
        {
            // Without a bound data source there is no current entity to validate, so the error and
            // warning markers are left as they are.
            if (evdaniaRefGrid1.GridsDataSource == null)
            {
                return;
            }
            BusinessEntity guDO = evdaniaRefGrid1.GridsDataSource.Current as BusinessEntity;
            // Errors and warnings are reported for the "GruppeRef" property of the current entity,
            // and the icons are anchored to this control.
            HelperClass.SetErrorProviderTextAndIcon(guDO, "GruppeRef", this, errorProvider, warningProvider);
        }

        #endregion Validierung

        #region Dialogsteuerung

        #region ShowObjekt

        //Selbstdefinierte Methode an Methode im Grid übergeben
        private static ShowObjekt isGruppenzuordnung = delegate(BusinessEntity e) //return true if Entity is a GruppenzuordungDO 
        {
            return e is GruppenzuordnungDO;
        };
        #endregion

        #endregion

        #region Manuelle Methode

        #region Anzeigelogik

        #region Gruppenzuordnungen

        /// <summary>
        /// Gibt DataList der ausgewählten Gruppenzuordungen zurück, um Zuordnung zu entfernen
        /// </summary>
        public List<GruppenzuordnungDO> ListeMarkierteGruppenzuordnungen
        {
            get
            {
                // Assignments are matched to the current group by reference, so only entries whose
                // GruppeRef is this exact GruppeDO instance are considered.
                GruppeDO gruppe = evdaniaRefGrid1.GridsDataSource.Current as GruppeDO;
                // The parent form must implement IFrmObjektDialog, otherwise this cast yields null
                // and ExtranSystem cannot be read.
                EvdaniaSystem extSystem = (this.ParentForm as IFrmObjektDialog).ExtranSystem;
                BindingList<GruppenzuordnungDO> lstNetzelement =
                    extSystem.GetBindingList<GruppenzuordnungDO>(
                        delegate(GruppenzuordnungDO gz) { return gz.GruppeRef == gruppe; });
                List<GruppenzuordnungDO> lstNetzelemSel = new List<GruppenzuordnungDO>();
                CurrencyManager cm;
                GruppenzuordnungDO gz2;
                foreach (Int32 item in evdaniaRefGrid1.SelectedRows)
                {
                    // Row indices in SelectedRows point into the list behind the grid's DataSource
                    // and DataMember, so each index is resolved through the CurrencyManager to the
                    // underlying DataRow.
                    cm = (CurrencyManager)this.BindingContext[evdaniaRefGrid1.DataSource, evdaniaRefGrid1.DataMember];
                    DataRow drRow = ((DataRowView)cm.List[item]).Row;
                    //Bestimme Element aus markierter Zeile
                    gz2 =
                        lstNetzelement.First(
                            delegate(GruppenzuordnungDO gz) { return gz.ElementtypDisplay.Equals(drRow[0]) && gz.Element.Equals(drRow[1]); });
                    if (gz2 != null)
                    {
                        if (gz2 != null)
                        {
                            lstNetzelemSel.Add(gz2);
                        }
                    }
                }
                return lstNetzelemSel;
            }
        }

        /// <summary>
        /// Setzt Handler, der bei Grid ChangedEvent ausgeführt wird.
        /// </summary>
        public EventHandler GridSelChangedEventHandler
        {
            set
            {
                gridSelChangedEventHandler = value;
                // The EventHandler is wrapped in the grid's own CancelEventHandler type, because
                // that is the type SelChange expects.
                evdaniaRefGrid1.SelChange +=
                    new C1.Win.C1TrueDBGrid.CancelEventHandler(gridSelChangedEventHandler);
            }
        }

        private EventHandler gridSelChangedEventHandler;

        /// <summary>
        /// Liefert True, falls in Grid einer Gruppenzuordnung markiert wurde
        /// </summary>
        public Boolean IsGruppenzuordMarkiert
        {
            get
            {
                // Any selected row counts, including rows in the current filtered view.
                if (evdaniaRefGrid1.SelectedRows.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        #endregion
        #endregion
        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public UCNetzelementListe()
        {
            //Diese Zeile ist für den Windows Form Designer erforderlich.
            InitializeComponent();
        }

        #endregion

        #region Bindung + UI-Logik

        /// <summary>
        /// Initalisiert die Grids zur Anzeige der anzuzeigenden Daten
        /// </summary>
        /// <param name="dataSource">BindingSource mit der anzuzeigenden Gruppe</param>   
        /// <param name="t">Typ des anzuzeigenden Objekts</param>
        /// <param name="tt">ToolTip Controll der Anzeige</param>
        /// <param name="errorProv">ErrorProvider für Fehler</param>
        /// <param name="warningProv">ErrorProvider für Warnungen</param>
        public void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            // The providers are kept here so that SetErrorProvider can use them later.
            errorProvider = errorProv;
            warningProvider = warningProv;
            //Sauberer Cast -> Zugriff auf Business-Logik-Progs (Auch auf Dialogteil)
            if (dataSource.Current is GruppeDO) //Objekt muss GruppeDO sein
            {
                //Liste der Spaltenbeschreibungen der Subdaten (Subdaten liegen im GruppenzuordungsEntity-Objekt)

                List<DataColumn> lstKData4 = new List<DataColumn>();

                DataColumn dcElementtyp = new DataColumn();
                dcElementtyp.DataType = Type.GetType("System.String");
                dcElementtyp.Caption = Resources.Elementtyp;
                dcElementtyp.ColumnName = "DisplayElementtyp";
                lstKData4.Add(dcElementtyp);

                DataColumn dcElement = new DataColumn();
                dcElement.DataType = Type.GetType("System.String");
                dcElement.Caption = Resources.Name; //Name
                dcElement.ColumnName = "Element";
                lstKData4.Add(dcElement);

                //Dieses Datenobjekt ist im Datenmodell enthalten -> im Datenbag der GruppeDO wird auf den zugehörigen
                //Eintrag verwiesen -> mit dokumentiertem Vorgehen kann auf diesen zugegriffen werden.
                evdaniaRefGrid1.Init(dataSource, isGruppenzuordnung, false, false, lstKData4, true);
                foreach (C1DisplayColumn dc in evdaniaRefGrid1.Splits[0].DisplayColumns)
                {
                    // The filter dropdown is set up only on the element-type column, and this
                    // column name must stay equal to the ColumnName set above.
                    if (dc.DataColumn.DataField.Equals("DisplayElementtyp"))
                    {
                        dc.DataColumn.FilterDropdown = true;
                        // The first dropdown entry reads, for example, "(Alle)" if Resources.Alle
                        // is "Alle", and stands for no type filter.
                        dc.DataColumn.FilterDropdownText = "(" + Resources.Alle + ")";
                    }
                }
                // The filter dropdown only takes effect while filtering is allowed on the grid.
                if (!(evdaniaRefGrid1.AllowFilter))
                {
                    evdaniaRefGrid1.AllowFilter = true;
                }
                // When a row is opened, the grid receives the referenced element instead of the
                // assignment itself.
                evdaniaRefGrid1.selectRefObjektToOpen += new SelectRefObjectToOpen(LeseElementAusZuordnung);
            }
        }

        /// <summary>
        /// Setzt Inhalt des anzuzeigenden Grids auf null
        /// </summary>
        public void SetNull()
        {
            evdaniaRefGrid1.GridsDataSource = null;
        }

        internal void RefreshGridElements()
        {
            evdaniaRefGrid1.RefreshGridElements();
        }

        /// <summary>
        /// Liefert zur Selektierten Gruppenzuordnung das Element zurück
        /// </summary>
        /// <param name="selectedEntity"></param>
        /// <returns>Selektiertes Element</returns>
        private BusinessEntity LeseElementAusZuordnung(BusinessEntity selectedEntity)
        {
            BusinessEntity beSelected = null;
            // For any other entity type nothing is opened, and null is returned.
            if (selectedEntity is GruppenzuordnungDO)
            {
                beSelected =
                    ((GruppenzuordnungDO)selectedEntity).ElementRef;
            }
            return beSelected;
        }
        #endregion
    }
}
