/*
 * Supplies a chart series with its plotted values, which come from a bound data source, from
 * arrays given to SetData, or from generated sample data in design mode. When the source is a
 * DataTable, DataSet, DataView, DataViewManager or BindingSource and the chart has a
 * BindingContext, values are read through a CurrencyManager and cached per dimension. Otherwise a
 * lazily built DataBindingHelper reads them. Changes to bindings, the source, its items or the
 * list drop these caches through ResetDataEngine and then redraw the owning chart. Grouped axis
 * labels are built from the source and cached until their inputs change.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart.Localization;
using System.Linq;
using System.Collections.Generic;

namespace C1.Win.Chart
{
    /// <summary>
    /// Represents a data series plotted on a <see cref="FlexChart"/> or a <see cref="FlexPie"/> control or by the 
    /// <see cref="FlexRadar"/> control.
    /// </summary>
    public class Series : SeriesBase, ISeries, IStyleProvider, IDisposable
    {
        /// <summary>
        /// The base style and the symbol style are created in InitializeStyles and never replaced.
        /// The alternate style stays null until AltStyle is assigned.
        /// </summary>
        private ChartStyle _styBase, _styMarkers, _styAlt;
        private BindingMode _bindingMode;
        /// <summary>
        /// Holds the source only while it raises CollectionChanged. DataSource and Dispose
        /// unsubscribe it before dropping it, so an old source cannot keep calling into this
        /// series.
        /// </summary>
        private INotifyCollectionChanged _bindable;
        /// <summary>
        /// Holds the source only while it is an IBindingList, so that its ListChanged events can be
        /// detached again when the source is replaced or the series is disposed.
        /// </summary>
        private IBindingList _theList;
        private DataLabel _dataLabel;
        private IChart _chart;
        private string _tooltipTemplate;
        private bool _isDisposed;
        private string _dataMember = "";
        /// <summary>
        /// Built on first use from the current binding names and source. Setting it to null is how
        /// every binding or source change forces a rebuild on the next read.
        /// </summary>
        private DataBindingHelper _dataEngine;
        /// <summary>
        /// Arrays from SetData. Index 0 holds the first y series, index 1 the x values and index 2
        /// onward any further y series, all padded to one length. These arrays are used only when
        /// bound data yields nothing.
        /// </summary>
        private double[][] _data;

        /// <summary>
        /// Records the inputs of the last axis grouping together with its result. GetValues reuses
        /// GroupedItemsSource while the source reference, the binding, the axis type, the group
        /// names and the item path all still match.
        /// </summary>
        internal class AxisGroupingItemsCache
        {
            public C1.Chart.AxisType AxisType { get; set; }
            public object ItemsSource { get; set; }
            public string Binding { get; set; }
            public string GroupNames { get; set; }
            public string GroupItemsPath { get; set; }
            public object GroupedItemsSource { get; set; }
            internal List<IEnumerable<DoubleRange>> GroupLabelGroups { get; set; }
        }


        /// <summary>
        /// Cleared by ResetDataEngine, so any data change rebuilds the grouped items on the next
        /// GetValues call.
        /// </summary>
        private AxisGroupingItemsCache _groupItemsCache;

        /// <summary>
        /// Set by RebindCurrencyMananger and cleared by UnbindCurrencyMananger. While it is set,
        /// this series listens to its ListChanged event.
        /// </summary>
        private CurrencyManager _theCManager;
        /// <summary>
        /// One cached column per data dimension, filled on demand by GetValues or all at once by
        /// LoadBoundData. It is cleared whenever the manager's list changes or the manager is
        /// unbound.
        /// </summary>
        private double[][] _cmanagerData;

        /// <summary>
        /// Chooses how a column value is turned into a double in
        /// _GetMemberNumericValuesFromCurrencyMananger.
        /// </summary>
        internal enum _ValueConverterKind
        {
            Double,
            Numeric,
            DateTime,
            String,
            Other
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Series"/> class.
        /// </summary>
        public Series()
        {
            InitializeStyles();
        }

        /// <summary>
        /// Finalizes this instance of the <see cref="Series"/> class.
        /// </summary>
        ~Series()
        {
        }

        /// <summary>
        /// Releases all resources used by the Series.
        /// </summary>
        public void Dispose()
        {
            // Sets the disposed flag and unhooks every data-source event handler. No other
            // resources are released here.
            Dispose(true);
        }

        /// <summary>
        /// Releases the unmanaged resources used and, 
        /// optionally, releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>True</b> to release both managed and unmanaged resources; 
        ///  <b>false</b> to release only unmanaged resources.</param>
        public void Dispose(bool disposing)
        {
            // The flag is set before any work is done, so a second call does nothing.
            if (this._isDisposed)
                return;
            this._isDisposed = true;
            if (disposing)
            {
                if (_bindable != null)
                {
                    _bindable.CollectionChanged -= OnCollectionChanged;
                    _bindable = null;
                }
                if (_theList != null)
                {
                    _theList.ListChanged -= OnListChanged;
                    _theList = null;
                }
                if (_theCManager != null)
                    UnbindCurrencyMananger();
                if (_dataEngine != null)
                    _dataEngine = null;
            }
        }

        /// <summary>
        /// Each style change redraws the chart through the handlers attached here. AltStyle gets
        /// its handler in its setter instead, because it can be replaced or cleared.
        /// </summary>
        private void InitializeStyles()
        {
            // The base style starts with a stroke width of 2.
            _styBase = new ChartStyle() { StrokeWidth = 2 };
            _styBase.PropertyChanged += (s, e) => { this.Invalidate(); };
            _styMarkers = new ChartStyle();
            _styMarkers.PropertyChanged += (s, e) => { this.Invalidate(); };
            _styAlt = null;
        }

        /// <summary>
        /// Drops the currency manager, its cached columns, the grouped items and the data engine,
        /// so the next read rebuilds them from the current bindings.
        /// </summary>
        internal void ResetDataEngine()
        {
            // Values stored by SetData in _data are kept, so they still act as the fallback after
            // a reset.
            UnbindCurrencyMananger();
            _groupItemsCache = null;
            if (_dataEngine != null)
                _dataEngine = null;
        }

        /// <summary>
        /// Gets or sets the name of the property that contains Y values for the series.
        /// </summary>
        [C1Category("Data")]
        [DefaultValue("")]
        [C1Description("Series.Binding", "Gets or sets the name of the property that contains Y values for the series.")]
        public string Binding
        {
            get
            {
                return _binding;
            }

            set
            {
                // Assigning the current value again is ignored. A real change drops the data
                // engine, because the engine was built from the old binding names.
                if (_binding != value)
                {
                    _binding = value;
                    ResetDataEngine();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the name of the property that contains X values for the series.
        /// </summary>
        [C1Category("Data")]
        [DefaultValue("")]
        [C1Description("Series.BindingX", "Gets or sets the name of the property that contains X values for the series.")]
        public string BindingX
        {
            get
            {
                return _bindingX;
            }

            set
            {
                if (_bindingX != value)
                {
                    _bindingX = value;
                    ResetDataEngine();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the DataMember, if any, for the DataSource.
        /// </summary>
        [C1Category("Data")]
        [Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design.Core", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("")]
        [C1Description("Series.DataMember", "Gets or sets the name of the DataMember, if any, for the DataSource.")]
        public string DataMember
        {
            get
            {
                return _dataMember;
            }
            set
            {
                if (_dataMember != value)
                {
                    _dataMember = value;
                    ResetDataEngine();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the collection of objects that contains the series data.
        /// </summary>
        [C1Category("Data")]
        [TypeConverter(typeof(DataSourceConverter))]
        [DefaultValue((string)null)]
        [C1Description("Series.DataSource", "Gets or sets the collection of objects that contains the series data.")]
        public object DataSource
        {
            get
            {
                return _itemsSource;
            }

            set
            {
                // The order here matters. Item handlers are removed while _itemsSource still
                // refers to the old list, and the engine is reset once the new source is stored.
                // Handlers are attached to the new list only at the end.
                if (_itemsSource != value)
                {
                    // Detaches OnItemPropertyChanged from each item of the old list before it is
                    // replaced.
                    OnCollectionChanged(false);
                    if (this._bindable != null)
                    {
                        this._bindable.CollectionChanged -= this.OnCollectionChanged;
                        this._bindable = null;
                    }
                    if (this._theList != null)
                    {
                        this._theList.ListChanged -= this.OnListChanged;
                        this._theList = null;
                    }
                    _itemsSource = value;
                    this.OnDataSourceChanged();
                    // A source that implements both INotifyCollectionChanged and IBindingList is
                    // subscribed through both events.
                    if (_bindable == null && (_itemsSource is INotifyCollectionChanged))
                    {
                        this._bindable = _itemsSource as INotifyCollectionChanged;
                        this._bindable.CollectionChanged += this.OnCollectionChanged;
                    }
                    if (this._theList == null && _itemsSource is IBindingList)
                    {
                        this._theList = _itemsSource as IBindingList;
                        this._theList.ListChanged += this.OnListChanged;
                    }
                    // Attaches OnItemPropertyChanged to each item of the new list, so that an edit
                    // to one item also redraws the chart.
                    OnCollectionChanged(true);
                }
            }
        }

        /// <summary>
        /// Changing the owning chart passes it on to the data label, so the label always renders
        /// against the same chart as its series.
        /// </summary>
        IChart ISeries.Chart
        {
            get
            {
                return this._chart;
            }
            set
            {
                if (this._chart != value)
                {
                    this._chart = value;
                    if (this._dataLabel != null)
                    {
                        ((IDataLabel)this._dataLabel).Chart = this._chart as FlexChartBase;
                    }
                }
            }
        }

        IDataLabel ISeries.DataLabel
        {
            get
            {
                return this._dataLabel;
            }
        }

        /// <summary>
        /// Starts from the series name and lets the chart's LegendItemFormat handler replace the
        /// text. The event is raised only when the owner is a FlexChart that reports handlers.
        /// </summary>
        string ISeries.GetLegendItemName(int i)
        {
            var name = Name;
            var flexChart = ((ISeries)this).Chart as FlexChart;
            if (flexChart != null && flexChart.HasLegendItemFormat)
            {
                var e = new LegendItemFormatEventArgs(this) { Text = name };
                flexChart.OnLegendItemFormat(e);
                name = e.Text;
            }
            return name;
        }

        /// <summary>
        /// Gets or sets the series data label.
        /// </summary>
        [C1Description("Series.DataLabel", "Gets or sets the series data label.")]
        public DataLabel DataLabel
        {
            get
            {
                return this._dataLabel;
            }
            set
            {
                if (this._dataLabel != value)
                {
                    this._dataLabel = value;
                    // A newly assigned label is bound to the owning FlexChart at once. A null
                    // label just stops labels from rendering.
                    if (this._dataLabel != null)
                        ((IDataLabel)this._dataLabel).Chart = this.Chart;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 状态改变时为 Itemsource 中的每一项数据源增加/移除 PropertyChanged 事件。
        /// </summary>
        private void OnCollectionChanged(bool up)
        {
            // A two-dimensional double array also implements IList, so it is excluded here because
            // its elements are not item objects.
            if (_itemsSource is IList && !(_itemsSource is double[,]))
            {
                IList row = _itemsSource as IList;
                // Only the first item is tested for INotifyPropertyChanged. An empty list attaches
                // nothing.
                if (row.Count > 0 && row[0] is INotifyPropertyChanged)
                {
                    if (up)
                    {
                        foreach (INotifyPropertyChanged o in row)
                        {
                            o.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
                        }
                    }
                    else
                    {
                        foreach (INotifyPropertyChanged o in row)
                        {
                            o.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
                        }
                    }
                }
            }
        }

        internal void OnItemPropertyChangedWithSuspendUpdate(object sender, PropertyChangedEventArgs e)
        {
            // Forwards only when the series has no data source of its own.
            if (_itemsSource == null)
                OnItemPropertyChanged(sender, e);
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null property name is taken to mean that every property may have
            // changed, so the chart always refreshes.
            bool go = string.IsNullOrEmpty(e.PropertyName);
            if (!go)
                go = ("," + ActualBinding + "," + ActualBindingX + ",").IndexOf("," + e.PropertyName + ",") > -1;
            if (go)
                this.OnDataSourceChanged();
        }

        /// <summary>
        /// Any ListChanged notification, whatever its type, drops the engine and redraws.
        /// </summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnDataSourceChanged();
        }

        /// <summary>
        /// Moves the item handlers from removed items to added items, so that only items still in
        /// the collection raise redraws. Only items that implement INotifyPropertyChanged are
        /// touched.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (var o in e.OldItems.OfType<INotifyPropertyChanged>())
                    o.PropertyChanged -= new PropertyChangedEventHandler(OnItemPropertyChanged);
            if (e.NewItems != null)
                foreach (var o in e.NewItems.OfType<INotifyPropertyChanged>())
                    o.PropertyChanged += new PropertyChangedEventHandler(OnItemPropertyChanged);
            OnDataSourceChanged();
        }

        /// <summary>
        /// Resets the data engine of this series and invalidates the chart.
        /// </summary>
        protected virtual void OnDataSourceChanged()
        {
            ResetDataEngine();
            Invalidate();
        }

        /// <summary>
        /// Gets or sets the binding mode.
        /// </summary>
        [C1Category("Data")]
        [DefaultValue(BindingMode.NotSet)]
        [C1Description("Series.BindingMode", "Gets or sets the binding mode.")]
        public BindingMode BindingMode
        {
            get
            {
                // NotSet defers to the owning chart's binding mode. Without a chart, NotSet is
                // returned as it is.
                return Chart != null && _bindingMode == BindingMode.NotSet ? Chart.BindingMode : _bindingMode;
            }
            set
            {
                if (_bindingMode != value)
                {
                    _bindingMode = value;
                    ResetDataEngine();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the series style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1Description("Series.Style", "Gets or sets the series style.")]
        public ChartStyle Style
        {
            get
            {
                return _styBase;
            }
        }

        /// <summary>
        /// Gets or sets the series symbol style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1Description("Series.SymbolStyle", "Gets or sets the series symbol style.")]
        public ChartStyle SymbolStyle
        {
            get
            {
                return _styMarkers;
            }
        }

        /// <summary>
        /// Gets or sets the series alternatve style.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue((string)null)]
        [C1Description("Series.AltStyle", "Gets or sets the series alternatve style.")]
        public ChartStyle AltStyle
        {
            get
            {
                return _styAlt;
            }
            set
            {
                if (_styAlt != value)
                {
                    // The handler is moved from the old style object to the new one, so edits to a
                    // detached style no longer redraw the chart.
                    if (_styAlt != null)
                        _styAlt.PropertyChanged -= new PropertyChangedEventHandler(OnStyleChanged);
                    _styAlt = value;
                    if (_styAlt != null)
                        _styAlt.PropertyChanged += new PropertyChangedEventHandler(OnStyleChanged);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Shared redraw handler for the alternate style.
        /// </summary>
        private void OnStyleChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Gets or sets the series x-axis.
        /// </summary>
        [DefaultValue((string)null)]
        [Browsable(false)]
        [C1Description("Series.AxisX", "Gets or sets the series x-axis.")]
        public new Axis AxisX
        {
            get
            {
                return _axisX as Axis;
            }
            set
            {
                if (_axisX != value)
                {
                    _axisX = value;
                    if (_axisX != null)
                    {
                        // A newly assigned axis takes this series' chart type and is marked as a
                        // horizontal or vertical axis. A null axis makes the series fall back to
                        // the chart's axis.
                        value.AxisChartType = ChartType;
                        ((Axis)_axisX).AxisType = AxisType.X;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the series y-axis.
        /// </summary>
        [DefaultValue((string)null)]
        [Browsable(false)]
        [C1Description("Series.AxisY", "Gets or sets the series y-axis.")]
        public new Axis AxisY
        {
            get
            {
                return _axisY as Axis;
            }
            set
            {
                if (_axisY != value)
                {
                    _axisY = value;
                    if (_axisY != null)
                    {
                        value.AxisChartType = ChartType;
                        ((Axis)_axisY).AxisType = AxisType.Y;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip template for the series.
        /// </summary>
        [C1Description("Series.Tooltip", "Gets or sets the tooltip template for the series.")]
        public string Tooltip
        {
            get
            {
                return _tooltipTemplate;
            }
            set
            {
                _tooltipTemplate = value;
            }
        }

        /// <summary>
        /// Fires before rendering symbol.
        /// </summary>
        [C1Description("Series.SymbolRendering", "Fires before rendering symbol.")]
        public event EventHandler<RenderSymbolEventArgs> SymbolRendering;

        /// <summary>
        /// Fires after rendering symbol.
        /// </summary>
        [C1Description("Series.SymbolRendered", "Fires after rendering symbol.")]
        public event EventHandler<RenderSymbolEventArgs> SymbolRendered;

        /// <summary>
        /// Used internally to get the series style used during rendering. Not intended to
        /// be used in application code.
        /// </summary>
        protected override _Style GetStyle(string name = null)
        {
            // The name picks which style the renderer wants. "AltStyle" yields null when no
            // alternate style is set, "Symbol" yields the marker style, and any other name yields
            // the base style.
            if (name == "AltStyle")
            {
                if (AltStyle == null)
                    return null;
                return AltStyle.ToStyle();
            }
            if (name == "Symbol")
                return SymbolStyle.ToStyle();
            return Style.ToStyle();
        }

        /// <summary>
        /// Used internally to set the series style from the chart properties window. Not intended to
        /// be used in application code.
        /// </summary>
        protected override void SetStyle(_Style style, string name)
        {
            // Only the base style, requested with a null or empty name, is written back. Symbol
            // and alternate styles are left as they are.
            if (string.IsNullOrEmpty(name))
            {
                Style.FromStyle(style);
            }
        }

        /// <summary>
        /// Invalidates the chart.
        /// </summary>
        protected override void Invalidate()
        {
            // Redraws only when the owner is a FlexChart. Otherwise the call does nothing.
            FlexChart chart = ((ISeries)this).Chart as FlexChart;
            if (chart != null)
                chart.Redraw();
        }

        /// <summary>
        /// Copies d into a new array of length cnt and pads the rest with NaN, so every SetData
        /// column has the same length. For example, d = [1, 2, 3] with cnt 5 gives [1, 2, 3, NaN,
        /// NaN]. A null d stays null.
        /// </summary>
        private double[] _FillData(double[] d, int cnt)
        {
            double[] d1 = null;
            if (d != null)
            {
                d1 = new double[cnt];
                d.CopyTo(d1, 0);
                for (int j = d.Length; j < cnt; j++)
                {
                    d1[j] = double.NaN;
                }
            }
            return d1;
        }
        
        /// <summary>
        /// Gets the name of the property that contains Y values, or the chart's binding if the series has none.
        /// </summary>
        protected string ActualBinding
        {
            get
            {
                // An empty series binding falls back to the chart-level binding, which lets one
                // chart binding serve every series. Without an owning FlexChart the result is
                // null.
                if (_binding == null || string.IsNullOrEmpty(_binding))
                {
                    if (Chart == null)
                        return null;
                    return Chart.Binding;
                }
                return _binding;
            }
        }
        
        /// <summary>
        /// Gets the name of the property that contains X values, or the chart's binding if the series has none.
        /// </summary>
        protected string ActualBindingX
        {
            get
            {
                if (_bindingX == null || string.IsNullOrEmpty(_bindingX))
                {
                    if (Chart == null)
                        return null;
                    return Chart.BindingX;
                }
                return _bindingX;
            }
        }

        /// <summary>
        /// Gets the data member of the series, or the chart's data member if the series has none.
        /// </summary>
        protected string ActualDataMember
        {
            get
            {
                if (string.IsNullOrEmpty(_dataMember))
                {
                    if (Chart == null)
                        return null;
                    return Chart.DataMember;
                }
                return _dataMember;
            }
        }

        /// <summary>
        /// Gets the data source of the series, or the chart's data source if the series has none.
        /// </summary>
        protected object ActualItemsSource
        {
            get
            {
                if (_itemsSource == null)
                {
                    if (Chart == null)
                        return null;
                    return Chart.DataSource;
                }
                return _itemsSource;
            }
        }

        /// <summary>
        /// Gets the chart that owns the series.
        /// </summary>
        protected FlexChart Chart
        {
            get
            {
                // Null when the owner is not a FlexChart. In that case every chart-level fallback
                // and the currency manager path are off.
                return ((ISeries)this).Chart as FlexChart;
            }
        }

        /// <inheritdoc/>
        public override DataType GetDataType(int dim)
        {
            // Date detection needs a data engine, which exists only after a GetValues, GetCount or
            // LoadBoundData call. Before that, the base class decides.
            if (_dataEngine != null)
            {
                if (IsCurrencyManagerBinding)
                {
                    // The currency manager is re-created lazily here, because a reset may have
                    // dropped it.
                    if (_theCManager == null)
                        RebindCurrencyMananger();
                    if (_theCManager != null)
                    {
                        // The property named by the engine for this dimension decides the type. A
                        // date-typed property maps to Date, and anything else, including a missing
                        // property, maps to Number.
                        string name = _dataEngine.ActualBinding(dim, true);
                        if(name != null)
                        {
                            var p = _theCManager.GetItemProperties().Find(name, true);
                            return p != null && DataUtils.IsDateType(p.PropertyType) ? DataType.Date: DataType.Number;
                        }
                    }
                }
                // For engine-based binding, the type the helper observed for this dimension
                // decides.
                if (_dataEngine != null && DataUtils.IsDateType(_dataEngine.ActualType(dim)))
                    return DataType.Date;
            }
            return base.GetDataType(dim);
        }

        /// <summary>
        /// Only the ranged histogram counts as a range chart. For it, the sample data offers no
        /// extra dimensions.
        /// </summary>
        bool IsRangeChartType()
        {
            return GetChartType() == C1.Chart.ChartType.RangedHistogram;
        }

        /// <summary>
        /// Gets a default data array.
        /// </summary>
        /// <param name="dim">The dimension. The first dimension is the y value, other dimensions are optional.</param>
        /// <returns>An array of y values.</returns>
        protected internal virtual double[] getDefaultData(int dim)
        {
            double[] res = null;
            if (Chart != null)
            {
                // Dimensions above 1 are extra y values, which a ranged histogram does not use in
                // sample data.
                if (dim > 1 && IsRangeChartType()) return null;
                // Radar charts get 6 sample points and every other chart gets 10.
                int n = Chart is IRadarChart ? 6 : 10;
                // Dimension 1 holds x values, and the sample x values are just the indices 0 to
                // n-1.
                if (dim == 1)
                { // xvalues
                    res = new double[n];
                    for (int i = 0; i < n; i++)
                        res[i] = i;
                    return res;
                }
                // The series index shifts each sample wave up by 1, so series do not overlap in
                // design mode.
                int sndx = Chart.Series.IndexOf(this);
                res = new double[n];
                double[] angles = new double[res.Length];
                for (int i = 0; i < res.Length; i++)
                {
                    // The angles span one full sine period across the n points.
                    angles[i] = 2 * Math.PI * i / (n - 1);
                    res[i] = 2 + sndx + Math.Sin(angles[i]);
                    if (dim > 0)
                    {
                        // Extra dimensions sit below the y curve by a quarter of (1 - sin). For
                        // example, with n = 10 and series index 0, point 0 has y = 2 and angle 0,
                        // so val0 = 2 - 0.25 = 1.75.
                        double val0 = res[i] - 0.25 * Math.Abs(1 - Math.Sin(angles[i]));
                        if (dim == 3 || dim == 4)
                        {
                            // Dimensions 3 and 4 are moved back toward y by 25% or 75%,
                            // alternating with the parity of i + dim. At point 0, dimension 3
                            // gives 1.75 + 0.75 * 0.25 = 1.9375 and dimension 4 gives 1.75 + 0.25
                            // * 0.25 = 1.8125.
                            val0 = ((i + dim) & 1) == 0 ? val0 + 0.25 * (res[i] - val0) : val0 + 0.75 * (res[i] - val0);
                        }
                        res[i] = val0;
                    }
                    // Sample values are rounded to one decimal place, so 1.9375 becomes 1.9.
                    res[i] = Math.Round(res[i], 1);
                }
            }
            return res;
        }

        /// <summary>
        /// Exposes the last grouping result to internal callers. Only this class replaces it.
        /// </summary>
        internal AxisGroupingItemsCache GroupItemsCache
        {
            get
            {
                return _groupItemsCache;
            }
            private set
            {
                _groupItemsCache = value;
            }
        }

        /// <summary>
        /// Gets the values for the given dimension.
        /// </summary>
        /// <param name="dim">The dimension. The first dimension is always the x values.</param>
        /// <returns>An array.</returns>
        public override double[] GetValues(int dim)
        {
            // Dimension 0 is the y value and dimension 1 the x value, matching both the layout
            // SetData stores and the sample data. Bound data comes first, then SetData arrays, and
            // design mode uses sample data when no usable source is present.
            double[] result = null;
            string bind = ActualBinding;
            string bindx = ActualBindingX;
            if (string.IsNullOrEmpty(bind))
            {
                // A funnel chart with no y binding reads its values from the x binding instead.
                if (GetChartType() == C1.Chart.ChartType.Funnel)
                {
                    bind = bindx;
                }
            }
            object itemsSource = ActualItemsSource;
            // Grouping applies only when the axis that carries categories has group names. The
            // grouped items then stand in for the raw source for the rest of this call.
            if (GroupingAxis != null && !string.IsNullOrEmpty(GroupingAxis.GroupNames))
            {
                // The grouped items are rebuilt only when the source, binding, axis type, group
                // names or item path has changed. Source identity is compared by reference; data
                // changes drop the cache through ResetDataEngine.
                if (_groupItemsCache != null && ReferenceEquals(_groupItemsCache.ItemsSource, ActualItemsSource) && _groupItemsCache.Binding == ActualBinding && _groupItemsCache.AxisType == GroupingAxis.AxisType && _groupItemsCache.GroupNames == GroupingAxis.GroupNames && _groupItemsCache.GroupItemsPath == GroupingAxis.GroupItemsPath)
                {
                    itemsSource = _groupItemsCache.GroupedItemsSource;
                }
                else
                {
                    // When the callback runs, it stores the new grouped items and label groups in
                    // the cache, points this call at the grouped items, and hands the labels to
                    // the grouping axis.
                    AxisGroupingUtil.PrepareHierarchicalItems(ActualItemsSource, ActualBindingX, ActualBinding, GroupingAxis.GroupNames, GroupingAxis.GroupItemsPath,
                        (src, labelGroups) =>
                        {
                            if (_groupItemsCache == null)
                            {
                                _groupItemsCache = new AxisGroupingItemsCache();
                            }
                            _groupItemsCache.ItemsSource = ActualItemsSource;
                            _groupItemsCache.Binding = ActualBinding;
                            _groupItemsCache.AxisType = GroupingAxis.AxisType;
                            _groupItemsCache.GroupNames = GroupingAxis.GroupNames;
                            _groupItemsCache.GroupItemsPath = GroupingAxis.GroupItemsPath;
                            itemsSource = _groupItemsCache.GroupedItemsSource = src;
                            _groupItemsCache.GroupLabelGroups = labelGroups;
                            if (GroupingAxis != null)
                            {
                                GroupingAxis.GroupedLabels = labelGroups;
                            }
                        });
                }
            }

            if (Chart != null && Chart.IsDesignMode())
            {
                // In design mode, real data is used only when the source is a non-empty array and
                // a y binding is set. Any other source, such as a DataTable, shows the sample
                // wave.
                bool hasDataSource = itemsSource != null && (itemsSource is Array && (itemsSource as Array).Length > 0 && !string.IsNullOrEmpty(bind));
                if (itemsSource == null || hasDataSource == false)
                {
                    result = getDefaultData(dim);
                    return result;
                }
            }
            if (!string.IsNullOrEmpty(bind) && itemsSource != null)
            {
                // The engine is built lazily from the effective binding names and the grouped or
                // raw source. It is reused until ResetDataEngine drops it.
                if (_dataEngine == null)
                    _dataEngine = new DataBindingHelper(bind, bindx, itemsSource);
                if (IsCurrencyManagerBinding)
                {
                    if (_theCManager == null)
                    {
                        RebindCurrencyMananger();
                        if (_theCManager == null)
                            return null;
                    }
                    if (_theCManager != null)
                    {
                        // The engine's dimension count limits which columns exist. A dimension out
                        // of range yields null rather than an exception.
                        int datacount = _dataEngine.GetDimension();
                        if (dim < 0 || dim >= datacount)
                            return null;
                        // Columns are read from the currency manager one dimension at a time and
                        // cached until its list changes.
                        if (_cmanagerData == null)
                            _cmanagerData = new double[datacount][];
                        if (_cmanagerData[dim] == null)
                        {
                            // The engine maps the dimension to a property name, and the values are
                            // read with the numeric converters in
                            // _GetMemberNumericValuesFromCurrencyMananger.
                            var itemname = _dataEngine.ActualBinding(dim, true);
                            _cmanagerData[dim] = GetDataFromCurrencyMananger(itemname);
                        }
                        return (_cmanagerData[dim]);
                    }
                }
                else
                {
                    // Engine-based binding reads the dimension's values straight from the source
                    // items.
                    result = _dataEngine.GetRowDataValues(dim);
                }
            }
            // The SetData arrays are used whenever bound data gives nothing for this dimension.
            if (result == null && _data != null && dim >= 0 && dim < _data.GetLength(0))
            {
                result = _data[dim];
            }
            return result;
        }

        /// <summary>
        /// Gets the number of data points in the series.
        /// </summary>
        public int GetCount()
        {
            // Starts at -1, so that a source that reports no items falls through to the SetData
            // arrays. A result that stays at or below zero is reported as 0.
            int nodesCount = -1;
            string bind = ActualBinding;
            object itemsSource = ActualItemsSource;
            if (!string.IsNullOrEmpty(bind) && itemsSource != null)
            {
                if (_dataEngine == null)
                    _dataEngine = new DataBindingHelper(ActualBinding, ActualBindingX, ActualItemsSource);
                if (IsCurrencyManagerBinding)
                {
                    // For currency manager binding, the manager's row count is the point count. If
                    // no manager can be obtained, the engine's count is used instead.
                    if (_theCManager == null)
                        RebindCurrencyMananger();
                    if (_theCManager != null)
                        return _theCManager.Count;
                }
                // Bound data counts only when both a y binding and a source are present.
                nodesCount = _dataEngine.GetCount();
            }
            // The count of SetData points is the length of the first y array. Every array has that
            // length because _FillData pads them.
            if (nodesCount <= 0 && _data != null)
            {
                nodesCount = _data[0] == null ? 0 : _data[0].Length;
            }
            if (nodesCount > 0)
                return nodesCount;
            return 0;
        }

        /// <summary>
        /// Loads the data from the bound data source.
        /// </summary>
        public void LoadBoundData()
        {
            // Unlike GetValues, this method builds the engine even with no binding or source,
            // passing the current values as they are.
            if (_dataEngine == null)
                _dataEngine = new DataBindingHelper(ActualBinding, ActualBindingX, ActualItemsSource);
            if (IsCurrencyManagerBinding)
            {
                // When rebinding succeeds, every bound column is read in one pass into the
                // per-dimension cache, and the engine is not updated.
                if (RebindCurrencyMananger())
                {
                    string[] names = _dataEngine.GetBoundItems(true);
                    _cmanagerData = GetDoubleRowDataFromCurrencyMananger(names);
                    return;
                }
            }
            // Otherwise the engine refreshes its own data from the source.
            _dataEngine.Update_newFunction();
        }

        /// <summary>
        /// Rebinds the series to its data source.
        /// </summary>
        public void Rebind()
        {
            // Same as a data source change: all caches are dropped and the chart redraws, so the
            // next read goes back to the source.
            this.OnDataSourceChanged();
        }

        internal Axis GroupingAxis
        {
            get
            {
                if (this.Chart == null)
                    return null;
                // Bar charts and rotated charts put categories on the y axis, so grouping uses
                // AxisY there and AxisX otherwise. The series' own axis wins, and the chart's axis
                // is used only when the series has none.
                Axis axis = ChartType == C1.Chart.ChartType.Bar || Chart.Rotated ? AxisY : AxisX;
                if (axis == null)
                {
                    axis = Chart.ChartType == C1.Chart.ChartType.Bar || Chart.Rotated ? Chart.AxisY : Chart.AxisX;
                }
                return axis;
            }
        }

        /// <summary>
        /// Sets the x and y value data directly.
        /// </summary>
        /// <param name="XValues">The x values.</param>
        /// <param name="YValues">One or more y values.</param>
        public void SetData(double[] XValues, params double[][] YValues)
        {
            // The number of y arrays passed, which also fixes how many slots follow the x slot.
            int nScrs = YValues.GetLength(0);
            _data = new double[nScrs + 1][];
            int len = 0;
            if (XValues != null)
            {
                len = XValues.Length;
            }
            // The common length is the longest of the x array and every y array. For example, x of
            // length 4 and y arrays of length 6 and 3 give 6.
            len = YValues.Max(yy => { return yy != null && yy.Length > len ? yy.Length : len; });
            _data[0] = _FillData(YValues[0], len);
            // The x values go in slot 1, after the first y series and before the remaining y
            // series. This order matches the dimension numbering used by GetValues.
            _data[1] = _FillData(XValues, len);
            // Further y series go in slots 2 onward, each padded with NaN to the common length.
            for (int i = 1; i < nScrs; i++)
            {
                _data[i + 1] = _FillData(YValues[i], len);
            }
            Invalidate();
        }

        /// <summary>
        /// Clear the x and y values set by SetData().
        /// </summary>
        public void ClearData()
        {
            // Only the SetData arrays are dropped. The chart is not redrawn here.
            _data = null;
        }

        /// <summary>
        /// Gets the item for the given index.
        /// </summary>
        /// <param name="i">The index.</param>
        /// <returns>An object.</returns>
        protected override object GetItem(int i)
        {
            // Grouped items take priority, so item indices line up with the values GetValues
            // produced from them.
            object tmp = _groupItemsCache != null && _groupItemsCache.GroupedItemsSource != null ? _groupItemsCache.GroupedItemsSource : ActualItemsSource;
            // An IListSource such as a DataTable is unwrapped to its list, so rows can be fetched
            // by index.
            if (tmp is IListSource)
                tmp = ((IListSource)tmp).GetList();
            IList iList = tmp as IList;
            if (iList != null)
            {
                // An index beyond the list's count falls through to the enumeration below and then
                // to the base class.
                if (i < iList.Count)
                {
                    return iList[i];
                }
            }
            // Sources without an indexer are walked from the start until the i-th element, so each
            // lookup costs time linear in i.
            IEnumerable iEnumerable = tmp as IEnumerable;
            if (iEnumerable != null)
            {
                int j = 0;
                foreach (object o in iEnumerable)
                {
                    if (j == i)
                    {
                        return o;
                    }
                    j++;
                }
            }
            return base.GetItem(i);
        }

        /// <summary>
        /// 指示系列是否包含自定义标记（是否附加了标记渲染事件）。
        /// </summary>
        protected override bool HasCustomSymbol
        {
            get
            {
                // True as soon as either symbol event has a handler, which tells the renderer to
                // call the two hooks below.
                return SymbolRendering != null || SymbolRendered != null;
            }
        }

        /// <summary>
        /// 标记渲染之前引发的事件。
        /// </summary>
        protected override bool OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            if (SymbolRendering != null)
            {
                RenderSymbolEventArgs e = new RenderSymbolEventArgs(engine, this, i, new System.Drawing.PointF((float)x, (float)y));
                SymbolRendering(this, e);
                // When the event is cancelled, the renderer is told to skip the built-in symbol.
                // Without handlers, drawing always goes ahead.
                return !e.Cancel;
            }
            return true;
        }

        /// <summary>
        /// 标记渲染之后引发的事件。
        /// </summary>
        protected override void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            if (SymbolRendered != null)
            {
                RenderSymbolEventArgs e = new RenderSymbolEventArgs(engine, this, i, new System.Drawing.PointF((float)x, (float)y));
                SymbolRendered(this, e);
            }
        }

        /// <inheritdoc/>
        protected override void OnVisibilityChanged()
        {
            // The chart's cache that maps visible items to series is cleared before the base class
            // reacts, so that the cache is rebuilt with the new visibility.
            if (this.Chart != null)
                this.Chart.ClearVisibleItemToSeriesCache(this);
            base.OnVisibilityChanged();
        }

        /// <summary>
        /// True only when the owning chart has a BindingContext, the binding mode is NotSet or
        /// CurrencyManager, and the effective source is one of the ADO.NET or BindingSource types.
        /// </summary>
        private bool IsCurrencyManagerBinding
        {
            get
            {
                var bm = BindingMode;
                // Without a FlexChart owner or a BindingContext, no currency manager can be
                // obtained, so engine binding is used.
                if (Chart?.BindingContext == null)
                    return false;
                return (bm == BindingMode.NotSet || bm == BindingMode.CurrencyManager)
                    && _IsBoundToCurrencyMananger();
            }
        }

        /// <summary>
        /// Detaches the ListChanged handler before dropping the manager, and always drops the
        /// cached columns.
        /// </summary>
        private void UnbindCurrencyMananger()
        {
            if (_theCManager != null)
            {
                DetachCurrencyManagerEventMonitor();
                _theCManager = null;
            }
            if (_cmanagerData != null)
                _cmanagerData = null;
        }

        /// <summary>
        /// The effective source is checked, so a source set on the chart alone also counts.
        /// </summary>
        private bool _IsBoundToCurrencyMananger()
        {
            var dataSourceObject = ActualItemsSource;
            return _AreInOrEqualDataSourceTypes(dataSourceObject);
        }

        /// <summary>
        /// Resets the currency manager bound to the current datasource and member.
        /// </summary>
        /// <returns>true if the currency manager is re-bound successfully.</returns>
        public bool RebindCurrencyMananger()
        {
            // Resolves the manager from the chart's BindingContext for the effective source and
            // data member. Callers check _theCManager afterward, because a lookup that returns no
            // CurrencyManager still ends with a true result.
            string memberNames = ActualBinding;
            var dataSourceObject = ActualItemsSource;
            // A BindingSource is unwrapped to its underlying list before the BindingContext
            // lookup.
            if (dataSourceObject is BindingSource)
                dataSourceObject = (dataSourceObject as BindingSource).List;
            // Any missing piece unbinds the current manager, so stale cached columns cannot be
            // returned.
            if (!IsCurrencyManagerBinding || dataSourceObject == null || Chart == null || Chart.BindingContext == null || memberNames == null)
            {
                UnbindCurrencyMananger();
                return false;
            }

            CurrencyManager newManager = null;
            try
            {
                var dataMember = ActualDataMember;
                // Only the first of several comma-separated names is used to find the manager. For
                // example, "Sales,Cost" uses "Sales".
                string item = string.IsNullOrWhiteSpace(memberNames) || !memberNames.Contains(',') ? memberNames : memberNames.Split(',')[0];
                // BindingMemberInfo splits a dotted name into a path and a field. For example,
                // "Orders.Amount" gives the path "Orders".
                BindingMemberInfo bmi = new BindingMemberInfo(item);
                // A dotted binding's path takes precedence over DataMember, so a relation path in
                // the binding selects the child list.
                dataMember = string.IsNullOrEmpty(bmi.BindingPath) ? dataMember : bmi.BindingPath;
                // Without a data member, the manager for the source itself is requested.
                object currencyManObj = string.IsNullOrWhiteSpace(dataMember) ? Chart.BindingContext[dataSourceObject] : Chart.BindingContext[dataSourceObject, dataMember];
                if (currencyManObj is CurrencyManager)
                    newManager = (CurrencyManager)currencyManObj;
            }
            catch
            {
                UnbindCurrencyMananger();
                return false;
            }

            // Only an actual change of manager moves the ListChanged handler and drops the cached
            // columns. Rebinding to the same manager keeps them.
            if (_theCManager != newManager)
            {
                UnbindCurrencyMananger();
                _theCManager = newManager;
                AttachotherCurrencyManagerEventMonitor();
            }
            return true;
        }

        #region Event Monitoring

        /// <summary>
        /// Subscribes so that edits in the manager's list clear cached columns and redraw the
        /// chart.
        /// </summary>
        private void AttachotherCurrencyManagerEventMonitor()
        {
            if (_theCManager != null)
                _theCManager.ListChanged += _CurrencyManager_ListChanged;

        }

        private void DetachCurrencyManagerEventMonitor()
        {
            if (_theCManager != null)
                _theCManager.ListChanged -= _CurrencyManager_ListChanged;
        }

        /// <summary>
        /// Any list change, whatever its type, empties the whole column cache. The next GetValues
        /// call then reads fresh values.
        /// </summary>
        private void _CurrencyManager_ListChanged(object sender, ListChangedEventArgs e)
        {
            _cmanagerData = null;
            Invalidate();
        }

        #endregion

        /// <summary>
        /// Gets the valid <see cref="PropertyDescriptor"/>s that can be used for numeric value.
        /// </summary>
        public PropertyDescriptor[] GetValidPropertyDescriptors()
        {
            // Returns null until a manager is bound, because the helper needs one to list
            // properties.
            return _GetValidPropertyDescriptors(_theCManager);
        }

        internal string[] GetValidMemberNamesFromCurrencyMananger()
        {
            return _GetCandidateMemberNames(_theCManager);
        }

        internal object[] GetMemberRowDataFromCurrencyMananger(string memberName)
        {
            object[][] objs = GetMemberRowDataFromCurrencyMananger(new string[] { memberName });
            if (objs == null)
                return null;
            return objs[0];
        }


        internal object[][] GetMemberRowDataFromCurrencyMananger(params string[] memberNames)
        {
            return _GetMemberRowDataFromCurrencyMananger(_theCManager, memberNames);
        }

        internal double[] GetDataFromCurrencyMananger(string memberName)
        {
            double[][] datas = GetDoubleRowDataFromCurrencyMananger(new string[] { memberName });
            if (datas == null)
                return null;
            return datas[0];
        }

        internal double[][] GetDoubleRowDataFromCurrencyMananger(params string[] memberNames)
        {
            return _GetMemberNumericValuesFromCurrencyMananger(_theCManager, memberNames);
        }

        /// <summary>
        /// Maps each descriptor's property type to a converter kind. A null descriptor and any type
        /// not listed becomes Other, which later turns into NaN.
        /// </summary>
        internal static _ValueConverterKind[] _GetValueConverterKinds(PropertyDescriptor[] propertyDescriptors)
        {
            var numericTypes = new Type[] { typeof(float), typeof(int), typeof(long), typeof(short), typeof(byte), typeof(decimal) };

            var ckinds = new _ValueConverterKind[propertyDescriptors.Length];
            for (int i = 0; i < propertyDescriptors.Length; i++)
            {
                var kind = _ValueConverterKind.Other;
                if (propertyDescriptors[i] != null)
                {
                    var valueType = propertyDescriptors[i].PropertyType;
                    if (valueType == typeof(double))
                        kind = _ValueConverterKind.Double;
                    else if (numericTypes.Any(pt => pt == valueType))
                        kind = _ValueConverterKind.Numeric;
                    else if (valueType == typeof(DateTime))
                        kind = _ValueConverterKind.DateTime;
                    else if (valueType == typeof(string))
                        kind = _ValueConverterKind.String;
                    else
                        ckinds[i] = _ValueConverterKind.Other;
                }
                // The result array has one entry per descriptor, in the same order, so column
                // indices line up.
                ckinds[i] = kind;
            }
            return ckinds;
        }

        /// <summary>
        ///  It may be used to determine if the data source supports <see cref="PropertyDescriptor"/> objects.
        /// </summary>
        internal static bool _AreInOrEqualDataSourceTypes(object dataSourceObject)
        {
            // Only exact or derived instances of the listed types count. A plain list or array,
            // for example, goes through the engine instead.
            if (dataSourceObject == null)
                return false;
            System.Type[] validTypes = new System.Type[]
            {
                typeof(DataTable),
                typeof(DataSet),
                typeof(DataView),
                typeof(DataViewManager),
                typeof(BindingSource)
            };
            // Matches the source's type exactly or as a subclass of any listed type.
            return validTypes.Any(p => dataSourceObject.GetType() == p) || validTypes.Any(p => dataSourceObject.GetType().IsSubclassOf(p));
        }

        /// <summary>
        /// Lists the manager's item properties whose type can be plotted, including DateTime and
        /// String. Null is returned when no manager is given or no property qualifies, never an
        /// empty array.
        /// </summary>
        internal static PropertyDescriptor[] _GetValidPropertyDescriptors(CurrencyManager cManager)
        {
            List<PropertyDescriptor> propertyDescriptors = new List<PropertyDescriptor>();
            if (cManager != null)
            {
                PropertyDescriptorCollection props = cManager.GetItemProperties();
                // String columns are listed as candidates, even though string columns come back as
                // null columns when values are read.
                var numericTypes = new Type[] { typeof(double), typeof(float), typeof(int), typeof(long), typeof(short), typeof(byte), typeof(decimal), typeof(DateTime), typeof(String) };
                if (props != null)
                {
                    foreach (PropertyDescriptor pd in props)
                    {
                        if (numericTypes.Any(p => p == pd.PropertyType))
                            propertyDescriptors.Add(pd);
                    }

                    // An empty result is reported as null, so callers test for null only.
                    if (propertyDescriptors.Count <= 0)
                        return null;

                    return (propertyDescriptors.ToArray());
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the names of the valid properties in the manager's order, or null when there are
        /// none.
        /// </summary>
        internal static string[] _GetCandidateMemberNames(CurrencyManager cManager)
        {
            List<string> memberNames = new List<string>();

            var propertyDescriptors = _GetValidPropertyDescriptors(cManager);
            if (propertyDescriptors != null && propertyDescriptors.Length > 0)
            {
                foreach (var pd in propertyDescriptors)
                    memberNames.Add(pd.Name);
            }

            if (memberNames.Count <= 0)
                return null;
            return memberNames.ToArray();
        }

        /// <summary>
        /// Reads each named member as one column of doubles, one entry per row of the manager's
        /// list. Names are matched ignoring case. A name with no property, or one of type string,
        /// yields a null column.
        /// </summary>
        internal static double[][] _GetMemberNumericValuesFromCurrencyMananger(CurrencyManager cManager, params string[] memberNames)
        {
            double[][] rResults = null;

            // An empty list, or a missing manager or names, gives null rather than empty columns.
            if (memberNames == null || memberNames.Length == 0 || cManager == null || cManager.List == null || cManager.Count <= 0)
                return null;

            PropertyDescriptor[] pds = null;
            List<PropertyDescriptor> pdList = new List<PropertyDescriptor>();
            var props = cManager.GetItemProperties();
            // Each name keeps its position, and a missing property adds a null descriptor, so
            // column i always belongs to memberNames[i].
            foreach (var name in memberNames)
                pdList.Add(props.Find(name, true));
            pds = pdList.ToArray();

            if (pds == null || pds.Length == 0)
                return null;

            // The converter kinds are worked out once per column, not once per cell.
            var vconvs = _GetValueConverterKinds(pds);
            rResults = new double[pds.Length][];
            for (int i = 0; i < pds.Length; i++)
            {
                // Null columns are left unallocated, and the row loop skips them.
                rResults[i] = pds[i] == null || vconvs[i] == _ValueConverterKind.String ? null : new double[cManager.Count];
            }
            IList itemList = cManager.List;
            for (int rowNum = 0; rowNum < itemList.Count; rowNum++)
            {
                for (int mNum = 0; mNum < pds.Length; mNum++)
                {
                    // With a single requested member and a null column, the result is returned at
                    // once. The caller then gets an array whose only entry is null.
                    if (rResults[mNum] == null)
                    {
                        if (pds.Length == 1)
                            return rResults;
                        continue;
                    }
                    var value = pds[mNum].GetValue(itemList[rowNum]);
                    double result = double.NaN;
                    // Null and DBNull cells become NaN, which the chart treats as a gap.
                    if (value == null || value is System.DBNull)
                    {
                        result = double.NaN;
                        rResults[mNum][rowNum] = result;
                        continue;
                    }
                    var converter = vconvs[mNum];
                    switch (converter)
                    {
                        case _ValueConverterKind.Double:
                            result = (double)value;
                            break;
                        case _ValueConverterKind.Numeric:
                            result = System.Convert.ToDouble(value);
                            break;
                        case _ValueConverterKind.DateTime:
                            // Dates become OLE Automation day numbers, so date columns plot on a
                            // numeric axis.
                            result = ((DateTime)value).ToOADate();
                            break;
                        case _ValueConverterKind.String:
                            {
                                double n = double.NaN;
                                if (!double.TryParse((string)value, out n))
                                    n = double.NaN;
                                result = n;
                                break;
                            }
                        default:
                            result = double.NaN;
                            break;
                    }
                    rResults[mNum][rowNum] = result;
                }
            }
            return rResults;
        }

        /// <summary>
        /// Reads each named member as a column of raw objects, one per row, with null and DBNull
        /// mapped to null. Names are matched ignoring case, and a name with no matching property
        /// gives a null column.
        /// </summary>
        internal static object[][] _GetMemberRowDataFromCurrencyMananger(CurrencyManager cManager, params string[] memberNames)
        {
            object[][] rResults = null;

            if (memberNames == null || memberNames.Length == 0 || cManager == null || cManager.List == null || cManager.Count <= 0)
                return null;

            List<PropertyDescriptor> pds = new List<PropertyDescriptor>();
            var props = cManager.GetItemProperties();
            // One entry is added per name, including null for names not found, so column positions
            // match memberNames.
            foreach (var name in memberNames)
                pds.Add(props.Find(name, true));

            if (pds != null && pds.Count > 0)
            {
                rResults = new object[pds.Count][];
                for (int i = 0; i < pds.Count; i++)
                    rResults[i] = pds[i] == null ? null : new object[cManager.Count];

                IList itemList = cManager.List;
                for (int rowNum = 0; rowNum < itemList.Count; rowNum++)
                {
                    for (int mNum = 0; mNum < pds.Count; mNum++)
                    {
                        if (rResults[mNum] != null)
                        {
                            var value = pds[mNum].GetValue(itemList[rowNum]);
                            // DBNull is normalised to null, so callers test for null only.
                            rResults[mNum][rowNum] = value == null || value is System.DBNull ? null : value;
                        }
                    }
                }
            }
            return rResults;
        }
    }
}
