using C1.Chart;
using C1.Document.FlexChart;
using C1.Document.Serialization;
using System;
using System.Collections.Generic;

using C1.Interop;
using U = C1.Document.Util;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// The <see cref="Chart"/> class is a class that implements the serialization of the <b>C1.WPF.FlexChart.C1FlexChart</b> control.
    /// </summary>
    public class Chart : ChartBase, C1.Chart.IChart
    {
        /// <summary>
        /// Used as the default for Rotated, not for stacking.
        /// </summary>
        const bool StackingDefault = false;
        const Stacking StackingDefaultV = Stacking.None;
        const ChartType ChartTypeDefault = ChartType.Column;
        Axis _axisX = null;
        Axis _axisY = null;
        C1.Interop.Thickness _plotMargin;
        bool _rotated = StackingDefault;
        Stacking _stacking = StackingDefaultV;
        ChartType _chartType = ChartTypeDefault;
        SeriesCollection _series = null;
        List<object> _xitems;
        ChartRenderer _renderer;

        DataLabel _dataLabel = new DataLabel();
        ChartOptions _options = new ChartOptions();

        /// <summary>
        /// Initializes a new instance of the <see cref="Chart"/> class.
        /// </summary>
        public Chart()
            : base()
        {
            // Each child gets this chart as owner so that style lookups can reach the chart base
            // style.
            this._axisX = new Axis() { Owner = this };
            this._axisY = new Axis() { Owner = this };
            this._series = new SeriesCollection() { Owner = this };
            this._dataLabel = new DataLabel() { Owner = this };
        }

        internal ChartRenderer Renderer
        {
            get
            {
                if(this._renderer == null)
                {
                    this._renderer = new ChartRenderer(this);
                }
                return this._renderer;
            }
        }

        internal override HitTestInfo HitTest(double x, double y)
        {
            return this.Renderer.HitTest(new C1.Chart._Point(x, y), false, false);
        }

        internal override void RenderChart(GraphicsRenderEngine engine, double width, double height)
        {
            this.Renderer.RenderChart(this, engine, width, height);
        }

        /// <summary>
        /// Gets or sets a reference to instance of <see cref="Axis"/> class which is X axis.
        /// </summary>
        public Axis AxisX
        {
            get { return this._axisX; }
        }

        /// <summary>
        /// Gets or sets a reference to instance of <see cref="Axis"/> class which is Y axis.
        /// </summary>
        public Axis AxisY
        {
            get { return this._axisY; }
        }

        /// <summary>
        /// Gets or sets a reference to instance of <see cref="DataLabel"/> class.
        /// </summary>
        public DataLabel DataLabel
        {
            get { return _dataLabel; }
        }

        /// <summary>
        /// Gets or sets a reference to the instance of <see cref="ChartOptions"/> class which contains some special properties.
        /// </summary>
        public ChartOptions Options
        {
            get { return _options; }
        }


        /// <summary>
        /// Gets or sets a plot margin.
        /// </summary>
        public C1.Interop.Thickness PlotMargin
        {
            get { return this._plotMargin; }
            set { this._plotMargin = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the chart should rotated. The rotation effectively swaps X and Y axis.
        /// </summary>
        public bool Rotated
        {
            get { return _rotated; }
            set { _rotated = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether and how the chart series objects are
        /// stacked.
        /// </summary>
        public Stacking Stacking
        {
            get { return _stacking; }
            set { _stacking = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Chart.ChartType"/> type to use to display data of all <see cref="Series"/>.
        /// </summary>
        public ChartType ChartType
        {
            get { return this._chartType; }
            set { this._chartType = value; }
        }

        /// <summary>
        /// Gets or sets a collection of instances of <see cref="Series"/> classes that represent the data
        /// displayed in the chart.
        /// </summary>
        public SeriesCollection Series
        {
            get { return this._series; }
        }

        /// <summary>
        /// Gets or sets a list of X-axis labels or <b>null</b> if the chart does not have labels.
        /// </summary>
        public List<object> XItems
        {
            get { return _xitems; }
            set { _xitems = value; }
        }

        /// <summary></summary>
        List<C1.Chart.IAxis> C1.Chart.IChart.GetAxes()
        {
            return new List<C1.Chart.IAxis>() { (C1.Chart.IAxis)this._axisX, (C1.Chart.IAxis)this._axisY };
        }

        /// <summary></summary>
        C1.Chart._Rect C1.Chart.IChart.GetPlotRect()
        {
            return this.Renderer.PlotRect;
        }

        /// <summary></summary>
        C1.Chart._Margin C1.Chart.IChart.GetPlotMargin()
        {
            // Zero on a side is passed as NaN so the renderer chooses that margin itself; other
            // values are converted from twips, e.g. 1440 becomes 96 pixels.
            return new C1.Chart._Margin()
            {
                Left = this._plotMargin.Left == 0 ? double.NaN : ToPixels(this._plotMargin.Left),
                Top = this._plotMargin.Top == 0 ? double.NaN : ToPixels(this._plotMargin.Top),
                Right = this._plotMargin.Right == 0 ? double.NaN : ToPixels(this._plotMargin.Right),
                Bottom = this._plotMargin.Bottom == 0 ? double.NaN : ToPixels(this._plotMargin.Bottom)
            };
        }

        /// <summary></summary>
        bool C1.Chart.IChart.IsRotated()
        {
            // Bar charts are drawn rotated by default, so setting Rotated on a Bar chart turns it
            // back upright.
            bool res = this.ChartType == ChartType.Bar ? !Rotated : Rotated;
            return res;
        }

        /// <summary></summary>
        List<object> C1.Chart.IChart.GetXItems()
        {
            return this._xitems;
        }

        /// <summary></summary>
        object C1.Chart.IChart.GetOption(string key)
        {
            // Option keys not listed return null, and the renderer uses its own defaults for them.
            switch (key)
            {
                case "ClusterSize":
                    return this.Options.ClusterSize;
                case "InterpolateNulls":
                    return this.Options.InterpolateNulls;
                case "BubbleMinSize":
                    return this.Options.BubbleMinSize;
                case "BubbleMaxSize":
                    return this.Options.BubbleMaxSize;
                // The funnel settings are fixed here and are not configurable through
                // ChartOptions.
                case "FunnelNeckWidth":
                    return 0.2;
                case "FunnelNeckHeight":
                    return 0.2;
                case "FunnelType":
                    return FunnelChartType.Default;
                case "HistogramNormalCurve":
                    return Options.HistogramNormalCurve;
                case "HistogramBinWidth":
                    return Options.HistogramBinWidth;
                case "HistogramAppearance":
                    return Options.HistogramAppearance;
                case "HistogramCumulativeMode":
                    return Options.HistogramCumulativeMode;
            }
            return null;
        }

        /// <summary></summary>
        void C1.Chart.IChart.OnRenderingData(C1.Chart.IRenderEngine re)
        {

        }

        /// <summary></summary>
        ISeries C1.Chart.IChart.CreateSeries()
        {
            throw new NotImplementedException();
        }

        /// <summary></summary>
        ChartType C1.Chart.IChart.ChartType
        {
            get { return _chartType; }
            set { _chartType = value; }
        }

        /// <summary></summary>
        Stacking C1.Chart.IChart.Stacking
        {
            get { return this._stacking; }
            set { this._stacking = value; }
        }

        /// <summary></summary>
        C1.Chart.IAxis C1.Chart.IChart.AxisX => this._axisX;

        /// <summary></summary>
        C1.Chart.IAxis C1.Chart.IChart.AxisY => this._axisY;

        /// <summary></summary>
        C1.Chart.IDataLabel C1.Chart.IChart.DataLabel => this._dataLabel;

        /// <summary></summary>
        System.Collections.Generic.IList<C1.Chart.ISeries> C1.Chart.IChart.Series { get { return this._series; } set { throw new NotImplementedException(); } }

        /// <summary></summary>
        ISeries C1.Chart.IChart.SelectedSeries
        {
            get { return null; }
        }

        /// <summary></summary>
        void C1.Chart.IChart.OnLabelRendered(IRenderEngine engine, string txt, ISeries se, int pointIndex, double x, double y)
        {

        }

        /// <summary></summary>
        bool C1.Chart.IChart.OnLabelRendering(IRenderEngine engine, ref string txt, ISeries se, int pointIndex, ref double x, ref double y)
        {
            return true;
        }

        /// <summary>
        /// Always empty, so every series draws in the single default plot area.
        /// </summary>
        List<IPlotArea> _plotAreas = new List<IPlotArea>();
        /// <summary></summary>
        System.Collections.Generic.IList<C1.Chart.IPlotArea> C1.Chart.IChart.GetPlotAreas()
        {
            return this._plotAreas;
        }
    }
}
