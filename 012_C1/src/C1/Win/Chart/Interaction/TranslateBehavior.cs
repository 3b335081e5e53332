/*
 * Pans the chart's X and Y axes by mouse drag. A mouse press stores the start point, and each move
 * while it is stored converts the old and new points to data coordinates and shifts both axes by
 * the difference. Releasing the button clears the point. Mode can hold one axis still, and every
 * shift is clamped to the bounds the base class records on render.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Chart.Interaction
{
    /// <summary>
    /// Defines translate behavior for <see cref="C1FlexChart"/>  axes objects.
    /// In implementation process user moving chart image using left mouse button.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    public class TranslateBehavior : BehaviorBase
    {
        /// <summary>
        /// Gets or sets the gestures mode that support the behavior.
        /// </summary>
        [DefaultValue(GestureMode.XY)]
        public GestureMode Mode { get; set; } = GestureMode.XY;

        #region Implementation

        protected override void Attach(FlexChart chart)
        {
            base.Attach(chart);

            chart.MouseDown += ChartMouseDown;
            chart.MouseMove += ChartMouseMove;
            chart.MouseUp += ChartMouseUp;
        }

        protected override void Detach(FlexChart chart)
        {
            chart.MouseDown -= ChartMouseDown;
            chart.MouseMove -= ChartMouseMove;
            chart.MouseUp -= ChartMouseUp;

            base.Detach(chart);
        }

        /// <summary>
        /// Point.Empty means no drag is in progress, so a press exactly at the client origin also
        /// starts no drag.
        /// </summary>
        private Point cp = Point.Empty;

        private void ChartMouseDown(object sender, MouseEventArgs e)
        {
            if (!isValid || Mode == GestureMode.None) return;
            cp = e.Location;
        }

        private void ChartMouseUp(object sender, MouseEventArgs e)
        {
            if (!isValid) return;
            cp = Point.Empty;
        }

        private void ChartMouseMove(object sender, MouseEventArgs e)
        {
            if (!isValid) return;

            if (!cp.IsEmpty)
            {
                var dp = Chart.PointToData(cp);
                var ep = Chart.PointToData(e.Location);

                // The delta is old minus new, so the range moves against the pointer and the data
                // follows it: dragging from X 5 to X 7 gives dx = -2, which turns 0..10 into -2..8
                // before clamping.
                double dx = Mode == GestureMode.Y ? 0 : dp.X - ep.X;
                double dy = Mode == GestureMode.X ? 0 : dp.Y - ep.Y;

                var axX = Chart.AxisX;
                var axY = Chart.AxisY;

                // setup limiters
                if (axX.ActualMin + dx < minX) dx = minX - axX.ActualMin;
                if (axX.ActualMax + dx > maxX) dx = maxX - axX.ActualMax;
                if (axY.ActualMin + dy < minY) dy = minY - axY.ActualMin;
                if (axY.ActualMax + dy > maxY) dy = maxY - axY.ActualMax;

                double newMaxX = axX.ActualMax + dx;
                double newMinX = axX.ActualMin + dx;

                double newMaxY = axY.ActualMax + dy;
                double newMinY = axY.ActualMin + dy;

                // Batching the four axis changes and the scrollbar sync gives one redraw per move.
                Chart.BeginUpdate();
                axX.Min = newMinX;
                axX.Max = newMaxX;

                axY.Min = newMinY;
                axY.Max = newMaxY;
                UpdateScrollbars();
                Chart.EndUpdate();

                // Re-anchoring makes the next move apply only its own step, not the whole drag
                // again.
                cp = e.Location;
            }
        }

        #endregion
    }
}
