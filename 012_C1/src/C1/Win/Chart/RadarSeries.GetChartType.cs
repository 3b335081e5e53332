/*
 * Translates the series' radar chart type into the general ChartType used by the chart.
 */
using C1.Chart;

namespace C1.Win.Chart
{
    public partial class RadarSeries:Series
    {
        /// <summary>
        /// Null until set, in which case GetChartType returns null.
        /// </summary>
        private RadarChartType? _chartType;

        protected override ChartType? GetChartType()
        {
            var ct = ChartType;
            if (ct != null)
            {
                switch (ct)
                {
                    case RadarChartType.RadarArea:
                        return C1.Chart.ChartType.RadarArea;
                    case RadarChartType.RadarColumn:
                        return C1.Chart.ChartType.RadarColumn;
                    case RadarChartType.RadarScatter:
                        return C1.Chart.ChartType.RadarScatter;
                    case RadarChartType.RadarLine:
                        return C1.Chart.ChartType.RadarLine;
                }
            }
            // A null ChartType, or any value outside the four cases, gives null.
            return null;
        }
    }
}
