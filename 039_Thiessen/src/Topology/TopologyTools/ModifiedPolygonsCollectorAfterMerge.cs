/*
 * Turns the merged main polygons into a result collection, with one ThiessenResultantPolygon for
 * each dictionary entry. Each one is keyed by the polygon's ParentId and uses the polygon's
 * geometry as its shape.
 */
using System;
using System.Collections.Generic;
using Thiessen.CommonCore.Components;

namespace Thiessen.Topology.TopologyTools
{
	class ModifiedPolygonsCollectorAfterMerge : IModifiedPolygonsCollectorAfterMerge
	{
		#region IModifiedPolygonsCollectorAfterMerge Members

		public IThiessenResultPolygonsCollection CollectModifiedPolygons(Dictionary<Int32, ISimpleTopologyPolygon> mainPolygonsByParentId)
		{
			IThiessenResultPolygonsCollection resultedPolygons = new ThiessenResultPolygonsCollection();

			// Results follow the dictionary's enumeration order.
			foreach (ISimpleTopologyPolygon polygon in mainPolygonsByParentId.Values)
			{
				resultedPolygons.Add(new ThiessenResultantPolygon(polygon.ParentId) { Shape = polygon.Geometry });
			}

			return resultedPolygons;
		}

		#endregion
	}
}
