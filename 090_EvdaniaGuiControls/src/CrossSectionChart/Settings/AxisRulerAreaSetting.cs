/*
 * Default ruler settings: major and minor ticks, values and units are all drawn, with a solid
 * black line of width 1, black text and a line-strip breadth of 15. The flags and the breadth are
 * read-only after construction. Line and Text are shared objects whose members can still be
 * changed. Dispose releases the text font.
 */
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart.Settings
{
    internal sealed class AxisRulerAreaSetting : IAxisRulerAreaSetting
    {
        public AxisRulerAreaSetting()
        {
            IsDrawMajorMarks = true;
            IsDrawMinorMarks = true;
            IsDrawUnits = true;
            IsDrawValues = true;
            Line = new FOGLineSetting
            {
                Color = Color.Black,
                Width = 1,
                DashStyle = System.Drawing.Drawing2D.DashStyle.Solid
            };

            Text = new FOGTextSetting
            {
                Color = Color.Black
            };

            LineAreaBreadth = 15;
        }

        public IFOGLineSetting Line { get; }

        public ITextSetting Text { get; }

        public int LineAreaBreadth { get; }

        public bool IsDrawMajorMarks { get; }

        public bool IsDrawMinorMarks { get; }

        public bool IsDrawUnits { get; }

        public bool IsDrawValues { get; }

        public void Dispose()
        {
            Text?.Dispose();
        }
    }
}
