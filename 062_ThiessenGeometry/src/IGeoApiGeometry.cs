/*
 * Exposes a NetTopologySuite geometry through a single read-only property.
 */
using NetTopologySuite.Geometries;

namespace ThiessenGeometry;

public interface IGeoApiGeometry
{
    Geometry Geometry { get; }
}
