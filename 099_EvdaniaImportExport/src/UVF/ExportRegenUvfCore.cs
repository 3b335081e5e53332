/*
 * Filters a rain series to the window m_dtFrom..m_dtTo and writes it as fixed-width UVF text: a
 * header, then one line per timestamp. WriteFile is the entry point. It fixes the station name,
 * collects the pairs in the window, then writes into the memory stream or into the named file,
 * depending on which constructor was used. Both paths end in WriteHeader followed by
 * WriteTageswerte on a FortranWriter. Parameter, Einheit and Nachkommastellen only affect the
 * output if they are set before WriteFile runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;
using Evdania.IO;
using Evdania.ImportExport.UVF;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using Evdania.Basestructures;

namespace Evdania.ImportExport.UVF
{
    public class ExportRegenUvfCore : IRegenExporter
    {
        #region Members

        private RegenreiheAdapter m_reihe;
        private RegenschreiberAdapter m_schreiber;
        private DateTime m_dtFrom;
        private DateTime m_dtTo;

        /// <summary>
        /// When true, each data line carries a running sum that restarts at every new calendar
        /// year, instead of the single value.
        /// </summary>
        private bool exportAlsSummenganglinie;

        /// <summary>
        /// Each constructor sets only one of these two targets; WriteFile writes to the memory
        /// stream whenever it is non-null.
        /// </summary>
        private readonly string m_dateiname;
        private readonly MemoryStream m_memorystream;
        /// <summary>
        /// Written in place of a missing value, but only in the non-cumulative mode.
        /// </summary>
        private const int UVFAUSFALLKNUNG = -777;
        #endregion Members

        #region UVF Eigenschaften
        private string m_schreiberName = string.Empty;
        private string m_parameter = "niederschl"; // Im Userinterface aenderbar; hier der Default-Wert
        private string m_einheit = "mm"; // Im Userinterface aenderbar; hier der Default-Wert

        /// <summary>
        /// Trimmed and cut to 15 characters, the width of its header field. "regen" in any case
        /// becomes "Niederschlag", and a null value keeps the previous text.
        /// </summary>
        public string Parameter
        {
            set
            {
                if (value != null)
                {
                    m_parameter = value.Trim();
                    if (m_parameter.Length > 15)
                        m_parameter = m_parameter.Substring(0, 15);
                    if (m_parameter.ToLower() == "regen")
                        m_parameter = "Niederschlag";
                }
            }
        }

        /// <summary>
        /// Trimmed and cut to 15 characters to fit its header field.
        /// </summary>
        public string Einheit
        {
            set
            {
                m_einheit = value.Trim();
                if (m_einheit.Length > 15)
                    m_einheit = m_einheit.Substring(0, 15);
            }
        }

        /// <summary>
        /// Returns the stream given to the stream constructor, or null after the file constructor.
        /// </summary>
        public MemoryStream GetExportMemoryStream()
        {
            return m_memorystream;
        }

        /// <summary>
        /// Number of decimal places each value is rounded to in the data lines.
        /// </summary>
        public int Nachkommastellen { get; set; } = 2;

        #endregion UVF Eigenschaften

        #region Methods

        public ExportRegenUvfCore(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe,
                                  DateTime dtFrom, DateTime dtTo, string dateiname, bool exportAlsSummenganglinie)
        {
            m_schreiber = schreiber;
            m_reihe = reihe;
            m_dtFrom = dtFrom;
            m_dtTo = dtTo;
            this.exportAlsSummenganglinie = exportAlsSummenganglinie;

            m_dateiname = dateiname;
        }

        public ExportRegenUvfCore(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe,
                                  DateTime dtFrom, DateTime dtTo, MemoryStream memoryStream, bool exportAlsSummenganglinie)
        {
            m_schreiber = schreiber;
            m_reihe = reihe;
            m_dtFrom = dtFrom;
            m_dtTo = dtTo;
            this.exportAlsSummenganglinie = exportAlsSummenganglinie;

            m_memorystream = memoryStream;
        }

        public void WriteFile()
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> gefilterteRegenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();

            if (m_schreiber != null)
                m_schreiberName = m_schreiber.Name;
            if (m_schreiberName == null)
                m_schreiberName = string.Empty;
            // Cut to 15 characters to match the width of the name field in the header.
            if (m_schreiberName.Length > 15)
                m_schreiberName = m_schreiberName.Substring(0, 15);

            // The early break assumes the series is sorted ascending by time; nothing after the
            // first key past m_dtTo is examined.
            foreach (EvdaniaKeyValuePair<DateTime, double?> pair in m_reihe.Niederschlag)
            {
                if (pair.Key >= m_dtFrom && pair.Key <= m_dtTo)
                    gefilterteRegenreihe.Add(pair);
                if (pair.Key > m_dtTo)
                    break;
            }

            if(m_memorystream!=null)
            {
                WriteIntoMemoryStream(gefilterteRegenreihe);
                return;
            }

            WriteIntoFile(gefilterteRegenreihe);
        }

        /// <summary>
        /// Renders into a private stream first, then copies the whole result into m_memorystream
        /// starting at that stream's current position. An empty selection throws before anything is
        /// copied.
        /// </summary>
        private void WriteIntoMemoryStream(List<EvdaniaKeyValuePair<DateTime, double?>> gefilterteRegenreihe)
        {
            MemoryStream tempmemorystream = new MemoryStream();

            using (FortranWriter datei = new FortranWriter(tempmemorystream, false))
            {
                if (gefilterteRegenreihe.Count < 1)
                    throw new EvdaniaImportExportCoreException(Resources.ExportRegenZeitraumKeineDaten);
                WriteHeader(datei, gefilterteRegenreihe[0].Key, gefilterteRegenreihe[gefilterteRegenreihe.Count - 1].Key);
                WriteTageswerte(datei, gefilterteRegenreihe);

                //anstatt streamwriter.close durch flush ersetzt, damit der memory stream nicht geschlossen wird
                datei.Flush();

                //Memorystream resetten
                tempmemorystream.Position = 0;
                //temp Memorystream in uebergebenen m_memorystream schreiben
                tempmemorystream.CopyTo(m_memorystream);

            }
        }

        private void WriteIntoFile(List<EvdaniaKeyValuePair<DateTime, double?>> gefilterteRegenreihe)
        {
            using (FortranWriter datei = new FortranWriter(m_dateiname, false))
            {
                // An empty window throws here, after the writer has already been opened on
                // m_dateiname.
                if (gefilterteRegenreihe.Count < 1)
                    throw new EvdaniaImportExportCoreException(Resources.ExportRegenZeitraumKeineDaten);
                WriteHeader(datei, gefilterteRegenreihe[0].Key, gefilterteRegenreihe[gefilterteRegenreihe.Count - 1].Key);
                WriteTageswerte(datei, gefilterteRegenreihe);
            }

        }

        /// <summary>
        /// Writes three header lines after the "*Z" marker line: parameter, unit and centuries;
        /// then name and coordinates; then first and last timestamps.
        /// </summary>
        private void WriteHeader(FortranWriter datei, DateTime beginn, DateTime ende)
        {
            datei.A(2, "*Z");
            datei.NextLine();
            datei.A(15, m_parameter);
            datei.A(15, m_einheit);
            // Century taken from the year's first two digits, e.g. 2023 gives "2000". It uses the
            // requested window, not the first and last data keys.
            datei.A(4, m_dtFrom.Year.ToString().Substring(0, 2) + "00");

            datei.X(1);
            datei.A(4, m_dtTo.Year.ToString().Substring(0, 2) + "00");

            datei.NextLine();
            datei.A(15, m_schreiberName); // Schreibername
            // A missing or NaN coordinate leaves its 10-character field blank.
            if (m_schreiber != null && m_schreiber.XKoordinate != null && !double.IsNaN((double)m_schreiber.XKoordinate))
                datei.A(10, FormatDouble((double)m_schreiber.XKoordinate, 10));
            else
                datei.X(10);
            if (m_schreiber != null && m_schreiber.YKoordinate != null && !double.IsNaN((double)m_schreiber.YKoordinate))
                datei.A(10, FormatDouble((double)m_schreiber.YKoordinate, 10));
            else
                datei.X(10);
            if (m_schreiber != null && m_schreiber.ZKoordinate != null && !double.IsNaN((double)m_schreiber.ZKoordinate))
                datei.A(10, FormatDouble((double)m_schreiber.ZKoordinate, 10));
            else
                datei.X(10);
            datei.NextLine();

            // For example, 2023-05-01 06:30 becomes "2305010630".
            datei.A(10, beginn.ToString("yyMMddHHmm").PadLeft(10));
            datei.A(10, ende.ToString("yyMMddHHmm").PadLeft(10));
            datei.NextLine();
        }

        /// <summary>
        /// Emits one line per pair: the timestamp in yyMMddHHmm, then the value right-aligned in 10
        /// characters.
        /// </summary>
        private void WriteTageswerte(FortranWriter datei, List<EvdaniaKeyValuePair<DateTime, double?>> regenreihe)
        {
            decimal Summenwert;

            Summenwert = 0;
            int jahr = 0;
            foreach (EvdaniaKeyValuePair<DateTime, double?> pair in regenreihe)
            {
                // jahr starts at 0, so the first pair always starts a fresh sum.
                if (jahr != pair.Key.Year) Summenwert = 0;
                jahr = pair.Key.Year;
                if (exportAlsSummenganglinie)
                {
                    // A null value counts as 0. Each value is rounded away from zero before it is
                    // added; with 2 decimals, 1.234 and 2.345 give 1.23, then 1.23 + 2.35 = 3.58.
                    Summenwert = Summenwert + Decimal.Round((decimal)pair.Value.GetValueOrDefault(), Nachkommastellen, MidpointRounding.AwayFromZero);
                    datei.A(10, pair.Key.ToString("yyMMddHHmm").PadLeft(10));   // Datum (ohne TZ) yyMMddHHmm
                    datei.A(10, Summenwert.ToString(CultureInfo.InvariantCulture).PadLeft(10));   // Niederschlag-Wert formatiert (ohne TZ)
                    datei.NextLine();
                }
                else
                {
                    datei.A(10, pair.Key.ToString("yyMMddHHmm").PadLeft(10));   // Datum (ohne TZ) yyMMddHHmm

                    // Decimal.Round without a mode rounds halves to even, so here 2.345 becomes
                    // 2.34, unlike the cumulative branch.
                    if (pair.Value == null)
                        datei.A(10, UVFAUSFALLKNUNG.ToString(CultureInfo.InvariantCulture).PadLeft(10));  // Niederschlag-Wert formatiert (ohne TZ)
                    else
                        datei.A(10, Decimal.Round((decimal)pair.Value, Nachkommastellen).ToString(CultureInfo.InvariantCulture).PadLeft(10));  // Niederschlag-Wert formatiert (ohne TZ)
                    datei.NextLine();
                }
            }
        }

        /// <summary>
        /// Fits a number into length characters. It counts the integer digits plus one for a minus
        /// sign, then gives the rest, less one for the point, to decimals. For example, 3512345.678
        /// with length 10 has 7 integer digits, so it keeps 2 decimals: "3512345.68".
        /// </summary>
        private string FormatDouble(double value, int length)
        {
            int bitsVorPunkt;
            if (value < 10.0 && value > -10.0)
                bitsVorPunkt = 1;
            else
                bitsVorPunkt = (Convert.ToInt32(Math.Floor(Math.Log10(Math.Abs(value)) + 1)));
            if (value < 0)
                bitsVorPunkt++;
            // Throws when the integer part alone is wider than the field.
            if (bitsVorPunkt > length)
                throw new EvdaniaImportExportCoreException(Resources.AnzahlStellenZuGross);
            int bitsNachPunkt = Math.Max(0, (length - bitsVorPunkt - 1));
            value = Math.Round(value, bitsNachPunkt, MidpointRounding.AwayFromZero);
            // Trailing zeros are not printed, so the text can be shorter than length; PadLeft
            // right-aligns it.
            return Convert.ToString(value, CultureInfo.InvariantCulture).PadLeft(length);
        }

        #endregion Methods
    }
}
