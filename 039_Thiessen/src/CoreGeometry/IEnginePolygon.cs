/*
 * Polygon geometry built from rings, with containment and intersection tests, area, and in-place
 * union and clipping. It can be intersected with a segment, another polygon or an extent. Exterior
 * rings are listed separately, and interior rings are queried per exterior ring.
 */
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;

namespace Thiessen.CoreGeometry
{
	public interface IEnginePolygon: IEngineGeometry
	{
		void AddRing(IEngineRing ring);

		bool IsAnyhowIntersecting(IEngineGeometry geometry);
		bool Contains(IEngineGeometry geometry);

		bool IsStrongOverlapping( IEnginePolyline polyline );

		double Area { get; }
		void AppendPolygon(IEnginePolygon otherPolygon);

		IEnginePolyline Intersect(IEngineSegment segment);
		IEnginePolygon Intersect(IEnginePolygon polygon);

		void ClipBy(IEnginePolygon polygon);

		IEnumerable<IEngineRing> GetExteriorRings();

		IEnumerable<IEngineRing> GetInteriorRings(IEngineRing exteriorRing);

		IEnginePolygon Intersect(Extent envelope);

		void Simplify();

		bool IsClosed { get; }

		bool HasExteriorRings { get; }
	}
}
