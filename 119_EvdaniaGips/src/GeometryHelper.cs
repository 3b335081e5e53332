/*
 * Polygon helpers for AutoCAD geometry: area and centroid by the shoelace formula, a
 * point-in-polygon test through NetTopologySuite, reading polyline vertices from the active
 * drawing, and building a closed polyline from points. The area and centroid routines expect a
 * vertex array whose last point repeats the first, which GetVerticesFromPolyline and
 * GetVerticesForAcadObject with firstAndLastSame produce. The readers open a transaction on
 * Drawing.MdiActiveDocument and copy the vertices out before it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
    public static class GeometryHelper
    {
        /// <summary>
        /// Computes the centroid of a closed ring in decimal arithmetic. For the unit square
        /// (0,0),(1,0),(1,1),(0,1),(0,0), the cross terms are 0,1,1,0 and sum1 = 2·1 + 1·1 = 3. The
        /// area sum is 2, so vorFaktor = 1/6, giving (0.5, 0.5). A zero area sum makes the decimal
        /// division throw DivideByZeroException.
        /// </summary>
        public static Autodesk.AutoCAD.Geometry.Point2d BerechneSchwerpunkt(this Autodesk.AutoCAD.Geometry.Point2d[] vertices)
        {
            // Summierungen setzen
            decimal sum1 = 0.0M;
            decimal sum2 = 0.0M;
            // Length - 1 steps with j = i + 1 cover every edge only because the last vertex
            // repeats the first; the modulo never wraps.
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                int j = (i + 1) % vertices.Length;
                sum1 += ((decimal)vertices[i].X + (decimal)vertices[j].X) * ((decimal)vertices[i].X * (decimal)vertices[j].Y - (decimal)vertices[j].X * (decimal)vertices[i].Y);
                sum2 += ((decimal)vertices[i].Y + (decimal)vertices[j].Y) * ((decimal)vertices[i].X * (decimal)vertices[j].Y - (decimal)vertices[j].X * (decimal)vertices[i].Y);
            }

            // Vorfaktor für Summe (1/6 * A)
            decimal vorFaktor = 1.0M / (3.0M * BerechneFlaecheninhaltDecimal(vertices));

            // formula: Au = 1 / (6 * A) SUM (i = 0...n-1) [ (xi + x_(i+1)) * (xi * y_(i+1) - x_(i+1) * yi) ]
            //          Av = 1 / (6 * A) SUM (i = 0...n-1) [ (yi + y_(i+1)) * (xi * y_(i+1) - x_(i+1) * yi) ]
            return new Autodesk.AutoCAD.Geometry.Point2d((double)(vorFaktor * sum1), (double)(vorFaktor * sum2));
        }
        /// <summary>
        /// Returns the shoelace sum without halving it, which is twice the signed area: 2 for the
        /// closed unit square, positive for counterclockwise rings and negative for clockwise ones.
        /// </summary>
        public static double BerechneFlaecheninhalt(Autodesk.AutoCAD.Geometry.Point2d[] vertices)
        {
            double result = 0.0;
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                result += vertices[i].X * vertices[(i + 1) % vertices.Length].Y - vertices[(i + 1) % vertices.Length].X * vertices[i].Y;
            }

            return result;
        }

        /// <summary>
        /// Same sum in decimal, used by BerechneSchwerpunkt; casting a double outside the decimal
        /// range throws OverflowException.
        /// </summary>
        public static decimal BerechneFlaecheninhaltDecimal(Autodesk.AutoCAD.Geometry.Point2d[] vertices)
        {
            decimal result = 0.0M;
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                decimal d1 = (decimal)vertices[i].X * (decimal)vertices[(i + 1) % vertices.Length].Y;
                decimal d2 = (decimal)vertices[(i + 1) % vertices.Length].X * (decimal)vertices[i].Y;
                result += d1 - d2;
            }
            return result;
        }

        public static bool IsPointInsidePoly(IEnumerable<Point2d> vertices, Point2d candidate)
        {
            return IsPointInsidePoly(vertices, new Point3d(candidate.X, candidate.Y, 0.0));
        }

        public static bool IsPointInsidePoly(IEnumerable<Point2d> vertices, Point3d candidate)
        {
            var polygon = GeometryUtils.CreatePolygon(vertices.Select(vert => new Coordinate(vert.X, vert.Y)).ToArray());
            var theCandidate = GeometryUtils.CreatePoint(candidate.X, candidate.Y);
            // NetTopologySuite Contains is false for a point lying on the polygon boundary, so
            // edge points count as outside.
            return polygon.Contains(theCandidate);
        }

        public static IEnumerable<Point2d> GetVerticesForAcadObject(Autodesk.AutoCAD.DatabaseServices.Polyline polyline, bool firstAndLastSame = false)
        {
            var vertices = new List<Point2d>();
            for (int j = 0; j < polyline.NumberOfVertices; j++)
            {
                Point3d point = polyline.GetPoint3dAt(j);
                vertices.Add(new Point2d(point.X, point.Y));
            }
            // Appends a copy of the first vertex so the result meets the closed-ring precondition
            // of the area routines.
            if (firstAndLastSame)
            {
                Point3d point = polyline.GetPoint3dAt(0);
                vertices.Add(new Point2d(point.X, point.Y));
            }

            return vertices;
        }

        /// <summary>
        /// Si die Flaeche muss 'closed' nach der AutoCAD und am Ende immer den Koordinaten von Anfangspunkt.
        /// </summary>
        /// <param name="handle">Handler der Polyline.</param>
        public static Point2d[] GetVerticesFromPolyline(Autodesk.AutoCAD.DatabaseServices.Handle handle)
        {
            Handle ha = handle;
            Database database = Evdania.Gips.Drawing.MdiActiveDocument.Database;
            TransactionManager tm = database.TransactionManager;
            Point2d[] two = null;
            using (Transaction ta = tm.StartTransaction())
            {
                Handle handle2 = new Handle(ha.Value);
                ObjectId id = database.GetObjectId(false, handle2, 0);
                DBObject entity = ta.GetObject(id, OpenMode.ForRead);
                // Anything that is not a Polyline leaves the result null; the transaction is still
                // committed.
                if (entity is Autodesk.AutoCAD.DatabaseServices.Polyline)
                {
                    int n = (entity as Autodesk.AutoCAD.DatabaseServices.Polyline).NumberOfVertices;
                    two = new Point2d[n + 1];
                    for (int i = 0; i < n; i++)
                    {
                        Point3d p = (entity as Autodesk.AutoCAD.DatabaseServices.Polyline).GetPoint3dAt(i);
                        two[i] = new Point2d(p.X, p.Y);
                    }
                    // Closes the ring: for n vertices the array holds n + 1 points, the last equal
                    // to the first.
                    two[two.Length - 1] = two[0];
                }
                ta.Commit();
            }
            return two;
        }

        public static Point2d[] GetVerticesForPolyline(ObjectId objectId)
        {
            Database document = Evdania.Gips.Drawing.MdiActiveDocument.Database;
            TransactionManager tm = document.TransactionManager;
            Point2d[]? verticesArray = null;
            using (Transaction ta = tm.StartTransaction())
            {
                var polyline = ta.GetObject(objectId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                if (polyline == null)
                {
                    ta.Commit();
                    return null;
                }
                // No closing point is appended here, unlike in GetVerticesFromPolyline.
                verticesArray = GetVerticesForAcadObject(polyline).ToArray();
                ta.Commit();
            }

            return verticesArray;
        }

        public static Autodesk.AutoCAD.DatabaseServices.Polyline PointCollectionToPolyline(IEnumerable<Point2d> points)
        {
            var polyline = new Autodesk.AutoCAD.DatabaseServices.Polyline(points.Count());
            var ind = 0;
            foreach (var point2d in points)
            {
                polyline.AddVertexAt(ind++, point2d, 0, 0, 0);
            }
            // Closed supplies the closing edge, so the points need not repeat the first one.
            polyline.Closed = true;
            return polyline;
        }
    }
}
