/*
 * Shows one database table merged with the same table from a comparison database, pairing rows by
 * a key column and marking differences in a grid. FillDataTable adds the FlagVergl and FlagDiffs
 * columns, loads the comparison rows into the same DataTable and calls CreateVergleichsDataTable.
 * That method groups rows by key, compares each pair through VergleicheHauptUndVergleichsRow and
 * rebuilds table in key order according to the wrapper's display mode. grid_FetchRowStyle shades
 * comparison rows, and grid_FetchCellStyle, attached in SetWeitereGridDisplayColumnsEigenschaften,
 * bolds the cells whose column index is listed in FlagDiffs. FillDataTable sets pKeySpalte and
 * isSingleRowTab, which must be in place before CreateVergleichsDataTable runs.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Xml;

using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using C1.Win.C1TrueDBGrid;
using Evdania.Viewer.Properties;

namespace Evdania.Viewer
{
    /// <summary>
    /// The grid, table, tableManager and menu controls used here come from FrmShowTable; the
    /// comparison settings come from the TableVergleichWrapper passed to the constructor.
    /// </summary>
    public class FrmShowTableVergleich : FrmShowTable
    {
        /// <summary>
        /// Comparison settings read throughout the form: dbVergleich, eDiffAnzeigeModus,
        /// colsVisibility, colsIndex, gridFilter, doFilter and anzeigeModus.
        /// </summary>
        private TableVergleichWrapper wrapper;
        /// <summary>
        /// Name of the read-only Boolean column added to table: false for rows that were already
        /// present, true for rows loaded from the comparison database.
        /// </summary>
        private static string ColNameFlagVgl = "FlagVergl";
        /// <summary>
        /// Name of the string column holding the ';'-separated positions of the columns in which a
        /// comparison row differs from its main row, e.g. "3;7"; empty when nothing differs.
        /// </summary>
        private static string ColNameFlagDiffs = "FlagDiffs";

        /// <summary>
        /// Main database, kept only so its Basename can be shown in the footer next to the
        /// comparison database.
        /// </summary>
        private Datenbank aktDatenbank;

        // PKeySpalte: Spalte, die als Kriterium für den Datensatz-Unterschied herangezogen werden kann (z.B. Vergleich TABVERS-Version==Standard-Version)
        private string pKeySpalte;
        /// <summary>
        /// True when the table's XML definition has SingleRow="true"; then the two rows are
        /// compared directly and no key column is searched.
        /// </summary>
        private bool isSingleRowTab;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls only; wrapper and aktDatenbank stay null.
        /// </summary>
        public FrmShowTableVergleich()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the main database and the comparison settings, switches off aggregate values and
        /// appends the table manager's window title to the form text.
        /// </summary>
        public FrmShowTableVergleich(Datenbank datenbank, TableVergleichWrapper settingsVerglTabelle, string text, string title, ViewModus mode, string was, string dateiname)
            : base(datenbank, text, title, mode, was, "")
        {
            this.InitializeComponent();

            this.aktDatenbank = datenbank;
            this.wrapper = settingsVerglTabelle;
            this.showAggregateValues = false;

            this.Text += ": " + this.tableManager.Fenstertitel;
        }

        /// <summary>
        /// Turns the grid into a fixed comparison view, then stores that layout so ResetGridLayout
        /// can reload it.
        /// </summary>
        private void FrmShowTableVergleich_Load(object sender, System.EventArgs e)
        {
            // The comparison command is hidden, so a comparison view cannot start another
            // comparison.
            this.mnuVerglTabelle.Visible = false;
            this.btnVerglTabelle.Visible = false;
            // Grid filtering and sorting are off, so rows keep the order built by
            // CreateVergleichsDataTable, where a comparison row follows its main row; with
            // alternating colors off and FetchRowStyles on, row colors come from
            // grid_FetchRowStyle.
            this.grid.AllowFilter = false;
            this.grid.FilterBar = false;
            this.grid.AllowSort = false;
            this.grid.AlternatingRows = false;
            this.grid.FetchRowStyles = true;

            // Applies the visibility chosen for the comparison, keyed by display column name.
            if ((this.wrapper.colsVisibility != null) && (this.wrapper.colsVisibility.Count > 0))
            {
                foreach (KeyValuePair<string, bool> pair in this.wrapper.colsVisibility)
                {
                    this.grid.Splits[0].DisplayColumns[pair.Key].Visible = pair.Value;
                }
            }

            // Saved after the visibility changes, so the file written under uniqueFenstername is
            // the layout ResetGridLayout reloads.
            HelperClassGeneral.SaveFileGridLayout(grid, this.uniqueFenstername);

            //wrapper-Info, gesetzten, cachierten TableFilter in die Vergleichstabelle laden
            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                // The cached filter goes to table.DefaultView, so it narrows the visible rows
                // without removing them from table; SetTabellenfussInfos notes in the footer that
                // it was taken over.
                this.table.DefaultView.RowFilter = wrapper.gridFilter; //Info: interne table-Property in Base-Klasse gezogen
            }
        }

        //-------------------------------------------------------------------------------------
        // überschriebene Methode, zieht Liste von SELECT * aus beiden DBs, formt eine gemeinsame Ergebnistabelle (Main-DB-Fenstername wird dazu verwendet)
        public override void FillDataTable()
        {
            // Any rows the base call leaves in table count as main rows, because FlagVergl is
            // added afterwards and gives existing rows false.
            base.FillDataTable();

            // Without a comparison database the table stays as the base left it, with no flag
            // columns and no pairing.
            if (wrapper.dbVergleich == null)
            {
                return;
            }

            try
            {
                // Schlüsselspalte bestimmen: entweder fest auf NAME (Tabellenstandard) oder auf PKeyWert (konfigurierter Wert des Primärindex)
                // und setzen des Vergleichstabellenflags (Bool)
                this.pKeySpalte = null;

                string spProp;
                bool ok = false;

                // 1. Einzeilige Tabellen über das Attribut SingleRow erkennen
                XmlNode xmlSingleRow = tableManager.XmlTabelle.Attributes.GetNamedItem("SingleRow");
                // A missing SingleRow attribute, or a value bool.TryParse rejects, leaves ok
                // false, so the key column is searched as for any multi-row table.
                if (xmlSingleRow != null)
                {
                    ok = bool.TryParse(xmlSingleRow.Value, out this.isSingleRowTab);
                }
                // Key column by rising priority: the TypTabelle default NAME, a PKeySpalte
                // attribute in the table's XML, and only when neither names an existing column,
                // KNOTEN and then KANTE.
                if (!ok || !this.isSingleRowTab)
                {
                    // 2. Schlüsselspalte aus Standard, Konfiguration oder KNOTEN/KANTE bestimmen
                    Viewer.TypTabelle xmlEreignisSt = new Viewer.TypTabelle();
                    if (this.pKeySpalte == null)
                    {
                        // A fresh TypTabelle carries the default key name NAME, which is taken
                        // only when table has such a column.
                        if (this.table.Columns.Contains(xmlEreignisSt.PKeySpalte))
                        {
                            this.pKeySpalte = xmlEreignisSt.PKeySpalte;
                        }
                    }
                    if (tableManager.XmlTabelle != null)
                    {
                        // A configured PKeySpalte replaces NAME only when table has that column;
                        // an unknown name keeps the previous choice.
                        XmlNode pKeyProp = tableManager.XmlTabelle.Attributes.GetNamedItem("PKeySpalte");
                        if (pKeyProp != null)
                        {
                            spProp = pKeyProp.Value;
                            if (this.table.Columns.Contains(spProp))
                            {
                                this.pKeySpalte = spProp;
                            }
                        }
                    }
                    // If neither KNOTEN nor KANTE exists, pKeySpalte stays null and
                    // CreateVergleichsDataTable shows the missing-key message.
                    if (this.pKeySpalte == null)
                    {
                        if (this.table.Columns.Contains("KNOTEN"))
                        {
                            this.pKeySpalte = "KNOTEN";
                        }
                        else if (this.table.Columns.Contains("KANTE"))
                        {
                            this.pKeySpalte = "KANTE";
                        }
                    }
                }

                // Vorgehensweise: Vergleichstabelle wird direkt von der Vergleichs-DB gezogen
                DbDataReader rs1 = wrapper.dbVergleich.DB.ReadTable(table.TableName);

                DataColumn dataColVgl = new DataColumn();
                dataColVgl.DataType = Type.GetType("System.Boolean");
                dataColVgl.ColumnName = FrmShowTableVergleich.ColNameFlagVgl;
                dataColVgl.ReadOnly = true;
                // Adding a column to a table that already has rows gives those rows its
                // DefaultValue, so present rows get false; switching the default to true
                // afterwards gives true to every row loaded below from the comparison reader,
                // which is how the two sources are told apart.
                dataColVgl.DefaultValue = false;
                this.table.Columns.Add(dataColVgl);
                dataColVgl.DefaultValue = true;

                // FlagDiffs starts empty on all rows; only the replacement rows built in
                // VergleicheHauptUndVergleichsRow carry a value.
                DataColumn dataColDiffs = new DataColumn();
                dataColDiffs.DataType = Type.GetType("System.String");
                dataColDiffs.ColumnName = FrmShowTableVergleich.ColNameFlagDiffs;
                dataColDiffs.DefaultValue = "";
                this.table.Columns.Add(dataColDiffs);

                // Aktionen danach:
                if (rs1 != null)
                {
                    // Appends the comparison database's rows of the same table name to table, so
                    // both sources share one schema and differ only in FlagVergl; a null reader
                    // leaves only main rows, each then without a partner.
                    table.Load(rs1);
                }

                // Runs even when the reader was null, so the view is still rebuilt by key and
                // display mode.
                CreateVergleichsDataTable();
            }
            catch (Exception ex)
            {
                // Errors while loading or pairing are shown with their type name and message and
                // logged; table keeps whatever state it had reached.
                MessageBox.Show(ex.GetType().Name + ": " + ex.Message);
                Log.Message(ex);
            }
        }

        //-----------------------------------------------------------------
        // überschriebene Methode
        public override void SetWeitereGridDisplayColumnsEigenschaften()
        {
            // nur dann eine Aktion starten, wenn ein Index gefunden wurde (ansonsten bleibt die implizite by SQL-Abfrage gezogene Sortierung erhalten)
            foreach (var pair in wrapper.colsIndex)
            {
                // Each entry of wrapper.colsIndex pairs a DataField with a display position;
                // entries whose DataField has no display column are skipped, and later moves can
                // shift columns placed by earlier ones.
                C1DisplayColumn cellCols = null;
                string spPropDef = pair.Key;
                foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns)
                {
                    if (dc.DataColumn.DataField == spPropDef)
                    {
                        cellCols = dc;
                        break;
                    }
                }
                if (cellCols != null)
                {
                    int newIndex = pair.Value;
                    // Remove comes before Insert, so the target index counts positions in the list
                    // without this column.
                    grid.Splits[0].DisplayColumns.RemoveAt(grid.Splits[0].DisplayColumns.IndexOf(cellCols));
                    grid.Splits[0].DisplayColumns.Insert(newIndex, cellCols);
                }
            }

            // Info: da im gezogenen DS nicht enthalten, FontStyle manuell im FetchCellStyle-Event setzen
            doSetColPropFromEinstellungen = false; // wurde gerade ausgeführt

            #region RowStyles setzen

            // nur DisplayColumns bearbeiten die Visible sind wg. unnötiger Dauer bei der Belegung
            int cntVis = 0;
            // FetchStyle is set only on visible columns other than the key column; the key is
            // equal in both rows of a pair, since the rows were selected by it.
            foreach (C1DisplayColumn dc in grid.Splits[0].DisplayColumns)
            {
                if (!dc.DataColumn.DataField.Equals(this.pKeySpalte) && dc.Visible) //eg. NAME column or own key spec from cfg-file
                {
                    dc.FetchStyle = true;
                    cntVis++;
                }
            }

            // The cell style handler is attached only when at least one column asked for
            // FetchStyle.
            if (cntVis > 0)
            {
                grid.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
            }
            #endregion
        }

        //-----------------------------------------------------
        // neue Datatable-Fassung für Vergleichsview anhand sortierte Tabelle, die mit Anhängung aller BEIDER Rows entsteht (Standard/Tabelle1/xx, Kunde/Tabelle2/yy)

        private void CreateVergleichsDataTable()
        {
            // dtTemp has table's columns, both flag columns included, and collects the result rows
            // in their final order.
            DataTable dtTemp = table.Clone();

            DataRow row = null;
            DataRow rowVgl = null;
            List<DataRow> listFoundRows = new List<DataRow>();
            // A single-row table is compared directly only with exactly two rows; any other count
            // goes to the key branch, where pKeySpalte is null for such tables, so the missing-key
            // message is shown.
            if (this.isSingleRowTab && table.Rows.Count == 2)
            {
                row = table.Rows[0];
                rowVgl = table.Rows[1];
                // The row with FlagVergl true becomes rowVgl, so row is the main row when one row
                // comes from each database; the key branch below swaps the same way.
                if (row[ColNameFlagVgl].ToString().Equals("True"))
                {
                    row = table.Rows[1];
                    rowVgl = table.Rows[0];
                }
                // Single-row tables yield at most this one pair in listFoundRows.
                this.VergleicheHauptUndVergleichsRow(row, rowVgl, ref listFoundRows);
            }
            else
            {
                // Each distinct key value, in ascending order, yields at most one pair of rows in
                // the result.
                if ((this.pKeySpalte != null) && this.table.Columns.Contains(this.pKeySpalte))
                {
                    //distinct PKeywert-Fassung einziehen, iterieren und gefundene Rows in gemeinsame Ergebnismenge aufnehmen
                    DataTable dvElems = SelectDistinctPrimaryKeys("PKeyItems", table, this.pKeySpalte);

                    //Ergebnis nach PKeyWert sortieren
                    SortDataTable(dvElems, this.pKeySpalte);

                    //Suchergebnis in neue Ergebnismenge einziehen
                    foreach (DataRow dr in dvElems.Rows)
                    {
                        row = null;
                        rowVgl = null;
                        string rowFilter = "";
                        if (table.Columns.Contains(this.pKeySpalte))
                        {
                            // Builds an expression such as NAME='A''B', doubling single quotes so
                            // a key containing one stays a valid literal.
                            rowFilter = this.pKeySpalte + "='" + Convert.ToString(dr[this.pKeySpalte]).Replace("'", "''") + "'";
                        }
                        DataRow[] xrows = table.Select(rowFilter);
                        // One match means the key exists in only one database; it is passed as row
                        // whichever source it came from, with rowVgl null. Three or more matches
                        // leave both null, and nothing is added for that key.
                        if (xrows.Length == 1)
                        {
                            row = xrows[0];
                        }
                        else if (xrows.Length == 2)
                        {
                            row = xrows[0];
                            rowVgl = xrows[1];
                            if (row[ColNameFlagVgl].ToString().Equals("True"))
                            {
                                row = xrows[1];
                                rowVgl = xrows[0];
                            }
                        }
                        this.VergleicheHauptUndVergleichsRow(row, rowVgl, ref listFoundRows);
                    }
                }
                else
                {
                    // Without a usable key column no pairing happens: the message with the window
                    // title is logged and shown, and table keeps its unpaired rows from both
                    // databases.
                    string meldung = string.Format(Resources.Vergleichstab_PKeyFehlt, this.tableManager.Fenstertitel);
                    Log.Message(meldung);
                    MessageBox.Show(meldung);
                    return;
                }
            }

            // listFoundRows holds rows of table and detached rows made by table.NewRow, so their
            // values are copied into dtTemp before table.Rows.Clear, after which removed rows no
            // longer give access to their data.
            DataRow[] newRows = listFoundRows.ToArray();

            for (int i = 0; i < newRows.Length; i++)
            {
                object[] values = new object[table.Columns.Count];
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    values[j] = newRows[i][j];
                }
                DataRow newRow = dtTemp.NewRow();
                newRow.ItemArray = values;
                dtTemp.Rows.Add(newRow);
            }
            // Clearing and refilling keeps the same table object, so whatever refers to it sees
            // the new order.
            table.Rows.Clear();

            // Copies the result back in list order; a key found in both databases gives the main
            // row directly followed by its comparison row.
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                object[] values = new object[table.Columns.Count];
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    values[j] = dtTemp.Rows[i][j];
                }
                DataRow newRow = table.NewRow();
                newRow.ItemArray = values;
                table.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Compares one main row with its counterpart and appends zero, one or two rows to
        /// listFoundRows according to wrapper.eDiffAnzeigeModus; a null on either side counts as a
        /// difference.
        /// </summary>
        private void VergleicheHauptUndVergleichsRow(DataRow row, DataRow rowVgl, ref List<DataRow> listFoundRows)
        {
            bool isNotEqual = false;

            // 1. Datensatz vergleichen (gibt es ihn nur in einem der beiden DBs?)
            if ((row == null) || (rowVgl == null))
            {
                isNotEqual = true;
            }
            // 2. Datensätze feldweise vergleichen
            else
            {
                StringBuilder sbDiffSumsArr = new StringBuilder();
                // Columns are compared by position, which holds because both rows belong to table
                // and share its schema.
                for (int j = 0; j < row.ItemArray.Length; j++)
                {
                    // Only columns the configuration shows are compared, and never the flag
                    // columns, since FlagVergl is false on one side and true on the other.
                    if (this.tableManager.GetIsColumnVisibleFromConfig(row.Table.Columns[j].ColumnName) &&
                        (!row.Table.Columns[j].ColumnName.Equals(FrmShowTableVergleich.ColNameFlagVgl)) &&
                        (!row.Table.Columns[j].ColumnName.Equals(FrmShowTableVergleich.ColNameFlagDiffs))) //nur Spalten vergleichen, die laut Konfiguration im Grid angezeigt werden
                    {
                        // Column settings are cached per name in listColumnInfos; Contains is a
                        // first check, then the loop takes the cached entry with the same name.
                        SpaltenInfo info = new SpaltenInfo();
                        info.Name = row.Table.Columns[j].ColumnName;
                        bool foundInList = false;
                        if (this.listColumnInfos.Contains(info))
                        {
                            foreach (SpaltenInfo inf in this.listColumnInfos)
                            {
                                if (inf.Name.Equals(row.Table.Columns[j].ColumnName))
                                {
                                    info = inf;
                                    foundInList = true;
                                    break;
                                }
                            }
                        }
                        // The first time a column is met, its number format, enum flag, comparison
                        // tolerance and factor are read from the configuration and cached for
                        // later rows.
                        if (!foundInList)
                        {
                            info.Numberformat = this.tableManager.GetColumnNumberFormatFromConfig(info.Name);
                            info.IsEnumSpalte = this.tableManager.GetIsColumnEnumColFromConfig(info.Name);
                            info.toleranzVergleich = tableManager.GetColumnVergleichToleranz(info.Name);
                            info.faktor = tableManager.GetColumnFaktorFromConfig(info.Name);
                            this.listColumnInfos.Add(info);
                        }
                        object value = row.ItemArray[j];
                        object valueVgl = rowVgl.ItemArray[j];
                        // Vergleiche aller Feldwerte in den beiden Datensätzen
                        if (!WertEqualsWertVergleich(value, valueVgl, info, info.faktor))
                        {
                            isNotEqual = true;

                            // merken, um Unterschied im 2. gefundenen Satz mittels Sonderformat zu markieren
                            if (sbDiffSumsArr.Length > 0)
                            {
                                sbDiffSumsArr.Append(";");
                            }
                            // Records the position j, e.g. differences in columns 2 and 5 give
                            // "2;5"; grid_FetchCellStyle matches these positions with
                            // table.Columns.IndexOf of each cell's DataField.
                            sbDiffSumsArr.Append(j.ToString());
                        }
                    }
                }

                // danach Datensätze mit Array-Differenzen einfügen und Flag dahingehend ändern
                if (sbDiffSumsArr.Length > 0)
                {
                    // When something differs, rowVgl is replaced in the result by a new detached
                    // row of table with the same values plus the FlagDiffs string; the comparison
                    // row inside table keeps an empty FlagDiffs.
                    DataRow newRow = table.NewRow();
                    object[] values = rowVgl.ItemArray;
                    for (int j = 0; j < rowVgl.ItemArray.Length; j++)
                    {
                        if (j == table.Columns.IndexOf(FrmShowTableVergleich.ColNameFlagDiffs))
                        {
                            newRow[j] = sbDiffSumsArr.ToString();
                        }
                        else
                        {
                            newRow[j] = values[j];
                        }
                    }
                    // The replacement keeps FlagVergl true from rowVgl, so both style handlers
                    // still treat it as a comparison row.
                    rowVgl = newRow;
                }
            }

            // Datensätze je nach Anzeigemodus in die Ergebnisliste übernehmen
            switch (this.wrapper.eDiffAnzeigeModus)
            {
                // Alles adds every row found; NurAbweichungenLang keeps every main row and adds
                // its comparison row only when they differ; NurAbweichungenKurz adds a pair only
                // when it differs, which includes keys present in one database only.
                case EReportDiffAnzeigeModus.Alles:
                    if (row != null)
                    {
                        listFoundRows.Add(row); // Standarddatensatz immer hinzu, wenn er vorhanden ist
                    }
                    if (rowVgl != null)
                    {
                        listFoundRows.Add(rowVgl); // 2. gefundenen Datensatz hinzu, wenn er existiert
                    }
                    break;
                case EReportDiffAnzeigeModus.NurAbweichungenLang:
                    if (row != null)
                    {
                        listFoundRows.Add(row); // Standarddatensatz immer hinzu, wenn er vorhanden ist
                    }
                    if (isNotEqual && (rowVgl != null))
                    {
                        listFoundRows.Add(rowVgl); // 2. gefundenen Datensatz hinzu, wenn er existiert
                    }
                    break;
                case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                    if (isNotEqual)
                    {
                        if (row != null)
                        {
                            listFoundRows.Add(row); // Standarddatensatz einfügen, wenn er existiert
                        }
                        if (rowVgl != null)
                        {
                            listFoundRows.Add(rowVgl); // 2. gefundenen Datensatz hinzu, wenn er existiert
                        }
                    }
                    break;
            }
        }

        // mit Diffs-Flag alternative, speziellere Datensätze kennzeichnen
        private void grid_FetchRowStyle(object sender, C1.Win.C1TrueDBGrid.FetchRowStyleEventArgs e)
        {
            // Shades each row whose FlagVergl cell text is True, i.e. the comparison rows; any
            // error while reading the cell leaves the default style.
            try
            {
                string rowCol = this.grid.Columns[ColNameFlagVgl].CellText(e.Row);
                if (rowCol.Equals("True"))
                {
                    e.CellStyle.BackColor = Color.PowderBlue;
                }
            }
            catch { }
        }

        // differente Zellen markieren
        private void grid_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
        {
            // Maps the grid row e.Row to its DataRow through the CurrencyManager of the grid's
            // data source, so FlagVergl and FlagDiffs can be read from the row itself.
            try
            {
                // get the current CurrencyManager
                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.grid.DataSource, this.grid.DataMember];
                DataRow dr = ((DataRowView)cm.List[e.Row]).Row;

                // Only comparison rows are bolded; their main rows stay plain.
                if (dr != null && dr[ColNameFlagVgl].ToString().Equals("True"))
                {
                    object attrStr = dr[this.table.Columns.IndexOf(ColNameFlagDiffs)];

                    if (attrStr.ToString().Length > 0)
                    {
                        C1DataColumn c1DataCol = this.grid.Splits[0].DisplayColumns[e.Col].DataColumn;
                        // FlagDiffs is split on ';' and each part that parses as an integer is
                        // matched with the table index of this cell's DataField; e.g. "2;5" bolds
                        // the cells of table columns 2 and 5 only.
                        string[] arrIndexes = attrStr.ToString().Split(new char[] { ';' });
                        foreach (string arrIndex in arrIndexes)
                        {
                            int index = -1;
                            if (int.TryParse(arrIndex, out index))
                            {
                                if (index == this.table.Columns.IndexOf(c1DataCol.DataField))
                                {
                                    // Bold is applied to a copy of the current font, and the
                                    // search ends at the first match.
                                    e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Bold);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        //--------------------
        // überschriebene Methode: Tabellenfuß um DB-Info erweitern
        public override void SetTabellenfussInfos()
        {
            // The count label is cleared; the database label shows the main Basename, then "  -  "
            // and the comparison Basename when one is set, then the display mode and, with a
            // taken-over filter, a note about it.
            this.lblAnzahl.Text = string.Empty;
            this.lblDatenbank.Text = this.aktDatenbank.Basename + (wrapper.dbVergleich != null ? "  -  " + wrapper.dbVergleich.Basename : "");
            this.lblDatenbank.Text += "   " + wrapper.anzeigeModus;

            if (wrapper.doFilter && wrapper.gridFilter != null && wrapper.gridFilter.Length > 0)
            {
                this.lblDatenbank.Text += ", " + Resources.VerglTabFilterUebernommen;
            }
        }

        /// <summary>
        /// Reloads the layout stored in FrmShowTableVergleich_Load while keeping the current row
        /// filter and the form view state in step.
        /// </summary>
        protected override void ResetGridLayout() 
        {
            bool doToggleFormular = this.mnuFormular.Checked;
            // The filter is read before the reload and put back after it, so resetting the layout
            // does not drop a filter taken over from the wrapper.
            string filterCache = this.table.DefaultView.RowFilter;

            // Errors while loading the layout are ignored; filter and menu state are restored
            // either way.
            try
            {
                HelperClassGeneral.LoadFileGridLayout(grid, this.uniqueFenstername);
                this.grid.DataView = this.dataViewDefaultState;
            }
            catch { }

            // gemerkten Filter wiederherstellen
            table.DefaultView.RowFilter = filterCache;
            // The menu check follows the grid's actual view, and the tooltip is switched only when
            // that check changed.
            this.mnuFormular.Checked = (this.grid.DataView == DataViewEnum.Form);
            // ggf. Tooltipptext umdrehen
            if (doToggleFormular != this.mnuFormular.Checked)
            {
                tableManager.SetFormularansichtImageTooltip();
            }
        }


        // ---------------------------------------------------------
        // Helper-Methoden
        private bool ColumnEqual(object A, object B)
        {
            // Compares two values to see if they are equal. Also compares DBNULL.Value.
            // Note: If your DataTable contains object fields, then you must extend this
            // function to handle them in a meaningful way if you intend to group on them.

            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value
                return true;
            // Two DBNull values count as equal and a single DBNull as different, so DBNull keys
            // form one group in SelectDistinctPrimaryKeys; all other values use Equals.
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value
                return false;
            return (A.Equals(B));  // value type standard comparison
        }

        /// <summary>
        /// Returns a one-column table with each distinct FieldName value in ascending order; Select
        /// sorts by FieldName, so equal values are adjacent and only a change from the previous
        /// value adds a row, e.g. B, A, B gives A, B.
        /// </summary>
        private DataTable SelectDistinctPrimaryKeys(string TableName, DataTable SourceTable, string FieldName)
        {
            DataTable dt = new DataTable(TableName);
            dt.Columns.Add(FieldName, SourceTable.Columns[FieldName].DataType);
            object LastValue = null;
            foreach (DataRow dr in SourceTable.Select("", FieldName))
            {
                // LastValue is null only before the first row, since missing DataRow values are
                // DBNull, not null.
                if (LastValue == null || !(ColumnEqual(LastValue, dr[FieldName])))
                {
                    LastValue = dr[FieldName];
                    dt.Rows.Add(new object[] { LastValue });
                }
            }
            return dt;
        }

        /// <summary>
        /// Reorders dt in place: rows are copied into a clone in sorted order, dt is cleared and
        /// the copies are added back; a null or empty expression leaves dt unchanged.
        /// </summary>
        private static void SortDataTable(DataTable dt, string sort)
        {
            if (sort == null || sort.Length == 0)
            {
                return;
            }
            // count and the sorted foundRow are taken before dt.Rows.Clear, and their values are
            // copied into dtTemp while the rows still belong to dt.
            DataTable dtTemp = dt.Clone();
            int count = dt.Rows.Count;
            DataRow[] foundRow = dt.Select(null, sort);

            for (int i = 0; i < count; i++)
            {
                object[] values = new object[dt.Columns.Count];
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    values[j] = foundRow[i][j];
                }
                DataRow newRow = dtTemp.NewRow();
                newRow.ItemArray = values;
                dtTemp.Rows.Add(newRow);
            }
            dt.Rows.Clear();

            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                object[] values = new object[dt.Columns.Count];
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    values[j] = dtTemp.Rows[i][j];
                }
                DataRow newRow = dt.NewRow();
                newRow.ItemArray = values;
                dt.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Returns a new row of the source row's table holding the same values; it stays detached
        /// until added to a table.
        /// </summary>
        private DataRow CopyDataRow(DataRow sourceDataRow)
        {
            DataRow newDataRow = null;
            object[] values = new object[sourceDataRow.ItemArray.Length];
            for (int i = 0; i < sourceDataRow.ItemArray.Length; i++)
            {
                values[i] = sourceDataRow.ItemArray[i];
            }
            newDataRow = sourceDataRow.Table.NewRow();
            newDataRow.ItemArray = values;
            return newDataRow;
        }

        /// <summary>
        /// When faktor is not 1, double, Int16, Int32 and long values are multiplied by faktor
        /// before comparing, e.g. 2 and 3 with faktor 0.5 are compared as 1.0 and 1.5. Other types,
        /// or a comparison value that does not parse, are compared unscaled.
        /// </summary>
        private static bool WertEqualsWertVergleich(object wert, object wertVergl, SpaltenInfo colInfo, double faktor)
        {
            // Both values start unscaled; only when faktor differs from 1 and wert is double,
            // Int16, Int32 or long are both replaced by their products with faktor, which are
            // doubles.
            object wertDivFaktor;
            object wertVerglDivFaktor;

            if (faktor == 1)
            {
                wertDivFaktor = wert;
                wertVerglDivFaktor = wertVergl;
            }
            else
            {
                wertDivFaktor = wert;
                wertVerglDivFaktor = wertVergl;
                if (wert is double)
                {
                    double tmpWert, tmpVerglWert;
                    if (double.TryParse(wert.ToString(), out tmpWert) && (double.TryParse(wertVergl.ToString(), out tmpVerglWert)))
                    {
                        wertDivFaktor = tmpWert * faktor;
                        wertVerglDivFaktor = tmpVerglWert * faktor;
                    }
                }
                else if (wert is System.Int16)
                {
                    short tmpWert, tmpVerglWert;
                    if (short.TryParse(wert.ToString(), out tmpWert) && (short.TryParse(wertVergl.ToString(), out tmpVerglWert)))
                    {
                        wertDivFaktor = tmpWert * faktor;
                        wertVerglDivFaktor = tmpVerglWert * faktor;
                    }
                }
                else if (wert is System.Int32)
                {
                    int tmpWert, tmpVerglWert;
                    // The comparison value must parse as the type of wert; e.g. an Int32 2 against
                    // a double 2.5 fails int.TryParse, so both go on unscaled as 2 and 2.5.
                    if (int.TryParse(wert.ToString(), out tmpWert) && (int.TryParse(wertVergl.ToString(), out tmpVerglWert)))
                    {
                        wertDivFaktor = tmpWert * faktor;
                        wertVerglDivFaktor = tmpVerglWert * faktor;
                    }
                }
                else if (wert is long)
                {
                    long tmpWert, tmpVerglWert;
                    if (long.TryParse(wert.ToString(), out tmpWert) && (long.TryParse(wertVergl.ToString(), out tmpVerglWert)))
                    {
                        wertDivFaktor = tmpWert * faktor;
                        wertVerglDivFaktor = tmpVerglWert * faktor;
                    }
                }
            }
            // The final decision uses the column's enum flag, number format and comparison
            // tolerance from colInfo.
            return HelperClass.WertEqualsWertVergleich(wertDivFaktor, wertVerglDivFaktor, colInfo.IsEnumSpalte, colInfo.Numberformat, colInfo.toleranzVergleich);
        }

        /// <summary>
        /// Disposes the components container when there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Loads the grid's images, print settings and property bag from the form's resources and
        /// wires grid_FetchRowStyle and FrmShowTableVergleich_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Viewer.FrmShowTableVergleich));
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.FetchRowStyle += new C1.Win.C1TrueDBGrid.FetchRowStyleEventHandler(this.grid_FetchRowStyle);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // FrmShowTableVergleich
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmShowTableVergleich";
            this.Load += new System.EventHandler(this.FrmShowTableVergleich_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
