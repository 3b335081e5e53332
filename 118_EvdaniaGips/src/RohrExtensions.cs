/*
 * Derives points and directions for drawing a pipe from its line geometry. Display position and
 * direction come from its longest segment, while the geometric midpoint is found by walking half
 * of the total length along the vertices.
 */
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public static class RohrExtensions
    {

        public static Point2d GetDarstellungsMittelpunkt(this RohrDO rohr)
        {
            return new Point2d(rohr.LongestSegmentMid());
        }

        /// <summary>
        /// Example: segments of length 3 and 5 give a total of 8 and a half of 4; the first segment
        /// consumes 3, leaving 1, and the result lies 1 unit along the second segment.
        /// </summary>
        public static Point2d GetGeometrischerMittelpunkt(this RohrDO rohr)
        {
            if (rohr.Geometry == null)
            {
                // The geometry is built on demand; if it is still null afterwards, a NaN point
                // signals that there is nothing to measure.
                rohr.UpdateGeometry();
            }

            if (rohr.Geometry == null)
            {
                return new Point2d(double.NaN, double.NaN);
            }

            double remainingLength = rohr.Geometry.Length / 2;
            for (int i = 1; i < rohr.Geometry.NumPoints; i++)
            {
                Coordinate start = rohr.Geometry.GetCoordinateN(i - 1);
                Coordinate end = rohr.Geometry.GetCoordinateN(i);
                double length = start.Distance(end);

                if (remainingLength <= length)
                {
                    Point2d pointA = new Point2d(start.X, start.Y);
                    Vector2d diff = new Point2d(end.X, end.Y) - pointA;
                    // The segment direction is normalised to unit length and then scaled to the
                    // remaining distance.
                    diff = diff.DivideBy(diff.Length);
                    diff = diff.MultiplyBy(remainingLength);

                    return pointA + diff;
                }
                else
                {
                    remainingLength -= length;
                }
            }

            // Reached only when the walk ends without a result, for example with fewer than two
            // points, and then the longest segment's midpoint is used instead.
            return rohr.GetDarstellungsMittelpunkt();
        }

        public static Vector2d GetRohrVector(this RohrDO rohr)
        {
            return new Vector2d(rohr.LongestSegmentVector());
        }

        public static void GetMainSegmentPoints(this RohrDO rohr, out Point2d start, out Point2d end)
        {
            int mainIndex = rohr.LongestSegmentIndex();
            // Start and end are that segment's two vertices; for a geometry that is not a
            // LineString both are returned as the origin.
            LineString pts = rohr.GetGeometry() as LineString;

            if (pts != null)
            {
                start = new Point2d(pts.GetPointN(mainIndex).X, pts.GetPointN(mainIndex).Y);
                end = new Point2d(pts.GetPointN(mainIndex + 1).X, pts.GetPointN(mainIndex + 1).Y);
            }
            else
            {
                start = new Point2d(0, 0);
                end = new Point2d(0, 0);
            }

        }
    }
}
