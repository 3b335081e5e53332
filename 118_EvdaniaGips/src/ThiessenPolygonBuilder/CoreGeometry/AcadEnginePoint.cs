using System;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    /// <summary>
    /// Wrapper class made to encapsulate an acad <see cref="Point2d">2d point</see>.
    /// This class will implement all of the methods outlined in <see cref="IEnginePoint"/> using
    /// the Acad specific point.
    /// </summary>
    public class AcadEnginePoint : EnginePoint
    {
        public Point2d InternalShape { get; set; }

        /// <summary>
        /// Does nothing; the underlying shape is not projected.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }

        private Extent m_extent;
        /// <summary>
        /// Returns an extent whose minimum and maximum values are both set to the coordinates of the point
        /// </summary>
        public override Extent ShapeExtent
        {
            get
            {
                // The extent object is reused and overwritten on every read, so a reference held
                // by a caller changes along with the point.
                if (m_extent == null)
                {
                    m_extent = new Extent();
                }
                m_extent.XMax = InternalShape.X;
                m_extent.XMin = InternalShape.X;
                m_extent.YMax = InternalShape.Y;
                m_extent.YMin = InternalShape.Y;
                return m_extent;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return false;
            }
        }

        public override IEngineGeometry CreateClone()
        {
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(new Point2d(InternalShape.X, InternalShape.Y));
        }

        /// <summary>
        /// Retrieves the X of the internal point
        /// </summary>
        public override double X
        {
            get { return InternalShape.X; }
        }

        /// <summary>
        /// Retrieves the Y of the internal point
        /// </summary>
        public override double Y {
            get { return InternalShape.Y; }
        }

        /// <summary>
        /// Compares the points. Interchangeable with Points from thiessen.dll
        /// </summary>
        /// <param name="obj">Other shape</param>
        /// <returns>True if they are the same Type and have the same coordinates</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is IEnginePoint))
            {
                return false;
            }

            IEnginePoint other = (IEnginePoint) obj;

            // Any IEnginePoint with exactly equal coordinates counts as equal, whatever its
            // concrete type; there is no tolerance.
            return X.Equals(other.X) && Y.Equals(other.Y);
        }

        /// <summary>
        /// The hash code for the engine point
        /// </summary>
        /// <returns>The hashcode</returns>
        public override int GetHashCode()
        {
            // Uses the same X and Y as Equals, so equal points hash alike; a point and its mirror
            // (x, y) and (y, x) also hash alike.
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        public override string ToString()
        {
            return "X: " + X + " Y: " + Y;
        }
    }
}
