/*
 * Converts geometry between AutoCAD polylines and MPolygons and NetTopologySuite line strings,
 * polygons and multipolygons, and stores the results on data objects. Polyline vertices become 2D
 * coordinates. Closed shapes are built as ring, then polygon, then multipolygon, and a null at any
 * step is passed up to SetMPolygon. The reverse direction builds polylines and solid-hatched
 * MPolygons loop by loop. MPolygon loops are read back by their stored direction, and the result
 * is kept only if its area matches the source. SplitFlaeche breaks multipart or holed areas into
 * single-polygon copies that join the original's groups.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Evdania.Gips;
using Evdania.Gis.Base;
using Evdania.IO.Logger;

using System;
using System.Collections.Generic;
using System.Linq;


namespace Evdania.Gips
{
    public static class Acad2DotSpatial
    {
        /// <summary>
        /// Csonvert Autodesk Polyline to DotSpatial Polyline(geometry part)
        /// </summary>
        public static bool SetPolyline(KanteDO kante, Polyline poly)
        {
            // A null or vertex-less polyline returns false before the try block, so any existing
            // geometry on kante stays as it was.
            if (poly == null) return false;
            if (poly.NumberOfVertices == 0) return false;
            try
            {
                kante.Geometry = ToLineString(poly);
            }
            catch (Exception ex)
            {
                // Clearing the geometry means a false result never leaves an earlier geometry on
                // the object.
                kante.Geometry = null;
                Logger.Log.Message(ex);
                Logger.Log.Message(kante.Name + ": Can't convert polyline to linestring gemoetry.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Convert Autodesk Polyline to DotSpatial MultiPolygon(geometry part)
        /// </summary>
        public static bool SetMPolygon(IFlaeche flaeche, Polyline poly)
        {
            // There is no null check on poly here: a null polyline throws inside the extension
            // overload ToMultiPolygon(Polyline) and ends in the catch block.
            try
            {
                var mPoly = ToMultiPolygon(poly);
                if (mPoly != null)
                {
                    flaeche.Geometry = mPoly;
                }

                // A null result (fewer than three vertices) leaves flaeche.Geometry unchanged,
                // whereas an exception clears it.
                if (mPoly == null)
                {
                    Logger.Log.Message(flaeche.Name + ": Can't convert polyline to gemoetry.");
                    return false;
                }
            }
            catch (Exception ex)
            {
                flaeche.Geometry = null;
                Logger.Log.Message(ex);
                Logger.Log.Message(flaeche.Name + ": Can't convert polyline to gemoetry.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Takes every vertex in index order and keeps only X and Y. Bulges and the Closed flag are
        /// ignored, and no closing point is added here.
        /// </summary>
        private static CoordinateList ToCoordinates(Polyline poly)
        {
            CoordinateList coords = new CoordinateList();
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                Autodesk.AutoCAD.Geometry.Point3d point = poly.GetPoint3dAt(i);
                coords.Add(new Coordinate(point.X, point.Y));
            }
            return coords;
        }

        private static LinearRing ToLinearRing(Polyline poly)
        {
            CoordinateList coords = ToCoordinates(poly);

            // Bulges are only logged: arc segments become straight chords between their end
            // vertices, and conversion continues.
            if (poly.HasBulges) Logger.Log.Message("Arcs in polylines aren't accepted.");

            // At least three vertices are needed. Repeating the first point closes the ring, so
            // three vertices give four coordinates. If the last vertex already equals the first,
            // the ring ends with that point twice in a row.
            if (coords.Count > 2)
            {
                coords.Add(coords.First());
            }
            else
            {
                Logger.Log.Message(coords.Count().ToString() + " points." + "Can't convert to Linearring. Geometry invalid.");
                return null;
            }

            return GeometryUtils.CreateLinearRing(coords.ToArray());
        }
        
        public static LineString ToLineString(Polyline poly)
        {
            // No closing point is added and there is no count check here; SetPolyline catches any
            // exception from building the line string.
            return new LineString(ToCoordinates(poly).ToArray());
        }

        public static Polygon ToPolygon(Polyline poly)
        {
            // A null ring (too few vertices) propagates as a null polygon and then a null
            // multipolygon.
            var linearRing = ToLinearRing(poly);
            if (linearRing == null) return null;
            return GeometryUtils.CreatePolygon(linearRing);
        }

        public static MultiPolygon ToMultiPolygon(this Polyline poly)
        {
            var polygon = ToPolygon(poly);
            if (polygon == null) return null;
            return GeometryUtils.CreateMultiPolygon(polygon);
        }

        public static MultiPolygon ToMultiPolygon(Polygon poly)
        {
            return GeometryUtils.CreateMultiPolygon(poly);
        }

        public static MultiPolygon ToMultiPolygon(LineString lineString)
        {
            return GeometryUtils.CreateMultiPolygon(lineString.Coordinates);
        }

        /// <summary>
        /// Only the exterior ring is copied; holes are dropped and reported through splitNecessary.
        /// </summary>
        public static Polyline ToPolyline(Polygon polygon, out bool splitNecessary)
        {
            Polyline poly = new Polyline();
            int i = 0;
            // A ring with at most one coordinate yields an empty polyline that is not marked
            // Closed.
            if (polygon.ExteriorRing.CoordinateSequence.ToCoordinateArray().Length > 1)
            {
                // NTS rings repeat their first coordinate at the end, so the polyline gets a last
                // vertex equal to the first and is also flagged Closed.
                foreach (Coordinate crd in polygon.ExteriorRing.CoordinateSequence.ToCoordinateArray())
                {
                    // Bulge and both widths are 0, so every segment is straight with no width.
                    poly.AddVertexAt(i++, new Autodesk.AutoCAD.Geometry.Point2d(crd.X, crd.Y), 0, 0, 0);
                }
                poly.Closed = true;
            }
            // Set from the holes alone, even when the exterior produced no vertices.
            splitNecessary = polygon.InteriorRings.Count() > 0;
            return poly;
        }
        /// <summary>
        /// Each polygon adds its exterior loop followed by its holes. iLoop counts every appended
        /// loop across all polygons, so SetLoopDirection always addresses the loop just added.
        /// </summary>
        public static MPolygon ToMPolygon(MultiPolygon multiPolygon)
        {
            var mPolygon = new MPolygon();
            mPolygon.SetPattern(HatchPatternType.PreDefined, "SOLID");
            int iLoop = 0;
            for (int i = 0; i < multiPolygon.NumGeometries; i++)
            {
                var poly = multiPolygon.GetGeometryN(i) as Polygon;
                // Parts that are not polygons are skipped and use no loop index.
                if (poly == null) continue;
                {
                    var loop = new MPolygonLoop();
                    poly.ExteriorRing.Coordinates.ToList().ForEach(coordinate =>
                    {
                        var point = new Autodesk.AutoCAD.Geometry.Point2d(coordinate.X, coordinate.Y);
                        // Inserting at position 0 reverses the ring's vertex order.
                        // ToMultiPolygon(MPolygon) also inserts at 0, so a round trip restores the
                        // original order.
                        loop.Insert(0, new BulgeVertex(point, 0));
                    });
                    mPolygon.AppendMPolygonLoop(loop, false, 1e-05);
                    mPolygon.SetLoopDirection(iLoop++, LoopDirection.ExteriorLoop);

                    if (poly.InteriorRings.Count() > 0)
                    {
                        for (int j = 0; j < poly.InteriorRings.Count(); j++)
                        {
                            var loopInterior = new MPolygonLoop();
                            poly.InteriorRings[j].Coordinates.ToList().ForEach(coordinate =>
                            {
                                var point = new Autodesk.AutoCAD.Geometry.Point2d(coordinate.X, coordinate.Y);
                                loopInterior.Insert(0, new BulgeVertex(point, 0));
                            });
                            mPolygon.AppendMPolygonLoop(loopInterior, false, 1e-05);
                            mPolygon.SetLoopDirection(iLoop++, LoopDirection.InteriorLoop);
                        }
                    }
                }
            }
            return mPolygon;
        }

        /// <summary>
        /// The names alias each other: Interior equals ClockwiseDirection (1) and Exterior equals
        /// CounterClockwiseDirection (2), so the two names in a pair are indistinguishable at
        /// runtime.
        /// </summary>
        private enum EPolylineLoopDirection
        {
            None = 0,
            ClockwiseDirection = 1,
            Interior = 1,
            CounterClockwiseDirection = 2,
            Exterior = 2,
        };

        /// <summary>
        /// Sums (x2 − x1)(y2 + y1) over each edge, with the last vertex wrapping to the first. For
        /// the counterclockwise square (0,0),(1,0),(1,1),(0,1), only the edge (1,1)→(0,1)
        /// contributes: −1·2 = −2. A negative sum gives Exterior and a positive sum gives Interior.
        /// A zero sum, from an empty or collinear loop, gives None.
        /// </summary>
        private static EPolylineLoopDirection GetLoopDirection(MPolygonLoop loop)
        {
            EPolylineLoopDirection direction = EPolylineLoopDirection.Exterior;
            double value = 0.0;
            for (int i = 0; i < loop.Count; i++)
            {
                Autodesk.AutoCAD.Geometry.Point2d vertex = loop[i].Vertex;
                Autodesk.AutoCAD.Geometry.Point2d vertex2 = ((i < loop.Count - 1) ? loop[i + 1].Vertex : loop[0].Vertex);
                double term = (vertex2.X - vertex.X) * (vertex2.Y + vertex.Y);
                value += term;
            }
            if (value > 0.0)
            {
                direction = EPolylineLoopDirection.Interior;
            }
            else if (value < 0.0)
            {
                direction = EPolylineLoopDirection.Exterior;
            }
            else
            {
                direction = EPolylineLoopDirection.None;
            }

            return direction;
        }

        /// <summary>
        /// Reads the direction stored on the MPolygon rather than computing it. Any value other
        /// than exterior or interior maps to None, and ToMultiPolygon skips those loops.
        /// </summary>
        private static EPolylineLoopDirection GetLoopDirection(MPolygon mPolygon, int i)
        {
           LoopDirection l = mPolygon.GetLoopDirection(i);

            if (l == LoopDirection.ExteriorLoop) return EPolylineLoopDirection.Exterior;
            if (l == LoopDirection.InteriorLoop) return EPolylineLoopDirection.Interior;

            return EPolylineLoopDirection.None; ;
        }
        
        /// <summary>
        /// Despite the prefixes, iPolyrings collects exterior loops and ePolyrings collects
        /// interior loops. Each loop becomes its own polygon, and the holes are then subtracted
        /// from the union of the exteriors.
        /// </summary>
        public static MultiPolygon ToMultiPolygon(this MPolygon mPolygon)
        {
            List<Polygon> iPolyrings = new List<Polygon>();
            List<Polygon> ePolyrings = new List<Polygon>();
            MultiPolygon multiPolygon = null;
            try
            {
                for (int i = 0; i < mPolygon.NumMPolygonLoops; ++i)
                {
                    List<CoordinateZ> pts = new List<CoordinateZ>();
                    var loop = mPolygon.GetMPolygonLoopAt(i);
                    for (int j = 0; j < loop.Count; ++j)
                    {
                        var p = loop[j];
                        // The reversed insert undoes the reversal made in ToMPolygon. Z is fixed
                        // at 0 and bulges are ignored.
                        pts.Insert(0, new CoordinateZ(p.Vertex.X, p.Vertex.Y, 0.0));
                    }            
                    
                    EPolylineLoopDirection direction = GetLoopDirection(mPolygon, i);
                    if (direction == EPolylineLoopDirection.Exterior)
                    {
                        var c = pts.ToArray();
                        // The LinearRing constructor throws when the first and last coordinates
                        // differ. The empty catch then leaves multiPolygon null, and the method
                        // returns null.
                        Polygon pg = new Polygon(new LinearRing(c));
                        iPolyrings.Add(pg);
                    }
                    else if (direction == EPolylineLoopDirection.Interior)
                    {
                        var c = pts.ToArray();
                        Polygon pg = new Polygon(new LinearRing(c));
                        ePolyrings.Add(pg);
                    }
                }

                multiPolygon = new MultiPolygon(iPolyrings.ToArray());
                ePolyrings.ForEach(ent =>
                {
                    // Polygons built from a single ring have no holes, so every interior loop
                    // passes this check.
                    if (ent.NumInteriorRings == 0)
                    {
                        // A Polygon result is rewrapped as a multipolygon, and a MultiPolygon
                        // result is taken as is. Any other result type leaves the previous value
                        // unchanged.
                        var g = multiPolygon.Difference(ent);
                        var p = g as Polygon;
                        if (p != null)
                        {
                            multiPolygon = ToMultiPolygon(p);
                        }
                        else if (g is MultiPolygon)
                        {
                            multiPolygon = g as MultiPolygon;
                        }
                    }
                });
            }
            catch (Exception ex)
            {

            }

            // The result is accepted only if its area is within 0.0002 of the MPolygon's own area.
            // For example, a 10×10 exterior with a 2×2 hole gives 96 on both sides and is
            // accepted. If no loop were read as exterior, the empty result's area 0 would not
            // match, and the method would return null.
            if (multiPolygon != null && Math.Abs(multiPolygon.Area - mPolygon.Area) < 0.0002)
            {
                return multiPolygon;
            }

            return null;
        }

        /// <summary>
        /// Returns true when no loop's first vertex lies inside any other loop. Only that single
        /// vertex of each other loop is tested, and any exception, such as one from an empty loop,
        /// returns false.
        /// </summary>
        private static bool CheckIsland(MPolygon mPolygon)
        {
            bool isIsolated = true;

            try
            {
                //alle loops durchgehen
                for (int i = 0; i < mPolygon.NumMPolygonLoops; ++i)
                {
                    //Loop holen
                    var loop = mPolygon.GetMPolygonLoopAt(i);

                    //alle Punkte aus Loop packen
                    var pts = new List<Autodesk.AutoCAD.Geometry.Point2d>();
                    for (int j = 0; j < loop.Count; ++j)
                    {
                        var vertex = loop[j];
                        pts.Add(new Autodesk.AutoCAD.Geometry.Point2d(vertex.Vertex.X, vertex.Vertex.Y));
                    }

                    //alle anderen Loops durchgehen
                    for (int j = 0; j < mPolygon.NumMPolygonLoops; ++j)
                    {
                        //hole erstten punkt vom anderen Loop
                        if (i != j) //wenn i==j sind wir beim aktuellen loop
                        {
                            var otherVertex = mPolygon.GetMPolygonLoopAt(j)[0];

                            //cecke ob startpunkt vom zweiten loop im ersten loop ist
                            if (GeometryHelper.IsPointInsidePoly(pts, new Autodesk.AutoCAD.Geometry.Point2d(otherVertex.Vertex.X, otherVertex.Vertex.Y)))
                            {
                                isIsolated = false;
                            }
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            return isIsolated;
        }

        /// <summary>
        /// Builds an open polyline with straight, zero-width segments in coordinate order; Closed
        /// is left unset.
        /// </summary>
        public static Polyline ToPolyline(LineString lineString)
        {
            Polyline poly = new Polyline();

            Coordinate[] coords = lineString.Coordinates;
            int i = 0;
            foreach (Coordinate crd in coords)
            {
                poly.AddVertexAt(i++, new Autodesk.AutoCAD.Geometry.Point2d(crd.X, crd.Y), 0, 0, 0);
            }

            return poly;
        }

        public static bool IsSimplePolygon(MultiPolygon mPolygon)
        {
            // True only for exactly one part that is a polygon without holes.
            if (mPolygon.Geometries.Length == 1)
            {
                var g = mPolygon.Geometries[0];
                if (g.NumGeometries == 1)
                {
                    // When the part is not a Polygon, the null-conditional yields null, which is
                    // not equal to 0, so the method returns false.
                    if ((g as Polygon)?.NumInteriorRings == 0)
                        return true;
                }
            }
            return false;
        }

        public static Polyline ToPolyline(MultiPolygon mPolygon, out bool splitNecessary)
        {
            splitNecessary = false;
            // An empty multipolygon returns null with splitNecessary false.
            if (mPolygon.NumGeometries == 0)
                return null;
            var polyline = ToPolyline(mPolygon.Geometries[0] as Polygon, out splitNecessary);
            // Only the first part is converted; the flag also becomes true when further parts
            // would be lost.
            splitNecessary = splitNecessary || (mPolygon.Geometries.Length > 1);
            return polyline;
        }

        public static bool IsMultipartOrDonut(IFlaeche flaeche)
        {
            bool isMultipartOrDonut = false;
            // A null geometry counts as simple, so SplitFlaeche will not split it.
            if (flaeche.Geometry != null)
            {
                isMultipartOrDonut = !IsSimplePolygon(flaeche.Geometry);
            }
            return isMultipartOrDonut;
        }
        /// <summary>
        /// Splittet Flächen mit Inseln oder Multipolygone
        /// </summary>
        public static List<T> SplitFlaeche<T>(IFlaeche flaeche) where T : EvdaniaObjektDO, IFlaeche
        {
            // An empty list means there is nothing to split, because the geometry is null, empty
            // or already a single hole-free polygon.
            List<T> splitFlaechen = new List<T>();

            if (flaeche.Geometry == null || (flaeche != null && flaeche.Geometry.IsEmpty)) return splitFlaechen;

            if (IsMultipartOrDonut(flaeche) == false) return splitFlaechen;

            // Collects the groups the original belongs to through its GruppenzuordnungDO
            // references, so that each copy can be added to the same groups.
            var flaecheGruppenRef = (flaeche as EvdaniaObjektDO).ListRefs.FindAll(ent => ent is GruppenzuordnungDO)
                .Select(ent => (ent as GruppenzuordnungDO).GruppeRef).ToList();

            var simplePolygons = Evdania.Gis.Base.GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(flaeche.Geometry);
            // A null result makes the comparison false, so no copies are made.
            for (int i = 0; i < simplePolygons?.Count; i++)
            {
                var simplePolygon = simplePolygons[i];
                IFlaeche newFlaecheObj = (flaeche as T).CopyRaw(typeof(T).Name) as IFlaeche;
                newFlaecheObj.Geometry = ToMultiPolygon(simplePolygon);
                // Groesse is the part's own area divided by 10000; for example, an area of 25000
                // gives 2.5.
                newFlaecheObj.Groesse = simplePolygon.Area / 10000;
                // Cleared so the copy does not carry the original's Handle.
                newFlaecheObj.Handle = null;
                if (flaecheGruppenRef?.Count > 0)
                {
                    flaecheGruppenRef.ForEach(ent => ent.AddEntity((T)newFlaecheObj));
                }
                splitFlaechen.Add(newFlaecheObj as T);
            }

            return splitFlaechen;
        }

        /// <summary>
        /// Copies X and Y only.
        /// </summary>
        public static Autodesk.AutoCAD.Geometry.Point2d ToPoint2d(Point pt)
        {
            return new Autodesk.AutoCAD.Geometry.Point2d(pt.X, pt.Y);
        }
    }
}
