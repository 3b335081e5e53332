/*
 * Extension methods that derive plane geometry for area objects: a centroid, a point-in-polygon
 * test, an area, and the vertex ring of a drawing polyline. GetFlaechenVertices is the shared
 * path. It resolves the object's stored handle in a drawing database, using the active document's
 * when none is given. It then opens the entity in a read transaction and copies its vertices as a
 * closed ring. GetSchwerpunkt prefers the object's own geometry and falls back to that ring only
 * for objects flagged as polygonal, while IsInside always works from the ring.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using NetTopologySuite.Geometries;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Geometry = NetTopologySuite.Geometries.Geometry;
using acApp = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips
{
    public static class FlaecheDOExtensions
    {
        /// <summary>
        /// The stored geometry's centroid wins when present, and the drawing is not touched in that
        /// case; otherwise only a polygonal object is looked up by its handle.
        /// </summary>
        public static Point2d? GetSchwerpunkt(this FlaecheDO flaeche, Database db = null)
        {
            var geometry = flaeche.GetGeometry();
            if (geometry != null)
            {
                return Acad2DotSpatial.ToPoint2d(geometry.Centroid);
            }
            // A null or false IstPolygonalflaeche flag ends here with null, before any database
            // access.
            if (!flaeche.IstPolygonalflaeche.HasValue || !flaeche.IstPolygonalflaeche.Value) return null;

            var poly2D = GetFlaechenVertices(flaeche, db);
            if (poly2D == null)
                return null;
            var schwerpunkt = GeometryHelper.BerechneSchwerpunkt(poly2D);
            return schwerpunkt;
        }

        public static bool IsInside(this FlaecheDO flaeche, Point2d candidate)
        {
            var poly2D = GetFlaechenVertices(flaeche);
            return GeometryHelper.IsPointInsidePoly(poly2D, candidate);
        }

        /// <summary>
        /// Null geometry gives null rather than zero, so callers can tell a missing shape from an
        /// empty one.
        /// </summary>
        public static double? GetArea(this IFlaeche flaeche, Database db = null)
        {
            var geometry = flaeche.Geometry;
            return geometry?.Area;
        }

        /// <summary>
        /// Returns null when the object has no handle, when the handle is not in the database, or
        /// when the entity is not a Polyline; otherwise it returns a closed ring of X/Y points with
        /// Z dropped.
        /// </summary>
        public static Point2d[] GetFlaechenVertices(this IFlaeche flaeche, Database db = null)
        {
            if (!flaeche.Handle.HasValue)
                return null;
            var entityHandle = flaeche.Handle.Value;
            // Without an explicit database the active document's is used, so in that case the call
            // needs an open document.
            if (db == null)
            {
                db = acApp.DocumentManager.MdiActiveDocument.Database;
            }

            var transMan = db.TransactionManager;
            Point2d[] poly2D = null;
            using (var transaction = transMan.StartTransaction())
            {
                var handle = new Handle(entityHandle);
                // A handle that is not in this drawing makes the lookup throw; that is caught here,
                // so it gives an invalid id, which ends in null.
                var oid = ObjectId.Null;
                try
                {
                    oid = db.GetObjectId(false, handle, 0);
                }
                catch (Teigha.Runtime.Exception ex) when (ex.ErrorStatus == Teigha.Runtime.ErrorStatus.UnknownHandle)
                {
                }
                if (!oid.IsValid)
                {
                    transaction.Commit();
                    return null;
                }

                var acadObject = transaction.GetObject(oid, OpenMode.ForRead);
                if (!(acadObject is Polyline))
                {
                    return null;
                }

                var acadPolyline = acadObject as Polyline;
                var countVertices = acadPolyline.NumberOfVertices;
                // One extra slot closes the ring: a polyline with 4 vertices gives 5 points, the
                // last equal to the first.
                poly2D = new Point2d[countVertices + 1];
                for (var i = 0; i < countVertices; i++)
                {
                    var point3D = acadPolyline.GetPoint3dAt(i);
                    poly2D[i] = new Point2d(point3D.X, point3D.Y);
                }

                poly2D[poly2D.Length - 1] = poly2D[0];
                transaction.Commit();
            }

            return poly2D;
        }
    }
}
