/*
 * Wraps an AutoCAD Point2d as the engine's point type. Coordinates come straight from the wrapped
 * point, the extent collapses to that single location, and clones are built through the shared
 * Acad factory. Equality compares exact X and Y values against any IEnginePoint.
 */
using System;

using Autodesk.AutoCAD;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Diagrams;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePoint : EnginePoint
    {
        #region Properties

        /// <summary>
        /// Created on the first ShapeExtent read and reused after that.
        /// </summary>
        private Extent m_extent = null;

        public Point2d InternalShape { get; set; }

        #endregion
        #region IEngineShape



        public override void Project(IEngineSpatialReference spatialReference)
        {

		}

   

        public override Extent ShapeExtent
        {
            get
            {
                // For performance reasons don't create one each time, reuse it
                if (m_extent == null)
                    m_extent = new Extent();
                // Each read overwrites the same cached instance. A point at (3,5) gives
                // XMin=XMax=3 and YMin=YMax=5, and an extent returned earlier changes along with
                // it.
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
            // Goes through AcadDefault, so Default must hold an AcadEngineGeometryFactory.
            var point = new Point2d(InternalShape.X, InternalShape.Y);
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(point);
        }

        #endregion

        #region IEnginePoint

        public override double X
        {
            get
            {
                return InternalShape.X;
            }
        }

        public override double Y
        {
            get
            {
                return InternalShape.Y;
            }
        }

        #endregion
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is IEnginePoint)) return false;
            var cmp = (IEnginePoint) obj;

            // Exact double comparison with no tolerance. The XOR hash gives (1,2) and (2,1) the
            // same value.
            if (X.Equals(cmp.X)) return Y.Equals(cmp.Y);
            return false;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode()^Y.GetHashCode();
        }
        public override string ToString()
        {
            return "X: "+X.ToString()+ " Y: "+ Y.ToString();
        }
    }
}
