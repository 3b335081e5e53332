// Written for the build from its caller (HelperProfil.ConvertPolyLineToProfil), which calls these two helpers no file
// held: the width of the profile outline at a sample line's height (the outline cut with the horizontal line, the
// width of the hits as CalcBreite takes it), and the drawn profile points as the profile's real outline.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
  internal partial class HelperProfil
  {
    private double GetBreiteForHeight(Polyline2d polyline2d, Line line)
    {
      var hits = new Point3dCollection();
      polyline2d.IntersectWith(line, Intersect.OnBothOperands, hits, IntPtr.Zero, IntPtr.Zero);
      return hits.Count == 0 ? 0 : CalcBreite(hits);
    }

    /// <summary>A closed profile's outline ends at its first point.</summary>
    private static LineString ToLineString(List<Tuple<double, double /* Key=x,Value=y */ >> points, bool closed)
    {
      var coordinates = points.Select(p => new Coordinate(p.Item1, p.Item2)).ToList();
      if (closed && coordinates.Count > 0 && !coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
        coordinates.Add(coordinates[0].Copy());
      return GeometryUtils.CreateLineString(coordinates.ToArray());
    }
  }
}
