/*
 * Outcome of a merge: the polygons already resolved and the areas still unresolved.
 */
namespace Thiessen.Topology
{
	public interface IPartiallyResolvedMerge
	{
		IThiessenResultPolygonsCollection ResolvedPolygons { get; }
		ThiessenUnresolvedAreas UnresolvedAreas { get; }
	}
}
