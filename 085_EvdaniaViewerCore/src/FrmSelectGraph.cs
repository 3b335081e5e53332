/*
 * A dialog that lists the graph definitions passed in as XML nodes and lets the user pick one. For
 * the chosen definition it fills the element selection lists from the definition's own SQL,
 * optionally narrowed by an element type join, a search text and a group. It then runs the
 * definition's SQL and optional SQL2, with the selected values put in for @1 and @2, and hands the
 * resulting tables to UcShowGraph. The shared state is the selected definition node (ganglinie), a
 * cache of loaded lists keyed by SQL text, and the current group name. Closing only hides the
 * form, so the same instance and its cache are reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Evdania.Extran.Database;
using HEManagerInterface;
using Evdania.IO;

namespace Evdania.Viewer.Core {
    /// <summary>
    /// Auswahldialog zur anzuzeigenden Ganglinie (grafische Auswertung)
    /// </summary>
    public class FrmSelectGraph : FrmStandardFensterBasis {
        #region Felder
        /// <summary>
        /// Holds every definition passed in, including those left out of cbTyp by the version or
        /// internal checks; cbTyp_SelectedValueChanged searches this list by DisplayName.
        /// </summary>
        private XmlNodeList definitionen;
        /// <summary>
        /// The currently selected definition. It is null until a type is chosen or when no display
        /// name matches, and Variablenauswahl and DoShowGanglinie return early in that case.
        /// </summary>
        private XmlNode ganglinie;
        /// <summary>
        /// The Konstante nodes of the selected definition; only their count is used, to decide
        /// whether chkKonstanten is shown.
        /// </summary>
        private XmlNodeList listeKonstanten;
        /// <summary>
        /// Caches each loaded list table under its final SQL text, after any join rewrite, so the
        /// same select with and without a join gives two entries. Nothing in this class clears it,
        /// so lists keep the data from their first load for the life of the instance.
        /// </summary>
        private Dictionary<string, DataTable> auswahlisten;
        /// <summary>
        /// Called on every display to get the manager that hosts the graph control; when it is null
        /// the graph is placed without a manager.
        /// </summary>
        private GetUcManager ucManagerDelegate;
        /// <summary>
        /// Assigned at the end of the constructor; the constructor itself reads
        /// ViewerManager.Manager.AktuelleDatenbank directly.
        /// </summary>
        private DatenbankManager datenbank;

        /// <summary>
        /// Text of the selected group item, which is the "all" text at index 0; Variablenauswahl
        /// ignores it when index 0 is selected.
        /// </summary>
        string currentGroup = string.Empty;
        #endregion
        #region Init

        /// <summary>
        /// Initialisiert eine neue Instanz der FrmSelectGraph-Klasse.
        /// </summary>
        /// <param name="xmlGanglinien">Liste der zu verwendenden Ganglinien-Definitionen.</param>
        /// <param name="ucManagerDelegate">Liefert den Manager zur Platzierung der Ganglinienanzeige.</param>
        public FrmSelectGraph(XmlNodeList xmlGanglinien, GetUcManager ucManagerDelegate) {
            InitializeComponent();
            definitionen = xmlGanglinien;
            this.ucManagerDelegate = ucManagerDelegate;
            // When this is false, definitions marked HE7intern="true" are left out of cbTyp.
            bool HE7intern = HelperClassBase.HE7intern();
            foreach (XmlNode ganglinie in definitionen) {
                // A definition with AbVersion is skipped when the current program version sorts
                // before it. The comparison is string CompareTo, not numeric: with current "7.1"
                // and AbVersion "7.2", CompareTo returns a negative value, so the definition is
                // skipped.
                XmlNode AbVersion = ganglinie.SelectSingleNode("@AbVersion");
                if (AbVersion != null) {
                    string v = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmversion;
                    if (v.CompareTo(AbVersion.Value) < 0)
                        continue;
                }

                XmlNode HE7interncheck = ganglinie.SelectSingleNode("@HE7intern");//Ganglinie ohne HE7intern angegeben
                if (HE7interncheck != null && !HE7intern && HE7interncheck.Value == "true")//Ganglinie intern, man ist aber nicht auf HE-Intern
                    continue;

                // Only the display text is stored. cbTyp is sorted, so its order differs from
                // definitionen, and a selection is mapped back to the first node with the same
                // DisplayName.
                cbTyp.Items.Add(ganglinie.Attributes["DisplayName"].Value);
            }

            lblDateiname.Text = ViewerManager.Manager.AktuelleDatenbank.Basename;
            auswahlisten = new Dictionary<string, DataTable>();

            //Gruppen
            cbGruppe.Items.Add(string.Format("({0})",Evdania.Viewer.Core.Properties.Resources.Alle));
            var gruppen = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetList();
            foreach (var gruppe in gruppen)
                cbGruppe.Items.Add(gruppe);
            // Setting the index raises cbGruppe_SelectedIndexChanged, which reaches
            // Variablenauswahl; that returns at once because no definition is selected yet, so
            // datenbank being unset here does not matter.
            cbGruppe.SelectedIndex = 0;
            // With no groups the combo stays disabled, and cbTyp_SelectedValueChanged then skips
            // resetting it.
            if (gruppen.Count == 0)
                cbGruppe.Enabled = false;

            SetBtnFilterEntfernenEnable();

            datenbank = ViewerManager.Manager.AktuelleDatenbank;
        }
        #endregion
        #region Events
        /// <summary>
        /// Hides instead of closing, so selections and the list cache survive until the next
        /// display.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e) {
            base.Hide();
        }

        /// <summary>
        /// Fills cb with the selection list for variable number nr of the current definition. The
        /// label and the control are shown if the definition has such a Variable and hidden
        /// otherwise. filterElemTyp restricts rows through an inner join, filterElemName keeps rows
        /// whose first column contains the text, and gruppeName keeps rows whose first column is an
        /// element of that group.
        /// </summary>
        private void Variablenauswahl(int nr, Label lbl, ListControl cb,
                                      Viewer.TypFilterElementtyp filterElemTyp, string filterElemName, string gruppeName) {

            if (ganglinie == null)
                return;

            XmlNode variable = ganglinie.SelectSingleNode($"Variable[@Nummer=\"{nr}\"]");
            if (variable != null) {

                //Feld "Elemente"
                lbl.Visible = true;
                cb.Visible = true;
                lbl.Text = variable.Attributes["DisplayName"].Value;

                string sql = variable.SelectSingleNode("Select").InnerText;

                //Filter hinzufügen
                //nur WENN der SELECT nicht bereits einen JOIN enthält
                if (filterElemTyp != null && !sql.ToUpper().Contains("JOIN")) {
                    // The rewrite expects the exact form "SELECT col FROM table ..." with
                    // upper-case keywords, single spaces and at least five words, for example
                    // "SELECT Name FROM A ORDER BY Name". In any other form tableSelect stays
                    // empty and the SQL is left unchanged.
                    string[] words = sql.Split(' ');

                    string tableSelect = "";
                    string columnSelect = "";

                    if (words.Length > 4 && words[0].Equals("SELECT") && words[2].Equals("FROM")) {
                        tableSelect = words[3];
                        columnSelect = words[1];
                    }

                    //falls der SELECT auf eine andere TABELLE zugreift als der des Filters
                    //dann den Filter/SELECT anpassen
                    if (tableSelect.Length > 0 && columnSelect.Length > 0 && tableSelect != filterElemTyp.Elementtyptabelle) {

                        //JOIN
                        string filterJoin = $"INNER JOIN {filterElemTyp.Elementtyptabelle}" + $" ON {tableSelect}.{columnSelect}={filterElemTyp.Elementtyptabelle}.{filterElemTyp.MatchColumn}";

                        //Join in den SQL einfügen
                        StringBuilder stringBuilder = new StringBuilder();
                        if (words.Length >= 4) {
                            // The result keeps the first four words, inserts the join, then
                            // appends the remaining words, each after a space. The example above
                            // becomes "SELECT Name FROM A INNER JOIN B ON A.Name=B.Bez  ORDER BY
                            // Name".
                            stringBuilder.Append($"{words[0]} {words[1]} {words[2]} {words[3]}");
                            stringBuilder.Append(" " + filterJoin + " ");
                            for (int i = 4; i < words.Length; i++)
                                stringBuilder.Append(" " + words[i]);
                        }

                        sql = stringBuilder.ToString();
                    }
                }

                try {
                    DataTable dt;

                    // Cache benutzen zum wiederholten selben Verhalten vermeiden
                    if (!auswahlisten.ContainsKey(sql)) {
                        dt = new DataTable();
                        // Load reads the whole result before the table is cached, so later calls
                        // with the same SQL do not query again.
                        dt.Load(datenbank.DB.ReadSelect(sql));
                        auswahlisten.Add(sql, dt);
                    }
                    else
                        dt = auswahlisten[sql];


                    if (dt.Rows.Count > 0) {
                        // The first column supplies both the display text and the value compared
                        // by the name and group filters.
                        string memberName = dt.Columns[0].ColumnName;

                        //Filter für spezifische Elemente
                        bool filterElem = !String.IsNullOrEmpty(filterElemName);
                        // Index 0 is the "all" entry, so a group name alone does not turn on group
                        // filtering.
                        bool filterGroup = !String.IsNullOrEmpty(gruppeName) && cbGruppe.SelectedIndex != 0;

                        if (filterElem || filterGroup) {
                            // Clone copies only the schema. Matching rows are copied into it, so
                            // the cached table itself is never filtered.
                            var filtered = dt.Clone();

                            Dictionary<string, List<Gruppenzuordnung>> gruppenzuordnungElements = null;
                            if (filterGroup) {
                                var gruppenzuordnungen = datenbank.DB.Gruppen.GetGruppe(gruppeName);
                                // A group without assignments turns group filtering off instead of
                                // emptying the list.
                                if (gruppenzuordnungen.Count == 0)
                                    filterGroup = false;
                                else {
                                    // Assignments are indexed by ElementName so that each row
                                    // needs only one lookup; only the keys are checked below.
                                    gruppenzuordnungElements = new Dictionary<string, List<Gruppenzuordnung>>();

                                    foreach (var gruppenzuordnungEntry in gruppenzuordnungen) {
                                        List<Gruppenzuordnung> value;
                                        if (!gruppenzuordnungElements.TryGetValue(gruppenzuordnungEntry.ElementName, out value)) {
                                            value = new List<Gruppenzuordnung>();
                                            gruppenzuordnungElements.Add(gruppenzuordnungEntry.ElementName, value);
                                        }

                                        value.Add(gruppenzuordnungEntry);
                                    }
                                }
                            }



                            foreach (DataRow row in dt.Rows) {
                                bool isInserted = true;

                                if (filterElem) {
                                    // String.Contains is ordinal and case-sensitive: "ab" matches
                                    // "Xabc" but not "XAbc".
                                    if (row[memberName].ToString().Contains(filterElemName))
                                        isInserted = true;
                                    else
                                        isInserted = false;
                                }
                                List<Gruppenzuordnung> value;
                                // Group membership needs an exact match of the whole first-column
                                // text with an assigned element name.
                                if (isInserted && filterGroup && !gruppenzuordnungElements.TryGetValue(row[memberName].ToString(), out value))
                                    isInserted = false;

                                if (isInserted) {
                                    var cpy_row = filtered.NewRow();
                                    // Copies the values of the cached row into a new row owned by
                                    // the filtered table.
                                    cpy_row.ItemArray = row.ItemArray;
                                    filtered.Rows.Add(cpy_row);
                                }
                            }


                            if (filtered.Rows.Count > 0) {
                                cb.DataSource = filtered;
                                cb.DisplayMember = memberName;

                                cb.Enabled = true;
                            }
                            else {
                                // When the filters leave no rows, the control is cleared and
                                // disabled instead of keeping stale entries.
                                cb.DataSource = null;
                                cb.Enabled = false;
                            }

                        }
                        //Standard-Fall
                        else {
                            // Unfiltered lists bind the cached table directly.
                            cb.DataSource = dt;
                            cb.DisplayMember = memberName;

                            cb.Enabled = true;
                        }
                    }
                    else {
                        cb.DataSource = null;
                        cb.Enabled = false;
                    }

                }
                catch (Exception ex) {
                    // On a query error the message is shown and logged, and cb keeps its previous
                    // data source.
                    MessageBox.Show(Evdania.Viewer.Core.Properties.Resources.FehlerAufgetreten + "\n" + ex.Message);
                    Logger.Log.Message(ex);
                }

            }
            else {
                // Hidden controls also tell DoShowGanglinie not to replace the matching
                // placeholder.
                lbl.Visible = false;
                cb.Visible = false;
            }
        }

        private void cbTyp_SelectedValueChanged(object sender, EventArgs e) {
            // Reset first, so a selection with no matching node leaves no stale definition behind.
            ganglinie = null;

            if (cbTyp.SelectedItem == null)
                return;

            foreach (XmlNode node in definitionen) {
                if (node.Attributes["DisplayName"].Value == cbTyp.SelectedItem.ToString()) {
                    ganglinie = node;
                    break;
                }
            }

            if (ganglinie == null)
                return;

            // The variable lists are loaded only through cboxElemTyp_SelectedIndexChanged, which
            // the index assignment below raises once filter types exist.
            cbElementTyp.Items.Clear();

            XmlNodeList filterListe = ganglinie.SelectNodes("FilterElementtyp");
            if (filterListe != null && filterListe.Count > 0) {
                Viewer.TypFilterElementtyp elemTyp = null;
                for (int i = 0; i < filterListe.Count; i++) {
                    XmlNode node = filterListe.Item(i);

                    //Elementtyp-Filter
                    elemTyp = new Viewer.TypFilterElementtyp();
                    // Each FilterElementtyp node needs the DisplayName, Elementtyptabelle and
                    // MatchColumn attributes; a missing one throws here.
                    elemTyp.DisplayName = node.Attributes["DisplayName"].Value;
                    elemTyp.Elementtyptabelle = node.Attributes["Elementtyptabelle"].Value;
                    elemTyp.MatchColumn = node.Attributes["MatchColumn"].Value;

                    cbElementTyp.Items.Add(elemTyp);
                }
            }


            if (cbElementTyp.Items.Count > 0) {
                cbElementTyp.SelectedIndex = 0;
            }


            // Returning to the "all" entry raises cbGruppe_SelectedIndexChanged only when the
            // index actually changes.
            if (cbGruppe.Enabled)
                cbGruppe.SelectedIndex = 0;
        }

        private void cboxElemTyp_SelectedIndexChanged(object sender, EventArgs e) {
            Evdania.Viewer.Core.Viewer.TypFilterElementtyp filterItem = null;

            Cursor = Cursors.WaitCursor;

            // Clearing a non-empty search text raises txtbFilterSuche_TextChanged, which already
            // reloads list 1; the explicit call below loads it again without a name filter.
            txtbFilterSuche.Text = "";

            //Elementtyp-Filter auswerten
            filterItem = GetCurrentFilterElementTyp();

            // Only variable 1 gets the element type and group filters; variable 2 is always loaded
            // unfiltered.
            Variablenauswahl(1, lblVariable1, listbVariable1, filterItem, null, currentGroup);
            Variablenauswahl(2, lblVariable2, cbVariable2, null, null, null);


            listeKonstanten = ganglinie.SelectNodes("Konstante");

            // The constants checkbox is checked by default whenever the definition has Konstante
            // nodes.
            if (listeKonstanten != null && listeKonstanten.Count > 0) {
                chkKonstanten.Visible = true;
                chkKonstanten.Checked = true;
            }
            else {
                chkKonstanten.Visible = false;
            }

            Cursor = Cursors.Default;
        }

        private Evdania.Viewer.Core.Viewer.TypFilterElementtyp GetCurrentFilterElementTyp() {
            Evdania.Viewer.Core.Viewer.TypFilterElementtyp filterItem = null;

            // Returns null when nothing is selected or the item equals the "Alles" text; the as
            // cast also gives null for any item that is not a TypFilterElementtyp.
            if (cbElementTyp.SelectedIndex != -1 && !cbElementTyp.SelectedItem.Equals(Evdania.Viewer.Core.Properties.Resources.Alles)) {
                filterItem = cbElementTyp.SelectedItem as Evdania.Viewer.Core.Viewer.TypFilterElementtyp;
            }

            return filterItem;
        }

        /// <summary>
        /// Ruft die Quellendatentabellen für die Ausgabe der Ganglinie aus der Datenbank ab.
        /// </summary>
        /// <param name="ganglinie">
        /// Der XmlNode, der die Ganglinien-Konfiguration enthält.
        /// </param>
        /// <param name="element">
        /// Das ausgewählte Element als Quellobjekt der Ganglinie.
        /// </param>
        /// <param name="variable2">
        /// Der Wert für die zweite Variable der Ganglinie.
        /// </param>
        /// <returns>
        /// Die vollständig abgerufenen Quelldaten der Ganglinie.
        /// </returns>
        public static List<DataTable> ReadGanglinienTables(XmlNode ganglinie, string element, string variable2) {
            List<DataTable> rueckgabeTables = new List<DataTable>();

            string sql = ganglinie.SelectSingleNode("SQL").InnerText;

            if (!string.IsNullOrEmpty(element)) {
                sql = sql.Replace("@1", element);

                if (!string.IsNullOrEmpty(variable2))
                    sql = sql.Replace("@2", variable2);

                DataTable dt = ViewerManager.Manager.AktuelleDatenbank.DB.GetDataTableWithDateTime(sql);
                rueckgabeTables.Add(dt);
            }


            // SQL2 is read through ReadSelect and DataTable.Load, while SQL goes through
            // GetDataTableWithDateTime.
            if (ganglinie.SelectSingleNode("SQL2") != null) {
                sql = ganglinie.SelectSingleNode("SQL2").InnerText;
                if (!string.IsNullOrEmpty(element)) {
                    sql = sql.Replace("@1", element);
                    if (!string.IsNullOrEmpty(variable2)) {
                        sql = sql.Replace("@2", variable2);
                    }
                    DataTable dt2 = new DataTable();
                    dt2.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql));
                    rueckgabeTables.Add(dt2);
                }
            }

            return rueckgabeTables;
        }

        private void btnShow_Click(object sender, EventArgs e) {
            DoShowGanglinie();
        }

        private void DoShowGanglinie() {
            if (ganglinie == null)
                return;

            Cursor = Cursors.WaitCursor;

            string sql = ganglinie.SelectSingleNode("SQL").InnerText;

            string variable1 = "";
            //Jeder Elemente enthält single quote, daher Escape-Sequence eingebaut
            if (listbVariable1.Visible) {
                variable1 = listbVariable1.Text;
                // Single quotes are doubled for the SQL string literal, so "A'1" becomes "A''1".
                // The raw value is kept in variable1 for the caption and the error message.
                sql = sql.Replace("@1", variable1.Replace("'", "''"));
            }
            // When cbVariable2 is hidden, any @2 in the SQL is left as it is.
            if (cbVariable2.Visible)
                sql = sql.Replace("@2", cbVariable2.Text.Replace("'", "''"));

            DataTable dt;
            try {
                dt = datenbank.DB.GetDataTableWithDateTime(sql);
            }
            catch (Exception ex) {
                // The cursor is reset before the message, otherwise the wait cursor would remain.
                Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
                return;
            }

            List<DataTable> listeDataTabellen = new List<DataTable>();
            listeDataTabellen.Add(dt);

            //springe in die Belegung, wenn ein Eintrag existiert
            try {
                // The optional SQL2 result is added only when it has rows. Any error in it is
                // ignored, so the graph still shows with the main table alone.
                if (ganglinie.SelectSingleNode("SQL2") != null) {
                    string sqlBhwert = ganglinie.SelectSingleNode("SQL2").InnerText;
                    if (listbVariable1.Visible)
                        sqlBhwert = sqlBhwert.Replace("@1", variable1.Replace("'", "''"));
                    if (cbVariable2.Visible)
                        sqlBhwert = sqlBhwert.Replace("@2", cbVariable2.Text.Replace("'", "''"));

                    DataTable dtBhwert = new DataTable();
                    dtBhwert.Load(datenbank.DB.ReadSelect(sqlBhwert));
                    if (dtBhwert != null && dtBhwert.Rows.Count > 0)
                        listeDataTabellen.Add(dtBhwert);
                }
            }
            catch { }


            // More than one row is required; with zero or one row, the KeineGanglinie resource
            // message is shown with variable1 instead.
            if (dt.Rows.Count > 1) {
                int index = -1;
                var frmShowGanglinie = new UcShowGraph(listeDataTabellen, variable1, cbVariable2.Text, datenbank.Basename, chkKonstanten.Checked, ganglinie, index, ViewerManager.Manager.AktuelleDatenbank);
                if (ucManagerDelegate != null) {
                    // A new manager is fetched for each display, and it gets the database name and
                    // is attached before PlaceUserControl is called.
                    var ucManager = ucManagerDelegate();
                    ucManager.Database = datenbank.DB.DatabaseName;
                    frmShowGanglinie.UcManager = ucManager;
                    ucManager.SetCaption();
                }
                frmShowGanglinie.PlaceUserControl();
                Cursor = Cursors.Default;
            }
            else {
                Cursor = Cursors.Default;
                MessageBox.Show(string.Format(Evdania.Viewer.Core.Properties.Resources.KeineGanglinie, variable1));
            }
        }

        /// <summary>
        /// Cancelling the close keeps the instance alive for reuse; it is disposed only through an
        /// explicit Dispose.
        /// </summary>
        private void FrmSelectGraph_FormClosing(object sender, FormClosingEventArgs e) {
            base.Hide();
            e.Cancel = true;
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienDefinieren);
        }

        /// <summary>
        /// The filter controls are hidden while no type is selected. When btnShow is not visible, a
        /// selection change displays the graph at once instead of waiting for a click.
        /// </summary>
        private void cbTyp_SelectedIndexChanged(object sender, EventArgs e) {
            var controlsVisible = true;
            if (cbTyp.SelectedIndex == -1) {
                controlsVisible = false;
            }

            lbElemTyp.Visible = controlsVisible;
            cbElementTyp.Visible = controlsVisible;
            txtbFilterSuche.Visible = controlsVisible;
            btnFilter.Visible = controlsVisible;

            if (!btnShow.Visible)
                DoShowGanglinie();
        }


        /// <summary>
        /// Clearing the text already raises TextChanged, which reloads the list and disables this
        /// button; the call below repeats the reload with an empty filter.
        /// </summary>
        private void btnFilterEntf_Click(object sender, EventArgs e) {
            txtbFilterSuche.Text = "";

            var filter = GetCurrentFilterElementTyp();
            Variablenauswahl(1, lblVariable1, listbVariable1, filter, txtbFilterSuche.Text.Trim(), currentGroup);
        }

        private void txtbFilterSuche_TextChanged(object sender, EventArgs e) {
            var filter = GetCurrentFilterElementTyp();
            // Filtering runs on every keystroke. The cached table avoids a new query, so only the
            // row filtering is repeated.
            Variablenauswahl(1, lblVariable1, listbVariable1, filter, txtbFilterSuche.Text.Trim(), currentGroup);

            SetBtnFilterEntfernenEnable();
        }

        private void SetBtnFilterEntfernenEnable() {
            btnFilterEntf.Enabled = (txtbFilterSuche.Text.Length > 0);
        }

        private void listbVariable1_SelectedValueChanged(object sender, EventArgs e) {
            // Right after a DataTable is bound and before DisplayMember is set, the item text is
            // the row view's type name; such a selection is ignored.
            if (listbVariable1.Text.Equals("System.Data.DataRowView"))
                return;

            if (!btnShow.Visible)
                DoShowGanglinie();
        }

        private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e) {
            if (cbGruppe.SelectedIndex != -1) {
                // The group is taken from the item's display text.
                currentGroup = cbGruppe.SelectedItem.ToString();
            }
            else {
                currentGroup = string.Empty;
            }

            var filterItem = GetCurrentFilterElementTyp();
            Variablenauswahl(1, lblVariable1, listbVariable1, filterItem, txtbFilterSuche.Text.Trim(), currentGroup);
        }

        private void cbGruppe_DropDown(object sender, EventArgs e) {
            // Items are rebuilt from the database each time the list opens, with the "all" entry
            // again at index 0, so groups added meanwhile appear; the previous selection is not
            // selected again.
            cbGruppe.Items.Clear();
            //Gruppen

            cbGruppe.Items.Add(string.Format("({0})",Evdania.Viewer.Core.Properties.Resources.Alle));
            var gruppen = datenbank.DB.Gruppen.GetList();
            foreach (var gruppe in gruppen)
                cbGruppe.Items.Add(gruppe);
        }





        #endregion

        #region Disposed
        /// <summary>
        /// Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c>, wenn verwaltete Ressourcen gelöscht werden sollten; andernfalls <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion



        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraph));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnFilterEntf = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtbFilterSuche = new System.Windows.Forms.TextBox();
            this.cbGruppe = new System.Windows.Forms.ComboBox();
            this.lbGruppen = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlPlatzhalterGraph = new System.Windows.Forms.Panel();
            this.lbGanglinientitel = new System.Windows.Forms.Label();
            this.listbVariable1 = new System.Windows.Forms.ListBox();
            this.lbElemTyp = new System.Windows.Forms.Label();
            this.cbElementTyp = new System.Windows.Forms.ComboBox();
            this.cbVariable2 = new System.Windows.Forms.ComboBox();
            this.lblVariable2 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkKonstanten = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblVariable1 = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnFilterEntf
            // 
            resources.ApplyResources(this.btnFilterEntf, "btnFilterEntf");
            this.btnFilterEntf.Name = "btnFilterEntf";
            this.toolTip1.SetToolTip(this.btnFilterEntf, resources.GetString("btnFilterEntf.ToolTip"));
            this.btnFilterEntf.UseVisualStyleBackColor = true;
            this.btnFilterEntf.Click += new System.EventHandler(this.btnFilterEntf_Click);
            // 
            // btnFilter
            // 
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Name = "btnFilter";
            this.toolTip1.SetToolTip(this.btnFilter, resources.GetString("btnFilter.ToolTip"));
            this.btnFilter.UseVisualStyleBackColor = true;
            // 
            // txtbFilterSuche
            // 
            resources.ApplyResources(this.txtbFilterSuche, "txtbFilterSuche");
            this.txtbFilterSuche.Name = "txtbFilterSuche";
            this.toolTip1.SetToolTip(this.txtbFilterSuche, resources.GetString("txtbFilterSuche.ToolTip"));
            this.txtbFilterSuche.TextChanged += new System.EventHandler(this.txtbFilterSuche_TextChanged);
            // 
            // cbGruppe
            // 
            this.cbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGruppe.FormattingEnabled = true;
            resources.ApplyResources(this.cbGruppe, "cbGruppe");
            this.cbGruppe.Name = "cbGruppe";
            this.cbGruppe.DropDown += new System.EventHandler(this.cbGruppe_DropDown);
            this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbGruppe_SelectedIndexChanged);
            // 
            // lbGruppen
            // 
            resources.ApplyResources(this.lbGruppen, "lbGruppen");
            this.lbGruppen.Name = "lbGruppen";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.pnlPlatzhalterGraph);
            this.panel1.Controls.Add(this.lbGanglinientitel);
            this.panel1.Name = "panel1";
            // 
            // pnlPlatzhalterGraph
            // 
            resources.ApplyResources(this.pnlPlatzhalterGraph, "pnlPlatzhalterGraph");
            this.pnlPlatzhalterGraph.Name = "pnlPlatzhalterGraph";
            // 
            // lbGanglinientitel
            // 
            resources.ApplyResources(this.lbGanglinientitel, "lbGanglinientitel");
            this.lbGanglinientitel.Name = "lbGanglinientitel";
            // 
            // listbVariable1
            // 
            resources.ApplyResources(this.listbVariable1, "listbVariable1");
            this.listbVariable1.FormattingEnabled = true;
            this.listbVariable1.Name = "listbVariable1";
            this.listbVariable1.SelectedValueChanged += new System.EventHandler(this.listbVariable1_SelectedValueChanged);
            // 
            // lbElemTyp
            // 
            resources.ApplyResources(this.lbElemTyp, "lbElemTyp");
            this.lbElemTyp.Name = "lbElemTyp";
            // 
            // cbElementTyp
            // 
            this.cbElementTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbElementTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbElementTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbElementTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbElementTyp, "cbElementTyp");
            this.cbElementTyp.Name = "cbElementTyp";
            this.cbElementTyp.SelectedIndexChanged += new System.EventHandler(this.cboxElemTyp_SelectedIndexChanged);
            // 
            // cbVariable2
            // 
            resources.ApplyResources(this.cbVariable2, "cbVariable2");
            this.cbVariable2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbVariable2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbVariable2.FormattingEnabled = true;
            this.cbVariable2.Name = "cbVariable2";
            // 
            // lblVariable2
            // 
            resources.ApplyResources(this.lblVariable2, "lblVariable2");
            this.lblVariable2.Name = "lblVariable2";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkKonstanten
            // 
            resources.ApplyResources(this.chkKonstanten, "chkKonstanten");
            this.chkKonstanten.Name = "chkKonstanten";
            this.chkKonstanten.UseVisualStyleBackColor = true;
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
            // lblVariable1
            // 
            resources.ApplyResources(this.lblVariable1, "lblVariable1");
            this.lblVariable1.Name = "lblVariable1";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // cbTyp
            // 
            this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.Sorted = true;
            this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
            this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FrmSelectGraph
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGruppe);
            this.Controls.Add(this.lbGruppen);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listbVariable1);
            this.Controls.Add(this.btnFilterEntf);
            this.Controls.Add(this.btnFilter);
            this.Controls.Add(this.txtbFilterSuche);
            this.Controls.Add(this.lbElemTyp);
            this.Controls.Add(this.cbElementTyp);
            this.Controls.Add(this.cbVariable2);
            this.Controls.Add(this.lblVariable2);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.chkKonstanten);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblVariable1);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.cbTyp);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "FrmSelectGraph";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectGraph_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		

		#endregion

        /// <summary>
        /// Owns toolTip1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Button btnShow;
        private Button btnAbort;
        private Label lblVariable1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblDateiname;
        private CheckBox chkKonstanten;
        private Button btnHelp;
        private Label lblVariable2;
        private ComboBox cbVariable2;
        private ComboBox cbElementTyp;
        private Label lbElemTyp;
        private TextBox txtbFilterSuche;
        private Button btnFilter;
        private Button btnFilterEntf;
        private ListBox listbVariable1;
        private ToolTip toolTip1;
        private Panel pnlPlatzhalterGraph;
        private Label lbGanglinientitel;
        private Panel panel1;
        private Label lbGruppen;
        private ComboBox cbGruppe;
    }
}
