/*
 * Abstract factory declaring creation methods for engine geometries, from spatial references and
 * points through segments, paths, rings, polylines and polygons, plus a conversion of a distance
 * in meters into a given geometry's units. All creation logic lives in subclasses, and the static
 * Default slot holds one process-wide instance for callers that are not handed a factory.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry {
    
    public abstract class EngineGeometryFactory : IEngineGeometryFactory
    {
        /// <summary>
        /// Shared static slot; reading it before any code assigns it yields null.
        /// </summary>
        public static IEngineGeometryFactory Default { get; set; }

        public abstract IEngineSpatialReference CreateSpatialReference();

        public abstract IEnginePoint CreatePoint();

        public abstract IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference);

        public abstract IEngineMultipoint CreateMultipoint();

        public abstract IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape);

        public abstract IEnginePolyline CreatePolyline();

        public abstract IEngineSegment CreateSegment();

        public abstract IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end);

        public abstract IEnginePath CreatePath();

        public abstract IEnginePath CreateCompatiblePath(IEngineGeometry originalShape);

        public abstract IEngineRing CreateRing();

        public abstract IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points);

        public abstract IEnginePolygon CreatePolygon();


        public abstract double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry);
    }
}
