/*
 * Moves cross-section vertices, and inserts new ones on a double click. Without mouse capture,
 * each move looks up the vertex near the cursor, stores its index in SelectedVertexIndex (-1 for
 * none) and switches the cursor. Mouse-down then records that vertex's original coordinates, and
 * moves under capture only preview the new position and refresh the chart. Mouse-up commits the
 * move through MainControl with the original and final points and clears the selection. A left
 * double click inserts a new vertex on the line near the cursor.
 */
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class He7MovePointInCrossSectionTool : GraphicControlTool
    {
        /// <summary>
        /// Index of the vertex under the cursor, or -1 when there is none; set while hovering and
        /// reset to -1 after a committed move.
        /// </summary>
        public int SelectedVertexIndex { get; set; }

        /// <summary>
        /// Физические исходные координаты перемещаемой точки
        /// </summary>
        public IPoint2D OriginCoordinates { get; set; }

        public He7MovePointInCrossSectionTool()
            : base(FogChartToolCode.Modify)
        { }

        public AdvancedCrossSectionChart MainDrawingControl => (AdvancedCrossSectionChart)base.MainDrawingControl;

        public override bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseDown(sender, e);

            if (result && SelectedVertexIndex > -1)
            {
                // The vertex chosen while hovering becomes the one being dragged, and its current
                // coordinates are kept for the commit in OnMouseUp.
                IPoint2D point2D = MainControl.GetCoordinatesAtPosition(SelectedVertexIndex);
                OriginCoordinates = point2D;
            }

            return result;
        }

        public override bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            // The base return value is ignored: this tool reports every move as handled and only
            // reuses the base coordinate display and drag tracking.
            base.OnMouseMove(sender, e);
            ChartMouseEventArgs args = (ChartMouseEventArgs)e;

            OnVertexMoveInChart(args.PhysicalPoint);

            return true;
        }

        public void OnVertexMoveInChart(IPoint2D physicalPoint)
        {
            // Capture is held between a press on the draw surface and its release, so this branch
            // handles hovering and the other branch handles a drag.
            if (!MainDrawingControl.DrawSurface.Capture)
            {
                SelectedVertexIndex = MainDrawingControl.GetFirstProximatePoint(physicalPoint);

                MainDrawingControl.Cursor = SelectedVertexIndex > -1
                                                ? Cursors.NoMove2D
                                                : Cursors.Default;
            }
            else if (SelectedVertexIndex > -1)
            {
                // Only the visualization changes here; the vertex itself is committed once, in
                // OnMouseUp.
                MainControl.MoveVisualization(SelectedVertexIndex, physicalPoint);
                MainDrawingControl.RefreshContent();
            }
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            ChartMouseEventArgs args = (ChartMouseEventArgs)e;

            bool result = base.OnMouseUp(sender, e);
            if (result && SelectedVertexIndex > -1)
            {
                // The original coordinates are handed over together with the new point, so
                // MainControl receives both ends of the move in one call.
                MainControl.MoveVertex(OriginCoordinates, args.PhysicalPoint, SelectedVertexIndex);

                SelectedVertexIndex = -1;
                OriginCoordinates = null;
            }
            return result;
        }

        public override
            bool OnMouseDoubleClick(Control sender, MouseEventArgs e)
        {
            ChartMouseEventArgs args = (ChartMouseEventArgs)e;

            bool result = base.OnMouseDoubleClick(sender, e);
            if (result)
            {
                TryInsertNewPoint(args.PhysicalPoint);
            }

            return result;
        }

        public void TryInsertNewPoint(IPoint2D physicalPoint)
        {
            int lowerIndex;
            // GetPointOnLineByLocation also reports lowerIndex, and the new vertex goes right
            // after it, so a lowerIndex of 2 inserts at index 3. A null result leaves the figure
            // unchanged.
            IPoint2D newPoint2D = MainDrawingControl.GetPointOnLineByLocation(physicalPoint, out lowerIndex);

            if (newPoint2D != null)
            {
                MainControl.InsertVertex(lowerIndex + 1, newPoint2D);
            }
        }

        public override bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            // Plain clicks are rejected, so only press, release and double click reach this tool.
            return e.Button == MouseButtons.Left &&
                   (eventType == MouseEventType.DoubleClick || eventType == MouseEventType.MouseUpDown);
        }
    }
}
