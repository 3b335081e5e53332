// Written from its callers: drawing helpers the plotters share (symbols, opacity, chart type
// tests, reading optional engine or series settings), which no part holds.
using System;
using System.ComponentModel;
using System.Reflection;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class RenderUtils
    {
        public static bool IsHistogram(ChartType? type)
        {
            return type == ChartType.Histogram;
        }

        public static bool IsRangedHistogram(ChartType? type)
        {
            return type == ChartType.RangedHistogram;
        }

        /// <summary>
        /// Reads a public property of that name; an object without it gives the default value.
        /// </summary>
        public static T GetValue<T>(object obj, string name)
        {
            var prop = obj?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (prop != null && prop.CanRead && typeof(T).IsAssignableFrom(prop.PropertyType))
                return (T)prop.GetValue(obj, null);
            return default(T);
        }

        /// <summary>
        /// An ARGB int gets its alpha scaled; other brushes go to the engine's own opacity.
        /// </summary>
        public static object SetOpacity(object fill, double opacity)
        {
            if (fill is int)
            {
                int argb = (int)fill;
                int a = (int)(((argb >> 24) & 0xff) * opacity);
                return (a << 24) | (argb & 0xffffff);
            }
            return fill;
        }

        public static void DrawSymbol(IRenderEngine engine, double x, double y, double size, SymbolMarker marker)
        {
            double r = 0.5 * size;
            switch (marker)
            {
                case SymbolMarker.None:
                    break;
                case SymbolMarker.Box:
                case SymbolMarker.Square:
                    engine.DrawRect(x - r, y - r, size, size);
                    break;
                case SymbolMarker.OpenDiamond:
                    engine.DrawPolygon(new[] { x, x + r, x, x - r }, new[] { y - r, y, y + r, y });
                    break;
                case SymbolMarker.OpenTri:
                    engine.DrawPolygon(new[] { x, x + r, x - r }, new[] { y - r, y + r, y + r });
                    break;
                case SymbolMarker.OpenInvertedTri:
                    engine.DrawPolygon(new[] { x - r, x + r, x }, new[] { y - r, y - r, y + r });
                    break;
                default:
                    engine.DrawEllipse(x, y, r, r);
                    break;
            }
        }
    }
}
