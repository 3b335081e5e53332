// Plain stand-in for more of the AutoCAD host's drawing objects (Autodesk.AutoCAD.DatabaseServices), written for this
// project's code (119's drawing core, longitudinal sections, reprojection, arrows): points, 3D polylines, solids
// (filled quadrilaterals), ellipses, hatches, 3D solids and viewport records; only the members it calls. The values
// are kept; nothing is drawn, and a hatch's fill is not computed (EvaluateHatch checks only that it has a loop).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchStyle { Normal = 0, Outer = 1, Ignore = 2 }

    [Flags]
    public enum HatchLoopTypes { Default = 0, External = 1, Polyline = 2, Derived = 4, Textbox = 8, Outermost = 16 }

    public class DBPoint : Entity
    {
        public DBPoint() { }
        public DBPoint(Point3d position) { Position = position; }
        public Point3d Position { get; set; }
        public override Extents3d? Bounds => new Extents3d(Position, Position);
    }

    /// <summary>A vertex of a 3D polyline.</summary>
    public class PolylineVertex3d : Entity
    {
        public PolylineVertex3d(Point3d position) { Position = position; }
        public Point3d Position { get; set; }
    }

    /// <summary>A 3D polyline; its vertices are objects of its drawing, enumerated by id.</summary>
    public partial class Polyline3d : Curve, IEnumerable
    {
        private readonly List<ObjectId> vertexIds = new List<ObjectId>();
        private readonly List<PolylineVertex3d> pending = new List<PolylineVertex3d>();

        public Polyline3d() { }
        public bool Closed { get; set; }
        internal override string DxfName => "POLYLINE";
        internal override bool IsClosedCurve => Closed;

        private IEnumerable<PolylineVertex3d> Vertices =>
            Database == null ? pending : vertexIds.Select(id => (PolylineVertex3d)Database.Get(id)).Where(v => !v.IsErased);

        internal override List<Point3d> Points => Vertices.Select(v => v.Position).ToList();

        /// <summary>Adds a vertex at the end; in a drawing it becomes one of its objects.</summary>
        public ObjectId AppendVertex(PolylineVertex3d vertex)
        {
            if (Database == null)
            {
                pending.Add(vertex);
                return ObjectId.Null;
            }
            Attach();
            vertex.OwnerId = ObjectId;
            ObjectId id = Database.AddObject(vertex);
            vertexIds.Add(id);
            return id;
        }

        private void Attach()
        {
            foreach (PolylineVertex3d v in pending)
            {
                v.OwnerId = ObjectId;
                vertexIds.Add(Database.AddObject(v));
            }
            pending.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            if (Database != null)
                Attach();
            return vertexIds.GetEnumerator();
        }
    }

    /// <summary>A filled quadrilateral (or triangle, when the last two corners are one).</summary>
    public class Solid : Entity
    {
        private readonly Point3d[] corners = new Point3d[4];
        public Solid() { }
        public Solid(Point3d p0, Point3d p1, Point3d p2) : this(p0, p1, p2, p2) { }
        public Solid(Point3d p0, Point3d p1, Point3d p2, Point3d p3)
        {
            corners[0] = p0;
            corners[1] = p1;
            corners[2] = p2;
            corners[3] = p3;
        }
        public Point3d GetPointAt(short index) => corners[index];
        public void SetPointAt(short index, Point3d point) { corners[index] = point; }
        public override Extents3d? Bounds
        {
            get
            {
                Extents3d e = new Extents3d();
                foreach (Point3d p in corners)
                    e.AddPoint(p);
                return e;
            }
        }
        public override object Clone()
        {
            Solid copy = (Solid)base.Clone();
            Array.Copy(corners, copy.corners, 4);
            return copy;
        }
    }

    /// <summary>An ellipse (or elliptical arc, between the start and end parameters).</summary>
    public class Ellipse : Curve
    {
        public Ellipse() { }
        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            Center = center;
            Normal = unitNormal;
            MajorAxis = majorAxis;
            RadiusRatio = radiusRatio;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }
        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        public Vector3d MajorAxis { get; set; }
        public double RadiusRatio { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public double MajorRadius => MajorAxis.Length;
        public double MinorRadius => MajorAxis.Length * RadiusRatio;
    }

    /// <summary>A hatch: pattern, colour, style and its boundary loops (ids of closed curves).</summary>
    public class Hatch : Entity
    {
        private readonly List<(HatchLoopTypes type, ObjectIdCollection ids)> loops = new List<(HatchLoopTypes, ObjectIdCollection)>();

        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public double Elevation { get; set; }
        public HatchStyle HatchStyle { get; set; }
        public bool Associative { get; set; }
        public Point2d Origin { get; set; }
        public double PatternScale { get; set; } = 1.0;
        public double PatternAngle { get; set; }
        public string PatternName { get; private set; } = "";
        public HatchPatternType PatternType { get; private set; }
        public int NumberOfLoops => loops.Count;
        public bool IsEvaluated { get; private set; }
        /// <summary>Whether the pattern is the solid fill.</summary>
        public bool IsSolidFill => string.Equals(PatternName, "SOLID", StringComparison.OrdinalIgnoreCase);

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            PatternType = patternType;
            PatternName = patternName;
        }

        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds) { loops.Add((loopType, dbObjIds)); }

        public HatchLoopTypes LoopTypeAt(int index) => loops[index].type;

        public ObjectIdCollection GetAssociatedObjectIdsAt(int index) => loops[index].ids;

        /// <summary>The host computes the fill from the loops; the stand-in only requires one.</summary>
        public void EvaluateHatch(bool underEstimateNumLines)
        {
            if (loops.Count == 0)
                throw new InvalidOperationException("eInvalidInput: the hatch has no boundary loop");
            IsEvaluated = true;
        }

        /// <summary>The enclosed area: the external loops' closed curves less the others'.</summary>
        public double Area
        {
            get
            {
                double area = 0;
                foreach (var loop in loops)
                    foreach (ObjectId id in loop.ids)
                        if (id.Database != null && id.Database.Contains(id) && id.Database.Get(id) is Curve c)
                            area += (loop.type & (HatchLoopTypes.External | HatchLoopTypes.Outermost)) != 0 ? c.Area : -c.Area;
                return area;
            }
        }
    }

    /// <summary>A 3D solid; the stand-in has no solid modelling kernel, so it holds no shape.</summary>
    public partial class Solid3d : Entity
    {
        public Solid3d() { }
    }

    public partial class ViewportTableRecord : SymbolTableRecord { }
}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>A colour as the host keeps it in an entity: by layer, by block, or an index/true colour.</summary>
    public struct EntityColor
    {
        public EntityColor(ColorMethod method) { ColorMethod = method; ColorIndex = 256; Red = Green = Blue = 0; }
        public EntityColor(short colorIndex) { ColorMethod = ColorMethod.ByAci; ColorIndex = colorIndex; Red = Green = Blue = 0; }
        public EntityColor(byte red, byte green, byte blue) { ColorMethod = ColorMethod.ByColor; ColorIndex = 0; Red = red; Green = green; Blue = blue; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;

        /// <summary>The RGB of an index colour: 1 to 9 the standard ones, 10 to 249 by hue (24 steps of 15°) with five
        /// brightnesses, full or half saturation, 250 to 255 greys.</summary>
        public static System.Drawing.Color AciToRgb(short index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 7: return System.Drawing.Color.FromArgb(255, 255, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
            }
            if (index >= 250 && index <= 255)
            {
                int[] greys = { 51, 80, 105, 130, 190, 255 };
                int g = greys[index - 250];
                return System.Drawing.Color.FromArgb(g, g, g);
            }
            if (index < 10 || index > 249)
                throw new ArgumentOutOfRangeException(nameof(index));
            double hue = (index / 10 - 1) * 15.0;
            int sub = index % 10;
            double[] values = { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 };
            double v = values[sub], sat = sub % 2 == 0 ? 1.0 : 0.5;
            double c = v * sat, x = c * (1 - Math.Abs(hue / 60.0 % 2 - 1)), m = v - c;
            double r, gr, b;
            if (hue < 60) { r = c; gr = x; b = 0; }
            else if (hue < 120) { r = x; gr = c; b = 0; }
            else if (hue < 180) { r = 0; gr = c; b = x; }
            else if (hue < 240) { r = 0; gr = x; b = c; }
            else if (hue < 300) { r = x; gr = 0; b = c; }
            else { r = c; gr = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((gr + m) * 255), (int)Math.Round((b + m) * 255));
        }

        /// <summary>The index colour nearest to an RGB colour.</summary>
        public static short LookUpAci(byte red, byte green, byte blue)
        {
            short best = 7;
            double bestDist = double.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                System.Drawing.Color c = AciToRgb(i);
                double d = (c.R - red) * (c.R - red) + (c.G - green) * (c.G - green) + (c.B - blue) * (c.B - blue);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = i;
                }
            }
            return best;
        }
    }
}
