/*
 * Abstract segment geometry with endpoints, length, distance queries against an engine point or a
 * FortuneVector, point lookup at absolute or relative distance, splitting into two out segments,
 * and the IsLineSegment flag ThiessenLine uses to tell straight segments from others.
 */
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.CoreGeometry {
    public abstract class EngineSegment : EngineGeometry, IEngineSegment {
        public abstract double Length { get; }
   
        /// <summary>
        /// Endpoints here are settable, whereas paths and polylines expose theirs as getters only.
        /// </summary>
        public abstract IEnginePoint FromPoint { get; set; }
        
        public abstract IEnginePoint ToPoint { get; set; }

        public abstract double GetDistanceToPoint(FortuneVector point);

        public abstract double GetDistanceToPoint(IEnginePoint point);

        public abstract IEnginePoint CreateCompatiblePoint();

        public abstract IEnginePoint GetPointAtAbsoluteDistance(double distance);

        public abstract IEnginePoint GetPointAtRelativeDistance(double distance);

        public abstract bool IsLineSegment { get; }

        public abstract void SplitAtAbsoluteDistance(double distance, out IEngineSegment fromSegment,
            out IEngineSegment toSegment);
    }
}
