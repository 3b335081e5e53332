using C1.Document.FlexChart;

namespace C1.Document
{
    /// <summary>
    /// RenderObject for flexchart and its derived type
    /// </summary>
    public class RenderFlexChart : RenderObject
    {
        /// <summary>
        /// create same render object
        /// </summary>
        /// <returns></returns>
        public override object CreateSame()
        {
            // Returns a fresh object with no chart set; Chart is not copied.
            return new RenderFlexChart();
        }

        private C1.Document.FlexChart.ChartBase _chart;

        /// <summary>
        /// Chart to be drawn
        /// </summary>
        public C1.Document.FlexChart.ChartBase Chart
        {
            get
            {
                return _chart;
            }
            set
            {
                _chart = value;
            }
        }
    }
}
