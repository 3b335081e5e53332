/*
 * A menu that sets where a FlexChart draws data labels, one item per LabelPosition value, and
 * rebuilds itself when the chart's label position differs from the cached one.
 */
using C1.Chart;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class DataLabelMenuItem : ChartMenuItemBase
    {
        public DataLabelMenuItem() : base(null, "Data Label")
        { }
        public DataLabelMenuItem(FlexChart chart = null, string text = "Data Label") : base(chart, text)
        { }

        private LabelPosition _position = LabelPosition.None;

        protected override void Init()
        {
            DropDownItems.Clear();
            if (Chart == null)
                return;

            DropDownItems.Add(new ToolStripLabel(Text) { Font = LabelFont });

            _position = Chart != null ? Chart.DataLabel.Position : LabelPosition.None;
            MenuItemFromEnum(_position, t =>
            {
                _position = t;
                if (Chart != null)
                {
                    // If labels are switched on while the content is empty, the "{value}" template
                    // is filled in so the labels have text to show.
                    Chart.DataLabel.Position = t;
                    // assign default content when required
                    if (t != LabelPosition.None && string.IsNullOrEmpty(Chart.DataLabel.Content))
                        Chart.DataLabel.Content = "{value}";
                }
            });
            Image = GetImage("DataLabel");
        }

        protected override bool IsDirty()
        {
            // A null chart compares as unequal, so this reports dirty, but Init then returns
            // without adding items.
            return base.IsDirty() || Chart?.DataLabel.Position != _position;
        }
    }
}
