/*
 * Supplies a spatial reference type for the Teigha geometry classes, adding nothing to its base.
 */
namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEngineSpatialReference : Thiessen.CoreGeometry.EngineSpatialReference
    {
        public AcadEngineSpatialReference()
            : base()
        {
        }
    }
}
