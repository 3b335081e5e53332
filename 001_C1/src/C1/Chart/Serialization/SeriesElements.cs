/*
 * Converts specialized chart series, sunburst charts and tree map charts to and from serializable
 * data-contract snapshots. Each series model's constructor copies a live series' settings,
 * including named sub-styles turned into strings by StyleSerializer. Its BuildChartSeries does the
 * reverse: it creates a series from a type key, runs the shared base Load, then writes back the
 * specific settings and styles. SunburstModel and TreeMapModel restore through static Load methods
 * instead, which set chart properties by name through ObjectExtensions. TreeMapModel can also
 * capture its data source, using the field paths gathered from its binding strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace C1.Chart.Serialization
{
    /// <summary>
    /// Snapshot of an error bar series: direction, end style, how the error is measured, the single
    /// and custom plus/minus amounts, and the "ErrorBar" sub-style as a string.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ErrorBarModel : SeriesModel
    {

        public ErrorBarModel() { }

        [DataMember] public ErrorBarDirection Direction { get; set; }
        [DataMember] public ErrorBarEndStyle EndStyle { get; set; }
        [DataMember] public ErrorAmount ErrorAmount { get; set; }
        [DataMember] public double ErrorValue { get; set; }
        [DataMember] public double CustomPlusErrorValue { get; set; }
        [DataMember] public double CustomMinusErrorValue { get; set; }
        [DataMember] public string ErrorBarStyle { get; set; }

        /// <summary>
        /// The owning chart serves as the brush converter when turning the "ErrorBar" style into
        /// text.
        /// </summary>
        public ErrorBarModel(IErrorBar series, bool serializeData = false) : base(series, serializeData)
        {
            this.Direction = series.Direction;
            this.EndStyle = series.EndStyle;
            this.ErrorAmount = series.ErrorAmount;
            this.ErrorValue = series.ErrorValue;
            this.CustomMinusErrorValue = series.CustomMinusErrorValue;
            this.CustomPlusErrorValue = series.CustomPlusErrorValue;
            this.ErrorBarStyle = StyleSerializer.StyleToString(series.GetStyle("ErrorBar") , series.Chart);
        }

        /// <summary>
        /// Returns null when CreateSeries yields no series, so callers must handle a missing
        /// result. Load runs first, so any of these properties it also sets are overwritten by the
        /// assignments that follow.
        /// </summary>
        internal override ISeries BuildChartSeries(IChart owner)
        {
            var series = this.CreateSeries<IErrorBar>(owner, "ErrorBar");
            if (series == null)
                return null;

            Load(series, this);

            series.Direction = Direction;
            series.EndStyle = EndStyle;
            series.ErrorAmount = ErrorAmount;
            series.ErrorValue = this.ErrorValue;
            series.CustomMinusErrorValue = this.CustomMinusErrorValue;
            series.CustomPlusErrorValue = this.CustomPlusErrorValue;
            // The key "ErrorBar" must match the one the constructor read the style from.
            series.SetStyle(StyleSerializer.StyleFromString(this.ErrorBarStyle), "ErrorBar");
            return series;
        }
    }

    /// <summary>
    /// Snapshot of a trend line series: fit type, order, sample count and the X range.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TrendLineModel : SeriesModel
    {

        public TrendLineModel() { }

        [DataMember] public FitType FitType { get; set; }
        [DataMember] public int Order { get; set; }
        [DataMember] public int SampleCount { get; set; }
        [DataMember] public double MinX { get; set; }
        [DataMember] public double MaxX { get; set; }

        /// <summary>
        /// Values are copied as they are; no range check is made on Order, SampleCount or
        /// MinX/MaxX.
        /// </summary>
        public TrendLineModel(ITrendLine series, bool serializeData = false) : base(series, serializeData)
        {
            this.FitType = series.FitType;
            this.Order = series.Order;
            this.SampleCount = series.SampleCount;
            this.MinX = series.MinX;
            this.MaxX = series.MaxX;
        }

        /// <summary>
        /// Same pattern as ErrorBarModel: create under the "TrendLine" key, return null on failure,
        /// run the base Load, then apply the fit settings.
        /// </summary>
        internal override ISeries BuildChartSeries(IChart owner)
        {
            var series = this.CreateSeries<ITrendLine>(owner, "TrendLine");
            if (series == null)
                return null;

            Load(series, this);
            series.FitType = this.FitType;
            series.Order = this.Order;
            series.SampleCount = this.SampleCount;
            series.MinX = MinX;
            series.MaxX = MaxX;

            return series;
        }
    }

    /// <summary>
    /// Snapshot of a box-and-whisker series: quartile method, box widths and which marks, lines,
    /// inner points and outliers are shown.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BoxWhiskerModel : SeriesModel
    {

        public BoxWhiskerModel() { }

        [DataMember] public bool ShowMeanLine { get; set; }
        [DataMember] public QuartileCalculation QuartileCalculation { get; set; }
        [DataMember] public double GapWidth { get; set; }
        [DataMember] public double GroupWidth { get; set; }
        [DataMember] public bool ShowMeanMarks { get; set; }
        [DataMember] public bool ShowInnerPoints { get; set; }
        [DataMember] public bool ShowOutliers { get; set; }


        public BoxWhiskerModel(IBoxWhisker series, bool serializeData = false) : base(series, serializeData)
        {
            this.ShowMeanLine = series.ShowMeanLine;
            this.QuartileCalculation = series.QuartileCalculation;
            this.GapWidth = series.GapWidth;
            this.GroupWidth = series.GroupWidth;
            this.ShowMeanMarks = series.ShowMeanMarks;
            this.ShowInnerPoints = series.ShowInnerPoints;
            this.ShowOutliers = series.ShowOutliers;
        }

        /// <summary>
        /// Returns null if no "BoxWhisker" series can be created; otherwise the base Load runs
        /// before the box settings are applied.
        /// </summary>
        internal override ISeries BuildChartSeries(IChart owner)
        {
            var series = this.CreateSeries<IBoxWhisker>(owner, "BoxWhisker");
            if (series == null)
                return null;

            Load(series, this);
            series.ShowMeanLine = this.ShowMeanLine;
            series.QuartileCalculation = this.QuartileCalculation;
            series.GapWidth = this.GapWidth;
            series.GroupWidth = this.GroupWidth;
            series.ShowMeanMarks = this.ShowMeanMarks;
            series.ShowInnerPoints = this.ShowInnerPoints;
            series.ShowOutliers = this.ShowOutliers;

            return series;
        }
    }

    /// <summary>
    /// Snapshot of a break-even series: three cost and price figures plus seven named sub-styles
    /// stored as strings.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BreakEvenModel : SeriesModel
    {

        public BreakEvenModel() { }

        [DataMember] public double FixedCost { get; set; }
        [DataMember] public double VariableCost { get; set; }
        [DataMember] public double SalesPrice { get; set; }

        [DataMember] public string SafetyMarginStyle { get; set; }
        [DataMember] public string SalesRevenueStyle { get; set; }

        [DataMember] public string TotalCostStyle { get; set; }
        [DataMember] public string FixedCostStyle { get; set; }
        [DataMember] public string VariableCostStyle { get; set; }

        [DataMember] public string MarginalProfitStyle { get; set; }
        [DataMember] public string BreakEvenStyle { get; set; }

        public BreakEvenModel(IBreakEven series, bool serializeData = false) : base(series, serializeData)
        {
            this.FixedCost = series.FixedCost;
            this.VariableCost = series.VariableCost;
            this.SalesPrice = series.SalesPrice;
            // The chart is fetched once and used as the brush converter for all seven style
            // conversions.
            IBrushConverter owner = series.Chart;
            this.SafetyMarginStyle = StyleSerializer.StyleToString(series.GetStyle("SafetyMargin"), owner);
            this.SalesRevenueStyle = StyleSerializer.StyleToString(series.GetStyle("SalesRevenue"), owner);
            this.TotalCostStyle = StyleSerializer.StyleToString(series.GetStyle("TotalCost"), owner);
            this.FixedCostStyle = StyleSerializer.StyleToString(series.GetStyle("FixedCost"), owner);
            this.VariableCostStyle = StyleSerializer.StyleToString(series.GetStyle("VariableCost"), owner);
            this.MarginalProfitStyle = StyleSerializer.StyleToString(series.GetStyle("MarginalProfit"), owner);
            this.BreakEvenStyle = StyleSerializer.StyleToString(series.GetStyle("BreakEven"), owner);
        }

        internal override ISeries BuildChartSeries(IChart owner)
        {
            // The three numeric figures are set first and the seven styles after them, each under
            // the same key the constructor read it from.
            var series = this.CreateSeries<IBreakEven>(owner, "BreakEven");
            if (series == null)
                return null;

            Load(series, this);

            series.FixedCost = this.FixedCost;
            series.VariableCost = this.VariableCost;
            series.SalesPrice = this.SalesPrice;
            // A name that differs from the constructor's would read a style from one key and write
            // it to another.
            series.SetStyle(StyleSerializer.StyleFromString(SafetyMarginStyle), "SafetyMargin");
            series.SetStyle(StyleSerializer.StyleFromString(SalesRevenueStyle), "SalesRevenue");
            series.SetStyle(StyleSerializer.StyleFromString(TotalCostStyle), "TotalCost");
            series.SetStyle(StyleSerializer.StyleFromString(FixedCostStyle), "FixedCost");
            series.SetStyle(StyleSerializer.StyleFromString(VariableCostStyle), "VariableCost");
            series.SetStyle(StyleSerializer.StyleFromString(MarginalProfitStyle), "MarginalProfit");
            series.SetStyle(StyleSerializer.StyleFromString(BreakEvenStyle), "BreakEven");
            return series;
        }
    }

    /// <summary>
    /// Snapshot of a waterfall series: connector lines, intermediate total positions, start and
    /// total values and labels, and six named sub-styles.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class WaterfallModel : SeriesModel
    {

        public WaterfallModel() { }

        [DataMember] public bool ConnectorLines { get; set; }


        /// <summary>
        /// May be null when the series has no intermediate total positions.
        /// </summary>
        [DataMember] public List<int> IntermediateTotalPositions { get; set; }
        [DataMember] public bool RelativeData { get; set; }
        [DataMember] public bool ShowIntermediateTotal { get; set; }
        [DataMember] public bool ShowTotal { get; set; }
        /// <summary>
        /// Nullable, so an unset start value is kept as null rather than turned into 0.
        /// </summary>
        [DataMember] public double? Start { get; set; }
        [DataMember] public string StartLabel { get; set; }
        [DataMember] public string TotalLabel { get; set; }


        [DataMember] public string StartStyle { get; set; }
        [DataMember] public string TotalStyle { get; set; }
        [DataMember] public string RisingStyle { get; set; }
        [DataMember] public string FallingStyle { get; set; }
        [DataMember] public string IntermediateTotalStyle { get; set; }
        [DataMember] public string ConnectorLineStyle { get; set; }

        public WaterfallModel(IWaterfall series, bool serializeData = false) : base(series, serializeData)
        {
            this.ConnectorLines = series.ConnectorLines;
            IList<int> ints = series.IntermediateTotalPositions;
            // The copy keeps later changes to the series' list from reaching this snapshot; a null
            // list stays null.
            List<int> list = (ints != null) ? ints.ToList() : null; //force new list to be created
            this.IntermediateTotalPositions = list;
            this.RelativeData = series.RelativeData;
            this.ShowIntermediateTotal = series.ShowIntermediateTotal;
            this.ShowTotal = series.ShowTotal;
            this.Start = series.Start;
            this.StartLabel = series.StartLabel;
            this.TotalLabel = series.TotalLabel;
            IBrushConverter owner = series.Chart;
            this.StartStyle = StyleSerializer.StyleToString(series.GetStyle("Start"), owner);
            this.TotalStyle = StyleSerializer.StyleToString(series.GetStyle("Total"), owner);
            this.RisingStyle = StyleSerializer.StyleToString(series.GetStyle("Rising"), owner);
            this.FallingStyle = StyleSerializer.StyleToString(series.GetStyle("Falling"), owner);
            this.IntermediateTotalStyle = StyleSerializer.StyleToString(series.GetStyle("IntermediateTotal"), owner);
            this.ConnectorLineStyle = StyleSerializer.StyleToString(series.GetStyle("ConnectorLine"), owner);
        }

        /// <summary>
        /// Returns null if no "Waterfall" series can be created. Unlike the constructor, no copy of
        /// IntermediateTotalPositions is made here.
        /// </summary>
        internal override ISeries BuildChartSeries(IChart owner)
        {
            var series = this.CreateSeries<IWaterfall>(owner, "Waterfall");
            if (series == null)
                return null;

            Load(series, this);
            series.ConnectorLines = this.ConnectorLines;
            series.IntermediateTotalPositions = this.IntermediateTotalPositions;
            series.RelativeData = this.RelativeData;
            series.ShowIntermediateTotal = this.ShowIntermediateTotal;
            series.ShowTotal = this.ShowTotal;
            series.Start = this.Start;
            series.StartLabel = this.StartLabel;
            series.TotalLabel = this.TotalLabel;
            // The six style keys match those used in the constructor.
            series.SetStyle(StyleSerializer.StyleFromString(StartStyle), "Start");
            series.SetStyle(StyleSerializer.StyleFromString(TotalStyle), "Total");
            series.SetStyle(StyleSerializer.StyleFromString(RisingStyle), "Rising");
            series.SetStyle(StyleSerializer.StyleFromString(FallingStyle), "Falling");
            series.SetStyle(StyleSerializer.StyleFromString(IntermediateTotalStyle), "IntermediateTotal");
            series.SetStyle(StyleSerializer.StyleFromString(ConnectorLineStyle), "ConnectorLine");
            return series;
        }
    }

    /// <summary>
    /// Snapshot of a histogram series: bin width, appearance, cumulative mode, whether the normal
    /// curve is visible, and the styles of the frequency polygon and normal curve.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramModel : SeriesModel
    {

        public HistogramModel() { }

        [DataMember] public double BinWidth { get; set; }
        [DataMember] public HistogramAppearance HistogramAppearance { get; set; }
        [DataMember] public bool CumulativeMode { get; set; }
        [DataMember] public bool NormalCurveVisible { get; set; }

        [DataMember] public string FrequencyPolygonStyle { get; set; }
        [DataMember] public string NormalCurveStyle { get; set; }

        /// <summary>
        /// The base constructor and GetStyle need an ISeries, so the histogram is cast to it. An
        /// object that implements only IHistogramSeries fails the cast with InvalidCastException.
        /// </summary>
        public HistogramModel(IHistogramSeries histogramSeries, bool serializeData = false) : base((ISeries)histogramSeries, serializeData)
        {
            this.BinWidth = histogramSeries.BinWidth;
            this.HistogramAppearance = histogramSeries.HistogramAppearance;
            this.CumulativeMode = histogramSeries.CumulativeMode;
            // NormalCurve is dereferenced here; only its Visible flag is kept, while its look is
            // saved separately under the "NormalCurve" style key.
            this.NormalCurveVisible = histogramSeries.NormalCurve.Visible;
            ISeries series = (ISeries)histogramSeries;
            IBrushConverter owner = series.Chart;
            this.FrequencyPolygonStyle = StyleSerializer.StyleToString(series.GetStyle("FrequencyPolygon"), owner);
            this.NormalCurveStyle = StyleSerializer.StyleToString(series.GetStyle("NormalCurve"), owner);
        }

        internal override ISeries BuildChartSeries(IChart owner)
        {
            var series = this.CreateSeries<IHistogramSeries>(owner, "Histogram");
            if (series == null)
                return null;

            // Load, SetStyle and the return value all use the ISeries view of the same object
            // created above.
            ISeries iseries = (ISeries)series;
            Load(iseries, this);
            series.BinWidth = this.BinWidth;
            series.HistogramAppearance = this.HistogramAppearance;
            series.CumulativeMode = this.CumulativeMode;
            // Sets the flag on the NormalCurve object the new series already holds.
            series.NormalCurve.Visible = this.NormalCurveVisible;
            
            iseries.SetStyle(StyleSerializer.StyleFromString(FrequencyPolygonStyle), "FrequencyPolygon");
            iseries.SetStyle(StyleSerializer.StyleFromString(NormalCurveStyle), "NormalCurve");
            return iseries;
        }
    }
    #region Pie
    /// <summary>
    /// Pie snapshot extended with the path to each item's child collection.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SunburstModel : PieModel
    {
        public SunburstModel() { }

        public SunburstModel(ISunburst chart, bool serializeData = false) : base(chart, serializeData)
        {
            // Read by property name through ObjectExtensions rather than through a typed member of
            // ISunburst.
            this.ChildItemsPath = ObjectExtensions.GetTypedProperty<string>(chart, "ChildItemsPath");
        }

        [DataMember] public string ChildItemsPath { get; set; }

        /// <summary>
        /// Hides PieModel.Load. A call made through PieModel.Load restores only the pie settings
        /// and skips ChildItemsPath. The pie settings are restored first, then the child path.
        /// </summary>
        public static new void Load(ISunburst chart, SunburstModel model)
        {
            PieModel.Load(chart, model);
            ObjectExtensions.SetProperty(chart, "ChildItemsPath", model.ChildItemsPath);
        }

    }
    #endregion

    #region TreeMap
    /// <summary>
    /// Snapshot of a whole tree map chart rather than a series: binding strings, child path, layout
    /// type, data label, and optionally the data itself.
    /// </summary>
    [DataContract]
    [Serializable]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TreeMapModel : ChartBaseModel
    {
        public TreeMapModel() { }

        /// <summary>
        /// serializeData is not passed to the base constructor; here it only decides whether the
        /// data source is captured.
        /// </summary>
        public TreeMapModel(ITreeMap chart, bool serializeData = false) : base(chart)
        {
            this.Binding = chart.Binding;
            this.BindingName = chart.BindingName;
            this.ChildItemsPath = chart.ChildItemsPath;
            this.ChartType = chart.ChartType;
            // The data label snapshot is built from the chart's label together with the chart.
            this.DataLabel = new DataLabelModel(chart.DataLabel, chart);
            // Data is stored only when serializeData is true, the chart has a data source, and at
            // least one path is found. With BindingName "Name" and Binding "Sales,,Cost", the
            // paths are Name, Sales and Cost.
            if (serializeData)
            {
                object dataSource = ObjectExtensions.GetTypedProperty<object>(chart, "DataSource");
                if (dataSource != null)
                {
                    // GetPaths reads Binding and BindingName from this model, so it must run after
                    // they are assigned above.
                    var paths = this.GetPaths();
                    if (paths.Count > 0)
                    {
                        this.DataSource = new DataSourceModel(dataSource, paths, ChildItemsPath);
                    }
                }
            }

        }

        /// <summary>
        /// Collects BindingName first and then each comma-separated part of Binding. The result is
        /// empty when both are null or empty.
        /// </summary>
        private List<string> GetPaths()
        {
            var result = new List<string>();
            if (!string.IsNullOrEmpty(this.BindingName))
            {
                result.Add(this.BindingName);
            }
            if (!string.IsNullOrEmpty(this.Binding))
            {
                // get paths from Binding
                var ss = Binding.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (ss.Length > 0)
                {
                    result.AddRange(ss);
                }
            }
            return result;
        }

        [DataMember] public DataLabelModel DataLabel { get; set; }
        [DataMember] public TreeMapType ChartType { get; set; }
        [DataMember] public string Binding { get; set; }
        [DataMember] public string BindingName { get; set; }
        [DataMember] public string ChildItemsPath { get; set; }
        [DataMember] public DataSourceModel DataSource { get; set; }

        /// <summary>
        /// Restores the base chart state, then the binding strings, child path and layout type by
        /// property name, then the data label.
        /// </summary>
        public static void Load(ITreeMap chart, TreeMapModel model)
        {
            ChartBaseModel.Load(chart, model);
            ObjectExtensions.SetProperty(chart, "Binding", model.Binding);
            ObjectExtensions.SetProperty(chart, "BindingName", model.BindingName);
            ObjectExtensions.SetProperty(chart, "ChildItemsPath", model.ChildItemsPath);
            ObjectExtensions.SetProperty(chart, "ChartType", model.ChartType);
            DataLabelModel.Load(chart, chart.DataLabel, model.DataLabel);
            // With no stored DataSource, the chart's current data source is left as it is.
            if (model.DataSource != null)
            {
                // The data is rebuilt using the stored ChildItemsPath, the same path it was
                // captured with.
                ObjectExtensions.SetProperty(chart, "DataSource", model.DataSource.RestoreDataSource(model.ChildItemsPath));
            }
        }
    }
    #endregion

}
