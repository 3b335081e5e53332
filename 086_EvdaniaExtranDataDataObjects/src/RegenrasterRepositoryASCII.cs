using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Radarregen aus ESRI-ASCII-Grid-Dateien in Jahresverzeichnissen (etwa 2021\2021_07_14_10_05.asc);
    /// die ersten 16 Zeichen eines Dateinamens geben den Zeitpunkt (yyyy_MM_dd_HH_mm) in der Zeit der Daten an.
    /// </summary>
    public class RegenrasterRepositoryASCII : RegenrasterRepository
    {
        private SortedDictionary<DateTime, string> dateien;

        public RegenrasterRepositoryASCII(string directory)
            : base(directory)
        {
        }

        /// <summary>
        /// true, wenn ein Unterverzeichnis keinen Jahresnamen trägt.
        /// </summary>
        public bool ContainsInvalidSubdirectories
        {
            get
            {
                return Directory.EnumerateDirectories(directory)
                    .Any(d => !int.TryParse(new DirectoryInfo(d).Name, out int jahr) || jahr <= 1800);
            }
        }

        /// <summary>
        /// Die Dateien nach ihrem Zeitpunkt in der Zeit des Modells (Zeitpunkt der Daten plus Zeitverschiebung).
        /// </summary>
        private SortedDictionary<DateTime, string> Dateien
        {
            get
            {
                if (dateien == null)
                {
                    dateien = new SortedDictionary<DateTime, string>();
                    foreach (string jahr in Directory.EnumerateDirectories(directory))
                    {
                        if (!int.TryParse(new DirectoryInfo(jahr).Name, out int j) || j <= 1800)
                        {
                            continue;
                        }
                        foreach (string datei in Directory.EnumerateFiles(jahr)
                                     .Where(f => RegenrasterRepositoryFactory.ascii_ext.Contains(Path.GetExtension(f).ToLowerInvariant())))
                        {
                            string name = Path.GetFileNameWithoutExtension(datei);
                            if (name.Length < 16)
                            {
                                continue;
                            }
                            DateTime zeit = ToDateTime(name);
                            if (zeit == DateTime.MinValue)
                            {
                                continue;
                            }
                            dateien[zeit + CalcTimeShift(zeit)] = datei;
                        }
                    }
                }
                return dateien;
            }
        }

        private IEnumerable<KeyValuePair<DateTime, string>> Zwischen(DateTime? begin, DateTime? end)
        {
            return Dateien.Where(kv => (begin == null || kv.Key >= begin.Value) && (end == null || kv.Key <= end.Value));
        }

        public override bool GetRepositoryInfo()
        {
            dateien = null;
            if (Dateien.Count == 0)
            {
                return false;
            }
            RepositoryBegin = Dateien.Keys.First();
            RepositoryEnd = Dateien.Keys.Last();
            Interval = Dateien.Count > 1 ? (int)Math.Round((Dateien.Keys.ElementAt(1) - RepositoryBegin).TotalMinutes) : 0;
            RadarRaster.Header header = RadarRasterASCII.ReadHeader(Dateien.Values.First());
            X = header.xllcorner;
            Y = header.yllcorner;
            CellSize = header.cellsize;
            RowCount = header.nrows;
            ColCount = header.ncols;
            return true;
        }

        /// <summary>
        /// Erster Zeitpunkt, dessen Kopf von dem der ersten Datei abweicht; null, wenn alle gleich sind.
        /// </summary>
        public override DateTime? CheckHeaders(DateTime? begin = null, DateTime? end = null)
        {
            RadarRaster.Header erster = null;
            foreach (var kv in Zwischen(begin, end))
            {
                RadarRaster.Header header = RadarRasterASCII.ReadHeader(kv.Value);
                if (erster == null)
                {
                    erster = header;
                }
                else if (!erster.Equals(header))
                {
                    return kv.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Erster Zeitpunkt, der nicht ein Intervall nach dem vorigen liegt; null, wenn die Reihe lückenlos ist.
        /// </summary>
        protected override DateTime? FindInterval(DateTime? begin = null, DateTime? end = null)
        {
            DateTime? vorher = null;
            foreach (var kv in Zwischen(begin, end))
            {
                if (vorher != null && (kv.Key - vorher.Value).TotalMinutes != Interval)
                {
                    return kv.Key;
                }
                vorher = kv.Key;
            }
            return null;
        }

        /// <summary>
        /// Liest die Raster vom Intervall vor dem Beginn bis zum Ende, auf Wunsch nur einen Ausschnitt.
        /// </summary>
        public override void Read(DateTime beginTime, DateTime endTime, int minCol = -1, int maxCol = -1, int minRow = -1, int maxRow = -1)
        {
            rasters = new Dictionary<DateTime, RadarRaster>();
            foreach (var kv in Zwischen(BeginIncludingPreviousInterval(beginTime), endTime))
            {
                rasters[kv.Key] = new RadarRasterASCII(kv.Value, DataFactor, minCol, maxCol, minRow, maxRow);
            }
        }
    }
}
