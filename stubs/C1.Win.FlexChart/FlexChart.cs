// Stand-in for the WinForms FlexChart control of the chart component, which no part holds: it
// holds the part's series, axes, data label and options, answers the chart core's IChart and is
// drawn by the core's ChartRenderer. Only the members the chart part and the program call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using C1.Chart;

namespace C1.Win.Chart
{
    public class FlexChart : FlexChartBase, IChart
    {
        ChartType _chartType = ChartType.Column;
        Stacking _stacking;
        bool _rotated;
        object _dataSource;
        string _binding, _bindingX;
        int _updating;

        public FlexChart()
        {
            Series = new SeriesCollection(this);
            AxisX = new Axis { Position = Position.Bottom, AxisType = AxisType.X };
            AxisY = new Axis { Position = Position.Left, AxisType = AxisType.Y, MajorGrid = true, AxisLine = false, MajorTickMarks = TickMark.None };
            ((IAxis)AxisX).Chart = this;
            ((IAxis)AxisY).Chart = this;
            DataLabel = new DataLabel(this);
            Options = new ChartOptions(this);
            PlotStyle = new ChartStyle();
        }

        /// <summary>
        /// The chart's series; each one added gets this chart as its owner.
        /// </summary>
        public SeriesCollection Series { get; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        public DataLabel DataLabel { get; }
        public ChartOptions Options { get; }
        public ChartStyle PlotStyle { get; set; }
        public ChartSelectionMode SelectionMode { get; set; }
        public Series SelectedSeries { get; set; }
        public int SelectedIndex { get; set; } = -1;
        public BindingMode BindingMode { get; set; }

        /// <summary>
        /// Space between the control's edges and the plot; a side of 0 is laid out automatically.
        /// </summary>
        public System.Windows.Forms.Padding PlotMargin { get; set; }
        public string DataMember { get; set; }

        /// <summary>
        /// The plot rectangle of the last rendering.
        /// </summary>
        public RectangleF PlotRect
        {
            get
            {
                var r = ChartRenderer?.PlotRect ?? new _Rect();
                return new RectangleF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height);
            }
        }

        public ChartType ChartType
        {
            get { return _chartType; }
            set { _chartType = value; Invalidate(); }
        }

        public Stacking Stacking
        {
            get { return _stacking; }
            set { _stacking = value; Invalidate(); }
        }

        public bool Rotated
        {
            get { return _rotated; }
            set { _rotated = value; Invalidate(); }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Rebind(); }
        }

        public string Binding
        {
            get { return _binding; }
            set { _binding = value; Rebind(); }
        }

        public string BindingX
        {
            get { return _bindingX; }
            set { _bindingX = value; Rebind(); }
        }

        public event EventHandler<LegendItemFormatEventArgs> LegendItemFormat;

        internal bool HasLegendItemFormat
        {
            get { return LegendItemFormat != null; }
        }

        internal void OnLegendItemFormat(LegendItemFormatEventArgs e)
        {
            LegendItemFormat?.Invoke(this, e);
        }

        /// <summary>
        /// Makes every series read its bound data again and redraws.
        /// </summary>
        public void Rebind()
        {
            foreach (var s in Series)
                s.LoadBoundData();
            Invalidate();
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            if (_updating > 0 && --_updating == 0)
                Invalidate();
        }

        public new void Invalidate()
        {
            if (_updating == 0)
                base.Invalidate();
        }

        internal void ClearVisibleItemToSeriesCache(Series series)
        {
        }

        protected override ChartRendererBase CreateRenderer()
        {
            return new ChartRenderer(this);
        }

        ChartRenderer ChartRenderer
        {
            get { return Renderer as ChartRenderer; }
        }

        /// <summary>
        /// Converts a point of the control to data coordinates.
        /// </summary>
        public PointF PointToData(Point pt)
        {
            var p = ChartRenderer.PointToData(pt.X, pt.Y);
            return new PointF((float)p.X, (float)p.Y);
        }

        public PointF PointToData(PointF pt)
        {
            var p = ChartRenderer.PointToData(pt.X, pt.Y);
            return new PointF((float)p.X, (float)p.Y);
        }

        public HitTestInfo HitTest(Point pt)
        {
            return ChartRenderer.HitTest(new _Point(pt.X, pt.Y));
        }

        #region IChart
        IList<ISeries> IChart.Series
        {
            get { return Series.Cast<ISeries>().ToList(); }
        }

        IAxis IChart.AxisX { get { return AxisX; } }
        IAxis IChart.AxisY { get { return AxisY; } }
        IDataLabel IChart.DataLabel { get { return DataLabel; } }
        ISeries IChart.SelectedSeries { get { return SelectedSeries; } }

        ISeries IChart.CreateSeries()
        {
            return new Series();
        }

        List<IAxis> IChart.GetAxes()
        {
            var axes = new List<IAxis> { AxisX, AxisY };
            // Axes of single series follow the two main axes, each once.
            foreach (ISeries s in Series)
            {
                foreach (var ax in new[] { s.AxisX, s.AxisY })
                {
                    if (ax != null && !axes.Contains(ax))
                    {
                        axes.Add(ax);
                        ax.Chart = this;
                    }
                }
            }
            return axes;
        }

        object IChart.GetOption(string optionName)
        {
            var prop = typeof(ChartOptions).GetProperty(optionName);
            return prop != null ? prop.GetValue(Options, null) : null;
        }

        IList<IPlotArea> IChart.GetPlotAreas()
        {
            return new List<IPlotArea>();
        }

        _Margin IChart.GetPlotMargin()
        {
            var m = PlotMargin;
            return new _Margin { Left = m.Left > 0 ? m.Left : double.NaN, Top = m.Top > 0 ? m.Top : double.NaN, Right = m.Right > 0 ? m.Right : double.NaN, Bottom = m.Bottom > 0 ? m.Bottom : double.NaN };
        }

        _Rect IChart.GetPlotRect()
        {
            return ChartRenderer?.PlotRect ?? new _Rect();
        }

        /// <summary>
        /// The x values of the items of the chart's (or the first series') data source, when an
        /// x binding is given.
        /// </summary>
        List<object> IChart.GetXItems()
        {
            ISeries s0 = Series.FirstOrDefault();
            object src = DataSource ?? Series.Select(s => ((ISeries)s).DataSource).FirstOrDefault(d => d != null);
            string bindX = !string.IsNullOrEmpty(BindingX) ? BindingX : s0 != null ? s0.BindingX : null;
            return DataUtils.GetXItems(this, src, bindX);
        }

        bool IChart.IsRotated()
        {
            // A bar chart lies on its side, so Rotated turns it upright again.
            return ChartType == ChartType.Bar ? !Rotated : Rotated;
        }

        void IChart.OnRenderingData(IRenderEngine engine)
        {
        }

        bool IChart.OnLabelRendering(IRenderEngine engine, ref string text, ISeries series, int index, ref double x, ref double y)
        {
            return true;
        }

        void IChart.OnLabelRendered(IRenderEngine engine, string text, ISeries series, int index, double x, double y)
        {
        }

        protected override _Style GetStyle(string name)
        {
            if (name == "Plot")
                return PlotStyle?.ToStyle();
            return base.GetStyle(name);
        }
        #endregion
    }

    public class SeriesCollection : ObservableCollection<Series>
    {
        readonly FlexChart _owner;

        internal SeriesCollection(FlexChart owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, Series item)
        {
            ((ISeries)item).Chart = _owner;
            base.InsertItem(index, item);
            _owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            ((ISeries)this[index]).Chart = null;
            base.RemoveItem(index);
            _owner.Invalidate();
        }

        protected override void ClearItems()
        {
            foreach (ISeries s in this)
                s.Chart = null;
            base.ClearItems();
            _owner.Invalidate();
        }
    }

    /// <summary>
    /// Stand-in for the pie chart control: a chart base that its pie data label can belong to.
    /// </summary>
    public class FlexPie : FlexChartBase
    {
    }
}
