/*
 * Declares the AutoCAD-side spatial reference, which adds nothing to EngineSpatialReference.
 */
using Thiessen.CoreGeometry;
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
	public class AcadEngineSpatialReference : EngineSpatialReference
	{
	}
}
