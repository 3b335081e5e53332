/*
 * Wraps an NTS MultiPoint as the engine's multipoint type and answers extent, emptiness and
 * cloning through GeometryUtils. Adding a point rebuilds the MultiPoint from the existing points
 * plus a clone of the new one.
 */
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    public class GeoApiMultipoint : EngineMultipoint, IGeoApiGeometry
    {
        private Extent m_extent;

        public MultiPoint InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get
            {
                // The extent is recomputed on every read, so the field only holds the most recent
                // answer.
                m_extent = GeometryUtils.GetGeometryExtent(InternalShape);
                return m_extent;
            }
        }

        public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(InternalShape);

        public override IEngineGeometry CreateClone()
        {
            return new GeoApiMultipoint{InternalShape = GeometryUtils.CreateClone(InternalShape)};
        }

        public override void AddPoint(IEnginePoint point)
        {
            var points = InternalShape.Geometries.Cast<Point>().ToList();
            // Only GeoApiPoint arguments are accepted; any other type fails the cast. The point is
            // cloned so this set does not share the caller's Point object.
            var toAdd = GeometryUtils.CreateClone(((GeoApiPoint) point).InternalShape);
            points.Add(toAdd);
            InternalShape = new MultiPoint(points.ToArray());
        }

        public Geometry Geometry => InternalShape;

        /// <summary>
        /// Does nothing; the NTS shape is not projected.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
