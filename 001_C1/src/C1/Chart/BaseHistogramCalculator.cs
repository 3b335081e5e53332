using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Provides calculations for the values of the histogram series (<see cref="Series"/>
    /// with <see cref="ChartType"/> value of <see cref="ChartType.Bar"/> or <see cref="ChartType.Column"/>
    /// that have <see cref="Series.Grouping"/> set to <see cref="Grouping.Histogram"/>).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BaseHistogramCalculator : INotifyPropertyChanged
    {
        private double[] _xVals;
        private double[] _yVals;
        private string[] _xLabels;
        private bool _showOverflowBin = false;
        private bool _showUnderflowBin = false;
        /// <summary>
        /// NaN means not set; the thresholds are then derived from the data when first needed.
        /// </summary>
        private double _overflowBinValue = double.NaN;
        private double _underflowBinValue = double.NaN;
        private double _binWidth = double.NaN;
        private bool _binWidthDerived;
        private HistogramBinning _binningMode;
        private int _numberOfBins;
        private const string OtherFormat = "0";
        private bool _sortDesc = false;
        private bool _cumulative = false;
        private double[] _cumulativeYVals;
        private List<string> _keys;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseHistogramCalculator"/> class.
        /// </summary>
        public BaseHistogramCalculator()
        {
        }

        /// <summary>
        /// Sorts bars/columns by values in descending order.
        /// By default, the values for bars/columns are sorted in ascending order.
        /// </summary>
        public bool SortDescending
        {
            get
            {
                return _sortDesc;
            }
            set
            {
                if (_sortDesc != value)
                {
                    _sortDesc = value;
                    ClearCache();
                    OnPropertyChanged("SortDescending");
                }
            }
        }

        /// <summary>
        /// Gets the cumulative percentages of a <see cref="Series"/> that matches the current <see cref="CumulativeMode"/>.
        /// </summary>
        public double[] CumulativeValues
        {
            get
            {
                return this._cumulativeYVals;
            }
            protected set
            {
                this._cumulativeYVals = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the histogram plot should display the sum total or cumulative percentages.
        /// </summary>
        public bool CumulativeMode
        {
            get
            {
                return _cumulative;
            }
            set
            {
                if (_cumulative != value)
                {
                    _cumulative = value;
                    ClearCache();
                    // The event is raised with the name "CalculationMode", not with the property's
                    // own name.
                    OnPropertyChanged("CalculationMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets how the bins for a histogram series are calculated.
        /// </summary>
        public HistogramBinning BinningMode
        {
            get
            {
                return _binningMode;
            }
            set
            {
                if (_binningMode != value)
                {
                    _binningMode = value;
                    ClearCache();
                    OnPropertyChanged("BinningMode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the bin width interval when the <see cref="BinningMode"></see>
        /// is set to <see cref="HistogramBinning.BinWidth"></see>. Ignored otherwise.
        /// By default, the histogram calculator scales the values itself.
        /// </summary>
        public double BinWidth
        {
            get
            {
                return _binWidth;
            }
            set
            {
                // Non-positive values are ignored, so the width cannot be reset to NaN through
                // this setter.
                if ((_binWidth != value || _binWidthDerived) && value > 0)
                {
                    _binWidth = value;
                    _binWidthDerived = false;
                    ClearCache();
                    OnPropertyChanged("BinWidth");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value that defines the minimum threshold for the overflow bin. 
        /// Values greater than this will create an additional overflow bin.
        /// If <see cref="ShowOverflowBin"></see> is false, this propery will be ignored.
        /// If the <see cref="ShowOverflowBin"></see> is true and this property is not set,
        /// the value is automatically calculated.
        /// </summary>
        public double OverflowBin
        {
            get
            {
                return _overflowBinValue;
            }
            set
            {
                if (_overflowBinValue != value)
                {
                    _overflowBinValue = value;
                    ClearCache();
                    OnPropertyChanged("OverflowBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value that defines the maximum threshold for the underflow bin. 
        /// Values below than this will create an additional underflow bin.
        /// If <see cref="ShowUnderflowBin"></see> is false, this propery will be ignored.
        /// If the <see cref="ShowUnderflowBin"></see> is true and this property is not set,
        /// the value is automatically calculated.
        /// </summary>
        public double UnderflowBin
        {
            get
            {
                return _underflowBinValue;
            }
            set
            {
                if (_underflowBinValue != value)
                {
                    _underflowBinValue = value;
                    ClearCache();
                    OnPropertyChanged("UnderflowBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of bins (bars) that will be created
        /// when <see cref="BinningMode"></see> is set to <see cref="HistogramBinning.NumberOfBins"></see>. 
        /// </summary>
        public int NumberOfBins
        {
            get
            {
                return _numberOfBins;
            }
            set
            {
                // Values of zero or less are ignored.
                if (_numberOfBins != value && value > 0)
                {
                    _numberOfBins = value;
                    ClearCache();
                    OnPropertyChanged("NumberOfBins");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the overflow bin should be shown or not.
        /// </summary>
        public bool ShowOverflowBin
        {
            get
            {
                return _showOverflowBin;
            }
            set
            {
                if (_showOverflowBin != value)
                {
                    _showOverflowBin = value;
                    ClearCache();
                    OnPropertyChanged("ShowOverflowBin");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the underflow bin should be shown or not.
        /// </summary>
        public bool ShowUnderflowBin
        {
            get
            {
                return _showUnderflowBin;
            }
            set
            {
                if (_showUnderflowBin != value)
                {
                    _showUnderflowBin = value;
                    ClearCache();
                    OnPropertyChanged("ShowUnderflowBin");
                }
            }
        }

        /// <summary>
        /// Gets the array of the calculated x-values to display.
        /// </summary>
        public double[] XVals
        {
            get { return _xVals; }
        }

        /// <summary>
        /// Gets the array of calculated x-lables, optionally specifying the range of the bin.
        /// </summary>
        public string[] XLabels() 
        {
            return _xLabels;
        }

        /// <summary>
        /// Gets the calculated y-values (number of items in each group).
        /// </summary>
        public double[] YVals
        {
            get { return _yVals; }
        }

        /// <summary>
        /// Clears the cached x- and y-values.
        /// </summary>
        public void ClearCache()
        {
            _xVals = null;
            _yVals = null;
            _cumulativeYVals = null;
        }

        /// <summary>
        /// Sample standard deviation (divides by n-1). A single value gives 0/0 = NaN.
        /// </summary>
        private double CalculateSigma(double[] v)
        {
            double avg = v.Average();

            return ((Math.Sqrt(v.Sum(d => ((d - avg) * (d - avg))) / (v.Length - 1))));
        }

        /// <summary>
        /// The thresholds are mean ± 3 sigma of the values.
        /// </summary>
        private double GetUnderflowBinThreshold(double[] v)
        {
            return v.Average() - (CalculateSigma(v) * 3);
        }

        private double GetOverflowBinThreshold(double[] v)
        {
            return v.Average() + (CalculateSigma(v) * 3);
        }

        /// <summary>
        /// Width = 3.5·sigma / n^(1/3). Example: sigma=2, n=8 gives 3.5.
        /// </summary>
        private double CalculateWidthBySturgesRules(double[] v)
        {
            return (3.5 * CalculateSigma(v)) /
              (Math.Pow(v.Length, 1.0f / 3.0f));
        }

        /// <summary>
        /// Performs the calculations of histogram values.
        /// </summary>
        /// <param name="xvals">The x-values to be used in calculations.</param>
        /// <param name="yvals">The y-values to be used in calculations.</param>
        /// <param name="type">The chart type to be used in calculations.</param>
        /// <param name="names">The category names of given yvals.</param>
        public void Calculate(double[] xvals, double[] yvals, ChartType? type, List<string> names = null)
        {
            // Without x values, the index of each y value is used as its x.
            if (xvals == null && yvals != null)
            {
                int n = yvals.Length;
                xvals = new double[n];
                for (int i = 0; i < n; i++)
                {
                    xvals[i] = i;
                }
            }
            if (xvals != null && yvals != null)
            {
                // NaNs are removed from each array on its own, so the pairs can shift out of line
                // when only one side has a NaN.
                xvals = xvals
                    .Where(v => !double.IsNaN(v))
                    .ToArray();
                yvals = yvals
                    .Where(v => !double.IsNaN(v))
                    .ToArray();

                if (!type.HasValue || RenderUtils.IsHistogram(type))
                {
                    BuildNumericBins(xvals, yvals);

                    // A running total of the bin counts, computed once per cache.
                    if (this._cumulative && this._cumulativeYVals == null && YVals != null && YVals.Length > 0)
                    {
                        // Create Cumulative Values
                        this._cumulativeYVals = new double[YVals.Length];
                        this._cumulativeYVals[0] = YVals[0];
                        for (int i = 1; i < YVals.Length; i++) this._cumulativeYVals[i] = YVals[i] + this._cumulativeYVals[i - 1];
                    }
                }
                else // category values
                {
                    getValuesFromCategories(xvals, yvals, names);
                }
            }      
        }

        internal void BuildNumericBins(double[] xVals, double[] yvals)
        {
            // cache
            if (_xVals != null && _yVals != null) return;

            int val_n = Math.Min(xVals.Length, yvals.Length);
            if (val_n == 0) return;

            double v_min = xVals.Min();

            // A width derived from the data is stored in _binWidth, which HistogramCalculator
            // reads, and is derived again for later data.
            if (_binWidthDerived || double.IsNaN(_binWidth) || _binWidth <= 0)
            {
                _binWidth = CalculateWidthBySturgesRules(xVals);
                _binWidthDerived = true;
            }

            Dictionary<double, double> bins = new Dictionary<double, double>();

            // Bins are aligned to multiples of the width at or below the minimum, so the keys are
            // the left edges of the bins.
            var start = Math.Floor(v_min / _binWidth) * _binWidth;
            for (int i = 0; i < val_n; i++)
            {
                // Rounding to 14 digits keeps floating-point error from pushing a value on a bin
                // edge into the bin below, and keeps equal edges mapped to the same dictionary
                // key.
                double currBucket = Math.Round(start + Math.Floor(Math.Round((xVals[i] - start) / _binWidth, 14)) * _binWidth, 14);
                if (!bins.ContainsKey(currBucket))
                {
                    bins.Add(currBucket, 0);
                }
                bins[currBucket]++;
            }

            var distribution = bins.OrderBy(p => p.Key);
            ProcessDistributionValues(ref _xVals, ref _yVals, distribution);
        }

        /// <summary>
        /// Performs the actual calculation for the distribution values of data given in the distributionValues parameter. 
        /// </summary>
        /// <param name="xValues">The bin midpoints.</param>
        /// <param name="yValues">The bin frequencies.</param>
        /// <param name="distributionValues">The actual bin midpoints and frequencies.</param>
        protected virtual void ProcessDistributionValues(ref double[] xValues, ref double[] yValues, IOrderedEnumerable<KeyValuePair<double, double>> distributionValues)
        {
            // ElementAt re-enumerates the ordered sequence each time, so this is quadratic in the
            // number of bins.
            int bucketCount = distributionValues.Count();
            xValues = new double[bucketCount];
            yValues = new double[bucketCount];

            for (int i = 0; i < bucketCount; i++)
            {
                var bucketInfo = distributionValues.ElementAt(i);
                xValues[i] = bucketInfo.Key;
                yValues[i] = bucketInfo.Value;
            }
        }

        private void getValuesFromCategories(double[] xVals, double[] yVals, List<string> names = null)
        {
            // cache
            if (_xVals != null && _yVals != null && names == this._keys) return;

            this._keys = names;
            var result = new Dictionary<string, double>();

            if (names != null)
            {
                if (names.Count > 0)
                {
                    var distributionValues = new List<KeyValuePair<string, double>>();

                    for (int i = 0; i < yVals.Length; i++)
                    {
                        // names must have at least as many entries as yVals. Equal names are added
                        // up into one category.
                        distributionValues.Add(new KeyValuePair<string, double>(names.ElementAt(i), yVals[i]));
                    }

                    foreach (var kvp in from p in distributionValues
                                        group p by p.Key into g
                                        select new { Sum = g.Sum(p => p.Value), Name = g.Key })
                    {
                        result.Add(kvp.Name, kvp.Sum);
                    }
                }
            }
            else
            {
                List<double> ofVals = new List<double>();
                List<double> ufVals = new List<double>();
                double[] vals = yVals;

                if (yVals.Length == 0) return;

                double v_min = yVals.Min();
                double v_max = yVals.Max();

                int optionalBins = 0;

                if (this._showOverflowBin)
                {
                    double overflowBin = this._overflowBinValue;
                    if (double.IsNaN(overflowBin))
                    {
                        // A derived threshold is used for the current values only and is not
                        // stored.
                        overflowBin = GetOverflowBinThreshold(yVals);
                    }

                    ofVals = yVals.Where(v => v > overflowBin).ToList();
                    vals = vals.Where(v => v <= overflowBin).ToArray();

                    if (ofVals.Count > 0)
                    {
                        v_max = overflowBin;
                        optionalBins++;
                    }
                }

                if (this._showUnderflowBin)
                {
                    double underflowBin = this._underflowBinValue;
                    if (double.IsNaN(underflowBin))
                    {
                        underflowBin = GetUnderflowBinThreshold(yVals);
                    }

                    // The underflow filter uses vals, which already has the overflow values
                    // removed.
                    ufVals = vals.Where(v => v <= underflowBin).ToList();
                    vals = vals.Where(v => v > underflowBin).ToArray();

                    if (ufVals.Count > 0)
                    {
                        v_min = underflowBin;
                        optionalBins++;
                    }
                }

                if (this._binningMode == HistogramBinning.Automatic)
                {
                    this._binWidth = CalculateWidthBySturgesRules(yVals);
                    _binWidthDerived = true;
                    // The count includes the optional bins so that it can be compared with
                    // result.Count when the overflow bin is added.
                    _numberOfBins = (int)Math.Ceiling((v_max - v_min) / _binWidth) + optionalBins;
                }
                else if (this._binningMode == HistogramBinning.NumberOfBins)
                {
                    int mainBins = this._numberOfBins - optionalBins;
                    // If the optional bins use up all the requested bins, the width is NaN and no
                    // main bins are built.
                    this._binWidth = mainBins > 0 ? (v_max - v_min) / mainBins : double.NaN;
                    _binWidthDerived = true;
                }
                else if (this._binningMode == HistogramBinning.BinWidth)
                {
                    if (_binWidthDerived || double.IsNaN(this._binWidth) || _binWidth <= 0)
                    {
                        this._binWidth = CalculateWidthBySturgesRules(yVals);
                        _binWidthDerived = true;
                    }
                    
                    _numberOfBins = (int)Math.Ceiling((v_max - v_min) / _binWidth) + optionalBins;
                }

                if (this._showUnderflowBin && ufVals.Count > 0)
                {
                    result.Add(String.Format("≤ {0}", v_min.ToString(OtherFormat)), ufVals.Count);
                }

                if (!Double.IsNaN(this._binWidth))
                {
                    for (double i = v_min; i < v_max; i += this._binWidth)
                    {
                        double rangeMax = i + this._binWidth;
                        if (rangeMax > v_max && this._showOverflowBin && ofVals.Count > 0)
                        {
                            rangeMax = v_max;
                        }

                        // Only the very first bin includes its lower edge; the later ranges are
                        // open on the left so that a value on an edge is counted once.
                        if (result.Count == 0)
                        {
                            result.Add(String.Format("[{0}-{1}]", i.ToString(OtherFormat), rangeMax.ToString(OtherFormat)), vals.Count(d => d <= rangeMax && d >= i));
                        }
                        else
                        {
                            var key = String.Format("({0}-{1}]", i.ToString(OtherFormat), rangeMax.ToString(OtherFormat));
                            // The labels are rounded to whole numbers, so narrow bins can give the
                            // same label; their counts are added together.
                            if (!result.ContainsKey(key))
                            {
                                result.Add(key, vals.Count(d => d <= rangeMax && d > i));
                            }
                            else
                            {
                                result[key] += vals.Count(d => d <= rangeMax && d > i);
                            }
                        }
                    }
                }

                // The overflow bin is added only while there are fewer entries than _numberOfBins.
                if (this._showOverflowBin && ofVals.Count > 0 && result.Count < _numberOfBins)
                {
                    result.Add(String.Format("> {0}", v_max.ToString(OtherFormat)), ofVals.Count);
                }
            }


            if (result.Count > 0)
            {
                var finalCollection = this._sortDesc ? result.OrderByDescending(p => p.Value).ToList() : result.ToList();
                this._yVals = finalCollection.Select(p => p.Value).ToArray();
                this._xVals = new double[this._yVals.Length];
                // The category bars are placed at x = 0..n-1, and their labels carry the ranges.
                for (int i = 0; i < this._xVals.Length; i++) { this._xVals[i] = i; }
                this._xLabels = finalCollection.Select(p => p.Key).ToArray();
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first so that a handler removed on another thread
            // cannot leave it null between the check and the call.
            var Changed = this.PropertyChanged;
            if (Changed != null)
                Changed(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
