using System;
using C1.Chart;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// Class contains various chart options.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ChartOptions
    {
        const bool InterpolateNullsDefault = false;
        /// <summary>
        /// The default enum value of ElementSizeType, paired with 70 as the cluster width value.
        /// </summary>
        const ElementSizeType ClusterSizeDefault = default(ElementSizeType);
        const double ClusterSizeValueDefault = 70;
        const double BubbleMinSizeDefault = 5;
        const double BubbleMaxSizeDefault = 30;

        const bool HistogramNormalCurveDefault = false;
        /// <summary>
        /// NaN asks the renderer to pick the bin width automatically.
        /// </summary>
        const double HistogramBinWidthDefault = Double.NaN;
        const HistogramAppearance HistogramAppearanceDefault = HistogramAppearance.Bar;
        const bool HistogramCumulativeModeDefault = false;

        bool _interpolateNulls = InterpolateNullsDefault;
        ElementSize _clusterSize = new ElementSize() { SizeType = ClusterSizeDefault, Value = ClusterSizeValueDefault };
        double _bubbleMinSize = BubbleMinSizeDefault;
        double _bubbleMaxSize = BubbleMaxSizeDefault;

        private bool _histogramNormalCurve = HistogramNormalCurveDefault;
        private double _histogramBinWidth = HistogramBinWidthDefault;
        private HistogramAppearance _histogramAppearance = HistogramAppearanceDefault;
        private bool _histogramCumulativeMode = HistogramCumulativeModeDefault;

        /// <summary>
        /// Gets or sets a value indicating whether data point with <b>null</b> value should
        /// be interpolated or treated as zero.
        /// </summary>
        public bool InterpolateNulls
        {
            get { return _interpolateNulls; }
            set { _interpolateNulls = value; }
        }

        /// <summary>
        /// Gets or sets the width of columns or bars in clustered charts relative 
        /// to the available space.
        /// </summary>
        public ElementSize ClusterSize
        {
            get { return _clusterSize; }
            set { _clusterSize = value; }
        }

        /// <summary>
        /// Gets or sets the minimal size of the bubble diameter in pixels. 
        /// </summary>
        public double BubbleMinSize
        {
            get { return _bubbleMinSize; }
            set { _bubbleMinSize = value; }
        }

        /// <summary>
        /// Gets or sets the maximal size of the bubble diameter in pixels. 
        /// </summary>
        public double BubbleMaxSize
        {
            get { return _bubbleMaxSize; }
            set { _bubbleMaxSize = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether normal curve should be displayed
        /// in <b>Histogram</b> chart.
        /// </summary>
        public bool HistogramNormalCurve
        {
            get { return _histogramNormalCurve; }
            set { _histogramNormalCurve = value; }
        }

        /// <summary>
        /// Gets or sets the histogram bin width. Set this property to <b>Double.NaN</b> to
		/// use the automatic selection algorithm.The default value is <b>Double.NaN</b>.
        /// </summary>
        public double HistogramBinWidth
        {
            get { return _histogramBinWidth; }
            set { _histogramBinWidth = value; }
        }

        /// <summary>
        /// Gets or sets the histogram bin appearance.
        /// </summary>
        public HistogramAppearance HistogramAppearance
        {
            get { return _histogramAppearance; }
            set { _histogramAppearance = value; }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the values of the histogram should be
		/// added to the sum of all previous values.The default value is <b>false.</b>
		///
		/// For example, the first histogram bin value remains the same,
		/// the second will be added to the first one, the third will be added to the second one,
		/// and the sum of all the histogram bins will be the last value in the series.
        /// </summary>
        public bool HistogramCumulativeMode
        {
            get { return _histogramCumulativeMode; }
            set { _histogramCumulativeMode = value; }
        }
    }
}
