// Written for the build: the grid library `evdania.GridGenerator` is in no part. Only what UeberregnungWorkerIDW
// calls: an empty template grid (origin, cell size, no-data value, rows, columns) and the grid text of one time step,
// the gauges' values interpolated onto the cell centres by inverse distance weighting, as an ESRI ASCII grid that
// RadarFileWriter writes and 086's RadarRasterASCII reads back (values in hundredths of a millimetre: the radar
// rasters' factor 100).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace evdania.GridGenerator
{
    /// <summary>Ein Punkt des Vorlagerasters (ganze Koordinaten).</summary>
    public class TemplateGridPoint
    {
        public TemplateGridPoint(int x, int y)
        {
            X = x;
            Y = y;
        }

        public int X { get; }

        public int Y { get; }
    }

    /// <summary>Ein Messwert an einem Ort.</summary>
    public class ValuePoint
    {
        public ValuePoint(double value, double x, double y)
        {
            Value = value;
            X = x;
            Y = y;
        }

        public double Value { get; }

        public double X { get; }

        public double Y { get; }
    }

    /// <summary>Ein leeres Raster: untere linke Ecke, Zellengröße, Fehlwert, Reihen und Spalten.</summary>
    public class TemplateGrid
    {
        public TemplateGridPoint Origin { get; set; }

        public int CellSize { get; set; }

        public int NoData { get; set; }

        public int Rows { get; set; }

        public int Cols { get; set; }
    }

    public static class GridGenerator
    {
        public static TemplateGrid BuildEmptyTemplateGrid(TemplateGridPoint origin, int cellSize, int noData, int rows, int cols)
        {
            return new TemplateGrid { Origin = origin, CellSize = cellSize, NoData = noData, Rows = rows, Cols = cols };
        }

        /// <summary>
        /// Interpoliert die Werte der <paramref name="anzahl"/> nächsten Punkte auf die Zellmitten (Gewicht 1/d^exponent;
        /// eine Zellmitte auf einem Punkt nimmt dessen Wert) und gibt das Raster als ESRI-ASCII-Text zurück, die Zeilen
        /// von Norden nach Süden. Ohne Punkte tragen alle Zellen den Fehlwert.
        /// </summary>
        public static string GetInterpolatedGrid(TemplateGrid grid, List<ValuePoint> points, int exponent, int anzahl)
        {
            var ci = CultureInfo.InvariantCulture;
            var text = new StringBuilder();
            text.AppendLine("ncols " + grid.Cols.ToString(ci));
            text.AppendLine("nrows " + grid.Rows.ToString(ci));
            text.AppendLine("xllcorner " + grid.Origin.X.ToString(ci));
            text.AppendLine("yllcorner " + grid.Origin.Y.ToString(ci));
            text.AppendLine("cellsize " + grid.CellSize.ToString(ci));
            text.AppendLine("NODATA_value " + grid.NoData.ToString(ci));
            for (int row = grid.Rows - 1; row >= 0; row--)
            {
                double y = grid.Origin.Y + (row + 0.5) * grid.CellSize;
                var zeile = new string[grid.Cols];
                for (int col = 0; col < grid.Cols; col++)
                {
                    double x = grid.Origin.X + (col + 0.5) * grid.CellSize;
                    double? wert = Interpolate(points, x, y, exponent, anzahl);
                    zeile[col] = wert.HasValue ? Math.Round(wert.Value * 100).ToString(ci) : grid.NoData.ToString(ci);
                }
                text.AppendLine(string.Join(" ", zeile));
            }
            return text.ToString();
        }

        private static double? Interpolate(List<ValuePoint> points, double x, double y, int exponent, int anzahl)
        {
            var naechste = points.Select(p => new { p.Value, d = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y)) })
                                 .OrderBy(p => p.d).Take(Math.Max(anzahl, 1)).ToList();
            if (naechste.Count == 0)
                return null;
            if (naechste[0].d == 0)
                return naechste[0].Value;
            double summeGewichte = 0, summe = 0;
            foreach (var p in naechste)
            {
                double gewicht = 1 / Math.Pow(p.d, exponent);
                summeGewichte += gewicht;
                summe += gewicht * p.Value;
            }
            return summe / summeGewichte;
        }
    }
}
