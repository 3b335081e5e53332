/*
 * Result polygon with a fixed Oid, a settable shape, an emptiness flag, and Union with a topology
 * polygon.
 */
using Thiessen.CoreGeometry;
using Thiessen.Topology;

namespace Thiessen
{
	public interface IThiessenResultantPolygon
	{
		int Oid { get; }
		IEnginePolygon Shape { get; set; }
		bool IsEmpty { get; }

		void Union(ISimpleTopologyPolygon polygon);
	}
}
