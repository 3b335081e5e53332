using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Helper for rendering a heatmap.
    ///
    /// This class is for internal use only.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HeatmapHelper
    {
        readonly IHeatmap _heatmap;

        /// <summary>
        /// Creates an instance of the <see cref="HeatmapHelper"/> class.
        /// </summary>
        /// <param name="heatmap">The heatmap.</param>
        public HeatmapHelper(IHeatmap heatmap)
        {
            // Every member reads _heatmap and does no null check, so null is rejected here.
            _heatmap = heatmap ?? throw new ArgumentNullException("heatmap");
        }

        #region Heatmaps

        /// <summary>
        /// Renders the heatmap.
        /// </summary>
        /// <param name="engine">The rendering engine.</param>
        public void RenderData(IRenderEngine engine)
        {
            if (engine == null)
            {
                throw new ArgumentNullException("engine");
            }

            var matrix = Data;
            if (matrix == null)
            {
                return;
            }

            int rows = matrix.GetLength(0);
            int columns = matrix.GetLength(1);
            
            // The tuple holds the rotation flag, StartX, StartY, StepX and StepY, in that order.
            var isRotated = GetGridParameters();

            var plotRect = Chart.GetPlotRect();
            // Narrowing the clip by one pixel balances the extra pixel that _DrawRectangle adds to
            // each cell.
            plotRect.Width--; // we need one additional pixel to the right here to draw some of the elements
            engine.SetClipRect(plotRect);

            _DrawHeatmap(matrix, rows, columns, engine, isRotated);

            engine.SetClipRect(null);
        }

        List<System.Data.DataColumn> _FindValueColumns(DataTable dt)
        {
            var defined = new List<System.Data.DataColumn>();
            // BindingX is a comma list of column names taken in the order given. Names not in the
            // table are skipped, and no spaces are trimmed. With no binding, every double column
            // is used in table order.
            var bindingX = !string.IsNullOrEmpty(_heatmap.BindingX) ? _heatmap.BindingX.Split(',') : null;

            if (bindingX != null)
            {
                foreach (var col in bindingX)
                {
                    if (dt.Columns.Contains(col))
                    {
                        defined.Add(dt.Columns[col]);
                    }
                }
            }
            else
            {
                foreach (System.Data.DataColumn col in dt.Columns)
                {
                    if (col.DataType == typeof(double))
                    {
                        defined.Add(col);
                    }
                }
            }

            return defined;
        }

        internal (bool, double, double, double, double) GetGridParameters() => (Chart.IsRotated(), _heatmap.StartX, _heatmap.StartY, _heatmap.StepX, _heatmap.StepY);
        /// <summary>
        /// Row i, column j is placed at StartX + index * StepX. Without rotation the row index
        /// drives X; with rotation the column index does. For example, StartX 10, StepX 2 and row 3
        /// put the cell at x = 16, spanning 16 to 18.
        /// </summary>
        private void _DrawHeatmap(double[,] matrix, int rows, int columns, IRenderEngine engine, (bool, double, double, double, double) data)
        {
            int seriesIndex = Chart.Series.IndexOf(_heatmap);
            for (var i = 0; i < rows; i++)
            {
                for (var j = 0; j < columns; j++)
                {
                    var x = (data.Item1 ? j : i) * data.Item4 + data.Item2;
                    var y = (data.Item1 ? i : j) * data.Item5 + data.Item3;

                    double x0 = Chart.AxisX.Convert(x), y0 = Chart.AxisY.Convert(y), w = Chart.AxisX.Convert(x + data.Item4), h = Chart.AxisY.Convert(y + data.Item5);
                    // The w and h arguments are the far corners in pixels, not sizes.
                    _DrawRectangle(_heatmap.ColorScale, engine, matrix[i, j], x0, y0, w, h, seriesIndex, i, j, x, y, data.Item4, data.Item5, rows);
                }
            }
        }

        private void _DrawRectangle(IColorScale colorScale, IRenderEngine engine, double value, double x0, double y0, double w, double h,
            int seriesIndex, int i, int j, double xValue, double yValue, double stepX, double stepY, int rows)
        {
            if (colorScale != null)
            {
                // With no color scale, the fill left on the engine from before is used.
                engine.SetFill(colorScale.Convert(value));
            }

            engine.SetStroke(null);

            // snap the width and the height to full pixels in order to avoid
            // fractional rendering and to get full coverage for the rectangle.
            // the width and the height args must be doubles for the rendering to work correctly.
            var r = new _Rect(Math.Min(x0, w), Math.Min(y0, h), Math.Abs(w - x0) + 1, Math.Abs(h - y0) + 1);
            engine.DrawRect(r.Left, r.Top, r.Width, r.Height);

            if (Chart is IHitTester tester)
            {
                // The hit-test index runs down the columns (j * rows + i), and GetItem decodes it
                // the same way. The reported value is the cell center.
                tester.Add(r, seriesIndex, j * rows + i, xValue + 0.5 * stepX, yValue + 0.5 * stepY);
            }
        }

        /// <summary>
        /// Gets the values of the specified dimension.
        /// </summary>
        /// <param name="dim">The dimension from 0 to 3.
        /// Specify 0 to get X coordinates and 1 to get Y coordonates.
        /// Other values are reserved.</param>
        public double[] GetValues(int dim)
        {
            var matrix = Data;
            if (matrix == null)
            {
                return null;
            }

            switch (dim)
            {
                case 0:
                    // The X extent uses the column count and the Y extent the row count, whatever
                    // the rotation flag says.
                    return new double[] { _heatmap.StartX, matrix.GetLength(1) * _heatmap.StepX + _heatmap.StartX };
                case 1:
                    return new double[] { _heatmap.StartY, matrix.GetLength(0) * _heatmap.StepY + _heatmap.StartY };
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Returns item from the data source corresponding to the current hit.
        /// All items of the data source are traversed vertically from the left top corner|1| by the teeth (by the steep)|2|.
        ///
        ///|-+-+-...-|
        ///|+-+-+-...|
        ///|-+-+-+-..|
        ///|+-+-+-+-.|
        ///|.........|
        ///|..........-|
        ///|...........+|
        ///|............-|
        ///
        /// |1| Start[X,Y]
        /// |2| Step[X,Y]
        /// </summary>
        public object GetItem(int index)
        {
            var matrix = Data;
            if (matrix == null || index < 0)
            {
                return null;
            }

            int rows = matrix.GetLength(0);
            int columns = matrix.GetLength(1);

            int count = rows * columns;
            if (index >= count)
            {
                return null;
            }


            // Inverts the column-major index. For example, with 3 rows, index 7 gives column 2 and
            // row 1.
            var j = index / rows;
            var i = index % rows;

            return matrix[i, j];
        }

        #endregion

        #region Legend

        private ILegendItemsProvider2 _CustomLegend => _heatmap?.ColorScale as ILegendItemsProvider2;

        /// <summary>
        /// Returns the length of the legend items.
        /// </summary>
        public int GetLegendItemLength()
        {
            return _CustomLegend?.GetLegendItemLength() ?? 0;
        }

        /// <summary>
        /// Returns the name of the legend item at the specified index.
        /// </summary>
        public string GetLegendItemName(int index)
        {
            return _CustomLegend?.GetLegendItemName(index);
        }

        /// <summary>
        /// Returns the style of the legend item at the specified index.
        /// </summary>
        public _Style GetLegendItemStyle(int index)
        {
            return _CustomLegend?.GetLegendItemStyle(index);
        }

        /// <summary>
        /// Returns a list of axes associated with this ColorScale, e.g. axes for HueScale
        /// </summary>
        /// <returns></returns>
        public List<IAxis> GetAxes()
        {
            var axis = _heatmap.ColorScale?.Axis;
            if (axis == null)
            {
                return null;
            }

            // The axis object belongs to the color scale; binding it to this chart happens on
            // every call.
            axis.Chart = Chart;
            return new List<IAxis>(){ axis };
        }

        /// <summary>
        /// Returns the data minimum and maximum.
        /// </summary>
        public (double, double) GetDataMinMax()
        {
            var matrix = Data;
            if (matrix == null)
            {
                throw new InvalidOperationException("No data available.");
            }
            // An empty matrix leaves min at MaxValue and max at MinValue. NaN fails both compares,
            // so NaN cells never change the result.
            var min = double.MaxValue;
            var max = double.MinValue;

            foreach (var item in matrix)
            {
                if (item < min)
                {
                    min = item;
                }

                if (item > max)
                {
                    max = item;
                }
            }
            return (min, max);
        }

        #endregion

        /// <summary>
        /// A DataTable is converted again on every read, so callers keep the result in a local
        /// variable rather than read it again.
        /// </summary>
        internal double[,] Data
        {
            get
            {
                var ds = _heatmap.DataSource;
                if (ds is DataTable table)
                {
                    return _ConvertFromDataTable(table);
                }

                return ds as double[,];
            }
        }
        private double[,] _ConvertFromDataTable(DataTable table)
        {
            var valueColumns = _FindValueColumns(table);
            var data = new double[table.Rows.Count, valueColumns.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                for (int j = 0; j < valueColumns.Count; j++)
                {
                    // Table row i becomes matrix row i, and value column j becomes matrix column
                    // j.
                    data[i, j] = DataUtils.ToDouble(table.Rows[i][valueColumns[j]]);
                }
            }

            return data;
           }

        internal IChart Chart => _heatmap.Chart;
    }
}
