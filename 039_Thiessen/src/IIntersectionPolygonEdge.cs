/*
 * Polygon edge that also records a first and a second polygon index.
 */
namespace Thiessen
{
	public interface IIntersectionPolygonEdge : IThiessenPolygonEdge
	{
		int FirstPolygonIndex { get; set; }
		int SecondPolygonIndex { get; set; }
	}
}
