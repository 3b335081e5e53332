using C1.Win.Chart.Localization;
using System.ComponentModel;

using C1.Chart;

namespace C1.Win.Chart
{
    /// <summary>
    /// Provides properties that are used to change the appearance and behavior of some chart types.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ChartOptions
    {
        /// <summary>
        /// With the default false, missing values are plotted as null instead of being
        /// interpolated.
        /// </summary>
        bool _interpolateNulls = false;
        /// <summary>
        /// The default cluster is 70 pixels.
        /// </summary>
        ElementSize _clusterSize = new ElementSize()
            { SizeType = ElementSizeType.Absolute, Value = 70 };
        /// <summary>
        /// BubbleMinSize and BubbleMaxSize are stored independently. Neither setter checks one
        /// against the other.
        /// </summary>
        double _bubbleMinSize = 5;
        double _bubbleMaxSize = 30;
        double _funnelNeckWidth = 0.2;
        double _funnelNeckHeight = 0.2;
        FunnelChartType _funnelType = FunnelChartType.Default;

        /// <summary>
        /// NaN requests an automatic bin width. Because NaN != NaN is always true, assigning NaN
        /// again still triggers a redraw.
        /// </summary>
        double _histogramBinWidth = double.NaN;
        bool _histogramCumulativeMode = false;
        bool _histogramNormalCurve = false;
        HistogramAppearance _histogramAppearance = HistogramAppearance.Histogram;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartOptions"/> class.
        /// </summary>
        public ChartOptions()
        {
        }      
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartOptions"/> class.
        /// </summary>
        /// <param name="chart">The owner FlexChart object.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ChartOptions(FlexChart chart)
        {
            _chart = chart;
        }
        FlexChart _chart;
        /// <summary>
        /// Gets the owner <see cref="FlexChart"/>.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FlexChart Chart
        {
            get { return _chart; }
            // Assigning the owner does not redraw. Later property changes redraw the new owner.
            set { _chart = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating how to handle null values on the chart. If set to true,
        /// missing values are interpolated, otherwise they are plotted as null.
        /// </summary>
        [DefaultValue(false)]
        [C1Description("ChartOptions.InterpolateNulls", "Gets or sets a value indicating how to interpret missing values.")]
        public bool InterpolateNulls
        {
            get { return _interpolateNulls; }
            set
            {
                if (_interpolateNulls != value)
                {
                    _interpolateNulls = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the width (for bar charts) or height (for column charts) that is
        /// allocated to all the bars or columns belonging to a particular group, in pixels.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [C1Description("ChartOptions.ClusterSize", "Gets or sets the cluster size for column and bar charts.")]
        public ElementSize ClusterSize
        {
            get { return _clusterSize; }
            set
            {
                if (_clusterSize != value)
                {
                    _clusterSize = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the minimal symbol size, in pixels, for the bubble chart. This property applies
        /// only to the <see cref="ChartType.Bubble"/> chart type.
        /// </summary>
        [DefaultValue(5.0)]
        [C1Description("ChartOptions.BubbleMinSize", "Gets or sets the minimal symbol size for bubble chart.")]
        public double BubbleMinSize
        {
            get { return _bubbleMinSize; }
            set
            {
                if (_bubbleMinSize != value)
                {
                    _bubbleMinSize = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the maximum symbol size, in pixels, for the bubble chart. This property applies
        /// only to the <see cref="ChartType.Bubble"/> chart type.
        /// </summary>
        [DefaultValue(30.0)]
        [C1Description("ChartOptions.BubbleMaxSize", "Gets or sets the maximum symbol size for bubble chart.")]
        public double BubbleMaxSize
        {
            get { return _bubbleMaxSize; }
            set
            {
                if (_bubbleMaxSize != value)
                {
                    _bubbleMaxSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the neck width value of funnel chart as a percentage of the overall component width.
        /// The value range is 0 to 1. This property applies to the
        /// <see cref="ChartType.Funnel"/> chart type.
        /// </summary>
        [DefaultValue(0.2)]
        [C1Description("ChartOptions.FunnelNeckWidth", "Gets or sets the neck width for funnel chart.")]
        public double FunnelNeckWidth
        {
            get { return _funnelNeckWidth; }
            set
            {
                // The change check compares against the raw value before clamping. For example,
                // assigning 1.5 stores 1, and assigning 1.5 again redraws again although the
                // stored value stays 1.
                if (_funnelNeckWidth != value)
                {
                    // Clamped into [0, 1]: -0.2 stores 0 and 1.5 stores 1.
                    if (value < 0)
                    {
                        _funnelNeckWidth = 0;
                    }
                    else if (value > 1)
                    {
                        _funnelNeckWidth = 1;
                    }
                    else
                    {
                        _funnelNeckWidth = value;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the neck height value of funnel chart as a percentage of the overall component height.
        /// The value range is 0 to 1. This property applies to the
        /// <see cref="ChartType.Funnel"/> chart type.
        /// </summary>
        [DefaultValue(0.2)]
        [C1Description("ChartOptions.FunnelNeckHeight", "Gets or sets the neck height for funnel chart.")]
        public double FunnelNeckHeight
        {
            get { return _funnelNeckHeight; }
            set
            {
                if (_funnelNeckHeight != value)
                {
                    // Same clamp as FunnelNeckWidth: out-of-range values are pinned to 0 or 1, and
                    // the check uses the unclamped value.
                    if (value < 0)
                    {
                        _funnelNeckHeight = 0;
                    }
                    else if (value > 1)
                    {
                        _funnelNeckHeight = 1;
                    }
                    else
                    {
                        _funnelNeckHeight = value;
                    }
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the type of funnel chart. This property applies to the
        /// <see cref="ChartType.Funnel"/> chart type.
        /// </summary>
        [DefaultValue(FunnelChartType.Default)]
        [C1Description("ChartOptions.FunnelType", "Gets or sets the type of funnel chart.")]
        public FunnelChartType FunnelType
        {
            get { return _funnelType; }
            set
            {
                if (_funnelType != value)
                {
                    _funnelType = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the histogram values are cumulative.
        /// </summary>
        [DefaultValue(false)]
        public bool HistogramCumulativeMode
        {
            get { return _histogramCumulativeMode; }
            set
            {
                if (_histogramCumulativeMode != value)
                {
                    _histogramCumulativeMode = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets the width of histogram bins. The <see cref="double.NaN"/> value assigns the width automatically.
        /// </summary>
        [DefaultValue(double.NaN)]
        public double HistogramBinWidth
        {
            get { return _histogramBinWidth; }
            set
            {
                if (_histogramBinWidth != value)
                {
                    _histogramBinWidth = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the normal curve is shown.
        /// </summary>
        [DefaultValue(false)]
        public bool HistogramNormalCurve
        {
            get { return _histogramNormalCurve; }
            set
            {
                if (_histogramNormalCurve != value)
                {
                    _histogramNormalCurve = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the appearance of histogram values.
        /// </summary>
        [DefaultValue(HistogramAppearance.Histogram)]
        public HistogramAppearance HistogramAppearance
        {
            get { return _histogramAppearance; }
            set
            {
                if (_histogramAppearance != value)
                {
                    _histogramAppearance = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Initiates redraw process for flex chart depending on its property.
        /// </summary>
        protected void Invalidate()
        {
            // An instance made with the parameterless constructor has no owner until Chart is set.
            // Until then, setters only store their values.
            if (_chart != null)
            {
                _chart.Redraw();
            }
        }
    }
}
