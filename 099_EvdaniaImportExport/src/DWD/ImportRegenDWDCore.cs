/*
 * Reads a fixed-column text rain file into a series with 5-minute steps. A line starting with "hh"
 * sets the current date, and every other line starts with a two-digit hour followed by twelve
 * six-column values for minutes 0 to 55 of that hour. Values are stored in thousandths. The first
 * error ends the read and is returned as a warning with the reader's current row. The gauge number
 * is read separately by reopening the file.
 */
using Evdania.Basestructures;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Text;

namespace Evdania.ImportExport.DWD
{
    public class ImportRegenDWDCore : ImportBaseCore, IRegenImporter
    {
        /// <summary>
        /// Replaced by each name lookup and by each ReadFile call, so Close only reaches the reader
        /// opened last.
        /// </summary>
        private FortranReaderMitException m_datei;

        /// <summary>
        /// Marks a missing value, which is stored with a null value instead of a number.
        /// </summary>
        private const int AUSFALL = 99999;

        public ImportRegenDWDCore(string datei, bool updateRs)
        {
            m_dateiname = datei;
        }

        /// <summary>
        /// Skips the first two characters and one more column, then returns the five-digit number
        /// that follows as text. Because the number is parsed as an int first, leading zeros are
        /// dropped: "01234" gives "1234".
        /// </summary>
        private string GetRaingaugeName()
        {
            m_datei = new FortranReaderMitException(m_dateiname, Encoding.Default);
            m_datei.A(2);
            m_datei.X(1);

            string m_RaingaugeNumber = m_datei.I(5).ToString();

            m_datei.Close();

            return m_RaingaugeNumber;
        }

        public string RaingaugeName
        {
            get
            {
                return GetRaingaugeName();
            }
        }

        /// <summary>
        /// Returns the same gauge number as RaingaugeName and reopens the file on every access.
        /// </summary>
        public string StationName
        {
            get
            {
                return GetRaingaugeName();
            }
        }

        /// <summary>
        /// Accepts any file without opening it; the four-argument overload reports
        /// DateTime.MinValue for both dates.
        /// </summary>
        public bool CanImportFile(RegenreiheAdapter regen, out string strMessage)
        {
            strMessage = string.Empty;
            return true;
        }

        public bool CanImportFile(RegenreiheAdapter regen, out string strMessage, out DateTime dtBegin, out DateTime dtEnd)
        {
            strMessage = string.Empty;
            dtBegin = DateTime.MinValue;
            dtEnd = DateTime.MinValue;
            return true;
        }

        public void Close()
        {
            if (m_datei != null)
            {
                m_datei.Close();
            }
        }

        /// <summary>
        /// Exceptions are not passed on. The first one ends the read and becomes the only warning,
        /// with the reader's row, or -1 when no reader exists.
        /// </summary>
        public void ReadFile(RegenreiheAdapter regen, RegenschreiberAdapter schreiber, out List<EvdaniaKeyValuePair<string, long>> warnings)
        {
            warnings = new List<EvdaniaKeyValuePair<string, long>>();

            try
            {
                // Intervall in Minuten
                if (schreiber != null)
                {
                    regen.Station = schreiber.Name;
                }

                // Fixed at 5 minutes, matching twelve values per hour line.
                regen.Intervallbreite = 5;

                string strHeader = string.Empty;
                int jahr = 0;
                int monat = 0;
                int tag = 0;

                m_datei = new FortranReaderMitException(m_dateiname, Encoding.Default);

                while (!m_datei.EOF)
                {
                    if (!ReadHeader(ref strHeader, ref jahr, ref monat, ref tag))
                    {
                        throw new FormatException("Invalid date header line.");
                    }

                    // Date lines only update jahr, monat and tag inside ReadHeader and add no
                    // values. Any other two characters must parse as the hour; otherwise int.Parse
                    // throws and the read stops.
                    if (strHeader != "hh")
                    {
                        int stunde = int.Parse(strHeader);

                        for (int i1 = 0; i1 < 12; i1++)
                        {
                            double? wert = null;
                            int iWert = m_datei.I(6);

                            if (iWert != AUSFALL)
                            {
                                // For example, 1250 becomes 1.25.
                                wert = iWert / 1000.0;
                            }

                            // Minute i1*5 runs 0, 5, ..., 55. An hour outside 0-23, or data before
                            // any "hh" line (year still 0), makes the constructor throw.
                            DateTime dtNow = new DateTime(jahr, monat, tag, stunde, i1 * 5, 0);

                            // Zero values are skipped; the missing marker is not zero, so it is
                            // still added with a null value.
                            if (iWert != 0)
                            {
                                regen.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(dtNow, wert));
                            }
                        }
                    }

                    m_datei.NextLine(); // Lies den Zeilenumbruch
                }
            }
            catch (Exception e)
            {
                if (m_datei != null)
                {
                    warnings.Add(new EvdaniaKeyValuePair<string, long>(e.Message, m_datei.CurrentRow));
                    m_datei.Close();
                }
                else
                {
                    warnings.Add(new EvdaniaKeyValuePair<string, long>(e.Message, -1));
                }
            }
        }

        /// <summary>
        /// Returns false only when the reader throws. Any two characters other than "hh" return
        /// true and are left in KennungHeader for the caller to parse as an hour. After "hh" come
        /// one column, the 5-digit station, one column, then YYYYMMDD.
        /// </summary>
        private bool ReadHeader(ref string KennungHeader, ref int jahr, ref int monat, ref int tag)
        {
            try
            {
                KennungHeader = m_datei.A(2);

                if (KennungHeader == "hh")
                {
                    m_datei.X(1); // Lese ZM
                    m_datei.X(5); // Lese Stationsnummer
                    m_datei.X(1); // Lese SM
                    jahr = m_datei.I(4); // Lese Jahr
                    monat = m_datei.I(2); // Lese Monat
                    tag = m_datei.I(2); // Lese Tag
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private List<EvdaniaKeyValuePair<DateTime, double?>> ReadDaten()
        {
            List<EvdaniaKeyValuePair<DateTime, double?>> niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            return niederschlag;
        }
    }
}
