/*
 * Shows a table from the active database A next to the same table from a comparison database B in
 * a grid and marks where they differ. FillDataTable lets the base class load the A rows and picks
 * the key column from the table configuration. It then reads the B rows, appends them together
 * with the flag columns, and calls CreateVergleichsDataTable to pair rows by key and rebuild the
 * table in display order. The flag columns carry the state the rest reads: FlagVergl tells A from
 * B, FlagNew marks rows found in one database only, and FlagDiffs lists the indexes of differing
 * columns on the B row. The Load handler, the style handlers, the column hiding, the group
 * creation and the printed report all filter or style on these flags.
 */
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Darstellung einer Tabelle im Grid (Netzkorrekt, Allgemeine Daten, etc.)
    /// </summary>
    public partial class FrmShowTableVergleich : FrmShowTable
    {
        #region Felder

        /// <summary>
        /// Comparison settings: the comparison database B (dbVergleich), group and grid filters,
        /// column visibility and order, null handling and the display mode that decides which rows
        /// are kept. The Load handler, FillDataTable, the row comparison and the footer all read
        /// from it.
        /// </summary>
        private TableVergleichWrapper wrapper = null;

        /// <summary>
        /// Active database A. Its rows come from the base class fill, and it receives groups and
        /// subtable queries alongside B.
        /// </summary>
        private DatenbankManager aktDatenbank = null;

        /// <summary>
        /// Name of the column whose value pairs an A row with its B row. It is reset and determined
        /// anew on each FillDataTable and usually stays null for SingleRow tables. When no key is
        /// found, CreateVergleichsDataTable shows a warning instead of pairing.
        /// </summary>
        private string pKeySpalte = null;

        /// <summary>
        /// Gibt an, ob die angezeigte Tabelle je Datenbank nur einen Datensatz enthaelt (Attribut SingleRow der Tabellenkonfiguration).
        /// </summary>
        private bool isSingleRowTab = false;
        
        /// <summary>
        /// Optional predicate from the first full constructor; a column for which it returns true
        /// is left out of the value comparison. The reader constructor leaves it null, and then it
        /// skips no column.
        /// </summary>
        private Func<string, bool> isDepColumn;

        /// <summary>
        /// True only when MitUntertabelle is set and the table configuration has at least one
        /// Untertabelle node. It is set in FillDataTable and read afterwards by the flag column
        /// setup, the subtable queries and the Load handler.
        /// </summary>
        private bool doUntertabelleVergleich = false;

        /// <summary>
        /// Untertabelle nodes of the table configuration, each read for its ForeignKey and SQL
        /// attributes by GetVergleichUntertabellen for every paired row.
        /// </summary>
        private System.Xml.XmlNodeList xmlNodesUntertabelleVergleich = null;

        /// <summary>
        /// Boolean flag column: false on rows of A, true on rows of B. The grid shows it as the
        /// database column, with the values translated to A and B.
        /// </summary>
        private static string ColNameFlagVgl = "FlagVergl";

        /// <summary>
        /// Boolean flag column set to true on a row that has no partner with the same key in the
        /// other database.
        /// </summary>
        private static string ColNameFlagNew = "FlagNew";

        /// <summary>
        /// String column on the B row of a differing pair. It lists the table indexes of the
        /// differing columns separated by semicolons, for example 3;7, and stays empty when the
        /// values match.
        /// </summary>
        private static string ColNameFlagDiffs = "FlagDiffs";

        /// <summary>
        /// String column added only for subtable comparison; it holds the resource text for equal
        /// or differing subtables.
        /// </summary>
        private static string ColNameFlagUntertabelleDiff = "FlagUntertabelleDiff";

        #endregion Felder

        #region Eigenschaften

        /// <summary>
        /// Exposes the inherited table manager, which supplies the configuration XML, the column
        /// settings, the object type and the window title used throughout the comparison.
        /// </summary>
        public EvdaniaTableManager TableManager
        {
            get { return tableManager; }
        }

        /// <summary>
        /// When true, the comparison picks its columns by the model-compare visibility rule instead
        /// of the configured column visibility.
        /// </summary>
        public bool NurStammdaten { get; set; }

        /// <summary>
        /// Gibt an bzw. legt fest, ob unterhalb der eigentlichen Tabelle noch eine untergeordnete Tabelle angezeigt wird.
        /// </summary>
        public bool MitUntertabelle { get; set; }

        /// <summary>
        /// Gibt an bzw. legt fest, ob im Vergleich nur Spalten mit tatsaechlichen Abweichung angezeigt werden sollen.
        /// </summary>
        public bool OnlyShowChangedColumns { get; set; }

        #endregion Eigenschaften

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmShowTableVergleich()
        {
            // Only initializes the designer components; no databases or wrapper are set here.
            InitializeComponent();
            NurStammdaten = false;

        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="datenbank">aktive Datenbank</param>
        /// <param name="settingsVerglTabelle">Einstellungen der Vergleichstabelle</param>
        /// <param name="isDepColumn">Prueft, ob eine Spalte beim Vergleich uebergangen wird</param>
        public FrmShowTableVergleich(DatenbankManager datenbank, TableVergleichWrapper settingsVerglTabelle, string text, string title, ViewModus mode, string was, string dateiname, Func<string, bool> isDepColumn)
            : base(datenbank, text, title, mode, was,"")//ID-Spalte für Binären Vergleich löschen, geht nicht, da Job getriggert wird, welcher eine Menge Ressourcen verbraucht.
        {
            // tableManager is read only after the base constructor has run, when the window title
            // is extended with its Fenstertitel. Aggregate values are turned off for the
            // comparison view.
            InitializeComponent();
            NurStammdaten = false;
            MitUntertabelle = false;
            this.isDepColumn = isDepColumn;
            aktDatenbank = datenbank;
            wrapper = settingsVerglTabelle;
            showAggregateValues = false;
            this.Text += ": " + tableManager.Fenstertitel;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="datenbank">Datenbank</param>
        /// <param name="settingsVerglTabelle">Einstellungen der Vergleichstabelle</param>
        /// <param name="reader">Reader, wenn bereits erzeugt</param>
        /// <param name="text">Ueberschrift</param>
        /// <param name="title">Tabellenfensterueberschrift</param>
        /// <param name="mode">Darstellungsmodus des Formulars</param>
        /// <param name="was">diskriptiver String für den temporären Tabellennamen</param>
        public FrmShowTableVergleich(DatenbankManager datenbank, TableVergleichWrapper settingsVerglTabelle, DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
            : base(datenbank, reader, text, title, mode, was, "")//ID-Spalte für Binären Vergleich löschen, geht nicht, da Job getriggert wird, welcher eine Menge Ressourcen verbraucht.
        {
            // Same setup as the other full constructor, but with an existing reader and without a
            // column-skip predicate. MitUntertabelle keeps its default false unless set later.
            InitializeComponent();
            NurStammdaten = false;
            aktDatenbank = datenbank;
            wrapper = settingsVerglTabelle;
            showAggregateValues = false;
            this.Text += ": " + tableManager.Fenstertitel;
        }

        /// <summary>
        /// Configures the grid after the flag columns exist, and the order of the steps matters.
        /// The group filter is set first and is replaced by the wrapper's grid filter when doFilter
        /// applies. The layout is saved only after the flag and subtable columns are set up, so
        /// ResetGridLayout returns to that state.
        /// </summary>
        private void FrmShowTableVergleich_Load(object sender, EventArgs e)
        {
            // The entries for opening another comparison are hidden, while the
            // only-changed-columns and report entries are shown.
            mnuVerglTabelle.Visible = false;
            btnVerglTabelle.Visible = false;
            mnuOnlyShowChangedColumns.Visible = true;   //die Anzeige der Menüpunkte übernimmt i.d.R. die jew. abgeleitete Klasse
            mnuVergleichsberichtDrucken.Visible = true;

            if (wrapper != null &&
                    !String.IsNullOrEmpty(wrapper.gruppenFilter))
            {
                // The group row filter is built from the comparison database, the group settings,
                // the table's name column and the object type.
                string namenSpalte = tableManager.GetNameColumn();
                table.DefaultView.RowFilter = EvdaniaTableManager.GruppenFilterErzeugen(wrapper.dbVergleich,
                    wrapper.gruppenFilter, namenSpalte, Objekttyp, wrapper.ignoreGruppe);
            }

            // Filtering, sorting and alternating rows are turned off, so the A and B rows of a
            // pair stay adjacent in the order CreateVergleichsDataTable produced. FetchRowStyles
            // enables grid_FetchRowStyle.
            grid.AllowFilter = false;
            grid.FilterBar = false;
            grid.AllowSort = false;
            grid.AlternatingRows = false;
			grid.FetchRowStyles = true;

            if (wrapper.colsVisibility != null && wrapper.colsVisibility.Count > 0)
            {
                foreach (KeyValuePair<string, bool> colVis in wrapper.colsVisibility)
                {
                    // Applies the per-column visibility stored in the comparison settings,
                    // addressing each display column by name.
                    grid.Splits[0].DisplayColumns[colVis.Key].Visible = colVis.Value;
                }
            }

            // The flag column is always shown. With Translate on, the stored boolean is displayed
            // as A for false and B for true, so each row shows which database it comes from.
            C1.Win.TrueDBGrid.C1DisplayColumn colVgl = grid.Splits[0].DisplayColumns[ColNameFlagVgl];
            colVgl.Visible = true;
            colVgl.DataColumn.Caption = Properties.Resources.Datenbank;
            colVgl.DataColumn.ValueItems.Presentation = C1.Win.TrueDBGrid.PresentationEnum.Normal;
            colVgl.DataColumn.ValueItems.Translate = true;
            colVgl.DataColumn.ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("False", "A"));
            colVgl.DataColumn.ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("True", "B"));

            // The subtable column exists only when FillDataTable added it, which it does only
            // under the same flag.
            if (doUntertabelleVergleich)
            {
                C1.Win.TrueDBGrid.C1DisplayColumn colUntertabVergl = grid.Splits[0].DisplayColumns[ColNameFlagUntertabelleDiff];
                colUntertabVergl.Visible = true;
                colUntertabVergl.DataColumn.Caption = Properties.Resources.Abweichung_Untertabelle;
                colUntertabVergl.DataColumn.ValueItems.Presentation = C1.Win.TrueDBGrid.PresentationEnum.Normal;
            }

			HelperClassGeneral.SaveFileGridLayout(grid, uniqueFenstername);

            // RowFilter holds a single expression, so this replaces any group filter set above.
            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                table.DefaultView.RowFilter = wrapper.gridFilter;
            }

            mnuVergleichgruppenErzeugen.Visible = true;
			// Groups need a known object type, because CreateGruppe passes TableManager.Objekttyp
			// on.
			mnuVergleichgruppenErzeugen.Enabled = TableManager.Objekttyp != null &&
				TableManager.Objekttyp != "Undefiniert";

            // Mirrors the OnlyShowChangedColumns property into the menu entry.
            mnuOnlyShowChangedColumns.Checked = OnlyShowChangedColumns;
        }

        #endregion Konstruktoren

        #region Methoden

        /// <summary>
        /// Gibt an, ob das zu dieser Klasse gehoerende Datafenster anzuzeigende Records enthaelt.
        /// </summary>
        /// <returns>True, wenn anzuzeigende Datensaetze vorhanden</returns>
        public bool HasRecords()
        {
            // Returns true when the grid is not bound to a DataTable. Otherwise it counts the rows
            // left in the default view, so rows hidden by RowFilter do not count.
            DataTable dt = grid.DataSource as DataTable;
            return dt == null || dt.DefaultView.Count > 0;
        }

        /// <summary>
        /// Erstellt die angegebene Viewergruppe.
        /// </summary>
        /// <param name="gruppe"></param>
        /// <param name="kommentar"></param>
        /// <param name="elemente"></param>
        private void CreateGruppe(string gruppe, string kommentar,
            List<string> elemente, DatenbankManager db)
        {
            // An empty element list creates nothing, so no empty group is written and no question
            // is asked.
            if (elemente.Count == 0)
            {
                return;
            }

            GruppenHelper gh = new GruppenHelper(db.DB);
            // An existing group is extended only after the user confirms with Yes; any other
            // answer leaves the database unchanged.
            if (gh.Exist(gruppe))
            {
                if ((DialogResult.Yes !=
                        MessageBox.Show(
                        String.Format(Properties.Resources.GruppeExistiert, gruppe),
                        string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
                {
                    return;
                }
            }

            // Elements are the key values of the rows and are stored with the object type and
            // table name, then committed through the same helper.
            gh.CreateGruppenzuordnung(TableManager.Objekttyp, gruppe,
                kommentar, elemente, table.TableName);
            gh.Commit();
        }

        protected override void VergleichsgruppenErzeugen()
        {
            // Asks for two group names, then sorts every row by its flags. Rows only in A and rows
            // only in B go to the group for new elements in their own database. B rows with a
            // non-empty diff list go to the group for changed elements in both databases.
            FrmVergleichsgruppenErzeugen frmGruppenNamen = new FrmVergleichsgruppenErzeugen(tableManager.Fenstertitel);
            if (frmGruppenNamen.ShowDialog() == DialogResult.OK)
            {
                Cursor = Cursors.WaitCursor;
                string gruppeNewElements = frmGruppenNamen.GroupNew;
                string gruppeChangedElements = frmGruppenNamen.GroupChanged;
                List<string> newElementsRefDB = new List<string>();
                List<string> newElementsCompDB = new List<string>();
                List<string> changedElementsDB = new List<string>();

                foreach (DataRow row in table.Rows)
                {
                    // FlagNew and FlagVgl both true: the element is present only in B.
                    if ((bool)row[FrmShowTableVergleich.ColNameFlagNew] == true &&
                            (bool)row[FrmShowTableVergleich. ColNameFlagVgl] == true) {
                        newElementsCompDB.Add(row[pKeySpalte].ToString());
                    }

                    // FlagNew true and FlagVgl false: the element is present only in A.
                    if ((bool)row[FrmShowTableVergleich.ColNameFlagNew] == true &&
                            (bool)row[FrmShowTableVergleich.ColNameFlagVgl] == false)
                    {
                        newElementsRefDB.Add(row[pKeySpalte].ToString());
                    }

                    // Only B rows carry a diff list, and the FlagVgl check adds each changed key
                    // once.
                    if (!String.IsNullOrEmpty(row[FrmShowTableVergleich.ColNameFlagDiffs].ToString()) &&
                            (bool)row[FrmShowTableVergleich.ColNameFlagVgl] == true)
                    {
                        changedElementsDB.Add(row[pKeySpalte].ToString());
                    }
                }

                // The same group name is written in A and in B, each with that database's own new
                // elements. The changed list goes to both databases.
                CreateGruppe(gruppeNewElements, String.Empty, newElementsRefDB, aktDatenbank);
                CreateGruppe(gruppeNewElements, String.Empty, newElementsCompDB, wrapper.dbVergleich);
                CreateGruppe(gruppeChangedElements, String.Empty, changedElementsDB, aktDatenbank);
                CreateGruppe(gruppeChangedElements, String.Empty, changedElementsDB, wrapper.dbVergleich);

                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Befuellt das Datafenster mit Records
        /// </summary>
        public override void FillDataTable()
        {
            // The base class fills table with the rows of A first. Without a comparison database
            // the view stays as that plain table.
            base.FillDataTable();

            if (wrapper.dbVergleich == null)
            {
                return;
            }

            try
            {
                // pKeySpalte is reset so that a repeated fill determines it anew from the current
                // table.
                pKeySpalte = null;
                bool gotXmlSingleRow = false;
                XmlNode nodeSingleRow = tableManager.XmlTabelle.Attributes.GetNamedItem("SingleRow");
                if (nodeSingleRow != null)
                {
                    // If the attribute is not a valid boolean, TryParse leaves isSingleRowTab
                    // false, so the table is treated as a keyed multi-row table.
                    gotXmlSingleRow = bool.TryParse(nodeSingleRow.Value, out isSingleRowTab);
                }

                // Key column priority for keyed tables: the default of TypTabelle if the table has
                // that column, replaced by the configured PKeySpalte attribute if that column
                // exists, then KNOTEN, then KANTE.
                if (!isSingleRowTab) {
                    Viewer.TypTabelle table = new Viewer.TypTabelle();
                    if (pKeySpalte == null && this.table.Columns.Contains(table.PKeySpalte))
                    {
                        pKeySpalte = table.PKeySpalte;
                    }
                    if (tableManager.XmlTabelle != null)
                    {
                        XmlNode nodePKeyCol = tableManager.XmlTabelle.Attributes.GetNamedItem("PKeySpalte");
                        if (nodePKeyCol != null && this.table.Columns.Contains(nodePKeyCol.Value))
                        {
                            pKeySpalte = nodePKeyCol.Value;
                        }
                    }

                    if (pKeySpalte == null)
                    {
                        if (this.table.Columns.Contains("KNOTEN"))
                        {
                            pKeySpalte = "KNOTEN";
                        } else if (this.table.Columns.Contains("KANTE"))
                        {
                            pKeySpalte = "KANTE";
                        }
                    }

                }
                DbDataReader reader = null;

                // B rows are read one of three ways: a master-detail join when the Detail node has
                // a non-empty MergeBy and a Master node exists, the configured SQL for ad-hoc
                // tables, or a SELECT of the A columns. A master-detail node without MergeBy
                // leaves reader null, and then no B rows are loaded.
                XmlNode xmlMasterDetail = tableManager.XmlTabelle.SelectSingleNode("MasterDetail");
                if (xmlMasterDetail != null)
                {
                    XmlNode xmlMaster = xmlMasterDetail.SelectSingleNode("Master");
                    XmlNode xmlDetail = xmlMasterDetail.SelectSingleNode("Detail");
                    XmlNode xmlAttrDetailMergeBy = xmlDetail?.SelectSingleNode("@MergeBy");
                    if (xmlAttrDetailMergeBy != null && !String.IsNullOrEmpty(xmlAttrDetailMergeBy.Value)
                            && xmlMaster != null)
                    {
                        // The master and detail attributes are read without checks. The resulting
                        // table is turned into a reader so it loads like the other sources.
                        reader = wrapper.dbVergleich.DB.GetMasterDetailTable(
                            xmlMaster.SelectSingleNode("@Tabelle").Value,
                            xmlMaster.SelectSingleNode("@JoinBy").Value,
                            xmlDetail.SelectSingleNode("@Tabelle").Value,
                            xmlDetail.SelectSingleNode("@JoinBy").Value,
                            xmlDetail.SelectSingleNode("@MergeBy").Value,
                            xmlDetail.SelectSingleNode("@MergeView").Value,
                            xmlDetail.SelectSingleNode("@MergeKey").Value).CreateDataReader();
                        // The master join column serves as key when no other key was found, for
                        // example for a SingleRow table.
                        if (String.IsNullOrEmpty(pKeySpalte))
                        {
                            pKeySpalte = xmlMaster.SelectSingleNode("@JoinBy").Value;
                        }
                    }
                } else
                {
                    //übernommen aus TableManagerBase.SetMitRefTabelleDaten
                    XmlNode xmlNodeAttr = tableManager.XmlTabelle.SelectSingleNode("@AdHoc");
                    // The AdHoc value is lowered before comparing, so True and TRUE both count.
                    if (xmlNodeAttr != null && xmlNodeAttr.Value.ToLower() == "true")
                    {
                        XmlNode xmlNode = tableManager.XmlTabelle.SelectSingleNode("SQL");
                        if (xmlNode != null)
                        {
                            reader = wrapper.dbVergleich.DB.ReadSelect(xmlNode.InnerText);
                        }
                    } else
                    {
                        // Selecting the A columns by name gives the B rows the same column layout
                        // as the rows already in table.
                        string sqlSelect = GetSqlSelectForAllButOid();
                        reader = wrapper.dbVergleich.DB.Read(sqlSelect);
                    }
                }

                if (MitUntertabelle)
                {
                    xmlNodesUntertabelleVergleich = tableManager.XmlTabelle.SelectNodes("Untertabelle");
                    if (xmlNodesUntertabelleVergleich != null && xmlNodesUntertabelleVergleich.Count > 0)
                    {
                        doUntertabelleVergleich = MitUntertabelle;
                    }
                }

                // FlagVergl is added with default false, which sets false on every A row already
                // in table. The default is then switched to true, so every B row loaded afterwards
                // gets true. ReadOnly keeps the flag fixed on rows in the table.
                DataColumn colFlagVerglTab = new DataColumn();
                colFlagVerglTab.DataType = System.Type.GetType("System.Boolean");
                colFlagVerglTab.ColumnName = ColNameFlagVgl;
                colFlagVerglTab.ReadOnly = true;
                colFlagVerglTab.DefaultValue = false;
                table.Columns.Add(colFlagVerglTab);
                colFlagVerglTab.DefaultValue = true;

                DataColumn colFlagNew = new DataColumn();
                colFlagNew.DataType = System.Type.GetType("System.Boolean");
                colFlagNew.ColumnName = ColNameFlagNew;
                // Rows start as present in both databases; the comparison sets true where the
                // partner is missing.
                colFlagNew.DefaultValue = false;
                table.Columns.Add(colFlagNew);

                DataColumn colFlagDiffs = new DataColumn();
                colFlagDiffs.DataType = System.Type.GetType("System.String");
                colFlagDiffs.ColumnName = ColNameFlagDiffs;
                colFlagDiffs.DefaultValue = string.Empty;
                table.Columns.Add(colFlagDiffs);

                if (doUntertabelleVergleich)
                {
                    DataColumn colFlagUTVergl = new DataColumn();
                    colFlagUTVergl.DataType = System.Type.GetType("System.String");
                    colFlagUTVergl.ColumnName = ColNameFlagUntertabelleDiff;
                    // Every row starts as equal; only a detected subtable difference overwrites
                    // this text.
                    colFlagUTVergl.DefaultValue = Properties.Resources.UntertabelleVergleichGleich;
                    table.Columns.Add(colFlagUTVergl);
                }

                if (reader != null)
                {
                    // A column's DataType can change only while the table holds no rows. So types
                    // are adjusted only when A contributed no rows: matching columns take the
                    // types of the B reader, and columns the reader lacks keep theirs.
                    if (reader.HasRows && table.Rows.Count < 1) {
                        // Aufbau der Tabelle, um die richtigen Typen für die Spalten zu bekommen
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            string columnName = reader.GetName(i);
                            Type columnType = reader.GetFieldType(i);

                            if (this.table.Columns.Contains(columnName) &&
                                this.table.Columns[columnName].DataType != columnType)
                            {
                                this.table.Columns[columnName].DataType = columnType;
                            }
                        }
                    }

                    // Loads B into the same table. Flag columns missing from the reader get their
                    // defaults, so FlagVergl is true on these rows.
                    table.Load(reader);

                }

                // Pairs and reorders the rows. Any exception from reading or comparing is shown
                // and logged, and the table keeps the state it had reached.
                CreateVergleichsDataTable();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.GetType().Name + ": " + e1.Message);
                Log.Message(e1);
            }

        }

        /// <summary>
        /// Builds a SELECT of every column of table except OID, from the table of the same name in
        /// B. It runs before the flag columns are added, so they are not queried. Example: columns
        /// OID, A, B in table T give SELECT A, B  FROM T once the trailing comma is removed.
        /// </summary>
        private string GetSqlSelectForAllButOid()
        {
            StringBuilder sqlSelect = new StringBuilder();
            sqlSelect.Append("SELECT ");
            for (int i = 0; i < this.table.Columns.Count; i++)
            {
                if (this.table.Columns[i].ColumnName != "OID")
                {
                    sqlSelect.Append(this.table.Columns[i].ColumnName + ", ");
                }
            }
            // Komma am Ende entfernen
            sqlSelect.Remove(sqlSelect.Length - 2, 1);
            sqlSelect.Append(" FROM " + this.table.TableName);
            return sqlSelect.ToString();
        }

        /// <summary>
        /// Fuehrt die Anzeige-Konfigurationsmethoden für die offene Tabelle im Datenfenster durch und ordnet Flaggen zu.
        /// </summary>
        public override void SetWeitereGridDisplayColumnsEigenschaften()
        {
            // colsIndex maps a data field to a target display position. Each column is removed and
            // reinserted at its position, which shifts the others, so the final order depends on
            // the order of the entries.
            foreach (KeyValuePair<string, int> pair in wrapper.colsIndex)
            {
                C1.Win.TrueDBGrid.C1DisplayColumn tempColumn = null;
                string colname = pair.Key;

                // Grid-Eintrag suchen
                foreach (C1.Win.TrueDBGrid.C1DisplayColumn column in grid.Splits[0].DisplayColumns)
                {
                    if (column.DataColumn.DataField == colname)
                    {
                        tempColumn = column;
                        break;
                    }
                }

                if (tempColumn != null)
                {
                    // Spalte verschieben
                    grid.Splits[0].DisplayColumns.RemoveAt(grid.Splits[0].DisplayColumns.IndexOf(tempColumn));
                    grid.Splits[0].DisplayColumns.Insert(pair.Value, tempColumn);
                }
            }

            // Die Default-Methode nicht aufrufen, da keine Read-Only-Spalten gefetcht werden sollen, im Gegensatz zu den anderen Analysetabellen.
            doSetColPropFromEinstellungen = false;

            // Cell styles are fetched for every visible column except the key column, so
            // grid_FetchCellStyle can bold differing values. The handler is attached only when at
            // least one such column exists.
            int countFetchColumns = 0;
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in grid.Splits[0].DisplayColumns)
            {
                if (!col.DataColumn.DataField.Equals(pKeySpalte))
                {
                    if (col.Visible)
                    {
                        col.FetchStyle = true;
                        countFetchColumns++;
                    }
                }
            }

            if (countFetchColumns > 0)
            {
                grid.FetchCellStyle += new C1.Win.TrueDBGrid.FetchCellStyleEventHandler(grid_FetchCellStyle);
            }
        }

        /// <summary>
        /// Groups the rows of table by key value, keeping table order within each list. An A row
        /// that precedes its B row in the table therefore comes first, and a key occurring more
        /// than twice gets a longer list.
        /// </summary>
        private Dictionary<object, List<DataRow>> createRowIndex( DataTable table, string pKeySpalte)
        {
            Dictionary<object, List<DataRow>> result = new Dictionary<object, List<DataRow>>();

            foreach (DataRow row in table.Rows)
            {
                object pk = row[pKeySpalte];

                if (!result.ContainsKey (pk))
                {
                    result.Add(pk, new List<DataRow>() { row });
                }
                else
                {
                    result[pk].Add(row);
                }
            }

            return result;
        }

        /// <summary>
        /// Baut aus dem als Default-Quelle gesetzten Datensatz eine Datatable auf. 
        /// Daten aus dem Verglecih werden in die Spalten mit "_Vergl" hinzugefügt.
        /// </summary>
        private void CreateVergleichsDataTable()
        {
            // tabCopy has the same columns and receives the kept rows in display order before
            // table is refilled.
            DataTable tabCopy = this.table.Clone();

            // Maximal zwei Rows werden ins tabCopy gegeben
            DataRow origRow = null;  // Zeile der aktiven DB
            DataRow origRowVgl = null; //Zeile der Vergleichs-DB

            List<DataRow> listFoundRows = new List<DataRow>();

            DataRow[] listDataRows;

           
            // SingleRow tables are compared only when exactly one A row and one B row exist. With
            // any other row count they fall through to the keyed branch or the warning.
            if (isSingleRowTab && this.table.Rows.Count == 2)
            {
                origRow = this.table.Rows[0];
                origRowVgl = this.table.Rows[1];
                if (origRow[ColNameFlagVgl].Equals("True"))
                {
                    origRow = this.table.Rows[1];
                    origRowVgl = this.table.Rows[0];
                }

                VergleicheHauptUndVergleichsRow(origRow, origRowVgl, ref listFoundRows);
            } else if (pKeySpalte != null && this.table.Columns.Contains(pKeySpalte))
            {
                // Each distinct key is visited once in ascending order, so pairs appear sorted by
                // key. rowIndex finds the rows of a key without searching.
                DataTable pKeyTable = SelectDistinctPrimaryKeys("PKeyItems", this.table, pKeySpalte);
                SortDataTable(pKeyTable, pKeySpalte);
                Dictionary<object, List<DataRow>> rowIndex = createRowIndex(this.table, pKeySpalte);

                foreach (DataRow row in pKeyTable.Rows)
                {
                    origRow = null;
                    origRowVgl = null;

                    // Every key came from table itself, so the lookup finds a list. A single row
                    // is passed as first argument whichever database it came from, and its FlagVgl
                    // still tells A from B. Three or more rows leave both references null and add
                    // nothing.
                    List<DataRow> found = rowIndex[row[pKeySpalte]];
                    if (found.Count == 1)
                    {
                        origRow = found[0];
                    } else if (found.Count == 2)
                    {
                        origRow = found[0];
                        origRowVgl = found[1];
                        if (origRow[ColNameFlagVgl].Equals("True"))
                        {
                            origRow = found[1];
                            origRowVgl = found[0];
                        }
                    }

                    // Subtables are queried for each key with the foreign key value of the first
                    // row of the pair.
                    List<(DataTable tableRef, DataTable tableComp)> listUntertabellen = GetVergleichUntertabellen(origRow);

                    VergleicheHauptUndVergleichsRow(origRow, origRowVgl, listUntertabellen, ref listFoundRows);
                }

            } else
            {
                // Without a usable key the rows cannot be paired. A warning is logged and shown,
                // and table keeps the unpaired A and B rows.
                string msg = String.Format(Properties.Resources.Vergleichstab_PKeyFehlt, tableManager.Fenstertitel);
                Log.Message(msg);
                MessageBox.Show(msg, Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }


            // Neue Datatable aufbauen
            listDataRows = listFoundRows.ToArray();
            // Values are copied by position into new rows of tabCopy. The found rows include rows
            // of table itself and detached clones made with NewRow, and the copy is independent of
            // both.
            for (int i = 0; i < listDataRows.Length; i++)
            {
                object[] nextRow = new object[this.table.Columns.Count];
                for (int colCounter = 0; colCounter < this.table.Columns.Count; colCounter++)
                {
                    nextRow[colCounter] = listDataRows[i][colCounter];
                }

                // Zeile ins tabCopy geben
                DataRow newRow = tabCopy.NewRow();
                newRow.ItemArray = nextRow;
                tabCopy.Rows.Add(newRow);
            }

            //Erst wenn alles erfolgreich aufgebaut wurde, wird hier die übergebene DataTable mit Inhalt gefüllt.
            table.Rows.Clear();
            // The old rows were removed just before, so table ends up holding exactly the kept
            // rows in display order.
            for (int rowCounter = 0; rowCounter < tabCopy.Rows.Count; rowCounter++)
            {
                object[] origRowItemArray = new object[this.table.Columns.Count];
                for (int colCounter = 0; colCounter < this.table.Columns.Count; colCounter++)
                {
                    origRowItemArray[colCounter] = tabCopy.Rows[rowCounter][colCounter];
                }

                DataRow neueZeile = table.NewRow();
                neueZeile.ItemArray = origRowItemArray;
                table.Rows.Add(neueZeile);
            }
        }

        /// <summary>
        /// Returns one pair of subtable results per Untertabelle node, A result first. The list is
        /// empty when subtable comparison is off.
        /// </summary>
        private List<(DataTable tableRef, DataTable tableComp)> GetVergleichUntertabellen (DataRow row)
        {
            List<(DataTable tableRef, DataTable tableComp)> result = new List<(DataTable tableRef, DataTable tableComp)>();

            if (!doUntertabelleVergleich)
            {
                return result;
            }

            foreach (XmlNode xmlNodeUT in xmlNodesUntertabelleVergleich)
            {
                string foreignKey = xmlNodeUT.SelectSingleNode("@ForeignKey").Value;
                string query = xmlNodeUT.SelectSingleNode("@SQL").Value;
                object wert = row[foreignKey];
                if (wert != null)
                {
                    // Single quotes in string values are doubled before String.Format puts the
                    // value into the SQL text, so it's becomes it''s. Other values are inserted in
                    // their text form.
                    object sqlWert = wert is string text ? text.Replace("'", "''") : wert;
                    string sql = String.Format(query, sqlWert);
                    DataTable storTableRef = aktDatenbank.DB.GetTableBySQL(sql);
                    // The same query runs on A and B, so both results describe the same element.
                    DataTable storTableComp = wrapper.dbVergleich.DB.GetTableBySQL(sql);
                    result.Add((storTableRef, storTableComp));
                }
            }

            return result;
        }

        private void VergleicheHauptUndVergleichsRow(DataRow row, DataRow rowVgl, 
            ref List<DataRow> listFoundRows)
        {
            // Overload for SingleRow tables, which have no subtables to compare.
            VergleicheHauptUndVergleichsRow(row, rowVgl, null, ref listFoundRows);
        }

        //vergleich zweier Untertabellen
        private bool VergleicheUntertabelle (DataTable untertabelle, 
            DataTable untertabelleVgl)
        {
            // Two missing tables count as equal, one missing table as different, and a different
            // row count as different without looking at values.
            if (untertabelle == null && untertabelleVgl == null)
            {
                return true;
            }

            if (untertabelle != null && untertabelleVgl == null ||
                untertabelle == null && untertabelleVgl != null
                    )
            {
                return false;
            }

            if (untertabelle.Rows.Count != untertabelleVgl.Rows.Count)
            {
                return false;
            }

            // Rows and columns are compared by position, so equal data matches only if the query
            // returns the same order in both databases.
            for (int rowCounter = 0; rowCounter < untertabelle.Rows.Count; rowCounter++)
            {
                DataRow rowRef = untertabelle.Rows[rowCounter];
                DataRow rowComp = untertabelleVgl.Rows[rowCounter];
                for (int colCounter = 0; colCounter < rowRef.ItemArray.Length; colCounter++)
                {
                    object wertRef = rowRef.ItemArray[colCounter];
                    object wertComp = rowComp.ItemArray[colCounter];

                    //Gleitkommawerte mit fester Toleranz vergleichen, ohne Numberformat zu übernehmen
                    if (wertRef is Double)
                    {
                        double v1 = (double)wertRef;
                        if (wertComp is Double)
                        {
                            double v2 = (double)wertComp;
                            // Doubles differ only when at least 0.0001 apart: 2.00005 and 2.0 are
                            // equal, 2.0002 and 2.0 are not. A double paired with a non-double
                            // falls through to the general comparison.
                            if (Math.Abs(v1 - v2) >= 0.0001)
                            {
                                return false;
                            } else
                            {
                                continue;
                            }
                        }

                    }
                    // Floats are compared with the same fixed tolerance; a float paired with
                    // another type falls through.
                    if (wertRef is float) {
                        float v3 = (float)wertRef;
                        if (wertComp is float) {
                            float v4 = (float)wertComp;
                            if (Math.Abs(v3 - v4) >= 0.0001)
                            {
                                return false;
                            } else
                            {
                                continue;
                            }
                        }
                    }

                    // All other values use the shared value comparison without enum handling or
                    // number format, with the same tolerance.
                    if (!HelperClass.WertEqualsWertVergleich(wertRef, wertComp, false,
                        string.Empty, 0.0001))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Vergleicht einen Datensatz der Aufgerufenen Datenbank mit einem Datensatz der Vergleichsdatenbank, wenn die zu vergleichenden
        /// Datensätze vorhanden sind.
        /// Haben die Datensätze unterschiede, wird die Spalte mit der Differenz gekennzeichnet.
        /// </summary>
        /// <param name="row">Datensatz der AufgeufenenDatenbank</param>
        /// <param name="rowVgl">Datensatz der Vergleichsdatenbank</param>
        private void VergleicheHauptUndVergleichsRow(DataRow row, DataRow rowVgl, 
            List<(DataTable tableRef, DataTable tableComp)> untertabellenVergleich, ref List<DataRow> listFoundRows)
        {

            // Replaces cells holding double.MaxValue or float.MaxValue with DBNull in the given
            // row, so such values show as empty.
            void ReplaceDoubleMaxValuesWithDBNull(DataRow dr)
            {
                for (int j = 0; j < dr.ItemArray.Length; j++)
                {
                    if (dr[j] is double dr_double && dr_double == double.MaxValue ||
                            dr[j] is float dr_float && dr_float == float.MaxValue
                        ) { 
                        dr[j] = DBNull.Value;
                    }
                }
            }

            // Ends up true when a partner is missing, a compared value differs or a subtable
            // differs. It decides the flags and which rows the display mode keeps.
            bool bSetMissingRowColumns = false;
            if (row == null || rowVgl == null)
            {
                bSetMissingRowColumns = true;
            } else
            {
                StringBuilder flagColumns = new StringBuilder();
                for (int i = 0; i < row.ItemArray.Length; i++)
                {
                    bool skip;
                    string colName = row.Table.Columns[i].ColumnName;
                    // Only comparison-visible columns take part: model-compare visibility when
                    // NurStammdaten is set, else the configured visibility, then the optional
                    // isDepColumn predicate. The flag columns are never compared.
                    if (NurStammdaten)
                    {
                        skip = !tableManager.GetIsColumnVisibleForModellCompare(colName,0);
                    } else
                    {
                        skip = !tableManager.GetIsColumnVisibleFromConfig(colName, 0);
                    }

                    if (!skip && isDepColumn != null)
                    {
                        skip = isDepColumn(colName);
                    }

                    if (!skip &&
                            !row.Table.Columns[i].ColumnName.Equals(ColNameFlagVgl) &&
                            !row.Table.Columns[i].ColumnName.Equals(ColNameFlagNew) &&
                            !row.Table.Columns[i].ColumnName.Equals(ColNameFlagDiffs) &&
                            !row.Table.Columns[i].ColumnName.Equals(ColNameFlagUntertabelleDiff))
                    {
                        // Column settings are looked up per name and cached in listColumnInfos. A
                        // new entry reads number format, enum flag, tolerance and factor from the
                        // configuration.
                        SpaltenInfo spalteninfo = new SpaltenInfo(row.Table.Columns[i].ColumnName);

                        bool inList = false;
                        if (listColumnInfos.Contains(spalteninfo))
                        {
                            foreach (SpaltenInfo sI in listColumnInfos)
                            {
                                if (sI.Name.Equals(row.Table.Columns[i].ColumnName))
                                {
                                    spalteninfo = sI;
                                    inList = true;
                                    break;
                                }
                            }
                        }

                        if (!inList)
                        {
                            spalteninfo.Numberformat = tableManager.GetColumnNumberFormatFromConfig(spalteninfo.Name);
                            spalteninfo.IsEnumSpalte = tableManager.GetIsColumnEnumColFromConfig(spalteninfo.Name);
                            spalteninfo.toleranzVergleich = tableManager.GetColumnVergleichToleranz(spalteninfo.Name);
                            spalteninfo.faktor = tableManager.GetColumnFaktorFromConfig(spalteninfo.Name);
                            listColumnInfos.Add(spalteninfo);
                        }

                        // Columns are matched by index, since A and B rows share the table's
                        // schema.
                        object c = row.ItemArray[i];

                        // Vergleichs-Datenbank
                        object cVergl = rowVgl.ItemArray[i];

                        // Each differing column is recorded by its table index; differences in
                        // columns 3 and 7 produce 3;7.
                        if (!WertEqualsWertVergleich(c, cVergl, spalteninfo, spalteninfo.faktor, wrapper.ignoreNull))
                        {
                            bSetMissingRowColumns = true;
                            if (flagColumns.Length > 0)
                            {
                                flagColumns.Append(";");
                            }

                            flagColumns.Append(i.ToString());
                        }
                    }
                }

                //Bei Abweichungen wird eine neue Zeile mit den Werten der Vergleichszeile erzeugt,
                //in der die Indizes der abweichenden Spalten vermerkt werden.
                if (flagColumns.Length > 0) {
                    // The B row is replaced by a new detached row with the same values plus the
                    // diff list, so the loaded B row stays unchanged and the replacement is what
                    // gets displayed.
                    DataRow clone = this.table.NewRow();
                    object[] origRowValues = rowVgl.ItemArray;
                    for (int i = 0; i < rowVgl.ItemArray.Length; i++)
                    {
                        if (i == this.table.Columns.IndexOf(ColNameFlagDiffs))
                        {
                            clone[i] = flagColumns.ToString();
                        } else 
                        {
                            clone[i] = origRowValues[i];
                        }

                    }

                    rowVgl = clone;
                }
            }

            // Only the first differing subtable is recorded. Both rows get the difference text,
            // and the index of the subtable column is appended to the B row's diff list: 3 becomes
            // 3;9, and an empty list becomes 9.
            if (doUntertabelleVergleich && row != null && rowVgl != null && untertabellenVergleich != null)
            {
                foreach ((DataTable tableRef, DataTable storTableComp) in untertabellenVergleich)
                {
                    if (!VergleicheUntertabelle (tableRef, storTableComp))
                    {
                        bSetMissingRowColumns = true;
                        row[ColNameFlagUntertabelleDiff] = Properties.Resources.UntertabelleVergleichUnterschied;
                        rowVgl[ColNameFlagUntertabelleDiff] = Properties.Resources.UntertabelleVergleichUnterschied;
                        string oldFlagColumns = rowVgl.Field<string>(ColNameFlagDiffs);
                        int colIndex = this.table.Columns.IndexOf(ColNameFlagUntertabelleDiff);
                        rowVgl[ColNameFlagDiffs] += (oldFlagColumns.Length > 0) ? $";{colIndex}" : $"{colIndex}";
                        break;
                    }
                }
            }

            
            // Only rows that stand alone or differ are flagged and cleaned; for a missing partner,
            // the row that exists gets FlagNew.
            if (bSetMissingRowColumns)
            {
                if (row != null && rowVgl == null)
                {
                    row[ColNameFlagNew] = true;
                }

                if (rowVgl != null && row == null)
                {
                    rowVgl[ColNameFlagNew] = true;
                }

                if (row != null)
                {
                    ReplaceDoubleMaxValuesWithDBNull(row);
                }
                    
                if (rowVgl != null)
                {
                    ReplaceDoubleMaxValuesWithDBNull(rowVgl);
                }
            }


            // Alles keeps both rows of every pair. NurAbweichungenLang keeps every A row, plus the
            // B row when it differs or stands alone. NurAbweichungenKurz keeps both rows only when
            // they differ or one is missing. Any other mode keeps nothing.
            switch (wrapper.eDiffAnzeigeModus)
            {
                case EReportDiffAnzeigeModus.Alles:
                    if (row != null)
                    {
                        listFoundRows.Add(row);
                    }
                    if (rowVgl != null)
                    {
                        listFoundRows.Add(rowVgl);
                    }
                    break;
                case EReportDiffAnzeigeModus.NurAbweichungenLang:
                    {
                        if (row != null)
                        {
                            listFoundRows.Add(row);
                        }
                        if (bSetMissingRowColumns && rowVgl != null)
                        {
                            listFoundRows.Add(rowVgl);
                        }

                        break;
                    }

                case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                    if (bSetMissingRowColumns)
                    {
                        if (row != null)
                        {
                            listFoundRows.Add(row);
                        }

                        if (rowVgl != null)
                        {
                            listFoundRows.Add(rowVgl);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Paints rows of B powder blue. A flag that cannot be read as a boolean leaves the row
        /// unstyled, because the exception is swallowed.
        /// </summary>
        private void grid_FetchRowStyle(object sender, C1.Win.TrueDBGrid.FetchRowStyleEventArgs e)
        {
            try
            {
                if ((bool)grid.Columns[ColNameFlagVgl].CellValue(e.Row))
                {
                    e.CellStyle.BackColor = Color.PowderBlue;
                }
            }
            catch { }
        }

        private void grid_FetchCellStyle(object sender, C1.Win.TrueDBGrid.FetchCellStyleEventArgs e)
        {   //fette Markierung abweichender Werte der Vergleichsdatenbank
            try
            {
                // e.Row is a position in the grid's bound list. It is resolved through the
                // CurrencyManager to the DataRowView shown there, so the current filter is
                // respected.
                CurrencyManager cuman = (CurrencyManager)this.BindingContext[grid.DataSource, grid.DataMember];
                DataRowView row = (DataRowView)cuman.List[e.Row];
                DataRow dr = row.Row;
                // Only B rows carry a diff list. Each listed index is compared with the table
                // index of the cell's data field, so the list 2;5 bolds the cells of columns 2 and
                // 5.
                if (dr != null && dr[ColNameFlagVgl].ToString().Equals("True"))
                {
                    object fv = dr[this.table.Columns.IndexOf(ColNameFlagDiffs)];
                    if (fv.ToString().Length > 0)
                    {
                        C1.Win.TrueDBGrid.C1DataColumn gridCol = grid.Splits[0].DisplayColumns[e.Col].DataColumn;
                        string[] colIndexesText = fv.ToString().Split(';');
                        foreach (string colIndexText in colIndexesText)
                        {
                            int colIndex = -1;
                            if (int.TryParse(colIndexText, out colIndex) &&
                                    colIndex == this.table.Columns.IndexOf(gridCol.DataField)) {
                                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                                break;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        public override void SetTabellenfussInfos()
        {
            lblAnzahl.Text = string.Empty;
            // The footer reads like A:Base1  -  B:Base2, followed by the display mode. A note is
            // added when the wrapper's grid filter was applied.
            lblDatenbank.Text = "A:" + aktDatenbank.Basename + (wrapper.dbVergleich != null ? "  -  B:" + wrapper.dbVergleich.Basename : "");
            lblDatenbank.Text += "   " + wrapper.anzeigeModus;

            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                lblDatenbank.Text += ", " + Properties.Resources.VerglTabFilterUebernommen;
            }
        }

        protected override void ResetGridLayout()
        {
            // The row filter is saved first and reapplied after the saved layout is loaded, so
            // group and grid filtering survive the reset. A failing layout load is ignored.
            bool isFormularView = mnuFormular.Checked;
            string rowFilter = this.table.DefaultView.RowFilter;
            // DataView-Modus neu einstellen
            try
            {
                HelperClassGeneral.LoadFileGridLayout(grid, uniqueFenstername);
                grid.DataView = dataViewDefaultState;
            }
            catch { }
            table.DefaultView.RowFilter = rowFilter;
            // The form-view menu state is taken from the restored grid, and the tooltip is
            // refreshed only when that state changed.
            mnuFormular.Checked = grid.DataView == C1.Win.TrueDBGrid.DataViewEnum.Form;
            if (isFormularView != mnuFormular.Checked)
            {
                tableManager.SetFormularansichtImageTooltip();
            }
            // After a reset, the columns of the saved layout are visible again, so the
            // only-changed option is cleared.
            mnuOnlyShowChangedColumns.Checked = false;
        }

        protected override void UnveraenderteSpaltenAnzeigen()
        {
            /*Calculate Column numers für which should be shown*/
            if (mnuOnlyShowChangedColumns.Checked)
            {
                // Collects every column index named in any diff list; lists 3 and 3;7 give {3, 7}.
                // Parts that do not parse are ignored.
                HashSet<int> diffColumns = new HashSet<int>();
                foreach (DataRow r in this.table.Rows)
                {
                    object fv = r[this.table.Columns.IndexOf(ColNameFlagDiffs)];
                    if (fv.ToString().Length > 0)
                    {
                        string[] colIndexesText = fv.ToString().Split(';');
                        foreach (string colIndexText in colIndexesText)
                        {
                            if (int.TryParse(colIndexText, out int result))
                            {
                                diffColumns.Add(result);
                            }
                        }

                    }
                }

                // Table indexes are turned into positions in the display column collection by data
                // field name, because the grid order can differ from the table order after
                // reordering.
                HashSet<int> diffOrFlagColumns = new HashSet<int>();
                foreach (int diffColumn in diffColumns)
                {
                    string headerDiffCol = this.table.Columns[diffColumn].ColumnName;
                    int colCounter = -1;
                    foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in grid.Splits[0].DisplayColumns)
                    {
                        colCounter++;
                        if (col.DataColumn.DataField == headerDiffCol)
                        {
                            diffOrFlagColumns.Add(colCounter);
                            break;
                        }
                    }
                }

                // Hides every visible column whose position is not in the set. The key column and
                // FlagVergl stay visible so each row remains identifiable, and ResetGridLayout
                // brings hidden columns back.
                int colIndex = -1;
                foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in grid.Splits[0].DisplayColumns)
                {
                    colIndex++;
                    if (!diffOrFlagColumns.Contains(colIndex) &&
                            col.Visible &&
                            !col.DataColumn.DataField.Equals(pKeySpalte) &&
                            !col.DataColumn.DataField.Equals(ColNameFlagVgl))
                    {
                        col.Visible = false;
                    }
                }
            }
            else
            {
                // Unchecking the option restores the saved layout.
                ResetGridLayout();
            }
        }

        /// <summary>
        /// Builds a report with three grid sections by changing the default view's row filter: rows
        /// only in A, rows only in B, and rows in both. The menu state and filter are restored
        /// after the catch, so they come back after an error too.
        /// </summary>
        protected override void VergleichsberichtDrucken()
        {
            using (new WaitCursorHelper())
            {
                bool tmpMnuOnlyShowChangedColumns = mnuOnlyShowChangedColumns.Checked;
                FrmShowReportTable vergleichsbericht = new FrmShowReportTable(this.Text, aktDatenbank.Basename, wrapper.dbVergleich.Basename);
                vergleichsbericht.CreatePageHeader();
                vergleichsbericht.CreateDeckblatt();

                DataView dataView = table.DefaultView;
                string oldFilter = dataView.RowFilter;

                try
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The current layout is saved to memory so the third section can start
                        // from it.
                        grid.SaveLayout(stream);
                        //1. Elemente nur in Datenbank A
                        dataView.RowFilter = ColNameFlagNew + " AND NOT " + ColNameFlagVgl;
                        vergleichsbericht.AddGrid(grid, Properties.Resources.VergleichsberichtA);

                        //2. Elemente nur in Datenbank B
                        dataView.RowFilter = ColNameFlagNew + " AND " + ColNameFlagVgl;
                        vergleichsbericht.AddGrid(grid, Properties.Resources.VergleichsberichtB);

                        //3. Elemente in beiden Datenbanken
                        mnuOnlyShowChangedColumns.Checked = true;
                        // For rows present in both databases, the only-changed option is checked,
                        // and the layout from the stream is reloaded before the section is added.
                        dataView.RowFilter = "NOT " + ColNameFlagNew;
                        // Grid zuruecksetzen (Spalten-Sichtbarkeiten)

                        stream.Seek(0, SeekOrigin.Begin);
                        grid.LoadLayout(stream);
                        vergleichsbericht.AddGrid(grid, Properties.Resources.VergleichsberichtAB);
                    }
                }
                catch (Exception excep)
                {
                    MessageBox.Show(excep.Message);
                }
                vergleichsbericht.GenerateDocument();
                vergleichsbericht.Show();
                mnuOnlyShowChangedColumns.Checked = tmpMnuOnlyShowChangedColumns;
                dataView.RowFilter = oldFilter;
            }
        }

        /// <summary>
        /// DBNull equals only DBNull; other values use Equals, so values of different types such as
        /// int 1 and long 1 are not equal.
        /// </summary>
        private bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.
            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;
            else
                return (A.Equals(B));  // value type standard comparison
        }

        /// <summary>
        /// Returns a one-column table with each key once. Rows are read sorted by the key, so
        /// duplicates are adjacent and only changes from the previous value are kept: 1,1,2,3,3
        /// gives 1,2,3.
        /// </summary>
        private DataTable SelectDistinctPrimaryKeys(string TableName, DataTable SourceTable, string FieldName)
        {
            DataTable dt = new DataTable(TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);

            // Add only unique values
            object LastValue = null;
            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
                {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }
            return dt;
        }

        /// <summary>
        /// Reorders the rows of dt in place. Rows are selected in sort order and copied into a
        /// clone, then dt is cleared and filled again from the clone. A null or empty sort leaves
        /// dt unchanged.
        /// </summary>
        private static void SortDataTable(DataTable dt, string sort)
        {
            if ((sort != null) && (sort.Length > 0))
            {
                DataTable copy = dt.Clone();
                int numRows = dt.Rows.Count;

                // Select all rows in sorted order.
                DataRow[] rows = dt.Select(null, sort);

                // Copy the selected rows to the copy data table.
                for (int rowCounter = 0; rowCounter < numRows; rowCounter++)
                {
                    object[] row = new object[dt.Columns.Count];
                    for (int colCounter = 0; colCounter < dt.Columns.Count; colCounter++)
                    {
                        row[colCounter] = rows[rowCounter][colCounter];
                    }
                    DataRow neu = copy.NewRow();
                    neu.ItemArray = row;
                    copy.Rows.Add(neu);
                }

                // Clear out the original data table.
                dt.Rows.Clear();
                // Copy the rows, in sorted order, from the copy data table.
                for (int rowCounter = 0; rowCounter < copy.Rows.Count; rowCounter++)
                {
                    object[] row = new object[dt.Columns.Count];
                    for (int colCounter = 0; colCounter < dt.Columns.Count; colCounter++)
                    {
                        row[colCounter] = copy.Rows[rowCounter][colCounter];
                    }
                    DataRow neu = dt.NewRow();
                    neu.ItemArray = row;
                    dt.Rows.Add(neu);
                }
            }
        }

        /// <summary>
        /// Returns a new row of the same table holding the values of the source; it is created with
        /// NewRow and not added to the table.
        /// </summary>
        private DataRow CopyDataRow(DataRow sourceDataRow)
        {
            object[] row = new object[sourceDataRow.ItemArray.Length];
            for (int colCounter = 0; colCounter < sourceDataRow.ItemArray.Length; colCounter++)
            {
                row[colCounter] = sourceDataRow.ItemArray[colCounter];
            }
            DataRow newDataRow = sourceDataRow.Table.NewRow();
            newDataRow.ItemArray = row;

            return newDataRow;
        }

		/// <summary>
		/// Compares an A value with a B value. double.MaxValue counts as DBNull on either side.
		/// With ignoreNull, an empty A value counts as equal. A factor other than 1.0 scales
		/// numeric values before the shared comparison, which uses the column's enum flag, number
		/// format and tolerance.
		/// </summary>
		private static bool WertEqualsWertVergleich(object wert, object wertVergl,
			SpaltenInfo colInfo, double faktor, bool ignoreNull)
		{
            if (wert is double)
            {
                double d1 = (double)wert;
                if (d1 == double.MaxValue) wert = DBNull.Value;
            }

            if (wertVergl is double)
            {
                double d2 = (double)wertVergl;
                if (d2 == double.MaxValue) wertVergl = DBNull.Value;
            }

            // Only the A side is checked: null, DBNull or an empty string there returns equal,
            // while an empty B value is still compared.
            if (ignoreNull)
			{
				if (wert == DBNull.Value || wert == null)
				{
					return true;
				}

				if (wert is string s && string.IsNullOrEmpty(s))
				{
					return true;
				}
			}

			// Faktor ist i.d.R. 1.0 -> kein Verändern des Wertes
			object valRef, valComp;
			if (faktor == 1.0)
			{
                valRef = wert;
                valComp = wertVergl;
			}
			else
			{
                valRef = wert;
                valComp = wertVergl;

                // Scaling follows the type of the A value. Both values are parsed from their text
                // and multiplied, so int 250 and 260 with factor 0.01 become 2.5 and 2.6. If the B
                // text does not parse, as with DBNull, both values stay unscaled.
                if (wert is double)
				{
					if (double.TryParse(wert.ToString(), out double txt1) &&
                            double.TryParse(wertVergl.ToString(), out double txt2)) {
                        valRef = txt1 * faktor;
                        valComp = txt2 * faktor;
					}
				}
				else if (wert is short)
				{
					if (short.TryParse(wert.ToString(), out short txt1) &&
                            short.TryParse(wertVergl.ToString(), out short txt2)) {
                        valRef = txt1 * faktor;
                        valComp = txt2 * faktor;
					}
				}
				else if (wert is int)
				{
					if (int.TryParse(wert.ToString(), out int txt1) &&
                            int.TryParse(wertVergl.ToString(), out int txt2)) {
                        valRef = txt1 * faktor;
                        valComp = txt2 * faktor;
					}
				}
				else
				{
					// A long A value is scaled the same way; values of other types keep their
					// original form.
					if (wert is long && long.TryParse(wert.ToString(), out long txt1) &&
                            long.TryParse(wertVergl.ToString(), out long txt2)) {
                        valRef = txt1 * faktor;
                        valComp = txt2 * faktor;
					}
				}
			}
						
			return HelperClass.WertEqualsWertVergleich(valRef, valComp, colInfo.IsEnumSpalte,
				colInfo.Numberformat, colInfo.toleranzVergleich);
		}

        #endregion Methoden
    }
}
