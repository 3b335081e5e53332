/*
 * Lets the user drag a selection frame over the chart and reports the final screen rectangle
 * through RectangleSelected. The frame is drawn with reversible painting: each mouse move repaints
 * the previous frame to erase it, then paints the new one. Release erases the last frame before
 * raising the event. The rectangle is normalised from the two drag points and clipped to the
 * chart's screen drawing area, optionally stretched to its full height or width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class RectangleGraphicControlTool : GraphicControlTool
    {
        public delegate void OnRectangleSelected(RectangleGraphicControlTool sender, Rectangle screenRectange);

        public event OnRectangleSelected RectangleSelected;

        private readonly FrameStyle m_frameStyle;

        private readonly DragAreaType m_dragAreaType;

        private Rectangle m_selectScreenRect = Rectangle.Empty;

        public RectangleGraphicControlTool(FogChartToolCode mode, FrameStyle frameStyle, DragAreaType dragAreaType) : base(mode)
        {
            m_frameStyle = frameStyle;
            m_dragAreaType = dragAreaType;
        }

        /// <summary>
        /// A dashed frame over both directions, as the profile editor's zoom buttons use it.
        /// </summary>
        public RectangleGraphicControlTool(FogChartToolCode mode) : this(mode, FrameStyle.Dashed, DragAreaType.All)
        {
        }

        public override bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseDown(sender, e);

            if (result)
            {
                // Starts a zero-size frame at the start point, so the first erase in OnMouseMove
                // has a rectangle to repaint.
                m_selectScreenRect = new Rectangle(m_startDragPoint, new Size());
            }

            return result;
        }

        public override bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            bool result = base.OnMouseMove(sender, e);
            if (result)
            {
                // Repainting the same rectangle restores the screen, so this must use exactly the
                // rectangle that was drawn last.
                ControlPaint.DrawReversibleFrame(m_selectScreenRect, sender.BackColor, m_frameStyle);

                m_selectScreenRect = GetNormalizedRectangle(m_startDragPoint, m_finishDragPoint);
                m_selectScreenRect = CutRectangleOutOfContainer(ScreenDrawAreaBound, m_selectScreenRect, m_dragAreaType);

                ControlPaint.DrawReversibleFrame(m_selectScreenRect, sender.BackColor, m_frameStyle);
            }

            return result;
        }

        public override bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            // Any exception from erasing the frame or from RectangleSelected handlers is
            // discarded, and base.OnMouseUp still runs.
            try
            {
                if (m_isMouseDrag)
                {
                    ControlPaint.DrawReversibleFrame(m_selectScreenRect, sender.BackColor, m_frameStyle);
                    RectangleSelected?.Invoke(this, m_selectScreenRect);
                }
            }
            catch // Механизм защиты от вылетов при выделения плотины обычным механизмом (ворот)
            {
            }

            return base.OnMouseUp(sender, e);
        }

        private System.Drawing.Rectangle GetNormalizedRectangle(Point point1, Point point2)
        {
            // Orders the corners whatever the drag direction: (50,80) and (20,30) give X=20, Y=30,
            // Width=30, Height=50.
            int width = Math.Abs(point1.X - point2.X);
            int height = Math.Abs(point1.Y - point2.Y);
            int x = Math.Min(point1.X, point2.X);
            int y = Math.Min(point1.Y, point2.Y);

            return new Rectangle(x, y, width, height);
        }

        private Rectangle CutRectangleOutOfContainer(Rectangle mainRectangle, Rectangle internalRectangle, DragAreaType dragSelectorType)
        {
            // Rectangle.Intersect returns an empty rectangle when the selection lies wholly
            // outside the container.
            Rectangle cuttedRectangle = Rectangle.Intersect(mainRectangle, internalRectangle);

            switch (dragSelectorType)
            {
                // OnlyX keeps the horizontal extent and spans the container's full height:
                // container (0,0,200,100) and selection (20,30,50,40) give (20,0,50,100). OnlyY
                // does the same across the width.
                case DragAreaType.OnlyX:
                    cuttedRectangle.Y = mainRectangle.Y;
                    cuttedRectangle.Height = mainRectangle.Height;
                    break;
                case DragAreaType.OnlyY:
                    cuttedRectangle.X = mainRectangle.X;
                    cuttedRectangle.Width = mainRectangle.Width;
                    break;
                case DragAreaType.All:
                    break;
            }

            return cuttedRectangle;
        }
    }
}
