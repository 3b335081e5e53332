/*
 * Abstract base for a gridded raster described by a header of row and column counts, lower-left
 * corner, cell size and NoData value, with cell values stored multiplied by DataFactor. A subclass
 * supplies Clone, and Copy then fills in the header, slice bounds and row arrays. Reads go through
 * the indexer, which limits access to the inclusive slice bounds and divides by DataFactor; the
 * bitmap, legend and EvdaniaRaster export all read this way. GenerateBitmap first runs
 * CalculateMinMax, whose stored extremes feed the colour mapping and GetLegend. SaveToAsciiFile
 * and Accumulate instead work on the stored, scaled arrays directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Evdania.Basestructures;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Repräsentiert eine Regenfallraster in einer speziellen Datenstruktur<br/>
    ///	Beinhaltet die zwei grundlegenden Methoden für das Lesen einer Datei<br/>
    ///	und für das Ausgeben eines Bitmaps und der Legende für das Repoting
    /// </summary>
    public abstract class RadarRaster
    {
        #region Datafelder

        /// <summary>
        /// Stored values are the real value times DataFactor, indexed [row - MinRow][col - MinCol]
        /// over the slice; NoData cells hold the raw NoData value.
        /// </summary>
        protected double[][] values;
        /// <summary>
        /// Shared by every geometry property below; Move and Copy change it, and Equals compares
        /// only it.
        /// </summary>
        protected Header header;

        /// <summary>
        /// Inclusive slice bounds in cell indices, set by SetSlice or Copy; the indexer uses them
        /// to offset into values.
        /// </summary>
        protected int minCol;
        protected int maxCol;
        protected int minRow;
        protected int maxRow;

        #endregion

        #region publicMethods

        /// <summary>
        /// Subclasses return a new instance with the given DataFactor; Copy then overwrites its
        /// header, slice bounds and values.
        /// </summary>
        protected abstract RadarRaster Clone(double dataFactor = 100);

        /// <summary>
        /// Prüft ob der Radar raster gleich ist
        /// </summary>
        /// <param name="other">Zu prüfender Radar</param>
        /// <returns>TRUE wenn gleich</returns>
        public bool Equals(RadarRaster other)
        {
            // Compares headers only, within the header's tolerance, so cell values play no part;
            // passing null raises a NullReferenceException when other.header is read.
            return header.Equals(other.header);
        }

        #endregion
        /// <summary>
        /// Extremes of the stored, scaled values. They start at the opposite limits so the first
        /// non-NoData cell sets both, and CalculateMinMax only widens them and never resets them.
        /// </summary>
        private double minValue = double.MaxValue;
        private double maxValue = double.MinValue;

        /// <summary>
        /// DataFactor defaults to 100, so a real value of 2.5 is stored as 250.
        /// </summary>
        protected RadarRaster(double dataFactor = 100)
        {
            DataFactor = dataFactor;
        }

        public double DataFactor { get; private set; }

        protected static T ConvertValue<T>(string value)
        {
            // Parses with the invariant culture, so "2.5" becomes 2.5 whatever the machine's
            // decimal separator; a string that does not fit T makes ChangeType throw.
            return (T) Convert.ChangeType(value, typeof (T), CultureInfo.InvariantCulture);
        }

        protected static void GetValue<T>(string name, out T value)
        {
            value = ConvertValue<T>(name);
        }

        #region ProtectedMethods

        protected void SetSlice(int mincol, int maxcol, int minrow, int maxrow)
        {
            // Negative or inverted bounds are ignored silently and the previous slice stays;
            // bounds above ColCount or RowCount are not checked here.
            if (mincol < 0 || maxcol < 0 ||  minrow < 0 || maxrow < 0)
                return;
            if (mincol > maxcol || minrow > maxrow)
                return;
            minCol = mincol;
            maxCol = maxcol;
            minRow = minrow;
            maxRow = maxrow;
        }

        #endregion

        #region Kopieren, Index-Operatoren

        /// <summary>
        /// Erstellt ein Kopie des Raster-Objekts
        /// </summary>
        /// <param name="slice">true : das neue Objekt wird den gleichen gesliceten Bereich verwenden wie das Kopierte<br/> false : das neue Objekt wird den vollen Bereich verwenden</param>
        /// <returns>Kopiertes Objekt</returns>
        public RadarRaster Copy(bool slice = false)
        {
            // Clone uses this instance's DataFactor.
            var res = Clone(DataFactor);
            // The header is copied, not shared, so Move on the copy leaves the original's corner
            // unchanged.
            res.header = header.Copy();
            if (slice)
            {
                // die neuen Header-Werte aus den alten Sliceings berechnen
                res.header.ncols = maxCol - minCol + 1;
                res.header.nrows = maxRow - minRow + 1;
                // Example: X 1000, CellSize 50 and minCol 10 give a new lower-left X of 1500; with
                // maxCol 19 the copy has 10 columns.
                res.header.xllcorner = X + CellSize*minCol;
                res.header.yllcorner = Y + CellSize*minRow;
                res.minCol = 0;
                // The new slice runs from 0 to the last index, ColCount - 1 and RowCount - 1,
                // because the bounds are inclusive.
                res.maxCol = res.ColCount - 1;
                res.minRow = 0;
                res.maxRow = res.RowCount - 1;
                
            }
            else
            {
                // A full-range copy keeps the source's slice bounds and header, so it indexes
                // values exactly as the source does.
                res.minCol = minCol;
                res.maxCol = maxCol;
                res.minRow = minRow;
                res.maxRow = maxRow;
            }
            // The stored rows already cover only the slice, so every row array is copied.
            res.values = new double[values.Length][];
            for (var i = 0; i < res.values.Length; i++)
                res.values[i] = (double[]) values[i].Clone();
            return res;
        }

        public double this[int col, int row]
        {
            get
            {
                // Cells outside the slice read as NoData instead of throwing.
                if (col < MinCol || col > MaxCol || row < MinRow || row > MaxRow)
                    return NoData;
                // Storage is offset by the slice minimum, so values are arranged relative to
                // MinRow and MinCol.
                var res = values[row - MinRow][col - MinCol];
                // Stored NoData is returned unscaled; any other cell is divided back, e.g. 375
                // with DataFactor 100 reads as 3.75.
                return res != NoData ? res/DataFactor : NoData;
            }
            private set
            {
                if (col < MinCol || col > MaxCol || row < MinRow || row > MaxRow)
                    return;
                // Writes outside the slice are dropped; inside it, the value is scaled up before
                // it is stored.
                values[row - MinRow][col - MinCol] = value*DataFactor;
            }
        }

        #endregion

        #region Properties

        private double range
        {
            // Spread and extremes in real units; they reflect the last CalculateMinMax run.
            get { return (maxValue - minValue)/DataFactor; }
        }

        private double Min
        {
            get { return minValue/DataFactor; }
        }

        private double Max
        {
            get { return maxValue/DataFactor; }
        }

        #endregion

        #region Radar-Raster Operationen

        /// <summary>
        /// Accumuliert 2 Radar-Raster
        /// </summary>
        /// 
        /// <param name="raster">Dieses Raster wird zum aktuellen Raster dazuaddiert</param>
        public void Accumulate(RadarRaster raster)
        {
            // Adds the other raster's stored values by array position, so its arrays must be at
            // least as large as these; values are added without rescaling by either DataFactor.
            for (int row = 0; row < values.Length; row++)
            {
                for (int col = 0; col < values[row].Length; col++)
                {
                    // Both sides are tested against this raster's NoData. With NoData -9999, a
                    // local -9999 and an incoming 40 give 40, while a local 10 and an incoming 40
                    // give 50; an incoming NoData is skipped.
                    if (raster.values[row][col] != NoData)
                    {
                        if (values[row][col] == NoData && raster.values[row][col] != NoData)
                        {
                            values[row][col] = raster.values[row][col];
                        }
                        else
                        {
                            values[row][col] += raster.values[row][col];
                        }
                    }
                }
            }
        }

        #endregion

        #region Radar-Raster Verschieben
        /// <summary>
        /// Die Regenrasteroffset verschieben
        /// </summary>
        /// 
        /// <param name="dx">Verschiebung X</param>
        /// <param name="dy">Verschiebung Y</param>
        public void Move(double dx, double dy)
        {
            //Verschiebung des Headers um dy und dx
            header.xllcorner += dx;
            // Only the header corner moves while values and slice bounds stay, so X, Y, MinX, MinY
            // and exported coordinates shift by dx and dy.
            header.yllcorner += dy;
        }
        #endregion

        #region Header Konstanten:
        public int RowCount { get { return header.nrows; } }
        public int ColCount { get { return header.ncols; } }
        public double X { get { return header.xllcorner; } }
        public double Y { get { return header.yllcorner; } }
        /// <summary>
        /// Lower-left corner of the slice: X 1000, MinCol 3 and CellSize 50 give 1150.
        /// </summary>
        public double MinX { get { return X + MinCol * CellSize; } }
        public double MinY { get { return Y + MinRow * CellSize; } }
        public double CellSize { get { return header.cellsize; } }
        public double NoData { get { return header.nodata; } }
        /// <summary>
        /// Width and Height cover the slice only, with inclusive bounds, e.g. columns 2 to 5 at
        /// cell size 50 give 200.
        /// </summary>
        public double Width { get { return (MaxCol - MinCol + 1) * CellSize; } }
        public double Height { get { return (MaxRow - MinRow + 1) * CellSize; } }
        #endregion

        #region Slicing-Eigenschaften:
        public int MinCol { get { return minCol; } }
        public int MaxCol { get { return maxCol; } }
        public int MinRow { get { return minRow; } }
        public int MaxRow { get { return maxRow; } }
        /// <summary>
        /// True when the slice is narrower than the header in either direction; a slice of
        /// 0..ColCount-1 by 0..RowCount-1 is not sliced.
        /// </summary>
        public bool Sliced { get { return MaxCol - MinCol < ColCount - 1 || MaxRow - MinRow < RowCount - 1; } }
        #endregion

        #region Bitmap
        /// <summary>
        /// Kreiert eine Regenbogenskala die in regenraster verwendet wird
        /// </summary>
        private Dictionary<double, Color> ColorRamp
        {
            get { return PelraRorasterColorRamp.ColorRamp; }
        }

        /// <summary>
        /// Clamp die Farbe im Bereich 0-1 für das Regenraste
        /// </summary>
        /// <param name="value">Farbwert von 0-1</param>
        /// <returns>Farbein</returns>
        private Color GetColor(double value)
        {
            // The value comes from the indexer, so NoData cells arrive unscaled and are drawn
            // black.
            if (value == NoData)
                return Color.Black;
            // Normalizes to 0..1 against Min and range: Min 0 and Max 10 map 2.5 to 0.25, and a
            // zero range maps everything to 0.
            value = range != 0 ? (value - Min)/range : 0;
            // Takes the first ramp entry in enumeration order whose key is at least the normalized
            // value; if there is none, the last entry is used.
            foreach (var item in ColorRamp)
            {
                if (item.Key >= value)
                    return item.Value;
            }
            return ColorRamp.Last().Value;
        }

        /// <summary>
        /// Erstellt eine Gegenteilfarbe
        /// </summary>
        /// <param name="originalColor">Input-Farbe</param>
        /// <returns>Alterenative-Farbe</returns>
        private Color Invert(Color originalColor)
        {
            // Complements each channel byte, e.g. R 200 becomes 55; FromArgb with three arguments
            // sets alpha to 255.
            return Color.FromArgb((byte)~originalColor.R, (byte)~originalColor.G, (byte)~originalColor.B);
        }

        /// <summary>
        /// Berechnet das Min und Max des Rasters
        /// </summary>
        private void CalculateMinMax()
        {
            // Scans stored, scaled values and skips NoData cells.
            for (int row = 0; row < values.Length; row++)
            {
                for (int col = 0; col < values[row].Length; col++)
                {
                    if (values[row][col] != NoData)
                    {
                        if (values[row][col] > maxValue)
                            maxValue = values[row][col];
                        if (values[row][col] < minValue)
                            minValue = values[row][col];
                    }
                }
            }
        }

        public double GetMax()
        {
            // Starts at 0, so the result is never below 0 and an all-negative raster returns 0.
            double max = 0;
            for (int row = 0; row != values.Length; row++)
            {
                for (int col = 0; col != values[row].Length; col++)
                {
                    double value = values[row][col]/DataFactor;
                    if (value != NoData && value > max)
                    {
                        max = value;
                    }
                }
            }
            return max;
        }

        /// <summary>
        /// Generiert ein Bitmap von der Regenfallmenge
        /// </summary>
        /// <param name="labels">true wenn man auch den Reihen- und Spaltenlabel austrucken will</param>
        /// <param name="resolution">Auflösung</param>
        /// <returns>Bitmap</returns>
        public Bitmap GenerateBitmap(bool labels = true, int resolution = 2000)
        {
            CalculateMinMax();

            // Pixel size per cell comes from integer division: resolution 2000 over 300 columns
            // gives 6, so the image is 1800 wide. More columns than the resolution give a cell
            // size of 0.
            int cellSize = resolution/(MaxCol - MinCol + 1);
            var image = new Bitmap((MaxCol - MinCol + 1)*cellSize, (MaxRow - MinRow + 1)*cellSize);
            using (var g = Graphics.FromImage(image))
            {
                var textBrush = new SolidBrush(Color.Gray);
                var font = new Font("Arial", 5.5f);
                g.Clear(Color.Gray);

                for (int row = MinRow; row <= MaxRow; row++)
                {
                    for (int col = MinCol; col <= MaxCol; col++)
                    {
                        var val = this[col, row];
                        var brush = new SolidBrush(GetColor(val));
                        // Rows are flipped so MaxRow is at the top; each square is one pixel
                        // smaller than the step, which leaves gray grid lines.
                        g.FillRectangle(brush, (col - MinCol)*cellSize, (MaxRow - row)*cellSize, cellSize - 1,
                                        cellSize - 1);
                        if (labels)
                        {
                            g.DrawString(RegenrasterDO.GetLabelText(row, col), font, textBrush,
                                         (col - MinCol)*cellSize, (MaxRow - row)*cellSize);
                        }
                    }
                }
                // Legende
                int legx = image.Width - 120;
                var legbrush = new SolidBrush(Color.Black);
                int legy = 0;
                // The legend is a 120-pixel column at the image's right edge, drawn over the
                // cells, with one 29-pixel box per ramp entry on a 30-pixel step.
                foreach (var item in ColorRamp)
                {
                    var brush = new SolidBrush(item.Value);
                    g.FillRectangle(brush, legx, legy, 120, 29);
                    // The label turns the ramp key back into real units: Min 0, Max 10 and key 0.5
                    // give 5.00.
                    var val = (Max - Min)* item.Key + Min;
                    g.DrawString(val.ToString("0.00"), new Font("Arial", 20), legbrush,
                                 legx+1, legy);
                    legy += 30;
                }
            }

            return image;
        }

        public List<EvdaniaKeyValuePair<double, int>> GetLegend()
        {
            var list = new List<EvdaniaKeyValuePair<double, int>>();
            foreach (var item in ColorRamp)
            {
                // Uses Min and Max from the last CalculateMinMax run, which GenerateBitmap
                // performs; before any run, the extremes are still at their starting limits.
                list.Add(new EvdaniaKeyValuePair<double, int>((Max - Min)*item.Key + Min, item.Value.ToArgb()));
            }
            return list;
        }
        #endregion    

        #region Export
        /// <summary>
        /// Schreibt das Raster als ASCII-Datei
        /// </summary>
        /// <param name="filename">Zieldatei</param>
        public void SaveToAsciiFile(string filename)
        {
            using (var writer = new StreamWriter(filename))
            {
                // Header lines use the labels from RadarRasterASCII.header_defs, with the double
                // fields written in the invariant culture.
                writer.WriteLine(RadarRasterASCII.header_defs[0] + string.Format("         {0}", header.ncols));
                writer.WriteLine(RadarRasterASCII.header_defs[1] + string.Format("         {0}", header.nrows));
                writer.WriteLine(RadarRasterASCII.header_defs[2] + string.Format(CultureInfo.InvariantCulture, "     {0}", header.xllcorner));
                writer.WriteLine(RadarRasterASCII.header_defs[3] + string.Format(CultureInfo.InvariantCulture, "     {0}", header.yllcorner));
                writer.WriteLine(RadarRasterASCII.header_defs[4] + string.Format(CultureInfo.InvariantCulture, "      {0}", header.cellsize));
                writer.WriteLine(RadarRasterASCII.header_defs[5] + string.Format(CultureInfo.InvariantCulture, "  {0}", header.nodata));
                // Rows are written from RowCount - 1 down to 0, so the first data line is the top
                // row. The values are the stored, scaled numbers over the full header size, not
                // just the slice.
                for (int row = RowCount - 1; row >= 0; row--)
                {
                    var line = new StringBuilder();
                    for (int col = 0; col < ColCount; col++)
                    {
                        line.Append(values[row][col].ToString(CultureInfo.InvariantCulture) + " ");
                    }
                    writer.WriteLine(line.ToString());
                }
            }
        }

        /// <summary>
        /// Wandelt das Raster (ggf. nur den gesliceten Bereich) in ein EvdaniaRaster um
        /// </summary>
        /// <param name="x_shift">Verschiebung X</param>
        /// <param name="y_shift">Verschiebung Y</param>
        /// <returns>EvdaniaRaster</returns>
        public EvdaniaRaster ToEvdaniaRaster(double x_shift, double y_shift)
        {
            // A sliced raster exports only the slice, with its origin moved to MinX and MinY; in
            // both cases x_shift and y_shift are added to the origin.
            bool sliced = Sliced;
            int rows = sliced ? MaxRow - MinRow + 1 : RowCount;
            int cols = sliced ? MaxCol - MinCol + 1 : ColCount;
            int rowOffset = sliced ? MinRow : 0;
            int colOffset = sliced ? MinCol : 0;
            double x = sliced ? MinX : X;
            double y = sliced ? MinY : Y;
            x += x_shift;
            y += y_shift;
            var raster = new EvdaniaRaster(cols, rows, x, y, CellSize, NoData, rowOffset, colOffset);
            for (int row = 0; row != rows; row++)
            {
                // Rows are flipped: with 5 rows, source row 0 goes to target row 4.
                int targetRow = rows - row - 1;
                for (int col = 0; col != cols; col++)
                {
                    // Reads through the indexer, so exported values are in real units and NoData
                    // stays unscaled.
                    raster[targetRow, col] = this[col + colOffset, row + rowOffset];
                }
            }
            return raster;
        }
        #endregion

        #region In der gleichen Klasse im selben Projekt nicht verfügbar
        public class Header
        {
            #region Felder

            public int nrows;
            public int ncols;

            public double xllcorner;
            public double yllcorner;
            public double cellsize;
            public double nodata;

            private const double TOLERANCE = 0.0001;
            #endregion
            #region Vergleichsfunktion
            public bool Equals(Header other)
            {
                if (other == null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;

                // The integer counts must match exactly, while the double fields need only match
                // within TOLERANCE.
                return (nrows == other.nrows &&
                        ncols == other.ncols &&
                        Math.Abs(xllcorner - other.xllcorner) < TOLERANCE &&
                        Math.Abs(yllcorner - other.yllcorner) < TOLERANCE &&
                        Math.Abs(cellsize - other.cellsize) < TOLERANCE &&
                        Math.Abs(nodata - other.nodata) < TOLERANCE);
            }
            #endregion
            #region Kopier-Methoden
            public Header Copy()
            {
                // Returns a field-by-field copy that shares no state with this header.
                var bla = new Header();
                bla.nrows = nrows;
                bla.ncols = ncols;
                bla.xllcorner = xllcorner;
                bla.yllcorner = yllcorner;
                bla.cellsize = cellsize;
                bla.nodata = nodata;
                return bla;
            }
            #endregion
        }
        #endregion

    }
}
