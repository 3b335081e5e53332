// Part of the DotSpatial.Controls stand-in: layers as the map holds them (feature layers of
// points, lines and polygons, label layers, groups), each drawing itself with GDI+ through the
// frame's world-to-pixel transform.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Symbology;
using NetTopologySuite.Geometries;
using Point = NetTopologySuite.Geometries.Point;

namespace DotSpatial.Controls
{
    public interface IMapLayer : ILayer
    {
        void DrawRegions(Graphics g, Func<Coordinate, PointF> toPixel, Extent view);
    }

    public interface IMapFeatureLayer : IFeatureLayer, IMapLayer
    {
    }

    public interface IMapLabelLayer : ILabelLayer, IMapLayer
    {
    }

    public interface IMapGroup : IGroup, IMapLayer
    {
    }

    public interface IMapImageLayer : IMapLayer
    {
        InRamImageData Image { get; set; }
        ImageSymbolizer Symbolizer { get; }
    }

    /// <summary>How an image is drawn: its opacity (1 opaque).</summary>
    public class ImageSymbolizer
    {
        public float Opacity { get; set; } = 1f;
    }

    public class MapFeatureLayer : FeatureLayer, IMapFeatureLayer
    {
        /// <summary>A map feature layer comes with its label layer (labels shown once ShowLabels is set).</summary>
        public MapFeatureLayer(IFeatureSet featureSet, IFeatureScheme scheme) : base(featureSet, scheme)
        {
            LabelLayer = new MapLabelLayer(this);
        }

        public void DrawRegions(Graphics g, Func<Coordinate, PointF> toPixel, Extent view)
        {
            if (!VisibleAtExtent(view)) return;
            foreach (bool selected in new[] { false, true })
            {
                foreach (IFeature feature in DataSet.Features)
                {
                    if (feature.Geometry == null || !DrawingFilter.DrawnStates.TryGetValue(feature, out DrawnState state)) continue;
                    if (!state.IsVisible || state.SchemeCategory == null || state.IsSelected != selected) continue;
                    IFeatureSymbolizer symbolizer = selected ? state.SchemeCategory.GetSelectionSymbolizer() ?? state.SchemeCategory.GetSymbolizer() : state.SchemeCategory.GetSymbolizer();
                    Draw(g, feature.Geometry, symbolizer, toPixel);
                }
            }
            if (ShowLabels && LabelLayer is IMapLabelLayer labels) labels.DrawRegions(g, toPixel, view);
        }

        private static void Draw(Graphics g, Geometry geometry, IFeatureSymbolizer symbolizer, Func<Coordinate, PointF> toPixel)
        {
            switch (geometry)
            {
                case GeometryCollection collection:
                    foreach (Geometry part in collection.Geometries) Draw(g, part, symbolizer, toPixel);
                    break;
                case Point point when symbolizer is PointSymbolizer ps:
                    DrawPoint(g, toPixel(point.Coordinate), ps);
                    break;
                case LineString line when symbolizer is LineSymbolizer ls:
                    DrawLine(g, line.Coordinates.Select(toPixel).ToArray(), ls);
                    break;
                case Polygon polygon when symbolizer is PolygonSymbolizer pgs:
                    using (var path = new GraphicsPath(FillMode.Alternate))
                    {
                        path.AddPolygon(polygon.ExteriorRing.Coordinates.Select(toPixel).ToArray());
                        foreach (LineString hole in polygon.InteriorRings) path.AddPolygon(hole.Coordinates.Select(toPixel).ToArray());
                        List<SimplePattern> fills = pgs.Patterns.OfType<SimplePattern>().ToList();
                        if (fills.Count == 0)
                        {
                            using (var brush = new SolidBrush(pgs.FillColor)) g.FillPath(brush, path);
                        }
                        foreach (SimplePattern fill in fills)
                        {
                            using (var brush = new SolidBrush(Color.FromArgb((int)(fill.FillColor.A * fill.Opacity), fill.FillColor))) g.FillPath(brush, path);
                        }
                        foreach (HatchPattern pattern in pgs.Patterns.OfType<HatchPattern>())
                        {
                            using (var hatch = new HatchBrush(pattern.HatchStyle, pattern.ForeColor, pattern.BackColor)) g.FillPath(hatch, path);
                        }
                    }
                    if (pgs.OutlineSymbolizer != null)
                    {
                        DrawLine(g, polygon.ExteriorRing.Coordinates.Select(toPixel).ToArray(), pgs.OutlineSymbolizer);
                    }
                    break;
            }
        }

        private static void DrawPoint(Graphics g, PointF p, PointSymbolizer symbolizer)
        {
            foreach (ISymbol symbol in symbolizer.Symbols)
            {
                float w = (float)symbol.Size.Width, h = (float)symbol.Size.Height;
                var rect = new RectangleF(p.X - w / 2, p.Y - h / 2, w, h);
                if (symbol is PictureSymbol picture && picture.Image != null)
                {
                    g.DrawImage(picture.Image, rect);
                    continue;
                }
                if (!(symbol is SimpleSymbol simple)) continue;
                using (var path = new GraphicsPath())
                {
                    switch (simple.PointShape)
                    {
                        case PointShape.Ellipse: path.AddEllipse(rect); break;
                        case PointShape.Rectangle:
                        case PointShape.Undefined: path.AddRectangle(rect); break;
                        default: path.AddPolygon(RegularShape(p, w / 2, simple.PointShape)); break;
                    }
                    if (simple.Angle != 0)
                    {
                        using (var m = new Matrix()) { m.RotateAt((float)simple.Angle, p); path.Transform(m); }
                    }
                    using (var brush = new SolidBrush(simple.Color)) g.FillPath(brush, path);
                    if (simple.UseOutline)
                    {
                        using (var pen = new Pen(simple.OutlineColor, (float)simple.OutlineWidth)) g.DrawPath(pen, path);
                    }
                }
            }
        }

        private static PointF[] RegularShape(PointF c, float r, PointShape shape)
        {
            int corners = shape == PointShape.Triangle ? 3 : shape == PointShape.Diamond ? 4 : shape == PointShape.Pentagon ? 5 : shape == PointShape.Hexagon ? 6 : 10;
            var points = new PointF[corners];
            for (int i = 0; i < corners; i++)
            {
                double angle = -Math.PI / 2 + 2 * Math.PI * i / corners;
                float radius = shape == PointShape.Star && i % 2 == 1 ? r / 2 : r;
                points[i] = new PointF(c.X + radius * (float)Math.Cos(angle), c.Y + radius * (float)Math.Sin(angle));
            }
            return points;
        }

        private static void DrawLine(Graphics g, PointF[] points, LineSymbolizer symbolizer)
        {
            if (points.Length < 2) return;
            foreach (IStroke stroke in symbolizer.Strokes)
            {
                if (stroke.Width <= 0) continue;
                using (var pen = new Pen(stroke.Color, (float)stroke.Width))
                {
                    if (stroke is CartographicStroke cs)
                    {
                        pen.DashStyle = cs.DashStyle;
                        if (cs.DashPattern != null) pen.DashPattern = cs.DashPattern;
                        pen.StartCap = pen.EndCap = cs.EndCap;
                    }
                    g.DrawLines(pen, points);
                }
                if (stroke is CartographicStroke decorated)
                {
                    foreach (LineDecoration decoration in decorated.Decorations.Where(d => d.Symbol != null))
                    {
                        for (int n = 0; n < decoration.NumSymbols; n++)
                        {
                            double fraction = decoration.NumSymbols == 1 ? decoration.PercentualPosition / 100 : (double)n / (decoration.NumSymbols - 1);
                            DrawPoint(g, Along(points, fraction), decoration.Symbol);
                        }
                    }
                }
            }
        }

        private static PointF Along(PointF[] points, double fraction)
        {
            double total = 0;
            for (int i = 1; i < points.Length; i++) total += Distance(points[i - 1], points[i]);
            double target = total * fraction;
            for (int i = 1; i < points.Length; i++)
            {
                double d = Distance(points[i - 1], points[i]);
                if (target <= d && d > 0)
                {
                    float t = (float)(target / d);
                    return new PointF(points[i - 1].X + t * (points[i].X - points[i - 1].X), points[i - 1].Y + t * (points[i].Y - points[i - 1].Y));
                }
                target -= d;
            }
            return points[points.Length - 1];
        }

        private static double Distance(PointF a, PointF b) => Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
    }

    public class MapPointLayer : MapFeatureLayer
    {
        public MapPointLayer() : this(new FeatureSet(FeatureType.Point)) { }
        public MapPointLayer(IFeatureSet featureSet) : base(featureSet, new PointScheme()) { }
    }

    public class MapLineLayer : MapFeatureLayer
    {
        public MapLineLayer() : this(new FeatureSet(FeatureType.Line)) { }
        public MapLineLayer(IFeatureSet featureSet) : base(featureSet, new LineScheme()) { }
    }

    public class MapPolygonLayer : MapFeatureLayer
    {
        public MapPolygonLayer() : this(new FeatureSet(FeatureType.Polygon)) { }
        public MapPolygonLayer(IFeatureSet featureSet) : base(featureSet, new PolygonScheme()) { }
    }

    public class MapLabelLayer : LabelLayer, IMapLabelLayer
    {
        public MapLabelLayer() { }

        public MapLabelLayer(IFeatureLayer featureLayer) : base(featureLayer) { }

        public void DrawRegions(Graphics g, Func<Coordinate, PointF> toPixel, Extent view)
        {
            if (!VisibleAtExtent(view) || FeatureLayer == null) return;
            foreach (KeyValuePair<IFeature, ILabelCategory> label in GetLabels())
            {
                if (label.Key.Geometry == null || !FeatureLayer.DrawingFilter.DrawnStates.TryGetValue(label.Key, out DrawnState state) || !state.IsVisible) continue;
                string text = ((LabelCategory)label.Value).GetText(label.Key.DataRow);
                if (string.IsNullOrEmpty(text)) continue;
                LabelSymbolizer s = label.Value.Symbolizer;
                PointF p = toPixel(label.Key.Geometry.InteriorPoint.Coordinate);
                using (var font = new Font(s.FontFamily, s.FontSize, s.FontStyle))
                {
                    SizeF size = g.MeasureString(text, font);
                    float x = p.X + s.OffsetX, y = p.Y - s.OffsetY;
                    string a = s.Orientation.ToString();
                    x -= a.EndsWith("Left") ? size.Width : a.EndsWith("Center") ? size.Width / 2 : 0;
                    y -= a.StartsWith("Top") ? size.Height : a.StartsWith("Middle") ? size.Height / 2 : 0;
                    if (s.HaloEnabled)
                    {
                        using (var halo = new SolidBrush(s.HaloColor)) g.FillRectangle(halo, x, y, size.Width, size.Height);
                    }
                    using (var brush = new SolidBrush(s.FontColor)) g.DrawString(text, font, brush, x, y);
                }
            }
        }
    }

    /// <summary>An image layer: a picture with the bounds it covers.</summary>
    public class MapImageLayer : Layer, IMapImageLayer
    {
        public MapImageLayer(InRamImageData image) { Image = image; }

        public InRamImageData Image { get; set; }

        public ImageSymbolizer Symbolizer { get; } = new ImageSymbolizer();

        public override Extent Extent => Image?.Bounds?.Extent ?? new Extent();

        public void DrawRegions(Graphics g, Func<Coordinate, PointF> toPixel, Extent view)
        {
            if (!VisibleAtExtent(view) || Image?.Image == null || Extent.IsEmpty()) return;
            PointF tl = toPixel(new Coordinate(Extent.MinX, Extent.MaxY)), br = toPixel(new Coordinate(Extent.MaxX, Extent.MinY));
            var target = Rectangle.Round(RectangleF.FromLTRB(tl.X, tl.Y, br.X, br.Y));
            using (var attributes = new System.Drawing.Imaging.ImageAttributes())
            {
                attributes.SetColorMatrix(new System.Drawing.Imaging.ColorMatrix { Matrix33 = Symbolizer.Opacity });
                g.DrawImage(Image.Image, target, 0, 0, Image.Image.Width, Image.Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }

    /// <summary>A group of layers, drawn in order (the first at the bottom).</summary>
    public class MapGroup : Layer, IMapGroup
    {
        private readonly List<ILayer> layers = new List<ILayer>();

        public MapGroup() { }

        public MapGroup(string name) { LegendText = name; }

        public event EventHandler<LayerEventArgs> LayerRemoved;

        public IList<ILayer> Layers => this;

        public override Extent Extent
        {
            get
            {
                var extent = new Extent();
                foreach (ILayer layer in layers) extent.ExpandToInclude(layer.Extent);
                return extent;
            }
        }

        public void DrawRegions(Graphics g, Func<Coordinate, PointF> toPixel, Extent view)
        {
            if (!VisibleAtExtent(view)) return;
            foreach (IMapLayer layer in layers.OfType<IMapLayer>().ToList()) layer.DrawRegions(g, toPixel, view);
        }

        public ILayer this[int index] { get => layers[index]; set { layers[index] = value; SetFrame(value); } }
        public int Count => layers.Count;
        public bool IsReadOnly => false;
        public void Add(ILayer item) { SetFrame(item); layers.Add(item); MapFrame?.Invalidate(); }
        public void Clear() { foreach (ILayer layer in layers.ToList()) Remove(layer); }
        public bool Contains(ILayer item) => layers.Contains(item);
        public void CopyTo(ILayer[] array, int arrayIndex) => layers.CopyTo(array, arrayIndex);
        public IEnumerator<ILayer> GetEnumerator() => layers.GetEnumerator();
        public int IndexOf(ILayer item) => layers.IndexOf(item);
        public void Insert(int index, ILayer item) { SetFrame(item); layers.Insert(index, item); MapFrame?.Invalidate(); }

        public bool Remove(ILayer item)
        {
            if (!layers.Remove(item)) return false;
            LayerRemoved?.Invoke(this, new LayerEventArgs(item));
            MapFrame?.Invalidate();
            return true;
        }

        public void RemoveAt(int index) => Remove(layers[index]);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>A layer added to the group learns the group's frame, and so do its own layers.</summary>
        private void SetFrame(ILayer item)
        {
            item.MapFrame = MapFrame;
            if (item is IGroup group) foreach (ILayer child in group) child.MapFrame = MapFrame;
        }
    }
}
