/*
 * Draws a rubber-band selection frame over a panel while the user drags with the mouse. The
 * constructor subscribes to the panel's mouse events: MouseDown records the anchor point, each
 * MouseMove under mouse capture erases the previous frame and draws a new one to the clamped
 * cursor position, and MouseUp erases the last frame and resets both points. Frames are drawn as
 * reversible screen frames, so drawing the same rectangle twice removes it. The (-1, -1) value of
 * the last point marks that no frame is on screen, and nothing is drawn unless
 * AllowDrawSelectionRectangle is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class SurfaceSelectionDrawer : IDisposable
    {
        /// <summary>
        /// Anchor of the drag in panel client coordinates; (-1, -1) when no drag is in progress.
        /// </summary>
        private Point m_originalSelectionPoint;
        /// <summary>
        /// Corner of the frame currently on screen. An X of -1 means no frame is visible, and it
        /// cannot collide with a real position because DrawSelection clamps real positions to zero
        /// or more.
        /// </summary>
        private Point m_lastSelectionPoint;

        public SurfaceSelectionDrawer(Panel drawSurface)
        {
            DrawSurface = drawSurface;

            DrawSurface.MouseDown += DrawSurface_MouseDown;
            DrawSurface.MouseMove += DrawSurface_MouseMove;
            DrawSurface.MouseUp += DrawSurface_MouseUp;

            m_originalSelectionPoint = new Point(-1, -1);
            m_lastSelectionPoint = new Point(-1, -1);
        }

        /// <summary>
        /// The finalizer path only drops the panel reference and does not touch the panel's events.
        /// </summary>
        ~SurfaceSelectionDrawer()
        {
            Dispose(false);
        }

        private void DrawSurface_MouseUp(object sender, MouseEventArgs e)
        {
            StopDrawSelection();
        }

        private void DrawSurface_MouseMove(object sender, MouseEventArgs e)
        {
            DrawSelection(e.Location);
        }

        private void DrawSurface_MouseDown(object sender, MouseEventArgs e)
        {
            StartDrawSelection(e.Location);
        }

        private Panel DrawSurface { get; set; }

        /// <summary>
        /// False by default, which makes all three mouse handlers do nothing until it is enabled.
        /// </summary>
        public bool AllowDrawSelectionRectangle { get; set; }

        private void StartDrawSelection(Point point)
        {
            if (!AllowDrawSelectionRectangle)
            {
                return;
            }

            m_originalSelectionPoint.X = point.X;
            m_originalSelectionPoint.Y = point.Y;
            m_lastSelectionPoint.X = -1;
            m_lastSelectionPoint.Y = -1;
        }

        private void StopDrawSelection()
        {
            if (!AllowDrawSelectionRectangle)
            {
                return;
            }

            // Erase the frame left by the last move; without this the dashed outline would stay on
            // screen after the button is released.
            if (m_lastSelectionPoint.X != -1)
            {
                DrawReversibleRectangle(m_originalSelectionPoint, m_lastSelectionPoint);
            }

            // Zurücksetzen
            m_originalSelectionPoint.X = m_originalSelectionPoint.Y = -1;
            m_lastSelectionPoint.X = m_lastSelectionPoint.Y = -1;
        }

        private void DrawSelection(Point point)
        {
            if (!AllowDrawSelectionRectangle)
            {
                return;
            }

            // Only draw while the panel holds mouse capture, that is, after a press on it and
            // before the release; plain hovering moves are ignored.
            if (!DrawSurface.Capture)
            {
                return;
            }

            // Redrawing the previous rectangle inverts it back, which erases it before the new one
            // is drawn.
            if (m_lastSelectionPoint.X != -1)
            {
                DrawReversibleRectangle(m_originalSelectionPoint, m_lastSelectionPoint);
            }

            // Clamp to the client area: with a client width of 200, an X of -5 becomes 0 and an X
            // of 250 becomes 199.
            m_lastSelectionPoint.X = point.X < 0
                                        ? DrawSurface.ClientRectangle.X
                                        : point.X >= DrawSurface.ClientRectangle.Width
                                              ? DrawSurface.ClientRectangle.Width - 1
                                              : point.X;
            m_lastSelectionPoint.Y = point.Y < 0
                                         ? DrawSurface.ClientRectangle.Y
                                         : point.Y >= DrawSurface.ClientRectangle.Height
                                               ? DrawSurface.ClientRectangle.Height - 1
                                               : m_lastSelectionPoint.Y = point.Y;

            DrawReversibleRectangle(m_originalSelectionPoint, m_lastSelectionPoint);
        }

        private void DrawReversibleRectangle(Point startPoint, Point endPoint)
        {
            // DrawReversibleFrame works in screen coordinates, so both corners are converted from
            // panel client coordinates first.
            startPoint = DrawSurface.PointToScreen(startPoint);
            endPoint = DrawSurface.PointToScreen(endPoint);

            // The rectangle is normalized so it starts at the smaller coordinates: corners (100,
            // 50) and (40, 80) give x 40, y 50, width 60 and height 30.
            ControlPaint.DrawReversibleFrame(
                new Rectangle(startPoint.X < endPoint.X ? startPoint.X : endPoint.X,
                              startPoint.Y < endPoint.Y ? startPoint.Y : endPoint.Y,
                              Math.Abs(endPoint.X - startPoint.X), Math.Abs(startPoint.Y - endPoint.Y)),
                DrawSurface.BackColor,
                FrameStyle.Dashed);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// With true, as called from Dispose, it detaches the handlers so the panel no longer calls
        /// into this object and cancels finalization. With false, as called from the finalizer, it
        /// only clears the reference.
        /// </summary>
        private void Dispose(bool dispose)
        {
            if (dispose)
            {
                try
                {
                    if (DrawSurface != null)
                    {
                        DrawSurface.MouseDown -= DrawSurface_MouseDown;
                        DrawSurface.MouseMove -= DrawSurface_MouseMove;
                        DrawSurface.MouseUp -= DrawSurface_MouseUp;
                    }
                }
                catch
                {
                }

                GC.SuppressFinalize(this);
            }

            DrawSurface = null;
        }
    }
}
