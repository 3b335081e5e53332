/*
 * Point geometry with read-only X and Y coordinates.
 */
namespace Thiessen.CoreGeometry
{
	public interface IEnginePoint: IEngineGeometry
	{
		double X { get; }
		double Y { get; }
	}
}
