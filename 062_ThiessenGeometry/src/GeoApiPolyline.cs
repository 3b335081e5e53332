/*
 * Adapts a NetTopologySuite LineString to the engine's polyline interface, so that the diagram
 * code can measure, split, buffer and intersect lines. Every argument typed as an engine point or
 * polyline is cast to its GeoApi counterpart, so mixing in other engine implementations throws
 * InvalidCastException. ToSegments cuts the line into segments between consecutive coordinates,
 * and the closest-point search walks those segments. SplitAtPointIfRequired is the only member
 * that replaces InternalShape, so wrappers obtained earlier keep the old line.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
	public class GeoApiPolyline : EnginePolyline, IGeoApiGeometry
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
			return new GeoApiPolyline { InternalShape = GeometryUtils.CreateClone(InternalShape) };
		}

		#endregion

		public override double Length
		{
			get { return InternalShape.Length; }
		}
		public override IEnginePoint FromPoint
		{
			get { return new GeoApiPoint { InternalShape = InternalShape.StartPoint }; }
		}
		public override IEnginePoint ToPoint
		{
			get { return new GeoApiPoint { InternalShape = InternalShape.EndPoint }; }
		}
		public override IEnumerable<IEngineSegment> ToSegments()
		{
			List<IEngineSegment> result = new List<IEngineSegment>();
			// A null shape, or a line with fewer than two coordinates, yields an empty list rather
			// than throwing, so callers can iterate without checks.
			if (InternalShape == null || InternalShape.Coordinates.Length < 2)
			{
				return result;
			}

			for (int i = 0; i < InternalShape.Coordinates.Length - 1; i++)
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

		public override bool IsEqualToPolyline(IEnginePolyline otherPolyline)
		{
			return InternalShape.EqualsTopologically(((GeoApiPolyline)otherPolyline).InternalShape);
		}

		public override IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other)
		{
			// The iterator is lazy, so the intersection is computed only when the result is first
			// enumerated. Every coordinate of the intersection becomes a point, so an overlapping
			// stretch contributes all of its vertices, not just its ends.
			Geometry hitResult = InternalShape.Intersection(((GeoApiPolyline)other).InternalShape);
			for (int i = 0; i < hitResult.Coordinates.Length; i++)
			{
				Coordinate coord = hitResult.Coordinates[i];
				yield return new GeoApiPoint { InternalShape = new Point(coord) };
			}
		}

		public override IEnginePoint GetClosestCurvePoint(IEnginePoint point, out double distance)
		{
			return GetSelfDisposableClosestCurvePoint(point, out distance);
		}

		/// <summary>
		/// Projects the point onto each segment and keeps the nearest projection; on equal
		/// distances the earlier segment wins because the test is strict. With no segments,
		/// distance stays double.MaxValue and null is returned.
		/// </summary>
		public override IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance)
		{
			IEnumerable<LineSegment> segments = ToSegments().Select(s => ((GeoApiSegment)s).InternalShape);
			Coordinate pointCoord = ((GeoApiPoint)point).InternalShape.Coordinate;
			distance = double.MaxValue;
			Coordinate closestCoord = null;
			foreach (LineSegment s in segments)
			{
				Coordinate closePoint = s.ClosestPoint(pointCoord);
				LineSegment testDistanceSegment = new LineSegment(closePoint, pointCoord);
				double thisDistance = testDistanceSegment.Length;
				if (thisDistance < distance)
				{
					closestCoord = closePoint;
					distance = thisDistance;
				}
			}
			if (closestCoord == null)
			{
				return null;
			}
			// The returned point holds its own copy of the coordinate.
			return new GeoApiPoint { InternalShape = new Point(closestCoord.Copy()) };
		}

		/// <summary>
		/// Inserts the projection of the point onto the closest segment when it is below tolerance
		/// and not already a vertex; the line is rebuilt only if the point was inserted.
		/// </summary>
		public override void SplitAtPointIfRequired(IEnginePoint point, double tolerance)
		{
			Point pointShape = ((GeoApiPoint)point).InternalShape;
			Coordinate[] coords = InternalShape.Coordinates;
			// Collects coords[0..n-2] during the loop; the last vertex is appended only when a
			// point is inserted, so this list is otherwise discarded.
			List<Coordinate> newCoords = new List<Coordinate>();
			if (coords.Length < 2)
			{
				throw new System.Exception("Not enough points for a line string");
			}

			double closestDistance = double.MaxValue;
			Coordinate closestPoint = null;
			int insertIndex = -1;
			bool insertPointOnClosestDistance = false;
			for (int i = 0; i < coords.Length - 1; i++)
			{
				newCoords.Add(coords[i]);
				Coordinate closePoint = new LineSegment(coords[i], coords[i + 1]).ClosestPoint(pointShape.Coordinate);
				LineSegment testDistanceSegment = new LineSegment(closePoint, pointShape.Coordinate);
				double thisDistance = testDistanceSegment.Length;

				// Only the projection onto the closest segment is kept for insertion.
				if (thisDistance < closestDistance)
				{
					closestDistance = thisDistance;
					closestPoint = closePoint;
					insertIndex = i + 1;
				}
			}
			// Insertion needs a projection closer than tolerance that does not coincide in 2D with
			// either end of its segment. Example: vertices A,B,C and a projection P inside BC give
			// insertIndex 2; [A,B] becomes [A,B,P], then C is added, giving [A,B,P,C].
			insertPointOnClosestDistance = closestPoint != null && closestDistance < tolerance
				&& !closestPoint.Equals2D(coords[insertIndex - 1]) && !closestPoint.Equals2D(coords[insertIndex]);
			if (insertPointOnClosestDistance)
			{
				newCoords.Insert(insertIndex, closestPoint);
				newCoords.Add(coords.Last());
				InternalShape = new LineString(newCoords.ToArray());
			}
		}

		public override bool IsConsistingOfSingleSegment
		{
			get { return InternalShape.Coordinates.Length == 2; }
		}

		public override IEnginePolygon Buffer(double distance)
		{
			// The cast assumes the buffer comes back as a single Polygon; it is wrapped in a
			// one-member MultiPolygon for GeoApiPolygon.
			Polygon newPoly = (Polygon)InternalShape.Buffer(distance);
			Polygon[] polys = new Polygon[] { newPoly };
			return new GeoApiPolygon { InternalShape = new MultiPolygon(polys) };
		}

		public override bool IsCrossingPolyline(IEnginePolyline otherPolyline)
		{
			// Uses the NTS Crosses predicate, which is stricter than a plain intersection test:
			// touching at endpoints or overlapping does not count.
			return InternalShape.Crosses(((GeoApiPolyline)otherPolyline).InternalShape);
		}

		public Geometry Geometry { get { return InternalShape; } }

		/// <summary>
		/// Does nothing; the NTS shape is not projected.
		/// </summary>
		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
