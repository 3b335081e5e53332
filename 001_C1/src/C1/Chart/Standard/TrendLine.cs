using System;
using System.Linq;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Renders the trend line on the chart. 
    /// </summary>
    public class TrendLine : Series, IDataLabelProvider, ITrendLine
    {
        /// <summary>
        /// All fit settings live in the calculator; the properties below just forward to it.
        /// </summary>
        TrendLineCalculator calculator;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrendLine"/> class.
        /// </summary>
        public TrendLine() : base()
        {
            this.calculator = new TrendLineCalculator();
        }

        /// <summary>
        /// Gets or sets the regression type of the trend line.
        /// </summary>
        public FitType FitType
        {
            get
            {
                return calculator.FitType;
            }
            set
            {
                calculator.FitType = value;
            }
        }

        /// <summary>
        /// Gets or sets the regression order for polynomial regression type.
        /// </summary>
        public int Order
        {
            get
            {
                return calculator.Order;
            }
            set
            {
                calculator.Order = value;
            }
        }
        /// <summary>
        /// Gets or sets a integer value specifies the number of points to generate along the curve.
        /// </summary>
        public int SampleCount
        {
            get
            {
                return calculator.SampleCount;
            }
            set
            {
                calculator.SampleCount = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying the start value on x-axis of the trend line's curve 
        /// </summary>
        public double MinX
        {
            get
            {
                return calculator.MinX;
            }
            set
            {
                calculator.MinX = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying the end value on x-axis of the trend line's curve.
        /// </summary>
        public double MaxX
        {
            get
            {
                return calculator.MaxX;
            }
            set
            {
                calculator.MaxX = value;
            }
        }
        /// <summary>
        /// Gets the calculated parameters using curve fitting algorithms. 
        /// </summary>
        public double[] Coefficients
        {
            get
            {
                return calculator.Coeffs;
            }
        }

        /// <summary>
        /// Gets series' data values for a given dimension.
        /// </summary>
        public override double[] GetValues(int dim)
        {
            // Fits on every call using the source x-values (dimension 1) and y-values (dimension
            // 0) from the base cache, so the curve is recalculated rather than cached.
            calculator.Calculate(base.GetValues(1), base.GetValues(0));

            // Dimension 0 returns the generated y-values and dimension 1 the generated x-values of
            // the fitted curve; any other dimension returns null.
            if (dim == 0)
                return calculator.YVals;

            if (dim == 1)
                return calculator.XVals;

            return null;
        }

        protected override ChartType? GetChartType()
        {
            // A trend line always renders as a line regardless of the ChartType property.
            return C1.Chart.ChartType.Line;
        }

        bool IDataLabelProvider.IsDataLabel(DataPoint dp)
        {
            // Only points whose x-value matches an x-value of the source data get a label, not
            // every generated sample along the curve.
            var xvals = base.GetValues(1);
            return xvals != null && xvals.Contains(dp.DataX);
        }
    }
}
