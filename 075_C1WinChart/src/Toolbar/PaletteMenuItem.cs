/*
 * A menu that selects the FlexChart palette from the first sixteen Palette values in the order
 * Enum.GetValues returns them. GetImage is overridden to return theme swatches, so both the items
 * built by MenuItemFromEnum and the menu's own image show colours. The menu image follows the
 * chosen palette.
 */
using C1.Chart;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class PaletteMenuItem : ChartMenuItemBase
    {
        public PaletteMenuItem() : base(null, "Palette")
        { }

        public PaletteMenuItem(FlexChart chart = null, string text = "Palette") : base(chart, text)
        { }
        private Palette _paletteType;

        protected override void Init()
        {
            DropDownItems.Clear();
            if (Chart == null)
                return;

            DropDownItems.Add(new ToolStripLabel("Palette") { Font = LabelFont });

            _paletteType = Chart != null ? Chart.Palette : Palette.Standard;

            MenuItemFromEnum(_paletteType, t =>
            {
                _paletteType = t;
                if (Chart != null)
                    Chart.Palette = t;
                Image = GetImage(t.ToString());
            }, Enum.GetValues(typeof(Palette)).Cast<Palette>().Take(16).ToArray());

            // Swatches keep their own size instead of being scaled; the header label is skipped
            // because it is not a ToolStripMenuItem.
            foreach (var child in DropDownItems)
            {
                var childItem = child as ToolStripMenuItem;
                if (childItem != null)
                    childItem.ImageScaling = ToolStripItemImageScaling.None;
            }
            Image = GetImage(_paletteType.ToString());
        }

        protected override bool IsDirty()
        {
            return base.IsDirty() || Chart?.Palette != _paletteType;
        }

        protected override Image GetImage(string name)
        {
            return ChartUtilities.GetThemeSwatch(name);
        }
    }
}
