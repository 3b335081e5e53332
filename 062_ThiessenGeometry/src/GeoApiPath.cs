/*
 * Wraps an NTS LineString as the engine's path, a chain of segments between consecutive
 * coordinates. Every edit (generalizing, replacing segments, reversing, adding, inserting or
 * appending) replaces InternalShape with a new result. Segment and path arguments are cast to
 * their GeoApi wrappers. AddSegment, InsertSegment and AppendPathToBeginning join pieces only
 * where end coordinates match in 2D, and throw otherwise.
 */
using System;
using System.Collections.Generic;
using NetTopologySuite.Geometries;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    public class GeoApiPath : EnginePath, IGeoApiGeometry
    {
        /// <summary>
        /// Cached wrappers handed out by FromPoint and ToPoint. They are reused and re-pointed on
        /// each read, so a reference kept by a caller changes whenever the property is read again.
        /// </summary>
        private GeoApiPoint m_from;
        private GeoApiPoint m_to;

        public LineString InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get { return GeometryUtils.GetGeometryExtent(InternalShape); }
        }

        public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(InternalShape);

        public override IEngineGeometry CreateClone()
        {
            return new GeoApiPath() {InternalShape = GeometryUtils.CreateClone(InternalShape)};
        }

        public override IEnginePoint FromPoint
        {
            get
            {
                if (m_from == null)
                {
                    m_from = new GeoApiPoint();
                }

                // Refreshed on each read so the point follows any edits to InternalShape.
                m_from.InternalShape = InternalShape.StartPoint;
                return m_from;
            }
        }

        public override IEnginePoint ToPoint
        {
            get
            {
                if (m_to == null)
                {
                    m_to = new GeoApiPoint();
                }

                m_to.InternalShape = InternalShape.EndPoint;
                return m_to;
            }
        }

        public override double Length => InternalShape.Length;

        public override IEngineSegment GetSegment(int index)
        {
            return GeometryUtils.GetSegmentFromLineString(InternalShape, index);
        }

        public override IEnumerable<IEnginePoint> ToPoints()
        {
            return GeometryUtils.ToPoints(InternalShape);
        }

        public override void Generalize(double tolerance)
        {
            var dp = new DouglasPeucker();
            // Only X and Y are carried into the simplifier, and the simplified coordinates become
            // a new LineString.
            var coordinates = ToPoints().Select(p => new Coordinate(p.X, p.Y)).ToArray();
            var result = dp.Simplify(coordinates, tolerance);
            InternalShape = new LineString(result);
        }

        public override void ReplaceSegments(int segmentIndex, int segmentsToRemoveCount, params IEngineSegment[] newSegments)
        {
            InternalShape = GeometryUtils.ReplaceSegments(InternalShape, segmentIndex, segmentsToRemoveCount, false, newSegments);
        }

        public override void ReverseOrientation()
        {
            InternalShape = (LineString)InternalShape.Reverse();
        }

        public override void AddSegment(IEngineSegment segment)
        {
            // On an empty path, the segment becomes the whole path.
            if (InternalShape.IsEmpty)
            {
                InternalShape = new LineString(new[]
                    {((GeoApiSegment) segment).InternalShape.P0, ((GeoApiSegment) segment).InternalShape.P1});
            }
            else
            {
                var s0 = ((GeoApiSegment) segment).InternalShape.P0;
                var s1 = ((GeoApiSegment) segment).InternalShape.P1;
                var p1 = InternalShape.EndPoint.Coordinate;
                var p0 = InternalShape.StartPoint.Coordinate;

                // A segment that starts at the path's end is appended by its end point, and one
                // that ends at the path's start is prepended by its start point. Because the end
                // is checked first, a segment that fits both (running from the end back to the
                // start) is appended.
                if (s0.Equals2D(p1))
                {
                    var coords = InternalShape.Coordinates.ToList();
                    coords.Add(s1);
                    InternalShape = new LineString(coords.ToArray());
                }
                else if (s1.Equals2D(p0))
                {
                    var coords = new List<Coordinate>();
                    coords.Add(s0);
                    coords.AddRange(InternalShape.Coordinates);
                    InternalShape = new LineString(coords.ToArray());
                }
                else
                {
                    throw new Exception("Segment does not match to begin or end of path");
                }
            }
        }

        public override void InsertSegment(int beforeIndex, IEngineSegment segment)
        {
            // Only insertion at the front is supported, where the segment must end exactly at the
            // path's start.
            if (beforeIndex != 0)
            {
                throw new ArgumentException("before index only 0 supported");
            }

            var p0 = InternalShape.StartPoint.Coordinate;
            if (!((GeoApiSegment) segment).InternalShape.P1.Equals2D(p0))
            {
                throw new InvalidOperationException("End of segment must be equal to start of path");
            }

            var coords = new List<Coordinate>();
            var s0 = ((GeoApiSegment) segment).InternalShape.P0;
            coords.Add(s0);
            coords.AddRange(InternalShape.Coordinates);
            InternalShape = new LineString(coords.ToArray());
        }

        /// <summary>
        /// The other path's last coordinate equals this path's first, so it is left out to avoid a
        /// repeated vertex. For example, other (0,0)-(1,0) joined to this (1,0)-(2,0) gives
        /// (0,0)-(1,0)-(2,0).
        /// </summary>
        public override void AppendPathToBeginning(IEnginePath otherPath)
        {
            var p0 = InternalShape.StartPoint.Coordinate;
            var otherCoords = ((GeoApiPath) otherPath).InternalShape.Coordinates;
            if (!((GeoApiPath) otherPath).InternalShape.EndPoint.Coordinate.Equals2D(p0))
            {
                throw new InvalidOperationException("End of other path must be equal to start of path");
            }

            var coords = new List<Coordinate>();
            for (var i = 0; i < otherCoords.Length - 1; i++)
            {
                coords.Add(otherCoords[i]);
            }

            coords.AddRange(InternalShape.Coordinates);
            InternalShape = new LineString(coords.ToArray());
        }

        public override void AppendPathToEnd(IEnginePath otherPath)
        {
            InternalShape = GeometryUtils.AppendPathToEnd(InternalShape, otherPath, false);
        }


        /// <summary>
        /// One fewer than the coordinate count, with a floor of zero so an empty line has no
        /// segments.
        /// </summary>
        public override int SegmentCount
        {
            get { return Math.Max(InternalShape.Coordinates.Length - 1, 0); }
        }

        public Geometry Geometry => InternalShape;

        /// <summary>
        /// Does nothing; the NTS shape is not projected.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
