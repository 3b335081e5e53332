/*
 * Mutable line style that defaults to a solid black line of width 1; AddArrowToEnd stays false
 * until it is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class FOGLineSetting : IFOGLineSetting
    {
        public FOGLineSetting()
        {
            Width = 1;
            DashStyle = DashStyle.Solid;
            Color = Color.Black;
        }

        public int Width { get; set; }

        public Color Color { get; set; }

        public DashStyle DashStyle { get; set; }

        public bool AddArrowToEnd { get; set; }
    }
}
