namespace Thiessen.Construction.Components {
    /// <summary>
    /// Segment registry for strict Thiessen (Independent) modelling which validates if the 
    /// segments meet strict modelling assumptions on their registering as segment
    /// </summary>
    public class StrictThiessenSegmentAdapter : ThiessenSegmentAdapter {

        /// <summary>
        /// Creates a new StrictThiessenSegmentAdapter with input tolerance 
        /// </summary>
        /// <param name="tolerance">Tolerance for finding a point and point distance</param>
        public StrictThiessenSegmentAdapter(double tolerance) : base(tolerance) {
        }

        /// <summary>
        /// Adds a new segment to the registry.
        /// Only segments intersecting the boundary polygon are accepted; they are
        /// split by the boundary and registered.
        /// </summary>
        /// <param name="newSegment">The segment to add</param>
        /// <returns>true if the segment was registered</returns>
        public override bool AddSegment(IThiessenSegment newSegment) {
            if (newSegment == null) {
                return false;
            }

            bool intersectsBoundaryPolygon = IntersectsBoundaryPolygon(newSegment);
            // Segments that miss the boundary are rejected outright, unlike the
            // possibly-participating adapter which sets them aside.
            if (!intersectsBoundaryPolygon) {
                return false;
            }

            return Engine.SplitByBoundaryAndRegister(newSegment);
        }

        /// <summary>
        /// Nothing is deferred in strict mode, so the registry is returned as it stands.
        /// </summary>
        protected override IThiessenSegmentRegistry MakeSegments() {
            return m_segmentRegistry;
        }
    }
}
