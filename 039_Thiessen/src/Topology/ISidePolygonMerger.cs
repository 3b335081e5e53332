/*
 * Works on a settable topology content: RemoveOutsideGeometries takes line bindings and returns a
 * result polygon collection.
 */
namespace Thiessen.Topology
{
	public interface ISidePolygonMerger
	{
		ISimplePolygonTopologyContent TopologyContent { get; set; }

		IThiessenResultPolygonsCollection RemoveOutsideGeometries(IThiessenLineBindingCollection binding);
	}
}
