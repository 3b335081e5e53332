/*
 * Lets the user choose one or more files sharing one extension, lists them in the preview combo
 * and loads the selected one into ZeilenArr for the import assistant. Selecting an entry calls
 * LadeDaten, which sends .xls/.xlsx files to ExcelHandling and all other files to ReadCsv.
 * ExcelHandling fills the sheet combo and a dictionary of preview lines per sheet; choosing a
 * sheet then copies its lines into ZeilenArr. ReadCsv reads up to 100 lines, validates them and
 * may ask whether to accept an invalid file. That answer is kept in doIgnoreInvalidCsv until
 * another entry is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.ImportExport.MessdatenImport;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;

namespace Evdania.HE_Editor.Core.MessdatenImport.AssistentPages
{
    public partial class UcImportMessdatenFileSelector : MessdatenPageBasis
    {
        /// <summary>
        /// Every path chosen in the open dialog, bound as the data source of the preview combo.
        /// </summary>
        private string[] m_filenames;
        private string m_filename;
        private string[] m_zeilenArr;
        /// <summary>
        /// Set once the user accepts an invalid CSV; it suppresses validation and the prompt until
        /// a preview entry is selected again, which resets it.
        /// </summary>
        private bool doIgnoreInvalidCsv = false;

        // ExcelHandling
        private Dictionary<string, string[]> m_ExcelSheetDictionary;
        /// <summary>
        /// Read once from the thread's culture when the control is constructed, e.g. ';' under a
        /// German culture or ',' under en-US, and handed to the Excel preview as column separator.
        /// </summary>
        private readonly char m_excelColSeperator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0];
        /// <summary>
        /// True only while a sheet handler assigns ZeilenArr, so a nested change event during that
        /// assignment is ignored.
        /// </summary>
        private bool m_ExcelRegisterKarteChangedLock = false;

        public string Filename
        {
            get { return m_filename; }
            // Keeps the preview combo's text in step with the stored path.
            set
            {
                m_filename = value;
                cmbVorschaudatei.Text = value;
            }
        }

        public string[] ZeilenArr
        {
            get { return m_zeilenArr; }
            set
            {
                // alle leeren Zeilen raus (Issue 10643)
                m_zeilenArr = value;
                // Blank and whitespace-only lines are dropped; null or empty input is stored as
                // given.
                if (value != null && value.Length > 0)
                {
                    m_zeilenArr = value.Where(zeile => !string.IsNullOrWhiteSpace(zeile)).ToArray();
                }

                // The parent form is updated only when it is exactly FrmImportMessdatenAssistent,
                // and it receives the array as passed in, before blank lines are removed.
                if (Parent != null && ParentForm.GetType() == typeof(FrmImportMessdatenAssistent))
                {
                    ((FrmImportMessdatenAssistent)ParentForm).Vorschaudatei = value;
                }
            }
        }

        public int SelectedExcelSheet
        {
            get
            {
                // The condition is an assignment: each read enables the sheet combo only when it
                // has items and one is selected, and disables it otherwise; -1 means no sheet.
                if (cmbExcelDataSheet.Enabled = cmbExcelDataSheet.Items.Count > 0 && (cmbExcelDataSheet.SelectedIndex > -1))
                {
                    return cmbExcelDataSheet.SelectedIndex;
                }
                return -1;
            }
        }

        /// <summary>
        /// Dateiliste
        /// </summary>
        public string[] Filenames { get => m_filenames; set => m_filenames = value; }

        public UcImportMessdatenFileSelector()
        {
            InitializeComponent();
        }

        #region ExcelHandling

        /// <summary>
        /// Rebuilds the sheet list and preview dictionary for an Excel file; LadeDaten calls it and
        /// may reapply a kept sheet index afterwards.
        /// </summary>
        private void ExcelHandling(string excelPath)
        {
            // A new dictionary on each call, so sheets of a previously loaded workbook do not
            // remain.
            m_ExcelSheetDictionary = new Dictionary<string, string[]>();

            cmbExcelDataSheet.Enabled = true;
            cmbExcelDataSheet.Items.Clear();
            cmbExcelDataSheet.SelectedIndex = -1;


            // überprüfung ob 0 byte file vorhanden sind (Issue 10781)
            if (!MessdatenExcelHandling.CheckExcelHasAnySheets(excelPath))
            {
                // With no sheet the combo stays empty but enabled, and Filename is left unchanged.
                MessageBox.Show(HE_Editor.Core.Properties.Resources.MessdatenExcelUngueltig);
                return;
            }

            var sheets = MessdatenExcelHandling.GetExcelSheetNames(excelPath);
            foreach (var item in sheets)
            {
                cmbExcelDataSheet.Items.Add(item);
            }

            // Fills the dictionary, keyed by sheet name, with preview lines whose cells are joined
            // by the culture's list separator. It must run before a sheet is selected, because the
            // selection handler reads from it.
            MessdatenExcelHandling.ExcelHandlingForDisplayPreview(excelPath, ref m_ExcelSheetDictionary, m_excelColSeperator);
            Filename = excelPath;

            if (cmbExcelDataSheet.Items.Count > 0)
            {
                // Selecting the first sheet raises SelectedIndexChanged, whose handler copies that
                // sheet's lines into ZeilenArr.
                cmbExcelDataSheet.SelectedIndex = 0;
            }

        }

        #endregion ExcelHandling


        /// <summary>
        /// Erzeuge m_zeilenArr aus Dateipfad (bei CSV-Datei)
        /// </summary>
        /// <param name="csvPath">Dateipfad</param>
        private void ReadCsv(string csvPath)
        {

            // FileShare.ReadWrite lets the file be read while another process holds it open for
            // writing; Encoding.Default applies unless a byte order mark is found.
            using (FileStream fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs, Encoding.Default, true))
            {
                int line = 0;
                List<string> lines = new List<string>(100);

                // Only the first 100 lines are read for the preview, e.g. a 5000-line file yields
                // 100 entries before blank lines are filtered.
                while (!sr.EndOfStream && line < 100)
                {
                    lines.Add(sr.ReadLine());
                    line++;
                }
                // Going through the property filters blank lines and hands the lines to the parent
                // form even if validation then rejects the file.
                ZeilenArr = lines.ToArray();

            }

            // check auf CSV und warnung wenn invalide file (Issue 10781
            bool isValidCsv = false;
            // Once an invalid file has been accepted, validation is skipped and isValidCsv stays
            // false, so only the flag lets the file through below.
            if (!doIgnoreInvalidCsv)
            {
                isValidCsv = ValidateCsvZeilenArray();
                if (!isValidCsv)
                {
                    string hinweis = HE_Editor.Core.Properties.Resources.MessdatenCsvUngueltig;
                    string hinweisKurzform = HE_Editor.Core.Properties.Resources.MessdatenCsvUngueltigTitel;

                    // Yes accepts this file and silences later prompts; No leaves both flags
                    // false, which clears ZeilenArr below.
                    if (MessageBox.Show(hinweis, hinweisKurzform, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        doIgnoreInvalidCsv = true;
                    }
                }
            }

            if (isValidCsv || doIgnoreInvalidCsv)
            {
                Filename = csvPath;
                this.cmbVorschaudatei.SelectedItem = this.Filename;

                // The format page gets a new, empty format description together with the accepted
                // lines; if that page cannot be reached, nothing is updated.
                var formatPage = GetMessdatenPageFromParent(FrmImportMessdatenAssistent.PageIndex.Formatbeschreibung) as UcImportTableFormatbeschreibung;
                if (formatPage != null)
                {
                    formatPage.ucFormatbeschreibungsDesigner.UpdateDataTableText(new MessdatenFormatbeschreibung(), this.ZeilenArr);
                }
            }
            else
            {
                ZeilenArr = null;
            }

            // Tabkonfiguration nur dann anzeigen, wenn mehrere Tabs in der auswahl vorhanden sind (Issue 10880)
            this.cmbExcelDataSheet.Enabled = true;
            // CSV files have no sheets, so the sheet combo ends up empty and disabled.
            this.cmbExcelDataSheet.Text = "";
            this.cmbExcelDataSheet.Enabled = false;
        }

        /// <summary>
        /// Clears the previous selection first, so a cancelled or rejected dialog leaves nothing
        /// loaded.
        /// </summary>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            this.Filename = "";
            this.Filenames = null;
            this.cmbVorschaudatei.DataSource = this.Filenames;
            this.cmbVorschaudatei.Text = "";
            this.cmbVorschaudatei.Text = "";
            // Set on the field directly, bypassing the setter, so the parent form is not notified
            // here.
            m_zeilenArr = null;

            using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
            {
                dlgOpenFile.Multiselect = true;
                // Two filter entries: Excel and CSV files by extension, and all files.
                dlgOpenFile.Filter = HE_Editor.Core.Properties.Resources.MessdatenImport_ExcelUndCsv 
                    + "|*.csv;*.xls;*.xlsx|" 
                    + HE_Editor.Core.Properties.Resources.MessdatenImport_AlleFormate + "|*.*";

                if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                {
                    if (dlgOpenFile.FileNames.Length > 0)
                    {
                        // Mixed extensions, e.g. a.csv with b.xlsx, abort with an error and leave
                        // the cleared state.
                        if (FilesExtensionEqual(dlgOpenFile.FileNames) == false)
                        {
                            MessageBox.Show(this, HE_Editor.Core.Properties.Resources.DateienNurVomSelbenTyp, HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        this.Filename = dlgOpenFile.FileNames[0];
                        this.Filenames = dlgOpenFile.FileNames;
                        // Binding the names normally selects the first entry, whose
                        // SelectedIndexChanged handler loads it through LadeDaten.
                        this.cmbVorschaudatei.DataSource = dlgOpenFile.FileNames;
                    }
                }
                else
                {
                   
                    // On cancel the sheet list is also emptied and disabled.
                    this.Filename = string.Empty;
                    ZeilenArr = null;
                    this.cmbExcelDataSheet.Items.Clear();
                    this.cmbExcelDataSheet.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Compares each extension with the first non-empty one, ignoring case. Files without an
        /// extension pass and let a later file set the reference: ["a", "b.csv", "c.CSV"] gives
        /// true, ["b.csv", "c.xls"] gives false, and an empty array gives true.
        /// </summary>
        private bool FilesExtensionEqual(string[] files)
        {
            var extension = string.Empty;
            foreach (var file in files)
            {
                if (string.IsNullOrEmpty(extension))
                {
                    extension = Path.GetExtension(file);
                }
                else if (string.Compare(extension, Path.GetExtension(file), true) != 0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Zeilen aus Datei lesen, falls Datei nicht gesetzt ist, aber in Combobox eine file ist nehm ich diese auch und ignoriere diese!
        /// </summary>
        public void LadeDaten(string filename = null, bool resetExcelPage = true)
        {
            string csvPath = string.Empty;

            // wird von außen ein filename mitgegeben wird nur diese funktion ausgeführt
            if (!string.IsNullOrEmpty(filename))
            {
                // A missing file throws before the try block, so the FileNotFoundException reaches
                // the caller instead of a message box.
                if (!File.Exists(filename))
                    throw new FileNotFoundException();

                // die path von außen wird verwendet, falls vorhanden!
                csvPath = filename;
            }
            else
            {
                // Without an argument the selected preview entry is used; if nothing usable is
                // selected the call returns without loading.
                if (cmbVorschaudatei.Items.Count == 0 || cmbVorschaudatei.SelectedIndex < 0 || cmbVorschaudatei.SelectedItem == null || string.IsNullOrWhiteSpace(cmbVorschaudatei.SelectedItem.ToString()))
                    return;

                // wird beim laden nur klick oder manual files geöffnet, wird der bekannte filepath aus dem cmb ausgelesen
                csvPath = cmbVorschaudatei.SelectedItem.ToString();
                if (!File.Exists(csvPath))
                    throw new FileNotFoundException();
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;


                // The extension, in any case, picks the reader: .xls and .xlsx go to
                // ExcelHandling, and every other file is read as CSV.
                if (csvPath.ToLower().EndsWith(".xls") || csvPath.ToLower().EndsWith(".xlsx"))
                {
                    if (resetExcelPage)
                    {
                        ExcelHandling(csvPath);
                    }
                    else
                    {
                        // ExcelHandling resets the selection to the first sheet, so the current
                        // index is saved and reapplied; e.g. index 2 is restored after the
                        // rebuild, firing the sheet handler for that sheet.
                        int currentIndex = cmbExcelDataSheet.SelectedIndex;
                        ExcelHandling(csvPath);

                        if (currentIndex > -1)
                            this.cmbExcelDataSheet.SelectedIndex = currentIndex;
                    }
                }
                else
                {
                    ReadCsv(csvPath);
                }
            }
            catch (Exception ex)
            {
                string vorschaudateiloweCase = ""; //hier wird der Dateiname in kleinschriebenen Buchstaben gespeichert.

                if (csvPath != null)
                {
                    vorschaudateiloweCase = csvPath.ToLower();
                }

                // Exceptions whose type namespace starts with "C1." while loading an .xls or .xlsx
                // file show the invalid-Excel message; any other error shows its own text.
                if (ex.GetType().Namespace?.StartsWith("C1.") == true && !string.IsNullOrWhiteSpace(vorschaudateiloweCase) && (vorschaudateiloweCase.EndsWith(".xls") || vorschaudateiloweCase.EndsWith(".xlsx")))
                {
                    MessageBox.Show(HE_Editor.Core.Properties.Resources.MessdatenExcelUngueltig, HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(ex.Message, HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // The wait cursor is reset however loading ends.
                this.Cursor = Cursors.Default;
            }
        }

        private void cmbExcelDataSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected sheet's preview lines from the dictionary filled by
            // ExcelHandling, looked up by the sheet name shown in the combo.
            if (!m_ExcelRegisterKarteChangedLock && cmbExcelDataSheet.Items.Count > 0 &&
                cmbExcelDataSheet.SelectedIndex > -1)
            {
                m_ExcelRegisterKarteChangedLock = true;
                ZeilenArr = m_ExcelSheetDictionary[cmbExcelDataSheet.SelectedItem.ToString()];
                m_ExcelRegisterKarteChangedLock = false;
            }
        }

        /// <summary>
        /// Same lookup as the sheet combo handler, based on the currently selected sheet.
        /// </summary>
        private void nudExcelSeitenNr_ValueChanged(object sender, EventArgs e)
        {
            if (!m_ExcelRegisterKarteChangedLock && cmbExcelDataSheet.Items.Count > 0 &&
                cmbExcelDataSheet.SelectedIndex > -1)
            {
                m_ExcelRegisterKarteChangedLock = true;
                ZeilenArr = m_ExcelSheetDictionary[cmbExcelDataSheet.SelectedItem.ToString()];
                m_ExcelRegisterKarteChangedLock = false;
            }
        }

        /// <summary>
        /// Prüfung der CSV ob es überhaupt gültig ist und überhaupt importiert/exportiert wereden kann!
        /// </summary>
        private bool ValidateCsvZeilenArray()
        {
            // Null or empty line arrays count as valid.
            if (ZeilenArr == null || ZeilenArr.Length < 1)
                return true; // leere files werden aus philosophischen gründen als valide angesehen

            var arrFilterLeereZeilenLeerzeichen = ZeilenArr.Where(zeile => !string.IsNullOrWhiteSpace(zeile)).ToArray();
            // Fewer than two non-blank lines is invalid.
            if (arrFilterLeereZeilenLeerzeichen.Length < 2)            
                return false; // file sollte mindestens 2 zeilen enthalten

            // Anzahl an Quotes MUSS gerade sein (ansonsten mischung aus qoutes quoates konnte nicht geparst werden)
            for (int i = 0; i < arrFilterLeereZeilenLeerzeichen.Length; i++)
            {
                string currentZeile = arrFilterLeereZeilenLeerzeichen[i];

                if (currentZeile.Contains("\""))
                {
                    // Any line with an odd quote count, as judged by the helper, makes the file
                    // invalid.
                    if (!MessdatenImportHelper.CheckAnzahlQuotesIstGeradeZahl(currentZeile))
                    {
                        return false;
                    }
                }
            }

            // bei verwendung von target-spalte auf die erste zeile achtet, da ein irgendwie geartete delimiter vorkommen muss (profilspalte kann kein delimiter verwenden)
            var breakChars = new[] { ',', ';', '\t' };
            bool foundBreakChars = false;

            // Tries comma, semicolon and tab in turn. For each one, lines are compared from the
            // top until a line lacks that character. If two such lines differ in column count per
            // the helper, the file is rejected at once, even if another character would fit.
            foreach (char breakModus in breakChars)
            {
                int anzSpalten = -1;
                for (int i = 0; i < arrFilterLeereZeilenLeerzeichen.Length; i++)
                {
                    string currentZeile = arrFilterLeereZeilenLeerzeichen[i];

                    // die anzahl der spalten (egal mit oder ohne quotes) MÜSSEN GLEICH SEIN
                    if (!currentZeile.Contains(breakModus))
                        break;

                    if (anzSpalten == -1)
                    {
                        anzSpalten = MessdatenImportHelper.GetAnzSpaltenInCsvZeileMitQuotes(currentZeile, breakModus, '\0');
                    }
                    else
                    {
                        // check ob die anzahl der spalten gleich ist
                        var anzahlNeu = MessdatenImportHelper.GetAnzSpaltenInCsvZeileMitQuotes(currentZeile, breakModus, '\0');
                        if (anzSpalten != anzahlNeu)
                        {
                            return false;
                        }

                        // Reaching the last line means every line contains this character with the
                        // same column count, e.g. "a;b" and "1;2" with equal helper counts for
                        // ';'.
                        if(i == arrFilterLeereZeilenLeerzeichen.Length-1)
                        {
                            foundBreakChars = true;
                        }
                    }
                }
            }


            // True only if at least one of the three characters passed the check above.
            return foundBreakChars;
           
           
        }

        private void UcImportMessdatenFileSelector_Load(object sender, EventArgs e)
        {
            // The file button gets focus when the control loads.
            this.btnSelectFile.Focus();
        }

        /// <summary>
        /// Runs when a preview entry is picked or the list is rebound. A non-blank path that exists
        /// resets the ignore flag, so the invalid-CSV prompt can appear again, and reloads the data
        /// with the sheet page reset.
        /// </summary>
        private void cmbVorschaudatei_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmbVorschaudatei.Items.Count > 0 && this.cmbVorschaudatei.SelectedIndex >= 0)
            {
                if (!string.IsNullOrWhiteSpace(this.cmbVorschaudatei.SelectedItem.ToString()))
                {
                    if (File.Exists(this.cmbVorschaudatei.SelectedItem.ToString()))
                    {
                        // reset der hinweismeldung bzw. doBoolean
                        doIgnoreInvalidCsv = false;
                        LadeDaten(this.cmbVorschaudatei.SelectedItem.ToString(), true);
                    }
                }
            }
        }
    }
}
