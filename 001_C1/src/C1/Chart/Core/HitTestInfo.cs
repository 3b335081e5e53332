// Written from its callers: the result of a chart hit test, which no part holds.
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HitTestInfo
    {
        public HitTestInfo(IChartBase chart, _Point point, ChartElement element)
        {
            ChartSource = chart;
            Point = point;
            ChartElement = element;
            PointIndex = -1;
            Distance = double.NaN;
            XValue = double.NaN;
            YValue = double.NaN;
        }

        public IChartBase ChartSource { get; }
        public _Point Point { get; }
        public ChartElement ChartElement { get; set; }
        public IAxis Axis { get; set; }
        public ISeries Series { get; private set; }
        public int PointIndex { get; private set; }
        public object Item { get; private set; }
        public double Distance { get; set; }
        public double XValue { get; private set; }
        public double YValue { get; private set; }
        public int GroupIndex { get; set; }

        public object X
        {
            get { return XValue; }
        }

        public object Y
        {
            get { return YValue; }
        }

        /// <summary>
        /// The x value as the series' x axis formats it.
        /// </summary>
        public string XLabel
        {
            get { return FormatValue(Series?.AxisX ?? (ChartSource as IChart)?.AxisX, XValue); }
        }

        public string YLabel
        {
            get { return FormatValue(Series?.AxisY ?? (ChartSource as IChart)?.AxisY, YValue); }
        }

        static string FormatValue(IAxis axis, double value)
        {
            return axis != null ? axis.FormatValue(value) : value.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        public void SetData(ISeries series, int pointIndex)
        {
            Series = series;
            PointIndex = pointIndex;
            Item = series != null && pointIndex >= 0 ? series.GetItem(pointIndex) : null;
        }

        /// <summary>
        /// Takes the series, point and data values of a hit area's data point.
        /// </summary>
        public void AssignDataPoint(DataPoint dp)
        {
            var chart = ChartSource as IChart;
            if (dp == null || chart == null || dp.SeriesIndex < 0 || dp.SeriesIndex >= chart.Series.Count)
                return;
            SetData(chart.Series[dp.SeriesIndex], dp.PointIndex);
            XValue = dp.DataX;
            YValue = dp.DataY;
        }
    }
}
