using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// This class provide a number of useful statistical calculations.
    /// </summary>
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class StatUtils
    {
        /// <summary>
        /// Gets the variance between the <paramref name="values"/> and the <paramref name="fitValues"/>.
        /// </summary>
        /// <param name="values">Array containing input values.</param>
        /// <param name="fitValues">Array containing aprox. values.</param>
        public static double Variance(double[] values, double[] fitValues)
        {
            // fitValues must be at least as long as values. The result is the sum of squared
            // differences, not divided by n.
            int n = values.Length;
            double sum1 = 0;
            // avg is not used in the result.
            double avg = values.Average();
            for (int i = 0; i < n; i++)
            {
                double d = values[i] - fitValues[i];
                sum1 += d * d;
            }
            return sum1;
        }

        /// <summary>
        /// Gets the variance between the <paramref name="values"/> and <paramref name="val"/>.
        /// </summary>
        /// <param name="values">Array containing input values.</param>
        /// <param name="val">Value to be compared with.</param>
        public static double Variance(double[] values, double val)
        {
            int n = values.Length;
            double sum1 = 0;
            for (int i = 0; i < n; i++)
            {
                double d = values[i] - val;
                sum1 += d * d;
            }
            return sum1;
        }

        /// <summary>
        /// Gets R-Squared (Rsq) which is a statistical measure of how close the actual data points
        /// are to the ideal/predicted/fit data points.
        /// </summary>
        /// <param name="values">Actual values.</param>
        /// <param name="fitValues">Preducted/Fit values.</param>
        public static double Rsq(double[] values, double[] fitValues)
        {
            int n = values.Length;
            double sumValues = 0; 
            double sumYVals = 0;
            double sumValuesSq = 0;
            double sumYValsSq = 0;
            double sumXY = 0;
            for (int i = 0; i < n; i++)
            {
                double v = values[i];
                double v1 = fitValues[i];
                sumValues += v;
                sumYVals += v1;
                sumValuesSq += (v * v);
                sumYValsSq += (v1 * v1);
                sumXY += (v * v1);
            }
            // Squared Pearson correlation between actual and fitted values. When either series is
            // constant the denominator is zero.
            double d = n * sumXY - sumValues * sumYVals;
            return d * d / ((n * sumValuesSq - sumValues * sumValues) * (n * sumYValsSq - sumYVals * sumYVals));
        }
    }
}
