/*
 * Exposes the underlying 2D geometry entity of an Acad engine geometry.
 */
using Teigha.Geometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    internal interface IAcadEngineGeometry
    {
        Entity2d AcadShape { get; }
    }
}
