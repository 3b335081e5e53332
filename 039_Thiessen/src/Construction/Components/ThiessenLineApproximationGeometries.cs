/*
 * Collects representation points per segment of one parent line, keyed by a local segment id, and
 * hands them back with each segment's points ordered along that segment. Points are appended in
 * arrival order. GetSegmentRepresentationsFromStartToEnd sorts each stored list in place, lazily
 * as the caller enumerates, so the stored order changes too.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Construction.Components
{
    public class ThiessenLineApproximationGeometries
    {
        private readonly Dictionary<int, List<FortuneVector>> m_representationLineSegmentPoints = new Dictionary<int, List<FortuneVector>>();


        public string ParentLineId
        {
            get;
            set;
        }


        /// <summary>
        /// The first point for an id creates its list; later points append, and duplicates are
        /// kept.
        /// </summary>
        public void AddRepresentationPoint(int segmentLocalId, FortuneVector representationPoint)
        {
            if (!m_representationLineSegmentPoints.TryGetValue(segmentLocalId, out List<FortuneVector> segmentRepresentationPoints))
            {
                segmentRepresentationPoints = new List<FortuneVector>();
                m_representationLineSegmentPoints.Add(segmentLocalId, segmentRepresentationPoints);
            }

            segmentRepresentationPoints.Add(representationPoint);
        }


        public IEnumerable<List<FortuneVector>> SegmentRepresentations
        {
            get { return m_representationLineSegmentPoints.Values; }
        }


        /// <summary>
        /// Lists with one point or none are yielded unsorted.
        /// </summary>
        public IEnumerable<List<FortuneVector>> GetSegmentRepresentationsFromStartToEnd()
        {
            foreach (var segment in SegmentRepresentations)
            {
                if (segment.Count > 1)
                {
                    // The reference line runs from the list's current first point to its last, so
                    // the result depends on the arrival order before the first sort.
                    var startEndSorter = new PointStartEndSorter(segment[0], segment[segment.Count - 1]);
                    segment.Sort(startEndSorter.Sort);
                }

                yield return segment;
            }
        }

        private class PointStartEndSorter
        {
            private readonly FortuneVector m_start;
            private readonly FortuneVector m_end;

            public PointStartEndSorter(FortuneVector start, FortuneVector end)
            {
                m_start = start;
                m_end = end;
            }

            /// <summary>
            /// Orders points by their fraction along the start-to-end line, using only X, or only Y
            /// when start and end share X. Example: with start (0,0) and end (10,5), point (4,2)
            /// scores 0.4 and (8,4) scores 0.8, so (4,2) comes first. Points outside the span score
            /// below 0 or above 1.
            /// </summary>
            public int Sort(FortuneVector v1, FortuneVector v2)
            {
                double firstCoordinate;
                double secondCoordinate;
                if (m_end.X == m_start.X)
                {
                    firstCoordinate = (v1.Y - m_start.Y)/(m_end.Y - m_start.Y);
                    secondCoordinate = (v2.Y - m_start.Y)/(m_end.Y - m_start.Y);
                }
                else
                {
                    firstCoordinate = (v1.X - m_start.X)/(m_end.X - m_start.X);
                    secondCoordinate = (v2.X - m_start.X)/(m_end.X - m_start.X);
                }
                return firstCoordinate.CompareTo(secondCoordinate);
            }
        }
    }
}
