/*
 * A menu that moves a FlexChart's legend, offering only the positions in ChartUtilities.Positions,
 * and rebuilds its items when the legend position changes outside the menu.
 */
using C1.Chart;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class LegendMenuItem : ChartMenuItemBase
    {
        public LegendMenuItem() : base(null, "Legend")
        {
            // The icon is set here rather than in Init, so it shows even while no chart is
            // attached and the dropdown is empty.
            Image = GetImage("Legend");
        }
        public LegendMenuItem(FlexChart chart = null, string text = "Legend") : base(chart, text)
        {
            Image = GetImage("Legend");
        }


        private Position _position = Position.Left;

        protected override void Init()
        {
            DropDownItems.Clear();
            if (Chart == null)
                return;
            _position = Chart != null ? Chart.Legend.Position : Position.Left;
            DropDownItems.Add(new ToolStripLabel(Text) { Font = LabelFont });
            MenuItemFromEnum(_position, t =>
            {
                _position = t;
                if (Chart != null)
                {
                    Chart.Legend.Position = t;
                }

            }, ChartUtilities.Positions);
        }

        protected override bool IsDirty()
        {
            return base.IsDirty() || Chart?.Legend.Position != _position;
        }
    }
}
