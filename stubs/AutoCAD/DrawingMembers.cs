// Plain stand-in for more members of the AutoCAD host's drawing objects (Autodesk.AutoCAD.DatabaseServices), written
// for this project's code (119's drawing core): colours and line types of entities, curve measuring along straight
// segments, polyline segments and bulges, text and multi-polygon extents, draw order, views, and a drawing's
// extents; only the members it calls. The stand-in reads no DWG files (a drawing it saved is kept in memory, see
// Database.SaveAs) and has no solid modelling kernel: those members refuse, as the host does for what it cannot do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum SegmentType { Line = 0, Arc = 1, Coincident = 2, Point = 3, Empty = 4 }

    public enum FileOpenMode { OpenForReadAndReadShare = 1, OpenForReadAndWriteNoShare = 2, OpenForReadAndAllShare = 3, OpenTryForReadShare = 4 }

    public enum LineSpacingStyle { AtLeast = 1, Exactly = 2 }

    public partial class Entity
    {
        private Color trueColor;

        /// <summary>The colour; a colour by index is the entity's ColorIndex (256 by layer, 0 by block).</summary>
        public Color Color
        {
            get
            {
                if (trueColor != null)
                    return trueColor;
                return ColorIndex == 256 ? Color.FromColorIndex(ColorMethod.ByLayer, 256)
                    : ColorIndex == 0 ? Color.FromColorIndex(ColorMethod.ByBlock, 0)
                    : Color.FromColorIndex(ColorMethod.ByAci, (short)ColorIndex);
            }
            set
            {
                trueColor = value != null && value.IsByColor ? value : null;
                if (value != null && !value.IsByColor)
                    ColorIndex = value.ColorIndex;
            }
        }

        /// <summary>The line type's name, "ByLayer" unless set.</summary>
        public string Linetype { get; set; } = "ByLayer";
        public ObjectId LinetypeId { get; set; }
        public Transparency Transparency { get; set; }
        public double LinetypeScale { get; set; } = 1.0;
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public bool Visible { get; set; } = true;
        public Handle Handle => ObjectId.Handle;

        /// <summary>Takes the common properties of another entity (layer, colour, line type, transparency).</summary>
        public void CopyFrom(Entity other)
        {
            layer = other.layer;
            ColorIndex = other.ColorIndex;
            trueColor = other.trueColor;
            Linetype = other.Linetype;
            LinetypeId = other.LinetypeId;
            LinetypeScale = other.LinetypeScale;
            Transparency = other.Transparency;
        }

        /// <summary>The box around the entity (from its Bounds); an entity without extents is an error, as in the host.</summary>
        public virtual Extents3d GeometricExtents => Bounds ?? throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.NullExtents, "eNullExtents");

        /// <summary>Asks the display to redraw the entity; the stand-in draws nothing.</summary>
        public void RecordGraphicsModified(bool setModified) { }
    }

    public enum LineWeight { ByLayer = -1, ByBlock = -2, ByLineWeightDefault = -3, LineWeight000 = 0 }

    public partial class Curve
    {
        /// <summary>The first point (the host's curves start where their parameter starts).</summary>
        public Point3d StartPoint => Points.Count == 0 ? Point3d.Origin : Points[0];
        /// <summary>The last point; a closed curve ends where it starts.</summary>
        public Point3d EndPoint => Points.Count == 0 ? Point3d.Origin : IsClosedCurve ? Points[0] : Points[Points.Count - 1];

        private List<(Point3d a, Point3d b)> SegmentList => Segments().ToList();

        public double Length => SegmentList.Sum(s => s.a.DistanceTo(s.b));

        /// <summary>The parameter of a point on the curve: the index of its segment and the share of it (as the host's polylines).</summary>
        public double GetParameterAtPoint(Point3d point)
        {
            Point3d on = GetClosestPointTo(point, false);
            var segs = SegmentList;
            for (int i = 0; i < segs.Count; i++)
            {
                double len = segs[i].a.DistanceTo(segs[i].b);
                double da = segs[i].a.DistanceTo(on), db = on.DistanceTo(segs[i].b);
                if (Math.Abs(da + db - len) <= 1e-9)
                    return i + (len == 0 ? 0 : da / len);
            }
            return 0;
        }

        public double GetDistanceAtParameter(double parameter)
        {
            var segs = SegmentList;
            double dist = 0;
            for (int i = 0; i < segs.Count; i++)
            {
                double len = segs[i].a.DistanceTo(segs[i].b);
                if (parameter <= i + 1)
                    return dist + len * Math.Max(0, parameter - i);
                dist += len;
            }
            return dist;
        }

        public double GetDistAtPoint(Point3d point) => GetDistanceAtParameter(GetParameterAtPoint(point));

        /// <summary>The point at a distance along the curve from its start; beyond its length is an error, as in the host.</summary>
        public Point3d GetPointAtDist(double distance)
        {
            if (distance < -1e-9 || distance > Length + 1e-9)
                throw new ArgumentException("eInvalidInput: the distance is not on the curve");
            foreach (var (a, b) in SegmentList)
            {
                double len = a.DistanceTo(b);
                if (distance <= len)
                    return len == 0 ? a : a + (b - a) * (distance / len);
                distance -= len;
            }
            return EndPoint;
        }

        /// <summary>The curve projected along a direction onto a plane (the stand-in's planes lie parallel to XY):
        /// a polyline through the projected points.</summary>
        public Curve GetProjectedCurve(Plane plane, Vector3d direction)
        {
            Polyline pl = new Polyline();
            List<Point3d> pts = Points;
            for (int i = 0; i < pts.Count; i++)
                pl.AddVertexAt(i, new Point2d(pts[i].X, pts[i].Y), 0, 0, 0);
            pl.Closed = IsClosedCurve;
            pl.Elevation = plane.PointOnPlane.Z;
            return pl;
        }

        public Point3d GetClosestPointTo(Point3d p, Vector3d direction, bool extend) => GetClosestPointTo(p, extend);
    }

    public partial class Polyline
    {
        public Polyline() { }
        public Polyline(int vertices) { }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double ConstantWidth { get; set; }

        public void SetPointAt(int index, Point2d point) { vertices[index] = point; }
        public double GetBulgeAt(int index) => bulges[index];
        public void SetBulgeAt(int index, double bulge) { bulges[index] = bulge; }

        private int SegmentCount => Closed ? vertices.Count : Math.Max(0, vertices.Count - 1);

        public SegmentType GetSegmentType(int index)
        {
            if (vertices.Count == 0)
                return SegmentType.Empty;
            if (vertices.Count == 1)
                return SegmentType.Point;
            if (index >= SegmentCount)
                return SegmentType.Empty;
            Point2d a = vertices[index], b = vertices[(index + 1) % vertices.Count];
            if (a.GetDistanceTo(b) <= Tolerance.Global.EqualPoint)
                return SegmentType.Coincident;
            return bulges[index] != 0 ? SegmentType.Arc : SegmentType.Line;
        }

        public LineSegment2d GetLineSegment2dAt(int index) =>
            new LineSegment2d(vertices[index], vertices[(index + 1) % vertices.Count]);

        /// <summary>The arc of a segment with a bulge (tan of a quarter of its angle, positive counter-clockwise).</summary>
        public CircularArc2d GetArcSegment2dAt(int index)
        {
            Point2d a = vertices[index], b = vertices[(index + 1) % vertices.Count];
            double bulge = bulges[index];
            double chord = a.GetDistanceTo(b);
            double angle = 4 * Math.Atan(bulge);
            double radius = chord / (2 * Math.Sin(Math.Abs(angle) / 2));
            Vector2d ab = b - a;
            Point2d mid = a + ab * 0.5;
            double h = radius * Math.Cos(Math.Abs(angle) / 2);
            Vector2d toCenter = ab.GetNormal().GetPerpendicularVector() * (bulge > 0 ? h : -h);
            if (Math.Abs(angle) > Math.PI)
                toCenter = toCenter.Negate();
            Point2d center = mid + toCenter;
            double sa = Math.Atan2(a.Y - center.Y, a.X - center.X), ea = Math.Atan2(b.Y - center.Y, b.X - center.X);
            if (bulge < 0) { double t = sa; sa = ea; ea = t; }
            while (ea < sa) ea += 2 * Math.PI;
            return new CircularArc2d(center, radius, sa, ea);
        }

        /// <summary>Puts this polyline's data into another's place (the other then stands for it); the stand-in copies
        /// the vertices and properties into it.</summary>
        public void HandOverTo(Polyline other, bool keepXData, bool keepExtDict)
        {
            other.vertices = new List<Point2d>(vertices);
            other.bulges = new List<double>(bulges);
            other.Closed = Closed;
            other.Elevation = Elevation;
            other.CopyFrom(this);
        }

        public void TransformBy(Matrix3d transform)
        {
            vertices = vertices.Select(v => { Point3d p = new Point3d(v.X, v.Y, Elevation).TransformBy(transform); return new Point2d(p.X, p.Y); }).ToList();
        }
    }

    public partial class BlockReference
    {
        public double Rotation { get; set; }
        public Scale3d ScaleFactors { get; set; } = new Scale3d(1);
        public void TransformBy(Matrix3d transform) { Position = Position.TransformBy(transform); }
    }

    public struct Scale3d
    {
        public Scale3d(double factor) : this(factor, factor, factor) { }
        public Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public partial class DBText
    {
        public double Oblique { get; set; }
        /// <summary>The box of the text, measured as the graphics interface measures it in the text's height.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                var style = new GraphicsInterface.TextStyle { TextSize = Height, XScale = WidthFactor };
                Extents2d box = style.ExtentsBox(TextString, true, false, null);
                Vector2d along = new Vector2d(box.MaxPoint.X, 0).RotateBy(Rotation);
                Vector2d up = new Vector2d(0, box.MaxPoint.Y).RotateBy(Rotation);
                Extents3d e = new Extents3d();
                foreach (Vector2d v in new[] { new Vector2d(0, 0), along, up, along + up })
                    e.AddPoint(new Point3d(Position.X + v.X, Position.Y + v.Y, Position.Z));
                return e;
            }
        }

        /// <summary>The text's box (GeometricExtents).</summary>
        public override Extents3d? Bounds => GeometricExtents;
    }

    public partial class MText
    {
        public bool BackgroundFill { get; set; }
        public Color BackgroundFillColor { get; set; }
        public double BackgroundScaleFactor { get; set; } = 1.5;
        public bool UseBackgroundColor { get; set; }
        public double LineSpacingFactor { get; set; } = 1.0;
        public LineSpacingStyle LineSpacingStyle { get; set; } = LineSpacingStyle.AtLeast;

        /// <summary>The corners of the text's box (top left, top right, bottom left, bottom right), its lines measured
        /// in the text height and stacked by the line spacing, placed by the attachment point.</summary>
        public Point3dCollection GetBoundingPoints()
        {
            string[] lines = (Contents ?? "").Replace("\\P", "\n").Split('\n');
            var style = new GraphicsInterface.TextStyle { TextSize = TextHeight };
            double width = Width > 0 ? Width : lines.Max(l => style.ExtentsBox(l, true, false, null).MaxPoint.X);
            double height = TextHeight * (1 + (lines.Length - 1) * 5.0 / 3.0 * LineSpacingFactor);
            int a = (int)Attachment;
            double dx = (a - 1) % 3 == 0 ? 0 : (a - 1) % 3 == 1 ? -width / 2 : -width;
            double dy = a <= 3 ? 0 : a <= 6 ? height / 2 : height;
            Vector2d[] corners = { new Vector2d(dx, dy), new Vector2d(dx + width, dy), new Vector2d(dx, dy - height), new Vector2d(dx + width, dy - height) };
            Point3dCollection pts = new Point3dCollection();
            foreach (Vector2d c in corners)
            {
                Vector2d r = c.RotateBy(Rotation);
                pts.Add(new Point3d(Location.X + r.X, Location.Y + r.Y, Location.Z));
            }
            return pts;
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                Extents3d e = new Extents3d();
                foreach (Point3d p in GetBoundingPoints())
                    e.AddPoint(p);
                return e;
            }
        }
    }

    public partial class MPolygon
    {
        /// <summary>Adds the outline of a closed polyline (its vertices and bulges) as a loop.</summary>
        public void AppendLoopFromBoundary(Polyline boundary, bool excludeCrossing, double tolerance)
        {
            MPolygonLoop loop = new MPolygonLoop();
            for (int i = 0; i < boundary.NumberOfVertices; i++)
                loop.Add(new BulgeVertex(boundary.GetPoint2dAt(i), boundary.GetBulgeAt(i)));
            AppendMPolygonLoop(loop, excludeCrossing, tolerance);
        }

        public Color PatternColor { get; set; }
        public double PatternAngle { get; set; }
        public double PatternScale { get; set; } = 1.0;
        public double PatternSpace { get; set; } = 1.0;
        public bool PatternDouble { get; set; }

        /// <summary>The box around all loops; an MPolygon without loops has none.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                if (loops.Count == 0 || loops.All(l => l.Count == 0))
                    throw new InvalidOperationException("eNullExtents");
                Extents3d e = new Extents3d();
                foreach (MPolygonLoop loop in loops)
                    foreach (BulgeVertex v in loop)
                        e.AddPoint(new Point3d(v.Vertex.X, v.Vertex.Y, 0));
                return e;
            }
        }
    }

    public partial class Region
    {
        /// <summary>The outlines of the region's loops as closed polylines.</summary>
        public void Explode(DBObjectCollection entitySet)
        {
            foreach (var loop in loops)
            {
                Polyline pl = new Polyline();
                for (int i = 0; i < loop.Count; i++)
                    pl.AddVertexAt(i, new Point2d(loop[i].x, loop[i].y), 0, 0, 0);
                pl.Closed = true;
                pl.CopyFrom(this);
                entitySet.Add(pl);
            }
        }
    }

    public partial class Solid3d
    {
        private static NotSupportedException NoKernel() => new NotSupportedException("eNotImplemented: the AutoCAD stand-in has no solid modelling");
        public void Extrude(Region region, double height, double taperAngle) { throw NoKernel(); }
        public void ExtrudeAlongPath(Region region, Curve path, double taperAngle) { throw NoKernel(); }
        public bool CheckInterference(Solid3d otherSolid) { throw NoKernel(); }
        public Solid3d Slice(Plane plane, bool getNegHalfToo) { throw NoKernel(); }
        public void Slice(Plane plane) { throw NoKernel(); }
    }

    public partial class ViewportTableRecord
    {
        public bool GridEnabled { get; set; }
    }

    /// <summary>A view of the drawing: its centre and size in drawing units.</summary>
    public class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public Vector3d ViewDirection { get; set; } = Vector3d.ZAxis;
        public Point3d Target { get; set; }
    }

    /// <summary>The order in which a block's entities are drawn.</summary>
    public class DrawOrderTable : DBObject
    {
        private readonly List<ObjectId> order = new List<ObjectId>();
        public ObjectIdCollection GetFullDrawOrder(byte honorSortentsMask)
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            ids.AddRange(order);
            return ids;
        }
        public void MoveToBottom(ObjectIdCollection ids) { order.RemoveAll(ids.Contains); order.InsertRange(0, ids); }
        public void MoveToTop(ObjectIdCollection ids) { order.RemoveAll(ids.Contains); order.AddRange(ids); }
        public void MoveBelow(ObjectIdCollection ids, ObjectId target)
        {
            order.RemoveAll(ids.Contains);
            int i = order.IndexOf(target);
            order.InsertRange(i < 0 ? 0 : i, ids);
        }
        public void MoveAbove(ObjectIdCollection ids, ObjectId target)
        {
            order.RemoveAll(ids.Contains);
            int i = order.IndexOf(target);
            order.InsertRange(i < 0 ? order.Count : i + 1, ids);
        }
    }

    public partial class BlockTableRecord
    {
        private ObjectId drawOrderTableId;
        /// <summary>The block's draw order table (made when first asked for).</summary>
        public ObjectId DrawOrderTableId
        {
            get
            {
                if (drawOrderTableId.IsNull)
                    drawOrderTableId = Database.AddObject(new DrawOrderTable { OwnerId = ObjectId });
                return drawOrderTableId;
            }
        }
    }

    public partial class IdMapping
    {
        public bool Contains(ObjectId key) => pairs.Any(p => p.Key == key);
        public IdPair Lookup(ObjectId key)
        {
            foreach (IdPair p in pairs)
                if (p.Key == key)
                    return p;
            throw new KeyNotFoundException("eKeyNotFound");
        }
    }

    public partial class Transaction
    {
        public bool IsDisposed { get; private set; }
    }

    /// <summary>A transaction that opens and closes each object as it is used; the stand-in's transactions do the same.</summary>
    public class OpenCloseTransaction : Transaction
    {
        internal OpenCloseTransaction(Database db) : base(db) { }
    }

    public partial class TextStyleTableRecord
    {
        public GraphicsInterface.FontDescriptor Font { get; set; } = new GraphicsInterface.FontDescriptor("Arial", false, false, 0, 0);
        public double ObliquingAngle { get; set; }
        public double TextSize { get; set; }
        public double XScale { get; set; } = 1.0;
        public string FileName { get; set; } = "";
    }

    public partial class Database
    {
        /// <summary>A drawing; buildDefaultDrawing false gives the same empty tables here.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument) : this() { }

        private static NotSupportedException NoDwg() => new NotSupportedException("eNotImplemented: the AutoCAD stand-in reads no DWG files");
        public void ReadDwgFile(string fileName, FileShare mode, bool allowCPConversion, string password)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("eFileNotFound", fileName);
            throw NoDwg();
        }
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password) =>
            ReadDwgFile(fileName, FileShare.Read, allowCPConversion, password);

        /// <summary>The object of a handle in this drawing, if there is one.</summary>
        public bool TryGetObjectId(Handle handle, out ObjectId id)
        {
            id = Contains(new ObjectId(this, handle.Value)) ? new ObjectId(this, handle.Value) : ObjectId.Null;
            return !id.IsNull;
        }

        /// <summary>Adds the line type of that name to the drawing's line type table (the stand-in has no .lin
        /// definitions: the record has the name only); an existing one is kept.</summary>
        public void LoadLineTypeFile(string lineTypeName, string fileName)
        {
            LinetypeTable table = (LinetypeTable)Get(LinetypeTableId);
            if (!table.Has(lineTypeName))
                table.Add(new LinetypeTableRecord { Name = lineTypeName });
        }

        private ObjectId textstyle;
        /// <summary>The current text style, "Standard" unless set.</summary>
        public ObjectId Textstyle
        {
            get { return textstyle.IsNull ? ((TextStyleTable)Get(TextStyleTableId))["Standard"] : textstyle; }
            set { textstyle = value; }
        }

        private Extents3d ModelExtents()
        {
            Extents3d e = new Extents3d();
            bool any = false;
            foreach (DBObject obj in objects.Values)
                if (obj is Entity ent && !ent.IsErased && ent.OwnerId == CurrentSpaceId)
                {
                    Extents3d? b = ent is Curve c && !(ent is Polyline || ent is Circle) ? (c.Points.Count > 0 ? c.GeometricExtents : (Extents3d?)null) : ent.Bounds;
                    if (b.HasValue)
                    {
                        e.AddExtents(b.Value);
                        any = true;
                    }
                }
            return any ? e : new Extents3d(new Point3d(1e20, 1e20, 1e20), new Point3d(-1e20, -1e20, -1e20));
        }

        /// <summary>The lower left of the model space's entities (1e20 in each axis when it has none, as in the host).</summary>
        public Point3d Extmin => ModelExtents().MinPoint;
        public Point3d Extmax => ModelExtents().MaxPoint;
    }

    public partial class HostApplicationServices
    {
        public static HostApplicationServicesInfo Current { get; } = new HostApplicationServicesInfo();
    }

    /// <summary>What the host tells of itself.</summary>
    public class HostApplicationServicesInfo
    {
        public string Program => "acad";
        public string Product => "AutoCAD";
        /// <summary>The host's key under HKEY_LOCAL_MACHINE (its product, release and language).</summary>
        public string MachineRegistryProductRootKey => @"Software\" + Product + @"\R24.0\" + Program + "-4101:407";
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>A runtime class of the host, by name.</summary>
    public class RXClass
    {
        public RXClass(string name) { Name = name; }
        public string Name { get; }
        public string DxfName => Name.StartsWith("AcDb") ? Name.Substring(4).ToUpperInvariant() : Name.ToUpperInvariant();
        /// <summary>A runtime class is the same as another of its name.</summary>
        public override bool Equals(object obj) => obj is RXClass c && c.Name == Name;
        public override int GetHashCode() => Name.GetHashCode();
        public static bool operator ==(RXClass a, RXClass b) => Equals(a, b);
        public static bool operator !=(RXClass a, RXClass b) => !Equals(a, b);
    }

    /// <summary>The base of the host's runtime objects: its runtime class as the host names it (AcDb and the class name).</summary>
    public abstract class RXObject
    {
        public RXClass GetRXClass() => GetClass(GetType());
        public static RXClass GetClass(System.Type type) => new RXClass("AcDb" + type.Name);
    }

    public enum ErrorStatus { OK = 0, NotImplementedYet = 2, InvalidInput = 3, KeyNotFound = 52, WasErased = 86, NullExtents = 159, UnknownHandle = 6 }

    /// <summary>An error of the host API.</summary>
    public class Exception : System.Exception
    {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) { ErrorStatus = errorStatus; }
        public Exception(ErrorStatus errorStatus, string message) : base(message) { ErrorStatus = errorStatus; }
        public ErrorStatus ErrorStatus { get; }
    }
}
