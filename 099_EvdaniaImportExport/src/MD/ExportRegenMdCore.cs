using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using Evdania.IO;

namespace Evdania.ImportExport.MD
{
    public class ExportRegenMdCore : IRegenExporter
    {
        #region fields

        /// <summary>
        /// Referenz auf den zu exportierende Schreiber
        /// </summary>
        private readonly RegenschreiberAdapter m_schreiber;
        /// <summary>
        /// Referenz auf die zu exportierende Reihe
        /// </summary>
        private readonly RegenreiheAdapter m_reihe;
        /// <summary>
        /// Startzeitpunkt des Exportes
        /// </summary>
        private readonly DateTime m_dtFrom;
        /// <summary>
        /// Endzeitpunkt des Exportes
        /// </summary>
        private readonly DateTime m_dtTo;
        /// <summary>
        /// Pfad + Name der zu erzeugenden Datei.
        /// </summary>
        private readonly string m_dateiname;

        public MemoryStream GetExportMemoryStream() => this.m_memorystream;

        /// <summary>
        /// Name der Station, mit der Messreihe verbunden ist
        /// </summary>
        private readonly string m_station = string.Empty;
        /// <summary>
        /// Gibt die Werte nach dem Komma an (vgl. M Datenbankschnittstellenspezifikation)
        /// </summary>
        private int DIMENSION = -2;
        /// <summary>
        /// Sortierte Liste der Niederschlagswerte im Exportzeitraum.
        /// </summary>
        private SortedList<DateTime, double?> m_Niederschlag = new SortedList<DateTime, double?>();

        /// <summary>
        /// Stream für Datei-Speicherung im Arbeitsspeicher
        /// </summary>
        private readonly MemoryStream m_memorystream;
        #endregion
        #region initialization

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ExportRegenMdCore"/> Klasse.
        /// Dieses Objekt schreibt die übergebne Gaugearrays + den ggf. übergebenen Schreiber
        /// in eine M Datei im übergebenen Zeitraum.
        /// </summary>
        /// <param name="schreiber">Schreiber, der exportiert werden soll. Kann null sein.</param>
        /// <param name="reihe">Reihe, die geschrieben werden soll.</param>
        /// <param name="dtFrom">Start des zu schreibenden Zeitraums</param>
        /// <param name="dtTo">Ende des zu schreibenden Zeitraums</param>
        /// <param name="dateiname">Pfad + Dateiname der zu erzeugenden regnmbas M</param>
        public ExportRegenMdCore(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe,
            DateTime dtFrom, DateTime dtTo, string dateiname)
        {
            this.m_schreiber = schreiber;
            this.m_reihe = reihe;
            this.m_dtFrom = dtFrom;
            this.m_dtTo = dtTo;
            this.m_dateiname = dateiname;
            if (m_schreiber != null)
            { 
                if (!string.IsNullOrEmpty(m_schreiber.Station))
                {
                    // A station name from the gauge takes priority over the one from the series.
                    m_station = m_schreiber.Station;
                }
                
            }
            else
            {
                // Only checked when no gauge is given; then reihe must not be null.
                if (!string.IsNullOrEmpty(m_reihe.Station))
                {
                    m_station = m_reihe.Station;
                }
            }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ExportRegenMdCore"/> Klasse.
        /// Dieses Objekt schreibt die übergebne Gaugearrays + den ggf. übergebenen Schreiber
        /// in eine M Datei im übergebenen Zeitraum.
        /// </summary>
        /// <param name="schreiber">Schreiber, der exportiert werden soll. Kann null sein.</param>
        /// <param name="reihe">Reihe, die geschrieben werden soll.</param>
        /// <param name="dtFrom">Start des zu schreibenden Zeitraums</param>
        /// <param name="dtTo">Ende des zu schreibenden Zeitraums</param>
        /// <param name="stream">Stream in dem die M-Strings gespeichert werden sollen.</param>
        public ExportRegenMdCore(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe,
            DateTime dtFrom, DateTime dtTo, MemoryStream stream)
        {
            this.m_schreiber = schreiber;
            this.m_reihe = reihe;
            this.m_dtFrom = dtFrom;
            this.m_dtTo = dtTo;
            // This constructor sets no station, so station columns use the field's default of
            // string.Empty.
            this.m_memorystream = stream;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Schreibt den Schreiber in die Datei. 
        /// </summary>
        /// <exception cref="EvdaniaImportExportCoreException">Der Zeitraum liegt nicht in einem Jahr,
        /// im Zeitraum liegen keine Daten vor oder die Intervallbreite ist kleiner als 1 Minute.</exception>
        public void WriteFile()
        {
            // Prüfen, ob zeitraum in einem Jahr liegt:
            if (this.m_dtFrom.Year != this.m_dtTo.Year)
            {
                throw new EvdaniaImportExportCoreException(Resources.RegendateiExportZeitraumInEinemJahr);
            }
            // Only values inside [m_dtFrom, m_dtTo] are copied; if a key occurs twice, the first
            // value wins.
            foreach (var keyValuePair in m_reihe.Niederschlag)
            {
                if ((keyValuePair.Key >= m_dtFrom) && (keyValuePair.Key <= m_dtTo))
                {
                    if (!m_Niederschlag.ContainsKey(keyValuePair.Key))
                    {
                        m_Niederschlag.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }
            }
            // Wenn kein Niederschlag in diesem Zeitintervall vorliegt,
            // soll nicht geschrieben werden:
            if (m_Niederschlag.Count == 0)
            {
                throw new EvdaniaImportExportCoreException(Resources.ExportRegenZeitraumKeineDaten);
            }

            // Intervallbreite muss mindestens 1 Minute sein
            if (m_reihe.Intervallbreite < 1)
            {
                throw new EvdaniaImportExportCoreException(Resources.ExportRegenIntervall1Minute);
            }

            // If a stream was passed in, it takes precedence over writing a file.
            if (this.m_memorystream != null)
            {
                this.WriteIntoMemoryStream();
            }
            else
            {
                WriteIntoFile();
            }
        }

        private void WriteIntoMemoryStream()
        {
            // The writer owns and closes this temporary stream, so its content is copied into the
            // caller's stream before Close.
            MemoryStream memstream = new MemoryStream();
            using (FortranWriter datei = new FortranWriter(memstream, false))
            {
                // Bei Zeitreihen, deren Intervallbreite größer als 15 Minuten ist, soll von M-Seite aus nur mit
                // einer Kommastelle gearbeitet werden.
                if (m_reihe.Intervallbreite > 15)
                {
                    // DIMENSION is kept as a field and also goes into the header, so it has to be
                    // set before WriteHeader.
                    DIMENSION = -1;
                }

                WriteHeader(datei);

                // A width of 1440 means daily values in three lines per month; every other width
                // uses the minute row format.
                if (m_reihe.Intervallbreite == 1440)
                {
                    WriteTageswerte(datei);
                }
                else
                {
                    WriteMinutenWerte(datei);
                }
                // Abschlusszeile mit *E*
                datei.A(5, this.m_station);
                // Datum auf alle 0 setzen = *E*
                WriteDate(datei, 0, 0, 9999, 0, 0);
                datei.A(1, "E");

                datei.Flush();
                memstream.Position = 0; // Reset Position
                memstream.CopyTo(this.m_memorystream);
                datei.Close();
            }
        }

        private void WriteIntoFile()
        {
            using (FortranWriter datei = new FortranWriter(m_dateiname, false))
            {
                // Bei Zeitreihen, deren Intervallbreite größer als 15 Minuten ist, soll von M-Seite aus nur mit
                // einer Kommastelle gearbeitet werden.
                if (m_reihe.Intervallbreite > 15)
                {
                    DIMENSION = -1;
                }

                WriteHeader(datei);

                if (m_reihe.Intervallbreite == 1440)
                {
                    WriteTageswerte(datei);
                }
                else
                {
                    WriteMinutenWerte(datei);
                }
                // Abschlusszeile mit *E*
                datei.A(5, m_station);
                // Datum auf alle 0 setzen = *E*
                WriteDate(datei, 0, 0, 9999, 0, 0);
                datei.A(1, "E");
                datei.Close();
            }
        }

        #endregion

        #region private helper methods

        private void WriteTageswerte(FortranWriter datei)
        {
            DateTime dtCurrent;
            // Annahme: Es handelt sich hier um Niederschlagswerte
            // Diese werden in M für einen Monat pro Tag immer als eine Zeile geschrieben.
            if (m_dtFrom.Day <= 10)
            {
                // 1-10
                dtCurrent = new DateTime(m_dtFrom.Year, m_dtFrom.Month, 1);
            }
            else if (m_dtFrom.Day <= 20)
            {
                //11-20
                dtCurrent = new DateTime(m_dtFrom.Year, m_dtFrom.Month, 11);
            }
            else
            {
                // 21-x
                dtCurrent = new DateTime(m_dtFrom.Year, m_dtFrom.Month, 21);
            }
            while (dtCurrent <= m_dtTo)
            {
                // Only values from dtCurrent up to the same day of the next month minus one day
                // are collected; the three lines below then step through them in key order.
                DateTime dtEnd = dtCurrent.AddMonths(1).AddDays(-1);
                var niederschlag =
                    m_Niederschlag
                        .Where(n => n.Key >= dtCurrent && n.Key <= dtEnd)
                        .ToList();
                int iData = 0;
                for (int j = 0; j < 3; j++)
                {
                    // Stops in the middle of a month once the export end has passed, so no line is
                    // written for days after m_dtTo.
                    if (dtCurrent > this.m_dtTo) return;
                    // Tagessummen immer in Höhe
                    datei.A(5, m_station);
                    this.WriteDate(datei, dtCurrent.Day, dtCurrent.Month, dtCurrent.Year, dtCurrent.Hour, dtCurrent.Minute);

                    int iImport = 0;
                    if (j <= 1)
                    {
                        // Zeilen 1 und 2 sind immer 10 lang
                        iImport = 10;
                    }
                    else if (j == 2)
                    {
                        // Zeile 3 ist die Differenz bis zum Monatsende
                        iImport = DateTime.DaysInMonth(dtCurrent.Year, dtCurrent.Month) - 20;
                    }
                    // The range end is exclusive, so AddDays(iImport) covers exactly the days
                    // written on this line.
                    if (HasRowDeficits(dtCurrent, dtCurrent.AddDays(iImport)))
                    {
                        datei.A(1, "S");
                    }
                    else
                    {
                        datei.X(1);
                    }

                    // Es folgen immer 3 Zeilen, mit 10 pro Monat
                    for (int i = 0; i < iImport; i++)
                    {
                        // The index only advances on an exact date match, so days without an entry
                        // are written as 0.
                        if (iData > niederschlag.Count - 1)
                        {
                            datei.I(5, 0);
                        }
                        else if (niederschlag[iData].Key == dtCurrent)
                        {
                            // Niederschlagswert mit maximal einer Nachkommastelle schreiben
                            if (niederschlag[iData].Value.HasValue)
                            {
                                // The stored value is multiplied by 10^|DIMENSION| and truncated,
                                // not rounded, unlike the minute rows; with DIMENSION -1 a value
                                // of 2.37 becomes 23, with -2 it becomes 237.
                                datei.I(5, (int) ((niederschlag[iData].Value.Value)*Math.Pow(10, Math.Abs(DIMENSION))));
                            }
                            else
                            {
                                datei.I(5, -9999); // Lücke schreiben
                            }
                            iData++;
                        }
                        else
                        {
                            datei.I(5, 0);
                        }
                        dtCurrent = dtCurrent.AddDays(1);
                    }
                    datei.NextLine();
                }
            }
        }

        /// <summary>
        /// A row is marked deficient if any stored value in the range is missing or negative; slots
        /// with no entry do not count.
        /// </summary>
        private bool HasRowDeficits(DateTime dtBegin, DateTime dtEnd)
        {
            return !ConditionIsTrueForEntireTimeRange(
                dtBegin, 
                dtEnd, 
                v => (v.HasValue && v >= 0),
                false);
        }

        /// <summary>
        /// Schreibt beliebgie Werte in die M-Datei 
        /// </summary>
        /// <param name="datei"> </param>
        private void WriteMinutenWerte(FortranWriter datei)
        {
            // The rows start at midnight of the first day, so each row begins on the grid the reader allows
            // (for 5 minutes at a full hour); the values before m_dtFrom are not in m_Niederschlag, their rows are skipped.
            TimeSpan diff = m_dtTo - m_dtFrom.Date;
            int IntervProZeile = GetAnzahlIntervalle(m_reihe.Intervallbreite);
            // Hier müssen nur Bruchteile einer Stunde zurückgegeben werden, deswegen int cast
            int anzZeilen = (int) diff.TotalMinutes/m_reihe.Intervallbreite/IntervProZeile;
            int iCurrent = 0;
            // 23.06.2013: Eine Station muss bis zum Endzeitpunkt in M geschrieben werden.
            // Eine Station 00:05 24.05.09 00:00 (2 Tage in 5min Intervallen), würde sonst anzZeilen = 1.0 ergeben.
            // Dabei würden die Daten des zweiten Tages nicht mehr geschrieben werden.
            anzZeilen++;
            DateTime dtCurrent = m_dtFrom.Date;
            for (int i = 0; i < anzZeilen; i++)
            {
                // The checks run in a fixed order: a whole-day outage (A) first, then an empty day
                // (N), then a constant row (K), then an all-zero row that is skipped, and only
                // then a full S row. Changing the order changes which marker a row gets.
                if (IsDayAusfall(in dtCurrent, ref iCurrent))
                {
                    // Tag A-Zeile:
                    datei.A(5, m_station);
                    this.WriteDate(datei, dtCurrent.Day, dtCurrent.Month, dtCurrent.Year, dtCurrent.Hour, dtCurrent.Minute);
                    datei.A(1, "A");

                    // Restliche Zeilen skippen:
                    dtCurrent = dtCurrent.AddDays(1);
                    if (dtCurrent >= this.m_dtTo)
                    {
                        i = anzZeilen;
                    }
                    else
                    {
                        // Skips the remaining rows of the day; the loop's own increment adds the
                        // last one, so one A or N line stands for GetAnzZeilenProTag rows, e.g. 24
                        // rows for a 5-minute series.
                        i += GetAnzZeilenProTag(this.m_reihe.Intervallbreite) - 1;
                    }
                    datei.NextLine();
                }
                else if (IsDayEmpty(in dtCurrent, ref iCurrent))
                {
                    // Tag N-Zeile:
                    datei.A(5, m_station);
                    this.WriteDate(datei, dtCurrent.Day, dtCurrent.Month, dtCurrent.Year, dtCurrent.Hour, dtCurrent.Minute);
                    datei.A(1, "N");

                    // Restliche Zeilen skippen:
                    dtCurrent = dtCurrent.AddDays(1);
                    if (dtCurrent >= this.m_dtTo)
                    {
                        i = anzZeilen;
                    }
                    else
                    {
                        i += GetAnzZeilenProTag(this.m_reihe.Intervallbreite) - 1;
                    }
                    datei.NextLine();
                }
                else if (IsRowKonstant(in dtCurrent, ref iCurrent, IntervProZeile))
                {
                    datei.A(5, m_station);
                    this.WriteDate(datei, dtCurrent.Day, dtCurrent.Month, dtCurrent.Year, dtCurrent.Hour, dtCurrent.Minute);
                    datei.A(1, "K");
                    // Intensitätswert schreiben:
                    if ((m_Niederschlag.Values[iCurrent] != null) && (m_Niederschlag.Values[iCurrent] >= 0))
                    {
                        // iCurrent was set by IsRowKonstant to the last stored value in the row
                        // without incrementing, so this reads a value of the constant row and the
                        // increment below moves past it.
                        datei.I(5, (int)Math.Round((double)m_Niederschlag.Values[iCurrent] * Math.Pow(10, Math.Abs(DIMENSION)), 0));
                    }
                    else
                    {
                        datei.I(5, -9999); // Lücke schreiben
                    }
                    iCurrent++;

                    // Weiterspringen:
                    dtCurrent = dtCurrent.AddMinutes(IntervProZeile *m_reihe.Intervallbreite);
                    datei.NextLine();
                }
                else if (IsRowEmpty(in dtCurrent, ref iCurrent, IntervProZeile))
                {
                    // XB-Zeilen sind NICHT erforderlich. Also überspringen

                    // Weiterspringen:
                    dtCurrent = dtCurrent.AddMinutes(IntervProZeile * m_reihe.Intervallbreite);
                }
                else
                {
                    // Zeitreihen-Zeile S
                    datei.A(5, m_station);

                    WriteDate(datei, dtCurrent.Day, dtCurrent.Month, dtCurrent.Year, dtCurrent.Hour, dtCurrent.Minute);
                    if (HasRowDeficits(dtCurrent, dtCurrent.AddMinutes(IntervProZeile*m_reihe.Intervallbreite)))
                    {
                        datei.A(1, "S");
                    }
                    else
                    {
                        datei.X(1);
                    }

                    // Für die Regenmesserliste sind Rekonstruktionswerte nicht erlaubt.
                    DateTime dtEnd = dtCurrent;
                    for (int j = 0; j < IntervProZeile; j++)
                    {
                        dtEnd = dtCurrent.AddMinutes(this.m_reihe.Intervallbreite * j);
                        // Once all stored values are used up, the remaining slots of the row are
                        // written as 0.
                        if( iCurrent > m_Niederschlag.Count-1)
                        {
                            datei.I(5, 0);
                        }
                        else if (TimeEqual(m_Niederschlag.Keys[iCurrent], dtEnd))
                        {
                            if (m_Niederschlag.Values[iCurrent] != null)
                            {
                                if (m_Niederschlag.Values[iCurrent] >= 0)
                                {
                                    var schreiberWert = Math.Round((double)m_Niederschlag.Values[iCurrent] *Math.Pow(10, Math.Abs(DIMENSION)), 0);
                                    datei.I(5, (int)schreiberWert);
                                }
                                else
                                {
                                    datei.I(5, -9999);
                                }
                            }
                            else
                            {
                                datei.I(5, -9999);
                            }
                            iCurrent++;
                        }
                        else
                        {
                            datei.I(5, 0);
                        }
                    }
                    // The next row starts one interval after the last slot of this row, i.e.
                    // IntervProZeile intervals after the row start.
                    dtCurrent = dtEnd.AddMinutes(this.m_reihe.Intervallbreite);
                    datei.NextLine();
                }
            }
        }

        /// <summary>
        /// Überprüft, ob die Zeitpunkte gleich sind, auch wenn Sekunden vorhanden sind
        /// </summary>
        /// <param name="a">Erster Zeitpunkt</param>
        /// <param name="b">Zweiter Zeitpunkt</param>
        /// <returns>Gibt an, ob die Zeitpunkte gleich sind</returns>
        private bool TimeEqual(DateTime a, DateTime b)
        {
            // Vergleichen, ohne Sekunden
            return new DateTime(a.Year, a.Month, a.Day, a.Hour, a.Minute, 0) == new DateTime(b.Year, b.Month, b.Day, b.Hour, b.Minute, 0);
        }

        /// <summary>
        /// Prüft, ob eine Zeile konstante Werte zwischen dem gegeben Intervall hat und den
        /// dazugehörigen Index der davon getroffenen Niederschlagswerte von m_Niederschlag ändert.
        /// </summary>
        /// <param name="dtCurrent">Startzeitpunkt an dem gesucht wird</param>
        /// <param name="iCurrent">Startindex an m_Niederschlag, der refenrenziert wird</param>
        /// <param name="iIntervProZeile">Anzahl Intervalle, die die Betrachtete Zeitreihe pro Zeile hat</param>
        /// <returns> true, wenn die Zeile Konstant ist, sonst false</returns>
        private bool IsRowKonstant(in DateTime dtCurrent, ref int iCurrent, int iIntervProZeile)
        {
            // Slots with no stored value count as 0, so a row mixing missing slots and stored
            // zeros is still constant; a row with no stored value at all is rejected further down.
            double? dKonstFound = double.MinValue;
            var dStart = dtCurrent;
            DateTime dEnd = dtCurrent.AddMinutes(iIntervProZeile * this.m_reihe.Intervallbreite);
            var gefunden = false;
            bool first = true;
            while (dStart < dEnd)
            {
                int index = m_Niederschlag.IndexOfKey(dStart);

                if (index >= 0)
                {
                    gefunden = true;
                    double? current = m_Niederschlag.Values[index];
                    if (first)
                    {
                        dKonstFound = current;
                        first = false;
                    }
                    else if (current != dKonstFound)
                    {
                        return false;
                    }
                }
                else
                {
                    if (first)
                    {
                        dKonstFound = 0;
                        first = false;
                    }
                    else if (dKonstFound != 0)
                    {
                        return false;
                    }
                }
                dStart = dStart.AddMinutes(this.m_reihe.Intervallbreite);
            }

            // A row without any stored value is left to the empty-row and S-row branches.
            if (!gefunden) return false;
            UpdateCurrentIndex(dtCurrent, dEnd, ref iCurrent, false);
            return true;
        }

        private bool IsRowEmpty(in DateTime dtCurrent, ref int iCurrent, int iIntervProZeile)
        {
            DateTime dtEnd = dtCurrent.AddMinutes(iIntervProZeile * this.m_reihe.Intervallbreite);

            if (!ConditionIsTrueForEntireTimeRange(
                dtCurrent,
                dtEnd,
                v => (v.HasValue && v == 0),
                false))
            {
                return false;
            }

            // Moves iCurrent past the last stored value inside the skipped range; if the range
            // holds none, iCurrent stays unchanged.
            UpdateCurrentIndex(dtCurrent, dtEnd, ref iCurrent, true);

            return true;
        }

        private bool IsDayAusfall(in DateTime dtCurrent, ref int iCurrent)
        {
            //Ausfall bedeutet, wenn alle Intervalle eines Tages NaN (null) sind 
            // Nur testen wenn man auf 0:00 Uhr steht.
            
            if (dtCurrent.Hour != 0 || dtCurrent.Minute != 0) return false;
            var dtTo = dtCurrent.AddDays(1);
            
            if (!this.ConditionIsTrueForEntireTimeRange(
                dtCurrent,
                dtTo,
                v => !v.HasValue,
                true))
            {
                return false;
            }

            this.UpdateCurrentIndex(dtCurrent, dtTo, ref iCurrent, true);
            return true;
        }

        private bool IsDayEmpty(in DateTime dtCurrent, ref int iCurrent)
        {
            // Leer bedeutet, wenn alle vorhandenen Intervalle eines Tages 0 sind
            // Nur testen wenn man auf 0:00 Uhr steht.

            if (dtCurrent.Hour != 0 || dtCurrent.Minute != 0) return false;
            var dtTo = dtCurrent.AddDays(1);
            if (!this.ConditionIsTrueForEntireTimeRange(
                dtCurrent,
                dtTo,
                v => (v.HasValue && v == 0),
                false))
            {
                return false;
            }

            this.UpdateCurrentIndex(dtCurrent, dtTo, ref iCurrent, true);
            return true;
        }


        /// <summary>
        /// Writes the date as day, month, year, hour, minute and a fixed seconds field of 0
        /// (2+2+4+2+2+2 characters).
        /// </summary>
        private void WriteDate(FortranWriter datei, int Day, int Month, int Year, int Hour, int Minute)
        {
            datei.I(2, Day);
            datei.I(2, Month);
            datei.I(4, Year);
            datei.I(2, Hour);
            datei.I(2, Minute);
            datei.I(2, 0);
        }
        /// <summary>
        /// Schreibt den Header des Datensatzes in die Datei
        /// </summary>
        /// <param name="datei">Datei, die geschrieben werden soll.</param>
        private void WriteHeader(FortranWriter datei)
        {
            datei.A(5, this.m_station);
            datei.A(8, " 0 0   0");
            datei.I(2, 1); // Zeilennummer im Datensatz initalisieren
            datei.A(5, " 0 0 "); // Kennung des Messintervalls
            datei.A(30, m_schreiber != null ? m_schreiber.Name : string.Empty);

            // Fehlende Koordinaten werden mit Leerzeichen besetzt:
            if (m_schreiber?.XKoordinate != null && !double.IsNaN(m_schreiber.XKoordinate.Value))
            {
                // Coordinates are scaled by 0.001 so they fit the 8-column field with three
                // decimal places.
                datei.F(8, 3, (double)m_schreiber.XKoordinate.Value * 0.001);
            }
            else
            {
                datei.X(8);
            }
            datei.X(1);
            if (m_schreiber?.YKoordinate != null && !double.IsNaN(m_schreiber.YKoordinate.Value))
            {
                datei.F(8, 3, (double) m_schreiber.YKoordinate.Value* 0.001);
            }
            else
            {
                datei.X(8);
            }
            datei.X(1);
            if (!string.IsNullOrEmpty(m_schreiber?.KBS))
            {
                datei.A(3, m_schreiber.KBS);
            }
            else
            {
                // If no coordinate system is given, GKK is written.
                datei.A(3, "GKK");
            }
            datei.X(1);
            if (m_schreiber?.ZKoordinate != null && !double.IsNaN(m_schreiber.ZKoordinate.Value) && m_schreiber.ZKoordinate.Value > double.MinValue &&
                m_schreiber.ZKoordinate.Value < double.MaxValue)
            {
                datei.F(8, 3, m_schreiber.ZKoordinate.Value);
            }
            else
            {
                datei.X(8);
            }
            datei.NextLine();

            datei.A(5, this.m_station);
            datei.A(8, " 0 0   0"); 
            datei.I(2, 2); // Zeilennummer im Datensatz
            datei.A(5, " 0 0 ");
            datei.I(5, this.m_reihe.Intervallbreite);
            // A negative value gives the number of implied decimal places in the value columns.
            datei.I(5, this.DIMENSION); // Impliziete Nachkommastelle
            this.WriteDate(datei, this.m_dtFrom.Day, this.m_dtFrom.Month, this.m_dtFrom.Year, 0, 0);
            this.WriteDate(datei, this.m_dtTo.Day, this.m_dtTo.Month, this.m_dtTo.Year, 0, 0);

            List<string> kommentar = null;
            if ((m_reihe.Kommentar != null) && (! String.IsNullOrEmpty(m_reihe.Kommentar)))
            {
                // Comment lines are numbered from 3 on, after the two header lines.
                kommentar = new List<string>(m_reihe.Kommentar.Split( new string[]{Environment.NewLine}, StringSplitOptions.None ));
                // wenn der Kommentar auf CRLF endet, muss er um eine Zeile gekürzt werden
                if ((kommentar.Count > 0) && (kommentar[kommentar.Count - 1].Length == 0))
                {
                    kommentar.RemoveAt(kommentar.Count - 1);
                }
            }
            datei.I(5, (kommentar == null ? 0 : kommentar.Count));
            datei.A(5, "N");
            datei.A(10, "mm/IB");
            datei.NextLine();

            if (kommentar != null)
            {
                for (int i = 0; i < kommentar.Count; i++)
                {
                    datei.A(5, this.m_station);
                    datei.A(8, " 0 0   0");
                    datei.I(2, i + 3);
                    datei.A(5, " 0 0 ");
                    datei.A(60, kommentar[i].Trim());
                    datei.NextLine();
                }
            }
        }
        /// <summary>
        /// Rückgabe der Anzahl Zeilen pro Tag abhängig vom Intervall
        /// </summary>
        /// <param name="intervallbreite"> Intervall einer Zeitreihe</param>
        /// <returns> Anzahl von Zeilen pro Tag</returns>
        private int GetAnzZeilenProTag(int intervallbreite)
        {
            int result = 0;
            switch (intervallbreite)
            {
                case 1:
                    result = 120;
                    break;
                case 2:
                    result = 72;
                    break;
                case 3:
                    result = 48;
                    break;
                case 5:
                    result = 24;
                    break;
                case 10:
                    result = 12;
                    break;
                case 15:
                    result = 8;
                    break;
                case 20:
                    result = 6;
                    break;
                case 30:
                    result = 4;
                    break;
                case 60:
                    result = 2;
                    break;
                case 120:
                    result = 1;
                    break;
                case 180:
                    result = 1;
                    break;
                case 240:
                    result = 1;
                    break;
                case 360:
                    result = 1;
                    break;
                case 720:
                    result = 1;
                    break;
                case 1440:
                    result = 3;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Rückgabe der Gesamtanzahl der Messwerte in einer Zeile abhängig vom Intervall
        /// </summary>
        /// <param name="intervallbreite"> Intervall einer Zeitreihe</param>
        /// <returns>Intervallanzahl, die vom Intervall abhängt</returns>
        private int GetAnzahlIntervalle(int intervallbreite)
        {
            int result = 0;
            switch (intervallbreite)
            {
                // Immer 12 Intervalle:
                case 1:
                case 5:
                case 10:
                case 15:
                case 20:
                case 30:
                case 60:
                case 120:
                    result = 12;
                    break;
                    // 10 Intervalle
                case 2:
                case 3:
                    result = 10;
                    break;
                case 180:
                    result = 8;
                    break;
                case 240:
                    result = 6;
                    break;
                case 360:
                    result = 4;
                    break;
                case 720:
                    result = 2;
                    // The daily case is not used for minute rows; the daily writer uses its own
                    // 10/10/rest layout.
                    break;
                case 1440:
                    result = 10;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Steps from start in interval-width increments up to, but not including, excludingEnd.
        /// Only keys that fall exactly on this grid are checked; with requiresAllValues a missing
        /// slot fails the test, otherwise it is ignored.
        /// </summary>
        private bool ConditionIsTrueForEntireTimeRange(DateTime start, DateTime excludingEnd, Func<double?, bool> condition, bool requiresAllValues)
        {
            var dStart = start;
            while (dStart < excludingEnd)
            {
                var index = this.m_Niederschlag.IndexOfKey(dStart);
                if (index >= 0)
                {
                    var current = this.m_Niederschlag.Values[index];
                    if (!condition(current)) return false;
                }
                else if (requiresAllValues)
                {
                    return false;
                }
                dStart = dStart.AddMinutes(this.m_reihe.Intervallbreite);
            }

            return true;
        }

        /// <summary>
        /// If no stored value lies in the range, iCurrent is left as it was.
        /// </summary>
        private void UpdateCurrentIndex(DateTime start, DateTime end, ref int iCurrent, bool increment)
        {
            var index = this.FindICurrentInNiederschlagByRange(start, end);
            if (index >= 0)
            {
                iCurrent = index;
                if (increment) iCurrent++;
            }
        }

        private int FindICurrentInNiederschlagByRange(DateTime start, DateTime end)
        {
            DateTime dtStart = start;
            DateTime dtEnd = end;
            var icurrent = -1;
            while (dtStart < dtEnd)
            {
                var index = m_Niederschlag.IndexOfKey(dtStart);

                if (index >= 0)
                {
                    icurrent = index;
                }

                dtStart = dtStart.AddMinutes(this.m_reihe.Intervallbreite);
            }
            return icurrent;
        }


        #endregion
    }
}
