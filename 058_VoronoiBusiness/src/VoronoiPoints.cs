/*
 * Ordered list of points, plus the centre they were moved relative to and the factor they were
 * scaled by. This is how the preparers hand the undo information to the diagram extractor.
 */
using System.Collections;
using System.Collections.Generic;
using Voronoi.Domain;
using Voronoi.Domain.Lines;

namespace Voronoi.Business
{
    public class VoronoiPoints : IEnumerable<VoronoiPoint>
    {
        public VoronoiPoint RelativeCenter { get; }
        public double ScaleOfOriginal { get; }

        /// <summary>
        /// The default is centre (0, 0) with scale 1, meaning no transform.
        /// </summary>
        public VoronoiPoints() : this(new VoronoiPoint(0, 0)) { }

        private readonly List<VoronoiPoint> _points = new List<VoronoiPoint>();

        public VoronoiPoints(VoronoiPoint relativeCenter, double scaleOfOriginal = 1)
        {
            RelativeCenter = relativeCenter;
            ScaleOfOriginal = scaleOfOriginal;
        }

        /// <summary>
        /// Points are appended in order and duplicates are kept; order matters because engine site
        /// indexes are matched to positions.
        /// </summary>
        public void Add(params VoronoiPoint[] points)
        {
            foreach (var vp in points)
            {
                _points.Add(vp);
            }
        }

        public IEnumerator<VoronoiPoint> GetEnumerator()
        {
            return _points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        public void SnapToSpatialReferenceCell(double cellSize)
        {
            // Zero, negative values and anything at or below double.Epsilon are rejected.
            if (cellSize <= System.Double.Epsilon)
            {
                throw new System.ArgumentOutOfRangeException("cellSize");
            }
            // A copy is iterated while the list is rebuilt, so count and order stay the same.
            var originalPoints = new List<VoronoiPoint>(_points);
            _points.Clear();
            foreach (var point in originalPoints)
            {
                _points.Add(point.SnapToSpatialReferenceCell(cellSize));
            }
        }
    }
}
