/*
 * Draws a chart onto a render engine, then answers hit-test, coordinate and tooltip queries about
 * that drawing. RenderChart runs one pass in this order: it collects the x items, lets DataInfo
 * analyse the series and picks a plotter to adjust the data limits. It then sets the axis limits,
 * draws the titles, lays out the legend, axes and plot rectangle, and finally draws the series,
 * axes, data labels and legend, calling the chart's rendering callbacks between these steps. The
 * plotters are created on first use, all share one DataInfo, and are cleared at the start of each
 * pass. The hit tester is filled while the series are drawn. HitTest, PointToData and Convert read
 * the rectangles and axis limits left by the latest RenderChart call.
 */
using C1.Chart.Plotters;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace C1.Chart
{
    /// <summary>
    /// Represents ChartRenderer that can draw <see cref="IChart"/> to specified <see cref="IRenderEngine"/>.
    /// </summary>

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ChartRenderer : ChartRendererBase
    {
        /// <summary>
        /// The chart cast to IChart by RenderChart. It stays null until the first render. The
        /// lazily created plotters and the hit tester are built with whatever value this field
        /// holds when they are first read.
        /// </summary>
        IChart _chart;
        /// <summary>
        /// Plot area in screen coordinates. RenderChart first sets it to the margin-reduced render
        /// rectangle, and the layout methods replace it once the legend and axes are measured.
        /// </summary>
        _Rect _plotRect;
        private LinePlotter _linePlotter;
        private AreaPlotter _areaPlotter;
        private ColumnPlotter _columnPlotter;
        private BubblePlotter _bubblePlotter;
        private FinancialPlotter _financialPlotter;
        private WaterfallPlotter _waterfallPlotter;
        private FunnelPlotter _funnelPlotter;
        private BoxWhiskerPlotter _boxWhiskerPlotter;
        /// <summary>
        /// The same instance is handed to every plotter created here. Plotters therefore see the
        /// limits and data types that Analyse computed in the current pass, not a copy.
        /// </summary>
        private DataInfo _dataInfo = new DataInfo();
        private HitTester _hitTester;
        /// <summary>
        /// Numeric x values taken from the chart's x items. After UpdateXValues, at most one of
        /// this list and _xLabels holds entries.
        /// </summary>
        private List<double> _xValues = new List<double>();
        /// <summary>
        /// Text of each x item. It is kept only when at least one item could not be turned into a
        /// number; otherwise it is cleared in favour of _xValues.
        /// </summary>
        private List<string> _xLabels = new List<string>();
        /// <summary>
        /// Data type of the last x item that was converted to a number or date. The axis setup uses
        /// it when DataInfo reports no x data type.
        /// </summary>
        private DataType? _xDataType = null;
        private DataLabelRenderer _calloutRenderer;
        /// <summary>
        /// Largest SymbolSize among the series seen by the last DrawSeries call, hidden series
        /// included. HitTest extends the plot area by this many pixels on every side.
        /// </summary>
        private int _wMax;
        private HistogramPlotter _histogramPlotter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartRenderer"/> class using specified settings.
        /// </summary>
        /// <param name="chart">
        /// An instance of <see cref="IChart"/> implementation that can be rendered by created instance.
        /// </param>
        public ChartRenderer(IChart chart) : base(chart)
        {
            // Created once per renderer with a reference back to it. DrawCallout uses it after the
            // series are drawn in each pass.
            _calloutRenderer = new DataLabelRenderer(chart, this);
        }

        /// <summary>
        /// Gets a rectangle in screen coordinates that corresponds to plot area.
        /// </summary>
        public _Rect PlotRect
        {
            get
            {
                return _plotRect;
            }
        }

        /// <summary>
        /// Gets a <see cref="DataInfo"/> object provides information about series.
        /// </summary>
        public DataInfo DataInfo
        {
            get
            {
                return _dataInfo;
            }
        }

        /// <summary>
        /// Gets the chart being rendered by this instance of <see cref="ChartRenderer"/>.
        /// </summary>
        public IChart Chart
        {
            get
            {
                return _chart;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.LinePlotter"/> used in drawing line charts.
        /// </summary>
        protected LinePlotter LinePlotter
        {
            get
            {
                // Created on first read and then reused across renders; ClearPlotters empties it
                // at each pass instead of replacing it. Several chart types share this one
                // instance, so GetPlotter rewrites its Flags each time a line-based type is
                // requested, and the last request wins.
                if (_linePlotter == null)
                {
                    _linePlotter = new LinePlotter(_chart, _dataInfo);
                }

                return _linePlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="AreaPlotter"/> used in drawing area charts.
        /// </summary>
        protected AreaPlotter AreaPlotter
        {
            get
            {
                if (_areaPlotter == null)
                {
                    // Shared by Area, SplineArea and StepArea, each of which sets different Flags
                    // on this single instance through GetPlotter.
                    _areaPlotter = new AreaPlotter(_chart, _dataInfo);
                }

                return _areaPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.ColumnPlotter"/> used in drawing column charts.
        /// </summary>
        protected virtual ColumnPlotter ColumnPlotter
        {
            get
            {
                // Serves both Column and Bar in GetPlotter. The property is virtual, so a derived
                // renderer can supply its own column plotter; ClearPlotters still clears only the
                // field.
                if (_columnPlotter == null)
                {
                    _columnPlotter = new ColumnPlotter(_chart, _dataInfo);
                }

                return _columnPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.HistogramPlotter"/> used in drawing histograms.
        /// </summary>
        protected HistogramPlotter HistogramPlotter
        {
            get
            {
                if (_histogramPlotter == null)
                {
                    // Returned for Histogram and RangedHistogram chart types and for any
                    // IHistogramSeries.
                    _histogramPlotter = new HistogramPlotter(_chart, _dataInfo);
                }

                return _histogramPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.BubblePlotter"/> used in drawing bubble charts.
        /// </summary>
        protected BubblePlotter BubblePlotter
        {
            get
            {
                if (_bubblePlotter == null)
                {
                    _bubblePlotter = new BubblePlotter(_chart, _dataInfo);
                }

                return _bubblePlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.FinancialPlotter"/> used in drawing candlesticks and OHLC charts.
        /// </summary>
        protected FinancialPlotter FinancialPlotter
        {
            get
            {
                if (_financialPlotter == null)
                {
                    // Serves Candlestick and HighLowOpenClose, which differ only by the Candle
                    // flag that GetPlotter sets. RenderChart may also read it only to widen limits
                    // for mixed charts.
                    _financialPlotter = new FinancialPlotter(_chart, _dataInfo);
                }

                return _financialPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.WaterfallPlotter"/> used in drawing waterfall charts.
        /// </summary>
        protected WaterfallPlotter WaterfallPlotter
        {
            get
            {
                if (_waterfallPlotter == null)
                {
                    // Chosen before any chart-type lookup whenever a waterfall series is involved;
                    // see GetPlotter(ISeries).
                    _waterfallPlotter = new WaterfallPlotter(_chart, _dataInfo);
                }

                return _waterfallPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.FunnelPlotter"/> used in drawing funnel charts.
        /// </summary>
        protected FunnelPlotter FunnelPlotter
        {
            get
            {
                if (_funnelPlotter == null)
                {
                    _funnelPlotter = new FunnelPlotter(_chart, _dataInfo);
                }

                return _funnelPlotter;
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.BoxWhiskerPlotter"/> used in drawing bow-whiskers charts.
        /// </summary>
        protected BoxWhiskerPlotter BoxWhiskerPlotter
        {
            get
            {
                if (_boxWhiskerPlotter == null)
                {
                    // Chosen ahead of chart-type lookup when a box-whisker series is involved,
                    // just after the waterfall check.
                    _boxWhiskerPlotter = new BoxWhiskerPlotter(_chart, _dataInfo);
                }

                return _boxWhiskerPlotter;
            }
        }

        /// <summary>
        /// Gets an instance of <see cref="HitTester"/>.
        /// </summary>
        public HitTester HitTester
        {
            get
            {
                // The HitTest methods read the _hitTester field directly, so they find no data
                // points until this property has been read. DrawSeries reads it at the start of
                // every draw.
                if (_hitTester == null)
                {
                    _hitTester = new HitTester(_chart);
                }

                return _hitTester;
            }
        }

        /// <summary>
        /// Renders <see cref="IChart"/> using specified <see cref="IRenderEngine"/>.
        /// </summary>
        /// <param name="chart">
        /// <see cref="IChart"/> instance to render.
        /// </param>
        /// <param name="engine">
        /// <see cref="IRenderEngine"/> instance used for rendering.
        /// </param>
        /// <param name="w">
        /// Chart width (in pixels).
        /// </param>
        /// <param name="h">
        /// Chart height (in pixels).
        /// </param>
        public void RenderChart(IChart chart, IRenderEngine engine, double w, double h)
        {
            // Renders with the chart area's top-left corner at (0, 0). The IChart is passed on to
            // the overload that takes IChartBase.
            RenderChart(chart, engine, 0, 0, w, h);
        }

        /// <summary>
        /// Renders chart represented using <see cref="IChartBase"/> using specified <see cref="IRenderEngine"/>.
        /// </summary>
        /// <param name="chart">
        /// <see cref="IChart"/> instance to render.
        /// </param>
        /// <param name="engine">
        /// <see cref="IRenderEngine"/> instance used for rendering.
        /// </param>
        /// <param name="x">
        /// X - coordinate of the left border of chart render area.
        /// </param>
        /// <param name="y">
        /// Y - coordinate of the top border of chart render area.
        /// </param>
        /// <param name="w">
        /// Width of chart render area (in pixels).
        /// </param>
        /// <param name="h">
        /// Height of chart render area (in pixels).
        /// </param>
        public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
            // The as-cast yields null for an object that is not an IChart, while the rest of this
            // method expects a non-null IChart.
            ChartBase = _chart = chart as IChart;
            var size = new _Size(w, h);
            _Margin margin = chart.GetMargin();
            // Worked example: with w = 500, h = 300 and a margin of 10 on every side, rect becomes
            // (10, 10, 480, 280). The two lines below then shift it by the x, y offset of the
            // render area.
            _Rect rect = new _Rect(margin.Left, margin.Top, w - margin.Left - margin.Right, h - margin.Top - margin.Bottom);
            rect.Left += x;
            rect.Top += y;
            // Stored now so PlotRect already has a value during the setup below. Layout later
            // replaces it with the measured plot area.
            _plotRect = rect;

            bool rot = _chart.IsRotated();
            Stacking stacking = _chart.Stacking;
            IAxis axx = _chart.AxisX, axy = _chart.AxisY;
            var series = _chart.Series;

            //history bar cannot use _xValues check
            bool isHistogram = series.Any(s => RenderUtils.IsHistogram(s.ChartType) || RenderUtils.IsRangedHistogram(s.ChartType));
            // Histogram series skip x-item collection. UpdateXValues(true) only clears the values,
            // labels and data type, so Analyse receives null x values for them.
            if (!isHistogram)
                UpdateXValues();
            else UpdateXValues(isHistogram);
            _dataInfo.SetStackingGroups(series);
            // The x value list is passed only when it has entries; an empty list is sent as null.
            // A LogBase greater than zero marks an axis as logarithmic for the analysis.
            _dataInfo.Analyse(series, rot, stacking, _xValues != null && _xValues.Count > 0 ? _xValues : null, axx.LogBase > 0, axy.LogBase > 0);
            // When either axis has group names, the x items are collected again without the
            // histogram flag, after Analyse has run. Even a histogram chart then hands x labels or
            // values to the axes below.
            if (!string.IsNullOrEmpty(_chart.AxisX.GroupNames) || !string.IsNullOrEmpty(_chart.AxisY.GroupNames))
                UpdateXValues();

            // Data limits as a rectangle. For example, x in 0..10 and y in 5..50 gives (0, 5, 10,
            // 45): Left/Width span x and Top/Height span y.
            _Rect dataRect = new _Rect(_dataInfo.getMinX(), _dataInfo.getMinY(), _dataInfo.getMaxX() - _dataInfo.getMinX(), _dataInfo.getMaxY() - _dataInfo.getMinY());

            if (rot)
            {
                // In a rotated chart the two ranges swap. The example (0, 5, 10, 45) becomes (5,
                // 0, 45, 10), so the horizontal extent now carries the y data.
                dataRect = new _Rect(dataRect.Top, dataRect.Left, dataRect.Height, dataRect.Width);
            }

            // The chart-level plotter is chosen with no series: a waterfall or box-whisker plotter
            // if any series is of that kind, otherwise one matching the chart's ChartType. It is
            // picked before ClearPlotters, so the instance used below for AdjustLimits and
            // AdjustLayout is one that has just been cleared.
            IPlotter plotter = GetPlotter();
            ClearPlotters();

            // The plotter may return a rectangle wider than the raw data limits, based on the x
            // and y data types. This returned rectangle, not the raw one, becomes the axis limits.
            dataRect = plotter.AdjustLimits(dataRect, _dataInfo.GetDataTypeX(), _dataInfo.GetDataTypeY());

            bool hasFinancial = false;
            bool hasSpline = false;
            // Scans all series for financial or spline types. A series can carry its own ChartType
            // that differs from the chart-level plotter chosen above.
            for (int i = 0; i < series.Count; i++)
            {
                switch (series[i].ChartType)
                {
                    case ChartType.Candlestick:
                    case ChartType.HighLowOpenClose:
                        hasFinancial = true;
                        break;
                    case ChartType.Spline:
                    case ChartType.SplineSymbols:
                    case ChartType.SplineArea:
                        hasSpline = true;
                        break;
                }
            }

            // A financial series under a non-financial chart-level plotter still needs the
            // financial limit adjustment. Reading FinancialPlotter here creates that plotter if it
            // does not exist yet.
            if (hasFinancial && plotter != FinancialPlotter)
            {
                dataRect = FinancialPlotter.AdjustLimits(dataRect);
            }
            if (hasSpline)
            {
                // Spline charts (Spline, SplineSymbols, SplineArea) skip this step because their
                // chart-level line or area plotter already adjusted the limits above. Other chart
                // types holding spline series get the spline adjustment from LinePlotter.
                if (!_chart.ChartType.ToString().StartsWith("Spline"))
                    dataRect = LinePlotter.AdjustSplineLimits(dataRect);
            }

            if (rot)
            {
                // In a rotated chart AxisX runs over the horizontal extent, which holds the y
                // data, so it gets the y data type and no labels. AxisY receives the x data type,
                // the x labels and the x values. A missing x data type falls back to the type
                // found in the x items.
                var dt = _dataInfo.GetDataTypeX();
                if (dt.HasValue == false)
                {
                    dt = _xDataType;
                }

                axx.UpdateActualLimits(_dataInfo.GetDataTypeY(), dataRect.Left, dataRect.Right, null, null);
                axy.UpdateActualLimits(dt, dataRect.Top, dataRect.Bottom, _xLabels, _xValues);
            }
            else
            {
                // Unrotated case: AxisX takes the x range, the x labels and the x values; AxisY
                // takes the y range and y data type with no labels.
                var dt = _dataInfo.GetDataTypeX();
                if (dt.HasValue == false)
                {
                    dt = _xDataType;
                }

                axx.UpdateActualLimits(dt, dataRect.Left, dataRect.Right, _xLabels, _xValues);
                axy.UpdateActualLimits(_dataInfo.GetDataTypeY(), dataRect.Top, dataRect.Bottom, null, null);
            }

            // The chart's default style, fetched with a null name, supplies the starting font for
            // measuring the titles and later text. If there is no style or no font, the engine
            // keeps its current font.
            var defaultStyle = ((IStyleProvider)chart).GetStyle(null);
            if (defaultStyle != null && defaultStyle.Font != null)
            {
                engine.SetFont(defaultStyle.Font);
            }

            // draw title elements
            rect = DrawTitle(engine, rect, _chart.Header, false, true);
            rect = DrawTitle(engine, rect, _chart.Footer, true, true);

            // draw chart elements
            var axes = _chart.GetAxes();
            // The additional axes get their limits before Layout, because layout measures axis
            // sizes from those limits.
            SetMinMax(axes, rot);
            Layout(engine, rect, size);
            // Called after Layout so the plotter works with the final plot rectangle and axis
            // layout.
            plotter.AdjustLayout();

            // Called once the layout is known but before any axis or series is drawn, so client
            // code can draw underneath them.
            _chart.OnRendering(engine, w, h);

            // draw background and axes first (then renderingdata may add more stuff with associated mouse events in bg layer as well)
            // TFS 170181: for funnel series at the moment this is true
            bool drawAxesLater = CalculateDrawAxesLater();
            var isHistogramType = RenderUtils.IsHistogram(_chart.ChartType) || RenderUtils.IsRangedHistogram(_chart.ChartType);
            // The option is read as a nullable bool, so a missing or non-bool value counts as
            // false. Histogram and ranged histogram chart types always draw their axes after the
            // data.
            var axesOnTop = (_chart.GetOption("AxesOnTop") as bool?).GetValueOrDefault() || isHistogramType;
            if (drawAxesLater && !axesOnTop)
                RenderAxes(engine, axes);

            // draw data:
            _chart.OnRenderingData(engine);
            // Series are drawn with the chart-level plotter only as a starting value; each series
            // gets its own plotter inside DrawSeries.
            DrawSeries(_chart, engine, plotter);

            if (drawAxesLater && axesOnTop)
                RenderAxes(engine, axes);
            //draw callout
            DrawCallout(engine);

            // draw chart footer (legend):
            var leg = _chart.Legend;
            // With Position.None the legend still gets its Render call, with None as the position
            // and the LegendRect measured earlier.
            if (leg.Position != Position.None)
                leg.Render(engine, LegendPosition, LegendRect);
            else
                leg.Render(engine, Position.None, LegendRect);

            // give client code a chance to draw extra stuff:
            chart.OnRendered(engine, w, h);
        }

        /// <summary>
        /// Returns false only for funnel charts. The first series' own ChartType decides when it
        /// has one, otherwise the chart's ChartType does. Example: a chart typed Funnel whose first
        /// series is typed Column returns true, so the axes are drawn.
        /// </summary>
        bool CalculateDrawAxesLater()
        {
            var series = _chart.Series;
            if (series.Count > 0)
            {
                if (series[0].ChartType.HasValue)
                    return series[0].ChartType != ChartType.Funnel;
                else
                    return _chart.ChartType != ChartType.Funnel;
            }
            return _chart.ChartType != ChartType.Funnel;
        }

        /// <summary>
        /// Calculates layout of chart elements.
        /// </summary>
        /// <param name="engine">
        /// Object used in client size measurements.
        /// </param>
        /// <param name="rect">
        /// Initial layout rectangle.
        /// </param>
        /// <param name="size">
        /// Chart area size.
        /// </param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Layout(IRenderEngine engine, _Rect rect, _Size size)
        {
            // The legend is measured first, and the returned rectangle, minus the legend's space,
            // becomes the room for axes and plot.
            if (_chart.Legend.Position != Position.None)
            {
                rect = MeasureLegend(engine, _chart.Legend, rect);
            }

            // When the chart defines plot areas, the axes are arranged in a grid of columns and
            // rows; otherwise each axis is stacked around one plot rectangle.
            if (_chart.GetPlotAreas().Count > 0)
            {
                Layout_ComplexWay(engine, rect, size);
            }
            else
            {
                Layout_SimpleWay(engine, rect, size);
            }
        }

        internal virtual void RenderAxes(IRenderEngine engine, IList<IAxis> axes)
        {
            // Axes are drawn in the order GetAxes returns them, so later axes paint over earlier
            // ones where they overlap.
            for (int i = 0; i < axes.Count; i++)
            {
                axes[i].Render(engine);
            }
        }

        /// <summary>
        /// Clears the plotters.
        /// </summary>
        protected virtual void ClearPlotters()
        {
            // Only plotters created so far are cleared. The instances and their Flags stay for
            // reuse in the next pass.
            if (_linePlotter != null) _linePlotter.Clear();
            if (_areaPlotter != null) _areaPlotter.Clear();
            if (_columnPlotter != null) _columnPlotter.Clear();
            if (_bubblePlotter != null) _bubblePlotter.Clear();
            if (_financialPlotter != null) _financialPlotter.Clear();
            if (_waterfallPlotter != null) _waterfallPlotter.Clear();
            if (_funnelPlotter != null) _funnelPlotter.Clear();
            if (_boxWhiskerPlotter != null) _boxWhiskerPlotter.Clear();
            if (_histogramPlotter != null) _histogramPlotter.Clear();
        }

        /// <summary>
        /// Draw the chart area.
        /// </summary>
        /// <param name="chart">The chart.</param>
        /// <param name="engine">The engine.</param>
        /// <param name="plotter">The plotter.</param>
        void DrawSeries(IChart chart, IRenderEngine engine, IPlotter plotter)
        {
            // Drops the hit areas from the previous pass before the plotters record new ones.
            HitTester.Clear();

            var achart = chart as IAnimatedChart;
            // An animated chart supplies its own series list, which may differ from Series while
            // an animation runs.
            IList<ISeries> vseries = achart != null ? achart.GetSeries() : chart.Series;
            // Reset on every pass so the HitTest tolerance follows the current series only.
            _wMax = 0;
            for (int i = 0; i < vseries.Count; ++i)
            {
                var s = vseries[i];
                _wMax = Math.Max(_wMax, s.SymbolSize);
                IPlotter ip = plotter;
                // Each series gets its own plotter. For shared line or area plotters this call
                // also rewrites Flags right before PlotSeries, so a Scatter series drawn after a
                // Line series is plotted with symbol flags.
                ip = GetPlotter(s);
                if (IsSeriesVisible(achart, s))
                {
                    // If the series' OnRendering returns false, plotting is skipped and no hit
                    // areas are recorded for it, but OnRendered is still called.
                    if (s.OnRendering(engine))
                    {
                        // The shared hit tester is attached on every draw, so all plotters record
                        // into the same instance that HitTest queries.
                        ip.HitTester = HitTester;
                        ip.PlotSeries(engine, s);
                    }
                    s.OnRendered(engine);
                }
            }
        }

        private bool IsSeriesVisible(IAnimatedChart achart, ISeries s)
        {
            // While an animation runs, a series the animation reports as visible is drawn whatever
            // its Visibility value. Otherwise only Visible and Plot series are drawn.
            if (achart != null && achart.IsAnimating && achart.IsVisible(s))
                return true;
            return s.Visibility == SeriesVisibility.Visible || s.Visibility == SeriesVisibility.Plot;
        }

        /// <summary>
        /// Performs hit test at the given <see cref="_Point"/> in local coordinates.
        /// </summary>
        /// <param name="pt">
        /// Point to perform test against.
        /// </param>
        /// <returns>
        /// <see cref="HitTestInfo"/> object containing detailed information about element at a given point or null.
        /// </returns>
        public virtual HitTestInfo HitTest(_Point pt, bool testLines = false, bool isHitTestVisible = false)
        {
            // Returns null before the first render. After that a HitTestInfo is always returned,
            // possibly with ChartElement.None.
            if (_chart == null)
                return null;
            HitTestInfo hi = new HitTestInfo(_chart, pt, ChartElement.None);
            // Checks are made in priority order: header, footer, legend, then the plot region. A
            // point inside the header is never tested against data.
            if (HeaderRect.Contains(pt.X, pt.Y))
            {
                hi.ChartElement = ChartElement.Header;
            }
            else if (FooterRect.Contains(pt.X, pt.Y))
            {
                hi.ChartElement = ChartElement.Footer;
            }
            else if (LegendRect.Contains(pt.X, pt.Y))
            {
                hi.ChartElement = ChartElement.Legend;
                // The legend's item index maps straight to a series index. An index out of range
                // leaves the element as Legend with no series set.
                var i = _chart.Legend.HitTest(pt.X, pt.Y);
                if (i >= 0 && i < _chart.Series.Count)
                {
                    hi.SetData(_chart.Series[i], -1);
                }
            }
            else
            {
                //consider tooltip out of plot area with wmax
                bool isIn = (double.IsNaN(pt.X) || (pt.X >= PlotRect.Left - _wMax && pt.X <= PlotRect.Right + _wMax))
                    && (double.IsNaN(pt.Y) || (pt.Y >= PlotRect.Top - _wMax && pt.Y <= PlotRect.Bottom + _wMax));

                // Uses the field, not the property, so no hit tester is created here. Before any
                // draw, no data point is found.
                if (_hitTester != null && isIn)
                {
                    HitResult res = _hitTester.HitTest(pt, testLines, isHitTestVisible);
                    if (res != null && res.Area != null)
                    {
                        // The data point is assigned even when the steps below classify the point
                        // as an axis or chart area.
                        hi.AssignDataPoint(res.Area.Tag as DataPoint);
                        hi.Distance = res.Distance;
                    }
                }

                // The main X axis rectangle is checked first, then the main Y axis, then the plot
                // rectangle without the symbol tolerance.
                if (_chart.AxisX.Rect.Contains(pt.X, pt.Y))
                {
                    hi.ChartElement = ChartElement.AxisX;
                    hi.Axis = _chart.AxisX;
                }
                else if (_chart.AxisY.Rect.Contains(pt.X, pt.Y))
                {
                    hi.ChartElement = ChartElement.AxisY;
                    hi.Axis = _chart.AxisY;
                }
                else if (_plotRect.Contains(pt.X, pt.Y))
                {
                    hi.ChartElement = ChartElement.PlotArea;
                }
                else
                {
                    // special handling of additional axes
                    hi.ChartElement = ChartElement.ChartArea;
                    // Additional axes are scanned from index 2 of GetAxes, and the first whose
                    // rectangle contains the point wins. Any axis type other than X is reported as
                    // AxisY.
                    var axes = _chart.GetAxes();
                    for (int i = 2; i < axes.Count; i++)
                    {
                        if (axes[i].Rect.Contains(pt.X, pt.Y))
                        {
                            hi.Axis = axes[i];
                            hi.ChartElement = hi.Axis.AxisType == AxisType.X 
                                ? ChartElement.AxisX 
                                : ChartElement.AxisY;

                            break;
                        }
                    }
                }
            }

            return hi;
        }

        /// <summary>
        /// Performs hit test at the given <see cref="_Point"/> in local coordinates.
        /// </summary>
        /// <param name="pt">
        /// Point to perform test against.
        /// </param>
        /// <returns>
        /// <see cref="HitTestInfo"/> object containing detailed information about element at a given point or null.
        /// </returns>
        public HitTestInfo HitTest(_Point pt, int seriesIndex, bool testLines = false)
        {
            // Needs both a render and a draw, since _hitTester exists only after DrawSeries.
            // Unlike the other overload it returns null instead of an empty HitTestInfo.
            if (_chart != null && _hitTester != null)
            {
               
                // Only areas of the given series are tested, so a point near another series does
                // not match.
                HitResult res = _hitTester.HitTestSeries(pt, seriesIndex, testLines);
                if (res != null && res.Area != null)
                {
                    HitTestInfo hi = new HitTestInfo(_chart, pt, ChartElement.None);
                    hi.AssignDataPoint(res.Area.Tag as DataPoint);
                    hi.Distance = res.Distance;
                    return hi;
                }
            }

            return null;
        }

        /// <summary>
        /// Gets <see cref="Plotters.IPlotter"/> used in drawing of the given series.
        /// </summary>
        /// <param name="series">
        /// Series to be drawn using returned <see cref="Plotters.IPlotter"/>.
        /// </param>
        /// <returns>
        /// An instance of <see cref="Plotters.IPlotter"/> implementation.
        /// </returns>
        protected virtual IPlotter GetPlotter(ISeries series = null)
        {
            // Order matters: waterfall is checked first, then box-whisker. With no series given,
            // either wins if any chart series is of that kind. A histogram series is recognised
            // only when passed in directly.
            if (series is IWaterfall || (series == null && _chart.Series.Any(s => s is IWaterfall)))
                return WaterfallPlotter;
            else if (series is IBoxWhisker || (series == null && _chart.Series.Any(s => s is IBoxWhisker)))
                return BoxWhiskerPlotter;
            else if (series is IHistogramSeries)
                return HistogramPlotter;
            // A series without its own ChartType uses the chart's type.
            ChartType chartType = series != null && series.ChartType.HasValue ? series.ChartType.Value : _chart.ChartType;
            return GetPlotter(chartType);
        }

        /// <summary>
        /// Converts screen coordinates to data coordinates.
        /// </summary>
        /// <param name="x">
        /// X coordinate on a screen.
        /// </param>
        /// <param name="y">
        /// Y coordinate on a screen.
        /// </param>
        /// <param name="usePlotArea">
        /// Indicates whether coordinates relative control canvas or plot area should be used.
        /// </param>
        /// <returns>
        /// Data coordinates corresponding to screen coordinates.
        /// </returns>
        public _Point PointToData(double x, double y, bool usePlotArea = false)
        {
            // Here `axis` collects the X axes and `ayis` the Y axes whose minimum is a number. The
            // first axis whose screen span contains the coordinate converts it, and a coordinate
            // outside every span stays NaN. This matters for charts with several plot areas.
            if (usePlotArea)
            {
                double xData = double.NaN;
                double yData = double.NaN;

                var axis = _chart.GetAxes().Where(ax => ax.AxisType == AxisType.X && !double.IsNaN(ax.GetMin()));
                var ayis = _chart.GetAxes().Where(ax => ax.AxisType == AxisType.Y && !double.IsNaN(ax.GetMin()));
                foreach (var ay in axis)
                {
                    _Rect rc = ay.Rect;
                    if (x >= rc.Left && x <= rc.Right)
                    {
                        xData = ay.ConvertBack(x);
                        break;
                    }
                }

                foreach (var ax in ayis)
                {
                    _Rect rc = ax.Rect;
                    if (y >= rc.Top && y <= rc.Bottom)
                    {
                        yData = ax.ConvertBack(y);
                        break;
                    }
                }

                return new _Point(xData, yData);
            }
            else
            {
                // Converts through the main axes only, whatever the position of the point.
                return new _Point(_chart.AxisX.ConvertBack(x), _chart.AxisY.ConvertBack(y));
            }
        }

        /// <summary>
        /// Gets <see cref="Plotters.IPlotter"/> used for particular <see cref="ChartType"/>.
        /// </summary>
        /// <param name="chartType">
        /// <see cref="ChartType"/> enumeration to retrieve the plotter for.
        /// </param>
        /// <returns>
        /// An instance of <see cref="Plotters.IPlotter"/> implementation.
        /// </returns>
        protected IPlotter GetPlotter(ChartType chartType)
        {
            // Returns null for any chart type not listed in this switch.
            IPlotter plotter = null;

            // Line-based types share one LinePlotter and area types share one AreaPlotter, told
            // apart only by Flags. For example, LineSymbols sets Symbols | Lines and Step sets
            // Lines | Step.
            switch (chartType)
            {
                case ChartType.Line:
                case ChartType.XYPlot:
                    LinePlotter line = LinePlotter;
                    line.Flags = PlotterFlags.Lines;
                    plotter = line;
                    break;

                case ChartType.Scatter:
                    LinePlotter scatter = LinePlotter;
                    scatter.Flags = PlotterFlags.Symbols;
                    plotter = scatter;
                    break;

                case ChartType.LineSymbols:
                    LinePlotter lsym = LinePlotter;
                    lsym.Flags = PlotterFlags.Symbols | PlotterFlags.Lines;
                    plotter = lsym;
                    break;

                case ChartType.Area:
                    AreaPlotter area = AreaPlotter;
                    area.Flags = PlotterFlags.None;
                    plotter = area;
                    break;

                case ChartType.Spline:
                    LinePlotter spl = LinePlotter;
                    spl.Flags = PlotterFlags.Lines | PlotterFlags.Splines;
                    plotter = spl;
                    break;

                case ChartType.SplineSymbols:
                    LinePlotter sym = LinePlotter;
                    sym.Flags = PlotterFlags.Symbols | PlotterFlags.Lines | PlotterFlags.Splines;
                    plotter = sym;
                    break;

                case ChartType.SplineArea:
                    AreaPlotter sar = AreaPlotter;
                    sar.Flags = PlotterFlags.Lines | PlotterFlags.Splines;
                    plotter = sar;
                    break;

                case ChartType.Step:
                    LinePlotter stp = LinePlotter;
                    stp.Flags = PlotterFlags.Lines | PlotterFlags.Step;
                    plotter = stp;
                    break;

                case ChartType.StepSymbols:
                    LinePlotter stp_sym = LinePlotter;
                    stp_sym.Flags = PlotterFlags.Symbols | PlotterFlags.Lines | PlotterFlags.Step;
                    plotter = stp_sym;
                    break;

                case ChartType.StepArea:
                    AreaPlotter stp_ar = AreaPlotter;
                    stp_ar.Flags = PlotterFlags.Lines | PlotterFlags.Step;
                    plotter = stp_ar;
                    break;

                case ChartType.Column:
                    // Column and Bar share one plotter; the rotation of the chart is taken from
                    // the chart itself, not from a flag set here.
                    plotter = ColumnPlotter;
                    break;

                case ChartType.Bar:
                    plotter = ColumnPlotter;
                    break;

                case ChartType.Histogram:
                case ChartType.RangedHistogram:
                    plotter = HistogramPlotter;
                    break;

                case ChartType.Bubble:
                    plotter = BubblePlotter;
                    break;

                case ChartType.Candlestick:
                    FinancialPlotter candle = FinancialPlotter;
                    candle.Flags = PlotterFlags.Candle;
                    plotter = candle;
                    break;

                case ChartType.HighLowOpenClose:
                    FinancialPlotter ohlc = FinancialPlotter;
                    ohlc.Flags = PlotterFlags.None;
                    plotter = ohlc;
                    break;

                case ChartType.Funnel:
                    plotter = FunnelPlotter;
                    break;
            }

            return plotter;
        }

        /// <summary>
        /// Lays out a single plot rectangle in two passes. The first pass measures each axis and
        /// shrinks the plot bounds by its thickness, or only by its overhang when it crosses the
        /// plot at its origin. After the plot margins are applied, the second pass gives each axis
        /// its screen rectangle, stacking axes on the same side outward from the plot edge.
        /// </summary>
        private void Layout_SimpleWay(IRenderEngine engine, _Rect rect, _Size size)
        {
            double fullWidth = rect.Width, fullHeight = rect.Height;
            double left = 0, top = 0, right = fullWidth, bottom = fullHeight;
            // An X axis may take at most 75% of the height, and a Y axis at most 75% of the width.
            // For a Y axis the size's Height field holds its horizontal thickness.
            _Size sizex = new _Size(fullWidth, 0.75 * fullHeight);
            _Size sizey = new _Size(fullHeight, 0.75 * fullWidth);
            // left/right/top/bottom collect the margins requested by the axes' annotations, while
            // minx/maxx/miny/maxy shrink by axis thickness. Both are relative to rect until the
            // margin step adds its offset.
            double minx = 0, miny = 0, maxx = fullWidth, maxy = fullHeight;
            var axes = _chart.GetAxes();
            foreach (var ax in axes)
            {
                double origin = ax.Origin;
                if (ax.AxisType == AxisType.X)
                {
                    double height = ax.GetHeight(engine, fullWidth);
                    if (height > sizex.Height)
                        height = sizex.Height;
                    ax.DesiredSize = new _Size(sizex.Width, height);
                    // An X axis has an origin only when the value lies strictly inside the Y axis
                    // limits. An origin equal to the limit, or a NaN origin, lays the axis out at
                    // its edge.
                    var bb = ax.HasOrigin = !double.IsNaN(origin) && origin > _chart.AxisY.GetMin() && origin < _chart.AxisY.GetMax();
                    bool hasOrigin = bb;

                    var pos = ax.Position;
                    // Auto places an X axis at the bottom, here and in the second pass.
                    if (pos == Position.Auto)
                        pos = Position.Bottom;
                    if (pos == Position.Bottom)
                    {
                        left = Math.Max(left, ax.GetLeftMargin());
                        right = Math.Min(right, fullWidth - ax.GetRightMargin());
                        if (hasOrigin)
                        {
                            double yOrigin = GetOrigin_Y(origin, miny, maxy);
                            // Worked example: with maxy = 400 and an axis 30 high, no origin gives
                            // maxy = 370. With an origin at pixel 380, only the 10-pixel overhang
                            // (380 + 30 - 400) is taken, giving 390.
                            maxy -= Math.Max(0, yOrigin + height - maxy);
                        }
                        else
                            maxy -= height;
                    }
                    else if (pos == Position.Top)
                    {
                        left = Math.Max(left, ax.GetLeftMargin());
                        right = Math.Min(right, fullWidth - ax.GetRightMargin());
                        if (hasOrigin)
                        {
                            double yOrigin = GetOrigin_Y(origin, miny, maxy);
                            // Worked example: with miny = 0, an origin at pixel 20 and an axis 30
                            // high, the axis would start at -10, so miny grows by 10.
                            miny += Math.Max(0, miny - (yOrigin - height));
                        }
                        else
                            miny += height;
                    }
                }
                else if (ax.AxisType == AxisType.Y)
                {
                    // GetHeight gives the thickness of a Y axis measured across the full height,
                    // capped at 75% of the width.
                    double width = ax.GetHeight(engine, fullHeight);
                    if (width > sizey.Height)
                        width = sizey.Height;
                    ax.DesiredSize = new _Size(sizey.Width, width);
                    var bb = ax.HasOrigin = !double.IsNaN(origin) && origin > _chart.AxisX.GetMin() && origin < _chart.AxisX.GetMax();
                    bool hasOrigin = bb;

                    var pos = ax.Position;
                    // Auto places a Y axis on the left, here and in the second pass.
                    if (pos == Position.Auto)
                        pos = Position.Left;
                    if (pos == Position.Left)
                    {
                        top = Math.Max(top, ax.GetTopMargin());
                        bottom = Math.Min(bottom, fullHeight - ax.GetBottomMargin());
                        if (hasOrigin)
                        {
                            double xOriign = GetOrigin_X(origin, minx, maxx);
                            minx += Math.Max(0, minx - (xOriign - width));
                        }
                        else
                            minx += width;
                    }
                    else if (pos == Position.Right)
                    {
                        top = Math.Max(top, ax.GetTopMargin());
                        bottom = Math.Min(bottom, fullHeight - ax.GetBottomMargin());
                        if (hasOrigin)
                        {
                            double xOrigin = GetOrigin_X(origin, minx, maxx);
                            maxx -= Math.Max(0, xOrigin + width - maxx);
                        }
                        else
                            maxx -= width;
                    }
                }
            }

            // Any plot margin that is a number is used as an absolute position: Left and Top are
            // not shifted by rect, and Right and Bottom are measured from the full chart size.
            // Only NaN sides are computed from the axes.
            var plotAreaMargin = _chart.GetPlotMargin();
            if (!double.IsNaN(plotAreaMargin.Left))
            {
                left = minx = plotAreaMargin.Left;
            }
            else
            {
                // Worked example: with rect.Left = 10, a left margin of 5 and minx = 40, left
                // becomes 40 + 10 = 50.
                left = minx = Math.Max(left, minx) + rect.Left;
            }
            if (!double.IsNaN(plotAreaMargin.Right))
            {
                right = maxx = size.Width - plotAreaMargin.Right;
            }
            else
            {
                right = maxx = Math.Min(right, maxx) + rect.Left;
            }
            if (!double.IsNaN(plotAreaMargin.Top))
            {
                top = miny = plotAreaMargin.Top;
            }
            else
            {
                top = miny = Math.Max(top, miny) + rect.Top;
                var dataLabel = _chart.DataLabel;
                // Reserves room at the top for data labels placed above points when no X axis sits
                // at the top. Example: with a text height of 12, top becomes at least 36 with
                // connecting lines or 20 without.
                if (dataLabel != null && dataLabel.Position == LabelPosition.Top && _chart.AxisX.Position != Position.Top)
                {
                    var style = ((IStyleProvider)_chart.DataLabel).GetStyle(null);
                    engine.SetFont(style.Font);
                    _Size s = engine.MeasureString("0");
                    //some fixes for area chart overlapping problem
                    top = miny = Math.Max(top, s.Height + (dataLabel.ConnectingLine ? 24 : 8));
                }
            }
            if (!double.IsNaN(plotAreaMargin.Bottom))
            {
                bottom = maxy = size.Height - plotAreaMargin.Bottom;
            }
            else
            {
                bottom = maxy = Math.Min(bottom, maxy) + rect.Top;
            }

            // Width and height are at least 1 pixel, even when axes and margins use up all the
            // space.
            double wid = Math.Max(1, right - left);
            double hei = Math.Max(1, bottom - top);
            _plotRect = new _Rect(left, top, wid, hei);
            // Mirrors the new plot rectangle onto the chart object if it exposes a writable
            // PlotRect.
            SetPlotRect();

            // draw plot rectangle
            var plotStyle = ((IStyleProvider)_chart).GetStyle("Plot");
            // The plot background is drawn during layout, before OnRendering, so axes and series
            // paint over it. It is skipped when the style has neither fill nor stroke.
            if (plotStyle != null)
            {
                if (plotStyle.Fill != null || plotStyle.Stroke != null)
                {
                    engine.SetStroke(plotStyle.Stroke);
                    engine.SetStrokeThickness(plotStyle.StrokeThickness);
                    engine.SetStrokePattern(plotStyle.StrokePattern);
                    engine.SetFill(plotStyle.Fill);
                    engine.DrawRect(left, top, wid, hei);
                }
            }

            // draw elements
            for (int i = 0; i < axes.Count; i++)
            {
                // Second pass: minx/maxx/miny/maxy now hold the plot edges in screen coordinates
                // and move outward as each axis is placed.
                IAxis ax = axes[i];
                double origin = ax.Origin;
                if (ax.AxisType == AxisType.X)
                {
                    _Rect r = new _Rect();
                    Position pos = ax.Position;
                    if (pos == Position.Auto)
                        pos = Position.Bottom;
                    // Without an origin, a bottom axis goes at maxy and pushes maxy down, so a
                    // second bottom axis goes under the first; top axes stack upward. An axis with
                    // position None gets a 1-pixel strip at the top edge.
                    if (!ax.HasOrigin || pos == Position.None)
                    {
                        if (pos == Position.Bottom)
                        {
                            r = new _Rect(left, maxy, wid, ax.DesiredSize.Height);
                            maxy += ax.DesiredSize.Height;
                        }
                        else if (pos == Position.Top)
                        {
                            r = new _Rect(left, miny - ax.DesiredSize.Height, wid, ax.DesiredSize.Height);
                            miny -= ax.DesiredSize.Height;
                        }
                        else
                        {
                            r = new _Rect(left, miny, wid, 1);
                        }
                    }
                    else // with origin
                    {
                        // With an origin, the axis sits at the origin's pixel inside the plot.
                        // maxy or miny grows only by the part that sticks out beyond the plot.
                        double yOrigin = GetOrigin_Y(origin, _plotRect.Top, _plotRect.Bottom);
                        if (pos == Position.Bottom)
                        {
                            r = new _Rect(left, yOrigin, wid, ax.DesiredSize.Height);
                            maxy += Math.Max(0, r.Bottom - _plotRect.Bottom);
                        }
                        else if (pos == Position.Top)
                        {
                            r = new _Rect(left, yOrigin - ax.DesiredSize.Height, wid, ax.DesiredSize.Height);
                            miny -= Math.Max(0, _plotRect.Top - r.Top);
                        }
                    }
                    // Each axis receives its own rectangle plus the plot rectangle it belongs to.
                    ax.Layout(r, _plotRect);
                }
                else if (ax.AxisType == AxisType.Y)
                {
                    _Rect r = new _Rect();
                    Position pos = ax.Position;
                    if (pos == Position.Auto)
                        pos = Position.Left;
                    if (!ax.HasOrigin || pos == Position.None)
                    {
                        if (pos == Position.Left)
                        {
                            // Y axis rectangles pass the plot height as the third argument and the
                            // thickness as the fourth, matching DesiredSize, whose Height holds
                            // the thickness.
                            r = new _Rect(minx - ax.DesiredSize.Height, top, hei, ax.DesiredSize.Height);
                            minx -= ax.DesiredSize.Height;
                        }
                        else if (pos == Position.Right)
                        {
                            r = new _Rect(maxx, top, hei, ax.DesiredSize.Height);
                            maxx += ax.DesiredSize.Height;
                        }
                        else
                        {
                            r = new _Rect(minx, top, hei, 1);
                        }
                    }
                    else
                    {
                        // A Y axis with an origin is placed at the origin's pixel. Left axes
                        // extend leftward from it and right axes rightward.
                        double xOrigin = GetOrigin_X(origin, _plotRect.Left, _plotRect.Right);
                        if (pos == Position.Left)
                        {
                            r = new _Rect(xOrigin - ax.DesiredSize.Height, top, hei, ax.DesiredSize.Height);
                            minx -= ax.DesiredSize.Height;
                        }
                        else if (pos == Position.Right)
                        {
                            r = new _Rect(xOrigin, top, hei, ax.DesiredSize.Height);
                            maxx += ax.DesiredSize.Height;
                        }
                    }

                    ax.Layout(r, _plotRect);
                }
            }
        }

        /// <summary>
        /// False when max minus min is NaN, for example when either limit is NaN. Such axes are
        /// skipped in the grid layout.
        /// </summary>
        private bool hasData(IAxis ax)
        {
            double min = ax.GetMin();
            double max = ax.GetMax();
            return !double.IsNaN(max - min);
        }

        /// <summary>
        /// Lays out charts with plot areas as a grid. X axes are grouped into columns and Y axes
        /// into rows by their plot area; each group's extents are measured, and the largest extents
        /// and smallest limits of all groups give one shared plot rectangle. That rectangle is
        /// split into column widths and row heights, each axis and plot area gets its slice, and
        /// ChangeWidth and ChangeHeight then equalise axis thickness across rows and columns.
        /// </summary>
        private void Layout_ComplexWay(IRenderEngine engine, _Rect rect, _Size size)
        {
            AxisGroup col, row;
            double left = 0, top = 0, right = rect.Width, bottom = rect.Height;
            List<AxisGroup> grid1 = new List<AxisGroup>();
            List<AxisGroup> grid2 = new List<AxisGroup>();

            var axes = _chart.GetAxes();
            int axesCount = axes.Count;
            var plotAreas = _chart.GetPlotAreas();
            Dictionary<IAxis, _Rect> actualRect = new Dictionary<IAxis, _Rect>();
            //fill grids
            for (int i = 0; i < axesCount; ++i)
            {
                IAxis ax = axes[i];
                // An axis whose plot area name matches no plot area goes into column or row 0.
                var plotArea = FindInList(plotAreas, ax.PlotAreaName);
                if (ax.AxisType == AxisType.X)
                {
                    int idx = (plotArea != null ? plotArea.Column : 0);
                    // The lists are padded with empty groups so an area at column 3 creates
                    // columns 0 to 3.
                    while (grid1.Count <= idx)
                        grid1.Add(new AxisGroup());
                    grid1[idx].Axes.Add(ax);
                }
                else if (ax.AxisType == AxisType.Y)
                {
                    int idx = (plotArea != null ? plotArea.Row : 0);
                    while (grid2.Count <= idx)
                        grid2.Add(new AxisGroup());
                    grid2[idx].Axes.Add(ax);
                }
            }

            int numCols = grid1.Count, numRows = grid2.Count;
            // In the grid layout each axis may take at most 30% of the height or width, not the
            // 75% used in the single-plot layout.
            _Size sizex = new _Size(right, 0.3 * bottom);
            _Size sizey = new _Size(bottom, 0.3 * right);
            double minx = 0, miny = 0, maxx = right, maxy = bottom;
            // measure
            for (int i = 0; i < numCols; ++i)
            {
                col = grid1[i];
                col.rightLimit = right;
                col.bottomLimit = bottom;
                for (int j = 0; j < col.Axes.Count; ++j)
                {
                    IAxis ax = col.Axes[j];
                    // Axes without data get no new DesiredSize and are not placed by the
                    // distribution loops below.
                    if (hasData(ax))
                    {
                        double height = ax.GetHeight(engine, ax.AxisType == AxisType.X ? right : bottom);
                        if (height > sizex.Height)
                            height = sizex.Height;
                        _Size sz = new _Size(sizex.Width, height);
                        ax.DesiredSize = sz;

                        if (i == 0)
                        {
                            // Labels are centred on the ends of the axis, so the first column
                            // reserves half an annotation width on the left and the last column
                            // half on the right.
                            col.leftExtent = Math.Max(col.leftExtent, ax.AnnoSize.Width * 0.5);
                        }
                        if (i == numCols - 1)
                        {
                            col.rightLimit = Math.Min(col.rightLimit, right - ax.AnnoSize.Width * 0.5);
                        }
                        // A bottom axis lowers the column's bottom limit by its thickness; a top
                        // axis raises the column's top extent.
                        if (ax.Position == Position.Bottom)
                        {
                            col.bottomLimit -= sz.Height;
                        }
                        else if (ax.Position == Position.Top)
                        {
                            col.topExtent += sz.Height;
                        }
                    }
                }
            }

            for (int i = 0; i < numRows; ++i)
            {
                row = grid2[i];
                row.rightLimit = right;
                row.bottomLimit = bottom;
                for (int j = 0; j < row.Axes.Count; ++j)
                {
                    IAxis ay = row.Axes[j];
                    if (hasData(ay))
                    {
                        var h = ay.GetHeight(engine, ay.AxisType == AxisType.X ? right : bottom);
                        _Size sz = new _Size(sizey.Width, h);
                        if (sz.Height > sizey.Height)
                            sz.Height = sizey.Height;
                        ay.DesiredSize = sz;
                        if (i == 0)
                        {
                            // Same half-annotation allowance vertically: the first row reserves
                            // space at the top and the last row at the bottom.
                            row.topExtent = Math.Max(row.topExtent, ay.AnnoSize.Width * 0.5); //=max annotation size.width/2
                        }
                        if (i == numRows - 1)
                        {
                            row.bottomLimit = Math.Min(row.bottomLimit, bottom - ay.AnnoSize.Width * 0.5); //=max annotation size.width/2
                        }

                        // A left axis grows the row's left extent and a right axis lowers its
                        // right limit, by the axis thickness.
                        if (ay.Position == Position.Left)
                        {
                            row.leftExtent += sz.Height;
                        }
                        else if (ay.Position == Position.Right)
                        {
                            row.rightLimit -= sz.Height;
                        }
                    }
                }
            }

            //evaluate min unified layout
            double minLeft = 0, minTop = 0, maxRight = right, maxBottom = bottom;
            // Every column and row shares the same plot edges. Example: columns need left extents
            // 20 and 35 and a row needs 50, so minLeft is 50 for all of them.
            for (int i = 0; i < numCols; ++i)
            {
                col = grid1[i];
                minLeft = Math.Max(minLeft, col.leftExtent);
                minTop = Math.Max(minTop, col.topExtent);
                maxRight = Math.Min(maxRight, col.rightLimit);
                maxBottom = Math.Min(maxBottom, col.bottomLimit);
            }

            for (int i = 0; i < numRows; ++i)
            {
                row = grid2[i];
                minLeft = Math.Max(minLeft, row.leftExtent);
                minTop = Math.Max(minTop, row.topExtent);
                maxRight = Math.Min(maxRight, row.rightLimit);
                maxBottom = Math.Min(maxBottom, row.bottomLimit);
            }

            //layout plot rect using margin and unified minLeft, minTop, maxRight, maxBottom if needed
            var plotAreaMargin = _chart.GetPlotMargin();
            // Margins follow the same rule as the single-plot layout: numbers are absolute and NaN
            // sides come from the unified extents.
            if (!double.IsNaN(plotAreaMargin.Left))
            {
                left = minx = plotAreaMargin.Left;
            }
            else
            {
                left = minx = Math.Max(left, minLeft) + rect.Left;
            }
            if (!double.IsNaN(plotAreaMargin.Right))
            {
                right = maxx = size.Width - plotAreaMargin.Right;
            }
            else
            {
                right = maxx = Math.Min(right, maxRight) + rect.Left;
            }
            if (!double.IsNaN(plotAreaMargin.Top))
            {
                top = miny = plotAreaMargin.Top;
            }
            else
            {
                top = miny = Math.Max(top, minTop) + rect.Top;
            }
            if (!double.IsNaN(plotAreaMargin.Bottom))
            {
                bottom = maxy = size.Height - plotAreaMargin.Bottom;
            }
            else
            {
                bottom = maxy = Math.Min(bottom, maxBottom) + rect.Top;
            }

            double wid = Math.Max(1, right - left);
            double hei = Math.Max(1, bottom - top);
            _plotRect = new _Rect(left, top, wid, hei);

            SetPlotRect();

            // draw plot rectangle::
            var actualPlotRectTemp = _plotRect;
            // As in the single-plot layout, the background is drawn here, under everything drawn
            // later in the pass.
            var plotStyle = ((IStyleProvider)_chart).GetStyle("Plot");
            if (plotStyle != null)
            {
                if (plotStyle.Fill != null || plotStyle.Stroke != null)
                {
                    engine.SetStroke(plotStyle.Stroke);
                    engine.SetStrokeThickness(plotStyle.StrokeThickness);
                    engine.SetStrokePattern(plotStyle.StrokePattern);
                    engine.SetFill(plotStyle.Fill);
                    engine.DrawRect(left, top, actualPlotRectTemp.Width, actualPlotRectTemp.Height);
                }
            }

            double curLeft = left;
            //distribute columns
            double[] colWidth = PlotAreaSizer.GetColumnSizes(_plotRect.Width, numCols, plotAreas);
            for (int i = 0; i < numCols; ++i)
            {
                // Reset for each column so its axes stack outward from the plot edges, independent
                // of other columns.
                bottom = maxy;
                top = miny;

                _Rect actualRect_ = actualPlotRectTemp;
                col = grid1[i];

                double width = colWidth[i];
                var area0 = plotAreas.FirstOrDefault(acg => acg.Column == 0);
                for (int j = 0; j < col.Axes.Count; ++j)
                {
                    IAxis ax = col.Axes[j];
                    if (hasData(ax))
                    {
                        // The column's slice of the plot rectangle, recorded per axis so later
                        // steps can re-lay the axis against the same slice.
                        _Rect rect_ = new _Rect(curLeft, actualRect_.Top, width, actualRect_.Height);
                        _Rect r = new _Rect();
                        // Auto counts as bottom here. Bottom axes stack downward from the plot's
                        // bottom edge, and top axes upward from its top.
                        if (ax.Position == Position.Bottom || ax.Position == Position.Auto)
                        {
                            r = new _Rect(curLeft, bottom, width, ax.DesiredSize.Height);
                            bottom += ax.DesiredSize.Height;
                        }
                        else if (ax.Position == Position.Top)
                        {
                            r = new _Rect(curLeft, top - ax.DesiredSize.Height, width, ax.DesiredSize.Height);
                            top -= ax.DesiredSize.Height;
                        }

                        actualRect[ax] = rect_;
                        ax.Layout(r, rect_);
                    }
                }

                //task 179925 
                //set plot area including axis annotation for all series/plotterArea
                for (int j = 0; j < plotAreas.Count; j++)
                {
                    var area1 = plotAreas[j];
                    if (area1.Column == i)
                    {
                        // Plot areas in this column take its left edge and width and keep their
                        // vertical extent until the row pass sets it.
                        area1.Rect = new _Rect(curLeft, area1.Rect.Top, width, area1.Rect.Height);
                    }
                    else if (i == 0 && area1.Column >= numCols && area0 != null)//situation[group series, nothing series], [nothing series, group series] is more generic
                    {
                        // Areas whose column index is beyond the grid copy the rectangle of the
                        // first column-0 area, as it stands at that point in the loop.
                        area1.Rect = area0.Rect;
                    }
                }
                curLeft += width;
            }

            //distribute rows
            double curTop = miny;
            // Row heights come from the plot areas' settings; curTop advances by each row.
            double[] rowheight = PlotAreaSizer.GetRowSizes(_plotRect.Height, numRows, plotAreas);
            for (int i = 0; i < numRows; ++i)
            {
                left = minx;
                right = maxx;

                _Rect actualRect_ = actualPlotRectTemp;

                row = grid2[i];
                double height = rowheight[i];

                // A row that would end more than 1 pixel below the plot is dropped. Example: with
                // the plot bottom at 400, curTop = 350 and height = 60, 409 > 400, so its axes get
                // empty rectangles.
                if (curTop + height - 1 > _plotRect.Bottom)//height=NaN => chart disappears. so use -1 to mitigate this
                {
                    foreach (var ay_ in row.Axes)
                    {
                        ay_.Layout(_Rect.Empty, _Rect.Empty);
                    }
                    curTop += height;
                    continue;
                }

                for (int j = 0; j < row.Axes.Count; ++j)
                {
                    IAxis ax = row.Axes[j];
                    if (hasData(ax))
                    {
                        _Rect rect_ = new _Rect(actualRect_.Left, curTop, actualRect_.Width, height);
                        // An axis already laid out by the column pass keeps that horizontal
                        // extent; otherwise the first column's width is used.
                        if (actualRect.ContainsKey(ax))
                        {
                            rect_.Left = actualRect[ax].Left;
                            rect_.Width = actualRect[ax].Width;
                        }
                        else if (colWidth != null && colWidth.Length > 0)
                        {
                            rect_.Width = colWidth[0];
                        }
                        _Rect r = new _Rect();
                        // Auto counts as left. Left axes stack leftward from the plot's left edge
                        // and right axes rightward from its right edge.
                        if ((ax.Position == Position.Left || ax.Position == Position.Auto))
                        {
                            r = new _Rect(left - ax.DesiredSize.Height, curTop, height, ax.DesiredSize.Height);
                            left -= ax.DesiredSize.Height;
                        }
                        else if (ax.Position == Position.Right)
                        {
                            r = new _Rect(right, curTop, height, ax.DesiredSize.Height);
                            right += ax.DesiredSize.Height;
                        }

                        actualRect[ax] = rect_;
                        ax.Layout(r, rect_);
                    }
                }

                var area0 = plotAreas.FirstOrDefault(ach => ach.Row == 0);
                for (int j = 0; j < plotAreas.Count; j++)
                {
                    var area1 = plotAreas[j];
                    // Plot areas in this row take its top and height, keeping the left and width
                    // set by the column pass.
                    if (area1.Row == i)
                    {
                        area1.Rect = new _Rect(area1.Rect.Left, curTop, area1.Rect.Width, height);
                    }
                    else if (i == 0 && area1.Row >= numRows && area0 != null)//situation[group series, nothing series], [nothing series, group series] is more generic
                    {
                        area1.Rect = area0.Rect;
                    }
                }

                curTop += height;
            }

            // Runs after every axis has a rectangle, since equalising compares the final widths
            // and heights across all rows and columns.
            ChangeWidth(grid2, actualRect);
            ChangeHeight(grid1, actualRect);
        }

        /// <summary>
        /// Makes every row's left axis as wide as the widest one, and the same for right axes. Only
        /// rows with exactly one axis of positive width on that side take part. Example: left axes
        /// 40 and 55 wide: the 40-wide one is re-laid 15 pixels further left with width 55, keeping
        /// its right edge.
        /// </summary>
        private void ChangeWidth(List<AxisGroup> grid2, Dictionary<IAxis, _Rect> actualSizes)
        {
            List<IAxis> leftAxes = new List<IAxis>();
            List<IAxis> rightAxes = new List<IAxis>();
            double maxLeft = 0, maxRight = 0;
            for (int i = 0; i < grid2.Count; i++)
            {
                AxisGroup thePanel = grid2[i];
                List<IAxis> listLeft = thePanel.Axes.FindAll(ax => (ax.Position == Position.Left || ax.Position == Position.Auto) && ax.Rect.Width > 0);
                if (listLeft.Count() == 1)
                {
                    leftAxes.Add(listLeft[0]);
                    maxLeft = Math.Max(maxLeft, listLeft[0].Rect.Width);
                }
                List<IAxis> listRight = thePanel.Axes.FindAll(ax => ax.Position == Position.Right && ax.Rect.Width > 0);
                if (listRight.Count() == 1)
                {
                    rightAxes.Add(listRight[0]);
                    maxRight = Math.Max(maxRight, listRight[0].Rect.Width);
                }
            }

            foreach (var ax in leftAxes)
            {
                if (ax.Rect.Width < maxLeft)
                {
                    _Rect r = ax.Rect;
                    // The widened left axis keeps its right edge against the plot. Arguments
                    // follow the Y axis convention: height third, thickness fourth.
                    ax.Layout(new _Rect(r.Left - (maxLeft - r.Width), r.Top, r.Height, maxLeft), actualSizes[ax]);
                }
            }

            foreach (var ax in rightAxes)
            {
                if (ax.Rect.Width < maxRight)
                {
                    _Rect r = ax.Rect;
                    // A widened right axis keeps its left edge and grows away from the plot.
                    ax.Layout(new _Rect(r.Left, r.Top, r.Height, maxRight), actualSizes[ax]);
                }
            }
        }

        /// <summary>
        /// Does for columns what ChangeWidth does for rows: bottom axes (including Auto), collected
        /// in leftAxes, and top axes, collected in rightAxes, are each made as tall as the tallest
        /// of their kind. Only columns with exactly one such axis take part.
        /// </summary>
        private void ChangeHeight(List<AxisGroup> grid1, Dictionary<IAxis, _Rect> actualSizes)
        {
            List<IAxis> leftAxes = new List<IAxis>();
            List<IAxis> rightAxes = new List<IAxis>();
            double maxBottom = 0, maxTop = 0;
            for (int i = 0; i < grid1.Count; i++)
            {
                AxisGroup thePanel = grid1[i];
                List<IAxis> listBottom = thePanel.Axes.FindAll(ax => (ax.Position == Position.Bottom || ax.Position == Position.Auto) && ax.Rect.Height > 0);
                if (listBottom.Count() == 1)
                {
                    leftAxes.Add(listBottom[0]);
                    maxBottom = Math.Max(maxBottom, listBottom[0].Rect.Height);
                }
                List<IAxis> listTop = thePanel.Axes.FindAll(ax => ax.Position == Position.Top && ax.Rect.Height > 0);
                if (listTop.Count() == 1)
                {
                    rightAxes.Add(listTop[0]);
                    maxTop = Math.Max(maxTop, listTop[0].Rect.Height);
                }
            }

            foreach (var ax in leftAxes)
            {
                if (ax.Rect.Height < maxBottom)
                {
                    _Rect r = ax.Rect;
                    // A bottom axis keeps its top edge against the plot and grows downward.
                    ax.Layout(new _Rect(r.Left, r.Top, r.Width, maxBottom), actualSizes[ax]);
                }
            }

            foreach (var ax in rightAxes)
            {
                if (ax.Rect.Height < maxTop)
                {
                    _Rect r = ax.Rect;
                    // A top axis keeps its bottom edge against the plot and grows upward.
                    ax.Layout(new _Rect(r.Left, r.Top - (maxTop - r.Height), r.Width, maxTop), actualSizes[ax]);
                }
            }
        }

        private IPlotArea FindInList(IList<IPlotArea> list, string name)
        {
            // Returns the first area with the same name, or null when none matches.
            return list.FirstOrDefault(lo => (lo.Name == name));
        }

        private void DrawCallout(IRenderEngine engine)
        {
            // Reading HitTester here creates it if no draw has happened yet.
            _calloutRenderer.Draw(engine, this.HitTester);
        }

        /// <summary>
        /// Set ChartRenderer.PlotRect property (visible to script engines).
        /// </summary>
        protected void SetPlotRect()
        {
            // Uses reflection, so any chart class with a writable PlotRect property receives the
            // value; otherwise nothing happens.
            PropertyInfo pi = _chart.GetType().GetProperty("PlotRect");
            if (pi != null && pi.CanWrite)
                pi.SetValue(_chart, _plotRect);
        }

        /// <summary>
        /// Fills either _xValues or _xLabels from the chart's x items. Example: items 1.5, 2, "a":
        /// two items convert, which is fewer than three, so the values are cleared and the labels
        /// "1.5", "2", "a" are kept. Items 1.5 and 2 alone keep the values and clear the labels.
        /// </summary>
        private void UpdateXValues(bool isHistogram = false)
        {
            // All three are reset first, so an earlier render leaves nothing behind, even for
            // histograms, which return right after.
            _xDataType = null;
            _xLabels.Clear();
            _xValues.Clear();

            if (isHistogram) return;

            List<object> xItems = _chart.GetXItems();
            if (xItems != null)
            {
                int count = xItems.Count;
                for (int i = 0; i < count; i++)
                {
                    object xi = xItems[i];
                    // Dates become OLE Automation numbers so they can share one numeric axis with
                    // plain values.
                    if (xi is double)
                    {
                        _xValues.Add((double)xi);
                        _xDataType = DataType.Number;
                    }
                    else if (xi is DateTime)
                    {
                        _xValues.Add(DataUtils.ToOADate((DateTime)xi));
                        _xDataType = DataType.Date;
                    }
                    else if (xi is DateTime?)
                    {
                        DateTime? d = (DateTime?)xi;
                        double xvalue = d.HasValue ? DataUtils.ToOADate(d.Value) : double.NaN;
                        _xValues.Add(xvalue);
                        _xDataType = DataType.Date;
                    }
                    else if (xi is long || xi is int || xi is short || xi is decimal || xi is byte)
                    {
                        // Other integral types and decimal are widened to double. A null item or
                        // any other type adds only a label.
                        _xValues.Add(System.Convert.ToDouble(xi));
                        _xDataType = DataType.Number;
                    }

                    _xLabels.Add(xi != null ? xi.ToString() : null);
                }
                // The values are kept only when every item converted. A single text or null item
                // switches the whole axis to labels, while _xDataType keeps the last type seen.
                if (_xValues.Count == count)
                {
                    _xLabels.Clear();
                }
                else
                {
                    _xValues.Clear();
                }
            }
        }

        /// <summary>
        /// Updates actual limits of the additional axes.
        /// </summary>
        void SetMinMax(List<IAxis> axes, bool isRotated)
        {
            // Only axes from index 2 on are handled; the axes before them got their limits
            // directly in RenderChart.
            for (int i = 2; i < axes.Count; i++)
            {
                IAxis ax = axes[i];
                List<ISeries> sers = new List<ISeries>();
                for (int j = 0; j < _chart.Series.Count; j++)
                {
                    var s = _chart.Series[j];
                    // Series are matched to the axis by reference, through either their X or their
                    // Y axis.
                    if (s.AxisX == ax || s.AxisY == ax)
                        sers.Add(s);
                }

                double min = double.NaN, max = double.NaN;
                for (int j = 0; j < sers.Count; ++j)
                {
                    var s = sers[j];
                    // Hidden and legend-only series do not affect the limits.
                    if (s.Visibility == SeriesVisibility.Hidden || s.Visibility == SeriesVisibility.Legend)
                        continue;

                    IPlotter plot = GetPlotter(s);
                    _Rect rc;
                    // Column and line plotters adjust each series' raw data rectangle the same way
                    // they adjust the chart's limits; other plotters use the raw rectangle.
                    if (plot is ColumnPlotter || plot is LinePlotter)
                        rc = plot.AdjustLimits(DataUtils.GetDataRect(s), _dataInfo.GetDataTypeX(), _dataInfo.GetDataTypeY());
                    else
                        rc = DataUtils.GetDataRect(s);

                    if (rc == _Rect.Empty)
                        continue;

                    // The horizontal extent applies to an X axis in an unrotated chart or a Y axis
                    // in a rotated one; otherwise the vertical extent is used.
                    if (((ax.AxisType == AxisType.X) && !isRotated) || ((ax.AxisType == AxisType.Y) && isRotated))
                    {
                        if (double.IsNaN(min) || rc.Left < min)
                            min = rc.Left;
                        if (double.IsNaN(max) || rc.Right > max)
                            max = rc.Right;
                    }
                    else
                    {
                        if (double.IsNaN(min) || rc.Top < min)
                            min = rc.Top;
                        if (double.IsNaN(max) || rc.Bottom > max)
                            max = rc.Bottom;
                    }

                }

                // Limits are set whenever the axis has any bound series, even if all are hidden,
                // in which case min and max stay NaN.
                if (sers.Count > 0)
                {
                    // The data type comes from the first bound series, requested with 1 for an X
                    // axis and 0 otherwise.
                    int xy = ax.AxisType == AxisType.X ? 1 : 0;
                    DataType dt = sers[0].GetDataType(xy);
                    axes[i].UpdateActualLimits(dt, min, max, null, null);
                }
            }
        }

        /// <summary>
        /// Convert any point from data coordinates to screen coordinates.
        /// </summary>
        /// <param name="pt">
        /// The point.
        /// </param>
        /// <param name="ax">
        /// The X axis.
        /// </param>
        /// <param name="ay">
        /// The Y axis.
        /// </param>
        /// <returns>
        /// <see cref="_Point"/> object in screen coordinates.
        /// </returns>
        public virtual _Point Convert(_Point pt, IAxis ax, IAxis ay)
        {
            // Uses the given axes, so a point can be mapped through any additional axis pair, not
            // only the main ones.
            return new _Point(ax.Convert(pt.X), ay.Convert(pt.Y));
        }

        /// <summary>
        /// Maps an X data value to a pixel between min and max. Example: axis 0..100, pixels
        /// 50..450, x = 25 gives 50 + 400 × 0.25 = 150; on a reversed axis it gives 450 - 100 =
        /// 350.
        /// </summary>
        double GetOrigin_X(double x, double min, double max)
        {
            var ax = _chart.AxisX;
            if (ax.Reversed)
            {
                return max - (max - min) * (x - ax.GetMin()) / (ax.GetMax() - ax.GetMin());
            }
            return min + (max - min) * (x - ax.GetMin()) / (ax.GetMax() - ax.GetMin());
        }

        /// <summary>
        /// Maps a Y data value to a pixel, with larger values higher up unless the axis is
        /// reversed. Example: axis 0..10, pixels 20..220, y = 2 gives 220 - 200 × 0.2 = 180;
        /// reversed gives 60.
        /// </summary>
        double GetOrigin_Y(double y, double min, double max)
        {
            var ay = _chart.AxisY;
            if (ay.Reversed)
            {
                return min + (max - min) * (y - ay.GetMin()) / (ay.GetMax() - ay.GetMin());
            }
            else
                return max - (max - min) * (y - ay.GetMin()) / (ay.GetMax() - ay.GetMin());
        }
        #region GetContent
        /// <summary>
        /// Generates tooltip content based on <see cref="HitTestInfo"/> object.
        /// </summary>
        /// <param name="hti"><see cref="HitTestInfo"/> object.</param>
        /// <param name="binding">The binding, and if omitted, uses the Binding property of <see cref="HitTestInfo.Series"/>, if any.</param>
        /// <param name="template">
        /// The content template.The template is a fragment having embedded binding sequences enclosed in curly 
        /// braces. The embedded binding can be {x}, {y}, {0}...{9}, {ser} and {pt}.
        /// If omitted, the content will be computed according to chart type and binding.
        /// </param>
        /// <param name="chartType">Chart type, from <see cref="ChartType"/>.</param>
        /// <returns>Tooltip derived content.</returns>
        public virtual string GetContent(HitTestInfo hti, string binding, string template, ChartType chartType)
        {
            // A template built here is used only for a series with no template given. Without a
            // series, an empty template becomes "{y}".
            var ser = hti.Series;
            if (ser != null)
            {
                if (string.IsNullOrEmpty(template))
                {
                    // The series' own Binding wins over the argument when it is not empty.
                    binding = string.IsNullOrEmpty(ser.Binding) ? binding : ser.Binding;
                    var bindings = DataUtils.SplitBindings(binding);
                    int count = bindings != null ? bindings.Length : 0;
                    // The series name, when present, becomes the first line of the tooltip.
                    template = !string.IsNullOrEmpty(ser.Name) ? ser.Name + "\n" : "";

                    // Worked example: a Bubble series named S with bindings b0 and b1 gives
                    // "S\n{b0} ({b1})". With fewer than two bindings it falls back to "{y}".
                    if (count >= 2 && chartType == ChartType.Bubble)
                    {
                        template += "{" + bindings[0] + "} ({" + bindings[1] + "})";
                    }
                    else if ((count >= 4) &&
                            (chartType == ChartType.Candlestick || chartType == ChartType.HighLowOpenClose))
                    {
                        // Financial charts with at least four bindings list high, low, open and
                        // close from bindings 0 to 3, in that order.
                        template += "H: {" + bindings[0] + "}\nL: {" + bindings[1] + "}\nO: {" +
                                    bindings[2] + "}\nC: {" + bindings[3] + "}";
                    }
                    else
                    {
                        template += "{y}";
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(template))
                    template = "{y}";
            }

            // The placeholders in the template are replaced using the values of the hit-tested
            // point.
            Keywords keywords = new Keywords(hti);
            return keywords.Replace(template);
        }
        #endregion

        /// <summary>
        /// Space used by one grid column (X axes) or row (Y axes) in the grid layout. leftExtent
        /// and topExtent start at 0 and grow; rightLimit and bottomLimit start at the full size and
        /// shrink as axes are measured.
        /// </summary>
        private class AxisGroup
        {
            public double leftExtent;
            public double rightLimit;
            public double topExtent;
            public double bottomLimit;
            public List<IAxis> Axes { get { return _axes; } }

            List<IAxis> _axes = new List<IAxis>();
        }
    }
}
