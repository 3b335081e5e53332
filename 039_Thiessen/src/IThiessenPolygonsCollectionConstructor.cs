/*
 * Turns a line collection and a boundary into raw Thiessen polygon data.
 */
namespace Thiessen
{
	public interface IThiessenPolygonsCollectionConstructor
	{
		IThiessenResultPolygonRawDataCollection MakeThiessenPolygons(IThiessenLineCollection thiessenLineCollection, IThiessenBoundary boundary);
	}
}
