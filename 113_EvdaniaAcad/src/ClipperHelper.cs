using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;

namespace Evdania.Acad
{
    public class ClipperHelper
    {
        /// <summary>
        /// Precision according to the euklidian space
        /// </summary>
        public const decimal ClippingPrecision = 100000m;
        /// <summary>
        /// Quadratic precision according to the euklidian space
        /// </summary>
        public const decimal ClippingPrecisionSqr = 10000000000m;

        /// <summary>
        /// Converts a Teigha.Geometry.Point2d[] into a clipper polygon
        /// </summary>
        /// <param name="vertices">Array with euclidian coordinates</param>
        /// <returns></returns>
        public static List<IntPoint> CreateClipperPolygon(Point2d[] vertices)
        {
            // Capacity is one more than the vertex count because the first point is appended again
            // to close the ring.
            List<IntPoint> polygon = new List<IntPoint>(vertices.Count() + 1);

            // Vertices are walked backwards, so the resulting polygon has the reverse orientation
            // of the input array.
            for (int i = vertices.Count() - 1; i >= 0; i--)
            {
                // Scaling by 100000 keeps five decimal places, e.g. X = 12.345678 becomes
                // 1234567.8 and is truncated to 1234567. The decimal cast throws OverflowException
                // for NaN, infinity or values beyond decimal range.
                decimal vertX = ((decimal)vertices[i].X) * ClippingPrecision;
                decimal vertY = ((decimal)vertices[i].Y) * ClippingPrecision;
                // The cast truncates toward zero rather than rounding, so negative and positive
                // coordinates both lose their fraction toward the origin.
                Int64 X = (Int64)vertX;
                Int64 Y = (Int64)vertY;
                polygon.Add(new IntPoint(X, Y));
            }

            // Closing point; an empty vertex array makes ElementAt(0) throw here.
            polygon.Add(polygon.ElementAt(0));

            return polygon;
        }
    }
}
