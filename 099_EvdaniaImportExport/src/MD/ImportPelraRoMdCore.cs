/*
 * Imports rain series from a fixed-column text format, read either from a file path or from a
 * caller's stream. The first header line holds the station code, name, coordinates, coordinate
 * system and height. The second holds the interval width, a power-of-ten exponent, a start date
 * and the number of comment lines that follow. Each data line then has a date, a time and a
 * one-character marker that decides how its values expand into time steps. CanImportFile checks
 * the whole file without storing anything and resets the shared reader; ReadFile then reuses that
 * reader, fills the series and closes it.
 */
using Evdania.Basestructures;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Evdania.ImportExport.MD
{
    public class ImportPelraRoMdCore : ImportBaseCore, IRegenImporter, IDisposable
    {
        /// <summary>
        /// Shared by all methods. CanImportFile leaves it reset for ReadFile, while the name
        /// getters replace it and leave it null, so a ReadFile call after a name lookup opens a
        /// fresh reader.
        /// </summary>
        private FortranReaderMitException m_datei;
        /// <summary>
        /// When set, every reader is built on this stream and m_dateiname is not used.
        /// </summary>
        private Stream m_Stream;

        public ImportPelraRoMdCore(string datei)
        {
            m_dateiname = datei;
            // Registers the legacy code-page encodings with .NET so that readers can be created
            // with encodings such as Windows-1252.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        public ImportPelraRoMdCore(Stream stream)
        {
            m_Stream = stream;
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        private Encoding GetEncoding(string filePath)
        {
            return EncodingDetector.GetEncoding(filePath);
        }

        private Encoding GetEncoding(Stream stream)
        {
            return EncodingDetector.GetEncoding(stream);
        }

        /// <summary>
        /// When false, values of zero or below are dropped and "N" lines add nothing; when true
        /// they are stored as well.
        /// </summary>
        public bool Import0
        {
            get;
            set;
        }

        /// <summary>
        /// Set from the first five columns, trimmed by CanImportFile and trimmed and upper-cased by
        /// ReadFile.
        /// </summary>
        public string Station { get; private set; }

        public bool CanImportFile(RegenreiheAdapter regen, out string strMessage)
        {
            return CanImportFile(regen, out strMessage, out DateTime dt1, out DateTime dt2);
        }

        /// <summary>
        /// Dry run over the layout ReadFile expects. It returns false with a message for the first
        /// problem found, and on success reports the first start and last end covered; nothing is
        /// added to regen.
        /// </summary>
        public bool CanImportFile(RegenreiheAdapter regen, out string strMessage, out DateTime dtBegOut, out DateTime dtEndOut)
        {
            strMessage = "";
            dtBegOut = DateTime.MinValue;
            dtEndOut = DateTime.MinValue;
            int intervalle = 0;

            try
            {
                if (m_Stream != null)
                {
                    m_datei = new FortranReaderMitException(m_Stream, GetEncoding(m_Stream));
                }
                else
                {
                    // Only the file path goes through the base class's CheckFile; a stream is used
                    // as given.
                    if (!CheckFile(out strMessage))
                    {
                        return false;
                    }
                    m_datei = new FortranReaderMitException(m_dateiname, GetEncoding(m_dateiname));
                }
                if (m_datei == null)
                {
                    strMessage = string.Format(Resources.KannDateiNichtLesen, m_dateiname);
                    return false;
                }
                strMessage = string.Empty;

                // Station codes are compared ignoring case, and only when the series already has a
                // station.
                string stationTmp = m_datei.A(5).Trim();
                if (regen != null && !string.IsNullOrEmpty(regen.Station) && string.Compare(stationTmp, regen.Station, true) != 0)
                {
                    strMessage = string.Format(Resources.ImportMDStationFile, stationTmp, regen.Station);
                    return false;
                }

                Station = stationTmp;
                m_datei.NextLine();

                // Second header line: a 5-column label and 15 more columns precede the interval
                // width in columns 21 to 25.
                m_datei.A(5);
                m_datei.X(15);
                int intervallbreite = m_datei.I(5);

                if (!Intervallzulaessig(intervallbreite))
                {
                    strMessage = string.Format(Resources.MdImportIntervallBreiteUnzulaessig, intervallbreite);
                    return false;
                }

                // A series that already holds values only accepts data with its own width; an
                // empty series takes any allowed width.
                if (regen != null && Math.Abs(regen.Intervallbreite) > 0 && regen.Niederschlag != null && regen.Niederschlag.Count > 0)
                {
                    if (intervallbreite != regen.Intervallbreite)
                    {
                        strMessage = string.Format(Resources.MdImportUnterschiedlIntervall, intervallbreite);
                        return false;
                    }
                }

                // Values per data line for this width, for example 12 for 60 minutes.
                int anzahlIntervalle = BerechneAnzahlIntervalle(intervallbreite);

                // Skips the exponent, a 14-column field and the 14-column start date and time, the
                // same columns ReadFile parses, to reach the comment count.
                m_datei.X(5);
                m_datei.X(14);
                m_datei.X(14);
                int kommentaranzahl = m_datei.I(5);
                m_datei.NextLine();

                // At most nine comment lines may follow the second header line, and a negative
                // count is rejected too.
                if (kommentaranzahl > 9)
                {
                    strMessage = string.Format(Resources.Max9Kommentare, kommentaranzahl);
                    return false;
                }

                if (kommentaranzahl < 0)
                {
                    strMessage = Resources.KommentarAnzahl;
                    return false;
                }

                m_datei.MoveLines(kommentaranzahl);

                DateTime dtBegin = DateTime.MinValue;
                DateTime dtEnde = DateTime.MinValue;
                DateTime dtLast = DateTime.MinValue;
                // Values in one day, for example 1440 / 5 = 288; every allowed width divides 1440
                // exactly.
                int anzRecords = 1440 / intervallbreite;

                string message = null;

                while (!m_datei.EOF)
                {
                    // Lines with fewer than two non-blank characters are skipped, so trailing
                    // empty lines do not fail the check.
                    if (m_datei.CurrentLine.Trim().Length < 2)
                    {
                        m_datei.NextLine();
                        continue;
                    }

                    // Data lines: columns 1-5 are skipped, columns 6-19 hold DDMMYYYYhhmmss,
                    // column 20 holds the marker, and values start at column 21.
                    m_datei.X(5);
                    int tag = m_datei.I(2);
                    int monat = m_datei.I(2);
                    int jahr = m_datei.I(4);
                    int stunde = m_datei.I(2);
                    int minute = m_datei.I(2);
                    int sekunde = m_datei.I(2);

                    string kenner = m_datei.A(1);

                    // Every line except "E" must carry a real date and an allowed start time;
                    // seconds are read but left out of the time.
                    if (kenner != "E")
                    {
                        try
                        {
                            // The first such line fixes the reported start.
                            if (dtBegin == DateTime.MinValue)
                            {
                                dtBegin = new DateTime(jahr, monat, tag, stunde, minute, 0);
                            }
                            dtEnde = new DateTime(jahr, monat, tag, stunde, minute, 0);
                        }
                        catch
                        {
                            strMessage = string.Format(Resources.RegendateiDatumUhrZeitUngueltig, m_datei.CurrentRow);
                            return false;
                        }

                        // The helper's own text is discarded; the message used here carries the
                        // time and row instead.
                        if (!MdImportExportHelper.CheckTimeMoeglichK(intervallbreite, dtEnde, out message))
                        {
                            strMessage = string.Format(Resources.RegendateiZeitwertNichtMoeglich, dtEnde, m_datei.CurrentRow);
                            return false;
                        }
                    }

                    // Markers not listed below pass after the date and start-time checks, without
                    // moving dtLast.
                    switch (kenner)
                    {
                        // With daily width, a blank-marker line covers a ten-day block. Days 1 and
                        // 11 give 10 values and day 21 gives the rest of the month, for example 28
                        // - 20 = 8 in a non-leap February.
                        case " ":
                            if (intervallbreite == 1440)
                            {
                                switch (tag)
                                {
                                    case 1:
                                    case 11:
                                        intervalle = 10;
                                        break;
                                    case 21:
                                        intervalle = DaysInMonth(monat, jahr) - 20;
                                        break;
                                    default:
                                        strMessage = string.Format(Resources.RegendateiTageswertNichtMoeglich, m_datei.CurrentRow);
                                        return false;
                                }
                                if (stunde != 0 || minute != 0 || sekunde != 0)
                                {
                                    strMessage = Resources.RegendateiNundAUhrzeitNicht00_00Uhr;
                                    return false;
                                }
                            }
                            else
                            {
                                intervalle = anzahlIntervalle;
                            }

                            // Advances dtEnde to the line's last value, which takes intervalle - 1
                            // steps. For width 60 with 12 values starting at 00:00, the line ends
                            // at 11:00.
                            for (int j = 0; j < intervalle; j++)
                            {
                                if (j > 0)
                                {
                                    dtEnde = dtEnde.AddMinutes(intervallbreite);
                                }
                            }

                            // A line is accepted only when its last time lies after the previous
                            // line's last time.
                            if (dtEnde <= dtLast)
                            {
                                strMessage = string.Format(Resources.RegendateiFalscheChronReihenfolge, m_datei.CurrentRow);
                                return false;
                            }

                            dtLast = dtEnde;
                            break;
                        // Not allowed with daily width; otherwise advanced like a non-daily
                        // blank-marker line.
                        case "S":
                            if (intervallbreite == 1440)
                            {
                                strMessage = Resources.TageswerteS;
                                return false;
                            }

                            for (int j = 0; j < anzahlIntervalle - 1; j++)
                            {
                                dtEnde = dtEnde.AddMinutes(intervallbreite);
                            }

                            if (dtEnde <= dtLast)
                            {
                                strMessage = string.Format(Resources.RegendateiFalscheChronReihenfolge, m_datei.CurrentRow);
                                return false;
                            }

                            dtLast = dtEnde;
                            break;
                        // Lines marked "M" are rejected whatever the width.
                        case "M":
                            strMessage = Resources.RegendateiMittelwertNichtGueltig;
                            return false;
                        // Same checks as "S", and it reuses the "S" message for daily width.
                        case "K":
                            if (intervallbreite == 1440)
                            {
                                strMessage = Resources.TageswerteS;
                                return false;
                            }

                            for (int j = 0; j < anzahlIntervalle - 1; j++)
                            {
                                dtEnde = dtEnde.AddMinutes(intervallbreite);
                            }

                            if (dtEnde <= dtLast)
                            {
                                strMessage = string.Format(Resources.RegendateiFalscheChronReihenfolge, m_datei.CurrentRow);
                                return false;
                            }

                            dtLast = dtEnde;
                            break;
                        // Whole-day lines must start at 00:00:00 and end at the day's last step,
                        // for example 287 steps of 5 minutes ending at 23:55. Order is checked
                        // both before and after advancing.
                        case "A":
                        case "N":
                            if (intervallbreite == 1440)
                            {
                                strMessage = Resources.TageswerteS;
                                return false;
                            }

                            if (stunde != 0 || minute != 0 || sekunde != 0)
                            {
                                strMessage = Resources.RegendateiNundAUhrzeitNicht00_00Uhr;
                                return false;
                            }

                            if (dtEnde <= dtLast)
                            {
                                strMessage = string.Format(Resources.RegendateiFalscheChronReihenfolge, m_datei.CurrentRow);
                                return false;
                            }

                            for (int j = 1; j < anzRecords; j++)
                            {
                                dtEnde = dtEnde.AddMinutes(intervallbreite);
                            }

                            if (dtEnde <= dtLast)
                            {
                                strMessage = string.Format(Resources.RegendateiFalscheChronReihenfolge, m_datei.CurrentRow);
                                return false;
                            }

                            dtLast = dtEnde;
                            break;
                        case "E":
                            try
                            {
                                // Jumping the stream to its end and dropping the reader's buffer
                                // makes the reader report EOF, so anything after the "E" line is
                                // ignored.
                                m_datei.BaseStream.Seek(m_datei.BaseStream.Length, SeekOrigin.Begin);
                                m_datei.DiscardBufferedData();
                            }
                            catch
                            {
                                // nichts
                            }
                            break;
                    }

                    m_datei.NextLine();
                }

                dtBegOut = dtBegin;
                dtEndOut = dtEnde;

                // Rejects the file when any existing value lies between the file's first start and
                // last end inclusive, and puts the count into the message.
                if (regen != null && regen.Niederschlag != null)
                {
                    List<EvdaniaKeyValuePair<DateTime, double?>> niederschlagOverlapped = regen.Niederschlag.Where(n => n.Key >= dtBegin && n.Key <= dtEnde).ToList();

                    if (niederschlagOverlapped.Count > 0)
                    {
                        strMessage = string.Format(Resources.MdImportUeberlappenderBereich, dtBegin.ToString(), dtEnde.ToString(), niederschlagOverlapped.Count);
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or parse failure, such as letters in a numeric field, is reported with
                // the reader's row and column instead of the exception text.
                if (m_datei != null)
                {
                    strMessage = string.Format(Resources.ImportFormatFalsch, m_datei.CurrentRow, m_datei.CurrentColumnFrom);
                }
                else
                {
                    strMessage = e.Message;
                }

                return false;
            }
            finally
            {
                // Runs on every exit, including the false returns, so ReadFile can reuse the
                // reader from its first line.
                if (m_datei != null)
                {
                    m_datei.Reset();
                }
            }

            return true;
        }

        /// <summary>
        /// Allowed widths in minutes. Each divides 1440, which keeps the per-day counts exact and
        /// rules out a zero width.
        /// </summary>
        private static bool Intervallzulaessig(int iIntervall)
        {
            int[] intervalle = new int[] { 1, 2, 3, 5, 10, 15, 20, 30, 60, 120, 180, 240, 360, 720, 1440 };

            foreach (int i in intervalle)
            {
                if (i == iIntervall)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Values on one data line. Narrow widths give lines of 12, 20 or 30 minutes (1×12, 2×10,
        /// 3×10), and wider ones add up to whole hours or a day, for example 180 × 8 = 1440. The 10
        /// for daily width is only a default, since daily lines use 10 or the rest of the month.
        /// Widths outside the table give 0.
        /// </summary>
        private static int BerechneAnzahlIntervalle(int intervallbreite)
        {
            switch (intervallbreite)
            {
                case 1:
                    return 2 * 6;
                case 2:
                case 3:
                    return 10;
                case 5:
                case 10:
                case 15:
                case 20:
                case 30:
                case 60:
                case 120:
                    return 12;
                case 180:
                    return 8;
                case 240:
                    return 6;
                case 360:
                    return 4;
                case 720:
                    return 2;
                case 1440:
                    return 10;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The name sits in columns 21 to 50 of the first line, after the 5-column station code and
        /// fields of 8, 2 and 5 columns.
        /// </summary>
        private string GetRaingaugeName()
        {
            m_datei = OpenNameReader();
            
            try
            {
                m_datei.A(5);
                m_datei.X(8);
                m_datei.X(2);
                m_datei.X(5);

                string name = m_datei.A(30);

                return name.Trim();
            }
            finally
            {
                CloseNameReader();
            }
        }

        /// <summary>
        /// The station code is the first five columns, trimmed and upper-cased.
        /// </summary>
        private string GetStationName()
        {
            m_datei = OpenNameReader();

            try
            {
                string name = m_datei.A(5).Trim().ToUpper();

                return name;
            }
            finally
            {
                CloseNameReader();
            }
        }

        /// <summary>
        /// A supplied stream belongs to the caller: the name is read from its start, and the
        /// stream is left open and rewound so the import can still read it.
        /// </summary>
        private FortranReaderMitException OpenNameReader()
        {
            if (m_Stream == null)
            {
                return new FortranReaderMitException(m_dateiname, GetEncoding(m_dateiname));
            }

            m_Stream.Seek(0, SeekOrigin.Begin);
            return new FortranReaderMitException(m_Stream, GetEncoding(m_Stream));
        }

        /// <summary>
        /// In the file case, Close disposes the reader and clears m_datei; in the stream case only
        /// the field is cleared.
        /// </summary>
        private void CloseNameReader()
        {
            if (m_Stream == null)
            {
                Close();
                return;
            }

            // Disposing the reader would close the caller's stream.
            m_Stream.Seek(0, SeekOrigin.Begin);
            m_datei = null;
        }

        public string RaingaugeName
        {
            get
            {
                return GetRaingaugeName();
            }
        }

        public string StationName
        {
            get
            {
                return GetStationName();
            }
        }

        /// <summary>
        /// Unlike CanImportFile, layout errors here throw EvdaniaImportExportCoreException with the
        /// row. Coordinate, comment-length and skip problems only add warnings.
        /// </summary>
        public void ReadFile(RegenreiheAdapter regen, RegenschreiberAdapter schreiber, out List<EvdaniaKeyValuePair<string, long>> warnings)
        {
            warnings = new List<EvdaniaKeyValuePair<string, long>>();

            // A reader left by CanImportFile is rewound and reused; otherwise a new one is opened.
            if (m_datei == null)
            {
                if (m_Stream != null)
                {
                    m_datei = new FortranReaderMitException(m_Stream, GetEncoding(m_Stream));
                }
                else
                {
                    m_datei = new FortranReaderMitException(m_dateiname, GetEncoding(m_dateiname));
                }
            }
            else
            {
                m_datei.Reset();
            }

            try
            {
                string stationTmp = m_datei.A(5).Trim().ToUpper();

                // An existing station on the series is kept, and a blank code becomes "XXXX".
                if (string.IsNullOrEmpty(regen.Station))
                {
                    regen.Station = stationTmp.Trim().Length != 0 ? stationTmp : "XXXX";
                }

                Station = stationTmp;

                // Skips the name fields (8, 2, 5 and 30 columns) to reach the coordinates at
                // column 51.
                m_datei.X(8);
                m_datei.X(2);
                m_datei.X(5);
                m_datei.X(30);

                if (schreiber != null)
                {
                    schreiber.Station = stationTmp.Trim().Length != 0 ? stationTmp.Trim(): "XXXX";

                    try
                    {
                        // Coordinates are 8-column numbers with 3 decimals scaled by 1000, so
                        // 3512.345 becomes 3512345. A parse failure is ignored and the property
                        // keeps its previous value.
                        schreiber.XKoordinate = 1000 * m_datei.F(8, 3);
                    }
                    catch
                    {

                        // nichts
                    }

                    m_datei.X(1);

                    try
                    {
                        schreiber.YKoordinate = 1000 * m_datei.F(8, 3);
                    }
                    catch
                    {
                        // nichts
                    }
                    
                    m_datei.X(1);

                    string sKBS = m_datei.A(3).Trim().ToUpper();

                    // Only the GKK system keeps the coordinates. Any other text, blank included,
                    // clears X and Y and adds a warning with the current row; Z is read either
                    // way.
                    if (sKBS != "GKK")
                    {
                        schreiber.XKoordinate = null;
                        schreiber.YKoordinate = null;
                        warnings.Add(new EvdaniaKeyValuePair<string, long>(Resources.KoordinatenGKKOnly, GetCurrentRow()));
                    }
                    else
                    {
                        schreiber.KBS = sKBS;
                    }

                    m_datei.X(1);

                    try
                    {
                        schreiber.ZKoordinate = m_datei.F(8, 2);
                    }
                    catch
                    {
                        // nichts
                    }
                }

                m_datei.NextLine();

                m_datei.A(5);
                m_datei.X(15);
                // Here the width is checked by throwing rather than by returning a message.
                regen.Intervallbreite = m_datei.I(5);

                if (!Intervallzulaessig(regen.Intervallbreite))
                {
                    throw new EvdaniaImportExportCoreException(string.Format(Resources.IntervallUnzulaessig, regen.Intervallbreite), m_datei.CurrentRow);
                }

                // Values are stored as integers times 10^exp, so exp -2 turns 125 into 1.25.
                int exp = m_datei.I(5);
                double faktor = Math.Pow(10, exp);
                int anzahl = BerechneAnzahlIntervalle(regen.Intervallbreite);

                if (anzahl > 12)
                {
                    throw new EvdaniaImportExportCoreException(Resources.Max12IntervalleJeKarte, m_datei.CurrentRow);
                }

                // Skips the 14-column field that precedes the start date and time.
                m_datei.X(14);
                int tag = m_datei.I(2);
                int monat = m_datei.I(2);
                int jahr = m_datei.I(4);
                int stunde = m_datei.I(2);
                int minute = m_datei.I(2);
                int sekunde = m_datei.I(2);
                int anzKommentare = m_datei.I(5);

                // A negative count passes here and simply reads no comment lines.
                if (anzKommentare > 9)
                {
                    throw new EvdaniaImportExportCoreException(string.Format(Resources.Max9Kommentare, anzKommentare), m_datei.CurrentRow);
                }

                m_datei.NextLine();

                StringBuilder kom = new StringBuilder();

                // Each comment line contributes columns 21 to 80, trimmed and joined with line
                // breaks.
                for (int i = 0; i < anzKommentare; i++)
                {
                    m_datei.X(20);
                    kom.AppendLine(m_datei.A(60).Trim());
                    m_datei.NextLine();
                }

                // Longer text is cut to its first 199 characters with a warning, and the writer
                // gets the same text.
                if (kom.ToString().Length > 200)
                {
                    regen.Kommentar = kom.ToString().Substring(0, 199);
                    warnings.Add(new EvdaniaKeyValuePair<string, long>(Resources.KommentarZuLang, GetCurrentRow()));

                    if (schreiber != null)
                    {
                        schreiber.Kommentar = regen.Kommentar;
                    }
                }
                else if (kom.ToString().Length > 0)
                {
                    regen.Kommentar = kom.ToString();

                    if (schreiber != null)
                    {
                        schreiber.Kommentar = regen.Kommentar;
                    }
                }

                DateTime dtBeginning = DateTime.MinValue;
                int anzahlTageswert = 1440 / regen.Intervallbreite;

                regen.PrepareAddDatensatz();

                while (!m_datei.EOF)
                {
                    if (m_datei.CurrentLine.Trim().Length < 2)
                    {
                        m_datei.NextLine();
                        continue;
                    }

                    m_datei.X(5);
                    tag = m_datei.I(2);
                    monat = m_datei.I(2);
                    jahr = m_datei.I(4);
                    stunde = m_datei.I(2);
                    minute = m_datei.I(2);
                    sekunde = m_datei.I(2);

                    string kenner = m_datei.A(1);

                    int loop = 0;

                    switch (kenner)
                    {
                        // Daily lines start at midnight of day 1, 11 or 21 and carry 10 values or
                        // the rest of the month, for example 11 for a line dated 21 March. Any
                        // other day throws.
                        case " ":
                            if (regen.Intervallbreite == 1440)
                            {
                                switch (tag)
                                {
                                    case 1:
                                    case 11:
                                        loop = 10;
                                        break;
                                    case 21:
                                        loop = DaysInMonth(monat, jahr) - 20;
                                        break;
                                    default:
                                        throw new EvdaniaImportExportCoreException(Resources.TageswerteFehler, m_datei.CurrentRow);
                                }

                                dtBeginning = new DateTime(jahr, monat, tag, 0, 0, 0);
                            }
                            else
                            {
                                loop = anzahl;
                                dtBeginning = new DateTime(jahr, monat, tag, stunde, minute, 0);
                            }

                            // For each value, -9999 is stored as a null gap, values above zero (or
                            // any value with Import0) are scaled and stored, and the rest are
                            // dropped. The time always advances one width.
                            for (int i = 0; i < loop; i++)
                            {
                                int wert = m_datei.I(5);

                                if (wert != -9999)
                                {
                                    if (wert > 0 || Import0)
                                    {
                                        regen.AddDatensatz(dtBeginning, wert * faktor);
                                    }
                                }
                                else
                                {
                                    regen.AddDatensatz(dtBeginning, null);
                                }

                                dtBeginning = dtBeginning.AddMinutes(regen.Intervallbreite);
                            }
                            break;
                        // Reads like a non-daily blank-marker line, starting at the line's time.
                        case "S":
                            if (regen.Intervallbreite == 1440)
                            {
                                throw new EvdaniaImportExportCoreException(Resources.TageswerteS, m_datei.CurrentRow);
                            }

                            dtBeginning = new DateTime(jahr, monat, tag, stunde, minute, 0);
                            loop = 0;
                            for (int i = 0; i < anzahl; i++)
                            {
                                int wert = m_datei.I(5);

                                if (wert != -9999)
                                {
                                    if (wert > 0 || Import0)
                                    {
                                        regen.AddDatensatz(dtBeginning, wert * faktor);
                                    }
                                }
                                else
                                {
                                    regen.AddDatensatz(dtBeginning, null);
                                }

                                dtBeginning = dtBeginning.AddMinutes(regen.Intervallbreite);
                            }
                            break;
                        // One value fills every step of the line. For width 10, a value of 3 with
                        // exp 0 gives 12 entries of 3.0 from the line's time.
                        case "K":
                            if (regen.Intervallbreite == 1440)
                            {
                                throw new EvdaniaImportExportCoreException(Resources.TageswerteK, m_datei.CurrentRow);
                            }

                            dtBeginning = new DateTime(jahr, monat, tag, stunde, minute, 0);
                            int wert1 = m_datei.I(5);

                            for (int i = 0; i < anzahl; i++)
                            {
                                if (wert1 != -9999)
                                {
                                    if (wert1 > 0 || Import0)
                                    {
                                        regen.AddDatensatz(dtBeginning, wert1 * faktor);
                                    }
                                }
                                else
                                {
                                    regen.AddDatensatz(dtBeginning, null);
                                }

                                dtBeginning = dtBeginning.AddMinutes(regen.Intervallbreite);
                            }
                            break;
                        // A day without rain: with Import0, a zero is added for each step of the
                        // day from midnight, straight into Niederschlag. ReadFile does not check
                        // the line's time here, unlike CanImportFile.
                        case "N":
                            if (regen.Intervallbreite == 1440)
                            {
                                throw new EvdaniaImportExportCoreException(Resources.TageswerteN, m_datei.CurrentRow);
                            }

                            dtBeginning = new DateTime(jahr, monat, tag, 0, 0, 0);
                            int val = 0;

                            for (int i = 0; i < anzahlTageswert; i++)
                            {
                                if (Import0)
                                {
                                    regen.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(dtBeginning, val));
                                }
                                dtBeginning = dtBeginning.AddMinutes(regen.Intervallbreite);
                            }
                            break;
                        // A day of missing values: one null entry per step from midnight, and the
                        // line must start at 00:00:00.
                        case "A":
                            if (regen.Intervallbreite == 1440)
                            {
                                throw new EvdaniaImportExportCoreException(Resources.TageswerteA, m_datei.CurrentRow);
                            }
                            else
                            {
                                if (stunde == 0 && minute == 0 && sekunde == 0)
                                {
                                    dtBeginning = new DateTime(jahr, monat, tag, 0, 0, 0);

                                    for (int i = 0; i < anzahlTageswert; i++)
                                    {
                                        regen.AddDatensatz(dtBeginning, null);
                                        dtBeginning = dtBeginning.AddMinutes(regen.Intervallbreite);
                                    }
                                }
                                else
                                {
                                    throw new EvdaniaImportExportCoreException(Resources.RegendateiNundAUhrzeitNicht00_00Uhr, m_datei.CurrentRow);
                                }
                            }
                            break;
                        case "E":
                            try
                            {
                                // Without dropping the buffer the reader would still return the
                                // lines it has already read past the "E" line.
                                m_datei.BaseStream.Seek(m_datei.BaseStream.Length, SeekOrigin.Begin);
                                m_datei.DiscardBufferedData();
                            }
                            catch
                            {
                                // nichts
                            }
                            break;
                    }

                    // dtBeginning now points one step past the line's last value. Lines that do
                    // not set it, such as "E", pass the previous line's value again.
                    if (dtBeginning != DateTime.MinValue)
                    {
                        regen.UpdateDateiBeginnAndEnd(dtBeginning);
                    }

                    m_datei.NextLine();
                }

                // Sorting runs once, after every line has been added.
                regen.SortNiederschlag();

                // A count above zero from regen.Uebersprungen becomes a single warning.
                if (regen.Uebersprungen > 0)
                {
                    warnings.Add(new EvdaniaKeyValuePair<string, long>(string.Format(Resources.RegenUeberspringen, regen.Uebersprungen), GetCurrentRow()));
                }
            }
            finally
            {
                // The reader is closed on success and on exceptions, but m_datei keeps the closed
                // reader.
                if (m_datei != null)
                {
                    m_datei.Close();
                }
            }
        }

        /// <summary>
        /// Uses the Gregorian rule, so 1900 has a 28-day February and 2000 a 29-day one. monat must
        /// be 1 to 12, since index 0 is only padding.
        /// </summary>
        private static int DaysInMonth(int monat, int jahr)
        {
            int[] tage = { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            int shaltTag;

            if ((jahr % 4 != 0) || (jahr % 100 == 0 && jahr % 400 != 0))
            {
                shaltTag = 0;
            }
            else
            {
                shaltTag = 1;
            }

            return tage[monat] + (monat == 2 ? shaltTag : 0);
        }

        /// <summary>
        /// Closes, disposes and clears the reader; with m_datei null, a further call does nothing.
        /// </summary>
        public void Close()
        {
            if (m_datei != null)
            {
                m_datei.Close();
                m_datei.Dispose();
                m_datei = null;
            }
        }

        /// <summary>
        /// Returns -1 when no reader is open, for example after a name lookup cleared it.
        /// </summary>
        private long GetCurrentRow()
        {
            if (m_datei != null)
            {
                return m_datei.CurrentRow;
            }

            return -1;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
