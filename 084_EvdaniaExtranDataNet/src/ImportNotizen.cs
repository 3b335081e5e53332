/*
 * Imports notes from a named sheet of an Excel workbook into an ExtranSystem, creating or updating
 * one NotizDO per named row. ReadNotes reads the header row into a column-name array and matches
 * each header against the NotizDO display names. It then copies each row's cells into the entity
 * found or created under that row's name. The counts of new and refreshed notes are never reset,
 * so they add up over every ReadNotes call on one instance and are read afterwards through
 * GetCreatedNewly and GetRefreshed.
 */
using C1.Excel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Simulation;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Evdania.Extran.Data.Net
{
    public class ImportNotizen
    {
        /// <summary>
        /// Counts names not yet present in the system; it is lowered again whenever a row's note is
        /// deleted at the end of that row.
        /// </summary>
        private int _newlyCreated;
        private int _refreshed;

        public void ReadNotes(string filepath, ExtranSystem exSys)
        {
            // A scratch instance used only to look up header display names and, further down, to
            // get ElementtypDisplay for candidate elements; it is not the entity written to.
            var notizDO = new NotizDO();

            var myNotesBook = new C1XLBook();
            myNotesBook.Load(filepath);

            var sheet = FindSheet(myNotesBook, Resources.Notizen);

            if (sheet == null)
            {
                MessageBox.Show(Resources.NotizenFehlen);
                return;
            }

            // Indexed by column; a column with no header cell keeps a null entry, and the row loop
            // skips it.
            var names = new string[sheet.Columns.Count];

            for (var colC = 0; colC < sheet.Columns.Count; colC++)
            {
                var cell = sheet.GetCell(0, colC);
                if (cell != null)
                {
                    names[colC] = cell.Value?.ToString();
                }
            }

            // Without a Name header the notes cannot be matched, so the import stops with a message.
            var nameIndex = Array.IndexOf(names, notizDO.GetDisplayName("Name"));
            if (nameIndex < 0)
            {
                MessageBox.Show(Resources.NotizenFehlen);
                return;
            }

            // Starts at 1 because row 0 holds the headers.
            for (var rowC = (1); rowC < sheet.Rows.Count; rowC++)
            {
                // Rows without a name are skipped.
                var name = sheet.GetCell(rowC, nameIndex)?.Value?.ToString();
                if (!string.IsNullOrEmpty(name))
                {
                    // The lookup runs before the creating call so the counters reflect the state
                    // before this row; a name repeated in a later row counts as refreshed, because
                    // the first row created it.
                    if (exSys.GetByName<NotizDO>(name) == null)
                    {
                        _newlyCreated += 1;
                    }
                    else
                    {
                        _refreshed += 1;
                    }
                    var ent = exSys.GetByName<NotizDO>(name, createIfNotExists: true);
                    // Element name and type are collected over all columns and resolved only after
                    // the loop, so the two columns may appear in any order.
                    string elementName = null;
                    string type = null;
                    for (var colC = 0; colC < names.Length; colC++)
                    {
                        if (names[colC] != null)
                        {
                            if (names[colC] == notizDO.GetDisplayName("XKoordinate"))

                            {
                                // The unboxing cast needs the cell to hold a double or be empty;
                                // any other value type throws here, and nothing in this method
                                // catches it.
                                ent.XKoordinate = (double?)sheet.GetCell(rowC, colC)?.Value;
                            }
                            else if (names[colC] == notizDO.GetDisplayName("YKoordinate"))
                            {
                                ent.YKoordinate = (double?)sheet.GetCell(rowC, colC)?.Value;
                            }
                            else if (names[colC] == notizDO.GetDisplayName("Element"))
                            {
                                elementName = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                            else if (names[colC] == notizDO.GetDisplayName("Elementtyp"))
                            {
                                type = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                            else if (names[colC] == notizDO.GetDisplayName("Typ"))
                            {
                                // Any exception during conversion leaves Typ as it was.
                                try
                                {
                                    ent.Typ = convertENotizTyp(sheet.GetCell(rowC, colC)?.Value?.ToString());
                                }
                                catch (Exception) { }
                            }
                            else if (names[colC] == notizDO.GetDisplayName("ErledigtNot0"))
                            {
                                // A boolean cell becomes "True" or "False", which TryParse
                                // accepts; an empty cell becomes an empty string, and other text
                                // fails to parse, so Erledigt stays unchanged in both cases.
                                if (bool.TryParse(Convert.ToString(sheet.GetCell(rowC, colC)?.Value, CultureInfo.InvariantCulture),
                                                  out bool boolTest))
                                {
                                    ent.Erledigt = boolTest;
                                }
                            }
                            else if (names[colC] == notizDO.GetDisplayName("DatumKommentar1"))
                            {
                                if (sheet.GetCell(rowC, colC)?.Value != null)
                                {
                                    var value = sheet.GetCell(rowC, colC).Value;
                                    // Only real DateTime cell values are taken; a date typed as
                                    // text leaves the field unchanged.
                                    if (value is DateTime d)
                                    {
                                        ent.DatumKommentar1 = d;
                                    }
                                }
                            }
                            else if (names[colC] == notizDO.GetDisplayName("BearbeiterKommentar1"))
                            {
                                ent.BearbeiterKommentar1 = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                            else if (names[colC] == notizDO.GetDisplayName("TextKommentar1"))
                            {
                                ent.TextKommentar1 = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                            else if (names[colC] == notizDO.GetDisplayName("DatumKommentar2"))
                            {
                                if (sheet.GetCell(rowC, colC)?.Value != null)
                                {
                                    var value = sheet.GetCell(rowC, colC).Value;
                                    if (value is DateTime d)
                                    {
                                        ent.DatumKommentar2 = d;
                                    }
                                }
                            }
                            else if (names[colC] == notizDO.GetDisplayName("BearbeiterKommentar2"))
                            {
                                ent.BearbeiterKommentar2 = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                            else if (names[colC] == notizDO.GetDisplayName("TextKommentar2"))
                            {
                                ent.TextKommentar2 = sheet.GetCell(rowC, colC)?.Value?.ToString();
                            }
                        }
                    }

                    // Without both the element name and its type text, no element reference is set
                    // from the sheet.
                    if (type != null && elementName != null)
                    {
                        foreach (var clTest in exSys.GetByName(elementName))
                        {
                            // Each object with that name is put into the scratch instance so
                            // ElementtypDisplay yields its type text, and the first one whose text
                            // equals the cell wins. With a node and a pipe both named K1 and the
                            // pipe's type text in the cell, the pipe becomes the reference.
                            notizDO.ElementRef = (EvdaniaObjektDO)clTest;
                            if (type == notizDO.ElementtypDisplay)
                            {
                                ent.ElementRef = (EvdaniaObjektDO)clTest;
                                break;
                            }
                        }
                    }
                    //Wenn alle Netzfeatures gelöscht worden sind, wird die Notiz nicht importiert.
                    if (ent.ElementRef == null && (ent.XKoordinate == null || ent.YKoordinate == null))
                    {
                        // The note is removed again from the system.
                        exSys.Delete(ent);
                        _newlyCreated -= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a display text back to an ENotizTyp by comparing it with each member's display
        /// name; null or unmatched text yields Undefiniert.
        /// </summary>
        private ENotizTyp convertENotizTyp(string typ)
        {
            if (ENotizTyp.Undefiniert.GetDisplayName() == typ)
            {
                return ENotizTyp.Undefiniert;
            }
            else if (ENotizTyp.Knoten.GetDisplayName() == typ)
            {
                return ENotizTyp.Knoten;
            }
            else if(ENotizTyp.Haltung.GetDisplayName() == typ)
            {
                return ENotizTyp.Haltung;
            }
            else if (ENotizTyp.Verzweigung.GetDisplayName() == typ)
            {
                return ENotizTyp.Verzweigung;
            }
            else
            {
                return ENotizTyp.Undefiniert;
            }
        }
        /// <summary>
        /// Returns the first sheet whose name equals the given text exactly, or null if none does.
        /// </summary>
        private XLSheet FindSheet(C1XLBook book, string name)
        {
            for (int sheetC = 0; sheetC < book.Sheets.Count; sheetC++)
            {
                if (book.Sheets[sheetC].Name == name)
                    return book.Sheets[sheetC];
            }
            return null;
        }

        /// <summary>
        /// The value accumulated over all ReadNotes calls on this instance.
        /// </summary>
        public int GetCreatedNewly()
        {
            return _newlyCreated;
        }

        /// <summary>
        /// The number of rows whose name already existed, also accumulated over calls.
        /// </summary>
        public int GetRefreshed()
        {
            return _refreshed;
        }
    }
}
