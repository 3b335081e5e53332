/*
 * Wraps an AutoCAD Point2dCollection as an engine multipoint. The bounding box is rebuilt from the
 * points on every read. Cloning copies the points into a new collection through the factory, and
 * AddPoint appends a point built from the given X and Y. A null collection counts as empty and
 * gives a null extent.
 */
using Thiessen.CoreGeometry;
using Autodesk.AutoCAD.Geometry;
using Thiessen.Core.Classic.Diagrams;
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	public class AcadEngineMultipoint : EngineMultipoint, IAcadEngineGeometry
	{
		private Extent m_extent;

		public Point2dCollection InternalShape { get; set; }

		public override Extent ShapeExtent
		{
			get
			{
				if (InternalShape == null)
				{
					return null;
				}
				// The same Extent object is reused and refilled on each read, so a caller holding
				// an earlier result sees it change on the next read.
				if (m_extent == null)
				{
					m_extent = new Extent();
				}
				// The bounds start inverted so that the first point sets all four; with no points
				// they stay at XMin = double.MaxValue and XMax = double.MinValue.
				m_extent.XMax = double.MinValue;
				m_extent.XMin = double.MaxValue;
				m_extent.YMax = double.MinValue;
				m_extent.YMin = double.MaxValue;
				Point2dCollectionEnumerator pointEnumerator = InternalShape.GetEnumerator();
				while (pointEnumerator.MoveNext())
				{
					Point2d current = pointEnumerator.Current;
					if (current.X > m_extent.XMax)
					{
						m_extent.XMax = current.X;
					}
					if (current.Y > m_extent.YMax)
					{
						m_extent.YMax = current.Y;
					}
					if (current.X < m_extent.XMin)
					{
						m_extent.XMin = current.X;
					}
					if (current.Y < m_extent.YMin)
					{
						m_extent.YMin = current.Y;
					}
				}
				return m_extent;
			}
		}

		public override bool IsEmpty => InternalShape == null;

		public Entity2d AcadShape { get; private set; }

		public override IEngineGeometry CreateClone()
		{
			Point2dCollection copy = null;
			if (InternalShape != null)
			{
				copy = new Point2dCollection();
				foreach (Point2d p in InternalShape)
				{
					copy.Add(p);
				}
			}
			return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(copy);
		}

		public override void AddPoint(IEnginePoint point)
		{
			Point2d value = new Point2d(point.X, point.Y);
			// InternalShape must already be a collection; when it is null this line throws.
			InternalShape.Add(value);
		}

		public override void Project(IEngineSpatialReference spatialReference)
		{
		}
	}
}
