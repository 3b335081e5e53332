/*
 * Represents a path as an ordered list of AcadEngineSegment line segments. AddSegment only
 * attaches segments that share an endpoint with one of the chain's ends, reversing a segment whose
 * orientation is opposite. AppendPathToEnd feeds another path's segments through that same logic.
 * FromPoint, ToPoint and ToPoints read the first and last segments, so they need a non-empty list.
 * ShapeExtent converts the path to a Teigha polyline through GeometryUtils and reads its geometric
 * extents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePath : EnginePath, IAcadEngineGeometry
    {
        /// <summary>
        /// A null list makes IsEmpty true; an empty list does not, yet FromPoint, ToPoint and
        /// ToPoints index into it and would throw.
        /// </summary>
        public List<AcadEngineSegment> InternalShape;

        private Extent m_extent;

        private IEnginePoint m_from;
        private IEnginePoint m_to;

        /// <summary>
        /// Recomputed on every read into one reused Extent object, so earlier results held by
        /// callers change too.
        /// </summary>
        public override Extent ShapeExtent
        {
            get
            {
                if (m_extent == null)
                {
                    m_extent = new Extent();
                }

                var polyline = GeometryUtils.PathToPolyline(this);
                m_extent.XMin = polyline.GeometricExtents.MinPoint.X;
                m_extent.YMin = polyline.GeometricExtents.MinPoint.Y;
                m_extent.XMax = polyline.GeometricExtents.MaxPoint.X;
                m_extent.YMax = polyline.GeometricExtents.MaxPoint.Y;

                return this.m_extent;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                return InternalShape == null;
            }
        }

        public override IEngineGeometry CreateClone()
        {
            var subshape = InternalShape.Select(elem => (AcadEngineSegment)elem.CreateClone()).ToList();

            return new AcadEnginePath
            {
                InternalShape = subshape
            };
        }

        /// <summary>
        /// Reversing the list and then swapping each segment's ends together turn the path around:
        /// segments A→B, B→C become C→B, B→A.
        /// </summary>
        public override void ReverseOrientation()
        {
            InternalShape.Reverse();

            foreach (var segment in InternalShape)
            {
                // This must not be re-read through FromPoint before it is used below, because the
                // getter returns the same cached wrapper and would refresh it to the new start.
                IEnginePoint point = segment.FromPoint;
                segment.FromPoint = segment.ToPoint;
                segment.ToPoint = point;
            }
        }

        public override void AddSegment(IEngineSegment segment)
        {
            // double.Epsilon is the smallest positive double, so in effect only segments of
            // exactly zero length are skipped.
            if (Math.Abs(segment.Length - 0) < double.Epsilon)
            {
                return;
            }

            // The first segment is taken as is and fixes the path's orientation.
            if (this.InternalShape.Count == 0)
            {
                this.InternalShape.Add((AcadEngineSegment)segment);
                return;
            }

            // The segment is added at the end it joins: at the end of the list when it joins the
            // path's end, else at the front.
            if (ToPoint.Equals(segment.FromPoint) ||
                FromPoint.Equals(segment.ToPoint))
            {
                this.InternalShape.Insert(ToPoint.Equals(segment.FromPoint) ? this.InternalShape.Count : 0, (AcadEngineSegment)segment);
                return;
            }

            // Here the segment touches an end with the wrong orientation, so a reversed copy is
            // inserted: matching the path's start puts it at the front, matching the path's end
            // appends it. Example: path (0,0)→(1,0) and segment (0,0)→(0,1) gives (0,1)→(0,0) at
            // index 0. A segment touching neither end is dropped without notice.
            if (FromPoint.Equals(segment.FromPoint) ||
                ToPoint.Equals(segment.ToPoint))
            {
                this.InternalShape.Insert(FromPoint.Equals(segment.FromPoint) ? 0 : this.InternalShape.Count, new AcadEngineSegment
                {
                    InternalShape = new LineSegment2d(new Point2d(segment.ToPoint.X, segment.ToPoint.Y),
                    new Point2d(segment.FromPoint.X, segment.FromPoint.Y))
                });
                return;
            }
        }

        public override double Length
        {
            get
            {
                return InternalShape.Sum(elem => elem.Length);
            }
        }

        public override int SegmentCount
        {
            get
            {
                return InternalShape.Count;
            }
        }

        /// <summary>
        /// Goes through AddSegment, so zero-length segments are skipped, segments are reoriented or
        /// placed at the front as needed, and disconnected ones are dropped.
        /// </summary>
        public override void AppendPathToEnd(IEnginePath otherPath)
        {
            for (int i = 0; i < otherPath.SegmentCount; i++)
            {
                this.AddSegment(otherPath.GetSegment(i));
            }
        }

        public override IEnginePoint FromPoint
        {
            get
            {
                if (m_from == null)
                {
                    m_from = EngineGeometryFactory.Default.CreatePoint();
                }

                // Returns the first segment's own FromPoint wrapper, which that segment refreshes
                // on each read, rather than a copy.
                m_from = InternalShape[0].FromPoint;

                return m_from;
            }
        }

        public override IEnginePoint ToPoint
        {
            get
            {
                if (m_to == null)
                {
                    m_to = EngineGeometryFactory.Default.CreatePoint();
                }

                m_to = InternalShape[InternalShape.Count - 1].ToPoint;

                return m_to;
            }
        }

        public override IEnumerable<IEnginePoint> ToPoints()
        {
            // For n segments this yields n + 1 points: the first start followed by every end.
            List<IEnginePoint> pathPoints = new List<IEnginePoint> { this.InternalShape[0].FromPoint };
            pathPoints.AddRange(this.InternalShape.Select(item => item.ToPoint));

            return pathPoints;
        }

        public override void Generalize(double tolerance)
        {

        }

        public override IEngineSegment GetSegment(int segmentIndex)
        {
            return this.InternalShape[segmentIndex];
        }

        /// <summary>
        /// Rebuilds the list as the segments before segmentIndex, then the new segments of non-zero
        /// length, then those after the removed range. Example: s0..s4 with index 1, count 2 and
        /// one new segment n gives s0, n, s3, s4. The field receives a new list object.
        /// </summary>
        public override void ReplaceSegments(int segmentIndex, int segmentsToRemoveCount, params IEngineSegment[] newSegments)
        {
            var leftSegments = new List<AcadEngineSegment>();
            var rightSegments = new List<AcadEngineSegment>();

            for (int i = 0; i < segmentIndex; i++)
            {
                leftSegments.Add(this.InternalShape.ElementAt(i));
            }

            for (int i = segmentIndex + segmentsToRemoveCount; i < InternalShape.Count; i++)
            {
                rightSegments.Add(this.InternalShape.ElementAt(i));
            }

            this.InternalShape = new List<AcadEngineSegment>();
            this.InternalShape.AddRange(leftSegments);
            foreach (var newSegment in newSegments)
            {
                if (Math.Abs(newSegment.Length - 0) > double.Epsilon)
                {
                    this.InternalShape.Add(newSegment as AcadEngineSegment);
                }
            }
            this.InternalShape.AddRange(rightSegments);
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {

        }


        #region from IAcadEngineGeometry

        public Teigha.Geometry.Entity2d AcadShape { get; private set; }

        #endregion
    }
}
