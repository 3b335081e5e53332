/*
 * Imports measurement time series from a CSV or Excel file into the system and checks beforehand
 * whether column names clash with existing series. For Excel input, the selected sheet is exported
 * to a temporary CSV, with its date column rounded to whole seconds, and then read like any CSV
 * file. Lines are split into columns, and each non-date column of the format description becomes
 * one new series object filled with (date, value) pairs. Each series is then either merged into an
 * existing series with the same name or added as a new one. ValidateMessdatenNameUndTyp shares its
 * checked-column list with the caller through a ref parameter, so one list can be carried across
 * calls.
 */
using C1.Excel;
using Evdania.Basestructures;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.ImportExport.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace Evdania.ImportExport.MessdatenImport
{
    /// <summary>
    /// Defines the <see cref="ImportMessdaten" />
    /// </summary>
    public class ImportMessdaten
    {
        #region Private Methods

        /// <summary>
        /// Generiert eine Name für einen Messdaten-Datensatz, wenn kein Name gegeben ist.
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        /// <returns></returns>
        private string GetUniqueMessdatenName(IEvdaniaSystemBase evdaniaSystem)
        {
            // Every call draws a new id from the system, so repeated unnamed columns get distinct
            // names, e.g. id 17 gives the resource text followed by "_17".
            var uniqueId = evdaniaSystem.GetNextId();

            return String.Format("{0}_{1}", Resources.Messdaten, uniqueId);
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// The ValidateMessdatenNameUndTyp
        /// </summary>
        /// <param name="evdaniaSystem">The evdaniaSystem<see cref="IEvdaniaSystemBase"/></param>
        /// <param name="messdatenBeschreibung">The messdatenBeschreibung<see cref="MessdatenFormatbeschreibung"/></param>
        /// <param name="rueckmeldung">The rueckmeldung<see cref="ImportMessdatenRueckmeldung"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool ValidateMessdatenNameUndTyp(IEvdaniaSystemBase evdaniaSystem, MessdatenFormatbeschreibung messdatenBeschreibung, out ImportMessdatenRueckmeldung rueckmeldung, ref List<int> colsIdxChecked)
        {
            // Stays null unless a name conflict is found, so a true result with a null feedback
            // means no clash was detected.
            rueckmeldung = null;

            var bestehendeMessdaten = evdaniaSystem.GetList<IMessdatenDO>();
            // With no existing series nothing can clash, so every column index is marked as
            // checked and validation passes at once.
            if (bestehendeMessdaten.Count() <= 0)
            {
                for (int i = 0; i < messdatenBeschreibung.SpaltenDefinitionen.Length; i++)
                {
                    colsIdxChecked.Add(i);
                }
                return true;
            }

            // Each existing series is compared against the still-unchecked import columns; the
            // first column whose header equals its name is taken as the conflict for that series.
            foreach (IMessdatenDO evdaniaMessdaten in bestehendeMessdaten)
            {
                var bestehenderMessdatenName = evdaniaMessdaten.Name;
                var bestehenderMessdatenTyp = evdaniaMessdaten.GetZeitreiheTyp();

                int csvColIndex = 0;
                IMessdatenDO messdatenKonflikt = null;

                // Only indices present in both Header and SpaltenDefinitionen are compared, e.g. 5
                // headers and 4 definitions give indices 0 to 3.
                for (int i = 0; i < Math.Min(messdatenBeschreibung.Header.Length, messdatenBeschreibung.SpaltenDefinitionen.Length); i++)
                {
                    // Columns already in the list were handled by an earlier pass or call and are
                    // not compared again.
                    if (colsIdxChecked.Contains(i))
                    {
                        continue;
                    }
                    // Ignored and date/time columns never hold series data, so they are marked
                    // checked and never count as a name conflict.
                    if (messdatenBeschreibung.SpaltenDefinitionen[i] == MessdatenEnums.EMessdatenSpaltenTyp.Ignorieren ||
                        messdatenBeschreibung.SpaltenDefinitionen[i] == MessdatenEnums.EMessdatenSpaltenTyp.DatumZeit ||
                        messdatenBeschreibung.SpaltenDefinitionen[i] == MessdatenEnums.EMessdatenSpaltenTyp.Datum ||
                        messdatenBeschreibung.SpaltenDefinitionen[i] == MessdatenEnums.EMessdatenSpaltenTyp.Zeit)
                    {
                        if (!colsIdxChecked.Contains(i))
                        {
                            colsIdxChecked.Add(i);
                        }
                        continue;
                    }
                    // The match is an exact, case-sensitive comparison of the header text with the
                    // existing series name.
                    if (messdatenBeschreibung.Header[i].Equals(evdaniaMessdaten.Name))
                    {
                        messdatenKonflikt = evdaniaMessdaten;
                        csvColIndex = i;
                        if (colsIdxChecked.Contains(i))
                        {
                            break;
                        }
                        colsIdxChecked.Add(i);
                        break;
                    }
                }
                if (messdatenKonflikt != null)
                {
                    String importMessdatenTypString = String.Empty;
                    // The import type of the clashing column is turned into its enum name, and the
                    // existing series maps that name to a type string that is compared with its
                    // own type.
                    var importMessdatenTyp = messdatenBeschreibung.SpaltenDefinitionen[csvColIndex];
                    if (importMessdatenTyp != MessdatenEnums.EMessdatenSpaltenTyp.Ignorieren)
                    {
                        var typAsEnumName = Enum.GetName(typeof(MessdatenEnums.EMessdatenSpaltenTyp), importMessdatenTyp);
                        if (evdaniaMessdaten.TryParseTypDisplaynameToTypEnumName(typAsEnumName, out importMessdatenTypString) && !importMessdatenTypString.Equals(String.Empty))
                        {
                            // Same name and same type is treated as a question to the user about
                            // overwriting, and it returns true at once; the columns not yet marked
                            // stay unchecked, so another call with the same list carries on after
                            // this column.
                            if (importMessdatenTypString.Equals(bestehenderMessdatenTyp))
                            {
                                rueckmeldung = new ImportMessdatenRueckmeldung
                                {
                                    MessageTitle = Resources.Messdaten,
                                    Message = Resources.MessdatenImportDatenUeberschreiben,
                                    Parameter1 = messdatenKonflikt.Name,
                                    IsFrageAnAnwender = true
                                };
                                return true;
                            }
                            // Same name with a different type is reported as a non-unique name,
                            // and validation fails.
                            rueckmeldung = new ImportMessdatenRueckmeldung
                            {
                                MessageTitle = Resources.Messdaten,
                                Message = Resources.MessdatenImport_NameNichtEindeutig,
                                Parameter1 = messdatenKonflikt.Name,
                                IsFrageAnAnwender = false
                            };

                            return false;
                        }
                    }
                }
            }

            // No blocking conflict remains, so every remaining column index is marked checked
            // before success is returned.
            for (int i = 0; i < messdatenBeschreibung.SpaltenDefinitionen.Length; i++)
            {
                if (colsIdxChecked.Contains(i))
                {
                    continue;
                }
                colsIdxChecked.Add(i);
            }

            return true;
        }

        /// <summary>
        /// The Import
        /// </summary>
        /// <param name="formatBeschreibung">The formatBeschreibung<see cref="MessdatenFormatbeschreibung"/></param>
        /// <param name="dateipfadOriginal">The dateipfadOriginal<see cref="string"/></param>
        /// <param name="multiFileImport">The multiFileImport<see cref="bool"/></param>
        /// <param name="anzahlErzeugterDatensaetze">The anzahlErzeugterDatensaetze<see cref="int"/></param>
        /// <param name="anzahlModifizierterDatensaetze">The anzahlModifizierterDatensaetze<see cref="int"/></param>
        /// <param name="dateienMitFehlerhaftenZeilen">The dateienMitFehlerhaftenZeilen<see cref="bool"/></param>
        /// <param name="rueckmeldung">The rueckmeldung<see cref="ImportMessdatenRueckmeldung"/></param>
        /// <param name="messdatenFactory">The messdatenFactory<see cref="IMessdatenFactory"/></param>
        /// <param name="itwhsystem">The itwhsystem<see cref="IEvdaniaSystemBase"/></param>
        /// <param name="selectedExcelSheet">The selectedExcelSheet<see cref="int"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool Import(MessdatenFormatbeschreibung formatBeschreibung,
            string dateipfadOriginal, bool multiFileImport,
            out int anzahlErzeugterDatensaetze, out int anzahlModifizierterDatensaetze,
            out bool dateienMitFehlerhaftenZeilen, out ImportMessdatenRueckmeldung rueckmeldung,
            IMessdatenFactory messdatenFactory, IEvdaniaSystemBase itwhsystem, int selectedExcelSheet = -1)
        {
            // All out parameters are set first, because the method can return false early before
            // any data is read.
            anzahlErzeugterDatensaetze = 0;
            anzahlModifizierterDatensaetze = 0;
            dateienMitFehlerhaftenZeilen = false;
            rueckmeldung = null;
            if (String.IsNullOrWhiteSpace(dateipfadOriginal) || !File.Exists(dateipfadOriginal))
            {
                return false;
            }

            // wenn die Datei eine Excel Datei ist, diese temporär in eine csv-Datei übersetzen
            var dateipfad = dateipfadOriginal;
            bool tempCsvGenerated = false;

            // The extension test ignores case, so ".XLSX" also takes the Excel route; any other
            // file is read directly as delimited text.
            if (dateipfadOriginal.ToLower().EndsWith(".xls") || dateipfadOriginal.ToLower().EndsWith(".xlsx"))
            {
                EvdaniaXLBook book = new EvdaniaXLBook();
                XLStyle textStyle = new XLStyle(book);
                textStyle.Format = "@";

                book.Load(dateipfadOriginal);

                // The book's list separator follows the current culture's list separator, so the
                // CSV export uses the culture's setting.
                book.ListSeparator = Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator;

                // Excel input is rejected without a feedback message when the description names no
                // date column.
                int dateColumnIndex = formatBeschreibung.GetDatumSpaltenIndex(false);

                if (dateColumnIndex < 0)
                {
                    return false;
                }

                // The sheet index is zero-based, but the message reports it one-based together
                // with the sheet count, e.g. index 3 in a 2-sheet book reports "4" and "2".
                if (selectedExcelSheet < 0 || selectedExcelSheet > (book.Sheets.Count - 1))
                {
                    rueckmeldung = new ImportMessdatenRueckmeldung
                    {
                        Message = Resources.MessdatenExcelBlattAuswahlUngueltig,
                        Parameter1 = (selectedExcelSheet + 1).ToString(),
                        Parameter2 = book.Sheets.Count.ToString()
                    };

                    return false;
                }

                // Only the date column of each row is set to the text format "@" and rounded to
                // the nearest second before the sheet is exported.
                for (int j = 0; j < book.Sheets[selectedExcelSheet].Rows.Count; j++)
                {
                    book.Sheets[selectedExcelSheet][j, dateColumnIndex].Style = textStyle;
                    EvdaniaXLBook.AdjustDateTimeValuesToNearestSecond(book.Sheets, selectedExcelSheet, j, dateColumnIndex);
                }

                // The temporary file path replaces dateipfad, and tempCsvGenerated makes sure the
                // finally block deletes only this generated file and never the user's input.
                dateipfad = Path.GetTempFileName();

                book.Sheets[selectedExcelSheet].SaveCsv(dateipfad);
                tempCsvGenerated = true;
            }

            bool fehlerhafterZeilenImport = false;
            int fehlerhaftZeilenZaehler = 0;
            try
            {
                // Values are parsed with the description's decimal separator instead of the
                // current culture's, e.g. a ',' separator reads "3,5" as 3.5.
                NumberFormatInfo numberFormatInfo = new NumberFormatInfo()
                {
                    NumberDecimalSeparator = formatBeschreibung.DecSeperator.ToString()
                };

                // check, ob Dateizugriff möglich, falls nicht "IOException" generieren, da FileHandling ggfs nicht richtig funktioniert.
                try
                {
                    // Opening and closing the file once first means a file that cannot be opened
                    // surfaces as an IOException carrying the path; the outer catch turns it into
                    // a false result.
                    using (FileStream testDateiZugriff = new FileStream(dateipfad, FileMode.Open, FileAccess.Read))
                    {
                    }
                }
                catch (IOException)
                {
                    throw new IOException(dateipfad);
                }

                var df = "";
                using (FileStream fileStream = new FileStream(dateipfad, FileMode.Open, FileAccess.Read))
                {
                    using (StreamReader streamReader = new StreamReader(fileStream))
                    {
                        df = streamReader.ReadToEnd();
                    }
                }

                // Splitting on '\n' leaves a trailing '\r' on each line of CRLF files, which is
                // why the last header cell is trimmed below.
                var zeilen = df.Split('\n').ToArray();

                var zeilenMitSpalten = zeilen.Select((zeile) =>
                {
                    return MessdatenImportHelper.SplitCsvZeileInSpalten(zeile, formatBeschreibung);
                }).ToArray();

                var csvHeader = MessdatenImportHelper.SplitCsvZeileInSpalten(zeilen[formatBeschreibung.HeaderRowLineNumber - 1], formatBeschreibung);
                
                // entferne letztes carriage return aus dem header
                csvHeader[csvHeader.Length - 1] = csvHeader[csvHeader.Length - 1].Trim('\r');

                // If the description has no header names, or its first name is empty, the names
                // are taken from the file's header row.
                if (formatBeschreibung.Header == null || string.IsNullOrEmpty(formatBeschreibung.Header[0]))
                {
                    if (formatBeschreibung.Header == null)
                    {
                        formatBeschreibung.Header = new string[csvHeader.Length];
                    }

                    for (int i = 0; i < formatBeschreibung.Header.Length; i++)
                    {
                        formatBeschreibung.Header[i] = csvHeader[i];
                    }
                }

                // The series columns map each file column index to its series type; date and time
                // columns are left out.
                var zeitreihenSpalten = formatBeschreibung.GetFinaleFormatbeschreibungOhneDatumZeit();
                // sicherstellen, dass die csv Formatbeschreibung die richtigen modifizierten indizes ohne cols type Datum, Zeit, DatumZeit hat
                var zeitreihenIndizes = formatBeschreibung.GetFinaleIndecesOhneDatumZeit();
                int csvColLength = zeitreihenIndizes.Length;
                if (zeilenMitSpalten != null && zeilenMitSpalten.Length > 0)
                {
                    // The header row's cell count minus one limits the series columns, e.g. 4
                    // cells allow at most 3 series; longer descriptions are cut to that count.
                    csvColLength = csvHeader.Length - 1;
                    if (csvColLength < zeitreihenIndizes.Length)
                    {
                        zeitreihenSpalten = zeitreihenSpalten.Take(csvColLength).ToDictionary(k => k.Key, v => v.Value);
                        zeitreihenIndizes = zeitreihenIndizes.Take(csvColLength).ToArray();
                    }
                }

                // One series object is created per series column, and its array position matches
                // that column's position in zeitreihenSpalten.
                IMessdatenDO[] messdaten = new IMessdatenDO[zeitreihenSpalten.Count];

                for (int i = 0; i < messdaten.Length; i++)
                {
                    messdaten[i] = messdatenFactory.CreateNewMessdatenDo();
                    messdaten[i].Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

                    var colIndex = zeitreihenIndizes[i];

                    // A column beyond the header row's width gets no name, type or preparation,
                    // and the merge step later skips series without a name.
                    if (colIndex < csvHeader.Length)
                    {
                        // import Datenreihe den Namen dem Header entsprechend geben
                        var namensSpaltenueberschrift = formatBeschreibung.SpaltenUeberschriftDefinition.GetNameAusSpaltenueberschrift(csvHeader[colIndex]);
                        if (!String.IsNullOrWhiteSpace(namensSpaltenueberschrift))
                        {
                            messdaten[i].Name = namensSpaltenueberschrift;
                        }
                        else
                        {
                            messdaten[i].Name = GetUniqueMessdatenName(itwhsystem);
                        }

                        // If the column type cannot be set as a series type, the series is stored
                        // as Wasserstand instead.
                        var messdatenEnum = zeitreihenSpalten[zeitreihenIndizes[i]];
                        var typ = Enum.GetName(typeof(MessdatenEnums.EMessdatenSpaltenTyp), messdatenEnum);
                        if (!messdaten[i].TrySetEnumZeitreiheTyp(typ))
                        {
                            // bei "Ignorieren" wird Datenreihe einfach immer als Wasserstand gespeichert
                            string typWasserstand = Enum.GetName(typeof(MessdatenEnums.EMessdatenSpaltenTyp), MessdatenEnums.EMessdatenSpaltenTyp.Wasserstand);
                            messdaten[i].TrySetEnumZeitreiheTyp(typWasserstand);
                        }

                        messdaten[i].PrepareAddDatensatz();
                    }
                }

                // StartOfData is used as a zero-based index into the lines, unlike the one-based
                // header line number.
                for (int i = formatBeschreibung.StartOfData; i < zeilenMitSpalten.Length; i++)
                {
                    // Rows too short to reach the date column, or made up only of empty cells, are
                    // skipped without being counted as faulty.
                    if (formatBeschreibung.GetDatumSpaltenIndex(true) >= zeilenMitSpalten[i].Length || String.IsNullOrWhiteSpace(String.Concat(zeilenMitSpalten[i])))
                    {
                        continue;
                    }

                    DateTime datum = new DateTime();
                    // The date is parsed with the current culture; an unreadable date counts every
                    // series column of that row as faulty, e.g. 3 series add 3.
                    if (!DateTime.TryParse(zeilenMitSpalten[i][formatBeschreibung.GetDatumSpaltenIndex(true)], out datum))
                    {
                        fehlerhafterZeilenImport = true;
                        dateienMitFehlerhaftenZeilen = true;
                        fehlerhaftZeilenZaehler = fehlerhaftZeilenZaehler + zeitreihenSpalten.Count;
                        continue;
                    }

                    int messdatenIndex = -1;

                    // messdatenIndex is advanced before any skip, so it stays aligned with the
                    // series array even when a column is skipped.
                    foreach (KeyValuePair<int, MessdatenEnums.EMessdatenSpaltenTyp> param in zeitreihenSpalten)
                    {
                        messdatenIndex++;
                        // A missing cell or a DateTime-typed column sets the warning flag but does
                        // not add to the faulty-value count.
                        if (param.Key >= zeilenMitSpalten[i].Length || param.Value == MessdatenEnums.EMessdatenSpaltenTyp.DatumZeit)
                        {
                            //Falls ein Wert fehlt => Warnung ausgeben!
                            dateienMitFehlerhaftenZeilen = true;
                            continue;
                        }

                        double pegel = -9999;
                        // An unparsable value counts as one faulty value, and only that cell is
                        // dropped; the other columns of the row are still imported.
                        if (!double.TryParse(zeilenMitSpalten[i][param.Key], NumberStyles.Any, numberFormatInfo, out pegel))
                        {
                            fehlerhafterZeilenImport = true;
                            dateienMitFehlerhaftenZeilen = true;
                            fehlerhaftZeilenZaehler++;
                            continue;
                        }

                        messdaten[messdatenIndex].AddDatensatz(datum, pegel);
                    }
                }

                // Merging happens only after the whole file has been parsed, so a read error
                // leaves the existing data unchanged.
                foreach (IMessdatenDO messdatenObjekt in messdaten)
                {
                    // Series are matched by name: an existing series with the same name is updated
                    // entry by entry, and otherwise the series is added as new.
                    if (itwhsystem.GetList<IMessdatenDO>().Any(messdatenObj => messdatenObj.Name == messdatenObjekt.Name))
                    {
                        anzahlModifizierterDatensaetze++;

                        foreach (EvdaniaKeyValuePair<DateTime, double?> datenreihenEintrag in messdatenObjekt.Datenreihe)
                        {
                            // The existing series is looked up again for every entry; for each
                            // timestamp the existing value is overwritten or the new entry is
                            // appended.
                            IMessdatenDO ausDb = itwhsystem.GetList<IMessdatenDO>().Where(mObj => mObj.Name == messdatenObjekt.Name).ToArray()[0];
                            EvdaniaKeyValuePair<DateTime, double?> datumEintrag = ausDb.Datenreihe.FirstOrDefault(x => x.Key == datenreihenEintrag.Key);
                            if (datumEintrag != null)
                            {
                                datumEintrag.Value = datenreihenEintrag.Value;
                            }
                            else
                            {
                                ausDb.Datenreihe.Add(datenreihenEintrag);
                            }
                            // Bounds and sort order are recomputed after every merged entry, so
                            // the existing series stays sorted throughout the loop.
                            ausDb.AktualisiereGrenzen();
                            ausDb.SortDaten();

                        }
                    }
                    else
                    {
                        // Series without a usable name are dropped and not counted as created.
                        if (String.IsNullOrWhiteSpace(messdatenObjekt.Name))
                        {
                            continue;
                        }

                        itwhsystem.TryAddNew(messdatenObjekt);

                        // The created count goes up after TryAddNew no matter what TryAddNew
                        // returns.
                        anzahlErzeugterDatensaetze++;
                        messdatenObjekt.AktualisiereGrenzen();
                        messdatenObjekt.SortDaten();
                    }
                }

                // In a multi-file import no per-file message is built; only
                // dateienMitFehlerhaftenZeilen reports problems to the caller.
                if (!multiFileImport)
                {
                    if (fehlerhafterZeilenImport)
                    {
                        // Parameter1 is the number of series columns read from this file, not the
                        // number created or modified.
                        rueckmeldung = new ImportMessdatenRueckmeldung
                        {
                            Message = Resources.MessdatenImportTeilweiseErfolgreich,
                            Parameter1 = messdaten.Length.ToString(),
                            Parameter2 = fehlerhaftZeilenZaehler.ToString(),
                            MessageTitle = Resources.MessdatenImportTeilweiseErfolgreichTitel
                        };
                    }
                    else
                    {
                        rueckmeldung = new ImportMessdatenRueckmeldung
                        {
                            Message = Resources.MessdatenImportErfolgreich,
                            Parameter1 = messdaten.Length.ToString(),
                            MessageTitle = Resources.MessdatenImportErfolgreichTitel
                        };
                    }
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception during reading or merging ends the import with false; a
                // single-file import also gets a failure message.
                if (!multiFileImport)
                {
                    rueckmeldung = new ImportMessdatenRueckmeldung
                    {
                        Message = Resources.MessdatenImportFehlgeschlagen
                    };
                }

                return false;
            }
            finally
            {
                // Errors while deleting the temporary CSV are swallowed, so cleanup never changes
                // the import's result.
                try
                {
                    if (tempCsvGenerated && File.Exists(dateipfad))
                    {
                        File.Delete(dateipfad);
                    }
                }
                catch { }
            }
        }

        #endregion Public Methods
    }
}
