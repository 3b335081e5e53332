using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Acad
{
    internal class ClipperException : Exception
    {
        public ClipperException(string description) : base(description)
        { }
    }

    /// <summary>
    /// Hilfsklasse die mit den von Clipper verwendeten IntPoint arbeitet.
    /// </summary>
    public class ClipperHelper
    {
        /// <summary>
        /// Der Faktor mit dem die Punkte multipliziert werden ehe sie als clipper Polygon zurückgeliefert werden.
        /// </summary>
        public const decimal ClippingPrecision = 100000m;

        /// <summary>
        /// Square of ClippingPrecision: 100000 × 100000 = 10000000000.
        /// </summary>
        public const decimal ClippingPrecisionSqr = 10000000000m;

        /// <summary>
        /// Erzeugt aus einem Array von Punkten ein Clipper Polygon. Die übergebenen Punkte werden mit der ClippingPrecision multipliziert.
        /// </summary>
        /// <param name="vertices">double Werte</param>
        /// <returns>List of IntPoint</returns>
        public static List<IntPoint> CreateClipperPolygon(Point2d[] vertices)
        {
            // Capacity allows for the repeated first point that closes the ring. An empty array
            // makes ElementAt(0) below throw.
            var result = new List<IntPoint>(vertices.Count() + 1);
            // Drehen der Richtung des Polygons
            for (var i = vertices.Count() - 1; i >= 0; i--)
            {
                // The double-to-decimal cast throws OverflowException for NaN, infinities or
                // values outside the decimal range.
                decimal calcX = ((decimal)vertices[i].X * ClippingPrecision);
                decimal calcY = ((decimal)vertices[i].Y * ClippingPrecision);
                // The long cast truncates toward zero: X = 1.234567 becomes 123456.7 and then
                // 123456.
                long valX = (long)calcX;
                long valY = (long)calcY;

                result.Add(new IntPoint(valX, valY));
            }
            // Appends the first stored point (the last input vertex) again, so the ring is
            // explicitly closed.
            result.Add(result.ElementAt(0));
            return result;
        }
    }
}
