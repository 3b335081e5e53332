/*
 * Builds a result polygon collection from topology polygons keyed by parent ID.
 */
using System.Collections.Generic;

namespace Thiessen.Topology
{
	public interface IModifiedPolygonsCollectorAfterMerge
	{
		IThiessenResultPolygonsCollection CollectModifiedPolygons(Dictionary<int, ISimpleTopologyPolygon> mainPolygonsByParentId);
	}
}
