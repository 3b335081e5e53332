/*
 * Builds the engine's geometry wrappers around NetTopologySuite shapes, so code written against
 * the engine interfaces runs on NTS geometry. The parameterless create methods return wrappers
 * around empty NTS shapes, which callers then grow through the wrapper's own methods. The
 * overloads that take NTS objects assign them directly as the wrapped shape. Polygons are always
 * stored as a MultiPolygon, and when NTS reports a shell built here as counter-clockwise it is
 * reversed to clockwise. Spatial references and unit conversion are not modelled, so coordinates
 * are used as given.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    public class GeoApiGeometryFactory : EngineGeometryFactory
    {
        /// <summary>
        /// Typed view of the shared Default factory from the base class. It uses an as-cast, so the
        /// getter yields null when Default holds some other factory type.
        /// </summary>
        public static GeoApiGeometryFactory GeoApiDefault
        {
            get => Default as GeoApiGeometryFactory;
            set => Default = value;
        }

        public override IEnginePolygon CreatePolygon()
        {
            return new GeoApiPolygon();
        }

        /// <summary>
        /// NTS geometries carry no reference system here, so there is none to create.
        /// </summary>
        public override IEngineSpatialReference CreateSpatialReference()
        {
            return null;
        }

        public override IEnginePoint CreatePoint()
        {
            return new GeoApiPoint {InternalShape = Point.Empty};
        }

        /// <summary>
        /// The spatial reference is ignored, and the point gets only x and y.
        /// </summary>
        public override IEnginePoint CreatePoint(double x, double y, IEngineSpatialReference spatialReference)
        {
            return CreateEnginePoint(x, y);
        }

        public override IEngineMultipoint CreateMultipoint()
        {
            return new GeoApiMultipoint {InternalShape = new MultiPoint(new Point[] { })};
        }

        public override IEnginePolyline CreatePolyline()
        {
            return new GeoApiPolyline {InternalShape = new LineString(new Coordinate[] { })};
        }

        public override IEngineSegment CreateSegment()
        {
            return new GeoApiSegment {InternalShape = new LineSegment()};
        }

        public override IEnginePath CreatePath()
        {
            return new GeoApiPath {InternalShape = new LineString(new Coordinate[] { })};
        }

        public override IEngineRing CreateRing()
        {
            return new GeoApiRing {InternalShape = new LineString(new Coordinate[] { })};
        }

        /// <summary>
        /// Returns the distance unchanged, so geometry units are treated as meters.
        /// </summary>
        public override double ConvertFromMetersToGeometryUnits(double distanceInMeters, IEngineGeometry geometry)
        {
            return distanceInMeters;
        }

        /// <summary>
        /// Returns a fresh empty path and takes nothing from originalShape.
        /// </summary>
        public override IEnginePath CreateCompatiblePath(IEngineGeometry originalShape)
        {
            return new GeoApiPath {InternalShape = new LineString(new Coordinate[]{ })};
        }


        /// <summary>
        /// The points must already form a closed ring whose first point equals its last, or NTS
        /// rejects the LinearRing. Unlike CreateMultipolygon, this overload does not close the
        /// ring.
        /// </summary>
        public override IEnginePolygon CreatePolygon(IEnumerable<IEnginePoint> points)
        {
            var coordinatesArray = points.Select(p => new Coordinate(p.X, p.Y)).ToArray();
            var ring = new LinearRing(coordinatesArray);
            // Counter-clockwise shells are reversed so that every shell made here runs clockwise,
            // the same rule AddRing in GeoApiPolygon applies to exterior rings.
            if (ring.IsCCW)
            {
                ring = (LinearRing) ring.Reverse();
            }

            var polygon = new Polygon(ring);
            return new GeoApiPolygon {InternalShape = new MultiPolygon(new[] {polygon})};
        }

        public override IEngineSegment CreateLineSegment(IEnginePoint start, IEnginePoint end)
        {
            return new GeoApiSegment {InternalShape = new LineSegment(start.X, start.Y, end.X, end.Y)};
        }

        public override IEngineMultipoint CreateCompatibleMultipoint(IEngineGeometry originalShape)
        {
            return new GeoApiMultipoint {InternalShape = new MultiPoint(new Point[] { })};
        }


        public IEnginePolygon CreateEngineShape(MultiPolygon shape)
        {
            return new GeoApiPolygon {InternalShape = shape};
        }

        public IEnginePolyline CreateEnginePolyline(LineString shape)
        {
            return new GeoApiPolyline {InternalShape = shape};
        }

        public IEnginePath CreateEnginePath(LineString shape)
        {
            return new GeoApiPath {InternalShape = shape};
        }

        public IEnginePoint CreateEngineShape(Point point)
        {
            return new GeoApiPoint {InternalShape = point};
        }

        public IEnginePoint CreateEnginePoint(double x, double y)
        {
            return new GeoApiPoint {InternalShape = new Point(x, y)};
        }

        /// <summary>
        /// Closes the ring by appending the first coordinate when the last differs, which changes
        /// the caller's list. For example, [(0,0),(1,0),(1,1)] becomes [(0,0),(1,0),(1,1),(0,0)].
        /// An empty list is left as it is and gives an empty ring.
        /// </summary>
        public MultiPolygon CreateMultipolygon(List<Coordinate> coordinates)
        {
            if (coordinates.Any() && !coordinates.Last().Equals2D(coordinates.First()))
            {
                coordinates.Add(coordinates.First());
            }

            var ring = new LinearRing(coordinates.ToArray());
            if (ring.IsCCW)
            {
                ring = (LinearRing) ring.Reverse();
            }

            var polygon = new Polygon(ring);

            return new MultiPolygon(new[] {polygon});
        }
    }
}
