using System;
using System.Collections.Generic;
using System.Linq;

namespace evdania.Gui.Wpf.Util
{
    /// <summary>
    /// Turns the outline of a closed cross-section into the height/width table of a special
    /// profile: for each height of a vertex, the width of the section at that height.
    /// </summary>
    internal static class ConverterGeometryToTable
    {
        /// <param name="polyLine">The outline's vertices as (x, y), y pointing up.</param>
        /// <param name="fromBottom">Heights counted from the lowest point of the outline (else as given).</param>
        /// <returns>(height, width) pairs ordered by height, one per distinct vertex height.</returns>
        internal static List<KeyValuePair<double, double>> ConvertPolyLineToHeightsWiths(List<(double X, double Y)> polyLine, bool fromBottom)
        {
            var result = new List<KeyValuePair<double, double>>();
            if (polyLine == null || polyLine.Count < 3)
            {
                return result;
            }

            double minY = polyLine.Min(p => p.Y);
            double offset = fromBottom ? minY : 0.0;
            foreach (double y in polyLine.Select(p => p.Y).Distinct().OrderBy(y => y))
            {
                result.Add(new KeyValuePair<double, double>(y - offset, WidthAt(polyLine, y)));
            }

            return result;
        }

        /// <summary>The distance between the outermost crossings of the outline with the line at height y.</summary>
        private static double WidthAt(List<(double X, double Y)> polyLine, double y)
        {
            double left = double.MaxValue;
            double right = double.MinValue;
            for (int i = 0; i < polyLine.Count; i++)
            {
                var a = polyLine[i];
                var b = polyLine[(i + 1) % polyLine.Count];
                if ((a.Y - y) * (b.Y - y) > 0)
                {
                    continue;
                }

                double x;
                if (Math.Abs(b.Y - a.Y) < 1e-12)
                {
                    left = Math.Min(left, Math.Min(a.X, b.X));
                    right = Math.Max(right, Math.Max(a.X, b.X));
                    continue;
                }

                x = a.X + (y - a.Y) / (b.Y - a.Y) * (b.X - a.X);
                left = Math.Min(left, x);
                right = Math.Max(right, x);
            }

            return right >= left ? right - left : 0.0;
        }
    }
}
