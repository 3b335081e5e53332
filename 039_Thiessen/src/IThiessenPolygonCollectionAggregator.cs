/*
 * Takes result polygon collections one at a time under a tolerance and exposes a single
 * PolygonCollection, with a Reset.
 */
namespace Thiessen
{
	public interface IThiessenPolygonCollectionAggregator
	{
		double Tolerance { get; set; }
		IThiessenResultPolygonsCollection PolygonCollection { get; }
		
		void Reset();
		void AppendCollection(IThiessenResultPolygonsCollection collection);
	}
}
