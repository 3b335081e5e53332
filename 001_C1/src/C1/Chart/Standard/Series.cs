using System.Collections.Generic;

using C1.Chart;
using System.Linq;
using System.Collections;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Produces a data to be visualized by the chart and provides methods to get the data values and a visual representation of the data.
    /// </summary>
    /// <remarks>
    /// You can use the default <see cref="Series"/> instance, change its properties and append to the chart's series collection.
    /// Alternatively, you can derive from the class and implement data providing and rendering as needed, for example, render non-standard symbols.
    /// </remarks>
    public class Series : ISeries, IStyleProvider
    {
        /// <summary>
        /// Gets or sets the type of the visual representation of the series on the chart.
        /// </summary>
        public ChartType? ChartType
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets a value specifying whether the series is visible in the plot area, legend or both.
        /// </summary>
        public SeriesVisibility Visibility
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets the name of the series.
        /// </summary>
        public string Name
        {
            get;set;
        }

        Axis axisX;

        /// <summary>
        /// Gets or sets the horizontal axis associated with this series.
        /// If null is set then <see cref="FlexChartBase.AxisX"/> defines the horizontal axis for this series.
        /// </summary>
        public Axis AxisX
        {
            get { return axisX; }
            set
            {
                // Assigning an axis stamps its AxisType, so an axis object reused as AxisY here is
                // switched to X; null leaves the chart-level axis in effect.
                axisX = value;
                if (axisX != null)
                    axisX.AxisType = AxisType.X;
            }
        }

        Axis axisY;

        /// <summary>
        /// Gets or sets the vertical axis associated with this series.
        /// If null is set then <see cref="FlexChartBase.AxisY"/> defines the vertical axis for this series.
        /// </summary>
        public Axis AxisY
        {
            get { return axisY; }
            set
            {
                // Mirrors AxisX: an assigned axis is forced to AxisType.Y, so sharing one Axis
                // instance between both properties leaves it with whichever was set last.
                axisY = value;
                if (axisY != null)
                    axisY.AxisType = AxisType.Y;
            }
        }

        /// <summary>
        /// Gets or sets a reference to the chart object.
        /// </summary>
        public IChart Chart
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets the size of the marker, which marks each data point in a line, scatter or xy line chart.
        /// </summary>
        public int SymbolSize { get; set; } = 10;

        /// <summary>
        /// Gets or sets details of the symbol marker used to represent each data point in a line chart.
        /// </summary>
        public SymbolMarker SymbolMarker
        {
            get;set;
        }

        /// <summary>
        /// Gets a value that provides information about whether symbol shape or its custom renderer has changed.
        /// </summary>
        protected virtual bool HasCustomSymbol => false;

        /// <summary>
        /// Explicit implementation forwards to the protected virtual so derived series can override
        /// the flag without exposing it publicly.
        /// </summary>
        bool ISeries.HasCustomSymbol => HasCustomSymbol;

        /// <summary>
        /// Gets or sets an object holding data for this series.
        /// </summary>
        public object DataSource
        {
            get;set;
        }

        /// <summary>
        /// Gets or sets the property name of the data object that contains y-values for this series.
        /// If not specified then <see cref="FlexChartBase.Binding"/> is used.
        /// </summary>
        public string Binding
        {
            get;set;
        }


        /// <summary>
        /// Gets or sets the property name to fetch x-values for this series.
        /// If not specified then <see cref="FlexChartBase.BindingX"/> is used.
        /// </summary>
        public string BindingX
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the index of the stacking group where this series belongs to.
        /// Use this property with chart types that support stacking.
        /// </summary>
        public int StackingGroup { get; set; }

        /// <summary>
        /// Gets or sets the legend group where this series belongs to.
        /// </summary>
        public string LegendGroup { get; set; }

        /// <summary>
        /// Gets or sets if and how data points are labeled.
        /// </summary>
        public IDataLabel DataLabel
        {
            get; set;
        }

        /// <summary>
        /// Gets a style that allows you to customize the appearance of the series.
        /// </summary>
        public ChartStyle Style
        {
            get { return style; }
        }

        /// <summary>
        /// Gets a style that allows you to customize the appearance
        /// of points in line, scatter or xy line charts.
        /// </summary>
        public ChartStyle SymbolStyle
        {
            get { return symbolStyle; }
        }

        /// <summary>
        /// Gets or sets alternate fill color and line color 
        /// used when rendering the series.
        /// </summary>
        /// <remarks>
        /// By default, the alternative colors are undefined and the <see cref="Style"/> is used instead.
        /// They apply when a data point has <see cref="DataPoint.Color"/> greater than 0 with no other point colors specified.
        /// </remarks>
        public ChartStyle AltStyle { get; set; }

        /// <summary>
        /// Default returns the rectangle unchanged; overrides may adjust it or return null.
        /// </summary>
        protected virtual _Rect? GetDataRect(_Rect currentRect)
        {
            return currentRect;
        }

        _Rect? ISeries.GetDataRect(_Rect currentRect) => GetDataRect(currentRect);

        protected virtual ChartType? GetChartType()
        {
            return ChartType;
        }

        /// <summary>
        /// Reads go through GetChartType so derived series (for example TrendLine) can force a
        /// type, while writes still land on the public ChartType property.
        /// </summary>
        ChartType? ISeries.ChartType
        {
            get { return GetChartType(); }
            set { ChartType = value; }
        }

        IAxis ISeries.AxisX => AxisX;

        IAxis ISeries.AxisY => AxisY;

        /// <summary>
        /// Per-dimension value cache filled lazily by GetData; entries are never invalidated here,
        /// so changing DataSource or Binding after a read keeps serving the old values unless
        /// SetValues overwrites them.
        /// </summary>
        protected Dictionary<int, double[]> data = new Dictionary<int, double[]>();
        /// <summary>
        /// Maps style names to ChartStyle objects; empty in the base class and filled by derived
        /// series such as Waterfall.
        /// </summary>
        protected Dictionary<string, ChartStyle> dictStyles = new Dictionary<string, ChartStyle>();

        /// <summary>
        /// Gets type of the dimension at given index
        /// </summary>
        public DataType GetDataType(int dim)
        {
            // Resolution order: series binding first, then the chart's binding; series DataSource
            // first, then the chart's. A chart that is not a FlexChart contributes nothing.
            var fc = Chart as FlexChart;
            var binding = BindingUtils.GetBinding(dim, Binding, BindingX);
            if (string.IsNullOrEmpty(binding) && fc != null)
                binding = BindingUtils.GetBinding(dim, fc.Binding, fc.BindingX);
            var ds = this.DataSource;
            if (ds == null)
                ds = fc?.DataSource;
            return BindingUtils.GetDataType(ds, binding);
        }

        public string GetLegendItemGroup(int index)
        {
            return null;
        }

        public object GetLegendItemImageSource(int index, ref _Size sz)
        {
            return null;
        }

        public int GetLegendItemLength()
        {
            return 1;
        }

        public string GetLegendItemName(int index)
        {
            return Name;
        }

        public _Style GetLegendItemStyle(int index)
        {
            return null;
        }

        /// <summary>
        /// Returns an instance of Style class containing the style.
        /// </summary>
        /// <param name="name">
        /// A name of an element, for which to requests the Style.
        /// </param>
        /// <returns>
        /// An instance of Style class containing the style.
        /// </returns>
        protected virtual _Style GetStyle(string name = null)
        {
            // Name selects the style: "AltStyle" may yield null when no alternate is set, "Symbol"
            // gives the symbol style, and any other name, including null, falls back to the main
            // series style.
            if (name == "AltStyle")
                return AltStyle?.ToStyle();
            else if (name == "Symbol")
                return SymbolStyle.ToStyle();
            else return Style.ToStyle();
        }
        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        /// <summary>
        /// Gets series' data values for a given dimension.
        /// </summary>
        public virtual double[] GetValues(int dim)
        {
            // Populates the cache for this dimension on first request; later calls return the
            // cached array.
            GetData(dim);
            if (data.TryGetValue(dim, out var val))
                return val;
            return null;
        }

        private void GetData(int dim)
        {
            if (!data.ContainsKey(dim))
            {
                var fc = Chart as FlexChart;
                object ds;
                if (DataSource == null)
                    ds = fc?.DataSource;
                else
                    ds = DataSource;
                // Unlike GetDataType, the chart fallback here dereferences fc without a null
                // check, so a series with no Binding must belong to a FlexChart.
                var binding = BindingUtils.GetBinding(dim, Binding, BindingX);
                if (string.IsNullOrEmpty(binding))
                    binding = BindingUtils.GetBinding(dim, fc.Binding, fc.BindingX);
                // The result is cached even when null, so a dimension that resolved to nothing is
                // not looked up again.
                data[dim] = BindingUtils.GetValues(ds, binding);
            }
        }

        /// <summary>
        /// Gets source collection for this series data that overrides that one from the FlexChart
        /// </summary>
        protected virtual IEnumerable GetDataSource()
        {
            var fc = Chart as FlexChart;
            object ds;
            if (DataSource == null)
                ds = fc?.DataSource;
            else
                ds = DataSource;
            return BindingUtils.GetCollection(ds);
        }

        /// <summary>
        /// Gets binding for this series' data x-values that overrides this from the FlexChart
        /// </summary>
        protected virtual string GetBindingX()
        {
            if (!string.IsNullOrEmpty(BindingX))
                return BindingX;

            var fc = Chart as FlexChart;
            return fc.BindingX;
        }

        /// <summary>
        /// Gets binding for this series' data y-values that overrides this from the FlexChart
        /// </summary>
        protected virtual string GetBinding()
        {
            if (!string.IsNullOrEmpty(Binding))
                return Binding;

            var fc = Chart as FlexChart;
            return fc.Binding;
        }

        /// <summary>
        /// Sets series' data values for a given dimension.
        /// </summary>
        public void SetValues(int dim, double[] values)
        {
            // Overwrites the cached dimension directly; GetValues then returns these values
            // without consulting the data source.
            data[dim] = values;
        }

        void ISeries.OnRendered(IRenderEngine engine)
        {
        }

        protected virtual bool OnRendering(IRenderEngine engine)
        {
            return true;
        }

        bool ISeries.OnRendering(IRenderEngine engine)
        {
            return OnRendering(engine);
        }

        protected virtual void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
        }

        void ISeries.OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            OnSymbolRendered(engine, i, x, y);
        }

        /// <summary>
        /// Always allows symbol rendering; unlike OnRendering, this hook has no virtual counterpart
        /// to override.
        /// </summary>
        bool ISeries.OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            return true;
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            SetStyle(style, name);
        }

        /// <summary>
        /// "AltStyle" replaces the alternate style with a fresh copy, or clears it on null;
        /// "Symbol" and an empty name merge into the existing styles; any other name is ignored.
        /// </summary>
        protected virtual void SetStyle(_Style style, string name)
        {
            if (name == "AltStyle")
            {
                if (style != null)
                {
                    AltStyle = new ChartStyle();
                    AltStyle.ApplyStyle(style);
                }
                else
                    AltStyle = null;
            }
            else if (name == "Symbol")
            {
                SymbolStyle.ApplyStyle(style);
            }
            else if(string.IsNullOrEmpty(name))
            {
                Style.ApplyStyle(style);
            }
        }

        /// <summary>
        /// The main style defaults to a stroke thickness of 2; symbol style starts with no
        /// settings.
        /// </summary>
        ChartStyle style = new ChartStyle() { StrokeThickness = 2 };
        ChartStyle symbolStyle = new ChartStyle();
    }
}
