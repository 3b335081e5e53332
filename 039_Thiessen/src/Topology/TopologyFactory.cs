/*
 * Returns a new SimplePolygonTopology on each call and keeps no state.
 */
namespace Thiessen.Topology
{
	public class TopologyFactory
	{
		public SimplePolygonTopology CreateTopology()
		{
			SimplePolygonTopology topology = new SimplePolygonTopology();
			return topology;
		}
	}
}
