/*
 * Lets the user pick a 2D polyline and turns it into the editor's implied (pickfirst) selection of
 * the objects it encloses, crosses or fences. Go first asks for the entity and rejects null,
 * arc-segment or self-intersecting polylines. It then asks for the selection mode, and
 * GenSelectionFromPolyline checks closure for the polygon modes. The vertices are passed to the
 * matching Editor selection call, and the polyline itself is taken out of the result. The polyline
 * is opened for write because IsSelfIntersecting temporarily toggles its Closed flag.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.Properties;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace Evdania.Gips;

internal  class CmdPolySelect
{
    public static void Go()
    {
        var id = PromptPolylineSelection();
        if (id == ObjectId.Null)
        {
            return;
        }
        using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
        {
            var polyline = transaction.GetObject(id, OpenMode.ForWrite) as Polyline;
            // A polyline is rejected when it is not a 2D Polyline, has any bulge (arc segment), or
            // crosses itself, since the polygon selection calls only accept straight edges.
            if (polyline == null || polyline != null && polyline.HasBulges || polyline != null && PolylineHelper.IsSelfIntersecting(ref polyline))
            {

                MessageBox.Show(Resources.CmdPolySelect_PolylinieCheckMeldung);
                transaction.Commit();
                return;
            }

            PolylineHelper.PolylineSelectionMode selectionMode;
            // A cancelled keyword prompt ends the command without making a selection.
            if (!PromptPolylineSelectionOptions(out selectionMode))
            {
                return;
            }
            
            GenSelectionFromPolyline(polyline, selectionMode);
            transaction.Commit();
        }
    }

    /// <summary>
    /// Returns false only when the prompt does not end with OK. An OK answer that matches none of
    /// the three keywords leaves mode at Null, which GenSelectionFromPolyline then treats as
    /// selecting nothing.
    /// </summary>
    private static bool PromptPolylineSelectionOptions(out PolylineHelper.PolylineSelectionMode mode)
    {
        var kreuzend = Resources.Kreuzend;
        var innerhalb = Resources.Innerhalb;
        var zaun = Resources.Zaun;

        PromptKeywordOptions pko = new PromptKeywordOptions(Resources.promptSelectionMode);
        pko.Keywords.Add(kreuzend);
        pko.Keywords.Add(innerhalb);
        pko.Keywords.Add(zaun);
        pko.AllowNone = false;
        
        PromptResult pr = Drawing.MdiActiveDocument.Editor.GetKeywords(pko);
        mode = PolylineHelper.PolylineSelectionMode.Null;

        if (pr.Status == PromptStatus.OK)
        {
            if(pr.StringResult == kreuzend)
                mode = PolylineHelper.PolylineSelectionMode.Kreuzend;
                else if (pr.StringResult == innerhalb)
                mode = PolylineHelper.PolylineSelectionMode.Innerhalb;
                else if (pr.StringResult == zaun)
                mode = PolylineHelper.PolylineSelectionMode.Zaun;

            return true;
        }
        else
        {
            return false;
        }

    }

    private static void GenSelectionFromPolyline(Polyline polyline,
        PolylineHelper.PolylineSelectionMode selectionMode)
    {
        // Window and crossing polygons need a closed polyline. A fence also works with an open
        // one.
        if (!checkPolyline(ref polyline, false, selectionMode)) return;
        Editor ed = Drawing.MdiActiveDocument.Editor;

        // Guarding against zero vertices also protects GetPointsFromPolyline, which reads
        // points[0].
        if (polyline.NumberOfVertices != 0)
        {
            SelectionSet selection = null;
            
            switch (selectionMode)
            {
                case PolylineHelper.PolylineSelectionMode.Innerhalb:
                    selection = ed.SelectWindowPolygon(GetPointsFromPolyline(polyline, true)).Value;
                    break;
                case PolylineHelper.PolylineSelectionMode.Kreuzend:
                    selection = ed.SelectCrossingPolygon(GetPointsFromPolyline(polyline, true)).Value;
                    break;
                case PolylineHelper.PolylineSelectionMode.Zaun:
                    selection = ed.SelectFence(GetPointsFromPolyline(polyline, true)).Value;
                    break;
            }

            // A Null mode leaves selection null, and an empty result also ends here without
            // touching the current selection.
            if (selection == null || selection.Count == 0)
                return;

            //auf dem Vector nehmen wir filter auch die Polylinie raus
            var ids = new ObjectId[selection.Count];
            int i = 0;
            foreach (var selectedObject in selection)
            {
                if (selectedObject.ObjectId != polyline.ObjectId)
                {
                    ids[i++] = selectedObject.ObjectId;
                }
            }
            var idsWithoutPolylice = new ObjectId[i];
            Array.Copy(ids, idsWithoutPolylice, i);

            // Setting the implied selection makes the result the pickfirst set for the next
            // command.
            ed.SetImpliedSelection(SelectionSet.FromObjectIds(idsWithoutPolylice));
        }
    }

    /// <summary>
    /// Vertices are collected from last to first.
    /// </summary>
    private static Point3dCollection GetPointsFromPolyline(Polyline line, bool duplicateFirstAndLastPoint = false)
    {
        var points = new Point3dCollection();

        for (int i = line.NumberOfVertices - 1; i >= 0; i--)
        {
            points.Add(line.GetPoint3dAt(i));
        }
        
        if (duplicateFirstAndLastPoint)
        {
            // For a closed polyline whose first and last vertices differ, the first point is
            // appended to close the ring. Example: a closed square with 4 vertices yields 5
            // points. Open polylines are left as they are.
            if (!points[0].Equals(points[points.Count - 1]))
            {
                if (line.Closed)
                {
                    points.Add(points[0]);
                }
            }
        }

        return points;
    }


    /// <summary>
    /// Returns ObjectId.Null when the user cancels or the pick fails, which Go checks for.
    /// </summary>
    private static ObjectId PromptPolylineSelection()
    {
        ObjectId ret = ObjectId.Null;
        Document doc = Drawing.MdiActiveDocument;
        Editor ed = doc.Editor;
        ResourceSwitcher.Use(() =>
        {
            PromptEntityOptions peo = new PromptEntityOptions(Resources.promptSelectPolyline);
            peo.SetRejectMessage(Resources.promptSelectPolylineRejectMsg);
            PromptEntityResult peResult = ed.GetEntity(peo);

            if (peResult.Status == PromptStatus.OK)
            {
                ret = peResult.ObjectId;
            }
        });
        return ret;
    }


    /// <summary>
    /// Only closure is checked here, and only for the Innerhalb and Kreuzend modes. A failed check
    /// shows a message and returns false.
    /// </summary>
    private static bool checkPolyline(ref Polyline selectedPolyline, bool closePolyline,
        PolylineHelper.PolylineSelectionMode selectionMode)
    {
        if (selectionMode.Equals(PolylineHelper.PolylineSelectionMode.Innerhalb) ||
            selectionMode.Equals(PolylineHelper.PolylineSelectionMode.Kreuzend))
        {
            if (selectedPolyline.Closed == false)
            {
                MessageBox.Show(Resources.CmdPolySelect_PolylinieClosedCheckMeldung);

                return false;
            }
        }


        return true;
    }

    static class PolylineHelper
    {
        public enum PolylineSelectionMode
        {
            Kreuzend,
            Innerhalb,
            Zaun,
            Null,
        }

        private const double Epsilon = 0.001;

        public static void ClosePolyline(ref Polyline line)
        {
            if (line.Closed)
                return;
            line.Closed = true;
        }

        /// <summary>
        /// Counts a polyline as self-intersecting when building a region from it fails or yields
        /// anything other than exactly one region.
        /// </summary>
        public static bool IsSelfIntersecting(ref Polyline line)
        {
            // Polylines with fewer than 4 vertices are always reported as not self-intersecting.
            if (line.NumberOfVertices < 4)
                return false;


            var wasClosed = line.Closed;
            // Region creation needs a closed curve, so the polyline is closed temporarily and
            // converted to a Polyline2d copy.
            line.Closed = true;
            var isCorrect = true;
            Polyline2d convertedDline = line.ConvertTo(false);
            DBObjectCollection collection = new DBObjectCollection();
            collection.Add(convertedDline);
            try
            {
                DBObjectCollection regs = Region.CreateFromCurves(collection);
                if (regs != null)
                {
                    // A simple outline produces exactly one region. A null result, any other
                    // count, or an exception counts as intersecting.
                    if (regs.Count == 1)
                    {
                        isCorrect = true;
                    }
                    else
                    {
                        isCorrect = false;
                    }
                    foreach (DBObject reg in regs)
                    {
                        reg.Dispose();
                    }
                }
                else
                {
                    isCorrect = false;
                }
            }
            catch (Exception)
            {
                isCorrect = false;
            }
            finally
            {
                convertedDline.Dispose();
            }

            // Restores the caller's Closed state. This is why Go opens the polyline for write.
            line.Closed = wasClosed;

            return !isCorrect;
        }
    }
}
