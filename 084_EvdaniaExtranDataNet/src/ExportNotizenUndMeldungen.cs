/*
 * Exports the notes and validation messages of an ExtranSystem into an Excel workbook and saves it
 * at the given path. The constructor stores the selection flags, builds the workbook and its cell
 * styles, and then runs DoTheThing at once. DoTheThing adds one notes sheet (a header, then rows
 * for each selected note type) and one sheet for each selected message kind that has entries.
 * Every writer works on the workbook's last-added sheet, so the notes header must come before its
 * rows, and each message sheet is finished before the next one is added. If nothing qualifies, no
 * file is written and the constructor throws.
 */
using C1.Excel;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Schreibt Notizen und Meldungen nach Excel
    /// </summary>
    public class ExportNotizenUndMeldungen
    {
        /// <summary>
        /// The four note flags choose which ENotizTyp values get rows on the notes sheet. If all
        /// four are false, no notes sheet is created.
        /// </summary>
        private bool _exportFragen;
        private bool _exportRecherche;
        private bool _exportInfo;
        private bool _exportMassnahme;

        /// <summary>
        /// The message flags choose whether an error, warning or information sheet is produced,
        /// each only when matching entries exist.
        /// </summary>
        private bool _exportFehler;
        private bool _exportInformation;
        private bool _exportWarnungen;

        /// <summary>
        /// When set, a date column and an editor column come before each of the two comment texts.
        /// The header and the data rows both read this flag, so their column layouts stay aligned.
        /// </summary>
        private bool _exportNameAndDate;

        /// <summary>
        /// The styles are created once, bound to ExBook, and reused for every cell that needs them.
        /// </summary>
        XLStyle headlineStyle;
        XLStyle cellStyle;
        XLStyle numStyle;
        XLStyle dateStyle;
        XLStyle textStyle;
        XLStyle noteStyle;

        /// <summary>
        /// These column widths are applied when the headers are written: normal text columns, date
        /// and done columns, and the wide comment and message columns.
        /// </summary>
        int textWidth;
        int dateWidth;
        int noteWidth;

        private string FilePath;
        private ExtranSystem ExSys;

        /// <summary>
        /// The single workbook that all writers fill. Its sheets are cleared at the start of
        /// DoTheThing.
        /// </summary>
        C1XLBook ExBook;

        public ExportNotizenUndMeldungen(bool exportFragen, 
                                          bool exportRecherche,
                                          bool exportInfo,
                                          bool exportMassnahme,
                                          bool exportFehler,
                                          bool exportInformation,
                                          bool exportWarnungen,
                                          bool exportNameAndDate,
                                          string filePath, 
                                          ExtranSystem exSys
                                         )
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

            // The default font is set before any style is created, so styles that set no font of
            // their own use Calibri 11.
            ExBook = new C1XLBook();
            ExBook.DefaultFont = new XLFont("Calibri", 11);

            textWidth = 1650;
            dateWidth = 1120;
            noteWidth = 7950;

            // Bold, top-aligned, light grey background, applied to row 0 of every sheet.
            XLFont headlineFont = new XLFont("Calibri", 11, true, false);
            headlineStyle = new XLStyle(ExBook);
            headlineStyle.Font = headlineFont;
            headlineStyle.AlignVert = XLAlignVert.Top;
            System.Drawing.Color headlineColor = System.Drawing.Color.FromArgb(217, 217, 217);
            headlineStyle.BackColor = headlineColor;

            cellStyle = new XLStyle(ExBook);
            cellStyle.AlignVert = XLAlignVert.Top;
            numStyle = new XLStyle(ExBook);
            numStyle.AlignVert = XLAlignVert.Top;
            // Coordinates are shown with thousands grouping and four decimal places.
            numStyle.Format = XLStyle.FormatDotNetToXL("#,##0.0000");
            dateStyle = new XLStyle(ExBook);
            dateStyle.AlignVert = XLAlignVert.Top;
            dateStyle.Format = XLStyle.FormatDotNetToXL("DD.MM.YYYY");
            textStyle = new XLStyle(ExBook);
            textStyle.AlignVert = XLAlignVert.Top;
            // The Excel text format "@" keeps names and element identifiers as text, so Excel does
            // not read them as numbers.
            textStyle.Format = XLStyle.FormatDotNetToXL("@");
            noteStyle = new XLStyle(ExBook);
            noteStyle.AlignVert = XLAlignVert.Top;
            // Word wrap lets long comment and message texts grow the row height inside the
            // fixed-width column instead of spilling over.
            noteStyle.WordWrap = true;

            // The whole export runs inside the constructor, so creating an instance is the export.
            // If nothing was written, it fails with an InvalidDataException carrying the resource
            // message.
            if (!DoTheThing())
            {
                throw new InvalidDataException(Resources.KeinNotizenExport);
            }
        }

        /// <summary>
        /// Returns true only if at least one sheet was filled and the workbook was saved. The sheet
        /// order is notes, errors, warnings, information.
        /// </summary>
        private bool DoTheThing()
        {
            ExBook.Sheets.Clear();

            // Computed once. Without any notes, the notes sheet is skipped even when note types
            // are selected.
            bool notesExist = ExSys.GetList<NotizDO>().Any();

            bool exportThereIsSomething = false;  // wird auf true gesetzt, wenn Excel-Datei tatsaechlich Inhalt bekommt

            // Notizen
            if ((_exportFragen || _exportRecherche || _exportInfo || _exportMassnahme) && notesExist)
            {
                // The header is written once and adds the sheet that each following WriteNotes
                // call appends to. Calling WriteNotes without it would write into whatever sheet
                // is last.
                WriteNotesHeader();
                exportThereIsSomething = true;

                // The order of these calls sets the row order on the sheet: all questions, then
                // research, info and measure notes.
                if (_exportFragen && notesExist)
                {
                    WriteNotes(ENotizTyp.Frage);
                }

                if (_exportRecherche && notesExist)
                {
                    WriteNotes(ENotizTyp.Recherche);
                }

                if (_exportInfo && notesExist)
                {
                    WriteNotes(ENotizTyp.Info);
                }

                if (_exportMassnahme && notesExist)
                {
                    WriteNotes(ENotizTyp.Massnahme);
                }

            }

            // Meldungen
            if (_exportFehler && ExSys.Validator.AnzahlFehler > 0)
            {
                // Errors and warnings are checked through the validator's counters. Information
                // entries are found by scanning ResultList, below.
                writeMeldungen(Basestructures.Enums.ValidationType.Error);
                exportThereIsSomething = true;
            }

            if (_exportWarnungen && ExSys.Validator.AnzahlWarnungen > 0)
            {
                writeMeldungen(Basestructures.Enums.ValidationType.Warning);
                exportThereIsSomething = true;
            }

            if (_exportInformation)
            {
                if (ExSys.Validator.ResultList.Any(m => m.Typ == Basestructures.Enums.ValidationType.Information))    // bzw. Information. Das ist falsch in der Basestructure hinterlegt
                {
                    writeMeldungen(Basestructures.Enums.ValidationType.Information);
                    exportThereIsSomething = true;
                }
            }

            // Save runs only when content exists. Otherwise the file is left untouched and false
            // goes back to the constructor.
            if (exportThereIsSomething)
            {
                ExBook.Save(FilePath);
            }
            return exportThereIsSomething;
        }


        /// <summary>
        /// Adds the notes sheet and writes the bold header row. It also sets column widths, so
        /// WriteNotes must fill columns in the same order.
        /// </summary>
        private void WriteNotesHeader()
        {
            ExBook.Sheets.Add();
            // Sheets.Add appends, so the new sheet sits at the last index.
            XLSheet xLSheet = ExBook.Sheets[ExBook.Sheets.Count - 1];

            xLSheet.Name = Resources.Notizen;

            // An empty NotizDO is used only to look up the localized column captions.
            NotizDO notizObj = new NotizDO();
            // Starting at -1 with pre-increment places the first caption in column 0. With name
            // and date, col ends at 12 (13 columns: 6 + 3 + 3 + 1). Without them, it ends at 8 (9
            // columns: 6 + 1 + 1 + 1).
            int col = -1;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("Name");
            xLSheet.Columns[col].Width = textWidth;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("XKoordinate");
            xLSheet.Columns[col].Width = textWidth;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("YKoordinate");
            xLSheet.Columns[col].Width = textWidth;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("Elementtyp");
            xLSheet.Columns[col].Width = textWidth;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("Element");
            xLSheet.Columns[col].Width = textWidth;
            xLSheet[0, ++col].Value = notizObj.GetDisplayName("Typ");
            xLSheet.Columns[col].Width = textWidth;

            if (_exportNameAndDate)
            {
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("DatumKommentar1");
                xLSheet.Columns[col].Width = dateWidth;
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("BearbeiterKommentar1");
                xLSheet.Columns[col].Width = textWidth;
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("TextKommentar1");
                xLSheet.Columns[col].Width = noteWidth;
            }
            else
            {
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("TextKommentar1");
                xLSheet.Columns[col].Width = noteWidth;
            }

            if (_exportNameAndDate)
            {
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("DatumKommentar2");
                xLSheet.Columns[col].Width = dateWidth;
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("BearbeiterKommentar2");
                xLSheet.Columns[col].Width = textWidth;
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("TextKommentar2");
                xLSheet.Columns[col].Width = noteWidth;
            }
            else
            {
                xLSheet[0, ++col].Value = notizObj.GetDisplayName("TextKommentar2");
                xLSheet.Columns[col].Width = noteWidth;
            }


            xLSheet[0, ++col].Value = notizObj.GetDisplayName("ErledigtNot0");
            xLSheet.Columns[col].Width = dateWidth;
            // Styles columns 0 through col, so the headline style covers exactly the columns just
            // written.
            for (int j = 0; j <= col; j++)
            {
                xLSheet[0, j].Style = headlineStyle;
            }
        }

        /// <summary>
        /// Appends one row for each note of the given type to the last sheet.
        /// </summary>
        private void WriteNotes(ENotizTyp typ)
        {
            XLSheet xLSheet = ExBook.Sheets[ExBook.Sheets.Count - 1];
            // Starting at Rows.Count puts the first row under the header on the first call and
            // under earlier types' rows on later calls.
            int row = xLSheet.Rows.Count;

            // alle Notizen werden auf Ausgabe in C1-Spalten untersucht
            foreach (NotizDO item in ExSys.GetList<NotizDO>().Where(n => n.Typ == typ))
            {
                // j advances with each written cell and must match the header's column order,
                // including the optional date and editor columns.
                int j = 0;

                xLSheet[row, j].Style = textStyle;
                xLSheet[row, j++].Value = item.Name;
                xLSheet[row, j].Style = numStyle;
                xLSheet[row, j++].Value = item.XKoordinate;
                xLSheet[row, j].Style = numStyle;
                xLSheet[row, j++].Value = item.YKoordinate;
                xLSheet[row, j++].Value = item.ElementtypDisplay;
                xLSheet[row, j].Style = textStyle;
                xLSheet[row, j++].Value = item.Element;
                xLSheet[row, j++].Value = item.Typ.ToString();
                if (_exportNameAndDate)
                {
                    // DateTime.MinValue means no date. An empty string is written instead, so the
                    // column does not show a meaningless date.
                    if (item.DatumKommentar1 != DateTime.MinValue)
                    {
                        xLSheet[row, j].Value = item.DatumKommentar1;
                        xLSheet[row, j++].Style = dateStyle;
                    }
                    else
                    {
                        xLSheet[row, j++].Value = "";
                    }

                    xLSheet[row, j++].Value = item.BearbeiterKommentar1;
                    xLSheet[row, j].Style = noteStyle;
                    xLSheet[row, j++].Value = item.TextKommentar1;
                }
                else
                {
                    xLSheet[row, j].Style = noteStyle;
                    xLSheet[row, j++].Value = item.TextKommentar1;
                }
                if (_exportNameAndDate)
                {
                    if (item.DatumKommentar2 != DateTime.MinValue)
                    {
                        xLSheet[row, j].Value = item.DatumKommentar2;
                        xLSheet[row, j++].Style = dateStyle;
                    }
                    else
                    {
                        xLSheet[row, j++].Value = "";
                    }

                    xLSheet[row, j++].Value = item.BearbeiterKommentar2;
                    xLSheet[row, j].Style = noteStyle;
                    xLSheet[row, j++].Value = item.TextKommentar2;
                }
                else
                {
                    xLSheet[row, j].Style = noteStyle;
                    xLSheet[row, j++].Value = item.TextKommentar2;
                }

                // The invariant culture makes the value's text the same on every machine locale.
                xLSheet[row, j++].Value = item.ErledigtNot0.ToString(CultureInfo.InvariantCulture);

                row++;
            }


        }

        /// <summary>
        /// Adds a new sheet for one message kind, named after that kind, with a six-column header
        /// and one row per matching validator entry.
        /// </summary>
        private void writeMeldungen(Basestructures.Enums.ValidationType meldungsart)
        {
            ExBook.Sheets.Add();
            XLSheet xLSheet = ExBook.Sheets[ExBook.Sheets.Count - 1];

            IEnumerable<Business.Framework.ValidateResult> result = null;
            switch (meldungsart)
            {
                case Basestructures.Enums.ValidationType.Error:
                    xLSheet.Name = Resources.Fehler;
                    result = ExSys.Validator.ResultList.Where(m => m.Typ == Basestructures.Enums.ValidationType.Error ||
                                                                                 m.Typ == Basestructures.Enums.ValidationType.Information);
                    break;
                case Basestructures.Enums.ValidationType.Information:
                    xLSheet.Name = Resources.Information;
                    result = ExSys.Validator.ResultList.Where(m => m.Typ == meldungsart);
                    break;
                case Basestructures.Enums.ValidationType.Warning:
                    xLSheet.Name = Resources.Warnung;
                    result = ExSys.Validator.ResultList.Where(m => m.Typ == meldungsart);
                    break;
            }
            // Same pre-increment scheme as the notes header: six columns, indices 0 to 5, with the
            // message column using the wide note width.
            int lastCol = -1;
            xLSheet[0, ++lastCol].Value = Resources.Art;
            xLSheet.Columns[lastCol].Width = textWidth;
            xLSheet[0, ++lastCol].Value = Resources.Kategorie;
            xLSheet.Columns[lastCol].Width = textWidth;
            xLSheet[0, ++lastCol].Value = Resources.Typ;
            xLSheet.Columns[lastCol].Width = textWidth;
            xLSheet[0, ++lastCol].Value = Resources.Name;
            xLSheet.Columns[lastCol].Width = textWidth;
            xLSheet[0, ++lastCol].Value = Resources.Eigenschaft;
            xLSheet.Columns[lastCol].Width = textWidth;
            xLSheet[0, ++lastCol].Value = Resources.Meldung;
            xLSheet.Columns[lastCol].Width = noteWidth;
            for (int j = 0; j <= lastCol; j++)
            {
                xLSheet[0, j].Style = headlineStyle;
            }

            // Data starts at row 1, directly under the header. Cells are addressed by fixed
            // indices that match the header order.
            int aktZeile = 1;
            foreach (Business.Framework.ValidateResult item in result)
            {
                xLSheet[aktZeile, 0].Value = item.Typ.GetDisplayName();
                xLSheet[aktZeile, 1].Value = item.Category;
                xLSheet[aktZeile, 2].Value = item.Objekttyp;
                // Text style keeps object names that look numeric as text.
                xLSheet[aktZeile, 3].Style = textStyle; xLSheet[aktZeile, 3].Value = item.Objektname;
                xLSheet[aktZeile, 4].Value = item.Property;
                xLSheet[aktZeile, 5].Value = item.Message;
                aktZeile++;
            }
        }
    }
}
