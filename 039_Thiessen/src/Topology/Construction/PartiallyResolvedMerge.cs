/*
 * Holds the result of a merge that may be only partly resolved: the polygons already resolved and
 * the areas left unresolved, both created empty.
 */
using Thiessen.CommonCore.Components;

namespace Thiessen.Topology.Construction
{
	public class PartiallyResolvedMerge : IPartiallyResolvedMerge
	{
		public PartiallyResolvedMerge()
		{
			UnresolvedAreas = new ThiessenUnresolvedAreas();
			ResolvedPolygons = new ThiessenResultPolygonsCollection();
		}

		#region IPartiallyResolvedMerge Members

		public IThiessenResultPolygonsCollection ResolvedPolygons { get; protected set; }

		public ThiessenUnresolvedAreas UnresolvedAreas { get; private set; }

		#endregion
	}
}
