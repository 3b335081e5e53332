#region Using Directives
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Gips.Interface;
#endregion

namespace Evdania.Gips
{
    /// <summary>
    /// Extensions methods for <see cref="Evdania.Extran.Data.DataObjects.FlaecheDO"/>
    /// </summary>
    public static class FlaecheDOExtensions
    {
        /// <summary>
        /// Berechnet den Schwerpunkt der Fläche
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <param name="db">Optional die AutoCAD-Datenbank</param>
        /// <returns>AutoCAD-Punkt im Schwerpunkt der Fläche.</returns>
        public static Point2d? GetSchwerpunkt(this FlaecheDO flaeche, Database db = null)
        {
            // Prefers the stored geometry's centroid; the drawing polyline is read only for
            // polygonal areas that have no stored geometry.
            Point2d? result = null;

            Geometry geometry = flaeche.GetGeometry();

            if (geometry != null)
            {
                return Acad2DotSpatial.ToPoint2d(geometry.Centroid);
            }
            else if (!flaeche.IstPolygonalflaeche.HasValue || !flaeche.IstPolygonalflaeche.Value)
            {
                return null;
            }
            else
            { 
                // Uses the given database so that the polyline comes from the drawing the area was
                // loaded from.
                Point2d[] vertices = flaeche.GetFlaechenVertices(db);

                if (vertices == null)
                {
                    result = null;
                }
                else
                {
                    result = GeometryHelper.BerechneSchwerpunkt(vertices);
                }
            }

            return result;
        }

        /// <summary>
        /// Prüft, ob ein zu übergebener Punkt innerhalb der
        /// Grenzen einer Fläche liegt.
        /// </summary>
        /// <param name="flaeche">Fläche</param>
        /// <param name="candidate">Zu prüfender Punkt</param>
        /// <returns><c>true</c>, wenn der Punkt innerhalb der
        /// Fläche liegt, ansonsten <c>false</c>.</returns>
        public static bool IsInside(this FlaecheDO flaeche, Point2d candidate)
        {
            // Reads the polyline from the active document's database, since no database is passed
            // here.
            Point2d[] vertices = flaeche.GetFlaechenVertices();
            return GeometryHelper.IsPointInsidePoly(vertices, candidate);
        }

        public static double? GetArea(this IFlaeche flaeche, Database db = null)
        {
            // Null when the area has no stored geometry; the database argument is not used.
            return flaeche.Geometry?.Area;
        }

        /// <summary>
        /// Returns the polyline's vertices with the first one repeated at the end, or null when
        /// there is no handle, no object or no polyline.
        /// </summary>
        public static Point2d[] GetFlaechenVertices(this IFlaeche flaeche, Database db = null)
        {
            if (!flaeche.Handle.HasValue)
            {
                return null;
            }

            long handle = flaeche.Handle.Value;

            // to ensure that we can load the entity,
            // we have to make sure that we use the db
            // that was used to load the Flaeche
            // (otherwise we will just get the entity from the
            // drawing that is currently open...)
            if (db == null)
            {
                db = Application.DocumentManager.MdiActiveDocument.Database;
            }

            TransactionManager transactionManager = db.TransactionManager;

            Point2d[] result = null;

            using (Transaction tr = transactionManager.StartTransaction())
            {
                Autodesk.AutoCAD.DatabaseServices.Handle acadHandle = new Autodesk.AutoCAD.DatabaseServices.Handle(handle);
                // Passing false does not create an id for an unknown handle; the lookup then throws,
                // which is caught here so that a missing object shows up as an invalid id.
                ObjectId objectId = ObjectId.Null;
                try
                {
                    objectId = db.GetObjectId(false, acadHandle, 0);
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex) when (ex.ErrorStatus == Autodesk.AutoCAD.Runtime.ErrorStatus.UnknownHandle)
                {
                }

                if (!objectId.IsValid)
                {
                    // not found --> nothing to do
                    tr.Commit();
                    return null;
                }

                DBObject dbo = tr.GetObject(objectId, OpenMode.ForRead);

                if (!(dbo is Polyline pline))
                {
                    // Returns without committing, so the read transaction is aborted when it is
                    // disposed; nothing was changed.
                    return null;
                }

                // include closing vertice
                int iVertices = pline.NumberOfVertices;
                // Example: a polyline with 4 vertices gives 5 points, and the last one equals the
                // first.
                result = new Point2d[iVertices + 1];
                for (int i = 0; i < iVertices; i++)
                {
                    Point3d point3D = pline.GetPoint3dAt(i);
                    result[i] = new Point2d(point3D.X, point3D.Y);
                }
                result[result.Length - 1] = result[0];

                tr.Commit();
            }

            return result;
        }
    }
}
