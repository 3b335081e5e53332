/*
 * Reads rain series in the ZRXP text format, where lines starting with '#' hold header fields and
 * the other lines hold whitespace-separated columns. A run of header lines that follows data
 * starts a new RainEvent; AddHeaderInfo fills that event's ZrxpFileHeader, and ProcessZrxpDataLine
 * parses each data row against it. CanImportMultipleEventsFromFileAsync only scans for time
 * bounds, while ReadFileAsync also collects values and passes each event to CloseEvent, which
 * derives an interval, may resample, and adds the values to the event's series. The synchronous
 * CanImportFile and ReadFile block on these and copy the outcome onto the caller's
 * RegenreiheAdapter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Evdania.Basestructures;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.Properties;
using Evdania.IO.Logger;

#nullable enable
namespace Evdania.ImportExport.ZRXP
{
    public class ImportRainZrxpCore : ImportBaseCore, IRegenAsyncImporter, IRegenImporter
    {
        public string? DirectoryHinweis { get; set; }
        public string? MDBExportVerzeichnis { get; set; }

        /// <summary>
        /// AddHeaderInfo takes the first entry in this order that is a prefix of a header field, so
        /// the order decides which key a field is stored under.
        /// </summary>
        private readonly List<string> _knownKeys = new List<string>()
        {
            "SANR","SNAME","SWATER","CDASANAME","CCHANNEL","CCHANNELNO","CMW","CNAME","CNR","CUNIT","REXCHANGE","RINVAL","RTIMELVL",
            "XVLID","TSPATH","CTAG","CTAGKEY","XTRUNCATE","METCODE","METERNUMBER","EDIS","TZ","ZDATE","ZRXPVERSION","ZRXPCREATOR",
            "LAYOUT","TASKID","SOURCESYSTEM","SOURCEID"
        };

        /// <summary>
        /// Only stores the name; CheckFile resolves it later, and since m_Ausgabedatei keeps its
        /// default false, the directory hint is applied only when the file is not found.
        /// </summary>
        public ImportRainZrxpCore(String mDateiname)
        {
            m_dateiname = mDateiname;
        }

        /// <summary>
        /// Checks whether the given file is valid and returns the begin and end of the rain series. 
        /// </summary>
        /// <param name="regen">A rain series</param>
        /// <param name="strMessage">Any message</param>
        public bool CanImportFile(RegenreiheAdapter regen, out String strMessage)
        {
            return CanImportFile(regen, out strMessage, out DateTime dtBegin, out DateTime dtEnd);
        }

        public bool CanImportFile(RegenreiheAdapter regen, out string message, out DateTime dtBegin, out DateTime dtEnd)
        {
            // Blocks on the async check with .Result; CanImportFileAsync has already copied the
            // bounds and series fields onto regen before these values are read.
            var result = CanImportFileAsync(regen).Result;
            message = result.Message;
            dtBegin = result.EventStart;
            dtEnd = result.EventEnd;
            return result.IsImportPossible;            
        }

        /// <summary>
        /// Blocks on ReadFileAsync with a local event list and throws InvalidDataException carrying
        /// the format message when the read fails; warnings is always returned empty.
        /// </summary>
        public void ReadFile(RegenreiheAdapter regen, RegenschreiberAdapter schreiber, out List<EvdaniaKeyValuePair<string, long>> warnings)
        {
            var events = new List<IRainEvent>();
            var readResult = ReadFileAsync(events).Result;
            if (!readResult.IsImportPossible)
                throw new InvalidDataException(readResult.Message);
            CopyRegenreihe(regen, readResult);
            schreiber.Station = regen.Station;

            warnings = new List<EvdaniaKeyValuePair<string, long>>();
        }

        /// <summary>
        /// Seed values copied into each new RainEvent; an SNAME header then overrides that event's
        /// StationName.
        /// </summary>
        public string? RaingaugeName { get; private set; }
        public string? StationName { get; private set; }

        /// <summary>
        /// Nothing to release: each reader opens and disposes its own StreamReader within one call.
        /// </summary>
        public void Close()
        {

        }

        public async Task<IImportFileCheckResult>  CanImportFileAsync(RegenreiheAdapter regenreihe)
        {
            // The event list is local, so only the returned bounds and the fields copied below
            // reach the caller.
            var events = new List<IRainEvent>();
            var readResult = await CanImportMultipleEventsFromFileAsync(events);
            CopyRegenreihe(regenreihe, readResult);
            return readResult;
        }

        private void CopyRegenreihe(RegenreiheAdapter regenreihe, IImportFileCheckResult result)
        {            
            // Both bounds go through UpdateDateiBeginnAndEnd; the other fields are then
            // overwritten with those of result.Regenreihe.
            regenreihe.UpdateDateiBeginnAndEnd(result.EventStart);
            regenreihe.UpdateDateiBeginnAndEnd(result.EventEnd);
            regenreihe.Intervallbreite = result.Regenreihe.Intervallbreite;
            regenreihe.Uebersprungen = result.Regenreihe.Uebersprungen;
            regenreihe.Kommentar = result.Regenreihe.Kommentar;
            regenreihe.Station = result.Regenreihe.Station;
            regenreihe.Niederschlag = result.Regenreihe.Niederschlag;
        }

        public async Task<IImportFileCheckResult> CanImportMultipleEventsFromFileAsync(List<IRainEvent> events)
        {
            // IsImportPossible starts false, so every early return below reports failure.
            var result = new ImportCheckResult();
            result.Message = "";
            int currentRow = 0;
            try
            {
                // CheckFile may rewrite m_dateiname from the directory hint or the MDB export
                // directory, and the file is then opened under that name.
                if (!CheckFile(out string message))
                {
                    result.Message = message;
                    return result;
                }

                using (StreamReader file = File.OpenText(m_dateiname))
                {
                    // isNewHeader becomes true after a data row, so consecutive '#' lines add to
                    // one header and the first '#' line after data closes the event.
                    var isNewHeader = false;
                    var currentEvent = new RainEvent()
                    {
                        StationName = StationName,
                        RaingaugeName = RaingaugeName
                    };
                    while (!file.EndOfStream)
                    {
                        currentRow++;
                        var line = await file.ReadLineAsync();

                        // An empty line is not a header; as a data row it yields no columns and
                        // throws, ending the scan with a format error at that row.
                        if (line.StartsWith("#"))
                        {
                            if (!isNewHeader)
                            {
                                AddHeaderInfo(currentEvent, line);
                            }
                            // Remember current event and start new event
                            else
                            {
                                events.Add(currentEvent);
                                currentEvent = new RainEvent()
                                {
                                    StationName = StationName,
                                    RaingaugeName = RaingaugeName
                                };
                                Log.Message("Found new event");
                                isNewHeader = false;
                                AddHeaderInfo(currentEvent, line);
                            }                            
                        }
                        else
                        {
                            isNewHeader = true;
                            var datenzeile = ProcessZrxpDataLine(currentEvent.Header, line);                            
                            // EventEnd follows file order: after the loop it holds the timestamp
                            // of the event's last data row, not necessarily the latest one.
                            currentEvent.EventEnd = datenzeile.Timestamp;                            
                        }                        
                    }
                }

                // With no collected events, the bounds fall back to MinValue and MaxValue, the
                // values ImportCheckResult starts with.
                result.EventStart = events.FirstOrDefault()?.EventStart ?? DateTime.MinValue;
                result.EventEnd = events.LastOrDefault()?.EventEnd ?? DateTime.MaxValue;
                result.IsImportPossible = true;
                return result;                
            }
            catch (Exception)
            {
                Log.Message("Could not import file " + m_dateiname);
                // currentRow is the 1-based number of the line being read when the exception
                // occurred, or 0 if no line had been read yet.
                result.Message = String.Format(Resources.ImportFormatFalsch, currentRow, 0);
                return result;
            }
        }

        /// <summary>
        /// Unlike the check pass, this does not call CheckFile, so m_dateiname is used as is unless
        /// an earlier CheckFile (for example through CanImportFile) has resolved it; a missing file
        /// throws inside the try and is reported with row 0.
        /// </summary>
        public async Task<IImportFileCheckResult>  ReadFileAsync(List<IRainEvent> events)
        {
            var result = new ImportCheckResult()
            {
                Message = ""
            };                        

            int currentRow = 0;
            try
            {
                var isNewHeader = false;
                var currentEvent = new RainEvent()
                {
                    StationName = StationName,
                    RaingaugeName = RaingaugeName
                };
                var currentEventData = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                using (StreamReader file = File.OpenText(m_dateiname))
                {
                    while (!file.EndOfStream)
                    {
                        currentRow++;
                        var line = await file.ReadLineAsync();

                        if (line.StartsWith("#"))
                        {
                            if (!isNewHeader)
                            {
                                AddHeaderInfo(currentEvent, line);
                            }
                            // Remember current event and start new event
                            else
                            {
                                // The finished event's rows become its series before the event is
                                // stored and a fresh data list begins.
                                CloseEvent(currentEventData, currentEvent);
                                events.Add(currentEvent);
                                currentEvent = new RainEvent()
                                {
                                    StationName = StationName,
                                    RaingaugeName = RaingaugeName
                                };                                
                                currentEventData = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                                Log.Message("Found new event");
                                isNewHeader = false;
                                AddHeaderInfo(currentEvent, line);
                            }
                        }
                        else
                        {
                            isNewHeader = true;
                            var datenzeile = ProcessZrxpDataLine(currentEvent.Header, line);
                            // Rows are kept in file order, with null for missing values, for
                            // CloseEvent to analyse.
                            currentEventData.Add((EvdaniaKeyValuePair<DateTime, double?>)new KeyValuePair<DateTime, double?>(datenzeile.Timestamp, datenzeile.Value));
                            currentEvent.EventEnd = datenzeile.Timestamp;
                        }
                    }
                }

                // The last event is closed after the loop. CloseEvent reads the second row of each
                // event, so an event with fewer than two data rows throws and the whole read fails
                // through the catch.
                CloseEvent(currentEventData, currentEvent);
                events.Add(currentEvent);
                result.EventStart = events.FirstOrDefault()?.EventStart ?? DateTime.MinValue;
                result.EventEnd = events.LastOrDefault()?.EventEnd ?? DateTime.MaxValue;
                result.IsImportPossible = true;
                return result;                
            }
            catch (Exception)
            {
                Log.Message("Could not import file " + m_dateiname);
                result.Message = String.Format(Resources.ImportFormatFalsch, currentRow, 0);
                return result;
            }
        }


        /// <summary>
        /// Once file format rules have been met, this function creates the regenreihe and regenereihedetail based on parsed data
        /// </summary>
        private void CloseEvent(List<EvdaniaKeyValuePair<DateTime, double?>> currentEventData, RainEvent currentEvent)
        {

            // The interval derived from the timestamps overwrites any interval set from the CMW
            // header; rows are resampled by MakeAequidistant only when they do not fit it.
            bool aequidistant = CheckAequidistant(currentEventData, out int intervall);
            currentEvent.Regenreihe.Intervallbreite = intervall;
            List<EvdaniaKeyValuePair<DateTime, double?>> workList;
            if (!aequidistant)
            {
                workList = MakeAequidistant(currentEventData, currentEvent.Regenreihe.Intervallbreite);
            }
            else
            {
                workList = currentEventData;
            }

            currentEvent.Regenreihe.PrepareAddDatensatz();
            foreach (EvdaniaKeyValuePair<DateTime, double?> datum in workList)
            {
                // Only missing (null) and positive values are added, so rows of 0 or below are
                // dropped, yet every row's timestamp still widens the series' begin and end.
                if (datum.Value == null)
                {
                    currentEvent.Regenreihe.AddDatensatz(datum.Key, datum.Value);
                }
                else if (datum.Value > 0)
                {
                    currentEvent.Regenreihe.AddDatensatz(datum.Key, datum.Value);
                }

                currentEvent.Regenreihe.UpdateDateiBeginnAndEnd(datum.Key);
            }

            currentEvent.Regenreihe.SortNiederschlag();
            if (currentEvent.Regenreihe.Uebersprungen > 0)
            {
                Log.Message("Skipped data");
            }
   
        }

        private void AddHeaderInfo(RainEvent currentEvent, string line)
        {
            // The leading '#' is dropped; fields split on '|*|' when present and on ';*;'
            // otherwise, empty pieces removed, so '#SANR123|*|SNAMEGauge|*|' gives 'SANR123' and
            // 'SNAMEGauge'.
            line = line.Substring(1);
            var split = line.Contains("|*|") ? Regex.Split(line, @"\|\*\|").Where(x => !String.IsNullOrEmpty(x)).ToArray() : Regex.Split(line, @";\*;").Where(x => !String.IsNullOrEmpty(x)).ToArray();

            foreach (var item in split)
            {
                // Fields that match no known key are ignored.
                foreach (var key in _knownKeys)
                {
                    if (item.StartsWith(key))
                    {
                        // A repeated key keeps its first value; the new one is only logged.
                        if (currentEvent.Header.Keys.ContainsKey(key))
                        {
                            Log.Message("Duplicate header: " + key);
                            break;
                        }
                        // The value follows the key directly, e.g. "SNAMEGauge" keeps "Gauge".
                        currentEvent.Header.Keys.Add(key, item.Substring(key.Length));
                        if (key.Equals(@"LAYOUT"))
                        {
                            // The layout is a bracketed list such as "(timestamp,value)"; it is
                            // split on commas and whitespace, and a missing column gives position -1.
                            string[] keys = currentEvent.Header.Keys["LAYOUT"].Replace("(", "").Replace(")", "").Split(new[] { ',', ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            int timestampPosition = Array.FindIndex(keys, s => s.Equals(@"timestamp", StringComparison.InvariantCultureIgnoreCase));
                            int valuePosition = Array.FindIndex(keys, s => s.Equals(@"value", StringComparison.InvariantCultureIgnoreCase));
                            currentEvent.Header.LayoutTimestampPosition = timestampPosition;
                            currentEvent.Header.LayoutValuePosition = valuePosition;
                        }

                        if (key.Equals(@"SNAME"))
                        {
                            currentEvent.StationName = currentEvent.Header.Keys["SNAME"];
                        }

                        if (key.Equals(@"CMW"))
                        {
                            var intervall = currentEvent.Header.Keys["CMW"];
                            // A value ending in '.0' leaves the interval unchanged; otherwise it
                            // is read as a count per day, so '288' gives 1440 / 288 = 5 minutes. A
                            // non-integer or '0' throws and the caller reports a format error.
                            if (!intervall.EndsWith(@".0", StringComparison.InvariantCultureIgnoreCase))
                                currentEvent.Regenreihe.Intervallbreite = 1440 / int.Parse(intervall);
                        }

                        // Any CUNIT value sets the factor to 1.0; the unit text itself stays only
                        // in Keys.
                        if (key.Equals("CUNIT"))
                        {
                            // The true unit (divisor) might be changed later
                            currentEvent.Header.UnitFactor = 1.0;
                        }

                        if (key.Equals("RINVAL"))
                        {
                            // Parsed with the invariant culture; data values are later compared with
                            // this to within 0.001.
                            currentEvent.Header.NoDataValue = double.Parse(currentEvent.Header.Keys["RINVAL"], CultureInfo.InvariantCulture);
                        }

                        // Each field is stored under at most one key.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether all timestamps lie on a grid anchored at the first one. The interval
        /// starts as the whole-minute gap between the first two rows; a gap under one minute makes
        /// it 0, and the modulo below then throws DivideByZeroException.
        /// </summary>
        private bool CheckAequidistant(List<EvdaniaKeyValuePair<DateTime, double?>> WerteListe, out int iIntervall)
        {
            var lastdate = DateTime.MinValue;

            // get intervall
            var span = WerteListe[1].Key - WerteListe[0].Key;
            iIntervall = (int)span.TotalMinutes;
            bool equidistantWithIntervall = true;
            foreach (EvdaniaKeyValuePair<DateTime, double?> datum in WerteListe)
            {
                // lastdate is set only from the first row, so each span is the offset from the
                // first timestamp, not from the previous row.
                if (lastdate != DateTime.MinValue)
                {
                    span = datum.Key - lastdate;
                    if ((int)span.TotalMinutes % iIntervall == 0)
                        continue;
                    // When an offset misses the interval, it is narrowed to 15 and then to 5 if
                    // the interval is a multiple of them: offsets 60 then 75 give 75 % 60 = 15, so
                    // the interval becomes 15 and 75 % 15 = 0 passes. Earlier rows fit the larger
                    // interval, which is a multiple of the new one.
                    if (iIntervall > 15 && iIntervall % 15 == 0)
                    {
                        span = datum.Key - lastdate;
                        if ((int)span.TotalMinutes % 15 == 0)
                        {
                            iIntervall = 15;
                            continue;
                        }
                    }
                    if (iIntervall > 5 && iIntervall % 5 == 0)
                    {
                        span = datum.Key - lastdate;
                        if ((int)span.TotalMinutes % 5 == 0)
                        {
                            iIntervall = 5;
                            continue;
                        }
                    }
                    equidistantWithIntervall = false;
                    break;
                }
                else
                {
                    lastdate = datum.Key;
                }
            }

            if (equidistantWithIntervall)
            {
                return true;
            }

            // Default 5 minute interval
            lastdate = DateTime.MinValue;
            // The fallback pass measures each offset from the first timestamp against 1 minute and
            // returns true with that interval when every offset is a whole number of minutes.
            iIntervall = 1;
            foreach (EvdaniaKeyValuePair<DateTime, double?> datum in WerteListe)
            {
                if (lastdate != DateTime.MinValue)
                {
                    span = datum.Key - lastdate;
                    if ((int)span.TotalMinutes % iIntervall != 0)
                    {
                        iIntervall = 5;
                        return false;
                    }
                }
                else
                {
                    lastdate = datum.Key;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a zero-filled grid from the first timestamp rounded down to the interval up to
        /// the last one rounded up, end excluded, then spreads each row's value evenly over the
        /// slots after the previous row's time up to and including its own.
        /// </summary>
        private List<EvdaniaKeyValuePair<DateTime, double?>> MakeAequidistant(List<EvdaniaKeyValuePair<DateTime, double?>> list, int iIntervallbreite)
        {
            var workList = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            /* Volle Stunden ermitteln */
            DateTime dtBegin = GetFullIntervallTime(list.First().Key, iIntervallbreite);
            TimeSpan tsGesamt = GetFullIntervallTime(list.Last().Key, iIntervallbreite, true) - dtBegin;           

            // For interval 5 and rows 10:00 (2.0) and 10:15 (3.0) the grid is 10:00, 10:05 and
            // 10:10; 10:00 gets 2.0, and 10:05 and 10:10 get 1.5 each.
            for (int i = 0; i < ((int)tsGesamt.TotalMinutes / iIntervallbreite); i++)
            {
                workList.Add(new EvdaniaKeyValuePair<DateTime, double?>(dtBegin.AddMinutes(i * iIntervallbreite), 0));
            }

            /* Menge zwischen den Zeitpunkten auf die Intervalle verteilen. */
            List<EvdaniaKeyValuePair<DateTime, double?>>? matchingDates = null;
            int j = 0;
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    matchingDates = workList.Where(n => n.Key >= dtBegin && n.Key <= list[i].Key).ToList();
                    j = 0;
                }
                else
                {
                    matchingDates = workList.Where(n => n.Key > list[i - 1].Key && n.Key <= list[i].Key).ToList();
                    j = 0;
                }                
                
                // A null row value makes all its slots null; slots that no row reaches keep 0.
                if (matchingDates.Count > 0)
                {
                    double? value = null;
                    if (list[i + j].Value != null)
                        value = list[i + j].Value / matchingDates.Count;

                    foreach(var date in matchingDates)
                    {
                        // This mutates the element objects that matchingDates shares with
                        // workList, so the grid itself is updated.
                        date.Value = value;
                    }
                }
            }

            return workList;
        }

        /// <summary>
        /// Rounds a time down to the start of its interval, or up to the next boundary when bIsEnde
        /// is set. Intervals up to 60 use only the minute; larger ones also use the hour: 14:20
        /// with 180 gives a rest of 20 + (14 % 3) * 60 = 140, so 12:00, or 15:00 as an end.
        /// </summary>
        private static DateTime GetFullIntervallTime(DateTime dt, int iIntervall, bool bIsEnde = false)
        {
            double iRest = 0;
            switch (iIntervall)
            {
                case 1:
                case 2:
                case 3:
                case 5:
                case 10:
                case 15:
                case 30:
                case 60:
                    iRest = dt.Minute % iIntervall;
                    break;
                case 180:
                    iRest = dt.Minute + dt.Hour % 3 * 60;
                    break;
                case 240:
                    iRest = dt.Minute + dt.Hour % 4 * 60;
                    break;
                case 360:
                    iRest = dt.Minute + dt.Hour % 6 * 60;
                    break;
                case 720:
                    iRest = dt.Minute + dt.Hour % 12 * 60;
                    break;
                case 1440:
                    iRest = dt.Minute + dt.Hour % 24 * 60;
                    break;
            }
            // Option - keep original date
            if (iRest == 0)
                return dt;

            // Times already on a boundary, and intervals not listed in the switch, were returned
            // above with their seconds; a shifted time loses its seconds below.
            DateTime result = dt.AddMinutes(-1 * iRest);
            
            if (bIsEnde)
                result = result.AddMinutes(iIntervall);
            return new DateTime(result.Year, result.Month, result.Day, result.Hour, result.Minute, 0);
        }

        /// <summary>
        /// Processes a ZRXP data line
        /// </summary>
        /// <param name="headerInfo">Header containing the zrxp layout</param>
        /// <param name="line">data line</param>
        /// <returns>Struct containing parsed date and value. Value is null if it is the missing value defined in RINVAL</returns>
        private ZrxpDataLine ProcessZrxpDataLine(ZrxpFileHeader headerInfo, string line)
        {
            // An empty separator array splits on whitespace, with empty entries removed; a layout
            // position of -1, or one beyond the columns, throws when indexed below.
            string[] data = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
            // The value is scaled by UnitFactor, which is set only by CUNIT, so without a CUNIT
            // header every value is multiplied by 0. Parsing uses the invariant culture.
            double? value = (double.Parse(data[headerInfo.LayoutValuePosition], CultureInfo.InvariantCulture) * headerInfo.UnitFactor);
            // Without RINVAL, NoDataValue stays 0, so any value within 0.001 of zero also becomes
            // null; with neither CUNIT nor RINVAL, every value does.
            if (value == null || Math.Abs(value.Value - headerInfo.NoDataValue) < 0.001)
            {
                value = null;
            }
            // The timestamp is tried as yyyyMMddHHmmss in the invariant culture first, then with
            // DateTime.Parse in the current culture, which throws if that also fails.
            return new ZrxpDataLine()
            {
                Timestamp = DateTime.TryParseExact(data[headerInfo.LayoutTimestampPosition], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime timestamp) ? timestamp : DateTime.Parse(data[headerInfo.LayoutTimestampPosition]),
                Value = value
            };
        }
    }
}
