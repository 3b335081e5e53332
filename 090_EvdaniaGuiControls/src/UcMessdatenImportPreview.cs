using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls.Properties;
using Evdania.IO;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Typ der Quelle von Messdaten.
    /// </summary>
    public enum EMessdatenQuellTyp
    {
        None = 0,
        CSV = 1,
        MDB = 2
    }


    /// <summary>
    /// Handler zur Anzeige des Dlg zur Parameter-Änderung an  
    /// einem Messdatenformat, das dadurch neuen Namen bekommt.
    /// </summary>
    /// <param name="currentFormatname">Aktueller Formatname, 
    /// zu dem das MessdatenFormat geändert wird.</param>
    /// <param name="currentFormatnameNew">Neuer Formatname, 
    /// der vom Aufrufer ausgewertet wird.</param>
    /// <param name="quelldatei">Dateiname zum Textvorlauf in der Anzeige</param>
    /// <returns>DialogResult.OK=Änderung des Messdatenformats durchführen, Abbruch sonst</returns>
    public delegate DialogResult ShowMessdatenFormatDlgHandler(  
        	string currentFormatname, out string currentFormatnameNew, string quelldatei);

    /// <summary>
    /// Steuerelement Vorschau Importdatenfile für MDAT oder STA.
    /// </summary>
    public partial class UcMessdatenImportPreview : UserControl
    { 
        /// <summary>
        /// data sample of first lines of source file
        /// </summary>        
        private DataTable dtCsvVorschau;

        /// <summary>
        /// Vertreter der Quelldatei
        /// </summary>
        private FileInfo csvBeispielDatei;

        /// <summary>
        /// Anzahl gelesener Zeilen der Quelldatei
        /// </summary>
        private int countLinesSourcefile;

        /// <summary>
        /// Gibt an, ob eine Zeile der Quelldatei mehr als MaxAnzahlCols Spalten hat
        /// </summary>
        private bool isMaxColsUeberschritten;

        /// <summary>
        /// Anzahl Spalten der Quelldatei (CSV/MDB/XLS...)
        /// (folglich anzSpaltenQuelle &gt;=  currentFormat.ListMessdatenImportSpalte.Count )
        /// </summary>
        private Nullable<int> anzSpaltenQuelle;

        /// <summary>
        /// Aktuell hervorgehobene Spalte
        /// </summary>
        private C1DisplayColumn selectedDisplayCol = null;

        /// <summary>
        /// Das aktuell zu bearbeitende Messdatenformat
        /// </summary>
        private TypMessdatenFormatbeschreibung currentFormat;

        /// <summary>
        /// Maximale Anzahl Spalten, in die eine Zeile der Quelldatei aufgeteilt wird.
        /// </summary>
        public static int MaxAnzahlCols = 20;

        #region Get texts for tmp storage of currentFormat
        public String TrennzeichenKomma { get { return Resources.TrennzeichenKomma; } }
        public String TrennzeichenSemikolon { get { return Resources.TrennzeichenSemikolon; } }
        public String TrennzeichenTabulator { get { return Resources.TrennzeichenTabulator; } }
        public String TrennzeichenPunkt { get { return Resources.TrennzeichenPunkt; } }
        #endregion

        /// <summary>
        /// get index of selected column as used in grid
        /// </summary>
        private int GetColumnIndex(C1DisplayColumn col)
        {
            // -1 means no selection and is ignored by SetColumnHighlighted.
            if (col == null)
                return -1;
            else
                return gridVorschauSpalten.Splits[0].DisplayColumns.IndexOf(col);
        }

        /// <summary>
        /// Setzt Messdatenformat für csv-Spaltenvorschau und liest und zeigt diese aus Quellfile
        /// </summary>
        /// <param name="messdatenFormat">Das zu zeigende Messdatenformat</param>
        public void SetMessdatenFormatbeschreibung(TypMessdatenFormatbeschreibung messdatenFormat)
        {
            currentFormat = messdatenFormat;

            // Changing the format rebuilds the columns and rereads the file, because column names
            // and captions depend on it.
            ShowCSVDatei();
        }

        /// <summary>
        /// Setzt Messdatenformat für csv-Spaltenvorschau und liest und zeigt diese aus Quellfile
        /// Includes (re-)setting of selected column
        /// </summary>
        /// <param name="messdatenFormat">Das zu zeigende Messdatenformat</param>
        /// <param name="selectedColumn">Auszuwählende Spalte</param>
        public void SetMessdatenFormatbeschreibung(TypMessdatenFormatbeschreibung messdatenFormat,
                                                    int selectedColumn)
        {
            SetMessdatenFormatbeschreibung(messdatenFormat);
            // Must come after the grid has been rebuilt, since the index refers to the new display
            // columns.
            SetColumnHighlighted(selectedColumn);
        }

        /// <summary>
        /// Getter für Zieltabelle
        /// </summary>
        private String ZielTabelle
        {
            get
            {
                if (currentFormat == null)
                    return null;
                if (!(currentFormat.Item is TypMessdatenCSV))
                    return null;

                return (currentFormat.Item as TypMessdatenCSV).Tabelle.TabellennameZiel;
            }
        }

        /// <summary>
        /// Getter für TAbellendefinition
        /// </summary>
        public List<TypMessdatenCSVTabelleMessdatenSpalte>
            ListMessdatenImportSpalten
        {
            get
            {
                if (currentFormat == null)
                    return null;
                if (!(currentFormat.Item is TypMessdatenCSV))
                    return null;

                return (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte;
            }
        }

        /// <summary>
        /// Sets import file
        /// </summary>
        public void SetQuelldateiname(String datei)
        {
            txtDateiname.Text = datei;
        }

        /// <summary>
        /// Gets set import file
        /// </summary>
        public String GetQuelldatei()
        {
            return txtDateiname.Text;
        }

        /// <summary>
        /// Gibt die Anzahl Spalten der Importquelle zurück.
        /// </summary>
        /// <returns>Anzahl Spalten Importquelle</returns>
        public Nullable<int> GetAnzahlSpaltenQuelldatei()
        {
            return anzSpaltenQuelle;
        }

        /// <summary>
        /// Steuerelement für Anzeige (Auswahl Spalten oder Bearbeiten Spaltenliste)
        /// eines Messdatenformats.
        /// Dies Element liest aus einem csv-Beispiel-File die Spaltenliste ein.
        /// </summary>
        public UcMessdatenImportPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize all
        /// </summary>
        /// <param name="mdFormat">Das zu zeigende Messdatenformat</param>
        /// <param name="canEdit">true, in case of edit mode</param>
        public void Init(TypMessdatenFormatbeschreibung mdFormat, bool canEdit)
        {
            // Passes on the index of the previously selected column so the highlight is kept
            // across re-initialisation, as long as that column still exists.
            SetMessdatenFormatbeschreibung(mdFormat, GetColumnIndex(selectedDisplayCol));
            btnRefresh.Visible = canEdit;

            txtDateiname.Enabled = canEdit;
            btnSelect.Enabled = canEdit;
            lbInfoBlau1.Visible = canEdit;
            lbInfoBlau2.Visible = canEdit;
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = txtDateiname.Text;
            openFileDialog1.Filter = "*.csv;*.txt|*.csv;*.txt|*.*|*.*";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = openFileDialog1.FileName;
                ShowCSVDatei();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowCSVDatei();
        }

        /// <summary>
        /// Reads the first lines of a csv-Beispiel-File and shows the info 
        /// in the data grid.
        /// </summary>
        private void ShowCSVDatei()
        {
            // catch  not initialized
            if (currentFormat == null)
            {
                gridVorschauSpalten.DataSource = null;
                return;
            }

            // Read the file
            if (!String.IsNullOrEmpty(txtDateiname.Text))
                csvBeispielDatei = new FileInfo(txtDateiname.Text);
            else
                csvBeispielDatei = null;


            Cursor = Cursors.WaitCursor;

            gridVorschauSpalten.SuspendLayout();

            // Preview only: at most 10001 rows are loaded. GetDataTableVorschau reads the whole
            // file.
            this.dtCsvVorschau = ConvertFile2DataTable(false);

            gridVorschauSpalten.DataSource = dtCsvVorschau;
            SetLayoutGridVorschauDisplayColumns();
            // The grid's columns were just rebuilt, so selectedDisplayCol may no longer be among
            // them; its index then becomes -1 and no column is highlighted.
            SetColumnHighlighted(GetColumnIndex(selectedDisplayCol));

            lbAnzSpalten.Text =
                gridVorschauSpalten.Splits[0].DisplayColumns.Count.ToString();
            if (isMaxColsUeberschritten)
                lbAnzSpalten.Text += "  " + Resources.HinweisMaximum;
            lbAnzZeilen.Text = countLinesSourcefile.ToString("#,0");
            // The note compares the full line count with the same 10000 threshold used when rows
            // are collected, so it appears whenever the grid holds fewer rows than the file has.
            if (countLinesSourcefile > 10000)
                lbAnzZeilen.Text += "  " + Resources.HinweisMax10000Gezeigt;
            gridVorschauSpalten.ResumeLayout();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Liest die Quelldatei in eine DataTable ein.
        /// </summary>
        /// <param name="doCompleteFile">true, wenn alle Zeilen gelesen werden sollen</param>
        /// <returns>Tabelle mit den Daten der Quelldatei</returns>
        private DataTable ConvertFile2DataTable(bool doCompleteFile)
        {
            DataTable myDt = new DataTable();

            // is set, if file is existing and readable.
            anzSpaltenQuelle = null;

            #region prepare datatable columns for CSV, from current importFormat

            if (ListMessdatenImportSpalten != null)
            {
                int myColCounter = 0;

                // ListMessdatenImportSpalten is null when Item is not TypMessdatenCSV; then no
                // columns are prepared from the format.
                foreach (TypMessdatenCSVTabelleMessdatenSpalte currentCol
                                            in ListMessdatenImportSpalten)
                {
                    DataColumn dc = new DataColumn();
                    dc.DataType = Type.GetType("System.String");
                    dc.ReadOnly = true;

                    if (currentCol.Ueberlesen)
                    {
                        dc.ColumnName
                            = MyConvertIndex2Spaltentext(currentCol.IndexQuellSpalte);
                        dc.Caption = "-- " + Resources.Ignorieren + " --";
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(
                            currentCol.SpaltennameZiel))
                        {
                            #region Hack Doppelte Spaltennamen? 
                            // doppelte Spaltennamen kommen vor!
                            if (myDt.Columns.Contains(currentCol.SpaltennameZiel))
                                dc.ColumnName
                                    = currentCol.SpaltennameZiel + " " + ++myColCounter;
                            else
                                dc.ColumnName = currentCol.SpaltennameZiel;
                            #endregion

                            dc.Caption = currentCol.SpalteDisplayName;
                        }
                        else
                        {
                            // Without a target name the column is labelled by its 1-based source
                            // position, e.g. IndexQuellSpalte 2 gives "Spalte 3".
                            dc.ColumnName = MyConvertIndex2Spaltentext(currentCol.IndexQuellSpalte);
                            dc.Caption = MyConvertIndex2Spaltentext(currentCol.IndexQuellSpalte);
                        }
                    }

                    myDt.Columns.Add(dc);
                }
            }
            #endregion

            countLinesSourcefile = 0;
            isMaxColsUeberschritten = false;

            // read into datatable
            if (csvBeispielDatei != null)
            {
                String feldTrennzeichen = null;
                bool mehrereFTZeichen = true;
                // Without a CSV format the separator stays null, which maps to an empty string,
                // and empty fields are removed.
                if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
                {
                    TypMessdatenCSV myitem = currentFormat.Item as TypMessdatenCSV;
                    feldTrennzeichen = myitem.Feldtrennzeichen;
                    mehrereFTZeichen = myitem.FeldtrennzeichenZusammen;
                }

                // read 
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(csvBeispielDatei.FullName, Encoding.Default);

                    String line;
                    bool breakAfterMaxlines = true;
                    int countScannedLines = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Die ersten Zeilen bestimmen die Spaltenanzahl
                        if (breakAfterMaxlines)
                        {
                            // The split is capped at MaxAnzahlCols, so a line with more separators
                            // yields at most that many fields, the last holding the rest of the
                            // line. fields.Length can then reach MaxAnzahlCols but never exceed
                            // it.
                            String[] fields = SplitCSVDatenzeile(feldTrennzeichen, mehrereFTZeichen, line, true);

                            // set Anz Cols source file
                            if (!anzSpaltenQuelle.HasValue
                            || fields.Length > anzSpaltenQuelle.Value)
                                anzSpaltenQuelle = fields.Length;
                            // Once set, this flag stays true for the rest of the read. It is reset
                            // to false before each read.
                            if (!isMaxColsUeberschritten)
                                isMaxColsUeberschritten = fields.Length > MaxAnzahlCols;

                            // case: more cols than in format: create columns on the fly.
                            if (fields.Length > myDt.Columns.Count)
                            {
                                for (int col = myDt.Columns.Count; col < fields.Length; col++)
                                {
                                    DataColumn dc = new DataColumn();
                                    dc.DataType = Type.GetType("System.String");
                                    dc.ReadOnly = true;
                                    // The "intern" suffix keeps these names distinct from columns
                                    // built from the format, which use the bare caption text; the
                                    // caption stays without it.
                                    dc.ColumnName = MyConvertIndex2Spaltentext(col) + "intern";
                                    dc.Caption = MyConvertIndex2Spaltentext(col);
                                    myDt.Columns.Add(dc);
                                }
                            }

                            countScannedLines++;
                            // Once six lines have been scanned the column set is fixed; from here
                            // on only rows are added.
                            if (countScannedLines > 5)
                                breakAfterMaxlines = false;
                        }

                        // process one line of input from example file.
                        if (doCompleteFile || countLinesSourcefile <= 10000)
                        {
                            String[] fields = SplitCSVDatenzeile(feldTrennzeichen, mehrereFTZeichen, line, true);

                            // new row set
                            DataRow dr = myDt.NewRow();

                            // set columns of row
                            for (int col = 0; col < fields.Length; col++)
                            {
                                // ignoriert Spalten, die über die vorhandenen Spalten hinausgehen
                                if (col < myDt.Columns.Count)
                                    dr[col] = fields[col];
                            }

                            // add new row
                            myDt.Rows.Add(dr);
                        }

                        countLinesSourcefile++;
                    }
                }
                catch (FileNotFoundException)
                {
                    MessageBox.Show(Resources.FileNotFound,
                        Resources.Error);
                }
                catch (IOException)
                {
                    MessageBox.Show(Resources.FileIsUsedByOtherProcess,
                        Resources.Error,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, Resources.Error);
                    Logger.Log.Message(e);
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Close();
                        sr.Dispose();
                        sr = null;
                    }
                }
            }

            return myDt;
        }

        /// <summary>
        /// Liest die komplette Quelldatei in eine DataTable ein.
        /// </summary>
        public DataTable GetDataTableVorschau()
        {
            return ConvertFile2DataTable(true);
        }

        /// <summary>
        /// Handle the FetchRowStyle event to grey out an ignored first row.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters",
            MessageId = "System.Drawing.Color.set_BackColor(System.Drawing.Color)")]
        void gridVorschauSpalten_FetchRowStyle(object sender, FetchRowStyleEventArgs e)
        {
            // Only the first grid row is greyed, and only when the CSV format skips the first row
            // on import.
            if (e.Row == 0
                && currentFormat != null
                && currentFormat.Item is TypMessdatenCSV
                && (currentFormat.Item as TypMessdatenCSV).IgnoreFirstRow)
                e.CellStyle.BackColor = Color.LightGray;
        }

        private static String MyConvertIndex2Spaltentext(int index)
        {
            return Resources.Spalte + " " + (index + 1).ToString();
        }

        /// <summary>
        /// Setzt Überschrift, Breite und Farbe der angezeigten Spalten.
        /// </summary>
        private void SetLayoutGridVorschauDisplayColumns()
        {
            foreach (C1DisplayColumn col in gridVorschauSpalten.Splits[0].DisplayColumns)
            {
                // The grid caption is copied from the DataTable caption because the grid would
                // otherwise show the ColumnName, which may carry the "intern" or counter suffix.
                col.DataColumn.Caption =
                    dtCsvVorschau.Columns[col.DataColumn.DataField].Caption;
                col.AutoSize();
                // Keeps at least 35 pixels per column so a narrow or empty column stays visible
                // and can be clicked.
                if (col.Width < 35)
                    col.Width = 35;
                SetColumnIgnorNotIgnore(col);
            }
        }

        /// <summary>
        /// Ignore colors columns to ignore
        /// </summary>
        private void SetColumnIgnorNotIgnore(C1DisplayColumn c)
        {
            if (GetIsColumnUeberspringenSpalte(c))
                c.Style.BackColor = Color.LightGray;
            else
                c.Style.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Check if column caption == marked to ignore or default (from create array)
        /// </summary>
        private bool GetIsColumnUeberspringenSpalte(C1DisplayColumn c)
        {
            // Das postfixium "intern" wird bei diese Such-Anfrage ignoriert!
            return (c.DataColumn.Caption.Contains(Resources.Ignorieren) ||
                    c.DataColumn.Caption.Contains("Spalte "));
        }

        /// <summary>
        /// setzt eine Spalte als ausgewählte Spalte, bzw setzt die Hervorhebung dieser Spalte zurück.
        /// </summary>
        /// <param name="colIndex">Index der hervorzuhebenden Spalte</param>
        public void SetColumnHighlighted(int colIndex)
        {
            // A negative index leaves all current highlight colours as they are.
            if (colIndex < 0)
                return;
            foreach (C1DisplayColumn col in gridVorschauSpalten.Splits[0].DisplayColumns)
            {
                // The column whose index matches becomes the selection; every other column is
                // reset to its ignore or normal colouring.
                if (GetColumnIndex(col) == colIndex)
                {
                    selectedDisplayCol = col;
                    SetColumnHighlighted(col, true);
                }
                else
                    SetColumnHighlighted(col, false);
            }
        }

        /// <summary>
        /// Setzt oder entfernt die Hervorhebung einer Spalte.
        /// </summary>
        private void SetColumnHighlighted(C1DisplayColumn col, bool setHightlightOn)
        {
            if (col == null)
                return;
            if (setHightlightOn)
            {
                col.Style.BackColor
                    = SystemColors.GradientActiveCaption;
                col.HeadingStyle.BackColor
                    = SystemColors.GradientActiveCaption;
            }
            else
            {
                // Clearing the highlight restores the grey background for ignored columns instead
                // of resetting to plain white.
                SetColumnIgnorNotIgnore(col);
                col.Style.ForeColor = SystemColors.ControlText;
                col.HeadingStyle.BackColor = SystemColors.Control;
                col.HeadingStyle.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Splittet eine übergebene CSV-Zeile in ihre Felder auf. 
        /// Die Felder werden an den übergebenen Trennzeichen getrennt.
        /// </summary>
        /// <param name="feldTrennzeichen">lokalisiertes Feldtrennzeichen</param>
        /// <param name="mehrereFTZeichen">true, wenn leere Felder entfernt werden</param>
        /// <param name="line">zu teilende Zeile</param>
        /// <param name="anzahlColsBeschr">gibt an, ob auf MaxAnzahlCols Spalten beschränkt wird.</param>
        /// <returns> array der datenfelder als strings</returns>
        private String[] SplitCSVDatenzeile(String feldTrennzeichen,
                                           bool mehrereFTZeichen,
                                           String line,
                                           bool anzahlColsBeschr)
        {
            StringSplitOptions splitStyle = StringSplitOptions.None;
            // With RemoveEmptyEntries, consecutive separators count as one, so a line like "a;;b"
            // gives 2 fields instead of 3.
            if (mehrereFTZeichen)
                splitStyle = StringSplitOptions.RemoveEmptyEntries;
            // An unknown or missing separator name becomes "", and String.Split then treats that
            // separator as whitespace.
            String ftz = GetFeldtrZeichenInternal(feldTrennzeichen);

            if (anzahlColsBeschr)
                return line.Split(new String[] { ftz },
                                   MaxAnzahlCols,
                                   splitStyle);
            else
                return line.Split(new String[] { ftz },
                                   splitStyle);
        }

        /// <summary>
        /// Liefert das Trennzeichen zum lokalisierten Trennzeichennamen.
        /// </summary>
        /// <param name="lokalisiertesTrennzeichen">lokalisierter Name des Trennzeichens</param>
        /// <returns>Trennzeichen, leer wenn unbekannt</returns>
        public String GetFeldtrZeichenInternal(String lokalisiertesTrennzeichen)
        {
            String feldtrennzeichen = "";
            if (lokalisiertesTrennzeichen != null)
            {
                // Compares against localized resource texts, so a separator name saved under
                // another UI language maps to "". TrennzeichenPunkt has no branch here and also
                // yields "".
                if (lokalisiertesTrennzeichen.Equals(TrennzeichenKomma))
                    feldtrennzeichen = ",";
                else if (lokalisiertesTrennzeichen.Equals(TrennzeichenSemikolon))
                    feldtrennzeichen = ";";
                else if (lokalisiertesTrennzeichen.Equals(TrennzeichenTabulator))
                    feldtrennzeichen = "\t";
            }

            return feldtrennzeichen;
        }
    }
}
