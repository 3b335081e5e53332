/*
 * Fits a trend line to x and y data and caches the fitted curve in XVals and YVals and the fit
 * coefficients in Coeffs. Calculate drops invalid pairs, passes the rest to
 * LeastSquaresMethod.SolveLeastSquares, then evaluates the fitted function at SampleCount - 1
 * evenly spaced x values over the data range, or over MinX and MaxX when set, merged with the
 * data's own x values. The six min, max and average fit types instead keep a two-point horizontal
 * or vertical line from fillSpecialFitValues. Every property setter clears the cache and raises
 * PropertyChanged; GetRegressionStatistics reuses Calculate and compares fitted with actual y
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;


namespace C1.Chart
{
    /// <summary>
    /// This class contains calculated trend line.
    /// </summary>
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TrendLineCalculator : INotifyPropertyChanged
    {
        /// <summary>
        /// Default Linear; both Calculate and GetRegressionStatistics switch on it.
        /// </summary>
        private FitType _type = FitTypeDef;
        /// <summary>
        /// The default value of the <see cref="FitType"/> property..
        /// </summary>
        public const FitType FitTypeDef = FitType.Linear;
        /// <summary>
        /// Calculate asks for Order + 1 coefficients, capped by the number of valid points, and
        /// GetRegressionStatistics counts Order + 1 fitted parameters for Polynom and Fourier.
        /// </summary>
        private int _order = OrderDef;
        /// <summary>
        /// The default value of the <see cref="Order"/> property..
        /// </summary>
        public const int OrderDef = 2;
        /// <summary>
        /// Sets how dense the sampled curve is; Calculate generates SampleCount - 1 evenly spaced x
        /// values, 199 by default.
        /// </summary>
        private int _sampleCount = SampleCountDef;
        /// <summary>
        /// The default value of the <see cref="SampleCount"/> property..
        /// </summary>
        public const int SampleCountDef = 200;
        /// <summary>
        /// Cached results; Calculate treats non-null _xVals and _yVals as a finished result and
        /// returns without refitting.
        /// </summary>
        private double[] _xVals;
        private double[] _yVals;
        private double[] _coeffs;
        /// <summary>
        /// The default value of the <see cref="MinX"/> property..
        /// </summary>
        public const double MinxMaxxDef = double.NaN;
        /// <summary>
        /// NaN means no override: the sampled range then comes from the smallest and largest valid
        /// data x.
        /// </summary>
        private double _minX = MinxMaxxDef;
        private double _maxX = MinxMaxxDef;

        public TrendLineCalculator()
            : base()
        {
        }

        public FitType FitType
        {
            get { return _type; }
            set 
            {
                if (_type != value)
                {
                    _type = value;
                    // A real change invalidates the cached line and coefficients before listeners
                    // hear of it.
                    ClearCache();
                    OnPropertyChanged("FitType");
                }
            }
        }

        public int Order
        {
            get { return _order; }
            set 
            {
                if (_order != value)
                {
                    _order = value;
                    ClearCache();
                    OnPropertyChanged("Order");                
                }
            }
        }

        public int SampleCount
        {
            get { return _sampleCount; }
            set 
            { 
                if (_sampleCount != value)
                {
                    _sampleCount = value; 
                    ClearCache();
                    OnPropertyChanged("SampleCount");
                }
            }
        }

        /// <summary>
        /// Gets or sets minimum values for trend line calculator.
        /// </summary>
        public double MinX
        {
            get { return _minX; }
            set
            {
                if (_minX != value)
                {
                    _minX = value;
                    ClearCache();
                    OnPropertyChanged("MinX");
                }
            }
        }

        /// <summary>
        /// Gets or sets maximum values for trend line calculator.
        /// </summary>
        public double MaxX 
        {
            get { return _maxX; }
            set
            {
                if (_maxX != value)
                {
                    _maxX = value;
                    ClearCache();
                    OnPropertyChanged("MaxX");
                }
            }
        }

        public double[] XVals
        {
            get { return _xVals; }
        }

        public double[] YVals
        {
            get { return _yVals; }
        }

        /// <summary>
        /// Coefficients of the last least-squares fit, in the layout LeastSquaresMethod.Aproximate
        /// reads; null until Calculate runs.
        /// </summary>
        public double[] Coeffs
        {
            get { return _coeffs; }
        }

        /// <summary>
        /// Reset cache and direct trend line calculator for recalculating.
        /// </summary>
 		public void ClearCache()
        {
            // All three are cleared together; Calculate checks only _xVals and _yVals, so clearing
            // _coeffs alone would not force a refit.
            _xVals = null;
            _yVals = null;
            _coeffs = null;
        }

        /// <summary>
        /// Returns true at once when a result is cached, whatever data is passed, so new data needs
        /// ClearCache first. Returns false only when the least-squares solve fails for a regular
        /// fit type; with yvals null nothing is computed and true is still returned.
        /// </summary>
        public bool Calculate(double[] xvals, double[] yvals)
        {
            if (_xVals != null && _yVals != null) return true;
            // process reale case - xvals = null
            if (xvals == null && yvals != null)
            {
                // Missing x values become the indexes 0, 1, 2 and so on.
                int size = yvals.Length;
                xvals = new double[size];
                for (int i = 0; i < size; i++)
                {
                    xvals[i] = i;
                }
            }
            // calc trendline
            if (xvals != null && yvals != null)
            {
                double minX = this.MinX;
                double maxX = this.MaxX;
                FitType fitType = _type;

                // special cases
                if (fitType == FitType.AverageX || fitType == FitType.AverageY || 
                    fitType == FitType.MinX || fitType == FitType.MinY || 
                    fitType == FitType.MaxX || fitType == FitType.MaxY)
                {
                    // Fills XVals and YVals with a two-point line. The rest of the method still
                    // runs to compute coefficients, but keeps this line as the result.
                    fillSpecialFitValues(xvals, yvals);
                }

                // Arrays of different lengths are cut to the shorter one rather than rejected.
                int size = Math.Min(xvals.Length, yvals.Length);
                // ignore NaN
                var validxs = new List<double>();
                var validys = new List<double>();
                double validminX = double.MaxValue;
                double validmaxX = double.MinValue;
                for (int i = 0; i < size; i++)
                {
                    // Only pairs that DataUtils.IsValid accepts are fitted, and only their x
                    // values set the default sampling range.
                    if (DataUtils.IsValid(xvals[i], yvals[i]))
                    {
                        validxs.Add(xvals[i]);
                        if (xvals[i] < validminX) validminX = xvals[i];
                        if (xvals[i] > validmaxX) validmaxX = xvals[i];
                        validys.Add(yvals[i]);
                    }
                }
                double[] validxvals = validxs.ToArray();
                double[] validyvals = validys.ToArray();
                size = validxvals.Length;

                // A fit never gets more coefficients than points: Order 2 with two valid points
                // gives two coefficients.
                int ncoeff = Math.Min(Order + 1, size);
                // SampleCount 200 gives 199 sample points; a SampleCount of 2 or less gives one
                // point.
                int sampleCount = Math.Max(SampleCount - 1, 1);
                // The solver writes the coefficients into this array.
                _coeffs = new double[ncoeff];
                // apply LSM
                bool res = LeastSquaresMethod.SolveLeastSquares(size, validxvals, validyvals, ncoeff, _coeffs, fitType, false);
                // keep the two-point line built for the special cases
                if (_xVals != null && _yVals != null) return true;
                // A failed solve leaves _xVals null, so the next call tries again.
                if (!res) return false;

                // use custom MinX & MaxX
                if (!double.IsNaN(minX)) validminX = minX;
                // Custom bounds change only the sampled range; the valid data x values are still
                // merged in below, so data points outside MinX..MaxX still appear in the result.
                if (!double.IsNaN(maxX)) validmaxX = maxX;
                // define new xvals
                double step = (validmaxX - validminX) / (sampleCount - 1);
                // With a data range of 0 to 10 and 199 samples, step is 10/198 and the samples run
                // from 0 up to exactly 10.
                List<double> res1 = new List<double>();
                for (int i = 0; i < sampleCount; i++)
                {
                    res1.Add(validminX + step * i);
                }
                // Merging the data x values and sorting makes the curve pass through the x of
                // every data point; values equal to a sample are kept twice.
                res1.AddRange(validxvals);
                res1.Sort();
                _xVals = res1.ToArray();
                _yVals = new double[_xVals.Length];
                // calc fit yvals
                for (int i = 0; i < _xVals.Length; i++)
                {
                    // Each y is the fitted function evaluated at that x with the computed
                    // coefficients.
                    _yVals[i] = LeastSquaresMethod.Aproximate(fitType, _coeffs, _xVals[i]);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a two-point line across the valid data: MinX, MaxX and AverageX give a vertical
        /// line at that x from the smallest to the largest y; MinY, MaxY and AverageY give a
        /// horizontal line at that y from the smallest to the largest x. For points (1,5), (3,2),
        /// (2,8), MinX gives x = 1 from y 2 to 8 and AverageY gives y = 5 from x 1 to 3. With no
        /// valid pair it returns false and leaves the cache untouched.
        /// </summary>
        private bool fillSpecialFitValues(double[] xvals, double[] yvals)
        {
            int size = Math.Min(xvals.Length, yvals.Length);
            FitType fitType = _type;
            // define min max points
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            // define avereges
            double avgX = 0, avgY = 0;
            int ic = 0;
            // ignore NaN
            for (int i = 0; i < size; i++)
            {
                double x = xvals[i];
                double y = yvals[i];
                if (DataUtils.IsValid(x, y))
                {
                    if (x < minX) minX = x;
                    if (x > maxX) maxX = x;
                    avgX += x;
                    if (y < minY) minY = y;
                    if (y > maxY) maxY = y;
                    avgY += y;
                    ic++;
                }
            }
            // no valid data
            if (ic == 0) return false;
            // Averages count only valid pairs, so ic rather than size is the divisor.
            avgX /= ic;
            avgY /= ic;

            // create fit values arrays  (lines)
            _xVals = new double[2];
            _yVals = new double[2];
            switch (fitType)
            {
                case FitType.MinX:
                    _xVals[0] = minX;
                    _xVals[1] = minX;
                    _yVals[0] = minY;
                    _yVals[1] = maxY;
                    break;
                case FitType.MaxX:
                    _xVals[0] = maxX;
                    _xVals[1] = maxX;
                    _yVals[0] = minY;
                    _yVals[1] = maxY;
                    break;
                case FitType.MinY:
                    _xVals[0] = minX;
                    _xVals[1] = maxX;
                    _yVals[0] = minY;
                    _yVals[1] = minY;
                    break;
                case FitType.MaxY:
                    _xVals[0] = minX;
                    _xVals[1] = maxX;
                    _yVals[0] = maxY;
                    _yVals[1] = maxY;
                    break;
                case FitType.AverageX:
                    _xVals[0] = avgX;
                    _xVals[1] = avgX;
                    _yVals[0] = minY;
                    _yVals[1] = maxY;
                    break;
                case FitType.AverageY:
                    _xVals[0] = minX;
                    _xVals[1] = maxX;
                    _yVals[0] = avgY;
                    _yVals[1] = avgY;
                    break;
            }

            return true;
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String propertyName)
        {
            // The event is null until someone subscribes, and raising it then would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Gets statistics such as Standard Error, 'f-stat' et al.
        /// </summary>
        /// <param name="xs">Array containing x-axis values.</param>
        /// <param name="ys">Array containing y-axis values.</param>
        /// <returns>
        /// RegressionStatistics containing standard error, f-stats and other
        /// statistical information about the relevant Regression.
        /// </returns>
        public RegressionStatistics GetRegressionStatistics(double[] xs, double[] ys)
        {
            // If a result is already cached it is reused, so the statistics describe the last
            // computed fit rather than necessarily xs and ys.
            Calculate(xs, ys);
            int cnt = xs.Length;
            var fitValues = new double[cnt];
            // Fitted values are computed for every x in xs, including pairs Calculate skipped as
            // invalid.
            for (int i = 0; i < cnt; i++)
            {
                fitValues[i] = LeastSquaresMethod.Aproximate(FitType, Coeffs, xs[i]);
            }
            // Parameter count subtracted from the number of points: 2 for the other types, Order +
            // 1 for polynomial and Fourier fits, 1 for the six special lines. Ten points with a
            // linear fit give 8 degrees of freedom.
            int degrees = 2;
            switch (FitType)
            {
                case FitType.Polynom:
                case FitType.Fourier:
                    degrees = Order + 1;
                    break;
                case FitType.MinX:
                case FitType.MinY:
                case FitType.MaxX:
                case FitType.MaxY:
                case FitType.AverageX:
                case FitType.AverageY:
                    degrees = 1;
                    break;
            }
            return new RegressionStatistics(ys, fitValues, cnt - degrees);
        }

    }
}
