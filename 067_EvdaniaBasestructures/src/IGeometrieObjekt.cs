/*
 * Describes a map object whose shape is a NetTopologySuite geometry, with a color, a read-only
 * kind and visibility.
 */
using NetTopologySuite.Geometries;

namespace Evdania.Basestructures
{
    public interface IGeometrieObjekt : IMapObjekt
    {
        EvdaniaColor EvdaniaColor { get; set; }
        string Objektart { get; }
        bool Visible { get; set; }
        Geometry GetGeometry();
    }
}
