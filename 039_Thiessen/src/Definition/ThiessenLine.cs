/*
 * Wraps an input polyline as a Thiessen line tagged with a parent id and answers the questions
 * construction asks about it: emptiness, whether all segments are straight, whether it is one
 * segment, whether it touches a boundary and whether it matches another line's shape. The
 * two-argument constructor computes the straight-only and single-segment flags once and stores
 * them, while AnalyzeSimpleProperties recomputes the same facts into a fresh LineProperties on
 * each call. The relationship checker reads the stored flags of an existing line and the
 * LineProperties of a new one. Most members forward to the wrapped polyline and so throw
 * NullReferenceException when Polyline is null.
 */
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;

namespace Thiessen.Definition {
    public class ThiessenLine : IThiessenLine {
        /// <summary>
        /// Leaves Polyline null and both flags false; assigning Polyline afterwards does not
        /// compute the flags.
        /// </summary>
        public ThiessenLine() {

        }

        public ThiessenLine(IEnginePolyline polyline, string parentID) {
            ParentID = parentID;
            Polyline = polyline;
            InitializePolylineDependentParameters();
        }

        /// <summary>
        /// Null or empty polylines keep both flags false. A line counts as single-segment only when
        /// it is also straight-only, so a polyline holding one curved segment gets false for both.
        /// </summary>
        private void InitializePolylineDependentParameters() {
            if (Polyline == null || IsEmpty) {
                return;
            }
            ContainLinesOnly = ContainsStraightLinesOnly();
            IsSingleSegmentLine = ContainLinesOnly && ConsistsOfSingleSegment();
        }

        public string ParentID { get; set; }
        public IEnginePolyline Polyline { get; set; }
        public bool IsSingleSegmentLine { get; set; }
        public bool ContainLinesOnly { get; set; }
        
        public Extent ThiessenExtent {
            get {
                return Polyline.ShapeExtent;
            }
        }

        public bool IsEmpty {
            get {
                return Polyline.IsEmpty;
            }
        }

        /// <summary>
        /// Defaults describe an empty line as straight-only, not single-segment and in scope;
        /// IsWithinCalculationScope stays true in every case.
        /// </summary>
        public ILineProperties AnalyzeSimpleProperties() {
            var simpleProperties = new LineProperties {
                ContainsLinesOnly = true,
                IsSingleLineSegment = false,
                IsWithinCalculationScope = true
            };
            if (IsEmpty) {
                return simpleProperties;
            }

            simpleProperties.ContainsLinesOnly = ContainsStraightLinesOnly();
            simpleProperties.IsSingleLineSegment = simpleProperties.ContainsLinesOnly && ConsistsOfSingleSegment();
            return simpleProperties;
        }

        /// <summary>
        /// An empty boundary counts as intersecting; otherwise one hit on any ring is enough.
        /// </summary>
        public bool IsIntersectingBoundary(IThiessenBoundary boundary) {
            if (boundary.IsEmpty) {
                return true;
            }
            return boundary.Any(IsIntersectingBoundaryRing);
        }

        public SimplifiedPolyline ToSimplifiedPolyline() {
            return Polyline.ConvertToSimplifiedPolyline();
        }

        private bool ConsistsOfSingleSegment() {
            return Polyline.IsConsistingOfSingleSegment;
        }

        /// <summary>
        /// All returns true for a polyline that yields no segments.
        /// </summary>
        private bool ContainsStraightLinesOnly() {
            return Polyline.ToSegments().All(s => s.IsLineSegment);
        }

        /// <summary>
        /// Each segment is tested as the straight chord between its two endpoints, whatever its
        /// real shape, and the search stops at the first segment that intersects.
        /// </summary>
        private bool IsIntersectingBoundaryRing(IThiessenRing boundingPolygon) {
            return Polyline.ToSegments().Any(segment => boundingPolygon.IntersectsLine(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y));
        }

        public bool IsShapeEqualsTo(IThiessenLine otherLine) {
            var otherPolyline = otherLine.Polyline;
            return Polyline.IsEqualToPolyline(otherPolyline);
        }

        /// <summary>
        /// Changes the wrapped polyline in place; the stored segment flags are not recomputed
        /// afterwards.
        /// </summary>
        public void SplitAtPointIfRequired(IEnginePoint point, double tolerance) {
            Polyline.SplitAtPointIfRequired(point, tolerance);
        }
    }
}
