// Stand-in for the classic Clipper library's clipping class (ClipperLib), which no registry serves: the members
// 133's PolylineChecker (its older AddPolygon form) and 081's GipsHaltungsflaeche call. The clipping is handed on to the served Clipper2, with
// the classic library's default even-odd fill.
using System.Collections.Generic;
using System.Linq;
using C2 = Clipper2Lib;

namespace ClipperLib
{
    public enum ClipType { ctIntersection, ctUnion, ctDifference, ctXor }

    public enum PolyType { ptSubject, ptClip }

    public class Clipper
    {
        private readonly C2.Paths64 subject = new C2.Paths64();
        private readonly C2.Paths64 clip = new C2.Paths64();

        public bool AddPolygon(List<IntPoint> polygon, PolyType polyType)
        {
            if (polygon.Count < 3)
                return false;
            (polyType == PolyType.ptSubject ? subject : clip).Add(new C2.Path64(polygon.Select(p => new C2.Point64(p.X, p.Y))));
            return true;
        }

        public bool AddPolygons(List<List<IntPoint>> polygons, PolyType polyType)
        {
            bool added = false;
            foreach (List<IntPoint> polygon in polygons)
                added |= AddPolygon(polygon, polyType);
            return added;
        }

        /// <summary>Drops the subject and clip polygons.</summary>
        public void Clear()
        {
            subject.Clear();
            clip.Clear();
        }

        /// <summary>The signed area: positive for a counter-clockwise outline (the result's outer outlines).</summary>
        public static double Area(List<IntPoint> polygon) =>
            C2.Clipper.Area(new C2.Path64(polygon.Select(p => new C2.Point64(p.X, p.Y))));

        /// <summary>Puts the outlines of the result into solution.</summary>
        public bool Execute(ClipType clipType, List<List<IntPoint>> solution)
        {
            C2.ClipType type = clipType == ClipType.ctIntersection ? C2.ClipType.Intersection
                : clipType == ClipType.ctUnion ? C2.ClipType.Union
                : clipType == ClipType.ctDifference ? C2.ClipType.Difference : C2.ClipType.Xor;
            solution.Clear();
            foreach (C2.Path64 path in C2.Clipper.BooleanOp(type, subject, clip, C2.FillRule.EvenOdd))
                solution.Add(path.Select(p => new IntPoint(p.X, p.Y)).ToList());
            return true;
        }
    }
}
