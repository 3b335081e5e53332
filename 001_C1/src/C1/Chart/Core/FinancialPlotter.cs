// Written from its callers: the plotters of candlestick, high-low-open-close and funnel charts,
// which no part holds. A financial series binds high, x, low, open and close in that order of
// dimensions (0 to 4).
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart.Plotters
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FinancialPlotter : BasePlotter
    {
        public FinancialPlotter(IChart chart, DataInfo info) : base(chart, info)
        {
        }

        double DeltaX
        {
            get
            {
                double d = DataInfo.getDeltaX();
                return d > 0 && DataUtils.IsValid(d) ? d : 1;
            }
        }

        /// <summary>
        /// Widens the x range by half a slot on each side, so the outer candles fit.
        /// </summary>
        public override _Rect AdjustLimits(_Rect dataRect)
        {
            double half = 0.5 * DeltaX;
            if (Chart.IsRotated())
            {
                dataRect.Top -= half;
                dataRect.Height += 2 * half;
            }
            else
            {
                dataRect.Left -= half;
                dataRect.Width += 2 * half;
            }
            return dataRect;
        }

        public override void PlotSeries(IRenderEngine engine, ISeries series)
        {
            IAxis ax = GetAxisX(series), ay = GetAxisY(series);
            int iser = GetSeries().IndexOf(series);
            double[] hi = series.GetValues(0), xs = series.GetValues(1), lo = series.GetValues(2), op = series.GetValues(3), cl = series.GetValues(4);
            if (hi == null || lo == null || op == null || cl == null)
                return;
            int n = new[] { hi.Length, lo.Length, op.Length, cl.Length, xs?.Length ?? int.MaxValue }.Min();
            var style = GetStyle(series);
            object stroke = style.Stroke ?? Chart.GetColor(iser);
            object fill = style.Fill ?? stroke;
            double half = 0.35 * DeltaX;
            bool candle = (Flags & PlotterFlags.Candle) != 0;
            engine.SetClipRect(GetClipRect(ax, ay));
            for (int i = 0; i < n; i++)
            {
                double x = xs != null ? xs[i] : i;
                if (!DataUtils.IsValid(x, hi[i]) || !DataUtils.IsValid(lo[i], op[i]) || !DataUtils.IsValid(cl[i]))
                    continue;
                double px = ax.Convert(x), pl = ax.Convert(x - half), pr = ax.Convert(x + half);
                double ph = ay.Convert(hi[i]), plo = ay.Convert(lo[i]), po = ay.Convert(op[i]), pc = ay.Convert(cl[i]);
                engine.SetStroke(stroke);
                engine.SetStrokeThickness(style.StrokeThickness);
                engine.SetStrokePattern(style.StrokePattern);
                if (!series.OnSymbolRendering(engine, i, px, pc))
                {
                    series.OnSymbolRendered(engine, i, px, pc);
                    continue;
                }
                var top = Math.Min(po, pc);
                var rect = new _Rect(Math.Min(pl, pr), Math.Min(ph, plo), Math.Abs(pr - pl), Math.Abs(plo - ph));
                if (candle)
                {
                    engine.DrawLine(px, ph, px, plo);
                    // A rising day (close above open) is drawn hollow, a falling day filled.
                    engine.SetFill(cl[i] >= op[i] ? null : fill);
                    engine.DrawRect(Math.Min(pl, pr), top, Math.Abs(pr - pl), Math.Max(1, Math.Abs(pc - po)));
                }
                else
                {
                    engine.DrawLine(px, ph, px, plo);
                    engine.DrawLine(pl, po, px, po);
                    engine.DrawLine(px, pc, pr, pc);
                }
                series.OnSymbolRendered(engine, i, px, pc);
                HitTester?.Add(new RectArea(rect) { Tag = new DataPoint(iser, i, x, cl[i]) }, iser);
            }
            engine.SetClipRect(null);
        }
    }

    /// <summary>
    /// Draws the values of a series as a funnel: one trapezoid a value, from the top down, each
    /// as wide as its value relative to the largest.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FunnelPlotter : BasePlotter
    {
        public FunnelPlotter(IChart chart, DataInfo info) : base(chart, info)
        {
        }

        public override void PlotSeries(IRenderEngine engine, ISeries series)
        {
            double[] vals = series.GetValues(0);
            if (vals == null || vals.Length == 0)
                return;
            int iser = GetSeries().IndexOf(series);
            var rect = Chart.GetPlotRect();
            double max = vals.Where(v => DataUtils.IsValid(v)).DefaultIfEmpty(0).Max(v => Math.Abs(v));
            if (max <= 0)
                return;
            var style = GetStyle(series);
            double h = rect.Height / vals.Length, cx = rect.Left + 0.5 * rect.Width;
            for (int i = 0; i < vals.Length; i++)
            {
                double v = DataUtils.IsValid(vals[i]) ? Math.Abs(vals[i]) : 0;
                double next = i + 1 < vals.Length && DataUtils.IsValid(vals[i + 1]) ? Math.Abs(vals[i + 1]) : v;
                double w0 = rect.Width * v / max, w1 = rect.Width * next / max, top = rect.Top + i * h;
                engine.SetFill(style.Fill ?? Chart.GetColor(i));
                engine.SetStroke(style.Stroke);
                engine.SetStrokeThickness(style.StrokeThickness);
                engine.DrawPolygon(new[] { cx - 0.5 * w0, cx + 0.5 * w0, cx + 0.5 * w1, cx - 0.5 * w1 }, new[] { top, top, top + h, top + h });
                HitTester?.Add(new RectArea(new _Rect(cx - 0.5 * w0, top, w0, h)) { Tag = new DataPoint(iser, i, i, vals[i]) }, iser);
            }
        }
    }
}
