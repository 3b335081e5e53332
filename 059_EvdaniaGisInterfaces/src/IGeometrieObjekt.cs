/*
 * Map object that exposes a NetTopologySuite Geometry, together with an EvdaniaColor, a colour
 * layer name, Objektart and a visibility flag.
 */
using Evdania.Basestructures;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Interfaces
{
    public interface IGeometrieObjekt : IMapObjekt
    {
        EvdaniaColor EvdaniaColor { get; set; }
        string ColorLayerName { get; }
        string Objektart { get; }
        bool Visible { get; set; }

        Geometry GetGeometry();
    }
}
