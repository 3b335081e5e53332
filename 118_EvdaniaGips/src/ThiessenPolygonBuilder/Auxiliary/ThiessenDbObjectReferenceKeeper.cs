using System;
using Thiessen.Core.Exceptions;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.Auxiliary
{
    /// <summary>
    /// Keine Beschreibung, siehe Thiessen-Klasse *DxfObjectRegerenceKeeper*
    /// </summary>
    internal class ThiessenDbObjectReferenceKeeper
    {
        /// <summary>
        /// Every registered drawing object lives here until Cleanup; nothing is removed, so the
        /// list grows across runs.
        /// </summary>
        public static DBObjectCollection AllObjects = new DBObjectCollection();

        public static ThiessenDbObjectReferenceKeeper Instance()
        {
            return _instance ?? (_instance = new ThiessenDbObjectReferenceKeeper());
        }

        /// <summary>
        /// Disposes collected objects but clears neither list, so later runs see the disposed
        /// objects still listed, which the IsDisposed check skips.
        /// </summary>
        public static void Cleanup()
        {
            foreach (DBObject item in AllObjects)
                if (item != null && !item.IsDisposed)
                item.Dispose();
            foreach (DBObject item in Vertices)
                if (item != null && !item.IsDisposed)
                item.Dispose();
        }

        /// <summary>
        /// Erzeugt ein neues Vertex. Das Vertex wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.Vertex2d NewVertex(Point3d p)
        {
            Teigha.DatabaseServices.Vertex2d vertex = new Teigha.DatabaseServices.Vertex2d(p, 0, 0, 0, 0);
            Vertices.Add(vertex);
            return vertex;
        }

        /// <summary>
        /// Erzeugt ein neues Vertex. Das Vertex wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.BulgeVertex NewBulgeVertex(Teigha.Geometry.Point2d p)
        {
            // Bulge vertices are stored but Cleanup never disposes them.
            Teigha.DatabaseServices.BulgeVertex bulgeVertex = new Teigha.DatabaseServices.BulgeVertex(p, 0);
            BulgeVertices.Add(bulgeVertex);
            return bulgeVertex;
        }

        /// <summary>
        /// Erzeugt eine neue Polyline. Die Polyline wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.Polyline NewPolyline()
        {
            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline();
            AllObjects.Add(polyline);
            return polyline;
        }

        /// <summary>
        /// Erzeugt eine neue Polyline. Die Polyline wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.Polyline NewPolyline(int i)
        {
            Teigha.DatabaseServices.Polyline polyline = new Teigha.DatabaseServices.Polyline(i);
            AllObjects.Add(polyline);
            return polyline;
        }

        /// <summary>
        /// Erzeugt ein neues Polyline2d. Das Polyline2d wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.Polyline2d NewPolyline2D()
        {
            Teigha.DatabaseServices.Polyline2d polyline2d = new Teigha.DatabaseServices.Polyline2d();
            AllObjects.Add(polyline2d);
            return polyline2d;
        }

        /// <summary>
        /// Erzeugt eine neue Region. Die Region wird intern vorgehalten.
        /// </summary>
        public static Teigha.DatabaseServices.Region NewRegion()
        {
            Teigha.DatabaseServices.Region region = new Teigha.DatabaseServices.Region();
            AllObjects.Add(region);
            return region;
        }

        public static void Register(DBObject obj)
        {
            // Contains check keeps an object from being registered twice.
            if (!AllObjects.Contains(obj))
                AllObjects.Add(obj);
        }

        #region Properties and Public Member data (2) 
        private static ThiessenDbObjectReferenceKeeper _instance = null;
        private static readonly DBObjectCollection Vertices = new DBObjectCollection();
        private static readonly BulgeVertexCollection BulgeVertices = new BulgeVertexCollection();
        #endregion Properties and Public Member data 
    }
}
