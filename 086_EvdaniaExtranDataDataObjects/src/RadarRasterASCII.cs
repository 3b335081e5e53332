using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Ein Radarraster aus einer ESRI-ASCII-Grid-Datei (Kopf mit ncols, nrows, xllcorner, yllcorner, cellsize,
    /// NODATA_value, danach die Zeilen von Norden nach Süden). Zeile 0 des Rasters ist die südlichste.
    /// </summary>
    public class RadarRasterASCII : RadarRaster
    {
        /// <summary>
        /// Die Schlüsselwörter des Dateikopfs in ihrer Reihenfolge.
        /// </summary>
        public static readonly string[] header_defs = { "ncols", "nrows", "xllcorner", "yllcorner", "cellsize", "NODATA_value" };

        private RadarRasterASCII(double dataFactor)
            : base(dataFactor)
        {
        }

        /// <summary>
        /// Liest die Datei; mit Grenzen nur den Ausschnitt der Spalten und Zeilen (von Süden gezählt).
        /// </summary>
        public RadarRasterASCII(string dateiname, double dataFactor = 100, int minCol = -1, int maxCol = -1, int minRow = -1, int maxRow = -1)
            : base(dataFactor)
        {
            using (var reader = new StreamReader(dateiname))
            {
                header = ReadHeader(reader, out string ersteWerte);
                this.minCol = 0;
                this.maxCol = header.ncols - 1;
                this.minRow = 0;
                this.maxRow = header.nrows - 1;
                SetSlice(minCol, Math.Min(maxCol, header.ncols - 1), minRow, Math.Min(maxRow, header.nrows - 1));
                values = new double[this.maxRow - this.minRow + 1][];
                var zahlen = Zahlen(ersteWerte, reader);
                for (int dateiZeile = 0; dateiZeile < header.nrows; dateiZeile++)
                {
                    int row = header.nrows - 1 - dateiZeile;
                    double[] zeile = row >= this.minRow && row <= this.maxRow ? new double[this.maxCol - this.minCol + 1] : null;
                    for (int col = 0; col < header.ncols; col++)
                    {
                        if (!zahlen.MoveNext())
                        {
                            throw new InvalidDataException(dateiname);
                        }
                        if (zeile != null && col >= this.minCol && col <= this.maxCol)
                        {
                            zeile[col - this.minCol] = ConvertValue<double>(zahlen.Current);
                        }
                    }
                    if (zeile != null)
                    {
                        values[row - this.minRow] = zeile;
                    }
                }
            }
        }

        /// <summary>
        /// Liest nur den Kopf der Datei.
        /// </summary>
        public static Header ReadHeader(string dateiname)
        {
            using (var reader = new StreamReader(dateiname))
            {
                return ReadHeader(reader, out _);
            }
        }

        protected override RadarRaster Clone(double dataFactor = 100)
        {
            return new RadarRasterASCII(DataFactor);
        }

        private static Header ReadHeader(StreamReader reader, out string ersteWerte)
        {
            var header = new Header { nodata = -9999 };
            bool center = false;
            ersteWerte = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] teile = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (teile.Length == 0)
                {
                    continue;
                }
                if (!char.IsLetter(teile[0][0]))
                {
                    ersteWerte = line;
                    break;
                }
                switch (teile[0].ToLowerInvariant())
                {
                    case "ncols": GetValue(teile[1], out header.ncols); break;
                    case "nrows": GetValue(teile[1], out header.nrows); break;
                    case "xllcorner": GetValue(teile[1], out header.xllcorner); break;
                    case "yllcorner": GetValue(teile[1], out header.yllcorner); break;
                    case "xllcenter": GetValue(teile[1], out header.xllcorner); center = true; break;
                    case "yllcenter": GetValue(teile[1], out header.yllcorner); center = true; break;
                    case "cellsize": GetValue(teile[1], out header.cellsize); break;
                    case "nodata_value": GetValue(teile[1], out header.nodata); break;
                }
            }
            if (center)
            {
                header.xllcorner -= header.cellsize / 2;
                header.yllcorner -= header.cellsize / 2;
            }
            return header;
        }

        private static IEnumerator<string> Zahlen(string ersteWerte, StreamReader reader)
        {
            string line = ersteWerte;
            while (line != null)
            {
                foreach (string zahl in line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    yield return zahl;
                }
                line = reader.ReadLine();
            }
        }
    }
}
