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
        public static IMultiPieChart AsMultiPie(object chart)
        {
            return chart as IMultiPieChart;
        }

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

        /// <summary>
        /// Draws text at a point; hAlign and vAlign 0, 1 and 2 put the point at the text's
        /// start, middle or end.
        /// </summary>
        public static void RenderText(IRenderEngine engine, string text, _Point pos, double hAlign, double vAlign, _Style textStyle, _Style borderStyle, string className)
        {
            if (string.IsNullOrEmpty(text))
                return;
            if (textStyle?.Font != null)
                engine.SetFont(textStyle.Font);
            _Size sz = engine.MeasureString(text);
            var pt = new _Point(pos.X - 0.5 * hAlign * sz.Width, pos.Y - 0.5 * vAlign * sz.Height);
            if (borderStyle != null)
            {
                engine.SetFill(borderStyle.Fill);
                borderStyle.SetStroke(engine);
                engine.DrawRect(pt.X, pt.Y, sz.Width, sz.Height);
            }
            if (textStyle != null)
                engine.SetFill(textStyle.Stroke);
            engine.DrawString(text, pt);
        }

        /// <summary>
        /// Draws text inside a rectangle with the given wrapping; the rectangle's top moves up by
        /// vAlign halves of one line, its left by hAlign halves of the width.
        /// </summary>
        public static void RenderText(IRenderEngine engine, string text, _Rect rect, double hAlign, double vAlign, _Style textStyle, _Style borderStyle, string className, TextWrapping wrapping)
        {
            if (string.IsNullOrEmpty(text))
                return;
            if (textStyle?.Font != null)
                engine.SetFont(textStyle.Font);
            double line = engine.MeasureString(text).Height;
            var r = new _Rect(rect.Left - 0.5 * hAlign * rect.Width, rect.Top - 0.5 * vAlign * line, rect.Width, rect.Height);
            if (textStyle != null)
                engine.SetFill(textStyle.Stroke);
            engine.DrawString(text, r, wrapping);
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
