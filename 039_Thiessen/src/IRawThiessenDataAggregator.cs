/*
 * Takes raw result polygon data in batches, each paired with its sub-boundary, along with a
 * tolerance setter and a reset.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IRawThiessenDataAggregator
	{
		void SetTolerance(double tolerance);
		void ResetAggregation();
		void AppendRawData(IEnumerable<IThiessenResultPolygonRawData> polygonsRawData, IThiessenBoundary subBoundary);
	}
}
