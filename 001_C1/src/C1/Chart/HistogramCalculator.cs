using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace C1.Chart
{
    /// <summary>
    /// Provides calculations for the values of the histogram series (<see cref="Series"/>
    /// with <see cref="ChartType"/> value of <see cref="ChartType.Bar"/> or <see cref="ChartType.Column"/>
    /// that have <see cref="Series.Grouping"/> set to <see cref="Grouping.Histogram"/>).
    /// </summary>
    /// <remarks>
    /// Use this class to customize your histogram creation such as:
    /// hiding the overflow and/or underflow bins, hiding the specific
    /// overflor/underflow bin values and displaying the histograms in descending order.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramCalculator : BaseHistogramCalculator
    {
        /// <summary>
        /// Performs the actual calculation for the distribution values of data given in the distributionValues parameter. 
        /// </summary>
        /// <param name="xValues">The bin midpoints.</param>
        /// <param name="yValues">The bin frequencies.</param>
        /// <param name="distributionValues">The actual bin midpoints and frequencies.</param>
        protected override void ProcessDistributionValues(ref double[] xValues, ref double[] yValues, IOrderedEnumerable<KeyValuePair<double, double>> distributionValues)
        {
            int bucketsCount = distributionValues.Count();
            // Two extra points with a count of zero are added, one before the first bin and one
            // after the last.
            int valuesCount = bucketsCount + 2;

            xValues = new double[valuesCount];
            yValues = new double[valuesCount];

            for (int i = 0; i < bucketsCount; i++)
            {
                var bucketInfo = distributionValues.ElementAt(i);
                xValues[i + 1] = bucketInfo.Key;
                yValues[i + 1] = bucketInfo.Value;
            }

            // The zero points are placed one bin width outside the outer bins, so the series
            // starts and ends at zero. At least one bucket is required, or index 1 does not exist.
            xValues[0] = xValues[1] - base.BinWidth;
            yValues[0] = 0;

            xValues[valuesCount - 1] = xValues[valuesCount - 2] + base.BinWidth;
            yValues[valuesCount - 1] = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramCalculator"/> class.
        /// </summary>
        public HistogramCalculator()
        {
        }
    }
}
