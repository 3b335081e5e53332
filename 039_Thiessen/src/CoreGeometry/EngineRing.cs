/*
 * Abstract ring geometry: subclasses implement segment listing and replacement, indexed segment
 * access, point listing, distance from a point with the distance along the ring returned through
 * an out parameter, empty cloning, reversal, an exterior flag and edge addition from a path.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry {
    public abstract class EngineRing : EngineGeometry, IEngineRing {
        public abstract IEnumerable<IEngineSegment> ToSegments();

        public abstract void ReplaceSegment(int segmentIndex, params IEngineSegment[] newSegments);

        public abstract double GetDistanceFromPoint(IEnginePoint point, out double distanceAlongRing);

        public abstract int SegmentCount { get; }
        
        public abstract IEngineSegment GetSegment(int index);

        public abstract IEngineRing CloneEmpty();

        public abstract void ReverseOrientation();

        public abstract bool IsExterior { get; }

        public abstract void AddEdge(IEnginePath path);

        public abstract IEnumerable<IEnginePoint> ToPoints();
    }
}
