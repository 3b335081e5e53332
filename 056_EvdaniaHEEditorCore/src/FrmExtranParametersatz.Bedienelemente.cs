/*
 * Code-behind for the Extran parameter-set editor form, handling button, checkbox, slider, grid
 * and context-menu events by writing values straight onto the current entity cast to
 * ExtranParametersatzDO. Output lists (diagram and running output) are edited through BindingLists
 * behind the grids, and deletions also go through ExtranSystem. The wave-file grid is backed by
 * the DataTable tabelleWellen, and the isColEditingWorking flag guards its edit handler against
 * re-entry. The template grids bind lazily through BindGridVorlage and can be narrowed to element
 * groups resolved from GruppenzuordnungDO records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using System.Windows.Forms;
using Evdania.Business.Framework;
namespace Evdania.HE_Editor.Core
{
    public partial class FrmExtranParametersatz : ObjectExtranParameter
    {
        private void btnRemoveDiagramm_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
                // The grid's BindingSource wraps the same BindingList that is edited below, so
                // removing items here updates the grid directly.
                BindingList<Diagrammausgabe> diagrammausgaben = (gridDiagrammAusgabe.DataSource as BindingSource).DataSource as BindingList<Diagrammausgabe>;
                C1.Win.TrueDBGrid.SelectedRowCollection selectedRows = gridDiagrammAusgabe.SelectedRows;
                if(selectedRows.Count > 0)
                {
                    // Selected rows are first copied into a separate list because removing while
                    // walking row indices would shift them; with rows 1 and 2 selected, removing
                    // row 1 first would make index 2 point at the former row 3.
                    List<Diagrammausgabe> removeItems = new List<Diagrammausgabe>();
                    foreach(int rowIndex in selectedRows)
                    {
                        removeItems.Add(diagrammausgaben[rowIndex]);
                    }
                    foreach (Diagrammausgabe lfd in removeItems)
                    {
                        //Wenn Diagrammausgabe von Laufende Ausgabe erstellt worden ist, diese auch entfernen
                        BindingList<LaufendeAusgabe> laufendeAusgabeTab = (gridLaufendeAusgabe.DataSource as BindingSource).DataSource as BindingList<LaufendeAusgabe>;
                        // A running output counts as linked when both name and node/edge kind
                        // match; SingleOrDefault throws if more than one entry matches.
                        LaufendeAusgabe laufendeAusgabe = laufendeAusgabeTab.SingleOrDefault(l => l.Name == lfd.Name && l.IstKnoten == lfd.IstKnoten);
                        if (laufendeAusgabe != null)
                        {
                            // Only running outputs flagged as created from a diagram output are
                            // deleted with it; manually created ones stay.
                            if (laufendeAusgabe.IsViaDiagrammAusgabe)
                            {
                                ExtranSystem.Delete(laufendeAusgabe);
                                laufendeAusgabeTab.Remove(laufendeAusgabe);
                            }
                        }
                        // The item is deleted in the model and also taken out of the bound list so
                        // the grid reflects the change.
                        ExtranSystem.Delete(lfd);
                        diagrammausgaben.Remove(lfd);
                    }

                }
            }
        }

        private void btnSimZeitraum_Click(object sender, EventArgs e)
        {
            if (currentEntity != null)
            {
                ExtranParametersatzDO epa = (currentEntity as ExtranParametersatzDO);
                // Copies the simulation period into the report period so both ranges become
                // identical.
                epa.BerichtAnfang = epa.SimulationAnfang;
                epa.BerichtEnde = epa.SimulationEnde;
            }
        }
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Extranparameter);
        }

        private void gridWellendatei_ButtonClick(object sender, C1.Win.TrueDBGrid.ColEventArgs e)
        {
            if (currentEntity != null)
            {
                string fileName = string.Empty;
                // Row equal to the row count is the grid's empty new-row position, which has no
                // file name to preselect.
                if (gridWellendatei.Row < tabelleWellen.Rows.Count)
                {
                    fileName = tabelleWellen.Rows[gridWellendatei.Row][0].ToString();
                }
                HelperClassOpenFileDialog.SetFile(openWellendatei, fileName);
                // The keystroke is queued before the modal dialog opens, so it is processed once
                // the dialog is running.
                SendKeys.Send("{HOME}");
                if (openWellendatei.ShowDialog() == DialogResult.OK)
                {
                    // The chosen path is stored relative to the model database rather than as the
                    // absolute dialog path.
                    fileName = currentEntity.EvdaniaSystem.RelativePathToModelDB(openWellendatei.FileName);
                    // On the new-row position a fresh DataRow is appended; otherwise the existing
                    // row's first column is overwritten.
                    if (gridWellendatei.Row == tabelleWellen.Rows.Count)
                    {
                        DataRow row = tabelleWellen.NewRow();
                        row[0] = fileName;
                        tabelleWellen.Rows.Add(row);
                    }
                    else
                    { tabelleWellen.Rows[gridWellendatei.Row][0] = fileName; }
                }
            }
        }
        private void btnSimEndePlus1h_Click(object sender, EventArgs e)
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            if (extranParameter != null)
            {
                // Extends only the end of the simulation, for example 12:00 becomes 13:00; the
                // report period is left unchanged.
                extranParameter.SimulationEnde = extranParameter.SimulationEnde.AddHours(1);
            }
        }

        private void btnTransferComments_Click(object sender, EventArgs e)
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            // Nothing is copied when no Hystem parameter set is referenced.
            if (extranParameter != null && extranParameter.HystemParametersatzRef != null)
            {
                extranParameter.Kommentar1 = extranParameter.HystemParametersatzRef.Kommentar1;
                extranParameter.Kommentar2 = extranParameter.HystemParametersatzRef.Kommentar2;
            }

        }

        private void btnTransferTime_Click(object sender, EventArgs e)
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            if (extranParameter != null && extranParameter.HystemParametersatzRef != null)
            {
                extranParameter.SimulationAnfang = extranParameter.HystemParametersatzRef.SimulationAnfang;
                extranParameter.SimulationEnde = extranParameter.HystemParametersatzRef.SimulationEnde;
                // The report period is set from the just-copied simulation values, so it follows
                // the Hystem times as well.
                extranParameter.BerichtAnfang = extranParameter.SimulationAnfang;
                extranParameter.BerichtEnde = extranParameter.SimulationEnde;
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            if(extranParameter == null)
            {
                return;
            }
            // The slider value is taken unchanged as the percentage.
            extranParameter.ZuflussanteilSchachtUntenProzent = trackBar1.Value;
        }

        private void chkIdentisch_CheckedChanged(object sender, EventArgs e)
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            if(extranParameter == null)
            {
                return;
            }
            if((sender as CheckBox).Checked)
            {
                // When checked, the time step is forced to zero and its editor is locked;
                // unchecking re-enables the editor but leaves the zero value in place.
                extranParameter.TWZeitschritt = new TimeSpan(0);
                ucTWZeitschritt.Enabled = false;
            }
            else
            {
                ucTWZeitschritt.Enabled = true;
            }
        }

        private void chkTeilnetzausgabe_CheckedChanged(object sender, EventArgs e)
        {
            InitTeilnetzausgabe();
        }

        private void InitTeilnetzausgabe()
        {
            ExtranParametersatzDO extranParameter = currentEntity as ExtranParametersatzDO;
            if (extranParameter == null)
            {
                return;
            }
            // Turning the option off clears the chosen output file, so a partial-net output file
            // is kept only while it is enabled.
            if (!chkTeilnetzausgabe.Checked)
            {
                extranParameter.TeilnetzAusgabedatei = null;
            }
            // All partial-net controls follow the checkbox state, including the template and
            // selection grids and their add/remove buttons.
            bool enabled = chkTeilnetzausgabe.Checked;
            ucTeilnetzAusgabedatei.Enabled = enabled;
            ucTeilnetzausgabeZeitschritt.Enabled = enabled;
            ucTeilnetzausgabeAnfang.Enabled = enabled;
            gridTeilnetz.Enabled = enabled;
            gridTeilnetzVorlage.Enabled = enabled;
            lblSimulationAnfang.Enabled = lblSimulationEnde.Enabled = enabled;
            lblSimulationAnfangValue.Enabled = lblSimulationEndeValue.Enabled = enabled;
            lblTeilnetzGewaehlt.Enabled = lblTeilnetzVorlage.Enabled = enabled;
            btnAddTeilnetz.Enabled = btnRemoveTeilnetz.Enabled = enabled;
        }

        private void BindGridVorlage(EvdaniaGrid grid, BindingList<ElementDO> bindinglist)
        {
            if (grid.DataSource != null)
            {
                // Rebinding is skipped when the grid already shows this exact list, which avoids
                // resetting the grid and its position on repeated calls.
                if ((grid.DataSource as BindingSource).DataSource as BindingList<ElementDO> == bindinglist)
                {
                    return;
                }
            }
            // A wait cursor is shown while the binding is built, since large element lists can
            // take a while to bind.
            this.Cursor = Cursors.WaitCursor;
            var datasource = new BindingSource(bindinglist, "");
            grid.DefaultEntity = BaseEntity.CreateEntity<ElementDO>();
            grid.SetDataBinding(datasource, "", false);
            this.Cursor = Cursors.Default;
        }


        private void gridTeilnetzVorlage_Enter(object sender, EventArgs e)
        {
            // The template grid is bound only when it is first entered or scrolled, not when the
            // form opens.
            BindGridVorlage(gridTeilnetzVorlage, transportelemente);
            // The second display column is hidden after every call, so it also stays hidden when
            // the binding was just created.
            gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false;
        }

        private void gridTeilnetzVorlage_Scroll(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            BindGridVorlage(sender as EvdaniaGrid, transportelemente);
            gridTeilnetzVorlage.Splits[0].DisplayColumns[1].Visible = false;
        }

        private void cmnuWellendateiEntfernen_Click(object sender, EventArgs e)
        {
            // The upper bound excludes the grid's new-row position, which has no stored wave file
            // to delete.
            if (gridWellendatei.Row > -1 && gridWellendatei.Row < (currentEntity as ExtranParametersatzDO).Wellendatei.Count)
            {
                (gridWellendatei[gridWellendatei.Row] as DataRowView).Delete();
            }
        }

        private void cmnuWellendatei_Opening(object sender, CancelEventArgs e)
        {
            if (gridWellendatei.Row > -1 && gridWellendatei.Row < (currentEntity as ExtranParametersatzDO).Wellendatei.Count)
            {
                // The menu text shows the file name of the row about to be removed.
                string entry = (gridWellendatei[gridWellendatei.Row] as DataRowView).Row.ItemArray[0].ToString();
                cmnuWellendateiEntfernen.Text = string.Format(HE_Editor.Core.Properties.Resources.ExtranParam_WellendateiEntf, entry);
                cmnuWellendatei.Show();
            }
            else
            {
                // Opening is cancelled on the new-row position or with no valid row, so the menu
                // appears only over real entries.
                e.Cancel = true;
            }
        }

        private void gridWellendatei_AfterColEdit(object sender, C1.Win.TrueDBGrid.ColEventArgs e)
        {
             // The flag stops re-entry while this handler deletes a row, and EditActive skips the
             // check until editing has actually ended.
             if (isColEditingWorking || gridWellendatei.EditActive)
             {
                 return;
             }
             string fileName = (gridWellendatei[gridWellendatei.Row] as DataRowView).Row.ItemArray[0].ToString();
             // A cleared file name removes the whole row instead of keeping an empty entry.
             if (fileName.Equals(string.Empty))
             {
                 isColEditingWorking = true;
                 (gridWellendatei[gridWellendatei.Row] as DataRowView).Delete();
             }
            // wenn Dateiendung nicht eingegeben, dann *.idbr anhängen
            else if (string.IsNullOrEmpty(Path.GetExtension(fileName).ToLower()))
            {
                // Without an extension the default one is appended, so "regen" becomes
                // "regen.idbr".
                gridWellendatei[gridWellendatei.Row, 0] = fileName + ".idbr";
            }
             isColEditingWorking = false;
        }

        private async void btnVerteiltesRechnen_Click(object sender, EventArgs e)
        {
            // As an async void handler, an exception from the export surfaces on the UI
            // synchronization context rather than to a caller.
            await ExportModelDatabaseFromFogPro();
        }

        private async Task ExportModelDatabaseFromFogPro()
        {
            IFogProExport iFogProExport = EditorManager.Manager.FogProExportProvider?.GetFogProExport();
            if (iFogProExport == null)
            {
                // Fails when no export provider or export object is registered on the editor
                // manager.
                throw new Exception("IFogProExport not set");
            }
            await iFogProExport.ExportHystemExtranModelDatabase(EditorManager.Manager.ExtranSystem.ModelDatabaseName);
        }

        // Diverse Hilfsfunktionen zur Bearbeitung von Gruppen in den Gridansichten

        /// <summary>
        /// return values in out parameters
        /// </summary>
        private void GetGruppenListen(string gruppeName, out HashSet<string> gruppeKnoten, out HashSet<string> gruppeKanten)
        {
            // Reads all group assignments for the given group name and splits their element names
            // by the referenced element type.
            List<GruppenzuordnungDO> zuordnungen = this.ExtranSystem.GetList<GruppenzuordnungDO>(gz => gz.Gruppe == gruppeName);
            gruppeKnoten = new HashSet<string>();
            gruppeKanten = new HashSet<string>();
            foreach (var zuordnung in zuordnungen)
            {
                // Assignments whose element reference is neither a node nor an edge, or is null,
                // are ignored.
                if (zuordnung.ElementRef != null && zuordnung.ElementRef is KnotenDO)
                {
                    gruppeKnoten.Add(zuordnung.Element);
                }
                else if (zuordnung.ElementRef is KanteDO)
                {
                    gruppeKanten.Add(zuordnung.Element);
                }
            }
        }

        /// <summary>
        /// Builds a bindable list holding only those entries of elementliste that belong to the
        /// named group.
        /// </summary>
        private EvdaniaBindingListBase<ElementDO> GetGruppenElementlist(string gruppe)
        {
            List<ElementDO> bindInhalt = new List<ElementDO>();
            HashSet<string> gruppeKnoten, gruppeKanten;
            // The out arguments are passed in the opposite order to the local names, so
            // gruppeKanten receives the node names and gruppeKnoten the edge names.
            GetGruppenListen(gruppe, out gruppeKanten, out gruppeKnoten);
            foreach (var element in elementliste)
            {
                bool eqName;
                if (element.IstKnoten)
                {
                    // With the swapped outputs, a node is tested against the group's node names
                    // here and an edge against its edge names below.
                    eqName = gruppeKanten.Contains(element.Name);
                }
                else
                {
                    eqName = gruppeKnoten.Contains(element.Name);
                }
                if (eqName)
                {
                    bindInhalt.Add(element);
                }
            }
            // The filtered elements are wrapped in a binding list tied to ExtranSystem so the
            // template grid can bind to it like the full lists.
            var blist = new EvdaniaBindingListBase<ElementDO>((IList<ElementDO>)bindInhalt, this.ExtranSystem);
            return blist;
        }

        private void cbGruppeGanglinie_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, for example while the combo box is being
            // filled, so the grid is left as it is.
            if (cbGruppeGanglinie.SelectedIndex < 0)
            {
                return;
            }
            // The user's grid filter is saved before rebinding and restored afterwards, so
            // switching groups keeps it.
            gridLaufendeAusgabeVorlage.SaveFilter();
            // Index 0 is the entry for all elements; any other entry is treated as a group name.
            if (cbGruppeGanglinie.SelectedIndex == 0)
            {
                //alle / leer
                BindGridVorlage(gridLaufendeAusgabeVorlage, elementlisteGanglinie);
            }
            else
            {
                EvdaniaBindingListBase<ElementDO> bgruppe = GetGruppenElementlist(cbGruppeGanglinie.SelectedItem.ToString());
                BindGridVorlage(gridLaufendeAusgabeVorlage, bgruppe);
            }
            gridLaufendeAusgabeVorlage.RestoreFilter();
        }

        private void cbGruppeBericht_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGruppeBericht.SelectedIndex < 0)
            {
                return;
            }
            // Same flow as the running-output grid, but for the diagram-output template grid and
            // its full report element list.
            gridDiagrammAusgabeVorlage.SaveFilter();
            if (cbGruppeBericht.SelectedIndex == 0)
            {
                //alle / leer
                BindGridVorlage(gridDiagrammAusgabeVorlage, elementlisteBericht);
            }
            else
            {
                EvdaniaBindingListBase<ElementDO> bgruppe = GetGruppenElementlist(cbGruppeBericht.SelectedItem.ToString());
                BindGridVorlage(gridDiagrammAusgabeVorlage, bgruppe);
            }
            gridDiagrammAusgabeVorlage.RestoreFilter();
        }

        private void chkOberflaechenzufluss_CheckedChanged(object sender, EventArgs e)
        {
            var build = currentEntity as Evdania.Extran.Data.DataObjects.ExtranParametersatzDO;
            // The entity stores the inverse of the checkbox: checking surface inflow means the run
            // is not dry-weather only.
            build.NurTrockenwetterzufluss = !chkOberflaechenzufluss.Checked;
            EnableDisableGroupboxContents(chkOberflaechenzufluss, grpOberflaechenzufluss);

        }

        private void chkTrockenwetterzufluss_CheckedChanged(object sender, EventArgs e)
        {
            var build = currentEntity as Evdania.Extran.Data.DataObjects.ExtranParametersatzDO;
            build.TrockenwetterzuflussJa = chkTrockenwetterzufluss.Checked;
            EnableDisableGroupboxContents(chkTrockenwetterzufluss, grpTrockenwetterzufluss);
        }
        private void EnableDisableGroupboxContents(CheckBox check, GroupBox groupBox)
        {
            foreach (Control control in groupBox.Controls)
            {
                // The controlling checkbox is skipped so it stays usable and can enable the group
                // again.
                if (control != check)
                {
                    control.Enabled = check.Checked;
                }
            }
        }

        private void btnAssistentStarten_Click(object sender, EventArgs e)
        {
            // The time-step assistant is shown modally for this form's ExtranSystem and is
            // disposed when it closes.
            using (FrmExtranZeitschritt assistent = new FrmExtranZeitschritt(this.ExtranSystem))
            {
                assistent.Icon = EditorManager.Manager.Icon;
                assistent.ShowDialog(this);
            }
        }

        private void ucZeitschrittRohrverlaengerung_Load(object sender, EventArgs e)
        {

        }

        private void gridLaufendeAusgabeVorlage_EnabledChanged(object sender, EventArgs e)
        {
            if (gridLaufendeAusgabeVorlage.Enabled)
            {
                // When the grid becomes enabled, the current group selection is applied again; the
                // handler does not use its arguments, so passing nulls is fine.
                cbGruppeGanglinie_SelectedIndexChanged(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
