/*
 * Pan tool for the chart. While a left or middle button drag is running, it redraws the chart
 * bitmap shifted by the drag distance. On release it raises Pan with the start and end points, so
 * a subscriber can apply the move.
 */
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class PanGraphicControlTool : GraphicControlTool
    {
        public delegate void OnPan(PanGraphicControlTool sender, System.Drawing.Point startPanPoint, System.Drawing.Point finishPanPoint);
        public event OnPan Pan;

        public PanGraphicControlTool()
            : base(FogChartToolCode.Pan)
        {
            Cursor = Cursors.Hand;
        }

        public override bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseMove(sender, e);

            if (result)
            {
                // The offset is finish minus start: a drag from (100,50) to (130,40) shifts the
                // bitmap by (30,-10).
                MainDrawingControl.DrawBitmap(m_finishDragPoint.X - m_startDragPoint.X, m_finishDragPoint.Y - m_startDragPoint.Y);
            }

            return result;
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            if (m_isMouseDrag)
            {
                // Pan is raised before the base handler runs.
                Pan?.Invoke(this, m_startDragPoint, m_finishDragPoint);
            }

            return base.OnMouseUp(sender, e);
        }

        #region GraphicControlTool
        /// <summary>
        /// Only up/down-type events with the left or middle button are accepted; ToolsManager uses
        /// this check to let a default tool take those drags ahead of the current tool.
        /// </summary>
        public override bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            return (eventType == MouseEventType.MouseUpDown) &&
                (e.Button == MouseButtons.Left ||
                e.Button == MouseButtons.Middle);
        }
        #endregion;
    }
}
