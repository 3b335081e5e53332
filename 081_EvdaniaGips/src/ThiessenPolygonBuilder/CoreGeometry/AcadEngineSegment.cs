/*
 * Wraps an AutoCAD LineSegment2d as an engine segment. The FromPoint and ToPoint getters each
 * reuse one cached engine point and refresh its coordinates from the line on every read. The
 * setters move one end of the line in place. Distances, points along the segment and splits are
 * computed with AutoCAD geometry, and new engine objects come from the factories.
 */
using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Fortune;
using Autodesk.AutoCAD.Geometry;
using Thiessen.Core.Classic.Diagrams;
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	public class AcadEngineSegment : EngineSegment
	{
		private LineSegment2d _InternalShape;

		private IEnginePoint m_from;

		private IEnginePoint m_to;

		private Extent m_extent;

		private static Point2d m_selfDisposableDistancePoint;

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
					// The same object is returned on every read, so a point a caller keeps changes
					// whenever this getter is read again after the line has moved.
					m_from = EngineGeometryFactory.Default.CreatePoint();
				}
				((AcadEnginePoint)m_from).InternalShape = InternalShape.StartPoint;
				return m_from;
			}
			set
			{
				// The other endpoint is taken from the current line.
				InternalShape.Set(((AcadEnginePoint)value).InternalShape, InternalShape.EndPoint);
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
				((AcadEnginePoint)m_to).InternalShape = InternalShape.EndPoint;
				return m_to;
			}
			set
			{
				// The start is kept and only the end moves; the value must be an AcadEnginePoint.
				InternalShape.Set(InternalShape.StartPoint, ((AcadEnginePoint)value).InternalShape);
			}
		}

		public override Extent ShapeExtent
		{
			get
			{
				if (m_extent == null)
				{
					m_extent = new Extent();
				}
				// Reads the points through FromPoint and ToPoint, which refresh them from the line.
				m_extent.XMax = FromPoint.X;
				m_extent.XMin = ToPoint.X;
				m_extent.YMax = m_from.Y;
				m_extent.YMin = m_to.Y;
				double swap = 0.0;
				if (m_extent.XMin > m_extent.XMax)
				{
					swap = m_extent.XMax;
					m_extent.XMax = m_extent.XMin;
					m_extent.XMin = swap;
				}
				if (m_extent.YMin > m_extent.YMax)
				{
					swap = m_extent.YMax;
					m_extent.YMax = m_extent.YMin;
					m_extent.YMin = swap;
				}
				return m_extent;
			}
		}

		public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(InternalShape);

		public override IEngineGeometry CreateClone()
		{
			// The new line is built from copied coordinates, so moving the clone's ends leaves
			// this segment unchanged.
			return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(new LineSegment2d(new Point2d(InternalShape.StartPoint.X, InternalShape.StartPoint.Y), new Point2d(InternalShape.EndPoint.X, InternalShape.EndPoint.Y)));
		}

		public override double Length
		{
			get
			{
				if (InternalShape == null)
				{
					return 0.0;
				}
				return InternalShape.Length;
			}
		}

		public override double GetDistanceToPoint(FortuneVector point)
		{
			return GetDistanceToPoint(point.X, point.Y);
		}

		public override double GetDistanceToPoint(IEnginePoint point)
		{
			return GetDistanceToPoint(point.X, point.Y);
		}

		private double GetDistanceToPoint(double x, double y)
		{
			if (GeometryUtils.IsNullOrEmpty(m_selfDisposableDistancePoint))
			{
				m_selfDisposableDistancePoint = GeometryUtils.CreatePoint(x, y);
			}
			// The point is rebuilt from X and Y, and its distance to the line segment is returned.
			return InternalShape.GetDistanceTo(GeometryUtils.CreatePoint(x, y));
		}

		public override IEnginePoint CreateCompatiblePoint()
		{
			// Gives a new engine point at the origin.
			return ConvertToEnginePoint(GeometryUtils.CreatePoint(0.0, 0.0));
		}

		public override IEnginePoint GetPointAtAbsoluteDistance(double distance)
		{
			Point2d startPoint = InternalShape.StartPoint;
			Vector2d v = InternalShape.StartPoint.GetVectorTo(InternalShape.EndPoint);
			// The direction is scaled to unit length, then to the distance. Example: (0,0) to
			// (3,4) with distance 2.5 gives (1.5,2). Distances are not clamped to the segment. A
			// zero-length segment gives an infinite scale, and the coordinates come out NaN.
			v *= 1.0 / v.Length;
			v *= distance;
			Matrix2d mat = Matrix2d.Displacement(v);
			return ConvertToEnginePoint(startPoint.TransformBy(mat));
		}

		/// <summary>
		/// Returns the point at the given fraction of the segment's length from the start.
		/// </summary>
		public override IEnginePoint GetPointAtRelativeDistance(double distance)
		{
			Point2d startPoint = InternalShape.StartPoint;
			Vector2d v = InternalShape.StartPoint.GetVectorTo(InternalShape.EndPoint);
			v *= 1.0 / v.Length;
			// The fraction is turned into a length first. Example: 0.5 on (0,0) to (3,4) moves 2.5
			// and gives (1.5,2).
			v *= distance * InternalShape.Length;
			Matrix2d mat = Matrix2d.Displacement(v);
			return ConvertToEnginePoint(startPoint.TransformBy(mat));
		}

		private IEnginePoint ConvertToEnginePoint(Point2d acadPoint)
		{
			IEnginePoint iEnginePoint = EngineGeometryFactory.Default.CreatePoint();
			((AcadEnginePoint)iEnginePoint).InternalShape = acadPoint;
			return iEnginePoint;
		}

		public override bool IsLineSegment => true;

		public override void SplitAtAbsoluteDistance(double distance, out IEngineSegment fromSegment, out IEngineSegment toSegment)
		{
			// The value is passed to GetSplitCurves, and both resulting pieces are cast to
			// LineSegment2d.
			Curve2d[] splitCurves = ((Curve2d)InternalShape).GetSplitCurves(distance);
			LineSegment2d lineSegment2d = (LineSegment2d)splitCurves[0];
			LineSegment2d lineSegment2d2 = (LineSegment2d)splitCurves[1];
			fromSegment = AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(lineSegment2d);
			toSegment = AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(lineSegment2d2);
		}

		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
