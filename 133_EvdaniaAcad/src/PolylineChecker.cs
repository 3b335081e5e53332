/*
 * Checks closed lightweight polylines on chosen layers for self-intersections and for overlaps
 * with one another, marks the results by color in the drawing, and converts polylines on a layer
 * between the lightweight and old-style 2D forms. ShowDialog reads the user's choices and calls
 * the converters and Check. Check gathers ids by layer through a selection filter and passes them
 * to CheckPolylines, which resets colors with SetColor, tests each outline with CheckPolyline and
 * tests each pair with the Clipper-based ClipperCheck. Overlap tests scale coordinates to integers
 * by 10,000,000 for Clipper, while the region-based tests work on temporary 2D copies made with
 * ConvertTo and disposed afterwards. Several checks change the drawing: they close open outlines,
 * delete near-duplicate vertices and add marker circles to model space.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;
using Evdania.Gui;
using Region = Autodesk.AutoCAD.DatabaseServices.Region;

namespace Evdania.Acad
{
    /// <summary>
    /// Проверяет полилинии на пересечения
    /// </summary>
    public class PolylineChecker
    {
        #region private fields

        /// <summary>
        /// Слой
        /// </summary>
        private string LayerName { get; set; }

        /// <summary>
        /// AutoCAD документ
        /// </summary>
        private Document AcadDocument { get; set; }

        /// <summary>
        /// Точность определения разниц координат полининий
        /// </summary>
        private double Imprecision = 0.001;

        #endregion

        #region public methods

        /// <summary>
        /// Инициализировать класс полилиний
        /// </summary>
        /// <param name="doc">Активный документ AutoCAD</param>
        public PolylineChecker(Document doc)
        {
            // Instance methods use this document for locking, for selection through its editor,
            // for transactions and for the model space of its database.
            this.AcadDocument = doc;
        }

        /// <summary>
        /// Показать диалоговое окно с проверкой полилиний на слоях
        /// </summary>
        public void ShowDialog()
        {
            FrmCheckLayer frmCheckLayers = new FrmCheckLayer();
            // Nothing runs unless the dialog closes with OK; the layer chosen in the form is
            // passed to each action that was ticked.
            if (frmCheckLayers.ShowDialog() == DialogResult.OK)
            {
                using (new CursorKeeper(Cursors.WaitCursor))
                {
                    // The two conversions exclude each other. The lightweight conversion runs
                    // before the check, so the check reads the outlines in their converted form;
                    // the 2D conversion runs after it, since the check reads lightweight polylines.
                    if (frmCheckLayers.ConvertToLwPolylines)
                    {
                        this.ConvertToLwPolylines(frmCheckLayers.ChosenLayer);
                    }

                    if (frmCheckLayers.CheckPolylines)
                    {
                        this.Check(frmCheckLayers.ChosenLayer);
                    }

                    if (!frmCheckLayers.ConvertToLwPolylines && frmCheckLayers.ConvertTo2dPolylines)
                    {
                        this.ConvertTo2dPolylines(frmCheckLayers.ChosenLayer);
                    }
                }
            }
        }

       
        /// <summary>
        /// Проверить полилинии на слое
        /// </summary>
        /// <param name="layer">Слой</param>
        /// <returns></returns>
        public bool Check(string layer)
        {
            bool result = true;
            // The document is locked only when it is not locked already. This lock is
            // released once the check is done.
            DocumentLock docLock = null;
            if (AcadDocument.LockMode() == DocumentLockMode.NotLocked)
            {
                docLock = AcadDocument.LockDocument();
            }
            // GetPolylines returns null when the selection finds nothing on the layer, and
            // CheckPolylines turns null into false, so an empty layer reports failure rather than
            // success.
            ObjectId[] ids = GetPolylines(layer);
            result = CheckPolylines(ids);
            if (docLock != null)
            {
                docLock.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Works like the single-layer check, but ids from every listed layer are merged into one
        /// array first, so outlines on different layers are also tested against each other. A layer
        /// with no lightweight polylines adds nothing instead of failing the whole check, and an
        /// empty list gives an empty array, for which CheckPolylines returns true.
        /// </summary>
        public bool Check(List<string> list)
        {
            bool result = true;
            DocumentLock docLock = null;
            if (AcadDocument.LockMode() == DocumentLockMode.NotLocked)
            {
                docLock = AcadDocument.LockDocument();
            }
            List<ObjectId> allPolylines = new List<ObjectId>();
            foreach (var a in list)
            {
                ObjectId[] polylines = GetPolylines(a);
                if (polylines != null)
                {
                    foreach (var polyline in polylines)
                    {
                        allPolylines.Add(polyline);
                    }
                }
            }
            result = CheckPolylines(allPolylines.ToArray());
            if (docLock != null)
            {
                docLock.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Sets every listed entity to the given color index in one transaction, and returns false
        /// after showing a message if anything throws. Each entity is opened for read and upgraded
        /// to write only when its color differs, so unchanged objects are not modified; ids whose
        /// objects are not entities are skipped.
        /// </summary>
        private bool SetColor(ObjectId[] objectIds, int colorIndex)
        {
            string errorMsg = "Error occurred during color setting.";
            try
            {
                Transaction tr = AcadDocument.TransactionManager.StartTransaction();
                using (tr)
                {
                    try
                    {
                        foreach (ObjectId objectId in objectIds)
                        {
                            Entity polyline = tr.GetObject(objectId, OpenMode.ForRead) as Entity;
                            if (polyline != null)
                            {
                                if (polyline.ColorIndex != colorIndex)
                                {
                                    polyline.UpgradeOpen();
                                    polyline.ColorIndex = colorIndex;
                                }
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        // An error inside the loop aborts the transaction, so none of the color
                        // changes already made are kept.
                        tr.Abort();
                        MessageBox.Show(errorMsg);
                        return false;
                    }
                    tr.Commit();
                }
            }
            catch (System.Exception)
            {
                // The outer handler catches failures outside the loop, such as starting the
                // transaction or committing it.
                MessageBox.Show(errorMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Выполнить проверку полилиний по массиву ObjectId
        /// </summary>
        /// <param name="objectIds">Массив элементов ObjectId</param>
        public bool CheckPolylines(ObjectId[] objectIds)
        {
            bool result = true;

            // A null array comes from GetPolylines when nothing was selected.
            if (objectIds == null)
            {
                return false;
            }
            //Restore the color index
            if (SetColor(objectIds, 256) == false)
            {
                return false;
            }

            // Color 256 is ByLayer, so marks from an earlier run are cleared before new ones are
            // set. The marks below are the standard color indices: 1 red, 2 yellow and 3 green.
            Transaction tr1 = AcadDocument.TransactionManager.StartTransaction();
            using (tr1)
            {
                // Each unordered pair is tested once, because outline i is checked only against
                // the outlines after it; n outlines take n(n-1)/2 overlap tests, for example 6
                // tests for 4 outlines.
                for (int i = 0; i < objectIds.Count(); ++i)
                {
                    bool allFine = true;

                    // The outline is opened for write because CheckPolyline may close it or remove
                    // vertices, and its color is set below; an id of another object type gives
                    // null and is skipped.
                    Polyline poly = tr1.GetObject(objectIds[i], OpenMode.ForWrite) as Polyline;
                    if (poly != null)
                    {
                        // A self-intersecting outline is marked yellow, but this alone leaves
                        // result true; only an overlap between two outlines makes the method
                        // return false.
                        if (!CheckPolyline(poly))
                        {
                            poly.ColorIndex = 2;
                        }

                        //Try to check polyline by polyline
                        for (int j = i + 1; j < objectIds.Count(); ++j)
                        {
                            // The partner is opened for read and upgraded only if it must be
                            // marked red.
                            Polyline poly2 = tr1.GetObject(objectIds[j], OpenMode.ForRead) as Polyline;
                            if (poly2 != null)
                            {
                                Point3dCollection intersecPts;
                                // ClipperCheck returns false when the two outlines share area, and
                                // it also adds a marker circle at each vertex of the shared area.
                                if (!ClipperCheck(poly, poly2, out intersecPts))
                                {
                                    poly2.UpgradeOpen();
                                    poly2.ColorIndex = 1;
                                    allFine = result = false;
                                }
                            }
                        }
                        // Colors follow from the order of the tests. Example with outlines A, B
                        // and C where only A and B overlap: at i=0 both A and B turn red; at i=1 B
                        // has no later overlap, but its color is already 1 rather than 256, so it
                        // stays red; at i=2 C is still ByLayer and turns green. A yellow outline
                        // with no overlaps stays yellow for the same reason.
                        if (!allFine)
                        {
                            poly.ColorIndex = 1;
                        }
                        else if (poly.ColorIndex == 256)
                        {
                            poly.ColorIndex = 3;
                        }
                    }
                }
                // One commit writes all closings, removed vertices and colors together.
                tr1.Commit();
            }

            return result;
        }

        /// <summary>
        /// Tests one outline for self-intersection by building a region from it, using the same
        /// steps as CheckPolyline. The polyline must be open in a transaction, because it is
        /// upgraded to write when it is closed or loses vertices.
        /// </summary>
        public bool ClipperCheckPolyline(Polyline poly)
        {
            bool result = true;
            if (!poly.Closed)
            {
                poly.UpgradeOpen();
                poly.Closed = true;
            }
            List<int> delindex = new List<int>();
            // Vertices are walked from the last down to the second, and each one is compared with
            // the one before it; going backwards keeps the lower indices still to be visited valid
            // after RemoveVertexAt. Example: in (0,0), (5,0), (5,0.0004), (5,5), the point
            // (5,0.0004) lies 0.0004 from (5,0), which is below 0.001, so it is removed.
            for (int i = poly.NumberOfVertices - 1; i > 0; i--)
            {
                Point2d pt = poly.GetPoint2dAt(i);
                Point2d prept = poly.GetPoint2dAt(i - 1);
                if (pt.GetDistanceTo(prept) < Imprecision)
                {
                    poly.UpgradeOpen();
                    poly.RemoveVertexAt(i);
                }
            }
            // ConvertTo(false) makes a new 2D polyline outside the database without moving the id,
            // so the original stays in the drawing and this copy has to be disposed in finally.
            Polyline2d poly2d = poly.ConvertTo(false);
            DBObjectCollection crvs = new DBObjectCollection();
            DBObjectCollection regs = null;
            crvs.Add(poly2d);
            try
            {
                // A closed outline that does not cross itself gives exactly one region; any other
                // count, a null collection or an exception counts as failure.
                regs = Region.CreateFromCurves(crvs);

                if (regs != null)
                {
                    if (regs.Count == 1)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                // The regions are created outside the database, so each one is disposed here
                // whether or not the test passed.
                if (regs != null)
                {
                    if (!regs.IsDisposed)
                    {
                        foreach (Region reg in regs)
                        {
                            if (!(reg.IsDisposed || reg.IsNull))
                            {
                                reg.Dispose();
                            }
                        }
                    }
                }
                if (!(poly2d.IsErased || poly2d.IsDisposed))
                {
                    poly2d.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Check intersection of two polylines using Clipper
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="poly2"></param>
        /// <param name="intersectionPoints"></param>
        /// <returns></returns>
        public bool ClipperCheck(List<Point2d> poly, List<Point2d> poly2, out Point3dCollection intersectionPoints)
        {
            intersectionPoints = new Point3dCollection();
            bool result = false;
            // Both outlines become integer polygons, with the first as subject and the second as
            // clip. An intersection clip returns the polygons of their shared area, and this
            // includes the case where one outline lies wholly inside the other, not only the case
            // of crossing edges.
            List<IntPoint> subj = ToClipperPolygon(poly);
            List<IntPoint> clip = ToClipperPolygon(poly2);
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            Clipper polyClip = new Clipper();
            try
            {
                polyClip.AddPolygon(subj, PolyType.ptSubject);
                polyClip.AddPolygon(clip, PolyType.ptClip);
                polyClip.Execute(ClipType.ctIntersection, solution);
                if (solution.Count > 0)
                {
                    result = true;
                    foreach (var i in solution)
                    {
                        foreach (var p in i)
                        {
                            // Coordinates are divided back by the same 10,000,000 scale, so each
                            // returned point lies on a grid of 0.0000001 drawing units; for
                            // example, 123456789 becomes 12.3456789.
                            intersectionPoints.Add(new Point3d((double)p.X / 10000000, (double)p.Y / 10000000, 0));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception from the clipping only shows its message; result is still false at
                // that point, so the method returns true.
                MessageBox.Show(exc.Message);
            }
            // The result is inverted on return: true means the outlines share no area, and false
            // means they overlap.
            return !result;
        }

        /// <summary>
        /// Check intersection of two polylines using Clipper
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="poly2"></param>
        /// <param name="intersectionPoints"></param>
        /// <returns></returns>
        public bool ClipperCheck(Polyline poly, Polyline poly2, out Point3dCollection intersectionPoints)
        {
            intersectionPoints = new Point3dCollection();
            bool result = false;
            // Only vertex positions are read, without bulges, so arcs in an outline are treated as
            // straight segments between their end points.
            List<IntPoint> subj = ToClipperPolygon(poly);
            List<IntPoint> clip = ToClipperPolygon(poly2);
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            Clipper polyClip = new Clipper();
            try
            {
                polyClip.AddPolygon(subj, PolyType.ptSubject);
                polyClip.AddPolygon(clip, PolyType.ptClip);
                polyClip.Execute(ClipType.ctIntersection, solution);
                if (solution.Count > 0)
                {
                    result = true;
                    foreach (var i in solution)
                    {
                        foreach (var p in i)
                        {
                            intersectionPoints.Add(new Point3d((double)p.X / 10000000, (double)p.Y / 10000000, 0));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            // When an overlap is found, a circle of radius 1 is added to model space at each
            // vertex of the overlap polygons and false is returned; otherwise the inverted result
            // is returned, as in the list overload.
            if (result && intersectionPoints.Count > 0)
            {
                // The markers use a transaction of their own. When this runs from CheckPolylines,
                // that transaction is nested in the outer one, so the markers are kept only if the
                // outer transaction commits too.
                Transaction tr = AcadDocument.TransactionManager.StartTransaction();
                using (tr)
                {
                    BlockTable table = (BlockTable)tr.GetObject(AcadDocument.Database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                    foreach (Point3d p in intersectionPoints)
                    {
                        Circle c = new Circle(p, Vector3d.ZAxis, 1);
                        model.AppendEntity(c);
                        tr.AddNewlyCreatedDBObject(c, true);
                    }
                    tr.Commit();
                }
                return false;
            }
            else
            {
                return !result;
            }
        }

        /// <summary>
        /// Scales each vertex by 10,000,000 and truncates toward zero to a long; for example, x =
        /// 12.34567891 becomes 123456789.1 and then 123456789. The conversion goes through decimal,
        /// and a scaled value beyond the long range, which means coordinates past about 9.2e11
        /// units, throws OverflowException. That happens before the try in ClipperCheck, so the
        /// exception reaches the caller.
        /// </summary>
        private List<IntPoint> ToClipperPolygon(Polyline poly)
        {
            List<IntPoint> result = new List<IntPoint>();
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                Point2d pt = poly.GetPoint2dAt(i);
                decimal tempX = (decimal)pt.X * 10000000;
                decimal tempY = (decimal)pt.Y * 10000000;
                long x = (long)tempX;
                long y = (long)tempY;
                result.Add(new IntPoint(x, y));
            }
            return result;
        }

        /// <summary>
        /// Does the same scaling and truncation as the Polyline overload, written as a chain of
        /// projections in which each step carries forward only the values that later steps need.
        /// </summary>
        private List<IntPoint> ToClipperPolygon(List<Point2d> poly)
        {
            return poly.
                //Сначала выполняем проекцию каждой вершины контура к значениям ее координат, умноженным на 10 000 000,
                //и конвертируем полученную коллекцию в список
                Select(vertex => new { vertex, dX = (decimal)vertex.X * 10000000 }).
                Select(b => new { b.dX, dY = (decimal)b.vertex.Y * 10000000 }).
                Select(b => new { b.dY, xScaled = (long)b.dX }).
                Select(b => new { b.xScaled, yScaled = (long)b.dY }).
                Select(b => new IntPoint(b.xScaled, b.yScaled)).
                ToList();
        }

        /// <summary>
        /// Выполнить проверку полилиний
        /// </summary>
        /// <param name="poly">Полилиния 1</param>
        /// <param name="poly2">Полилиния 2</param>
        /// <param name="intersectionPoints">Точки пересечений</param>
        /// <returns></returns>
        public bool Check(Polyline poly, Polyline poly2, out Point3dCollection intersectionPoints)
        {
            // Returns true when the two outlines do not overlap. Each outline becomes a temporary
            // 2D copy, both copies are turned into regions, and overlap is judged by area, since
            // the union of overlapping regions is smaller than the sum of their areas.
            intersectionPoints = null;
            bool intersects = false;
            ////Check intersection
            Polyline2d poly2d = poly.ConvertTo(false);
            Polyline2d poly2d2 = poly2.ConvertTo(false);
            DBObjectCollection crvs = new DBObjectCollection();
            crvs.Add(poly2d);
            crvs.Add(poly2d2);
            DBObjectCollection regs = null;
            try
            {
                // CreateFromCurves makes one region per closed outline; when fewer than two come
                // back, intersects stays false and the method returns true.
                regs = Region.CreateFromCurves(crvs);
                //After creating regions we have two
                //DBObjects in regs (collection).We extract them to work with
                //them
                if (regs.Count > 1)
                {
                    Region reg1, reg2;
                    reg1 = regs[0] as Region;
                    reg2 = regs[1] as Region;

                    // Example: two 10×10 squares sharing a 2×10 strip have areas 100 and 100, a
                    // total of 200. Their union is 180, and the difference of 20 exceeds
                    // Imprecision, so they intersect; squares that only touch along an edge unite
                    // to 200 and pass.
                    double totalArea = reg1.Area + reg2.Area;
                    // BoolUnite merges the second region into reg1, so reg1.Area afterwards is the
                    // area of the union.
                    reg1.BooleanOperation(BooleanOperationType.BoolUnite, regs[1] as Region);
                    if (Math.Abs(reg1.Area - totalArea) > this.Imprecision)
                    {
                        intersects = true;
                    }

                    reg1.Dispose();
                    reg2.Dispose();
                }
            }
            catch (Exception)
            {
                // Any failure while building or uniting the regions marks the pair as overlapping
                // by returning false, after the finally block has disposed the temporary objects.
                return false;
            }
            finally
            {
                // reg1 and reg2 may already be disposed at this point, which is why IsDisposed is
                // checked before each Dispose.
                if (regs != null)
                {
                    if (!regs.IsDisposed)
                    {
                        foreach (Region reg in regs)
                        {
                            if (!(reg.IsDisposed || reg.IsNull))
                            {
                                reg.Dispose();
                            }
                        }
                    }
                }
                if (!(poly2d.IsErased || poly2d.IsDisposed))
                {
                    poly2d.Dispose();
                }
                if (!(poly2d2.IsErased || poly2d2.IsDisposed))
                {
                    poly2d2.Dispose();
                }
            }

            // Crossing points are looked up only after an overlap has been found. If the outlines
            // overlap without their edges crossing, for example when one lies inside the other, no
            // circles are drawn and false is still returned.
            if (intersects)
            {
                intersectionPoints = new Point3dCollection();
                // OnBothOperands keeps only the points that lie on both curves, not points on
                // their extensions.
                poly.IntersectWith(poly2, Intersect.OnBothOperands, intersectionPoints, (IntPtr)0, (IntPtr)0);
                if (intersectionPoints.Count > 0)
                {
                    Transaction tr = AcadDocument.TransactionManager.StartTransaction();
                    using (tr)
                    {
                        BlockTable table = (BlockTable)tr.GetObject(AcadDocument.Database.BlockTableId, OpenMode.ForRead);
                        BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                        foreach (Point3d p in intersectionPoints)
                        {
                            Circle c = new Circle(p, Vector3d.ZAxis, 1);
                            model.AppendEntity(c);
                            tr.AddNewlyCreatedDBObject(c, true);
                        }
                        tr.Commit();
                    }
                    return false;
                }
            }
            return !intersects;
        }

        /// <summary>
        /// Проверка пересечения двух экстентов
        /// </summary>
        /// <param name="extents1">Экстент1</param>
        /// <param name="extents2">Экстент2</param>
        /// <returns></returns>
        public bool CheckExtends(Extents3d extents1, Extents3d extents2)
        {
            // Returns false when any corner of extents1 lies strictly inside extents2, with a
            // margin of Imprecision on each side, and true otherwise; the four groups test the
            // min-min, min-max, max-min and max-max corners. Example: extents1 from (5,5) to
            // (20,20) against extents2 from (0,0) to (10,10) has corner (5,5) inside, so the
            // result is false. A tall narrow box crossing a wide flat one has no corner inside and
            // gives true.
            if ((extents1.MinPoint.X > extents2.MinPoint.X + Imprecision &&
                extents1.MinPoint.X + Imprecision < extents2.MaxPoint.X &&
                extents1.MinPoint.Y > extents2.MinPoint.Y + Imprecision &&
                extents1.MinPoint.Y + Imprecision < extents2.MaxPoint.Y) ||
                (extents1.MinPoint.X > extents2.MinPoint.X + Imprecision &&
                extents1.MinPoint.X + Imprecision < extents2.MaxPoint.X &&
                extents1.MaxPoint.Y > extents2.MinPoint.Y + Imprecision &&
                extents1.MaxPoint.Y + Imprecision < extents2.MaxPoint.Y) ||
                (extents1.MaxPoint.X > extents2.MinPoint.X + Imprecision &&
                extents1.MaxPoint.X + Imprecision < extents2.MaxPoint.X &&
                extents1.MinPoint.Y > extents2.MinPoint.Y + Imprecision &&
                extents1.MinPoint.Y + Imprecision < extents2.MaxPoint.Y) ||
                (extents1.MaxPoint.X > extents2.MinPoint.X + Imprecision &&
                extents1.MaxPoint.X + Imprecision < extents2.MaxPoint.X &&
                extents1.MaxPoint.Y > extents2.MinPoint.Y + Imprecision &&
                extents1.MaxPoint.Y + Imprecision < extents2.MaxPoint.Y))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Получить массив полилиний из заданного слоя
        /// </summary>
        /// <param name="layer">Слой</param>
        /// <returns></returns>
        private ObjectId[] GetPolylines(string layer)
        {
            //Get all lwpolylines from given layer
            TypedValue[] flt = { new TypedValue(0, "lwpolyline"),
                                 new TypedValue(8, layer)};
            // Group code 0 filters by entity type and code 8 by layer name, so only lightweight
            // polylines on the given layer are selected.
            SelectionFilter filter = new SelectionFilter(flt);
            PromptSelectionResult polyColl = AcadDocument.Editor.SelectAll(filter);
            if (polyColl.Status != PromptStatus.OK)
                return null;

            // When nothing matches, the status is not OK and null is returned; callers treat this
            // either as an empty layer or as a failed check.
            return polyColl.Value.GetObjectIds();
        }

        /// <summary>
        /// Получить информацию о полилинии
        /// </summary>
        /// <param name="eId">Id полилинии</param>
        /// <param name="points">Массив точек полилинии</param>
        /// <param name="area">Площадь</param>
        /// <param name="handle">Дескриптор объекта в документе AutoCAD</param>
        /// <param name="closed">Замкнутость полилинии</param>
        /// <returns></returns>
        public static bool PolylineInfo(ObjectId eId, out List<PointF> points, out double area, out long? handle, out bool closed)
        {
            // The outputs get defaults first, so every path leaves them assigned; an invalid id
            // returns false with points still null.
            area = 0;
            handle = null;
            points = null;
            closed = false;

            if (!eId.IsValid)
            {
                return false;
            }
            points = new List<PointF>();
            // The handle is taken before the object is opened, so it is set even when reading
            // fails later.
            handle = eId.Handle.Value;
            // Because the method is static, it uses the active document rather than the one given
            // to the constructor.
            Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
            using (tr)
            {
                try
                {
                    var o = tr.GetObject(eId, OpenMode.ForRead);
                    if (o is Polyline)
                    {
                        var poly = o as Polyline;
                        for (int i = 0; i < poly.NumberOfVertices; i++)
                        {
                            Point2d vertp = poly.GetPoint2dAt(i);
                            // Coordinates are narrowed to float, which keeps about seven
                            // significant digits; for example, 1234567.891 is stored as
                            // 1234567.875.
                            PointF p = new PointF((float)vertp.X, (float)vertp.Y);
                            points.Add(p);
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                    }
                    else if (o is Polyline2d)
                    {
                        Polyline2d poly = o as Polyline2d;
                        // A 2D polyline stores its vertices as separate objects, so each id is
                        // opened to read its position, and ids that are not vertices are skipped.
                        foreach (ObjectId item in poly)
                        {
                            Vertex2d vertex = tr.GetObject(item, OpenMode.ForRead) as Vertex2d;
                            if (vertex != null)
                            {
                                Point3d vertp = vertex.Position;
                                PointF p = new PointF((float)vertp.X, (float)vertex.Position.Y);
                                points.Add(p);
                            }
                        }
                        area = poly.Area;
                        closed = poly.Closed;
                    }
                    else
                    {
                        // Any other object type returns false; leaving the using block then ends
                        // the read-only transaction without a commit.
                        return false;
                    }
                    tr.Commit();
                }
                catch (Exception)
                {
                    // A failure while reading aborts the transaction, but the method still returns
                    // true with whatever points were gathered.
                    tr.Abort();
                }
            }
            return true;
        }

        /// <summary>
        /// Конвертация полилиний на заданном слое в lwpolylines
        /// </summary>
        /// <param name="listLayer">Список слоев</param>
        public void ConvertToLwPolylines(List<string> listLayer)
        {
            // Each layer is converted with its own selection and its own transaction.
            foreach (var layer in listLayer)
            {
                this.ConvertToLwPolylines(layer);
            }
        }

        /// <summary>
        /// Конвертация полилиний на заданном слое в lwpolylines
        /// </summary>
        /// <param name="layer">Слои</param>
        public void ConvertToLwPolylines(string layer)
        {
            //Get all polylines from given layer
            TypedValue[] flt = { new TypedValue(0, "Polyline"),
                                 new TypedValue(8, layer)};
            // Entity type POLYLINE matches old-style 2D and 3D polylines alike; the cast below
            // yields null for those that are not 2D, and they are left as they are.
            SelectionFilter filter = new SelectionFilter(flt);
            PromptSelectionResult polyColl = AcadDocument.Editor.SelectAll(filter);
            if (polyColl.Status != PromptStatus.OK)
                return;

            // Start a transaction
            Transaction tr = AcadDocument.TransactionManager.StartTransaction();
            using (tr)
            {
                BlockTableRecord model = null;
                foreach (ObjectId polyId in polyColl.Value.GetObjectIds())
                {
                    Polyline2d poly = tr.GetObject(polyId, OpenMode.ForWrite) as Polyline2d;

                    // All new polylines go into the owner of the first 2D polyline found, and that
                    // owner is opened for write only once.
                    if (model == null && poly != null)
                        model = (BlockTableRecord)tr.GetObject(poly.OwnerId, OpenMode.ForWrite);

                    if (poly != null)
                    {
                        // Only simple and curve-fit types are converted; spline-fit and other
                        // types stay unchanged.
                        if (poly.PolyType == Poly2dType.SimplePoly || poly.PolyType == Poly2dType.FitCurvePoly)
                        {
                            Polyline np = new Polyline();
                            // ConvertFrom(poly, false) copies the geometry without taking over the
                            // id, so the copy is added as a new entity and the original is erased.
                            np.ConvertFrom(poly, false);
                            poly.Erase();
                            model.AppendEntity(np);
                            tr.AddNewlyCreatedDBObject(np, true);
                        }
                    }
                }
                // All conversions on the layer are committed together.
                tr.Commit();
            }
        }

        /// <summary>
        /// Конвертация полилиний на заданном слое в 2d полилинии
        /// </summary>
        /// <param name="listLayer">Список слоев</param>
        public void ConvertTo2dPolylines(List<string> listLayer)
        {
            foreach (var layer in listLayer)
            {
                this.ConvertTo2dPolylines(layer);
            }
        }

        /// <summary>
        /// Конвертация полилиний на заданном слое в 2d полилинии
        /// </summary>
        /// <param name="layer">Слои</param>
        public void ConvertTo2dPolylines(string layer)
        {
            //Get all lwpolylines from given layer
            TypedValue[] flt = { new TypedValue(0, "lwpolyline"),
                                 new TypedValue(8, layer)};
            // Selects lightweight polylines on the layer, the reverse of the selection in the
            // lightweight conversion.
            SelectionFilter filter = new SelectionFilter(flt);
            PromptSelectionResult polyColl = AcadDocument.Editor.SelectAll(filter);
            if (polyColl.Status != PromptStatus.OK)
                return;

            // Start a transaction
            Transaction tr = AcadDocument.TransactionManager.StartTransaction();
            using (tr)
            {
                BlockTableRecord model = null;
                foreach (ObjectId polyId in polyColl.Value.GetObjectIds())
                {
                    Polyline poly = tr.GetObject(polyId, OpenMode.ForWrite) as Polyline;

                    // The owner of the first polyline receives all the new ones, as in the
                    // lightweight conversion.
                    if (model == null)
                        model = (BlockTableRecord)tr.GetObject(poly.OwnerId, OpenMode.ForWrite);

                    // ConvertTo(false) builds a new 2D polyline outside the database; it is
                    // appended and registered with the transaction, and the lightweight original
                    // is erased.
                    Polyline2d np = poly.ConvertTo(false);
                    poly.Erase();
                    model.AppendEntity(np);
                    tr.AddNewlyCreatedDBObject(np, true);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Проверка полилинии на самопересечение
        /// </summary>
        /// <param name="poly">Полилиния</param>
        /// <returns>Результат проверки</returns>
        public bool CheckPolyline(Polyline poly)
        {
            // Uses the same steps as ClipperCheckPolyline: the outline is closed, consecutive
            // vertices closer than Imprecision are removed, and a temporary 2D copy must give
            // exactly one region. The changes to the polyline are kept if the caller's transaction
            // commits.
            bool result = true;
            if (!poly.Closed)
            {
                poly.UpgradeOpen();
                poly.Closed = true;
            }
            List<int> delindex = new List<int>();
            for (int i = poly.NumberOfVertices - 1; i > 0; i--)
            {
                Point2d pt = poly.GetPoint2dAt(i);
                Point2d prept = poly.GetPoint2dAt(i - 1);
                if (pt.GetDistanceTo(prept) < Imprecision)
                {
                    poly.UpgradeOpen();
                    poly.RemoveVertexAt(i);
                }
            }
            Polyline2d poly2d = poly.ConvertTo(false);
            DBObjectCollection crvs = new DBObjectCollection();
            DBObjectCollection regs = null;
            crvs.Add(poly2d);
            try
            {
                // An outline that crosses itself does not give a single region, so a count other
                // than one, a null collection or an exception returns false.
                regs = Region.CreateFromCurves(crvs);

                if (regs != null)
                {
                    if (regs.Count == 1)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                if (regs != null)
                {
                    if (!regs.IsDisposed)
                    {
                        foreach (Region reg in regs)
                        {
                            if (!(reg.IsDisposed || reg.IsNull))
                            {
                                reg.Dispose();
                            }
                        }
                    }
                }
                if (!(poly2d.IsErased || poly2d.IsDisposed))
                {
                    poly2d.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Проверка попадания точки в область, ограниченную замкнутой полилинией
        /// </summary>
        /// <param name="pt">Точка</param>
        /// <param name="poly">Полилиния</param>
        /// <param name="pointOnPolyline">Для возврата</param>
        /// <returns>Результат проверки</returns>
        private bool IsPointInArea(Point3d pt, Polyline poly, out bool pointOnPolyline)
        {
            bool result = false;

            // A point within 0.00001 of the outline counts as on it; this is reported through
            // pointOnPolyline and the method returns false.
            Point3d closestPoint = poly.GetClosestPointTo(pt, false);
            if (pt.DistanceTo(closestPoint) < 0.00001)
            {
                pointOnPolyline = true;
            }
            else
            {
                pointOnPolyline = false;
            }

            if (pointOnPolyline)
            {
                return false;
            }
            Point3d polypoint = poly.GeometricExtents.MaxPoint;
            // The ray starts 10 units beyond the upper-right corner of the outline's extents, so
            // its start is always outside the outline.
            Point3d p = new Point3d(polypoint.X + 10, polypoint.Y + 10, 0);

            //Create line
            Line line = new Line(p, pt);
            Point3dCollection pts = new Point3dCollection();
            poly.IntersectWith(line, Intersect.OnBothOperands, pts, (IntPtr)0, (IntPtr)0);
            int check = 0;
            // Even-odd rule: an odd number of crossings means the point is inside. For example, 1
            // crossing leaves remainder 1 and returns true, and 2 crossings leave remainder 0 and
            // return false.
            int div = Math.DivRem(pts.Count, 2, out check);
            if (check == 0)
            {
                return false;
            }
            result = true;
            return result;
        }
        #endregion
    }
}
