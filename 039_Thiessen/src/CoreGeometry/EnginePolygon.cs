/*
 * Abstract polygon geometry declaring what subclasses implement: area, containment and
 * intersection tests, clipping, intersection with segments, polygons or an extent, ring assembly,
 * access to exterior and interior rings, simplification and closure checks. The relationship
 * checker in this document calls IsAnyhowIntersecting and IsStrongOverlapping on polygons produced
 * by buffering a polyline.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen.CoreGeometry {
    public abstract class EnginePolygon : EngineGeometry, IEnginePolygon {
        public abstract bool IsAnyhowIntersecting(IEngineGeometry geometry);

        public abstract double Area { get; }

        public abstract bool Contains(IEngineGeometry geometry);

        public abstract void AddRing(IEngineRing ring);

        public abstract void AppendPolygon(IEnginePolygon otherPolygon);

        /// <summary>
        /// The result type follows the argument: intersecting with a segment yields a polyline,
        /// while the polygon and extent overloads yield a polygon.
        /// </summary>
        public abstract IEnginePolyline Intersect(IEngineSegment segment);

        public abstract IEnginePolygon Intersect(IEnginePolygon polygon);

        public abstract void ClipBy(IEnginePolygon polygon);

        public abstract IEnumerable<IEngineRing> GetExteriorRings();

        public abstract IEnumerable<IEngineRing> GetInteriorRings(IEngineRing exteriorRing);
        
        public abstract IEnginePolygon Intersect(Extent envelope);

        public abstract void Simplify();

        public abstract bool IsClosed { get; }

        public abstract bool HasExteriorRings { get; }

        public abstract bool IsStrongOverlapping(IEnginePolyline polyline);

    }
}
