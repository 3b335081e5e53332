using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Voronoi.Domain;
using Voronoi.Domain.Lines;

namespace Voronoi.Business
{
    /// <summary>
    /// Segments handed to the engine, with the centre and scale they were moved by, like
    /// VoronoiPoints for points.
    /// </summary>
    public class VoronoiSegments : IEnumerable<VoronoiSegment>
    {
        public VoronoiPoint RelativeCenter { get; }
        public double ScaleOfOriginal { get; }
        public bool OriginalDataHadOverlaps { get; set; }

        private List<VoronoiSegment> _segments = new List<VoronoiSegment>();

        public VoronoiSegments() : this(new VoronoiPoint(0, 0)) { }

        public VoronoiSegments(VoronoiPoint relativeCenter, double scaleOfOriginal = 1)
        {
            RelativeCenter = relativeCenter;
            ScaleOfOriginal = scaleOfOriginal;
        }

        public void Add(params VoronoiSegment[] segments)
        {
            _segments.AddRange(segments);
        }

        public IEnumerator<VoronoiSegment> GetEnumerator() => _segments.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void SnapToSpatialReferenceCell(double cellSize)
        {
            if (cellSize <= System.Double.Epsilon)
            {
                throw new System.ArgumentOutOfRangeException("cellSize");
            }
            _segments = _segments.Select(s => s.UpdatePoints(s.Start.SnapToSpatialReferenceCell(cellSize),
                                                             s.End.SnapToSpatialReferenceCell(cellSize))).ToList();
        }

        public void PlaceExtraPointAtSelfIntersection()
        {
            _segments = Operator().PlaceExtraPointAtSelfIntersection(_segments);
        }

        /// <summary>
        /// Ends closer than one scaled unit to an earlier end are moved onto it, so touching
        /// segments share their end points; segments that became points are dropped.
        /// </summary>
        public void EnforcePointTopology()
        {
            var ends = new List<VoronoiPoint>();
            VoronoiPoint Shared(VoronoiPoint point)
            {
                var existing = ends.FirstOrDefault(e => e.DistanceTo(point) < VoronoiGeometry.SCALED_EPSILON);
                if (existing != null)
                {
                    return existing;
                }
                ends.Add(point);
                return point;
            }
            _segments = _segments.Select(s => s.UpdatePoints(Shared(s.Start), Shared(s.End)))
                                 .Where(s => !s.IsPoint).ToList();
        }

        /// <summary>
        /// Cuts small pieces that stick out over a crossing at segment ends and splits real
        /// overlaps away; the result tells whether there were such overlaps.
        /// </summary>
        public TrimResult TrimSmallIntersectionsAtEnds(double smallLength)
        {
            var result = new TrimResult();
            try
            {
                Operator().TrimSmallIntersectionsAtEnds(_segments, smallLength);
            }
            catch (VoronoiInputDataException)
            {
                result.HadOverlaps = true;
            }
            _segments = Operator().TrimSmallIntersectionsAtEnds(_segments, smallLength, true);
            return result;
        }

        public void Trim(double trimLength)
        {
            _segments = _segments.Select(s => s.Trim(trimLength)).ToList();
        }

        /// <summary>
        /// The index cells are ten original units wide.
        /// </summary>
        private VoronoiSegmentIntersectionOperator Operator()
        {
            return new VoronoiSegmentIntersectionOperator(10 * ScaleOfOriginal);
        }

        public class TrimResult
        {
            public bool HadOverlaps { get; set; }
        }
    }
}
