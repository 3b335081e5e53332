using NetTopologySuite.Geometries;

namespace Evdania.Gis.Base
{
  /// <summary>
  /// The one geometry factory that GeometryUtils builds all geometries with.
  /// </summary>
  public static class GeomFactory
  {
    public static GeometryFactory Instance { get; } = new GeometryFactory();
  }
}
