namespace Evdania.Extran.Data.DataObjects
{
    using Evdania.Gis.Base;
    using NetTopologySuite.Geometries;
    using NetTopologySuite.Operation.Polygonize;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class MinimumBoundingRectangleConstructor
    {
        public static Polygon GetMinimumBoundingRectangle(MultiPolygon inputGeometry)
        {
            /* GISRecipes - find the Orientated Minimum Bounding Box
            * http://gis.stackexchange.com/questions/22895/finding-minimum-area-rectangle-for-given-points
            * https://stackoverflow.com/questions/33488824/get-minimum-rotated-rectangle-from-envelope
            */

            var hull = (Polygon)inputGeometry.ConvexHull();
            var basePoint = hull.ExteriorRing.GetPointN(0);
            double minAngle = 0;
            var minEnvelope = GetEnvelope(hull);
            double minBoxParam = minEnvelope.Area;
            for (int i = 0; i < hull.ExteriorRing.NumPoints - 1; i++)
            {

                var pt1 = hull.ExteriorRing.GetPointN(i);
                var pt2 = hull.ExteriorRing.GetPointN(i + 1);
                double angle = Math.Atan2(pt2.Y - pt1.Y, pt2.X - pt1.X);
                if (double.IsNaN(angle) || (Math.Abs(angle) < double.Epsilon))
                {
                    continue;
                }

                var h = GetRotatedPolygon(hull, basePoint, -angle);
                var rotatedRect = GetEnvelope(h);
                var boxParam = rotatedRect.Area;
                if (boxParam < minBoxParam)
                {
                    minBoxParam = boxParam;
                    minAngle = angle;
                    minEnvelope = rotatedRect;
                }
            }

            var pts = new List<Coordinate>();
            var zero = new Coordinate(minEnvelope.MinX, minEnvelope.MinY);
            pts.Add(zero);
            pts.Add(new Coordinate(minEnvelope.MinX, minEnvelope.MaxY));
            pts.Add(new Coordinate(minEnvelope.MaxX, minEnvelope.MaxY));
            pts.Add(new Coordinate(minEnvelope.MaxX, minEnvelope.MinY));
            pts.Add(zero);
            var polygon = GeometryUtils.CreatePolygon(pts.ToArray());
            var result = GetRotatedPolygon(polygon, basePoint, minAngle);

            return result;
        }

        /// <summary>
        /// Rotates the given polygon about the given basepoint in an theta angle.
        /// </summary>
        /// <param name="inputPolygon">polygon to be rotated</param>
        /// <param name="origin">initial point</param>
        /// <param name="angle">the rotation angle</param>
        /// <returns>returns the rotated polygon object</returns>
        private static Polygon GetRotatedPolygon(Polygon inputPolygon, Point origin, double angle)
        {
            List<Coordinate> pts = new List<Coordinate>();
            for (int i = 0; i < inputPolygon.ExteriorRing.NumPoints; i++)
            {
                Point pt = RotatePoint(inputPolygon.ExteriorRing.GetPointN(i), origin, angle);
                pts.Add(new Coordinate(pt.X, pt.Y));
            }

            Polygon result = GeometryUtils.CreatePolygon(pts.ToArray());
            return result;
        }
        /// <summary>
        /// Rotates the given point about the given basepoint in an theta angle.
        /// </summary>
        /// <param name="point">point to be rotated</param>
        /// <param name="origin">initial point</param>
        /// <param name="angle">the rotation angle</param>
        /// <returns> the rotated point object</returns>
        private static Point RotatePoint(Point point, Point origin, double angle)
        {
            Point translated = GeometryUtils.CreatePoint(point.X - origin.X, point.Y - origin.Y);
            Point rotated = GeometryUtils.CreatePoint((translated.X * Math.Cos(angle)) - (translated.Y * Math.Sin(angle)), (translated.X * Math.Sin(angle)) + (translated.Y * Math.Cos(angle)));
            return GeometryUtils.CreatePoint(rotated.X + origin.X, rotated.Y + origin.Y);
        }

        /// <summary>
        /// Gets the envelope of the given polygon
        /// </summary>
        /// <param name="polygon"> the polygon to find envelope</param>
        /// <returns>the envelope object</returns>
        private static Envelope GetEnvelope(Polygon polygon)
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            for (int i = 0; i < polygon.ExteriorRing.NumPoints; i++)
            {
                var point = polygon.ExteriorRing.GetPointN(i);
                minX = Math.Min(minX, point.X);
                minY = Math.Min(minY, point.Y);
                maxX = Math.Max(maxX, point.X);
                maxY = Math.Max(maxY, point.Y);
            }

            return new Envelope(minX, maxX, minY, maxY);
        }
    }
}
