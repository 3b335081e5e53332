// Written from its callers: the plotter of column and bar charts, and of histograms on top of
// it, which no part holds. Bars of one x value stand side by side, one slot for each column
// series, or on top of each other when the chart is stacked.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart.Plotters
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ColumnPlotter : BasePlotter
    {
        public ColumnPlotter(IChart chart, DataInfo info) : base(chart, info)
        {
        }

        /// <summary>
        /// Part of the space between two x values that a group of bars fills.
        /// </summary>
        protected virtual double GroupWidth
        {
            get { return GetOption("GroupWidth", 0.7); }
        }

        protected double DeltaX
        {
            get
            {
                double d = DataInfo.getDeltaX();
                return d > 0 && DataUtils.IsValid(d) ? d : 1;
            }
        }

        public override _Rect AdjustLimits(_Rect dataRect)
        {
            bool rot = Chart.IsRotated();
            double half = 0.5 * DeltaX;
            double origin = GetOrigin();
            if (rot)
            {
                dataRect.Top -= half;
                dataRect.Height += 2 * half;
                if (!(Chart.AxisX.LogBase > 0))
                    IncludeValue(ref dataRect.Left, ref dataRect.Width, origin);
            }
            else
            {
                dataRect.Left -= half;
                dataRect.Width += 2 * half;
                if (!(Chart.AxisY.LogBase > 0))
                    IncludeValue(ref dataRect.Top, ref dataRect.Height, origin);
            }
            return dataRect;
        }

        static void IncludeValue(ref double start, ref double length, double value)
        {
            if (!DataUtils.IsValid(start) || !DataUtils.IsValid(length))
                return;
            double end = start + length;
            start = Math.Min(start, value);
            length = Math.Max(end, value) - start;
        }

        double GetOrigin()
        {
            double origin = Chart.AxisY.Origin;
            return DataUtils.IsValid(origin) ? origin : 0;
        }

        /// <summary>
        /// The value a bar starts from; waterfalls start each bar at the previous total.
        /// </summary>
        public virtual double GetSymbolOrigin(ISeries ser, double origin, int i, int len)
        {
            return origin;
        }

        /// <summary>
        /// A style of one bar other than the series style, or null.
        /// </summary>
        public virtual _Style GetSymbolStyle(ISeries ser, int i, int len)
        {
            return null;
        }

        protected virtual double[] GetValues(ISeries series, int dim)
        {
            return series.GetValues(dim);
        }

        /// <summary>
        /// Left and right data edges of the bar of point i; the base gives each column series
        /// its slot inside the group around x.
        /// </summary>
        protected virtual void GetBarEdges(double[] xs, int i, int slot, int slots, out double x0, out double x1)
        {
            double gw = GroupWidth * DeltaX;
            double bw = gw / slots;
            x0 = xs[i] - 0.5 * gw + slot * bw;
            x1 = x0 + bw;
        }

        bool IsColumnSeries(ISeries s)
        {
            var type = s.ChartType ?? Chart.ChartType;
            return type == ChartType.Column || type == ChartType.Bar;
        }

        public override void PlotSeries(IRenderEngine engine, ISeries series)
        {
            IAxis ax = GetAxisX(series), ay = GetAxisY(series);
            var all = GetSeries();
            int iser = all.IndexOf(series);
            double[] ys = GetValues(series, 0);
            if (ys == null || ys.Length == 0)
                return;
            double[] xs = GetValues(series, 1);
            int n = xs == null ? ys.Length : Math.Min(ys.Length, xs.Length);
            if (xs == null)
            {
                xs = new double[n];
                for (int i = 0; i < n; i++)
                    xs[i] = i;
            }
            ys = TransformValues(ys, AxisType.Y, series);

            bool stacked = Chart.Stacking != Stacking.None && !IsCustomChartType(series);
            bool stacked100 = stacked && Chart.Stacking == Stacking.Stacked100pc;
            var visible = all.Where(s => s.Visibility != SeriesVisibility.Hidden && s.Visibility != SeriesVisibility.Legend && IsColumnSeries(s)).ToList();
            int slots = stacked || visible.Count == 0 ? 1 : visible.Count;
            int slot = stacked ? 0 : Math.Max(0, visible.IndexOf(series));

            var style = GetStyle(series);
            object fill = style.Fill ?? Chart.GetColor(iser);
            object stroke = style.Stroke ?? fill;
            bool rot = Chart.IsRotated();
            double origin = GetOrigin();

            engine.SetClipRect(GetClipRect(ax, ay));
            for (int i = 0; i < n; i++)
            {
                double x = xs[i], y = ys[i];
                if (!DataUtils.IsValid(x, y))
                    continue;
                double y0 = GetSymbolOrigin(series, origin, i, n);
                if (stacked)
                {
                    if (stacked100)
                    {
                        double sum = DataInfo.getStackedAbsSum(x);
                        y = sum != 0 ? y / sum : 0;
                    }
                    var stack = y >= 0 ? stackPos : stackNeg;
                    double d;
                    stack.TryGetValue(x, out d);
                    y0 = d;
                    y = stack[x] = d + y;
                }
                double x0, x1;
                GetBarEdges(xs, i, slot, slots, out x0, out x1);
                _Rect rect;
                if (rot)
                {
                    double px0 = ax.Convert(y0), px1 = ax.Convert(y), py0 = ay.Convert(x0), py1 = ay.Convert(x1);
                    rect = new _Rect(Math.Min(px0, px1), Math.Min(py0, py1), Math.Abs(px1 - px0), Math.Abs(py1 - py0));
                }
                else
                {
                    double px0 = ax.Convert(x0), px1 = ax.Convert(x1), py0 = ay.Convert(y0), py1 = ay.Convert(y);
                    rect = new _Rect(Math.Min(px0, px1), Math.Min(py0, py1), Math.Abs(px1 - px0), Math.Abs(py1 - py0));
                }
                if (!DataUtils.IsValid(rect.Left, rect.Top) || !DataUtils.IsValid(rect.Width, rect.Height))
                    continue;

                var own = GetSymbolStyle(series, i, n);
                engine.SetFill(own?.Fill ?? fill);
                engine.SetStroke(own?.Stroke ?? stroke);
                engine.SetStrokeThickness((own ?? style).StrokeThickness);
                engine.SetStrokePattern((own ?? style).StrokePattern);
                double cx = rect.Left + 0.5 * rect.Width, cy = rect.Top + 0.5 * rect.Height;
                if (series.OnSymbolRendering(engine, i, cx, cy))
                    engine.DrawRect(rect.Left, rect.Top, rect.Width, rect.Height);
                series.OnSymbolRendered(engine, i, cx, cy);

                var area = new RectArea(rect) { Tag = rot ? new DataPoint(iser, i, y, x) : new DataPoint(iser, i, x, y) };
                HitTester?.Add(area, iser);
            }
            engine.SetClipRect(null);
        }
    }

    /// <summary>
    /// Draws the bins of a histogram as bars that touch, each as wide as its bin.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramPlotter : ColumnPlotter
    {
        readonly Dictionary<ISeries, HistogramCalculator> _calculators = new Dictionary<ISeries, HistogramCalculator>();

        public HistogramPlotter(IChart chart, DataInfo info) : base(chart, info)
        {
        }

        /// <summary>
        /// The binned values of a series: dimension 0 gives the bin frequencies, 1 the bins' x
        /// positions. A histogram series bins itself; any other series is binned here from its
        /// raw values with the given calculator, or a new one.
        /// </summary>
        public static double[] GetValues(ISeries series, int dim, HistogramCalculator calculator)
        {
            if (series is IHistogramSeries)
                return series.GetValues(dim);
            var raw = series.GetValues(0);
            if (raw == null)
                return null;
            calculator = calculator ?? new HistogramCalculator();
            calculator.Calculate(raw, raw, ChartType.Histogram);
            return dim == 0 ? calculator.YVals : dim == 1 ? calculator.XVals : null;
        }

        protected override double[] GetValues(ISeries series, int dim)
        {
            HistogramCalculator calc;
            if (!_calculators.TryGetValue(series, out calc))
                _calculators[series] = calc = new HistogramCalculator();
            return GetValues(series, dim, calc);
        }

        protected override void GetBarEdges(double[] xs, int i, int slot, int slots, out double x0, out double x1)
        {
            double w = xs.Length > 1 ? (i + 1 < xs.Length ? xs[i + 1] - xs[i] : xs[i] - xs[i - 1]) : DeltaX;
            x0 = xs[i];
            x1 = xs[i] + w;
        }

        public override void Clear()
        {
            base.Clear();
            _calculators.Clear();
        }
    }
}
