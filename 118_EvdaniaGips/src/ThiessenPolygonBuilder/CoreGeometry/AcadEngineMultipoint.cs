/*
 * Holds a set of 2D points in a Teigha Point2dCollection and exposes them through the engine
 * multipoint API used by the Thiessen diagram code. The extent is recomputed from the points on
 * every read. Cloning copies the points into a new collection and hands it to the Acad geometry
 * factory. AddPoint appends converted engine points, and a null collection marks the shape as
 * empty.
 */
using System.Linq;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;


namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEngineMultipoint : EngineMultipoint, IAcadEngineGeometry
    {
        /// <summary>
        /// Reused across reads: each ShapeExtent call overwrites and returns this same object, so a
        /// caller holding an earlier result sees later values.
        /// </summary>
        private Extent m_extent;

        public Point2dCollection InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get
            {
                if (InternalShape == null)
                {
                    return null;
                }

                if (m_extent == null)
                {
                    m_extent = new Extent();
                }

                // Start from inverted bounds so the first point sets both min and max; with an
                // empty collection they stay inverted (XMin = double.MaxValue, XMax =
                // double.MinValue).
                m_extent.XMax = double.MinValue;
                m_extent.XMin = double.MaxValue;

                m_extent.YMax = double.MinValue;
                m_extent.YMin = double.MaxValue;

                foreach (Point2d point in InternalShape)
                {
                    if (point.X > m_extent.XMax)
                    {
                        m_extent.XMax = point.X;
                    }
                    if (point.Y > m_extent.YMax)
                    {
                        m_extent.YMax = point.Y;
                    }

                    if (point.X < m_extent.XMin)
                    {
                        m_extent.XMin = point.X;
                    }
                    if (point.Y < m_extent.YMin)
                    {
                        m_extent.YMin = point.Y;
                    }
                }

                return m_extent;
            }
        }

        /// <summary>
        /// Only a null collection counts as empty; an allocated collection with no points does not.
        /// </summary>
        public override bool IsEmpty => InternalShape == null;

        public override IEngineGeometry CreateClone()
        {
            Point2dCollection copy = null;
            if (InternalShape != null)
            {
                copy = new Point2dCollection();
                foreach (Point2d p in InternalShape)
                {
                    copy.Add(p);
                }
            }
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(copy);
        }

        /// <summary>
        /// Requires InternalShape to be set, since the converted point is added straight to it.
        /// </summary>
        public override void AddPoint(IEnginePoint point)
        {
            Point2d point1 = new Point2d(point.X, point.Y);
            InternalShape.Add(point1);
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {

        }

        #region from IAcadEngineGeometry

        public Teigha.Geometry.Entity2d AcadShape { get; private set; }

        #endregion
    }
}
