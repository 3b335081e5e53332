/*
 * A two-page wizard that imports measurement data files: the first page selects the files and the
 * second describes their format. `_CurrentPage` decides which page is shown. `SelectPage` applies
 * the button tab order and swaps the page into `pnlInclude`, and that panel's `ControlAdded`
 * handler then resizes the form from the stored page heights. Next loads a preview from the file
 * selector into the format page and picks Excel or CSV mode from the file extension. Import
 * validates the format description, compares the header column counts of all selected files, and
 * then imports each file through `ImportMessdatenEditor` and reports totals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.MessdatenImport.AssistentPages;
using Evdania.HE_Editor.Core.Properties;
using Evdania.ImportExport.MessdatenImport;
using Evdania.ImportMessdaten;
using Evdania.IO.Logger;
using Message = System.Windows.Forms.Message;

namespace Evdania.HE_Editor.Core.MessdatenImport
{
    public class FrmImportMessdatenAssistent : Form
    {
        #region Private Felder
        /// <summary>
        /// Aktuell ausgewähltes Page (Enum)
        /// </summary>
        private PageIndex _CurrentPage = PageIndex.DateiAuswahl;
        /// <summary>
        /// Das EvdaniaSystem
        /// </summary>
        private Business.Framework.EvdaniaSystem _EvdaniaSystem;
        /// <summary>
        /// Das ausgewählte Dokument
        /// </summary>
        private string[] _Vorschaudatei;
        /// <summary>
        /// Pages (Panels) des Assistenten
        /// </summary>
        private readonly Dictionary<PageIndex, MessdatenPageBasis> _DialogPages = new Dictionary<PageIndex, MessdatenPageBasis>();
        /// <summary>
        /// Sizes der Pages (Bei Control Added im pnlInclude zu berechnen)
        /// </summary>
        private readonly Dictionary<PageIndex, Size> _DialogPageSizes = new Dictionary<PageIndex, Size>();

        /// <summary>
        /// Initial Size der Form (Height + Width)
        /// </summary>
        private Size _initialSize;
        /// <summary>
        /// TabOrders der Buttons je PageIndex.
        /// Werte &lt; 0 -> TabStop = false, sonst TabStop = true und TabIndex = dieser Wert.
        /// </summary>
        private Dictionary<PageIndex, Dictionary<Control, int>> TabOrders = new Dictionary<PageIndex, Dictionary<Control, int>>();

        private IContainer components;
        private Button btnNext;
        private Button btnCancel;
        private Button btnBack;
        /// <summary>
        /// Holds exactly one page at a time; `SelectPage` clears it before adding the next page.
        /// </summary>
        private Panel pnlInclude;
        private Button btnHilfe;
        private Button btnImport;
        /// <summary>
        /// Created with `components` as its container, so disposing `components` also disposes the
        /// timer.
        /// </summary>
        private Timer timerPageChecker;
        #endregion

        #region Enums
        /// <summary>
        /// Values match the Win32 `WM_NCHITTEST` result codes; `NowWhere` and `Nowhere` share the
        /// value 0.
        /// </summary>
        private enum HitTest
        {
            NowWhere = 0,
            Caption = 2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18
        }

        /// <summary>
        /// Navigation adds or subtracts 1 and compares against the enum's Min and Max, so values
        /// must stay contiguous. A new page also needs entries in `DialogPages` and `TabOrders`, or
        /// `SelectPage` throws `KeyNotFoundException`.
        /// </summary>
        public enum PageIndex
        {
            DateiAuswahl = 1,
            Formatbeschreibung = 2
        }
        #endregion

        #region Ctors
        /// <summary>
        /// Without a system, `ConfigureTimezoneSelection` finds no time reference system and
        /// disables time zone selection.
        /// </summary>
        public FrmImportMessdatenAssistent()
        {
            Initialisierung();
        }

        public FrmImportMessdatenAssistent(Business.Framework.EvdaniaSystem evdaniaSystem)
        {
            Initialisierung(evdaniaSystem);
        }
        #endregion

        #region Öffentliche Eigenschaften
        public string[] Vorschaudatei
        {
            get { return _Vorschaudatei; }
            // A null or empty array disables Next; on any page other than file selection,
            // assigning a value also disables it.
            set
            {
                _Vorschaudatei = value;
                // Nur die erste Seite hat wichtigen Einfluss auf diese Property
                btnNext.Enabled = value != null && value.Length != 0 && _CurrentPage == PageIndex.DateiAuswahl;
            }
        }
        /// <summary>
        /// Lets hosted pages switch the Next button directly, without going through
        /// `Vorschaudatei`.
        /// </summary>
        public bool BtnNextEnabled
        {
            get => btnNext.Enabled;
            set => btnNext.Enabled = value;
        }
        public Dictionary<PageIndex, MessdatenPageBasis> DialogPages
        {
            get { return _DialogPages; }
        }
        #endregion

        #region Private Methoden
        /// <summary>
        /// The buttons are dictionary keys, so this must run after `InitializeComponent`.
        /// `Int32.MinValue` removes a button from the tab order: on the file page the order is Next
        /// 0, Cancel 1, Help 2; on the format page it is Import 0, Back 1, Cancel 2, Help 3.
        /// </summary>
        private void InitializeTabOrderDict()
        {
            TabOrders = new Dictionary<PageIndex, Dictionary<Control, int>>()
            {
                {PageIndex.DateiAuswahl, new Dictionary<Control, int>() {{btnBack, Int32.MinValue}, {btnNext, 0}, {btnImport, Int32.MinValue}, {btnCancel, 1}, {btnHilfe, 2}}},
                {PageIndex.Formatbeschreibung, new Dictionary<Control, int>() {{btnBack, 1}, {btnNext, Int32.MinValue}, {btnImport, 0}, {btnCancel, 2}, {btnHilfe, 3}}}
            };
        }

        /// <summary>
        /// Initialisierung der Form
        /// </summary>
        private void Initialisierung(Business.Framework.EvdaniaSystem evdaniaSystem = null)
        {
            // Must come first, because `TabOrders`, `_initialSize` and `SelectPage` all use the
            // controls it creates.
            InitializeComponent();

            // Initialisierung der Dictionary für TabOrders
            InitializeTabOrderDict();

            // Diese Größe sichern, sie sollte auch genauso groß bleiben
            this._initialSize = this.Size;

            // Eine Page für jede Index in der PageIndex Enum erstellen
            // Wenn Sie neue Seiten einfügen müssen, müssen sie auch hier hinzugefügt werden. Die Seiten heißen alle gleich
            this.DialogPages.Add(PageIndex.DateiAuswahl, new UcImportMessdatenFileSelector
            {
                Dock = DockStyle.Fill
            });
            this.DialogPages.Add(PageIndex.Formatbeschreibung, new UcImportTableFormatbeschreibung(null)
            {
                Dock = DockStyle.Fill
            });
            // Page sizes are recorded before a page has ever been parented, so later layout inside
            // the panel does not change the stored heights.
            foreach (var page in this.DialogPages)
            {
                this._DialogPageSizes.Add(page.Key, page.Value.Size);
            }
            // Assigned before `ConfigureTimezoneSelection`, which reads this field.
            _EvdaniaSystem = evdaniaSystem;

            // Zeitzonenauswahl konfigurieren
            ConfigureTimezoneSelection();

            // Runs last: adding the page fires `pnlInclude_ControlAdded`, which needs
            // `_initialSize` and `_DialogPageSizes` already filled.
            SelectPage(_CurrentPage);
        }

        /// <summary>
        /// Konfigurieren Sie die Auswahl der Zeitzone auf der Formatbeschreibungsseite.
        /// Diese Einstellung ist nur verfügbar, wenn ein Zeitzonensystem konfiguriert ist.
        /// </summary>
        private void ConfigureTimezoneSelection()
        {
            var formatbeschreibungUcPage = this._DialogPages[PageIndex.Formatbeschreibung] as UcImportTableFormatbeschreibung;
            // A null system or any type other than `ExtranSystem` yields null here, and time zone
            // selection is then disabled.
            var evdaniaSystem = _EvdaniaSystem as ExtranSystem;
            var zeitBezugssystem = evdaniaSystem?.Zeitbezugssystem;

            if (formatbeschreibungUcPage == null)
            {
                return;
            }

            formatbeschreibungUcPage.SetTimeZoneSelectionEnabled(zeitBezugssystem != null);
        }

        /// <summary>
        /// Steps back one enum value. Next is re-enabled and Import hidden regardless of page, and
        /// on the lowest page Back is hidden as well.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Momentane Page  = Momentan Page - 1
            this._CurrentPage = _CurrentPage - 1;
            // Page auswählen
            this.SelectPage(this._CurrentPage);

            // Die Reiter funktionsfähig machen
            this.btnNext.Enabled = true;
            this.btnImport.Visible = false;

            // Falls die erste Ansicht angekommen ist, stört der Zurückbutton
            if (this._CurrentPage == Enum.GetValues(typeof(PageIndex)).Cast<PageIndex>().Min())
            {
                this.btnBack.Visible = false;
                this.btnNext.Visible = true;
            }
        }

        /// <summary>
        /// Only the file page loads data before advancing; on any exception the message is shown
        /// and the wizard stays on the current page.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            var fileSelectorPage = this._DialogPages[PageIndex.DateiAuswahl] as UcImportMessdatenFileSelector;
            var formatPage = this._DialogPages[PageIndex.Formatbeschreibung] as UcImportTableFormatbeschreibung;

            try
            {
                if (this._CurrentPage == PageIndex.DateiAuswahl)
                {
                    // Loads the selected file so that `ZeilenArr` holds its lines, which become
                    // the format page's preview.
                    fileSelectorPage.LadeDaten(null, false);

                    formatPage.VorschauDatei = fileSelectorPage.ZeilenArr;

                    // The comparison ignores case through `ToLower`: "Daten.XLSX" selects Excel,
                    // while "daten.txt" or any other extension selects CSV.
                    if (fileSelectorPage.Filename.ToLower().EndsWith(".xls") ||
                        fileSelectorPage.Filename.ToLower().EndsWith(".xlsx"))
                    {
                        formatPage.ImportMode = UcImportTableFormatbeschreibung.E_ImportMode.Excel;
                    }
                    else
                    {
                        formatPage.ImportMode = UcImportTableFormatbeschreibung.E_ImportMode.CSV;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Momentane Page  = Momentan Page + 1
            this._CurrentPage = _CurrentPage + 1;

            // Page auswählen
            this.SelectPage(this._CurrentPage);

            // Erster Schritt (Datei Auswahl) hat keinen Zurückbutton
            // Also die Reiter funktionsfähig machen
            this.btnBack.Visible = true;
            // Falls die letzte Ansicht angekommen ist, stört der Weiterbutton
            if (this._CurrentPage == Enum.GetValues(typeof(PageIndex)).Cast<PageIndex>().Max())
            {
                // On the highest page Next is replaced by Import.
                this.btnNext.Visible = false;
                this.btnImport.Visible = true;
            }
        }

        /// <summary>
        /// Closes without importing anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wählen Sie die bestimmte Seite auf Basis vom Existierenden Dict: TabOrders und _DialogPages aus
        /// </summary>
        /// <param name="pageIndex">Die Key im Dictionary</param>
        private void SelectPage(PageIndex pageIndex)
        {
            // Tab Orders in diesem Page initialisieren
            foreach (var kvp in TabOrders[pageIndex])
            {
                // A negative value turns `TabStop` off and leaves `TabIndex` untouched; zero or
                // more sets both.
                kvp.Key.TabStop = kvp.Value >= 0;
                if (kvp.Key.TabStop)
                    kvp.Key.TabIndex = kvp.Value;
            }

            // Adding the page raises `ControlAdded`, whose handler sizes the form from
            // `_CurrentPage` rather than from the added control, so callers must update
            // `_CurrentPage` before calling this method.
            pnlInclude.Controls.Clear();
            pnlInclude.Controls.Add(DialogPages[pageIndex]);
            // Steuerelement für den Fokus wählen, jedes DialogPages einthält Implementierung von MessdatenPageBasis
            ((pnlInclude.Controls[0] as MessdatenPageBasis)!)?.FocusFirstControl();
        }
        private void timerPageChecker_Tick(object sender, EventArgs e)
        {
            // On each tick on the file page, Next follows whether a non-blank file name is
            // entered, overriding whatever `Vorschaudatei` set.
            if (_CurrentPage == PageIndex.DateiAuswahl)
                btnNext.Enabled = !string.IsNullOrWhiteSpace(((DialogPages[PageIndex.DateiAuswahl] as UcImportMessdatenFileSelector)!).Filename);
        }
        #endregion

        #region Eventhandler

        /// <summary>
        /// Control.ControlAdded in die Panel wenn die Page zu Panel hinzugefügt wird
        /// Je nach Art des Dialogs die Größe der Form neu kalkulieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlInclude_ControlAdded(object sender, ControlEventArgs e)
        {
            // Größe des neuen DialogPages (Page = UserControl (Ableitung MessdatenPageBasis)) kalkulieren und zu Größe der Form hinzählen und auch die Eingenschaft MinimumSize der Form setzen
            if (_DialogPageSizes.ContainsKey(_CurrentPage))
            {
                // Minimum height is the initial form height plus the page's recorded height, with
                // width held at the initial width. For example, a 500×150 form and a 300-high page
                // give a minimum of 500×450. Height is then forced to that minimum, so each page
                // switch discards any manual vertical resize.
                MinimumSize = new Size(_initialSize.Width, _initialSize.Height + _DialogPageSizes[_CurrentPage].Height);
                Height = MinimumSize.Height;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            try
            {
                var importEditor = new ImportMessdatenEditor(_EvdaniaSystem);
                var importMessdaten = new Evdania.ImportMessdaten.ImportMessdaten();
                // A missing format description ends the import silently, with the form left open.
                var formatBeschreibung = ((this._DialogPages[PageIndex.Formatbeschreibung] as UcImportTableFormatbeschreibung)!)?.Formatbeschreibung;
                var zielZeitbezugssystem = ((ExtranSystem)_EvdaniaSystem).Zeitbezugssystem;

                if (formatBeschreibung == null)
                {
                    return;
                }

                // Validierung der Zeitzone
                try
                {
                    // The NodaTime Tzdb provider throws for an unknown or null zone ID; the
                    // message is shown and the import stops before any data is touched.
                    _ = NodaTime.DateTimeZoneProviders.Tzdb[formatBeschreibung.TimeZone];
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Resources.UnbekannteZeitzone, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //BER M1b); Name und Typ der Messdaten prüfen.
                var validationExecutedSuccessfully = true;
                var fehlerZeilen = new List<int>();
                ImportMessdatenRueckmeldung rueckmeldung = null;
                // Validation repeats until it fails, the user answers No to a question, or the
                // collected error rows reach the number of column definitions. `fehlerZeilen` is
                // passed by ref and so carries over between passes.
                do
                {
                    validationExecutedSuccessfully = importMessdaten.ValidateMessdatenNameUndTyp(_EvdaniaSystem, formatBeschreibung, out rueckmeldung, ref fehlerZeilen);
                    if (rueckmeldung != null)
                    {
                        var messageTitle = string.IsNullOrEmpty(rueckmeldung.MessageTitle) ? "" : rueckmeldung.MessageTitle;
                        var strMessageText = rueckmeldung.GetMessageText();
                        if (rueckmeldung.IsFrageAnAnwender)
                        {
                            // Fragen und Reaktion des Anwenders ausführen.
                            var frageResult = MessageBox.Show(strMessageText, messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            // Any answer other than Yes marks validation as failed, which ends the
                            // loop and aborts the import.
                            if (frageResult != DialogResult.Yes)
                            {
                                validationExecutedSuccessfully = false;
                            }
                        }
                        else
                        {
                            // Non-question feedback does not change the validation result; it only
                            // offers to copy the error rows to the clipboard or shows an error.
                            if (rueckmeldung.FehlerZeilen.Count > 0)
                            {
                                strMessageText += $"{Environment.NewLine}{Environment.NewLine}{Resources.CopyErrorLine2Clipboard}";
                                var frageResult = MessageBox.Show(strMessageText, messageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                                if (frageResult == DialogResult.Yes)
                                {
                                    Clipboard.SetText(rueckmeldung.GetFehlerzeilen());
                                }
                            }
                            else
                            {
                                MessageBox.Show(strMessageText, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                } while (fehlerZeilen.Count < formatBeschreibung.SpaltenDefinitionen.Length & validationExecutedSuccessfully);

                // Bei erstem Fehlerhaftige Validierung - Abbrechen.
                if (!validationExecutedSuccessfully)
                {
                    return;
                }

                //BER L1a), Import Daten:
                // Ausgewählte Spalten für Import
                var selectecSpaltenTypes = formatBeschreibung.GetFinaleFormatbeschreibungOhneDatumZeit();

                // Prüfung auf die minimal notwendige Auswahl der Felder
                if (selectecSpaltenTypes.Count < 1 || formatBeschreibung.GetDatumSpaltenIndex(false) == -1)
                {
                    // At least one selected non-date/time column and a date column are required; a
                    // date column index of -1 means none was found.
                    MessageBox.Show(Resources.MessdatenImportZuwenigFelderZumImportierenGewaehlt, Resources.MessdatenImportZuwenigFelderZumImportierenGewaehltTitel);
                    return;
                }

                // Prüfung, ob es sich um eine Multifile Datenimport handelt
                var filenames = ((DialogPages[PageIndex.DateiAuswahl] as UcImportMessdatenFileSelector)!)?.Filenames;
                // More than one selected file switches `ImportMessdatenEditor.Import` into
                // multi-file mode.
                var multiFileImport = filenames is not null && filenames.Length > 1;

                var listEreignisGrundDos = new List<bool>();
                var gesNeuAngelegterDatensaetze = 0;
                var gesGeaendeterDatensaetze = 0;

                var fehlerhafteDateinamenIndizes = new List<string>();

                // Anzahl der Spalten für den Header berechnen
                var zeilenanzahl = 0;
                try
                {
                    // The header of the selector's primary file sets the reference column count.
                    // `HeaderRowLineNumber` is one-based: a value of 3 skips two lines. `First`
                    // throws when the file has fewer lines, which shows an error and aborts.
                    var headerZeile = File.ReadLines(((DialogPages[PageIndex.DateiAuswahl] as UcImportMessdatenFileSelector)!).Filename)
                        .Skip(formatBeschreibung.HeaderRowLineNumber - 1)
                        .Take(1)
                        .First();

                    zeilenanzahl = MessdatenImportHelper.SplitCsvZeileInSpalten(headerZeile, formatBeschreibung).Length;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A file missing here throws `FileNotFoundException` to the outer catch, which
                // aborts the whole import with that message.
                foreach (var filename in filenames!)
                {
                    if (!File.Exists(filename))
                        throw new FileNotFoundException(string.Format(Resources.DateiKannNichtGefundenWerden, filename));

                    // Prüfung, ob die Anzahl der Spalten der Datei und die Formatbeschreibung gleichen
                    string headerZeile = File.ReadLines(filename)
                        .Skip(formatBeschreibung.HeaderRowLineNumber - 1)
                        .Take(1)
                        .First();

                    var tmpZeilenanzahl = MessdatenImportHelper.SplitCsvZeileInSpalten(headerZeile, formatBeschreibung).Length;
                    // Files whose header splits into a different number of columns are recorded by
                    // the part of their path after the last backslash.
                    if (zeilenanzahl != tmpZeilenanzahl)
                        fehlerhafteDateinamenIndizes.Add(filename.Split('\\').Last());
                }

                if (fehlerhafteDateinamenIndizes.Count > 0)
                {
                    // Fehlermeldung für Die ersten 5 fehlerhafte Dateinamen bauen
                    StringBuilder sbFehlerhafteDateinamen = new StringBuilder();
                    int counter = 0;
                    // At most five names are listed, so `counter` ends as min(count, 5). For
                    // example, 7 mismatches list 5 names, and the second message variant reports
                    // the remaining 2.
                    for (var i = 0; i < fehlerhafteDateinamenIndizes.Count && i < 5; i++)
                    {
                        sbFehlerhafteDateinamen.AppendLine($" - {fehlerhafteDateinamenIndizes[i]}");
                        counter++;
                    }

                    // Option, den Import abzubrechen
                    if (MessageBox.Show(fehlerhafteDateinamenIndizes.Count - counter == 0
                                ? string.Format(Resources.MessdatenImportAnzahlMessreihenNichtGleich1, sbFehlerhafteDateinamen.ToString())
                                : string.Format(Resources.MessdatenImportAnzahlMessreihenNichtGleich2, sbFehlerhafteDateinamen.ToString(), fehlerhafteDateinamenIndizes.Count - counter), "",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        return;
                }
                // Importmeldung
                var sbFehlerhafteDateien = new StringBuilder();
                // Counts failed files plus successfully imported files that contained faulty rows.
                // Names are listed only while this shared counter is at most 5, so three
                // faulty-row files early in the list leave room for only two failed names.
                int ungueltigeDateiAnzahl = 0;
                foreach (string filename in filenames)
                {
                    try
                    {
                        // The same sheet selection is passed to every file in the list.
                        var selectedExcelSheet = ((DialogPages[PageIndex.DateiAuswahl] as UcImportMessdatenFileSelector)!).SelectedExcelSheet;
                        bool dateienMitFehlerhaftenZeilen;
                        int gesNeuAngel, gesGeand;
                        // `Import` returns false only when the path is empty or the file no longer
                        // exists; an `IOException` is reported inside `Import`, which still
                        // returns true.
                        if (!importEditor.Import(formatBeschreibung, filename, multiFileImport, zielZeitbezugssystem, out gesNeuAngel, out gesGeand, out dateienMitFehlerhaftenZeilen, selectedExcelSheet))
                        {
                            listEreignisGrundDos.Add(false);
                            ungueltigeDateiAnzahl++;
                            if (ungueltigeDateiAnzahl <= 5)
                                sbFehlerhafteDateien.AppendLine($" - {filename.Split('\\').Last()}");
                        }
                        else
                        {
                            listEreignisGrundDos.Add(true);
                            gesNeuAngelegterDatensaetze += gesNeuAngel;
                            gesGeaendeterDatensaetze += gesGeand;
                            if (dateienMitFehlerhaftenZeilen)
                                ungueltigeDateiAnzahl++;
                        }
                    }
                    catch
                    {
                        // Any exception from one file marks only that file as failed, and the loop
                        // continues with the next file.
                        listEreignisGrundDos.Add(false);
                        ungueltigeDateiAnzahl++;
                        if (ungueltigeDateiAnzahl <= 5)
                            sbFehlerhafteDateien.AppendLine($" - {filename.Split('\\').Last()}");
                    }
                }

                // Files beyond the first five are summarized by their count, for example 8 invalid
                // files report 3 more.
                if (ungueltigeDateiAnzahl > 5)
                    sbFehlerhafteDateien.AppendLine(string.Format(Resources.MessdatenImportFehlerhafteDateien, ungueltigeDateiAnzahl - 5));

                // Arguments in order are the successful file count, new records, changed records,
                // invalid file count and the list of file names.
                var meldung = string.Format(Resources.MessdatenImportMeldungResultat,
                listEreignisGrundDos.Count(b => b),
                gesNeuAngelegterDatensaetze, gesGeaendeterDatensaetze, ungueltigeDateiAnzahl,
                sbFehlerhafteDateien.ToString());
                // Adds a note when more records were created than columns were selected.
                if (selectecSpaltenTypes.Count < gesNeuAngelegterDatensaetze)
                    meldung += Environment.NewLine + string.Format(Resources.MessDaten_MehrDatenAngelAlsAusgewaehlt, gesNeuAngelegterDatensaetze, selectecSpaltenTypes.Count);

                MessageBox.Show(meldung, Resources.MessdatenImportMeldungResultatTitel, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                // Reached only after the result message, so every early return or error leaves the
                // wizard open.
                Close();
            }
            catch (Exception ex)
            {
                // Any unhandled error is shown and logged, and the form stays open.
                MessageBox.Show(ex.Message, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Verhindert auf der Dateiauswahl-Seite das Vergrößern der Form über den oberen und unteren Rand:
        /// Bei WM_NCHITTEST werden die Ergebnisse Top, TopLeft, TopRight, Bottom, BottomLeft und BottomRight auf Nowhere gesetzt.
        /// </summary>
        /// <param name="m">System.Windows.Forms.Message</param>
        protected override void WndProc(ref Message m)
        {
            // The base call runs first so that `m.Result` holds the default hit-test result that
            // may then be replaced.
            base.WndProc(ref m);

            // Blockieren die Vergrößerung der Form nur auf der Dateiauswahl-Seite
            if (_CurrentPage != PageIndex.DateiAuswahl)
                return;

            // `0x84` is `WM_NCHITTEST`. Only the top and bottom edges and corners are neutralized,
            // so the width stays resizable; on other pages the form resizes freely down to
            // `MinimumSize`.
            if (m.Msg == 0x84)
            {
                var result = (HitTest)m.Result.ToInt32();
                if (result == HitTest.TopLeft || result == HitTest.TopRight || result == HitTest.Top)
                    m.Result = new IntPtr((int)HitTest.Nowhere);
                if (result == HitTest.BottomLeft || result == HitTest.BottomRight || result == HitTest.Bottom)
                    m.Result = new IntPtr((int)HitTest.Nowhere);
            }
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.MessdatenImportEditor);
        }
        #endregion

        #region Designer
        protected override void Dispose(bool disposing)
        {
            // `components` owns the timer, so disposing it here disposes the timer too.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout values come from the form's resources. With `AutoScaleMode.None` the sizes are
        /// not DPI-scaled, so `_initialSize` and the stored page heights use the same unscaled
        /// pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            var resources = new ComponentResourceManager(typeof(FrmImportMessdatenAssistent));
            this.btnNext = new Button();
            this.btnCancel = new Button();
            this.btnBack = new Button();
            this.pnlInclude = new Panel();
            this.btnHilfe = new Button();
            this.btnImport = new Button();
            this.timerPageChecker = new Timer(this.components);
            this.SuspendLayout();
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnBack
            // 
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Name = "btnBack";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // pnlInclude
            // 
            resources.ApplyResources(this.pnlInclude, "pnlInclude");
            this.pnlInclude.Name = "pnlInclude";
            this.pnlInclude.ControlAdded += new ControlEventHandler(this.pnlInclude_ControlAdded);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new EventHandler(this.btnHilfe_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.Name = "btnImport";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // timerPageChecker
            // 
            this.timerPageChecker.Interval = 300;
            this.timerPageChecker.Tick += new EventHandler(this.timerPageChecker_Tick);
            // 
            // FrmImportMessdatenAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.pnlInclude);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnNext);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImportMessdatenAssistent";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
