/*
 * Wraps a list of rings as a polygon for the Thiessen engine, answering area, containment, extent
 * and overlap queries and clipping or intersecting it against other polygons. Rings flagged
 * IsExterior form the outer boundary; area, containment, extent and the set operations read only
 * those, and Simplify, ClipBy and ClipBy2 replace InternalShape with newly built rings. Overlap
 * tests and ClipBy go through Clipper on integer coordinates scaled by ClippingPrecision, and
 * containment and area go through a NetTopologySuite MultiPolygon. Both Intersect overloads and
 * ClipBy2 use database Regions registered with ThiessenDbObjectReferenceKeeper, so that its
 * Cleanup can dispose them later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using Thiessen.CoreGeometry.Esri;
using Thiessen.CoreGeometry.Implementation;
using NetTopologySuite.Geometries;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using System.Windows.Forms;
using Evdania.Acad;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePolygon : EnginePolygon
    {
        /// <summary>
        /// Scale between drawing and Clipper integer coordinates: ClipBy divides each result
        /// coordinate by it, so the integer 125000000 becomes 12.5.
        /// </summary>
        public static readonly long ClippingPrecision = 10000000;

        public List<IEngineRing> InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get
            {
                // Returns the extent of the first exterior ring only, or an empty Extent when
                // there is none; further exterior rings do not widen it.
                foreach (IEngineRing exterior in GetExteriorRings())
                {
                    return exterior.ShapeExtent;
                }
                return new Extent();
            }
        }

        public override bool IsEmpty
        {
            get { return (GeometryUtils.IsNullOrEmpty(InternalShape)); }
        }
		
        public override IEngineGeometry CreateClone()
        {
            // The clone is built from cloned rings through the shared AcadDefault factory.
            List<IEngineRing> newShape = InternalShape.Select(elem => elem.CreateClone<IEngineRing>()).ToList();
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(newShape);
        }		
		
        public override bool IsAnyhowIntersecting(IEngineGeometry geometry)
        {
            // Runs a Clipper intersection with the other geometry as subject and this polygon as
            // clip, and any non-empty result counts as intersecting; the argument is cast with as,
            // so it is expected to be an AcadEnginePolygon.
            List<List<IntPoint>> acadPolygon1 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(geometry as AcadEnginePolygon) };
            List<List<IntPoint>> acadPolygon2 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(this) };

            List<List<IntPoint>> clipperResults = new List<List<IntPoint>>();

            Clipper c = new Clipper();
            try
            {
                c.AddPolygons(acadPolygon1, PolyType.ptSubject);
                c.AddPolygons(acadPolygon2, PolyType.ptClip);
                c.Execute(ClipType.ctIntersection, clipperResults);
            }
            catch (Exception ex)
            {
                // A Clipper exception is shown in a message box and not rethrown; the method then
                // decides from whatever the result list holds.
                MessageBox.Show(ex.Message);
            }
            return clipperResults.Count > 0;
        }

        public override bool IsStrongOverlapping(IEnginePolyline polyline)
        {
            throw new NotImplementedException();
        }

        public override double Area
        {
            get
            {
                // Area is taken from the exterior rings alone, so rings not flagged exterior are
                // not subtracted.
                return Math.Abs(GeometryUtils.RingToMPolygon(GetExteriorRings()).Area);
            }
        }

        public override void AddRing(IEngineRing ring)
        {
            InternalShape.Add(ring);
        }

        public override void AppendPolygon(IEnginePolygon otherPolygon)
        {
            // Only the other polygon's exterior rings are appended; its remaining rings are not
            // copied.
            InternalShape.AddRange(otherPolygon.GetExteriorRings());
        }

        public override IEnginePolyline Intersect(IEngineSegment segment)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<IEngineRing> GetExteriorRings()
        {
            return InternalShape.FindAll(r => r.IsExterior);
        }

        public override IEnumerable<IEngineRing> GetInteriorRings(IEngineRing exteriorRing)
        {
            // Returns every ring not flagged exterior; the exteriorRing argument is not used to
            // pick which ones.
            List<IEngineRing> listWithInteriorRings = new List<IEngineRing>();
            listWithInteriorRings.AddRange(InternalShape);
            listWithInteriorRings.RemoveAll(r => r.IsExterior);
            return listWithInteriorRings;
        }

        public override bool Contains(IEngineGeometry geometry)
        {
            // Only AcadEnginePoint and AcadEngineMultipoint get past this check; any other
            // geometry throws NotImplementedException, and a multipoint reaches the else branch
            // and yields false.
            if (!(geometry is AcadEnginePoint) && !(geometry is AcadEngineMultipoint))
            {
                throw new NotImplementedException();
            }
            Point2d otherPoint;
            AcadEnginePoint pointShape1 = geometry as AcadEnginePoint;
            if (pointShape1 != null)
            {
                otherPoint = pointShape1.InternalShape;
            }
            else
            {
                return false;
            }
            // The point is tested against a MultiPolygon of the exterior rings; under
            // NetTopologySuite's Contains a point lying exactly on a ring boundary gives false.
            MultiPolygon my_multipoly = GeometryUtils.RingToMPolygon(GetExteriorRings());
            Point otherPointNTS = new Point(otherPoint.X, otherPoint.Y);
            var resultDRAG = my_multipoly.Contains(otherPointNTS);
            return resultDRAG;
        }

        public override IEnginePolygon Intersect(Extent envelope)
        {
            // The envelope becomes a closed rectangle polyline through its four corners, starting
            // at (XMin, YMin). Its rings are extracted before the polyline is disposed, and the
            // result comes from the polygon overload of Intersect.
            Polyline extentPolyline = new Polyline();
            extentPolyline.AddVertexAt(0, new Point2d(envelope.XMin, envelope.YMin), 0, 0, 0);
            extentPolyline.AddVertexAt(1, new Point2d(envelope.XMax, envelope.YMin), 0, 0, 0);
            extentPolyline.AddVertexAt(2, new Point2d(envelope.XMax, envelope.YMax), 0, 0, 0);
            extentPolyline.AddVertexAt(3, new Point2d(envelope.XMin, envelope.YMax), 0, 0, 0);
            extentPolyline.Closed = true;
            DBObjectCollection collection = new DBObjectCollection();
            collection.Add(extentPolyline);
            List<IEngineRing> ring = GeometryUtils.RingFromPolyline(collection);
            extentPolyline.Dispose();
            return Intersect(new AcadEnginePolygon { InternalShape = ring });
        }

        private double GetDirAngle(IEngineSegment segment)
        {
            // Rounding the direction angle to SimplificationDecimals lets nearly parallel segments
            // share one dictionary key; the casts require an AcadEngineSegment whose InternalShape
            // is a LinearEntity2d.
            return Math.Round(((LinearEntity2d)((AcadEngineSegment)segment).InternalShape).Direction.Angle, ThiessenGlobalSettings.SimplificationDecimals);
        }

        private List<IEngineSegment> InnerSimplify(IEngineRing ringToSimplify)
        {
            List<IEngineSegment> retList = new List<IEngineSegment>();
            List<IEngineSegment> segList = ringToSimplify.ToSegments().ToList();
            // Segments are grouped by rounded direction, even when they are not adjacent in the
            // ring.
            Dictionary<double, List<IEngineSegment>> dirDict = new Dictionary<double, List<IEngineSegment>>();
            foreach (IEngineSegment seg in segList)
            {
                if (!dirDict.ContainsKey(GetDirAngle(seg)))
                {
                    dirDict.Add(GetDirAngle(seg), new List<IEngineSegment> { seg });
                }
                else
                {
                    dirDict[GetDirAngle(seg)].Add(seg);
                }
            }
            foreach (double key in dirDict.Keys)
            {
                List<IEngineSegment> segsToSimplify = dirDict[key];
                // Each group collapses into one segment from its first member's start to its last
                // member's end; for example (0,0)-(5,0) and (5,0)-(10,0), both at angle 0, become
                // (0,0)-(10,0).
                Point2d start = new Point2d(segsToSimplify[0].FromPoint.X, segsToSimplify[0].FromPoint.Y);
                Point2d end = (segsToSimplify[segsToSimplify.Count - 1] as AcadEngineSegment).InternalShape.EndPoint;
                LineSegment2d lineSeg = new LineSegment2d(start, end);
                // A group whose start and end coincide gives a zero-length segment, which is
                // dropped.
                if (!lineSeg.Length.Equals(0))
{
                retList.Add(new AcadEngineSegment() { InternalShape = lineSeg });
                }
            }
            return retList;
        }

        public override void Simplify()
        {   
            // Does nothing unless ThiessenGlobalSettings.DoSimplification is set.
            if (!ThiessenGlobalSettings.DoSimplification)
            {
                return;
            }
            List<IEngineRing> simplifiedRings = new List<IEngineRing>();
            int countRings = GetExteriorRings().Count();
            foreach (IEngineRing ring in GetExteriorRings())
            {
                // Only exterior rings are rebuilt, so assigning the new list drops any other rings
                // from InternalShape.
                simplifiedRings.Add(new AcadEngineRing() { InternalShape = InnerSimplify(ring) });
            }
            InternalShape = simplifiedRings;
        }

        public override IEnginePolygon Intersect(IEnginePolygon polygon)
        {
            // Erste Polygon zu Region konvertieren
            var clPolyline = new DBObjectCollection();
            var regionCollection = new DBObjectCollection();
            // Only the first exterior ring of each polygon is used, turned into a Polyline2d and
            // then a Region; ElementAt(0) throws if a polygon has no exterior ring.
            clPolyline.Add(GeometryUtils.RingToPolyline2d(GetExteriorRings().ElementAt(0)));
            var region1 = Region.CreateFromCurves(clPolyline)[0] as Region;
            clPolyline.Clear();
            clPolyline.Add(GeometryUtils.RingToPolyline2d(polygon.GetExteriorRings().ElementAt(0)));

            var region2 = Region.CreateFromCurves(clPolyline)[0] as Region;
            // Registering hands both regions to the reference keeper so that its Cleanup can
            // dispose them; they are not disposed here.
            ThiessenDbObjectReferenceKeeper.Register(region1);
            ThiessenDbObjectReferenceKeeper.Register(region2);

            // Intersect-Operation ausführen
            region1.BooleanOperation(BooleanOperationType.BoolIntersect, region2);
            // BooleanOperation leaves the intersection in region1, which is then converted back to
            // a polyline and then to rings.
            Polyline polyline = GeometryUtils.RegionToPolyline(region1);

            return new AcadEnginePolygon { InternalShape = GeometryUtils.RingFromPolyline(polyline) };
        }
	
        /// <summary>
        /// True when the p3/p4 box overlaps the p1/p2 box; p1 and p3 must hold the
        /// smaller and p2 and p4 the larger coordinates.
        /// </summary>
        public bool ExtentsOverlapping(Point3d p1, Point3d p2, Point3d p3, Point3d p4)
        {
            // p1/p2 sind die beiden Punkte, die das Rechtecks aufspannen
            // p3/p4 sind die beiden Punkte, die das zu prüfende Quadraten aufspannen
            Point3d temp1 = new Point3d(p4.X, p3.Y, 0);
            // Together with temp1 this gives the remaining two corners of the p3/p4 box, (p4.X,
            // p3.Y) and (p3.X, p4.Y).
            Point3d temp2 = new Point3d(p3.X, p4.Y, 0);

            // Ist einer der 4 Ecken des Quadraten im Rechteck enthalten, 
            // dann sind die beiden Clipper-Boxen overlapped
            if ((IsBetween(p3.X, p1.X, p2.X) && IsBetween(p3.Y, p1.Y, p2.Y)) ||
                (IsBetween(temp1.X, p1.X, p2.X) && IsBetween(temp1.Y, p1.Y, p2.Y)) ||
                (IsBetween(p4.X, p1.X, p2.X) && IsBetween(p4.Y, p1.Y, p2.Y)) ||
                (IsBetween(temp2.X, p1.X, p2.X) && IsBetween(temp2.Y, p1.Y, p2.Y)))
            {
                return true;
            }
            // The corner test misses a box that encloses or crosses the first without a corner
            // inside it, so this interval test decides those cases. For p1 (0,0), p2 (10,10), p3
            // (-5,-5) and p4 (20,20) no corner lies inside, yet -5 <= 10, 20 >= 0, -5 <= 10 and 20
            // >= 0 give true.
            return p3.X <= p2.X && p4.X >= p1.X && p3.Y <= p2.Y && p4.Y >= p1.Y;
        }

        private bool IsBetween(double value, double x1, double x2)
        {
            // Bounds are inclusive, so boxes that only touch at an edge count as overlapping.
            if (value >= x1 && value <= x2)
                return true;
            return false;
        }

        public override void ClipBy(IEnginePolygon polygon)
        {
            // Here this polygon is the Clipper subject and the argument is the clip, the reverse
            // of IsAnyhowIntersecting; the intersection replaces InternalShape.
            List<List<IntPoint>> acadPolygon1 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(polygon as AcadEnginePolygon) };
            List<List<IntPoint>> acadPolygon2 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(this) };

            List<List<IntPoint>> clipperResults = new List<List<IntPoint>>();

            Clipper c = new Clipper();
            try
            {
                c.AddPolygons(acadPolygon1, PolyType.ptClip);
                c.AddPolygons(acadPolygon2, PolyType.ptSubject);
                c.Execute(ClipType.ctIntersection, clipperResults);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            if (clipperResults.Count == 0)
            {
                InternalShape = new List<IEngineRing>();
                return;
            }

            Polyline polyline = new Polyline();

            // Only the first result polygon is kept; an empty intersection leaves this polygon
            // with no rings.
            for (var i = 0; i < clipperResults[0].Count; i++)
{
                // Clipper returns integers, so dividing by ClippingPrecision restores drawing
                // coordinates.
                double X = (double)clipperResults[0][i].X / (double)ClippingPrecision;
                double Y = (double)clipperResults[0][i].Y / (double)ClippingPrecision;
                polyline.AddVertexAt(i, new Point2d(X, Y), 0, 0, 0);
}

            polyline.Closed = true;

            InternalShape = new List<IEngineRing>() { GeometryUtils.RingFromPolyline(polyline) };
            // The polyline is disposed only after RingFromPolyline has read it.
            polyline.Dispose();
        }

        public void ClipBy2(IEnginePolygon polygon)
        {
            // Region-based variant of ClipBy: the first exterior ring of each polygon becomes a
            // polyline and then a Region, and the intersection left in the first Region replaces
            // InternalShape.
            Polyline region1 = GeometryUtils.RingToPolyline2d(GetExteriorRings().ElementAt(0));
            Polyline region2 = GeometryUtils.RingToPolyline2d(polygon.GetExteriorRings().ElementAt(0));

            DBObjectCollection regionCollection1 = new DBObjectCollection();
            DBObjectCollection regionCollection2 = new DBObjectCollection();
            regionCollection1.Add(region1);
            regionCollection2.Add(region2);

            DBObjectCollection region1New = Region.CreateFromCurves(regionCollection1);
            DBObjectCollection region2New = Region.CreateFromCurves(regionCollection2);
            
            // Both regions go to the reference keeper for later disposal.
            ThiessenDbObjectReferenceKeeper.Register(region1New[0] as Region);
            ThiessenDbObjectReferenceKeeper.Register(region2New[0] as Region);

            ((Region)region1New[0]).BooleanOperation(BooleanOperationType.BoolIntersect, region2New[0] as Region);

            InternalShape = GeometryUtils.RingFromPolyline(GeometryUtils.RegionToPolyline((region1New[0] as Region)));
        }

        public override bool HasExteriorRings
        {
            get { return InternalShape.Exists(r => r.IsExterior); }
        }

        public override bool IsClosed
        {
            // Polygons are always reported as closed.
            get { return true; }
        }

        /// <summary>
        /// Coordinates are left unchanged; no projection is applied.
        /// </summary>
        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
