/*
 * Holds one topology edge with a generalization tolerance and an oscillation tolerance, and runs
 * EliminateOscilation on that edge.
 */
namespace Thiessen.Topology
{
	public interface IOscilationCursor
	{
		ISimpleTopologyEdge Edge { get; set; }
		double GeneralizationTolerance { get; set; }
		double OscilationTolerance { get; set; }

		void EliminateOscilation();
	}
}
