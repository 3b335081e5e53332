/*
 * Base class for mouse tools on the cross-section chart. A host forwards control mouse events to
 * the virtual OnMouse methods, and each returns whether the tool handled the event.
 * AcceptMouseEvent is the shared gate and by default admits only the left button. OnMouseDown
 * starts a drag and records its start point in screen coordinates, OnMouseMove updates the finish
 * point while dragging and reports the physical cursor position to MainControl, and OnMouseUp ends
 * the drag. Subclasses override the gate and handlers, and raise Click or DoubleClick through the
 * protected Invoke methods.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public abstract class GraphicControlTool
    {
        #region Поля

        /// <summary>
        /// True between an accepted mouse-down and the next mouse-up; it decides what OnMouseMove
        /// returns.
        /// </summary>
        protected bool m_isMouseDrag;
        protected Point m_startDragPoint = Point.Empty;
        /// <summary>
        /// Updated only while dragging; it keeps its last value after the drag ends.
        /// </summary>
        protected Point m_finishDragPoint = Point.Empty;
        #endregion

        #region Конструкторы

        /// <summary>
        /// The mode code is fixed for the lifetime of the tool; the cursor starts as a cross and
        /// may be replaced later.
        /// </summary>
        protected GraphicControlTool(FogChartToolCode mode)
        {
            Mode = mode;
            Cursor = Cursors.Cross;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Объект, редактирующий плоскую фигуру
        /// </summary>
        public IChartEditor MainControl { get; set; }

        /// <summary>
        /// Объект, умеющий отображать плоскую фигуру
        /// </summary>
        public FogChart MainDrawingControl { get; set; }

        public FogChartToolCode Mode { get; private set; }

        public Cursor Cursor { get; set; }

        #endregion

        #region События

        public delegate void OnClick(GraphicControlTool sender, Point point);

        public delegate void OnDoubleClick(GraphicControlTool sender, Point point);

        public event OnClick Click;

        public event OnDoubleClick DoubleClick;

        #endregion

        #region Методы

        /// <summary>
        /// The base handlers never raise these events; only subclasses that call these helpers do.
        /// </summary>
        protected void InvokeClick(GraphicControlTool sender, Point point)
        {
            Click?.Invoke(sender, point);
        }

        protected void InvokeDoubleClick(GraphicControlTool sender, Point point)
        {
            DoubleClick?.Invoke(sender, point);
        }

        /// <summary>
        /// Виртуальный метод обработки действий мыши над окон отображения
        /// </summary>
        public virtual bool OnMouseDown(Control sender, MouseEventArgs e)
        {
            if (AcceptMouseEvent(sender, e, MouseEventType.MouseUpDown))
            {
                m_isMouseDrag = true;
                m_startDragPoint = GetSelectScreenPoint(sender, e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Виртуальный метод обработки действий мыши над окон отображения
        /// </summary>
        public virtual bool OnMouseMove(Control sender, MouseEventArgs e)
        {
            // The cast requires the host to pass ChartMouseEventArgs; any other MouseEventArgs
            // throws InvalidCastException here.
            IPoint2D point = ((ChartMouseEventArgs)e).PhysicalPoint;

            // The coordinate display is updated on every move, whether or not a drag is in
            // progress.
            if (MainControl != null)
            {
                MainControl.WriteCoordinates(point);
            }

            if (m_isMouseDrag)
            {
                m_finishDragPoint = GetSelectScreenPoint(sender, e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports every wheel event as handled without doing anything.
        /// </summary>
        public virtual bool OnMouseWheel(Control sender, MouseEventArgs e)
        { return true; }
        /// <summary>
        /// Виртуальный метод обработки действий мыши над окон отображения
        /// </summary>
        public virtual bool OnMouseUp(Control sender, MouseEventArgs e)
        {
            // The drag flag is cleared before the gate is checked, so a rejected mouse-up still
            // ends the drag.
            m_isMouseDrag = false;

            return AcceptMouseEvent(sender, e, MouseEventType.MouseUpDown);
        }

        /// <summary>
        /// Виртуальный метод обработки действий мыши над окон отображения
        /// </summary>
        public virtual bool OnMouseDoubleClick(Control sender, MouseEventArgs e)
        {
            if (AcceptMouseEvent(sender, e, MouseEventType.DoubleClick))
            {
                m_startDragPoint = GetSelectScreenPoint(sender, e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Виртуальный метод обработки действий мыши над окон отображения
        /// </summary>
        public virtual bool OnMouseClick(Control sender, MouseEventArgs e)
        {
            if (AcceptMouseEvent(sender, e, MouseEventType.Click))
            {
                m_startDragPoint = GetSelectScreenPoint(sender, e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Default gate for every event type: only the left mouse button counts, so right or middle
        /// presses make all the handlers return false.
        /// </summary>
        public virtual bool AcceptMouseEvent(object sender, MouseEventArgs e, MouseEventType eventType)
        {
            return e.Button == MouseButtons.Left;
        }

        /// <summary>
        /// В этом методе находится точка, над которой была нажата кнопка мыши
        /// </summary>
        protected Point GetSelectScreenPoint(Control sender, MouseEventArgs e)
        {
            // Converts the event position from the sender's client coordinates to screen
            // coordinates, which is the space the drag start and finish points are kept in.
            return sender.PointToScreen(new Point(e.X, e.Y));
        }

        protected Point GetSelectLocalPoint(Control sender, MouseEventArgs e)
        {
            // Treats the event position as screen coordinates and converts it into the sender's
            // client coordinates.
            return sender.PointToClient(new Point(e.X, e.Y));
        }

        /// <summary>
        /// Requires MainDrawingControl to be set; otherwise reading this throws.
        /// </summary>
        protected Rectangle ScreenDrawAreaBound => MainDrawingControl.ScreenDrawAreaBound;
        #endregion
    }
}
