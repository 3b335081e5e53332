/*
 * Converts between drawing polylines and MPolygons and NetTopologySuite line strings, polygons and
 * multipolygons, and splits multipart or holed area objects into single-polygon copies. Polyline
 * vertices become 2D coordinates with Z and bulges dropped, and area conversion closes the ring by
 * repeating the first coordinate before GeometryUtils builds ring, polygon and multipolygon. The
 * reverse direction writes only the first exterior ring into a closed Polyline and reports through
 * splitNecessary whether holes or extra parts were left out. MPolygon loops are sorted into
 * exterior and interior by the sign of a winding sum, interiors are subtracted from the exteriors,
 * and the result is kept only if its area matches the MPolygon's. Most conversion failures are
 * logged and reported as false or null.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public static class Acad2DotSpatial
    {
        #region Methods

        /// <summary>
        /// Returns false for a null or vertex-less polyline and leaves kante.Geometry unchanged in
        /// those cases; only a failed conversion clears the geometry.
        /// </summary>
        public static bool SetPolyline(KanteDO kante, Polyline poly)
        {
            if (poly == null) return false;
            if (poly.NumberOfVertices == 0)
            {
                return false;
            }
            try
            {
                // A one-vertex polyline gives a single coordinate, which NetTopologySuite rejects
                // for a LineString, so that case ends in the catch branch.
                kante.Geometry = ToLineString(poly);
            }
            catch (Exception ex)
            {
                kante.Geometry = null;
                Logger.Log.Message(ex);
                Logger.Log.Message($"{kante.Name}: Can't convert polyline to linestring gemoetry.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// When ToMultiPolygon returns null (fewer than three vertices) the previous geometry is
        /// kept and only a message is logged; an exception, including the one a null polyline
        /// raises in ToCoordinates, clears it.
        /// </summary>
        public static bool SetMPolygon(IFlaeche flaeche, Polyline poly)
        {
            try
            {
                var multiPolygon = ToMultiPolygon(poly);
                if (multiPolygon != null)
                {
                    flaeche.Geometry = multiPolygon;
                }
                if (multiPolygon == null)
                {
                    Logger.Log.Message($"{flaeche.Name}: Can't convert polyline to gemoetry.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                flaeche.Geometry = null;
                Logger.Log.Message(ex);
                Logger.Log.Message($"{flaeche.Name}: Can't convert polyline to gemoetry.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies X and Y of each vertex in vertex order; Z and bulge values are dropped and no
        /// closing point is added, so callers decide about closure.
        /// </summary>
        private static NetTopologySuite.Geometries.CoordinateList ToCoordinates(Polyline poly)
        {
            var coords = new NetTopologySuite.Geometries.CoordinateList();

            for (int j = 0; j < poly.NumberOfVertices; j++)
            {
                var pointAcad = poly.GetPoint3dAt(j);
                coords.Add(new NetTopologySuite.Geometries.Coordinate(pointAcad.X, pointAcad.Y));
            }
            return coords;
        }

        private static NetTopologySuite.Geometries.LinearRing ToLinearRing(Polyline poly)
        {
            var coords = ToCoordinates(poly);
            // Bulges are only logged, not rejected: each arc segment still becomes a straight edge
            // between its two vertices.
            if (poly.HasBulges)
            {
                Logger.Log.Message("Arcs in polylines aren't accepted.");
            }
            // The Closed flag is not consulted; any polyline with at least three vertices is
            // closed by repeating its first coordinate, e.g. a four-vertex square becomes a
            // five-coordinate ring.
            if (coords.Count > 2)
                coords.Add(coords[0]);
            else
            {
                Logger.Log.Message(coords.Count().ToString() + " points." +
                "Can't convert to Linearring. Geometry invalid.");
                return null;
            }
            return GeometryUtils.CreateLinearRing(coords.ToArray());
        }

        /// <summary>
        /// Produces an open line with exactly the polyline's vertices, even for a closed polyline.
        /// </summary>
        public static NetTopologySuite.Geometries.LineString ToLineString(Polyline poly)
        {
            var coords = ToCoordinates(poly);
            return new NetTopologySuite.Geometries.LineString(coords.ToArray());
        }

        /// <summary>
        /// The ring becomes the polygon's shell; the result never has holes. Null propagates when
        /// fewer than three vertices exist.
        /// </summary>
        public static NetTopologySuite.Geometries.Polygon ToPolygon(Polyline poly)
        {
            var hole = ToLinearRing(poly);
            if (hole == null)
            {
                return null;
            }
            var polygon = GeometryUtils.CreatePolygon(hole);
            return polygon;
        }

        public static NetTopologySuite.Geometries.MultiPolygon ToMultiPolygon(Polyline poly)
        {
            var polygon = ToPolygon(poly);
            if (polygon == null)
            {
                return null;
            }
            return GeometryUtils.CreateMultiPolygon(polygon);
        }

        public static NetTopologySuite.Geometries.MultiPolygon ToMultiPolygon(Polygon poly)
        {
            return GeometryUtils.CreateMultiPolygon(poly);
        }

        public static NetTopologySuite.Geometries.MultiPolygon ToMultiPolygon(LineString lineString)
        {
            var coords = lineString.Coordinates;
            return GeometryUtils.CreateMultiPolygon(coords);
        }
        /// <summary>
        /// Only the exterior ring is written, including its repeated closing coordinate, so a
        /// five-coordinate square ring gives five vertices plus Closed = true. A ring with one or
        /// no coordinates yields an empty, unclosed polyline. Interior rings are dropped and
        /// signalled through splitNecessary.
        /// </summary>
        public static Polyline ToPolyline(Polygon polygon, out bool splitNecessary)
        {
            var polyline = new Polyline();
            var i = 0;
            if (polygon.ExteriorRing.CoordinateSequence.ToCoordinateArray().Length > 1)
            {
                foreach (var coordinate in polygon.ExteriorRing.CoordinateSequence.ToCoordinateArray())
                {
                    polyline.AddVertexAt(i++, new Point2d(coordinate.X, coordinate.Y), 0, 0, 0);
                }
                polyline.Closed = true;
            }
            splitNecessary = polygon.InteriorRings.Count() != 0;
            return polyline;
        }

        /// <summary>
        /// Every exterior and interior ring of every polygon member becomes its own loop with
        /// straight segments (bulge 0); members that are not Polygon are ignored.
        /// </summary>
        public static MPolygon ToMPolygon(MultiPolygon multiPolygon)
        {
            var mPolyAcad = new MPolygon();
            for (int i = 0; i < multiPolygon.NumGeometries; i++)
            {
                if (multiPolygon.GetGeometryN(i) is Polygon polygon)
                {

                    var loopAcad = new BulgeVertexCollection();
                    polygon.ExteriorRing.Coordinates.ToList().ForEach(coordinate =>
                    {
                        var point2d = new Point2d(coordinate.X, coordinate.Y);
                        // Inserting at index 0 reverses the vertex order relative to the
                        // NetTopologySuite ring.
                        loopAcad.Insert(0, new BulgeVertex(point2d, 0));
                    });
                    mPolyAcad.AppendMPolygonLoop(loopAcad, false, .00001);

                    if (polygon.InteriorRings.Count() > 0)
                    {
                        for (int j = 0; j < polygon.InteriorRings.Count(); j++)
                        {
                            var loopInteriorAcad = new BulgeVertexCollection();
                            polygon.InteriorRings[j].Coordinates.ToList().ForEach(coordinate =>
                            {
                                var point2d = new Point2d(coordinate.X, coordinate.Y);
                                loopInteriorAcad.Insert(0, new BulgeVertex(point2d, 0));
                            });
                            mPolyAcad.AppendMPolygonLoop(loopInteriorAcad, false, .00001);
                        }
                    }
                }
            }
            return mPolyAcad;
        }

        /// <summary>
        /// The aliases share values, so Exterior equals CounterClockwiseDirection and Interior
        /// equals ClockwiseDirection; comparisons with either name behave the same.
        /// </summary>
        private enum EPolylineLoopDirection
        {
            Exterior = 2,
            CounterClockwiseDirection = 2,
            Interior = 1,
            ClockwiseDirection = 1,
            None = 0
        }

        /// <summary>
        /// Sums (x2 - x1) * (y2 + y1) over every edge, including the wrap-around edge from the last
        /// vertex to the first. For the counter-clockwise square (0,0),(1,0),(1,1),(0,1) only the
        /// edge (1,1)-&gt;(0,1) contributes, giving -2, so the sum is negative and the loop counts
        /// as Exterior; a clockwise loop gives a positive sum and Interior. An empty or degenerate
        /// loop sums to 0 and yields None.
        /// </summary>
        private static EPolylineLoopDirection GetLoopDirection(BulgeVertexCollection loop)
        {
            EPolylineLoopDirection poliloopDirection = EPolylineLoopDirection.Exterior;
            double sum = 0;             // Summe der Kreuzprodukte
            for (int i = 0; i < loop.Count; i++)
            {
                Point2d point2d = loop[i].Vertex;
                Point2d point2dNext = i < loop.Count - 1 ? loop[i + 1].Vertex : loop[0].Vertex;
                double crossProductKomponenteZ = (point2dNext.X - point2d.X) * (point2dNext.Y + point2d.Y);
                sum += crossProductKomponenteZ;
            }
            if (sum > 0)
            {
                poliloopDirection = EPolylineLoopDirection.Interior;
            }
            else if (sum < 0)
            {
                poliloopDirection = EPolylineLoopDirection.Exterior;
            }
            else
            {
                poliloopDirection = EPolylineLoopDirection.None;
            }
            return poliloopDirection;
        }

        private static EPolylineLoopDirection GetLoopDirection(MPolygon mPolygon, int i)
        {
            return GetLoopDirection(mPolygon.GetMPolygonLoopAt(i));
        }

        /// <summary>
        /// Builds one polygon per loop, puts exterior loops into a multipolygon and subtracts
        /// interior loops from it. Loops classified as None are dropped.
        /// </summary>
        public static MultiPolygon ToMultiPolygon(MPolygon mPolygon)
        {

            List<Polygon> polyExterior = new List<Polygon>();
            List<Polygon> polyInterior = new List<Polygon>();
            MultiPolygon polygon = null;



            try
            {

                for (int i = 0; i < mPolygon.NumMPolygonLoops; i++)
                {
                    List<NetTopologySuite.Geometries.CoordinateZ> coordList = new List<NetTopologySuite.Geometries.CoordinateZ>();
                    var loopAcad = mPolygon.GetMPolygonLoopAt(i);
                    for (int j = 0; j < loopAcad.Count; j++)
                    {
                        var vertex = loopAcad[j];
                        // Inserting at index 0 reverses each loop, undoing the reversal done in
                        // ToMPolygon; Z is fixed to 0.
                        coordList.Insert(0, new NetTopologySuite.Geometries.CoordinateZ(vertex.Vertex.X, vertex.Vertex.Y, 0));
                    }
                    // Direction is measured on the MPolygon's own loop, not on the reversed
                    // coordinate list.
                    EPolylineLoopDirection loopDir = GetLoopDirection(mPolygon, i);
                    if (loopDir == EPolylineLoopDirection.Exterior)
                    {
                        var coords = coordList.ToArray();
                        var poly = new Polygon(new NetTopologySuite.Geometries.LinearRing(coords));
                        polyExterior.Add(poly);
                    }
                    else if (loopDir == EPolylineLoopDirection.Interior)
                    {
                        var coords = coordList.ToArray();
                        var poly = new Polygon(new NetTopologySuite.Geometries.LinearRing(coords));
                        polyInterior.Add(poly);
                    }
                }


                polygon = new MultiPolygon(polyExterior.ToArray());
                polyInterior.ForEach(ent =>
                {
                    if (ent.NumInteriorRings == 0)
                    {
                        // Each hole polygon is subtracted in turn; a difference that is neither
                        // Polygon nor MultiPolygon leaves the current result unchanged.
                        var tempPoly = polygon.Difference(ent);
                        if (tempPoly is Polygon tempPolygon)
                        {
                            polygon = ToMultiPolygon(tempPolygon);
                        }
                        else
                        {
                            if (tempPoly is MultiPolygon multiPolygon)
                            {
                                polygon = multiPolygon;
                            }
                        }
                    }
                });

            }
            catch (Exception)
            {
            }
            // The area check rejects results where loops were misclassified or lost, e.g. exterior
            // 100 minus a hole of 4 gives 96 and is accepted only if the MPolygon reports 96
            // within 0.0002.
            if (polygon != null && Math.Abs(polygon.Area - mPolygon.Area) < .0002)
            {
                return polygon;
            }
            return null;
        }

        /// <summary>
        /// Returns false if the first vertex of any loop lies inside another loop, i.e. when any
        /// nesting is found, and also when an exception occurs; only that single vertex per loop is
        /// tested.
        /// </summary>
        private static bool CheckIsland(MPolygon mPolygon)
        {
            bool result = true;
            try
            {
                for (int i = 0; i < mPolygon.NumMPolygonLoops; i++)
                {
                    var loopAcad = mPolygon.GetMPolygonLoopAt(i);
                    var coords2d = new List<Point2d>();
                    for (int j = 0; j < loopAcad.Count; j++)
                    {
                        var vertex = loopAcad[j];
                        coords2d.Add(new Point2d(vertex.Vertex.X, vertex.Vertex.Y));
                    }

                    for (int j = 0; j < mPolygon.NumMPolygonLoops; j++)
                    {
                        if (i != j)
                        {
                            var startPointOfLoop = mPolygon.GetMPolygonLoopAt(j)[0];
                            if (GeometryHelper.IsPointInsidePoly(coords2d, new Point2d(startPointOfLoop.Vertex.X, startPointOfLoop.Vertex.Y)))
                            {
                                result = false;
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Writes every coordinate as a straight-segment vertex and leaves the polyline open, so a
        /// repeated end point becomes a duplicate vertex.
        /// </summary>
        public static Polyline ToPolyline(LineString lineString)
        {
            var polyline = new Polyline();
            var coordinates = lineString.Coordinates;
            var i = 0;
            foreach (var coordinate in coordinates)
            {
                polyline.AddVertexAt(i++, new Point2d(coordinate.X, coordinate.Y), 0, 0, 0);
            }
            return polyline;
            
        }
        #endregion

        /// <summary>
        /// True only for exactly one member that is a Polygon without holes; a non-polygon member
        /// makes the null-conditional yield null, which is not 0, so false.
        /// </summary>
        public static bool IsSimplePolygon(MultiPolygon mPolygon)
        {
            if (mPolygon.Geometries.Length == 1)
            {
                var geom = mPolygon.Geometries[0];
                if (geom.NumGeometries == 1)
                {
                    if ((geom as Polygon)?.NumInteriorRings == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An empty multipolygon returns null with splitNecessary false; otherwise only the first
        /// part is converted and splitNecessary is set when that part has holes or further parts
        /// exist.
        /// </summary>
        public static Polyline ToPolyline(MultiPolygon mPolygon, out bool splitNecessary)
        {
            splitNecessary = false;
            if (mPolygon.NumGeometries == 0)
            {
                return null;
            }
            var polyline = ToPolyline(mPolygon.Geometries[0] as Polygon, out splitNecessary);
            splitNecessary = (splitNecessary || mPolygon.Geometries.Length > 1);
            return polyline;

        }

        /// <summary>
        /// A null geometry counts as not multipart, so such objects are never split.
        /// </summary>
        public static bool IsMultipartOrDonut(IFlaeche flaeche)
        {
            bool isMultipartOrDonut = false;
            if(flaeche.Geometry != null)
            {
                isMultipartOrDonut = !IsSimplePolygon(flaeche.Geometry);
            }
            return isMultipartOrDonut;
        }
        /// <summary>
        /// Returns an empty list when there is nothing to split; otherwise each part becomes a raw
        /// copy of the source object with its own geometry, and the source itself is not changed
        /// here. The source must be both an EvdaniaObjektDO and a T for the casts to succeed.
        /// </summary>
        public static List<T> SplitFlaeche<T>(IFlaeche flaeche) where T : EvdaniaObjektDO, IFlaeche
        {
            var entitylist = new List<T>();
            if (flaeche.Geometry == null || (flaeche != null && flaeche.Geometry.IsEmpty))
            {
                return entitylist;
            }

            if (!IsMultipartOrDonut(flaeche))
            {
                return entitylist;
            }
            // Collects the groups the source belongs to through its GruppenzuordnungDO references,
            // so every new piece can be added to the same groups.
            var groupList = ((flaeche as EvdaniaObjektDO).ListRefs.FindAll(ent => ent is GruppenzuordnungDO).Select(ent => (ent as GruppenzuordnungDO).GruppeRef)).ToList();


            var polygons = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(flaeche.Geometry);

            for (int i = 0; i < polygons?.Count; i++)
            {
                var poly = polygons[i];
                var newflaeche = (((flaeche as T).CopyRaw(typeof(T).Name)) as IFlaeche);
                newflaeche.Geometry = ToMultiPolygon(poly);
                // Area is divided by 10000, e.g. a part of area 25000 gets Groesse 2.5.
                newflaeche.Groesse = poly.Area / 10000;
                // The handle is cleared so the copy is not tied to the source's drawing entity.
                newflaeche.Handle = null;
                if (groupList?.Count > 0)
                {
                    groupList.ForEach(ent => ent.AddEntity((T)newflaeche));
                }
                entitylist.Add(newflaeche as T);
            }
            return entitylist;
        }
        /// <summary>
        /// Z is ignored.
        /// </summary>
        public static Point2d ToPoint2d(Point pt)
        {
            return new Point2d(pt.X, pt.Y);
        }
    }
}
