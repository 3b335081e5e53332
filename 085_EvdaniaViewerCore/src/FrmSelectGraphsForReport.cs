/*
 * Lets the user pick which graph series a report uses: either the report's predefined list or a
 * custom list built from database query results. The constructor copies the report's saved custom
 * list into a working list. All edits go to that working list, which is written back only in the
 * OK handler, while Cancel restores the saved list. Choosing a diagram type reads a select
 * statement from the report's XML configuration, runs it once per distinct statement and caches
 * the resulting table. refreshListboxUnselected is the central step: it copies the cached table,
 * removes rows already in the working list, applies the text and group filter and rebinds both
 * list boxes, after which SetControlsProperties enables controls according to the mode, the
 * database's series data and the left list's contents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Viewer.Core.Report;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core {
    /// <summary>
    /// The report object passed in is changed directly; afterwards the caller can read
    /// DialogResult, which is OK after the report was updated and Cancel after its list was
    /// restored.
    /// </summary>
    public class FrmSelectGraphsForReport : FrmBaseWithViewerLogo {
        #region Private Member-Variablen

        // Liste der Berichts-Konfigurationsdateien
        XmlNodeList definitionen;
        
        // DataTables der konfigurierbaren Ganglinien-Mengen (= auswählbare Ganglinien)
        Dictionary<string, DataTable> auswahlisten;

        // Der Bericht, der konfiguriert wird
        Report.Bericht bericht;

        // Liste der selektierten Ganglinien für den report (temporär)
        private List<TypDiagrammausgabe> tmpListSelectedGLs; 

        // Liste der selektierten Ganglinien für den report, die NOCH NICHT vom Aufrufer verwendet wird (wird bei OK-Klick an Aufrufer übergeben)
        private List<TypDiagrammausgabe> listSelectedGLs; 

        // Liste aller vordefinierten Ganglinien für den report 
        private List<TypDiagrammausgabe> listVordefGLs;

        // aktuelle Auswahlliste aller selektierbaren Ganglinien für den report
        DataTable allGLs; // Alle selektierten GL-Werte (DB-Menge laut Ganglinientyp)

        // die Ganglinien-Elemente, die noch nicht im Bericht verwendet werden, antikorrespondierend zu tmpListSelectedGLs
        DataTable allGLsUnselected; // ungefiltert

        // die Ganglinien-Elemente, die noch nicht im Bericht verwendet werden, antikorrespondierend zu tmpListSelectedGLs, gefiltert
        DataTable allGLsFiltered; // Liste der in Listbox 1 angezeigten Elemente bzw. der selektierten GL-Werte unter Berücksichtigung des Filters

        // Config-Datei des Berichts
        XmlDocument docConfigFile;
        #endregion

        #region Constructor

        /// <summary>
        /// Needs a current database, because the file label, the group list and the predefined
        /// series all come from it; docConfigFile may be null, in which case no diagram types are
        /// ever loaded.
        /// </summary>
        public FrmSelectGraphsForReport(Report.Bericht bericht, XmlDocument docConfigFile) : base() {
            this.InitializeComponent();
            this.lblDateiname.Text = ViewerManager.Manager.AktuelleDatenbank.Basename;
            this.auswahlisten = new Dictionary<string, DataTable>();
            this.bericht = bericht;
            this.docConfigFile = docConfigFile;

            // GLGruppen-Combobox befüllen
            this.cbGruppe.Items.Add($"({Properties.Resources.Alle})");
            List<string> liste = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetList();
            this.cbGruppe.Items.AddRange(liste.ToArray());


            this.rbtnGLsDefinieren.Checked = bericht.MitEigenerGanglinienliste;
            this.listVordefGLs = new List<TypDiagrammausgabe>();
            this.tmpListSelectedGLs = new List<TypDiagrammausgabe>();
            this.listVordefGLs = this.bericht.GetListVordefinierteGanglinien(ViewerManager.Manager.AktuelleDatenbank.DB);

            // The saved list itself stays in listSelectedGLs for Cancel, while edits go to a
            // separate list holding the same entries, so adding and removing never touch the saved
            // list. An empty saved list leaves listSelectedGLs null, so Cancel then stores null.
            if((this.bericht.ListeEigeneGanglinien != null) && (this.bericht.ListeEigeneGanglinien.Count > 0)) {
                this.listSelectedGLs = this.bericht.ListeEigeneGanglinien;
                foreach(TypDiagrammausgabe tmpDA in this.listSelectedGLs) {
                    this.tmpListSelectedGLs.Add(tmpDA);
                }
            }
            // The left box stays empty here until a diagram type with a selection query has been
            // chosen, because glVariable is still null.
            refreshListboxUnselected();
            this.SetControlsProperties();
        }

        #endregion

        #region private Methoden
        /// <summary>
        /// Binding the table to cbTyp makes one of its rows current, and the selection handler then
        /// loads that type's series. Without rows the combo box stays unbound and the left list
        /// stays empty.
        /// </summary>
        private void fillComboboxGanglinientypen() {
            if (docConfigFile != null) {
                this.tblDiagramme = bericht.HoleGanglinienTypen(docConfigFile);
            }

            if ((this.tblDiagramme != null) && (this.tblDiagramme.Rows.Count > 0)) {
                this.cbTyp.DataSource = this.tblDiagramme;
                this.cbTyp.ValueMember = "Abschnittsname";
                this.cbTyp.DisplayMember = "Diagrammname";
            }
        }



        /// <summary>
        /// An empty working list is stored as null, so for the report an empty list and no list
        /// mean the same. The working list itself is handed over, not a copy.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            this.bericht.MitEigenerGanglinienliste = this.rbtnGLsDefinieren.Checked;
            if ((this.tmpListSelectedGLs != null)&& (this.tmpListSelectedGLs.Count > 0)) { 
                this.bericht.ListeEigeneGanglinien = this.tmpListSelectedGLs;
            } else {
                this.bericht.ListeEigeneGanglinien = null;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Restores the list the report had when the dialog opened and drops the working list;
        /// MitEigenerGanglinienliste is left as it was, since only OK writes it.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e) {
            this.tmpListSelectedGLs = null;
            this.bericht.ListeEigeneGanglinien = this.listSelectedGLs;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        private void btnHelp_Click(object sender, EventArgs e) {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.BerichtsganglinienDef);
        }

        /// <summary>
        /// Clearing the filter first means every newly chosen type starts unfiltered. If no
        /// Diagramm node matches, glVariable stays null and the method returns without rebinding
        /// the lists.
        /// </summary>
        private void cbTyp_SelectedValueChanged(object sender, EventArgs e) {
            this.tbFilter.Text = ""; // Filtertext löschen
            this.glVariable = null;

            XmlNode tmpNode = null;
            // Column 1 of the bound row holds the display name, which is matched against each
            // Diagramm node's DisplayName attribute; the first match wins.
            string displayName = ((DataRowView)this.cbTyp.SelectedItem).Row.ItemArray[1].ToString(); 
            this.definitionen = this.docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");
            foreach(XmlNode tmp in this.definitionen) {
                // Finde Element für den selektierten Diagrammtyp
                if(tmp.Attributes["DisplayName"].Value == displayName) {
                    tmpNode = tmp;
                    break; 
                }
            }
            if (tmpNode == null) {
                return;
            }

            this.Cursor = Cursors.WaitCursor;


            // Selectstatment der Einstellung G aus der Konfigurations- dieses Typs auslesen
            this.glVariable = tmpNode.SelectSingleNode("Variable[@Nummer=\"2\"]");
            if (this.glVariable != null) {
                // The query text is also the cache key, so types sharing a query share one table,
                // and switching back to a type needs no second database read.
                string select = this.glVariable.SelectSingleNode("Select").InnerText;
                try {
                    // Von der DB die geforderte Menge lesen oder aus der zwischengepufferten Auswahlliste nehmen
                    if (!this.auswahlisten.ContainsKey(select)) {
                        this.allGLs = new DataTable();
                        this.allGLs.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(select));
                        this.auswahlisten.Add(select, this.allGLs);
                    } else {
                        this.allGLs = this.auswahlisten[select];
                    }
                } catch (Exception ex) {

                    // Fehler beim Auslesen der Ganglinien:
                    MessageBox.Show(ex.Message);
                    Log.Message(ex);
                    // With glVariable cleared, the rebind below shows an empty left box and
                    // SetControlsProperties disables the picking controls; allGLs still holds the
                    // previous table.
                    this.glVariable = null;

                } finally {
                    this.Cursor = Cursors.Default;
                }
            }
            // Runs after errors too, so the lists and counters match the new state.
            refreshListboxUnselected();
            this.SetControlsProperties();
        }

        /// <summary>
        /// Detaches both boxes, rebuilds the unselected and filtered tables, then rebinds, so the
        /// boxes never show a table while it is being rebuilt. If no type has been loaded yet
        /// (allGLs null), only the bindings are refreshed.
        /// </summary>
        private void refreshListboxUnselected() {

            this.Cursor = Cursors.WaitCursor;

            lboxUnselectedItems.BeginUpdate();

            disconnectListboxesFromDataSources();

            if(this.allGLs != null) {

                // ungefilterte Kopie kreieren
                this.allGLsUnselected = new DataTable();
                // Working on a copy leaves the cached table in auswahlisten untouched, so a series
                // removed from the selection reappears on the next refresh.
                this.allGLsUnselected = this.allGLs.Copy();

                // Selektierte Listenelemente in unselektierte Menge entfernen
                if(this.tmpListSelectedGLs != null) {
                    // AcceptChanges runs after each entry rather than once at the end: Delete only
                    // marks a row as deleted and keeps it in Rows, and reading dr[0] of such a row
                    // throws, so the next entry's scan would fail without it.
                    foreach (TypDiagrammausgabe tda in this.tmpListSelectedGLs) {
                        foreach (DataRow dr in this.allGLsUnselected.Rows) {
                            // Only entries of the current type, matched by section name, hide a
                            // row, and only the first row whose column 0 equals the entry's name.
                            if ((dr[0].ToString().Equals(tda.Name)) && (tda.Abschnittsname.Equals(this.cbTyp.SelectedValue))) {
                                dr.Delete();
                                break;
                            }
                        }

                        // Do a destructive AcceptChanges on the DataTable.
                        // This removes all deleted rows. If accepted, this operation cannot be undone.
                        this.allGLsUnselected.AcceptChanges(); // Scheint comutenzintensiv zu sein ..
                    }

                    // Passing false skips executeFilter's own detach and rebind, because
                    // reconnectListboxesToDataSource follows below.
                    executeFilter(false);
                }
            }

            reconnectListboxesToDataSource();

            lboxUnselectedItems.EndUpdate();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Both possible sources are plain lists that send no change notices, so the right box only
        /// reflects changes after a rebind like this one.
        /// </summary>
        private void reconnectListboxesToDataSource() {
            // Listbox mit selektierten Listenelementen
            if(this.rbtnVordefinierteGLs.Checked) {
                this.lboxSelectedItems.DataSource = this.listVordefGLs;
            } else { 
                this.lboxSelectedItems.DataSource = this.tmpListSelectedGLs;
            }
            // N00 shows the count as a whole number with group separators, e.g. 1234 appears as
            // 1,234 in an English culture.
            this.lbAnzSel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + lboxSelectedItems.Items.Count.ToString("N00");


            reconnectListboxUnselectedToDataSource();

        }

        /// <summary>
        /// The filtered table is shown only while filter text or a real group is set, otherwise the
        /// unfiltered copy; with glVariable null the box is always empty, whatever tables remain
        /// from earlier.
        /// </summary>
        private void reconnectListboxUnselectedToDataSource() { 
            // Listbox mit noch nicht selektierten Listenelementen
            if(this.glVariable != null) {
                if ((this.tbFilter.Text.Length > 0) || (cbGruppe.SelectedIndex > 0)) {
                    this.lboxUnselectedItems.DataSource = this.allGLsFiltered;
                    lboxUnselectedItems.DisplayMember = this.allGLsFiltered.Columns[0].ColumnName;
                    this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.AnzahlGefiltert + lboxUnselectedItems.Items.Count.ToString("N00");
                } else {
                    this.lboxUnselectedItems.DataSource = null;
                    if(this.allGLsUnselected != null) {
                        this.lboxUnselectedItems.DataSource = this.allGLsUnselected;
                        lboxUnselectedItems.DisplayMember = this.allGLsUnselected.Columns[0].ColumnName;
                    }
                    this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + lboxUnselectedItems.Items.Count.ToString("N00");
                }
            } else {
                this.lboxUnselectedItems.DataSource = null;
                this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + lboxUnselectedItems.Items.Count.ToString("N00");
            }
        }

        private void disconnectListboxesFromDataSources() {
            this.lboxSelectedItems.DataSource = null;
            this.lboxUnselectedItems.DataSource = null;
        }

        /// <summary>
        /// Must run after the lists are rebound, since it reads the left box's item count to decide
        /// whether the picking and filter controls are usable.
        /// </summary>
        private void SetControlsProperties() {
            bool eigeneGLs = this.rbtnGLsDefinieren.Checked;
            bool gibtIrgendeinAuswahllistenelement = ((this.glVariable != null) && (this.lboxUnselectedItems.Items.Count > 0)); 
            
            // Without series data in the database neither mode can be chosen, and the info label
            // and image are shown instead.
            this.rbtnVordefinierteGLs.Enabled = ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
            this.rbtnGLsDefinieren.Enabled = ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
            this.lbInfo.Visible = !ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
            this.lbInfoImg.Visible = !ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
            bool enabled2 = eigeneGLs && ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;

            this.label1.Enabled = enabled2;
            this.cbTyp.Enabled = enabled2;

            this.lblGruppe.Enabled = enabled2;
            this.cbGruppe.Enabled = enabled2;
            // A single entry means the group list was empty, so only the all-groups entry exists
            // and group filtering is disabled.
            if(this.cbGruppe.Enabled && this.cbGruppe.Items.Count <= 1) {
                this.lblGruppe.Enabled = false;
                this.cbGruppe.Enabled = false;
            }
            
            // Resets the group filter to all groups on every call; when this changes the index,
            // cbGruppe_SelectedIndexChanged rebuilds the left list.
            this.cbGruppe.SelectedIndex = 0;

            this.label3.Enabled = enabled2;
            this.lboxUnselectedItems.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;
            this.btnSelect.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;
            this.btnSelectAll.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;

            // Removing and clearing stay usable even when the current type offers nothing to add.
            this.btnEintragEntfernen.Enabled = enabled2;
            this.btnClear.Enabled = enabled2;
            this.lbFilter.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;
            this.tbFilter.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;
            this.lbAnzUnsel.Enabled = enabled2 & gibtIrgendeinAuswahllistenelement;
        }
        #endregion


        private void btnSelect_Click(object sender, EventArgs e) {
            if(this.lboxUnselectedItems.SelectedItems.Count < 1) {
                return;
            }

            // Selektierte Elemente auf selektierte Liste übertragen
            executeSelect();
        }

        // Alle links aufgelisteten (bzw. gefilterten) Elemente auf die rechte Liste übertragen
        private void btnSelectAll_Click(object sender, EventArgs e) {
            // Takes every item the left box currently shows, so with an active filter only the
            // filtered rows are added; these are absent from the working list already. Each entry
            // records the current type's section and display name, which refreshListboxUnselected
            // later uses to hide the row again.
            for (var i = 0; i < lboxUnselectedItems.Items.Count; i++) {
                var item = lboxUnselectedItems.Items[i];
                TypDiagrammausgabe tda = new TypDiagrammausgabe();
                tda.Name = ((System.Data.DataRowView)(item)).Row[0].ToString();
                tda.Abschnittsname = this.cbTyp.SelectedValue.ToString();
                tda.Ganglinientyp = ((DataRowView)this.cbTyp.SelectedItem).Row.ItemArray[1].ToString();
                this.tmpListSelectedGLs.Add(tda);
            }

            // Listenposition merken, damit nach dem Neuaufbau der Listbox die Listenposition wieder stimmt
            listenPositionMerken(lboxUnselectedItems);

            // Listbox neu bestücken
            refreshListboxUnselected();

            // Listenposition setzen
            listenPositionSetzen(lboxUnselectedItems);
        }


        /// <summary>
        /// Same as btnSelectAll_Click but only for the highlighted items; used by the select button
        /// and by a double click.
        /// </summary>
        private void executeSelect() {
            for (int i = 0; i < lboxUnselectedItems.SelectedItems.Count; i++) {
                var item = lboxUnselectedItems.SelectedItems[i];
                TypDiagrammausgabe tda = new TypDiagrammausgabe();
                tda.Name = ((System.Data.DataRowView)(item)).Row[0].ToString();
                tda.Abschnittsname = this.cbTyp.SelectedValue.ToString();
                tda.Ganglinientyp = ((DataRowView)this.cbTyp.SelectedItem).Row.ItemArray[1].ToString();
                this.tmpListSelectedGLs.Add(tda);
            }

            // Listenposition merken, damit nach dem Neuaufbau der Listbox die Listenposition wieder stimmt
            listenPositionMerken(lboxUnselectedItems);

            // Listbox neu bestücken
            refreshListboxUnselected();
            
            // Listenposition setzen
            listenPositionSetzen(lboxUnselectedItems);
        }

        /// <summary>
        /// Shared by listenPositionMerken and listenPositionSetzen: a position is stored before the
        /// refresh that rebuilds a list and applied right after it.
        /// </summary>
        int selectionIdxAlt;
        int selectionRange = 0;

        private void listenPositionMerken(ListBox listbox) {
            if(listbox.SelectedIndices.Count < 1) {
                // -2 with a range of 0 makes listenPositionSetzen compute -1, which selects
                // nothing.
                selectionIdxAlt = -2;
                selectionRange = 0;
                return;
            }

            selectionIdxAlt = listbox.SelectedIndices[listbox.SelectedIndices.Count - 1];
            selectionRange = listbox.SelectedIndices.Count;
        }

        private void listenPositionSetzen(ListBox listbox) {
            // Last selected index plus one minus the count is the first index of a contiguous
            // block, where the next item lands once the block has moved out. Example: items 3, 4
            // and 5 selected give 5 + 1 - 3 = 3, the item formerly at 6; with 10 items and 8, 9
            // selected the result 8 is past the 8 remaining items, so nothing is selected.
            var selectionIdx = selectionIdxAlt + 1 - selectionRange;
            if (selectionIdx > -1 && selectionIdx < listbox.Items.Count) {
                // Items.Count is at least one here, so index 0 exists; clearing it drops a
                // highlight the rebuilt box may have set on its own.
                listbox.SetSelected(0, false);
                listbox.SetSelected(selectionIdx, true);
            }
        }


        /// <summary>
        /// The button is only enabled in own-list mode, so the right box shows the working list;
        /// the position is taken from it before the refresh, and removed entries of the current
        /// type reappear on the left.
        /// </summary>
        private void btnEintragEntfernen_Click(object sender, EventArgs e) {
            foreach(TypDiagrammausgabe elem in this.lboxSelectedItems.SelectedItems) {
                this.tmpListSelectedGLs.Remove(elem);
            }
            listenPositionMerken(lboxSelectedItems);
            refreshListboxUnselected();
            listenPositionSetzen(lboxSelectedItems);
        }

        /// <summary>
        /// Removes entries of every diagram type, not only the current one.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e) {
            this.tmpListSelectedGLs.Clear();
            refreshListboxUnselected();
        }

        /// <summary>
        /// Runs on every mode switch, since the predefined option changes state either way. Diagram
        /// types are loaded on the first switch to own-list mode; a null tblDiagramme marks that
        /// they have not been loaded yet.
        /// </summary>
        private void rbtnVordefinierteGLs_CheckedChanged(object sender, EventArgs e) {
            // Combobox nachfüllen falls noch nicht vorhanden und Beschreibung der vordefinierten Ganglinien
            if (this.rbtnGLsDefinieren.Checked && 
                (this.tblDiagramme == null) && 
                ViewerManager.Manager.AktuelleDatenbank.HatGanglinien) {

                this.fillComboboxGanglinientypen();
            }

            reconnectListboxesToDataSource();
            SetControlsProperties();
        }

        /// <summary>
        /// Sorts whichever list the right box shows in place, so the order of the working list, or
        /// of the predefined list, changes too and reaches the report on OK. Rebinding through null
        /// is needed because a plain list gives the box no change notice.
        /// </summary>
        private void btnSortElemName_Click(object sender, EventArgs e) {
            List<TypDiagrammausgabe> tmp = this.lboxSelectedItems.DataSource as List<TypDiagrammausgabe>;
            if(tmp == null) {
                return;
            }
            tmp.Sort(TypDiagrammausgabe.CompareByElementname);
            this.lboxSelectedItems.DataSource = null;
            this.lboxSelectedItems.DataSource = tmp;
        }

        /// <summary>
        /// Same as btnSortElemName_Click, using the series-type comparer.
        /// </summary>
        private void btnSortGLTyp_Click(object sender, EventArgs e) {
            List<TypDiagrammausgabe> tmp = this.lboxSelectedItems.DataSource as List<TypDiagrammausgabe>;
            if(tmp == null) {
                return;
            }
            tmp.Sort(TypDiagrammausgabe.CompareByGLTyp);
            this.lboxSelectedItems.DataSource = null;
            this.lboxSelectedItems.DataSource = tmp;
        }

        private void lboxUnselectedItems_DoubleClick(object sender, EventArgs e) {
            if(this.lboxUnselectedItems.SelectedItems.Count > 0) {
                this.executeSelect();
            }
        }

        /// <summary>
        /// Runs on every keystroke, and also when a type change clears the text.
        /// </summary>
        private void tbFilter_TextChanged(object sender, EventArgs e) {
            this.executeFilter();
        }

        /// <summary>
        /// Starts from a fresh copy of allGLsUnselected each time, so the filter can be widened as
        /// well as narrowed. Text matching is a case-insensitive substring test on column 0, so an
        /// empty text keeps every row; e.g. "ev" keeps "Level 1".
        /// </summary>
        private void executeFilter(bool mitReconnectDataSource = true) { 
            string filterstr = this.tbFilter.Text;

            // ungefilterte member-"allGLsUnselected"-Menge als Referenz zum Filtern verwenden
            this.allGLsFiltered = this.allGLsUnselected.Copy();


            if (mitReconnectDataSource) {
                this.Cursor = Cursors.WaitCursor;
                //Datenquelle wird getrennt um das Rendering zu beschleunigen
                this.lboxUnselectedItems.DataSource = null;
            }

            var gruppenElemente = new HashSet<string>(); //Gruppen-Filter Hashset, leer wenn nicht filtern mit Gruppe oder Gruppe hat gar keine Elemente
            // A group filter applies only while the group box is enabled and a real group is
            // chosen.
            if (this.cbGruppe.Enabled && this.cbGruppe.SelectedIndex > 0) {
                var gruppenMitglieder = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetGruppe(this.cbGruppe.SelectedItem.ToString());
                foreach(var gruppenMitglied in gruppenMitglieder) {
                    gruppenElemente.Add(gruppenMitglied.ElementName);
                }
            }

            //Filtern nach Text und nach Gruppe
            for(int j = 0; j < this.allGLsFiltered.Rows.Count; j++) {
                // Delete only marks these accepted rows, so they stay in Rows and the index loop
                // still reaches every row; AcceptChanges below then removes them.
                DataRow dr = this.allGLsFiltered.Rows[j];
                if(!dr[0].ToString().ToUpper().Contains(filterstr.ToUpper())) {
                    dr.Delete();
                } else if(gruppenElemente.Count > 0 && !gruppenElemente.Contains(dr[0].ToString())) {
                    dr.Delete();
                }
            }

            // Do a destructive AcceptChanges on the DataTable.
            // This removes all deleted rows. If accepted, this operation cannot be undone.
            this.allGLsFiltered.AcceptChanges();

            // Rebinds only when called directly; refreshListboxUnselected rebinds by itself.
            if (mitReconnectDataSource) {
                reconnectListboxUnselectedToDataSource();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An index of -1 (no selection) is ignored; any real choice, including going back to all
        /// groups, rebuilds and refilters the left list.
        /// </summary>
        private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e) {
            //Filterergebnis aktualisieren
            if (this.cbGruppe.SelectedIndex >= 0) {
                this.refreshListboxUnselected();
            }
        }

        protected override void Dispose(bool disposing) {
            // Releases the designer-created components, among them the tooltip, before the base
            // form is disposed.
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Diagram types from the report configuration, bound to cbTyp; null until first loaded.
        /// </summary>
        DataTable tblDiagramme;
        /// <summary>
        /// The Variable node numbered 2 of the current diagram type; null means there are no
        /// selectable series, which empties the left box and disables its controls.
        /// </summary>
        XmlNode glVariable;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnGLsDefinieren;
        private System.Windows.Forms.RadioButton rbtnVordefinierteGLs;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.ListBox lboxUnselectedItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSortGLTyp;
        private System.Windows.Forms.Button btnSortElemName;
        private System.Windows.Forms.Button btnEintragEntfernen;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lboxSelectedItems;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.Label lbAnzUnsel;
        private System.Windows.Forms.Label lbAnzSel;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbInfoImg;
        private System.Windows.Forms.ComboBox cbGruppe;
        private System.Windows.Forms.Label lblGruppe;

        /// <summary>
        /// Both list boxes allow extended multi-selection, cbTyp is a fixed drop-down list, the
        /// predefined option starts checked, and every handler above is wired here.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraphsForReport));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbGruppe = new System.Windows.Forms.ComboBox();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lbAnzUnsel = new System.Windows.Forms.Label();
            this.lbFilter = new System.Windows.Forms.Label();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lboxUnselectedItems = new System.Windows.Forms.ListBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtnGLsDefinieren = new System.Windows.Forms.RadioButton();
            this.rbtnVordefinierteGLs = new System.Windows.Forms.RadioButton();
            this.btnAbort = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSortGLTyp = new System.Windows.Forms.Button();
            this.btnSortElemName = new System.Windows.Forms.Button();
            this.btnEintragEntfernen = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbInfoImg = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbAnzSel = new System.Windows.Forms.Label();
            this.lboxSelectedItems = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbGruppe);
            this.groupBox1.Controls.Add(this.lblGruppe);
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Controls.Add(this.lbAnzUnsel);
            this.groupBox1.Controls.Add(this.lbFilter);
            this.groupBox1.Controls.Add(this.tbFilter);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lboxUnselectedItems);
            this.groupBox1.Controls.Add(this.btnSelect);
            this.groupBox1.Controls.Add(this.cbTyp);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbtnGLsDefinieren);
            this.groupBox1.Controls.Add(this.rbtnVordefinierteGLs);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cbGruppe
            // 
            this.cbGruppe.FormattingEnabled = true;
            resources.ApplyResources(this.cbGruppe, "cbGruppe");
            this.cbGruppe.Name = "cbGruppe";
            this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbGruppe_SelectedIndexChanged);
            // 
            // lblGruppe
            // 
            resources.ApplyResources(this.lblGruppe, "lblGruppe");
            this.lblGruppe.Name = "lblGruppe";
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.toolTip1.SetToolTip(this.btnSelectAll, resources.GetString("btnSelectAll.ToolTip"));
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lbAnzUnsel
            // 
            resources.ApplyResources(this.lbAnzUnsel, "lbAnzUnsel");
            this.lbAnzUnsel.Name = "lbAnzUnsel";
            // 
            // lbFilter
            // 
            resources.ApplyResources(this.lbFilter, "lbFilter");
            this.lbFilter.Name = "lbFilter";
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tbFilter.Name = "tbFilter";
            this.toolTip1.SetToolTip(this.tbFilter, resources.GetString("tbFilter.ToolTip"));
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lboxUnselectedItems
            // 
            this.lboxUnselectedItems.FormattingEnabled = true;
            resources.ApplyResources(this.lboxUnselectedItems, "lboxUnselectedItems");
            this.lboxUnselectedItems.Name = "lboxUnselectedItems";
            this.lboxUnselectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lboxUnselectedItems.DoubleClick += new System.EventHandler(this.lboxUnselectedItems_DoubleClick);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.toolTip1.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // cbTyp
            // 
            this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rbtnGLsDefinieren
            // 
            resources.ApplyResources(this.rbtnGLsDefinieren, "rbtnGLsDefinieren");
            this.rbtnGLsDefinieren.Name = "rbtnGLsDefinieren";
            this.rbtnGLsDefinieren.UseVisualStyleBackColor = true;
            // 
            // rbtnVordefinierteGLs
            // 
            resources.ApplyResources(this.rbtnVordefinierteGLs, "rbtnVordefinierteGLs");
            this.rbtnVordefinierteGLs.Checked = true;
            this.rbtnVordefinierteGLs.Name = "rbtnVordefinierteGLs";
            this.rbtnVordefinierteGLs.TabStop = true;
            this.rbtnVordefinierteGLs.UseVisualStyleBackColor = true;
            this.rbtnVordefinierteGLs.CheckedChanged += new System.EventHandler(this.rbtnVordefinierteGLs_CheckedChanged);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnSortGLTyp
            // 
            resources.ApplyResources(this.btnSortGLTyp, "btnSortGLTyp");
            this.btnSortGLTyp.Name = "btnSortGLTyp";
            this.toolTip1.SetToolTip(this.btnSortGLTyp, resources.GetString("btnSortGLTyp.ToolTip"));
            this.btnSortGLTyp.UseVisualStyleBackColor = true;
            this.btnSortGLTyp.Click += new System.EventHandler(this.btnSortGLTyp_Click);
            // 
            // btnSortElemName
            // 
            resources.ApplyResources(this.btnSortElemName, "btnSortElemName");
            this.btnSortElemName.Name = "btnSortElemName";
            this.toolTip1.SetToolTip(this.btnSortElemName, resources.GetString("btnSortElemName.ToolTip"));
            this.btnSortElemName.UseVisualStyleBackColor = true;
            this.btnSortElemName.Click += new System.EventHandler(this.btnSortElemName_Click);
            // 
            // btnEintragEntfernen
            // 
            resources.ApplyResources(this.btnEintragEntfernen, "btnEintragEntfernen");
            this.btnEintragEntfernen.Name = "btnEintragEntfernen";
            this.toolTip1.SetToolTip(this.btnEintragEntfernen, resources.GetString("btnEintragEntfernen.ToolTip"));
            this.btnEintragEntfernen.UseVisualStyleBackColor = true;
            this.btnEintragEntfernen.Click += new System.EventHandler(this.btnEintragEntfernen_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbInfoImg);
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Controls.Add(this.lbAnzSel);
            this.groupBox2.Controls.Add(this.btnSortGLTyp);
            this.groupBox2.Controls.Add(this.btnSortElemName);
            this.groupBox2.Controls.Add(this.btnEintragEntfernen);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.lboxSelectedItems);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lbInfoImg
            // 
            resources.ApplyResources(this.lbInfoImg, "lbInfoImg");
            this.lbInfoImg.Name = "lbInfoImg";
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.Name = "lbInfo";
            // 
            // lbAnzSel
            // 
            resources.ApplyResources(this.lbAnzSel, "lbAnzSel");
            this.lbAnzSel.Name = "lbAnzSel";
            // 
            // lboxSelectedItems
            // 
            this.lboxSelectedItems.FormattingEnabled = true;
            resources.ApplyResources(this.lboxSelectedItems, "lboxSelectedItems");
            this.lboxSelectedItems.Name = "lboxSelectedItems";
            this.lboxSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FrmSelectGraphsForReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSelectGraphsForReport";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
