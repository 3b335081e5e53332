/*
 * Stores a ring as an ordered list of engine segments whose ends join. The bounding box is cached
 * and recomputed only when flagged: on the first read and after AddEdge. Assigning InternalShape
 * or moving segment endpoints leaves a cached extent as it was. ToPoints lists each segment's
 * start and repeats the first point to close the ring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;
using Autodesk.AutoCAD.Geometry;
using Thiessen.Core.Classic.Diagrams;
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	public class AcadEngineRing : EngineRing
	{
		private bool m_ExtentNeedsUpdate = true;

		private Extent m_extent;

		public List<IEngineSegment> InternalShape { get; set; }

		public override Extent ShapeExtent
		{
			get
			{
				if (m_extent == null)
				{
					m_ExtentNeedsUpdate = true;
					m_extent = new Extent();
				}
				if (!m_ExtentNeedsUpdate)
				{
					return m_extent;
				}
				m_extent.XMin = double.MaxValue;
				m_extent.YMin = double.MaxValue;
				m_extent.XMax = double.MinValue;
				m_extent.YMax = double.MinValue;
				// Both ends of every segment count; a null InternalShape throws.
				foreach (IEngineSegment item in InternalShape)
				{
					if (item.FromPoint.X > m_extent.XMax)
					{
						m_extent.XMax = item.FromPoint.X;
					}
					if (item.FromPoint.X < m_extent.XMin)
					{
						m_extent.XMin = item.FromPoint.X;
					}
					if (item.ToPoint.X > m_extent.XMax)
					{
						m_extent.XMax = item.ToPoint.X;
					}
					if (item.ToPoint.X < m_extent.XMin)
					{
						m_extent.XMin = item.ToPoint.X;
					}
					if (item.FromPoint.Y > m_extent.YMax)
					{
						m_extent.YMax = item.FromPoint.Y;
					}
					if (item.FromPoint.Y < m_extent.YMin)
					{
						m_extent.YMin = item.FromPoint.Y;
					}
					if (item.ToPoint.Y > m_extent.YMax)
					{
						m_extent.YMax = item.ToPoint.Y;
					}
					if (item.ToPoint.Y < m_extent.YMin)
					{
						m_extent.YMin = item.ToPoint.Y;
					}
				}
				m_ExtentNeedsUpdate = false;
				return m_extent;
			}
		}

		public override bool IsEmpty
		{
			get
			{
				// Counts as empty when the list is null or holds no segments.
				if (InternalShape != null && ToSegments().Any())
				{
					return false;
				}
				return true;
			}
		}

		public override IEngineGeometry CreateClone()
		{
			// The clone gets its own copies of the segments, so adding edges to or reversing one ring
			// leaves the other as it was.
			return new AcadEngineRing
			{
				InternalShape = InternalShape?.Select(segment => (IEngineSegment)segment.CreateClone()).ToList()
			};
		}

		public override IEnumerable<IEngineSegment> ToSegments()
		{
			List<IEngineSegment> list = new List<IEngineSegment>();
			foreach (IEngineSegment item in InternalShape)
			{
				list.Add(item);
			}
			return list;
		}

		public override double GetDistanceFromPoint(IEnginePoint point, out double distanceAlongRing)
		{
			double distance = double.MaxValue;
			Point2d thePoint = new Point2d(point.X, point.Y);
			int index = 0;
			int closestIndex = 0;
			// Every segment must be an AcadEngineSegment. On a tie, the earlier segment is kept.
			foreach (AcadEngineSegment item in InternalShape.Cast<AcadEngineSegment>())
			{
				double distanceTo = item.InternalShape.GetDistanceTo(thePoint);
				if (distanceTo < distance)
				{
					distance = distanceTo;
					closestIndex = index;
				}
				index++;
			}
			distanceAlongRing = 0.0;
			// The distance along the ring runs to the start of the closest segment, not to the
			// nearest point on it. Example: segment lengths 3, 4 and 5 with the third closest give
			// 7. An empty ring returns double.MaxValue and 0.
			for (int i = 0; i < closestIndex; i++)
			{
				distanceAlongRing += InternalShape[i].Length;
			}
			return distance;
		}

		public override IEngineSegment GetSegment(int segmentIndex)
		{
			return InternalShape[segmentIndex];
		}

		/// <summary>
		/// Each call copies the list through ToSegments to count it.
		/// </summary>
		public override int SegmentCount => ToSegments().Count();

		public override IEngineRing CloneEmpty()
		{
			return AcadEngineGeometryFactory.AcadDefault.CreateRing();
		}

		public override void ReverseOrientation()
		{
			// The list order is reversed, then each segment's ends are swapped in place, so each
			// segment's end still meets the next one's start.
			InternalShape.Reverse();
			foreach (IEngineSegment item in InternalShape)
			{
				// This must be read before the first assignment. For AcadEngineSegment it is the
				// cached point object, which keeps the old start only until its FromPoint getter
				// is read again.
				IEnginePoint fromPoint = item.FromPoint;
				item.FromPoint = item.ToPoint;
				item.ToPoint = fromPoint;
			}
		}

		public override bool IsExterior => true;

		public override void AddEdge(IEnginePath path)
		{
			for (int i = 0; i < path.SegmentCount; i++)
			{
				InternalShape.Add(path.GetSegment(i));
			}
			m_ExtentNeedsUpdate = true;
		}

		public override IEnumerable<IEnginePoint> ToPoints()
		{
			List<IEnginePoint> list = new List<IEnginePoint>();
			foreach (IEngineSegment item in ToSegments())
			{
				list.Add(item.FromPoint);
			}
			// Repeats the first point to close the ring; on an empty ring First throws
			// InvalidOperationException.
			list.Add(list.First());
			return list;
		}

		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
