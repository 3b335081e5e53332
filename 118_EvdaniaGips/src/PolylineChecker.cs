/*
 * Checks lightweight polylines on drawing layers for self-intersections and for overlaps with each
 * other, and marks each one by colour. It also converts between old-style 2D polylines and
 * lightweight polylines on a layer. ShowDialog or Check collects ids by layer through GetPolylines
 * and passes them to CheckPolylines. CheckPolylines first resets colours through SetColor, then
 * runs the region test CheckPolyline on each polyline and the Clipper test ClipperCheck against
 * every later one in the list. The checks may edit geometry: open polylines are closed and
 * near-duplicate vertices are removed, and these edits are committed. The static helpers
 * PolylineInfo and CheckPolyline(Document, ObjectId) open their transaction on
 * Drawing.MdiActiveDocument instead of AcadDocument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bricscad.ApplicationServices;
using Teigha.DatabaseServices;
using Bricscad.EditorInput;
using Teigha.Geometry;

using Evdania.Acad;
using System.Windows.Forms;
using Bricscad.Runtime;
using System.Drawing;
using Evdania.Gis.Base.Helper;

namespace Evdania.Gips
{
    public class PolylineChecker
    {
        private string LayerName { get; set; }
        private Document AcadDocument {get; set;}

        /// <summary>
        /// Wird eine Fläche nicht per Overlap geprüft, so kann z.B. die Imprecision auf 0,1m gesetzt werden
        /// </summary>
        private double Imprecision = 0.001;
        /// <summary>
        /// Binds the checker to the document it selects from, colours and edits.
        /// </summary>
        public PolylineChecker(Document doc)
        {
            AcadDocument = doc;
        }
        /// <summary>
        /// Leaves AcadDocument null, so on such an instance only members that never touch the
        /// document work, such as the point-list ClipperCheck, CheckExtends or
        /// CheckPolyline(Polyline).
        /// </summary>
        public PolylineChecker()
        { }


        public void ShowDialog()
        {
            FrmCheckLayer frmCheckLayer = new FrmCheckLayer();
            // Nothing runs unless the dialog closes with OK, and the wait cursor stays until every
            // chosen step has finished.
            if (frmCheckLayer.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                using (new CursorKeeper(System.Windows.Forms.Cursors.WaitCursor))
                {
                    // The lightweight conversion runs before the check; the 2D conversion runs after
                    // it, since the check reads lightweight polylines.
                    if (frmCheckLayer.ConvertToLwPolylines)
                    {
                        ConvertToLwPolylines(frmCheckLayer.ChosenLayer);
                    }

                    if(frmCheckLayer.CheckPolylines)
                        Check(frmCheckLayer.ChosenLayer);

                    // The 2D conversion is skipped whenever lightweight conversion was also
                    // chosen, so in that case the layer ends up in lightweight form.
                    if (!frmCheckLayer.ConvertToLwPolylines && frmCheckLayer.ConvertTo2dPolylines)
                    {
                        ConvertTo2dPolylines(frmCheckLayer.ChosenLayer);
                    }
                }
            }
        }

  

        /// <summary>
        /// Certain layer will be checked
        /// </summary>
        /// <param name="layer">LayerName</param>
        public bool Check(string layer)
        {
            // The lock covers the whole check because CheckPolylines writes colours and may close
            // or trim polylines.
            using (AcadDocument.LockDocument())
            {
                ObjectId[] eIds = GetPolylines(layer);

                // A layer without lightweight polylines makes GetPolylines return null, and
                // CheckPolylines then returns false, so an empty layer reports failure.
                return CheckPolylines(eIds);
            }
        }

        /// <summary>
        /// Pools the ids of all listed layers, so overlaps are also found between polylines on
        /// different layers. If no layer has a match, an empty array reaches CheckPolylines, which
        /// then returns true, unlike the single-layer overload.
        /// </summary>
        public bool Check(List<string> list)
        {
            using (AcadDocument.LockDocument())
            {
            List<ObjectId> eIds = new List<ObjectId>();
            foreach (string layer in list)
            {
                // Alle LWPolylines auf einem bestimmten Layer laden
                ObjectId[] objectIds = GetPolylines(layer);
                if (objectIds != null)
                {
                    foreach (var id in objectIds)
                    {
                        eIds.Add(id);
                    }
                }

            }

            return CheckPolylines(eIds.ToArray());
            }
        }
      

        
        /// <summary>
        /// Sets one colour index on every entity in a single transaction, opening an entity for
        /// write only when its colour differs. Any failure aborts the transaction, so no colour
        /// changes, shows a message and returns false. The outer catch covers a failure to start
        /// the transaction.
        /// </summary>
        bool SetColor(ObjectId[] objectIds, int colorIndex)
        {
            string strError = "Error occurred during color setting.";

            try
            {
                Transaction acTrans = AcadDocument.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    try
                    {
                        foreach (ObjectId objectId in objectIds)
                        {
                            Entity entity = acTrans.GetObject(objectId, OpenMode.ForRead) as Entity;
                            if (entity != null && entity.ColorIndex != colorIndex)
                            {
                                entity.UpgradeOpen();
                                entity.ColorIndex = colorIndex;
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        acTrans.Abort();
                        MessageBox.Show(strError);
                        return false;
                    }

                    acTrans.Commit();
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(strError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the selection set
        /// </summary>
        public bool CheckPolylines(ObjectId[] objectIds)
        {
            bool bReturn = true;
            if (objectIds == null) { return false; }

            // The reset runs in its own committed transaction, so colours from an earlier run are
            // gone. The final green test below depends on this.
            if(!SetColor(objectIds, 256)) { return false; } // BYLAYER

            // Colour codes used below are 2 for a failed self-intersection test, 1 for any overlap
            // and 3 for a polyline that passed; in the standard colour index these are yellow, red
            // and green.
            Transaction acTrans = AcadDocument.TransactionManager.StartTransaction();
            using (acTrans)
            {
                for (int i = 0; i < objectIds.Count(); i++)
                {
                    bool isOk = true;
                    // The polyline is opened for write because CheckPolyline may close it or
                    // remove vertices, and those edits are committed together with the colours.
                    Polyline poly = acTrans.GetObject(objectIds[i], OpenMode.ForWrite) as Polyline;
                    if (poly != null)
                    {
                        // Polyline has self intersections
                        if (!CheckPolyline(poly))
                        {
                                // A self-intersection only sets the colour. bReturn is left
                                // unchanged, so the method's result reflects overlaps alone.
                                poly.ColorIndex = 2;
                        }
                        // Check for overlaps
                        Point3dCollection intersectionPoints;
                        // Starting at i + 1 compares each pair once, so n polylines need n·(n−1)/2
                        // Clipper runs; for example, 100 polylines need 4950.
                        for (int j = i + 1; j < objectIds.Count(); j++)
                        {
                            Polyline tempPoly = acTrans.GetObject(objectIds[j], OpenMode.ForRead) as Polyline;
                            if (tempPoly != null)
                            {
                                // The Polyline overload also draws circles at the overlap vertices
                                // in model space, in a transaction opened while this one is still
                                // active.
                                if (!ClipperCheck(poly, tempPoly, out intersectionPoints))
                                {
                                        // The partner turns red now and keeps that colour on its
                                        // own turn, because the green assignment below only
                                        // applies to colour 256.
                                        tempPoly.UpgradeOpen();
                                        tempPoly.ColorIndex = 1;
                                        isOk = false;
                                        bReturn = false;
                                }

                            }
                        }
                        if (!isOk)
                        {
                            // Red overrides a yellow self-intersection mark.
                            poly.ColorIndex = 1;
                        }
                        else
                        {
                            // Suppose A overlaps C and B overlaps nothing. During A's pass, A and
                            // C turn red. B is still 256 and turns green. On C's turn its colour
                            // is already 1, so it stays red even though no later polyline overlaps
                            // it.
                            if (poly.ColorIndex == 256)
                            {
                                poly.ColorIndex = 3;
                            }
                        }

                    }
                }


                acTrans.Commit();

            }

            return bReturn;
        }

        /// <summary>
        /// Checks a polyline for self intersections by creating a region from it
        /// </summary>
        /// <returns>success</returns>
        public bool ClipperCheckPolyline(Polyline poly)
        {
            // Runs the same validation as CheckPolyline(Polyline), but failures of UpgradeOpen or
            // RemoveVertexAt are not caught and reach the caller. The polyline must be open in a
            // transaction.
            bool bReturn = true;
            // Closing is written to the entity itself, not just assumed for the test.
            if (!poly.Closed)
            {
                if (!poly.IsWriteEnabled)
                    poly.UpgradeOpen();
                poly.Closed = true;
            }

            // The loop runs from the last vertex down so a removal never shifts indices still to
            // be visited. With tolerance 0.001 and vertices (0,0), (10,0), (10,0.0005), (0,10): at
            // i=2 the distance to (10,0) is 0.0005, so vertex 2 is removed, and i=1 then compares
            // (10,0) with (0,0). The closing segment from the last to the first vertex is not
            // compared.
            for (int i = poly.NumberOfVertices - 1; i > 0; i--)
            {
                Point3d point3d = poly.GetPoint3dAt(i);
                Point2d point = new Point2d(point3d.X, point3d.Y);
                Point3d point3d2 = poly.GetPoint3dAt(i-1);
                Point2d point2 = new Point2d(point3d2.X, point3d2.Y);
                double distance = point.GetDistanceTo(point2);
                    
                if (distance < Imprecision)
                {
                    if (!poly.IsWriteEnabled)
                        poly.UpgradeOpen();
                    poly.RemoveVertexAt(i);
                }
            }

            // ConvertTo(false) builds a 2D copy without transferring the id, so the original stays
            // in the database and the copy has to be disposed.
            Polyline2d poly2d = poly.ConvertTo(false) as Polyline2d;
            DBObjectCollection polyColl = new DBObjectCollection();
            DBObjectCollection dBObjectCollection = null;
            polyColl.Add(poly2d);

            try
            {
                // Uses the same region test as CheckPolyline(Polyline): exactly one region passes.
                dBObjectCollection = Teigha.DatabaseServices.Region.CreateFromCurves(polyColl);
                if (dBObjectCollection != null)
                {
                    if (dBObjectCollection.Count == 1)
                        bReturn = true;
                    else
                        bReturn = false;
                }
                else
                    bReturn = false;
            }
            catch (System.Exception)
            {
                bReturn = false;
            }
            finally
            {
                // Dispose the DBObjectCollection and the proxy polyline
                if (dBObjectCollection != null && !dBObjectCollection.IsDisposed)
                {
                    foreach (Teigha.DatabaseServices.Region region in dBObjectCollection)
                    {
                        if (!region.IsDisposed && !region.IsNull)
                            region.Dispose();
                    }
                }
                if (!poly2d.IsErased && !poly2d.IsDisposed)
                {
                    poly2d.Dispose();
                }
            }
            return bReturn;
        }

        /// <summary>
        /// Overlap check with Clipper for two Polygons
        /// </summary>
        public bool ClipperCheck(List<Point2d> poly, List<Point2d> poly2, out Point3dCollection intersectionPoints)
        {
            // Returns true when the two polygons do not overlap. intersectionPoints receives the
            // vertices of every intersection polygon.
            intersectionPoints = new Point3dCollection();
            bool overlaps = false;

            // Coordinates are scaled by 10^7 onto Clipper's integer grid; see ToClipperPolygon.
            List<IntPoint> subj = ToClipperPolygon(poly);
            List<IntPoint> clip = ToClipperPolygon(poly2);

            List<List<IntPoint>> solution = new List<List<IntPoint>>();

            Evdania.Acad.Clipper c = new Evdania.Acad.Clipper();
            try
            {
                c.AddPolygon(subj, PolyType.ptSubject);
                c.AddPolygon(clip, PolyType.ptClip);
                c.Execute(ClipType.ctIntersection, solution);
                
                // Any non-empty intersection counts as an overlap. Solution points are divided by
                // the same 10^7 to return to drawing units.
                if (solution.Count > 0)
                {
                    overlaps = true;
                    foreach (var item in solution)
                    {
                        foreach (var point in item)
                        {
                            intersectionPoints.Add(new Point3d(point.X / 10000000.0, point.Y / 10000000.0, 0));
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // After an exception, overlaps stays false, so the pair is reported as not
                // overlapping.
                MessageBox.Show(e.Message);
            }
            return !overlaps;
        }
        /// <summary>
        /// Overlap check with Clipper for two Polylines 
        /// </summary>
        public bool ClipperCheck(Polyline poly, Polyline poly2, out Point3dCollection intersectionPoints)
        {
            intersectionPoints = new Point3dCollection();
            bool overlaps = false;

            List<IntPoint> subj = ToClipperPolygon(poly);
            List<IntPoint> clip = ToClipperPolygon(poly2);

            List<List<IntPoint>> solution = new List<List<IntPoint>>();

            Evdania.Acad.Clipper c = new Evdania.Acad.Clipper();
            try
            {
                c.AddPolygon(subj, PolyType.ptSubject);
                c.AddPolygon(clip, PolyType.ptClip);
                c.Execute(ClipType.ctIntersection, solution);
                
                if (solution.Count > 0)
                {
                    overlaps = true;
                    foreach (var item in solution)
                    {
                        foreach (var point in item)
                        {
                            intersectionPoints.Add(new Point3d(point.X/ 10000000.0, point.Y/ 10000000.0,0));
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }

            // Zeichne Überlappungen
            if (overlaps && intersectionPoints.Count > 0)
            { 
                // Only reached when there is an overlap. Each intersection vertex gets a circle of
                // radius 1 in model space, and the method returns false right away.
                Transaction acTrans = AcadDocument.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    BlockTable blockTable = acTrans.GetObject(AcadDocument.Database.BlockTableId,
                                                           OpenMode.ForRead) as BlockTable;

                    // Open the Block table record Model space for write
                    BlockTableRecord blockTableRecord = acTrans.GetObject(blockTable[BlockTableRecord.ModelSpace],
                                                                    OpenMode.ForWrite) as BlockTableRecord;

                    foreach (Point3d point in intersectionPoints)
                    {
                        Circle circle = new Circle(point, Vector3d.ZAxis, 1);
                        blockTableRecord.AppendEntity(circle);
                        acTrans.AddNewlyCreatedDBObject(circle, true);
                        // Disposing after AddNewlyCreatedDBObject only releases the managed
                        // wrapper; the circle is written to the database when the transaction
                        // commits.
                        circle.Dispose();
                    }
                    acTrans.Commit();
                }
                return false;
            }

            return !overlaps;
        }
        
        /// <summary>
        /// Uses vertex positions only, so arc segments become straight chords and Z is dropped.
        /// Each coordinate is multiplied by 10^7 as a decimal, and the cast to long truncates
        /// toward zero: X = 12.34567891 gives 123456789.1, stored as 123456789. Coordinates larger
        /// than about 9.2·10^11 in magnitude overflow long after scaling, and the cast throws.
        /// </summary>
        private List<IntPoint> ToClipperPolygon(Polyline poly)
        {
            var list = new List<IntPoint>();
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                Point3d point3d = poly.GetPoint3dAt(i);
                Point2d point = new Point2d(point3d.X, point3d.Y);
                decimal testX = (decimal)(point.X) * 10000000;
                decimal testY = (decimal)(point.Y) * 10000000;


                long x = (long)testX;
                long y = (long)testY;
                list.Add(new IntPoint(x, y));
            }
            return list;
        }

        /// <summary>
        /// Applies the same decimal scaling by 10^7 and truncation to a point list through a chain
        /// of projections.
        /// </summary>
        private List<IntPoint> ToClipperPolygon(List<Point2d> poly)
        {
            return poly
               .Select(vertex => new { vertex, xScaled = (decimal)vertex.X * 10000000 })
               .Select(a => new { a, yScaled = (decimal)a.vertex.Y * 10000000 })
               .Select(a => new { a, xScaledLong = (long)a.a.xScaled })
               .Select(a => new { a, yScaledLong = (long)a.a.yScaled })
               .Select(a => new IntPoint(a.a.xScaledLong, a.yScaledLong))
               .ToList();
        }

        /// <summary>
        /// Returns false when any corner of extents1 lies strictly inside extents2 after it is
        /// shrunk by Imprecision on every side, and true otherwise. With extents2 at (0,0)–(10,10),
        /// extents1 at (5,5)–(20,20) has corner (5,5) inside, so the result is false. Extents1 at
        /// (−5,−5)–(20,20) encloses extents2 but none of its corners lies inside, so the result is
        /// true.
        /// </summary>
        public bool CheckExtends(Extents3d extents1, Extents3d extents2)
        {
            // The four blocks test the corners (minX,minY), (minX,maxY), (maxX,minY) and
            // (maxX,maxY) in that order. Corners within 0.001 of the border do not count as
            // inside.
            if (extents1.MinPoint.X > extents2.MinPoint.X + Imprecision && 
                extents1.MinPoint.X + Imprecision < extents2.MaxPoint.X)
            {
                if (extents1.MinPoint.Y > extents2.MinPoint.Y + Imprecision && 
                    extents1.MinPoint.Y + Imprecision < extents2.MaxPoint.Y)
                    return false;
            }
            if (extents1.MinPoint.X > extents2.MinPoint.X + Imprecision && 
                extents1.MinPoint.X + Imprecision < extents2.MaxPoint.X)
            {
                if (extents1.MaxPoint.Y > extents2.MinPoint.Y + Imprecision && 
                    extents1.MaxPoint.Y + Imprecision < extents2.MaxPoint.Y)
                    return false;
            }
            if (extents1.MaxPoint.X > extents2.MinPoint.X + Imprecision && 
                extents1.MaxPoint.X + Imprecision < extents2.MaxPoint.X)
            {
                if (extents1.MinPoint.Y > extents2.MinPoint.Y + Imprecision && 
                    extents1.MinPoint.Y + Imprecision < extents2.MaxPoint.Y)
                    return false;
            }
            if (extents1.MaxPoint.X > extents2.MinPoint.X + Imprecision && 
                extents1.MaxPoint.X + Imprecision < extents2.MaxPoint.X)
            {
                if (extents1.MaxPoint.Y > extents2.MinPoint.Y + Imprecision && 
                    extents1.MaxPoint.Y + Imprecision < extents2.MaxPoint.Y)
                    return false;
            }
            return true;
        }

        // Return a list of all lwpolyline objectIds on specific layer.
        private ObjectId[] GetPolylines(string layer)
        {
            // Selects entities of DXF type LWPOLYLINE on exactly the named layer; old-style
            // POLYLINE entities are not included.
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "lwpolyline"), new TypedValue((int)DxfCode.LayerName, layer) });
            PromptSelectionResult acSSPrompt = AcadDocument.Editor.SelectAll(filter);

            // Any status other than OK, including an empty result, yields null, which callers
            // treat as nothing to check.
            if (acSSPrompt.Status != PromptStatus.OK)
                return null;


            return acSSPrompt.Value.GetObjectIds();
        }


        /// <summary>
        /// Reads vertices, area, closed flag, layer and a NetTopologySuite geometry from a
        /// Polyline, MPolygon or Polyline2d, using a read-only transaction on
        /// Drawing.MdiActiveDocument without locking it. Returns false for an invalid id, an
        /// unsupported type, or an MPolygon whose geometry is null. An exception while reading is
        /// swallowed and the method still returns true, with the outputs filled only up to that
        /// point.
        /// </summary>
        public static bool PolylineInfo(ObjectId eId, out List<PointF> points, out double area, out long? handle, out bool closed, out string layer, out NetTopologySuite.Geometries.MultiPolygon geom)
        {
            // Outputs that a branch does not set keep these defaults: the layer is filled only for
            // Polyline, and points stay empty for MPolygon.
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
            // The handle is taken before the object is opened, so it is set even if reading fails
            // later.
            handle = eId.Handle.Value;

            // Bearbeiten von Polylines      
            Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction();

            using (acTrans)
            {
                try
                {
                    DBObject dbObject = acTrans.GetObject(eId, OpenMode.ForRead);
                    if (dbObject is Polyline)
                    {
                        Polyline poly = dbObject as Polyline;
                        for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            Point3d point3d = poly.GetPoint3dAt(i);
                            Point2d point = new Point2d(point3d.X, point3d.Y);
                            // Narrowing to float keeps about seven significant digits; for
                            // example, 5432109.87 is stored as 5432110.
                            PointF p = new PointF((float)point.X, (float)point.Y);
                            points.Add(p);
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                        layer = poly.Layer;
                        geom = Acad2DotSpatial.ToMultiPolygon(poly);

                    }
                    else if (dbObject is MPolygon)
                    {
                        MPolygon mpoly = dbObject as MPolygon;
                        try
                        {
                            // A conversion error is ignored, which leaves geom null, area 0 and
                            // closed false, and the method still commits and returns true.
                            geom = Acad2DotSpatial.ToMultiPolygon(mpoly);
                            if(geom != null)
                            {
                                area = geom.Area;
                                closed = true;
                            }
                            else
                            {
                                // Returning inside the using disposes the transaction without a
                                // commit.
                                return false;
                            }
                        }catch(System.Exception) { }
                    }
                    else if (dbObject is Polyline2d)
                    {
                        Polyline2d poly = dbObject as Polyline2d;
                        // The vertices of a 2D polyline are separate objects, reached through its
                        // ObjectIds and opened one by one.
                        foreach (ObjectId id in poly)
                        {
                            Vertex2d vertex2d = acTrans.GetObject(id, OpenMode.ForRead, false) as Vertex2d;
                            if (vertex2d != null)
                            {
                                PointF p = new PointF((float)vertex2d.Position.X, (float)vertex2d.Position.Y);
                                points.Add(p);
                            }
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                        try
                        {
                            // The geometry is built from a temporary lightweight copy. A failure
                            // here leaves geom null while the other outputs stay set.
                            Polyline p = new Polyline();
                            p.ConvertFrom(poly, false);
                            geom = Acad2DotSpatial.ToMultiPolygon(p);
                        }catch(System.Exception)
                        { }

                    }
                    else
                    {
                        return false;
                    }
               
                    acTrans.Commit();

                }
                catch (System.Exception)
                {
                    // Reading errors end here, and the method still returns true below.
                    acTrans.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the instance self-intersection check on one lightweight polyline, and the commit
        /// keeps any closing or vertex removal that check made. Ids of other entity types give
        /// true, and any exception gives false. The given document is locked, but the transaction
        /// comes from Drawing.MdiActiveDocument.
        /// </summary>
        public static bool CheckPolyline(Document doc, ObjectId eId)
        {
            bool res = true;
            using (doc.LockDocument())
            {
            Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction();

            using (acTrans)
            {
                try
                {
                    // Opened for read; the instance check upgrades to write only when it must
                    // close the polyline or remove a vertex.
                    Polyline poly = acTrans.GetObject(eId, OpenMode.ForRead) as Polyline;
                    PolylineChecker pc = new PolylineChecker(doc);

                    if (poly != null)
                    {
                        res = pc.CheckPolyline(poly);
                    }
                    acTrans.Commit();
                }
                catch (System.Exception)
                {
                    res = false;
                    acTrans.Abort();
                }
            }
            }
            return res;
        }



        /// <summary>
        /// Converts layer by layer, each layer with its own selection and transaction.
        /// </summary>
        public void ConvertToLwPolylines(List<string> listLayer)
        {
            foreach (string layer in listLayer)
            {
                ConvertToLwPolylines(layer);
            }
        }

        public void ConvertToLwPolylines(string layer)
        {           
            // DXF type POLYLINE covers old-style 2D and 3D polylines, and the Polyline2d cast
            // below skips anything that is not a 2D polyline.
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "Polyline"), new TypedValue((int)DxfCode.LayerName, layer) });
            PromptSelectionResult acSSPrompt = AcadDocument.Editor.SelectAll(filter);

            if (acSSPrompt.Status != PromptStatus.OK)
                return;

            Transaction acTrans = AcadDocument.TransactionManager.StartTransaction();
            using (acTrans)
            {
                BlockTableRecord model = null;

                foreach (ObjectId objectId in acSSPrompt.Value.GetObjectIds())
                {
                    Polyline2d poly = acTrans.GetObject(objectId, OpenMode.ForWrite) as Polyline2d;

                    if (poly != null)
                    {
                        // Only simple and fit-curve polylines are converted; spline-fit and other
                        // 2D types stay as they are.
                        if (poly.PolyType == Poly2dType.FitCurvePoly || 
                            poly.PolyType == Poly2dType.SimplePoly)
                        {
                            // The owner of the first converted polyline receives every new
                            // polyline, whichever block the later sources belong to.
                            if (model == null)
                                model = acTrans.GetObject(poly.OwnerId, OpenMode.ForWrite) as BlockTableRecord;

                            // XData is read before the source is erased and set on the new
                            // polyline after it is appended, so extended data carries over. The
                            // new entity gets its own id and handle.
                            ResultBuffer resultBuffer = poly.XData;
                            Polyline newPoly = new Polyline();
                            newPoly.ConvertFrom(poly, false);
                            poly.Erase();
                            model.AppendEntity(newPoly);
                            if(resultBuffer != null)
                                newPoly.XData = resultBuffer;
                            acTrans.AddNewlyCreatedDBObject(newPoly, true);
                            newPoly.Dispose();
                        }
                    }
                }

                acTrans.Commit();
            }
        }

        /// <summary>
        /// Runs the single-layer conversion for each listed layer in turn.
        /// </summary>
        public void ConvertTo2dPolylines(List<string> listLayer)
        {
            foreach (string layer in listLayer)
            {
                ConvertTo2dPolylines(layer);
            }
        }

        public void ConvertTo2dPolylines(string layer)
        {
            SelectionFilter filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "lwpolyline"), new TypedValue((int)DxfCode.LayerName, layer) });
            PromptSelectionResult acSSPrompt = AcadDocument.Editor.SelectAll(filter);

            if (acSSPrompt.Status != PromptStatus.OK)
                return;

            Transaction acTrans = AcadDocument.TransactionManager.StartTransaction();
            using (acTrans)
            {
                BlockTableRecord model = null;

                foreach (ObjectId objectId in acSSPrompt.Value.GetObjectIds())
                {
                    Polyline poly = acTrans.GetObject(objectId, OpenMode.ForWrite) as Polyline;
                    if (model == null)
                        model = acTrans.GetObject(poly.OwnerId, OpenMode.ForWrite) as BlockTableRecord;

                    // ConvertTo(false) returns a new entity that is not yet in the database, so it
                    // has to be appended and registered before the commit.
                    Polyline2d poly2d = poly.ConvertTo(false);
                    poly.Erase();
                    model.AppendEntity(poly2d);
                    acTrans.AddNewlyCreatedDBObject(poly2d, true);
                    poly2d.Dispose();
                }

                acTrans.Commit();
            }
        }

        /// <summary>
        /// Checks that a polyline forms one simple boundary. It closes the polyline if open,
        /// removes vertices within Imprecision of their predecessor, then builds a region from a
        /// temporary 2D copy. The polyline must be open in an active transaction because these
        /// edits are written to it, and a failed write returns false before the region test.
        /// </summary>
        public bool CheckPolyline(Polyline poly)
        {
            bool bReturn = true;
            if (!poly.Closed)
            {
                try
                {
                    if (!poly.IsWriteEnabled)
                    {
                        poly.UpgradeOpen();
                    }
                    poly.Closed = true;
                }
                catch (System.Exception)
                {
                    return false;
                }
            }

            // Removes vertices from the top down, as in ClipperCheckPolyline, comparing only
            // consecutive vertices.
            for (int i = poly.NumberOfVertices-1; i > 0 ; i--)
            {
                Point3d point3d = poly.GetPoint3dAt(i);
                Point2d point = new Point2d(point3d.X, point3d.Y);
                Point3d point3d2 = poly.GetPoint3dAt(i - 1);
                Point2d point2 = new Point2d(point3d2.X, point3d2.Y);
                double distance = point.GetDistanceTo(point2);

                if (distance < Imprecision)
                {
                    try
                    {
                        if (!poly.IsWriteEnabled)
                        {
                            poly.UpgradeOpen();
                        }
                        poly.RemoveVertexAt(i);
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }
            }

            Polyline2d poly2d = poly.ConvertTo(false) as Polyline2d;
            DBObjectCollection polyColl = new DBObjectCollection();
            DBObjectCollection dBObjectCollection = null;
            polyColl.Add(poly2d);

            try
            {
               // Exactly one region is the only passing result; null, zero or several regions, or
               // an exception, fail the check.
               dBObjectCollection = Teigha.DatabaseServices.Region.CreateFromCurves(polyColl);
                if (dBObjectCollection != null)
                {
                    if(dBObjectCollection.Count == 1)
                        bReturn = true;
                    else
                        bReturn = false;
                }
                else
                    bReturn = false;
            }
            catch (System.Exception)
            {
                bReturn = false;
            }
            finally
            {
                // Dispose the DBObjectCollection and the proxy polyline
                if (dBObjectCollection != null && !dBObjectCollection.IsDisposed)
                {
                    foreach (Teigha.DatabaseServices.Region region in dBObjectCollection)
                    {
                        if (!region.IsDisposed && !region.IsNull)
                            region.Dispose();
                    }
                }
                if (!poly2d.IsErased && !poly2d.IsDisposed)
                {
                    poly2d.Dispose();
                }
            }
            return bReturn;
        }
    }
}
