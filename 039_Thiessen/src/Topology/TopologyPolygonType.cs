/*
 * Lists polygon types; Unchecked comes first, so it is the default value.
 */
namespace Thiessen.Topology
{
	public enum TopologyPolygonType
	{
		Unchecked,
		
		Main,
		Side
	}
}
