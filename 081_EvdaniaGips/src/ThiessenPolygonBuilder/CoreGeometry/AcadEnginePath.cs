/*
 * Represents a path as an ordered list of AutoCAD 2D line segments and carries out the EnginePath
 * operations directly on that list. AddSegment joins each new segment to whichever end of the path
 * it touches and turns it around when needed, and AppendPathToEnd feeds another path's segments
 * through the same routine. FromPoint, ToPoint and ToPoints read the first and last segments, so
 * they need a non-empty list. The extent is found by converting the whole path to a polyline on
 * every read.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

using System.Linq;

using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePath : EnginePath, IAcadEngineGeometry
    {
        /// <summary>
        /// Ordered segments of the path; when it is built through AddSegment, each segment's end
        /// meets the next segment's start. Null means the path is empty.
        /// </summary>
        public List<AcadEngineSegment> InternalShape;
        /// <summary>
        /// One Extent object that is reused and refilled on every read of ShapeExtent.
        /// </summary>
        private Extent m_extent;
        private IEnginePoint m_from;
        private IEnginePoint m_to;

        public override Extent ShapeExtent
        {
            get
            {
                // The Extent instance is created only once, so an Extent returned earlier changes
                // when ShapeExtent is read again.
                if (m_extent == null)
                {
                    m_extent = new Extent();
                }
                // The path is converted to an AutoCAD polyline on each read, and the bounds come
                // from that polyline's GeometricExtents.
                var polyline = GeometryUtils.PathToPolyline(this);
                
                m_extent.XMin = polyline.GeometricExtents.MinPoint.X;
                m_extent.YMin = polyline.GeometricExtents.MinPoint.Y;
                m_extent.XMax = polyline.GeometricExtents.MaxPoint.X;
                m_extent.YMax = polyline.GeometricExtents.MaxPoint.Y;
                
                return m_extent;
            }
        }

        public override bool IsEmpty
        {
            get
            {
                // Only a null list counts as empty; an allocated list with no segments does not.
                return InternalShape == null;
            }
        }

        public override IEngineGeometry CreateClone()
        {
            // Deep copy: each segment is cloned, so changing the clone leaves this path unchanged.
            // The cached extent and end points are not carried over.
            var segmentsCopy = InternalShape.Select(elem => (AcadEngineSegment) elem.CreateClone()).ToList();
            var geometryCopy = new AcadEnginePath {InternalShape = segmentsCopy};
            return geometryCopy;
        }

        public override void ReverseOrientation()
        {
            // Reversing the list order and then swapping each segment's ends keeps the path
            // continuous. For example, A→B, B→C becomes C→B, B→A.
            InternalShape.Reverse();
            foreach (var segment in InternalShape)
            {
                var newFromPoint = segment.FromPoint;
                segment.FromPoint = segment.ToPoint;
                segment.ToPoint = newFromPoint;
            }
        }

        public override void AddSegment(IEngineSegment segment)
        {
            // Zero-length segments are ignored, so they never enter the list.
            if (Math.Abs(segment.Length - 0) < double.Epsilon)
            {
                return;
            }

            // The first segment is stored as it is; the cast throws for any segment type other
            // than AcadEngineSegment.
            if (InternalShape.Count == 0)
            {
                InternalShape.Add((AcadEngineSegment)segment);
                return;
            }

            // A segment touching either end of the path in the same direction is added at that
            // end of the list: at the end when it joins the end point, else at the front.
            if (ToPoint.Equals(segment.FromPoint) || 
                FromPoint.Equals(segment.ToPoint))
            {
                // If the segment matches at both ends, the test for the end point comes first, so
                // it is appended at the end.
                InternalShape.Insert(ToPoint.Equals(segment.FromPoint) ? InternalShape.Count : 0, (AcadEngineSegment) segment);
            }
            else if (FromPoint.Equals(segment.FromPoint) ||
                    ToPoint.Equals(segment.ToPoint))
            {
                // A segment that touches an end but points the wrong way is replaced by a reversed
                // copy. For example, on path A→B, segment A→C becomes C→A and goes to the front. A
                // segment that touches neither end is dropped.
                InternalShape.Insert(FromPoint.Equals(segment.FromPoint) ? 0 : InternalShape.Count, new AcadEngineSegment
                {
                    InternalShape = new LineSegment2d(new Point2d(segment.ToPoint.X, segment.ToPoint.Y),
                                                    new Point2d(segment.FromPoint.X, segment.FromPoint.Y))
                });
            }
        }

        public override void InsertSegment(int beforeIndex, IEngineSegment segment)
        {
            throw new NotImplementedException();
        }

        public override double Length
        {
            get
            {
                // Total length is the sum of the segment lengths.
                return InternalShape.Sum(elem => elem.Length);
            }
        }


        public override int SegmentCount
        {
            get { return InternalShape.Count; }
        }


        public override void AppendPathToBeginning(IEnginePath otherPath)
        {
            throw new NotImplementedException();
        }

        public override void AppendPathToEnd(IEnginePath otherPath)
        {
            // Each segment passes through AddSegment, so zero-length segments are skipped,
            // reversed ones are turned around, and unconnected ones are dropped.
            for (int i = 0; i < otherPath.SegmentCount; i++)
            {
                AddSegment(otherPath.GetSegment(i));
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

                // The point from the factory is replaced at once by the first segment's start, so
                // an empty list throws here.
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

                // Returns the last segment's end; an empty list throws here.
                m_to = InternalShape[InternalShape.Count - 1].ToPoint;
                return m_to;
            }
        }

        public override IEnumerable<IEnginePoint> ToPoints()
        {
            // Gives the first segment's start followed by every segment's end, so n segments give
            // n+1 points.
            var points = new List<IEnginePoint> {InternalShape[0].FromPoint};
            points.AddRange(InternalShape.Select(item => item.ToPoint));
            return points;
        }

        public override void Generalize(double tolerance)
        {
        }

        public override IEngineSegment GetSegment(int segmentIndex)
        {
            return InternalShape[segmentIndex];
        }

        public override void ReplaceSegments(int segmentIndex, int segmentsToRemoveCount,
                                            params IEngineSegment[] newSegments)
        {
            // Rebuilds the list as the prefix before segmentIndex, then the new segments, then the
            // suffix after the removed run. For example, s0..s4 with index 1, count 2 and new [x]
            // gives s0, x, s3, s4.
            var firstSegment = new List<AcadEngineSegment>();
            var secondSegment = new List<AcadEngineSegment>();

            for (int i = 0; i < segmentIndex; i++)
            {
                firstSegment.Add(InternalShape.ElementAt(i));
            }
            for (int i = (segmentIndex + segmentsToRemoveCount); i < InternalShape.Count; i++)
            {
                secondSegment.Add(InternalShape.ElementAt(i));
            }
            InternalShape = new List<AcadEngineSegment>();
            InternalShape.AddRange(firstSegment);
            foreach (var segment in newSegments)
            {
                // Zero-length replacement segments are left out.
                if (Math.Abs(segment.Length - 0) > double.Epsilon)
                {
                    InternalShape.Add((segment as AcadEngineSegment));
                }
            }
            
            InternalShape.AddRange(secondSegment);
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {
        }

        public Entity2d AcadShape
        {
            get;
            private set;
        }
    }
}
