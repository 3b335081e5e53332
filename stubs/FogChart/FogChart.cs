// Plain stand-in for the maker's chart framework (FogChart/DrawGp, not in the tree, served by no registry), compiled
// into 090 (Evdania.Gui.Controls) because its work area is one of 090's internal area types: the chart control. A
// UserControl whose draw surface (a Panel) shows a bitmap; the work area is laid out on the surface's size and drawn
// into the bitmap with GDI+ (090's SimpleGraphicsDrawer), and the bitmap is painted on the surface, shifted while a
// pan is dragged. The surface's mouse events are what the chart and its tools listen to.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    public abstract class FogChart : UserControl
    {
        private Bitmap m_bitmap;

        protected FogChart()
        {
            DrawSurface = new DrawSurfacePanel { Dock = DockStyle.Fill };
            Controls.Add(DrawSurface);
            DrawSurface.Paint += (sender, e) => PaintBitmap(e.Graphics, 0, 0);
            DrawSurface.Resize += (sender, e) =>
            {
                ResizeAndRedrawContent();
                DrawSurface.Invalidate();
            };
        }

        /// <summary>The panel the chart is shown on; its mouse events drive the chart's tools.</summary>
        [Browsable(false)]
        public Panel DrawSurface { get; }

        /// <summary>The root of the chart's areas.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal GraphArea WorkArea { get; set; }

        /// <summary>The part of the surface where data is drawn, in surface coordinates.</summary>
        protected virtual Rectangle DrawAreaBound => DrawSurface.ClientRectangle;

        /// <summary>The data area in screen coordinates.</summary>
        [Browsable(false)]
        public Rectangle ScreenDrawAreaBound => DrawSurface.RectangleToScreen(DrawAreaBound);

        protected Rectangle ScreenToLocalRect(Rectangle screenRectangle)
        {
            return DrawSurface.RectangleToClient(screenRectangle);
        }

        /// <summary>Lays the work area out on the surface's size and draws it into the chart's bitmap.</summary>
        protected void ResizeAndRedrawContent()
        {
            Size size = DrawSurface.ClientSize;
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }

            if (m_bitmap == null || m_bitmap.Size != size)
            {
                m_bitmap?.Dispose();
                m_bitmap = new Bitmap(size.Width, size.Height);
            }

            using (var drawer = new SimpleGraphicsDrawer(Graphics.FromImage(m_bitmap)))
            {
                drawer.Graphics.Clear(BackColor);
                if (WorkArea != null)
                {
                    WorkArea.Resize(new Rectangle(Point.Empty, size), drawer);
                    WorkArea.Draw(drawer);
                }
            }
        }

        /// <summary>Draws the content anew and shows it.</summary>
        public void RefreshContent()
        {
            ResizeAndRedrawContent();
            DrawBitmap();
        }

        /// <summary>Shows the chart's bitmap on the surface.</summary>
        public void DrawBitmap()
        {
            DrawBitmap(0, 0);
        }

        /// <summary>Shows the chart's bitmap shifted by the given offset (a pan being dragged).</summary>
        public void DrawBitmap(int offsetX, int offsetY)
        {
            if (!DrawSurface.IsHandleCreated)
            {
                return;
            }

            using (Graphics graphics = DrawSurface.CreateGraphics())
            {
                PaintBitmap(graphics, offsetX, offsetY);
            }
        }

        private void PaintBitmap(Graphics graphics, int offsetX, int offsetY)
        {
            if (m_bitmap == null)
            {
                graphics.Clear(BackColor);
                return;
            }

            if (offsetX != 0 || offsetY != 0)
            {
                graphics.Clear(BackColor);
            }

            graphics.DrawImageUnscaled(m_bitmap, offsetX, offsetY);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_bitmap?.Dispose();
                m_bitmap = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>The surface paints only the chart's bitmap, without flicker.</summary>
        private sealed class DrawSurfacePanel : Panel
        {
            public DrawSurfacePanel()
            {
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }
        }
    }

    /// <summary>A chart that shows one object: setting it draws it, zoomed to its extent while AutoZoomToNewData is on.</summary>
    public abstract class FogSingleVisualizableObjectChart : FogChart
    {
        private IFogVisualizableSpecialObject m_objectToVisualize;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFogVisualizableSpecialObject ObjectToVisualize
        {
            get => m_objectToVisualize;
            set
            {
                m_objectToVisualize = value;
                ReloadVisualRepresentation(value);
                if (AutoZoomToNewData)
                {
                    ZoomWorkAreaToFullExtent();
                }

                RefreshContent();
            }
        }

        /// <summary>A new object is shown zoomed to its extent (on by default).</summary>
        [DefaultValue(true)]
        public bool AutoZoomToNewData { get; set; } = true;

        /// <summary>Zooms to the whole object and shows it.</summary>
        public void ZoomAll()
        {
            ZoomWorkAreaToFullExtent();
            RefreshContent();
        }

        protected abstract void ReloadVisualRepresentation(IFogVisualizableSpecialObject objectToVisualize);

        protected abstract void ZoomWorkAreaToFullExtent();
    }
}
