using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.AcadTypes;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

using LineString = NetTopologySuite.Geometries.LineString;

namespace Evdania.Gips
{
    /// <summary>
    /// Extension-Methods an ein Rohr, die Daten für Darstellungszwecke liefer
    /// </summary>
    public static class RohrExtensions
    {
        /// <summary>
        /// Gibt den Mittelpunkt für die Beschriftung eines Rohres zurück
        /// </summary>
        /// <param name="rohr">Haltung, für die man den Mittelpunkt haben möchte</param>
        /// <returns>Die Koordinaten des Mittelpunktes</returns>
        public static Point2d GetDarstellungsMittelpunkt(this RohrDO rohr)
        {
            // Damit die Beschriftung auch im Hauptteil der Leitung, auch bei 'bumpy' Rohren, liegt.
            return new Point2d(rohr.LongestSegmentMid());
        }

        /// <summary>
        /// Gibt den geometrischen Mittelpunkt des Rohrs zurück
        /// </summary>
        /// <param name="rohr">Haltung, für die man den Mittelpunkt haben möchte</param>
        /// <returns>Die Koordinaten des Mittelpunktes</returns>
        public static Point2d GetGeometrischerMittelpunkt(this RohrDO rohr)
        {
            // Walks the segments, using up half the total length. Example: segments of 3 and 5
            // give a half length of 4; 1 is left after the first segment, so the point lies 1 unit
            // along the second.
            if (rohr.Geometry == null)
            {
                rohr.UpdateGeometry();
            }
            if (rohr.Geometry == null)
            {
                // No geometry even after the update gives NaN coordinates.
                return new Point2d(double.NaN, double.NaN);
            }
            var half = rohr.Geometry.Length / 2;
            for (int i = 1; i < rohr.Geometry.NumPoints; i++)
            {
                var p1 = rohr.Geometry.GetCoordinateN(i - 1);
                var p2 = rohr.Geometry.GetCoordinateN(i);
                var dist = p1.Distance(p2);
                if (half <= dist)
                {
                    Point2d pointOnLine;
                    var vec = new Point2d(p1.X, p1.Y);
                    var seg = new Point2d(p2.X, p2.Y) - vec;
                    seg = seg.DivideBy(seg.Length);
                    seg = seg.MultiplyBy(half);
                    pointOnLine = vec + seg;
                    return pointOnLine;
                }

                half -= dist;
            }

            // Reached only when rounding leaves some length after the last segment.
            return rohr.GetDarstellungsMittelpunkt();
        }

        /// <summary>
        /// Gibt den Vektor des Segmentrichtung des Rohrs zurück, indem die Geometrien des Rohrs verwenden
        /// </summary>
        /// <param name="rohr">Haltung, für die man den Vektor haben möchte</param>
        /// <returns>Die Werte des Vektors</returns>
        public static Vector2d GetRohrVector(this RohrDO rohr)
        {
            return new Vector2d(rohr.LongestSegmentVector());
        }

        /// <summary>
        /// Returns the endpoints of the longest segment. For any geometry that is not a LineString,
        /// both points are (0,0).
        /// </summary>
        public static void GetMainSegmentPoints(this RohrDO rohr, out Point2d start, out Point2d end)
        {
            var i = rohr.LongestSegmentIndex();
            if (rohr.GetGeometry() is LineString ls)
            {
                start = new Point2d(ls.GetPointN(i).X, ls.GetPointN(i).Y);
                end = new Point2d(ls.GetPointN(i + 1).X, ls.GetPointN(i + 1).Y);
            }
            else
            {
                start = new Point2d();
                end = new Point2d();
            }
        }
    }
}
