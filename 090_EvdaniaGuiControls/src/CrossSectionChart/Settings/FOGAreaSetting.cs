/*
 * Point marker style for cross-section points: a symbol radius of 3 with a solid blue border of
 * width 1. Both are fixed after construction, though Border's members remain changeable.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class FOGAreaSetting : IAreaSetting
    {
        public FOGAreaSetting()
        {
            RadiusSymbol = 3;
            Border = new FOGLineSetting
                     {
                         Color = Color.Blue, Width = 1, DashStyle = DashStyle.Solid
                     };
        }

        public IFOGLineSetting Border { get; }

        public int RadiusSymbol { get; }
    }
}
