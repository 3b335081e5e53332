// Part of the DotSpatial.Controls stand-in: the map control. A UserControl holding a frame of
// layers and the view extent; it draws the layers with GDI+, converts between pixels and map
// coordinates, selects features by box, and hands mouse and key input to its active map functions.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Symbology;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using SelectionMode = DotSpatial.Data.SelectionMode;

namespace DotSpatial.Controls
{
    public enum FunctionMode
    {
        None,
        Pan,
        Select,
        ZoomIn,
        ZoomOut,
        Info,
        Label
    }

    /// <summary>When the map asks before defining or reprojecting a layer's projection.</summary>
    public enum ActionMode
    {
        Never,
        Always,
        Prompt,
        PromptOnce
    }

    public interface IMap
    {
        IMapFrame MapFrame { get; set; }
        FunctionMode FunctionMode { get; set; }
        IMapLayerCollection Layers { get; }
        Extent ViewExtents { get; set; }
        Extent Extent { get; }
        ProjectionInfo Projection { get; set; }
        bool IsBusy { get; set; }
        bool IsZoomedToMaxExtent { get; set; }
        Cursor Cursor { get; set; }
        List<MapFunction> MapFunctions { get; }
        Rectangle ClientRectangle { get; }
        Coordinate PixelToProj(Point position);
        Extent PixelToProj(Rectangle rectangle);
        Point ProjToPixel(Coordinate location);
        void Invalidate();
        void Invalidate(Rectangle rectangle);
        void ActivateMapFunction(MapFunction function);
        void ZoomToMaxExtent();
        bool ClearSelection(out Envelope affectedArea, bool force = false);
        bool Select(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea);
        bool InvertSelection(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea);
    }

    public class Map : UserControl, IMap
    {
        private IMapFrame mapFrame;
        private FunctionMode functionMode;

        public Map()
        {
            DoubleBuffered = true;
            mapFrame = new MapFrame(this, new Extent(0, 0, 0, 0));
        }

        public IMapFrame MapFrame
        {
            get => mapFrame;
            set
            {
                if (mapFrame != null && value != null && !ReferenceEquals(mapFrame, value))
                {
                    foreach (IMapLayer layer in mapFrame.Layers.ToList()) value.Layers.Add(layer);
                }
                mapFrame = value;
                Invalidate();
            }
        }

        public IMapLayerCollection Layers => MapFrame.Layers;

        public Extent ViewExtents
        {
            get => MapFrame.ViewExtents;
            set
            {
                // The history holds the new extent before the frame tells of it.
                AddZoomHistory(value);
                MapFrame.ViewExtents = value;
            }
        }

        public Extent Extent => MapFrame.Extent;

        public ProjectionInfo Projection { get; set; }

        public bool IsBusy { get; set; }

        public bool IsZoomedToMaxExtent { get; set; }

        public List<MapFunction> MapFunctions { get; } = new List<MapFunction>();

        // Designer settings of the map that this stand-in keeps without acting on them.
        public bool CollisionDetection { get; set; }
        public bool ExtendBuffer { get; set; }
        public object ProgressHandler { get; set; }
        public ActionMode ProjectionModeDefine { get; set; }
        public ActionMode ProjectionModeReproject { get; set; }
        public bool RedrawLayersWhileResizing { get; set; }
        public bool SelectionEnabled { get; set; } = true;
        public bool ZoomOutFartherThanMaxExtent { get; set; }

        private Legend legend;

        /// <summary>The legend that lists the map's layers.</summary>
        public Legend Legend
        {
            get => legend;
            set
            {
                legend = value;
                if (value != null) value.Map = this;
            }
        }

        private readonly List<Extent> zoomHistory = new List<Extent>();
        private int zoomIndex = -1;

        /// <summary>Remembers a view extent in the zoom history (dropping the extents after the current one).</summary>
        public void AddZoomHistory(Extent extent)
        {
            if (extent == null) return;
            if (zoomIndex < zoomHistory.Count - 1) zoomHistory.RemoveRange(zoomIndex + 1, zoomHistory.Count - zoomIndex - 1);
            zoomHistory.Add(extent.Copy());
            zoomIndex = zoomHistory.Count - 1;
        }

        /// <summary>Forgets the zoom history.</summary>
        public void ClearZoomHistory()
        {
            zoomHistory.Clear();
            zoomIndex = -1;
        }

        public bool CanZoomToPrevious => zoomIndex > 0;
        public bool CanZoomToNext => zoomIndex >= 0 && zoomIndex < zoomHistory.Count - 1;

        /// <summary>Goes back to the previous extent of the zoom history.</summary>
        public void ZoomToPrevious()
        {
            if (!CanZoomToPrevious) return;
            zoomIndex--;
            MapFrame.ViewExtents = zoomHistory[zoomIndex].Copy();
            Invalidate();
        }

        /// <summary>Goes forward to the next extent of the zoom history.</summary>
        public void ZoomToNext()
        {
            if (!CanZoomToNext) return;
            zoomIndex++;
            MapFrame.ViewExtents = zoomHistory[zoomIndex].Copy();
            Invalidate();
        }

        /// <summary>Pan and the built-in modes leave the map functions of the program inactive.</summary>
        public FunctionMode FunctionMode
        {
            get => functionMode;
            set
            {
                functionMode = value;
                if (value != FunctionMode.Select)
                {
                    foreach (MapFunction function in MapFunctions) function.Enabled = false;
                }
            }
        }

        public void ActivateMapFunction(MapFunction function)
        {
            if (!MapFunctions.Contains(function)) MapFunctions.Add(function);
            foreach (MapFunction other in MapFunctions) other.Enabled = ReferenceEquals(other, function);
            functionMode = FunctionMode.Select;
        }

        public void ZoomToMaxExtent()
        {
            Extent extent = Extent;
            if (!extent.IsEmpty()) ViewExtents = extent;
            IsZoomedToMaxExtent = true;
        }

        public Coordinate PixelToProj(Point position) => MapFrame.PixelToProj(position);

        public Extent PixelToProj(Rectangle rectangle)
        {
            Coordinate tl = PixelToProj(rectangle.Location);
            Coordinate br = PixelToProj(new Point(rectangle.Right, rectangle.Bottom));
            return new Extent(tl.X, br.Y, br.X, tl.Y);
        }

        public Point ProjToPixel(Coordinate location)
        {
            PointF p = MapFrame.ProjToPixel(location);
            return new Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
        }

        private IEnumerable<IFeatureLayer> SelectableLayers => MapFrame.GetAllLayers().OfType<IFeatureLayer>().Where(l => l.SelectionEnabled && l.IsVisible);

        public bool ClearSelection(out Envelope affectedArea, bool force = false)
        {
            affectedArea = new Envelope();
            bool any = false;
            foreach (IFeatureLayer layer in MapFrame.GetAllLayers().OfType<IFeatureLayer>())
            {
                foreach (IFeature feature in layer.Selection) { affectedArea.ExpandToInclude(feature.Geometry.EnvelopeInternal); any = true; }
                layer.UnSelectAll();
            }
            return any;
        }

        public bool Select(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea)
        {
            affectedArea = new Envelope();
            bool any = false;
            foreach (IFeatureLayer layer in SelectableLayers)
            {
                if (layer.Select(tolerant, strict, mode, out Envelope area)) { affectedArea.ExpandToInclude(area); any = true; }
            }
            return any;
        }

        public bool InvertSelection(Envelope tolerant, Envelope strict, SelectionMode mode, out Envelope affectedArea)
        {
            affectedArea = new Envelope();
            bool any = false;
            foreach (IFeatureLayer layer in SelectableLayers)
            {
                if (layer.InvertSelection(tolerant, strict, mode, out Envelope area)) { affectedArea.ExpandToInclude(area); any = true; }
            }
            return any;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MapFrame?.Draw(e.Graphics);
            var args = new MapDrawArgs(e.Graphics, e.ClipRectangle, MapFrame);
            foreach (MapFunction function in ActiveFunctions) function.DoDraw(args);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            MapFrame?.ResetExtents();
            Invalidate();
        }

        private IEnumerable<MapFunction> ActiveFunctions => MapFunctions.Where(f => f.Enabled).ToList();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            foreach (MapFunction function in ActiveFunctions) function.DoMouseDown(new GeoMouseArgs(e, this));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            foreach (MapFunction function in ActiveFunctions) function.DoMouseMove(new GeoMouseArgs(e, this));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            foreach (MapFunction function in ActiveFunctions) function.DoMouseUp(new GeoMouseArgs(e, this));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            foreach (MapFunction function in ActiveFunctions) function.DoMouseDoubleClick(new GeoMouseArgs(e, this));
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            foreach (MapFunction function in ActiveFunctions) function.DoMouseWheel(new GeoMouseArgs(e, this));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            foreach (MapFunction function in ActiveFunctions) function.DoKeyDown(e);
        }
    }

    public class GeoMouseArgs : MouseEventArgs
    {
        public GeoMouseArgs(MouseEventArgs e, IMap map) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            Map = map;
            GeographicLocation = map.PixelToProj(e.Location);
        }

        public Coordinate GeographicLocation { get; set; }
        public IMap Map { get; }
        public bool Handled { get; set; }
    }

    public class MapDrawArgs : EventArgs
    {
        public MapDrawArgs(Graphics graphics, Rectangle clipRectangle, IMapFrame frame)
        {
            Graphics = graphics;
            ClipRectangle = clipRectangle;
            GeoGraphics = frame;
        }

        public Graphics Graphics { get; }
        public Rectangle ClipRectangle { get; }
        public IMapFrame GeoGraphics { get; }
    }

    [Flags]
    public enum YieldStyles
    {
        None = 0,
        LeftButton = 1,
        RightButton = 2,
        Scroll = 4,
        Keyboard = 8,
        AlwaysOn = 16
    }

    /// <summary>A tool that takes the map's mouse and key input while it is active.</summary>
    public abstract class MapFunction
    {
        protected MapFunction(IMap map)
        {
            Map = map;
        }

        public IMap Map { get; set; }
        public YieldStyles YieldStyle { get; set; }
        public bool Enabled { get; set; }
        public string Name { get; set; }

        public void Activate() => Map?.ActivateMapFunction(this);

        public void Deactivate() => Enabled = false;

        internal void DoMouseDown(GeoMouseArgs e) => OnMouseDown(e);
        internal void DoMouseMove(GeoMouseArgs e) => OnMouseMove(e);
        internal void DoMouseUp(GeoMouseArgs e) => OnMouseUp(e);
        internal void DoMouseDoubleClick(GeoMouseArgs e) => OnMouseDoubleClick(e);
        internal void DoMouseWheel(GeoMouseArgs e) => OnMouseWheel(e);
        internal void DoKeyDown(KeyEventArgs e) => OnKeyDown(e);
        internal void DoDraw(MapDrawArgs e) => OnDraw(e);

        protected virtual void OnMouseDown(GeoMouseArgs e) { }
        protected virtual void OnMouseMove(GeoMouseArgs e) { }
        protected virtual void OnMouseUp(GeoMouseArgs e) { }
        protected virtual void OnMouseDoubleClick(GeoMouseArgs e) { }
        protected virtual void OnMouseWheel(GeoMouseArgs e) { }
        protected virtual void OnKeyDown(KeyEventArgs e) { }
        protected virtual void OnDraw(MapDrawArgs e) { }
    }

    /// <summary>A plug-in of the map program (a tool or data source it offers).</summary>
    public abstract class Extension
    {
        public string Name { get; set; }
        public bool IsActive { get; private set; }

        public virtual void Activate() => IsActive = true;

        public virtual void Deactivate() => IsActive = false;
    }
}
