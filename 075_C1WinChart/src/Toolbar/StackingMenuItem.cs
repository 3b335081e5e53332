/*
 * A menu listing every Stacking value that sets the FlexChart's stacking mode, without a header
 * label.
 */
using C1.Chart;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class StackingMenuItem : ChartMenuItemBase
    {
        public StackingMenuItem(FlexChart chart = null, string text = "Stacked") : base(chart, text)
        { }
        private Stacking _stacking;

        protected override void Init()
        {
            DropDownItems.Clear();
            if (Chart == null)
                return;

            _stacking = Chart != null ? Chart.Stacking : Stacking.None;

            // The click does not update _stacking, so afterwards the cache differs from the chart
            // and the next OnChartChanged finds the menu dirty and rebuilds it with the new mode
            // checked.
            MenuItemFromEnum(_stacking, t =>
            {
                if (Chart != null)
                    Chart.Stacking = t;
            });
        }

        protected override bool IsDirty()
        {
            return base.IsDirty() || Chart?.Stacking != _stacking;
        }
    }
}
