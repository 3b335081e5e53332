namespace Evdania.Gis.Base;

using NetTopologySuite.Geometries;
using DotSpatial.Base;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Helpers that build geometries through GeomFactory and split polygons with holes into hole-free
/// outer rings.
/// </summary>
public static class GeometryUtils
{

    /// <summary>
    /// Create either a <see cref="Coordinate"/> or <see cref="CoordinateZ"/>
    /// </summary>
    /// <param name="x">The x-coordinate</param>
    /// <param name="y">The y-coordinate</param>
    /// <param name="z">The z-coordinate. If <c>null</c>, the function returns a <see cref="Coordinate"/></param>
    public static Coordinate CreateCoordinate(double x, double y, double? z)
    {
        if (z == null)
        {
            return new Coordinate(x, y);
        }
        else
        {
            return new CoordinateZ(x, y, z.Value);
        }
    }

    /// <summary>
    /// Split a multipolygon into pieces of non-intersecting polygons without donut structure.
    /// </summary>
    public static List<LineString> SplitMultipolygonWithoutDonuts(MultiPolygon geometrie)
    {
        var result = new List<LineString>();
        // A null multipolygon yields an empty list rather than an exception.
        if (geometrie == null)
        {
            return result;
        }

        foreach (var g in geometrie.Geometries)
        {
            // Members that are not polygons are skipped silently.
            if (g is not Polygon poly)
            {
                continue;
            }

            result.AddRange(SplitPolygonIfDonut(poly));
        }
        return result;
    }

    /// <summary>
    /// Split a multipolygon into pieces of non-intersecting polygons without donut structure.
    /// </summary>
    public static List<Polygon> SplitMultipolygonWithoutDonuts2Polygon(MultiPolygon geometrie)
    {
        var result = new List<Polygon>();
        var rings = SplitMultipolygonWithoutDonuts(geometrie);
        // An empty split returns null, not an empty list, so callers must check for null.
        if (rings.Count == 0)
        {
            return null;
        }

        foreach (var ring in rings)
        {
            // Each ring becomes a polygon with no holes.
            var poly = CreatePolygon(ring.Coordinates);
            result.Add(poly);
        }

        return result;
    }

    /// <summary>
    /// Separate the polygon if it has a "donut" structure. Else it returns the exterior ring of the polygon
    /// </summary>
    public static List<LineString> SplitPolygonIfDonut(Polygon polygon)
    {
        // Recursive: each split removes the first hole from one side, and pieces are split again
        // until none has holes.
        var rings = new List<LineString>();

        //returns the polygon if it has no interior rings
        if (polygon.InteriorRings.Length == 0)
        {
            // The exterior ring alone is returned; the polygon object itself is not kept.
            rings.Add(polygon.ExteriorRing);
            return rings;
        }

        //take out the inner point location
        var point = CreatePolygon(polygon.InteriorRings[0].Coordinates).InteriorPoint.X;

        //cut into two polys
        var multipolygon = SplitPolygonVertically(polygon, point);

        // Each vertical piece may still contain holes that lay wholly on one side of the cut line,
        // so it is split again.
        foreach (var polyRing in multipolygon)
        {
            rings.AddRange(SplitPolygonIfDonut(polyRing));
        }
        //join two geometries, if result is no donut

        rings = MergeNeighborsIfResultIsNotDonut(rings);

        return rings;
    }


    /// <summary>
    /// Returns the parts of the polygon left and right of the vertical line at x, each possibly
    /// several polygons.
    /// </summary>
    public static List<Polygon> SplitPolygonVertically(Polygon polygon, double x)
    {
        var result = new List<Polygon>();

        //find the rectangle that fits the polygon
        GetPolygonBounds(polygon.Envelope as Polygon, out var minX, out var minY, out var maxX, out var maxY);

        //the bounding box, added with a tolerance
        minX -= 1;
        // The box is widened by one unit on every side so that its edges do not coincide with the
        // polygon's outer edges during the difference.
        minY -= 1;
        maxX += 1;
        maxY += 1;

        //the areas left and right from the polyline
        var ring0 = CreateLinearRing(new[] { new Coordinate(minX, minY), new Coordinate(minX, maxY), new Coordinate(x, maxY), new Coordinate(x, minY), new Coordinate(minX, minY) });
        // ring0 covers everything left of x and ring1 everything right of it; subtracting each
        // keeps the opposite side.
        var ring1 = CreateLinearRing(new[] { new Coordinate(x, minY), new Coordinate(x, maxY), new Coordinate(maxX, maxY), new Coordinate(maxX, minY), new Coordinate(x, minY) });

        var area0 = CreatePolygon(ring0);
        var area1 = CreatePolygon(ring1);


        // Removing the left box keeps the part right of x.
        var dif = polygon.Difference(area0);
        var geometrie = GeomFactory.Instance.CreateGeometry(dif);
        AddGeometryToPolygonList(result, geometrie);
        // Removing the right box keeps the part left of x.
        var dif2 = polygon.Difference(area1);
        var geometrie2 = GeomFactory.Instance.CreateGeometry(dif2);
        AddGeometryToPolygonList(result, geometrie2);

        return result;
    }

    /// <summary>
    /// Only the exterior ring is scanned. For a ring with no coordinates the outputs stay at
    /// MaxValue and MinValue.
    /// </summary>
    public static void GetPolygonBounds(Polygon polygon, out double xmin, out double ymin, out double xmax, out double ymax)
    {
        xmin = double.MaxValue;
        ymin = double.MaxValue;
        xmax = double.MinValue;
        ymax = double.MinValue;
        foreach (var coordinate in polygon.ExteriorRing.Coordinates)
        {
            xmin = Math.Min(xmin, coordinate.X);
            ymin = Math.Min(ymin, coordinate.Y);
            xmax = Math.Max(xmax, coordinate.X);
            ymax = Math.Max(ymax, coordinate.Y);
        }
    }

    /// <summary>
    /// Other geometry types, such as empty collections or lines from degenerate cuts, are dropped.
    /// </summary>
    private static void AddGeometryToPolygonList(List<Polygon> list, Geometry geometry)
    {
        //The Difference function could additionally return polygons or multipolgyon. We have to catch and check these cases
        if (geometry is Polygon newPoly)//polygon
        {
            list.Add(newPoly);
        }
        else if (geometry is MultiPolygon newMPoly)
        {
            foreach (var g in newMPoly.Geometries)
            {
                // Recursion flattens nested multipolygons into the single list.
                AddGeometryToPolygonList(list, g);
            }
        }
    }

    /// <summary>
    /// Joins touching pieces back together wherever their union is a single polygon without holes,
    /// to undo splits that were not needed.
    /// </summary>
    private static List<LineString> MergeNeighborsIfResultIsNotDonut(List<LineString> inputPolygons)
    {
        // With two or fewer pieces the list is returned unmerged, because joining two halves of a
        // cut hole would bring the hole back.
        if (inputPolygons.Count < 3)
        {
            return inputPolygons;
        }

        var mergeHappened = false;
        // Slots set to null mark pieces already absorbed; the list keeps its length so indices
        // stay valid during the loops.
        for (var i = 0; i < inputPolygons.Count - 1; i++)
        {
            for (var j = i + 1; j < inputPolygons.Count; j++)
            {
                var geomI = inputPolygons[i];
                if (geomI == null)
                {
                    continue;
                }

                var geomJ = inputPolygons[j];
                if (geomJ == null)
                {
                    continue;
                }

                // geomI is read again on each j, so a ring merged earlier in the same i keeps
                // growing through later merges.
                if (geomI.Intersects(geomJ))
                {
                    //create polygons without holes
                    var polyI = CreatePolygon(geomI.Coordinates);
                    var polyJ = CreatePolygon(geomJ.Coordinates);
                    //merge
                    if (polyI.Union(polyJ) is Polygon poly && poly.NumInteriorRings == 0)
                    {
                        //store the merged ring for inputI and null for inputJ
                        inputPolygons[i] = poly.ExteriorRing;
                        // Setting j to null rather than removing it keeps the outer loop bounds
                        // unchanged.
                        inputPolygons[j] = null;

                        mergeHappened = true;
                    }

                }
            }
        }

        // Without merges the same list instance is returned with no null entries in it.
        if (!mergeHappened)
        {
            return inputPolygons;
        }


        var result = new List<LineString>();
        foreach (var i in inputPolygons)
        {
            if (i != null)
            {
                result.Add(i);
            }
        }

        return result;
    }

    /// <summary>
    /// Create a <see cref="Point"/>
    /// </summary>
    /// <param name="coordinate">The <see cref="Coordinate"/></param>
    /// <returns>The filled <see cref="Point"/></returns>
    public static Point CreatePoint(Coordinate coordinate)
    {
        return GeomFactory.Instance.CreatePoint(coordinate);
    }

    /// <summary>
    /// Create a <see cref="Point"/>
    /// </summary>
    /// <param name="x">The x-coordinate</param>
    /// <param name="y">The y-coordinate</param>
    /// <returns>The filled <see cref="Point"/></returns>
    public static Point CreatePoint(double x, double y)
    {
        return GeomFactory.Instance.CreatePoint(new Coordinate(x, y));
    }

    /// <summary>
    /// Create a <see cref="LineString"/>
    /// </summary>
    /// <param name="coordinates">The <see cref="Coordinate"/>s</param>
    /// <returns>The filled <see cref="LineString"/></returns>
    public static LineString CreateLineString(params Coordinate[] coordinates)
    {
        return GeomFactory.Instance.CreateLineString(coordinates);
    }

    /// <summary>
    /// Create a <see cref="LinearRing"/>
    /// </summary>
    /// <param name="coordinates">The <see cref="Coordinate"/>s</param>
    /// <returns>The filled <see cref="LinearRing"/></returns>
    public static LinearRing CreateLinearRing(Coordinate[] coordinates)
    {
        return GeomFactory.Instance.CreateLinearRing(coordinates);
    }

    /// <summary>
    /// Create a <see cref="Polygon"/>
    /// </summary>
    /// <param name="coordinates">The <see cref="Coordinate"/>s</param>
    /// <returns>The filled <see cref="Polygon"/></returns>
    public static Polygon CreatePolygon(Coordinate[] coordinates)
    {
        return GeomFactory.Instance.CreatePolygon(coordinates);
    }

    /// <summary>
    /// Create a <see cref="Polygon"/>
    /// </summary>
    /// <param name="ring">The <see cref="LinearRing"/> that represents the exterior</param>
    /// <returns>The filled <see cref="Polygon"/></returns>
    public static Polygon CreatePolygon(LinearRing ring)
    {
        return GeomFactory.Instance.CreatePolygon(ring);
    }

    /// <summary>
    /// Create a <see cref="Polygon"/>
    /// </summary>
    /// <param name="exteriorRing">The <see cref="LinearRing"/> that represents the exterior</param>
    /// <param name="interiorRings">The <see cref="LinearRing"/>(s) that represent the interior</param>
    /// <returns>The filled <see cref="Polygon"/></returns>
    public static Polygon CreatePolygon(LinearRing exteriorRing, IEnumerable<LinearRing> interiorRings)
    {
        return GeomFactory.Instance.CreatePolygon(exteriorRing, interiorRings.ToArray());
    }

    /// <summary>
    /// Create a <see cref="MultiPolygon"/>
    /// </summary>
    /// <param name="polygons">The <see cref="Polygon"/>(s)</param>
    /// <returns>The filled <see cref="MultiPolygon"/></returns>
    public static MultiPolygon CreateMultiPolygon(Polygon[] polygons)
    {
        return GeomFactory.Instance.CreateMultiPolygon(polygons);
    }

    /// <summary>
    /// Create a <see cref="MultiPolygon"/>
    /// </summary>
    /// <param name="coordinates">The <see cref="Coordinate"/>(s)</param>
    /// <returns>The filled <see cref="MultiPolygon"/></returns>
    public static MultiPolygon CreateMultiPolygon(Coordinate[] coordinates)
    {
        return CreateMultiPolygon(CreatePolygon(coordinates));
    }

    /// <summary>
    /// Create a <see cref="MultiPolygon"/>
    /// </summary>
    /// <param name="polygon">The <see cref="Polygon"/></param>
    /// <returns>The filled <see cref="MultiPolygon"/></returns>
    public static MultiPolygon CreateMultiPolygon(Polygon polygon)
    {
        return GeomFactory.Instance.CreateMultiPolygon(new Polygon[] { polygon });
    }
}
