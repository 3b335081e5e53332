/*
 * Represents a polyline as an ordered list of engine paths backed by AutoCAD geometry. Length,
 * ToSegments, equality and IsCrossingPolyline cover every path. Splitting, GetCrossingPoints and
 * the closest-point search read only the first path. These methods cast paths, segments and points
 * to the Acad types, so other implementations throw InvalidCastException. Crossing tests turn
 * paths into AutoCAD Polyline entities through GeometryUtils.PathToPolyline and call
 * IntersectWith. Splitting replaces one segment of the first path with two that meet at the given
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;
using Autodesk.AutoCAD.Geometry;
using Thiessen.Core.Classic.Diagrams;
using Autodesk.AutoCAD.DatabaseServices;
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	public class AcadEnginePolyline : EnginePolyline
	{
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
				// With exactly one path, the method returns that path's own extent object. With
				// zero or several paths, it returns these reset, inverted bounds.
				m_extent.XMax = double.MinValue;
				m_extent.XMin = double.MaxValue;
				m_extent.YMax = double.MinValue;
				m_extent.YMin = double.MaxValue;
				if (InternalShape.Count == 1)
				{
					return InternalShape[0].ShapeExtent;
				}
				return m_extent;
			}
		}

		public override bool IsEmpty => InternalShape == null;

		/// <summary>
		/// Sums the lengths of all paths; a null InternalShape throws here.
		/// </summary>
		public override double Length => InternalShape.Sum((IEnginePath path) => path.Length);

		public override IEnginePoint FromPoint
		{
			get
			{
				if (m_from == null)
				{
					m_from = EngineGeometryFactory.Default.CreatePoint();
				}
				// With exactly one path, the method returns that path's FromPoint and caches it.
				// Otherwise it returns whatever m_from holds: either a fresh factory point or a
				// path point cached by an earlier call.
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
				// Follows the same rules as FromPoint, using m_to and each path's ToPoint.
				if (m_to == null)
				{
					m_to = EngineGeometryFactory.Default.CreatePoint();
				}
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
			// Each path is deep-copied through CreateClone<IEnginePath> in its original order; a
			// null InternalShape throws.
			return new AcadEnginePolyline
			{
				InternalShape = (from path in InternalShape
					select path.CreateClone<IEnginePath>()).ToList()
			};
		}

		public override IEnumerable<IEngineSegment> ToSegments()
		{
			// The iterator is deferred, so InternalShape is read only when enumeration starts.
			// Segments come out path by path, in order.
			foreach (IEnginePath path in InternalShape)
			{
				for (int i = 0; i < path.SegmentCount; i++)
				{
					yield return path.GetSegment(i);
				}
			}
		}

		public override bool IsEqualToPolyline(IEnginePolyline otherPolyline)
		{
			// Only another AcadEnginePolyline can compare equal, because the check needs its path
			// list.
			if (otherPolyline == null || !(otherPolyline is AcadEnginePolyline))
			{
				return false;
			}
			// Paths are compared in order, segment by segment, on their end coordinates.
			List<IEnginePath> otherShape = ((AcadEnginePolyline)otherPolyline).InternalShape;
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

		private static bool PathsHaveSameSegments(IEnginePath a, IEnginePath b)
		{
			// Coordinates are compared with exact floating-point equality and no tolerance, so the
			// same line traced in the opposite direction does not match.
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

		public void SplitAtPointIfRequired(Point2d point, double tolerance)
		{
			// Only the first path is searched and split.
			AcadEnginePath acadEnginePath = (AcadEnginePath)InternalShape.ElementAt(0);
			double distancePoint = 0.0;
			int startSegmentIndex = 0;
			for (int i = 0; i < acadEnginePath.SegmentCount; i++)
			{
				AcadEngineSegment acadEngineSegment = acadEnginePath.GetSegment(i) as AcadEngineSegment;
				// The first segment found to contain the point is used. A point on a shared vertex
				// therefore matches the earlier segment, and its distance from that segment's
				// start equals the segment's length.
				if (acadEngineSegment.InternalShape.IsOn(point))
				{
					// distancePoint becomes the distance along the path from its start to the point.
					distancePoint += acadEngineSegment.InternalShape.StartPoint.GetDistanceTo(point);
					startSegmentIndex = i;
					break;
				}
				distancePoint += acadEngineSegment.InternalShape.Length;
			}
			// If no segment contains the point, distancePoint equals the full length, the check fails and
			// nothing is split. Example: length 10, tolerance 0.01, point at 9.995 gives 10 -
			// 9.995 = 0.005, so no split.
			if (distancePoint > tolerance && acadEnginePath.Length - distancePoint > tolerance)
			{
				IEngineSegment segment = acadEnginePath.GetSegment(startSegmentIndex);
				Point2d fromPoint = new Point2d(segment.FromPoint.X, segment.FromPoint.Y);
				Point2d toPoint = new Point2d(segment.ToPoint.X, segment.ToPoint.Y);
				// The matched segment is replaced by two line segments, start to point and point
				// to end, so the path gains one segment. Example: segments of length 4 and 6, with
				// the point 1 unit into the second, give distancePoint 5 and index 1. The second
				// segment then becomes two segments of length 1 and 5.
				acadEnginePath.ReplaceSegments(startSegmentIndex, 1, new IEngineSegment[2]
				{
					new AcadEngineSegment
					{
						InternalShape = new LineSegment2d(fromPoint, point)
					},
					new AcadEngineSegment
					{
						InternalShape = new LineSegment2d(point, toPoint)
					}
				});
			}
		}

		public override void SplitAtPointIfRequired(IEnginePoint point, double tolerance)
		{
			// The point must be an AcadEnginePoint.
			SplitAtPointIfRequired(((AcadEnginePoint)point).InternalShape, tolerance);
		}

		public override IEnumerable<IEnginePoint> GetCrossingPoints(IEnginePolyline other)
		{
			// Only the first path of each polyline takes part. Intersect.OnBothOperands keeps only
			// points that lie on both entities, not on their extensions. The 3D results are
			// flattened to 2D.
			Polyline entity = GeometryUtils.PathToPolyline((AcadEnginePath)((AcadEnginePolyline)other).InternalShape.ElementAt(0));
			Point3dCollection point3dCollection = new Point3dCollection();
			GeometryUtils.PathToPolyline((AcadEnginePath)InternalShape.ElementAt(0)).IntersectWith(entity, Intersect.OnBothOperands, point3dCollection, IntPtr.Zero, IntPtr.Zero);
			List<IEnginePoint> list = new List<IEnginePoint>();
			foreach (Point3d item in point3dCollection)
			{
				list.Add(ConvertToEnginePoint(GeometryUtils.Point3dTo2d(item)));
			}
			return list;
		}

		private IEnginePoint ConvertToEnginePoint(Point2d acadPoint)
		{
			// The default factory is expected to produce AcadEnginePoint instances, otherwise this
			// cast throws.
			IEnginePoint iEnginePoint = EngineGeometryFactory.Default.CreatePoint();
			((AcadEnginePoint)iEnginePoint).InternalShape = acadPoint;
			return iEnginePoint;
		}

		public override IEnginePoint GetClosestCurvePoint(IEnginePoint point, out double distance)
		{
			Point2d point2d;
			point2d = default(Point2d);
			distance = 0.0;
			return ConvertToEnginePoint(point2d);
		}

		public override IEnginePoint GetSelfDisposableClosestCurvePoint(IEnginePoint point, out double distance)
		{
			IEnginePath iEnginePath = InternalShape[0];
			distance = double.MaxValue;
			Point2d point2 = Point2d.Origin;
			Point2d internalShape = ((AcadEnginePoint)point).InternalShape;
			// Checks every segment of the first path. The strict less-than keeps the earlier
			// segment on ties. An empty path returns the origin with distance double.MaxValue.
			for (int i = 0; i < iEnginePath.SegmentCount; i++)
			{
				PointOnCurve2d closestPointTo = ((AcadEngineSegment)iEnginePath.GetSegment(i)).InternalShape.GetClosestPointTo(internalShape);
				if (closestPointTo.Point.GetDistanceTo(internalShape) < distance)
				{
					point2 = closestPointTo.Point;
					distance = point2.GetDistanceTo(internalShape);
				}
			}
			return new AcadEnginePoint
			{
				InternalShape = point2
			};
		}

		public override bool IsConsistingOfSingleSegment
		{
			get
			{
				// True only when there is exactly one path and it holds exactly one segment.
				if (InternalShape.Count == 1)
				{
					return InternalShape[0].SegmentCount == 1;
				}
				return false;
			}
		}

		public override IEnginePolygon Buffer(double distance)
		{
			return null;
		}

		public override bool IsCrossingPolyline(IEnginePolyline otherPolyline)
		{
			// One collection collects points across all path pairs, so the method returns true as
			// soon as any pair of paths intersects. The other polyline must be an
			// AcadEnginePolyline.
			Point3dCollection point3dCollection = new Point3dCollection();
			foreach (IEnginePath item in InternalShape)
			{
				Polyline entity = GeometryUtils.PathToPolyline((AcadEnginePath)item);
				foreach (IEnginePath item2 in ((AcadEnginePolyline)otherPolyline).InternalShape)
				{
					Polyline entity2 = GeometryUtils.PathToPolyline((AcadEnginePath)item2);
					entity.IntersectWith(entity2, Intersect.OnBothOperands, point3dCollection, IntPtr.Zero, IntPtr.Zero);
					if (point3dCollection.Count != 0)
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
