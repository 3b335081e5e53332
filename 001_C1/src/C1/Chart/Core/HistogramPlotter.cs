// Written from its callers: the plotter of histogram chart types, which no part holds.
using System.ComponentModel;

namespace C1.Chart.Plotters
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HistogramPlotter
    {
        /// <summary>
        /// The binned values of a series: dimension 0 gives the bin frequencies, 1 the bin
        /// centres. A histogram series bins itself; any other series is binned here from its raw
        /// values with the given calculator, or a new one.
        /// </summary>
        public static double[] GetValues(ISeries series, int dim, HistogramCalculator calculator)
        {
            if (series is IHistogramSeries)
                return series.GetValues(dim);
            var raw = series.GetValues(0);
            if (raw == null)
                return null;
            calculator = calculator ?? new HistogramCalculator();
            calculator.Calculate(raw, raw, ChartType.Histogram);
            return dim == 0 ? calculator.YVals : dim == 1 ? calculator.XVals : null;
        }
    }
}
