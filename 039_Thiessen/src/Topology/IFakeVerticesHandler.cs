/*
 * Works on a settable topology content and removes the vertices that it treats as fake.
 */
namespace Thiessen.Topology
{
	public interface IFakeVerticesHandler
	{
		ISimplePolygonTopologyContent TopologyContent { get; set; }
		void RemoveFakeVertices();
	}
}
