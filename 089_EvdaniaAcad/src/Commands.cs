/*
 * Registers the AutoCAD commands of the add-in. gips_dividePolyline takes a picked Polyline and
 * checks its XData for four marker strings. It asks for two points that CheckPointOnPolyline must
 * place on the polyline and passes them to PolylineHelper.DividePolyline. The resulting pieces are
 * appended to model space in one transaction, and a second transaction afterwards may erase the
 * source polyline. The two zoom commands fill a ResultBuffer with ZOOM Window arguments and send
 * it to the command line through acedCmdS or acedCmd, chosen by an AutoCAD version check.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Evdania.Acad.Std;
using Autodesk.AutoCAD.DatabaseServices.Filters;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Acad
{
    /// <summary> 
    /// Alle vom Nutzer aufrufbaren Kommandos.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Native command entry point in accore.dll. It receives the unmanaged pointer of a
        /// ResultBuffer whose text entries are the command name and its arguments. It is used only
        /// when the version check yields a value below 20.
        /// </summary>
        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedCmd")]
        static extern int acedCmd(IntPtr vlist);

        /// <summary>
        /// Counterpart of acedCmd that the zoom commands call when the detected version is 20 or
        /// higher. It takes the same ResultBuffer pointer.
        /// </summary>
        [DllImport("accore.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "acedCmdS")]
        static extern int acedCmdS(IntPtr vlist);

        /// <summary>
        /// Zeichnet auf eine selektierte Polylinie eine andere Polylinie zwischen zwei eingegeben Punkten auf dem Liniensegmenten
        /// der selektierten Polylinie.
        /// </summary>
        [CommandMethod("gips_dividePolyline")]
        public void gips_dividePolyline()
        {
            //Get the current document and database
            Document acDoc = Application.DocumentManager.MdiActiveDocument;

            // Request for objects to be selected in the drawing area
            // Select an entity, something that is on the shapefile polylines
            PromptEntityResult acSSPrompt = acDoc.Editor.GetEntity("\n" + Evdania.Acad.Properties.Resources.PolylinieZumTeilen);

            // Checks for the prompt status OK, objects were selected
            if (acSSPrompt.Status == PromptStatus.OK)
            {
                // The id is kept instead of the opened object so that the second transaction
                // further down can reopen the same polyline for writing and erase it.
                ObjectId polyId = acSSPrompt.ObjectId;
                // Lock the document
                using (DocumentLock acLckDoc = Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    // Start a transaction
                    Transaction acTrans = Application.DocumentManager.MdiActiveDocument.
                                          TransactionManager.StartTransaction();
                    // Open the Database of the drawing
                    Database acCurDb = Application.DocumentManager.MdiActiveDocument.Database;
                    // Becomes true only when DividePolyline returned more than one object and all
                    // of them were appended. Together with bHasXData it decides whether the erase
                    // question is asked after the first transaction has committed.
                    Boolean bCreateNewPolylines = false;
                    // Set when a marker string is found in the XData and the user did not cancel.
                    // It then suppresses the later offer to erase the source polyline.
                    Boolean bHasXData = false;
                    // The using block disposes the transaction. Every early return below calls
                    // Abort first, except after the second point check.
                    using (acTrans)
                    {
                        // Ck if it is a polyline
                        Polyline poly = acTrans.GetObject(polyId, OpenMode.ForRead) as Polyline;
                        // The as-cast gives null for anything that is not a Polyline. Such a pick
                        // skips all prompts, and the transaction commits without changes.
                        if (poly != null)
                        {
                            #region read the result buffer
                            if (poly.XData != null)
                            {
                                // Walks every XData entry of all registered applications. Only
                                // ASCII string entries are compared against the markers.
                                foreach (TypedValue xDataEntry in poly.XData.AsArray())
                                {
                                    if (xDataEntry.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                    {
                                        String stValue = xDataEntry.Value.ToString();
                                        // Each matching entry triggers its own prompt, so a
                                        // polyline with two markers asks twice. Answering Ja
                                        // aborts the whole command. Nein or an escaped prompt
                                        // continues the division with bHasXData left true.
                                        if (stValue == "gips7_e" || stValue == "gips7_obh" ||
                              stValue == "gips7_oba" || stValue == "gips7_t")
                                        {
                                            bHasXData = true;
                                            acDoc.Editor.WriteMessage(Evdania.Acad.Properties.Resources.XDataZuordnungVorhanden);
                                            PromptKeywordOptions keyOpts = new PromptKeywordOptions("\n" + Evdania.Acad.Properties.Resources.FrageVorgangAbbrechen);
                                            keyOpts.Keywords.Add(Evdania.Acad.Properties.Resources.Ja);
                                            keyOpts.Keywords.Add(Evdania.Acad.Properties.Resources.Nein);
                                            PromptResult kwRes = acDoc.Editor.GetKeywords(keyOpts);
                                            if (kwRes.Status == PromptStatus.OK)
                                                if (kwRes.StringResult == Evdania.Acad.Properties.Resources.Ja)
                                                {
                                                    acTrans.Abort();
                                                    return;
                                                }
                                        }
                                    }
                                }
                            }
                            #endregion
                            // The first point result is reused further down as the rubber-band
                            // base and as the first split point.
                            PromptPointResult pPtRes;
                            #region Ask for first point
                            // Ask for first point
                            pPtRes = acDoc.Editor.GetPoint("\n" + Evdania.Acad.Properties.Resources.Punkt1);
                            if (pPtRes.Status != PromptStatus.OK)
                            {
                                acTrans.Abort();
                                return;
                            }
                            // If it is on the polyline
                            if (!CheckPointOnPolyline(poly, pPtRes))
                            {
                                acTrans.Abort();
                                return;
                            }
                            #endregion
                            #region Ask for second point
                            // Ask for second point
                            PromptPointOptions pPtOpts = new PromptPointOptions("\n" + Evdania.Acad.Properties.Resources.Punkt2);
                            // Drawing a rubber band from the first point, so the second pick shows
                            // the stretch of polyline that will be cut out.
                            pPtOpts.BasePoint = pPtRes.Value;
                            pPtOpts.UseBasePoint = true;
                            PromptPointResult pPtRes2 = acDoc.Editor.GetPoint(pPtOpts);
                            if (pPtRes2.Status != PromptStatus.OK)
                            {
                                acTrans.Abort();
                                return;
                            }
                            // The second point must also pass the on-polyline test, otherwise no
                            // division happens.
                            if (!CheckPointOnPolyline(poly, pPtRes2))
                                return;
                            #endregion
                            DBObjectCollection resultPolylines = null;
                            // Divide the polyline
                            PolylineHelper polyLineHelper = new PolylineHelper();
                            // Both picked 3D points are passed unchanged. resultPolylines is
                            // filled through the out parameter, and the branch below treats a
                            // count of one or less as nothing divided.
                            polyLineHelper.DividePolyline(poly, pPtRes.Value, pPtRes2.Value, out resultPolylines);
                            if (resultPolylines.Count > 1)
                            {
                                foreach (DBObject resultPolyline in resultPolylines)
                                {
                                    // Opening the same block table and model space inside one
                                    // transaction returns the already opened objects, so repeating
                                    // this per result does not open them twice.
                                    BlockTable curBlockTab = (BlockTable)acTrans.GetObject(acCurDb.BlockTableId, OpenMode.ForRead);
                                    BlockTableRecord curBlockTabRec = (BlockTableRecord)acTrans.GetObject(curBlockTab[BlockTableRecord.ModelSpace],
                                                                                                          OpenMode.ForWrite);
                                    // append to model space
                                    curBlockTabRec.AppendEntity(resultPolyline as Entity);
                                    // Registers each appended entity with the transaction so that
                                    // it is written by Commit and closed with it.
                                    acTrans.AddNewlyCreatedDBObject(resultPolyline, true);
                                    // An object that ended up without an ObjectId is not owned by
                                    // the database and is disposed here.
                                    if (resultPolyline != null && resultPolyline.ObjectId.IsNull)
                                        resultPolyline.Dispose();
                                }
                                bCreateNewPolylines = true;
                            }
                        }
                        // Save the new objects to the database
                        acTrans.Commit();
                    }
                    // Runs only after the first transaction has committed, so the new polylines
                    // stay in the drawing whatever the user answers here.
                    if (bCreateNewPolylines && !bHasXData)
                    {
                        Transaction acTrans2 = Application.DocumentManager.MdiActiveDocument.
                                              TransactionManager.StartTransaction();
                        using (acTrans2)
                        {
                            PromptKeywordOptions keyOpts = new PromptKeywordOptions("\n" + Evdania.Acad.Properties.Resources.FragePolylinieLoeschen);
                            keyOpts.Keywords.Add(Evdania.Acad.Properties.Resources.Ja);
                            keyOpts.Keywords.Add(Evdania.Acad.Properties.Resources.Nein);
                            PromptResult kwRes = acDoc.Editor.GetKeywords(keyOpts);
                            if (kwRes.Status == PromptStatus.OK)
                                if (kwRes.StringResult == Evdania.Acad.Properties.Resources.Ja)
                                {
                                    // Reopens the source polyline by the saved id, this time for
                                    // writing, in the new transaction.
                                    Polyline poly = acTrans2.GetObject(polyId, OpenMode.ForWrite) as Polyline;
                                    poly.Erase();
                                }
                            // Committed in both branches. With Nein or an escaped prompt nothing
                            // was changed.
                            acTrans2.Commit();
                        }
                    }
                } // Unlock the document
            }
        }

        /// <summary>
        /// Befehl der eine selektierte Zeichnung in den Maximalbereich des Ansichtsfensters bringt.
        /// </summary>
        [CommandMethod("gips_Zoom0", CommandFlags.UsePickSet | CommandFlags.Redraw | CommandFlags.Interruptible)]
        public static void gips_Zoom0()
        {
            // The editor is fetched outside both try blocks so that both catch handlers can report
            // to the command line.
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            try
            {
                // build command arguments for Command function
                ResultBuffer param = new ResultBuffer();
                // The underscore selects the English command name and the dot the built-in ZOOM.
                // These are followed by the Window option and its two corner points as text.
                param.Add(new TypedValue((int)LispDataType.Text, "_.Zoom"));
                param.Add(new TypedValue((int)LispDataType.Text, "_Window"));
                param.Add(new TypedValue((int)LispDataType.Text, "0,0"));
                param.Add(new TypedValue((int)LispDataType.Text, "0,1"));
                try
                {
                    #region Check for AutoCAD version
                    // ACADVER is read as a string, and only its first two characters are parsed as
                    // the version number.
                    String vers = ((Object)Application.GetSystemVariable("ACADVER")).ToString();
                    Int32 ver = 20;
                    // On failure TryParse overwrites ver with 0, so the preset 20 is lost and
                    // acedCmd is chosen. For example, a value starting with "19" gives 19 and also
                    // selects acedCmd. A string shorter than two characters makes Substring throw,
                    // which the inner catch reports.
                    if (!Int32.TryParse(vers.Substring(0, 2), out ver))
                        ed.WriteMessage("gips_zoom0: Error reading ACADVER.");
                    if (!String.IsNullOrWhiteSpace(vers) &&
                            ver >= 20)
                    {
                        // acedCmdS is chosen when the parsed version is 20 or higher.
                        acedCmdS(param.UnmanagedObject);
                    }
                    else
                        acedCmd(param.UnmanagedObject);
                    #endregion
                }
                catch (System.Exception ex)
                {
                    // A failure while reading the version or sending the command is written to the
                    // command line, and the command ends.
                    ed.WriteMessage(ex.Message);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                // Error, output to command window and cancel
                ed.WriteMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Befehl der die Zeichnung auf die geraden selektierte Zeichnungsteile bringt.
        /// </summary>
        [CommandMethod("gips_ZoomSelected",
          CommandFlags.UsePickSet |
          CommandFlags.Redraw |
          CommandFlags.Interruptible)]
        public static void gips_ZoomSelectedMethod()
        {
            // Get the current document and database, and start a transaction
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.
                Core.Application.DocumentManager.MdiActiveDocument;
            // Passed to DBTools.GetExtents, which opens the selected entities in its own
            // transaction.
            Database acCurDb = acDoc.Database;
            // Editor object to get pick set, etc
            Editor ed = acDoc.Editor;
            try
            {
                // Reads the pick set that existed before the command started, which the UsePickSet
                // flag keeps available. Without a pick set the status is not OK and the command
                // returns silently.
                PromptSelectionResult pSetRes = ed.SelectImplied();

                // exit if the pickset is not good
                if (pSetRes.Status != PromptStatus.OK)
                {
                    return;
                }
                ObjectId[] oids = pSetRes.Value.GetObjectIds();
                if (oids.Length < 1)
                {
                    ed.WriteMessage("Select an entity to zoom");
                    return;
                }
                // Get the extents of all the selected entities
                ObjectId oid = oids[0];
                // The combined bounds of all selected entities form the zoom window. Entities
                // without bounds are skipped inside GetExtents.
                Extents3d ext = DBTools.GetExtents(acCurDb, oids);
                // With a single entity, the window is widened to at least 10 by 10 units around
                // the entity's centre. For example, an entity whose bounds collapse to the point
                // (100,100) gets a window from (95,95) to (105,105).
                if (oids.Length == 1)
                {
                    // Zooming in too close could cause problems
                    Point3d pCenter = ext.MinPoint +
                                (ext.MaxPoint.GetAsVector() -
                                 ext.MinPoint.GetAsVector()) * 0.5;
                    ext.AddPoint(new Point3d(pCenter.X + 5.0, pCenter.Y + 5.0, pCenter.Z));
                    ext.AddPoint(new Point3d(pCenter.X - 5.0, pCenter.Y - 5.0, pCenter.Z));
                }
                // build command arguments for Command function
                ResultBuffer param = new ResultBuffer();
                // The window corners are formatted with HelperClass.nfiNetzplan, so the number
                // text does not depend on the culture the coordinates would otherwise be formatted
                // with.
                param.Add(new TypedValue((int)LispDataType.Text, "_.Zoom"));
                param.Add(new TypedValue((int)LispDataType.Text, "_Window"));
                param.Add(new TypedValue((int)LispDataType.Text,
                      String.Format(HelperClass.nfiNetzplan, "{0},{1}", ext.MinPoint.X, ext.MinPoint.Y)));
                param.Add(new TypedValue((int)LispDataType.Text,
                      String.Format(HelperClass.nfiNetzplan, "{0},{1}", ext.MaxPoint.X, ext.MaxPoint.Y)));
                // ZOOM WINDOW
                try
                {
                    // This check uses the managed Application.Version instead of ACADVER. Any
                    // exception from the native call is swallowed, so the selection below is still
                    // restored.
                    if (Autodesk.AutoCAD.ApplicationServices.Core.
                        Application.Version.Major >= 20)
                        acedCmdS(param.UnmanagedObject);
                    else
                        acedCmd(param.UnmanagedObject);
                }
                catch (System.Exception)
                {
                }
                // re-select selection set        
                ed.SetImpliedSelection(oids);
            }
            catch (System.Exception ex)
            {
                // Error, output to command window and cancel
                ed.WriteMessage(ex.Message);
                return;
            }
        }

        /// <summary>
        /// Returns true when the picked point lies on any segment of the polyline, and otherwise
        /// writes a message and returns false. The point's Z is dropped to build the 2D test point.
        /// The tolerance of 0.0 allows no slack, so a free click beside the line fails the test.
        /// For example, with 4 vertices the indices 0 to 3 are tested and the loop stops at the
        /// first hit.
        /// </summary>
        private static Boolean CheckPointOnPolyline(Polyline poly,
                                             PromptPointResult result)
        {
            Boolean bpInPolyline = false;
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                if (poly.OnSegmentAt(i, new Point2d(result.Value.X, result.Value.Y), 0.0))
                {
                    bpInPolyline = true;
                    break;
                }
            }
            if (!bpInPolyline)
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + Evdania.Acad.Properties.Resources.PunktIstNichtAufDerPolylinie);
            return bpInPolyline;
        }

    }
}
