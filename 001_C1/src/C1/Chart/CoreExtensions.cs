/*
 * Small helpers for chart code. They cover typed option lookup with a fallback, grouping of
 * Position values by edge, axis margins that prefer IAxis2 values and otherwise use half the
 * annotation size, and the choice of a clipping rectangle for a pair of axes from the chart's plot
 * areas.
 */
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Internal core extensions class. It's marked as EditorBrowsable false.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class CoreExtensions
    {
        public static T GetOption<T>(this IChart chart, string name, T defValue)
        {
            var rslt = defValue;
            var vo = chart.GetOption(name);
            // The is-test fails for null as well as for a value of another type, so a missing
            // option and a mistyped one both yield defValue.
            if (vo is T)
                rslt = (T)vo;
            return rslt;
        }

        /// <summary>
        /// Each edge test accepts the plain position and its two corner variants; e.g. TopLeft and
        /// TopRight both count as top.
        /// </summary>
        public static bool IsTop(this Position pos)
        {
            return pos == Position.Top || pos == Position.TopLeft || pos == Position.TopRight;
        }

        public static bool IsBottom(this Position pos)
        {
            return pos == Position.Bottom || pos == Position.BottomLeft || pos == Position.BottomRight;
        }

        public static bool IsLeft(this Position pos)
        {
            return pos == Position.Left || pos == Position.LeftTop || pos == Position.LeftBottom;
        }

        public static bool IsRight(this Position pos)
        {
            return pos == Position.Right || pos == Position.RightTop || pos == Position.RightBottom;
        }

        /// <summary>
        /// Axes without IAxis2 get half the annotation width, or half the height for top and bottom
        /// margins; e.g. labels 40 wide give a margin of 20 on each side.
        /// </summary>
        public static double GetLeftMargin(this IAxis axis)
        {
            var axis2 = axis as IAxis2;
            if (axis2 != null)
                return axis2.MarginLeft;
            return 0.5 * axis.AnnoSize.Width;
        }

        public static double GetRightMargin(this IAxis axis)
        {
            var axis2 = axis as IAxis2;
            if (axis2 != null)
                return axis2.MarginRight;
            return 0.5 * axis.AnnoSize.Width;
        }

        public static double GetTopMargin(this IAxis axis)
        {
            var axis2 = axis as IAxis2;
            if (axis2 != null)
                return axis2.MarginTop;
            return 0.5 * axis.AnnoSize.Height;
        }

        public static double GetBottomMargin(this IAxis axis)
        {
            var axis2 = axis as IAxis2;
            if (axis2 != null)
                return axis2.MarginBottom;
            return 0.5 * axis.AnnoSize.Height;
        }

        public static bool GetHasHeader(this IAxis axis)
        {
            var axis2 = axis as IAxis2;
            if (axis2 != null)
                return axis2.HasHeader;
            return false;
        }

        /// <summary>
        /// The plot area named by ax wins. Otherwise the area of ay is used, widened by one unit
        /// above and one below (Top-1, Height+2). With no plot areas, or no name match, the whole
        /// plot rect is returned.
        /// </summary>
        public static _Rect GetClipRect(IChart _chart, IAxis ax, IAxis ay)
        {
            var pareas = _chart.GetPlotAreas();
            if (pareas.Count == 0)
                return _chart.GetPlotRect();
            // find the plot area with singe axis
            var pa = pareas.FirstOrDefault(a => a.Name == ax.PlotAreaName);
            if (pa != null)
                return pa.Rect;
            // extend rectangle if axis has same area
            var pa2 = pareas.FirstOrDefault(a => a.Name == ay.PlotAreaName);
            if (pa2 != null)
            {
                var rect = pa2.Rect;
                rect.Top--;
                rect.Height += 2;
                return rect;
            }
            return _chart.GetPlotRect();
        }
    }
}
