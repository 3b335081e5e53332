// Written from its callers: the arguments of a series' symbol rendering events, which no part
// holds. A handler of SymbolRendering may set Cancel to keep the symbol from being drawn. Also
// the dash patterns of a chart style's line (LinePatternEnum), which no part holds either.
using System.Drawing;
using C1.Chart;

namespace C1.Win.Chart
{
    public class RenderSymbolEventArgs : RenderEventArgs
    {
        internal RenderSymbolEventArgs(IRenderEngine engine, Series series, int index, PointF point) : base(engine)
        {
            Series = series;
            Index = index;
            Point = point;
        }

        public Series Series { get; }
        public int Index { get; }
        public PointF Point { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>
    /// Dash patterns of a chart style's line.
    /// </summary>
    public enum LinePatternEnum
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        None
    }
}
