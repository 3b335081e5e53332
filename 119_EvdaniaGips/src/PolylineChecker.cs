using System;
using System.Collections.Generic;
using System.Drawing;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
    /// <summary>
    /// The polyline check as 119's drawing core and commands call it (namespace Evdania.Gips, as the BricsCAD twin 118
    /// has it): 133's AutoCAD checker (Evdania.Acad, the self-intersection test, the layer dialog, the conversions)
    /// with the two static forms only 118's copy holds, written here for AutoCAD from that copy: an outline's points,
    /// area, handle, closedness, layer and geometry (through Acad2DotSpatial), and the check of one polyline.
    /// </summary>
    public class PolylineChecker : Evdania.Acad.PolylineChecker
    {
        /// <summary>A checker on the active drawing.</summary>
        public PolylineChecker()
            : this(Drawing.MdiActiveDocument)
        {
        }

        public PolylineChecker(Document doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Fills the details of a polyline, 2D polyline or MPolygon. False for an invalid id, another type, or an
        /// MPolygon without geometry; an error while reading still gives true with what was read.
        /// </summary>
        public static bool PolylineInfo(ObjectId eId, out List<PointF> points, out double area, out long? handle, out bool closed,
            out string layer, out MultiPolygon geom)
        {
            area = 0;
            handle = null;
            points = null;
            closed = false;
            layer = "";
            geom = null;

            if (!eId.IsValid)
            {
                return false;
            }

            points = new List<PointF>();
            handle = eId.Handle.Value;

            using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
            {
                try
                {
                    DBObject dbObject = acTrans.GetObject(eId, OpenMode.ForRead);
                    if (dbObject is Polyline poly)
                    {
                        for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            Point3d point3d = poly.GetPoint3dAt(i);
                            points.Add(new PointF((float)point3d.X, (float)point3d.Y));
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                        layer = poly.Layer;
                        geom = Acad2DotSpatial.ToMultiPolygon(poly);
                    }
                    else if (dbObject is MPolygon mpoly)
                    {
                        try
                        {
                            geom = Acad2DotSpatial.ToMultiPolygon(mpoly);
                            if (geom == null)
                            {
                                return false;
                            }
                            area = geom.Area;
                            closed = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (dbObject is Polyline2d poly2d)
                    {
                        foreach (ObjectId id in poly2d)
                        {
                            if (acTrans.GetObject(id, OpenMode.ForRead, false) is Vertex2d vertex2d)
                            {
                                points.Add(new PointF((float)vertex2d.Position.X, (float)vertex2d.Position.Y));
                            }
                        }
                        area = poly2d.Area;
                        closed = poly2d.Closed;
                        try
                        {
                            // A lightweight copy, not in the drawing, only to build the geometry.
                            Polyline p = new Polyline();
                            p.ConvertFrom(poly2d, false);
                            geom = Acad2DotSpatial.ToMultiPolygon(p);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        return false;
                    }

                    acTrans.Commit();
                }
                catch (Exception)
                {
                    acTrans.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Checks one entity of a drawing for self-intersection (the drawing locked meanwhile); an entity that is no
        /// polyline counts as valid, an error as invalid.
        /// </summary>
        public static bool CheckPolyline(Document doc, ObjectId eId)
        {
            bool res = true;
            using (doc.LockDocument())
            using (Transaction acTrans = doc.TransactionManager.StartTransaction())
            {
                try
                {
                    if (acTrans.GetObject(eId, OpenMode.ForRead) is Polyline poly)
                    {
                        res = new PolylineChecker(doc).CheckPolyline(poly);
                    }
                    acTrans.Commit();
                }
                catch (Exception)
                {
                    res = false;
                    acTrans.Abort();
                }
            }
            return res;
        }
    }
}
