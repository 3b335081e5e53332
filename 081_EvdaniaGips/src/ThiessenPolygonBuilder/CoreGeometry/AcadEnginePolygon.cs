/*
 * Represents a polygon as a list of rings, each marked as exterior or interior. Geometric work is
 * handed to outside engines: Clipper integer clipping for intersection tests and ClipBy, AutoCAD
 * Region booleans for Intersect and ClipBy2, and NetTopologySuite polygons for area and point
 * containment. Most operations look only at exterior rings, and the Region-based ones use only the
 * first exterior ring of each polygon. Clipper errors are shown in a message box, and the method
 * then goes on with whatever result the clipper produced.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Acad;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using NetTopologySuite.Geometries;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;
using ClipType = Evdania.Acad.ClipType;

namespace Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry
{
    public class AcadEnginePolygon : EnginePolygon
    {
        /// <summary>
        /// Scale between double and Clipper integer coordinates; ClipBy divides the integer results
        /// by it, so X = 12345678 becomes 1.2345678.
        /// </summary>
        public static readonly long ClippingPrecision = 10000000L;

        /// <summary>
        /// Rings of the polygon; IsExterior separates outer boundaries from holes.
        /// </summary>
        public List<IEngineRing> InternalShape { get; set; }

        public override Extent ShapeExtent
        {
            get
            {
                // Only the first exterior ring's extent is returned. With no exterior ring, the
                // result is a new empty Extent.
                foreach (IEngineRing ring in GetExteriorRings())
                {
                    return ring.ShapeExtent;
                }
                return new Extent();
            }
        }

        public override bool IsEmpty
        {
            get
            {
                // Both a null list and an empty list count as empty.
                return InternalShape.IsNullOrEmpty();
            }
        }

        public override IEngineGeometry CreateClone()
        {
            // Each ring is cloned and a new polygon is built through the AutoCAD geometry factory.
            var ringsCopy = InternalShape.Select(elem => elem.CreateClone<IEngineRing>()).ToList();
            return AcadEngineGeometryFactory.AcadDefault.CreateEngineShape(ringsCopy);
        }

        public override bool IsAnyhowIntersecting(IEngineGeometry geometry)
        {
            // Both polygons go to Clipper in integer form, and their intersection is computed.
            List<List<IntPoint>> mapForClipping1 = new List<List<IntPoint>>{ GeometryUtils.ToClipperPolygon(geometry as AcadEnginePolygon) };
            List<List<IntPoint>> mapForClipping2 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(this) };
            List<List<IntPoint>> combinedMap = new List<List<IntPoint>>();

            Clipper c = new Clipper();
            try
            {
                c.AddPolygons(mapForClipping1, PolyType.ptSubject);
                c.AddPolygons(mapForClipping2, PolyType.ptClip);
                c.Execute(ClipType.ctIntersection, combinedMap);
            }
            catch (Exception err)
            {
                // A clipping error is shown to the user instead of being thrown, and the result
                // then depends on what combinedMap already holds.
                MessageBox.Show(err.Message);
            }

            // True when the intersection produced at least one contour.
            return combinedMap.Count > 0;
        }

        public override bool IsStrongOverlapping(IEnginePolyline polyline)
        {
            throw new NotImplementedException();
        }

        public override double Area
        {
            get
            {
                // The area comes from an NTS polygon built from the exterior rings; the absolute
                // value removes any sign caused by ring orientation.
                return Math.Abs(GeometryUtils.RingToMPolygon(GetExteriorRings()).Area);
            }
        }

        public override void AddRing(IEngineRing ring)
        {
            InternalShape.Add(ring);
        }

        public override void AppendPolygon(IEnginePolygon otherPolygon)
        {
            // Only the other polygon's exterior rings are added; its holes are not carried over.
            InternalShape.AddRange(otherPolygon.GetExteriorRings());
        }

        public override IEnginePolyline Intersect(IEngineSegment segment)
        {
            throw new NotImplementedException();
        }

        public override IEnumerable<IEngineRing> GetExteriorRings()
        {
            // FindAll returns a new list, so changing the result does not change InternalShape.
            return InternalShape.FindAll(r => r.IsExterior);
        }

        public override IEnumerable<IEngineRing> GetInteriorRings(IEngineRing exteriorRing)
        {
            // Despite the parameter, this returns every interior ring and ignores exteriorRing.
            var allRings = new List<IEngineRing>();
            allRings.AddRange(InternalShape);
            allRings.RemoveAll(r => (r.IsExterior));
            return allRings;
        }

        public override bool Contains(IEngineGeometry geometry)
        {
            // Only points and multipoints are accepted; any other geometry throws.
            if (!(geometry is AcadEnginePoint) && !(geometry is AcadEngineMultipoint))
            {
                throw new NotImplementedException();
            }

            Point2d pnt2d;
            var point = geometry as AcadEnginePoint;
            if (point != null)
            {
                pnt2d = point.InternalShape;
            }
            else
            {
                // A multipoint always gives false.
                return false;
            }

            // Uses NTS Contains on the exterior rings, which is false for a point lying exactly on
            // the boundary.
            return GeometryUtils.RingToMPolygon(GetExteriorRings()).Contains(new Point(pnt2d.X, pnt2d.Y));
        }

        public override IEnginePolygon Intersect(Extent envelope)
        {
            // Builds the envelope as a closed four-vertex rectangle, turns it into rings, and then
            // reuses the polygon overload of Intersect.
            var boundingPolyline = new Polyline();

            boundingPolyline.AddVertexAt(0, new Point2d(envelope.XMin, envelope.YMin), 0, 0, 0);
            boundingPolyline.AddVertexAt(1, new Point2d(envelope.XMax, envelope.YMin), 0, 0, 0);
            boundingPolyline.AddVertexAt(2, new Point2d(envelope.XMax, envelope.YMax), 0, 0, 0);
            boundingPolyline.AddVertexAt(3, new Point2d(envelope.XMin, envelope.YMax), 0, 0, 0);

            boundingPolyline.Closed = true;
            var col = new DBObjectCollection {boundingPolyline};
            var exteriorRings = GeometryUtils.RingFromPolyline(col);
            // The polyline is disposed only after RingFromPolyline has read it.
            boundingPolyline.Dispose();
            return Intersect(new AcadEnginePolygon {InternalShape = exteriorRings});
        }

        private double GetDirAngle(IEngineSegment segment)
        {
            // Rounds the direction angle to SimplificationDecimals places so that nearly parallel
            // segments share one dictionary key.
            return Math.Round((segment as AcadEngineSegment).InternalShape.Direction.Angle,
                              ThiessenGlobalSettings.SimplificationDecimals);
        }

        /// <summary>
        /// Groups ring segments by rounded direction and replaces each group with one segment from
        /// the first member's start to the last member's end.
        /// </summary>
        private List<IEngineSegment> InnerSimplify(IEngineRing ringToSimplify)
        {
            var result = new List<IEngineSegment>();

            var segments = ringToSimplify.ToSegments().ToList<IEngineSegment>();
            var literalDirsDictionary = new Dictionary<double, List<IEngineSegment>>();

            foreach (var segment in segments)
            {
                // Segments are grouped by angle across the whole ring, not only when they are
                // adjacent. For example, (0,0)→(1,0) and (1,0)→(2,0) both have angle 0 and merge
                // into (0,0)→(2,0).
                if (!literalDirsDictionary.ContainsKey(GetDirAngle(segment)))
                {
                    literalDirsDictionary.Add(GetDirAngle(segment), new List<IEngineSegment> {segment});
                }
                else
                {
                    literalDirsDictionary[GetDirAngle(segment)].Add(segment);
                }
            }

            foreach (var key in literalDirsDictionary.Keys)
            {
                //To change direction - swap param's places. 
                List<IEngineSegment> collinearSegmentCollection = literalDirsDictionary[key];
                var point1 = new Point2d(collinearSegmentCollection[0].FromPoint.X,
                                        collinearSegmentCollection[0].FromPoint.Y);
                var point2 = (collinearSegmentCollection[collinearSegmentCollection.Count - 1] as AcadEngineSegment).InternalShape.EndPoint;
                var newSegment = new LineSegment2d(point1, point2);
                // A merged segment whose first start equals its last end has zero length and is
                // skipped.
                if (!newSegment.Length.Equals(0))
                {
                    result.Add(new AcadEngineSegment {InternalShape = newSegment});
                }
            }
            return result;
        }

        public override void Simplify()
        {
            // Simplification runs only when the global setting enables it.
            if (!ThiessenGlobalSettings.DoSimplification)
            {
                return;
            }
            var result = new List<IEngineRing>();
            var exteriorRingsCount = GetExteriorRings().Count();
            // The new list holds only the rebuilt exterior rings, so interior rings are removed.
            foreach (var ring in GetExteriorRings())
            {
                result.Add(new AcadEngineRing {InternalShape = InnerSimplify(ring)});
            }
            InternalShape = result;
        }

        public override IEnginePolygon Intersect(IEnginePolygon polygon)
        {
            var col = new DBObjectCollection();
            var outCol = new DBObjectCollection();
            // The first exterior ring of each polygon becomes an AutoCAD Region; ElementAt(0)
            // throws if a polygon has no exterior ring.
            col.Add(GeometryUtils.RingToPolyline2d(GetExteriorRings().ElementAt<IEngineRing>(0)));
            var intersectionRegion = Region.CreateFromCurves(col)[0] as Region;
            col.Clear();
            col.Add(GeometryUtils.RingToPolyline2d(polygon.GetExteriorRings().ElementAt<IEngineRing>(0)));
            var intersectionRegion1 = Region.CreateFromCurves(col)[0] as Region;
            ThiessenDbObjectReferenceKeeper.Register(intersectionRegion);
            ThiessenDbObjectReferenceKeeper.Register(intersectionRegion1);
            // BooleanOperation changes intersectionRegion in place, so the result is read back
            // from it.
            intersectionRegion.BooleanOperation(BooleanOperationType.BoolIntersect, intersectionRegion1);

            var res = new AcadEnginePolygon
            {
                InternalShape = GeometryUtils.RingFromPolyline(GeometryUtils.RegionToPolyline(intersectionRegion))
            };
            return res;
        }

        /// <summary>
        /// Checks whether the box p3-p4 overlaps the box p1-p2, taking p1 and p3
        /// as lower-left and p2 and p4 as upper-right corners.
        /// </summary>
        public bool ExtentsOverlapping(Point3d p1, Point3d p2, Point3d p3, Point3d p4)
        {
            // Builds the other two corners of box p3-p4: lower-right (p4.X, p3.Y) and upper-left
            // (p3.X, p4.Y).
            Point3d p1_rt = new Point3d(p4.X, p3.Y, 0);
            Point3d p1_lb = new Point3d(p3.X, p4.Y, 0);
            //перекрытия. Нижний левый и верхний правый углы вписаны в p1-p2
            if ((IsBetween(p3.X, p1.X, p2.X) && IsBetween(p3.Y, p1.Y, p2.Y))
                //Нижний правый и верхний левый углы вписаны в p1-p2
                || (IsBetween(p1_rt.X, p1.X, p2.X) && IsBetween(p1_rt.Y, p1.Y, p2.Y))
                //Нижний левый и верхний правый углы Охватывают p1-p2
                || (IsBetween(p4.X, p1.X, p2.X) && IsBetween(p4.Y, p1.Y, p2.Y))
                //Нижний правый и верхний левый углы Охватывают p1-p2


                || (IsBetween(p1_lb.X, p1.X, p2.X) && IsBetween(p1_lb.Y, p1.Y, p2.Y)))
                return true;

            // Otherwise tests whether the intervals overlap on both axes. For example, p1(0,0),
            // p2(10,10), p3(-5,2) and p4(15,4) have no corner inside, but -5≤10, 15≥0, 2≤10 and
            // 4≥0 give true.
            return p3.X <= p2.X && p4.X >= p1.X && p3.Y <= p2.Y && p4.Y >= p1.Y;
        }

        private bool IsBetween(double value, double x1, double x2)
        {
            // Inclusive at both ends; assumes x1 ≤ x2.
            if (value >= x1 && value <= x2)
                return true;
            return false;
        }

        public override void ClipBy(IEnginePolygon polygon) 
        {
   
            // Here this polygon is the subject and the argument is the clip shape; the result
            // replaces this polygon's rings.
            List<List<IntPoint>> mapForClipping1 = new List<List<IntPoint>>{ GeometryUtils.ToClipperPolygon(polygon as AcadEnginePolygon) };
            List<List<IntPoint>> mapForClipping2 = new List<List<IntPoint>> { GeometryUtils.ToClipperPolygon(this) };
            List<List<IntPoint>> combinedMap = new List<List<IntPoint>>();

            Clipper c = new Clipper();
            try 
            {
                c.AddPolygons(mapForClipping1, PolyType.ptClip);
                c.AddPolygons(mapForClipping2, PolyType.ptSubject);
                c.Execute(ClipType.ctIntersection, combinedMap);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            // With no overlap, the polygon is left with an empty ring list.
            if (combinedMap.Count == 0)
            {
                InternalShape = new List<IEngineRing>();
                return;
            }

            var resultPolylines = new Polyline();


            // Only the first result contour is kept; any further pieces of the intersection are
            // discarded; an empty result leaves this polygon with no rings.
            for (int j = 0; j < combinedMap[0].Count; j++)
            {
                // Divides by ClippingPrecision to turn the integer coordinates back into doubles.
                double x = (double)(combinedMap[0][j].X) / ClippingPrecision;
                double y = (double)(combinedMap[0][j].Y) / ClippingPrecision;

                resultPolylines.AddVertexAt(j, new Point2d(x, y), 0, 0, 0);
            }

            resultPolylines.Closed = true;
            // The closed polyline is turned into rings and then disposed.
            InternalShape = new List<IEngineRing>{GeometryUtils.RingFromPolyline(resultPolylines)};
            resultPolylines.Dispose();
        }


        /// <summary>
        /// Region-based clipping: the first exterior ring of this polygon is intersected with the
        /// first exterior ring of the argument, and the result replaces all of this polygon's
        /// rings.
        /// </summary>
        public void ClipBy2(IEnginePolygon polygon)
        {
            Polyline firstPolygon = GeometryUtils.RingToPolyline2d(GetExteriorRings().ElementAt<IEngineRing>(0));
            Polyline secondPolygon = GeometryUtils.RingToPolyline2d(polygon.GetExteriorRings().ElementAt<IEngineRing>(0));

            DBObjectCollection col = new DBObjectCollection();

            col.Add(firstPolygon);
            DBObjectCollection firstPolygonCollection = Region.CreateFromCurves(col);

            DBObjectCollection col1 = new DBObjectCollection();
            col1.Add(secondPolygon);
            DBObjectCollection secondPolygonCollection = Region.CreateFromCurves(col1);

            ThiessenDbObjectReferenceKeeper.Register(firstPolygonCollection[0] as Region);
            ThiessenDbObjectReferenceKeeper.Register(secondPolygonCollection[0] as Region);

            (firstPolygonCollection[0] as Region).BooleanOperation(BooleanOperationType.BoolIntersect,
                                                                secondPolygonCollection[0] as Region);
            InternalShape = GeometryUtils.RingFromPolyline(GeometryUtils.RegionToPolyline(firstPolygonCollection[0] as Region));
        }

        public override bool HasExteriorRings
        {
            // True when at least one ring is exterior.
            get { return InternalShape.Exists(r => (r.IsExterior)); }
        }

        public override bool IsClosed
        {
            // A polygon is always reported as closed.
            get { return true; }
        }

        public override void Project(IEngineSpatialReference spatialReference)
        {
        }
    }
}
