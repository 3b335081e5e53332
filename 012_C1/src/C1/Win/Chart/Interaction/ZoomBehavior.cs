using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Chart;

namespace C1.Win.Chart.Interaction
{
    /// <summary>
    /// Defines zoom behavior for <see cref="C1FlexChart"/> axes objects.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class ZoomBehavior : BehaviorBase
    {
        /// <summary>
        /// Gets or sets the gestures mode that support the behavior.
        /// </summary>
        [DefaultValue(GestureMode.XY)]
        public GestureMode Mode { get; set; } = GestureMode.XY;

        /// <summary>
        /// Gets or sets the maximum allowed zoom (defines deep of the 
        /// zooming of axes charts area).
        /// </summary>
        [DefaultValue(10000)]
        public double MaxZoom { get; set; } = 10000.0;

        #region Implementation

        /// <summary>
        /// Attach zoom behavior handler to chart.
        /// </summary>
        protected override void Attach(FlexChart chart)
        {
            base.Attach(chart);
            chart.MouseWheel += ChartMouseWheel;
        }
        /// <summary>
        /// Detach zoom behavior handler from chart. 
        /// </summary>
        protected override void Detach(FlexChart chart)
        {
            chart.MouseWheel -= ChartMouseWheel;
            base.Detach(chart);
        }

        private void ChartMouseWheel(object sender, MouseEventArgs e)
        {
            if (!isValid || Mode == GestureMode.None) return;
            // One wheel notch scales the range by 5 percent: a positive delta gives 0.95 and zooms
            // in, a negative delta gives 1.05 and zooms out.
            double step = 1 - Math.Sign(e.Delta) * 0.05;
            double stepx = step;
            double stepy = step;

            var xAx = Chart.AxisX;
            var yAx = Chart.AxisY;
            // setup limiters
            if ((maxX - minX) / (step * (xAx.ActualMax - xAx.ActualMin)) > MaxZoom) stepx = 1;
            if ((maxY - minY) / (step * (yAx.ActualMax - yAx.ActualMin)) > MaxZoom) stepy = 1;

            Zoom(Mode == GestureMode.Y ? 1 : stepx, Mode == GestureMode.X ? 1 : stepy, e.Location);
        }

        private void Zoom(double rx, double ry, Point cp)
        {
            // Zooming happens only with the pointer over the plot area, so a wheel over an axis or
            // the legend does nothing.
            if (Chart.HitTest(cp).ChartElement != ChartElement.PlotArea) return;

            Axis xAx = Chart.AxisX;
            Axis yAx = Chart.AxisY;

            PointF dp = Chart.PointToData(cp);

            double minPX = xAx.ActualMin;
            double maxPX = xAx.ActualMax;
            double minPY = yAx.ActualMin;
            double maxPY = yAx.ActualMax;

            // The point under the cursor stays fixed: each side's distance from it is scaled by
            // the ratio.
            double newMaxX = dp.X + (maxPX - dp.X)*rx;
            double newMinX = dp.X - (dp.X - minPX)*rx;

            double newMaxY = dp.Y + (maxPY - dp.Y)*ry;
            double newMinY = dp.Y - (dp.Y - minPY)*ry;


            Chart.BeginUpdate();

            // Results are clamped to the bounds fixed at first render, so zooming out never goes
            // past the original data range.
            xAx.Min = Math.Max(newMinX, minX);
            xAx.Max = Math.Min(newMaxX, maxX);

            yAx.Min = Math.Max(newMinY, minY);
            yAx.Max = Math.Min(newMaxY, maxY);

            // update scrollbars
            UpdateScrollbars();
            Chart.EndUpdate();
        }

        #endregion
    }
}
