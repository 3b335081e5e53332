using System;
using System.ComponentModel;
using System.Drawing.Design;
using C1.Win.Chart.Localization;

namespace C1.Chart
{
    /// <summary>
    /// Represents the basic class for all type charts series.
    /// </summary>
    public class SeriesBase : ISeries, IStyleProvider
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesBase"/> class.
        /// </summary>
        public SeriesBase()
        {
        }
        #endregion Constructors

        #region Properties
        #region ChartType
        private ChartType? _chartType = null;
        /// <summary>
        /// Gets or sets the series chart type.
        /// </summary>
        [DefaultValue((string)null), C1Description("SeriesBase.ChartType", "Gets or sets the series chart type.")]
        public ChartType? ChartType
        {
            // The getter goes through the virtual GetChartType, so a derived series may report a
            // type other than the stored one; the setter compares and stores the raw field only.
            get { return GetChartType(); }
            set
            {
                if (_chartType != value)
                {
                    _chartType = value;
                    // Axes are pushed the raw nullable value, so clearing the type hands null to
                    // each attached axis; either axis may be unset and is skipped then.
                    if (_axisX != null)
                    {
                        _axisX.SetChartType(_chartType);
                    }
                    if (_axisY != null)
                    {
                        _axisY.SetChartType(_chartType);
                    }
                    Invalidate();
                }
            }
        }
        #endregion ChartType

        #region Visibility
        private SeriesVisibility _visibility = SeriesVisibility.Visible;
        /// <summary>
        /// Gets or sets the series visibility.
        /// </summary>
        [DefaultValue(SeriesVisibility.Visible), C1Description("SeriesBase.Visibility", "Gets or sets the series visibility.")]
        public SeriesVisibility Visibility
        {
            get { return _visibility; }
            set
            {
                // Setters ignore equal values so reassigning a property never forces a redraw; the
                // same guard applies to every property below.
                if (_visibility != value)
                {
                    _visibility = value;
                    // Routed through a virtual hook so derived series can react to visibility
                    // before or instead of the redraw.
                    OnVisibilityChanged();
                }
            }
        }

        /// <summary>
        /// Handles the visibility change.
        /// </summary>
        protected virtual void OnVisibilityChanged()
        {
            Invalidate();
        }
        #endregion Visibility

        #region Name
        private string _name = "";
        /// <summary>
        /// Gets or sets the series display name.
        /// </summary>
        [DefaultValue(""), C1Description("SeriesBase.Name", "Gets or sets the series display name.")]
        public string Name 
        { 
            get
            { 
                return _name; 
            }
            set
            {
                // String comparison is by value, so setting null after "" counts as a change and
                // stores null; the getter then returns null rather than "".
                if (_name != value)
                {
                    _name = value;
                    Invalidate();
                }
            }
        }
        #endregion Name

        #region SymbolSize
        /// <summary>
        /// Stored in pixels with no range check, so zero or negative sizes are accepted and left to
        /// the renderer.
        /// </summary>
        private int _symbolSize = 10;
        /// <summary>
        /// Gets or sets the size(in pixels) of the symbols used to
        /// render this Series.
        /// Applies to Scatter, LineSymbols, and SplineSymbols chart types.
        /// </summary>
        [DefaultValue(10), C1Description("SeriesBase.SymbolSize", "Gets or sets the size(in pixels) of the symbols used to render this Series. Applies to Scatter, LineSymbols, and SplineSymbols chart types.")]
        public int SymbolSize
        {
            get { return _symbolSize; }
            set
            {
                if (_symbolSize != value)
                {
                    _symbolSize = value;
                    Invalidate();
                }
            }
        }
        #endregion SymbolSize

        #region SymbolMarker
        private SymbolMarker _symbolMarker = SymbolMarker.Dot;
        /// <summary>
        /// Gets or sets the shape of marker to use for each data point
        /// in the series.
        /// Applies to Scatter, LineSymbols, and SplineSymbols chart types.
        /// </summary>
        [DefaultValue(SymbolMarker.Dot), C1Description("SeriesBase.SymbolMarker", "Gets or sets the shape of marker to use for each data point in the series. Applies to Scatter, LineSymbols, and SplineSymbols chart types.")]
        public SymbolMarker SymbolMarker
        { 
            get { return _symbolMarker; }
            set
            {
                if (_symbolMarker != value)
                {
                    _symbolMarker = value;
                    Invalidate();
                }
            }
        }
        #endregion SymbolMarker

        #region StackingGroup
        /// <summary>
        /// The field starts at -1, which matches the DefaultValue attribute, so only a value
        /// other than -1 is serialized by the designer.
        /// </summary>
        private int _stackingGroup = -1;
        /// <summary>
        /// Gets or sets the group index for series, only effect in bar and column chart type.
        /// </summary>
        [DefaultValue(-1), C1Description("SeriesBase.StackingGroup", "Gets or sets the group index for series, only effect in bar and column chart type.")]
        public int StackingGroup
        {
            get
            {
                return _stackingGroup;
            }
            set
            {
                if (_stackingGroup != value)
                {
                    _stackingGroup = value;
                    Invalidate();
                }
            }
        }
        #endregion StackingGroup

        #region LegendGroup
        private string _groupName = "";
        /// <summary>
        /// Gets or sets the legend group title in which the series should be included.
        /// </summary>
        [DefaultValue(""), C1Description("SeriesBase.LegendGroup", "Gets or sets the legend group title in which the series should be included.")]
        public string LegendGroup
        {
            get
            {
                return _groupName;
            }
            set
            {
                if (_groupName != value)
                {
                    _groupName = value;
                    Invalidate();
                }
            }
        }
        #endregion LegendGroup
        #endregion Properties

        #region members
        protected IAxis _axisX;
        protected IAxis _axisY;
        #endregion members

        #region ISeries Members
        IAxis ISeries.AxisX
        {
            get
            {
                return _axisX;
            }
        }
        IAxis ISeries.AxisY
        {
            get
            {
                return _axisY;
            }
        }
        /// <summary>
        /// No data labels are supplied by the base series; callers must handle a null label.
        /// </summary>
        IDataLabel ISeries.DataLabel
        {
            get 
            {
                return null;
            }
        }

        /// <summary>
        /// The base series contributes exactly one legend entry, so the index passed to the
        /// legend-item members below is always 0 and is ignored.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return 1;
        }

        string ISeries.GetLegendItemName(int i)
        {
            return this.Name;
        }

        string ISeries.GetLegendItemGroup(int i)
        {
            return this.LegendGroup;
        }

        /// <summary>
        /// No legend image is supplied, and desiredSize is left unchanged.
        /// </summary>
        object ISeries.GetLegendItemImageSource(int i, ref _Size desiredSize)
        {
            return null;
        }

        _Style ISeries.GetLegendItemStyle(int i)
        {
            // Passing null asks for the default style; the base ignores the name and returns a
            // fresh object on each call, so changes to it never persist.
            return this.GetStyle(null);
        }
        
        /// <summary>
        /// Gets a series default style.
        /// </summary>
        /// <param name="name">The style name.</param>
        /// <returns>
        /// A series default style.
        /// </returns>
        protected virtual _Style GetStyle(string name = null)
        {
            return new _Style()
            {
                StrokeThickness = 1.0
            };
        }

        /// <summary>
        /// The base series holds no items, so every index yields null.
        /// </summary>
        protected virtual object GetItem(int i)
        {
            return null;
        }

        /// <summary>
        /// Gets the values of a specified dimension.
        /// </summary>
        /// <param name="dim">The dimension index.</param>
        /// <returns>
        /// The value of a specified dimension.
        /// </returns>
        public virtual double[] GetValues(int dim)
        {
            // Null, not an empty array, signals that the base series has no values for any
            // dimension.
            return null;
        }

        /// <summary>
        /// Gets the data type of a specified dimension.
        /// </summary>
        /// <param name="dim">The dimension index.</param>
        public virtual DataType GetDataType(int dim)
        {
            // Every dimension is reported numeric unless a derived series overrides this.
            return DataType.Number;
        }

        IChart ISeries.Chart { get; set; }

        _Style IStyleProvider.GetStyle(String name)
        {
            return GetStyle(name);
        }

        object ISeries.GetItem(int i)
        {
            return GetItem(i);
        }
        /// <summary>
        /// The source is stored as given; changing it neither checks the type nor redraws the
        /// chart.
        /// </summary>
        object ISeries.DataSource
        {
            get { return _itemsSource; }
            set { _itemsSource = value; }
        }
        protected object _itemsSource;

        string ISeries.BindingX
        {
            get
            {
                return _bindingX;
            }
            // Binding names are stored without refreshing the chart, unlike the display properties
            // above.
            set
            {
                _bindingX = value;
            }
        }

        string ISeries.Binding
        {
            get
            {
                return _binding;
            }
            set
            {
                 _binding = value;
            }
        }
        protected string _binding = "";
        protected string _bindingX = "";

        protected virtual bool HasCustomSymbol
        {
            get
            {
                // The base reports custom symbols, so the rendering callbacks below are invoked
                // for each symbol.
                return true;
            }
        }

        /// <summary>
        /// Returning true lets the default symbol be drawn; a derived series returns false to
        /// suppress it for point i.
        /// </summary>
        protected virtual bool OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            return true;
        }

        protected virtual void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
        }

        bool ISeries.HasCustomSymbol
        {
            get
            {
                return HasCustomSymbol;
            }
        }

        bool ISeries.OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            return OnSymbolRendering(engine, i, x, y);
        }

        void ISeries.OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            OnSymbolRendered(engine, i, x, y);
        }

        /// <summary>
        /// Returning true lets the series render; false skips it.
        /// </summary>
        protected virtual bool OnRendering(IRenderEngine engine)
        {
            return true;
        }

        protected virtual void OnRendered(IRenderEngine engine)
        {
        }

        bool ISeries.OnRendering(IRenderEngine engine)
        {
            return OnRendering(engine);
        }

        void ISeries.OnRendered(IRenderEngine engine)
        {
            OnRendered(engine);
        }

        /// <summary>
        /// Every property setter here ends in this hook and the base does nothing, so change
        /// notifications reach the chart only when a derived series overrides it.
        /// </summary>
        protected virtual void Invalidate()
        {
        }

        protected virtual ChartType? GetChartType()
        {
            return _chartType;
        }

        protected virtual void SetStyle(_Style style, string name)
        {
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            SetStyle(style, name);
        }

        /// <summary>
        /// Null means the series adds no data bounds to the current rectangle.
        /// </summary>
        protected virtual _Rect? GetDataRect(_Rect currentRect)
        {
            return null;
        }

        _Rect? ISeries.GetDataRect(_Rect currentRect)
        {
            return GetDataRect(currentRect);
        }
        #endregion
    }
}
