/*
 * Manages a table shown in a TrueDBGrid. It builds DataTable columns from a data reader's schema,
 * or binds a master-detail DataSet. It then reads the matching definition from the view
 * configuration XML to set captions, units, formats, enum translations, scaling factors,
 * aggregates, visibility, order and the default form or table view. Display is the central step
 * and must run before filtering, exporting, reordering or context menus, because those read
 * xmlTabelle, nameColumn and oneRow, which Display sets. Grid filter texts and the selected group
 * become DataView row filters, and visible or selected cells are written as CSV or as
 * tab-separated clipboard text.
 */
using C1.Win.TrueDBGrid;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Klasse zum Verwalten der im Viewer angezeigten Tabelle verwenden.
    /// </summary>
    public class EvdaniaTableManager
    {
        /// <summary>Steuerelement mit der aktuellen Tabellenansicht</summary>
        private IEvdaniaTableControl tableControl;

        /// <summary>Quelle der im Tabellen anzuzeigenden Daten</summary>
        private DbDataReader dataReader;

        /// <summary>Aktueller Ansichtsmodus</summary>
        private ViewModus viewMode;

        /// <summary>Speichert die übergebene Konfiguration</summary>
        private XmlDocument xmlConfigDoc;

        /// <summary>Die zugehörige XML Konfiguration einer Tabelle</summary>
        private XmlNode xmlTabelle;

        /// <summary>Merken ob eine Tabelle nur eine Zeile hält.</summary>
        private bool oneRow;

        /// <summary>Merken ob eine Tabelle refresht werden muss.</summary>
        private bool refreshTable;

        /// <summary>Knoten oder Kante</summary>
        private string objekttyp;

        /// <summary>Ist je nach Tabelle KNOTEN, KANTE oder NAME</summary>
        private string nameColumn;

        /// <summary>Datenbank zu der die Daten gehören</summary>
        private DatenbankManager datenBank;

        /// <summary>Name der Datenbank</summary>
        private string datenbankName;

        /// <summary>Fenstertitel</summary>
        private string fenstertitel;

        /// <summary>
        /// Group names for the group combo box. When a database exists, index 0 is the
        /// parenthesised "all" entry from Resources.Alle; without a database the list stays empty.
        /// </summary>
        private List<string> gruppen;

        /// <summary>
        /// Context-menu handler, rebuilt by DoGridMouseDown on every right-click in the data area
        /// and kept until the next one.
        /// </summary>
        private TableMenuHandler cmenuHdl;

        /// <summary>
        /// Set only by the DataSet constructor. While it is non-null, Display binds it
        /// hierarchically, filters go to its two DataViewSettings, footer counts use its first
        /// table, the comparison table stays disabled, and CloseReader disposes it.
        /// </summary>
        private DataSet masterDetailDataset;

        /// <summary>Kann temporär eine Spalte halten, kann je nach Knoten/Kante/Bauwerk variieren</summary>
        private string filterSpalte;

        /// <summary>Zugriff auf den Viewmode</summary>
        public ViewModus ViewMode
        {
            get => viewMode;
        }

        /// <summary>Setzt die benötigten Info.</summary>
        /// <param name="xmlConfigDocument">Konfiguration</param>
        /// <param name="xmlConfigTabelle">Konfiguration der Tabelle</param>
        public void SetConfigData(XmlDocument xmlConfigDocument, XmlNode xmlConfigTabelle)
        {
            // Only stores the nodes. Display overwrites xmlTabelle whenever it reads a reader
            // schema while a view configuration exists. In the master-detail path, a node set here
            // also stops Display from building the merged definition, because that step only runs
            // while xmlTabelle is null.
            xmlConfigDoc = xmlConfigDocument;
            xmlTabelle = xmlConfigTabelle;
        }
        /// <summary>
        /// Becomes true only in Display's master-detail branch, when the MasterDetail node carries
        /// Refresh="true"; nothing in this class sets it back to false.
        /// </summary>
        public bool RefreshTable
        {
            get => refreshTable;
        }
        public string Objekttyp
        {
            get
            {
                // Resolved lazily and cached, but only once a value is found. A missing definition
                // or attribute leaves the field null, so every later read repeats the XPath
                // lookups.
                if (objekttyp == null)
                {
                    // hole Typ der Tabelle aus der config

                    string viewdefinitionSearchExp = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);
                    // The first lookup uses an element named by art with this table's name, e.g.
                    // /Viewdefinition/Ansicht[@Name="T"] for art "Ansicht". tableControl.Table
                    // must already exist at this point.
                    if (viewMode != null && viewMode.Config != null)
                    {
                        XmlNode xmlNodeAnsicht = viewMode.Config.SelectSingleNode(viewdefinitionSearchExp);
                        if (xmlNodeAnsicht == null)
                        {
                            // Fallback for virtual master-detail tables: the table name is matched
                            // against InternerName, and the type is then taken from the master
                            // table's Tabelle or Ansicht definition as GetTabelleAnsicht resolves
                            // it.
                            viewdefinitionSearchExp = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", tableControl.Table.TableName);
                            XmlNode xmlNodeMasterDetail = viewMode.Config.SelectSingleNode(viewdefinitionSearchExp);
                            if (xmlNodeMasterDetail != null)
                            {
                                // A MasterDetail node without Master/@Tabelle makes this line
                                // throw, because .Value is read on a null node.
                                string masterTabelle = xmlNodeMasterDetail.SelectSingleNode("Master/@Tabelle").Value;
                                xmlNodeAnsicht = GetTabelleAnsicht(masterTabelle);
                            }
                        }
                        if (xmlNodeAnsicht != null)
                        {
                            XmlNode xmlTypAttr = xmlNodeAnsicht.SelectSingleNode("@Objekttyp");
                            if (xmlTypAttr != null)
                            {
                                objekttyp = xmlTypAttr.Value;
                            }
                        }
                    }
                }
                return objekttyp;
            }
        }
        public XmlNode XmlTabelle
        {
            get { return xmlTabelle; }
        }
        public string Art
        {
            get { return art; }
        }
        public string Fenstertitel
        {
            get { return fenstertitel; }
            set { fenstertitel = value; }
        }
        /// <summary>
        /// Master-detail variant: it chains with a null reader and art "MasterDetail", so Display
        /// skips schema reading and binds the DataSet hierarchically. The chained constructor runs
        /// RefreshGruppen before the dataset is stored here.
        /// </summary>
        public EvdaniaTableManager(IEvdaniaTableControl tableControl, DataSet dataset,
            ViewModus viewMode,
            DatenbankManager datenbank, string dateiname)
            : this(tableControl, null, viewMode, "MasterDetail", datenbank, dateiname, true)
        {
            masterDetailDataset = dataset;
        }

        /// <summary>
        /// Name of the /Viewdefinition child element used to find this table's definition, e.g.
        /// "Ansicht" or "MasterDetail". Display builds a virtual master-detail definition only when
        /// this is "Ansicht".
        /// </summary>
        private string art = "";

        /// <summary>
        /// When false, FillDataTableAllgemein leaves the reader open for the caller; CloseReader
        /// still closes it later if the field holds it.
        /// </summary>
        private bool closeReaderAfterRead = true;
        /// <summary>
        /// Collects column descriptions during Display; when any were added, Display appends the
        /// builder's HTML to the table description.
        /// </summary>
        private readonly InfoTableBuilder infoTableBuilder = new InfoTableBuilder();

        /// <summary>
        /// Stores the inputs and fills the group combo box at once, so tableControl must not be
        /// null when datenbank is set. dateiname is used only as the database label in the footer.
        /// </summary>
        public EvdaniaTableManager(IEvdaniaTableControl tableControl, DbDataReader dataReader,
            ViewModus viewMode, string art,
            DatenbankManager datenbank, string dateiname, bool closeReader = true)
        {
            this.tableControl = tableControl;
            this.dataReader = dataReader;
            this.viewMode = viewMode;
            this.art = art;
            this.datenBank = datenbank;
            this.datenbankName = dateiname;
            this.closeReaderAfterRead = closeReader;

            RefreshGruppen();
        }

        public void LoadGruppenTreeViewIfNecessary()
        {
            // Calls SetProdukt with the active result type only when the group list has exactly
            // one entry; zero or several entries leave everything unchanged.
            if (new GruppenHelper(datenBank.DB).GetList().Count == 1)
            { // Prüfen ob die Gruppen schon geladen sind
                datenBank.SetProdukt(datenBank.ActiveResultType);
            }
        }

        public void RefreshGruppen()
        {
            // The list is rebuilt from scratch. Without a database it stays empty and the combo
            // box keeps its previous items.
            gruppen = new List<string>();

            if (datenBank != null)
            {
                // Placeholder at index 0; CreateGroupFilter and ExecuteFilterEntfernen treat index
                // 0 as no group filter.
                gruppen.Add("(" + Resources.Alle + ")");
                gruppen.AddRange(datenBank.DB.Gruppen.GetList());
                tableControl.ComboBoxGruppen.Items.Clear();
                tableControl.ComboBoxGruppen.Items.AddRange(gruppen.ToArray());
            }
        }

        public void RefreshGruppenCB()
        {
            // The enable checks run in order, and every later check can only disable. For example,
            // a table with three groups but no KNOTEN, KANTE or NAME column ends up disabled. A
            // count of one means only the placeholder exists.
            if (gruppen.Count <= 1)
            {
                ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled = false;
            }
            else
            {
                ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled = true;
            }

            // tableControl.Objekttyp is nullable; without a value from the configuration or from a
            // right-click, the combo box stays off.
            if (!tableControl.Objekttyp.HasValue)
            {
                // bei Bauwerken keine Gruppen
                ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled = false;
            }

            if (gruppen.Count > 0)
            {
                // Resets the selection to the "all" placeholder. With an empty list no index is
                // set, since index 0 would not exist.
                tableControl.ComboBoxGruppen.SelectedIndex = 0;
            }

            // DataColumnCollection.Contains ignores case, so columns named Knoten or name also
            // count.
            if (!tableControl.Table.Columns.Contains("KNOTEN") &&
                !tableControl.Table.Columns.Contains("KANTE") &&
                !tableControl.Table.Columns.Contains("NAME"))
            {
                // hier ist keine Gruppierung sinnvoll
                ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled = false;
            }

            // oneRow comes from Display and is true only when the table was filled there with at
            // most one row.
            if (oneRow)
            {
                // hier ist keine Gruppierung sinnvoll, da nur ein Knoten angezeigt wird
                ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled = false;
            }
        }

        /// <summary>
        /// Releases the reader and the master-detail dataset if CloseReader was not called before
        /// the object was collected.
        /// </summary>
        ~EvdaniaTableManager()
        {
            CloseReader();
        }

        public void ChangeGridView()
        {
            // Grouped and hierarchical layouts are left untouched, so toggling only switches
            // between the normal and the form view.
            if (tableControl.Grid.DataView == DataViewEnum.GroupBy ||
                tableControl.Grid.DataView == DataViewEnum.Hierarchical)
            {
                return;
            }

            // Display puts units on a new line in captions, e.g. "Wert\n[m]". This branch joins
            // that to "Wert [m]" and aligns columns left; the else branch splits " [" back into
            // "\n[" for the normal view.
            if (tableControl.IsFormularOn)
            {
                tableControl.Grid.DataView = DataViewEnum.Form;

                // EvenRowStyle für Formularansicht anpassen und Titelzeile entsprechend färben
                tableControl.Grid.EvenRowStyle.BackColor = Color.White;
                tableControl.Grid.Splits[0].HeadingStyle.BackColor = Color.LightGray;
                tableControl.Grid.Splits[0].HeadingStyle.ForeColor = Color.Black;
                // Record selectors are hidden in form view; the normal-view branch switches them
                // back on.
                tableControl.Grid.Splits[0].RecordSelectors = false;

                // Spaltennamen trennen wieder entfernen
                foreach (C1DataColumn col in tableControl.Grid.Columns)
                {
                    col.Caption = col.Caption.Replace("\n", " ");
                }

                // alle Titel linksbündig machen
                foreach (C1DisplayColumn col in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    col.Style.HorizontalAlignment = AlignHorzEnum.Near;
                    // AutoSize runs after the caption change so column widths fit the single-line
                    // captions.
                    col.AutoSize();
                }
            }
            else
            {
                tableControl.Grid.DataView = DataViewEnum.Normal;

                // EvenRowStyle für Tabellenansicht anpassen und Titelzeile entsprechend färben
                tableControl.Grid.EvenRowStyle.BackColor = Color.LightGray;
                tableControl.Grid.Splits[0].RecordSelectors = true;

                // Spaltennamen trennen
                foreach (C1DataColumn col in tableControl.Grid.Columns)
                {
                    col.Caption = col.Caption.Replace(" [", "\n[");
                }

                // Ausrichtung zurücksetzen
                foreach (C1DisplayColumn col in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    // General hands alignment back to the grid's own choice after form view forced
                    // left alignment.
                    col.Style.HorizontalAlignment = AlignHorzEnum.General;
                    col.AutoSize();
                }
            }
        }

        /// <summary>
        /// Can be called repeatedly: both fields are nulled after release, so a second call,
        /// including the one from the finalizer, does nothing.
        /// </summary>
        internal void CloseReader()
        {
            if (dataReader != null)
            {
                dataReader.Close();
                dataReader = null;
            }

            if (masterDetailDataset != null)
            {
                masterDetailDataset.Dispose();
                masterDetailDataset = null;
            }
        }

        /// <summary>
        /// Exports every row regardless of the user's filter and layout. It saves the current grid
        /// layout to a file named after the table name plus "2", clears the row filter and loads
        /// the layout stored under the window's unique name. After writing the rows it restores the
        /// saved layout, deletes the temporary file and puts the old row filter back.
        /// </summary>
        internal void CSVExportKomplett(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            string name = tableControl.Table.TableName + "2";
            Evdania.Gui.Controls.HelperClassGeneral.SaveFileGridLayout(tableControl.Grid, name);
            string rowFilter = tableControl.Table.DefaultView.RowFilter;
            tableControl.Table.DefaultView.RowFilter = null;

            Evdania.Gui.Controls.HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tableControl.UniqueFenstername);

            // Runs between the two layout loads, so the column set and order come from the stored
            // window layout rather than from the user's current arrangement.
            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);
            Evdania.Gui.Controls.HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, name);
            Evdania.Gui.Controls.HelperClassGeneral.DeleteFileGridLayout(name);
            tableControl.Table.DefaultView.RowFilter = rowFilter;
        }

        /// <summary>
        /// Writes what the grid currently shows, with the active filter and only the visible
        /// columns of the first split.
        /// </summary>
        internal void CSVExportWieAnsicht(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);
        }

        internal void CSVExportMarkierteZellen(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVAusMarkierteZellen(writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Builds tab-separated text in memory and puts it on the clipboard. immerMitDezimalpunkt
        /// is false in every case, so numbers keep the culture's decimal separator. Unknown kinds
        /// fall back to copying everything.
        /// </summary>
        public void CopyIntoClipboard(MyCopyTableKind wasKopieren)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            Evdania.IO.CSVWriter csvWriter = new Evdania.IO.CSVWriter(stream);
            csvWriter.Separator = Evdania.IO.CSVWriter.SeparatorType.Tab;

            switch (wasKopieren)
            {
                case MyCopyTableKind.All:
                    CSVExportKomplett(csvWriter, false);
                    break;
                case MyCopyTableKind.AsSeen:
                    CSVExportWieAnsicht(csvWriter, false);
                    break;
                case MyCopyTableKind.SelectedCells:
                    CSVExportMarkierteZellen(csvWriter, false);
                    break;
                default:
                    CSVExportKomplett(csvWriter, false);
                    break;
            }

            // Each writer method ends with writer.Flush, so the memory stream already holds all
            // the text when it is rewound and read back.
            stream.Flush();
            StreamReader streamReader = new System.IO.StreamReader(stream);
            // Writing left the stream position at the end; without rewinding, ReadToEnd would
            // return an empty string.
            streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
            string clipboard = streamReader.ReadToEnd();
            // Nothing is copied when no text was produced, because Clipboard.SetText does not
            // accept an empty string.
            if (!string.IsNullOrEmpty(clipboard))
            {
                // Excel interpretiert "-∞" als Zahl, so geht's besser:
                clipboard = clipboard.Replace("-∞", " -∞");
                Clipboard.SetText(clipboard, TextDataFormat.UnicodeText);
            }
        }

        /// <summary>
        /// Schreib alle Reihen anhand der gemerkten CSVWriter.
        /// </summary>
        /// <param name="writer">mit entprechenden Einstellungen</param>
        /// <param name="immerMitDezimalpunkt">fix auf Punkt, statt Komma</param>
        public void SchreibeCSVZeilen(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            // Every output line, the header included, starts with the table title as its first
            // field.
            writer.Write(tableControl.Tabellentitel);

            // zunaechst alle Spaltennamen:
            foreach (C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                // Only visible display columns are exported, in display order. The data loop below
                // applies the same check, so header and values line up.
                if (dispCol.Visible)
                {
                    string cap = dispCol.DataColumn.Caption;
                    // Line breaks in captions are removed, so the caption "Wert\n[m]" is written
                    // as "Wert[m]"; a carriage return becomes a space.
                    cap = cap.Replace("\n", "");
                    cap = cap.Replace("\r", " ");
                    writer.Write(cap);
                }
            }
            writer.NextLine();

            // True only when the current culture uses a comma and the caller asked for a point.
            // Float and double texts then lose their "." separators and the comma becomes ".", so
            // "1.234,5" turns into "1234,5" and then "1234.5".
            bool change2Komma = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == "," &&
                immerMitDezimalpunkt;

            // jetzt die eigentlichen Daten
            for (int i = 0; i < tableControl.Grid.Splits[0].Rows.Count; i++)
            {
                // Row positions run from 0 to the first split's row count minus one and are passed
                // to CellText for each visible column.
                writer.Write(tableControl.Tabellentitel);
                foreach (C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    if (dispCol.Visible)
                    {
                        // CellText returns the grid's display text, so number formats and enum
                        // translations set in Display appear in the export instead of raw values.
                        string cellText = dispCol.DataColumn.CellText(i);
                        if (change2Komma)
                        {
                            if ((dispCol.DataColumn.DataType == typeof(float)) ||
                                (dispCol.DataColumn.DataType == typeof(double)))
                            {
                                cellText = cellText.Replace(".", "");
                                cellText = cellText.Replace(",", ".");
                            }
                        }
                        writer.Write(cellText);
                    }
                }
                writer.NextLine();
            }
            // Flushes once after all rows; CopyIntoClipboard relies on this before it reads the
            // stream.
            writer.Flush();
        }

        /// <summary>
        /// Chooses what to write from the grid's selection: rows and columns together, columns
        /// only, rows only, or otherwise the single current cell. Every line again starts with the
        /// table title, and float or double values are rewritten as in SchreibeCSVZeilen.
        /// </summary>
        private void SchreibeCSVAusMarkierteZellen(Evdania.IO.CSVWriter writer, bool immerMitDezimalpunkt)
        {
            bool change2Komma = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == "," &&
                immerMitDezimalpunkt;
            // With rows 2 and 5 and columns A and B selected, two lines are written, each holding
            // the title, A and B, in the order of the SelectedCols collection.
            if ((tableControl.Grid.SelectedRows.Count > 0) &&
                (tableControl.Grid.SelectedCols.Count > 0))
            {
                // ganze Zeile(n) und ganze Spalte(n) sind markiert, was machen wir nur?

                // Ich entscheide mich fuer: alle markierten Zeilen (mit allen Spalten)
                // bessere Ideen koennen gerne umgesetzt werden...
                foreach (int i in tableControl.Grid.SelectedRows)
                {
                    writer.Write(tableControl.Tabellentitel);
                    // Selected columns hidden in the first split are skipped; the display column
                    // is found by the data column's DataField name.
                    foreach (C1DataColumn dataCol in tableControl.Grid.SelectedCols)
                    {
                        // testen, ob letztere Spalte wirklich angezeigt wird,
                        // wenigstens deren Daten zeigt:
                        if (tableControl.Grid.Splits[0].DisplayColumns[dataCol.DataField].Visible)
                        {
                            string cellText = dataCol.CellText(i);
                            if (change2Komma)
                            {
                                if ((dataCol.DataType == typeof(float)) ||
                                    (dataCol.DataType == typeof(double)))
                                {
                                    cellText = cellText.Replace(".", "");
                                    cellText = cellText.Replace(",", ".");
                                }
                            }
                            writer.Write(cellText);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (tableControl.Grid.SelectedCols.Count > 0)
            {
                // alle Zeilen der markierten Spalte(n)
                for (int i = 0; i < tableControl.Grid.Splits[0].Rows.Count; i++)
                {
                    // Whole columns selected: every row position of the first split is written,
                    // but only with the selected, visible columns.
                    writer.Write(tableControl.Tabellentitel);
                    foreach (C1DataColumn dataCol in tableControl.Grid.SelectedCols)
                    {
                        // testen, ob letztere Spalte wirklich angezeigt wird,
                        // wenigstens deren Daten zeigt:
                        if (tableControl.Grid.Splits[0].DisplayColumns[dataCol.DataField].Visible)
                        {
                            string cellText = dataCol.CellText(i);
                            if (change2Komma)
                            {
                                if ((dataCol.DataType == typeof(float)) ||
                                    (dataCol.DataType == typeof(double)))
                                {
                                    cellText = cellText.Replace(".", "");
                                    cellText = cellText.Replace(",", ".");
                                }
                            }
                            writer.Write(cellText);
                        }
                    }
                    writer.NextLine();
                }
            }
            else if (tableControl.Grid.SelectedRows.Count > 0)
            {
                // alle Spalten der markierten Zeile(n)

                foreach (var row in tableControl.Grid.SelectedRows)
                {
                    // Whole rows selected: each selected row is written with all visible columns
                    // of the first split, in display order.
                    writer.Write(tableControl.Tabellentitel);
                    foreach (C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
                    {
                        if (dispCol.Visible)
                        {
                            // SelectedRows yields row positions as objects, hence the cast to int.
                            string cellText = dispCol.DataColumn.CellText((int)row);
                            if (change2Komma)
                            {
                                if ((dispCol.DataColumn.DataType == typeof(float)) ||
                                    (dispCol.DataColumn.DataType == typeof(double)))
                                {
                                    cellText = cellText.Replace(".", "");
                                    cellText = cellText.Replace(",", ".");
                                }
                            }
                            writer.Write(cellText);
                        }
                    }
                    writer.NextLine();
                }
            }
            else
            {
                // es ist eine einzelne Zelle markiert (oder wird es wenigstens im Grid genannt)
                writer.Write(tableControl.Tabellentitel);
                // No row or column selection: the current cell's row and column are used. Col
                // indexes the first split's display columns, and this branch makes no visibility
                // check.
                int row = tableControl.Grid.Row;
                int col = tableControl.Grid.Col;
                C1DisplayColumn dispCol = tableControl.Grid.Splits[0].DisplayColumns[col];
                string cellText = dispCol.DataColumn.CellText(row);
                if (change2Komma)
                {
                    if ((dispCol.DataColumn.DataType == typeof(float)) ||
                        (dispCol.DataColumn.DataType == typeof(double)))
                    {
                        cellText = cellText.Replace(".", "");
                        cellText = cellText.Replace(",", ".");
                    }
                }
                writer.Write(cellText);
                writer.NextLine();
            }
            writer.Flush();
        }

        /// <summary>
        /// Looks up a table definition by name, first as a Tabelle element and then as an Ansicht
        /// element, and returns null when neither exists. viewMode.Config must not be null.
        /// </summary>
        private XmlNode GetTabelleAnsicht(string name)
        {
            string searchExp = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", name);
            XmlNode node = viewMode.Config.SelectSingleNode(searchExp);
            if (node == null)
            {
                searchExp = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", name);
                node = viewMode.Config.SelectSingleNode(searchExp);
            }
            return node;
        }

        /// <summary>
        /// Builds a virtual definition for a master-detail view. It copies the master's definition
        /// and adds one column per detail column and per product name read from the database. It
        /// then appends a copy of the MasterDetail node itself. Returns null when no MasterDetail
        /// node has this InternerName.
        /// </summary>
        private XmlNode GetMasterDetailXML(string mdName)
        {
            // liefert die aus Master + Detail-Tabellen zusammengesetzte (virutelle) Tabelle
            XmlNode node = null;
            string mdSearchExp = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", mdName);
            XmlNode master_detail_Node = viewMode.Config.SelectSingleNode(mdSearchExp);
            if (master_detail_Node != null)
            {
                XmlNode masterNode = master_detail_Node.SelectSingleNode("Master");
                XmlNode detailNode = master_detail_Node.SelectSingleNode("Detail");
                // Master/@Tabelle and the Detail attributes @Tabelle, @JoinBy, @MergeBy,
                // @MergeView and @MergeKey are all required; a missing one makes .Value throw.
                string masterTabelle = masterNode.SelectSingleNode("@Tabelle").Value;
                string detailTabelle = detailNode.SelectSingleNode("@Tabelle").Value;
                string joinBy = detailNode.SelectSingleNode("@JoinBy").Value;
                string mergeBy = detailNode.SelectSingleNode("@MergeBy").Value;
                string mergeView = detailNode.SelectSingleNode("@MergeView").Value;
                string mergeKey = detailNode.SelectSingleNode("@MergeKey").Value;

                // Cloned so that appending columns leaves the shared configuration unchanged. The
                // master table must have a Tabelle or Ansicht definition, otherwise Clone is
                // called on null.
                node = GetTabelleAnsicht(masterTabelle).Clone();
                XmlNode detailNode2 = GetTabelleAnsicht(detailTabelle);

                // liste aller Produktnamen holen
                string mergeSQL = string.Format("SELECT {0} FROM {1} ORDER BY {0}", mergeKey, mergeView);
                // Reads the MergeKey values of MergeView in sorted order; the first field must be
                // readable as a string. These values become the prefixes of the generated column
                // names.
                DbDataReader reader = datenBank.DB.ReadSelect(mergeSQL);
                List<string> produktNamenListe = new List<string>();
                while (reader.Read())
                {
                    produktNamenListe.Add(reader.GetString(0));
                }

                XmlNodeList spaltenList = detailNode2.SelectNodes("Spalte");
                foreach (XmlNode spalte in spaltenList)
                {
                    string spName = spalte.SelectSingleNode("@Name").Value;
                    // JoinBy and MergeBy are the linking columns and get no per-product copies.
                    if (spName != joinBy && spName != mergeBy)
                    {
                        string spDispName = spalte.SelectSingleNode("@DisplayName").Value;
                        foreach (string produkt in produktNamenListe)
                        {
                            // Each detail column is repeated per product. With products P1 and P2
                            // and a detail column Q shown as "Menge", the columns P1_Q ("P1
                            // Menge") and P2_Q ("P2 Menge") are appended before the next detail
                            // column is handled.
                            string spName2 = string.Format("{0}_{1}", produkt, spName);
                            XmlNode clone = spalte.Clone();
                            clone.SelectSingleNode("@Name").Value = spName2;
                            clone.SelectSingleNode("@DisplayName").Value = string.Format("{0} {1}", produkt, spDispName);
                            node.AppendChild(clone);
                        }
                    }
                }

                // merken das es sich um eine virutelle Tabelle handelt
                node.AppendChild(master_detail_Node.Clone());
            }
            return node;
        }

        /// <summary>
        /// Returns the upper-cased names of columns whose definition has IsDateTime parsed as true.
        /// bool.TryParse accepts "True" and "true" and ignores unparsable values. Only the
        /// art-named definition is searched, not the master-detail fallback.
        /// </summary>
        private HashSet<string> GetDateTimeFieldNames()
        {
            HashSet<string> result = new HashSet<string>();

            if (viewMode != null && viewMode.Config != null)
            {
                string viewMapSearchExp = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);
                var viewMapTable = viewMode.Config.SelectSingleNode(viewMapSearchExp);
                if (viewMapTable != null)
                {
                    // iterate child nodes
                    foreach (XmlNode field in viewMapTable.ChildNodes)
                    {
                        // Child elements without a Name attribute, such as Beschreibung, are
                        // skipped.
                        XmlAttribute fieldNameAttribute = field.Attributes["Name"];

                        if (fieldNameAttribute != null)
                        {
                            string fieldName = fieldNameAttribute.Value;
                            XmlAttribute isDateTimeAttribute = field.Attributes["IsDateTime"];
                            bool isDateTimeValue;

                            if (isDateTimeAttribute != null)
                            {
                                // An IsDateTime value that is not a boolean leaves the column with
                                // its schema type.
                                if (bool.TryParse(isDateTimeAttribute.Value, out isDateTimeValue))
                                {
                                    if (isDateTimeValue == true)
                                    {
                                        result.Add(fieldName.ToUpper());
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Prepares the table for display. It adds columns from the reader schema, fills rows and
        /// binds the grid, then applies column settings from the configuration. Finally it sets
        /// visibility, views, group controls and the footer. The order matters: factors and
        /// aggregates need the bound grid columns, and the form-view choice needs the final row
        /// count and DataView.
        /// </summary>
        public void Display()
        {
            // Cleared first because the description is rebuilt below from the configuration and
            // the column info table.
            tableControl.Beschreibung = string.Empty;

            bool hasFormulaFields;
            string defaultResultFunction;
            bool doStatistikUmsetzung;

            // Only the reader path creates columns; with a master-detail DataSet the reader is
            // null and the DataSet's own tables are bound.
            if (dataReader != null)
            {
                System.Data.DataTable schemaTable = dataReader.GetSchemaTable();

                if (viewMode != null && viewMode.Config != null)
                {
                    string viewdefinitionSearchExp = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);
                    // For art "Ansicht" without a direct definition, a virtual master-detail
                    // definition is built from the configuration.
                    xmlTabelle = viewMode.Config.SelectSingleNode(viewdefinitionSearchExp);
                    if ((xmlTabelle == null) && (art == "Ansicht"))
                    {
                        // master <-> detail - Ansicht
                        xmlTabelle = GetMasterDetailXML(tableControl.Table.TableName);
                    }
                }

                // get the list of fields with custom type "IsDateTime"
                HashSet<string> dateTimeFields = GetDateTimeFieldNames();

                // Each schema row describes one reader column; its type is forced to DateTime when
                // the configuration flags the column with IsDateTime.
                foreach (System.Data.DataRow dr in schemaTable.Rows)
                {
                    Type type = (Type)dr["DataType"];
                    string columnName = (string)dr["ColumnName"];

                    if (dateTimeFields.Contains(columnName.ToUpper()))
                    {
                        type = typeof(System.DateTime);
                    }

                    // Binary columns and columns whose name contains "geometry" in any case are
                    // not added, so FillDataTableAllgemein never reads them.
                    if ((type != typeof(byte[])) &&
                        !columnName.ToLowerInvariant().Contains("geometry"))
                    {
                        // Column names are upper-cased, and a duplicate gets the current column
                        // count appended. Reader columns ID, NAME, ID give table columns ID, NAME
                        // and ID2, with both ID columns captioned "ID".
                        string colName = dr["ColumnName"].ToString().ToUpper();
                        string ColumnNameNotExisting = colName;
                        if (tableControl.Table.Columns.Contains(ColumnNameNotExisting))
                        {
                            // Spaltenname bereits vorhanden - Index hinten anhängen
                            ColumnNameNotExisting = ColumnNameNotExisting + tableControl.Table.Columns.Count.ToString();
                        }
                        tableControl.Table.Columns.Add(ColumnNameNotExisting, type);
                        // The caption keeps the reader name. GetReaderOrdinal uses it to find the
                        // source field, including for suffixed duplicates.
                        tableControl.Table.Columns[ColumnNameNotExisting].Caption = colName;
                        tableControl.Table.Columns[ColumnNameNotExisting].AllowDBNull = true;
                    }
                }
            }

            // oneRow becomes true only when the table was empty here and the fill left at most one
            // row; an already filled table keeps it false.
            this.oneRow = false;
            if ((tableControl.Table == null) || (tableControl.Table.Rows.Count == 0))
            {
                tableControl.FillDataTable();
                this.oneRow = (tableControl.Table.Rows.Count <= 1);
            }

            // Master-detail binding: the grid shows the DataSet hierarchically, with filtering
            // enabled.
            if (masterDetailDataset != null)
            {
                tableControl.Grid.DataSource = masterDetailDataset;
                tableControl.Grid.DataView = DataViewEnum.Hierarchical;
                tableControl.Grid.AllowFilter = true;

                // Runs only when no definition is known yet and art is "MasterDetail". It merges
                // the master and detail column definitions into one node, so the per-column loop
                // below can configure both levels.
                if ((viewMode != null) && (viewMode.Config != null) && (xmlTabelle == null) &&
                    (art == "MasterDetail"))
                {
                    // xmlTabelle schon bestimmt wenn es Viewmode gibt
                    string viewdefinitionSearchExp = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", masterDetailDataset.DataSetName);
                    xmlTabelle = viewMode.Config.SelectSingleNode(viewdefinitionSearchExp);
                    if (xmlTabelle != null)
                    {
                        XmlNode masterNode = xmlTabelle.SelectSingleNode("Master");
                        XmlNode detailNode = xmlTabelle.SelectSingleNode("Detail");
                        string masterTabelle = masterNode.SelectSingleNode("@Tabelle").Value;
                        // The master table supplies the grid's root rows.
                        tableControl.Grid.DataMember = masterTabelle;
                        string detailTabelle = detailNode.SelectSingleNode("@Tabelle").Value;
                        string joinBy = detailNode.SelectSingleNode("@JoinBy").Value;
                        XmlNode refreshAttribute = xmlTabelle.SelectSingleNode("@Refresh");
                        if (refreshAttribute?.Value == "true")
                        {
                            refreshTable = true;
                        }
                        XmlNode beschreibung = xmlTabelle.SelectSingleNode("Beschreibung");
                        if (beschreibung != null)
                        {
                            // Set here because the generic description step further down is
                            // skipped for art "MasterDetail", where xmlTabelle will hold the
                            // master table definition instead.
                            tableControl.Beschreibung = beschreibung.InnerText;
                        }
                        // From here on xmlTabelle is the master table's Tabelle or Ansicht
                        // definition. It must exist, otherwise Clone below is called on null.
                        xmlTabelle = viewMode.Config.SelectSingleNode(
                            string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", masterTabelle));
                        if (xmlTabelle == null)
                        {
                            xmlTabelle = viewMode.Config.SelectSingleNode(
                            string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", masterTabelle));
                        }
                        // Cloned so that the inserted detail columns and Level attributes stay out
                        // of the shared configuration.
                        xmlTabelle = xmlTabelle.Clone();
                        XmlNode lastMasterColNode = null;
                        // Finds the last Spalte in the leading run of Spalte and Untertabelle
                        // children; the scan stops at the first other element. If no Spalte comes
                        // first, lastMasterColNode stays null, and InsertAfter with a null
                        // reference puts the detail columns at the start.
                        foreach (XmlNode node in xmlTabelle.ChildNodes)
                        {
                            if (node.Name == "Untertabelle") continue;
                            if (node.Name == "Spalte")
                            {
                                lastMasterColNode = node;
                            }
                            else
                            {
                                break;
                            }
                        }
                        XmlNode detailNodeTabelle = viewMode.Config.SelectSingleNode(
                            string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", detailTabelle));
                        if (detailNodeTabelle == null)
                        {
                            detailNodeTabelle = viewMode.Config.SelectSingleNode(
                                string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", detailTabelle));
                        }
                        detailNodeTabelle = detailNodeTabelle.Clone();
                        List<XmlNode> detailXmlNodes = new List<XmlNode>();
                        foreach (XmlNode node in detailNodeTabelle.ChildNodes)
                        {
                            if (node.Name != "Spalte")
                            {
                                continue;
                            }
                            detailXmlNodes.Add(node);
                            // Level="1" lets column lookups that compare @Level match the detail
                            // grid columns, whose C1 Level is 1.
                            XmlAttribute attrNew = xmlTabelle.OwnerDocument.CreateAttribute("Level");
                            attrNew.Value = "1";
                            node.Attributes.Append(attrNew);
                            // Eigenschaften der relationalen Spalte setzen
                            if (node.Attributes["Name"].Value == joinBy)
                            {
                                // The detail table's JoinBy column is hidden, either by adding
                                // Visible="false" or by overwriting an existing Visible value.
                                if (node.SelectSingleNode("@Visible") == null)
                                {
                                    attrNew = xmlTabelle.OwnerDocument.CreateAttribute("Visible");
                                    attrNew.Value = "false";
                                    node.Attributes.Append(attrNew);
                                }
                                else
                                {
                                    node.Attributes["Visible"].Value = "false";
                                }
                            }
                        }

                        // Each node is inserted after the previous one, which keeps the detail
                        // order: master columns A, B and detail columns X, Y give A, B, X, Y.
                        // InsertAfter moves each node out of the cloned detail definition.
                        foreach (XmlNode node in detailXmlNodes)
                        {
                            lastMasterColNode = xmlTabelle.InsertAfter(node, lastMasterColNode);
                        }
                    }
                }
            }
            else
            {
                // Plain tables bind the DataTable directly.
                tableControl.Grid.DataSource = tableControl.Table;
            }

            doStatistikUmsetzung = false;
            hasFormulaFields = false;
            defaultResultFunction = null;

            if (datenBank != null)
            {
                defaultResultFunction = datenBank.ResultFunction;
            }

            // A non-empty ResultFunction on the database enables the loop below to mark columns
            // that allow statistics with a "** " prefix.
            if (!string.IsNullOrEmpty(defaultResultFunction))
            {
                hasFormulaFields = true;
            }

            // For each column, default formats by data type come first; when a definition exists,
            // the settings of the matching Spalte node then override them.
            foreach (C1DataColumn col in tableControl.Grid.Columns)
            {
                if (col.DataType.Name == "Double")
                {
                    col.NumberFormat = Settings.Default.NumberFormat;
                }
                if (col.DataType.Name == "DateTime")
                {
                    col.NumberFormat = Settings.Default.DateFormat;
                }
                if (xmlTabelle != null)
                {
                    // Die OwnerDocument des XmlNode xmlTabelle stimmt nicht mit dem OwnerDocument des viewMode.Config XmlNode überein
                    XmlNode node = null;
                    // Names are matched case-insensitively: CreateCaseInsensitiveXPathCompareExp
                    // lower-cases @Name inside XPath, and the DataField is lower-cased here.
                    // Top-level columns ignore @Level; deeper levels must match it.
                    if (col.Level == 0)
                    {
                        node = xmlTabelle.SelectSingleNode($"Spalte[{CreateCaseInsensitiveXPathCompareExp("@Name")}=\"{col.DataField.ToLower()}\"]");
                    }
                    else
                    {
                        node = xmlTabelle.SelectSingleNode($"Spalte[{CreateCaseInsensitiveXPathCompareExp("@Name")}=\"{col.DataField.ToLower()}\" and @Level=\"{col.Level}\"]");
                    }
                    if (node != null)
                    {
                        XmlNode attrNode = node.SelectSingleNode("@DisplayName");
                        if (attrNode != null)
                        {
                            col.Caption = attrNode.Value;
                        }
                        // Kept before units are appended, so the info table receives the bare
                        // caption and the unit separately.
                        string caption = col.Caption; // store caption for later use
                        string unit = string.Empty;
                        // unit reference
                        attrNode = node.SelectSingleNode("@UnitReference");
                        if (attrNode != null)
                        {
                            // The unit reference comes from the view mode when it has a
                            // configuration, otherwise from a UnitReference element in
                            // xmlTabelle's own document. A found reference adds "\n[text]" to the
                            // caption and sets its format.
                            UnitReference uref = null;
                            // name der einheitenreferenz gesetzt
                            if (viewMode != null && viewMode.Config != null)
                            {
                                uref = viewMode.GetUnitReference(attrNode.Value);
                            }
                            else
                            {
                                XmlNode refNode = xmlTabelle.OwnerDocument.SelectSingleNode(
                                    string.Format("/Viewdefinition/UnitReference[@Name=\"{0}\"]", attrNode.Value));
                                if (refNode != null)
                                {
                                    uref = new UnitReference(refNode);
                                }
                            }
                            if (uref != null)
                            {
                                col.Caption = col.Caption + "\n" + "[" + uref.Text + "]";
                                unit = uref.Text;
                                col.NumberFormat = uref.Format;
                            }
                        }
                        // is there a unit
                        attrNode = node.SelectSingleNode("@Unit");
                        // Processed after the unit reference. When both attributes exist, the
                        // caption receives both bracketed texts and unit ends up with the @Unit
                        // value.
                        if (attrNode != null)
                        {
                            // einzelne einheit gesetzt (einheitenrefrenz gewinnt)
                            col.Caption = col.Caption + "\n" + "[" + attrNode.Value + "]";
                            unit = attrNode.Value;
                        }
                        attrNode = node.SelectSingleNode("@Format");
                        // @Format is applied last and overrides both the type default and a unit
                        // reference format.
                        if (attrNode != null)
                        {
                            col.NumberFormat = attrNode.Value;
                        }
                        attrNode = node.SelectSingleNode("@Enum");
                        if (attrNode != null)
                        {
                            // SelectNodes returns an empty list rather than null for an unknown
                            // Enum name, so translation and the filter dropdown are still switched
                            // on, just without values.
                            XmlNodeList wertepaare = null;
                            if (viewMode != null && viewMode.Config != null)
                            {
                                wertepaare = viewMode.Config.SelectNodes(
                                    string.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", attrNode.Value));
                            }
                            else
                            {
                                wertepaare = xmlTabelle.OwnerDocument.SelectNodes(
                                    string.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", attrNode.Value));
                            }

                            if (wertepaare != null)
                            {
                                foreach (XmlNode wert in wertepaare)
                                {
                                    // Each Wertepaar maps a stored Wert to a DisplayName. With
                                    // Translate on, the grid shows the DisplayName, and
                                    // DoGridFilterChanged maps a chosen DisplayName back to the
                                    // Wert.
                                    C1.Win.TrueDBGrid.ValueItem value = new C1.Win.TrueDBGrid.ValueItem(
                                                wert.Attributes["Wert"].Value,
                                                wert.Attributes["DisplayName"].Value);
                                    col.ValueItems.Values.Add(value);
                                }
                                col.ValueItems.Translate = true;
                                // hiermit wird im Filter auf eine DRopDown-Liste umgestaltet
                                col.FilterDropdown = true;
                                col.FilterDropdownText = "(" + Resources.Alle + ")";
                            }
                        }
                        XmlNode info_node = node.SelectSingleNode("Beschreibung");
                        if (info_node != null)
                        {
                            infoTableBuilder.AddInfo(caption, unit, info_node.InnerText);
                        }
                        // A factor other than 1 is registered for DoUmrechnenBeiColsMitFaktor,
                        // which multiplies the stored values after binding. The factor lookup
                        // matches @Name exactly and ignores @Level.
                        double faktor = GetColumnFaktorFromConfig(col.DataField);
                        if (faktor != 1.0000)
                        {
                            tableControl.ColumnsMitFaktor.Add(col.DataField, faktor);
                        }
                        attrNode = node.SelectSingleNode("@Aggregat");
                        // Aggregates are taken from the configuration only while
                        // DoSetColPropFromEinstellungen is set. An unrecognised value leaves
                        // Aggregate unchanged but still turns on the footer below.
                        if ((attrNode != null) && (tableControl.DoSetColPropFromEinstellungen))
                        {
                            if (attrNode.Value.Equals(Viewer.TypAggregat.Durchschnitt.ToString()))
                            {
                                col.Aggregate = AggregateEnum.Average;
                            }
                            else if (attrNode.Value.Equals(Viewer.TypAggregat.Maximum.ToString()))
                            {
                                col.Aggregate = AggregateEnum.Max;
                            }
                            else if (attrNode.Value.Equals(Viewer.TypAggregat.Minimum.ToString()))
                            {
                                col.Aggregate = AggregateEnum.Min;
                            }
                            else if (attrNode.Value.Equals(Viewer.TypAggregat.Summe.ToString()))
                            {
                                col.Aggregate = AggregateEnum.Sum;
                            }
                            else if (attrNode.Value.Equals(Viewer.TypAggregat.Anzahl.ToString()))
                            {
                                col.Aggregate = AggregateEnum.Count;
                            }
                            doStatistikUmsetzung = true;
                        }

                        attrNode = node.SelectSingleNode("@IsColor");
                        // The "IsColor" tag is read again in the visibility loop to turn on
                        // FetchStyle for that column; every other column's tag is cleared.
                        if ((attrNode != null) && (attrNode.Value.ToLower() == "true"))
                        {
                            col.Tag = "IsColor";
                        }
                        else
                        {
                            col.Tag = null;
                        }

                        if (hasFormulaFields)
                        {
                            attrNode = node.SelectSingleNode("@KannStatistik");
                            if ((attrNode != null) && (attrNode.Value.ToLower() == "true"))
                            {
                                col.Caption = "** " + col.Caption;
                            }
                        }
                    }
                }
                else
                {
                    // einfach mal einen nuetzlichen Titel setzen.
                    // Das Problem wird sein, dass nab und zu Col_0_ auftaucht ...
                    try
                    {
                        // Without a definition, the DataTable column caption (the original reader
                        // name) is used. An unknown name returns null from the column indexer; the
                        // resulting exception is caught and the grid caption stays as it was.
                        DataColumn col2 = tableControl.Table.Columns[col.Caption];
                        if (!string.IsNullOrEmpty(col2.Caption))
                        {
                            col.Caption = col2.Caption;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            // Footers appear only when at least one column got an aggregate from the configuration
            // and the control shows aggregate values.
            tableControl.Grid.ColumnFooters = doStatistikUmsetzung && tableControl.ShowAggregateValues;

            tableControl.Grid.FooterStyle.BackColor = Color.LightYellow;

            if (xmlTabelle != null)
            {
                // For "MasterDetail" the description was already taken from the MasterDetail node,
                // and xmlTabelle now holds the master table definition.
                if (art != "MasterDetail")
                {
                    XmlNode beschreibung = xmlTabelle.SelectSingleNode("Beschreibung");
                    if (beschreibung != null)
                    {
                        tableControl.Beschreibung = beschreibung.InnerText;
                    }
                }

                XmlNode xmlTyp = xmlTabelle.SelectSingleNode("@Objekttyp");
                // Enum.TryParse without ignoreCase requires the exact member spelling; other
                // values leave the control's type unchanged.
                if (xmlTyp != null &&
                    Enum.TryParse<Viewer.TypTabelleObjekttyp>(xmlTyp.Value, out Viewer.TypTabelleObjekttyp typ))
                {
                    tableControl.Objekttyp = typ;
                }

                // Each comma-separated part must equal a DataField exactly, with no trimming, so
                // "A, B" looks for " B" and does not group by B.
                XmlNode xmlGroup = xmlTabelle.SelectSingleNode("@GroupBy");
                if (xmlGroup != null)
                {
                    tableControl.Grid.DataView = DataViewEnum.GroupBy;
                    foreach (string s in xmlGroup.Value.Split(','))
                    {
                        foreach (C1DataColumn col in tableControl.Grid.Columns)
                        {
                            if (col.DataField == s)
                            {
                                tableControl.Grid.GroupedColumns.Add(col);
                                break;
                            }
                        }
                    }
                }
            }

            // Factors are applied to the DataTable values once per Display; a second call would
            // multiply the values again.
            DoUmrechnenBeiColsMitFaktor();

            RecalculateAggregateValues();

            // Accepting changes marks the filled and rescaled rows as unchanged, so they do not
            // count as edits.
            tableControl.Table.AcceptChanges();

            // Spalten ein- / ausblenden und resizen
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn dispcol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                // Visibility is evaluated per display column and may run a SQLVisible query or
                // clear DoSetColPropFromEinstellungen. Aggregates were already read above, so that
                // flag change only affects later Display calls.
                dispcol.Visible = GetIsColumnVisibleFromConfig(dispcol.DataColumn.DataField, dispcol.DataColumn.Level);
                dispcol.AutoSize();
                if (dispcol.DataColumn.Tag != null && dispcol.DataColumn.Tag.ToString() == "IsColor")
                {
                    dispcol.FetchStyle = true;
                }
                else
                {
                    dispcol.FetchStyle = false;
                }
            }

            tableControl.SetWeitereGridDisplayColumnsEigenschaften();

            // The column info HTML follows an existing description after three line breaks, or
            // becomes the description when there was none.
            if (infoTableBuilder.HasInfo)
            {
                foreach (object ob in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    infoTableBuilder.SetColumn(ob.ToString());
                }

                if (!string.IsNullOrEmpty(tableControl.Beschreibung))
                {
                    tableControl.Beschreibung = tableControl.Beschreibung + "<br><br><br>" + infoTableBuilder.HTML;
                }
                else
                {
                    tableControl.Beschreibung = infoTableBuilder.HTML;
                }
            }
            // Formularansicht als Voreinstellung?
            bool formularAnsicht = false;
            // Form view is the default for exactly one row in a plain grid. @Standardansicht
            // overrides this in both directions: "Formular" turns it on and any other value turns
            // it off.
            if (tableControl.Table.Rows.Count == 1 &&
                tableControl.Grid.DataView != DataViewEnum.GroupBy &&
                tableControl.Grid.DataView != DataViewEnum.Hierarchical)
            {
                formularAnsicht = true;
            }
            if (xmlTabelle != null)
            {
                XmlNode attrNode = xmlTabelle.SelectSingleNode("@Standardansicht");
                if (attrNode != null)
                {
                    formularAnsicht = (attrNode.Value == "Formular");
                }
            }
            // Only switches form view on; when false, the current mode is left as it is.
            if (formularAnsicht)
            {
                tableControl.IsFormularOn = true;
                ChangeGridView();
            }
            this.RefreshGruppenCB();
            // nameColumn feeds the group filter and ExecuteNewGroup, so it is read here, once the
            // table columns are final.
            this.nameColumn = GetNameColumn();

            if (tableControl.ButtonNewGroup != null)
            {
                // New groups can only be created for Knoten or Kante tables.
                tableControl.ButtonNewGroup.Enabled = string.IsNullOrEmpty(Objekttyp) ? false : (Objekttyp == "Knoten" || Objekttyp == "Kante");
            }
            if (tableControl.MenuItemNewGroup != null)
            {
                tableControl.MenuItemNewGroup.Enabled = string.IsNullOrEmpty(Objekttyp) ? false : (Objekttyp == "Knoten" || Objekttyp == "Kante");
            }
            tableControl.SetTabellenfussInfos();
        }

        /// <summary>
        /// Picks the element name column by priority KNOTEN, then KANTE, then NAME, and returns an
        /// empty string when none exists.
        /// </summary>
        public string GetNameColumn()
        {
            DataColumnCollection col = tableControl.Table.Columns;
            string name = string.Empty;
            if (col.Contains("KNOTEN"))
            {
                name = "KNOTEN";
            }
            else if (col.Contains("KANTE"))
            {
                name = "KANTE";
            }
            else if (col.Contains("NAME"))
            {
                name = "Name";
            }
            return name;
        }

        /// <summary>
        /// Copies all reader rows into the table in load mode, resolving each table column to its
        /// reader field through GetReaderOrdinal for every row. Without a reader nothing happens.
        /// </summary>
        public void FillDataTableAllgemein()
        {
            if (dataReader != null)
            {
                // BeginLoadData suspends notifications, index maintenance and constraints until
                // EndLoadData.
                tableControl.Table.BeginLoadData();
                while (dataReader.Read())
                {
                    DataRow nextRow = null;
                    nextRow = tableControl.Table.NewRow();
                    foreach (DataColumn dataColumn in tableControl.Table.Columns)
                    {
                        // Columns are looked up in the reader by Caption, not by ColumnName;
                        // Display() sets the caption to the upper-cased reader name, so a suffixed
                        // duplicate column reads the reader field of the same occurrence.
                        int nr = GetReaderOrdinal(dataColumn);
                        // DBNull is checked first so GetValue is only called for fields that hold
                        // a value.
                        if (dataReader.IsDBNull(nr))
                        {
                            nextRow[dataColumn] = System.DBNull.Value;
                        }
                        else
                        {
                            object value = dataReader.GetValue(nr);

                            bool write = true;
                            if ((value is double) && ((double)value == double.MaxValue))
                            {
                                // zur Vermeidung von Overflow-Problemen kann hier ein DBNull____Value herausfallen, sie leuchtet dann die Zelle rot
                                // "fälschlich" wird aber die Spalte hinsichtlich des Typs nach einiger Probiererei auf DataType Double festgelegt
                                nextRow[dataColumn] = System.DBNull.Value;
                                write = false;
                            }
                            // Values for DateTime columns, including columns retyped through
                            // IsDateTime in Display, pass through
                            // EvdaniaDateTimeConverter.ToNullableDateTime before they are stored.
                            if (dataColumn.DataType == typeof(DateTime))
                            {
                                value = EvdaniaDateTimeConverter.ToNullableDateTime(value);
                            }
                            if (write)
                            {
                                nextRow[dataColumn] = value;
                            }
                        }
                    }
                    tableControl.Table.Rows.Add(nextRow);
                }
                tableControl.Table.EndLoadData();
                // Only the reader is closed; the field keeps its reference, and CloseReader closes
                // it again later.
                if (closeReaderAfterRead)
                {
                    dataReader.Close();
                }
            }
        }

        /// <summary>
        /// Maps a table column to a reader field by caption while honouring duplicates. It counts
        /// earlier table columns with the same caption, then returns the reader field with that
        /// occurrence number. For ID2, captioned "ID", the count is 1, so with reader fields ID(0),
        /// NAME(1), ID(2) it skips index 0 and returns 2.
        /// </summary>
        private int GetReaderOrdinal(DataColumn dataColumn)
        {
            int vorher = 0;
            foreach (DataColumn other in tableControl.Table.Columns)
            {
                if (other == dataColumn) break;
                if (other.Caption == dataColumn.Caption) vorher++;
            }
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                // vorher is decremented only on a name match because && short-circuits. Names
                // compare case-insensitively, since table captions were upper-cased.
                if (string.Equals(dataReader.GetName(i), dataColumn.Caption, StringComparison.OrdinalIgnoreCase) && vorher-- == 0)
                    return i;
            }
            // Fallback when fewer matching fields exist than expected; GetOrdinal throws
            // IndexOutOfRangeException when no field has that name.
            return dataReader.GetOrdinal(dataColumn.Caption);
        }

        /// <summary>
        /// Multiplies every non-null value of each registered column by its factor, e.g. 2.5 with
        /// factor 1000 becomes 2500. The cast requires the column to hold double values, and
        /// calling the method twice multiplies twice.
        /// </summary>
        public void DoUmrechnenBeiColsMitFaktor()
        {
            if (tableControl.ColumnsMitFaktor.Count > 0)
            {
                foreach (KeyValuePair<string, double> kv in tableControl.ColumnsMitFaktor)
                {
                    foreach (DataRow row in tableControl.Table.Rows)
                    {
                        if (row[tableControl.Table.Columns[kv.Key]] != System.DBNull.Value)
                        {
                            double val = (double)row[tableControl.Table.Columns[kv.Key]];
                            row[tableControl.Table.Columns[kv.Key]] = val * kv.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Computes the footer texts itself from the grid's cell values over the filtered row
        /// count, parsing them with float.Parse in the current culture. Any exception is logged and
        /// stops the remaining columns, which keep their old footer texts.
        /// </summary>
        public void RecalculateAggregateValues()
        {
            if (!tableControl.ShowAggregateValues)
            {
                return;
            }
            // countFilterd is the number of rows in the table's default view after RowFilter;
            // countAll is the whole table.
            int countFilterd = tableControl.Table.DefaultView.Count;
            int countAll = tableControl.Table.Rows.Count;
            try
            {
                foreach (C1DataColumn dCol in tableControl.Grid.Columns)
                {
                    if (dCol.Aggregate == AggregateEnum.Average)
                    {
                        // Summieren
                        float sumForAverage = 0;
                        for (int i = 0; i < countFilterd; i++)
                        {
                            string val = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dCol)].ToString();
                            if (!string.IsNullOrEmpty(val))
                            {
                                sumForAverage += float.Parse(val);
                            }
                        }
                        // Mitteln
                        if (countFilterd > 0)
                        {
                            // Empty cells add nothing but still count in the divisor: values 2,
                            // empty and 4 give 6 / 3 = 2.
                            sumForAverage = sumForAverage / countFilterd;
                        }
                        // Format
                        string averageFormatted = sumForAverage.ToString(dCol.NumberFormat,
                            System.Globalization.CultureInfo.CurrentUICulture);
                        // Text übernehmen
                        dCol.FooterText = Resources.AggregatDurchschnitt + ":\n" + averageFormatted;
                    }
                    else if (dCol.Aggregate == AggregateEnum.Max)
                    {
                        float maxValue = 0;
                        for (int i = 0; i < countFilterd; i++)
                        {
                            string val = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dCol)].ToString();
                            if (!string.IsNullOrEmpty(val))
                            {
                                float fVal = string.IsNullOrEmpty(val) ? 0 : float.Parse(val);
                                // The first row's value seeds the running maximum, and later
                                // non-empty values replace it when they are larger; the minimum
                                // below works the same way.
                                if (i == 0)
                                {
                                    maxValue = fVal;
                                }
                                else
                                {
                                    if (fVal > maxValue)
                                    {
                                        maxValue = fVal;
                                    }
                                }
                            }
                        }
                        // Format
                        string maxFormatted = maxValue.ToString(dCol.NumberFormat,
                            System.Globalization.CultureInfo.CurrentUICulture);
                        // Text übernehmen
                        dCol.FooterText = Resources.AggregatMaximum + ":\n" + maxFormatted;
                    }
                    else if (dCol.Aggregate == AggregateEnum.Min)
                    {
                        float minValue = 0;
                        for (int i = 0; i < countFilterd; i++)
                        {
                            string val = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dCol)].ToString();
                            if (!string.IsNullOrEmpty(val))
                            {
                                float fVal = float.Parse(val);
                                if (i == 0)
                                {
                                    minValue = fVal;
                                }
                                else
                                {
                                    if (fVal < minValue)
                                    {
                                        minValue = fVal;
                                    }
                                }
                            }
                        }
                        // Format
                        string minFormatted = minValue.ToString(dCol.NumberFormat,
                            System.Globalization.CultureInfo.CurrentUICulture);
                        // Text übernehmen
                        dCol.FooterText = Resources.AggregatMinimum + ":\n" + minFormatted;
                    }
                    else if (dCol.Aggregate == AggregateEnum.Sum)
                    {
                        // Summieren
                        float sum = 0;
                        for (int i = 0; i < countFilterd; i++)
                        {
                            string val = tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(dCol)].ToString();
                            if (!string.IsNullOrEmpty(val))
                            {
                                sum += float.Parse(val);
                            }
                        }
                        // Format
                        string sumFormatted = sum.ToString(dCol.NumberFormat,
                            System.Globalization.CultureInfo.CurrentUICulture);
                        // Text übernehmen
                        dCol.FooterText = Resources.AggregatSumme + ":\n" + sumFormatted;
                    }
                    else if (dCol.Aggregate == AggregateEnum.Count)
                    {
                        // The count is the filtered row count; with an active RowFilter the total
                        // is appended, e.g. "12 / 40".
                        dCol.FooterText = Resources.AggregatAnzahl + ":\n" + countFilterd.ToString();
                        if ((tableControl.Table.DefaultView.RowFilter != null) &&
                            (tableControl.Table.DefaultView.RowFilter.Length > 0))
                        {
                            // wenn Filter gesetzt, dann beide Werte angeben
                            dCol.FooterText = dCol.FooterText + " / " + countAll.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        public string GetColumnNumberFormatFromConfig(string columnFieldName)
        {
            string numberFormat = "";
            if (xmlTabelle == null)
            {
                return numberFormat;
            }
            XmlNode col = xmlTabelle.SelectSingleNode(
                                           string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (col != null)
            {
                XmlNode attrNode = col.SelectSingleNode("@Format");
                if (attrNode != null)
                {
                    numberFormat = attrNode.Value;
                }
            }

            return numberFormat;
        }

        public double GetColumnFaktorFromConfig(string columnFieldName)
        {
            double faktor = 1;
            if (xmlTabelle == null)
            {
                return faktor;
            }
            XmlNode col = xmlTabelle.SelectSingleNode(
                                           string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (col != null)
            {
                XmlNode attrNode = col.SelectSingleNode("@Faktor");
                if (attrNode != null)
                {
                    double.TryParse(attrNode.Value, System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture, out faktor);
                }
            }

            return faktor;
        }

        public double GetColumnVergleichToleranz(string columnFieldName)
        {
            double tol = 0;
            if (xmlTabelle == null)
            {
                return tol;
            }
            XmlNode col = xmlTabelle.SelectSingleNode(
                                           string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if (col != null)
            {
                XmlNode attrNode = col.SelectSingleNode("@Vergleichstoleranz");
                if (attrNode != null)
                {
                    double.TryParse(attrNode.Value, System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture, out tol);
                }
                else
                {
                    // wenn die Spalte einer Parametergruppe zugeordnet wird, 
                    // dann über diese an die entsprechende Toleranz herankommen
                    attrNode = col.SelectSingleNode("@VerglToleranzParamGruppe");
                    if (attrNode != null)
                    {
                        // The group dictionary is rebuilt from the configuration on each call and
                        // needs viewMode to be set.
                        Dictionary<string, double> dict = GetListParamGruppeVerglToleranzwerteFromConfig();
                        if (dict != null && dict.Count > 0)
                        {
                            foreach (KeyValuePair<string, double> kp in dict)
                            {
                                if (kp.Key.Equals(attrNode.Value))
                                {
                                    tol = kp.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return tol;
        }

        public bool GetIsColumnEnumColFromConfig(string columnFieldName)
        {
            // Manche Spalten werden in der DB mit Zahlenwerten abgelegt, visuell sollen diese aber
            // als Text angezeigt werden. Diese Spalten sind Enum-Spalten.
            bool isEnum = false;
            if (xmlTabelle == null)
            {
                return isEnum;
            }
            XmlNode col = xmlTabelle.SelectSingleNode(
                                           string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            if ((col != null) && (col.SelectSingleNode("@Enum") != null))
            {
                isEnum = true;
            }

            return isEnum;
        }

        /// <summary>
        /// Visibility rules for model comparison. They match GetIsColumnVisibleFromConfig except
        /// for exact, case-sensitive name matching and no SQLVisible query.
        /// KeinStammattribut="true" always hides the column. Columns without a definition are
        /// hidden unless InterneDarstellung is set.
        /// </summary>
        public bool GetIsColumnVisibleForModellCompare(string columnFieldName, int level = 0)
        {
            bool isVisible = true;
            if (xmlTabelle == null)
            {
                return true;
            }
            XmlNode col = null;
            if (level == 0)
            {
                col = xmlTabelle.SelectSingleNode(
                    string.Format("Spalte[@Name=\"{0}\"]", columnFieldName));
            }
            else
            {
                col = xmlTabelle.SelectSingleNode(
                    string.Format("Spalte[@Name=\"{0}\" and @Level=\"{1}\"]", columnFieldName, level));
            }
            if (col != null)
            {
                XmlNode attrNode = col.SelectSingleNode(
                                               string.Format("@Visible"));
                if (attrNode != null)
                {
                    // bool.Parse throws on anything other than true or false in any letter case,
                    // so a malformed Visible value raises an exception to the caller.
                    isVisible = bool.Parse(attrNode.Value);
                }
                attrNode = col.SelectSingleNode(
                                               string.Format("@InternalUse"));
                // & binds tighter than &&, so this reads as (attrNode != null & isVisible) &&
                // bool.Parse(...). Parsing therefore happens only when the attribute exists and
                // the column is still visible.
                if (attrNode != null & isVisible && bool.Parse(attrNode.Value))
                {
                    isVisible = Evdania.Basestructures.HelperClassBase.HE7intern();
                }
                XmlNode attrNode2 = col.SelectSingleNode(
                                               string.Format("@KeinStammattribut"));
                if (attrNode2 != null && bool.Parse(attrNode2.Value) == true)
                {
                    isVisible = false;
                }

                if (isVisible && viewMode != null)
                {
                    attrNode = col.SelectSingleNode(
                                                   string.Format("@AbVersion"));
                    if (attrNode != null)
                    {
                        // The column is shown only when Programmversion sorts at or after
                        // AbVersion under String.CompareTo, which compares the texts with culture
                        // rules.
                        isVisible = (viewMode.Programmversion.CompareTo(attrNode.Value) >= 0);
                    }
                    if (isVisible)
                    {
                        attrNode = col.SelectSingleNode(
                                                       string.Format("@InvisibleKlasse"));
                        if ((attrNode != null) && (!string.IsNullOrEmpty(attrNode.Value)))
                        {
                            // A listed invisible class hides the column. Otherwise the first such
                            // column switches DoSetColPropFromEinstellungen off for the control,
                            // which stops Display from taking aggregates from the configuration on
                            // later runs.
                            if (viewMode.IsInVisible(attrNode.Value))
                            {
                                isVisible = false;
                            }
                            else if (tableControl.DoSetColPropFromEinstellungen)
                            {
                                // beim ersten Mal das Setzen der Sichtbarkeit (und Format, Einheit, Alias) 
                                // verhindern
                                tableControl.DoSetColPropFromEinstellungen = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // Columns missing from the definition stay visible only when InterneDarstellung is
                // true.
                if (Evdania.Viewer.Core.Properties.Settings.Default.InterneDarstellung == false)
                {
                    isVisible = false;
                }
            }

            return isVisible;
        }

        public bool GetIsColumnVisibleFromConfig(string columnFieldName, int level = 0)
        {
            bool isVisible = true;
            if (xmlTabelle == null)
            {
                return true;
            }
            XmlNode col = null;
            if (level == 0)
            {
                col = xmlTabelle.SelectSingleNode(
                    $"Spalte[{CreateCaseInsensitiveXPathCompareExp("@Name")}=\"{columnFieldName.ToLower()}\"]");
            }
            else
            {
                col = xmlTabelle.SelectSingleNode(
                    $"Spalte[{CreateCaseInsensitiveXPathCompareExp("@Name")}=\"{columnFieldName.ToLower()}\" and @Level=\"{level}\"]");
            }

            if (col != null)
            {
                XmlNode attrNode = col.SelectSingleNode(
                                               string.Format("@Visible"));
                if (attrNode != null)
                {
                    isVisible = bool.Parse(attrNode.Value);
                }
                XmlNode sqlNode = col.SelectSingleNode("SQLVisible");
                if (sqlNode != null && !string.IsNullOrEmpty(sqlNode.InnerText))
                {
                    // The query result must be a string. true or false in any letter case is used,
                    // and any other text makes TryParse set isVisible to false. A result of
                    // another type makes the cast throw.
                    bool.TryParse((string)datenBank.DB.ReadSingleValue(sqlNode.InnerText), out isVisible);
                }
                attrNode = col.SelectSingleNode(
                                               string.Format("@InternalUse"));
                if (attrNode != null & isVisible && bool.Parse(attrNode.Value))
                {
                    isVisible = Evdania.Basestructures.HelperClassBase.HE7intern();
                }

                if (isVisible && viewMode != null)
                {
                    attrNode = col.SelectSingleNode(
                                                   string.Format("@AbVersion"));
                    if (attrNode != null)
                    {
                        isVisible = (viewMode.Programmversion.CompareTo(attrNode.Value) >= 0);
                    }
                    if (isVisible)
                    {
                        attrNode = col.SelectSingleNode(
                                                       string.Format("@InvisibleKlasse"));
                        if ((attrNode != null) && (!string.IsNullOrEmpty(attrNode.Value)))
                        {
                            if (viewMode.IsInVisible(attrNode.Value))
                            {
                                isVisible = false;
                            }
                            else if (tableControl.DoSetColPropFromEinstellungen)
                            {
                                // beim ersten Mal das Setzen der Sichtbarkeit (und Format, Einheit, Alias) 
                                // verhindern
                                tableControl.DoSetColPropFromEinstellungen = false;
                            }
                        }
                    }
                }
            }
            else
            {
                if (Evdania.Viewer.Core.Properties.Settings.Default.InterneDarstellung == false)
                {
                    isVisible = false;
                }
            }

            return isVisible;
        }

        private Dictionary<string, double> GetListParamGruppeVerglToleranzwerteFromConfig()
        {
            Dictionary<string, double> dict = new Dictionary<string, double>();
            XmlNode paramTolGruppen = viewMode.Config.SelectSingleNode("/Viewdefinition/ParametergruppenToleranz");
            if (paramTolGruppen == null)
            {
                return dict;
            }

            foreach (XmlNode node in paramTolGruppen)
            {
                string sName = node.SelectSingleNode("@Name").Value;
                if (sName != null && sName.Length > 0)
                {
                    string sTol = node.SelectSingleNode("@Vergleichstoleranz").Value;
                    double tol = 0;
                    double.TryParse(sTol, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tol);
                    dict.Add(sName, tol);
                }
            }
            return dict;
        }

        /// <summary>
        /// Reorders the first split's display columns to follow the order of the Spalte nodes in
        /// the definition; columns not listed end up behind the listed ones. Nothing happens
        /// without a definition or for a Massenauswertung element.
        /// </summary>
        public void SetWeitereGridDisplayColumnsEigenschaftenAllgemein()
        {
            if (xmlTabelle == null || xmlTabelle.Name.Equals("Massenauswertung"))
            {
                return;
            }

            XmlNodeList spalten = xmlTabelle.SelectNodes("Spalte");

            int newPos = 0; // Iterator, wo im Grid die aktuell untersuchte Spalte hin verschoben werden soll
            List<string> spaltenInNodes = new List<string>();
            // Doppelpack. Es kann Spaltennamen doppelt in den Nodes geben
            foreach (XmlNode spalte in spalten)
            {
                C1DisplayColumn dispCol = null;

                string spaltenName = spalte.SelectSingleNode("@Name").Value;
                // Only the first Spalte with a given name counts, whatever its Level, so a detail
                // column that shares a master column's name is not reordered.
                if (spaltenInNodes.Contains(spaltenName))
                {
                    continue;
                }
                spaltenInNodes.Add(spaltenName);

                int level = 0;
                XmlNode attr = spalte.SelectSingleNode("@Level");
                if (attr != null)
                {
                    // int.Parse throws on a non-numeric Level.
                    level = int.Parse(attr.Value);
                }

                foreach (C1DisplayColumn col in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    // DataField is compared ignoring case, and Level must equal the grid column's
                    // level.
                    if (string.Equals(col.DataColumn.DataField, spaltenName, StringComparison.OrdinalIgnoreCase) &&
                        level == col.DataColumn.Level)
                    {
                        dispCol = col;
                        break;
                    }
                }

                if (dispCol != null)
                {
                    // Falls die aktuelle Spalte nicht am selben Ort im Grid sein soll wie im xmlTable Node
                    int pos = tableControl.Grid.Splits[0].DisplayColumns.IndexOf(dispCol);
                    // Example: definition order C, A, B and grid A, B, C, D. C is removed from
                    // position 2 and inserted at 0, giving C, A, B, D; A and B are then already at
                    // positions 1 and 2.
                    if (pos != newPos)
                    {
                        tableControl.Grid.Splits[0].DisplayColumns.RemoveAt(pos);
                        // After RemoveAt the collection is one shorter, and the insert position is
                        // capped at its last index.
                        int insertPos = Math.Min(
                            newPos,
                            tableControl.Grid.Splits[0].DisplayColumns.Count - 1);
                        tableControl.Grid.Splits[0].DisplayColumns.Insert(insertPos, dispCol);
                    }
                    // newPos advances only for columns found in the grid, so definition entries
                    // without a grid column leave no gaps.
                    newPos++;
                }
            }
        }

        /// <summary>
        /// Builds a RowFilter fragment that lists the group members of the matching object type,
        /// e.g. " KNOTEN in ('K1','K''2')", or " not in" when invers is set. For Knoten, Kante and
        /// Einzelflaeche, members of other types are skipped; any other type, or null, includes
        /// every member. Returns an empty string when no member qualifies.
        /// </summary>
        public static string GruppenFilterErzeugen(DatenbankManager datenBank, string gruppenName, string nameColumn, Evdania.Viewer.Core.Viewer.TypTabelleObjekttyp? tabelleObjekttyp, bool invers)
        {
            Evdania.Extran.Database.GruppenzuordnungsListe liste = datenBank.DB.Gruppen.GetGruppe(gruppenName);
            StringBuilder gr = new StringBuilder();

            foreach (Evdania.Extran.Database.Gruppenzuordnung ze in liste)
            {
                if (tabelleObjekttyp == Evdania.Viewer.Core.Viewer.TypTabelleObjekttyp.Knoten)
                {
                    if (!ze.IsKnoten)
                    {
                        continue;
                    }
                }
                else if (tabelleObjekttyp == Evdania.Viewer.Core.Viewer.TypTabelleObjekttyp.Kante)
                {
                    if (!ze.IsKante)
                    {
                        continue;
                    }
                }
                else if (tabelleObjekttyp == Evdania.Viewer.Core.Viewer.TypTabelleObjekttyp.Einzelflaeche)
                {
                    if (!ze.IsEinzelflaeche)
                    {
                        continue;
                    }
                }
                string nx = ze.ElementName;
                if (gr.Length == 0)
                {
                    gr.Append(" ");
                    gr.Append(nameColumn);
                    if (invers)
                    {
                        gr.Append(" not");
                    }
                    gr.Append(" in (");
                }
                else
                {
                    gr.Append(",");
                }

                gr.Append("'");
                // Single quotes are doubled for the DataView expression syntax; a null name yields
                // ''.
                gr.Append(nx?.Replace("'", "''"));
                gr.Append("'");
            }
            if (gr.Length > 0)
            {
                gr.Append(")");
            }

            return gr.ToString();
        }

        /// <summary>
        /// Returns no filter when the combo box is disabled or the "all" entry is chosen. With no
        /// selection (-1), an empty group name is passed on.
        /// </summary>
        private string CreateGroupFilter()
        {
            if (!((ToolStripItem)tableControl.ComboBoxGruppen).Enabled)
            {
                return string.Empty;
            }
            if (tableControl.ComboBoxGruppen.SelectedIndex == 0)
            {
                return string.Empty;
            }
            string goup = string.Empty;
            if (tableControl.ComboBoxGruppen.SelectedIndex != -1)
            {
                goup = tableControl.ComboBoxGruppen.SelectedItem.ToString();
            }
            return GruppenFilterErzeugen(datenBank, goup, nameColumn, tableControl.Objekttyp, false);
        }
        /// <summary>
        /// Rebuilds the row filter from scratch. Each column's filter text becomes an expression,
        /// Level-1 columns go to the detail filter, and the group filter is joined to the master
        /// part with AND. When the DataView rejects a filter, the previous one is restored.
        /// </summary>
        public void DoGridFilterChanged()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbDetail = new StringBuilder();   // Filterexpressions for detail table (MasterDetail)
            DataTableWhereClauseParser parser = new DataTableWhereClauseParser();

            foreach (C1.Win.TrueDBGrid.C1DataColumn col in tableControl.Grid.Columns)
            {
                string filtText = col.FilterText;

                // For enum columns the filter text is replaced by the stored value only when the
                // whole text equals a display value, so the parser works with values that are
                // actually in the data.
                if (col.ValueItems.Values.Count > 0)
                {
                    // translation
                    foreach (C1.Win.TrueDBGrid.ValueItem value in col.ValueItems.Values)
                    {
                        if (value.DisplayValue.ToString() == col.FilterText)
                        {
                            filtText = col.FilterText.Replace(value.DisplayValue.ToString(), value.Value.ToString());
                            break;
                        }
                    }
                }

                // The parser receives the grid's current column index, the column type, the
                // DataField and the possibly translated text, with ',' as the list separator. An
                // empty result adds nothing.
                string expr = parser.Parse(tableControl.Grid.Col, col.DataType, col.DataField, filtText, ',');

                // Master tables are in sb, detail tables in sbDetail
                StringBuilder sbDest = sb;
                if (col.Level == 1)
                {
                    sbDest = sbDetail;
                }
                if (expr.Length > 0)
                {
                    if (sbDest.Length > 0)
                    {
                        sbDest.Append(" AND ");
                    }
                    sbDest.Append(expr);
                }
            }

            // Filter on groups (if defined) for geometry tables
            string gr = CreateGroupFilter();
            if (!string.IsNullOrEmpty(gr))
            {
                // Gruppen gibt es nur im Knoten-, Kante und Bauwerktabelle
                if (sb.Length > 0)
                {
                    sb.Append(" AND ");
                }
                sb.Append(gr);
            }
            else
            {
                // When the group filter is empty but the combo box is enabled, an index of 2 or
                // more appends "1 = 0", so such a selection shows no rows; index 1 leaves the view
                // unrestricted.
                bool isGruppenAnsicht = ((ToolStripItem)tableControl.ComboBoxGruppen).Enabled;
                if (isGruppenAnsicht)
                {
                    if (tableControl.ComboBoxGruppen.SelectedIndex > 1)
                    {
                        // wenn keine Ergebnisse in der aktuellen Gruppe, dann leeres Ergebnis anzeigen
                        if (sb.Length > 0)
                        {
                            sb.Append(" AND ");
                        }
                        sb.Append("1 = 0");
                    }
                }
            }

            if (masterDetailDataset != null)
            {
                // DataViewSettings[0] and [1] belong to the DataSet's first two tables, which
                // serve as master and detail here. Both old filters are kept so they can be
                // restored together.
                string filterMasterBefore = masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter;
                string filterDetailBefore = masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter;
                try
                {
                    masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter = sb.ToString();
                    masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter = sbDetail.ToString();
                }
                catch
                {
                    masterDetailDataset.DefaultViewManager.DataViewSettings[0].RowFilter =
                        filterMasterBefore;
                    masterDetailDataset.DefaultViewManager.DataViewSettings[1].RowFilter =
                        filterDetailBefore;
                }
            }
            else
            {
                string filterBefor = tableControl.Table.DefaultView.RowFilter;
                try
                {
                    // Assigning an invalid expression throws, and the catch block restores the
                    // previous filter.
                    tableControl.Table.DefaultView.RowFilter = sb.ToString();
                    // muss auch auf anderen eigenen Tabellen funktionieren
                    if ((datenBank != null) && (datenBank == ViewerManager.Manager.AktuelleDatenbank) &&
                        tableControl.Selection != null)
                    {
                        // Only for the active database: the selection is pointed at this table,
                        // and SelectNetz is called when the filter is not empty.
                        tableControl.Selection.DataTable = tableControl.Table;
                        if (sb.ToString().Trim().Length > 0)
                        {
                            tableControl.Selection.SelectNetz();
                        }
                    }
                    tableControl.SetTabellenfussInfos();
                }
                catch (Exception)
                {
                    tableControl.Table.DefaultView.RowFilter = filterBefor;
                }
            }
            // Footers are recomputed for the new filtered row set, even when the old filter was
            // restored.
            RecalculateAggregateValues();
        }

        /// <summary>
        /// On a right-click in the data area, selects the clicked row and builds a context menu for
        /// its element. The name column and object type come from the grid columns; failing that,
        /// the name is matched against all Knoten and Kanten of the database. Right-clicks
        /// elsewhere remove the context menu.
        /// </summary>
        public void DoGridMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            if (tableControl.Grid.PointAt(e.X, e.Y) != PointAtEnum.AtDataArea)
            {
                tableControl.Grid.ContextMenuStrip = null;
                return;
            }

            // checken ob Tabelle überhaupt auf der aktuell ausgewählten Ansicht basiert
            cmenuHdl = new TableMenuHandler(datenBank);
            cmenuHdl.NetzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();

            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);
            // The search is skipped only when the configured type is exactly "Undefiniert"; an
            // empty type still searches.
            if (string.IsNullOrEmpty(Objekttyp) || Objekttyp != "Undefiniert")
            {
                // gucken ob Knoten oder Kante
                int indexNameColumn = -1;
                // indexDataCol counts the level-0 columns before the match and is then used as an
                // index into the DataRow, so the grid's level-0 column order must match the
                // DataTable's column order.
                int indexDataCol = 0; // wegen MasterDetail
                foreach (C1DataColumn dataCol in tableControl.Grid.Columns)
                {
                    // MasterDetail kann temporär auch Spalten nicht zum derzeitigen Objektklasse besitzen
                    if (dataCol.Level > 0) continue;
                    // The first of KNOTEN, KANTE, BAUWERK or NAME in column order wins. The type
                    // is set only when the control has none yet, and NAME sets no type.
                    if (dataCol.DataField.ToUpper() == "KNOTEN")
                    {
                        indexNameColumn = indexDataCol;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Knoten;
                        }
                        break;
                    }
                    else if (dataCol.DataField.ToUpper() == "KANTE")
                    {
                        indexNameColumn = indexDataCol;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Kante;
                        }
                        break;
                    }
                    else if (dataCol.DataField.ToUpper() == "BAUWERK")
                    {
                        indexNameColumn = indexDataCol;
                        if (tableControl.Objekttyp == null)
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Bauwerk;
                        }
                        break;
                    }
                    else if (dataCol.DataField.ToUpper() == "NAME")
                    {
                        indexNameColumn = indexDataCol;
                        break;
                    }
                    else
                    {
                        indexDataCol++;
                    }
                }

                if (indexNameColumn != -1)
                {
                    // The grid's row indexer yields a DataRowView here; its underlying DataRow is
                    // read by position.
                    DataRow row =
                        ((DataRowView)tableControl.Grid[tableControl.Grid.Row]).Row;

                    cmenuHdl.ElementName = row[indexNameColumn].ToString();
                }
            }
            // falls der Objekttyp noch nicht bestimmt worden ist man aber eine Knoten/Kantentabelle ist
            // über den Namen rausfinden:
            if (!tableControl.Objekttyp.HasValue && cmenuHdl.ElementName != null &&
                (string.IsNullOrEmpty(Objekttyp)) &&
                (datenBank != null) && (cmenuHdl.ElementName.Length > 0))
            {
                // Fallback by name: Knoten are checked before Kanten, so a name present in both
                // lists is treated as a Knoten.
                foreach (string elName in datenBank.getListeAllerKnoten())
                {
                    if (elName.Equals(cmenuHdl.ElementName))
                    {
                        tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Knoten;
                        break;
                    }
                }
                if (!tableControl.Objekttyp.HasValue)
                {
                    foreach (string elName in datenBank.getListeAllerKanten())
                    {
                        if (elName.Equals(cmenuHdl.ElementName))
                        {
                            tableControl.Objekttyp = Viewer.TypTabelleObjekttyp.Kante;
                            break;
                        }
                    }
                }
            }
            cmenuHdl.Objekttyp = tableControl.Objekttyp;
            // Knoten and Kante get an element type number and their diagram list; any other type
            // passes no diagram list.
            if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Knoten)
            {
                cmenuHdl.ElementtypNummer = HelperClass.TryGetElementtypNrForTable(
                                                          cmenuHdl.ElementName, true, datenBank);
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKnotenDiagramme();
            }
            else if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Kante)
            {
                cmenuHdl.ElementtypNummer = HelperClass.TryGetElementtypNrForTable(
                                                          cmenuHdl.ElementName, false, datenBank);
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKantenDiagramme();
            }
            else
            {
                // hier kann das nur weitergereicht werden
                cmenuHdl.m_DiagrammListe = null;
            }
            tableControl.Grid.ContextMenuStrip = cmenuHdl.GetContextMenu();
        }

        /// <summary>
        /// A double-click opens the database named in a row of a Massenauswertung table, recognised
        /// by a title starting with Resources.Massenauswertung; other tables ignore it.
        /// </summary>
        public void DoGridMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (this.tableControl.Grid.PointAt(e.X, e.Y) != PointAtEnum.AtDataArea)
            {
                return;
            }
            if (!tableControl.Tabellentitel.StartsWith(Resources.Massenauswertung))
            {
                return;
            }

            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);
            DataRow row =
                ((DataRowView)tableControl.Grid[tableControl.Grid.Row]).Row;

            // The path is built as Fenstertitel\RelDateipfad\Dateiname, so for these tables
            // Fenstertitel must hold the base directory. Nothing happens when the file is missing.
            FileInfo fil = new FileInfo(fenstertitel + "\\"
                + row["RelDateipfad"].ToString()
                + "\\" + row["Dateiname"].ToString());

            if (File.Exists(fil.FullName))
            {
                List<string> dbDateinamenListe = new List<string>();
                dbDateinamenListe.Add(fil.FullName);
                ViewerManager.Manager.OpenDatabase(dbDateinamenListe);
                ViewerManager.Manager.ActivateMainForm();
            }
        }

        /// <summary>
        /// Fills the footer labels: the total count (using the singular resource text for exactly
        /// one row), the database name, and a filtered count only when the default view holds fewer
        /// rows than the table.
        /// </summary>
        public void SetTabellenfussInfosAllgemein()
        {
            int anzZeilen = tableControl.Table.Rows.Count;
            if (masterDetailDataset != null)
            {
                // bei master detail kann die Löschung doppelt auftreten
                // Eher etwas weniger komfortable Logik. Bei den Attributen wird die Gesamtanzahl der Attribute und nicht die Anzahl #Objekte * #Attribute angegeben
                anzZeilen = masterDetailDataset.Tables[0].Rows.Count;
            }

            if (anzZeilen == 1)
            {
                tableControl.LabelAnzahlText = string.Format(Resources.AnzahlEiner, anzZeilen);
            }
            else
            {
                tableControl.LabelAnzahlText = string.Format(Resources.Anzahl, anzZeilen);
            }
            tableControl.LabelDatenbankText = datenbankName;
            if (tableControl.Table.Rows.Count == tableControl.Table.DefaultView.Count)
            {
                tableControl.LabelGefiltertText = "";
            }
            else
            {
                if (tableControl.Table.DefaultView.Count == 1)
                {
                    tableControl.LabelGefiltertText = string.Format("{1} {0}", Resources.Gefiltert,
                        string.Format(Resources.AnzahlEiner, tableControl.Table.DefaultView.Count)
                                                      );
                }
                else
                {
                    tableControl.LabelGefiltertText = string.Format("{1} {0}", Resources.Gefiltert,
                                                          string.Format(Resources.Anzahl, tableControl.Table.DefaultView.Count)
                                                      );
                }
            }
        }

        /// <summary>
        /// Sets filterSpalte when the first split has a display column of that name. Returns false
        /// only when the indexer throws ArgumentException; a null result returns true without
        /// setting the field.
        /// </summary>
        private bool TestFilterSpalte(string spalte)
        {
            try
            {
                if (tableControl.Grid.Splits[0].DisplayColumns[spalte] != null)
                {
                    filterSpalte = spalte;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries Name, then ZEITPUNKT, then KNOTEN or KANTE depending on the object type;
        /// &amp;&amp; stops at the first column found. When none is found, filterSpalte stays
        /// empty.
        /// </summary>
        private void DefineFilterSpalte()
        {
            this.filterSpalte = string.Empty;

            if (TestFilterSpalte("Name") == false &&
                TestFilterSpalte("ZEITPUNKT") == false &&
                tableControl.Objekttyp.HasValue)
            {
                if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Knoten)
                {
                    TestFilterSpalte("KNOTEN");
                }
                else if (tableControl.Objekttyp == Viewer.TypTabelleObjekttyp.Kante)
                {
                    TestFilterSpalte("KANTE");
                }
            }
        }
        /// <summary>
        /// Enables three actions. The comparison table is enabled when another database file of the
        /// same program is open, except in master-detail mode. The network-to-table filter is
        /// enabled when this is the active database and its selection has a filter.
        /// Filter-by-selection is enabled when rows are selected and a filter column exists.
        /// </summary>
        public void SetFunctionsEnabled()
        {
            // Vergleichstabelle nur aufrufbar, wenn es mindestens zwei Datenbanken (verschiedene Produkte) gibt.
            bool enabled = false;
            if ((datenBank != null) && ViewerManager.Manager.DatenbankListe.Count > 1 &&
                masterDetailDataset == null)
            {
                int anzVergleichbar = 0;
                foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe)
                {
                    // Auf dem gleichen Produkt...
                    if (!db.Dateiname.Equals(datenBank.Dateiname) &&
                        db.CurrentMode.Programmname.Equals(datenBank.CurrentMode.Programmname))
                    {
                        anzVergleichbar++;
                    }
                    // The loop stops at the first comparable database, since one is enough to
                    // enable the comparison.
                    if (anzVergleichbar > 0)
                    {
                        break;
                    }
                }
                if (anzVergleichbar < 1)
                {
                    enabled = false;
                }
                else
                {
                    enabled = true;
                }
            }

            tableControl.SetVergleichstabelleEnabled(enabled);

            // The network filter needs this table's database to be the active one and a selection
            // object. FilterVorhanden is asked only after the selection is bound to this table.
            bool enableFilter = (datenBank != null) && (datenBank == ViewerManager.Manager.AktuelleDatenbank) &&
                tableControl.Selection != null;
            if (enableFilter)
            {
                tableControl.Selection.DataTable = tableControl.Table;
                enableFilter = tableControl.Selection.FilterVorhanden();
            }

            tableControl.SetFilterNetz2TabelleEnabled(enableFilter);

            DefineFilterSpalte();
            // DefineFilterSpalte runs first, because filter-by-selection needs both selected rows
            // and a filter column.
            bool enable = tableControl.Grid.SelectedRows.Count > 0 &&
                !string.IsNullOrEmpty(filterSpalte);

            tableControl.SetFilterAufAuswahlEnabled(enable);
        }

        /// <summary>
        /// Captures this table's row filter and its column visibility and display order, keyed by
        /// DataField. It passes them with the table name, title, art and database to the comparison
        /// dialog, which is shown modally. A DataField that appears twice among the display columns
        /// makes Add throw.
        /// </summary>
        public void OpenVergleichstabelle()
        {
            string filter = tableControl.Table.DefaultView.RowFilter;

            // die derzeitige Einstellung von den Spalten sollte unveraendert bleiben
            Dictionary<string, bool> colVisib = new Dictionary<string, bool>();
            foreach (C1DisplayColumn dispCol in tableControl.Grid.Splits[0].DisplayColumns)
            {
                colVisib.Add(dispCol.DataColumn.DataField, dispCol.Visible);
            }

            Dictionary<string, int> dispColOrder = new Dictionary<string, int>();
            // die derzeitige Reihenfolge der (Haupt)spalten sollte unveraendert bleiben
            for (int i = 0; i < tableControl.Grid.Splits[0].DisplayColumns.Count; i++)
            {
                C1DisplayColumn colDisp = tableControl.Grid.Splits[0].DisplayColumns[i];
                dispColOrder.Add(colDisp.DataColumn.DataField, i);
            }

            // The wait cursor covers only the dialog's construction, not its display.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            FrmSelectVergleichsTabelle frm = new FrmSelectVergleichsTabelle(
                tableControl.Table.TableName, tableControl.Tabellentitel,
                viewMode, art, tableControl.LabelDatenbankText, filter,
                colVisib, dispColOrder, datenBank);
            ViewerManager.Manager.Cursor = Cursors.Default;
            frm.ShowDialog();
        }

        /// <summary>
        /// Reloads the layout stored under the window's unique name and the default DataView,
        /// clears the row filter, refreshes the footers and recomputes IsFormularOn from the
        /// resulting DataView. Layout loading errors are swallowed, so the filter reset and footer
        /// update still happen.
        /// </summary>
        public void ResetGridLayoutAllgemein()
        {
            bool wasFormular = tableControl.IsFormularOn;
            try
            {
                Evdania.Gui.Controls.HelperClassGeneral.LoadFileGridLayout(tableControl.Grid,
                    tableControl.UniqueFenstername);

                // Ansicht resetten
                tableControl.Grid.DataView = tableControl.DataViewDefaultState;
            }
            catch
            {
            }

            tableControl.Table.DefaultView.RowFilter = null;
            RecalculateAggregateValues();
            tableControl.SetTabellenfussInfos();

            tableControl.IsFormularOn = (tableControl.Grid.DataView == DataViewEnum.Form);
            // The tooltip button is refreshed only when the reset changed the form state.
            if (wasFormular != tableControl.IsFormularOn)
            {
                SetFormularansichtImageTooltip();
            }
        }

        /// <summary>
        /// The button offers the other view: in form view it shows the table icon and text,
        /// otherwise the form icon and text. A missing embedded resource leaves the button
        /// unchanged.
        /// </summary>
        public void SetFormularansichtImageTooltip()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            Stream bmpStream = null;
            string txt = "";
            if (tableControl.IsFormularOn)
            {
                txt = Resources.Tabellenansicht;
                bmpStream = assembly.GetManifestResourceStream("Evdania.Viewer.Icons.Table.bmp");
            }
            else
            {
                txt = Resources.Formularansicht;
                bmpStream = assembly.GetManifestResourceStream("Evdania.Viewer.Icons.Formular.bmp");
            }
            if (bmpStream != null)
            {
                tableControl.SetFormularansichtImageTooltiptext(Image.FromStream(bmpStream), txt);
            }
        }

        /// <summary>
        /// Clears all filters: the grid filter texts of the first split's columns, the DataView row
        /// filter and, when the combo box is enabled, the group selection. The footer labels are
        /// then updated.
        /// </summary>
        public void ExecuteFilterEntfernen()
        {
            //filterEntfernen ändert nicht den Filtertext sondern das filterActive-Flag
            tableControl.Grid.FilterActive = false;
            foreach (C1DisplayColumn col in tableControl.Grid.Splits[0].DisplayColumns)
            {
                if (col.DataColumn.FilterText.Length > 0)
                {
                    // The data column is looked up in Grid.Columns by DataField so its filter text
                    // can be cleared.
                    tableControl.Grid.Columns[col.DataColumn.DataField].FilterText = string.Empty;
                }
            }

            tableControl.Table.DefaultView.RowFilter = string.Empty;
            if (((ToolStripItem)tableControl.ComboBoxGruppen).Enabled)
            {
                tableControl.ComboBoxGruppen.SelectedIndex = 0;
            }
            this.SetTabellenfussInfosAllgemein();
        }

        /// <summary>
        /// Creates a group from the rows of the current filter, using each row's nameColumn value;
        /// an Objekttyp is required. The group is written to the database that ViewerManager
        /// reports as active. An existing group name is reused only after the user confirms.
        /// </summary>
        public void ExecuteNewGroup()
        {
            if (!string.IsNullOrEmpty(Objekttyp))
            {
                FrmGruppeBezeichnung frm = new FrmGruppeBezeichnung();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    GruppenHelper gh = new GruppenHelper(ViewerManager.Manager.AktuelleDatenbank.DB);
                    if (gh.Exist(frm.Gruppe)
                        && MessageBox.Show(String.Format(Resources.GruppeExistiert, frm.Gruppe), string.Empty,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        return;
                    }

                    string gruppe = frm.Gruppe;
                    string kommentar = frm.Kommentar;
                    // Table.Select with the current RowFilter returns the filtered rows; an empty
                    // filter returns all rows.
                    DataRow[] rows = tableControl.Table.Select(tableControl.Table.DefaultView.RowFilter);
                    List<string> liste = new List<string>();
                    foreach (DataRow row in rows)
                    {
                        liste.Add(row[nameColumn].ToString());
                    }
                    gh.CreateGruppenzuordnung(Objekttyp, gruppe, kommentar, liste, tableControl.Table.TableName);
                    gh.Commit();
                }
            }
        }

        /// <summary>
        /// Replaces the row filter with "&lt;column&gt; in ('a','b')", built from the selected
        /// rows' texts in the filter column, e.g. Name in ('N1','N2'). An invalid filter is
        /// replaced by the old one, and the footer is updated either way.
        /// </summary>
        public void ExecuteAufAuswahlSelektieren()
        {
            if (tableControl.Grid.SelectedRows.Count == 0)
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            string filterAlt = "";

            DefineFilterSpalte();
            if (string.IsNullOrEmpty(filterSpalte))
            {
                return;
            }

            foreach (var row in tableControl.Grid.SelectedRows)
            {
                if (sb.Length == 0)
                {
                    sb.Append(filterSpalte + " in (");
                }
                else
                {
                    sb.Append(",");
                }
                sb.Append("'");
                string n =
                tableControl.Grid.Splits[0].DisplayColumns[filterSpalte].DataColumn.CellText((int)row);
                sb.Append(n?.Replace("'", "''"));
                sb.Append("'");
            }
            sb.Append(")");

            filterAlt = tableControl.Table.DefaultView.RowFilter;
            try
            {
                tableControl.Table.DefaultView.RowFilter = sb.ToString();
                // Selected row positions would point at different rows once the filter shrinks the
                // view, so the selection is cleared.
                tableControl.Grid.SelectedRows.Clear();
            }
            catch (Exception)
            {
                tableControl.Table.DefaultView.RowFilter = filterAlt;
            }

            this.SetTabellenfussInfosAllgemein();
        }

        /// <summary>
        /// XPath 1.0 has no lower-case function, so translate maps A to Z and Ü, Ö, Ä to lower
        /// case; callers lower-case the compared literal with ToLower. Letters outside these sets
        /// stay as they are, so "STRAßE" becomes "straße".
        /// </summary>
        public static string CreateCaseInsensitiveXPathCompareExp(string attribName)
        {
            return "translate(" + attribName + ", " + "'ABCDEFGHIJKLMNOPQRSTUVWXYZÜÖÄ'" + ", " + "'abcdefghijklmnopqrstuvwxyzüöä'" + ")";
        }

        internal static Func<string, string, bool> CreateDependantPropertyCheck(ViewModus currentViewMode)
        {
            IModellvergleichPropertyCheck worker = null;
            foreach (XmlNode addIn in currentViewMode.Config.SelectNodes(
                                                   "/Viewdefinition/AddOn[@Art=\"Modellvergleich\"]"))
            {
                string ass = addIn.SelectSingleNode("@Assembly").Value;
                string cls = addIn.SelectSingleNode("@Klasse").Value;
                worker = ExtraFabrik.GetInterface<IModellvergleichPropertyCheck>(ass, cls);
                break;
            }
            return new Func<string, string, bool>((tableName, propName) =>
            {
                return (worker != null) ? worker.IsDependantProperty(tableName, propName) : false;
            });
        }
    }
}
