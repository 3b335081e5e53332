using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using System.Windows;
using Point = NetTopologySuite.Geometries.Point;

namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen
{
    public static class RohrExtensions
    {
        /// <summary>
        /// Berechnet den visuellen Mittelpunkt eines Rohres wie in der MapView
        /// </summary>
        /// <param name="rohr">betroffenes Rohr</param>
        /// <returns>Punkt des visuellen Mittelpunktes des Rohres</returns>
        public static Point GetDarstellungsMittelpunkt(this RohrDO rohr)
        {
            var coords = KanteDO.LongestSegmentMid(rohr);
            return GeometryUtils.CreatePoint(coords[0], coords[1]);
        }

        /// <summary>
        /// Berechnet den geometrischen Mittelpunkt eines Rohres fürs GeometryAssignment
        /// </summary>
        /// <param name="rohr">betroffenes Rohr</param>
        /// <returns>Punkt des geometrischen Mittelpunktes des Rohres</returns>
        public static Point GetGeometrischerMittelpunkt(this RohrDO rohr)
        {
            if (rohr.Geometry == null)
            {
                rohr.UpdateGeometry();
            }
            // UpdateGeometry can leave Geometry null; a NaN point then marks the pipe as having no
            // usable position.
            if (rohr.Geometry == null )
            {
                return new Point(double.NaN, double.NaN);
            }

            // The loop walks the segments until half the total length falls inside one of them.
            // For example, with lengths 3 and 5 the half is 4, so the point lies 1 unit into the
            // second segment.
            var distHalf = rohr.Geometry.Length / 2;
            for (int i = 1; i < rohr.Geometry.NumPoints; i++)
            {
                var p1 = rohr.Geometry.GetCoordinateN(i - 1);
                var p2 = rohr.Geometry.GetCoordinateN(i);
                double dist = p1.Distance(p2);
                if (distHalf <= dist)
                {
                    Vector v1 = new Vector(p1.X, p1.Y);
                    Vector dir = Vector.Subtract(new Vector(p2.X, p2.Y), v1);
                    // dist is at least distHalf here, so a zero-length segment reaches this point
                    // only when distHalf is 0; dividing by that zero length gives NaN coordinates.
                    dir = Vector.Divide(dir, dir.Length);
                    dir = Vector.Multiply(dir, distHalf);
                    return GeometryUtils.CreatePoint(dir.X + v1.X, dir.Y + v1.Y);
                }
                distHalf -= dist;
            }
            // This is reached only when rounding leaves distHalf slightly larger than the last
            // segment; the longest-segment midpoint is then used instead.
            return rohr.GetDarstellungsMittelpunkt();
        }
    }
}
