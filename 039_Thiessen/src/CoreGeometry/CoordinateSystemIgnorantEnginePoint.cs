/*
 * Plain mutable X and Y coordinate pair with no coordinate system attached.
 */
namespace Thiessen.CoreGeometry
{
	public class CoordinateSystemIgnorantEnginePoint
	{
		public double X { get; set; }

		public double Y { get; set; }
	}
}
