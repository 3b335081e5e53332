/*
 * Lets the user choose whether a report uses its predefined graph list or an own list, and builds
 * the own list by moving entries from a left candidate list box to a right one. Picking a type in
 * cbTyp finds the matching Diagramm node in the config XML, runs the query held in its second
 * variable against the database and caches the result per query text. refreshListboxUnselected
 * then derives the candidate table by removing entries already chosen and applying the text
 * filter, and rebinds both list boxes, after which SetControlsProperties enables controls by mode
 * and content. Edits go into a working copy of the report's list; OK writes it back, Abort
 * restores the list the dialog started with.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Viewer.Report;
using Evdania.IO.Logger;
using Evdania.Viewer.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class FrmSelectGraphsForReport : Form
    {

        private Datenbank datenbank;
        private XmlNodeList definitionen;
        /// <summary>
        /// Query results keyed by the query text, so switching back to a type with the same query
        /// reads the database only once.
        /// </summary>
        private Dictionary<string, DataTable> auswahlisten;
        private Bericht bericht;
        /// <summary>
        /// Working copy edited by the dialog; it holds the same entries as the report's list but is
        /// a separate List, so adding and removing here leaves the report's list unchanged until
        /// OK.
        /// </summary>
        private List<TypDiagrammausgabe> tmpListSelectedGLs;
        /// <summary>
        /// The report's own list as it was when the dialog opened, kept so Abort can put it back;
        /// null if the report had none or an empty one.
        /// </summary>
        private List<TypDiagrammausgabe> listSelectedGLs;
        private List<TypDiagrammausgabe> listVordefGLs;
        /// <summary>
        /// Full query result for the type selected in cbTyp, one candidate per row with its name in
        /// column 0.
        /// </summary>
        private DataTable allGLs;
        /// <summary>
        /// allGLs minus the rows already in tmpListSelectedGLs for the current type.
        /// </summary>
        private DataTable allGLsUnselected;
        /// <summary>
        /// allGLsUnselected reduced to rows matching tbFilter; only shown while the filter text is
        /// not empty.
        /// </summary>
        private DataTable allGLsFiltered;
        private XmlDocument docConfigFile;
        /// <summary>
        /// Last selected index and number of selected items, saved before a refresh so
        /// listenPositionSetzen can reselect a nearby row.
        /// </summary>
        private int selectionIdxAlt = -1;
        private int selectionRange;
        private DataTable tblDiagramme;
        /// <summary>
        /// Non-null only while the current type has a loaded value list; it gates binding and
        /// enabling of the left-hand controls.
        /// </summary>
        private System.Xml.XmlNode glVariable = null;


        public FrmSelectGraphsForReport(Datenbank db, Bericht bericht, XmlDocument docConfigFile)
        {
            InitializeComponent();

            this.datenbank = db;
            lblDateiname.Text = datenbank.Basename;

            auswahlisten = new Dictionary<string, DataTable>();

            this.bericht = bericht;
            this.docConfigFile = docConfigFile;
            // Both radio buttons sit in groupBox1, so checking this one also clears
            // rbtnVordefinierteGLs and, when that changes its state, runs
            // rbtnVordefinierteGLs_CheckedChanged already here.
            this.rbtnGLsDefinieren.Checked = bericht.MitEigenerGanglinienliste;

            listVordefGLs = new List<TypDiagrammausgabe>();
            tmpListSelectedGLs = new List<TypDiagrammausgabe>();

            // Replaces the empty list created just above with the report's predefined entries for
            // this database.
            listVordefGLs = bericht.GetListVordefinierteGanglinien(db.DB);

            if (bericht.ListeEigeneGanglinien != null && bericht.ListeEigeneGanglinien.Count > 0)
            {
                listSelectedGLs = bericht.ListeEigeneGanglinien;

                // Copies entry by entry so later edits to tmpListSelectedGLs do not touch
                // listSelectedGLs, which Abort relies on.
                foreach (TypDiagrammausgabe ganglinie in listSelectedGLs)
                {
                    tmpListSelectedGLs.Add(ganglinie);
                }
            }

            refreshListboxUnselected();
            SetControlsProperties();
        }


        /// <summary>
        /// Called at most once, the first time own-list mode is entered with graphs present; if
        /// docConfigFile is null or yields no rows, cbTyp stays unbound.
        /// </summary>
        private void fillComboboxGanglinientypen()
        {
            if (docConfigFile != null)
            {
                tblDiagramme = bericht.HoleGanglinienTypen(docConfigFile);
            }

            if (tblDiagramme != null && tblDiagramme.Rows.Count > 0)
            {
                this.cbTyp.DataSource = tblDiagramme;
                // SelectedValue thus yields the Abschnittsname column, which is stored with each
                // chosen entry and compared in refreshListboxUnselected.
                this.cbTyp.ValueMember = "Abschnittsname";
                this.cbTyp.DisplayMember = "Diagrammname";
            }
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            bericht.MitEigenerGanglinienliste = this.rbtnGLsDefinieren.Checked;
            // An empty working list is stored as null, so the report never keeps an empty own
            // list.
            if (tmpListSelectedGLs != null && tmpListSelectedGLs.Count > 0)
            {
                bericht.ListeEigeneGanglinien = tmpListSelectedGLs;
            }
            else
            {
                bericht.ListeEigeneGanglinien = null;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            tmpListSelectedGLs = null;
            // Puts back the reference captured in the constructor, discarding all edits made in
            // the working copy.
            bericht.ListeEigeneGanglinien = listSelectedGLs;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.BerichtsganglinienDef);
        }

        private void cbTyp_SelectedValueChanged(object sender, EventArgs e)
        {
            // Clearing the filter first means the new type's candidates show unfiltered.
            tbFilter.Text = "";
            glVariable = null;
            XmlNode selectedDiagrammNode = null;
            // The second column of the cbTyp row is matched against the DisplayName attribute of
            // each Diagramm node.
            string selectedGlTyp = ((DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();

            // alle Diagramm-Definitionen aus dem SYSTEM.CONFIG holen
            definitionen = docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");

            // die Definition für die ausgewählte GlTyp ermitteln 
            foreach (XmlNode diagramm in definitionen)
            {
                if (diagramm.Attributes["DisplayName"].Value == selectedGlTyp)
                {
                    selectedDiagrammNode = diagramm;
                    break;
                }
            }

            // No matching definition: glVariable is already null, but the list boxes and control
            // states are left as they were.
            if (selectedDiagrammNode == null)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Variable 2 im Parameternode des Diagrammnodes holen
            // (Var 2 ist immer die Variable, die nach Dimension 1 auftritt)
            // Diese Variable kann in einer ComboBox angezeigt werden,
            // deren Vorrat mittels der im <Select> enthaltenen Funktion 
            // ermittelt wird.
            glVariable = selectedDiagrammNode.SelectSingleNode("Variable[@Nummer=\"2\"]");

            if (glVariable != null)
            {
                // Aus der Variablen-Gruppe den Teilbaum mit dem Select-Befehl holen 
                string select = glVariable.SelectSingleNode("Select").InnerText;

                // den Variableninhalt für die Comboboxbefüllung ermitteln

                try
                {
                    if (!auswahlisten.ContainsKey(select))
                    {
                        allGLs = new DataTable();
                        allGLs.Load(datenbank.DB.ReadSelect(select));

                        auswahlisten.Add(select, allGLs);
                    }
                    else
                    {
                        allGLs = auswahlisten[select];
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    Evdania.IO.Logger.Log.Message(ex);
                    // With glVariable null the left list box stays unbound and disabled after the
                    // refresh below.
                    glVariable = null;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

            }

            refreshListboxUnselected();
            SetControlsProperties();
        }


        /// <summary>
        /// Order matters: both boxes are unbound, the candidate tables rebuilt, then both rebound,
        /// so no box shows a table while it is replaced.
        /// </summary>
        private void refreshListboxUnselected()
        {
            this.Cursor = Cursors.WaitCursor;
            this.lboxUnselectedItems.BeginUpdate();

            disconnectListboxesFromDataSources();

            if (allGLs != null)
            {
                allGLsUnselected = new DataTable();
                // Copy keeps the cached allGLs intact; the new DataTable created on the line above
                // is discarded at once.
                allGLsUnselected = allGLs.Copy();

                if (tmpListSelectedGLs != null)
                {
                    // bereits selektierte Ganglinien aus den ungewählten herausnehmen
                    foreach (TypDiagrammausgabe gl in tmpListSelectedGLs)
                    {
                        foreach (DataRow row in allGLsUnselected.Rows)
                        {
                            // Only entries of the current type count, and the break removes just
                            // one row per chosen entry, so a name chosen twice hides two rows if
                            // present.
                            if (row[0].ToString().Equals(gl.Name) && gl.Abschnittsname.Equals(cbTyp.SelectedValue))
                            {
                                row.Delete();
                                break;
                            }
                        }

                        // Deleted rows stay in Rows until AcceptChanges; without it the next
                        // search would read row[0] of a deleted row and throw.
                        allGLsUnselected.AcceptChanges();
                    }

                    // False because the caller rebinds the list boxes itself right afterwards.
                    executeFilter(false);
                }

            }

            reconnectListboxesToDataSource();

            this.lboxUnselectedItems.EndUpdate();
            this.Cursor = Cursors.Default;
        }

        private void reconnectListboxesToDataSource()
        {
            if (this.rbtnVordefinierteGLs.Checked)
            {
                this.lboxSelectedItems.DataSource = listVordefGLs;
            }
            else
            {
                this.lboxSelectedItems.DataSource = tmpListSelectedGLs;
            }
            // N00 formats the count with no decimals and culture group separators, e.g. 1234 as
            // 1,234 in an English culture.
            this.lbAnzSel.Text = Properties.Resources.Anzahl2 + lboxSelectedItems.Items.Count.ToString("N00");

            reconnectListboxUnselectedToDataSource();
        }

        private void reconnectListboxUnselectedToDataSource()
        {
            if (glVariable != null)
            {  // übergeordneter Knoten dient auch zur Aktivierung des linken Listbox-Elements
                // A non-empty filter shows allGLsFiltered, which executeFilter has already built
                // from allGLsUnselected.
                if (this.tbFilter.Text.Length > 0)
                {
                    // filtere die Ganglinienauswahlliste auf die eingegebene Zeichenkette
                    this.lboxUnselectedItems.DataSource = allGLsFiltered;
                    this.lboxUnselectedItems.DisplayMember = allGLsFiltered.Columns[0].ColumnName;

                    this.lbAnzUnsel.Text = Properties.Resources.AnzahlGefiltert + lboxUnselectedItems.Items.Count.ToString("N00");
                }
                else
                {
                    // Unbinding first makes the box empty if allGLsUnselected is null.
                    this.lboxUnselectedItems.DataSource = null;
                    if (allGLsUnselected != null)
                    {
                        this.lboxUnselectedItems.DataSource = allGLsUnselected;
                        this.lboxUnselectedItems.DisplayMember = allGLsUnselected.Columns[0].ColumnName;
                    }
                    this.lbAnzUnsel.Text = Properties.Resources.Anzahl2 + lboxUnselectedItems.Items.Count.ToString("N00");
                }
            }
            else
            {
                this.lboxUnselectedItems.DataSource = null;
                lbAnzUnsel.Text = Properties.Resources.Anzahl2 + lboxUnselectedItems.Items.Count.ToString("N00");
            }
        }


        private void disconnectListboxesFromDataSources()
        {
            lboxSelectedItems.DataSource = null;
            lboxUnselectedItems.DataSource = null;
        }


        private void SetControlsProperties()
        {
            bool mitEigenliste = rbtnGLsDefinieren.Checked;
            // The left-hand controls need both a loaded value list and at least one candidate
            // showing.
            bool hatVariableInhalt = glVariable != null && this.lboxUnselectedItems.Items.Count > 0;

            // Optionsschalter aktivieren bzw. deaktivieren, je nach Ganglinien vorhanden.
            rbtnVordefinierteGLs.Enabled    = datenbank.HatGanglinien;
            rbtnGLsDefinieren.Enabled       = datenbank.HatGanglinien;
            // Anzeigen des Hinweises, wenn keine Ganglinien im HE-File vorhanden sind
            this.lbInfo.Visible = !datenbank.HatGanglinien;
            this.lbInfoImg.Visible = !datenbank.HatGanglinien;

            // Own-list mode only counts when the database has graphs; otherwise every editing
            // control is disabled.
            bool aktiv = (mitEigenliste && datenbank.HatGanglinien);

            label1.Enabled = aktiv;
            cbTyp.Enabled = aktiv;
            label3.Enabled = aktiv;
            lboxUnselectedItems.Enabled = (aktiv) ? hatVariableInhalt : false;
            btnSelect.Enabled = (aktiv) ? hatVariableInhalt : false;
            btnSelectAll.Enabled = (aktiv) ? hatVariableInhalt : false;
            btnEintragEntfernen.Enabled = aktiv;
            btnClear.Enabled = aktiv;
            lbFilter.Enabled = (aktiv) ? hatVariableInhalt : false;
            tbFilter.Enabled = (aktiv) ? hatVariableInhalt : false;
            lbAnzUnsel.Enabled = (aktiv) ? hatVariableInhalt : false;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            // Nothing to move when no candidate is selected.
            if (lboxUnselectedItems.SelectedItems.Count < 1)
                return;

            executeSelect();
        }


        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // bei allen in der Auswahlliste vorhandenen Listelementen
            // wird die gewählte Ganglinie übertragen.
            for (int i = 0; i < lboxUnselectedItems.Items.Count; i++)
            {
                object item = lboxUnselectedItems.Items[i];
                TypDiagrammausgabe ganglinie = new TypDiagrammausgabe();
                ganglinie.Name = ((DataRowView)item).Row[0].ToString(); ;
                // Each entry records the current type's Abschnittsname and the second column of
                // its cbTyp row, which the refresh uses to hide it from the left list.
                ganglinie.Abschnittsname = cbTyp.SelectedValue.ToString();
                ganglinie.Ganglinientyp = ((DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();
                tmpListSelectedGLs.Add(ganglinie);
            }

            listenPositionMerken(lboxUnselectedItems);
            refreshListboxUnselected();
            listenPositionSetzen(lboxUnselectedItems);
        }


        /// <summary>
        /// Adds the selected candidates to the working list, then rebuilds the left list without
        /// them and reselects near the old position.
        /// </summary>
        private void executeSelect()
        {
            // damit bei mehreren Auswahlen die Position gehalten werden kann
            // wird vor dem Refresh die Position auf der linken Seite (lbAnzahl)
            // gemerkt und anschließend wiederhergestellt

            for (int i = 0; i < lboxUnselectedItems.SelectedItems.Count; i++)
            {
                object item = lboxUnselectedItems.SelectedItems[i];
                TypDiagrammausgabe ganglinie = new TypDiagrammausgabe();
                ganglinie.Name = ((DataRowView)item).Row[0].ToString(); ;
                ganglinie.Abschnittsname = cbTyp.SelectedValue.ToString();
                ganglinie.Ganglinientyp = ((DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();
                tmpListSelectedGLs.Add(ganglinie);
            }

            listenPositionMerken(lboxUnselectedItems);
            refreshListboxUnselected();
            listenPositionSetzen(lboxUnselectedItems);
        }


        private void listenPositionMerken(ListBox listbox)
        {
            if (listbox.SelectedIndices.Count < 1)
            {
                // With nothing selected, -2 and 0 make listenPositionSetzen compute -1 and select
                // nothing.
                selectionIdxAlt = -2;
                selectionRange = 0;
                return;
            }

            // Saves the highest selected index and the count, e.g. indices 4, 5 and 6 give 6 and
            // 3.
            selectionIdxAlt = (int)listbox.SelectedIndices[listbox.SelectedIndices.Count - 1];
            selectionRange = listbox.SelectedIndices.Count;
        }
        

        private void listenPositionSetzen(ListBox listbox)
        {
            // With 6 and 3 this gives 4: after the three rows leave the list, index 4 is the row
            // that followed them.
            int newPos = selectionIdxAlt + 1 - selectionRange;

            // Also skips empty lists, where SetSelected(0, false) would throw.
            if (newPos > -1 && newPos < listbox.Items.Count)
            {
                // Clears any selection on the first row so only newPos is selected afterwards.
                listbox.SetSelected(0, false);
                listbox.SetSelected(newPos, true);
            }
        }


        private void btnEintragEntfernen_Click(object sender, EventArgs e)
        {

            // bei allen in der rechten Listbox selektierten Elementen
            // wird der Eintrag aus der Liste tmpListSelectedGL entfernt.
            foreach (TypDiagrammausgabe ganglinie in lboxSelectedItems.SelectedItems)
            {
                // Removed entries of the current type reappear among the candidates after the
                // refresh below.
                tmpListSelectedGLs.Remove(ganglinie);
            }

            listenPositionMerken(lboxSelectedItems);
            refreshListboxUnselected();
            listenPositionSetzen(lboxSelectedItems);
        }


        private void btnClear_Click(object sender, EventArgs e)
        {
            // All candidates of the current type become available again.
            tmpListSelectedGLs.Clear();
            refreshListboxUnselected();
        }


        private void rbtnVordefinierteGLs_CheckedChanged(object sender, EventArgs e)
        {
            // Fills cbTyp only on the first switch into own-list mode, when graphs exist, to avoid
            // reading the config before it is needed.
            if (rbtnGLsDefinieren.Checked && tblDiagramme == null && datenbank.HatGanglinien)
            {
                // Combobox erst hier füllen (Performance) 
                fillComboboxGanglinientypen();
            }
            // The right box then shows the predefined or the working list depending on the radio
            // button now checked.
            reconnectListboxesToDataSource();

            SetControlsProperties();
        }


        private void btnSortElemName_Click(object sender, EventArgs e)
        {
            List<TypDiagrammausgabe> liste = lboxSelectedItems.DataSource as List<TypDiagrammausgabe>;
            if (liste == null)
                return;

            // Sorts in place whichever list the right box shows, including the predefined list
            // when that mode is on.
            liste.Sort(TypDiagrammausgabe.CompareByElementname);

            // Binding null first forces the list box to rebuild its items from the reordered list.
            lboxSelectedItems.DataSource = null;
            lboxSelectedItems.DataSource = liste;
        }


        private void btnSortGLTyp_Click(object sender, EventArgs e)
        {
            List<TypDiagrammausgabe> liste = lboxSelectedItems.DataSource as List<TypDiagrammausgabe>;
            if (liste == null)
                return;

            liste.Sort(TypDiagrammausgabe.CompareByGLTyp);

            lboxSelectedItems.DataSource = null;
            lboxSelectedItems.DataSource = liste;
        }

        private void lboxUnselectedItems_DoubleClick(object sender, EventArgs e)
        {
            if (lboxUnselectedItems.SelectedItems.Count > 0)
            {
                executeSelect();
            }
        }


        private void tbFilter_TextChanged(object sender, EventArgs e)
        {
            executeFilter(true);
        }

        /// <summary>
        /// Rebuilds allGLsFiltered from allGLsUnselected, which must already exist; the flag tells
        /// whether to unbind and rebind the left box here.
        /// </summary>
        private void executeFilter(bool mitReconnectDataSource)
        {
            string filtertext = this.tbFilter.Text;

            // die Originalliste kopieren und dann die nicht passenden löschen
            allGLsFiltered = allGLsUnselected.Copy();

            if (mitReconnectDataSource)
            {
                this.Cursor = Cursors.WaitCursor;
                lboxUnselectedItems.DataSource = null;
            }

            // Delete only marks rows until AcceptChanges, so indices do not shift during this
            // loop.
            for (int i = 0; i < allGLsFiltered.Rows.Count; i++)
            {
                DataRow row = allGLsFiltered.Rows[i];
                // Case-insensitive substring match on column 0, e.g. filter ab keeps XAB1 and
                // drops CD; an empty filter keeps every row.
                if (!row[0].ToString().ToUpper().Contains(filtertext.ToUpper()))
                {
                    row.Delete();
                }
            }

            allGLsFiltered.AcceptChanges();

            if (mitReconnectDataSource)
            {
                reconnectListboxUnselectedToDataSource();
                this.Cursor = Cursors.Default;
            }

        }

    }

}
