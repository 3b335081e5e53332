/*
 * Wraps an NTS MultiPolygon as the engine's polygon, so one engine polygon can hold several
 * shells, each with its own holes. AddRing builds the shape ring by ring, keeping shells clockwise
 * and holes counter-clockwise. AppendPolygon, the Intersect methods and ClipBy replace
 * InternalShape with the results of NTS overlay operations. Before a union or intersection, shapes
 * that fail NTS validity are simplified, either through Simplify or a Visvalingam-Whyatt pass. The
 * relational checks accept only geometries that expose an NTS Geometry through IGeoApiGeometry.
 */
using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Union;
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace ThiessenGeometry
{
    public class GeoApiPolygon : EnginePolygon, IGeoApiGeometry
    {
        public MultiPolygon InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get { return GeometryUtils.GetGeometryExtent(InternalShape); }
        }

        public override bool IsEmpty => GeometryUtils.IsNullOrEmpty(InternalShape);

        public override IEngineGeometry CreateClone()
        {
            return new GeoApiPolygon()
            {
                InternalShape = GeometryUtils.CreateClone(InternalShape)
            };
        }

        public override void AddRing(IEngineRing ring)
        {
            // Only a GeoApiRing is accepted, and it must be closed before it can be added.
            if (!((GeoApiRing)ring).IsClosed)
            {
                throw new InvalidOperationException("Cannot add a ring that is not closed to a polygon");
            }

            // A polygon with no shape yet starts from an empty MultiPolygon.
            if (InternalShape == null)
            {
                InternalShape = new MultiPolygon(new Polygon[] { });
            }

            // An exterior ring becomes a new polygon beside the existing ones. An interior ring
            // becomes a hole in every existing polygon that contains it, and is silently dropped
            // if none does.
            var isExterior = ring.IsExterior;

            var newRing = (LinearRing)((GeoApiRing)ring).InternalShape;

            var polygons = new List<Polygon>();
            if (isExterior)
            {
                foreach (var geometry in InternalShape.Geometries)
                {
                    polygons.Add((Polygon)geometry);
                }
                if (newRing.IsCCW)
                {
                    newRing = (LinearRing)newRing.Reverse();
                }
                polygons.Add(new Polygon(newRing));
            }
            else
            {
                foreach (Polygon polygon in InternalShape.Geometries)
                {
                    if (polygon.Contains(newRing))
                    {
                        var exteriorRing = polygon.Shell;
                        var interiors = polygon.InteriorRings.Cast<LinearRing>().ToList();
                        // Holes are stored counter-clockwise, opposite to shells. After newRing is
                        // reversed once, later containing polygons get it in that same
                        // orientation.
                        if (!newRing.IsCCW)
                        {
                            newRing = (LinearRing)newRing.Reverse();
                        }
                        interiors.Add(newRing);
                        var newPoly = new Polygon(exteriorRing, interiors.ToArray());
                        polygons.Add(newPoly);

                    }
                    else
                    {
                        polygons.Add(polygon);
                    }
                }
            }
            InternalShape = new MultiPolygon(polygons.ToArray());
        }

        public override void AppendPolygon(IEnginePolygon otherPolygon)
        {
            // The argument is cloned before Simplify so the caller's polygon is left unchanged.
            // Simplify alters the clone only when its shape is invalid.
            var other = (GeoApiPolygon)otherPolygon.CreateClone();
            other.Simplify();
            var join = InternalShape.Union(other.InternalShape);
            // Any union result that is neither a MultiPolygon nor a Polygon leaves InternalShape
            // as it was.
            if (join is MultiPolygon geos)
            {
                InternalShape = geos;
            }
            else if (join is Polygon geo)
            {
                InternalShape = new MultiPolygon(new[] { geo });
            }
        }

        /// <summary>
        /// Only line parts of the intersection are returned; point touches such as a tangent vertex
        /// give no segments. The pieces come back as one polyline whose segments they are.
        /// </summary>
        public override IEnginePolyline Intersect(IEngineSegment segment)
        {
            // The segment is turned into a two-point line and intersected with the whole
            // multipolygon.
            var c1 = new Coordinate(segment.FromPoint.X, segment.FromPoint.Y);
            var c2 = new Coordinate(segment.ToPoint.X, segment.ToPoint.Y);
            var line = new LineString(new[] { c1, c2 });
            var intersection = InternalShape.Intersection(line);
            var segments = new List<IEngineSegment>();
            var lines = new List<LineString>();
            // Results of any other type, including mixed geometry collections, add no lines.
            if (intersection is LineString geo)
            {
                lines.Add(geo);
            }
            else if(intersection is MultiLineString mls)
            {
                lines.AddRange(mls.Geometries.Cast<LineString>());
            }

            foreach (var geoLine in lines)
            {
                var intersectedLine = new GeoApiPolyline() { InternalShape = geoLine };
                segments.AddRange(intersectedLine.ToSegments());
            }

            // Callers reading InternalShape see only the first piece, or an empty line when
            // nothing lies inside; ToSegments and IsEmpty report all pieces.
            return new SegmentPieces(segments) { InternalShape = lines.FirstOrDefault() ?? new LineString(new Coordinate[] { }) };
        }

        /// <summary>
        /// The parts of a segment inside the polygon, which need not touch each other.
        /// </summary>
        private class SegmentPieces : GeoApiPolyline
        {
            private readonly List<IEngineSegment> m_pieces;

            public SegmentPieces(List<IEngineSegment> pieces)
            {
                m_pieces = pieces;
            }

            public override bool IsEmpty => m_pieces.Count == 0;

            public override IEnumerable<IEngineSegment> ToSegments() => m_pieces;
        }

        public override IEnginePolygon Intersect(IEnginePolygon polygon)
        {
            // The argument must be a GeoApiPolygon. The wrapped shape is null when the
            // intersection is neither a Polygon nor a MultiPolygon, for example when the two
            // polygons only share an edge.
            var shape =  Intersect2D(((GeoApiPolygon) polygon).InternalShape);
            return new GeoApiPolygon {InternalShape = shape };
        }

        public override void ClipBy(IEnginePolygon polygon)
        {
            // Replaces this shape with the intersection, so InternalShape can become null in the
            // same cases as Intersect.
            var clipped = (GeoApiPolygon)Intersect(polygon);
            InternalShape = clipped.InternalShape;
        }

        public override IEnumerable<IEngineRing> GetExteriorRings()
        {
            var rings = new List<IEngineRing>();
            // Each shell is copied, so the returned rings do not share NTS objects with this
            // polygon.
            foreach (var geometry in InternalShape)
            {
                if (geometry is Polygon poly)
                {
                    rings.Add(new GeoApiRing() { InternalShape = (LinearRing)poly.Shell.Copy() });
                }
            }
            return rings;
        }

        public override IEnumerable<IEngineRing> GetInteriorRings(IEngineRing exteriorRing)
        {
            // The exteriorRing argument is not used: the holes of every polygon part are returned
            // together.
            var rings = new List<IEngineRing>();
            foreach (var geometry in InternalShape)
            {
                if(geometry is Polygon poly)
                {
                    foreach (var interiorRing in poly.InteriorRings)
                    {
                        rings.Add(new GeoApiRing() { InternalShape = (LinearRing)interiorRing.Copy() });
                    }
                }
            }
            return rings;
        }

        public override IEnginePolygon Intersect(Extent envelope)
        {
            // The extent becomes a closed rectangle ring, counter-clockwise from the lower-left
            // corner, and then follows the same intersection path as polygon clipping.
            var polygon = new Polygon(new LinearRing(new[]
            {
                new Coordinate(envelope.XMin, envelope.YMin), new Coordinate(envelope.XMax, envelope.YMin),
                new Coordinate(envelope.XMax, envelope.YMax), new Coordinate(envelope.XMin, envelope.YMax),
                new Coordinate(envelope.XMin, envelope.YMin)
            }));

            var multi = new MultiPolygon(new[]{polygon});

            return new GeoApiPolygon {InternalShape = Intersect2D(multi)};
        }

        public override void Simplify()
        {
            if (IsEmpty)
            {
                return;
            }

            // Valid shapes are left as they are. The cast throws if GeometryUtils.Simplify returns
            // some other geometry type.
            if (!InternalShape.IsValid)
            {
                InternalShape = (MultiPolygon) GeometryUtils.Simplify(InternalShape);
            }
        }

        public override bool IsClosed
        {
            get
            {
                // An empty polygon counts as not closed.
                if (IsEmpty)
                {
                    return false;
                }

                foreach (Polygon polygon in InternalShape.Geometries)
                {
                    if (!polygon.Shell.IsClosed)
                    {
                        return false;
                    }
                    if (polygon.InteriorRings.Any(r => !r.IsClosed))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// True as soon as the MultiPolygon holds at least one polygon part.
        /// </summary>
        public override bool HasExteriorRings => InternalShape.Count > 0;

        public override bool IsAnyhowIntersecting(IEngineGeometry geometry)
        {
            var second = geometry as IGeoApiGeometry;
            if (second != null)
            {
                // Negates NTS Disjoint, so shapes that only touch at their boundaries also count
                // as intersecting.
                return !InternalShape.Disjoint(second.Geometry);
            }

            throw new InvalidOperationException("IsAnyhowIntersecting only supported for IGeoApiGeometry Types");
        }

        public override bool Contains(IEngineGeometry geometry)
        {
            var second = geometry as IGeoApiGeometry;
            if (second != null)
            {
                // Follows NTS Contains rules, under which a geometry lying wholly on this
                // polygon's boundary is not contained.
                return InternalShape.Contains(second.Geometry);
            }

            throw new NotImplementedException("Operation only implemented for classes that implement IGeoApiGeometry");
        }

        public override bool IsStrongOverlapping(IEnginePolyline polyline)
        {
            if (IsEmpty)
            {
                return false;
            }

            var intersection = InternalShape.Intersection(((GeoApiPolyline) polyline).InternalShape);
            // True only when the overlap has length, meaning the polyline runs through or along
            // the polygon; contact at isolated points alone gives false.
            return !intersection.IsEmpty && intersection.Dimension == Dimension.Curve;
        }

        public override double Area
        {
            get { return InternalShape?.Area ?? 0.0; }
        }

        public Geometry Geometry => InternalShape;

        /// <summary>
        /// Returns null for any result that is neither polygonal type, such as the line or point
        /// left when the shapes only touch.
        /// </summary>
        private MultiPolygon Intersect2D(Geometry other)
        {
            var intersection = GetIntersection(InternalShape, other);
            if (intersection is MultiPolygon geos)
            {
                return geos;
            }
            else if(intersection is Polygon geo)
            {
                return new MultiPolygon(new[] { geo });
            }
            return null;
        }


        private Geometry GetIntersection(Geometry geo1, Geometry geo2)
        {
            // Only invalid inputs go through a Visvalingam-Whyatt simplification with tolerance
            // 0.001, which removes small vertex detail before the overlay; valid inputs pass
            // unchanged.
            if (!geo1.IsValid)
                geo1 = NetTopologySuite.Simplify.VWSimplifier.Simplify(geo1, 0.001);
            if (!geo2.IsValid)
                geo2 = NetTopologySuite.Simplify.VWSimplifier.Simplify(geo2, 0.001);
            return geo1.Intersection(geo2);
        }

        /// <summary>
        /// Does nothing; the NTS shape is not projected.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
