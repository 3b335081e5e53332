/*
 * Computes a moving-average series (simple, exponential, weighted or triangular) from paired x and
 * y arrays and caches it in XVals and YVals. Calculate picks one of the private routines by Type,
 * and that routine writes both cache arrays; later calls return at once while the cache is filled.
 * Changing Type or Period clears the cache and raises PropertyChanged, but Calculate never
 * compares new input with the cached result, so callers passing new data must call ClearCache
 * first. Each output point sits at the x of the last item in its window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// This class contains calculated Moving Average.
    /// </summary>
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class MovingAverageCalculator : INotifyPropertyChanged
    {
        /// <summary>
        /// Selected algorithm; a value matching no case in Calculate leaves the cache null.
        /// </summary>
        private MovingAverageType _type;
        /// <summary>
        /// Window width, default 2. Every routine divides by it and starts output at index Period -
        /// 1.
        /// </summary>
        private int _period = 2;
        /// <summary>
        /// Cached result; null means not computed yet or cleared. The getters return these arrays
        /// themselves, not copies.
        /// </summary>
        private double[] _xVals;
        private double[] _yVals;

        /// <remarks>
        /// Moving Average Type property determines the calculation that will be performed to create the Moving Average. 
        /// </remarks>
        public MovingAverageType Type
        {
            get { return _type; } 
            set 
            {
                // Only a real change clears the cache, so assigning the same value keeps the
                // computed series.
                if (_type != value)
                {
                    _type = value;
                    // The cache is cleared before PropertyChanged is raised, so a handler that
                    // calls Calculate gets a fresh result.
                    ClearCache();
                    OnPropertyChanged("Type");
                }
            }
        }

        /// <remarks>
        /// Period defines the width of the window for calculations, that is number of items in each Moving Average data point. 
        /// </remarks>
        public int Period 
        { 
            get { return _period; } 
            set 
            {
                if (_period != value)
                {
                    _period = value;
                    // Same order as Type: cache first, then notification.
                    ClearCache();
                    OnPropertyChanged("Period");
                }
            }
        }

        public double[] XVals
        {
            get { return _xVals; }
        }

        /// <summary>
        /// For every type this holds input length - Period + 1 averages when there are at least
        /// Period points, and is empty otherwise.
        /// </summary>
        public double[] YVals
        {
            get { return _yVals; }
        }

        /// <summary>
        /// Reset cache and direct moving average calculator for recalculating.
        /// </summary>
		public void ClearCache()
        {
            // Calculate checks both arrays for null, so clearing them is what forces the next
            // recompute.
            _xVals = null;
            _yVals = null;
        }

        /// <summary>
        /// With yvals null nothing is computed and the cache stays null. The routines loop over
        /// xvals.Length and index yvals the same way, so yvals needs at least as many entries as
        /// xvals.
        /// </summary>
        public void Calculate(double[] xvals, double[] yvals)
        {
            if (_xVals != null && _yVals != null) return;
            // process reale case - xvals = null
            if (xvals == null && yvals != null)
            {
                // Each point gets its index as x: five y values get x = 0, 1, 2, 3, 4.
                int size = yvals.Length;
                xvals = new double[size];
                for (int i = 0; i < size; i++)
                {
                    xvals[i] = i;
                }
            }
            // calc moving average
            if (xvals != null && yvals != null)
            {
                switch (Type)
                {
                    case MovingAverageType.Simple:
                        simpleMovingAverage(xvals, yvals, false);
                        break;
                    case MovingAverageType.Exponential:
                        exponentialMovingAverage(xvals, yvals);
                        break;
                    case MovingAverageType.Weighted:
                        weightedMovingAverage(xvals, yvals);
                        break;
                    case MovingAverageType.Triangular:
                        triangularMovingAverage(xvals, yvals);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps a running sum of the last P values: add the new one and, once the window is full,
        /// subtract the one that left. With P = 3 and y = 1, 2, 3, 4 the output is 6/3 = 2 at index
        /// 2 and (6 + 4 - 1)/3 = 3 at index 3. forceFirstValues also emits the first P - 1 points
        /// as averages of what has been seen, 1/1 and 3/2 here, giving one entry per input.
        /// </summary>
        private void simpleMovingAverage(double[] xvals, double[] yvals, bool forceFirstValues = false)
        {
            int size = xvals.Length;
            // period
            int P = Period;
            // sum
            double s = 0;
            // result
            List<double> res0 = new List<double>();
            List<double> res1 = new List<double>();
            for (int i = 0; i < size; i++)
            {
                s += yvals[i];
                if (i >= P) s -= yvals[i - P];
                if (i >= P - 1)
                {
                    res0.Add(xvals[i]);
                    res1.Add(s / P);
                }
                else if (forceFirstValues)
                {
                    res0.Add(xvals[i]);
                    res1.Add(s / (i + 1));
                }
            }
            _xVals = res0.ToArray();
            _yVals = res1.ToArray();
        }

        /// <summary>
        /// Weights the newest value P, the previous one P - 1, down to 1, and divides by P(P+1)/2,
        /// the sum of those weights. Instead of re-weighting the window, wsum adds the new value
        /// times P and subtracts sum, the plain total of the previous P values, lowering every
        /// older weight by one. With P = 3 and y = 1, 2, 3, 4: index 2 gives (1 + 4 + 9)/6, index 3
        /// gives 14 + 12 - 6 = 20 = 2 + 6 + 12, over 6.
        /// </summary>
        private void weightedMovingAverage(double[] xvals, double[] yvals)
        {
            int size = xvals.Length;
            // period
            int P = Period;
            double divider = P * (P + 1) * 0.5;
            // sum (in window and weighted)
            double sum = 0;
            double wsum = 0;
            List<double> res0 = new List<double>();
            List<double> res1 = new List<double>();
            for (int i = 0; i < size; i++)
            {
                // sum trails one step: at index i it covers y[i - P] through y[i - 1], the values
                // whose weights drop this step.
                if (i > 0) sum += yvals[i - 1];
                if (i > P) sum -= yvals[i - P - 1];
                // Warm-up: until the window is full each value is weighted by its position in the
                // window.
                if (i < P - 1) wsum += yvals[i] * (i + 1);
                else
                {
                    wsum += yvals[i] * P;
                    if (i > P - 1) wsum -= sum;
                    res0.Add(xvals[i]);
                    res1.Add(wsum / divider);
                }
            }
            _xVals = res0.ToArray();
            _yVals = res1.ToArray();
        }

        /// <summary>
        /// Seeds with the simple mean of the first P - 1 values, then from index P - 1 moves the
        /// average 2/(P + 1) of the way toward each new value. With P = 3 and y = 2, 4, 6 the seed
        /// is 3 and the first output is 3 + 0.5 × (6 - 3) = 4.5. With P = 1 there is no seed and
        /// the factor is 1, so output equals input.
        /// </summary>
        private void exponentialMovingAverage(double[] xvals, double[] yvals)
        {
            int size = xvals.Length;
            // period
            int P = Period;
            double sum = 0;
            // result
            List<double> res0 = new List<double>();
            List<double> res1 = new List<double>();
            for (int i = 0; i < size; i++)
            {
                if (i <= P - 2)
                {
                    // first P - 1 values give SMA
                    sum += yvals[i];
                    // The running total becomes the seed mean, which the else branch then updates
                    // in place.
                    if (i == P - 2) sum /= (P - 1);
                }
                else
                {
                    sum += (2.0 / (P + 1.0)) * (yvals[i] - sum);
                    res0.Add(xvals[i]);
                    res1.Add(sum);
                }
            }

            _xVals = res0.ToArray();
            _yVals = res1.ToArray();
        }

        /// <summary>
        /// Averages twice: a simple average with forceFirstValues, keeping one value per input,
        /// then another P-wide simple average of that, which drops the first P - 1 points. The
        /// first pass writes _xVals and _yVals, which are read back as input to the second pass and
        /// then overwritten.
        /// </summary>
        private void triangularMovingAverage(double[] xvals, double[] yvals)
        {
            int P = Period;
            simpleMovingAverage(xvals, yvals, true);
            List<double> res0 = new List<double>();
            List<double> res1 = new List<double>();
            double sum = 0;
            xvals = _xVals;
            yvals = _yVals;
            int size = xvals.Length;
            for (int i = 0; i < size; i++)
            {
                sum += yvals[i];
                if (i >= P) sum -= yvals[i - P];
                if (i >= P - 1)
                {
                    res0.Add(xvals[i]);
                    res1.Add(sum / P);
                }
            }
            _xVals = res0.ToArray();
            _yVals = res1.ToArray();
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(String propertyName)
        {
            // With no subscribers the event is null, and raising it would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
