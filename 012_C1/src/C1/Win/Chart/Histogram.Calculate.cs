/*
 * Turns the series' bound values into histogram bins for drawing. The histogram settings live in a
 * HistogramCalculator, and its PropertyChanged event invalidates the series. The normal-curve
 * object invalidates the series in the same way when it changes. GetValues rebins on every call.
 * For dimension 1 it returns the bin positions; for dimension 0 it returns either the counts or
 * the cumulative counts, depending on CumulativeMode. A data-source change clears the calculator's
 * cache first.
 */
using System;
using C1.Chart;
using C1.Win.Chart.Localization;


namespace C1.Win.Chart
{
	public partial class Histogram : Series, IHistogramSeries, IDistributionSeries
    {
        private ChartStyle _ofsStyle;
        private HistogramCalculator _calculator;
        private NormalCurve _normalCurve;
        private HistogramAppearance _histogramApperance;

        INormalCurve IHistogramSeries.NormalCurve { get => NormalCurve; }
        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="Histogram"/> class.
        /// </summary>
        public Histogram()
        {
            // Assigned through the property rather than the field, so the setter attaches the
            // Invalidate handler to the new curve.
            NormalCurve = new NormalCurve();
            _calculator = new HistogramCalculator();
            _calculator.PropertyChanged += (s,e) => Invalidate();
            _histogramApperance = HistogramAppearance.HistogramAndFrequencyPolygon;
        }
        #endregion

        #region Object model
        /// <summary>
        /// Gets or sets the Appearance Type.
        /// </summary>
        [C1Description("Histogram.HistogramAppearance", "Gets or sets the Appearance Type.")]
        public HistogramAppearance HistogramAppearance
        {
            get => _histogramApperance;
            set
            {
                _histogramApperance = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the cumulative mode state
        /// </summary>
        [C1Description("Histogram.CumulativeMode", "Gets or sets the cumulative mode state")]
        public bool CumulativeMode
        {
            get => _calculator.CumulativeMode;
            set => _calculator.CumulativeMode = value;
        }

        /// <summary>
        ///  Gets or sets a positive decimal number for the range of a bin.
        /// </summary>
        [C1Description("Histogram.BinWidth", "Gets or sets a positive decimal number for the range of a bin.")]
        public double BinWidth
        {
            get => _calculator.BinWidth;
            set => _calculator.BinWidth = value;
        }
        /// <summary>
        /// Gets or sets the Normal Curve
        /// </summary>
        [C1Description("Histogram.NormalCurve", "Gets or sets the Normal Curve")]
        public NormalCurve NormalCurve
        {
            get => _normalCurve;
            set
            {
                _normalCurve = value;
                _normalCurve.PropertyChanged += (s, o) => Invalidate();
            }
        }
        #endregion
        #region Overrides
        public override double[] GetValues(int dim)
        {
            // Only the dimension-1 values are read, and the same array goes in as both arguments,
            // so the bins are built from that single column of raw data.
            var xVals = base.GetValues(1);
            Calculate(xVals, xVals);
            if(dim == 0)
            {
                return !_calculator.CumulativeMode ? _calculator.YVals: _calculator.CumulativeValues;
            }
            if(dim == 1)
            {
                return _calculator.XVals;
            }
            // Any dimension other than 0 or 1 has no data.
            return null;
        }
        void Calculate(double[] yVals, double[] xVals)
        {
            _calculator.Calculate(yVals, xVals, GetChartType(),null);
        }
        protected override void OnDataSourceChanged()
        {
            // Called before base.OnDataSourceChanged, so the cache is already empty by the time
            // the base handling runs.
            _calculator.ClearCache();
            base.OnDataSourceChanged();
        }
        protected override ChartType? GetChartType()
        {
            return C1.Chart.ChartType.Histogram;
        }
        #endregion
    }
}
