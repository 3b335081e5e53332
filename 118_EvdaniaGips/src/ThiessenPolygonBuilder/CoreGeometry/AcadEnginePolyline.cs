/*
 * Models a polyline as a list of engine paths, with the geometric work done on Teigha types.
 * Length and ToSegments cover every path. ShapeExtent, FromPoint and ToPoint report real values
 * only when there is a single path, and the splitting, crossing-point and closest-point queries
 * use the first path alone. Crossing tests convert paths to Teigha Polyline entities through
 * GeometryUtils and call IntersectWith.
 */
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;


namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePolyline : EnginePolyline
    {
        /// <summary>
        /// One Extent object reused by every ShapeExtent read.
        /// </summary>
        private Extent m_extent;

        private IEnginePoint m_from;
        private IEnginePoint m_to;

        public List<IEnginePath> InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get
            {
                if (InternalShape == null)
                {
                    return null;
                }

                if (m_extent == null)
                {
                    m_extent = new Extent();
                }

                m_extent.XMax = double.MinValue;
                m_extent.XMin = double.MaxValue;

                m_extent.YMax = double.MinValue;
                m_extent.YMin = double.MaxValue;

                // Only a single path delegates to that path's extent; with several paths the
                // inverted starting bounds set above are returned.
                if (InternalShape.Count == 1)
                {
                    IEngineGeometry geometry = InternalShape[0];
                    return geometry.ShapeExtent;
                }

                return m_extent;
            }
        }

        public override bool IsEmpty => InternalShape == null;

        public override double Length
        {
            get
            {
                return InternalShape.Sum(path => path.Length);
            }
        }

        public override IEnginePoint FromPoint
        {
            get
            {
                // With several paths this returns the placeholder point made here, or the first
                // path's start left over from an earlier single-path read.
                if (m_from == null)
                {
                    m_from = EngineGeometryFactory.Default.CreatePoint();
                }

                if (InternalShape.Count == 1)
                {
                    m_from = InternalShape[0].FromPoint;

                    return m_from;
                }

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

                // Same rule as FromPoint: only a single path gives its real end.
                if (InternalShape.Count == 1)
                {
                    m_to = InternalShape[0].ToPoint;

                    return m_to;
                }

                return m_to;
            }
        }

        public override IEngineGeometry CreateClone()
        {
            // Paths are cloned one by one into a new list for the new polyline.
            return new AcadEnginePolyline
            {
                InternalShape = InternalShape.Select(path => path.CreateClone<IEnginePath>()).ToList()
            } ;
        }

        public override IEnumerable<IEngineSegment> ToSegments()
        {
            // Segments are yielded lazily, path by path and in order, as the objects each path
            // returns from GetSegment.
            foreach (var path in InternalShape)
            {
                for (int i = 0; i < path.SegmentCount; i++)
                {
                    yield return path.GetSegment(i);
                }
            }
        }

        public override bool IsEqualToPolyline(IEnginePolyline otherPolyline)
        {
            // Only another AcadEnginePolyline can be equal; other implementations are rejected
            // even when their coordinates match.
            if (otherPolyline == null ||
                !(otherPolyline is AcadEnginePolyline))
            {
                return false;
            }

            // Paths are compared in order, segment by segment, on their end coordinates.
            List<IEnginePath> otherShape = (otherPolyline as AcadEnginePolyline).InternalShape;
            if (InternalShape.Count != otherShape.Count)
            {
                return false;
            }
            for (int i = 0; i < InternalShape.Count; i++)
            {
                if (!PathsHaveSameSegments(InternalShape[i], otherShape[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Coordinates are compared with exact equality and segment direction matters, so a
        /// reversed path, or one that differs only by rounding, is not equal.
        /// </summary>
        private static bool PathsHaveSameSegments(IEnginePath a, IEnginePath b)
        {
            if (a.SegmentCount != b.SegmentCount)
            {
                return false;
            }
            for (int i = 0; i < a.SegmentCount; i++)
            {
                IEngineSegment s = a.GetSegment(i);
                IEngineSegment t = b.GetSegment(i);
                if (s.FromPoint.X != t.FromPoint.X || s.FromPoint.Y != t.FromPoint.Y || s.ToPoint.X != t.ToPoint.X || s.ToPoint.Y != t.ToPoint.Y)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Only the first path is considered. The loop sums the lengths of the segments before the
        /// first one whose line passes IsOn for the point, then adds the distance from that
        /// segment's start. If no segment contains the point, the sum is the whole length, and the
        /// check below then prevents a split.
        /// </summary>
        public void SplitAtPointIfRequired(Point2d point, double tolerance)
        {
            var path = InternalShape.ElementAt(0) as AcadEnginePath;
            double distancePoint = 0;
            int startSegmentIndex = 0;

            for (int i = 0; i < path.SegmentCount; i++)
            {
                var line = (path.GetSegment(i) as AcadEngineSegment).InternalShape;

                if (line.IsOn(point))
                {
                    distancePoint += line.StartPoint.GetDistanceTo(point);
                    startSegmentIndex = i;
                    break;
                }

                distancePoint += line.Length;                
            }

            // Splits only when the point lies more than tolerance from both ends of the first
            // path, so no near-zero segments appear at the ends.
            if (distancePoint > tolerance && path.Length - distancePoint > tolerance)
            {
                // Example: segments of lengths 3 and 4, a point 1 unit into the second and
                // tolerance 0.5 give distance 4 and remainder 3, so segment 1 is replaced by
                // start→point and point→end.
                AcadEngineSegment segment = path.GetSegment(startSegmentIndex) as AcadEngineSegment;
                Point2d start = new Point2d(segment.FromPoint.X, segment.FromPoint.Y);
                Point2d end = new Point2d(segment.ToPoint.X, segment.ToPoint.Y);
                path.ReplaceSegments(startSegmentIndex, 1,
                    new AcadEngineSegment() { InternalShape = new LineSegment2d(start, point) },
                    new AcadEngineSegment() { InternalShape = new LineSegment2d(point, end) }
                    );
            }
        }

        /// <summary>
        /// Requires an AcadEnginePoint, whose Teigha point is passed on.
        /// </summary>
        public override void SplitAtPointIfRequired(IEnginePoint point, double tolerance)
        {
            this.SplitAtPointIfRequired((point as AcadEnginePoint).InternalShape, tolerance);
        }

        /// <summary>
        /// Only the first path of each polyline is intersected, and ExtendNone counts only points
        /// on both actual curves; each 3D result is flattened to 2D and wrapped. The other polyline
        /// must be an AcadEnginePolyline.
        /// </summary>
        public override IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other)
        {
            var otherPolyline = other as AcadEnginePolyline;
            var path = InternalShape.ElementAt(0) as AcadEnginePath;
            var otherPath = otherPolyline.InternalShape.ElementAt(0) as AcadEnginePath;

            Teigha.DatabaseServices.Polyline thisPl = GeometryUtils.PathToPolyline(path);
            Teigha.DatabaseServices.Polyline Pl = GeometryUtils.PathToPolyline(otherPath);

            Point3dCollection resultPoints = new Point3dCollection();
            thisPl.IntersectWith(Pl, Teigha.DatabaseServices.Intersect.ExtendNone, resultPoints, System.IntPtr.Zero, System.IntPtr.Zero);

            List<IEnginePoint> crossingPoints = new List<IEnginePoint>();
            foreach (Point3d point in resultPoints)
            {
                IEnginePoint crossingPoint = this.ConvertToEnginePoint(GeometryUtils.Point3dTo2d(point));
                crossingPoints.Add(crossingPoint);
            }

            return crossingPoints;
        }

        /// <summary>
        /// Relies on EngineGeometryFactory.Default producing AcadEnginePoint instances, as the cast
        /// requires.
        /// </summary>
        private IEnginePoint ConvertToEnginePoint(Teigha.Geometry.Point2d acadPoint)
        {
            IEnginePoint crossingPoint = EngineGeometryFactory.Default.CreatePoint();
            (crossingPoint as AcadEnginePoint).InternalShape = acadPoint;

            return crossingPoint;
        }

        public override IEnginePoint GetClosestCurvePoint(IEnginePoint point, out double distance)
        {
            Point2d closestPoint = new Point2d();
            distance = 0;

            return this.ConvertToEnginePoint(closestPoint);
        }

        /// <summary>
        /// Scans the first path's segments and keeps the nearest projected point. Only a strictly
        /// smaller distance replaces the best, so ties keep the earlier segment. With no segments
        /// it returns the origin with distance double.MaxValue.
        /// </summary>
        public override IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance)
        {
            var path = InternalShape[0];
            distance = double.MaxValue;
            Point2d closestPoint = Point2d.Origin;
            Point2d point1 = (point as AcadEnginePoint).InternalShape;
            for (int i = 0; i < path.SegmentCount; i++)
            {
                var candidate = (path.GetSegment(i) as AcadEngineSegment).InternalShape.GetClosestPointTo(point1).Point;
                if(candidate.GetDistanceTo(point1)<distance)
                {
                    closestPoint = candidate;
                    distance = closestPoint.GetDistanceTo(point1);
                }
            }

            return new AcadEnginePoint { InternalShape = closestPoint };
        }

        /// <summary>
        /// True only for exactly one path holding exactly one segment.
        /// </summary>
        public override bool IsConsistingOfSingleSegment
        {
            get
            {
                return ((InternalShape.Count == 1) &&
                        (InternalShape[0].SegmentCount == 1));
            }
        }
        public override IEnginePolygon Buffer(double distance)
        {
            return null;
        }


        /// <summary>
        /// Tests every pair of paths and stops at the first pair whose Teigha polylines intersect
        /// without extension. The result collection is shared across pairs, but a non-empty result
        /// returns at once, so it is still empty whenever the next pair is tried.
        /// </summary>
        public override bool IsCrossingPolyline(IEnginePolyline otherPolyline)
        {
            Point3dCollection resultPoints = new Point3dCollection();
            foreach (AcadEnginePath item in InternalShape)
            {
                Polyline curve1 = GeometryUtils.PathToPolyline(item);

                foreach (AcadEnginePath item2 in (otherPolyline as AcadEnginePolyline).InternalShape)
                {
                    Polyline curve2 = GeometryUtils.PathToPolyline(item2);

                    curve1.IntersectWith(curve2, Intersect.ExtendNone, resultPoints, System.IntPtr.Zero, System.IntPtr.Zero);
                    if (resultPoints.Count != 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {

        }
    }
}
