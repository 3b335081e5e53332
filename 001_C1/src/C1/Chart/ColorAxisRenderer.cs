/*
 * Paints the gradient bar of a color axis. OnRendering reads the axis scale, and when it is a
 * gradient scale with at least two colors it splits the axis rectangle into one band per pair of
 * neighboring colors. Each band is filled with a two-stop gradient brush made by the axis and
 * drawn through the render engine with no outline. Axis type, position and Reversed decide where
 * each band sits and which way its gradient runs.
 */
using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// Provides a rendering service for color axis.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ColorAxisRenderer
    {
        IColorAxis _ax;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public ColorAxisRenderer(IColorAxis ax)
        {
            _ax = ax;
        }

        /// <summary>
        /// Performs the actual rendering operation.
        /// </summary>
        public bool OnRendering(IRenderEngine engine)
        {
            // A scale of any other type, or fewer than two colors, draws nothing, but the method
            // still returns true.
            var grad = _ax.GetScale() as GradientColorScaleBase;
            var colors = grad != null ? grad.GetColors() : null;
            if(colors != null && colors.Count > 1)
            {
                var rect = _ax.Rect;
                // Bands lie between neighboring colors, so n colors give n-1 bands; e.g. 3 colors
                // over a rect 300 wide give two bands 150 wide.
                int count = colors.Count - 1;
                // Each band is lw shorter than TickLength. The gap falls below rect.Top for a
                // Bottom axis and above rect.Bottom for a top axis, and likewise for Right and
                // left axes.
                int lw = 4; // line width
                for(int i = 0; i < count; i++)
                {
                    if(_ax.AxisType == AxisType.X)
                    {
                        // Reversed puts band i in the mirrored slot count-1-i and swaps the brush
                        // points, so the colors run the other way.
                        int j = _ax.Reversed ? count - 1 - i : i;
                        var lrect = (_ax.Position == Position.Bottom) ?
                            new _Rect(
                                rect.Left + j * rect.Width / count,
                                rect.Top + lw,
                                rect.Width / count,
                                _ax.TickLength - lw) :
                            new _Rect(
                                rect.Left + j * rect.Width / count,
                                rect.Bottom - _ax.TickLength,
                                rect.Width / count,
                                _ax.TickLength - lw);
                        var p0 = _ax.Reversed ? new _Point(1, 0) : new _Point(0, 0);
                        var p1 = _ax.Reversed ? new _Point(0, 0) : new _Point(1, 0);
                        var brush = _ax.CreateGradientBrush(colors[i], colors[i + 1], p0, p1, lrect);
                        engine.SetFill(brush);
                        engine.SetStroke(null);
                        engine.DrawRect(lrect.Left, lrect.Top, lrect.Width, lrect.Height);
                    }
                    else
                    {
                        // Vertical axes put the first band in the bottom slot unless Reversed; the
                        // brush points run from (0,1) to (0,0) and are swapped when Reversed.
                        int j = _ax.Reversed ? i : count - 1 - i;
                        var lrect = (_ax.Position == Position.Right) ?
                            new _Rect(
                                rect.Left + lw,
                                rect.Top + j * rect.Height / count,
                                _ax.TickLength - lw,
                                rect.Height / count) :
                            new _Rect(
                                rect.Right - _ax.TickLength,
                                rect.Top + j * rect.Height / count,
                                _ax.TickLength - lw,
                                rect.Height / count);
                        var p0 = _ax.Reversed ? new _Point(0, 0) : new _Point(0, 1);
                        var p1 = _ax.Reversed ? new _Point(0, 1) : new _Point(0, 0);
                        var brush = _ax.CreateGradientBrush(colors[i], colors[i + 1], p0, p1, lrect);
                        engine.SetFill(brush);
                        engine.SetStroke(null);
                        engine.DrawRect(lrect.Left, lrect.Top, lrect.Width, lrect.Height - 1);
                    }
                }
            }
            return true;
        }
    }
}
