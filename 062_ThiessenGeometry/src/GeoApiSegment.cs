/*
 * Wraps a NetTopologySuite LineSegment as an engine segment, supplying endpoint access, distances,
 * interpolation and splitting. Distance-based lookups convert an absolute distance into a fraction
 * of the length and interpolate with PointAlong. Splitting builds two new segments and leaves this
 * one unchanged. The endpoint getters hand out cached point objects that are refreshed on every
 * read.
 */
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
	public class GeoApiSegment : EngineSegment, IGeoApiGeometry
	{
		#region Implementation of IGeometry

		public LineSegment InternalShape;
		public override Extent ShapeExtent
		{
			get { return GeometryUtils.GetGeometryExtent(InternalShape); }
		}
		public override bool IsEmpty
		{
			get { return InternalShape == null || InternalShape.P0 == null || InternalShape.P1 == null; }
		}
		public override IEngineGeometry CreateClone()
		{
			// Copies the ordinates into new coordinates, so the clone shares no Coordinate objects
			// with this segment.
			LineSegment shape = new LineSegment(InternalShape.P0.X, InternalShape.P0.Y, InternalShape.P1.X, InternalShape.P1.Y);
			return new GeoApiSegment { InternalShape = shape };
		}

		#endregion

		public override double Length
		{
			get { return InternalShape.Length; }
		}

		private GeoApiPoint m_from;
		public override IEnginePoint FromPoint
		{
			get
			{
				if (m_from == null)
				{
					m_from = new GeoApiPoint();
				}
				// The same GeoApiPoint instance is returned on every read with a fresh shape, so a
				// reference kept from an earlier call follows later changes to P0.
				m_from.InternalShape = new Point(InternalShape.P0.X, InternalShape.P0.Y);
				return m_from;
			}
			// Stores the point's Coordinate object itself, so the segment and that point share one
			// instance afterwards.
			set { InternalShape.P0 = ((GeoApiPoint)value).InternalShape.Coordinate; }
		}

		private GeoApiPoint m_to;
		public override IEnginePoint ToPoint
		{
			get
			{
				if (m_to == null)
				{
					m_to = new GeoApiPoint();
				}
				m_to.InternalShape = new Point(InternalShape.P1.X, InternalShape.P1.Y);
				return m_to;
			}
			set { InternalShape.P1 = ((GeoApiPoint)value).InternalShape.Coordinate; }
		}

		public override double GetDistanceToPoint(FortuneVector point)
		{
			return InternalShape.Distance(new Coordinate(point.X, point.Y));
		}

		public override double GetDistanceToPoint(IEnginePoint point)
		{
			return InternalShape.Distance(new Coordinate(point.X, point.Y));
		}

		public override IEnginePoint CreateCompatiblePoint()
		{
			return new GeoApiPoint { InternalShape = new Point(0,0) };
		}

		public override IEnginePoint GetPointAtAbsoluteDistance(double distance)
		{
			// A zero-length segment keeps the fraction at 0 and yields P0. Example: length 10 and
			// distance 4 give 0.4.
			double relativeDistance = 0;
			double length = this.Length;
			if (length > 0)
			{
				relativeDistance = distance / length;
			}
			return GetPointAtRelativeDistance(relativeDistance);
		}

		public override IEnginePoint GetPointAtRelativeDistance(double distance)
		{
			// Only values above 1 are clamped, so a distance past the end returns P1.
			if (distance > 1)
			{
				distance = 1;
			}
			return new GeoApiPoint{InternalShape = new Point(InternalShape.PointAlong(distance))};
		}

		public override bool IsLineSegment
		{
			get { return true; }
		}

		public override void SplitAtAbsoluteDistance(double distance, out IEngineSegment fromSegment, out IEngineSegment toSegment)
		{
			// A distance past the end clamps to P1, leaving toSegment zero-length.
			IEnginePoint newPoint = GetPointAtAbsoluteDistance(distance);
			fromSegment = new GeoApiSegment
			{
				InternalShape = new LineSegment(InternalShape.P0.X, InternalShape.P0.Y, newPoint.X, newPoint.Y)
			};
			toSegment = new GeoApiSegment
			{
				InternalShape = new LineSegment(newPoint.X, newPoint.Y, InternalShape.P1.X, InternalShape.P1.Y)
			};
		}

		/// <summary>
		/// Builds a new two-point LineString on each call, so changes to it do not reach
		/// InternalShape.
		/// </summary>
		public Geometry Geometry { get { return new LineString(new Coordinate[] { InternalShape.P0, InternalShape.P1 }); } }

		/// <summary>
		/// Does nothing; the NTS shape is not projected.
		/// </summary>
		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
