using System;

using Autodesk.AutoCAD.DatabaseServices;

using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.Auxiliary
{
    /// <summary>
    /// The thiessen db object reference keeper class.
    /// </summary>
    internal class ThiessenDbObjectReferenceKeeper
    {
        /// <summary>
        /// All ACAD database objects
        /// </summary>
        public static DBObjectCollection AllObjects = new DBObjectCollection();

        /// <summary>
        /// All state is static; the lazily created instance carries none of it, so every caller
        /// shares one set of collections.
        /// </summary>
        private static ThiessenDbObjectReferenceKeeper _instance = null;

        #region DBObject

        /// <summary>
        /// Vertices reference collection
        /// </summary>
        private static readonly DBObjectCollection Vertices = new DBObjectCollection();

        #endregion

        #region BulgeVertex

        /// <summary>
        /// Bulge vertices reference collection
        /// </summary>
        private static readonly BulgeVertexCollection BulgeVertices = new BulgeVertexCollection();

        #endregion

        /// <summary>
        /// Instances this object.
        /// </summary>
        /// <returns>An instance of this type</returns>
        public static ThiessenDbObjectReferenceKeeper Instance()
        {
            // Lazy creation with no lock; two threads calling at once can each build an instance.
            return _instance ?? (_instance = new ThiessenDbObjectReferenceKeeper());
        }

        /// <summary>
        /// Cleanup this object.
        /// </summary>
        public static void Cleanup()
        {
            // Only objects registered here or made by the NewPolyline, NewPolyline2D and NewRegion
            // factories are disposed; AllObjects is never emptied, so the same references stay
            // listed after Cleanup.
            foreach (DBObject dbObject in AllObjects)
            {
                // The null and IsDisposed checks let Cleanup run repeatedly, and skip objects
                // disposed elsewhere, without disposing any object twice.
                if (dbObject != null && !dbObject.IsDisposed)
                {
                    dbObject.Dispose();
                }
            }
            // Vertices from NewVertex are disposed in a second pass, after the AllObjects pass;
            // BulgeVertices receives no disposal here.
            foreach (DBObject vertex in Vertices)
            {
                if (vertex != null && !vertex.IsDisposed)
                {
                    vertex.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates a new vertex.
        /// </summary>
        /// <param name="p">The Point3d to process.</param>
        /// <returns>The new vertex.</returns>
        public static Vertex2d NewVertex(Autodesk.AutoCAD.Geometry.Point3d p)
        {
            // Bulge, start width, end width and tangent are all zero, giving a straight segment of
            // no width.
            Vertex2d v = new Vertex2d(p, 0, 0, 0, 0);
            Vertices.Add(v);
            return v;
        }

        /// <summary>
        /// Creates a new bulge vertex.
        /// </summary>
        /// <param name="p">The Point2d to process.</param>
        /// <returns>The new bulge vertex.</returns>
        public static BulgeVertex NewBulgeVertex(Autodesk.AutoCAD.Geometry.Point2d p)
        {
            // A bulge of zero makes the segment from this vertex a straight line.
            BulgeVertex bv = new BulgeVertex(p, 0);
            BulgeVertices.Add(bv);
            return bv;

        }

        /// <summary>
        /// Creates a new polyline.
        /// </summary>
        /// <returns>The new polyline.</returns>
        public static Polyline NewPolyline()
        {
            Polyline pl = new Polyline();
            AllObjects.Add(pl);
            return pl;
        }

        /// <summary>
        /// Creates a new polyline.
        /// </summary>
        /// <param name="i">The int to process.</param>
        /// <returns>The new polyline.</returns>
        public static Polyline NewPolyline(int i)
        {
            // The argument is handed unchanged to the Polyline constructor.
            Polyline pl = new Polyline(i);
            AllObjects.Add(pl);
            return pl;
        }

        /// <summary>
        /// Creates new polyline 2 d.
        /// </summary>
        /// <returns>The new polyline 2 d.</returns>
        public static Polyline2d NewPolyline2D()
        {
            Polyline2d pl = new Polyline2d();
            AllObjects.Add(pl);
            return pl;
        }

        /// <summary>
        /// Creates a new region.
        /// </summary>
        /// <returns>The new region.</returns>
        public static Region NewRegion()
        {
            Region pl = new Region();
            AllObjects.Add(pl);
            return pl;

        }

        /// <summary>
        /// Registers the given object.
        /// </summary>
        /// <param name="obj">The ACAD database object to register.</param>
        public static void Register(DBObject obj)
        {
            // Contains keeps the same reference from being listed twice; the factory methods add
            // with no such check.
            if (!AllObjects.Contains(obj))
            {
                AllObjects.Add(obj);
            }
        }
    }
}

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    #region CoreGeometry

    /// <summary>
    /// Interface for acad engine geometry.
    /// <para>Acad geometry contains the native AutoCAD specific entities.</para>
    /// </summary>
    interface IAcadEngineGeometry
    {
        /// <summary>
        /// This object as an AutoCAD AcadShape
        /// </summary>
        Autodesk.AutoCAD.Geometry.Entity2d AcadShape { get; }

    }

    #endregion
}
