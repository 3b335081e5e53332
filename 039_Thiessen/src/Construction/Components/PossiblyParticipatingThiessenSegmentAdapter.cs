using System;
using System.Collections.Generic;

using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components {

    /// <summary>
    /// Segment registry which validates the segments meet (possibly) participating 
    /// rules on adding a segment to the registry
    /// </summary>
    public class PossiblyParticipatingThiessenSegmentAdapter : ThiessenSegmentAdapter {
        private readonly IList<IThiessenSegment> m_externalSegments = new List<IThiessenSegment>();

        /// <summary>
        /// Creates a new PossiblyParticipatingThiessenSegmentAdapter 
        /// </summary>
        /// <param name="tolerance">Tolerance for constructing </param>
        public PossiblyParticipatingThiessenSegmentAdapter(double tolerance) : base(tolerance) {
        }

        /// <summary>
        /// Adds a segment to the registry.
        /// Segments intersecting the boundary polygon are registered at once.
        /// Other segments are kept aside and registered when the segments are made,
        /// but only if they are close enough to the boundary to take part in the polygons.
        /// </summary>
        /// <param name="newSegment">The segment to add</param>
        /// <returns>false if the segment is null, otherwise true</returns>
        public override bool AddSegment(IThiessenSegment newSegment) {
            return AddSegment(newSegment, false);
        }

        /// <summary>
        /// internalCall is true for segments set aside earlier and now accepted, so they skip the
        /// intersection test and are registered at once.
        /// </summary>
        private bool AddSegment(IThiessenSegment newSegment, bool internalCall) {
            if (newSegment == null) {
                return false;
            }

            bool lineCouldArelyParticipateInPolygons = internalCall || IntersectsBoundaryPolygon(newSegment);

            if (!lineCouldArelyParticipateInPolygons) {
                m_externalSegments.Add(newSegment);
            }
            else {
                CloneAndRegisterSegment(newSegment);
            }
            return true;
        }

        /// <summary>
        /// Set-aside segments are only judged here, after all boundary-intersecting segments are
        /// registered, because the closeness test compares against edges those segments already
        /// filled.
        /// </summary>
        protected override IThiessenSegmentRegistry MakeSegments() {

            foreach (IThiessenSegment currentSegment in m_externalSegments) {
                if (IsLineCloseEnoughToBoundaryForParticipation(currentSegment)) {
                    AddSegment(currentSegment, true);
                }
            }

            // Cleared so a second call does not re-register the same segments.
            m_externalSegments.Clear();
            return m_segmentRegistry;
        }

        /// <summary>
        /// True when some boundary edge could have this segment closer than anything recorded so
        /// far.
        /// </summary>
        private bool IsLineCloseEnoughToBoundaryForParticipation(IThiessenSegment externalSegment) {
            foreach (IThiessenRing currentRing in Boundary) {
                FortuneVector centroid = currentRing.Centroid;
                double centroidDistance = externalSegment.GetDistanceToPoint(centroid);

                double height = currentRing.Height;
                double width = currentRing.Width;
                // Half the ring's bounding-box diagonal; e.g. width 6 and height 8 give radius 5.
                double circumscribedCircleRadius = Math.Sqrt(width * width + height * height) / 2.0;

                // Lower bound on the distance from the segment to any point of the ring, never
                // below zero; e.g. centroid distance 12 and radius 5 give 7.
                double closestPointToBoundary = Math.Max(0, centroidDistance - circumscribedCircleRadius);

                foreach (IThiessenPolygonEdge edge in currentRing.Lines) {
                    // Only distanced edges hold recorded distances; other edge types are skipped.
                    if (!(edge is DistancedPolygonEdge cachedEdge)) {
                        continue;
                    }

                    if (cachedEdge.NoChanceReachingEdge(closestPointToBoundary)) {
                        continue;
                    }

                    if (cachedEdge.IsCloserThanPrevious(externalSegment)) {
                        return true;
                    }
                }
            }

            return false;
        }





    }
}
