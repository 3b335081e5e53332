/*
 * Wraps a Teigha LineSegment2d as an engine segment for the Thiessen code. Endpoint reads return
 * cached AcadEnginePoint wrappers that are refreshed from the line on each read. Endpoint writes
 * change the line in place and keep the other end. Points computed along the segment, and the
 * pieces of a split, are turned back into engine objects through the geometry factories.
 */
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.CommonCore;
using Thiessen.Core.Classic.Fortune;
using Teigha.Geometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEngineSegment : EngineSegment
    {
        private LineSegment2d _InternalShape;

        /// <summary>
        /// Cached wrappers returned by the endpoint getters; each read of FromPoint or ToPoint
        /// overwrites the wrapper's point, so a caller holding one sees it change on the next read.
        /// </summary>
        private IEnginePoint m_from, m_to;
        private Extent m_extent;

        private static Point2d m_selfDisposableDistancePoint;

        public AcadEngineSegment()
            : base()
        {

        }

        public LineSegment2d InternalShape
        {
            get
            {
                return _InternalShape;
            }
            set
            {
                _InternalShape = value;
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

                (m_from as AcadEnginePoint).InternalShape = this.InternalShape.StartPoint;

                return m_from;
            }

            set
            {
                // The other endpoint is taken from the current line.
                this.InternalShape.Set((value as AcadEnginePoint).InternalShape, this.InternalShape.EndPoint);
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

                (m_to as AcadEnginePoint).InternalShape = this.InternalShape.EndPoint;

                return m_to;
            }

            set
            {
                // Changes the line object in place, so everything holding this segment's line sees
                // the new end.
                this.InternalShape.Set(this.InternalShape.StartPoint, (value as AcadEnginePoint).InternalShape);
            }
        }

        /// <summary>
        /// Built from FromPoint and ToPoint, which refresh them from the line; the swaps then put
        /// min and max in order.
        /// </summary>
        public override Extent ShapeExtent
        {
            get
            {
                if (m_extent == null)
                {
                    m_extent = new Extent();
                }

                m_extent.XMax = FromPoint.X;
                m_extent.XMin = ToPoint.X;

                // Example: from (5,1) to (2,4) leaves XMax 5 and XMin 2 as they are, while YMax 1
                // and YMin 4 are swapped to YMin 1 and YMax 4.
                m_extent.YMax = m_from.Y;
                m_extent.YMin = m_to.Y;

                double coordinate = 0d;
                if (m_extent.XMin > m_extent.XMax)
                {
                    coordinate = m_extent.XMax;
                    m_extent.XMax = m_extent.XMin;
                    m_extent.XMin = coordinate;
                }

                if (m_extent.YMin > m_extent.YMax)
                {
                    coordinate = m_extent.YMax;
                    m_extent.YMax = m_extent.YMin;
                    m_extent.YMin = coordinate;
                }
                return m_extent;
            }
        }

        public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(this.InternalShape);

        public override IEngineGeometry CreateClone()
        {
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(new LineSegment2d(new Point2d(this.InternalShape.StartPoint.X, this.InternalShape.StartPoint.Y),
                new Point2d(this.InternalShape.EndPoint.X, this.InternalShape.EndPoint.Y)));
        }

        public override double Length
        {
            get
            {
                // A segment with no line reports length 0.
                if (this.InternalShape != null)
                {
                    return this.InternalShape.Length;
                }

                return 0d;
            }
        }

        public override double GetDistanceToPoint(FortuneVector point)
        {
            return this.GetDistanceToPoint(point.X, point.Y);
        }

        public override double GetDistanceToPoint(IEnginePoint point)
        {
            return this.GetDistanceToPoint(point.X, point.Y);
        }

        /// <summary>
        /// Returns the distance from (x, y) to the nearest point of the finite segment, as computed
        /// by LineSegment2d.GetDistanceTo.
        /// </summary>
        private double GetDistanceToPoint(double x, double y)
        {
            if (GeometryUtils.IsNullOrEmpty(m_selfDisposableDistancePoint))
            {
                m_selfDisposableDistancePoint = GeometryUtils.CreatePoint(x, y);
            }

            return InternalShape.GetDistanceTo(GeometryUtils.CreatePoint(x, y));
        }

        /// <summary>
        /// A point at (0,0) of the same engine type as this segment's endpoints.
        /// </summary>
        public override IEnginePoint CreateCompatiblePoint()
        {
            return this.ConvertToEnginePoint(GeometryUtils.CreatePoint(0d, 0d));
        }

        /// <summary>
        /// The direction is normalized by dividing by the segment's length, so the segment needs a
        /// non-zero length. The distance is not clamped: on (0,0)→(3,4), a distance of 10 gives
        /// (6,8), and a negative distance goes back past the start.
        /// </summary>
        public override IEnginePoint GetPointAtAbsoluteDistance(double distance)
        {
            Point2d startPoint = this.InternalShape.StartPoint;
            Vector2d vector = this.InternalShape.StartPoint.GetVectorTo(this.InternalShape.EndPoint);
            vector *= (1 / vector.Length);
            vector *= distance;

            Matrix2d displ = Matrix2d.Displacement(vector);
            return this.ConvertToEnginePoint(startPoint.TransformBy(displ));
        }

        /// <summary>
        /// Returns the point at the given fraction of the segment's length from the start.
        /// </summary>
        public override IEnginePoint GetPointAtRelativeDistance(double distance)
        {
            // Example: on (0,0)→(3,4), of length 5, a fraction of 0.5 moves 2.5 along the unit
            // vector (0.6,0.8) to (1.5,2).
            Point2d startPoint = this.InternalShape.StartPoint;
            Vector2d vector = this.InternalShape.StartPoint.GetVectorTo(this.InternalShape.EndPoint);
            vector *= (1 / vector.Length);
            vector *= distance * this.InternalShape.Length;

            Matrix2d displ = Matrix2d.Displacement(vector);
            return this.ConvertToEnginePoint(startPoint.TransformBy(displ));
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

        public override bool IsLineSegment => true;

        /// <summary>
        /// Teigha's GetSplitCurves supplies the pieces; the first becomes fromSegment and the
        /// second toSegment, so the call needs two line pieces back.
        /// </summary>
        public override void SplitAtAbsoluteDistance(double distance, out IEngineSegment fromSegment, out IEngineSegment toSegment)
        {
            var splitted = InternalShape.GetSplitCurves(distance);

            var firstLine = splitted[0] as LineSegment2d;
            var secondLine = splitted[1] as LineSegment2d;

            fromSegment = AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(firstLine);
            toSegment = AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(secondLine);
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {

        }
    }
}
