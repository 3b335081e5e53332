/*
 * Wizard page where the user picks one or more measurement data files of a single type and sees a
 * preview of their rows. Picking files binds them to cmbVorschaudatei, and a change of selection
 * there calls LadeDaten. Excel files go through ExcelHandling, which fills the sheet combo and a
 * dictionary from sheet name to rows. Other files are read as CSV by ReadCsv and checked by
 * ValidateCsvZeilenArray. Every preview ends in the ZeilenArr setter, which drops blank rows and
 * hands the rows to the hosting assistant form; for CSV, the Formatbeschreibung page's designer
 * also receives them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.ImportExport.MessdatenImport;
using Evdania.HE_Editor.Core.Properties;
using Resources = Evdania.HE_Editor.Core.Properties.Resources;

namespace Evdania.HE_Editor.Core
{
    public partial class UcImportMessdatenFileSelector : MessdatenPageBasis
    {
        /// <summary>
        /// Only this many lines are read from a CSV file for the preview, and blank ones are
        /// dropped afterwards, so ZeilenArr can hold fewer.
        /// </summary>
        private const int NUM_LINES_FOR_CSV_PREVIEW = 100;

        /// <summary>
        /// First character of the current thread culture's list separator, read once per instance
        /// and passed to the Excel preview conversion; a culture whose list separator is ";" gives
        /// ';'.
        /// </summary>
        private readonly char m_excelColSeperator = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0];
        private string[] m_filenames;
        private string m_filename;
        private string[] m_zeilenArr;
        /// <summary>
        /// Set when the user agrees to use a CSV that failed validation. It stays set across later
        /// ReadCsv calls until a new selection in cmbVorschaudatei resets it.
        /// </summary>
        private bool doIgnoreInvalidCsv = false;

        /// <summary>
        /// Dictionary which matches the excel sheet name with his content (= rowArray).
        /// </summary>
        private Dictionary<string, string[]> m_ExcelSheetDictionary;

        /// <summary>
        /// Dirty bit for ExcelRegisterKarteChanged (set to true while ExcelRegisterKarteChanged is executed to prevent multiple calls while loading preview).
        /// </summary>
        private bool m_ExcelRegisterKarteChangedLock;

        /// <summary>
        /// Setting the name also writes it into the preview file combo's text.
        /// </summary>
        public string Filename
        {
            get { return m_filename; }
            set
            {
                m_filename = value;
                cmbVorschaudatei.Text = value;
            }
        }
        /// <summary>
        /// Blank or whitespace-only rows are removed before storing, while null or an empty array
        /// is stored as given. When hosted in FrmImportMessdatenAssistent, the assigned value is
        /// also handed on to its Vorschaudatei.
        /// </summary>
        public string[] ZeilenArr
        {
            get { return m_zeilenArr; }
            set
            {
                m_zeilenArr = value;
                if (value != null && value.Length > 0)
                {
                    // remove empty rows
                    m_zeilenArr = value.Where(zeile => !string.IsNullOrWhiteSpace(zeile)).ToArray();
                }
                
                // pass row arr to FrmImportMessdatenAssistent          
                if (Parent != null && ParentForm.GetType() == typeof(FrmImportMessdatenAssistent))
                {
                    (ParentForm as FrmImportMessdatenAssistent).Vorschaudatei = value;
                }

            }
        }
        /// <summary>
        /// Returns the excel sheet number for reading out the previewfile.
        /// </summary>
        public int SelectedExcelSheet
        {
            // The condition is assigned to cmbExcelDataSheet.Enabled as well as tested, so reading
            // this property enables the sheet combo only when a sheet is selected and disables it
            // otherwise.
            get 
            {
                if (cmbExcelDataSheet.Enabled = ((cmbExcelDataSheet.Items.Count > 0) && cmbExcelDataSheet.SelectedIndex > -1))
                    return cmbExcelDataSheet.SelectedIndex;
                else
                    return -1;
            }
        }

        public string[] Filenames
        {
            get { return m_filenames; }
            set { m_filenames = value; }
        }
        #region .ctor

        public UcImportMessdatenFileSelector()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handles excel preview for converted excel file (Excel or csv)
        /// </summary>
        /// <param name="excelPath">Filepath to the excel file</param>
        private void ExcelHandling(string excelPath)
        {
            // The dictionary is replaced for each workbook, dropping the sheets of the previous
            // one.
            m_ExcelSheetDictionary = new Dictionary<string, string[]>();
            // activate excel comboBox 
            cmbExcelDataSheet.Enabled = true;

            // empty comboboxes
            cmbExcelDataSheet.Items.Clear();
            cmbExcelDataSheet.SelectedIndex = -1;

            // A workbook without sheets shows a message and returns with the sheet combo empty but
            // enabled, leaving Filename and ZeilenArr untouched.
            if (!MessdatenExcelHandling.CheckExcelHasAnySheets(excelPath))
            {
                MessageBox.Show(Resources.MessdatenExcelUngueltig);
                return;
            }

            //fill combobox of excel sheets
            foreach (var excelSheetName in MessdatenExcelHandling.GetExcelSheetNames(excelPath))
            {
                cmbExcelDataSheet.Items.Add(excelSheetName);
            }

            // The dictionary must be filled before a sheet is selected, because selecting index 0
            // raises cmbExcelDataSheet_SelectedIndexChanged, which looks the sheet name up in it
            // to set ZeilenArr.
            MessdatenExcelHandling.ExcelHandlingForDisplayPreview(excelPath, ref m_ExcelSheetDictionary, m_excelColSeperator);
            Filename = excelPath;
            if (cmbExcelDataSheet.Items.Count > 0)
                cmbExcelDataSheet.SelectedIndex = 0;
        }
       
        private void ReadCsv(string csvPath)
        {
            // FileShare.ReadWrite lets the preview open a file that another process still holds
            // open for writing.
            using (var fs = new FileStream(csvPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var sr = new StreamReader(fs, Encoding.Default))
            {
                int zeile = 0;
                var zeilenListe = new List<string>(NUM_LINES_FOR_CSV_PREVIEW);
                while ((!sr.EndOfStream) && (zeile < NUM_LINES_FOR_CSV_PREVIEW))
                {
                    zeilenListe.Add(sr.ReadLine());
                    zeile++;
                }
                // Assigning through the property drops blank lines and forwards the rows to the
                // assistant form before validation runs.
                this.ZeilenArr = zeilenListe.ToArray();
            }

            bool validCsvFound = false;
            // Validation runs only while the user has not chosen to ignore invalid CSV. Answering
            // Yes sets the flag, so the file is loaded even though validCsvFound stays false.
            if (!doIgnoreInvalidCsv)
            {
                validCsvFound = ValidateCsvZeilenArray();
                if (!validCsvFound)
                {
                    string csvUngueltigMessage = Resources.MessdatenCsvUngueltig;
                    string csvUngueltigTitel = Resources.MessdatenCsvUngueltigTitel;
                    if (MessageBox.Show(csvUngueltigMessage, csvUngueltigTitel, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        doIgnoreInvalidCsv = true;
                    }
                }
            }

            if (validCsvFound || doIgnoreInvalidCsv)
            {
                Filename = csvPath;
                this.cmbVorschaudatei.SelectedItem = Filename;
                // The Formatbeschreibung page, if the assistant has one, gets the rows together
                // with a freshly constructed MessdatenFormatbeschreibung.
                UcImportTableFormatbeschreibung page = GetMessdatenPageFromParent(FrmImportMessdatenAssistent.PageIndex.Formatbeschreibung) as UcImportTableFormatbeschreibung;
                if (page != null)
                {
                    page.ucFormatbeschreibungsDesigner.UpdateDataTableText(new MessdatenFormatbeschreibung(), ZeilenArr);
                }
            }
            else
            {
                // A rejected file leaves no preview rows, and the assistant form is given null as
                // well.
                this.ZeilenArr = null;
            }

            // CSV files have no sheets, so the sheet combo's text is cleared and the combo is left
            // disabled.
            cmbExcelDataSheet.Enabled = true;
            cmbExcelDataSheet.Text = "";
            cmbExcelDataSheet.Enabled = false;
        }
        
        #endregion
        #region Events

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // The earlier file list, preview file and rows are cleared first; m_zeilenArr is
            // cleared directly, bypassing the setter, so the assistant form is not notified here.
            Filename = "";
            Filenames = null;
            cmbVorschaudatei.DataSource = Filenames;
            cmbVorschaudatei.Text = "";
            cmbVorschaudatei.Text = "";
            m_zeilenArr = null;

            using (var openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Multiselect = true;
                openFileDialog.Filter = Resources.MessdatenImport_ExcelUndCsv + "|*.csv;*.xls;*.xlsx|" + Resources.MessdatenImport_AlleFormate + "|*.*";
                
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (openFileDialog.FileNames.Length > 0)
                    {
                        // check if all files selected are have the same extensions
                        if (!FilesExtensionEqual(openFileDialog.FileNames))
                        {
                            // A mix of types, such as .csv with .xlsx, is refused and nothing is
                            // bound.
                            MessageBox.Show(this, Resources.DateienNurVomSelbenTyp, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // The first selected file becomes the current file. Binding the array as
                        // DataSource selects its first entry, which raises
                        // cmbVorschaudatei_SelectedIndexChanged and so loads the preview through
                        // LadeDaten.
                        Filename = openFileDialog.FileNames[0];
                        Filenames = openFileDialog.FileNames;
                        cmbVorschaudatei.DataSource = openFileDialog.FileNames;
                    }
                }
                else
                {
                    // A cancelled dialog clears the file name, the rows (also in the assistant
                    // form) and the sheet list.
                    Filename = string.Empty;
                    ZeilenArr = null;
                    cmbExcelDataSheet.Items.Clear();
                    cmbExcelDataSheet.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Extensions are compared case-insensitively against the first non-empty one, so "a.CSV"
        /// with "b.csv" passes and "a.csv" with "b.xls" fails. A file without an extension is
        /// passed over while no reference is set yet, and an empty array returns true.
        /// </summary>
        private bool FilesExtensionEqual(string[] files)
        {
            string extension = string.Empty;

            foreach (var file in files)
            {
                if (string.IsNullOrEmpty(extension))
                {
                    extension = Path.GetExtension(file);
                }
                else
                {
                    // case insensitive comparison of the extensions
                    if (string.Compare(extension, Path.GetExtension(file), true) != 0)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the preview for filename, or for the entry selected in cmbVorschaudatei when
        /// filename is null or empty; with nothing selected it returns silently. A missing file
        /// throws FileNotFoundException before the try block, so the caller receives it instead of
        /// a message box. Paths ending in .xls or .xlsx, in any case, go to ExcelHandling, and
        /// every other path goes to ReadCsv.
        /// </summary>
        public void LadeDaten(string filename = null, bool resetExcelPage = true)
        {
            string vorschaudateiPath = string.Empty;
            if (!string.IsNullOrEmpty(filename))
            {
                if (!File.Exists(filename))
                {
                    throw new FileNotFoundException();
                }
                vorschaudateiPath = filename;
            }
            else
            {
                if (cmbVorschaudatei.Items.Count == 0 || cmbVorschaudatei.SelectedIndex < 0 ||
                    cmbVorschaudatei.SelectedItem == null ||
                    String.IsNullOrWhiteSpace(cmbVorschaudatei.SelectedItem.ToString()))
                    return;

                vorschaudateiPath = cmbVorschaudatei.SelectedItem.ToString();
                if (!File.Exists(vorschaudateiPath))
                {
                    throw new FileNotFoundException();
                }
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                if (vorschaudateiPath.ToLower().EndsWith(".xls") || vorschaudateiPath.ToLower().EndsWith(".xlsx"))
                {
                    if (resetExcelPage)
                    {
                        this.ExcelHandling(vorschaudateiPath);
                    }
                    else
                    {
                        // With resetExcelPage false, the previous sheet index is put back after
                        // ExcelHandling has selected sheet 0, so the sheet combo's selection
                        // changes twice.
                        int selIndex = cmbExcelDataSheet.SelectedIndex;
                        this.ExcelHandling(vorschaudateiPath);
                        if (selIndex > -1)
                            cmbExcelDataSheet.SelectedIndex = selIndex;
                    }
                }
                else
                {
                    this.ReadCsv(vorschaudateiPath);
                }
            }
            catch (Exception ex)
            {
                string filepath = vorschaudateiPath?.ToLower();
                // Exceptions whose type's namespace starts with "C1." while loading an .xls or
                // .xlsx path get the generic invalid-Excel message; any other exception shows its
                // own Message.
                if (ex.GetType().Namespace != null && ((ex.GetType().Namespace.StartsWith("C1.") && 
                        !string.IsNullOrWhiteSpace(filepath) &&
                        (filepath.EndsWith(".xls") || filepath.EndsWith(".xlsx")))))
                {
                    MessageBox.Show(Resources.MessdatenExcelUngueltig, Resources.Fehler, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(ex.Message, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // The wait cursor is reset even after an error.
                Cursor = Cursors.Default;
            }
        }

        private void cmbExcelDataSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_ExcelRegisterKarteChangedLock is held while ZeilenArr is assigned, so a nested
            // selection change raised during the assignment is ignored. The selected sheet name
            // must be a key that ExcelHandling put into m_ExcelSheetDictionary.
            if (!m_ExcelRegisterKarteChangedLock && cmbExcelDataSheet.Items.Count > 0 && cmbExcelDataSheet.SelectedIndex > -1)
            {
                m_ExcelRegisterKarteChangedLock = true;
                ZeilenArr = m_ExcelSheetDictionary[cmbExcelDataSheet.SelectedItem.ToString()];
                m_ExcelRegisterKarteChangedLock = false;
            }
        }

        private void nudExcelSeitenNr_ValueChanged(object sender, EventArgs e)
        {
            if (!m_ExcelRegisterKarteChangedLock && cmbExcelDataSheet.Items.Count > 0 && cmbExcelDataSheet.SelectedIndex > -1)
            {
                m_ExcelRegisterKarteChangedLock = true;
                ZeilenArr = m_ExcelSheetDictionary[cmbExcelDataSheet.SelectedItem.ToString()];
                m_ExcelRegisterKarteChangedLock = false;
            }
        }

        /// <summary>
        /// Null or no rows count as valid, and fewer than two non-blank rows as invalid. Any row
        /// containing a quote that CheckAnzahlQuotesIstGeradeZahl rejects also makes the file
        /// invalid.
        /// </summary>
        private bool ValidateCsvZeilenArray()
        {
            if (ZeilenArr == null || ZeilenArr.Length < 1)
                return true;
            //remove empty rows
            var validZeilenArr = ZeilenArr.Where(zeile => !string.IsNullOrWhiteSpace(zeile)).ToArray();
            if (validZeilenArr.Length < 2)
                return false;
            // check for each row if the amount of quotes is even
            for (int i = 0; i < validZeilenArr.Length; i++)
            {
                string row = validZeilenArr[i];
                if (row.Contains('"'))
                {
                    if(!MessdatenImportHelper.CheckAnzahlQuotesIstGeradeZahl(row))
                        return false;
                }
            }

            var validCsv = false;
            // Comma, semicolon and tab are tried in turn. The first row fixes the column count
            // from GetAnzSpaltenInCsvZeileMitQuotes, and later rows must give the same count. For
            // "a;b", "c;d", "e;f" the comma pass stops at the first row, and the semicolon pass
            // sets validCsv if all three rows give equal counts.
            foreach (var sep in new[] { ',', ';', '\t' })
            {
                int zeileGlobamlerHandlerIndex = -1;
                for (int i = 0; i < validZeilenArr.Length; i++)
                {
                    var zeile = validZeilenArr[i];
                    // A row without this separator ends the pass for that separator without
                    // rejecting the file.
                    if (!zeile.Contains(sep))
                    {
                        //variablen mit diesem Col Seperator werden nicht initialisiert!
                        break;
                    }


                    if (zeileGlobamlerHandlerIndex < 0)
                    {
                        zeileGlobamlerHandlerIndex = MessdatenImportHelper.GetAnzSpaltenInCsvZeileMitQuotes(zeile, sep);

                    }
                    else
                    {
                        var zeileCounter = MessdatenImportHelper.GetAnzSpaltenInCsvZeileMitQuotes(zeile, sep);
                        
                        // A count mismatch returns false at once, without trying the remaining
                        // separators.
                        if (zeileGlobamlerHandlerIndex != zeileCounter)
                        {
                            return false;
                        }
                        // Only rows after the first reach this check, so acceptance needs at least
                        // two rows containing the separator.
                        if (i == validZeilenArr.Length - 1)
                        {
                            validCsv = true;
                        }
                    }
                }
            }

            return validCsv;
        }
        
        #endregion

        private void UcImportMessdatenFileSelector_Load(object sender, EventArgs e)
        {
            btnSelectFile.Focus();
        }

        private void cmbVorschaudatei_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each new selection of an existing file resets doIgnoreInvalidCsv, so the invalid-CSV
            // question is asked again. The File.Exists check keeps LadeDaten from throwing
            // FileNotFoundException here.
            if (cmbVorschaudatei.Items.Count > 0 && cmbVorschaudatei.SelectedIndex >= 0 &&
                !String.IsNullOrWhiteSpace(cmbVorschaudatei.SelectedItem.ToString()) &&
                File.Exists(cmbVorschaudatei.SelectedItem.ToString()))
            {
                doIgnoreInvalidCsv = false;
                LadeDaten(cmbVorschaudatei.SelectedItem.ToString());
            }
        }
    }
}
