/*
 * Static helpers that move data between NetTopologySuite geometries and the engine's point,
 * segment and path wrappers, turn envelopes, coordinates and segments into Extent bounds, and edit
 * line strings by appending paths or splicing segments, optionally closing the result into a
 * LinearRing. Simplify repairs invalid polygons and multipolygons by noding their rings,
 * rebuilding faces with a Polygonizer and merging those faces by symmetric difference. No state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Polygonize;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry;

static class GeometryUtils
{
    public static bool IsNullOrEmpty(Geometry? geometry)
    {
        return geometry is null || geometry.IsEmpty;
    }

    /// <summary>
    /// Copy returns a Geometry, so the result is cast back to the caller's type; a null input gives
    /// null.
    /// </summary>
    public static TGeometry? CreateClone<TGeometry>(TGeometry? geometry)
        where TGeometry : Geometry
    {
        return geometry is not null ? (TGeometry)geometry.Copy() : null;
    }

    /// <summary>
    /// A null geometry gives a null Extent rather than an exception.
    /// </summary>
    public static Extent? GetGeometryExtent(Geometry? geometry)
    {
        var envelope = geometry?.EnvelopeInternal;

        return envelope is not null ? GetGeometryExtent(envelope) : null;
    }

    public static Extent GetGeometryExtent(Envelope envelope)
    {
        return new Extent
        {
            XMax = envelope.MaxX,
            XMin = envelope.MinX,
            YMax = envelope.MaxY,
            YMin = envelope.MinY
        };
    }

    /// <summary>
    /// A single coordinate gives a zero-size extent whose minimum and maximum are equal on both
    /// axes.
    /// </summary>
    public static Extent GetGeometryExtent(Coordinate coordinate)
    {
        return new Extent
        {
            XMax = coordinate.X,
            XMin = coordinate.X,
            YMax = coordinate.Y,
            YMin = coordinate.Y
        };
    }

    public static Extent GetGeometryExtent(LineSegment segment)
    {
        return new Extent
        {
            XMax = segment.MaxX,
            XMin = segment.MinX,
            YMax = segment.MaxY,
            YMin = segment.MinY
        };
    }

    /// <summary>
    /// Segments are assumed to chain end to start, so n segments yield n+1 coordinates: the first
    /// segment's FromPoint, then every segment's ToPoint. A null or empty list gives null.
    /// </summary>
    public static LineString? PathToLineString(List<GeoApiSegment> path)
    {
        if (path is null || path.Count == 0) return null;

        var coordinates = new Coordinate[path.Count + 1];

        var point = path[0].FromPoint;
        coordinates[0] = new Coordinate(point.X, point.Y);

        for (var i = 0; i != path.Count; ++i)
        {
            point = path[i].ToPoint;
            coordinates[i + 1] = new Coordinate(point.X, point.Y);
        }

        return new LineString(coordinates);
    }

    /// <summary>
    /// Select is deferred, so each enumeration of the result builds new point wrappers.
    /// </summary>
    public static IEnumerable<IEnginePoint> ToPoints(Geometry shape)
    {
        return shape.Coordinates.Select(coord => new GeoApiPoint { InternalShape = new Point(coord) });
    }

    public static GeoApiSegment GetSegmentFromLineString(LineString lineString, int index)
    {
        // Valid indices run from 0 to coordinate count minus 2; a three-coordinate line has
        // segments 0 and 1.
        if (index < 0 || index > lineString.Coordinates.Length - 2)
        {
            throw new IndexOutOfRangeException("index");
        }

        var coordinate0 = lineString.Coordinates[index];
        var coordinate1 = lineString.Coordinates[index + 1];

        return new GeoApiSegment { InternalShape = new LineSegment(coordinate0, coordinate1) };
    }

    /// <summary>
    /// For example, line (0,0)-(1,0) plus path (1,0)-(1,1)-(0,0) keeps the shared (1,0) once and
    /// gives (0,0),(1,0),(1,1),(0,0); with preferLinearRing that is already closed and has four
    /// coordinates, so a LinearRing is returned. A path that is not a GeoApiPath throws
    /// InvalidCastException.
    /// </summary>
    public static LineString AppendPathToEnd(
        LineString lineString, IEnginePath otherPath, bool preferLinearRing = false)
    {
        if (lineString.IsEmpty)
        {
            if (preferLinearRing)
            {
                var borderCoordinates = ((GeoApiPath)otherPath).InternalShape.Coordinates.ToList();

                if (borderCoordinates.Any() && !borderCoordinates.Last().Equals2D(borderCoordinates.First()))
                {
                    borderCoordinates.Add(borderCoordinates.First());
                }

                // A LinearRing needs at least four coordinates, so shorter closed lists fall back
                // to a plain LineString.
                if (borderCoordinates.Count > 3)
                {
                    return new LinearRing(borderCoordinates.ToArray());
                }
            }

            return new LineString(((GeoApiPath)otherPath).InternalShape.Coordinates);
        }

        var point = ((GeoApiPath)otherPath).InternalShape.StartPoint.Coordinate;
        var coordinates = lineString.Coordinates.ToList();

        // The closing coordinate of a ring is dropped so the path attaches to its last real vertex
        // instead of back at the start.
        if (lineString is LinearRing { IsClosed: true })
        {
            coordinates.RemoveAt(coordinates.Count - 1);
        }

        if (!point.Equals2D(coordinates.Last()))
        {
            coordinates.Add(point);
        }

        var otherCoordinates = ((GeoApiPath)otherPath).InternalShape.Coordinates;

        // Starts at 1 because the path's first coordinate was either added or matched the current
        // end just above.
        for (var i = 1; i < otherCoordinates.Length; ++i)
        {
            coordinates.Add(otherCoordinates[i]);
        }

        if (preferLinearRing)
        {
            if (coordinates.Any() && !coordinates.Last().Equals2D(coordinates.First()))
            {
                coordinates.Add(coordinates.First());
            }

            if (coordinates.Count > 3)
            {
                return new LinearRing(coordinates.ToArray());
            }
        }

        return new LineString(coordinates.ToArray());
    }

    /// <summary>
    /// Rebuilds the line from its segments: with coordinates A,B,C,D, index 1, count 1 and new
    /// segments B-X, X-C, the segments become A-B, B-X, X-C, C-D and the result is A,B,X,C,D.
    /// </summary>
    public static LineString ReplaceSegments(
        LineString lineString, int segmentIndex, int segmentsToRemoveCount, bool preferLinearRing = false, params IEngineSegment[] newSegments)
    {
        var segments = new List<LineSegment>();

        for (var i = 0; i < lineString.Coordinates.Length - 1; ++i)
        {
            segments.Add(
                new LineSegment(
                    lineString.Coordinates[i], lineString.Coordinates[i + 1]));
        }

        var finalSegments = new List<LineSegment>();

        for (var i = 0; i < segmentIndex; ++i)
        {
            finalSegments.Add(segments[i]);
        }

        foreach (var newSegment in newSegments)
        {
            finalSegments.Add(((GeoApiSegment)newSegment).InternalShape);
        }

        for (var i = segmentIndex + segmentsToRemoveCount; i < segments.Count; ++i)
        {
            finalSegments.Add(segments[i]);
        }

        var coordinates = new List<Coordinate>();

        // Only each segment's start point is kept, plus the last segment's end, so every segment
        // is taken to begin where the previous one ended.
        foreach (var finalSegment in finalSegments)
        {
            coordinates.Add(finalSegment.P0);
        }

        if (finalSegments.Any())
        {
            coordinates.Add(finalSegments.Last().P1);
        }

        // Unlike AppendPathToEnd, this never closes the coordinates itself; a ring is returned
        // only if they already close.
        if (preferLinearRing &&
            coordinates.Count > 3 &&
            coordinates.Last().Equals2D(coordinates.First()))
        {
            return new LinearRing(coordinates.ToArray());
        }

        return new LineString(coordinates.ToArray());
    }

    /// <summary>
    /// Types other than Polygon and MultiPolygon, and null, are returned untouched.
    /// </summary>
    public static Geometry? Simplify(Geometry? geom)
    {
        if (geom is Polygon)
        {
            if (geom.IsValid)
            {
                // Normalize changes the input in place, and the same instance is returned.
                geom.Normalize();
                return geom;
            }

            var polygonizer = new Polygonizer();
            AddPolygon((Polygon)geom, polygonizer);

            return ToPolygonGeometry(polygonizer.GetPolygons(), geom.Factory);
        }

        if (geom is MultiPolygon)
        {
            if (geom.IsValid)
            {
                geom.Normalize();
                return geom;
            }

            var polygonizer = new Polygonizer();
            var nGeom = geom.NumGeometries;

            // Counts down, so members are added from last to first.
            while (nGeom-- > 0)
            {
                AddPolygon((Polygon)geom.GetGeometryN(nGeom), polygonizer);
            }

            var result = ToPolygonGeometry(polygonizer.GetPolygons(), geom.Factory);

            // A single rebuilt face is wrapped so a multipolygon input still returns a
            // MultiPolygon.
            if (result is Polygon polygonResult)
            {
                return new MultiPolygon([polygonResult]);
            }

            return result;
        }

        return geom;
    }

    private static void AddPolygon(Polygon polygon, Polygonizer polygonizer)
    {
        AddLineString(polygon.ExteriorRing, polygonizer);
        var nRings = polygon.NumInteriorRings;

        while (nRings-- > 0)
        {
            AddLineString(polygon.GetInteriorRingN(nRings), polygonizer);
        }
    }

    private static void AddLineString(LineString lineString, Polygonizer polygonizer)
    {
        if (lineString is LinearRing)
        {
            // Builds a plain LineString over the same coordinate sequence before the union below.
            lineString = lineString.Factory.CreateLineString(lineString.CoordinateSequence);
        }

        // Unioning the linestring with the point makes any
        // self intersections explicit.
        var point = lineString.Factory.CreatePoint(lineString.GetCoordinateN(0));
        var toAdd = lineString.Union(point);

        //Add result to polygonizer
        polygonizer.Add(toAdd);
    }

    /// <summary>
    /// No faces gives null, one face is returned as is, and more are folded together by symmetric
    /// difference, so a shell face and a face filling its hole combine into a shell with a hole.
    /// </summary>
    private static Geometry? ToPolygonGeometry(ICollection<Geometry> polygons, GeometryFactory factory)
    {
        int count = polygons.Count;
        switch (count)
        {
            case 0:
                return null;
            case 1:
                return polygons.First();
            default:
                Geometry? union = null;
                foreach (var polygon in polygons)
                {
                    if (union is null)
                    {
                        union = polygon;
                    }
                    else
                    {
                        union = union.SymmetricDifference(polygon);
                    }
                }

                return union;
        }
    }
}
