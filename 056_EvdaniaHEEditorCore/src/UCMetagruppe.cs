/*
 * Lets the user build a group collection: the left grid lists every group that is not itself a
 * collection group, sorted by name, and the right grid lists the assignment entities of the entity
 * currently shown by the host form. Init must run before any handler fires, because every handler
 * goes through the host form it stores. The add and delete buttons pass the selected rows to the
 * current MetagruppeDO, rebuild the right grid and ask the host form to validate. In variant mode
 * each assignment also carries a file name, which can be set by the column button, by double-click
 * or by typing, and which is stored relative to the model database directory when a relative path
 * can be built. The coloring button hands the collection's groups to FrmColoring.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Coloring;
using Evdania.HE_Editor.Core.Properties;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;

namespace Evdania.HE_Editor.Core
{
    public partial class UCMetagruppe : UserControl
    {
        #region Fields
        /// <summary>
        /// Set by Init; true adds the Dateiname column and its edit handlers, and makes the button
        /// and double-click handlers act; false makes them return at once.
        /// </summary>
        private bool IsVariante;
        /// <summary>
        /// Host form set by Init; handlers use it for the current entity, name checks and
        /// validation.
        /// </summary>
        private IFrmMetagruppe frmMetagruppe;
        #endregion

        #region Constructor
        public UCMetagruppe()
        {
            // Handlers that apply in both modes are attached once here; the edit handlers of
            // variant mode are attached in Init.
            InitializeComponent();
            evdaniaRefGridGroups.DoubleClick += EvdaniaRefGridGroups_DoubleClick;
            evdaniaRefGridGroups.SetGridElementsDone += new EventHandler(EvdaniaRefGridGroups_SetGridElementsDone);
            evdaniaRefGridGroups.ButtonClick += new ColEventHandler(EvdaniaRefGridGroups_ButtonClick);
        }
        #endregion

        #region EventHandling

        private void EvdaniaRefGridGroups_ButtonClick(object sender, ColEventArgs e)
        {
            try
            {
                // A return inside the try leaves the method before the validation call below, so
                // validation runs only when the block completes or an exception was caught.
                if (!IsVariante) { return; }

                MetagruppenzuordnungDO grZuordnung = GetMetagruppenzuordnung();

                if (grZuordnung == null) { return; }

                int col = evdaniaRefGridGroups.Col;

                if(evdaniaRefGridGroups.Splits[0].DisplayColumns[col].DataColumn.DataField == "Dateiname")
                {
                    // The current row is kept and set back after the rebuild so the cursor stays
                    // on the assignment that was just given a file.
                    int row = evdaniaRefGridGroups.Row;
                    AssignFileName(grZuordnung);
                    evdaniaRefGridGroups.RefreshGridElements();
                    evdaniaRefGridGroups.Row = row;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            frmMetagruppe.ValidateCurrentEntity();
        }

        private void EvdaniaRefGridGroups_SetGridElementsDone(object sender, EventArgs e)
        {
            // After each rebuild in variant mode, Dateiname takes the width left over: grid width
            // minus the Name column, the record selector, a 5 pixel margin and the scroll bar,
            // e.g. 500 - 150 - 17 - 5 - 17 = 311.
            if (IsVariante && evdaniaRefGridGroups.Splits[0].DisplayColumns.Count > 0)
            {
                evdaniaRefGridGroups.Splits[0].DisplayColumns["Dateiname"].Width =
                    evdaniaRefGridGroups.Width -
                    evdaniaRefGridGroups.Splits[0].DisplayColumns["Name"].Width -
                    evdaniaRefGridGroups.Splits[0].RecordSelectorWidth -
                    5 -
                    SystemInformation.VerticalScrollBarWidth;
            }
        }

        private void EvdaniaRefGridGroups_DoubleClick(object sender, EventArgs e)
        {
            if (!(e is MouseEventArgs me)) { return; }
            // Double-clicks on headers, selectors or scroll bars are ignored; only cells in the
            // data area act.
            if (evdaniaRefGridGroups.PointAt(me.Location) != PointAtEnum.AtDataArea) { return; }

            try
            {
                if (!IsVariante) { return; }

                MetagruppenzuordnungDO grZuordnung = GetMetagruppenzuordnung();

                if (grZuordnung == null) { return; }

                int col = evdaniaRefGridGroups.Col;
                if (evdaniaRefGridGroups.Splits[0].DisplayColumns[col].DataColumn.DataField == "Dateiname")
                {
                    AssignFileName(grZuordnung);

                    // The active cell moves to another column (1, or 2 when the file column is
                    // column 2) and back to the file column, so that cell is left and entered
                    // again after the name was assigned.
                    evdaniaRefGridGroups.SetActiveCell(evdaniaRefGridGroups.Row, col == 2 ? 1 : 2);
                    evdaniaRefGridGroups.SetActiveCell(evdaniaRefGridGroups.Row, col);
                }
                else
                {
                    // On any other column the referenced group opens in its dialog; the null check
                    // skips rows whose entity is not an assignment.
                    LeseGruppeAusZuordnung(grZuordnung)?.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            frmMetagruppe.ValidateCurrentEntity();
        }

        private MetagruppenzuordnungDO GetMetagruppenzuordnung()
        {
            // Column 0 of the bound row is read as the entity Id, and the assignment is looked up
            // by that Id in the current entity's ListRefs.
            DataRowView drv = evdaniaRefGridGroups.GetDataBoundItem(evdaniaRefGridGroups.Row) as DataRowView;

            int id = (int)drv.Row[0];

            var ref0 = frmMetagruppe.CurrentEntity.ListRefs.Find(ent => { return (ent.Id == id); });
            // Returns null when no reference has that Id or the match is not an assignment;
            // callers then do nothing.
            MetagruppenzuordnungDO grZuordnung = ref0 as MetagruppenzuordnungDO;

            return grZuordnung;
        }

        /// <summary>
        /// Lets the user pick a model database file for one assignment; cancelling the dialog
        /// leaves Dateiname unchanged, and errors are shown in a message box rather than thrown.
        /// </summary>
        private void AssignFileName(MetagruppenzuordnungDO grZuordnung)
        {
            try
            {
                OpenFileDialog open = new OpenFileDialog();
                open.DefaultExt = ".idbm";
                open.CheckPathExists = true;
                open.CheckFileExists = true;
                open.Filter = EvdaniaInfo.ModelDatabaseFilterStrict;
                open.Title = Resources.TitelDateinameVarianteAuswahl;
                // An existing name preselects that file and folder in the dialog.
                if (!string.IsNullOrEmpty(grZuordnung.Dateiname))
                {
                    HelperClassOpenFileDialog.SetFile(open, grZuordnung.Dateiname);
                }

                // Simulate pressing the Home Key, so that the selected file (in this folder) will not be alerted by pressing the Open button!
                SendKeys.Send("{HOME}");

                // The chosen path is made relative to the model database directory; when that
                // yields an empty string the absolute file name is stored instead.
                if (open.ShowDialog() == DialogResult.OK)
                {
                    // Pfad für die Netze ... relativ abspeichern (wenn es geht)
                    string strDifferenz = HelperClassBase.MakePathRelWinAPI(open.FileName, frmMetagruppe.CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory);

                    if (string.IsNullOrEmpty(strDifferenz) && !string.IsNullOrEmpty(open.FileName))
                    {
                        strDifferenz = open.FileName;
                    }
                    grZuordnung.Dateiname = strDifferenz;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Schnittstelle

        /// <summary>
        /// Aktualisiert die Gruppenzuordnungen.
        /// </summary>
        public void RefreshGridElements()
        {
            // Rebuilds the assignment grid from the bound entity and then revalidates it on the
            // host form.
            evdaniaRefGridGroups.RefreshGridElements();
            frmMetagruppe.ValidateCurrentEntity();
        }

        /// <summary>
        /// Initialisiert das UserControl.
        /// </summary>
        /// <param name="form">Das aufrufende Formular.</param>
        public void Init(IFrmMetagruppe form, bool isVariante, BindingSource bindingSource1)
        {
            // Enabled is forced on while the grids are set up and set back to the caller's value
            // at the end of the method.
            bool bEnabled = Enabled;
            Enabled = true;

            IsVariante = isVariante;
            frmMetagruppe = form;

            // Only groups that are not collection groups are offered, so a collection cannot be
            // added to another collection from this list.
            BindingList<GruppeDO> list = new EvdaniaBindingList<GruppeDO>(
                frmMetagruppe.ExtranSystem.GetEnum<GruppeDO>(elem => { return !elem.IstMetagruppe; }).OrderBy(gr => gr.Name).ToList<GruppeDO>(),
                frmMetagruppe.ExtranSystem);

            evdaniaGridGroups.DataSource = list;

            // Every column but Name is hidden; Name fills the grid minus a record selector, 1
            // pixel and the scroll bar.
            foreach (C1DisplayColumn column in evdaniaGridGroups.Splits[0].DisplayColumns)
            {
                if (!column.DataColumn.DataField.Equals("Name"))
                {
                    column.Visible = false;
                }
                else
                {
                    column.DataColumn.Caption = Resources.Name;
                    column.Width = evdaniaGridGroups.Width - evdaniaRefGridGroups.Splits[0].RecordSelectorWidth - 1 - SystemInformation.VerticalScrollBarWidth;
                }
            }

            if (bindingSource1?.Current != null)
            {
                if (bindingSource1?.Current is BusinessEntity ent0)
                {
                    // The host form switches to the binding source's current entity before the
                    // assignment grid binds to that source.
                    frmMetagruppe.ChangeCurrentEntity(ent0, false);
                }
            }

            if (IsVariante)
            {
                lblGruppenDerSammelGruppe.Text = Resources.GruppenUndAenderungenDerVariante;
                if (bindingSource1 != null)
                {
                    List<DataColumn> dcs = new List<DataColumn>();
                    // A fresh assignment entity serves only as a template from which the grid's
                    // column definitions are created.
                    BusinessEntity gruppenzuordnung = (BusinessEntity)BaseEntity.CreateEntity<MetagruppenzuordnungDO>();

                    DataColumn gruppenNameRef = gruppenzuordnung.CreateDataColumn("Gruppe");
                    gruppenNameRef.Caption = Resources.Name;
                    dcs.Add(gruppenNameRef);

                    DataColumn dateiname = gruppenzuordnung.CreateDataColumn("Dateiname");
                    dateiname.Caption = Resources.VarianteDateiname;
                    dcs.Add(dateiname);

                    // The filter keeps only assignment entities among the references shown.
                    evdaniaRefGridGroups.Init(bindingSource1, gz => { return gz is MetagruppenzuordnungDO; }, false, false, dcs, true);
                    // The edit handlers are added only in variant mode, where the file name column
                    // exists.
                    evdaniaRefGridGroups.ColEditEvent += EvdaniaRefGridGroups_ColEditEvent;
                    evdaniaRefGridGroups.BeforeUpdate += EvdaniaRefGridGroups_BeforeUpdate;
                    evdaniaRefGridGroups.AfterColUpdate += EvdaniaRefGridGroups_AfterColUpdate;

                    // The file column shows its button at all times, drawn with the first image of
                    // the image list.
                    evdaniaRefGridGroups.Splits[0].DisplayColumns["Dateiname"].Button = true;
                    evdaniaRefGridGroups.Splits[0].DisplayColumns["Dateiname"].ButtonAlways = true;
                    evdaniaRefGridGroups.Splits[0].DisplayColumns["Dateiname"].DataColumn.ButtonPicture = imageFileButton.Images[0];
                }
            }
            else
            {
                {
                    // Without the file column the assignment panel and grid take the same width as
                    // the group list on the left.
                    pnlGroups.Width = pnlAllGroups.Width;
                    evdaniaRefGridGroups.Width = evdaniaGridGroups.Width;

                    if (bindingSource1 != null)
                    {
                        List<DataColumn> dcs = new List<DataColumn>();
                        BusinessEntity gruppenzuordnung = (BusinessEntity)BaseEntity.CreateEntity<MetagruppenzuordnungDO>();

                        DataColumn gruppenNameRef = gruppenzuordnung.CreateDataColumn("Gruppe");
                        gruppenNameRef.Caption = Resources.Name;
                        dcs.Add(gruppenNameRef);

                        evdaniaRefGridGroups.Init(bindingSource1, gz => { return gz is MetagruppenzuordnungDO; }, false, false, dcs, true);

                        if (evdaniaRefGridGroups.Splits[0].DisplayColumns.Count > 0)
                        {
                            // Display column 1 is stretched to the grid width minus the record
                            // selector, a 5 pixel margin and the scroll bar.
                            evdaniaRefGridGroups.Splits[0].DisplayColumns[1].Width = evdaniaRefGridGroups.Width -
                                evdaniaRefGridGroups.Splits[0].RecordSelectorWidth - 5 -
                                SystemInformation.VerticalScrollBarWidth;
                        }
                        // In this mode the grid's own open hook resolves the group of an
                        // assignment, since the double-click handler returns early outside variant
                        // mode.
                        evdaniaRefGridGroups.selectRefObjektToOpen += LeseGruppeAusZuordnung;
                    }
                }
            }
            Enabled = bEnabled;
        }

        /// <summary>
        /// Copies the edited cell's value, cast to string, into Dateiname of the current assignment
        /// and revalidates.
        /// </summary>
        private void EvdaniaRefGridGroups_AfterColUpdate(object sender, ColEventArgs e)
        {
            C1DataColumn dataCol = evdaniaRefGridGroups.Splits[0].DisplayColumns[evdaniaRefGridGroups.Col].DataColumn;
            MetagruppenzuordnungDO grZuordnung = GetMetagruppenzuordnung();

            if (grZuordnung != null)
            {
                grZuordnung.Dateiname = (string)dataCol.Value;
            }
            frmMetagruppe.ValidateCurrentEntity();
        }

        /// <summary>
        /// Normalizes a typed file name before the grid stores it; this acts only when the current
        /// column's caption is Dateiname and its value is not null.
        /// </summary>
        private void EvdaniaRefGridGroups_BeforeUpdate(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            try
            {
                C1DataColumn dataCol = evdaniaRefGridGroups.Splits[0].DisplayColumns[evdaniaRefGridGroups.Col].DataColumn;

                if (dataCol.Caption != "Dateiname") { return; }

                if (dataCol.Value != null)
                {
                    try
                    {
                        string strFile = (string)dataCol.Value;

                        System.IO.FileInfo fi = new System.IO.FileInfo(strFile);
                        // Any other extension is replaced, and a name with none gets one:
                        // "net\a.txt" becomes "net\a.idbm", and "net\b" becomes "net\b.idbm".
                        if (fi.Extension != ".idbm")
                        {
                            strFile = strFile.Substring(0, strFile.Length - fi.Extension.Length) + ".idbm";
                        }

                        // FileInfo resolves a relative entry against the process's current
                        // directory before the path is made relative to the model database
                        // directory.
                        fi = new System.IO.FileInfo(strFile);
                        string strFile0 = HelperClassBase.MakePathRelWinAPI(fi.FullName, frmMetagruppe.CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory);

                        System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(fi.DirectoryName);
                        // When no relative path can be built, the full path is kept.
                        if (string.IsNullOrEmpty(strFile0) && !string.IsNullOrEmpty(strFile))
                        {
                            strFile0 = fi.FullName;
                        }

                        // The update is cancelled when the base name is blank, e.g. an entry of
                        // just ".idbm", whose name minus its extension is empty.
                        if (strFile0 == null || string.IsNullOrWhiteSpace(fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length)))
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            dataCol.Value = strFile0;
                        }
                    }
                    catch (Exception)
                    {
                        // A path that FileInfo or the string handling rejects is reported and the
                        // cell is cleared.
                        MessageBox.Show(Resources.FehlerhafterDateiname);
                        dataCol.Value = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fokussierestatus für die einzelnen Editfelder der Maskierung bestimmen
        /// </summary>
        private void EvdaniaRefGridGroups_ColEditEvent(C1.Win.TrueDBGrid.BeforeColEditEventArgs e)
        {
            try
            {
                // All columns are locked first, so only the current column can be unlocked below,
                // and only when its caption is Dateiname.
                foreach (C1.Win.TrueDBGrid.C1DisplayColumn c1DisplayColumn in evdaniaRefGridGroups.Splits[0].DisplayColumns)
                {
                    c1DisplayColumn.Locked = true;
                }
                C1.Win.TrueDBGrid.C1DisplayColumn currentColumn = evdaniaRefGridGroups.Splits[0].DisplayColumns[evdaniaRefGridGroups.Col];
                if (currentColumn.DataColumn.Caption != "Dateiname") { return; }

                currentColumn.Locked = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Liste der markierten Gruppenzuordnungen im Raster.
        /// </summary>
        public List<MetagruppenzuordnungDO> ListeMarkierteGruppenzuordnungen
        {
            get
            {
                // Each selected row index is mapped through the currency manager to its DataRow,
                // whose column 0 holds the assignment Id.
                List<MetagruppenzuordnungDO> grZuordnungenMarkiert = new List<MetagruppenzuordnungDO>();
                MetagruppeDO mgr = evdaniaRefGridGroups.GridsDataSource.Current as MetagruppeDO;

                // Candidates are all assignments whose MetagruppeRef is the collection that is
                // current in the grid's data source.
                BindingList<MetagruppenzuordnungDO> listGrZuordnung = mgr.EvdaniaSystem.GetBindingList<MetagruppenzuordnungDO>(gz => { return gz.MetagruppeRef == mgr; });

                foreach (int i in evdaniaRefGridGroups.SelectedRows)
                {
                    int index = i;
                    CurrencyManager cm = BindingContext[evdaniaRefGridGroups.DataSource, evdaniaRefGridGroups.DataMember] as CurrencyManager;
                    DataRow dr = ((DataRowView)cm.List[index]).Row;
                    try
                    {
                        // First throws when no assignment has that Id; the catch shows the message
                        // and that row is left out of the result.
                        MetagruppenzuordnungDO grZuordnung = listGrZuordnung.Where(gz => { return gz.Id == (int)dr[0]; }).First();
                        if (grZuordnung != null)
                        {
                            grZuordnungenMarkiert.Add(grZuordnung);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                return grZuordnungenMarkiert;
            }
        }

        /// <summary>
        /// Returns the group an assignment points to, or null for any other entity.
        /// </summary>
        private BusinessEntity LeseGruppeAusZuordnung(BusinessEntity selectedEntity)
        {
            BusinessEntity foundObject = null;
            if (selectedEntity is MetagruppenzuordnungDO grZuordnung)
            {
                foundObject = grZuordnung.GruppeRef as BusinessEntity;
            }

            return foundObject;
        }

        /// <summary>
        /// Aktiviert oder deaktiviert Steuerelemente des UserControls.
        /// </summary>
        /// <param name="bEnable">Entsprechend true oder false</param>
        public void EnableUserControls(bool bEnable)
        {
            Enabled = bEnable;
            bool currentEntityNotNull = frmMetagruppe.CurrentEntity != null;
            // The grids and coloring need both the enable flag and a current entity; add and
            // delete also need a selected row.
            bool bCanEdit = bEnable && currentEntityNotNull;
            evdaniaGridGroups.Enabled = bCanEdit;
            evdaniaRefGridGroups.Enabled = bCanEdit;

            btnAdd.Enabled = bCanEdit && (evdaniaGridGroups.SelectedRows.Count > 0);
            btnDel.Enabled = bCanEdit && (evdaniaRefGridGroups.SelectedRows.Count > 0);
            btnColoring.Enabled = bCanEdit;
        }

        private void evdaniaGridGroups_SelChange(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            // Selection in the group list alone decides the add button here.
            btnAdd.Enabled = (evdaniaGridGroups.SelectedRows.Count > 0);
        }

        private void evdaniaRefGridGroups_SelChange(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            btnDel.Enabled = (evdaniaRefGridGroups.SelectedRows.Count > 0);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Nothing changes unless the host form accepts the entity's name.
            if (!frmMetagruppe.CheckName()) { return; }

            Cursor = Cursors.WaitCursor;

            CurrencyManager cm = BindingContext[evdaniaGridGroups.DataSource, evdaniaGridGroups.DataMember] as CurrencyManager;

            List<GruppeDO> grSelected = new List<GruppeDO>();
            foreach (int i in evdaniaGridGroups.SelectedRows)
            {
                // Selected row indexes are mapped through the currency manager to the GruppeDO
                // objects bound to the left grid.
                GruppeDO gr = (GruppeDO)cm.List[i];
                if (gr != null)
                {
                    grSelected.Add(gr);
                }
            }
            (frmMetagruppe.CurrentEntity as MetagruppeDO).AddGroups(grSelected);

            evdaniaRefGridGroups.RefreshGridElements();
            Cursor = Cursors.Default;
            frmMetagruppe.ValidateCurrentEntity(); 
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!frmMetagruppe.CheckName()) { return; }

            Cursor = Cursors.WaitCursor;

            (frmMetagruppe.CurrentEntity as MetagruppeDO).DeleteGroupAssignments(ListeMarkierteGruppenzuordnungen);

            evdaniaRefGridGroups.RefreshGridElements();

            MetagruppeDO mgr = evdaniaRefGridGroups.GridsDataSource.Current as MetagruppeDO;
            // The delete button stays on only while the collection still has references and rows
            // remain selected.
            btnDel.Enabled = (mgr.ListRefs.Count > 0) && (evdaniaRefGridGroups.SelectedRows.Count > 0);

            Cursor = Cursors.Default;
            frmMetagruppe.ValidateCurrentEntity();
        }

        private void btnColoring_Click(object sender, EventArgs e)
        {
            if (!frmMetagruppe.CheckName()) { return; }

            List<GruppeDO> gruppeListOfValues = (frmMetagruppe.CurrentEntity as MetagruppeDO)?.Gruppen;
            // Coloring is skipped when the current entity is not a MetagruppeDO or has no groups.
            if (gruppeListOfValues == null || !gruppeListOfValues.Any())
            {
                return;
            }
            Cursor = Cursors.WaitCursor;

            // When the network view's owner is an IGipsManager, its result database and grid
            // setter factory are used; otherwise a new GridSetterFactory is used with no result
            // database.
            if (EditorManager.Manager.NetzansichtOwner is IGipsManager manager)
            {
                ResultDatabase resDb = manager.ResultDb;

                FrmColoring.Show((ExtranSystem)frmMetagruppe.ExtranSystem, frmMetagruppe.ExtranSystem.GetView() as INetzansichtEinfaerben, manager.GetGridSetterFactory(), resDb, gruppeListOfValues);
            }
            else
            {
                FrmColoring.Show((ExtranSystem)frmMetagruppe.ExtranSystem, frmMetagruppe.ExtranSystem.GetView() as INetzansichtEinfaerben, new GridSetterFactory(), null, gruppeListOfValues);
            }
            Cursor = Cursors.Arrow;
        }


        #endregion
    }
}
