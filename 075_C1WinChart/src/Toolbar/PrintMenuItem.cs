/*
 * A menu with Print and Print Preview items that send the resolved chart to
 * ChartUtilities.PrintChart; the items are built once in the constructor.
 */
using C1.Chart;
using C1.Win.Ribbon;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class PrintMenuItem : ChartMenuItemBase
    {
        public PrintMenuItem() : base(null, "Print")
        {
            InitItems();
        }

        public PrintMenuItem(FlexChart chart = null) : base(chart, "Print")
        {
            InitItems();
        }

        private void InitItems()
        {
            Image = GetImage("Print");
            DropDownItems.Add("Print", GetImage("Print"), (s, a) =>
            {
                Print(false);
            });
            DropDownItems.Add("Print Preview..", GetImage("Preview"), (s, a) =>
            {
                Print(true);
            });
        }

        /// <summary>
        /// Virtual so a subclass can print differently; does nothing while no chart is resolved.
        /// </summary>
        protected virtual void Print(bool preview = false)
        {
            if (Chart != null)
                ChartUtilities.PrintChart(Chart, preview);
        }
    }
}
