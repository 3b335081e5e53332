// Written from its callers: the base of the chart renderers, which lays out the header, footer
// and legend around the plot and which no part holds.
using System;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ChartRendererBase
    {
        const double TitleGap = 4;

        protected ChartRendererBase(IChartBase chart)
        {
            ChartBase = chart;
        }

        public IChartBase ChartBase { get; protected set; }

        public _Rect HeaderRect { get; protected set; }
        public _Rect FooterRect { get; protected set; }
        public _Rect LegendRect { get; protected set; }
        public Position LegendPosition { get; protected set; }

        public abstract void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h);

        /// <summary>
        /// Draws the header (or footer) text at the top (or bottom) of the rectangle with the
        /// chart's "Header" ("Footer") style, and returns the rest of the rectangle.
        /// </summary>
        protected _Rect DrawTitle(IRenderEngine engine, _Rect rect, string text, bool isFooter, bool draw)
        {
            var empty = new _Rect(rect.Left, isFooter ? rect.Bottom : rect.Top, rect.Width, 0);
            if (isFooter) FooterRect = empty; else HeaderRect = empty;
            if (string.IsNullOrEmpty(text))
                return rect;

            var provider = ChartBase as IStyleProvider;
            var style = provider?.GetStyle(isFooter ? "Footer" : "Header");
            var border = provider?.GetStyle(isFooter ? "FooterBorder" : "HeaderBorder");
            if (style?.Font != null)
                engine.SetFont(style.Font);
            _Size sz = engine.MeasureString(text, new _Size(rect.Width, rect.Height));
            double h = sz.Height + 2 * TitleGap;
            var titleRect = new _Rect(rect.Left, isFooter ? rect.Bottom - h : rect.Top, rect.Width, h);
            if (draw)
            {
                if (border != null)
                {
                    engine.SetFill(border.Fill);
                    border.SetStroke(engine);
                    engine.DrawRect(titleRect.Left, titleRect.Top, titleRect.Width, titleRect.Height);
                }
                int align = style != null ? style.HAlign : 1;
                double x = align == 0 ? rect.Left : align == 1 ? rect.Left + 0.5 * (rect.Width - sz.Width) : rect.Right - sz.Width;
                engine.SetFill(style?.Stroke);
                engine.DrawString(text, new _Point(x, titleRect.Top + TitleGap));
                var font = (ChartBase as IStyleProvider)?.GetStyle(null)?.Font;
                if (font != null)
                    engine.SetFont(font);
            }
            if (isFooter)
            {
                FooterRect = titleRect;
                return new _Rect(rect.Left, rect.Top, rect.Width, Math.Max(0, rect.Height - h));
            }
            HeaderRect = titleRect;
            return new _Rect(rect.Left, rect.Top + h, rect.Width, Math.Max(0, rect.Height - h));
        }

        /// <summary>
        /// Reserves the legend's desired size at its side of the rectangle and returns the rest.
        /// </summary>
        protected _Rect MeasureLegend(IRenderEngine engine, ILegend legend, _Rect rect)
        {
            LegendPosition = legend.GetPosition(rect.Width, rect.Height);
            _Size sz = legend.GetDesiredSize(engine, rect.Width, rect.Height);
            double w = Math.Min(sz.Width, rect.Width), h = Math.Min(sz.Height, rect.Height);
            switch (LegendPosition)
            {
                case Position.Left:
                    LegendRect = new _Rect(rect.Left, rect.Top + 0.5 * (rect.Height - h), w, h);
                    return new _Rect(rect.Left + w, rect.Top, rect.Width - w, rect.Height);
                case Position.Top:
                    LegendRect = new _Rect(rect.Left + 0.5 * (rect.Width - w), rect.Top, w, h);
                    return new _Rect(rect.Left, rect.Top + h, rect.Width, rect.Height - h);
                case Position.Bottom:
                    LegendRect = new _Rect(rect.Left + 0.5 * (rect.Width - w), rect.Bottom - h, w, h);
                    return new _Rect(rect.Left, rect.Top, rect.Width, rect.Height - h);
                case Position.None:
                    LegendRect = new _Rect();
                    return rect;
                default:
                    LegendRect = new _Rect(rect.Right - w, rect.Top + 0.5 * (rect.Height - h), w, h);
                    return new _Rect(rect.Left, rect.Top, rect.Width - w, rect.Height);
            }
        }
    }
}
