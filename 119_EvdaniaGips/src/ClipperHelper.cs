/*
 * Turns AutoCAD Point2d arrays or NetTopologySuite coordinate arrays into closed integer rings of
 * IntPoint, scaling each coordinate by ClippingPrecision and truncating it to long. Polygon2 keeps
 * a bounding box up to date as points go in through AddPoint or its own Add. IsRelevant compares
 * two such boxes for overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Acad;
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips
{
    public class Polygon2 : List<IntPoint>
    {
        #region Border
        /// <summary>
        /// The bounds start inverted, so the first point added sets all four. An empty polygon
        /// keeps MinX above MaxX, so IsRelevant with it on either side returns false.
        /// </summary>
        public double MaxY { get; set; } = double.MinValue;

        public double MaxX { get; set; } = double.MinValue;

        public double MinY { get; set; } = double.MaxValue;

        public double MinX { get; set; } = double.MaxValue;
        #endregion

        public Polygon2(int cnt) : base(cnt) { }
        public List<IntPoint> GetList()
        {
            return this;
        }

        public void AddPoint(IntPoint pt)
        {
            base.Add(pt);

            if (pt.X > MaxX)
            {
                MaxX = pt.X;
            }
            if (pt.X < MinX)
            {
                MinX = pt.X;
            }
            if (pt.Y > MaxY)
            {
                MaxY = pt.Y;
            }
            if (pt.Y < MinY)
            {
                MinY = pt.Y;
            }
        }

        /// <summary>
        /// Add hides List.Add with new rather than overriding it. A call through a
        /// List&lt;IntPoint&gt; reference, such as the one GetList returns, goes to List.Add and
        /// leaves the bounds unchanged.
        /// </summary>
        public new void Add(IntPoint pt)
        {
            AddPoint(pt);
        }

        public bool IsRelevant(Polygon2 polygon)
        {
            // The tests are inclusive, so boxes that only touch count as overlapping: MaxX 10
            // against another MinX 10 returns true.
            if (polygon.MinX <= MaxX && polygon.MaxX >= MinX &&
                polygon.MinY <= MaxY && polygon.MaxY >= MinY)
            {
                return true;
            }
            return false;
        }
    }


    public class ClipperHelper
    {
        /// <summary>
        /// With 100000, 1.234567 becomes 123456.7 and truncates to 123456. Digits past the fifth
        /// decimal are dropped toward zero, for negative values as well.
        /// </summary>
        public const decimal ClippingPrecision = 100000;
        public const decimal ClippingPrecisionSqr = ClippingPrecision * ClippingPrecision;

        public static Polygon2 CreateClipperPolygon(Point2d[] vertices)
        {
            // The capacity of n+1 leaves room for the repeated closing point. With an empty array,
            // ElementAt(0) in the closing step throws ArgumentOutOfRangeException.
            Polygon2 polygon = new Polygon2(vertices.Count() + 1);
            // Reading from the last vertex to the first reverses the ring's orientation.
            for (int iE = vertices.Count() - 1; iE >= 0; iE--) // ClipperLibrary: Wenn die Ausrichtung associert wird stimmt was nicht.
            {
                // Polygon in int wandeln und Klipper kompatibles Polygon erstellen.
                decimal x1m = (decimal)vertices[iE].X * ClippingPrecision;
                decimal y1m = (decimal)vertices[iE].Y * ClippingPrecision;
                // Casting NaN or infinity to decimal throws OverflowException, as does casting a
                // scaled value outside the long range to long.
                long x1 = (long)x1m;
                long y1 = (long)y1m;
                polygon.AddPoint(new IntPoint(x1, y1));
            }
            // Wiederhole erster Punkt zum Abschluss
            polygon.AddPoint(polygon.ElementAt(0));
            return polygon;
        }

        public static Polygon2 CreateClipperPolygon(NetTopologySuite.Geometries.Coordinate[] vertices)
        {
            // Works like the Point2d overload, reading only X and Y from each Coordinate.
            Polygon2 polygon = new Polygon2(vertices.Count() + 1);
            for (int iE = vertices.Count() - 1; iE >= 0; iE--) // ClipperLibrary: Wenn die Ausrichtung associert wird stimmt was nicht.
            {
                // Polygon in int wandeln und Klipper kompatibles Polygon erstellen.
                decimal x1m = (decimal)vertices[iE].X * ClippingPrecision;
                decimal y1m = (decimal)vertices[iE].Y * ClippingPrecision;
                long x1 = (long)x1m;
                long y1 = (long)y1m;
                polygon.AddPoint(new IntPoint(x1, y1));
            }
            // Wiederhole erster Punkt zum Abschluss
            polygon.AddPoint(polygon.ElementAt(0));
            return polygon;
        }
    }
}
