// Part of the DotSpatial.Controls stand-in: the map frame, which holds the layers and the view.
// The view extent fills the control's client area (widened to its aspect ratio); View is the part
// of that area shown, so a changed View (pan, zoom box, wheel) becomes the new extent on
// ResetExtents. A resized control shows the same extent, widened to its new aspect ratio.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Symbology;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace DotSpatial.Controls
{
    public interface IMapLayerCollection : IList<IMapLayer>
    {
        ILayer SelectedLayer { get; set; }
    }

    public interface IMapFrame : IFrame
    {
        Control Parent { get; }
        IMapLayerCollection Layers { get; }
        Extent Extent { get; }
        Rectangle View { get; set; }
        bool IsSelected { get; set; }
        event EventHandler<ExtentArgs> ViewExtentsChanged;
        void ResetExtents();
        void Initialize();
        List<ILayer> GetAllLayers();
        List<IMapGroup> GetAllGroups();
        void SuspendEvents();
        void ResumeEvents();
        void Draw(Graphics g);
        Coordinate PixelToProj(Point position);
        PointF ProjToPixel(Coordinate location);
    }

    public class MapFrame : IMapFrame
    {
        private Extent viewExtents;
        private Rectangle view;
        /// <summary>The client size the extent was laid on: View's coordinates (the control may have been resized since).</summary>
        private Size buffer;
        private int suspended;
        private bool changedWhileSuspended;

        public MapFrame(IMap parent, Extent extent)
        {
            Parent = parent as Control;
            Layers = new LayerList(this);
            viewExtents = extent;
            view = ClientRect;
            buffer = view.Size;
        }

        public Control Parent { get; }
        public IMapLayerCollection Layers { get; }
        public bool IsSelected { get; set; }
        public event EventHandler<ExtentArgs> ViewExtentsChanged;

        public Extent Extent
        {
            get
            {
                var extent = new Extent();
                foreach (IMapLayer layer in Layers) extent.ExpandToInclude(layer.Extent);
                return extent;
            }
        }

        private Rectangle ClientRect => Parent == null || Parent.ClientSize.Width == 0 || Parent.ClientSize.Height == 0
            ? new Rectangle(0, 0, 1, 1) : new Rectangle(Point.Empty, Parent.ClientSize);

        public Rectangle View
        {
            get => view;
            set => view = value;
        }

        /// <summary>The shown extent; a new one is widened to the control's aspect ratio around its centre.</summary>
        public Extent ViewExtents
        {
            get => viewExtents;
            set
            {
                viewExtents = FitToClient(value);
                view = ClientRect;
                buffer = view.Size;
                if (suspended > 0) { changedWhileSuspended = true; return; }
                ViewExtentsChanged?.Invoke(this, new ExtentArgs(viewExtents));
                Parent?.Invalidate();
            }
        }

        private Extent FitToClient(Extent extent)
        {
            Rectangle client = ClientRect;
            if (extent == null || extent.IsEmpty() || extent.Width <= 0 && extent.Height <= 0 || client.Width <= 1) return extent;
            double aspect = (double)client.Width / client.Height;
            double w = extent.Width, h = extent.Height;
            if (w / h < aspect) w = h * aspect; else h = w / aspect;
            Coordinate c = extent.Center;
            return new Extent(c.X - w / 2, c.Y - h / 2, c.X + w / 2, c.Y + h / 2);
        }

        public void ResetExtents()
        {
            Rectangle v = view;
            Coordinate tl = BufferToProj(v.Left, v.Top), br = BufferToProj(v.Right, v.Bottom);
            ViewExtents = new Extent(tl.X, br.Y, br.X, tl.Y);
        }

        public void Initialize()
        {
            foreach (IFeatureLayer layer in GetAllLayers().OfType<IFeatureLayer>())
            {
                if (layer.LabelLayer != null && layer.ShowLabels) layer.LabelLayer.CreateLabels();
            }
            Parent?.Invalidate();
        }

        public void Invalidate() => Parent?.Invalidate();

        public bool RemoveLayer(ILayer layer)
        {
            if (layer is IMapLayer mapLayer && Layers.Remove(mapLayer)) { Invalidate(); return true; }
            foreach (IMapGroup group in GetAllGroups())
            {
                if (group.Remove(layer)) { Invalidate(); return true; }
            }
            return false;
        }

        public List<ILayer> GetAllLayers()
        {
            var result = new List<ILayer>();
            void Walk(IEnumerable<ILayer> layers)
            {
                foreach (ILayer layer in layers)
                {
                    if (layer is IGroup group) Walk(group); else result.Add(layer);
                }
            }
            Walk(Layers);
            return result;
        }

        public List<IMapGroup> GetAllGroups()
        {
            var result = new List<IMapGroup>();
            void Walk(IEnumerable<ILayer> layers)
            {
                foreach (IMapGroup group in layers.OfType<IMapGroup>()) { result.Add(group); Walk(group); }
            }
            Walk(Layers);
            return result;
        }

        public void SuspendEvents() => suspended++;

        public void ResumeEvents()
        {
            if (suspended > 0) suspended--;
            if (suspended == 0 && changedWhileSuspended)
            {
                changedWhileSuspended = false;
                ViewExtentsChanged?.Invoke(this, new ExtentArgs(viewExtents));
            }
        }

        public void Draw(Graphics g)
        {
            foreach (IMapLayer layer in Layers.ToList()) layer.DrawRegions(g, ProjToPixel, viewExtents);
        }

        private Coordinate BufferToProj(double bx, double by)
        {
            return new Coordinate(viewExtents.MinX + bx * viewExtents.Width / buffer.Width,
                                  viewExtents.MaxY - by * viewExtents.Height / buffer.Height);
        }

        public Coordinate PixelToProj(Point position)
        {
            Rectangle client = ClientRect;
            return BufferToProj(view.X + (double)position.X * view.Width / client.Width,
                                view.Y + (double)position.Y * view.Height / client.Height);
        }

        public PointF ProjToPixel(Coordinate location)
        {
            Rectangle client = ClientRect;
            double bx = viewExtents.Width == 0 ? 0 : (location.X - viewExtents.MinX) * buffer.Width / viewExtents.Width;
            double by = viewExtents.Height == 0 ? 0 : (viewExtents.MaxY - location.Y) * buffer.Height / viewExtents.Height;
            return new PointF((float)((bx - view.X) * client.Width / Math.Max(1, view.Width)),
                              (float)((by - view.Y) * client.Height / Math.Max(1, view.Height)));
        }

        /// <summary>The frame's layers; an added layer learns its frame.</summary>
        private sealed class LayerList : Collection<IMapLayer>, IMapLayerCollection
        {
            /// <summary>The layer selected in the legend (the first, also within groups).</summary>
            public ILayer SelectedLayer
            {
                get => frame.GetAllLayers().FirstOrDefault(l => l.IsSelected);
                set
                {
                    foreach (ILayer layer in frame.GetAllLayers()) layer.IsSelected = ReferenceEquals(layer, value);
                }
            }

            private readonly MapFrame frame;

            public LayerList(MapFrame frame) { this.frame = frame; }

            protected override void InsertItem(int index, IMapLayer item)
            {
                item.MapFrame = frame;
                if (item is IGroup group) foreach (ILayer child in group) child.MapFrame = frame;
                base.InsertItem(index, item);
                frame.Invalidate();
            }

            protected override void RemoveItem(int index)
            {
                this[index].MapFrame = null;
                base.RemoveItem(index);
            }
        }
    }
}
