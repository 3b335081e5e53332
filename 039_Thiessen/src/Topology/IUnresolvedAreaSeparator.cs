/*
 * Extends ISidePolygonMerger with a settable main line collection, construction options and a flag
 * that forces simplified generalization.
 */
using Thiessen.CoreGeometry;

namespace Thiessen.Topology
{
	public interface IUnresolvedAreaSeparator : ISidePolygonMerger
	{
		IThiessenLineCollection MainLineCollection { get; set; }

        ISimplifiedThiessenForLineConstructionOptions Options { get; set; }

        bool ForceSimplifiedGeneralization { get; set; }
	}
}
