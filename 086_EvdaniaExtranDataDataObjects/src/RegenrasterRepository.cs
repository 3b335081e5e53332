/*
 * Base for time-indexed radar rain rasters held in memory by timestamp. Subclasses implement
 * header checking, repository info, reading and interval finding, and they fill the rasters
 * dictionary and grid properties. This class then turns the stored rasters into per-cell rain
 * series, a cumulative raster or per-step maxima. It also derives a time shift from the configured
 * UTC offset and a time zone.
 */
using Evdania.IO.Logger;
using NodaTime;
using NodaTime.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Evdania.Extran.Data.DataObjects
{
    public abstract class RegenrasterRepository
    {

        protected string directory;
        /// <summary>
        /// Keyed by raster timestamp. It stays null until a subclass fills it, and every method
        /// iterating it throws NullReferenceException while it is null, which callers can check
        /// beforehand through HasRasters.
        /// </summary>
        protected Dictionary<DateTime, RadarRaster> rasters;
        /// <summary>
        /// The pattern is exactly 16 characters long, which is why ToDateTime parses only the first
        /// 16 characters of a name.
        /// </summary>
        protected const string timePattern = "yyyy_MM_dd_HH_mm";

        public abstract DateTime? CheckHeaders(DateTime? begin = null, DateTime? end = null);
        public abstract bool GetRepositoryInfo();
        public abstract void Read(DateTime beginTime, DateTime endTime, int minCol = -1, int maxCol = -1, int minRow = -1, int maxRow = -1);
        protected abstract DateTime? FindInterval(DateTime? begin = null, DateTime? end = null);

        private Offset offsetToUtc = NodaTime.Offset.Zero;
        protected double DataFactor = 100;

        protected RegenrasterRepository()
        {

        }

        protected RegenrasterRepository(string dir)
        {
            directory = dir;
            Koordinatenreferenzsystem = "";
            Radarstandort = "";
            Kommentar = "";
        }

        public DateTime RepositoryBegin { get; protected set; }
        public DateTime RepositoryEnd { get; protected set; }
        public TimeSpan OffsetToUtc { 
            get
            {
                return offsetToUtc.ToTimeSpan();
            }
            set
            {
                offsetToUtc = value.ToOffset();
            }
        }
        public DateTimeZone Zeitbezugssystem { get; set; }
        public TimeSpan TimeShift { get; private set; }
        public string Koordinatenreferenzsystem { get; protected set; }
        public double X { get; protected set; }
        public double Y { get; protected set; }
        public string Radarstandort { get; protected set; }
        public string Kommentar { get; protected set; }
        protected double Faktor { get; set; }
        public double CellSize { get; protected set; }
        public int RowCount { get; protected set; }
        public int ColCount { get; protected set; }
        public int Interval { get; protected set; }

        /// <summary>
        /// Throws KeyNotFoundException when no raster exists for exactly this timestamp.
        /// </summary>
        public RadarRaster this[DateTime time]
        {
            get { return rasters[time]; }
        }

        public bool HasRasters
        {
            get { return rasters != null; }
        }

        public virtual void FillRain(int col, int row, RegenreiheDO rain)
        {
            foreach (var kvp in rasters)
            {
                double val = kvp.Value[col, row];
                // A cell counts as missing when its value multiplied by the raster's DataFactor
                // equals NoData within 0.0001. Such cells enter the series as 0.0 instead of the
                // sentinel value.
                if (Math.Abs(val * kvp.Value.DataFactor - kvp.Value.NoData) < 0.0001)
                {
                    val = 0.0;
                }
                rain.AddDatensatz(kvp.Key, val);
            }
        }

        public RadarRaster GetCumulativeRaster()
        {
            // The result stays null when the dictionary is empty. Otherwise the first raster's
            // Copy result serves as the accumulator, and each later raster is added onto it.
            RadarRaster result = null;
            foreach (var kvp in rasters)
            {
                if (result == null)
                {
                    result = kvp.Value.Copy(false);
                }
                else
                {
                    result.Accumulate(kvp.Value);
                }
            }
            return result;
        }

        public List<RainData> GetAllRainData()
        {
            var rd = new List<RainData>();
            foreach (var kvp in rasters)
            {
                rd.Add(new RainData(kvp.Key, kvp.Value.GetMax()));
            }
            return rd;
        }

        public DateTime? CheckTimesteps(DateTime? begin = null, DateTime? end = null)
        {
            return FindInterval(begin, end);
        }
        protected DateTime BeginIncludingPreviousInterval(DateTime beginTime)
        {
            if (Interval <= 0)
            {
                return beginTime;
            }
            // Steps back one interval: for example, Interval 5 and a begin of 10:00 give 09:55. A
            // non-positive interval leaves the time as it is.
            return beginTime.AddMinutes(-Interval);
        }
        protected static string GetPath(DateTime time, string pattern)
        {
            return string.Format(pattern, time);
        }
        protected TimeSpan CalcTimeShift(DateTime refDateTime)
        {
            string ts = Environment.GetEnvironmentVariable("Timeshift");
            if (!string.IsNullOrEmpty(ts))
            {
                // When the Timeshift environment variable is set, the shift is just the negated
                // configured offset, and the TimeShift property is left unchanged.
                return -OffsetToUtc;
            }
            else
            {
                var refzone = (Zeitbezugssystem != null) ? Zeitbezugssystem : DateTimeZoneProviders.Tzdb.GetSystemDefault();
                // The shift is the zone offset at the reference instant minus the configured
                // offset: a zone at +01:00 with OffsetToUtc zero gives a one hour shift.
                // ToUniversalTime treats a time of Unspecified kind as local.
                Offset delta = refzone.GetUtcOffset(refDateTime.ToUniversalTime().ToInstant()) - offsetToUtc;
                // delta ermittelt sich aus: z.B MEZ - UTC = 1st
                TimeShift = delta.ToTimeSpan();
                return TimeShift;
            }
        }
        protected static DateTime ToDateTime(string str)
        {
            DateTime result;
            // A failed parse leaves result at DateTime.MinValue, while a string shorter than 16
            // characters throws in Substring before parsing.
            DateTime.TryParseExact(str.Substring(0, 16), timePattern, CultureInfo.InvariantCulture,
                                   DateTimeStyles.None, out result);
            return result;
        }

        public class RainData
        {
            public RainData(DateTime? time, double maxRain)
            {
                Time = time;
                MaxRain = maxRain;
            }
            public DateTime? Time { get; }
            public double MaxRain { get; }
        }

    }
}
