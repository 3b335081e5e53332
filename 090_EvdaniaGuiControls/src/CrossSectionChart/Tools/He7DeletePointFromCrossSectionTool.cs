/*
 * Deletes the vertices inside a dragged rectangle. The base class handles the dashed rubber band,
 * while this class records the physical points at mouse-down and mouse-up and builds two opposite
 * corners from them. It then asks the user to confirm with the count of points found and, on Yes,
 * asks MainControl to remove them. MainDrawingControl must be an AdvancedCrossSectionChart, and
 * MainControl must also be a window, because it owns the message box.
 */
using System;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class He7DeletePointFromCrossSectionTool : RectangleGraphicControlTool
    {
        private IPoint2D m_physicalStartPoint;
        private IPoint2D m_physicalEndPoint;

        public He7DeletePointFromCrossSectionTool()
            : base(FogChartToolCode.Delete, FrameStyle.Dashed, DragAreaType.All)
        { }

        /// <summary>
        /// Hides the base property with a cast; the cast throws if the chart is of another type.
        /// </summary>
        public AdvancedCrossSectionChart MainDrawingControl => (AdvancedCrossSectionChart)base.MainDrawingControl;

        public override bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseDown(sender, e);
            if (result)
            {
                ChartMouseEventArgs args = (ChartMouseEventArgs)e;
                m_physicalStartPoint = args.PhysicalPoint;
            }
            return result;
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseUp(sender, e);
            if (result)
            {
                ChartMouseEventArgs args = (ChartMouseEventArgs)e;
                m_physicalEndPoint = args.PhysicalPoint;

                // Corners from start (2, 5) and end (6, 1): this value is (2, 5), the smaller X
                // with the larger Y, and the next one is (6, 1).
                IPoint2D bottomRight = new Point2D(
                    Math.Min(m_physicalStartPoint.X, m_physicalEndPoint.X),
                    Math.Max(m_physicalStartPoint.Y, m_physicalEndPoint.Y));

                IPoint2D upperLeft = new Point2D(
                    Math.Max(m_physicalStartPoint.X, m_physicalEndPoint.X),
                    Math.Min(m_physicalStartPoint.Y, m_physicalEndPoint.Y));

                // The corners are passed crosswise to the parameter names, so in the example above
                // GetSelectedPoints receives (2, 5) first and (6, 1) second.
                TryRemoveVertices(upperLeft, bottomRight);

                // Cleared so that the next deletion starts from a fresh mouse-down.
                m_physicalStartPoint = m_physicalEndPoint = null;
            }

            return result;
        }

        private void TryRemoveVertices(IPoint2D bottomRight, IPoint2D upperLeft)
        {
            var points = MainDrawingControl.GetSelectedPoints(upperLeft, bottomRight);

            if (points.Count > 0)
            {
                // No dialog is shown and nothing is removed when no vertex lies in the rectangle.
                DialogResult result = MessageBox.Show((IWin32Window)MainControl,
                    string.Format(Properties.Resources.SpEditorFrageLeoschenPunkte, points.Count), "",
                    MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // The selection is queried again rather than reusing the points found earlier,
                    // so the removal reflects the chart's state after the dialog closes.
                    MainControl.RemoveVertices(MainDrawingControl.GetSelectedPoints(upperLeft, bottomRight));
                }
            }
        }
    }
}
