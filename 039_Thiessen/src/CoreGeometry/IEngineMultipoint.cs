/*
 * Geometry holding a set of points, grown one point at a time through AddPoint.
 */
namespace Thiessen.CoreGeometry
{
	public interface IEngineMultipoint: IEngineGeometry
	{
		void AddPoint(IEnginePoint point);
	}
}
