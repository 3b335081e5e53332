using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using Evdania.Acad;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using Thiessen.CoreGeometry;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Polygon = NetTopologySuite.Geometries.Polygon;
using Coordinate = GeoAPI.Geometries.Coordinate;

namespace Evdania.Gips.ThiessenPolygonBuilder
{
    /// <summary>
    /// Utility class which encapsulates all the boring details in geometry calculations
    /// </summary>
    public static class GeometryUtils
    {
        /// <summary>
        /// Gets the perpendicular distance from a given point to a given curve
        /// </summary>
        /// <param name="curve">Target curve</param>
        /// <param name="point">Given point</param>
        /// <param name="asRatio">Not evaluated.</param>
        /// <param name="closePoint">Working value for the nearest point on the curve; it is not passed back to the caller.</param>
        /// <param name="distanceAlongCurve">Always set to 0.</param>
        /// <returns>the distance in geometric units from the given point to the given path</returns>
        public static double GetDistanceToCurve(Curve3d curve, Point2d point, bool asRatio, Point2d closePoint, out double distanceAlongCurve)
        {
            distanceAlongCurve = 0d;
            var p = new Point3d(point.X, point.Y, 0);
            var c = curve.GetClosestPointTo(p).Point;
            closePoint = new Point2d(c.X, c.Y);
            return closePoint.GetVectorTo(point).Length;
        }

        /// <summary>
        /// Constructs a ring (closed path in a polygon) from a the supplied segments
        /// </summary>
        /// <param name="segments">The segments in order that make up a closed polygon ring. Must have no discontinuities</param>
        /// <returns>an Engine ring which can be substituted for an AutoCad polygon shape</returns>
        public static IEngineRing RingFromSegments(List<IEngineSegment> segments)
        {
            return new AcadEngineRing
            {
                InternalShape = segments
            };
        }

        /// <summary>
        /// Converts a polygon in the NetTopology format into an Acad polygon
        /// </summary>
        /// <param name="polygon">The polygon to convert</param>
        /// <returns>The same polygon, but using Acad shapes</returns>
        public static IEngineRing RingFromPolygon(NetTopologySuite.Geometries.Polygon polygon)
        {
            List<IEngineSegment> segList = new List<IEngineSegment>();
            // The loop bound drops one point when the first and last coordinates are equal, so a
            // closed NTS ring of five coordinates yields four segments; the last segment wraps
            // back to index zero.
            for (int i = 0; i < (polygon.ExteriorRing.NumPoints - (polygon.Coordinates[0].Equals2D(polygon.Coordinates[polygon.Coordinates.Length - 1]) ? 1 : 0)); i++)
            {
                Coordinate coord1 = polygon.ExteriorRing.GetCoordinateN(i);
                Coordinate coord2 = polygon.ExteriorRing.GetCoordinateN((i + 1 == polygon.ExteriorRing.NumPoints ? 0 : i + 1));
                segList.Add(new AcadEngineSegment
                {
                    InternalShape = new LineSegment2d(new Point2d(coord1.X, coord1.Y),
                        new Point2d(coord2.X, coord2.Y))
                });
            }

            return RingFromSegments(segList);
        }

        /// <summary>
        /// Converts an AutoCad polyline to an Acad ring
        /// </summary>
        /// <param name="polyline">Polyline to convert to a ring</param>
        /// <returns>The Ring in the IEngineRing format</returns>
        public static IEngineRing RingFromPolyline(Polyline polyline)
        {
            List<IEngineSegment> segList = new List<IEngineSegment>();
            // A closed polyline has a segment from its last vertex back to the first, so all
            // vertices start a segment; an open one of n vertices has only n - 1 segments.
            int holdBackOneVertex = polyline.Closed ? 0 : 1;
            for (int i = 0; i < polyline.NumberOfVertices - holdBackOneVertex; i++)
            {
                segList.Add(new AcadEngineSegment
                {
                    InternalShape = polyline.GetLineSegment2dAt(i)
                });
            }

            return RingFromSegments(segList);
        }

        /// <summary>
        /// Every item in the collection is cast to Polyline, so any other entity type throws
        /// InvalidCastException.
        /// </summary>
        public static List<IEngineRing> RingFromPolyline(DBObjectCollection coll)
        {
            List<IEngineRing> retval = new List<IEngineRing>();
            foreach (Polyline p in coll)
            {
                retval.Add(RingFromPolyline(p));
            }
            return retval;
        }

        #region (Overload Wrappers)
        /// <summary>
        /// Gets the perpendicular distance from a given point to a given curve
        /// </summary>
        /// <param name="curve">Target curve</param>
        /// <param name="point">Given point</param>
        /// <param name="closePoint">Working value for the nearest point on the curve; it is not passed back to the caller.</param>
        /// <returns>the distance in geometric units from the given point to the given path</returns>
        public static double GetDistanceToCurve(Curve3d curve, Point2d point, Point2d closePoint)
        {
            double dummy;
            return GetDistanceToCurve(curve, point, true, closePoint, out dummy);
        }

        public static bool IsNullOrEmpty(object point)
        {
            return false;
        }
        public static bool IsNullOrEmpty(Point2d point)
        {
            return false;
        }

        public static bool IsNullOrEmpty(Entity2d entity)
        {
            if (entity == null)
            {
                return true;
            }

            return false;
        }

        public static bool CreateCopy(IEngineGeometry geo)
        {
            return true;
        }

        public static Point2d CreatePoint(double x, double y)
        {
            return new Point2d(x, y);
        }

        public static Point2d Point3dTo2d(Point3d point)
        {
            return new Point2d(point.X, point.Y);
        }

        public static LineSegment2d Line2LineSegment(Line l)
        {
            return new LineSegment2d(Point3dTo2d(l.StartPoint), Point3dTo2d(l.EndPoint));
        }
        #endregion
        #region MyRegion

        public static Polyline Line2Polyline(CmdThiessenLine l)
        {
            Polyline retval = ThiessenDbObjectReferenceKeeper.NewPolyline(2);
            retval.AddVertexAt(0, Point3dTo2d(l.StartPoint), 0, 0, 0);
            retval.AddVertexAt(1, Point3dTo2d(l.EndPoint), 0, 0, 0);
            return retval;
        }
        #endregion
        public static IEnginePolygon CreatePolygonFromPoints(List<IEnginePoint> points)
        {
            List<IEngineRing> rings = new List<IEngineRing>();

            List<IEngineSegment> line = new List<IEngineSegment>();

            // The loop stops at Count - 1, so the modulo never wraps and no closing segment is
            // added here; an input list that repeats its first point at the end yields a closed
            // ring, one that does not yields an open chain.
            for (int i = 0; i < points.Count - 1; i++)
            {
                line.Add(new AcadEngineSegment
                {
                    InternalShape = new LineSegment2d(((AcadEnginePoint)points[i]).InternalShape, ((AcadEnginePoint)points[(i + 1) % points.Count]).InternalShape)
                });
            }
            
            var ring = AcadEngineGeometryFactory.AcadDefault.CreateRing();
            ((AcadEngineRing)ring).InternalShape = line;

            rings.Add(ring);

            return new AcadEnginePolygon
            {
                InternalShape = rings
            };
        }

        public static Polyline CreatePolylineFromPoints(IEnumerable<IEnginePoint> points)
        {
            Polyline retval = ThiessenDbObjectReferenceKeeper.NewPolyline();
            int i = 0;
            foreach (IEnginePoint p in points)
            {
                retval.AddVertexAt(i++, ((AcadEnginePoint)p).InternalShape, 0, 0, 0);
            }

            retval.Closed = true;
            return retval;
        }

        /// <summary>
        /// Each ring becomes the shell of its own polygon with no holes. ToPoints repeats the first
        /// point at the end, which LinearRing needs to be closed.
        /// </summary>
        public static MultiPolygon RingToMPolygon(IEnumerable<IEngineRing> exteriorRings)
        {
            List<IPolygon> PolyList = new List<IPolygon>();
            foreach (var ring in exteriorRings)
            {
                NetTopologySuite.Geometries.Polygon p =
                    new NetTopologySuite.Geometries.Polygon(
                        new LinearRing(ring.ToPoints().Select(point => new Coordinate(point.X, point.Y)).ToArray()));
                PolyList.Add(p);
            }
            return new MultiPolygon(PolyList.ToArray());
        }

        /// <summary>
        /// Converts a ring to an Autocad Polyline using a 2d point
        /// </summary>
        /// <param name="theRing">The ring to convert</param>
        /// <returns>The autocad polyline approximating the given ring</returns>
        public static Polyline RingToPolyline2d(IEngineRing theRing)
        {
            Polyline retval = ThiessenDbObjectReferenceKeeper.NewPolyline();
            int i = 0;
            foreach (IEnginePoint p in theRing.ToPoints())
            {
                retval.AddVertexAt(i++, new Point2d(p.X, p.Y), 0, 0, 0);
            }

            retval.Closed = true;
            return retval;
        }

        /// <summary>
        /// Converts a set of Acad Points into an autocad polyline
        /// </summary>
        /// <param name="collection">The collection of Acad Point2Ds</param>
        public static Polyline PolylineFromPoints(Point2dCollection collection)
        {
            Polyline poly = ThiessenDbObjectReferenceKeeper.NewPolyline();
            int i = 0;
            Point2d? prev = null;

            // Indexing the first element throws on an empty collection. The closing duplicate is
            // removed because the polyline is closed by its Closed flag, not by a repeated vertex.
            if (collection[0].Equals(collection[collection.Count-1]))
            {
                collection.RemoveAt(collection.Count-1);
            }
            foreach (Point2d pt in collection)
            {
                // Only consecutive duplicates are skipped; equal points that are not adjacent are
                // kept.
                if (prev != null)
                {
                    if (((Point2d) prev).Equals(pt))
                        continue;
                }
                prev = pt;

                poly.AddVertexAt(i++, pt, 0, 0, 0);
            }
            poly.Closed = true;
            return poly;
        }

        /// <summary>
        /// Explodes the region and chains its lines end to end into one closed polyline; nested
        /// regions found among the exploded pieces are converted recursively and their polylines
        /// are added to the result.
        /// </summary>
        public static DBObjectCollection RegionToPolyline(Region theRegion)
        {
            DBObjectCollection coll = new DBObjectCollection();
            theRegion.Explode(coll);
            Point2dCollection poly = new Point2dCollection();

            Line prevLine = null;
            //Find a first line
            Point3d last = new Point3d();
            int i = 0;
            // Arcs or other curves before the first line are skipped and never joined into the
            // outline.
            while (prevLine == null && i < coll.Count) 
            {
                prevLine = coll[i++] as Line;
                if (prevLine != null)
                {
                    ThiessenDbObjectReferenceKeeper.Register(prevLine);
                    poly.Add(Point3dTo2d(prevLine.StartPoint));
                    poly.Add(Point3dTo2d(prevLine.EndPoint));
                    last = prevLine.EndPoint;
                    coll.Remove(prevLine);
                    break;
                }
            }

            int counter = 0;
            //build up a list of starts and ends from the collection of lines
            //this should all work since we are going counter-clockwise
            while(coll.Count != counter)
            {
                counter = 0;
                bool linked = false;
                foreach (var o in coll)
                {
                    Line currLine = o as Line;
                    if (currLine == null)
                    {
                        counter++;
                        continue;
                    }
                    // double.Epsilon is the smallest positive double, so these tests accept only
                    // exactly equal coordinates.
                    if (Math.Abs(currLine.StartPoint.X - last.X) < double.Epsilon)
                    {
                        if (Math.Abs(currLine.StartPoint.Y - last.Y) < double.Epsilon)
                        {
                            poly.Add(Point3dTo2d(currLine.EndPoint));
                            last = currLine.EndPoint;
                            coll.Remove(currLine);
                            ThiessenDbObjectReferenceKeeper.Register(currLine);
                            linked = true;
                            break;
                        }
                    }
                    if (Math.Abs(currLine.EndPoint.X - last.X) < double.Epsilon)
                    {
                        if (Math.Abs(currLine.EndPoint.Y - last.Y) < double.Epsilon)
                        {
                            poly.Add(Point3dTo2d(currLine.StartPoint));
                            last = currLine.StartPoint;
                            coll.Remove(currLine);
                            ThiessenDbObjectReferenceKeeper.Register(currLine);
                            linked = true;
                            break;
                        }
                    }
                }
                // A pass that links nothing ends the loop.
                if (!linked)
                    break;
            }

            DBObjectCollection retval = new DBObjectCollection();
            if (poly.Count != 0)
            {
                retval.Add(GeometryUtils.PolylineFromPoints(poly));
            }

            // Nested regions are looked at only when some non-line entries were counted above.
            if (counter > 0 && coll.Count > 0)
            {
                foreach (var o in coll.Cast<object>().ToList())
                {
                    Region r = o as Region;
                    if (r != null)
                    {
                        ThiessenDbObjectReferenceKeeper.Register(r);
                        foreach (var e in RegionToPolyline(r))
                        {
                            retval.Add(e as Polyline);
                        }

                        coll.Remove(r);
                    }
                }
            }

            // Every returned polyline is registered, including those that recursive calls have
            // already registered.
            foreach(var o in retval)
            { ThiessenDbObjectReferenceKeeper.Register((DBObject)o); }

            return retval;
        }

        public static Polyline PathToPolyline(AcadEnginePath path)
        {
            Polyline ply = ThiessenDbObjectReferenceKeeper.NewPolyline();
            int i = 0;
            // GetSegment(0) requires at least one segment in the path.
            ply.AddVertexAt(i++, new Point2d(path.GetSegment(0).FromPoint.X, path.GetSegment(0).FromPoint.Y), 0, 0, 0);
            foreach (AcadEngineSegment seg in path.InternalShape)
            {
                ply.AddVertexAt(i++, new Point2d(seg.ToPoint.X, seg.ToPoint.Y), 0, 0, 0);
            }

            return ply;
        }

        public static AcadEnginePath PolylineToPath(Polyline polyline)
        {
            List<AcadEngineSegment> segs = new List<AcadEngineSegment>();
            // Only NumberOfVertices - 1 segments are read, so the closing segment of a closed
            // polyline is not included.
            for (int i = 0; i < polyline.NumberOfVertices - 1; i++)
            {
                segs.Add(new AcadEngineSegment
                {
                    InternalShape = polyline.GetLineSegment2dAt(i)
                });
            }

            return new AcadEnginePath
            {
                InternalShape = segs
            };
        }

        /// <summary>
        /// Only the first exterior ring is converted. Coordinates are scaled by ClippingPrecision
        /// in decimal and truncated toward zero; with a precision of 1000, x = 1.23456 becomes
        /// 1234. Values beyond the decimal or long range throw OverflowException.
        /// </summary>
        public static List<IntPoint> ToClipperPolygon(this AcadEnginePolygon polygon)
        {
            List<IntPoint> retval = new List<IntPoint>();
            // RingToPolyline2d adds the repeated closing point as a vertex, so the last integer
            // point equals the first.
            Polyline poly = RingToPolyline2d(polygon.GetExteriorRings().ElementAt(0));
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                Point3d p = poly.GetPoint3dAt(i);
                Point2d point = new Point2d(p.X, p.Y);
                decimal tempX = (decimal) point.X * (decimal) AcadEnginePolygon.ClippingPrecision;
                decimal tempY = (decimal) point.Y * (decimal) AcadEnginePolygon.ClippingPrecision;
                long x = (long) tempX;
                long y = (long) tempY;
                retval.Add(new IntPoint(x, y));
            }

            return retval;
        }
    }
}
