/*
 * Decides whether a new Thiessen line overlaps or crosses an existing one within Tolerance. When
 * both lines consist only of straight segments, segments are compared pairwise using endpoint and
 * point-to-segment distances, and every pair writes into one shared LineRelationship, so a flag
 * set by any pair stays set; two single-segment lines compare only their first segments. Otherwise
 * the new polyline is buffered by a quarter of Tolerance and the geometry engine's overlap and
 * crossing tests decide. The new line's straightness comes from the supplied LineProperties, the
 * existing line's from its stored flags.
 */
using System;
using System.Linq;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Definition {
    public class ThiessenLineRelationshipChecker : IThiessenLineRelationshipChecker {
        /// <summary>
        /// Scratch lines reused by every segment comparison on this instance; they are created on
        /// first use and re-initialized per comparison, so concurrent calls on one checker would
        /// share them.
        /// </summary>
        private GeometryLine m_existingLine;

        private GeometryLine m_newLine;

        /// <summary>
        /// Distance within which points count as coincident or as lying on a segment; it also sets
        /// the buffer width.
        /// </summary>
        public double Tolerance {
            get; set;
        }

        public ILineRelationship GetPolylineRelationship(IThiessenLine newThiessenLine, IThiessenLine existingThiessenLine, ILineProperties lineProperties) {
            var existingPolyline = existingThiessenLine.Polyline;

            var newPolyline = newThiessenLine.Polyline;
            if (lineProperties.ContainsLinesOnly && existingThiessenLine.ContainLinesOnly) {
                var lineRelationship = new LineRelationship();
                bool isNewShapeSingleSegment = lineProperties.IsSingleLineSegment;
                // Both lines are a single straight segment, so the first segment of each is all
                // there is to compare.
                if (existingThiessenLine.IsSingleSegmentLine && isNewShapeSingleSegment) {
                    CheckLineSegmentRelationship(newPolyline.ToSegments().First(), existingPolyline.ToSegments().First(), lineRelationship);
                } else {
                    // Every pair is checked even after a flag is set, since each comparison
                    // returns early only from its own pair.
                    foreach (var newSegment in newPolyline.ToSegments()) {
                        foreach (var existingSegment in existingPolyline.ToSegments()) {
                            CheckLineSegmentRelationship(newSegment, existingSegment, lineRelationship);
                        }
                    }
                }
                return lineRelationship;
            }
            return GetComplexPolylineRelationship(newPolyline, existingPolyline);
        }

        private ILineRelationship GetComplexPolylineRelationship(IEnginePolyline newPolyline, IEnginePolyline existingPolyline) {
            var interference = new LineRelationship();
            // The buffer width is a quarter of Tolerance, for example 0.025 for a tolerance of
            // 0.1.
            var newPolylineBuffer = newPolyline.Buffer(Tolerance / 4);
            // No contact at all leaves both flags false.
            if (!newPolylineBuffer.IsAnyhowIntersecting(existingPolyline)) {
                return interference;
            }
            // Overlap takes precedence: when it holds the crossing test is skipped and Cross stays
            // false.
            if (newPolylineBuffer.IsStrongOverlapping(existingPolyline)) {
                interference.Overlap = true;
                return interference;
            }
            interference.Cross = newPolyline.IsCrossingPolyline(existingPolyline);
            return interference;
        }

        /// <summary>
        /// Classifies two straight segments by their endpoints: Overlap when they share collinear
        /// length within Tolerance, Cross when one ends on the other or they properly intersect,
        /// and no flag is ever cleared. Names are positional: dist12 joins line1's start to line2's
        /// end, dist21 line1's end to line2's start, and dist11 and dist22 follow the same scheme.
        /// </summary>
        private void CheckLineSegmentRelationship(IEngineSegment line1, IEngineSegment line2, ILineRelationship lineRelationship) {
            double segment1Length = ThiessenConstructionUtilties.Distance(line1.FromPoint, line1.ToPoint);
            double segment2Length = ThiessenConstructionUtilties.Distance(line2.FromPoint, line2.ToPoint);
            double dist12 = ThiessenConstructionUtilties.Distance(line1.FromPoint, line2.ToPoint);
            double dist21 = ThiessenConstructionUtilties.Distance(line1.ToPoint, line2.FromPoint);

            // Exactly one start-to-end pair coincides, as with segments meeting head to tail. They
            // overlap when the gap between the far endpoints equals the length difference: line1
            // (0,0)-(4,0) and line2 (3,0)-(0,0) give lengths 4 and 3, dist12 0 and dist21 1, so |1
            // - 1| = 0 sets Overlap; with line2 starting at (-3,0) the gap is 7 and the test
            // fails.
            if (((dist12 < Tolerance) && (dist21 >= Tolerance)) || ((dist12 >= Tolerance) && (dist21 < Tolerance))) {
                if (Math.Abs(Math.Abs(segment1Length - segment2Length) - Math.Max(dist21, dist12)) < Tolerance) {
                    lineRelationship.Overlap = true;
                    return;
                }
            } else {
                // Reached when both or neither start-to-end pairs coincide; the same length test
                // is now applied to like endpoints, start to start and end to end, for segments
                // running the same way.
                double dist11 = ThiessenConstructionUtilties.Distance(line1.FromPoint, line2.FromPoint);
                double dist22 = ThiessenConstructionUtilties.Distance(line1.ToPoint, line2.ToPoint);
                if (((dist11 < Tolerance) && (dist22 >= Tolerance)) || ((dist11 >= Tolerance) && (dist22 < Tolerance))) {
                    if (Math.Abs(Math.Abs(segment1Length - segment2Length) - Math.Max(dist22, dist11)) < Tolerance) {
                        lineRelationship.Overlap = true;
                        return;
                    }
                } else {
                    // Both like pairs or both opposite pairs coincide, so the segments match
                    // within Tolerance in the same or reverse direction.
                    if (((dist11 < Tolerance) && (dist22 < Tolerance)) || ((dist12 < Tolerance) && (dist21 < Tolerance))) {
                        lineRelationship.Overlap = true;
                        return;
                    }
                    // Distances from each endpoint to the other segment: the Segment2 values
                    // measure line1's ends against line2, the Segment1 values measure line2's ends
                    // against line1.
                    double dist12Segment2 = line2.GetDistanceToPoint(line1.FromPoint);
                    double dist21Segment2 = line2.GetDistanceToPoint(line1.ToPoint);
                    double dist12Segment1 = line1.GetDistanceToPoint(line2.FromPoint);
                    double dist21Segment1 = line1.GetDistanceToPoint(line2.ToPoint);
                    
                    // Overlap when both endpoints of one segment lie on the other, or when one
                    // endpoint of each lies on the other and those two endpoints are more than
                    // Tolerance apart, which tells a shared stretch from a mere touch. Line1
                    // (0,0)-(4,0) and line2 (2,0)-(6,0) match the fourth clause: line1's end lies
                    // on line2, line2's start lies on line1, and the two are 2 apart.
                    if ((dist12Segment2 < Tolerance && dist21Segment2 < Tolerance) ||
                        (dist12Segment1 < Tolerance && dist21Segment1 < Tolerance) ||
                        (dist12Segment2 < Tolerance && dist12Segment1 < Tolerance && ThiessenConstructionUtilties.Distance(line1.FromPoint, line2.FromPoint) > Tolerance) ||
                        (dist21Segment2 < Tolerance && dist12Segment1 < Tolerance && ThiessenConstructionUtilties.Distance(line1.ToPoint, line2.FromPoint) > Tolerance) ||
                        (dist12Segment2 < Tolerance && dist21Segment1 < Tolerance && ThiessenConstructionUtilties.Distance(line1.FromPoint, line2.ToPoint) > Tolerance) ||
                        (dist21Segment2 < Tolerance && dist21Segment1 < Tolerance && ThiessenConstructionUtilties.Distance(line1.ToPoint, line2.ToPoint) > Tolerance)) {
                            lineRelationship.Overlap = true;
                            return;
                        }
                    // An endpoint lying on the other segment without overlap counts as a crossing,
                    // so a T-junction where one segment ends on the other's interior sets Cross.
                    if (dist12Segment2 < Tolerance || dist21Segment2 < Tolerance || 
                        dist12Segment1 < Tolerance || dist21Segment1 < Tolerance) {
                        lineRelationship.Cross = true;
                        return;
                    }
                    // Created lazily and kept in fields so repeated comparisons reuse the same two
                    // objects.
                    if (m_existingLine == null) {
                        m_existingLine = new GeometryLine();
                    }
                    if (m_newLine == null) {
                        m_newLine = new GeometryLine();
                    }
                    m_existingLine.Initialize(line2.FromPoint, line2.ToPoint);
                    m_newLine.Initialize(line1.FromPoint, line1.ToPoint);
                    // Cross requires both SeparatesTwoPoints tests to pass, each segment's line
                    // tested against the other segment's endpoints; the OR keeps a Cross already
                    // set by an earlier pair.
                    lineRelationship.Cross = lineRelationship.Cross || (m_existingLine.SeparatesTwoPoints(line1.FromPoint, line1.ToPoint)
                                                                        && m_newLine.SeparatesTwoPoints(line2.FromPoint, line2.ToPoint));
                }
            }
        }
    }
}
