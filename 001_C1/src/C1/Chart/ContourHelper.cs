using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace C1.Chart
{
    /// <summary>
    /// Helper for rendering a contour plot.
    ///
    /// This class is for internal use only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ContourHelper: HeatmapHelper
    {
        readonly IContour _contour;

        /// <summary>
        /// Creates an instance of the <see cref="ContourHelper"/> class.
        /// </summary>
        /// <param name="contour">The contour.</param>
        public ContourHelper(IContour contour) :  base(contour)
        {
            _contour = contour ?? throw new ArgumentNullException("contour");
        }

        #region Contour

        /// <summary>
        /// Renders the contours.
        /// </summary>
        /// <param name="engine">The rendering engine.</param>
        /// <param name="appearance">The appearance kind.</param>
        /// <param name="numberOfLevels">Number of contour levels.</param>
        /// <param name="contourLevels">Custom contour levels. If set it would override numberOfLevels parameter.</param>
        public void RenderContour(IRenderEngine engine, ContourAppearance appearance, int numberOfLevels = 1, double[] contourLevels = null)
        {
            double[,] matrix = Data;
            if (matrix == null)
            {
                return;
            }

            // Explicit levels override numberOfLevels. Default levels need data, since
            // GetDataMinMax throws when there is none.
            double[] levels = contourLevels ?? _GetDefaultLevels(numberOfLevels);

            if (levels == null)
            {
                throw new ArgumentNullException("levels");
            }

            if (engine == null)
            {
                throw new ArgumentNullException("engine");
            }

            int rows = matrix.GetLength(0);
            int columns = matrix.GetLength(1);
            // Only _CalculatePixelSpace reads the grid parameters; this local copy is unused.
            var isRotated = GetGridParameters();

            var seriesIndex = Chart.Series.IndexOf(_contour);

            var colorScale = _contour.ColorScale;
            var thickness = ((IStyleProvider)_contour).GetStyle(null)?.StrokeThickness ?? 1;
            double[] strokePattern = ((IStyleProvider)_contour).GetStyle(null)?.StrokePattern;
            // The stroke falls back to black when the style gives none. It is kept apart from
            // stroke, because a color scale replaces stroke for each level.
            object contourStroke = ((IStyleProvider)_contour).GetStyle(null)?.Stroke ?? System.Drawing.Color.Black;
            object stroke = contourStroke;

            // re-map pixel spaces
            _Point[,] pixelArray = _CalculatePixelSpace(rows,columns);

            foreach (var level in levels)
            {
                var squares = _GenerateMarchingSquares(matrix, level, rows, columns, pixelArray);
                if (colorScale != null)
                {
                    // Fill and line color come from the level's own value on the scale.
                    stroke = colorScale.Convert(level);
                }

                if (appearance == ContourAppearance.Boundary)
                {
                    engine.SetStroke(stroke);

                    // Boundary draws lines only. Area fills zones only. Any other appearance fills
                    // the zones and then draws the lines over them in the style stroke.
                    _DrawContour(squares.Contour, engine, thickness, strokePattern);
                }
                else if (appearance == ContourAppearance.Area)
                {
                    engine.SetFill(stroke);
                    engine.SetStrokeThickness(1.0);
                    engine.SetStroke(stroke);
                    // The zone outline uses the fill color at thickness 1, so neighboring polygons
                    // leave no gap.
                    _DrawZones(squares.Zones, engine, level);
                }
                else
                {
                    engine.SetFill(stroke);
                    engine.SetStrokeThickness(1.0);
                    engine.SetStroke(stroke);
                    _DrawZones(squares.Zones, engine, level);
                    engine.SetStroke(contourStroke);
                    _DrawContour(squares.Contour, engine, thickness, strokePattern);
                }
            }
        }

        /// <summary>
        /// Splits max minus min into numberOfLevels + 1 steps and starts one step above min. For
        /// example, min 0, max 10 and 4 levels give a step of 2 and levels 2, 4, 6 and 8. The
        /// levels lie evenly between min and max.
        /// </summary>
        private double[] _GetDefaultLevels(int numberOfLevels)
        {
            (double min, double max) = GetDataMinMax();

            var step = (double)(max - min) / (numberOfLevels + 1);
            var result = Enumerable.Range(0, numberOfLevels)
                .Select(i => min + step * (i + 1))
                .ToArray();

            return result;
        }

        private MarchingSquares _GenerateMarchingSquares(double[,] data, double level, int rows, int columns,  _Point[,] pixelArray)
        {
            // The largest dimension is only a starting capacity; both the contour and the zones
            // grow as needed.
            int dim = Math.Max(rows, columns);
            var squares = new MarchingSquares(level, dim, dim);
            for (int i = 0; i < rows - 1; i++)
            {
                for (int j = 0; j < columns - 1; j++)
                {
                    // assume we can have NaNs in any index
                    double file1 = data[i, j];
                    double file2 = data[i, j + 1];
                    double file3 = data[i + 1, j];
                    double file4 = data[i + 1, j + 1];

                    // Marching square cannot understand empty values
                    if (double.IsNaN(file1) || double.IsNaN(file2) || double.IsNaN(file3) || double.IsNaN(file4))
                    {
                        continue;
                    }

                    _Point p00 = pixelArray[i, j];
                    _Point p01 = pixelArray[i, j + 1];
                    _Point p10 = pixelArray[i + 1, j];
                    _Point p11 = pixelArray[i + 1, j + 1];

                    squares.CreateContour(p00, p01, p10, p11, file1, file2, file3, file4);
                }
            }

            return squares;
        }

        private void _DrawContour(List<_Point> points, IRenderEngine engine, double thickness, double[] pattern)
        {
            if (points == null || !points.Any())
            {
                return;
            }

            engine.SetStrokePattern(pattern);
            engine.SetStrokeThickness(thickness);

            // Without a dashed pattern, the list is drawn as separate point pairs. Dashed patterns
            // are joined into paths first, so the dash runs on across segment joints.
            if (pattern == null || pattern[0] == 0 || pattern[1] == 0)
            {
                //it cannot deal with gap stroke pattern
                //draw disconnected lines
                for (int i = 0; i < points.Count - 1; i += 2)
                {
                    int j = (i + 1) % (points.Count);
                    engine.DrawLine(points[i].X, points[i].Y, points[j].X, points[j].Y);
                }

                return;
            }

            //it can deal with gap stroke pattern
            //draw paths
            var paths = PointPathExtractor.ExtractPaths(points);
            foreach (var path in paths)
            {
                engine.DrawLines(path.Select(p=>p.X).ToArray(), path.Select(p => p.Y).ToArray());
            }
        }

        private void _DrawZones(_Point[][] zones, IRenderEngine engine, double level)
        {
            if (zones == null)
            {
                return;
            }

            foreach (var zone in zones)
            {
                if (zone == null || zone.Length == 0)
                {
                    continue;
                }
                double[] x = new double[zone.Length];
                double[] y = new double[zone.Length];

                for(var j = 0; j < zone.Length; j++)
                {
                    x[j] = zone[j].X;
                    y[j] = zone[j].Y;
                }
                engine.DrawPolygon(x, y);
            }

        }

        /// <summary>
        /// Precomputes the pixel position of every grid node once, so all levels share it. The
        /// mapping matches the one in _DrawHeatmap.
        /// </summary>
        private _Point[,] _CalculatePixelSpace(int rows, int columns)
        {
            var isRotated = GetGridParameters();
            var points = new _Point[rows, columns];

            for (var i = 0; i <= rows - 1; i++)
            {
                for (var j = 0; j <= columns - 1; j++)
                {
                    var x = (isRotated.Item1 ? j : i) * isRotated.Item4 + isRotated.Item2;
                    var y = (isRotated.Item1 ? i : j) * isRotated.Item5 + isRotated.Item3;

                    var xx = Chart.AxisX.Convert(x);
                    var yy = Chart.AxisY.Convert(y);
                    points[i, j] = new _Point(xx, yy);
                }
            }

            return points;
        }
        #endregion
    }

    /// <summary>
    /// Marching Square algorithm.
    /// Finds the contour of a two-dimensional scalar field, for example a grayscale image
    /// where the value at each (x, y) position is the brightness of the pixel,
    /// or the elevation contour of a map.
    /// </summary>
    public class MarchingSquares
    {
        private readonly double _contourLevel;
        private int _zonesCounter;

        /// <summary>
        /// Gets the contour.
        /// </summary>
        public List<_Point> Contour { get; private set; }

        /// <summary>
        /// Gets the zones.
        /// </summary>
        public _Point[][] Zones { get; private set; }

        /// <summary>
        /// Creates an instance of the <see cref="MarchingSquares"/> class.
        /// </summary>
        /// <param name="contourLevel">The contour level.</param>
        /// <param name="initialContourCapacity">The initial capacity of the contour.</param>
        /// <param name="initialZoneCapacity">The initial capacity of the zone.</param>
        public MarchingSquares(double contourLevel, int initialContourCapacity, int initialZoneCapacity)
        {
            this.Contour = new List<_Point>(initialContourCapacity);
            // Zones is an array, not a list, and its used length is _zonesCounter. Slots past the
            // counter stay null, so readers must skip null entries.
            Zones = new _Point[initialZoneCapacity][];
            _zonesCounter = 0;
            _contourLevel = contourLevel;
        }

        /// <summary>
        /// Creates the contour.
        /// </summary>
        /// <param name="p00">The point top-left corner. (pt0)</param>
        /// <param name="p01">The point top-right corner. (pt1)</param>
        /// <param name="p10">The point bottom-left corner. (pt2)</param>
        /// <param name="p11">The point bottom-right corner. (pt3)</param>
        /// <param name="g00">The value on the pt0.</param>
        /// <param name="g01">The value on the pt1.</param>
        /// <param name="g10">The value on the pt2.</param>
        /// <param name="g11">The value on the pt3.</param>
        /// -------------
        /// pt0/g00 - pt1/g01
        /// |          |
        /// pt2/g10 - pt3/g11
        /// --------------
        public void CreateContour(_Point p00, _Point p01, _Point p10, _Point p11,
            double g00, double g01, double g10, double g11)
        {
            // set on/off
            bool bUL = g00 >= _contourLevel;
            // The bits are named after positions, but by value they are 1 for g00, 2 for g01, 4
            // for g10 and 8 for g11. Set bits mark corners at or above the level.
            int bUR = g01 >= _contourLevel ? 0x2 : 0x0;
            int bRR = g10 >= _contourLevel ? 0x4 : 0x0;
            int bLL = g11 >= _contourLevel ? 0x8 : 0x0;
            int crossings = (bUL ? 0x1 : 0x0) | bUR | bRR | bLL;

            // Remap the Data to Grid Positions
            _Point pn1 = _Interpolate(p00, p10, g00, g10, _contourLevel);
            _Point pn4 = _Interpolate(p10, p11, g10, g11, _contourLevel);
            _Point pn2 = _Interpolate(p01, p11, g01, g11, _contourLevel);
            _Point pn3 = _Interpolate(p00, p01, g00, g01, _contourLevel);

            switch (crossings)
            {
                // CASE 0: no contour, no zone
                case (0x0): break;

                // CASE 0xF: full zone only
                case (0xF): _CaseF(p00, p01, p11, p10); break;

                // CASE 0x1: triangular region
                case (0x1): _Case1(p00, pn1, pn3); break;

                // CASE 0xE: zone without the triangular region
                case (0xE): _CaseE(p00, p01, p10, p11, pn1, pn3); break;

                // CASE 0x2: triangular region
                // CASE 0xD: zone without the triangular region
                case (0x2): _Case2(p01, pn2, pn3); break;
                case (0xD): _CaseD(p00, p01, p10, p11, pn2, pn3); break;

                // CASE 0x3: upper half
                case (0x3): _Case3(p00, p01, pn1, pn2); break;
                // CASE 0xC: lower half
                case (0xC): _CaseC(p10, p11, pn1, pn2); break;

                // CASE 0x4: triangular region
                case (0x4): _Case4(p10, pn1, pn4); break;

                // CASE 0xB: zone without the triangular region
                case (0xB): _CaseB(p00, p01, p11, pn1, pn4); break;

                // CASE 0x5: left half
                case (0x5): _Case5(p00, p10, pn4, pn3); break;

                // CASE 0x6, 0x9: two separate triangular regions
                case (0x6): _Case6(p01, p10, pn1, pn4, pn2, pn3); break;
                // The saddle cases 6 and 9 always choose two separate triangles and never look at
                // the cell's center value.
                case (0x9): _Case9(p00, p11, pn1, pn4, pn2, pn3); break;

                // CASE 0x7: zone without the triangular region
                case (0x7): _Case7(p00, p01, p10, pn4, pn2); break;

                // CASE 0x8: triangular region
                case (0x8): _Case8(p11, pn4, pn2); break;

                // CASE 0xA: right half
                case (0xA): _CaseA(p01, p11, pn4, pn3); break;
            }
        }

        // CASE 0xF: full zone only
        private void _CaseF(_Point p00, _Point p01, _Point p11, _Point p10)
        {
            this._DrawZone(p00, p01, p11, p10);
        }

        // CASE 0x1: triangular region
        private void _Case1(_Point p00, _Point pn1, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn1);

            this._DrawZone(pn3, pn1, p00);
        }

        // CASE 0xE: zone without the triangular region
        private void _CaseE(_Point p00, _Point p01, _Point p10, _Point p11, _Point pn1, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn1);

            this._DrawZone(pn3, pn1, p10, p11, p01);
        }

        // CASE 0x2: triangular region
        private void _Case2(_Point p01, _Point pn2, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn2);

            this._DrawZone(pn3, pn2, p01);
        }

        // CASE 0xD: zone without the triangular region
        private void _CaseD(_Point p00, _Point p01, _Point p10, _Point p11, _Point pn2, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn2);

            this._DrawZone(p00, p10, p11, pn2, pn3);
        }

        // CASE 0x3: upper half
        private void _Case3(_Point p00, _Point p01, _Point pn1, _Point pn2)
        {
            this.Contour.Add(pn1);
            this.Contour.Add(pn2);

            this._DrawZone(pn1, pn2, p01, p00);
        }

        // CASE 0xC: lower half
        private void _CaseC(_Point p10, _Point p11, _Point pn1, _Point pn2)
        {
            this.Contour.Add(pn1);
            this.Contour.Add(pn2);

            this._DrawZone(pn1, pn2, p11, p10);
        }

        // CASE 0x4: triangular region
        private void _Case4(_Point p00, _Point pn1, _Point pn4)
        {
            this.Contour.Add(pn4);
            this.Contour.Add(pn1);

            this._DrawZone(pn4, pn1, p00);
        }

        // CASE 0xB: zone without the triangular region
        private void _CaseB(_Point p00, _Point p01, _Point p11, _Point pn1, _Point pn4)
        {
            this.Contour.Add(pn4);
            this.Contour.Add(pn1);

            this._DrawZone(pn4, pn1, p00, p01, p11);
        }

        // CASE 0x5: left half
        private void _Case5(_Point p00, _Point p10, _Point pn4, _Point pn3)
        {
            this.Contour.Add(pn4);
            this.Contour.Add(pn3);

            this._DrawZone(pn4, pn3, p00, p10);
        }

        // CASE 0x6: two separate triangular regions
        private void _Case6(_Point p00, _Point p10, _Point pn1, _Point pn4, _Point pn2, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn2);
            this.Contour.Add(pn1);
            this.Contour.Add(pn4);

            this._DrawZone(pn1, pn4, p10);
            this._DrawZone(pn3, pn2, p00);
        }

        // CASE 0x9: two separate triangular regions
        private void _Case9(_Point p00, _Point p11, _Point pn1, _Point pn4, _Point pn2, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn1);
            this.Contour.Add(pn2);
            this.Contour.Add(pn4);

            this._DrawZone(pn2, pn4, p11);
            this._DrawZone(pn3, pn1, p00);
        }

        // CASE 0x7: zone without the triangular region
        private void _Case7(_Point p00, _Point p01, _Point p10, _Point pn4, _Point pn2)
        {
            this.Contour.Add(pn4);
            this.Contour.Add(pn2);

            this._DrawZone(pn4, pn2, p01, p00, p10);
        }

        // CASE 0x8: triangular region
        private void _Case8(_Point p11, _Point pn4, _Point pn2)
        {
            this.Contour.Add(pn4);
            this.Contour.Add(pn2);

            this._DrawZone(pn4, pn2, p11);
        }

        // CASE 0xA: right half
        private void _CaseA(_Point p01, _Point p11, _Point pn4, _Point pn3)
        {
            this.Contour.Add(pn3);
            this.Contour.Add(pn4);

            this._DrawZone(pn3, pn4, p11, p01);
        }

        //
        // Utility functions (Interpolation)
        //
        private static double _Fraction(double gUL, double gUR, double level)
        {
            // Always measures the fraction from gUL. For example, gUL 2, gUR 6 and level 3 give
            // 0.25. Equal values divide by zero and give a NaN or infinite point; the cases that
            // use such an edge are the ones where the level lies between its ends.
            if (gUR < gUL)
            {
                double temp = gUL;
                gUL = gUR;
                gUR = temp;

                return 1 - (level - gUL) / (gUR - gUL);
            }

            return (level - gUL) / (gUR - gUL);
        }

        private static _Point _Interpolate(_Point ptUL, _Point ptUR, double gUL, double gUR, double level)
        {
            double fraction = _Fraction(gUL, gUR, level);

            // The coordinates are rounded to float precision.
            var pt = new _Point((float)(ptUL.X + fraction * (ptUR.X - ptUL.X)),
                (float)(ptUL.Y + fraction * (ptUR.Y - ptUL.Y)));

            return pt;
        }

        private void _DrawZone(_Point p0, _Point p1, _Point p2)
        {
            _DrawZone(new[] { p0, p1, p2 });
        }

        private void _DrawZone(_Point p0, _Point p1, _Point p2, _Point p3)
        {
            _DrawZone(new[] { p0, p1, p2, p3 });
        }

        private void _DrawZone(_Point p0, _Point p1, _Point p2, _Point p3, _Point p4)
        {
            _DrawZone(new[] { p0, p1, p2, p3, p4 });

        }

        // Constructs a complete zone.
        private void _DrawZone(_Point[] points)
        {
            var length = Zones.Length;
            if (_zonesCounter >= length)
            {
                // Doubles the capacity when full. A starting capacity of 0 would leave the array
                // empty and the write below would throw.
                var temp = new _Point[length * 2][];
                Array.Copy(Zones, temp, _zonesCounter);
                Zones = temp;
            }

            Zones[_zonesCounter++] = points;
        }
    }
}
