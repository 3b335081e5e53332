/*
 * A ribbon tab that carries a FlexChart reference, which RibbonTools.GetChart reads for items in
 * this tab whose group has no chart; Dispose drops the reference before the base disposal runs.
 */
using C1.Win.Ribbon;
using C1.Win.Chart;

namespace C1.Win.Chart.Ribbon
{
    public class ChartRibbonTab : RibbonTab
    {
        private FlexChart _chart;
        public ChartRibbonTab() { }

        public ChartRibbonTab(FlexChart chart, string text = "Chart")
        {
            _chart = chart;
            Text = text;
        }

        internal FlexChart Chart
        {
            get { return _chart; }
            set { _chart = value; }
        }

        protected override void Dispose(bool disposing)
        {
            _chart = null;
            base.Dispose(disposing);
        }
    }
}
