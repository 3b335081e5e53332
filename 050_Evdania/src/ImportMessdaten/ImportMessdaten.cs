/*
 * Imports time-series columns from a CSV file, or from one Excel worksheet first written out as a
 * temporary CSV, into the system. Import runs four steps in order. CsvEinlesen splits the text
 * into a cell matrix and a header row. ObjekteInitialisieren creates one empty series object per
 * value column. DatenEinlesen parses each data row's timestamp and values into those objects.
 * ZuSystemHinzufuegen merges them by name into existing series or adds them as new ones.
 * ValidateMessdatenNameUndTyp runs apart from Import and records handled column indexes in a
 * caller-owned list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Evdania.Basestructures;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.ImportExport.MessdatenImport;
using Evdania.ImportMessdaten.Properties;
using NodaTime;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;

namespace Evdania.ImportMessdaten;

/// <summary>
/// Imports measurement and rainfall time series from CSV or Excel files into an
/// IEvdaniaSystemBase. It checks names against existing series, converts time zones, and creates
/// new series or merges into existing ones.
/// </summary>
public class ImportMessdaten
{
    /// <summary>
    /// Appends the system's next id to the label, so label L and id 17 give "L_17"; used when a
    /// column header yields no name.
    /// </summary>
    private string GetUniqueNameForType(IEvdaniaSystemBase evdaniaSystem, string Type)
    {
        int k = evdaniaSystem.GetNextId();
        return $"{Type}_{k}";
    }

    /// <summary>
    /// Returns false only when a header equals the name of an existing measurement series of a
    /// different type. It returns true with a question for the user when a same-typed measurement
    /// series or a rain series would be overwritten, and true with null feedback otherwise.
    /// colsIdxChecked is only ever appended to, so a caller reusing the list skips columns already
    /// handled.
    /// </summary>
    public bool ValidateMessdatenNameUndTyp(IEvdaniaSystemBase evdaniaSystem, MessdatenFormatbeschreibung messdatenBeschreibung, out ImportMessdatenRueckmeldung rueckmeldung, ref List<int> colsIdxChecked)
    {
        rueckmeldung = null;

        List<IMessdatenDO> vorhandeneMessdaten = evdaniaSystem.GetList<IMessdatenDO>();
        List<IRegenreiheDO> vorhandeneRegenreihen = evdaniaSystem.GetList<IRegenreiheDO>();
        // With no existing series of either kind, nothing can clash, so every column is marked
        // handled at once.
        if (vorhandeneMessdaten.ToList().Count + vorhandeneRegenreihen.ToList().Count <= 0)
        {
            for (int i = 0; i < messdatenBeschreibung.SpaltenDefinitionen.Length; i++)
            {
                colsIdxChecked.Add(i);
            }

            return true;
        }

        // Each existing measurement series takes at most the first unhandled column whose header
        // equals its name; only columns below both the Header and SpaltenDefinitionen lengths are
        // scanned.
        foreach (IMessdatenDO item in vorhandeneMessdaten)
        {
            string zeitreiheTyp = item.GetZeitreiheTyp();
            int gefundeneSpalte = 0;
            IMessdatenDO messdatenDO = null;
            int spaltenAnzahl = Math.Min(messdatenBeschreibung.Header.Length, messdatenBeschreibung.SpaltenDefinitionen.Length);
            for (int j = 0; j < spaltenAnzahl; j++)
            {
                if (colsIdxChecked.Contains(j))
                {
                    continue;
                }
                // Date, time and ignored columns never name a series, so they are marked handled
                // as they are passed.
                if (messdatenBeschreibung.SpaltenDefinitionen[j].Equals(EMessdatenSpaltenTyp.Ignorieren)
                    || messdatenBeschreibung.SpaltenDefinitionen[j].Equals(EMessdatenSpaltenTyp.DatumZeit)
                    || messdatenBeschreibung.SpaltenDefinitionen[j].Equals(EMessdatenSpaltenTyp.Datum)
                    || messdatenBeschreibung.SpaltenDefinitionen[j].Equals(EMessdatenSpaltenTyp.Zeit))
                {
                    if (!colsIdxChecked.Contains(j))
                    {
                        colsIdxChecked.Add(j);
                    }
                }
                else if (messdatenBeschreibung.Header[j].Equals(item.Name))
                {
                    messdatenDO = item;
                    gefundeneSpalte = j;
                    if (colsIdxChecked.Contains(j))
                    {
                        break;
                    }

                    // Marking the matched column keeps later series in this call, and later calls
                    // with the same list, from matching it again.
                    colsIdxChecked.Add(j);
                    break;
                }
            }

            if (messdatenDO == null)
            {
                continue;
            }

            string typEnumName = string.Empty;
            if (messdatenBeschreibung.SpaltenDefinitionen[gefundeneSpalte].Equals(EMessdatenSpaltenTyp.Ignorieren))
            {
                continue;
            }

            // The column's type name is translated through the existing series into its own type
            // enum name; if that fails or gives an empty name, this series is passed over without
            // feedback.
            string spaltenTypName = Enum.GetName(typeof(EMessdatenSpaltenTyp), messdatenBeschreibung.SpaltenDefinitionen[gefundeneSpalte]);
            if (!item.TryParseTypDisplaynameToTypEnumName(spaltenTypName, out typEnumName) || typEnumName.Equals(string.Empty))
            {
                continue;
            }

            // Same type means the import would overwrite data, so the user is asked and true is
            // returned. A different type under the same name, for example column "P1" typed X
            // against an existing "P1" of type Y, ends in the not-unique message and false.
            if (typEnumName.Equals(zeitreiheTyp))
            {
                rueckmeldung = new ImportMessdatenRueckmeldung
                {
                    MessageTitle = Resources.Messdaten,
                    Message = Resources.MessdatenImportDatenUeberschreiben,
                    Parameter1 = messdatenDO.Name,
                    IsFrageAnAnwender = true
                };
                return true;
            }

            rueckmeldung = new ImportMessdatenRueckmeldung
            {
                MessageTitle = Resources.Messdaten,
                Message = Resources.MessdatenImport_NameNichtEindeutig,
                Parameter1 = messdatenDO.Name,
                IsFrageAnAnwender = false
            };
            return false;
        }

        // Reached only when no measurement series matched, since each match above returns. Only
        // rain-height columns whose header equals a rain series name count, and any such match
        // leads to the overwrite question.
        foreach (IRegenreiheDO regenreihe in vorhandeneRegenreihen)
        {
            IRegenreiheDO regenreiheDO = null;
            int spaltenAnzahl = Math.Min(messdatenBeschreibung.Header.Length, messdatenBeschreibung.SpaltenDefinitionen.Length);
            for (int i = 0; i < spaltenAnzahl; i++)
            {
                if (!colsIdxChecked.Contains(i)
                    && messdatenBeschreibung.SpaltenDefinitionen[i].Equals(EMessdatenSpaltenTyp.Regenhoehe)
                    && messdatenBeschreibung.Header[i].Equals(regenreihe.Name))
                {
                    regenreiheDO = regenreihe;
                    if (colsIdxChecked.Contains(i))
                    {
                        break;
                    }

                    colsIdxChecked.Add(i);
                    break;
                }
            }

            if (regenreiheDO != null)
            {
                rueckmeldung = new ImportMessdatenRueckmeldung
                {
                    MessageTitle = Resources.Messdaten,
                    Message = Resources.MessdatenImportDatenUeberschreiben,
                    Parameter1 = regenreiheDO.Name,
                    IsFrageAnAnwender = true
                };
                return true;
            }
        }

        // No clash was found, so the remaining columns are marked handled and the list ends
        // holding every column index.
        for (int i = 0; i < messdatenBeschreibung.SpaltenDefinitionen.Length; i++)
        {
            if (!colsIdxChecked.Contains(i))
            {
                colsIdxChecked.Add(i);
            }
        }

        return true;
    }

    /// <summary>
    /// Returns true on success and reports the number of new and merged series through the out
    /// counts. selectedExcelSheet is a zero-based sheet index; its default of -1 is rejected for
    /// Excel files. Failure messages are set only when multiFileImport is false, except for an
    /// invalid sheet, which ExcelDateiEinlesen reports either way.
    /// </summary>
    public bool Import(
        MessdatenFormatbeschreibung formatBeschreibung,
        string dateipfadOriginal,
        bool multiFileImport,
        DateTimeZone zielZeitbezugssystem,
        out int anzahlErzeugterDatensaetze,
        out int anzahlModifizierterDatensaetze,
        out bool dateienMitFehlerhaftenZeilen,
        out ImportMessdatenRueckmeldung rueckmeldung,
        IMessdatenFactory messdatenFactory,
        IEvdaniaSystemBase itwhsystem,
        int selectedExcelSheet = -1)
    {
        anzahlErzeugterDatensaetze = 0;
        anzahlModifizierterDatensaetze = 0;
        dateienMitFehlerhaftenZeilen = false;
        rueckmeldung = null;
        HashSet<int> listZeilenFehler = new HashSet<int>();
        if (string.IsNullOrWhiteSpace(dateipfadOriginal) || !File.Exists(dateipfadOriginal))
        {
            return false;
        }

        string dateipfad;
        bool dateipfadTemporaer;
        try
        {
            // For non-Excel files the original path comes back unchanged; for Excel files a
            // temporary CSV path comes back with dateipfadTemporaer set.
            if (!ExcelDateiEinlesen(formatBeschreibung, dateipfadOriginal, selectedExcelSheet, out dateipfad, out dateipfadTemporaer, out rueckmeldung))
            {
                return false;
            }
        }
        catch
        {
            // Exceptions while opening or converting the workbook become a plain false. In
            // multi-file mode no message is set.
            if (!multiFileImport)
            {
                rueckmeldung = new ImportMessdatenRueckmeldung
                {
                    Message = Resources.MessdatenImportFehlgeschlagen
                };
            }

            return false;
        }

        // flag becomes true when at least one value or timestamp could not be read, and num counts
        // the values that were lost.
        bool flag = false;
        int num = 0;
        try
        {
            // CsvEinlesen must run first because it may fill formatBeschreibung.Header and
            // supplies the header row that ObjekteInitialisieren uses for naming and for capping
            // the value columns.
            CsvEinlesen(dateipfad, formatBeschreibung, out string[][] csvMatrix, out string[] kopfzeilenArr);
            ObjekteInitialisieren(formatBeschreibung, csvMatrix, kopfzeilenArr, itwhsystem, messdatenFactory, out Dictionary<int, EMessdatenSpaltenTyp> formatBeschreibungFinal, out IMessdatenDO[] messdatenDOs, out IRegenreiheDO[] regenreiheDOs);
            DatenEinlesen(formatBeschreibung, csvMatrix, formatBeschreibungFinal, messdatenDOs, regenreiheDOs, zielZeitbezugssystem, out flag, out dateienMitFehlerhaftenZeilen, out num, out listZeilenFehler);
            // Series are merged or added here, before any feedback is built. If this step throws
            // partway, series already added stay in the system while Import returns false.
            ZuSystemHinzufuegen(itwhsystem, messdatenDOs, regenreiheDOs, ref anzahlModifizierterDatensaetze, ref anzahlErzeugterDatensaetze);
            if (!multiFileImport)
            {
                // The partial-success message carries the row numbers of failing rows as one-based
                // indexes into the matrix, and the count of unread values.
                if (flag)
                {
                    rueckmeldung = new ImportMessdatenRueckmeldung
                    {
                        Message = Resources.MessdatenImportTeilweiseErfolgreich,
                        Parameter1 = messdatenDOs.Length.ToString(),
                        Parameter2 = regenreiheDOs.Length.ToString(),
                        Parameter3 = num.ToString(),
                        FehlerZeilen = listZeilenFehler,
                        MessageTitle = Resources.MessdatenImportTeilweiseErfolgreichTitel
                    };
                }
                else
                {
                    rueckmeldung = new ImportMessdatenRueckmeldung
                    {
                        Message = Resources.MessdatenImportErfolgreich,
                        Parameter1 = messdatenDOs.Length.ToString(),
                        Parameter2 = regenreiheDOs.Length.ToString(),
                        MessageTitle = Resources.MessdatenImportErfolgreichTitel
                    };
                }
            }

            return true;
        }
        catch
        {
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
            // Runs on success and on failure, so the temporary CSV never outlives the call.
            // Deletion errors are swallowed so they cannot change the result.
            try
            {
                if (dateipfadTemporaer && File.Exists(dateipfad))
                {
                    File.Delete(dateipfad);
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Only paths ending in .xls or .xlsx, in any letter case, are converted; every other path
    /// passes through with true. For a workbook, a missing date column gives false with no
    /// feedback. A sheet index outside the workbook gives feedback; for example, index 3 in a
    /// three-sheet workbook reports "4" and "3".
    /// </summary>
    private bool ExcelDateiEinlesen(MessdatenFormatbeschreibung formatBeschreibung, string dateipfadOriginal, int selectedExcelSheet, out string dateipfad, out bool dateipfadTemporaer, out ImportMessdatenRueckmeldung rueckmeldung)
    {
        dateipfad = dateipfadOriginal;
        dateipfadTemporaer = false;
        rueckmeldung = null;
        if (dateipfadOriginal.ToLower().EndsWith(".xls") || dateipfadOriginal.ToLower().EndsWith(".xlsx"))
        {
            using (Syncfusion.XlsIO.ExcelEngine excelEngine = new Syncfusion.XlsIO.ExcelEngine())
            {
                Syncfusion.XlsIO.IWorkbook workbook = excelEngine.Excel.Workbooks.Open(dateipfadOriginal);
                int datumSpaltenIndex = formatBeschreibung.GetDatumSpaltenIndex(false);
                if (datumSpaltenIndex < 0)
                {
                    return false;
                }

                if (selectedExcelSheet < 0 || selectedExcelSheet > workbook.Worksheets.Count - 1)
                {
                    rueckmeldung = new ImportMessdatenRueckmeldung
                    {
                        Message = Resources.MessdatenExcelBlattAuswahlUngueltig,
                        Parameter1 = (selectedExcelSheet + 1).ToString(),
                        Parameter2 = workbook.Worksheets.Count.ToString()
                    };
                    return false;
                }

                Syncfusion.XlsIO.IWorksheet worksheet = workbook.Worksheets[selectedExcelSheet];
                // Worksheet rows and columns are one-based, hence the loop from 1 to LastRow and
                // the date column index plus one.
                for (int i = 1; i <= worksheet.UsedRange.LastRow; i++)
                {
                    EvdaniaXLBook.AdjustDateTimeValuesToNearestSecond(worksheet, i, datumSpaltenIndex + 1);
                }

                dateipfad = Path.GetTempFileName();
                // Cells are joined with the first character of the current culture's list
                // separator, for example ';' under a German culture and ',' under en-US.
                File.WriteAllLines(dateipfad, MessdatenExcelHandling.GetWorksheetCsvLines(worksheet, System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0]));
                dateipfadTemporaer = true;
            }
        }

        return true;
    }

    private void CsvEinlesen(string dateipfad, MessdatenFormatbeschreibung formatBeschreibung, out string[][] csvMatrix, out string[] kopfzeilenArr)
    {
        // Opening and closing the file once turns an IOException, for example a lock held by
        // another process, into one carrying the path as its message. Import catches it and
        // reports failure.
        try
        {
            using (new FileStream(dateipfad, FileMode.Open, FileAccess.Read))
            {
            }
        }
        catch (IOException)
        {
            throw new IOException(dateipfad);
        }

        string text = "";
        using (FileStream fileStream = new FileStream(dateipfad, FileMode.Open, FileAccess.Read))
        {
            using (StreamReader streamReader = new StreamReader(fileStream))
            {
                text = streamReader.ReadToEnd();
            }
        }

        // Splitting on '\n' alone leaves a trailing '\r' on lines from CRLF files. Only the
        // header's last cell is trimmed below; data cells keep it, and NumberStyles.Any accepts it
        // as trailing white space when parsing.
        string[] csvLines = text.Split('\n').ToArray();
        csvMatrix = (from zeile in csvLines
            select MessdatenImportHelper.SplitCsvZeileInSpalten(zeile, formatBeschreibung)).ToArray();
        // HeaderRowLineNumber is one-based, so 1 selects csvLines[0].
        kopfzeilenArr = MessdatenImportHelper.SplitCsvZeileInSpalten(csvLines[formatBeschreibung.HeaderRowLineNumber - 1], formatBeschreibung);
        kopfzeilenArr[kopfzeilenArr.Length - 1] = kopfzeilenArr[^1].Trim('\r');
        // The header is taken from the file only when none is given or its first entry is empty; a
        // newly created array is sized to the header row.
        if (formatBeschreibung.Header == null || string.IsNullOrEmpty(formatBeschreibung.Header[0]))
        {
            formatBeschreibung.Header ??= new string[kopfzeilenArr.Length];
            for (int i = 0; i < formatBeschreibung.Header.Length; i++)
            {
                formatBeschreibung.Header[i] = kopfzeilenArr[i];
            }
        }
    }

    /// <summary>
    /// Creates one empty series object per value column: rain-height columns become rain series and
    /// every other type becomes a measurement series. Objects are stored in column order, which
    /// DatenEinlesen relies on to map cells to objects. Names come from the header through
    /// SpaltenUeberschriftDefinition or, when that yields nothing, from GetUniqueNameForType.
    /// </summary>
    private void ObjekteInitialisieren(MessdatenFormatbeschreibung formatBeschreibung, string[][] csvMatrix, string[] kopfzeilenArr, IEvdaniaSystemBase itwhsystem, IMessdatenFactory messdatenFactory, out Dictionary<int, EMessdatenSpaltenTyp> formatBeschreibungFinal, out IMessdatenDO[] messdatenDOs, out IRegenreiheDO[] regenreiheDOs)
    {
        formatBeschreibungFinal = formatBeschreibung.GetFinaleFormatbeschreibungOhneDatumZeit();
        int[] werteSpalten = formatBeschreibung.GetFinaleIndecesOhneDatumZeit();
        int maxWerteSpalten = werteSpalten.Length;
        if (csvMatrix != null && csvMatrix.Length != 0)
        {
            // The value columns are capped at the header row's column count minus one. For
            // example, a header row with 4 cells allows at most 3 value columns, and surplus
            // definitions are dropped.
            maxWerteSpalten = kopfzeilenArr.Length - 1;
            if (maxWerteSpalten < werteSpalten.Length)
            {
                formatBeschreibungFinal = formatBeschreibungFinal.Take(maxWerteSpalten).ToDictionary((KeyValuePair<int, EMessdatenSpaltenTyp> k) => k.Key, (KeyValuePair<int, EMessdatenSpaltenTyp> v) => v.Value);
                werteSpalten = werteSpalten.Take(maxWerteSpalten).ToArray();
            }
        }

        // The two arrays together hold exactly formatBeschreibungFinal.Count slots, split by
        // column type.
        int anzahlRegenreihen = formatBeschreibungFinal.Count((KeyValuePair<int, EMessdatenSpaltenTyp> data) => data.Value == EMessdatenSpaltenTyp.Regenhoehe);
        regenreiheDOs = new IRegenreiheDO[anzahlRegenreihen];
        messdatenDOs = new IMessdatenDO[formatBeschreibungFinal.Count - anzahlRegenreihen];
        int messdatenIndex = 0;
        int regenreiheIndex = 0;
        for (int i = 0; i < werteSpalten.Length; i++)
        {
            int spaltenIndex = werteSpalten[i];
            EMessdatenSpaltenTyp eMessdatenSpaltenTyp = formatBeschreibungFinal[spaltenIndex];
            if (eMessdatenSpaltenTyp == EMessdatenSpaltenTyp.Regenhoehe)
            {
                // This guard keeps the index inside the array if werteSpalten lists more columns
                // of a kind than the dictionary counted.
                if (regenreiheIndex >= regenreiheDOs.Length)
                {
                    continue;
                }

                regenreiheDOs[regenreiheIndex] = messdatenFactory.CreateNewRegenreiheDO();
                regenreiheDOs[regenreiheIndex].Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                // A value column lying past the header row gets an object with an empty list but
                // no name. PrepareAddDatensatz is not called on it, and it is never added as a new
                // series.
                if (spaltenIndex >= kopfzeilenArr.Length)
                {
                    regenreiheIndex++;
                    continue;
                }

                string nameAusSpaltenueberschrift = formatBeschreibung.SpaltenUeberschriftDefinition.GetNameAusSpaltenueberschrift(kopfzeilenArr[spaltenIndex]);
                if (!string.IsNullOrWhiteSpace(nameAusSpaltenueberschrift))
                {
                    regenreiheDOs[regenreiheIndex].Name = nameAusSpaltenueberschrift;
                }
                else
                {
                    regenreiheDOs[regenreiheIndex].Name = GetUniqueNameForType(itwhsystem, Resources.Regenreihe);
                }

                regenreiheDOs[regenreiheIndex].PrepareAddDatensatz();
                regenreiheIndex++;
            }
            else
            {
                if (messdatenIndex >= messdatenDOs.Length)
                {
                    continue;
                }

                messdatenDOs[messdatenIndex] = messdatenFactory.CreateNewMessdatenDo();
                messdatenDOs[messdatenIndex].Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                if (spaltenIndex >= kopfzeilenArr.Length)
                {
                    messdatenIndex++;
                    continue;
                }

                string nameAusSpaltenueberschrift = formatBeschreibung.SpaltenUeberschriftDefinition.GetNameAusSpaltenueberschrift(kopfzeilenArr[spaltenIndex]);
                if (!string.IsNullOrWhiteSpace(nameAusSpaltenueberschrift))
                {
                    messdatenDOs[messdatenIndex].Name = nameAusSpaltenueberschrift;
                }
                else
                {
                    messdatenDOs[messdatenIndex].Name = GetUniqueNameForType(itwhsystem, Resources.Messdaten);
                }

                // A column type the series does not know falls back to the water-level type.
                if (!messdatenDOs[messdatenIndex].TrySetEnumZeitreiheTyp(Enum.GetName(typeof(EMessdatenSpaltenTyp), eMessdatenSpaltenTyp)))
                {
                    string text = Enum.GetName(typeof(EMessdatenSpaltenTyp), EMessdatenSpaltenTyp.Wasserstand);
                    messdatenDOs[messdatenIndex].TrySetEnumZeitreiheTyp(text);
                }

                messdatenDOs[messdatenIndex].PrepareAddDatensatz();
                messdatenIndex++;
            }
        }
    }

    /// <summary>
    /// Reads rows from StartOfData, a zero-based index into the matrix. Rows too short to hold the
    /// date cell, and fully blank rows, are skipped without counting. Timestamps are parsed with
    /// the current culture. Failing rows are recorded as i + 1.
    /// </summary>
    private void DatenEinlesen(MessdatenFormatbeschreibung formatBeschreibung, string[][] csvMatrix, Dictionary<int, EMessdatenSpaltenTyp> formatBeschreibungFinal, IMessdatenDO[] messdatenDOs, IRegenreiheDO[] regenreiheDOs, DateTimeZone zielZeitbezugssystem, out bool min1WertNichtEinlesbar, out bool dateienMitFehlerhaftenZeilen, out int anzahlNichtEingeleseneWerte, out HashSet<int> listZeilenFehler)
    {
        min1WertNichtEinlesbar = false;
        dateienMitFehlerhaftenZeilen = false;
        anzahlNichtEingeleseneWerte = 0;
        listZeilenFehler = new HashSet<int>();
        // An unknown time zone id falls back to UTC.
        DateTimeZone dateTimeZone = DateTimeZoneProviders.Tzdb.GetZoneOrNull(formatBeschreibung.TimeZone) ?? DateTimeZone.Utc;
        // Only the decimal separator comes from the format, so with ',' a cell "3,5" parses as
        // 3.5.
        NumberFormatInfo provider = new NumberFormatInfo
        {
            NumberDecimalSeparator = formatBeschreibung.DecSeperator.ToString()
        };
        for (int i = formatBeschreibung.StartOfData; i < csvMatrix.Length; i++)
        {
            if (formatBeschreibung.GetDatumSpaltenIndex(true) >= csvMatrix[i].Length || string.IsNullOrWhiteSpace(string.Join("", csvMatrix[i])))
            {
                continue;
            }

            if (!DateTime.TryParse(csvMatrix[i][formatBeschreibung.GetDatumSpaltenIndex(true)], out var zeitpunkt))
            {
                min1WertNichtEinlesbar = true;
                dateienMitFehlerhaftenZeilen = true;
                // An unreadable timestamp loses every value column in the row; with three value
                // columns, three are added to the count.
                anzahlNichtEingeleseneWerte += formatBeschreibungFinal.Count;
                if (!listZeilenFehler.Contains(i + 1))
                {
                    listZeilenFehler.Add(i + 1);
                }

                continue;
            }

            // Without a target zone, timestamps are kept exactly as written in the file.
            if (zielZeitbezugssystem != null)
            {
                zeitpunkt = ConvertTimeZone(zeitpunkt, dateTimeZone, zielZeitbezugssystem);
            }

            // Both indexes start at -1 and step before use, so the n-th rain column in dictionary
            // order writes to regenreiheDOs[n-1]. This relies on the dictionary order matching the
            // order ObjekteInitialisieren filled the arrays in.
            int messdatenIndex = -1;
            int regenreiheIndex = -1;
            {
                foreach (KeyValuePair<int, EMessdatenSpaltenTyp> formBesch in formatBeschreibungFinal)
                {
                    bool istRegenhoehe = formBesch.Value == EMessdatenSpaltenTyp.Regenhoehe;
                    if (istRegenhoehe)
                    {
                        regenreiheIndex++;
                    }
                    else
                    {
                        messdatenIndex++;
                    }

                    // A missing cell marks the file as faulty but is neither counted as unread nor
                    // recorded as a failing row. Date-time entries are skipped silently.
                    if (formBesch.Key >= csvMatrix[i].Length || formBesch.Value == EMessdatenSpaltenTyp.DatumZeit)
                    {
                        if (formBesch.Value != EMessdatenSpaltenTyp.DatumZeit)
                        {
                            dateienMitFehlerhaftenZeilen = true;
                        }
                    }
                    else if (double.TryParse(csvMatrix[i][formBesch.Key], NumberStyles.Any, provider, out var wert))
                    {
                        if (istRegenhoehe)
                        {
                            regenreiheDOs[regenreiheIndex].AddDatensatz(zeitpunkt, wert);
                        }
                        else
                        {
                            messdatenDOs[messdatenIndex].AddDatensatz(zeitpunkt, wert);
                        }
                    }
                    else
                    {
                        // An unparsable cell costs one value, and its row is recorded once even if
                        // several cells fail.
                        min1WertNichtEinlesbar = true;
                        dateienMitFehlerhaftenZeilen = true;
                        anzahlNichtEingeleseneWerte++;
                        if (!listZeilenFehler.Contains(i + 1))
                        {
                            listZeilenFehler.Add(i + 1);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Treats the DateTime's clock value as local time in the source zone and ignores its Kind.
    /// Under NodaTime's lenient resolver, a time in a spring-forward gap moves forward by the gap
    /// length and an ambiguous fall-back time takes the earlier offset. For example, 10:00 in
    /// winter Europe/Berlin becomes 09:00 in UTC. The result has Kind Unspecified.
    /// </summary>
    private DateTime ConvertTimeZone(DateTime datumZeit, DateTimeZone fromTimeZone, DateTimeZone toTimeZone)
    {
        LocalDateTime localDateTime = LocalDateTime.FromDateTime(datumZeit);
        ZonedDateTime value = fromTimeZone.AtLeniently(localDateTime);
        return value.WithZone(toTimeZone).ToDateTimeUnspecified();
    }

    /// <summary>
    /// Matches imported series to existing ones by exact name. For a match, each imported point
    /// overwrites the value at the same timestamp or is appended, and bounds and sort order are
    /// refreshed after every point. The modified count rises once per series. Series with no match
    /// are added only if they have a non-blank name, and the created count rises after TryAddNew
    /// whatever it returns.
    /// </summary>
    private void ZuSystemHinzufuegen(IEvdaniaSystemBase itwhsystem, IMessdatenDO[] messdatenDOs, IRegenreiheDO[] regenreiheDOs, ref int anzahlModifizierterDatensaetze, ref int anzahlErzeugterDatensaetze)
    {
        foreach (IMessdatenDO messdatenObjekt in messdatenDOs)
        {
            if (itwhsystem.GetList<IMessdatenDO>().Any((IMessdatenDO messdatenObj) => messdatenObj.Name == messdatenObjekt.Name))
            {
                anzahlModifizierterDatensaetze++;
                {
                    foreach (EvdaniaKeyValuePair<DateTime, double?> datenreihenEintrag in messdatenObjekt.Datenreihe)
                    {
                        // The existing series is looked up again for every point, and the first
                        // one with the name is used.
                        IMessdatenDO messdatenDO = itwhsystem.GetList<IMessdatenDO>().Where((IMessdatenDO mObj) => mObj.Name == messdatenObjekt.Name)
                            .ToArray()[0];
                        EvdaniaKeyValuePair<DateTime, double?> vorhandenerEintrag = messdatenDO.Datenreihe.FirstOrDefault((EvdaniaKeyValuePair<DateTime, double?> x) => x.Key == datenreihenEintrag.Key);
                        if (vorhandenerEintrag != null)
                        {
                            vorhandenerEintrag.Value = datenreihenEintrag.Value;
                        }
                        else
                        {
                            messdatenDO.Datenreihe.Add(datenreihenEintrag);
                        }

                        messdatenDO.AktualisiereGrenzen();
                        messdatenDO.SortDaten();
                    }

                    continue;
                }
            }

            if (!string.IsNullOrWhiteSpace(messdatenObjekt.Name))
            {
                itwhsystem.TryAddNew(messdatenObjekt);
                anzahlErzeugterDatensaetze++;
                messdatenObjekt.AktualisiereGrenzen();
                messdatenObjekt.SortDaten();
            }
        }

        foreach (IRegenreiheDO regenreihe in regenreiheDOs)
        {
            // Interval width is the minutes between the first two imported timestamps; for
            // example, 00:00 and 00:05 give 5. It is set on the imported object only, which is
            // discarded when the data is merged into an existing rain series.
            if (regenreihe.Datenreihe.Count > 1)
            {
                regenreihe.Intervallbreite = (int)(regenreihe.Datenreihe[1].Key - regenreihe.Datenreihe[0].Key).TotalMinutes;
            }

            if (itwhsystem.GetList<IRegenreiheDO>().Any((IRegenreiheDO existingRegenreihe) => existingRegenreihe.Name == regenreihe.Name))
            {
                anzahlModifizierterDatensaetze++;
                {
                    foreach (EvdaniaKeyValuePair<DateTime, double?> datenreihenEintrag in regenreihe.Datenreihe)
                    {
                        IRegenreiheDO regenreiheDO = itwhsystem.GetList<IRegenreiheDO>().Where((IRegenreiheDO bestehendeRegenreihe) => bestehendeRegenreihe.Name == regenreihe.Name)
                            .ToArray()[0];
                        EvdaniaKeyValuePair<DateTime, double?> vorhandenerEintrag = regenreiheDO.Datenreihe.FirstOrDefault((EvdaniaKeyValuePair<DateTime, double?> x) => x.Key == datenreihenEintrag.Key);
                        if (vorhandenerEintrag != null)
                        {
                            vorhandenerEintrag.Value = datenreihenEintrag.Value;
                        }
                        else
                        {
                            regenreiheDO.Datenreihe.Add(datenreihenEintrag);
                        }

                        regenreiheDO.AktualisiereGrenzen();
                        regenreiheDO.SortDaten();
                    }

                    continue;
                }
            }

            // As with measurement series, a rain series without a name is neither merged by a name
            // match nor added.
            if (!string.IsNullOrWhiteSpace(regenreihe.Name))
            {
                itwhsystem.TryAddNew(regenreihe);
                anzahlErzeugterDatensaetze++;
                regenreihe.AktualisiereGrenzen();
                regenreihe.SortDaten();
            }
        }
    }
}
