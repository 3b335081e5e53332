/*
 * Binds a database result set and an XML view definition to the grid of an IEvdaniaTableControl,
 * and handles the grid's filtering, footers, context menu, export and clipboard. Display creates
 * DataTable columns from the reader's schema, lets the control fill the rows and binds the table
 * to the grid. It then applies the config's captions, units, formats, enum translations, scaling
 * factors, aggregates, visibility and view mode. FillDataTableAllgemein copies reader rows into
 * those columns, matching them by caption. All other methods work on the control's Table and Grid,
 * so the Table must exist before any of them runs, and xmlTabelle decides which config rules
 * apply.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Xml;
using System.Text;
using Extran.Database;
using Evdania.IO;
using C1.Win.C1TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.Viewer.Properties;
using Evdania.Viewer;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;

namespace Evdania.Viewer
{
    /// <summary>
    /// Holds no data of its own: every method reads and writes the table, grid and labels owned by
    /// tableControl, and the XML node held in xmlTabelle.
    /// </summary>
    public class EvdaniaTableManager
    {
        /// <summary>
        /// Owner of the DataTable, the C1 grid, the footer labels and the toolbar switches. The
        /// manager only drives them.
        /// </summary>
        private IEvdaniaTableControl tableControl;
        /// <summary>
        /// Source of both the schema (Display) and the rows (FillDataTableAllgemein).
        /// FillDataTableAllgemein closes it but leaves the field set, while CloseReader closes it
        /// and sets it to null.
        /// </summary>
        private DbDataReader dataReader;
        /// <summary>
        /// Supplies the XML configuration, Programmversion and IsInVisible. It may be null, and the
        /// config-reading code checks for that before using it.
        /// </summary>
        private ViewModus viewMode;

        private string art = "";

        public ViewModus ViewMode
        {
            get { return viewMode; }
        }

        private XmlDocument xmlConfigDoc;
        /// <summary>
        /// Configuration node for this table. SetConfigData sets it, and Display overwrites it
        /// whenever viewMode has a Config, even with null if no node matches. Every config lookup
        /// returns its default while it is null.
        /// </summary>
        private XmlNode xmlTabelle;
        /// <summary>
        /// Opened database. It may be null, and it is used for net selection, the context menu and
        /// the comparison table.
        /// </summary>
        private Datenbank datenBank;

        /// <summary>
        /// Text for the database label in the table footer, taken from the constructor's dateiname.
        /// </summary>
        private string datenbankName;
        /// <summary>
        /// Besides being a title, it is used as the base directory of the file path built on a
        /// double click in a mass-evaluation table.
        /// </summary>
        private string fenstertitel;
        /// <summary>
        /// Replaced by a new handler on every right click in the data area.
        /// </summary>
        private TableMenuHandler cmenuHdl;

        /// <summary>
        /// Only stores its arguments; no reading or grid work happens until Display is called.
        /// Configuration can be supplied later through SetConfigData.
        /// </summary>
        public EvdaniaTableManager(IEvdaniaTableControl tableControl, DbDataReader dataReader,
            ViewModus viewMode, string art, Datenbank datenbank, string dateiname)
        {
            this.tableControl = tableControl;
            this.dataReader = dataReader;
            this.viewMode = viewMode;
            this.art = art;
            this.datenBank = datenbank;
            this.datenbankName = dateiname;
        }

        /// <summary>
        /// Closes a reader that is still open when the manager is collected; CloseReader is a no-op
        /// if the field is already null.
        /// </summary>
        ~EvdaniaTableManager()
        {
            CloseReader();
        }

        /// <summary>
        /// Display replaces the node stored here when viewMode carries its own Config.
        /// </summary>
        public void SetConfigData(XmlDocument xmlConfigDocument, XmlNode xmlConfigTabelle)
        {
            this.xmlConfigDoc = xmlConfigDocument;
            this.xmlTabelle = xmlConfigTabelle;
        }

        public XmlNode XmlTabelle
        {
            get { return this.xmlTabelle; }
        }

        public string Art
        {
            get { return this.art; }
        }

        public string Fenstertitel
        {
            get { return this.fenstertitel; }
            set { this.fenstertitel = value; }
        }

        /// <summary>
        /// Switches the grid between form and table layout according to IsFormularOn, which the
        /// caller sets beforehand. Captions are reshaped both ways so that a unit line survives the
        /// round trip: "Druck\n[bar]" becomes "Druck [bar]" in form view and "Druck\n[bar]" again
        /// in table view.
        /// </summary>
        public void ChangeGridView()
        {
            if (tableControl.IsFormularOn)
            {
                // Form view shows one record at a time, so alternating row colours and record
                // selectors are turned off.
                tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Form;
                tableControl.Grid.EvenRowStyle.BackColor = Color.White;
                tableControl.Grid.Splits[0].HeadingStyle.BackColor = Color.LightGray;
                tableControl.Grid.Splits[0].HeadingStyle.ForeColor = Color.Black;
                tableControl.Grid.Splits[0].RecordSelectors = false;

                foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.Columns)
                {
                    // A single-line caption fits the label column of the form view.
                    c.Caption = c.Caption.Replace("\n", " ");
                }
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    // AutoSize runs after the caption change so widths match the new caption text.
                    c.Style.HorizontalAlignment = AlignHorzEnum.Near;
                    c.AutoSize();
                }
            }
            else
            {
                tableControl.Grid.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.Normal;
                tableControl.Grid.EvenRowStyle.BackColor = Color.LightGray;
                tableControl.Grid.Splits[0].RecordSelectors = true;

                foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.Columns)
                {
                    // Restores the line break that Display puts in front of the bracketed unit.
                    c.Caption = c.Caption.Replace(" [", "\n[");
                }
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    // AutoSize refits each column to the restored two-line captions.
                    c.Style.HorizontalAlignment = AlignHorzEnum.General;
                    c.AutoSize();
                }
            }
        }

        /// <summary>
        /// Can be called repeatedly; after the first call the field is null and nothing happens.
        /// </summary>
        internal void CloseReader()
        {
            if (dataReader != null)
            {
                // Nulling the field afterwards lets the finalizer and later calls skip the reader.
                dataReader.Close();
                dataReader = null;
            }
        }

        /// <summary>
        /// Exports every row in the default column layout, then restores the user's layout and
        /// filter. The current layout is saved to a temporary file first, the row filter is removed
        /// and the stored default layout is loaded. After writing, the saved layout and filter are
        /// put back, with the filter last.
        /// </summary>
        internal void CSVExportKomplett(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            //Grid-Layout in temporaeres File speichern
            //explizit neuen Namen generieren, damit aber beim naechsten Aufruf der Funktion nicht
            //der gleiche temporaere Name verwendet wird -> Datei laesst sich nicht uberschreiben
            string tempDateiname = tableControl.Table.TableName + "2";
            // The user's current layout (order, widths, visibility) is saved so it can be reloaded
            // after the export.
            HelperClassGeneral.SaveFileGridLayout(tableControl.Grid, tempDateiname);
            //Standard-Layout fuer die Anzeige anwenden
            string rowFilter = tableControl.Table.DefaultView.RowFilter;
            tableControl.Table.DefaultView.RowFilter = null;
            // Loads the layout stored under the window's unique name, which decides the visible
            // columns and their order in the export.
            HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tableControl.UniqueFenstername);
            //Inhalte exportieren
            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);
            //zuruecksetzen
            HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tempDateiname);
            // The temporary layout file is removed only after it has been reloaded.
            HelperClassGeneral.DeleteFileGridLayout(tempDateiname);
            // Restored after the layout reload, so the view the user returns to is filtered
            // exactly as before.
            tableControl.Table.DefaultView.RowFilter = rowFilter;
        }

        /// <summary>
        /// Writes what the grid currently shows: visible columns in display order and only the rows
        /// passing the current filter.
        /// </summary>
        internal void CSVExportWieAnsicht(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVZeilen(writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Writes the selected part of the grid; see SchreibeCSVAusMarkierteZellen for the four
        /// selection cases.
        /// </summary>
        internal void CSVExportMarkierteZellen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            SchreibeCSVAusMarkierteZellen(writer, immerMitDezimalpunkt);
        }

        /// <summary>
        /// Builds tab-separated text in memory with the chosen export and puts it on the clipboard.
        /// Decimal separators are never swapped here (false), so numbers keep the current culture's
        /// format. Unknown kinds fall back to the complete export.
        /// </summary>
        public void CopyIntoClipboard(MyCopyTableKind wasKopieren)
        {
            MemoryStream memStream = new MemoryStream();
            CSVWriter csvWriter = new CSVWriter(memStream);
            // A tab separator lets the pasted text split into cells column by column.
            csvWriter.Separator = CSVWriter.SeparatorType.tab;
            switch (wasKopieren)
            {
                case MyCopyTableKind.All: CSVExportKomplett(csvWriter, false);
                    break;
                case MyCopyTableKind.AsSeen: CSVExportWieAnsicht(csvWriter, false);
                    break;
                case MyCopyTableKind.SelectedCells: CSVExportMarkierteZellen(csvWriter, false);
                    break;
                default: CSVExportKomplett(csvWriter, false);
                    break;
            }
            // The writer leaves the stream positioned at its end, so it is rewound before the text
            // is read back.
            memStream.Flush();
            StreamReader sr = new StreamReader(memStream);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string clpText = sr.ReadToEnd();
            // Clipboard.SetText rejects an empty string, so an empty export leaves the clipboard
            // unchanged.
            if (!String.IsNullOrEmpty(clpText))
            {
                Clipboard.SetText(clpText, TextDataFormat.Text);
            }
        }

        /// <summary>
        /// Schreibt den Inhalt von TabellenControl.Grid
        /// Es wird jeweils eine Zeile ins CSVFile geschrieben
        /// </summary>
        /// <param name="writer"></param>
        public void SchreibeCSVZeilen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            //Tabellenname schreiben
            writer.Write(tableControl.Tabellentitel);
            //Spaltennamen schreiben
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
            {
                // Only visible columns are written, in display order, so the header matches the
                // data rows below.
                if (c.Visible)
                {
                    // Line breaks are removed rather than turned into spaces: "Druck\n[bar]" is
                    // written as "Druck[bar]".
                    String captionMitZeilenumbruch = c.DataColumn.Caption;
                    String caption = captionMitZeilenumbruch.Replace("\n", "");
                    caption = caption.Replace("\r", " ");
                    writer.Write(caption);
                }
            }
            // Header line: the table title in the first field, then one caption per visible
            // column.
            writer.NextLine();

            String text;
            // A swap is needed only when the culture's decimal separator is a comma and the caller
            // asked for points. Under a comma culture with true, "1,5" becomes "1.5"; under a
            // point culture nothing changes.
            bool doAustauschDezimaltrennzeichen = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.Equals(",") && immerMitDezimalpunkt;
            //Inhaltszeile(n) schreiben
            for (int i = 0; i < tableControl.Grid.Splits[0].Rows.Count; i++)
            {
                //Tabellenname schreiben
                writer.Write(tableControl.Tabellentitel);
                // Each data line starts with the table title, so it has one more field than there
                // are visible columns, matching the header.
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn cDisp in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    if (cDisp.Visible)
                    {
                        // CellText returns the text as the grid formats it, so number and date
                        // formats set in Display show up in the file.
                        text = cDisp.DataColumn.CellText(i);
                        if (doAustauschDezimaltrennzeichen)
                        {
                            // Only float and double columns have their commas replaced; all other
                            // columns are written unchanged.
                            if (cDisp.DataColumn.DataType == typeof(float) ||
                                      cDisp.DataColumn.DataType == typeof(Double))
                            {
                                text = text.Replace(",", ".");
                            }
                        }
                        writer.Write(text);
                    }
                }
                writer.NextLine();
            }
            // Flushes buffered output so callers such as CopyIntoClipboard can read the stream
            // right after the call.
            writer.Flush();
        }

        /// <summary>
        /// Chooses what to write from the current selection, checked in this order: rows and
        /// columns both selected, columns only, rows only, and otherwise the current cell. Every
        /// written line begins with the table title. Decimal handling is the same as in
        /// SchreibeCSVZeilen.
        /// </summary>
        private void SchreibeCSVAusMarkierteZellen(CSVWriter writer, bool immerMitDezimalpunkt)
        {
            String text;
            bool doAustauschDezimaltrennzeichen = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.Equals(",") && immerMitDezimalpunkt;
            //es sind Zeilen markiert -> Daten ganzer Zeilen uebrtragen
            if ((tableControl.Grid.SelectedRows.Count > 0) && (tableControl.Grid.SelectedCols.Count > 0))
            {
                // With rows and columns both selected, only their intersection is written, taking
                // columns in SelectedCols order and skipping hidden ones.
                foreach (int item in tableControl.Grid.SelectedRows)
                {
                    //Tabellenname schreiben
                    writer.Write(tableControl.Tabellentitel);
                    foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.SelectedCols)
                    {
                        // Visibility is looked up on the display column with the same DataField,
                        // because SelectedCols holds data columns, which have no Visible flag.
                        if (tableControl.Grid.Splits[0].DisplayColumns[c.DataField].Visible)
                        {
                            text = c.CellText(item);
                            if (doAustauschDezimaltrennzeichen)
                            {
                                if (c.DataType == typeof(float) || c.DataType == typeof(Double))
                                {
                                    text = text.Replace(",", ".");
                                }
                            }
                            writer.Write(text);
                        }
                    }
                    writer.NextLine();
                }
            }
            //es sind nur Spalten markiert -> Daten ganzer Spalten uebrtragen
            else if (tableControl.Grid.SelectedCols.Count > 0)
            {
                // With only columns selected, every row of the split is written for those columns,
                // so the current filter still applies.
                for (int item = 0; item < tableControl.Grid.Splits[0].Rows.Count; item++)
                {
                    //Tabellenname schreiben
                    writer.Write(tableControl.Tabellentitel);
                    foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.SelectedCols)
                    {
                        if (tableControl.Grid.Splits[0].DisplayColumns[c.DataField].Visible)
                        {
                            text = c.CellText(item);
                            if (doAustauschDezimaltrennzeichen)
                            {
                                if (c.DataType == typeof(float) || c.DataType == typeof(Double))
                                {
                                    text = text.Replace(",", ".");
                                }
                            }
                            writer.Write(text);
                        }
                    }
                    writer.NextLine();
                }
            }
            //es sind nur einzelne Zellen markiert -> Daten der ersten markierten Zelle uebrtragen
            else if (tableControl.Grid.SelectedRows.Count > 0)
            {
                // With only rows selected, whole rows are written: every visible column in display
                // order.
                foreach (int item in tableControl.Grid.SelectedRows)
                {
                    //Tabellenname schreiben
                    writer.Write(tableControl.Tabellentitel);
                    foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
                    {
                        if (c.Visible)
                        {
                            text = c.DataColumn.CellText(item);
                            if (doAustauschDezimaltrennzeichen)
                            {
                                if (c.DataColumn.DataType == typeof(float) || c.DataColumn.DataType == typeof(Double))
                                {
                                    text = text.Replace(",", ".");
                                }
                            }
                            writer.Write(text);
                        }
                    }
                    writer.NextLine();
                }
            }
            //keine Markierung -> Daten der markierten Zelle uebrtragen
            else
            {
                //Tabellenname schreiben
                writer.Write(tableControl.Tabellentitel);
                // Without any selection, exactly one line with the title and the current cell's
                // text is written.
                int rowNumber = tableControl.Grid.Row;
                int colNumber = tableControl.Grid.Col;
                // Grid.Col is used as an index into the split's display columns.
                C1DisplayColumn cDisp = tableControl.Grid.Splits[0].DisplayColumns[colNumber];
                text = cDisp.DataColumn.CellText(rowNumber);
                if (doAustauschDezimaltrennzeichen)
                {
                    if (cDisp.DataColumn.DataType == typeof(float) ||
                              cDisp.DataColumn.DataType == typeof(Double))
                    {
                        text = text.Replace(",", ".");
                    }
                }
                writer.Write(text);
                writer.NextLine();
            }
            // Flushes so the clipboard copy sees all text written.
            writer.Flush();
        }

        //per Auswahl-Tools sind teilweise doppelte Spaltenname zu vermerken (z.B.:Name1, Name2)
        //dies verursacht Probleme beim Schreiben der Tabelle ins Memo-Control (Spalten sind dann gleich)
        //deshalb hier Abfrage, ob Spalten schon vorhanden sind, und ggf. Spaltenname wie folgt anpassen (Name5)
        public void Display()
        {
            // Columns are created only while a reader is present; without one, the existing table
            // columns are kept as they are.
            if (dataReader != null)
            {
                // One schema row per result field, giving its ColumnName and DataType.
                DataTable dataSchema = dataReader.GetSchemaTable();

                // Example: art "X" and table name "T" give /Viewdefinition/X[@Name="T"].
                string xPathTabelle = String.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", art, tableControl.Table.TableName);

                //Recordset der aktuelle View auswerten
                //und fuer die Recordsetspalten die Konfigurationsdatei untersuchen
                if (viewMode != null && viewMode.Config != null)
                {
                    // Replaces the node from SetConfigData; if no element matches, xmlTabelle
                    // becomes null and every config-driven step below uses its default.
                    xmlTabelle = viewMode.Config.SelectSingleNode(xPathTabelle);
                }

                foreach (DataRow row in dataSchema.Rows)
                {
                    Type dataType = (Type)row["DataType"];
                    // Binary fields get no column, and because FillDataTableAllgemein walks only
                    // table columns, their values are never read.
                    if (dataType != typeof(Byte[]))
                    {
                        String columnName = row["ColumnName"].ToString();

                        string colName = columnName;
                        // A repeated field name gets the current column count appended: with four
                        // columns already present, a second "Name" becomes "Name4". If that name
                        // is also taken, Columns.Add throws DuplicateNameException.
                        if (tableControl.Table.Columns.Contains(colName))
                        {
                            colName = colName + tableControl.Table.Columns.Count.ToString();
                        }
                        tableControl.Table.Columns.Add(colName, dataType);

                        // The caption keeps the reader's field name, and GetReaderOrdinal relies
                        // on it to find the reader field for a renamed column.
                        tableControl.Table.Columns[colName].Caption = columnName;
                        // Allows DBNull because FillDataTableAllgemein writes DBNull.Value for
                        // null fields.
                        tableControl.Table.Columns[colName].AllowDBNull = true;
                    }
                }
            }

            // Rows are loaded only into an empty table, so calling Display again does not
            // duplicate rows already present.
            if (tableControl.Table == null || tableControl.Table.Rows.Count == 0)
            {
                tableControl.FillDataTable();
            }

            // Binding creates the grid columns that the loop below configures.
            tableControl.Grid.DataSource = tableControl.Table;

            //Anpassungen an einzelne GridColumns vornehmen
            bool calc_aggregate = false;
            foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.Columns)
            {
                //setze Anzeigeformat
                if (c.DataType.Name == "Double")
                {
                    //benutzerdefiniertes Format
                    c.NumberFormat = Settings.Default.NumberFormat;
                }
                if (c.DataType.Name == "DateTime")
                {
                    //benutzerdefiniertes Format
                    c.NumberFormat = Settings.Default.DateFormat;
                }

                // Column config is matched by DataField, the table column name; a renamed
                // duplicate such as "Name4" matches only a Spalte named "Name4".
                if (xmlTabelle != null)
                {
                    //auf den Spalten-Tag einschraenken
                    string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", c.DataField);
                    XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

                    if (xmlSpalten != null)
                    {
                        // DisplayName replaces the caption; without it the unit is appended to the
                        // caption that is already there.
                        XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@DisplayName");
                        if (xmlAttrib != null)
                        {
                            c.Caption = xmlAttrib.Value;
                        }

                        xmlAttrib = xmlSpalten.SelectSingleNode("@Unit");
                        if (xmlAttrib != null)
                        {
                            // Example: DisplayName "Druck" with Unit "bar" gives "Druck\n[bar]",
                            // the form that ChangeGridView and the CSV header rely on.
                            c.Caption = c.Caption + "\n[" + xmlAttrib.Value + "]";
                        }

                        xmlAttrib = xmlSpalten.SelectSingleNode("@Format");
                        if (xmlAttrib != null)
                        {
                            // The column's own Format overrides the default format set from
                            // Settings above.
                            c.NumberFormat = xmlAttrib.Value;
                        }

                        xmlAttrib = xmlSpalten.SelectSingleNode("@Enum");
                        if (xmlAttrib != null)
                        {
                            //suche Enuminfo im viewMode Object
                            XmlNodeList enumList = null;
                            // Enum definitions come from viewMode's config when one exists,
                            // otherwise from the document that holds xmlTabelle.
                            if (viewMode != null && viewMode.Config != null)
                            {
                                enumList = viewMode.Config.SelectNodes(String.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", xmlAttrib.Value));
                            }
                            else
                            {
                                enumList = xmlTabelle.OwnerDocument.SelectNodes(String.Format("/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", xmlAttrib.Value));
                            }
                            // SelectNodes returns an empty list, not null, when no enum matches,
                            // so translation and the filter dropdown are switched on even then.
                            if (enumList != null)
                            {
                                foreach (XmlNode enumPaar in enumList)
                                {
                                    // Each Wertepaar maps a stored value (Wert) to the text shown
                                    // (DisplayName); with Translate on, the grid shows the text.
                                    // DoGridFilterChanged maps the text back.
                                    C1.Win.C1TrueDBGrid.ValueItem item = new C1.Win.C1TrueDBGrid.ValueItem(enumPaar.Attributes["Wert"].Value,
                                        enumPaar.Attributes["DisplayName"].Value);
                                    c.ValueItems.Values.Add(item);
                                }
                                c.ValueItems.Translate = true;
                                c.FilterDropdown = true;
                                c.FilterDropdownText = "(" + Resources.Alle + ")";
                            }
                        }

                        //Faktor feststellen und speichern
                        double faktorSpalte = GetColumnFaktorFromConfig(c.DataField);
                        if (faktorSpalte != 1.0)
                        {
                            tableControl.ColumnsMitFaktor.Add(c.DataField, faktorSpalte);
                        }

                        // Aggregates are taken from the config only while the control's
                        // DoSetColPropFromEinstellungen is true, and GetIsColumnVisibleFromConfig
                        // can switch that flag off.
                        xmlAttrib = xmlSpalten.SelectSingleNode("@Aggregat");
                        //Aggregate-Eigensch nur uebertragen, wenn in Settings erlaubt
                        if (xmlAttrib != null && tableControl.DoSetColPropFromEinstellungen)
                        {
                            // Attribute text is compared with the TypAggregat member names, so
                            // "Summe" selects Sum. Any value is enough to set calc_aggregate, even
                            // one that matches no member.
                            if (xmlAttrib.Value.Equals(Viewer.TypAggregat.Durchschnitt.ToString()))
                            {
                                c.Aggregate = AggregateEnum.Average;
                            }
                            else if (xmlAttrib.Value.Equals(Viewer.TypAggregat.Maximum.ToString()))
                            {
                                c.Aggregate = AggregateEnum.Max;
                            }
                            else if (xmlAttrib.Value.Equals(Viewer.TypAggregat.Minimum.ToString()))
                            {
                                c.Aggregate = AggregateEnum.Min;
                            }
                            else if (xmlAttrib.Value.Equals(Viewer.TypAggregat.Summe.ToString()))
                            {
                                c.Aggregate = AggregateEnum.Sum;
                            }
                            else if (xmlAttrib.Value.Equals(Viewer.TypAggregat.Anzahl.ToString()))
                            {
                                c.Aggregate = AggregateEnum.Count;
                            }
                            calc_aggregate = true;
                        }
                    } //if (xmlSpalten != null)
                }
            }

            // Footers appear only when some column has an aggregate and the control is set to show
            // aggregate values.
            tableControl.Grid.ColumnFooters = (calc_aggregate && tableControl.ShowAggregateValues);
            tableControl.Grid.FooterStyle.BackColor = Color.LightYellow;

            if (xmlTabelle != null)
            {
                // Objekttyp "Kante" or "Knoten" fixes the table's element kind; any other value
                // leaves IsKnotenTabelle as it was.
                XmlNode xmlAttrib = xmlTabelle.SelectSingleNode("@Objekttyp");
                if (xmlAttrib != null)
                {
                    if (xmlAttrib.Value == "Kante")
                    {
                        tableControl.IsKnotenTabelle = false;
                    }
                    if (xmlAttrib.Value == "Knoten")
                    {
                        tableControl.IsKnotenTabelle = true;
                    }
                }
            }

            //Werte bei Spalten mit Faktor auf tableControl.Table neu berechnen
            DoUmrechnenBeiColsMitFaktor();

            // Runs after scaling so the footers show the scaled values.
            RecalculateAggregateValues();

            // Marks the loaded and scaled values as unchanged, so the scaling is not left as
            // pending row changes.
            tableControl.Table.AcceptChanges();


            //Spalten deren Anzeigeeigenschaft auf false gesetzt ist, ausblenden
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
            {
                // Visibility from the config overrides whatever the grid binding set, and AutoSize
                // then fits each column.
                c.Visible = GetIsColumnVisibleFromConfig(c.DataColumn.DataField);
                c.AutoSize();
            }

            tableControl.SetWeitereGridDisplayColumnsEigenschaften();

            // A table with exactly one row always opens in form view; otherwise form view is used
            // only when Standardansicht is "Formular".
            if (tableControl.Table.Rows.Count == 1)
            {
                tableControl.IsFormularOn = true;
                ChangeGridView();
            }
            else if (xmlTabelle != null)
            {
                XmlNode xmlAttrib = xmlTabelle.SelectSingleNode("@Standardansicht");
                if (xmlAttrib != null)
                {
                    if (xmlAttrib.Value == "Formular")
                    {
                        tableControl.IsFormularOn = true;
                        ChangeGridView();
                    }
                }
            }

            // Footer labels are set last, once the rows and the filter state are final.
            tableControl.SetTabellenfussInfos();
        }

        /// <summary>
        /// Copies every remaining reader row into the control's table, column by column, then
        /// closes the reader. It relies on the columns Display created, whose captions hold the
        /// reader's field names. Nothing happens when the reader is null.
        /// </summary>
        public void FillDataTableAllgemein()
        {
            if (dataReader != null)
            {
                // BeginLoadData turns off notifications, index maintenance and constraints while
                // rows are added, and EndLoadData turns them back on.
                tableControl.Table.BeginLoadData();

                while (dataReader.Read())
                {
                    DataRow row = null;
                    row = this.tableControl.Table.NewRow();
                    foreach (DataColumn dc in tableControl.Table.Columns)
                    {
                        // Ordinals are looked up by caption because a renamed duplicate column
                        // keeps the reader's name only in its caption. Each copy of a duplicated
                        // name receives the reader field of the same occurrence.
                        int colId = GetReaderOrdinal(dc);
                        if (dataReader.IsDBNull(colId))
                        {
                            // Values are written through the column object itself, so a renamed
                            // duplicate receives its own value.
                            row[dc] = DBNull.Value;
                        }
                        else
                        {
                            row[dc] = dataReader.GetValue(colId);
                        }
                    }
                    // The row is added only after all columns are set, so no partly filled row
                    // enters the table.
                    tableControl.Table.Rows.Add(row);
                }
                tableControl.Table.EndLoadData();

                // The reader can be read only once, so a later call finds no rows to read.
                dataReader.Close();
            }
        }

        /// <summary>
        /// Returns the reader ordinal for a table column, counting how many earlier columns share
        /// its caption and taking the same occurrence among the reader's fields. Example: fields
        /// Name(0), Wert(1), Name(2) give table columns Name, Wert and Name2 (caption Name). For
        /// Name2 the count is 1, so the first match at 0 is skipped and 2 is returned.
        /// </summary>
        private int GetReaderOrdinal(DataColumn dc)
        {
            int vorher = 0;
            foreach (DataColumn other in tableControl.Table.Columns)
            {
                if (other == dc) break;
                // Counts only columns in front of dc, so the first copy of a caption gets count 0.
                if (other.Caption == dc.Caption) vorher++;
            }
            for (int i = 0; i < dataReader.FieldCount; i++)
            {
                if (dataReader.GetName(i) == dc.Caption)
                {
                    // Name matching is exact and case-sensitive, as is the caption comparison
                    // above.
                    if (vorher == 0) return i;
                    vorher--;
                }
            }
            // Reached only when the reader has fewer fields with this name than expected; then
            // GetOrdinal's own lookup decides.
            return dataReader.GetOrdinal(dc.Caption);
        }

        /// <summary>
        /// Multiplies every non-null value of each column listed in ColumnsMitFaktor by its factor.
        /// Example: factor 0.001 turns 2500 into 2.5. Calling it again would scale again.
        /// </summary>
        public void DoUmrechnenBeiColsMitFaktor()
        {
            if (tableControl.ColumnsMitFaktor.Count > 0)
            {
                foreach (KeyValuePair<string, double> item in tableControl.ColumnsMitFaktor)
                {
                    double tempWert;
                    foreach (DataRow dRow in tableControl.Table.Rows)
                    {
                        if (dRow[tableControl.Table.Columns[item.Key]] != DBNull.Value)
                        {
                            // The unboxing cast needs the column type to be exactly Double; a
                            // factor on a column of any other type throws InvalidCastException.
                            tempWert = (double)dRow[tableControl.Table.Columns[item.Key]];
                            dRow[tableControl.Table.Columns[item.Key]] = tempWert * item.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the footer text of each aggregated column from the rows the current filter
        /// lets through. Values are read from the grid as text and parsed with float.Parse in the
        /// current culture. Example: visible values 3, 5 and 4 give average 4, maximum 5, minimum 3
        /// and sum 12.
        /// </summary>
        public void RecalculateAggregateValues()
        {
            if (!tableControl.ShowAggregateValues)
                return;


            // The count of the filtered view drives the loops, and the full row count is shown
            // only for Count with an active filter.
            int numRecords = tableControl.Table.DefaultView.Count;
            int numRecordsAll = tableControl.Table.Rows.Count;
            try
            {
                foreach (C1.Win.C1TrueDBGrid.C1DataColumn c in tableControl.Grid.Columns)
                {
                    if (c.Aggregate == AggregateEnum.Average)
                    {
                        float avg = 0;
                        // Grid rows 0 to numRecords-1 follow the grid's current sort and filter,
                        // so the filtered rows are exactly the ones included.
                        for (int i = 0; i < numRecords; i++)
                        {
                            avg += float.Parse(tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(c)].ToString());
                        }
                        // An empty view leaves the average at 0 instead of dividing by zero.
                        if (numRecords > 0)
                        {
                            avg = avg / numRecords;
                        }
                        String aggregatText = avg.ToString(c.NumberFormat, CultureInfo.CurrentUICulture);
                        c.FooterText = Resources.AggregatDurchschnitt + ":\n" + aggregatText;
                    }
                    else if (c.Aggregate == AggregateEnum.Max)
                    {
                        float max = 0;
                        float val;
                        for (int i = 0; i < numRecords; i++)
                        {
                            val = float.Parse(tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(c)].ToString());
                            // The first value seeds the maximum, so all-negative columns still
                            // give their true maximum; an empty view shows 0.
                            if (i == 0)
                            {
                                max = val;
                            }
                            else if (val > max)
                            {
                                max = val;
                            }
                        }
                        String aggregatText = max.ToString(c.NumberFormat, CultureInfo.CurrentUICulture);
                        c.FooterText = Resources.AggregatMaximum + ":\n" + aggregatText;
                    }
                    else if (c.Aggregate == AggregateEnum.Min)
                    {
                        float min = 0;
                        float val;
                        for (int i = 0; i < numRecords; i++)
                        {
                            val = float.Parse(tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(c)].ToString());
                            if (i == 0)
                            {
                                min = val;
                            }
                            else if (val < min)
                            {
                                min = val;
                            }
                        }
                        String aggregatText = min.ToString(c.NumberFormat, CultureInfo.CurrentUICulture);
                        c.FooterText = Resources.AggregatMinimum + ":\n" + aggregatText;
                    }
                    else if (c.Aggregate == AggregateEnum.Sum)
                    {
                        float sum = 0;
                        for (int i = 0; i < numRecords; i++)
                        {
                            sum += float.Parse(tableControl.Grid[i, tableControl.Grid.Columns.IndexOf(c)].ToString());
                        }
                        String aggregatText = sum.ToString(c.NumberFormat, CultureInfo.CurrentUICulture);
                        c.FooterText = Resources.AggregatSumme + ":\n" + aggregatText;
                    }
                    else if (c.Aggregate == AggregateEnum.Count)
                    {
                        // With a filter active the total is appended: 12 visible of 40 rows shows
                        // "12 / 40".
                        c.FooterText = Resources.AggregatAnzahl + ":\n" + numRecords.ToString();
                        if (tableControl.Table.DefaultView.RowFilter != null &&
                            tableControl.Table.DefaultView.RowFilter.Length > 0)
                        {
                            c.FooterText = c.FooterText + " / " + numRecordsAll;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any parse failure, such as an empty cell, ends the loop for all remaining
                // columns; their footers keep their previous text and the error is only logged.
                Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// Returns the Format attribute of the column's Spalte element, or "" when there is no
        /// table config, no matching Spalte or no Format.
        /// </summary>
        public string GetColumnNumberFormatFromConfig(string columnFieldName)
        {
            string numberFormat = "";
            if (xmlTabelle == null)
                return numberFormat;

            //auf den Spalten-Tag in der Konfigurationsdatei einschraenken
            string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", columnFieldName);
            XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

            if (xmlSpalten != null)
            {
                XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@Format");
                if (xmlAttrib != null)
                {
                    numberFormat = xmlAttrib.Value;
                }
            }
            return numberFormat;
        }

        public double GetColumnFaktorFromConfig(string columnFieldName)
        {
            // 1.0 is the result when nothing is configured, and Display treats 1.0 as "no
            // scaling".
            double faktor = 1.0;
            if (xmlTabelle == null) 
                return faktor;

            //auf den Spalten-Tag in der Konfigurationsdatei einschraenken
            string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", columnFieldName);
            XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

            if (xmlSpalten != null)
            {
                XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@Faktor");
                if (xmlAttrib != null)
                {
                    // A comma is replaced by a dot before parsing in the invariant culture, so
                    // "0.001" and "0,001" parse alike in every culture. If parsing fails,
                    // TryParse sets the factor to 0, not 1.
                    Double.TryParse(xmlAttrib.Value.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out faktor);
                }
            }
            return faktor;
        }

        /// <summary>
        /// Returns the comparison tolerance for a column. A Vergleichstoleranz on the column comes
        /// first, then the tolerance of the parameter group named in VerglToleranzParamGruppe,
        /// otherwise 0. Example: group "A" with tolerance 0.5 gives 0.5 for any column that names
        /// group "A" and has no tolerance of its own.
        /// </summary>
        public double GetColumnVergleichToleranz(string columnFieldName)
        {
            double tol = 0.0;
            if (xmlTabelle == null)
                return tol;

            //auf den Spalten-Tag in der Konfigurationsdatei einschraenken
            string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", columnFieldName);
            XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

            if (xmlSpalten != null)
            {
                XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@Vergleichstoleranz");
                if (xmlAttrib != null)
                {
                    // The tolerance is parsed in the invariant culture. A failed parse leaves the
                    // tolerance at 0.
                    Double.TryParse(xmlAttrib.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out tol);
                }
                else //ggf Parametergruppentoleranz setzen
                {
                    xmlAttrib = xmlSpalten.SelectSingleNode("@VerglToleranzParamGruppe");
                    if (xmlAttrib != null)
                    {
                        // The group table is rebuilt from viewMode's config on every call; without
                        // that config it is empty and the tolerance stays 0.
                        Dictionary<string, double> parGrTol = GetListParamGruppeVerglToleranzwerteFromConfig();
                        if (parGrTol != null && parGrTol.Count > 0)
                        {
                            foreach (KeyValuePair<string, double> item in parGrTol)
                            {
                                // Group names are compared exactly; the first matching entry wins.
                                if (item.Key.Equals(xmlAttrib.Value))
                                {
                                    tol = item.Value;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return tol;
        }

        /// <summary>
        /// True as soon as the Spalte has an Enum attribute, whether or not a matching Enum
        /// definition exists.
        /// </summary>
        public bool GetIsColumnEnumColFromConfig(string columnFieldName)
        {
            bool returnValue = false;
            if (xmlTabelle == null)
                return returnValue;

            //auf den Spalten-Tag in der Konfigurationsdatei einschraenken
            string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", columnFieldName);
            XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

            if (xmlSpalten != null)
            {
                XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@Enum");
                if (xmlAttrib != null)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Decides whether a grid column is shown. Without table config every column is visible. A
        /// configured column follows Visible, then AbVersion, then InvisibleKlasse. A column with
        /// no Spalte is shown only when Settings.Default.InterneDarstellung is true.
        /// </summary>
        public bool GetIsColumnVisibleFromConfig(string columnFieldName)
        {
            //alle konfigurierten Spalten werden im Standardfall als sichtbar definiert (einzellne ggf explizit unsichtbar)
            bool returnValue = true;
            //if Hotfile enthaelt schlicht keine <Einstellungen> -> alle Spalten sichtbar schalten
            if (xmlTabelle == null) 
                return true;

            //auf den Spalten-Tag in der Konfigurationsdatei einschraenken
            string xpathSpalten = String.Format("Spalte[@Name=\"{0}\"]", columnFieldName);
            XmlNode xmlSpalten = xmlTabelle.SelectSingleNode(xpathSpalten);

            if (xmlSpalten != null)
            {
                XmlNode xmlAttrib = xmlSpalten.SelectSingleNode("@Visible");
                if (xmlAttrib != null)
                {
                    // bool.Parse accepts "true" or "false" in any letter case; any other text
                    // throws FormatException.
                    returnValue = bool.Parse(xmlAttrib.Value);
                }
                // Version and class rules are checked only for a column still visible and only
                // when viewMode exists.
                if (returnValue && viewMode != null)
                {
                    //spaltenVisibilit auf Anzeigendarstellung einschraenken (Programmversion=neue Version)
                    xmlAttrib = xmlSpalten.SelectSingleNode("@AbVersion");
                    if (xmlAttrib != null)
                    {
                        // The column stays visible only when the program version compares at or
                        // after AbVersion; the comparison is CompareTo against the attribute text.
                        returnValue = (viewMode.Programmversion.CompareTo(xmlAttrib.Value) >= 0);
                    }
                    //weitere Bedingung fuer Visibilitaet in: Nutzenabhaengiger Test
                    //unsichtbar setzen
                    if (returnValue)
                    {
                        xmlAttrib = xmlSpalten.SelectSingleNode("@InvisibleKlasse");
                        if (xmlAttrib != null && !String.IsNullOrEmpty(xmlAttrib.Value))
                        {
                            // A class that viewMode reports as invisible hides the column.
                            if (viewMode.IsInVisible(xmlAttrib.Value))
                            {
                                returnValue = false;
                            }
                            else
                            {
                                if (tableControl.DoSetColPropFromEinstellungen)
                                {
                                    // Side effect: a visible column with an InvisibleKlasse
                                    // switches off the control's flag that lets Display copy
                                    // aggregates from the config, which affects any later Display
                                    // call.
                                    tableControl.DoSetColPropFromEinstellungen = false;
                                }
                            }
                        }
                    }
                }
            }
            else if (!Settings.Default.InterneDarstellung)
            {
                //nicht konfigurierte Spalten nur bei interner Darstellung anzeigen
                returnValue = false;
            }

            return returnValue;
        }


        /// <summary>
        /// Builds a map from parameter-group name to tolerance out of the child elements of
        /// /Viewdefinition/ParametergruppenToleranz. Without viewMode, its config or that element,
        /// the map is empty.
        /// </summary>
        private Dictionary<string, double> GetListParamGruppeVerglToleranzwerteFromConfig()
        {
            Dictionary<string, double> parameterGruppenAbw
                = new Dictionary<string, double>();
            if (viewMode == null || viewMode.Config == null) 
                return parameterGruppenAbw;

            XmlNode xmlParamGrplist = viewMode.Config.SelectSingleNode("/Viewdefinition/ParametergruppenToleranz");
            if (xmlParamGrplist == null) 
                return parameterGruppenAbw;

            foreach (XmlNode n in xmlParamGrplist)
            {
                String name = n.SelectSingleNode("@Name").Value;
                // Children with an empty Name are skipped; a name that appears twice makes
                // Dictionary.Add throw ArgumentException.
                if (name != null && name.Length > 0)
                {
                    String abw = n.SelectSingleNode("@Vergleichstoleranz").Value;
                    double dAbw = 0.0;
                    // An unparsable tolerance is stored as 0.
                    Double.TryParse(abw, NumberStyles.Float, CultureInfo.InvariantCulture, out dAbw);
                    parameterGruppenAbw.Add(name, dAbw);
                }
            }
            return parameterGruppenAbw;
        }


        /// <summary>
        /// Reorders the grid's display columns to follow the order of the Spalte elements in the
        /// config. Configured columns end up in front and all others keep their relative order
        /// behind them. Example: grid A, B, C with config order C, A gives C, A, B.
        /// </summary>
        public void SetWeitereGridDisplayColumnsEigenschaftenAllgemein()
        {
            // Mass-evaluation tables and tables without config keep the grid's order.
            if (xmlTabelle == null || xmlTabelle.Name.Equals("Massenauswertung"))
                return;
            //auf den Spalten-Tag einschraenken
            XmlNodeList xmlSpaltenNodes = xmlTabelle.SelectNodes("Spalte");
            int i = 0;
            foreach (XmlNode spalteNode in xmlSpaltenNodes)
            {
                C1.Win.C1TrueDBGrid.C1DisplayColumn gridCol = null;
                string spaltenName = spalteNode.SelectSingleNode("@Name").Value;

                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
                {
                    if (c.DataColumn.DataField == spaltenName)
                    {
                        gridCol = c;
                        break;
                    }
                }
                if (gridCol != null)
                {
                    //move columns
                    int aktIndex = tableControl.Grid.Splits[0].DisplayColumns.IndexOf(gridCol);
                    // The position counter advances only for Spalte entries found in the grid, so
                    // a configured but missing column leaves no gap.
                    if (aktIndex != i)
                    {
                        tableControl.Grid.Splits[0].DisplayColumns.RemoveAt(aktIndex);
                        tableControl.Grid.Splits[0].DisplayColumns.Insert(i, gridCol);
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Rebuilds the table's RowFilter from the filter text of every grid column, joining the
        /// clauses with AND. If the new filter is rejected, the previous one is kept. Aggregates
        /// are recomputed in both cases.
        /// </summary>
        public void DoGridFilterChanged()
        {
            StringBuilder filterBuilder = new StringBuilder();
            DataTableWhereClauseParser parser = new DataTableWhereClauseParser();

            foreach (C1.Win.C1TrueDBGrid.C1DataColumn column in tableControl.Grid.Columns)
            {
                string filterText = column.FilterText;
                // In a translated enum column the user types the display text; an exact match is
                // replaced by the stored value, so "Offen" for Wert "1" filters on "1".
                if (column.ValueItems.Values.Count > 0)
                {
                    C1.Win.C1TrueDBGrid.ValueItemCollection colValues = column.ValueItems.Values;
                    foreach (C1.Win.C1TrueDBGrid.ValueItem itm in colValues)
                    {
                        if (itm.DisplayValue.ToString() == column.FilterText)
                        {
                            filterText = column.FilterText.Replace(itm.DisplayValue.ToString(), itm.Value.ToString());
                            break;
                        }
                    }
                }
                string clause = parser.Parse(tableControl.Grid.Col, column.DataType, column.DataField, filterText);
                // Columns whose text yields no clause add nothing, so an empty filter bar clears
                // the filter.
                if (clause.Length > 0)
                {
                    if (filterBuilder.Length > 0)
                        filterBuilder.Append(" AND ");
                    filterBuilder.Append(clause);
                }
            }

            string oldFilter = tableControl.Table.DefaultView.RowFilter;
            try
            {
                tableControl.Table.DefaultView.RowFilter = filterBuilder.ToString();
                // Net selection follows the filter only for the database currently active in the
                // main form; an empty filter updates the selection's table but selects nothing.
                if (datenBank != null && datenBank == datenBank.FrmMain.AktuelleDatenbank)
                {
                    tableControl.Selection.DataTable = tableControl.Table;
                    if (filterBuilder.ToString().Trim().Length > 0)
                        tableControl.Selection.SelectNetz();
                }
                tableControl.SetTabellenfussInfos();
            }
            catch (Exception)
            {
                // An invalid filter expression makes the RowFilter assignment throw, and the old
                // filter is restored.
                tableControl.Table.DefaultView.RowFilter = oldFilter;
            }
            RecalculateAggregateValues();
        }

        /// <summary>
        /// On a right click, prepares the context menu for the row under the cursor. The element
        /// name comes from the first of the columns KNOTEN, KANTE or NAME that exists. That column
        /// also decides whether the row is a node, an edge or unknown, and unknown names are looked
        /// up in the database's node and edge lists. The diagram list of the menu follows that
        /// kind.
        /// </summary>
        public void DoGridMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // Outside the data area the menu is removed, so a menu built for an earlier row cannot
            // open there.
            if (tableControl.Grid.PointAt(e.X, e.Y) != C1.Win.C1TrueDBGrid.PointAtEnum.AtDataArea)
            {
                ((Control)tableControl.Grid).ContextMenu = null;
                return;
            }

            cmenuHdl = new TableMenuHandler(datenBank);

            // Making the clicked row current lets the menu act on the row that was right-clicked,
            // not the previously selected one.
            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);
            DataRow aktuelleZeile = ((DataRowView)tableControl.Grid[tableControl.Grid.Row]).Row;
            if (tableControl.Table.Columns.Contains("KNOTEN"))
            {
                cmenuHdl.ElementName = aktuelleZeile["KNOTEN"].ToString();
                tableControl.IsKnotenTabelle = true;
            }
            else if (tableControl.Table.Columns.Contains("KANTE"))
            {
                cmenuHdl.ElementName = aktuelleZeile["KANTE"].ToString();
                tableControl.IsKnotenTabelle = false;
            }
            else if (tableControl.Table.Columns.Contains("NAME"))
            {
                cmenuHdl.ElementName = aktuelleZeile["NAME"].ToString();
                // A NAME column leaves the kind open (null) so the net lookup below can decide.
                tableControl.IsKnotenTabelle = null;
            }

            if (tableControl.IsKnotenTabelle == null && !String.IsNullOrEmpty(cmenuHdl.ElementName)
                && datenBank != null && cmenuHdl.ElementName.Length > 0)
            {
                // Kontrolle - wenn kein Name in Spalten Kante oder Knoten, Knoten-/KantenNamen im Netz suchen
                List<string> knotenIdListe = datenBank.getListeAllerKnoten();
                foreach (string knotenId in knotenIdListe)
                {
                    if (knotenId.Equals(cmenuHdl.ElementName))
                    {
                        tableControl.IsKnotenTabelle = true;
                        break;
                    }
                }
                // The edge list is searched only when the name was not found among the nodes; a
                // name found in neither leaves the kind null.
                if (tableControl.IsKnotenTabelle == null)
                {
                    List<string> kantenIdListe = datenBank.getListeAllerKanten();
                    foreach (string kantenId in kantenIdListe)
                    {
                        if (kantenId.Equals(cmenuHdl.ElementName))
                        {
                            tableControl.IsKnotenTabelle = false;
                            break;
                        }
                    }
                }
            }

            if (tableControl.IsKnotenTabelle == true)
            {
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKnotenDiagramme();
            }
            else if (tableControl.IsKnotenTabelle == false)
            {
                cmenuHdl.m_DiagrammListe = datenBank.GetListeAllerKantenDiagramme();
            }
            else
            {
                // Without a known kind the menu gets no diagram list.
                cmenuHdl.m_DiagrammListe = null;
            }

            //setze ContextMenu
            ((Control)tableControl.Grid).ContextMenu = cmenuHdl.GetContextMenu();
        }

        /// <summary>
        /// On a left double click in the data area of a mass-evaluation table, opens the database
        /// file named by the clicked row. The path is fenstertitel, RelDateipfad and Dateiname
        /// joined by backslashes. A file that does not exist is ignored.
        /// </summary>
        public void DoGridMouseDoubleClick(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (tableControl.Grid.PointAt(e.X, e.Y) != C1.Win.C1TrueDBGrid.PointAtEnum.AtDataArea)
            {
                return;
            }

            //Abfrage eine Massenauswertungstabelle?
            if (!tableControl.Tabellentitel.StartsWith(Resources.Massenauswertung))
            {
                return;
            }

            tableControl.Grid.Row = tableControl.Grid.RowContaining(e.Y);
            DataRow aktuelleZeile = ((DataRowView)tableControl.Grid[tableControl.Grid.Row]).Row;

            FileInfo dateiInfo = new FileInfo(fenstertitel + "\\" +
                aktuelleZeile["RelDateipfad"].ToString() + "\\" +
                aktuelleZeile["Dateiname"].ToString());
            if (File.Exists(dateiInfo.FullName))
            {
                Program.MainForm.OpenDatabase(dateiInfo.FullName);
                Program.MainForm.Activate();
            }
        }

        /// <summary>
        /// Sets the footer labels: the total row count (singular text for exactly one row), the
        /// database name and, only while a filter hides rows, the filtered count. Example: 40 rows
        /// with 12 visible give an empty count label for 40 plus a filtered label made from the
        /// count text for 12 followed by the Gefiltert text.
        /// </summary>
        public void SetTabellenfussInfosAllgemein()
        {
            if (tableControl.Table.Rows.Count == 1)
            {
                tableControl.LabelAnzahlText = String.Format(Resources.AnzahlEiner, tableControl.Table.Rows.Count);
            }
            else
            {
                tableControl.LabelAnzahlText = String.Format(Resources.Anzahl, tableControl.Table.Rows.Count);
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
                    // Format "{1} {0}" puts the count text first and the Gefiltert word after it.
                    tableControl.LabelGefiltertText = String.Format("{1} {0}", Resources.Gefiltert,
                    String.Format(Resources.AnzahlEiner, tableControl.Table.DefaultView.Count));
                }
                else
                {
                    tableControl.LabelGefiltertText = String.Format("{1} {0}", Resources.Gefiltert,
                        String.Format(Resources.Anzahl, tableControl.Table.DefaultView.Count));
                }
            }
        }

        /// <summary>
        /// Enables toolbar functions from the current state. The comparison table needs another
        /// open database with the same non-empty program name as the main form's current database.
        /// Net filtering needs this database to be the active one with a selection that reports a
        /// filter. "Filter to selection" needs at least one selected row.
        /// </summary>
        public void SetFunctionsEnabled()
        {
            bool setZweiDbs = false;
            if (datenBank != null && Program.MainForm.datenbankListe.Count > 1)
            {
                // falls Datenbanken mit verschiedenen Programmen geoeffnet sind,
                // wird "Vergleichstabelle" deaktiviert -> setzeZweiDBs = false/ enabled = false

                // es muessen 2 geoeffnete Datenbanken zum Vergleich mit dem gleichen Anwendungsprogramm vorhanden sein
                int anzahlGeoeffneterDBs = 0;
                foreach (Datenbank d in Program.MainForm.datenbankListe)
                {
                    // Databases are told apart by file name, so the current database never counts
                    // against itself.
                    if (!d.Dateiname.Equals(Program.MainForm.aktuelleDatenbank.Dateiname))
                    {
                        if (!String.IsNullOrEmpty(d.CurrentMode.Programmname) &&
                            d.CurrentMode.Programmname.Equals(Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname))
                        {
                            anzahlGeoeffneterDBs++;
                        }                        
                    }
                    // One matching database is enough, so the search stops at the first one.
                    if (anzahlGeoeffneterDBs > 0) break;
                }
                if (anzahlGeoeffneterDBs < 1)
                {
                    setZweiDbs = false;
                }
                else
                {
                    setZweiDbs = true;
                }
            }
            tableControl.SetVergleichstabelleEnabled(setZweiDbs);
            // The selection's table is refreshed before asking FilterVorhanden, so the answer
            // reflects the current table.
            bool setSelection = (datenBank != null && datenBank == datenBank.FrmMain.AktuelleDatenbank &&
                tableControl.Selection != null);
            if (setSelection)
            {
                tableControl.Selection.DataTable = tableControl.Table;
                setSelection = tableControl.Selection.FilterVorhanden();
            }
            tableControl.SetFilterNetz2TabelleEnabled(setSelection);
            bool setAufAuswahl = (tableControl.Grid.SelectedRows.Count > 0);
            tableControl.SetFilterAufAuswahlEnabled(setAufAuswahl);            
        }

        /// <summary>
        /// Opens the comparison-table dialog modally with this table's name, title, mode, current
        /// row filter, and each column's visibility and display position keyed by DataField. The
        /// dialog can then rebuild the same view.
        /// </summary>
        public void OpenVergleichstabelle()
        {
            string curFilter = tableControl.Table.DefaultView.RowFilter;
            Dictionary<string, bool> visibilities = new Dictionary<string, bool>();
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
            {
                visibilities.Add(c.DataColumn.DataField, c.Visible);
            }
            Dictionary<string, int> dispColIndexes = new Dictionary<string, int>();
            //ggf. gibt es Spalten, die nicht angezeigt werden
            //und in der Vergleichstabelle trotzdem angezeigt werden sollen
            for (int i = 0; i < tableControl.Grid.Splits[0].DisplayColumns.Count; i++)
            {
                C1.Win.C1TrueDBGrid.C1DisplayColumn c = tableControl.Grid.Splits[0].DisplayColumns[i];
                dispColIndexes.Add(c.DataColumn.DataField, i);
            }

            // The wait cursor covers only the dialog's construction and is reset before the dialog
            // is shown.
            Program.MainForm.Cursor = Cursors.WaitCursor;
            FrmSelectVergleichsTabelle frm = new FrmSelectVergleichsTabelle(datenBank, tableControl.Table.TableName,
                tableControl.Tabellentitel, viewMode, art, tableControl.LabelDatenbankText, curFilter, visibilities, dispColIndexes);
            Program.MainForm.Cursor = Cursors.Default;
            frm.ShowDialog();
        }


        /// <summary>
        /// Returns the grid to its stored default layout and view mode, clears the row filter and
        /// refreshes footers and aggregates. Any exception while loading the layout is swallowed,
        /// so the current layout stays. IsFormularOn is then derived from the grid's actual view,
        /// and the toolbar icon changes only when the mode changed.
        /// </summary>
        public void ResetGridLayoutAllgemein()
        {
            bool isFormular = tableControl.IsFormularOn;
            try
            {
                HelperClassGeneral.LoadFileGridLayout(tableControl.Grid, tableControl.UniqueFenstername);
                tableControl.Grid.DataView = tableControl.DataViewDefaultState;
            }
            catch { }
            // The filter is cleared even when the layout could not be loaded.
            tableControl.Table.DefaultView.RowFilter = null;
            RecalculateAggregateValues();
            tableControl.SetTabellenfussInfos();
            tableControl.IsFormularOn = (tableControl.Grid.DataView == C1.Win.C1TrueDBGrid.DataViewEnum.Form);
            if (isFormular != tableControl.IsFormularOn)
            {
                SetFormularansichtImageTooltip();
            }
        }

        /// <summary>
        /// Sets the toolbar button to the view the user can switch to: in form view it shows the
        /// table icon and tooltip, otherwise the form icon. If the embedded image is missing, the
        /// button is left unchanged.
        /// </summary>
        public void SetFormularansichtImageTooltip()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream image = null;
            string tip = "";

            if (tableControl.IsFormularOn)
            {
                tip = Resources.Tabellenansicht;
                image = assembly.GetManifestResourceStream("Evdania.Viewer.Icons.Table.bmp");
            }
            else
            {
                tip = Resources.Formularansicht;
                image = assembly.GetManifestResourceStream("Evdania.Viewer.Icons.Formular.bmp");
            }
            if (image != null)
            {
                tableControl.SetFormularansichtImageTooltiptext(Image.FromStream(image), tip);
            }
        }

        /// <summary>
        /// Turns off the grid's filter bar, clears every column's filter text and the table's
        /// RowFilter, then updates the footer labels.
        /// </summary>
        public void ExecuteFilterEntfernen()
        {
            tableControl.Grid.FilterActive = false;
            foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn c in tableControl.Grid.Splits[0].DisplayColumns)
            {
                if (c.DataColumn.FilterText.Length > 0)
                {
                    // Filter text is cleared through the grid column with the same DataField, for
                    // every display column that has any.
                    tableControl.Grid.Columns[c.DataColumn.DataField].FilterText = String.Empty;
                }
            }
            tableControl.Table.DefaultView.RowFilter = String.Empty;
            this.SetTabellenfussInfosAllgemein();
        }

        /// <summary>
        /// Filters the table to the selected rows using a key column: "Name" if the grid has it,
        /// otherwise "ZEITPUNKT". With neither, nothing happens. The new filter replaces any
        /// existing one, and the selection is cleared afterwards.
        /// </summary>
        public void ExecuteAufAuswahlSelektieren()
        {
            if (tableControl.Grid.SelectedRows.Count == 0) return;
            StringBuilder filterBuilder = new StringBuilder();
            string oldFilter = "";

            //als geeigneten Spaltennamen zuerst Namen suchen
            string spalteName = "";
            try
            {
                // The display-column indexer throws ArgumentException for an unknown name, and the
                // catch blocks use that to test whether the column exists.
                if (tableControl.Grid.Splits[0].DisplayColumns["Name"] != null)
                {
                    spalteName = "Name";
                }
            }
            catch (ArgumentException)
            {
                //falls Name nicht vorhanden ist, wird Spalte ZEITPUNKT gewaehlt
                try
                {
                    if (tableControl.Grid.Splits[0].DisplayColumns["ZEITPUNKT"] != null)
                    {
                        spalteName = "ZEITPUNKT";
                    }
                }
                catch (ArgumentException)
                {
                    spalteName = "";
                }
            }
            if (spalteName.Length == 0) return;

            foreach (int selectRow in tableControl.Grid.SelectedRows)
            {
                if (filterBuilder.Length == 0)
                {
                    filterBuilder.Append(spalteName + " in (");
                }
                else
                {
                    filterBuilder.Append(",");
                }
                filterBuilder.Append("'");
                string zeilenInhalt = tableControl.Grid.Splits[0].DisplayColumns[spalteName].DataColumn.CellText(selectRow);
                // Single quotes are doubled for the filter syntax: selected names A and O'B give
                // Name in ('A','O''B').
                filterBuilder.Append(zeilenInhalt == null ? zeilenInhalt : zeilenInhalt.Replace("'", "''"));
                filterBuilder.Append("'");
            }
            filterBuilder.Append(")");
            oldFilter = tableControl.Table.DefaultView.RowFilter;

            try
            {
                tableControl.Table.DefaultView.RowFilter = filterBuilder.ToString();
                tableControl.Grid.SelectedRows.Clear();
            }
            catch (Exception)
            {
                // If the filter expression is rejected, the previous filter is restored and the
                // selection stays as it was.
                tableControl.Table.DefaultView.RowFilter = oldFilter;
            }
            // Footer counts are refreshed whether or not the new filter was accepted.
            SetTabellenfussInfosAllgemein();
        }
    }
}
