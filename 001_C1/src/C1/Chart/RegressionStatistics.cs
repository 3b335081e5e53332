using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// This class contains Regression statistics.
    /// </summary>
    public class RegressionStatistics 
    {
        private double _rsq = double.NaN;
        private double _ssr = double.NaN;
        private double _stdErr = double.NaN;
        private double _sse = double.NaN;
        private double _fStatistics = double.NaN;
        private int _degreesOfFreedom;

        /// <summary>
        /// Initializes a new instance of the RegressionStatistics class.
        /// </summary>
        /// <param name="values">Array containing actual values.</param>
        /// <param name="fitValues">Array containing Fitted/Predicted values.</param>
        /// <param name="degreesOfFreedom">Degrees of freedom.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public RegressionStatistics(double[] values, double[] fitValues, int degreesOfFreedom)
        {
            int cnt = values.Length;
            const int minimumValue = 2;

            this._degreesOfFreedom = degreesOfFreedom;

            // Rsq is the squared correlation of actual and fitted values, not 1 - SSE / SST.
            this._rsq = StatUtils.Rsq(values, fitValues);
            this._sse = StatUtils.Variance(values, fitValues);
            // Exactly two points get a standard error of 0 whatever the degrees of freedom.
            if (cnt == minimumValue)
            {
                this._stdErr = 0.0;
            }
            else
            {
                // With one parameter and four points, degreesOfFreedom is 3, so stdErr = sqrt(SSE
                // / 3).
                this._stdErr = Math.Sqrt(this._sse / this._degreesOfFreedom);
            }

            // Regression sum of squares: squared deviation of the fitted values from the mean of
            // the actual values.
            this._ssr = StatUtils.Variance(fitValues, values.Average());
            // The expression uses degreesOfFreedom as the model term and cnt - degreesOfFreedom -
            // 1 as the residual term. SSE of zero or cnt equal to degreesOfFreedom + 1 causes a
            // division by zero.
            this._fStatistics = this._ssr * this._degreesOfFreedom 
                              / this._sse / (cnt - this._degreesOfFreedom - 1);
        }

        /// <summary>
        /// Gets the Sum of Squared Errors (Residuals) value.
        /// </summary>
        public double Sse
        {
            get
            {
                return this._sse;
            }
        }

        /// <summary>
        /// Gets the Regression Sum of Squares (a.k.a. Explained Sum of Squares) value.
        /// </summary>
        public double Ssr
        {
            get
            {
                return this._ssr;
            }
        }

        /// <summary>
        /// Gets the Standard Error associated with the regression.
        /// </summary>
        public double StandardError
        {
            get
            {
                return this._stdErr;
            }
        }

        /// <summary>
        /// Gets the RSQ (a.k.a. Coefficient of Determination) value.
        /// </summary>
        public double Rsq
        {
            get
            {
                return this._rsq;
            }
        }

        /// <summary>
        /// Gets the Degrees of Freedom associated with the regression.
        /// </summary>
        public int DegreesOfFreedom
        {
            get
            {
                return this._degreesOfFreedom;
            }
        }

        /// <summary>
        /// Gets the F statistic value (also referred to as the F-Value).
        /// </summary>
        public double Fstat
        {
            get
            {
                return this._fStatistics;
            }
        }

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <returns>A string containing information about all the fields.</returns>
        public override string ToString()
        {
            return string.Format("RSQ:{0} Std Err:{1} Fstat:{2} DegF:{3} SSR:{4} SSE:{5}",
                this.Rsq, this.StandardError, this.Fstat, this.DegreesOfFreedom, this.Ssr, this.Sse);
        }
    }
}
