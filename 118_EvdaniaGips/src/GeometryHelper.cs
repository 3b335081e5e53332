using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using NetTopologySuite.Operation.Distance;
using Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    using Evdania.Gips.UI;
    using Evdania.Gis.Base;
    using Bricscad.ApplicationServices;
  

    /// <summary>
    /// Provides methods to assist with the interactive geometry editing for certain
    /// objects.
    /// </summary>
    public static class GeometryHelper
    {
        /// <summary>
        /// Berechnet die Koordinaten des Schwerpunktes aus den Koordinaten des Polygons
        /// </summary>
        /// /// <param name="vertices">Koordinatenarray des polygons</param>
        /// <returns>quadratisches Array der Punktkoordinaten</returns>
        public static Teigha.Geometry.Point2d BerechneSchwerpunkt(Teigha.Geometry.Point2d[] vertices)
        {
            // Centroid of a closed ring whose last vertex repeats the first, so the loop stops one
            // short and never wraps. The unit square (0,0),(1,0),(1,1),(0,1),(0,0) gives sx = sy =
            // 3.
            decimal sx = 0.0M;
            decimal sy = 0.0M;
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                int j = (i + 1) % vertices.Length;
                // Decimal arithmetic keeps the products of large map coordinates from losing
                // digits before they are summed.
                sx += ((decimal)vertices[i].X + (decimal)vertices[j].X) * ((decimal)vertices[i].X * (decimal)vertices[j].Y - (decimal)vertices[j].X * (decimal)vertices[i].Y);
                sy += ((decimal)vertices[i].Y + (decimal)vertices[j].Y) * ((decimal)vertices[i].X * (decimal)vertices[j].Y - (decimal)vertices[j].X * (decimal)vertices[i].Y);
            }
            // The area helper returns the doubled signed sum, so 3 times it is 6A, the standard
            // centroid divisor. For the unit square that is 1/6, giving (0.5, 0.5). A ring of zero
            // area makes the decimal division throw DivideByZeroException.
            decimal faktor = 1 / (3 * BerechneFlaecheninhaltDecimal(vertices));
            return new Teigha.Geometry.Point2d((double)(faktor * sx), (double)(faktor * sy));
        }


        /// <summary>
        /// Berechnet den Flächeninhalt eines Polygones
        /// </summary>
        /// <param name="vertices">Eckpunktkoordinaten des Polygons</param>
        /// <returns>Flächeninhalt</returns>
        public static double BerechneFlaecheninhalt(Teigha.Geometry.Point2d[] vertices)
        {
            // Shoelace sum over a closed ring (first vertex repeated at the end). The result is
            // signed: positive for counter-clockwise rings. It is not halved, so the unit square
            // gives 2.
            double fläche = 0;
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                fläche += vertices[i].X * vertices[(i + 1) % vertices.Length].Y - vertices[(i + 1) % vertices.Length].X * vertices[i].Y;
            }
            return fläche;
        }

        /// <summary>
        /// Berechnet den Flächeninhalt eines Polygones als decimal
        /// </summary>
        /// <param name="vertices">Eckpunktkoordinaten des Polygons</param>
        /// <returns>Flächeninhalt als decimal</returns>
        public static decimal BerechneFlaecheninhaltDecimal(Teigha.Geometry.Point2d[] vertices)
        {
            // Same doubled signed shoelace sum as BerechneFlaecheninhalt, in decimal so the
            // centroid can divide by it exactly. An array shorter than two points gives 0.
            decimal fläche = 0.0M;
            for (int i = 0; i < vertices.Length - 1; i++)
            {
                decimal x = (decimal)vertices[i].X * (decimal)vertices[(i + 1) % vertices.Length].Y;
                decimal x2 = (decimal)vertices[(i + 1) % vertices.Length].X * (decimal)vertices[i].Y;
                fläche += (x - x2);
            }
            return fläche;
        }

        /// <summary>
        /// Gets a value indicating whether [is point inside poly].
        /// </summary>
        /// <param name="vertices">The vertices.</param>
        /// <param name="candidate">The candidate.</param>
        /// <returns><c>true</c> if [is point inside poly] [the specified vertices]; otherwise, <c>false</c>.</returns>
        public static bool IsPointInsidePoly(IEnumerable<Point2d> vertices, Point2d candidate)
        {
            return IsPointInsidePoly(vertices, new Point3d(candidate.X, candidate.Y, 0));
        }

        /// <summary>
        /// Gets a value indicating whether [is point inside poly].
        /// </summary>
        /// <param name="vertices">The vertices.</param>
        /// <param name="candidate">The candidate.</param>
        /// <returns><c>true</c> if [is point inside poly] [the specified vertices]; otherwise, <c>false</c>.</returns>
        public static bool IsPointInsidePoly(IEnumerable<Point2d> vertices, Point3d candidate)
        {
            // The polygon is built through the NetTopologySuite helper. Contains is false for a
            // point lying exactly on the boundary.
            Polygon pol = Evdania.Gis.Base.GeometryUtils.CreatePolygon(vertices.Select(vert => new Coordinate(vert.X, vert.Y)).ToArray());
            return pol.Contains(Evdania.Gis.Base.GeometryUtils.CreatePoint(candidate.X, candidate.Y));
        }

        /// <summary>
        /// Gets the vertices for an ACAD object.
        /// </summary>
        /// <param name="polyline">The polyline.</param>
        /// <param name="firstAndLastSame">if set to <c>true</c>, the first point is reiterated as the last.</param>
        /// <returns>Point2d[] with the vertices</returns>
        public static IEnumerable<Point2d> GetVerticesForAcadObject(Polyline polyline, bool firstAndLastSame = false)
        {
            List<Point2d> vertices = new List<Point2d>();

            // Point3d is reduced to X/Y, so elevation is dropped. The closing vertex is added only
            // on request, because a closed Polyline does not store it.
            var numVertices = polyline.NumberOfVertices;

            for (var i = 0; i < numVertices; i++)
            {
                var vertice = polyline.GetPoint3dAt(i);
                vertices.Add(new Point2d(vertice.X, vertice.Y));
            }
            if (firstAndLastSame)
            {
                var vertice = polyline.GetPoint3dAt(0);
                vertices.Add(new Point2d(vertice.X, vertice.Y));
            }
            return vertices;
        }

        /// <summary>
        /// Gets the vertices for given polyline.
        /// </summary>
        /// <param name="handle">The handle from AcadObject polyline.</param>
        /// <returns>An array with Point2d Coordinates with first Coordinate = last Coordinate</returns>
        public static Point2d[] GetVerticesFromPolyline(Handle handle)
        {
            var handl = handle;
            var db = Drawing.MdiActiveDocument.Database;
            var tr = db.TransactionManager;
            Point2d[] geometrie = null;
            using (var myT = tr.StartTransaction())
            {
                // Looks up the object in the active drawing only. The result is null when the
                // handle is not a Polyline.
                var handle1 = new Handle(handl.Value);
                var objectId = db.GetObjectId(false, handle1, 0);
                var ent = myT.GetObject(objectId, OpenMode.ForRead);
                if (ent is Polyline)
                {
                    var numVertices = (ent as Polyline).NumberOfVertices;
                    // One slot more than the vertex count, so the last entry can repeat the first
                    // and the ring comes back closed, as the area and centroid methods expect.
                    geometrie = new Point2d[numVertices + 1];
                    for (var i = 0; i < numVertices; i++)
                    {
                        var vertice = (ent as Polyline).GetPoint3dAt(i);
                        geometrie[i] = new Point2d(vertice.X, vertice.Y);
                    }
                    geometrie[geometrie.Length - 1] = geometrie[0];
                }
                myT.Commit();
            }
            return geometrie;
        }
        public static Point2d[] GetVerticesForPolyline(ObjectId objectId)
        {
            var db = Drawing.MdiActiveDocument.Database;
            Teigha.DatabaseServices.TransactionManager tr = db.TransactionManager;
            Point2d[] geometrie = null;
            using (Transaction myT = tr.StartTransaction())
            {
                var polyline = myT.GetObject(objectId, OpenMode.ForRead) as Polyline;
                // Not a polyline: the transaction is still committed before returning null.
                if (polyline == null)
                {
                    myT.Commit();
                    return null;
                }
                // Unlike GetVerticesFromPolyline, the ring is returned open, with no repeated
                // first point.
                geometrie = GetVerticesForAcadObject(polyline, false).ToArray();
                myT.Commit();
            }
            return geometrie;
        }

        public static Polyline PointCollectionToPolyline(IEnumerable<Point2d> points)
        {
            var line = new Polyline(points.Count());
            var i = 0;
            foreach (Point2d point in points)
            {
                line.AddVertexAt(i++, point, 0, 0, 0);
            }
            // The result is always closed and is not added to any database. The caller owns it.
            line.Closed = true;
            return line;
        }
    }
}
