/*
 * Adapts a NetTopologySuite LineString, usually a LinearRing, to the engine's ring interface, used
 * to measure positions along the boundary and to edit it segment by segment. Segments are formed
 * from consecutive coordinates, so segment i runs from coordinate i to i+1. Editing members
 * (ReplaceSegment, AddEdge, ReverseOrientation) each replace InternalShape with a new line instead
 * of mutating it. Closure and orientation checks apply only when the shape is a LinearRing; a
 * plain LineString reports neither closed nor exterior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
	public class GeoApiRing : EngineRing, IGeoApiGeometry
	{
		#region Implementation of IGeometry

		public LineString InternalShape { get; set; }
		public override Extent ShapeExtent
		{
			get { return GeometryUtils.GetGeometryExtent(InternalShape); }
		}
		public override bool IsEmpty
		{
			get { return GeometryUtils.IsNullOrEmpty(InternalShape); }
		}
		public override IEngineGeometry CreateClone()
		{
			return new GeoApiRing { InternalShape = GeometryUtils.CreateClone(InternalShape) };
		}

		#endregion

		public override IEnumerable<IEngineSegment> ToSegments()
		{
			List<IEngineSegment> result = new List<IEngineSegment>();
			if (InternalShape.Coordinates.Length < 2)
			{
				return result;
			}

			for (int i = 0; i != InternalShape.Coordinates.Length - 1; i++)
			{
				Coordinate fromCoord = InternalShape.Coordinates[i];
				Coordinate toCoord = InternalShape.Coordinates[i + 1];
				result.Add(
					new GeoApiSegment
					{
						InternalShape = new LineSegment(fromCoord, toCoord)
					});
			}
			return result;
		}

		public override void ReplaceSegment(int segmentIndex, params IEngineSegment[] newSegments)
		{
			InternalShape = GeometryUtils.ReplaceSegments(InternalShape, segmentIndex, 1, true, newSegments);
		}

		/// <summary>
		/// Returns the distance from the point to the nearest segment; the earlier segment wins
		/// ties. distanceAlongRing adds the lengths of all segments before that one to the distance
		/// from its start to the projection. Example: segment lengths 3 and 4, nearest point on the
		/// second, 1 from its start, gives 3 + 1 = 4. A ring without segments returns
		/// double.MaxValue and 0.
		/// </summary>
		public override double GetDistanceFromPoint(IEnginePoint point, out double distanceAlongRing)
		{
			Double minDistance = Double.MaxValue;
			distanceAlongRing = 0;
			var segments = ToSegments().ToList();
			int closestSegmentIndex = -1;
			for (int i = 0; i < segments.Count; i++)
			{
				double distance = segments[i].GetDistanceToPoint(point);
				if (distance < minDistance)
				{
					closestSegmentIndex = i;
				}
				minDistance = Math.Min(minDistance, distance);
			}
			for (int i = 0; i < closestSegmentIndex; i++)
			{
				distanceAlongRing += segments[i].Length;
			}
			if (closestSegmentIndex >= 0)
			{
				GeoApiSegment closestSegment = (GeoApiSegment)segments[closestSegmentIndex];
				Coordinate closestPoint = closestSegment.InternalShape.ClosestPoint(((GeoApiPoint)point).InternalShape.Coordinate);
				GeoApiSegment segmentToClosestPoint = new GeoApiSegment { InternalShape = new LineSegment(((GeoApiPoint)closestSegment.FromPoint).InternalShape.Coordinate, closestPoint) };
				distanceAlongRing += segmentToClosestPoint.Length;
			}
			return minDistance;
		}

		public override int SegmentCount
		{
			get { return InternalShape.Coordinates.Length - 1; }
		}

		public override IEngineSegment GetSegment(int index)
		{
			return GeometryUtils.GetSegmentFromLineString(InternalShape, index);
		}

		public override IEngineRing CloneEmpty()
		{
			GeoApiRing result = new GeoApiRing();
			// The copy holds a zero-coordinate plain LineString, not a LinearRing, so IsClosed and
			// IsExterior are false for it.
			result.InternalShape = new LineString(new Coordinate[0]);
			return result;
		}

		public override void ReverseOrientation()
		{
			InternalShape = (LineString)InternalShape.Reverse();
		}

		public bool IsClosed
		{
			get
			{
				LinearRing ring = InternalShape as LinearRing;
				return ring != null && ring.IsClosed;
			}
		}

		public override bool IsExterior
		{
			get
			{
				LinearRing ring = InternalShape as LinearRing;
				if (ring == null)
				{
					return false;
				}
				// A LinearRing only counts as exterior when it encloses a nonzero area and runs
				// clockwise.
				double area = new Polygon(ring).Area;
				return area > 0 && !ring.IsCCW;
			}
		}

		public override void AddEdge(IEnginePath path)
		{
			InternalShape = GeometryUtils.AppendPathToEnd(InternalShape, path, true);
		}

		public override IEnumerable<IEnginePoint> ToPoints()
		{
			return GeometryUtils.ToPoints(InternalShape);
		}

		public Geometry Geometry
		{
			get { return InternalShape; }
		}

		/// <summary>
		/// Does nothing; the NTS shape is not projected.
		/// </summary>
		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
