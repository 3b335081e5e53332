/*
 * Watches editor, command and database events of the drawing bound to a GipsMap, and turns grip
 * stretches, erasures and layer edits into project actions or data updates. SetMap binds the map
 * and its document and subscribes all handlers, and DisconnectMap releases them again. For grip
 * stretches, the command callbacks switch dragStatus, the point monitor remembers the dragged
 * shaft or text, and after the drag DraggingEnded builds a move action that a modal dialog
 * confirms or cancels. For ERASE, erase events add remove actions to a batch, and the user is
 * asked about it when the command ends. Database handlers are unhooked while an action runs, so
 * the action's own changes are not fed back into this class.
 */
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Bricscad.Runtime;

using Gips.Interface;

using Evdania.Acad;
using Evdania.Acad.Std;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.Gips.Properties;

using Teigha.DatabaseServices;
using Teigha.Geometry;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static Teigha.Runtime.Exception;

namespace Evdania.Gips
{
    /// <summary>
    /// Single shared reactor that holds the current map, its document and at most one pending
    /// action between events.
    /// </summary>
    public class GipsDrawingReactor
    {
        /// <summary>
        /// Map whose project data and selection every handler reads; null after DisconnectMap.
        /// </summary>
        GipsMap gipsMap;
        /// <summary>
        /// Document whose editor, command and database events are subscribed; it must stay the same
        /// object between connecting and disconnecting, or the handlers are removed from the wrong
        /// document.
        /// </summary>
        Document activeDocument;
        /// <summary>
        /// Id of the last modified object other than a viewport table record; the -LAYER and
        /// GRIP_STRETCH branches of callback_CommandEnded read it to learn what the command
        /// changed.
        /// </summary>
        ObjectId lastChangeDbObjectId = ObjectId.Null;
        /// <summary>
        /// Three-state drag tracking: true while a GRIP_STRETCH command runs, false after it ended,
        /// and null once the dragged object has been handled, which stops both point monitors from
        /// acting again until the next GRIP_STRETCH.
        /// </summary>
        bool? dragStatus = false;

        /// <summary>
        /// Pending action that waits for the user's decision; a batch action here also collects
        /// removals from erase events.
        /// </summary>
        GipsAction nextAction;
        DocumentCollection docCollection;
        /// <summary>
        /// Backing field of Instance, created on first access.
        /// </summary>
        static GipsDrawingReactor _instance;

        KnotenDO schacht2Drag;     //für den Fall, dass Polylinie Schacht oder Text verschoben wird
        /// <summary>
        /// Grip position of a dragged text with GIPS text data; null when a shaft or nothing is
        /// being dragged.
        /// </summary>
        Point2d? ptText2Drag;

        /// <summary>
        /// Global name of the most recently ended command; the point monitors act only when it is
        /// GRIP_STRETCH.
        /// </summary>
        string lastCommand;

        /// <summary>
        /// Open confirmation dialog, or null; a non-null value blocks DraggingEnded from opening a
        /// second one.
        /// </summary>
        FrmAction frmQuestion;

        public static GipsDrawingReactor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GipsDrawingReactor();
                }

                return _instance;
            }
        }

        /// <summary>
        /// A null map is ignored. The first RegisterEventhandlers call still sees the old document
        /// and map, so it unsubscribes from them before the fields are replaced, and the second
        /// call subscribes to the new document.
        /// </summary>
        public void SetMap(GipsMap gipsMap)
        {
            if (gipsMap != null)
            {
                RegisterEventhandlers(false);
                this.gipsMap = gipsMap;
                activeDocument = this.gipsMap.GetDocument();
                docCollection = Bricscad.ApplicationServices.Application.DocumentManager;

                RegisterEventhandlers(true);
            }
        }

        /// <summary>
        /// meldet die Eventhandler der Karte für diese Klasse ab
        /// nur wenn die Zeichnung geschlossen wird
        /// </summary>
        public void DisconnectMap(GipsMap gipsMap)
        {
            // Does nothing unless the given map is the bound one and its document is still the
            // active document; a mismatch is only logged and the handlers stay attached.
            if (this.gipsMap == null)
                return;

            if (gipsMap != null)
            {
                if (gipsMap == this.gipsMap)
                {
                    if (activeDocument == this.gipsMap.GetDocument())
                    {
                        this.RegisterEventhandlers(false);

                        this.gipsMap = null;
                        this.activeDocument = null;
                        nextAction = null;
                        docCollection = null;
                    }
                    else
                        GipsAction.LogError("GipsDrawingReactor.DisconnectMap", "Aktives Dokument ist falsch gesetzt");
                }
                else
                    GipsAction.LogError("GipsDrawingReactor.DisconnectMap", "Aufruf mit falscher Zeichnung");
            }
        }

        #region RegisterEventhandlers
        /// <summary>
        /// Without a bound document nothing is registered, so SetMap must set activeDocument first;
        /// the document collection handlers are not part of this group.
        /// </summary>
        private void RegisterEventhandlers(bool connect)
        {
            if (activeDocument != null)
            {
                RegisterEditorEventhandlers(connect);
                RegisterDocumentEventhandlers(connect);
                RegisterDatabaseEventhandlers(connect);
            }
        }
        
        /// <summary>
        /// Which point monitor handler is attached depends on the host's major version; removal
        /// uses the same version test, so the handler that was attached is the one that is removed.
        /// </summary>
        private void RegisterEditorEventhandlers(bool connect)
        {
            if (connect)
            {
                // Delegates compare equal by target and method, so a freshly created delegate on
                // the minus side removes the one added here.
                if (Versions.GetAcadVersionMajor() > 21)
                {
                    activeDocument.Editor.PointMonitor += new PointMonitorEventHandler(Editor_PointMonitor);
                }
                else
                {
                    activeDocument.Editor.PointMonitor += new PointMonitorEventHandler(Editor_PointMonitor_V19);
                }
            }
            else
            {
                if (Versions.GetAcadVersionMajor() > 21)
                {
                    activeDocument.Editor.PointMonitor -= new PointMonitorEventHandler(Editor_PointMonitor);
                }
                else
                {
                    activeDocument.Editor.PointMonitor -= new PointMonitorEventHandler(Editor_PointMonitor_V19);
                }
            }
        }

        private void Editor_PointMonitorX(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.GetPickedEntities().Length == 0)
            {
                e.AppendToolTipText("");
            }
            else
            {
                FullSubentityPath entityPath = e.Context.GetPickedEntities()[0];
                ObjectId entityIdent = entityPath.GetObjectIds()[0];
                Gips7Classes? objektTyp;
                string objektKey;
                int? dbId;
                if (gipsMap.ObjektInfo(entityIdent, out objektTyp, out objektKey, out dbId))
                {
                    string tipString = "";
                    if (objektTyp.HasValue)
                        tipString = "  " + GipsProject.ObjektTypDisplayName(objektTyp.Value) + " " + objektKey + "  ";

                    e.AppendToolTipText(tipString);
                }
            }
        }
        /// <summary>
        /// Point monitor for major versions up to 21, where the gripped object is taken during the
        /// drag and the move is evaluated on the first mouse event after GRIP_STRETCH ended.
        /// </summary>
        private void Editor_PointMonitor_V19(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.Document == null)
            {
                return;
            }

            // After GRIP_STRETCH ended (dragStatus false), the start position of the remembered
            // shaft or text is compared with the last cursor point to get the drag offset.
            if (lastCommand == "GRIP_STRETCH" && dragStatus == false)
            {
                if (!e.Context.Document.Editor.IsDragging)
                {
                    // Point3d.Origin serves as the "no position" marker here, so a shaft or text
                    // exactly at the origin is treated as nothing remembered.
                    Point3d ptSchachtText = Point3d.Origin;
                    if (schacht2Drag != null)
                        ptSchachtText = new Point3d(schacht2Drag.XKoordinate.Value, schacht2Drag.YKoordinate.Value, 0);
                    else if (ptText2Drag.HasValue)
                        ptSchachtText = new Point3d(ptText2Drag.Value.X, ptText2Drag.Value.Y, 0);

                    if (ptSchachtText != Point3d.Origin)
                    {
                        Point3d ptLast = e.Context.LastPoint;
                        // Offset from the old to the new position, for example from start (10,5)
                        // to last point (13,9) it is (3,4); DraggingEnded subtracts it again to
                        // find the object at (10,5).
                        Vector3d offsetVector = new Vector3d(ptLast.X - ptSchachtText.X, ptLast.Y - ptSchachtText.Y, 0);

                        DraggingEnded(ptLast, offsetVector);

                        schacht2Drag = null;
                        ptText2Drag = null;
                        lastCommand = null;
                    }
                }
                else
                    dragStatus = null;
            }

            if (!e.Context.Document.Editor.IsDragging)
                return;

            // While GRIP_STRETCH runs, the first picked shaft circle or text with GIPS data is
            // remembered; other entity types leave dragStatus true, so later events keep looking.
            if (dragStatus == true)
            {

                if (e.Context.GetPickedEntities().Length == 0)
                {
                    return;
                }

                FullSubentityPath entityPath = e.Context.GetPickedEntities()[0];
                if (entityPath.GetObjectIds().Length == 0)
                    return;

                ObjectId entityIdent = entityPath.GetObjectIds()[0];
                Point3d ptWcs = Point3d.Origin;

                using (Transaction trans = e.Context.Document.TransactionManager.StartTransaction())
                {
                    Entity dbObj = trans.GetObject(entityIdent, OpenMode.ForRead, false) as Entity;
                    if (dbObj is Circle)
                    {
                        // Circles are shafts; the project node is found through the entity's
                        // database handle.
                        schacht2Drag = gipsMap.Projekt.Daten.GetObjectByHandle<KnotenDO>(entityIdent.Handle.Value);
                        ptText2Drag = null;
                        dragStatus = null;
                    }
                    else
                    {
                        if (dbObj is DBText || dbObj is MText)
                        {
                            TextZusatz tz;
                            GipsXData xd = new GipsXData();
                            // Only texts that carry GIPS text data get a grip point; other texts
                            // still end tracking through dragStatus = null.
                            if (xd.ReadTextXD(dbObj, out tz))
                                ptWcs = e.Context.GrippedPoint;

                            dragStatus = null;
                        }

                        if (ptWcs != Point3d.Origin)
                        {
                            ptText2Drag = new Point2d(ptWcs.X, ptWcs.Y);

                            schacht2Drag = null;
                            dragStatus = null;
                        }
                    }

                    trans.Commit();
                }
            }

        }

        /// <summary>
        /// Point monitor for major versions above 21: after GRIP_STRETCH ended, hovering over
        /// exactly one shaft circle or GIPS text starts DraggingEnded at its grip point with a zero
        /// offset.
        /// </summary>
        private void Editor_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.Document == null) return;

            if (dragStatus == false && lastCommand == "GRIP_STRETCH" && e.Context.GetPickedEntities().Length == 1)
            {
                FullSubentityPath entityPath = e.Context.GetPickedEntities()[0];
                if (entityPath.GetObjectIds().Length == 0)
                    return;

                ObjectId entityIdent = entityPath.GetObjectIds()[0];
                Point3d ptWcs = Point3d.Origin;

                using (Transaction trans = e.Context.Document.TransactionManager.StartTransaction())
                {
                    Entity dbObj = trans.GetObject(entityIdent, OpenMode.ForRead, false) as Entity;
                    if (dbObj is Circle)
                    {
                        schacht2Drag = gipsMap.Projekt.Daten.GetObjectByHandle<KnotenDO>(entityIdent.Handle.Value);
                        ptWcs = e.Context.GrippedPoint;
                        // Setting null here makes this branch run only once per GRIP_STRETCH,
                        // because callback_CommandEnded sets false again only when the next
                        // stretch ends.
                        dragStatus = null;
                    }
                    else if (dbObj is DBText || dbObj is MText)
                    {
                        TextZusatz tz;
                        GipsXData xd = new GipsXData();
                        if (xd.ReadTextXD(dbObj, out tz))
                            ptWcs = e.Context.GrippedPoint;

                        dragStatus = null;
                    }

                    if (ptWcs != Point3d.Origin)
                        DraggingEnded(ptWcs, new Vector3d());

                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Turns the end of a drag into a pending move action and asks the user about it; no new
        /// action is built while a dialog is already open.
        /// </summary>
        private void DraggingEnded(Point3d pickPoint, Vector3d offset)
        {
            if (isDialogOpen())
            {
                return;
            }

            try
            {
                // Shifts the pick point back by the drag offset, so the lookup hits the object
                // where it was before the drag; with a zero offset the pick point is used as is.
                Point3d point = pickPoint - offset;

                using (Transaction trans = activeDocument.Database.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // The object is chosen from the current selection near the point, not from
                        // the object under the cursor.
                        DBObject dbOb = GetSelectedDBObjectAtPoint(point, trans);
                        if (dbOb != null)
                        {
                            if (dbOb is Circle)
                            {
                                nextAction = MoveSchachtAction.CreateAction(gipsMap, dbOb, offset, pickPoint);
                            }
                            else if (dbOb is DBText || dbOb is MText)
                            {
                                nextAction = MoveTextAction.CreateAction(gipsMap, dbOb as Entity, offset, pickPoint);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Message("Exception in DraggingEnded (inner)");
                        Log.Message(ex);
                    }
                    finally
                    {
                        // Committed in finally so the read transaction is closed even when
                        // building the action throws.
                        trans.Commit();
                    }

                    try
                    {
                        // The dialog is shown after the commit, but still inside the outer using
                        // block.
                        if (nextAction != null)
                            OpenDialog();
                    }
                    catch (Exception ex)
                    {
                        Log.Message("Exception in DraggingEnded (inner 2)");
                        Log.Message(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Message("Exception in DraggingEnded");
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Reading Database on a document that is no longer usable can throw; when connecting this
        /// is logged and shown to the user, when disconnecting it is ignored, and in both cases no
        /// handler is changed.
        /// </summary>
        private void RegisterDatabaseEventhandlers(bool connect)
        {
            try
            {
                if (activeDocument.Database == null)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                if (connect)
                {
                    Log.Message(ex);
                    Log.Message("bei Objekt: " + activeDocument.Name);
                    MessageBox.Show(Resources.ExceptionAufgetreten);
                }
                return;
            }

            if (connect)
            {
                // The area manager's handlers are attached only when the project has one, and it
                // receives modify events before this class's own handler.
                if (gipsMap?.Projekt?.FlaechenManager != null)
                {
                    activeDocument.Database.ObjectOpenedForModify += new ObjectEventHandler(gipsMap.Projekt.FlaechenManager.callback_ObjectOpenedForModify);
                    activeDocument.Database.ObjectModified += new ObjectEventHandler(gipsMap.Projekt.FlaechenManager.callback_ObjectChangedEventHandler);
                }

                activeDocument.Database.ObjectModified += new ObjectEventHandler(callback_ObjectChangedEventHandler);
                activeDocument.Database.ObjectErased += new ObjectErasedEventHandler(callback_ObjectErasedEventHandler);
            }
            else
            {
                if (gipsMap?.Projekt?.FlaechenManager != null)
                {
                    activeDocument.Database.ObjectOpenedForModify -= new ObjectEventHandler(gipsMap.Projekt.FlaechenManager.callback_ObjectOpenedForModify);
                    activeDocument.Database.ObjectModified -= new ObjectEventHandler(gipsMap.Projekt.FlaechenManager.callback_ObjectChangedEventHandler);
                }

                activeDocument.Database.ObjectModified -= new ObjectEventHandler(callback_ObjectChangedEventHandler);
                activeDocument.Database.ObjectErased -= new ObjectErasedEventHandler(callback_ObjectErasedEventHandler);
            }
        }

        /// <summary>
        /// Viewport table records are skipped so that view changes do not replace the recorded id
        /// of the object the command edited.
        /// </summary>
        private void callback_ObjectChangedEventHandler(object sender, ObjectEventArgs e)
        {
            if (!(e.DBObject is ViewportTableRecord))
            {

                lastChangeDbObjectId = e.DBObject.Id;
                string logStr = string.Format("DBObject: {0}{1}", e.DBObject.ObjectId.ToString(), e.DBObject.ToString());
            }
        }

        /// <summary>
        /// Only a real erase (Erased true, not an undo of one) during a pending batch action adds a
        /// removal; texts get a text removal, other entities an entity removal, and non-entities
        /// are only traced.
        /// </summary>
        private void callback_ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e)
        {
            string logStr = string.Format("DBObject: {0}, Erased: {1}", e.DBObject.ObjectId.ToString(), e.Erased.ToString());
            OutputHelper.TraceInfo("callback_ObjectErasedEventHandler", logStr);

            if (e.Erased)
            {
                if (nextAction != null)
                {
                    if (nextAction is GipsBatchAction)
                    {
                        GipsAction tmpAction = null;
                        if (e.DBObject is DBText || e.DBObject is MText)
                            tmpAction = RemoveTextAction.CreateAction(gipsMap, e.DBObject as Entity);
                        else if (e.DBObject is Entity)
                            tmpAction = RemoveEntityAction.CreateAction(gipsMap, e.DBObject as Entity);
                        else
                        {
                            string str = string.Format("Objekt {0} vom Typ {1} wurde ohne GIPS-Handling gelöscht.", e.DBObject.Id, e.DBObject.GetType().ToString());
                            OutputHelper.TraceInfo("callback_ObjectErasedEventHandler", str);

                        }

                        if (tmpAction != null)
                            (nextAction as GipsBatchAction).AddAction(tmpAction);
                    }

                }
            }
        }

        private void RegisterDocumentCollectionEventhandlers(bool connect)
        {
            if (connect)
            {
                docCollection.DocumentLockModeChanged += new DocumentLockModeChangedEventHandler(callback_DocumentLockModeChangedEventHandler);
                docCollection.DocumentLockModeWillChange += new DocumentLockModeWillChangeEventHandler(callback_DocumentLockModeWillChangeEventHandler);
                docCollection.DocumentLockModeChangeVetoed += new DocumentLockModeChangeVetoedEventHandler(callback_DocumentLockModeChangeVetoed);
            }
            else
            {
                docCollection.DocumentLockModeChanged -= new DocumentLockModeChangedEventHandler(callback_DocumentLockModeChangedEventHandler);
                docCollection.DocumentLockModeWillChange -= new DocumentLockModeWillChangeEventHandler(callback_DocumentLockModeWillChangeEventHandler);
                docCollection.DocumentLockModeChangeVetoed -= new DocumentLockModeChangeVetoedEventHandler(callback_DocumentLockModeChangeVetoed);
            }
        }

        private void callback_DocumentLockModeChangeVetoed(object sender, DocumentLockModeChangeVetoedEventArgs e)
        {
            string logStr = string.Format("document: {0}, globalname: {1}", e.Document.Name, e.GlobalCommandName);
            OutputHelper.TraceInfo("callback_DocumentLockModeChangeVetoed", logStr);
        }

        private void callback_DocumentLockModeWillChangeEventHandler(object sender, DocumentLockModeWillChangeEventArgs e)
        {
            string logStr = string.Format("CurrentMode: {0}, Document: {1}, Command: {2}, Locked: {3}",
                                    e.CurrentMode.ToString(), (e.Document == activeDocument).ToString(), e.GlobalCommandName, IsDocumentLocked(e.Document).ToString());

            OutputHelper.TraceInfo("callback_DocumentLockModeChangedEventHandler", logStr);
        }

        private void callback_DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e)
        {
            string logStr = string.Format("CurrentMode: {0}, Document: {1}, Command: {2}, Locked: {3}",
                                            e.CurrentMode.ToString(), (e.Document == activeDocument).ToString(), e.GlobalCommandName, IsDocumentLocked(e.Document).ToString());

            OutputHelper.TraceInfo("callback_DocumentLockModeChangedEventHandler", logStr);
        }

        private void RegisterDocumentEventhandlers(bool connect)
        {
            if (connect)
            {
                activeDocument.CommandWillStart += new CommandEventHandler(callback_CommandWillStart);
                activeDocument.CommandCancelled += new CommandEventHandler(callback_CommandCancelled);
                activeDocument.CommandFailed += new CommandEventHandler(callback_CommandFailed);
                activeDocument.CommandEnded += new CommandEventHandler(callback_CommandEnded);
            }
            else
            {
                activeDocument.CommandWillStart -= new CommandEventHandler(callback_CommandWillStart);
                activeDocument.CommandCancelled -= new CommandEventHandler(callback_CommandCancelled);
                activeDocument.CommandFailed -= new CommandEventHandler(callback_CommandFailed);
                activeDocument.CommandEnded -= new CommandEventHandler(callback_CommandEnded);
            }

        }
        #endregion


        /// <summary>
        /// GRIP_STRETCH switches drag tracking on; ERASE prepares a batch action that
        /// callback_ObjectErasedEventHandler fills while the command runs.
        /// </summary>
        private void callback_CommandWillStart(object o, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "GRIP_STRETCH")
                dragStatus = true;

            string logStr = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, IsDocumentLocked().ToString());

            OutputHelper.TraceInfo("callback_CommandWillStart", logStr);

            if (e.GlobalCommandName == "ERASE")
            {
                // A text-only selection gets a text batch, any other selection an entity batch; a
                // pending action is never replaced.
                if (gipsMap.AlleAusgewaehltenObjekteVomTyp<DBText>())
                {
                    if (nextAction == null)
                    {
                        nextAction = new RemoveTextsBatchAction(gipsMap);
                    }
                }
                else
                {
                    if (nextAction == null)
                    {
                        nextAction = new RemoveEntitiesBatchAction(gipsMap);
                    }
                }
            }
        }


        private void callback_ImpliedSelectionChanged(object sender, EventArgs e)
        {
            OutputHelper.TraceInfo("callback_ImpliedSelectionChanged", " Objects");
        }

        /// <summary>
        /// lastCommand is set before any branch, so the point monitors see GRIP_STRETCH from the
        /// next mouse event on.
        /// </summary>
        private void callback_CommandEnded(object o, CommandEventArgs e)
        {
            lastCommand = e.GlobalCommandName;
            if (e.GlobalCommandName == "GRIP_STRETCH")
                dragStatus = false;

            string logStr = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, IsDocumentLocked().ToString());

            using (Transaction trans = activeDocument.TransactionManager.StartTransaction())
            {
                if (e.GlobalCommandName == "ERASE")
                {
                    if (nextAction != null)
                    {
                        // An ERASE batch that cannot be executed, for example one with no
                        // collected removals, is discarded without asking the user.
                        if (nextAction.CanExecute())
                            OpenDialog();
                        else
                            nextAction = null;
                    }

                }
                else if (e.GlobalCommandName == "-LAYER")
                {
                    // Takes the last modified object and keeps it only if it is a layer table
                    // record still in the database; other objects give null and nothing is synced.
                    LayerTableRecord ltr = (lastChangeDbObjectId.IsNull || lastChangeDbObjectId.IsErased) ? null : trans.GetObject(lastChangeDbObjectId, OpenMode.ForRead) as LayerTableRecord;
                    if (ltr != null)
                    {
                        try
                        {
                            // Project layers are matched by layer name, and only the first match
                            // takes over the layer's properties.
                            IEnumerable<GipsLayerDO> dos = gipsMap.Projekt.Daten.GetEnumByName<GipsLayerDO>(ltr.Name);

                            if (dos != null && dos.Any())
                            {
                                Layer.GetPropertiesFromLayer(gipsMap.AcadDatabase, dos.First());
                                docCollection.MdiActiveDocument.Editor.WriteMessage("\n" + Resources.LayerkonfigurationAktualisiert, ltr.Name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Message("Exception in GipsDrawingReactor.callback_CommandEnded -LAYER");
                            Log.Message(ex);
                        }
                    }
                }
                else if (e.GlobalCommandName == "GRIP_STRETCH")
                {
                    // The object changed last by the stretch decides the update: a 2D polyline
                    // with a GIPS id updates the size and geometry of its area type, and a 3D
                    // polyline updates an edge.
                    DBObject dbObject = trans.GetObject(lastChangeDbObjectId, OpenMode.ForRead);

                    GipsXData xdhg = new GipsXData();
                    Entity en = dbObject as Entity;
                    if (en != null)
                        xdhg.ReadEntityXD(en);

                    Polyline p = dbObject as Polyline;
                    if (p != null)
                    {
                        if (xdhg.Id > 0)
                        {
                            // The object class stored in the XData picks the manager; polylines of
                            // other classes are not updated.
                            if (xdhg.Objektklasse == (int)Gips7Classes.EinzugsgebieteGIPS)
                                gipsMap.Projekt.EinzugsflaechenManager.UpdateGroesseUndGeometry(p, xdhg.Id);
                            else if (xdhg.Objektklasse == (int)Gips7Classes.FlaechenGIPS)
                                gipsMap.Projekt.FlaechenManager.UpdateGroesseUndGeometry(p, xdhg.Id);
                            else if (xdhg.Objektklasse == (int)Gips7Classes.FlurstueckeGIPS)
                                new FlurstueckManager(gipsMap.Projekt).UpdateGroesseUndGeometry(p, xdhg.Id);
                        }
                    }
                    else if (dbObject is Polyline3d)
                    {
                        // An id that is not an edge gives null here and the 3D polyline is left
                        // alone.
                        KanteDO kante = gipsMap.Projekt.Daten.GetById(xdhg.Id) as KanteDO;
                        if (kante != null)
                        {
                            if (MessageBox.Show(GipsProject.ObjektName(kante) + ": " + Resources.FrageGeometrieAktualisieren, "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // The edge geometry is rebuilt as a 2D polyline from the vertices'
                                // X and Y, in vertex order and with zero bulge and widths, so
                                // heights are dropped.
                                Polyline polyline = new Polyline();
                                IEnumerator vertexCollection = (dbObject as Polyline3d).GetEnumerator();
                                int i = 0;
                                while (vertexCollection.MoveNext())
                                {
                                    // The enumerator returns boxed ObjectIds, so the cast to
                                    // ObjectId? gives a value only for real vertex ids.
                                    ObjectId? vertexId = vertexCollection.Current as ObjectId?;
                                    if (vertexId.HasValue)
                                    {
                                        PolylineVertex3d vertex = trans.GetObject(vertexId.Value, OpenMode.ForRead) as PolylineVertex3d;
                                        polyline.AddVertexAt(i++, new Point2d(vertex.Position.X, vertex.Position.Y), 0, 0, 0);
                                    }
                                }

                                Acad2DotSpatial.SetPolyline(kante, polyline);
                            }

                            //neue Gestaltung aus Polyline oder PolyLine3d holen und Letzten gesetzten 
                            //  Layer wieder neu in Database setzen, sonst wird Layer übernommen, den die Linie schon hatte
                            gipsMap.UpdateEntity(kante, true, true);
                        }
                    }

                    trans.Commit();
                }
            }
        }

        private void callback_CommandCancelled(object o, CommandEventArgs e)
        {
            string logStr = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, IsDocumentLocked().ToString());
            OutputHelper.TraceInfo("callback_CommandCancelled", logStr);
        }

        private void callback_CommandFailed(object o, CommandEventArgs e)
        {
            string logStr = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, IsDocumentLocked().ToString());
            OutputHelper.TraceInfo("callback_CommandFailed", logStr);
        }

        /// <summary>
        /// Runs the pending action if it belongs to the given object, or if ObjectId.Null is passed
        /// for an object that has no id yet, and then clears it; other ids leave it pending.
        /// </summary>
        public void ExecuteNextAction(ObjectId oid)
        {
            if (nextAction != null)
            {
                //wenn die ObjektId noch nicht vorhanden ist (bei Create New) 
                //  oder wenn die ObjektId passt,
                //  dann..
                if (oid == ObjectId.Null || nextAction.ObjectId == oid)
                {
                    ExecuteAction(nextAction);
                    nextAction = null;
                }
            }
        }

        /// <summary>
        /// Only the bound document is checked; any other document reports false.
        /// </summary>
        private bool? IsDocumentLocked(Document document)
        {
            if (document == activeDocument)
            {
                return IsDocumentLocked();
            }
            return false;
        }

        private bool? IsDocumentLocked()
        {
            return null;
        }

        /// <summary>
        /// Database handlers are detached while the action runs, so its own edits and erasures are
        /// neither recorded as the last change nor added to a batch; AskForExecute makes the choice
        /// between Execute and Cancel.
        /// </summary>
        private void ExecuteAction(GipsAction gipsAction)
        {
            RegisterDatabaseEventhandlers(false);
            if (gipsAction.AskForExecute())
            {
                gipsAction.Execute();
            }
            else
            {
                gipsAction.Cancel();
            }

            OutputHelper.CmdLineMessage(gipsAction.ToString() + " verarbeitet.\n");
            RegisterDatabaseEventhandlers(true);
        }

        /// <summary>
        /// Tests selected objects in order until DBTools reports one at the point, recording each
        /// tested distance. If none matches, a single selection is taken as is, and otherwise the
        /// one with the smallest distance is used; for distances 5.0, 1.2 and 3.4 that is the
        /// second object.
        /// </summary>
        private DBObject GetSelectedDBObjectAtPoint(Point3d point, Transaction trans)
        {
            DBObject dbObject = null;

            List<ObjectId> selected = gipsMap.GetSelectedObjectIds();

            if (selected != null && selected.Count > 0)
            {
                List<double> distances = new List<double>();
                for (int i = 0; i < selected.Count && dbObject == null; i++)
                {
                    double distance;
                    dbObject = DBTools.GetDBObjectAtPoint(trans, selected[i], point, out distance);
                    distances.Add(distance);
                }

                //wenn das Objekt nicht gefunden wird (z.B. weil der Punkt für die Dragginggeste geraten ist )
                // wird an der Stelle wo der kürzeste Abstand ist das Objekt ausgewählt
                if (dbObject == null)
                {
                    if (selected.Count == 1)
                    {
                        dbObject = trans.GetObject(selected[0], OpenMode.ForRead, true);
                    }
                    else
                    {
                        // No object was found, so every selected object was tested and the list
                        // indexes line up with selected.
                        int index = distances.FindIndex(ent => ent == distances.Min());
                        if (index >= 0)
                            dbObject = trans.GetObject(selected[index], OpenMode.ForRead, true);
                    }
                }
            }

            return dbObject;
        }

        /// <summary>
        /// The dialog counts as open from OpenDialog until callback_FormClosed clears frmQuestion.
        /// </summary>
        private bool isDialogOpen()
        {
            return frmQuestion != null;
        }


        /// <summary>
        /// Requires nextAction to be set; the dialog is modal, so the caller waits here until
        /// callback_FormClosed has processed the decision.
        /// </summary>
        private void OpenDialog()
        {
            frmQuestion = new FrmAction();
            frmQuestion.Text = nextAction.GetTitle();
            frmQuestion.lblQuestion.Text = nextAction.GetQuestion();

            frmQuestion.FormClosed += new FormClosedEventHandler(callback_FormClosed);
            frmQuestion.ShowDialog();
        }

        /// <summary>
        /// Applies the user's choice to the pending action, then releases the dialog and gives
        /// focus back to the drawing.
        /// </summary>
        private void callback_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (nextAction != null)
            {
                ProcessNextAction(frmQuestion.Execute);
            }
            frmQuestion = null;
            gipsMap?.SetFocusAutoCAD();
        }

        /// <summary>
        /// Same handler detach and reattach as ExecuteAction, but the dialog's result decides; the
        /// action is always cleared afterwards, so a later drag or ERASE can create a new one.
        /// </summary>
        private void ProcessNextAction(bool execute)
        {
            RegisterDatabaseEventhandlers(false);
            if (execute)
            {
                nextAction.Execute();
            }
            else
            {
                nextAction.Cancel();
            }

            OutputHelper.CmdLineMessage(nextAction.ToString() + " " + (execute ? Resources.ActionDone : Resources.ActionCancelled) + "\n");
            RegisterDatabaseEventhandlers(true);

            nextAction = null;
        }
    }

}
