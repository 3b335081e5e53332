/*
 * Reprojects NetTopologySuite polygons, multipolygons, line strings and raw coordinates between
 * two DotSpatial projections. MultiPolygon calls Polygon on each member, and Polygon sends each
 * ring through ReprojectRing. Vertices are converted one at a time with a zero-filled Z buffer, so
 * heights are never transformed. With ignore0Coords set, a vertex with X or Y equal to 0 makes the
 * ring or line come back null.
 */
using DotSpatial.Data;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using System;

namespace Evdania.Gis.Base
{
  public static class ReprojectGeometryHelper
  {
    public static Polygon Polygon(Polygon geometrie, ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
    {
      if (geometrie == null)
      {
        return null;
      }

      // A null ring from ReprojectRing (a zero coordinate was found) is passed on unchanged.
      LinearRing lrExterior = ReprojectRing(geometrie.ExteriorRing, pSource, pTarget, dt, ignore0Coords);

      LinearRing[] lrInterior = new LinearRing[geometrie.InteriorRings.Length];
      for (int i = 0; i < geometrie.InteriorRings.Length; i++)
      {
        // The cast throws if an interior ring is a LineString that is not a LinearRing.
        LinearRing interiorRing = (LinearRing)geometrie.InteriorRings[i];
        LinearRing interiorRingTransformed = ReprojectRing(interiorRing, pSource, pTarget, dt, ignore0Coords);

        lrInterior[i] = interiorRingTransformed;
      }

      Polygon poly = GeometryUtils.CreatePolygon(lrExterior, lrInterior);

      return poly;
    }

    public static MultiPolygon MultiPolygon(MultiPolygon geometrie, ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
    {
      if (geometrie == null)
      {
        return null;
      }

      Polygon[] polygons = new Polygon[geometrie.Count];
      for (int i = 0; i < geometrie.Count; i++)
      {
        // A member that is not a Polygon becomes null here, and Polygon then returns null for that
        // slot.
        Polygon polygon = geometrie.Geometries[i] as Polygon;
        Polygon polygonTransformed = Polygon(polygon, pSource, pTarget, dt, ignore0Coords);

        polygons[i] = polygonTransformed;
      }

      MultiPolygon multiPoly = GeometryUtils.CreateMultiPolygon(polygons);

      return multiPoly;
    }

    public static LineString LineString(LineString lineString, ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
    {
      CoordinateList coordList = new CoordinateList();

      for (int i = 0; i < lineString.NumPoints; i++)
      {
        Coordinate c = lineString.GetCoordinateN(i);

        if (ignore0Coords)
        {
          // One zero vertex drops the whole line, not just that point.
          if (c.X.Equals(0) || c.Y.Equals(0))
          {
            return null;
          }
        }

        double[] xy = new double[] { c.X, c.Y };
        double[] zArr = new double[1];

        Reproject.ReprojectPoints(xy, zArr, pSource, 0, pTarget, 0, dt, 0, 1);

        // The original Z is copied back, because zArr is only a dummy buffer.
        coordList.Add(GeometryUtils.CreateCoordinate(xy[0], xy[1], c.Z));
      }

      LineString lineStringTransformed = GeometryUtils.CreateLineString(coordList.ToCoordinateArray());

      return lineStringTransformed;
    }

    private static LinearRing ReprojectRing(LineString ring, ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
    {
      CoordinateList coordList = new CoordinateList();

      for (int i = 0; i < ring.NumPoints; i++)
      {
        Coordinate c = ring.GetCoordinateN(i);

        if (ignore0Coords)
        {
          if (c.X.Equals(0) || c.Y.Equals(0))
          {
            return null;
          }
        }

        double[] xy = new double[] { c.X, c.Y };
        double[] zArr = new double[1];

        Reproject.ReprojectPoints(xy, zArr, pSource, 0, pTarget, 0, dt, 0, 1);

        // Unlike LineString, this drops Z, so reprojected rings are always 2D.
        coordList.Add(new Coordinate(xy[0], xy[1]));
      }

      LinearRing ringTransformed = GeometryUtils.CreateLinearRing(coordList.ToCoordinateArray());

      return ringTransformed;
    }

    /// <summary>
    /// xy holds interleaved pairs and is overwritten in place, e.g. [x0,y0,x1,y1] gives 2 points;
    /// an odd length leaves the last value untouched.
    /// </summary>
    public static void ReprojectPoints(double[] xy, ProjectionInfo sourceKBS, ProjectionInfo targetKBS, DatumTransform dt = null)
    {
      if (dt == null)
      {
        // Without a caller-supplied transform, KBSManager supplies one for this source/target
        // pair.
        dt = KBSManager.Instance.GetDatumTransform(sourceKBS, targetKBS);
      }

      double[] mockZArray() { return new double[xy.Length / 2]; }

      Reproject.ReprojectPoints(xy, mockZArray(), sourceKBS, 0, targetKBS, 0, dt, 0, xy.Length / 2);
    }

    public static void ReprojectPoints(Point[] p, ProjectionInfo sourceKBS, ProjectionInfo targetKBS, DatumTransform dt)
    {
      if (dt == null)
      {
        dt = KBSManager.Instance.GetDatumTransform(sourceKBS, targetKBS);
      }

      double[] mockZArray() { return new double[p.Length]; }

      for (int i = 0; i < p.Length; i++)
      {
        double[] xy = new double[] { p[i].X, p[i].Y };

        Reproject.ReprojectPoints(xy, mockZArray(), sourceKBS, 0, targetKBS, 0, dt, 0, 1);

        // Each array slot gets a new Point without Z, so the caller sees the change through the
        // array.
        p[i] = new Point(xy[0], xy[1]);
      }
    }
  }
}
