// Plain stand-in for AutoCAD Map's multi-polygon entity (Autodesk.AutoCAD.DatabaseServices.MPolygon), written for
// this project's code: only the members 119's Acad2DotSpatial calls. Its loops are lists of vertices (bulges kept,
// not drawn), each marked exterior or interior; its area is the exterior loops' less the interior loops'.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum HatchPatternType { UserDefined = 0, PreDefined = 1, CustomDefined = 2 }

    public enum LoopDirection { ExteriorLoop = 0, InteriorLoop = 1, AnnotationLoop = 2 }

    public class BulgeVertex
    {
        public BulgeVertex(Point2d vertex, double bulge) { Vertex = vertex; Bulge = bulge; }
        public Point2d Vertex { get; set; }
        public double Bulge { get; set; }
    }

    public class MPolygonLoop : List<BulgeVertex> { }

    public partial class MPolygon : Entity
    {
        private readonly List<MPolygonLoop> loops = new List<MPolygonLoop>();
        private readonly List<LoopDirection> directions = new List<LoopDirection>();

        public string PatternName { get; private set; } = "";
        public HatchPatternType PatternType { get; private set; }

        public void SetPattern(HatchPatternType patternType, string patternName)
        {
            PatternType = patternType;
            PatternName = patternName;
        }

        public void AppendMPolygonLoop(MPolygonLoop loop, bool excludeCrossing, double tolerance)
        {
            loops.Add(loop);
            directions.Add(LoopDirection.ExteriorLoop);
        }

        public int NumMPolygonLoops => loops.Count;
        public MPolygonLoop GetMPolygonLoopAt(int index) => loops[index];
        public LoopDirection GetLoopDirection(int index) => directions[index];
        public void SetLoopDirection(int index, LoopDirection direction) { directions[index] = direction; }

        public double Area
        {
            get
            {
                double area = 0;
                for (int i = 0; i < loops.Count; i++)
                {
                    double a = Math.Abs(Region.SignedArea(loops[i].Select(v => new Point3d(v.Vertex.X, v.Vertex.Y, 0)).ToList()));
                    if (directions[i] == LoopDirection.ExteriorLoop) area += a;
                    else if (directions[i] == LoopDirection.InteriorLoop) area -= a;
                }
                return area;
            }
        }
    }
}
