/*
 * Abstract path geometry: subclasses supply endpoints, length, indexed segment access, editing by
 * adding, inserting or replacing segments or joining another path at either end, reversal, point
 * listing and generalization by a tolerance.
 */
using System.Collections.Generic;

namespace Thiessen.CoreGeometry {
    public abstract class EnginePath : EngineGeometry, IEnginePath {
        public abstract IEnginePoint FromPoint { get; }

        public abstract IEnginePoint ToPoint { get; }
        
        public abstract double Length { get; }
        
        public abstract void ReverseOrientation();

        public abstract void AddSegment(IEngineSegment segment);
        
        public abstract void InsertSegment(int beforeIndex, IEngineSegment segment);

        public abstract void AppendPathToBeginning(IEnginePath otherPath);
        
        public abstract void AppendPathToEnd(IEnginePath otherPath);

        public abstract int SegmentCount { get; }
        
        public abstract IEngineSegment GetSegment(int index);

        public abstract IEnumerable<IEnginePoint> ToPoints();

        public abstract void Generalize(double tolerance);

        /// <summary>
        /// The params array lets callers pass the new segments inline or as one array, including
        /// none.
        /// </summary>
        public abstract void ReplaceSegments(int segmentIndex, int segmentsToRemoveCount, params IEngineSegment[] newSegments);
    }
}
