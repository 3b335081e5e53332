// Plain stand-in for the maker's chart framework (FogChart/DrawGp, not in the tree, served by no registry), compiled
// into 090 (Evdania.Gui.Controls) because 090's areas override its internal members: the area tree of a chart. An
// area has a device rectangle, child areas and flags for pending layout and drawing; it draws itself and then its
// children, clipped to its rectangle. Areas draw straight onto the chart's bitmap: the buffer flags are kept, not
// acted on.
using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class GraphArea : IGraphArea
    {
        /// <summary>The area would keep its drawing in a stored buffer.</summary>
        protected bool m_useStoredBuffer;

        /// <summary>The area draws straight to the target.</summary>
        protected bool m_drawWithoutBuffering;

        /// <summary>The sub-areas are laid out again before each draw.</summary>
        protected bool m_resizeSubAreaBeforeDraw;

        private Rectangle m_areaBoundary = Rectangle.Empty;
        private bool m_isNeedResize = true;
        private bool m_isNeedRedraw = true;
        private bool m_isChildNeedRedraw;

        public List<IGraphArea> ChildAreas { get; } = new List<IGraphArea>();

        public IGraphArea ParentArea { get; set; }

        public bool IsNeedResize
        {
            get => m_isNeedResize;
            set
            {
                m_isNeedResize = value;
                if (value)
                {
                    IsNeedRedraw = true;
                }
            }
        }

        public bool IsNeedRedraw
        {
            get => m_isNeedRedraw;
            set
            {
                m_isNeedRedraw = value;
                ParentArea?.CheckIfChildrenNeedRedraw();
            }
        }

        public bool IsChildNeedRedraw => m_isChildNeedRedraw;

        public void CheckIfChildrenNeedRedraw()
        {
            bool childNeedsRedraw = false;
            foreach (IGraphArea child in ChildAreas)
            {
                childNeedsRedraw |= child.IsNeedRedraw || child.IsChildNeedRedraw;
            }

            m_isChildNeedRedraw = childNeedsRedraw;
            ParentArea?.CheckIfChildrenNeedRedraw();
        }

        public void AddGraphArea(IGraphArea area)
        {
            ChildAreas.Add(area);
            area.ParentArea = this;
            IsNeedResize = true;
        }

        /// <summary>Sends settings and state on to the child areas.</summary>
        public virtual void TransferToChildren()
        {
        }

        #region Extent
        public Rectangle AreaBoundary => m_areaBoundary;

        public int Width
        {
            get => m_areaBoundary.Width;
            set => m_areaBoundary.Width = value;
        }

        public int Height
        {
            get => m_areaBoundary.Height;
            set => m_areaBoundary.Height = value;
        }

        public bool IsNotEmpty => m_areaBoundary.Width > 0 && m_areaBoundary.Height > 0;

        public Point Middle => new Point((m_areaBoundary.Left + m_areaBoundary.Right) / 2, (m_areaBoundary.Top + m_areaBoundary.Bottom) / 2);

        /// <summary>Where the area's drawing is cut off: its own rectangle.</summary>
        protected virtual Rectangle ClipRectangle => m_areaBoundary;

        public void Resize(Rectangle newBoundary, ISimpleDrawer simpleDrawer)
        {
            m_areaBoundary = newBoundary;
            ResizeSubArea(simpleDrawer);
            m_isNeedResize = false;
            IsNeedRedraw = true;
        }

        /// <summary>Lays out the child areas; here the ones still waiting for it keep their rectangle.</summary>
        protected virtual void ResizeSubArea(ISimpleDrawer simpleDrawer)
        {
            foreach (IGraphArea child in ChildAreas)
            {
                if (child.IsNeedResize)
                {
                    child.Resize(child.AreaBoundary, simpleDrawer);
                }
            }
        }
        #endregion

        #region Drawing
        internal virtual bool CanDrawArea()
        {
            return IsNotEmpty;
        }

        public void Draw(ISimpleDrawer simpleDrawer)
        {
            if (CanDrawArea())
            {
                if (m_resizeSubAreaBeforeDraw)
                {
                    ResizeSubArea(simpleDrawer);
                }

                using (simpleDrawer.RequestOutputClipingWithIntersection(ClipRectangle))
                {
                    DrawDirect(simpleDrawer);
                }
            }

            m_isNeedRedraw = false;
            m_isChildNeedRedraw = false;
        }

        /// <summary>Draws the area's own content; here its child areas in the order added.</summary>
        protected virtual void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            foreach (IGraphArea child in ChildAreas)
            {
                child.Draw(simpleDrawer);
            }
        }
        #endregion

        #region View port
        /// <summary>Gives the view port the device rectangle.</summary>
        protected void NormalizeDeviceViewPort(IViewPort2D viewPort, Rectangle devicePort)
        {
            viewPort.DevicePort = devicePort;
            IsNeedResize = true;
        }

        /// <summary>Margin around a zoomed extent, as a share of its size: the outermost points and their symbols stay whole.</summary>
        private const double ZOOM_MARGIN = 0.05;

        /// <summary>Shows the physical extent in the view port, with a margin on each side.</summary>
        protected void ZoomToPhysicalExtent(IViewPort2D viewPort, IDomain2D physicalExtent)
        {
            IDomain2D shownExtent = new Domain2D(physicalExtent);
            shownExtent.Zoom(1 + 2 * ZOOM_MARGIN);
            viewPort.PhysicalPort = shownExtent;
            IsNeedRedraw = true;
        }
        #endregion
    }

    /// <summary>The rectangle splits of SubAreaUtils, called on the rectangle.</summary>
    internal static class RectangleExtensions
    {
        public static Rectangle CloneRectangle(this Rectangle rectangle) => SubAreaUtils.CloneRectangle(rectangle);

        public static Rectangle[,] GetSubArea2X1(this Rectangle rectangle, int firstRowHeight) => SubAreaUtils.GetSubArea2X1(rectangle, firstRowHeight);

        public static Rectangle[,] GetSubArea1X2(this Rectangle rectangle, int firstColumnWidth) => SubAreaUtils.GetSubArea1X2(rectangle, firstColumnWidth);
    }
}
