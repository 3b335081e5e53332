/*
 * Draws a resizable box over a thumbnail host control to mark the document's visible area, and
 * turns mouse drags on that box into pan and zoom requests. The box is painted with an XOR pen, so
 * painting the same pixels twice erases it, and changedRegion remembers what was last painted so
 * RestoreLastImage can undo it before each redraw. The visible area is pulled through the
 * UpdateVisibleArea delegate, and the Zoom and Pan delegates push changes back to the owner. A
 * drag runs BeginMouseOp, then repeated UpdateMouseOp calls, then EndMouseOp, and op stays set in
 * between.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Util.Win;


namespace C1.Win.FenleVel
{
    /// <summary>
    /// Implements a zoom box that can be shown on a control containing a thumbnail
    /// representation of a document, allowing to pan and zoom the visible area.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ThumbnailNavigator
    {
        #region Public

        #region Types

        [EditorBrowsable(EditorBrowsableState.Never)]
        public enum Op
        {
            None,	// No operation 
            Zoom,	// Modify zoom box
            Pan		// Move zoom box
        }

        /// <summary>
        /// The handler fills VisibleArea in host client coordinates; if it leaves the field alone,
        /// the box becomes empty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class UpdateVisibleAreaEventArgs : EventArgs
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            public Rectangle VisibleArea = Rectangle.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public delegate void UpdateVisibleAreaEventHandler(object sender, UpdateVisibleAreaEventArgs e);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class ZoomEventArgs : EventArgs
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            public double ZoomQ = 1.0;

            [EditorBrowsable(EditorBrowsableState.Never)]
            public ZoomEventArgs(double zoomQ) { this.ZoomQ = zoomQ; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public delegate void ZoomEventHandler(object sender, ZoomEventArgs e);

        /// <summary>
        /// Offset is the change since the previous Pan call, not since the drag began, because
        /// start advances on every move.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class PanEventArgs : EventArgs
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            public Point Offset = Point.Empty;
            [EditorBrowsable(EditorBrowsableState.Never)]
            public PanEventArgs(Point offset) { this.Offset = offset; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public delegate void PanEventHandler(object sender, PanEventArgs e);

        #endregion

        #region Fields

        /// <summary>
        /// These are plain delegate fields rather than events, so the owner assigns or combines
        /// handlers directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UpdateVisibleAreaEventHandler UpdateVisibleArea;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ZoomEventHandler Zoom;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PanEventHandler Pan;

        #endregion

        #region Properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Op OpInProgress { get { return this.op; } }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Color BoxColor { get { return this.boxColor; } set { this.boxColor = value; } }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImmediateZoom { get { return this.immediateZoom; } set { this.immediateZoom = value; } }

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes an instance of the ThumbnailNavigator class.
        /// </summary>
        /// <param name="host">A host control. It is highlighted with the navigator.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ThumbnailNavigator(Control host)
        {
            // The host supplies the Graphics for painting outside its Paint event.
            this.host = host;
        }

        #endregion

        #region Methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Clear()
        {
            this.location = Rectangle.Empty;
            // Emptying the region without XOR-drawing it again means the box's pixels are
            // forgotten, not erased, so the host must repaint them itself.
            changedRegion.MakeEmpty();
            this.offset = Point.Empty;
            this.op = Op.None;
        }

        private const int xResizer = 6;

        // raster operation used to draw the box (R2_XORPEN)
        private const int xorPenRop2 = 7;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Refresh(Point location)
        {
            // The old box is XOR-erased first, so the new box never overlaps a stale outline.
            using (Graphics g = this.host.CreateGraphics())
            {
                RestoreLastImage(g);
                update(this.getVisibleArea(), location);
                repaint(g);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateClientLocation(Point newLocation)
        {
            // offset tracks the host's last reported origin, so only the difference is applied.
            // For example, offset (0,0) and newLocation (5,-3) shift the box and the remembered
            // pixels by 5 and -3, and a later XOR erase still hits the right pixels.
            int dX = newLocation.X - this.offset.X;
            int dY = newLocation.Y - this.offset.Y;

            if (dX != 0 || dY != 0)
            {
                this.location.Offset(dX, dY);
                this.changedRegion.Translate(dX, dY);
                this.offset.Offset(dX, dY);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClientPaint(Graphics g, Point location)
        {
            // during mouse op. other code controls painting of the nav.
            if (this.op == Op.None)
                update(this.getVisibleArea(), location);

            repaint(g);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClientInvalidated(InvalidateEventArgs e)
        {
            // The host repaints the invalidated pixels from scratch, so those pixels no longer
            // carry the XOR box, and XOR-ing them again during restore would draw onto them.
            this.changedRegion.Exclude(e.InvalidRect);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Op HitTest(Point clientPt)
        {
            // The resizer lies inside the box, so it is tested first; otherwise a click on the
            // corner would start a pan.
            if (isInResizer(clientPt))
                return Op.Zoom;

            if (isInside(clientPt))
                return Op.Pan;

            return Op.None;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BeginMouseOp(int x, int y)
        {
            Point pt = new Point(x, y);
            this.op = this.HitTest(pt);

            if (this.op == Op.Pan)
                this.start = pt;

            // Pan limits from an earlier drag must not carry into this one.
            resetBoundaries();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void UpdateMouseOp(int x, int y, Rectangle thumbnail, Control host)
        {
            if (this.op == Op.None)
                return;

            Rectangle newLocation = Rectangle.Empty;

            // The dragged corner is kept inside the thumbnail and at least 12 pixels right of and
            // below the box's top-left corner. For a box at X=40 and a thumbnail whose Right is
            // 200, an x of 45 becomes 52, and an x of 230 becomes 200.
            if (this.op == Op.Zoom)
            {
                // adjust the new sizes according to the boundaries (thumbnail & top, left corner)
                x = Math.Max(x, this.location.X + ThumbnailNavigator.xResizer * 2);
                // The corner is kept inside the thumbnail and at least 12 pixels from the box's top
                // left corner.
                x = Math.Min(x, thumbnail.Right);

                y = Math.Max(y, this.location.Y + ThumbnailNavigator.xResizer * 2);
                y = Math.Min(y, thumbnail.Bottom);

                Size size = new Size(x - this.location.X,
                    y - this.location.Y);

                // zoomable document viewer: scales the doc on mouse ops;
                // default viewer: scales the doc after the op. ends
                if (ImmediateZoom)
                {
                    // With immediate zoom, the document is rescaled during the drag, so the box is
                    // redrawn from the visible area the owner reports after zooming.
                    Zoom(this,
                        new ZoomEventArgs(getZoomQ(getVisibleArea().Size, size)));
                    newLocation = getVisibleArea();
                }
                else
                    newLocation = new Rectangle(this.location.Location, size);
            }
            else if (this.op == Op.Pan)
            {
                // The x and y values are first clamped to limits set by earlier moves in this
                // drag, which block further movement past a point where the document stopped
                // following.
                x = Math.Max(Math.Min(x, this.right), this.left);
                y = Math.Max(Math.Min(y, this.bottom), this.top);

                int deltaX = x - this.start.X;
                int deltaY = y - this.start.Y;

                // start moves to the clamped point, so each Pan call receives only the movement
                // since the previous call.
                this.start.Offset(deltaX, deltaY);

                if (Pan != null)
                    Pan(this, new PanEventArgs(new Point(deltaX, deltaY)));

                // The reported area is read after the Pan handler ran, so the box shows where the
                // document really went.
                newLocation = getVisibleArea();

                // if zoomed document is smaller than doc. viewer, stop the movement at boundaries
                if (newLocation.Width < this.location.Width)
                    if (deltaX < 0)
                        this.left = x; else this.right = x;

                // When the visible area got smaller than the box drawn before this move, the
                // current point becomes a limit in the direction of motion. For example, moving
                // left to x=50 sets left to 50, and a later x of 45 is clamped back to 50, which
                // gives a delta of 0.
                if (newLocation.Height < this.location.Height)
                    if (deltaY < 0)
                        this.top = y; else this.bottom = y;
            }

            // The draw call keeps offset unchanged, because the host's scroll origin does not move
            // during a drag.
            using (Graphics g = host.CreateGraphics())
                draw(g, newLocation, this.offset);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EndMouseOp(int x, int y, bool cancel, Control host)
        {
            if (!cancel)
                switch (this.op)
                {
                    // Without immediate zoom, the zoom factor is computed once, from the final
                    // dragged box.
                    case Op.Zoom:
                        {
                            if (Zoom != null && !ImmediateZoom)
                                Zoom(this,
                                    new ZoomEventArgs(getZoomQ(getVisibleArea().Size, this.location.Size)));
                        } break;
                    // Pan deltas have already been delivered on each move, so nothing is left to
                    // send.
                    case Op.Pan:
                        break;
                }

            resetBoundaries();
            this.op = Op.None;

            // Redrawing from the reported visible area also discards a cancelled dragged box.
            using (Graphics g = host.CreateGraphics())
                draw(g, getVisibleArea(), this.offset);
        }

        private void resetBoundaries()
        {
            this.left = Int32.MinValue;
            this.top = Int32.MinValue;
            this.right = Int32.MaxValue;
            this.bottom = Int32.MaxValue;
        }

        /// <summary>
        /// The factor is the smaller of the width and height ratios, so the area fits on both axes.
        /// For doc 200x100 and wnd 100x100, the ratios are 2 and 1, and the result is 1.
        /// </summary>
        private static double getZoomQ(Size doc, Size wnd)
        {
            double d = Math.Abs((double)doc.Width / (double)wnd.Width);
            double r = Math.Abs((double)doc.Height / (double)wnd.Height);
            return Math.Min(d, r);
        }

        private void RestoreLastImage(Graphics dc)
        {
            // XOR-drawing the remembered outline again restores the pixels underneath it.
            if (!changedRegion.IsEmpty(dc))
            {
                drawRegion(dc, changedRegion, this.boxColor);
                changedRegion.MakeEmpty();
            }
        }

        private void draw(Graphics g, Rectangle value, Point offset)
        {
            RestoreLastImage(g);
            update(value, offset);
            repaint(g);
        }

        private void update(Rectangle r, Point o)
        {
            this.location = r;
            this.offset = o;
        }

        private void repaint(Graphics dc)
        {
            // The outline is a ring two pixels thick: location grown by 1 minus location shrunk by
            // 1. For location (10,10,100,50), that is (9,9,102,52) minus (11,11,98,48), plus the
            // 6x6 resizer at (105,55).
            Rectangle outter = this.location;
            outter.Inflate(+1, +1);

            Rectangle inner = this.location;
            inner.Inflate(-1, -1);

            this.changedRegion.MakeEmpty();
            this.changedRegion.Union(outter);
            this.changedRegion.Exclude(inner);
            this.changedRegion.Union(getResizer(outter));

            if (!this.changedRegion.IsEmpty(dc))
                drawRegion(dc, this.changedRegion, this.boxColor);
        }

        private Rectangle getVisibleArea()
        {
            // With no handler attached, an empty rectangle is returned, and the box collapses to
            // nothing.
            if (UpdateVisibleArea != null)
            {
                UpdateVisibleAreaEventArgs e = new UpdateVisibleAreaEventArgs();
                UpdateVisibleArea(this, e);
                return e.VisibleArea;
            }

            return Rectangle.Empty;
        }

        /// <summary>
        /// The grip is a square with side xResizer, tucked into the bottom-right corner of r.
        /// </summary>
        private Rectangle getResizer(Rectangle r)
        {
            return new Rectangle(r.Right - ThumbnailNavigator.xResizer, r.Bottom - ThumbnailNavigator.xResizer,
                ThumbnailNavigator.xResizer, ThumbnailNavigator.xResizer);
        }

        private bool isInResizer(Point pt)
        {
            Rectangle rect = getResizer(this.location);
            // The hit area is 4 pixels wider and taller than the drawn grip. For a box at
            // (10,10,100,50), the grip at (104,54,6,6) accepts clicks in (102,52,10,10).
            rect.Inflate(+2, +2);

            return rect.Contains(pt);
        }

        private bool isInside(Point pt)
        {
            return this.location.Contains(pt);
        }

        private static void drawRegion(Graphics dc, Region r, Color c)
        {
            // Drawing uses GDI directly because Graphics has no XOR fill. The HDC is released
            // before the region handle and before the Graphics is used again, and the previous
            // raster operation is restored first.
            IntPtr h_r = r.GetHrgn(dc);

            IntPtr h_dc = dc.GetHdc();
            int old_code = Win32.SetROP2(h_dc, ThumbnailNavigator.xorPenRop2);
            IntPtr h_brush = Win32.CreateSolidBrush(Win32.ColorToWin32(c));
            Win32.FillRgn(h_dc, h_r, h_brush);
            Win32.DeleteObject(h_brush);
            Win32.SetROP2(h_dc, old_code);
            dc.ReleaseHdc(h_dc);

            r.ReleaseHrgn(h_r);
        }

        #endregion

        #endregion

        #region Private

        #region Fields

        private System.Windows.Forms.Control host = null;
        /// <summary>
        /// The box in host client coordinates, as last drawn or set.
        /// </summary>
        private Rectangle location = Rectangle.Empty;
        /// <summary>
        /// Exactly the pixels currently XOR-painted on the host, which must be painted once more to
        /// erase them.
        /// </summary>
        private Region changedRegion = new Region(Rectangle.Empty);
        /// <summary>
        /// The host origin that location and changedRegion are relative to.
        /// </summary>
        private Point offset = Point.Empty;

        // mouse op support
        private Op op = Op.None;
        /// <summary>
        /// The last mouse point of a pan, so deltas are incremental.
        /// </summary>
        private Point start = Point.Empty;
        /// <summary>
        /// The XOR result depends on the pixels under the box, so the on-screen colour differs from
        /// this value.
        /// </summary>
        private Color boxColor = Color.SpringGreen;
        /// <summary>
        /// Decides whether Zoom fires on every move or only in EndMouseOp.
        /// </summary>
        private bool immediateZoom;

        // operation's boundaries
        private int left = Int32.MinValue;
        /// <summary>
        /// Int32 extremes mean no limit; resetBoundaries restores them.
        /// </summary>
        private int top = Int32.MinValue;
        private int right = Int32.MaxValue;
        private int bottom = Int32.MaxValue;

        #endregion

        #endregion
    }
}
