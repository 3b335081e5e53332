/*
 * Finds and resolves crossings and overlaps among line segments. Each call builds a grid spatial
 * index, so a segment is compared only with segments whose extents may meet it.
 * ValidateSelfIntersections only checks and throws. TrimSmallIntersectionsAtEnds shortens segments
 * to drop short pieces cut off near an intersection. PlaceExtraPointAtSelfIntersection splits
 * segments at their crossings. Every index is built from the input list and is not updated as
 * segments change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Voronoi.Business.Construction;
using Voronoi.Business.Index;
using Voronoi.Domain;
using Voronoi.Domain.Lines;

namespace Voronoi.Business
{
    internal class VoronoiSegmentIntersectionOperator
    {
        /// <summary>
        /// Cell size for every spatial index this instance builds.
        /// </summary>
        private readonly double _spatialCellSize;

        public VoronoiSegmentIntersectionOperator(double spatialCellSize)
        {
            _spatialCellSize = spatialCellSize;
        }

        /// <summary>
        /// Checks each line segment against all others to see if there is more than one overlap. Raising 
        /// </summary>
        /// <exception cref="VoronoiInputDataException">
        ///    Thrown if when testing for valid self-intersection overlaps more than one self-intersection is
        ///    discovered
        /// </exception>
        /// <param name="segments">the collection of line segments to analyze</param>
        public void ValidateSelfIntersections(List<VoronoiSegment> segments)
        {
            // Every segment is tested against its index candidates, so each pair is examined from
            // both sides.
            var spatialIndex = BuildSegmentSpatialIndex(segments);
            for (var index = 0; index < segments.Count; ++index)
            {
                var segment = segments[index];
                var overlapping = spatialIndex.GetPotentiallyIntersectingGeometries(segment.Extent);

                foreach (var overlappingSegment in overlapping)
                {
                    if (!overlappingSegment.Equals(segment))
                    {
                        var intersection = segment.GetIntersection(overlappingSegment);
                        var splitSegments = segment.SplitByPointsOnSegment(intersection);
                        // Any intersection that splits this segment into two or more pieces
                        // rejects the whole input.
                        if (intersection != null && splitSegments.Length >= 2)
                        {
                            throw new VoronoiInputDataException(Properties.Resources.DATA_CONTAINS_OVERLAPS);
                        }
                    }
                }
            }
        }

        public List<VoronoiSegment> TrimSmallIntersectionsAtEnds(List<VoronoiSegment> segments, double smallLength, bool removeOverlaps = false)
        {
            // The index holds the untrimmed segments, so candidates keep their original extents
            // even after earlier passes shortened them.
            var spatialIndex = BuildSegmentSpatialIndex(segments);

            // Results replace entries at the same position in this copy, so output count and order
            // match the input.
            var trimmedSegments = new List<VoronoiSegment>(segments);

            for (int index = 0; index < segments.Count; index++)
            {
                VoronoiSegment segment = segments[index];
                var overlapping = spatialIndex.GetPotentiallyIntersectingGeometries(segment.Extent);
                foreach (var overlappingSegment in overlapping)
                {
                    // Comparing by GlobalId keeps a segment from being tested against itself.
                    if (overlappingSegment.GlobalId != segment.GlobalId)
                    {
                        // The local segment is reassigned after each candidate, so later
                        // candidates are tested against the already trimmed version.
                        var subSegments = TryIntersectKeepingBigSegmentsOnly(segment, overlappingSegment, smallLength);
                        if (subSegments.Length > 1)
                        {
                            //there was an overlap on segment
                            if (removeOverlaps)
                            {
                                //if we are removing overlaps, make sure we store the new trimmed segment for further operations
                                trimmedSegments[index] = segment = subSegments[0];
                            }
                            else
                            {
                                throw new VoronoiInputDataException(Properties.Resources.DATA_CONTAINS_OVERLAPS);
                            }
                        }
                        else if (subSegments.Length == 0)
                        {
                            // No piece is longer than smallLength, so the segment collapses to
                            // zero length at the intersection point.
                            var point = segment.GetIntersection(overlappingSegment);
                            trimmedSegments[index] = segment = segment.UpdatePoints(point, point);
                        }
                        else
                        {
                            // A single long piece remains: the short end piece is dropped and the
                            // long remainder is kept.
                            trimmedSegments[index] = segment = subSegments[0];
                        }
                    }
                }
            }

            return trimmedSegments;
        }

        private VoronoiSegment[] TryIntersectKeepingBigSegmentsOnly(VoronoiSegment currentSegment, VoronoiSegment potentialIntersection, double smallLength)
        {
            // Returns the current segment's pieces longer than smallLength. Example: with
            // smallLength 5, a 100-long segment cut 3 from its start gives pieces of 3 and 97, and
            // only the 97 piece is returned. A cut at 40 gives two long pieces, so the other
            // segment is examined.
            var intersection = currentSegment.GetIntersection(potentialIntersection);
            var segments = currentSegment.SplitByPointsOnSegment(intersection);
            if (intersection == null || segments.Length == 1)
            {
                return new[] {currentSegment};
            }
            var bigSplits = segments.Where(s => s.Length > smallLength).ToList();
            // Whether two long pieces are kept depends on how the other segment is cut.
            if (bigSplits.Count > 1)
            {
                var endSplit = potentialIntersection.SplitByPointsOnSegment(intersection).Where(s => s.Length > smallLength).ToList();

                // The other segment either has two long pieces or is left whole by the split, so
                // this side's long pieces are returned.
                if (endSplit.Count > 1 || (endSplit.Count == 1 && Math.Abs(potentialIntersection.Length - endSplit[0].Length) < double.Epsilon)) //verify the split has greater than just our circle cut
                {
                    return bigSplits.ToArray();
                }
                // The other segment has only short pieces, so this segment is returned unchanged.
                if (endSplit.Count == 0)
                {
                    //have to remove our circle all by itself
                    return new[] { currentSegment };
                }
                // The test is retried against the other segment's single long piece, which leaves
                // its short tail out.
                if (endSplit.Count == 1)
                {
                    //have to try it the other way
                    return TryIntersectKeepingBigSegmentsOnly(currentSegment, endSplit[0], smallLength);
                }
            }

            // Reached with zero or one long piece, or after no branch above matched.
            return bigSplits.ToArray();
        }

        public List<VoronoiSegment> PlaceExtraPointAtSelfIntersection(List<VoronoiSegment> segments)
        {
            // Each wrapper collects the points at which its segment will later be split, so index
            // queries and comparisons still see whole segments.
            List<MultipartVoronoiSegment> multipartSegments = segments.Select(s => new MultipartVoronoiSegment(s)).ToList();
            var spatialIndex = BuildSegmentSpatialIndex(multipartSegments);

            // Holds segments already processed as the main segment; a candidate found here was
            // already paired from its own side, so it is skipped.
            var splitPoints = new HashSet<MultipartVoronoiSegment>();
            for (var index = 0; index < multipartSegments.Count; index++)
            {
                var shared = multipartSegments[index];
                var overlapping = spatialIndex.GetPotentiallyIntersectingGeometries(shared.Extent);
                var segment = shared.Segment;
                foreach (var intersectingShared in overlapping)
                {
                    var intersectingSegment = intersectingShared.Segment;
                    if (!splitPoints.Contains(intersectingShared))
                    {
                        // The current segment joins the set only after its loop, so it can appear
                        // among its own candidates.
                        var intersection = segment.GetIntersection(intersectingSegment);

                        if (intersection != null)
                        {
                            var mainSegmentSegments = segment.SplitByPointsOnSegment(intersection);
                            var intersectingSegments = intersectingSegment.SplitByPointsOnSegment(intersection);

                            // A point is recorded for a side only if splitting that side there
                            // gives more than one piece.
                            if (mainSegmentSegments.Length > 1)
                            {
                                //Split
                                shared.AddIntersectionPoint(intersection);
                            }

                            if (intersectingSegments.Length > 1)
                            {
                                //split
                                intersectingShared.AddIntersectionPoint(intersection); //keep track of intersection points and split at end. 
                               //don't precreate 4 segments and accidentally include others
                            }
                        }
                    }
                }
                splitPoints.Add(shared);
            }
            var splitSegments = new List<VoronoiSegment>();
            foreach (var multipartSegment in multipartSegments)
            {
                // Output keeps input order, with each segment replaced by its pieces.
                splitSegments.AddRange(multipartSegment.ToSeparateSegments());
            }
            return splitSegments;
        }

        private class MultipartVoronoiSegment : IVoronoiExtentProvider
        {
            /// <summary>
            /// Being a set, it records a point reached from several partners only once, under
            /// VoronoiPoint equality.
            /// </summary>
            readonly HashSet<VoronoiPoint> _intersectionPoints = new HashSet<VoronoiPoint>();

            public VoronoiSegment Segment { get; }
            
            public MultipartVoronoiSegment(VoronoiSegment segment)
            {
                if (segment == null)
                {
                    throw new ArgumentNullException(nameof(segment));
                }
                Segment = segment;
            }

            public void AddIntersectionPoint(VoronoiPoint point)
            {
                _intersectionPoints.Add(point);
            }

            public IEnumerable<VoronoiSegment> ToSeparateSegments()
            {
                return Segment.SplitByPointsOnSegment(_intersectionPoints.ToArray());
            }

            /// <summary>
            /// Delegates to the wrapped segment so the wrapper can be stored in the spatial index.
            /// </summary>
            public VoronoiExtent Extent => Segment.Extent;
        }

        /// <summary>
        /// Generic so that both plain segments and wrappers can be indexed; every item is added
        /// before any query.
        /// </summary>
        private VoronoiSpatialIndex<T> BuildSegmentSpatialIndex<T>(List<T> segments) where T : IVoronoiExtentProvider
        {
            var spatialIndex = new VoronoiSpatialIndex<T>(_spatialCellSize);
            foreach (var segment in segments)
            {
                spatialIndex.AddGeometry(segment);
            }
            return spatialIndex;
        }
    }
}
