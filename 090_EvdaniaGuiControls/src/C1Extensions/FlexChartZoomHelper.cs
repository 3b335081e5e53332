/*
 * Adds drag-to-zoom to a FlexChart: a left-button drag draws a dashed red rectangle over the plot,
 * and on release the X and Y axis ranges are set to the dragged area in data coordinates. The
 * mouse handlers share _IsMouseDown, _start and _last, with Point.Empty (0,0) meaning "no point".
 * Each MouseMove stores a clamped point and calls Refresh, which raises Rendered, where the
 * rectangle is drawn. SetFullExtent must run before ZoomToFullExtent can restore anything, and
 * AxisY2, when set, follows the primary Y range.
 */
using System;
using System.Windows.Forms;
using C1.Win.Chart;
using System.Drawing;
using C1.Chart;

namespace Evdania.Gui.Controls.C1Extensions
{
    public class FlexChartZoomHelper
    {
        private readonly FlexChart _chart;
        private bool _IsMouseDown;
        private Point _start;
        private Point _last;

        /// <summary>
        /// Null until SetFullExtent runs; while it is null, ZoomToFullExtent does nothing.
        /// </summary>
        private ZoomExtent _fullExtent;

        /// <summary>
        /// Optional axis to set its extent in addition to the primary y axis.
        /// </summary>
        public Axis AxisY2 { get; set; }

        /// <summary>
        /// The helper does all of its work through these four chart event handlers.
        /// </summary>
        public FlexChartZoomHelper(FlexChart chart)
        {
            _chart = chart;
            _chart.MouseMove += chart_MouseMove;
            _chart.MouseDown += chart_MouseDown;
            _chart.MouseUp += chart_MouseUp;
            _chart.Rendered += chart_Rendered;
        }

        /// <summary>
        /// Set the current extent to the full extent which can be restored with <see cref="ZoomToFullExtent"/>.
        /// </summary>
        public void SetFullExtent()
        {
            // Captures whatever axis limits the chart holds at the moment of the call, so call it
            // once the data and axes are set up.
            _fullExtent = new ZoomExtent(_chart.AxisX.Min, _chart.AxisX.Max, _chart.AxisY.Min, _chart.AxisY.Max);
        }

        private void chart_Rendered(object sender, RenderEventArgs e)
        {
            // Both points must be set, that is, a drag has had at least one move; MouseDown clears
            // _last, so a fresh click draws nothing until the mouse moves.
            if (_start.IsEmpty == false && _last.IsEmpty == false)
            {
                var start = _start;
                var last = _last;

                e.Engine.SetFill(null);
                e.Engine.SetStroke(Brushes.Red);
                e.Engine.SetStrokeThickness(1);
                e.Engine.SetStrokePattern(new[] { 3d, 3d });
                // Min and Abs normalize drags in any direction: start (200,150) and last (120,90)
                // give a rectangle at (120,90) that is 80 wide and 60 high.
                e.Engine.DrawRect(Math.Min(start.X, last.X), Math.Min(start.Y, last.Y),
                    Math.Abs(last.X - start.X), Math.Abs(last.Y - start.Y));
            }
        }

        private void chart_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _IsMouseDown = true;
                _start = e.Location;
                // Clearing _last drops the end of the previous drag, so no rectangle is drawn from
                // an old point.
                _last = Point.Empty;
            }
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves without the left button are ignored, but _IsMouseDown stays set until a
            // left-button MouseUp.
            if (_IsMouseDown && e.Button == MouseButtons.Left)
            {
                var point = e.Location;
                int left = (int)_chart.PlotRect.Left,
                    right = (int)_chart.PlotRect.Right,
                    top = (int)_chart.PlotRect.Top,
                    bottom = (int)_chart.PlotRect.Bottom;

                // Clamps the point into the plot rectangle, so the rectangle and the later data
                // conversion stay inside the plot: with left 40 and right 400, X 10 becomes 40 and
                // X 450 becomes 400.
                point.X = point.X < left ? left : point.X > right ? right : point.X;
                point.Y = point.Y < top ? top : point.Y > bottom ? bottom : point.Y;

                _last = point;
                _chart.Refresh();
            }
        }

        private void chart_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _IsMouseDown = false;
                // A click with no move leaves _last empty, so no zoom happens.
                if (_last.IsEmpty == false)
                {
                    //no zooming when the start and end points are too close
                    if (Math.Abs(_last.X - _start.X) < 10 || Math.Abs(_last.Y - _start.Y) < 10)
                    {
                        // Clearing both points and refreshing removes the rectangle; for example,
                        // start (100,50) and last (105,200) differ by only 5 in X, so that drag is
                        // dropped.
                        _start = _last = Point.Empty;
                        _chart.Refresh();
                        return;
                    }

                    // Converts pixel positions to data values; screen Y grows downward, so Min and
                    // Max are needed to put the converted ends in order.
                    var start = _chart.PointToData(_start);
                    var last = _chart.PointToData(_last);
                    _chart.AxisX.Min = Math.Min(start.X, last.X);
                    _chart.AxisX.Max = Math.Max(start.X, last.X);
                    _chart.AxisY.Min = Math.Min(start.Y, last.Y);
                    _chart.AxisY.Max = Math.Max(start.Y, last.Y);

                    // The secondary axis gets the same data Y range as the primary axis.
                    if (AxisY2 != null)
                    {
                        AxisY2.Min = Math.Min(start.Y, last.Y);
                        AxisY2.Max = Math.Max(start.Y, last.Y);
                    }
                }
                // With both points cleared, Rendered stops drawing the rectangle.
                _start = _last = Point.Empty;
            }
        }

        /// <summary>
        /// Set the zoom extent to the full extent that was preserved with <see cref="SetFullExtent"/>.
        /// </summary>
        public void ZoomToFullExtent()
        {
            // Restores the captured limits; AxisY2 also gets the primary Y limits.
            if (_fullExtent is not null)
            {
                _chart.AxisX.Min = _fullExtent.XMin;
                _chart.AxisX.Max = _fullExtent.XMax;
                _chart.AxisY.Min = _fullExtent.YMin;
                _chart.AxisY.Max = _fullExtent.YMax;

                if (AxisY2 != null)
                {
                    AxisY2.Min = _fullExtent.YMin;
                    AxisY2.Max = _fullExtent.YMax;
                }
            }
        }

        /// <summary>
        /// Represents the values of the maximum zoom to full extent functionality. The values are in Chart Data coordinates.
        /// </summary>
        private class ZoomExtent
        {
            /// <summary>
            /// Values are stored in data coordinates, copied from the axis Min and Max.
            /// </summary>
            public double XMin { get; }
            public double XMax { get; }
            public double YMin { get; }
            public double YMax { get; }

            public ZoomExtent(double xMin, double xMax, double yMin, double yMax)
            {
                XMin = xMin;
                XMax = xMax;
                YMin = yMin;
                YMax = yMax;
            }
        }
    }
}
