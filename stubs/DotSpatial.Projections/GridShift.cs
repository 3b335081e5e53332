// Part of the DotSpatial.Projections stand-in: NTv2 grid files (*.gsb) loaded from a folder and
// applied by bilinear interpolation of their latitude and longitude shifts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DotSpatial.Projections
{
    public static class GridShift
    {
        private static readonly Dictionary<string, List<SubGrid>> Grids =
            new Dictionary<string, List<SubGrid>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Loads every *.gsb file of the folder under its file name without extension.</summary>
        public static void InitializeExternalGrids(string folder, bool recursive)
        {
            if (!Directory.Exists(folder))
            {
                return;
            }
            var option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string file in Directory.GetFiles(folder, "*.gsb", option))
            {
                var grids = ReadNtv2(file);
                lock (Grids)
                {
                    Grids[Path.GetFileNameWithoutExtension(file)] = grids;
                }
            }
        }

        internal static void Apply(string gridName, bool inverse, ref double lon, ref double lat)
        {
            List<SubGrid> grids;
            lock (Grids)
            {
                if (!Grids.TryGetValue(gridName, out grids))
                {
                    throw new InvalidOperationException("Grid-shift file '" + gridName + ".gsb' is not loaded.");
                }
            }
            if (!inverse)
            {
                Shift(grids, lon, lat, out double dLon, out double dLat);
                lon += dLon;
                lat += dLat;
                return;
            }
            // Backwards: find the point whose forward shift lands on the given one.
            double gLon = lon, gLat = lat;
            for (int i = 0; i < 5; i++)
            {
                Shift(grids, gLon, gLat, out double dLon, out double dLat);
                gLon = lon - dLon;
                gLat = lat - dLat;
            }
            lon = gLon;
            lat = gLat;
        }

        /// <summary>Shift in degrees (east, north) at a point; the finest sub-grid that holds it wins.</summary>
        private static void Shift(List<SubGrid> grids, double lon, double lat, out double dLon, out double dLat)
        {
            double latSec = lat * 3600, lonWestSec = -lon * 3600;
            SubGrid best = null;
            foreach (var g in grids)
            {
                if (latSec >= g.SouthLat && latSec <= g.NorthLat && lonWestSec >= g.EastLon && lonWestSec <= g.WestLon
                    && (best == null || g.LatInc < best.LatInc))
                {
                    best = g;
                }
            }
            if (best == null)
            {
                throw new ArgumentOutOfRangeException(nameof(lat), "Point lies outside the grid-shift file.");
            }
            double r = (latSec - best.SouthLat) / best.LatInc, c = (lonWestSec - best.EastLon) / best.LonInc;
            int r0 = Math.Min((int)r, best.Rows - 2 < 0 ? 0 : best.Rows - 2);
            int c0 = Math.Min((int)c, best.Cols - 2 < 0 ? 0 : best.Cols - 2);
            double fr = r - r0, fc = c - c0;
            double Interpolate(int k) =>
                (1 - fr) * ((1 - fc) * best.Value(r0, c0, k) + fc * best.Value(r0, c0 + 1, k))
                + fr * ((1 - fc) * best.Value(r0 + 1, c0, k) + fc * best.Value(r0 + 1, c0 + 1, k));
            dLat = Interpolate(0) / 3600;
            dLon = -Interpolate(1) / 3600;
        }

        private static List<SubGrid> ReadNtv2(string file)
        {
            var result = new List<SubGrid>();
            using (var reader = new BinaryReader(File.OpenRead(file), Encoding.ASCII))
            {
                var overview = ReadRecords(reader, 11);
                int numFiles = BitConverter.ToInt32(overview["NUM_FILE"], 0);
                int numRecords = BitConverter.ToInt32(overview["NUM_SREC"], 0);
                for (int f = 0; f < numFiles; f++)
                {
                    var h = ReadRecords(reader, numRecords);
                    var g = new SubGrid
                    {
                        SouthLat = BitConverter.ToDouble(h["S_LAT"], 0),
                        NorthLat = BitConverter.ToDouble(h["N_LAT"], 0),
                        EastLon = BitConverter.ToDouble(h["E_LONG"], 0),
                        WestLon = BitConverter.ToDouble(h["W_LONG"], 0),
                        LatInc = BitConverter.ToDouble(h["LAT_INC"], 0),
                        LonInc = BitConverter.ToDouble(h["LONG_INC"], 0),
                    };
                    g.Rows = (int)Math.Round((g.NorthLat - g.SouthLat) / g.LatInc) + 1;
                    g.Cols = (int)Math.Round((g.WestLon - g.EastLon) / g.LonInc) + 1;
                    int count = BitConverter.ToInt32(h["GS_COUNT"], 0);
                    g.Shifts = new float[count * 2];
                    for (int i = 0; i < count; i++)
                    {
                        g.Shifts[2 * i] = reader.ReadSingle();
                        g.Shifts[2 * i + 1] = reader.ReadSingle();
                        reader.ReadSingle();
                        reader.ReadSingle();
                    }
                    result.Add(g);
                }
            }
            return result;
        }

        private static Dictionary<string, byte[]> ReadRecords(BinaryReader reader, int count)
        {
            var records = new Dictionary<string, byte[]>();
            for (int i = 0; i < count; i++)
            {
                string key = Encoding.ASCII.GetString(reader.ReadBytes(8)).Trim();
                records[key] = reader.ReadBytes(8);
            }
            return records;
        }

        private class SubGrid
        {
            public double SouthLat, NorthLat, EastLon, WestLon, LatInc, LonInc;
            public int Rows, Cols;
            public float[] Shifts;

            /// <summary>k 0: latitude shift, 1: longitude shift (seconds, west positive); rows run north, columns west.</summary>
            public double Value(int row, int col, int k) => Shifts[2 * (Math.Min(row, Rows - 1) * Cols + Math.Min(col, Cols - 1)) + k];
        }
    }
}
