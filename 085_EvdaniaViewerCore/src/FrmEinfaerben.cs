/*
 * A dialog for colouring the network view. The user picks Knoten, Kante or Gruppe mode, edits
 * colour rules in a grid bound to a DataTable, and then applies, resets, saves, deletes or imports
 * those rules. The constructor loads the Kante and Knoten definition lists and the group names
 * once, chooses the starting radio button, and fills the grid and both combo boxes. After that,
 * every radio change rebuilds the table and the combos through a single shared handler. The field
 * liste is index-aligned with cbWas, and every handler that reads cbWas.SelectedIndex depends on
 * that alignment. Saved colourings are loaded through abfrage, while applying and resetting go
 * through NetzEinfaerben.
 */
namespace Evdania.Viewer.Core
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
	using C1.Win.TrueDBGrid;
	using Evdania.Coloring;
	using Evdania.Extran.Data.DataObjects;
	using Evdania.Gui.Controls;
	using Evdania.Gui.Forms;
	using Evdania.Viewer.Core.Coloring;
	using Evdania.Viewer.Core.Properties;

	#endregion

    // begin-snippet: Code_Btb_FrmEinfaerben
    public class FrmEinfaerben : FrmStandardFensterBasis
    {
        #region Private Fields ----------------------------------------------------

        // Bereich der Fensterelemente *********************

        private System.ComponentModel.IContainer components;

        private C1TrueDBGrid grid;

        private Panel panel1;
        private ComboBox cbWas;
        private RadioButton rbKante;
        private RadioButton rbKnoten;
        private Panel panel2;
        private Button btnReset;
        private Button btnOk;
        private Button btnHelp;
        private ComboBox cbGespeichert;
        private Button btnClose;
        private Label lbKriterium;
        private Label lbVordef;
        private RadioButton rbGruppe;
        private C1TrueDBDropdown dropDownGruppe;
        private Button btnAssistent;
        private Label label1;
        private TextBox txtStatistik;
        private Button btnStatistik;
        private Button btnSaveEinfaerbung;
        private Button btnDeleteEinfaerbung;
        private Button btnImportEinfaerbungen;

        // Bereich Lokale Variable und Eigenschaftsfelder ******

        private System.Data.DataTable table = new System.Data.DataTable();

        /// <summary>
        /// Kante definitions from NetzEinfaerben; an empty list disables rbKante.
        /// </summary>
        private List<XmlNode> listeKante;

        /// <summary>
        /// Knoten definitions from NetzEinfaerben; an empty list disables rbKnoten.
        /// </summary>
        private List<XmlNode> listeKnoten;

        /// <summary>
        /// Group names from the current database; they fill the group drop-down, and an empty list
        /// disables rbGruppe.
        /// </summary>
        private List<String> listeGruppen;

        /// <summary>
        /// Points at either listeKante or listeKnoten (it is not a copy), so item i of cbWas is
        /// always liste[i] as long as FillWas ran last.
        /// </summary>
        private List<XmlNode> liste;  // ist einfacher zu handeln

        /// <summary>
        /// Saved colourings of the current object type that survived the InvisibleKlassen filter.
        /// Entry i is shown at cbGespeichert index i + 1, because index 0 holds the placeholder.
        /// </summary>
        private List<XmlNode> listeEinfaerbungen;

        /// <summary>
        /// Decides the starting radio button: when Knoten has a standard colouring, the dialog
        /// opens on Knoten rather than Kante.
        /// </summary>
        private bool knotenHatStandardEinfaerbung;

        private bool kanteHatStandardEinfaerbung;

        /// <summary>
        /// Set while cbGespeichert drives cbWas, so cbWas_SelectedIndexChanged does not reset
        /// cbGespeichert back to its placeholder.
        /// </summary>
        private bool isIdxInternChanged = false;

        /// <summary>
        /// Reads, updates, removes and imports the stored colour rules for the current database.
        /// </summary>
        private EinfaerbungAbfrage abfrage;

        #endregion

        #region Konstruktoren und Destruktoren ------------------------------------

        public FrmEinfaerben()
        {
            // Without a Netzansicht the constructor returns before InitializeComponent, so no
            // controls or lists are created.
            if (ViewerManager.Manager.Netzansicht == null)
            {
                return;
            }

            //
            // Erforderliche Unterstützung für den Windows Form-Designer
            //
            InitializeComponent();

            liste = new List<XmlNode>();
            listeEinfaerbungen = new List<XmlNode>();

            // Appends the current database's Basename to the caption.
            this.Text += " - " + ViewerManager.Manager.AktuelleDatenbank.Basename;

            this.listeKante = NetzEinfaerben.GetListeKantendefinition();
            this.listeKnoten = NetzEinfaerben.GetListeKnotendefinition();
            this.listeGruppen = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetList();
            this.knotenHatStandardEinfaerbung =
                NetzEinfaerben.KnotenHatStandardeinfaerbung();
            this.kanteHatStandardEinfaerbung =
                NetzEinfaerben.KanteHatStandardeinfaerbung();

            // abfrage is bound to the database that is current when the dialog opens.
            abfrage = new ViewerEinfaerbungAbfrage(ViewerManager.Manager.AktuelleDatenbank);

            // Each mode is selectable only when it has something to colour.
            rbKante.Enabled = (this.listeKante.Count > 0);
            rbKnoten.Enabled = (this.listeKnoten.Count > 0);
            rbGruppe.Enabled = (this.listeGruppen.Count > 0);

            // Starting mode: Kante when available and Knoten has no standard colouring; otherwise
            // Knoten if available; otherwise Kante. Gruppe is never preselected. Setting Checked
            // here already fires rbKnoten_CheckedChanged, and the calls below then rebuild
            // everything once more.
            if (rbKante.Enabled == true
                && this.knotenHatStandardEinfaerbung == false)
            {
                rbKante.Checked = true;
            }
            else if (rbKnoten.Enabled)
            {
                rbKnoten.Checked = true;
            }
            else if (rbKante.Enabled)
            {
                rbKante.Checked = true;
            }

            // PrepareGrid must run first, because the combo handlers triggered by FillGespeichert
            // and FillWas read and fill table.
            PrepareGrid();
            FillGespeichert();
            FillWas();
        }

        #endregion

        #region Methods -----------------------------------------------------------

        // begin-snippet: Code_Btb_FrmEinfaerben_2_SetGridData
        public void PrepareGrid()
        {
            // Reset the table
            table = NetzEinfaerben.CreateTable(rbGruppe.Checked);

            // Define your data source for the grid
            grid.DataSource = table;

            // Reset the grid to clear any previous data/columns
            grid.Rebind(false);

            // Use a color picker as editor of the first column
            grid.Columns[0].Editor = new ColorPicker();

            // Allows to remove and add new data-rows
            grid.AllowAddNew = true;
            // FetchStyle on column 0 makes the grid raise FetchCellStyle, which paints each cell
            // with the colour it holds.
            grid.AllowDelete = true;

            // FetchCellStyle hinzugefügt
            grid.Splits[0].DisplayColumns[0].FetchStyle = true;

            // The locked, greyed column is index 3 for Knoten and Kante tables and index 2 for
            // group tables, since CreateTable builds a different layout for groups.
            int i = 3;
            if (rbGruppe.Checked == true)
            {
                i = 2;
            }

            // CheckBox Style hinzugefügt
            grid.Splits[0].DisplayColumns[i].Locked = true;
            grid.Splits[0].DisplayColumns[i].Style.BackColor = Color.LightGray;

            // Die Gruppe ist ein DropDown
            if (rbGruppe.Checked == true)
            {
                // Dem DropDown eine DataTable mit Gruppen hinzufügen
                DataTable tableItemTypes = new DataTable();

                // A single read-only string column named Name serves as both display and value
                // member, so the grid cell stores the group name itself.
                DataColumn column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                column.ColumnName = "Name";
                column.Caption = Resources.Gruppe;
                column.ReadOnly = true;

                tableItemTypes.Columns.Add(column);

                // Gruppen hinzufügen
                foreach (var gruppe in this.listeGruppen)
                {
                    var row = tableItemTypes.NewRow();
                    row[0] = gruppe;
                    tableItemTypes.Rows.Add(row);
                }

                // The drop-down is rebuilt from listeGruppen each time group mode is prepared.
                this.dropDownGruppe.DataSource = tableItemTypes;
                this.dropDownGruppe.DisplayMember = "Name";
                this.dropDownGruppe.ValueMember = "Name";
                this.dropDownGruppe.DisplayColumns[0].Width = 200;
                this.dropDownGruppe.Height = 200;
                this.dropDownGruppe.Width = 200;

                // Add the dropdown to the grid
                grid.Splits[0].DisplayColumns[1].DataColumn.DropDown = this.dropDownGruppe;

                // Column width follows the dropdown width
                grid.Splits[0].DisplayColumns[1].Width = this.dropDownGruppe.Width;
            }
        }

        // end-snippet

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refills cbWas from liste. In Gruppe mode neither branch runs, so liste keeps its
        /// previous contents.
        /// </summary>
        private void FillWas()
        {
            cbWas.Items.Clear();

            if (rbKnoten.Checked)
            {
                liste = listeKnoten;
            }
            else if (rbKante.Checked)
            {
                liste = listeKante;
            }

            foreach (XmlNode xmlNode in liste)
            {
                // Every definition node must carry a DisplayName attribute; a missing one throws
                // here.
                cbWas.Items.Add(xmlNode.SelectSingleNode("@DisplayName").Value);
            }

            // With an empty liste (neither node nor edge definitions) no criterion is selected.
            if (cbWas.Items.Count > 0)
            {
                // Selecting index 0 fires cbWas_SelectedIndexChanged, which loads that criterion's
                // rules into the table.
                cbWas.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Lists the saved colourings for the checked object type from the current mode's
        /// configuration. In Gruppe mode the list stays empty and the combo is hidden.
        /// </summary>
        private void FillGespeichert()
        {
            this.cbGespeichert.Items.Clear();

            this.listeEinfaerbungen.Clear();
            // A saved entry is dropped only when it names an InvisibleKlasse that the current mode
            // hides; entries without that attribute are always kept.
            var invKlassen = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.InvisibleKlassen;
            if (rbKnoten.Checked == true)
            {
                foreach (XmlNode xmlNode in
                    ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config
                                                        .SelectNodes(
                                   "/Viewdefinition/Einfaerbung[@Objekttyp=\"Knoten\"]"))
                {
                    // Invisible Klassen ausfiltern
                    if (xmlNode.SelectSingleNode("@InvisibleKlasse") == null
                        || invKlassen.Contains(xmlNode.SelectSingleNode("@InvisibleKlasse").Value) == false)
                    {
                        this.listeEinfaerbungen.Add(xmlNode);
                    }
                }
            }
            else if (rbKante.Checked == true)
            {
                foreach (XmlNode xmlNode in
                    ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config
                                                        .SelectNodes(
                                  "/Viewdefinition/Einfaerbung[@Objekttyp=\"Kante\"]"))
                {
                    // Invisible Klassen ausfiltern
                    if (xmlNode.SelectSingleNode("@InvisibleKlasse") == null
                        || invKlassen.Contains(xmlNode.SelectSingleNode("@InvisibleKlasse").Value) == false)
                    {
                        this.listeEinfaerbungen.Add(xmlNode);
                    }
                }
            }

            if (this.listeEinfaerbungen != null
                && this.listeEinfaerbungen.Count > 0)
            {
                // The placeholder occupies index 0, which is why
                // cbGespeichert_SelectedIndexChanged subtracts one.
                this.cbGespeichert.Items.Add("--- " + Resources.BitteSelektieren + " ---");
            }

            foreach (XmlNode xmlNode in this.listeEinfaerbungen)
            {
                this.cbGespeichert.Items.Add(xmlNode.SelectSingleNode("@DisplayName").Value);
            }

            bool visibleKomponenten = this.cbGespeichert.Items.Count > 0;
            this.cbGespeichert.Visible = visibleKomponenten;

            if (visibleKomponenten == true)
            {
                // Selecting the placeholder fires cbGespeichert_SelectedIndexChanged, which
                // ignores index 0.
                this.cbGespeichert.SelectedIndex = 0;
            }

            this.lbVordef.Visible = visibleKomponenten;
        }

        /// <summary>
        /// Shared CheckedChanged handler for all three radio buttons, so it can run for the button
        /// losing the check as well as for the one gaining it.
        /// </summary>
        private void rbKnoten_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons stay disabled until cbWas_SelectedIndexChanged finds a Statistik child
            // on the selected criterion.
            this.btnAssistent.Enabled = false;
            this.btnStatistik.Enabled = false;

            if (rbGruppe.Checked == true)
            {
                this.cbGespeichert.Visible = false;
                this.lbVordef.Visible = false;
                cbWas.Visible = false;
                this.lbKriterium.Visible = false;
            }
            else
            {
                cbWas.Visible = true;
                this.lbKriterium.Visible = true;
                cbWas.Enabled = true;
            }

            // The table is rebuilt for every mode, because group tables have a different column
            // layout.
            PrepareGrid();

            // Group mode has no criterion or saved colourings, so both combos keep their old items
            // while hidden.
            if (!rbGruppe.Checked)
            {
                FillGespeichert();
                FillWas();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without an open database the dialog just closes.
            if (ViewerManager.Manager.AktuelleDatenbank.DB == null)
            {
                Close();
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Group mode colours from the table alone. Otherwise the criterion node at the cbWas
            // index, together with the table, drives Einfaerben, and rbKnoten.Checked selects
            // Knoten over Kante.
            if (rbGruppe.Checked)
            {
                NetzEinfaerben.GruppeEinfaerben(table);
            }
            else
            {
                NetzEinfaerben.Einfaerben(liste[cbWas.SelectedIndex], table,
                                          rbKnoten.Checked);
            }

            this.Cursor = Cursors.Default;
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            if (ViewerManager.Manager.AktuelleDatenbank.DB == null)
            {
                Close();
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // Resets the colouring of the whole current database, regardless of the selected mode
            // or grid contents.
            NetzEinfaerben.Reset(ViewerManager.Manager.AktuelleDatenbank);

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Column 0 holds Color values written by the ColorPicker editor. A null or empty value
        /// keeps the default style, and anything else is cast to Color as the cell background.
        /// </summary>
        private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            if (e.Col == 0)
            {
                object o = grid.Columns[e.Col].CellValue(e.Row);
                if (o != null && o.ToString().Length > 0)
                {
                    e.CellStyle.BackColor = (Color)o;
                }
            }
        }

        private void grid_AfterColUpdate(object sender, ColEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                // Repaints the edited colour cell at once, so FetchCellStyle shows the new colour.
                grid.Columns[e.ColIndex].RefreshCell();
            }
        }

        /// <summary>
        ///     Fehlerbehandlung Grid
        /// </summary>
        private void grid_Error(object sender, ErrorEventArgs e)
        {
            // While focus is on btnClose, grid errors are marked handled and continued without a
            // message, so a pending invalid edit does not put a dialog in front of closing.
            if (this.ActiveControl != btnClose)
            {
                MessageBox.Show(e.Exception.Message);
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
                e.Continue = true;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the Einfaerben topic of the help file.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.Einfaerben);
        }

        private void cbWas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for user selections and for index changes made by FillWas or
            // cbGespeichert_SelectedIndexChanged.
            XmlNode xmlNode = liste[cbWas.SelectedIndex];

            // A manual criterion change drops the saved selection back to the placeholder. An
            // internal change keeps the chosen saved entry.
            if (this.cbGespeichert.Visible
                && this.isIdxInternChanged == false && this.cbGespeichert.Items.Count > 0)
            {
                this.cbGespeichert.SelectedIndex = 0;
            }

            // Assistant and statistics are offered only for criteria with a Statistik child
            // element.
            if (xmlNode.SelectSingleNode("Statistik") != null)
            {
                this.btnAssistent.Enabled = true;
            }
            else
            {
                btnAssistent.Enabled = false;
            }

            this.btnStatistik.Enabled = btnAssistent.Enabled;

            // Reloads the table, which discards any unsaved grid edits.
            ReadEinfaerbungenInTable(xmlNode);
        }

        private void cbGespeichert_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder and does nothing.
            if (cbGespeichert.SelectedIndex > 0)
            {
                // Example: combo index 2 maps to listeEinfaerbungen[1].
                XmlNode xmlNode = listeEinfaerbungen[cbGespeichert.SelectedIndex - 1];
                string internerName = xmlNode.SelectSingleNode("@InternerName").Value;
                if (rbKnoten.Checked == true)
                {
                    this.liste = listeKnoten;
                }
                else
                {
                    this.liste = listeKante;
                }

                // Linear search for the definition whose non-empty InternerName equals the saved
                // entry's. If it is found at position 3, cbWas is moved to 3.
                int index = 0;
                foreach (XmlNode node in liste)
                {
                    XmlNode idName = node.SelectSingleNode("@InternerName");
                    if (idName != null && string.IsNullOrEmpty(idName.Value) == false && idName.Value == internerName)
                    {
                        break;
                    }

                    index++;
                }

                // No matching definition leaves index equal to liste.Count, so the handler returns
                // without touching cbWas or the table.
                if (index >= liste.Count)
                {
                    return;
                }

                if (cbWas.SelectedIndex != index)
                {
                    // Changing cbWas here clears the table and reloads it for the matching
                    // criterion, which is why AddEinfaerbung runs afterwards.
                    this.isIdxInternChanged = true;
                    cbWas.SelectedIndex = index;
                    this.isIdxInternChanged = false;
                }

                NetzEinfaerben.AddEinfaerbung(xmlNode, table);
            }
        }

        private void btnAssistent_Click(object sender, EventArgs e)
        {
            XmlNode xmlNode = liste[cbWas.SelectedIndex];
            // The assistant works directly on the shared table and writes into txtStatistik.
            EinfaerbenAssistentManager assistent = new EinfaerbenAssistentManager(this.txtStatistik, this.table, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB);
            assistent.ShowDialog(false);
        }

        /// <summary>
        /// Clears the table and statistics, then loads the stored rules for one criterion.
        /// </summary>
        private void ReadEinfaerbungenInTable(XmlNode xmlNode)
        {
            // Bereinige die Einfärbetabelle bei Änderungen.
            table.Clear();
            txtStatistik.Clear();

            // The first child holds the criterion's query text. Its parameters @1 and @2 decide
            // whether columns 1 and 2 must be filled. For example, a query containing only @1
            // makes column 1 required and leaves column 2 nullable.
            String sqlWithParameter = xmlNode.FirstChild.InnerText;
            table.Columns[1].AllowDBNull = !sqlWithParameter.Contains("@1");
            if (table.Columns.Count >= 2)
            {
                table.Columns[2].AllowDBNull = !sqlWithParameter.Contains("@2");
            }

            Objecttype objtype;
            SpecifiedParameter specParam;
            string modus, internername;
            if (GetSelection(xmlNode, out modus, out objtype, out internername, out specParam)
            )
            {
                abfrage.ReadEinfaerbeBedingungen(modus, objtype, internername, specParam, table);
            }
        }

        /// <summary>
        /// Persists the current table rows as the rules for the criterion.
        /// </summary>
        private void UpdateEinfaerbungenFromTable(XmlNode xmlNode)
        {
            Objecttype objtype;
            SpecifiedParameter specParam;
            string modus, internername;
            if (this.GetSelection(xmlNode, out modus, out objtype, out internername, out specParam)
            )
            {
                abfrage.UpdateEinfaerbung(modus, objtype, internername, specParam, table);
            }
        }

        /// <summary>
        /// Removes the stored rules for the criterion; only the selection is passed, not the table.
        /// </summary>
        private void RemoveEinfaerbungen(XmlNode xmlNode)
        {
            Objecttype objtype;
            SpecifiedParameter specParam;
            string modus, internername;
            if (this.GetSelection(xmlNode, out modus, out objtype, out internername, out specParam)
            )
            {
                abfrage.RemoveEinfaerbung(modus, objtype, internername);
            }
        }

        private bool GetSelection(XmlNode xmlNode, out string modus, out Objecttype objtype, out string internername,
                                  out SpecifiedParameter specParam)
        {
            bool result = false;
            modus = "BESTAND"; // Default

            if (this.rbGruppe.Checked == true)
            {
                objtype = Objecttype.Gruppe;
                specParam = SpecifiedParameter.NO_PARAM;
            }
            else
            {
                if (rbKnoten.Checked)
                {
                    objtype = Objecttype.Knoten;
                }
                else
                {
                    objtype = Objecttype.Kante;
                }

                // Only @2 is checked, so a query with just @1 counts as SINGLE.
                if (xmlNode.FirstChild.InnerText.Contains(
                    "@2") == true)
                {
                    specParam = SpecifiedParameter.FROM_TO;
                }
                else
                {
                    specParam = SpecifiedParameter.SINGLE;
                }
            }

            // The name comes from InternerName, falling back to DisplayName. When both are missing
            // the result is false, and callers skip the abfrage call.
            XmlNode m = xmlNode.SelectSingleNode("@InternerName");
            if (m != null)
            {
                result = true;
                internername = m.Value;
            }
            else
            {
                m = xmlNode.SelectSingleNode("@DisplayName");

                if (m != null)
                {
                    result = true;
                    internername = m.Value;
                }
                else
                {
                    internername = string.Empty;
                }
            }

            return result;
        }

        private void btnStatistik_Click(object sender, EventArgs e)
        {
            // Same assistant as btnAssistent_Click, but it only writes statistics into
            // txtStatistik.
            XmlNode xmlNode = liste[cbWas.SelectedIndex];
            EinfaerbenAssistentManager assistent = new EinfaerbenAssistentManager(this.txtStatistik, this.table, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB);
            assistent.ShowStatistik();
        }

        private void btnDeleteEinfaerbung_Click(object sender, EventArgs e)
        {
            // Bereinige die Einfärbetabelle bei Änderungen.
            table.Clear();
            txtStatistik.Clear();

            // Grid and statistics are cleared before the stored rules for the selected criterion
            // are removed.
            XmlNode xmlNode = liste[cbWas.SelectedIndex];
            if (xmlNode != null)
            {
                this.RemoveEinfaerbungen(xmlNode);
            }
        }

        private void btnSaveEinfaerbung_Click(object sender, EventArgs e)
        {
            // Saves whatever rows the grid table currently holds for the selected criterion.
            XmlNode xmlNode = liste[cbWas.SelectedIndex];
            if (xmlNode != null)
            {
                this.UpdateEinfaerbungenFromTable(xmlNode);
            }
        }
        
        private void btnImportEinfaerbungen_Click(object sender, EventArgs e)
        {
            // The import dialog is modal and shares abfrage, so imported rules go to the same
            // database.
            FrmEinfaerbenImport frmEinfaerbenImport = new FrmEinfaerbenImport(abfrage);
            frmEinfaerbenImport.ShowDialog();

            // Tabelle aktualisieren
            if (frmEinfaerbenImport.ImportErfolgreich && cbWas.SelectedIndex != -1)
            {
                // The table is reloaded only after a successful import and only while a criterion
                // is selected, since an index of -1 would fail on liste.
                ReadEinfaerbungenInTable(liste[cbWas.SelectedIndex]);
            }
        }

        #endregion
        
        #region Windows Form Designer generated code -------------------------------

        /// <summary>
        ///     Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required Designer Methode - nicht verändern.
        /// Setzt die Werte sämtlicher Formularkomponenten.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (FrmEinfaerben));
            C1.Win.TrueDBGrid.Style style5 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style6 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style1 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style2 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style3 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style4 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style7 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style8 = new C1.Win.TrueDBGrid.Style();
            this.grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnStatistik = new System.Windows.Forms.Button();
            this.btnAssistent = new System.Windows.Forms.Button();
            this.rbGruppe = new System.Windows.Forms.RadioButton();
            this.lbKriterium = new System.Windows.Forms.Label();
            this.lbVordef = new System.Windows.Forms.Label();
            this.cbGespeichert = new System.Windows.Forms.ComboBox();
            this.cbWas = new System.Windows.Forms.ComboBox();
            this.rbKante = new System.Windows.Forms.RadioButton();
            this.rbKnoten = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnImportEinfaerbungen = new System.Windows.Forms.Button();
            this.btnSaveEinfaerbung = new System.Windows.Forms.Button();
            this.btnDeleteEinfaerbung = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
            this.label1 = new System.Windows.Forms.Label();
            this.txtStatistik = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize) (this.grid)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.dropDownGruppe)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image) (resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75;
            this.grid.PrintInfo.PageSettings =
                ((System.Drawing.Printing.PageSettings) (resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
            this.grid.FetchCellStyle += new C1.Win.TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
            this.grid.Error += new C1.Win.TrueDBGrid.ErrorEventHandler(this.grid_Error);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnStatistik);
            this.panel1.Controls.Add(this.btnAssistent);
            this.panel1.Controls.Add(this.rbGruppe);
            this.panel1.Controls.Add(this.lbKriterium);
            this.panel1.Controls.Add(this.lbVordef);
            this.panel1.Controls.Add(this.cbGespeichert);
            this.panel1.Controls.Add(this.cbWas);
            this.panel1.Controls.Add(this.rbKante);
            this.panel1.Controls.Add(this.rbKnoten);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnStatistik
            // 
            resources.ApplyResources(this.btnStatistik, "btnStatistik");
            this.btnStatistik.Name = "btnStatistik";
            this.btnStatistik.UseVisualStyleBackColor = true;
            this.btnStatistik.Click += new System.EventHandler(this.btnStatistik_Click);
            // 
            // btnAssistent
            // 
            resources.ApplyResources(this.btnAssistent, "btnAssistent");
            this.btnAssistent.Name = "btnAssistent";
            this.btnAssistent.UseVisualStyleBackColor = true;
            this.btnAssistent.Click += new System.EventHandler(this.btnAssistent_Click);
            // 
            // rbGruppe
            // 
            resources.ApplyResources(this.rbGruppe, "rbGruppe");
            this.rbGruppe.Name = "rbGruppe";
            this.rbGruppe.TabStop = true;
            this.rbGruppe.UseVisualStyleBackColor = true;
            this.rbGruppe.CheckedChanged += new System.EventHandler(this.rbKnoten_CheckedChanged);
            // 
            // lbKriterium
            // 
            resources.ApplyResources(this.lbKriterium, "lbKriterium");
            this.lbKriterium.Name = "lbKriterium";
            // 
            // lbVordef
            // 
            resources.ApplyResources(this.lbVordef, "lbVordef");
            this.lbVordef.Name = "lbVordef";
            // 
            // cbGespeichert
            // 
            this.cbGespeichert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGespeichert.FormattingEnabled = true;
            resources.ApplyResources(this.cbGespeichert, "cbGespeichert");
            this.cbGespeichert.Name = "cbGespeichert";
            this.cbGespeichert.SelectedIndexChanged += new System.EventHandler(this.cbGespeichert_SelectedIndexChanged);
            // 
            // cbWas
            // 
            this.cbWas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWas.FormattingEnabled = true;
            resources.ApplyResources(this.cbWas, "cbWas");
            this.cbWas.Name = "cbWas";
            this.cbWas.SelectedIndexChanged += new System.EventHandler(this.cbWas_SelectedIndexChanged);
            // 
            // rbKante
            // 
            resources.ApplyResources(this.rbKante, "rbKante");
            this.rbKante.Name = "rbKante";
            this.rbKante.TabStop = true;
            this.rbKante.UseVisualStyleBackColor = true;
            this.rbKante.CheckedChanged += new System.EventHandler(this.rbKnoten_CheckedChanged);
            // 
            // rbKnoten
            // 
            resources.ApplyResources(this.rbKnoten, "rbKnoten");
            this.rbKnoten.Name = "rbKnoten";
            this.rbKnoten.TabStop = true;
            this.rbKnoten.UseVisualStyleBackColor = true;
            this.rbKnoten.CheckedChanged += new System.EventHandler(this.rbKnoten_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnImportEinfaerbungen);
            this.panel2.Controls.Add(this.btnSaveEinfaerbung);
            this.panel2.Controls.Add(this.btnDeleteEinfaerbung);
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Controls.Add(this.btnReset);
            this.panel2.Controls.Add(this.btnOk);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnImportEinfaerbungen
            // 
            resources.ApplyResources(this.btnImportEinfaerbungen, "btnImportEinfaerbungen");
            this.btnImportEinfaerbungen.Name = "btnImportEinfaerbungen";
            this.btnImportEinfaerbungen.UseVisualStyleBackColor = true;
            this.btnImportEinfaerbungen.Click += new System.EventHandler(this.btnImportEinfaerbungen_Click);
            // 
            // btnSaveEinfaerbung
            // 
            resources.ApplyResources(this.btnSaveEinfaerbung, "btnSaveEinfaerbung");
            this.btnSaveEinfaerbung.Name = "btnSaveEinfaerbung";
            this.btnSaveEinfaerbung.UseVisualStyleBackColor = true;
            this.btnSaveEinfaerbung.Click += new System.EventHandler(this.btnSaveEinfaerbung_Click);
            // 
            // btnDeleteEinfaerbung
            // 
            resources.ApplyResources(this.btnDeleteEinfaerbung, "btnDeleteEinfaerbung");
            this.btnDeleteEinfaerbung.Name = "btnDeleteEinfaerbung";
            this.btnDeleteEinfaerbung.UseVisualStyleBackColor = true;
            this.btnDeleteEinfaerbung.Click += new System.EventHandler(this.btnDeleteEinfaerbung_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dropDownGruppe
            // 
            this.dropDownGruppe.AllowColMove = false;
            this.dropDownGruppe.AllowColSelect = false;
            resources.ApplyResources(this.dropDownGruppe, "dropDownGruppe");
            this.dropDownGruppe.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.IndividualRows;
            this.dropDownGruppe.AlternatingRows = false;
            this.dropDownGruppe.CaptionStyle = style5;
            this.dropDownGruppe.ColumnCaptionHeight = 17;
            this.dropDownGruppe.ColumnFooterHeight = 17;
            this.dropDownGruppe.ColumnHeaders = false;
            this.dropDownGruppe.DropdownWidth = C1.Win.TrueDBGrid.DropdownWidthEnum.TableWidth;
            this.dropDownGruppe.EvenRowStyle = style6;
            this.dropDownGruppe.FetchRowStyles = false;
            this.dropDownGruppe.FooterStyle = style1;
            this.dropDownGruppe.HeadingStyle = style2;
            this.dropDownGruppe.HighLightRowStyle = style3;
            this.dropDownGruppe.Images.Add(((System.Drawing.Image) (resources.GetObject("dropDownGruppe.Images"))));
            this.dropDownGruppe.Name = "dropDownGruppe";
            this.dropDownGruppe.OddRowStyle = style4;
            this.dropDownGruppe.RecordSelectorStyle = style7;
            this.dropDownGruppe.RowDivider.Color = ((System.Drawing.Color) (resources.GetObject("resource.Color")));
            this.dropDownGruppe.RowDivider.Style = ((C1.Win.TrueDBGrid.LineStyleEnum) (resources.GetObject("resource.Style")));
            this.dropDownGruppe.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.dropDownGruppe.ScrollTips = false;
            this.dropDownGruppe.Style = style8;
            this.dropDownGruppe.PropBag = resources.GetString("dropDownGruppe.PropBag");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtStatistik
            // 
            resources.ApplyResources(this.txtStatistik, "txtStatistik");
            this.txtStatistik.Name = "txtStatistik";
            this.txtStatistik.ReadOnly = true;
            // 
            // FrmEinfaerben
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtStatistik);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dropDownGruppe);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmEinfaerben";
            ((System.ComponentModel.ISupportInitialize) (this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.dropDownGruppe)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    // end-snippet    

    #region Private Types -----------------------------------------------------
        /// <summary>
        /// Aufzählung der möglichen von Standard abweichenden Zeigermodi.
        /// </summary>
        public enum ESuspendedViewTool
        {
            /// <summary>
            /// Zeiger bewegt sich (standardmäßig).
            /// </summary>
            None,
            /// <summary>
            /// Zeiger zur Verschiebung des Netzes.
            /// </summary>
            Pan,
            /// <summary>
            /// Zeiger zur Vergrößerung des Netzes.
            /// </summary>
            Zoom,
        }
        #endregion
}
