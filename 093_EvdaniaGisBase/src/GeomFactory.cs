using NetTopologySuite.Geometries;

namespace DotSpatial.Base
{
  /// <summary>
  /// The one geometry factory that GeometryUtils builds all geometries with, in the namespace its
  /// using names (no library holds it, so it stays with its only user).
  /// </summary>
  public static class GeomFactory
  {
    public static GeometryFactory Instance { get; } = new GeometryFactory();
  }
}
