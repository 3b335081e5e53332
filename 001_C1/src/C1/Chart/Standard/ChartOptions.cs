using System.ComponentModel;

namespace C1.Chart.Standard {
    /// <summary>
    /// Represents several options of <see cref="FlexChart{T}"/>.
    /// </summary>
    public class ChartOptions {
        /// <summary>
        /// Gets an instance of the <see cref="ChartOptions"/> class.
        /// </summary>
        public ChartOptions() {
            // Bar and column clusters default to 70% of the available width.
            ClusterSize = new ElementSize() { SizeType = ElementSizeType.Percentage, Value = 70 };
        }

        /// <summary>
        /// Gets whether to render the empty values as empty or interpolate them using neighbor points.
        /// </summary>
        [DefaultValue(false)]
        public bool InterpolateNulls { get; set; }

        /// <summary>
        /// Gets or sets the cluster size of <see cref="ChartType.Bar"/> and <see cref="ChartType.Column"/> charts.
        /// </summary>
        public ElementSize ClusterSize { get; set; } 

        /// <summary>
        /// Gets or sets the minimal size of the bubble charts.
        /// </summary>
        [DefaultValue(5d)]
        public double BubbleMinSize { get; set; } = 5d;

        /// <summary>
        /// Gets or sets the maximal size of the bubble charts.
        /// </summary>
        [DefaultValue(30d)]
        public double BubbleMaxSize { get; set; } = 30d;

        /// <summary>
        /// Gets or sets the neck width of funnel chart as a percentage of the total plot area width.
        /// </summary>
        [DefaultValue(0.2)]
        public double FunnelNeckWidth { get; set; } = 0.2;

        /// <summary>
        /// Gets or sets the neck height of funnel chart as a percentage of the total plot area height.
        /// </summary>
        [DefaultValue(0.2)]
        public double FunnelNeckHeight { get; set; } = 0.2;

        /// <summary>
        /// Gets or sets the type of neck for all funnel series.
        /// </summary>
        [DefaultValue(FunnelChartType.Default)]
        public FunnelChartType FunnelType { get; set; }

        /// <summary>
        /// Gets or sets whether the histogram will be cumulative. 
        /// </summary>
        [DefaultValue(false)]
        public bool HistogramCumulativeMode { get; set; }

        /// <summary>
        /// Gets or sets the bin width of histogram series. The bind width can be specified as a double value or 'Auto'. 
        /// If not set, the bin width will be determined automatically.
        /// </summary>
        [DefaultValue(double.NaN)]
        public double HistogramBinWidth { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets whether to draw the normal distribution curve on the histogram series. 
        /// </summary>
        [DefaultValue(false)]
        public bool HistogramNormalCurve { get; set; }

        /// <summary>
        /// Gets or sets the appearance of a histogram series.
        /// </summary>
        [DefaultValue(HistogramAppearance.Histogram)]
        public HistogramAppearance HistogramAppearance { get; set; } = HistogramAppearance.Histogram; 
    }
}
