/*
 * Builds new Thiessen segments from the Adapter's state. Each clone or clipped piece takes the
 * source segment's parent ID, the Adapter's current RegisteredSegmentsCount and the Adapter's
 * tolerance. SplitByBoundaryAndRegister clips a segment to the Adapter's boundary and registers
 * every resulting piece. Adapter must be set before CloneSegment or splitting.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components
{
	public class ThiessenSegmentAdapterEngine
	{
		public ThiessenSegmentAdapter Adapter { get; set; }

		public bool Intersects(IThiessenRing boundingPolygon, IThiessenSegment newSegment)
		{
			IEngineSegment segment = newSegment.Segment;

			return boundingPolygon.IntersectsLine(segment.FromPoint.X, segment.FromPoint.Y, segment.ToPoint.X, segment.ToPoint.Y);
		}

		public IThiessenSegment CloneSegment(IThiessenSegment newSegment)
		{
			return CreateSegment(
						newSegment,
						newSegment.Segment.CreateClone<IEngineSegment>());
		}

		private IThiessenSegment CreateSegment(IThiessenSegment newSegment, IEngineSegment segmentGeometry)
		{
			return new ThiessenSegment(
						segmentGeometry,
						newSegment.ParentID,
						Adapter.RegisteredSegmentsCount,
						Adapter.Tolerance);
		}

		public bool SplitByBoundaryAndRegister(IThiessenSegment newSegment)
		{
			IEnginePolyline clippedSegment = Adapter.Boundary.Intersect(newSegment);

			// When the segment has no overlap with the boundary, this returns false and registers
			// nothing.
			if (clippedSegment.IsEmpty)
			{
				return false;
			}

			foreach (IEngineSegment splitSegment in clippedSegment.ToSegments())
			{
				IThiessenSegment splitedThiessenSegment = CreateSegment(newSegment, splitSegment);

				Adapter.RegisterNewSegment(splitedThiessenSegment);
			}

			return true;
		}
	}
}
