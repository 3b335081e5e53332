/*
 * Builds Thiessen polygons from inputs given to the implementation beforehand.
 */
namespace Thiessen
{
	public interface IThiessenPolygonBuilderForPoints
	{
		IThiessenResultPolygonsCollection BuildPolygons();
	}
}
