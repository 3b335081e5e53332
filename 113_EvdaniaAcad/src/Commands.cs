/*
 * Registers this module's command-line commands. gips_dividePolyline lets the user pick a polyline
 * and two points on it, hands them to PolylineHelper.DividePolyline, and adds the returned pieces
 * to model space. A second transaction may then erase the original. gips_Zoom0 and
 * gips_ZoomSelected queue zoom-window commands through SendStringToExecute, the latter sized to
 * the extents of the pick-first selection from DBTools.GetExtents. CheckPointOnPolyline is the
 * shared test that both picked points must pass before any division happens.
 */
using System;
using System.Runtime.InteropServices;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

using Evdania.Acad.Std;
using Evdania.Acad.Properties;

namespace Evdania.Acad
{
    /// <summary>
    /// Represents the main acad command class
    /// </summary>
    public class Commands
    {
        #region DLL imports
        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedCmd")]
        private static extern int acedCmd(IntPtr vlist);

        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedCmdS")]
        private static extern int acedCmdS(IntPtr vlist);
        #endregion

        /// <summary>
        /// A cancelled entity, start point or end point prompt ends the command without adding
        /// anything. The end point prompt rubber-bands from the start point, and the erase question
        /// is asked only after the pieces are committed.
        /// </summary>
        [CommandMethod("gips_dividePolyline", CommandFlags.Modal)]
        public void gips_dividePolyline()
        {
            // The prompt text comes from the resource strings, prefixed by a newline so it starts
            // on a fresh command line.
            PromptEntityResult result =
                    Application.DocumentManager.MdiActiveDocument.Editor.GetEntity("\n" + Properties.Resources.PolylinieZumTeilen);
            if (result.Status == PromptStatus.OK)
            {
                ObjectId oid = result.ObjectId;
                // The document lock covers both the dividing transaction and the later erase
                // transaction.
                using (Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    Transaction? trans =
                        Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();

                     Database db = Application.DocumentManager.MdiActiveDocument.Database;
                    // erfolgreich turns true only after the pieces are appended. abfrage turns
                    // true once gips7 XData is found, and then suppresses the erase question at
                    // the end, so a polyline carrying that data is never offered for deletion.
                    bool erfolgreich = false, abfrage = false;
                    using (trans)
                    {
                        // The cast yields null for any picked entity that is not a Polyline; then
                        // no further prompt follows and the untouched transaction is committed.
                        Polyline poly = trans.GetObject(oid, OpenMode.ForRead) as Polyline;

                        if (poly != null)
                        {
                            #region Fragen ob weitergemacht werden soll falls XData mit Einträgen existieren
                            // XData is null when the polyline carries no extended data, and then
                            // the check is skipped.
                            if (poly.XData != null)
                                foreach (TypedValue tv in poly.XData.AsArray())
                                {
                                    // Only registered-application entries are compared against the
                                    // four gips7 names. The question is asked once per matching
                                    // entry, so a polyline with two of these names is asked twice.
                                    if (tv.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                                    {
                                        string text = tv.Value.ToString();
                                        if (text == "gips7_e" || text == "gips7_obh" || text == "gips7_oba" || text == "gips7_t")
                                        {
                                            abfrage = true;
                                            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.XDataZuordnungVorhanden);
                                            PromptKeywordOptions opt = new PromptKeywordOptions("\n" + Properties.Resources.FrageVorgangAbbrechen);
                                            opt.Keywords.Add(Properties.Resources.Ja);
                                            opt.Keywords.Add(Properties.Resources.Nein);
                                            PromptResult endResult = Application.DocumentManager.MdiActiveDocument.Editor.GetKeywords(opt);
                                            if (endResult.Status == PromptStatus.OK)
                                            {
                                                // Only the answer Ja aborts; Nein or a cancelled
                                                // keyword prompt carries on with the division.
                                                if (endResult.StringResult == Properties.Resources.Ja)
                                                {
                                                    trans.Abort();
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                }
                            #endregion

                            PromptPointResult startPkt = Application.DocumentManager.MdiActiveDocument.Editor.GetPoint("\n" + Properties.Resources.Punkt1);
                            if (startPkt.Status == PromptStatus.OK)
                            {
                                // Nothing has been changed yet, so aborting discards nothing; the
                                // failure message is written by CheckPointOnPolyline.
                                if (!CheckPointOnPolyline(poly, startPkt))
                                {
                                    trans.Abort();
                                    return; 
                                }
                                PromptPointOptions endOptions = new PromptPointOptions("\n" + Properties.Resources.Punkt2);
                                // Using the start point as base point draws a rubber-band line
                                // from it while the second point is picked.
                                endOptions.BasePoint = startPkt.Value;
                                endOptions.UseBasePoint = true;
                                PromptPointResult endPkt = Application.DocumentManager.MdiActiveDocument.Editor.GetPoint(endOptions);

                                // A cancelled second prompt or a point off the polyline falls
                                // through to the commit without dividing.
                                if (endPkt.Status == PromptStatus.OK && CheckPointOnPolyline(poly, endPkt))
                                {
                                    DBObjectCollection? col = null;
                                    PolylineHelper ph = new PolylineHelper();
                                    // The pieces come back through col and are treated below as
                                    // new objects: each is appended and registered with the
                                    // transaction.
                                    ph.DividePolyline(poly, startPkt.Value, endPkt.Value, out col);

                                    // Only two or more pieces are added and count as success; with
                                    // zero or one piece the drawing stays as it was.
                                    if (col.Count > 1)
                                    {
                                        foreach (DBObject piece in col)
                                        {
                                            // Every piece goes into model space, whatever space
                                            // the original polyline lives in.
                                            BlockTable bt = (BlockTable)trans.GetObject(db.BlockTableId, OpenMode.ForRead);
                                            BlockTableRecord btr = (BlockTableRecord)
                                                trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

                                            btr.AppendEntity(piece as Entity);
                                            // After AddNewlyCreatedDBObject the transaction owns
                                            // the object and disposes it at commit.
                                            trans.AddNewlyCreatedDBObject(piece, true);
                                            if (piece != null && piece.ObjectId.IsNull)
                                                piece.Dispose();
                                        }
                                        erfolgreich = true;
                                    }
                                }
                            }
                        }
                        // This commit is also reached after a cancelled point prompt, a point off
                        // the polyline, a non-polyline pick or fewer than two pieces, and then
                        // leaves the drawing unchanged.
                        trans.Commit();
                    }
                    #region alte Polyline löschen fallsLöschabfrage (keine Xdata-Zuordnung)
                    // The erase question runs in a separate transaction after the pieces are
                    // committed, so answering Nein or cancelling still keeps the new pieces.
                    if (erfolgreich && !abfrage)
                    {
                        Transaction? trans2 =
                            Application.DocumentManager.MdiActiveDocument.TransactionManager.StartTransaction();
                        using (trans2)
                        {
                            PromptKeywordOptions opt = new PromptKeywordOptions("\n" + Properties.Resources.FragePolylinieLoeschen);
                            opt.Keywords.Add(Properties.Resources.Ja);
                            opt.Keywords.Add(Properties.Resources.Nein);
                            PromptResult endResult = Application.DocumentManager.MdiActiveDocument.Editor.GetKeywords(opt);
                            if (endResult.Status == PromptStatus.OK)
                            {
                                if (endResult.StringResult == Properties.Resources.Ja)
                                {
                                    // The polyline is reopened by its ObjectId for write because
                                    // the first transaction, and the objects opened through it,
                                    // are already closed.
                                    Polyline poly = trans2.GetObject(oid, OpenMode.ForWrite) as Polyline;
                                    poly.Erase();
                                }
                            }
                            trans2.Commit();
                        }
                    }
                    #endregion
                }
            }
        }

        [CommandMethod("gips_Zoom0", CommandFlags.Modal | CommandFlags.UsePickSet | CommandFlags.Redraw | CommandFlags.Interruptible)]
        public static void gips_Zoom0()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            // The zoom window corners are fixed at 0,0 and 0,1. The leading apostrophe runs Zoom
            // transparently, and SendStringToExecute queues the text for the command line instead
            // of running it inside this method.
            string cmd = String.Format("'_Zoom _Window 0,0 0,1 ");
            doc.SendStringToExecute(cmd, true, false, false);
        }

        [CommandMethod("gips_ZoomSelected", CommandFlags.Modal | CommandFlags.UsePickSet | CommandFlags.Redraw | CommandFlags.Interruptible)]
        public static void gips_ZoomSelectedMethod()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            try
            {
                // Uses only the pick-first selection that existed when the command started;
                // without one the command returns silently.
                PromptSelectionResult selectResult = ed.SelectImplied();
                if (selectResult.Status != PromptStatus.OK)
                    return;

                ObjectId[]? arr = selectResult.Value.GetObjectIds();
                if (arr.Length == 0)
                {
                    ed.WriteMessage("Select an entity to zoom");
                    return;
                }

                ObjectId objectId = arr[0];

                // GetExtents unions the bounds of all selected entities in its own transaction.
                Extents3d ext = DBTools.GetExtents(db, arr);

                // A single entity's extents are widened around its center. ClippingPrecision /
                // 20000 is 100000 / 20000 = 5, so points 5 units up-right and down-left of the
                // center are added, giving a window at least 10 by 10.
                if (arr.Length == 1)
                {
                    Point3d center = ext.MinPoint + (ext.MaxPoint.GetAsVector() - ext.MinPoint.GetAsVector()) * 0.5;

                    ext.AddPoint(new Point3d(center.X + (double)ClipperHelper.ClippingPrecision / 20000d, center.Y + (double)ClipperHelper.ClippingPrecision / 20000d, center.Z));
                    ext.AddPoint(new Point3d(center.X - (double)ClipperHelper.ClippingPrecision / 20000d, center.Y - (double)ClipperHelper.ClippingPrecision / 20000d, center.Z));
                }

                // The coordinates are formatted with HelperClass.nfiNetzplan as the format
                // provider, so the numbers in the command text follow its number format.
                string cmd = String.Format(HelperClass.nfiNetzplan, "'_Zoom _Window {0},{1} {2},{3} ", ext.MinPoint.X, ext.MinPoint.Y,
                     ext.MaxPoint.X, ext.MaxPoint.Y);
                doc.SendStringToExecute(cmd, true, false, false);
                // Re-sets the selection after queueing the zoom so the same entities stay
                // selected.
                ed.SetImpliedSelection(arr);

            }
            catch (System.Exception e)
            {
                // Any exception is reported on the command line instead of propagating into the
                // host.
                ed.WriteMessage(e.Message);
            }
        }

        #region private Methoden
        /// <summary>
        /// prüft ob Punkt auf Polylinie liegt
        /// </summary>
        /// <param name="poly"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        private static bool CheckPointOnPolyline(Polyline poly, PromptPointResult result)
        {
            bool istAufPolylinie = false;
            // Each segment index is tested with OnSegmentAt using only the X and Y of the picked
            // point and a tolerance of 0.0. The loop stops at the first segment that contains the
            // point.
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                if (poly.OnSegmentAt(i, new Point2d(result.Value.X, result.Value.Y), 0.0))
                {
                    istAufPolylinie = true;
                    break;
                }
            }
            // The failure message is written here, so callers do not print their own.
            if (!istAufPolylinie)
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                    "\n" + Properties.Resources.PunktIstNichtAufDerPolylinie);
            return istAufPolylinie;
        }
        #endregion
    }
}
