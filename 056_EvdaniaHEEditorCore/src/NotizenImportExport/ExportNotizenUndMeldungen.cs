/*
 * Builds an Excel workbook from a project's notes and validation messages and saves it to a file,
 * all from inside the constructor. The constructor stores the per-category flags, creates an xlsx
 * workbook with no sheets plus six named cell styles, and then calls WriteWorksheets, which
 * decides which sheets are produced. Notes of the chosen types share one notes sheet.
 * WriteNotesHeader must run before any WriteNotes call, because it creates that sheet, fills the
 * NotesColumnNo map from property name to column index and sets the row counter that each
 * WriteNotes call then advances. Errors, warnings and information messages each get their own
 * sheet from WriteMeldungen. The SetTextStyle and SetSheetValue helpers take 0-based indexes and
 * turn them into A1-style addresses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Syncfusion.XlsIO;
using Color = System.Drawing.Color;
using ExtranSystem = Evdania.Extran.Data.DataObjects.ExtranSystem;

namespace Evdania.HE_Editor.Core.NotizenImportExport
{
    public class ExportNotizenUndMeldungen
    {
        /// <summary>
        /// These eight flags are set once in the constructor. They select which note types (Frage,
        /// Recherche, Info, Massnahme) and which message kinds (Fehler, Information, Warnungen) are
        /// exported, and whether each comment also gets its Datum and Bearbeiter columns.
        /// </summary>
        private bool _exportFragen;
        private bool _exportRecherche;
        private bool _exportInfo;
        private bool _exportMassnahme;
        private bool _exportFehler;
        private bool _exportInformation;
        private bool _exportWarnungen;
        private bool _exportNameAndDate;
        private IStyle headlineStyle;
        private IStyle cellStyle;
        private IStyle numStyle;
        private IStyle dateStyle;
        private IStyle textStyle;
        private IStyle noteStyle;
        /// <summary>
        /// Maps a property name, as passed by nameof in WriteNotes, to its 0-based column on the
        /// notes sheet. Only WriteNotesHeader fills it, and a key it never added makes
        /// SetSheetValue throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, int> NotesColumnNo = new Dictionary<string, int>();
        private int textWidth;
        private int dateWidth;
        private int noteWidth;
        private string FilePath;
        private ExtranSystem ExSys;
        IWorkbook ExBook;
        /// <summary>
        /// 0-based index of the next notes row to write. WriteNotesHeader sets it to 1, so the
        /// first note lands in Excel row 2. It is not reset between WriteNotes calls, so each note
        /// type is appended below the previous one.
        /// </summary>
        int rowcntNotes;

        public ExportNotizenUndMeldungen(
            bool exportFragen, bool exportRecherche, bool exportInfo, bool exportMassnahme, bool exportFehler, bool exportInformation, bool exportWarnungen, bool exportNameAndDate,
            string filePath, ExtranSystem exSys)
        {
            _exportFragen = exportFragen;
            _exportRecherche = exportRecherche;
            _exportInfo = exportInfo;
            _exportMassnahme = exportMassnahme;
            _exportFehler = exportFehler;
            _exportInformation = exportInformation;
            _exportWarnungen = exportWarnungen;
            _exportNameAndDate = exportNameAndDate;
            FilePath = filePath;
            ExSys = exSys;

            #region Workbook + Worksheet settings

            // Create(0) yields a workbook with no worksheets. Every sheet is added later by
            // WriteNotesHeader or WriteMeldungen, in the order the categories are written.
            ExcelEngine okExcelEngine = new ExcelEngine();
            IApplication application = okExcelEngine.Excel;
            application.DefaultVersion = ExcelVersion.Xlsx;
            IWorkbook workbook = application.Workbooks.Create(0);
            ExBook = workbook;
            ExBook.StandardFont = "Calibri";
            ExBook.StandardFontSize = 11;

            // These go straight into ColumnWidth: 15 for text and coordinate columns, 10 for date
            // and done columns, and 75 for the wrapping comment and message columns.
            textWidth = 15;
            dateWidth = 10;
            noteWidth = 75;

            #region Styling

            // Every style sets top vertical alignment, so when wrapped note text makes a row
            // taller, the other cells in that row still start at the top.
            headlineStyle = ExBook.Styles.Add("HeadlineStyle");
            headlineStyle.Font.FontName = "Calibri";
            headlineStyle.Font.Size = 11;
            headlineStyle.Font.Bold = true;
            headlineStyle.VerticalAlignment = ExcelVAlign.VAlignTop;
            Color backColor = System.Drawing.Color.FromArgb(217, 217, 217);
            headlineStyle.Color = backColor;

            cellStyle = ExBook.Styles.Add("CellStyle");
            cellStyle.VerticalAlignment = ExcelVAlign.VAlignTop;

            numStyle = ExBook.Styles.Add("NumStyle");
            numStyle.VerticalAlignment = ExcelVAlign.VAlignTop;
            // Four decimal places with thousands grouping, used for the X and Y coordinate
            // columns; for example 1234.5 shows as 1,234.5000 under the workbook's separators.
            numStyle.NumberFormat = "#,##0.0000";

            dateStyle = ExBook.Styles.Add("DataStyle");
            dateStyle.VerticalAlignment = ExcelVAlign.VAlignTop;
            dateStyle.NumberFormat = "DD.MM.YYYY";

            textStyle = ExBook.Styles.Add("TextStyle");
            textStyle.VerticalAlignment = ExcelVAlign.VAlignTop;

            // noteStyle is the only style with WrapText and is used for the two comment text
            // columns.
            noteStyle = ExBook.Styles.Add("NoteStyle");
            noteStyle.VerticalAlignment = ExcelVAlign.VAlignTop;
            noteStyle.WrapText = true;
            #endregion

            #endregion

            // All writing and saving happens here. If WriteWorksheets produced no sheet, nothing
            // is saved and the constructor throws InvalidDataException with the resource message,
            // so the caller gets no instance.
            bool exported = WriteWorksheets();
            if (!exported)
                throw new InvalidDataException(Properties.Resources.KeinNotizenExport);

        }

        /// <summary>
        /// Returns true only when at least one sheet was written, and only then saves to FilePath.
        /// Note types are written in the fixed order Frage, Recherche, Info, Massnahme, which sets
        /// the row order on the notes sheet; message sheets follow as errors, warnings,
        /// information.
        /// </summary>
        private bool WriteWorksheets()
        {
            bool exported = false;

            // Any note of any type enables the notes sheet. If no note matches a selected type,
            // the sheet still gets its header and counts as exported.
            bool ExportNotes = ExSys.GetList<NotizDO>().Any();
            if ((_exportFragen || _exportRecherche || _exportInfo || _exportMassnahme) && ExportNotes)
            {
                this.WriteNotesHeader();
                exported = true;
            }
            if (_exportFragen && ExportNotes)
                WriteNotes(Extran.Simulation.ENotizTyp.Frage);
            if (_exportRecherche && ExportNotes)
                WriteNotes(Extran.Simulation.ENotizTyp.Recherche);
            if (_exportInfo && ExportNotes)
                WriteNotes(Extran.Simulation.ENotizTyp.Info);
            if (_exportMassnahme && ExportNotes)
                WriteNotes(Extran.Simulation.ENotizTyp.Massnahme);

            // The error sheet needs a positive error count from the validator. Information has no
            // count here, so further down ResultList is scanned for an Information entry instead.
            if (_exportFehler && ExSys.Validator.AnzahlFehler > 0)
            {
                WriteMeldungen(Basestructures.Enums.ValidationType.Error);
                exported = true;
            }

            if (_exportWarnungen && ExSys.Validator.AnzahlWarnungen > 0)
            {
                WriteMeldungen(Basestructures.Enums.ValidationType.Warning);
                exported = true;
            }

            if (_exportInformation && ExSys.Validator.ResultList.Any(m => m.Typ == Basestructures.Enums.ValidationType.Information))
            {
                WriteMeldungen(Basestructures.Enums.ValidationType.Information);
                exported = true;
            }

            if (exported)
            {
                ExBook.SaveAs(FilePath);
            }
            return exported;
        }

        /// <summary>
        /// Creates the notes sheet and lays out its columns. Each block takes the next index,
        /// registers it in NotesColumnNo, writes the header from the NotizDO display name, sets the
        /// width and styles data rows 2 through rowEnd+1. Without name and date the columns are A–I
        /// (Name, X, Y, element type, Element, Typ, TextKommentar1, TextKommentar2, ErledigtNot0).
        /// With them, a Datum and a Bearbeiter column come before each text column, and the sheet
        /// spans A–M.
        /// </summary>
        private void WriteNotesHeader()
        {
            IWorksheet notesSheet = ExBook.Worksheets.Create(Properties.Resources.Notizen);
            NotizDO exampleNote = new NotizDO();

            // rowEnd counts all notes, not only the selected types, so the styled range covers
            // every row WriteNotes can add; for example, 4 notes style rows 2 to 5.
            var rowEnd = ExSys.GetList<NotizDO>().Count;
            // Starts at -1 so that the first ++i yields column 0, which is A.
            int i = -1;

            NotesColumnNo.Add("Name", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.Name));
            notesSheet.Columns[i].ColumnWidth = textWidth;
            this.SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

            NotesColumnNo.Add("XKoordinate", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.XKoordinate));
            notesSheet.Columns[i].ColumnWidth = textWidth;

            SetTextStyle(notesSheet, i, 1, i, rowEnd, numStyle);

            NotesColumnNo.Add("YKoordinate", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.YKoordinate));
            notesSheet.Columns[i].ColumnWidth = textWidth;
            SetTextStyle(notesSheet, i, 1, i, rowEnd, numStyle);

            // The key is ElementtypDisplay so that it matches nameof(note.ElementtypDisplay) in
            // WriteNotes, while the header text comes from the display name of Elementtyp.
            NotesColumnNo.Add("ElementtypDisplay", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.Elementtyp));
            notesSheet.Columns[i].ColumnWidth = textWidth;
            SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

            NotesColumnNo.Add("Element", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.Element));
            notesSheet.Columns[i].ColumnWidth = textWidth;
            SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

            NotesColumnNo.Add("Typ", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.Typ));
            notesSheet.Columns[i].ColumnWidth = textWidth;
            SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

            if (_exportNameAndDate)
            {
                NotesColumnNo.Add("DatumKommentar1", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.DatumKommentar1));
                notesSheet.Columns[i].ColumnWidth = dateWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, dateStyle);

                NotesColumnNo.Add("BearbeiterKommentar1", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.BearbeiterKommentar1));
                notesSheet.Columns[i].ColumnWidth = textWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

                NotesColumnNo.Add("TextKommentar1", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar1));
                notesSheet.Columns[i].ColumnWidth = noteWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, noteStyle);
            }
            else
            {
                NotesColumnNo.Add("TextKommentar1", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar1));
                notesSheet.Columns[i].ColumnWidth = noteWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, noteStyle);
            }

            if (_exportNameAndDate)
            {
                NotesColumnNo.Add("DatumKommentar2", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.DatumKommentar2));
                notesSheet.Columns[i].ColumnWidth = dateWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, dateStyle);

                NotesColumnNo.Add("BearbeiterKommentar2", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.BearbeiterKommentar2));
                notesSheet.Columns[i].ColumnWidth = textWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, textStyle);

                NotesColumnNo.Add("TextKommentar2", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar2));
                notesSheet.Columns[i].ColumnWidth = noteWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, noteStyle);
            }
            else
            {
                NotesColumnNo.Add("TextKommentar2", ++i);
                notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.TextKommentar2));
                notesSheet.Columns[i].ColumnWidth = noteWidth;
                SetTextStyle(notesSheet, i, 1, i, rowEnd, noteStyle);
            }

            NotesColumnNo.Add("ErledigtNot0", ++i);
            notesSheet.Range[$"{abc[i]}1"].Text = exampleNote.GetDisplayName(nameof(exampleNote.ErledigtNot0));
            notesSheet.Columns[i].ColumnWidth = dateWidth;
            SetTextStyle(notesSheet, i, 1, i, rowEnd, dateStyle);

            //set style in header row
            SetTextStyle(notesSheet, 0, 0, i, 0, headlineStyle);

            rowcntNotes = 1; //in notes Header
        }

        /// <summary>
        /// Takes 0-based column and row indexes and builds an inclusive A1 range, adding one to
        /// both rows; for example (1, 1, 1, 5) becomes B2:B6. Columns are looked up in abc, so only
        /// indexes 0 to 25 can be addressed.
        /// </summary>
        private void SetTextStyle(IWorksheet notesSheet, int columnVon, int rowVon, int columnBis, int rowBis, IStyle style)
        {
            notesSheet.Range[$"{abc[columnVon]}{++rowVon}:{abc[columnBis]}{++rowBis}"].CellStyle = style;
        }

        /// <summary>
        /// The 26 column letters: index n gives the (n+1)th column counted from A.
        /// </summary>
        private static string abc = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Looks up the column for propertyName and writes the value one row below the given
        /// 0-based row, so row 1 writes Excel row 2. The three property-name overloads differ only
        /// in the setter they use: Text, Number or DateTime.
        /// </summary>
        private void SetSheetValue(IWorksheet notesSheet, NotizDO notiz, int row, string propertyName, string value)
        {
            char column = abc[NotesColumnNo[propertyName]];
            notesSheet.Range[$"{column}{++row}"].Text = value;
        }
        private void SetSheetValue(IWorksheet notesSheet, NotizDO notiz, int row, string propertyName, double value)
        {
            char column = abc[NotesColumnNo[propertyName]];
            notesSheet.Range[$"{column}{++row}"].Number = value;
        }
        private void SetSheetValue(IWorksheet notesSheet, NotizDO notiz, int row, string propertyName, DateTime value)
        {
            char column = abc[NotesColumnNo[propertyName]];
            notesSheet.Range[$"{column}{++row}"].DateTime = value;
        }
        /// <summary>
        /// Variant for sheets without a column map: writes text at a 0-based column and row, so
        /// column 2 and row 0 give cell C1.
        /// </summary>
        private void SetSheetValue(IWorksheet notesSheet, int row, int col, string value)
        {
            char column = abc[col];
            notesSheet.Range[$"{column}{++row}"].Text = value;
        }

        /// <summary>
        /// Expects the notes sheet from WriteNotesHeader and writes one row per note of the given
        /// type, starting at rowcntNotes. Null coordinates and dates equal to DateTime.MinValue are
        /// skipped and leave their cells empty. The Datum and Bearbeiter cells are written only
        /// under the same flag that created their columns, so the header layout and the data stay
        /// aligned.
        /// </summary>
        private void WriteNotes(Extran.Simulation.ENotizTyp typ)
        {
            IWorksheet notesSheet = ExBook.Worksheets[Properties.Resources.Notizen];
            foreach (var note in ExSys.GetList<NotizDO>().Where(n => n.Typ == typ))
            {
                SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.Name), note.Name);

                if (note.XKoordinate != null)
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.XKoordinate), note.XKoordinate.Value);
                if (note.YKoordinate != null)
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.YKoordinate), note.YKoordinate.Value);

                SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.ElementtypDisplay), note.ElementtypDisplay);
                SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.Element), note.Element);
                SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.Typ), note.Typ.ToString());

                if (_exportNameAndDate)
                {
                    if (note.DatumKommentar1 != DateTime.MinValue)
                        SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.DatumKommentar1), note.DatumKommentar1);

                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.BearbeiterKommentar1), note.BearbeiterKommentar1);
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.TextKommentar1), note.TextKommentar1);
                }
                else
                {
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.TextKommentar1), note.TextKommentar1);
                }

                if (_exportNameAndDate)
                {
                    if (note.DatumKommentar2 != DateTime.MinValue)
                        SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.DatumKommentar2), note.DatumKommentar2);

                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.BearbeiterKommentar2), note.BearbeiterKommentar2);
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.TextKommentar2), note.TextKommentar2);
                }
                else
                {
                    SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.TextKommentar2), note.TextKommentar2);
                }

                // Written as text formatted with the invariant culture, so the cell content does
                // not depend on the current locale.
                SetSheetValue(notesSheet, note, rowcntNotes, nameof(note.ErledigtNot0), note.ErledigtNot0.ToString(CultureInfo.InvariantCulture));
                rowcntNotes++;
            }
        }

        /// <summary>
        /// Adds one sheet for the given kind and names it from resources; the Error case also
        /// collects Fatal entries. Writes a six-column header A–F (Art, Kategorie, Typ, Name,
        /// Eigenschaft, Meldung), then one row per message from Excel row 2, then applies
        /// textStyle.
        /// </summary>
        private void WriteMeldungen(Basestructures.Enums.ValidationType meldungsart)
        {
            IWorksheet msgSheet = ExBook.Worksheets.Create();
            // The switch handles Error, Information and Warning, the only values WriteWorksheets
            // passes, so msgs is set before the loop.
            IEnumerable<Business.Framework.ValidateResult> msgs = null;
            switch (meldungsart)
            {
                case Basestructures.Enums.ValidationType.Error:
                    msgSheet.Name = Properties.Resources.Fehler;
                    msgs = ExSys.Validator.ResultList.Where(m => m.Typ == Basestructures.Enums.ValidationType.Error || m.Typ == Basestructures.Enums.ValidationType.Fatal);
                    break;
                case Basestructures.Enums.ValidationType.Information:
                    msgSheet.Name = Properties.Resources.Information;
                    msgs = ExSys.Validator.ResultList.Where(m => m.Typ == meldungsart);
                    break;
                case Basestructures.Enums.ValidationType.Warning:
                    msgSheet.Name = Properties.Resources.Warnung;
                    msgs = ExSys.Validator.ResultList.Where(m => m.Typ == meldungsart);
                    break;
            }

            int col = -1;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Art);
            msgSheet.Columns[col].ColumnWidth = textWidth;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Kategorie);
            msgSheet.Columns[col].ColumnWidth = textWidth;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Typ);
            msgSheet.Columns[col].ColumnWidth = textWidth;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Name);
            msgSheet.Columns[col].ColumnWidth = textWidth;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Eigenschaft);
            msgSheet.Columns[col].ColumnWidth = textWidth;
            SetSheetValue(msgSheet, 0, ++col, Properties.Resources.Meldung);
            msgSheet.Columns[col].ColumnWidth = noteWidth;

            // Header row style spans A1 to F1, because col ends at 5.
            SetTextStyle(msgSheet, 0, 0, col, 0, headlineStyle);

            var row = 1; //first row after header
            foreach (var msg in msgs)
            {
                SetSheetValue(msgSheet, row, 0, msg.Typ.GetDisplayName());
                SetSheetValue(msgSheet, row, 1, msg.Category);
                SetSheetValue(msgSheet, row, 2, msg.Objekttyp);
                SetSheetValue(msgSheet, row, 3, msg.Objektname);
                SetSheetValue(msgSheet, row, 4, msg.Property);
                SetSheetValue(msgSheet, row, 5, msg.Message);

                row++;
            }
            // After the loop, row is 1 plus the message count, so three messages give row 4 and
            // the range A2:F5.
            SetTextStyle(msgSheet, 0, 1, col, row, textStyle);
        }

    }
}
