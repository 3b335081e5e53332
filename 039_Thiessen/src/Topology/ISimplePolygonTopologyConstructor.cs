namespace Thiessen.Topology
{
	/// <summary>
	/// Interface for constructor of SimpleTopologyContent ("well-sharing" structure of polygons).
	/// </summary>
	public interface ISimplePolygonTopologyConstructor
	{
		#region Signatures
		ISimplePolygonTopologyContent BuildTopology(IThiessenResultPolygonsCollection members);
		#endregion
	}
}
