using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace C1.Chart.Standard {
    /// <summary>
    /// Represents a Chart control that can display several <see cref="IChartSeries"/>.
    /// </summary>
    public class FlexChart : FlexChartBase, IChart {
        /// <summary>
        /// The X axis starts with its axis line shown and the Y axis with major gridlines; both get
        /// this chart as their style source in the constructor.
        /// </summary>
        private Axis _axisX = new Axis() { AxisType = AxisType.X, AxisLine = true };
        private Axis _axisY = new Axis() { AxisType = AxisType.Y, MajorGrid = true };
        private ObservableCollection<ISeries> _series = new ObservableCollection<ISeries>();
        private ChartOptions _options = new ChartOptions();
        private DataLabel _dataLabel;

        public FlexChart() : base() {
            _dataLabel = new DataLabel(this);
            _axisX.Chart = _axisY.Chart = this;
            // After any collection change, every series in the collection gets Chart set to this
            // chart again, not just the ones added. Removed series keep their old Chart reference.
            _series.CollectionChanged += (s, e) => {
                foreach (ISeries series in _series) {
                    series.Chart = this;
                }
            };
        }

        /// <summary>
        /// Gets or sets a value indicating which property to use as the X values
        /// when generating a chart.
        /// </summary>
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets a value indicating which property to use as the X values
        /// when generating a chart having two related arrays, one for your values
        /// (y axis) and one for labels (x-axis).
        /// </summary>
        public string BindingX { get; set; }

        /// <summary>
        /// Gets or sets the collection used to generate the chart.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Gets or sets the chart type.
        /// <remarks>
        /// Note that chart type can also be specified on a per-series basis using the 
        /// <see cref="ChartSeries.ChartType" /> property.The setting on the series
        /// takes priority over the value specified here.
        /// </remarks>
        /// </summary>
        public ChartType ChartType { get; set; }

        /// <summary>
        /// Gets or sets a value that determines whether data series are combined to show
        /// <a href="https://en.wikipedia.org/wiki/Stacked_bar_plot">stacked bars</a>.
        /// </summary>
        /// <remarks>
        /// Note that this property only applies to <see cref="ChartType.Bar"/> charts.
        /// </remarks>
        public Stacking Stacking { get; set; }

        /// <summary>
        /// Gets or sets a value that determines whether charts having a valid 
        /// <see cref="AxisY"/> should be rendered horizontally, showing
        /// categories on the <see cref="AxisY"/> instead of the <see cref="AxisX"/>.
        /// </summary>
        public bool Rotated { get; set; }

        /// <summary>
        /// Gets or sets that determines how chart data is rendered.
        /// </summary>
        public ChartOptions Options { get { return _options; } }

        /// <summary>
        /// Gets or sets the <see cref="C1.Chart.Standard.FlexChart{T}"/>'s horizontal axis.
        /// </summary>
        public Axis AxisX { get { return _axisX; } }

        /// <summary>
        /// Gets or sets the <see cref="C1.Chart.Standard.FlexChart{T}"/>'s vertical axis.
        /// </summary>
        public Axis AxisY { get { return _axisY; } }

        IAxis IChart.AxisX {
            get {
                return AxisX;
            }
        }

        IAxis IChart.AxisY {
            get {
                return AxisY;
            }
        }

        /// <summary>
        /// Gets or sets <see cref="C1.Chart.Standard.FlexChart{T}"/>'s data labels.
        /// </summary>
        public IDataLabel DataLabel { get { return _dataLabel; } }

        /// <summary>
        /// Gets or sets the collection of <see cref="IChartSeries"/>.
        /// </summary>
        public IList<ISeries> Series {
            get {
                return _series;
            }
            // Only items of type Series are copied; other ISeries implementations are dropped
            // without error, and null gives an empty collection.
            set {
                _series.Clear();
                if (value != null) {
                    foreach (ISeries v in value) {
                        if (v is Series s) {
                            _series.Add(s);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selected series.
        /// </summary>
        public ISeries SelectedSeries {
            get {
                return null;
            }
        }

        ISeries IChart.CreateSeries() {
            return new Series();
        }

        List<IAxis> IChart.GetAxes() {
            List<IAxis> axes = new List<IAxis>();
            axes.Add(AxisX);
            axes.Add(AxisY);

            // Axes from series follow the two main axes, with duplicates skipped by reference.
            // Axes returned by an IAxesProvider are added without that check and do not get Chart
            // set.
            for (int axisId = Series.Count, axisIndex = 0; axisIndex < axisId; ++axisIndex) {
                var series = Series[axisIndex];
                var sAxisX = series.AxisX;
                if (sAxisX != null) {
                    if (!axes.Contains(sAxisX)) {
                        axes.Add(sAxisX);
                        sAxisX.Chart = this;
                    }
                }
                var sAxisY = series.AxisY;
                if (sAxisY != null) {
                    if (!axes.Contains(sAxisY)) {
                        axes.Add(sAxisY);
                        sAxisY.Chart = this;
                    }
                }
                var st = series as IAxesProvider;
                if (st != null) {
                    List<IAxis> axes2 = st.GetAxes();
                    if (axes2 != null) {
                        axes.AddRange(axes2);
                    }
                }
            }

            return axes;
        }

        /// <summary>
        /// Unknown option names return null, so a name added to ChartOptions must also be added
        /// here before the renderer can see it.
        /// </summary>
        object IChart.GetOption(string optionName) {
            switch (optionName) {
                case "ClusterSize":
                    return Options.ClusterSize;
                case "InterpolateNulls":
                    return Options.InterpolateNulls;
                case "BubbleMinSize":
                    return Options.BubbleMinSize;
                case "BubbleMaxSize":
                    return Options.BubbleMaxSize;
                case "FunnelNeckWidth":
                    return Options.FunnelNeckWidth;
                case "FunnelNeckHeight":
                    return Options.FunnelNeckHeight;
                case "FunnelType":
                    return Options.FunnelType;
                case "HistogramCumulativeMode":
                    return Options.HistogramCumulativeMode;
                case "HistogramBinWidth":
                    return Options.HistogramBinWidth;
                case "HistogramNormalCurve":
                    return Options.HistogramNormalCurve;
                case "HistogramAppearance":
                    return Options.HistogramAppearance;
            }
            return null;
        }

        IList<IPlotArea> IChart.GetPlotAreas() {
            return new List<IPlotArea>();
        }

        _Margin IChart.GetPlotMargin() {
            // NaN on every side means no margins have been specified.
            return new _Margin() { Bottom = double.NaN, Left = double.NaN, Right = double.NaN, Top = double.NaN };
        }

        private _Rect _plotRect;
        public _Rect PlotRect {
            get { return _plotRect; }
            set { _plotRect = value; }
        }
        _Rect IChart.GetPlotRect() {
            return _plotRect;
        }

        /// <summary>
        /// The first series on the main axes, or with no axes of its own, supplies the fallback x
        /// binding; the chart's own data source and binding win when they are set.
        /// </summary>
        internal List<object> CollectXItems() {
            ISeries s0 = null;
            foreach (ISeries series in Series) {
                if (object.ReferenceEquals(series.AxisX, AxisX)
                    && object.ReferenceEquals(series.AxisY, AxisY)) {
                    s0 = series;
                    break;
                } else if (series.AxisX == null && series.AxisY == null) {
                    s0 = series;
                    break;
                }
            }

            var dataSource = DataSource;
            // With no chart-level data source, the first series that has one supplies it.
            if (dataSource == null) {
                foreach (ISeries series in Series) {
                    if (series.DataSource != null) {
                        dataSource = series.DataSource;
                        break;
                    }
                }
            }
            string bindX = BindingX;
            if (string.IsNullOrEmpty(bindX) && s0 != null) {
                bindX = s0.BindingX;
            }

            return DataUtils.GetXItems(this, dataSource, bindX);
        }

        List<object> IChart.GetXItems() {
            return CollectXItems();
        }

        bool IChart.IsRotated() {
            // Bar charts are horizontal by default, so Rotated inverts their orientation; for
            // every other type Rotated is used as is.
            return ChartType == ChartType.Bar ? !Rotated : Rotated;
        }

        void IChart.OnLabelRendered(IRenderEngine e, string s, ISeries series, int i, double x, double y) {
            //Nothing.
        }

        bool IChart.OnLabelRendering(IRenderEngine e, ref string s, ISeries series, int i, ref double x, ref double y) {
            // Returning true lets each label render unchanged.
            return true;
        }

        void IChart.OnRenderingData(IRenderEngine e) {
            //Nothing.
        }
    }
}
