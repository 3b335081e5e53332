/*
 * Raw result data that carries a ready-made engine polygon instead of node lists.
 */
using Thiessen.CoreGeometry;

namespace Thiessen
{
	public interface IThiessenResultPredefinedPolygonRawData : IThiessenResultPolygonRawData
	{
		IEnginePolygon Polygon { get; set; }
	}
}
