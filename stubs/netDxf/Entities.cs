// Stand-in for netDxf (not served): the entities that 055 draws (line, polylines, ellipse, text,
// hatch). Each knows its DXF group codes (DxfWriter).
using System;
using System.Collections.Generic;
using System.Linq;
using netDxf.Tables;

namespace netDxf.Entities
{
    public abstract class EntityObject
    {
        public AciColor Color { get; set; } = AciColor.ByLayer;
        public Linetype Linetype { get; set; }
        public Transparency Transparency { get; set; }
        public string Layer { get; set; } = "0";

        internal abstract string DxfName { get; }

        internal void WriteCommon(DxfWriter w, string subclass)
        {
            w.Pair(0, DxfName);
            w.Pair(5, w.NextHandle());
            w.Pair(100, "AcDbEntity");
            w.Pair(8, Layer);
            if (Linetype != null) w.Pair(6, Linetype.Name);
            w.Pair(62, Color.Index);
            if (Color.UseTrueColor) w.Pair(420, Color.ToTrueColor());
            if (Transparency != null) w.Pair(440, Transparency.ToDxfValue());
            w.Pair(100, subclass);
        }

        internal abstract void Write(DxfWriter w);
    }

    public class Line : EntityObject
    {
        public Line(Vector2 start, Vector2 end) { StartPoint = start; EndPoint = end; }

        public Vector2 StartPoint { get; set; }
        public Vector2 EndPoint { get; set; }

        internal override string DxfName => "LINE";

        internal override void Write(DxfWriter w)
        {
            WriteCommon(w, "AcDbLine");
            w.Point(10, StartPoint.X, StartPoint.Y, 0);
            w.Point(11, EndPoint.X, EndPoint.Y, 0);
        }
    }

    public class LwPolyline : EntityObject
    {
        public LwPolyline(IEnumerable<Vector2> vertices) { Vertexes = vertices.ToList(); }

        public List<Vector2> Vertexes { get; }
        public bool IsClosed { get; set; }

        internal override string DxfName => "LWPOLYLINE";

        internal override void Write(DxfWriter w)
        {
            WriteCommon(w, "AcDbPolyline");
            w.Pair(90, Vertexes.Count);
            w.Pair(70, (short)(IsClosed ? 1 : 0));
            foreach (var v in Vertexes)
            {
                w.Pair(10, v.X);
                w.Pair(20, v.Y);
            }
        }
    }

    /// <summary>A 3D polyline; 055 only uses it as a hatch boundary.</summary>
    public class Polyline : EntityObject
    {
        public Polyline(IEnumerable<Vector3> vertices) { Vertexes = vertices.ToList(); }

        public List<Vector3> Vertexes { get; }
        public bool IsClosed { get; set; }

        internal override string DxfName => "POLYLINE";

        internal override void Write(DxfWriter w)
        {
            WriteCommon(w, "AcDb3dPolyline");
            w.Point(10, 0, 0, 0);
            w.Pair(70, (short)(8 | (IsClosed ? 1 : 0)));
            foreach (var v in Vertexes)
            {
                w.Pair(0, "VERTEX");
                w.Pair(5, w.NextHandle());
                w.Pair(100, "AcDbEntity");
                w.Pair(8, Layer);
                w.Pair(100, "AcDbVertex");
                w.Pair(100, "AcDb3dPolylineVertex");
                w.Point(10, v.X, v.Y, v.Z);
                w.Pair(70, (short)32);
            }
            w.Pair(0, "SEQEND");
            w.Pair(5, w.NextHandle());
            w.Pair(100, "AcDbEntity");
            w.Pair(8, Layer);
        }
    }

    public class Ellipse : EntityObject
    {
        public Ellipse(Vector2 center, double majorAxis, double minorAxis)
        {
            Center = center;
            MajorAxis = majorAxis;
            MinorAxis = minorAxis;
        }

        public Vector2 Center { get; set; }
        public double MajorAxis { get; set; }
        public double MinorAxis { get; set; }

        /// <summary>Rotation of the major axis in degrees.</summary>
        public double Rotation { get; set; }

        internal override string DxfName => "ELLIPSE";

        internal override void Write(DxfWriter w)
        {
            WriteCommon(w, "AcDbEllipse");
            var a = Rotation * Math.PI / 180;
            w.Point(10, Center.X, Center.Y, 0);
            // End point of the major axis relative to the centre, and the minor/major ratio.
            w.Point(11, MajorAxis / 2 * Math.Cos(a), MajorAxis / 2 * Math.Sin(a), 0);
            w.Pair(40, MajorAxis > 0 ? MinorAxis / MajorAxis : 1.0);
            w.Pair(41, 0.0);
            w.Pair(42, 2 * Math.PI);
        }
    }

    public enum TextAlignment
    {
        TopLeft, TopCenter, TopRight,
        MiddleLeft, MiddleCenter, MiddleRight,
        BottomLeft, BottomCenter, BottomRight,
        BaselineLeft, BaselineCenter, BaselineRight
    }

    public class Text : EntityObject
    {
        public Text(string value, Vector2 position, double height)
        {
            Value = value;
            Position = position;
            Height = height;
        }

        public string Value { get; set; }
        public Vector2 Position { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1;
        public TextStyle Style { get; set; }
        public TextAlignment Alignment { get; set; } = TextAlignment.BaselineLeft;

        internal override string DxfName => "TEXT";

        internal override void Write(DxfWriter w)
        {
            WriteCommon(w, "AcDbText");
            w.Point(10, Position.X, Position.Y, 0);
            w.Pair(40, Height);
            w.Pair(1, Value ?? "");
            w.Pair(50, Rotation);
            w.Pair(41, WidthFactor);
            w.Pair(7, Style?.Name ?? "Standard");
            // Horizontal (72) and vertical (73) justification; any but baseline-left also needs
            // the alignment point (11).
            int i = (int)Alignment;
            short h = (short)(i % 3);
            short v = (short)(i >= 9 ? 0 : 3 - i / 3);
            w.Pair(72, h);
            if (h != 0 || v != 0) w.Point(11, Position.X, Position.Y, 0);
            w.Pair(100, "AcDbText");
            w.Pair(73, v);
        }
    }

    public class HatchPattern
    {
        HatchPattern(string name, bool solid, double angle, double spacing, bool cross, bool dots)
        {
            Name = name; IsSolid = solid; Angle = angle; Spacing = spacing; Cross = cross; IsDots = dots;
        }

        public static HatchPattern Solid => new HatchPattern("SOLID", true, 0, 0, false, false);
        public static HatchPattern Line => new HatchPattern("LINE", false, 0, 0.125, false, false);
        public static HatchPattern Net => new HatchPattern("NET", false, 0, 0.125, true, false);
        public static HatchPattern Dots => new HatchPattern("DOTS", false, 0, 0.03125, false, true);

        public string Name { get; }
        internal bool IsSolid { get; }
        internal double Angle { get; }
        internal double Spacing { get; }
        internal bool Cross { get; }
        internal bool IsDots { get; }
    }

    public class HatchBoundaryPath
    {
        public HatchBoundaryPath(IEnumerable<EntityObject> edges)
        {
            Vertices = new List<Vector2>();
            foreach (var e in edges)
            {
                switch (e)
                {
                    case LwPolyline lw: Vertices.AddRange(lw.Vertexes); break;
                    case netDxf.Entities.Polyline pl: Vertices.AddRange(pl.Vertexes.Select(v => new Vector2(v.X, v.Y))); break;
                    case netDxf.Entities.Line l: Vertices.Add(l.StartPoint); Vertices.Add(l.EndPoint); break;
                    default: throw new NotSupportedException(e.GetType().Name);
                }
            }
        }

        internal List<Vector2> Vertices { get; }

        /// <summary>A polyline edge of a boundary path.</summary>
        public class Polyline
        {
            readonly netDxf.Entities.Polyline _polyline;

            public Polyline(netDxf.Entities.Polyline polyline) { _polyline = polyline; }

            public EntityObject ConvertTo() => _polyline;
        }
    }

    public class Hatch : EntityObject
    {
        public Hatch(HatchPattern pattern, IEnumerable<HatchBoundaryPath> paths, bool associative)
        {
            Pattern = pattern;
            BoundaryPaths = paths.ToList();
            Associative = associative;
        }

        public HatchPattern Pattern { get; }
        public List<HatchBoundaryPath> BoundaryPaths { get; }
        public bool Associative { get; }

        internal override string DxfName => "HATCH";

        internal override void Write(DxfWriter w)
        {
            // A null pattern (an unknown hatch type) is written as a solid fill.
            var p = Pattern ?? HatchPattern.Solid;
            WriteCommon(w, "AcDbHatch");
            w.Point(10, 0, 0, 0);
            w.Point(210, 0, 0, 1);
            w.Pair(2, p.Name);
            w.Pair(70, (short)(p.IsSolid ? 1 : 0));
            w.Pair(71, (short)(Associative ? 1 : 0));
            w.Pair(91, BoundaryPaths.Count);
            foreach (var path in BoundaryPaths)
            {
                // Polyline boundary (2) that is external (1).
                w.Pair(92, 3);
                w.Pair(72, (short)0);
                w.Pair(73, (short)1);
                w.Pair(93, path.Vertices.Count);
                foreach (var v in path.Vertices)
                {
                    w.Pair(10, v.X);
                    w.Pair(20, v.Y);
                }
                w.Pair(97, 0);
            }
            w.Pair(75, (short)0);
            w.Pair(76, (short)1);
            if (!p.IsSolid)
            {
                w.Pair(52, p.Angle);
                w.Pair(41, 1.0);
                w.Pair(77, (short)0);
                var lines = p.Cross ? new[] { 0.0, 90.0 } : new[] { p.Angle };
                w.Pair(78, (short)lines.Length);
                foreach (var a in lines)
                {
                    var r = a * Math.PI / 180;
                    w.Pair(53, a);
                    w.Pair(43, 0.0);
                    w.Pair(44, 0.0);
                    w.Pair(45, -p.Spacing * Math.Sin(r));
                    w.Pair(46, p.Spacing * Math.Cos(r));
                    if (p.IsDots)
                    {
                        w.Pair(79, (short)2);
                        w.Pair(49, 0.0);
                        w.Pair(49, -p.Spacing);
                    }
                    else
                    {
                        w.Pair(79, (short)0);
                    }
                }
            }
            w.Pair(98, 0);
        }
    }
}
