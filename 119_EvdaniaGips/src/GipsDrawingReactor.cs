/*
 * Watches one AutoCAD document for user edits and turns some of them into pending GIPS actions
 * that the user confirms or rejects. The single shared instance is bound to a map through SetMap,
 * which detaches editor, document and database handlers from the previous document and attaches
 * them to the map's document; DisconnectMap undoes this. Command and drag events fill the
 * nextAction field: ERASE starts a batch that erase events then fill with remove actions, and a
 * finished drag of a circle or text creates a move action. OpenDialog shows FrmAction, and its
 * close handler executes or cancels the pending action. Grip stretches of polylines update areas
 * or edge geometry, and -LAYER refreshes a GIPS layer configuration. Database handlers are
 * detached while an action runs, so the action's own edits are not fed back into the reactor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.ApplicationServices.Extension;
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

using Gips.Interface;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Extran.Data.DataObjectsHelper;
using Evdania.Gips.UI;

using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

namespace Evdania.Gips
{
    /// <summary>
    /// Klasse zur Überwachung von AutoCAD und Aktionen des Benutzers
    /// </summary>
    /// <remarks>
    /// Realisiert den Singelton-Pattern. Reaktion auf Benutzeraktion wird an die Einzelinstanz weitergereicht
    /// </remarks>
    public class GipsDrawingReactor
    {
        /// <summary>
        /// Datenklasse der überwachten Zeichnung
        /// </summary>
        private GipsMap gipsMap;

        /// <summary>
        /// Dokument in dem der Reactor gesetzt wird (muss das aktive Dokument sein!)
        /// </summary>
        private Document activeDocument;

        /// <summary>
        /// Inhalt der jeweils nächsten ACAD-Aktion / Entity aus ACAD/C3D
        /// </summary>
        private GipsAction nextAction;

        /// <summary>
        /// Auflistung der AutoCAD-Dokumente
        /// </summary>
        private DocumentCollection docCollection;

        /// <summary>
        /// Id des letzten geänderten DB-Objekts
        /// </summary>
        private ObjectId lastChangeDbObjectId = ObjectId.Null;

        /// <summary>
        /// Statusvariable Grip-Stretch (autostart)
        /// </summary>
        private bool? dragStatus = false;

        /// <summary>
        /// Einzelinstanz der Klasse
        /// </summary>
        private static GipsDrawingReactor _instance;

        /// <summary>
        /// Liefert die Einzelinstanz der Klasse GipsDrawingReactor
        /// </summary>
        public static GipsDrawingReactor Instance
        {
            // Creates the shared instance on first access, and later calls return that same
            // object. The constructor is public, so other instances can still be created beside
            // it.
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
        /// Node record found by the handle of a circle picked during a grip stretch. The point
        /// monitors use its coordinates as the start position of the drag.
        /// </summary>
        private KnotenDO schacht2Drag = null;
        /// <summary>
        /// Gripped point of a text that carries GIPS text XData. The point monitors use it as the
        /// start position when no node is being dragged. In Editor_PointMonitor_V19, setting one of
        /// these two fields clears the other.
        /// </summary>
        private Point2d? ptText2Drag = null;

        /// <summary>
        /// Aktuell ausgeführter Befehl
        /// </summary>
        private string lastCommand;

        /// <summary>
        /// Geöffnete Abfragemaske
        /// </summary>
        private FrmAction frmQuestion;

        /// <summary>
        /// Gesicherter Wert der Systemvariable QPMODE
        /// </summary>
        private int oldQPmode;

        /// <summary>
        /// Sets no state. The instance becomes active only after SetMap supplies a map, its
        /// document and the document collection.
        /// </summary>
        public GipsDrawingReactor()
        {
        }

        /// <summary>
        /// Setzt die Zeichnung, in der der Gips-Reactor aktiv ist
        /// </summary>
        /// <param name="gipsMap">Zeichnung</param>
        /// <remarks>
        /// Vom Map-Objekt bei der Gips-Initialisierung aufzurufen,
        /// siehe GipsMap.Initialize()
        /// </remarks>
        public void SetMap(GipsMap gipsMap)
        {
            // A null map is ignored, and the current binding with its handlers stays as it was.
            if (gipsMap != null)
            {
                // Detaches first, while activeDocument still points to the old document. Without
                // this, handlers would stay on a replaced document, and setting the same document
                // again would subscribe every handler twice. On the first call this does nothing,
                // because RegisterEventhandlers skips a null document.
                RegisterEventhandlers(false);
                this.gipsMap = gipsMap;
                // All handlers attach to this document, so the map's document at this moment
                // decides where the reactor listens.
                this.activeDocument = this.gipsMap.GetDocument();
                this.docCollection = AcadApp.DocumentManager;
                RegisterEventhandlers(true);
            }
        }

        /// <summary>
        /// Löst die Datenklasse von der Ereignisbehandlung
        /// </summary>
        /// <param name="gipsMap">Datenklasse als Parameter zur Überprüfung</param>
        /// <remarks>
        /// Vom Map-Objekt im Terminate-Event aufzurufen,
        /// siehe GipsMap.Terminate()
        /// </remarks>
        public void DisconnectMap(GipsMap gipsMap)
        {
            // Nothing is bound, so there is nothing to detach.
            if (this.gipsMap == null)
            {
                return;
            }

            // A null argument is ignored without a log entry.
            if (gipsMap != null)
            {
                if (gipsMap == this.gipsMap)
                {
                    // Unbinds only when the map still returns the document the handlers were
                    // attached to. Otherwise it only logs, and the handlers and fields stay as
                    // they are.
                    if (this.activeDocument == this.gipsMap.GetDocument())
                    {
                        // Handlers are removed before the fields are cleared, because the
                        // registration methods need activeDocument and gipsMap to find what to
                        // detach.
                        RegisterEventhandlers(false);
                        this.gipsMap = null;
                        this.activeDocument = null;
                        this.nextAction = null;
                        this.docCollection = null;
                    }
                    else
                    {
                        GipsAction.LogError("GipsDrawingReactor.DisconnectMap", "Aktives Dokument ist falsch gesetzt");
                    }
                }
                else
                {
                    GipsAction.LogError("GipsDrawingReactor.DisconnectMap", "Aufruf mit falscher Zeichnung");
                }
            }
        }


        #region Event-Behandlung

        /// <summary>
        /// Anmeldung/Abmeldung für alle AutoCAD-Ereignisse
        /// </summary>
        /// <param name="connect"><c>true</c> für Anmeldung, <c>false</c> igür Abmeldung</param>
        private void RegisterEventhandlers(bool connect)
        {
            // Guard for the three registration methods, which all dereference activeDocument.
            if (this.activeDocument != null)
            {
                this.RegisterEditorEventhandlers(connect);
                this.RegisterDocumentEventhandlers(connect);
                this.RegisterDatabaseEventhandlers(connect);
            }
        }



        /// <summary>
        /// Anmeldung/Abmeldung Editor-Handling
        /// </summary>
        /// <param name="connect"><c>true</c> für Anmeldung, <c>false</c> für Abmeldung</param>
        private void RegisterEditorEventhandlers(bool connect)
        {
            // DraggingEnded feeds DraggingEnded, which may create a move action. Dragging only
            // writes a trace.
            if (connect)
            {
                this.activeDocument.Editor.Dragging += callback_DraggingEventHandler;
                this.activeDocument.Editor.DraggingEnded += callback_DraggingEndedEventHandler;
            }
            else
            {
                this.activeDocument.Editor.Dragging -= callback_DraggingEventHandler;
                this.activeDocument.Editor.DraggingEnded -= callback_DraggingEndedEventHandler;
            }
        }

        /// <summary>
        /// Builds a tooltip from the first object id of the first picked entity path. With no pick
        /// it appends empty text. When ObjektInfo returns false, nothing is appended.
        /// </summary>
        private void Editor_PointMonitorX(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.GetPickedEntities().Length == 0)
            {
                e.AppendToolTipText("");
                return;
            }

            var idWrapper = e.Context.GetPickedEntities()[0];
            ObjectId id = idWrapper.GetObjectIds()[0];
            if (this.gipsMap.ObjektInfo(id, out Gips7Classes? objClass, out string objName, out int? gipsId))
            {
                string ttText = "";
                if (objClass != null)
                {
                    // The text closes a CDATA section before the bold markup and opens a new one
                    // after it. The markup therefore sits between CDATA sections rather than
                    // inside one as literal text. A null object class leaves the text empty.
                    ttText = "]]><Bold>" + GipsProject.ObjektTypDisplayName((Gips7Classes)objClass) + " " + objName + "</Bold><![CDATA[";
                }

                e.AppendToolTipText(ttText);
            }
        }

        /// <summary>
        /// Works in two phases driven by dragStatus and lastCommand. While dragStatus is true (a
        /// GRIP_STRETCH has started) and the editor is dragging, it records the picked node or text
        /// point. After CommandEnded sets dragStatus to false for GRIP_STRETCH, the first event
        /// without dragging computes the offset from the recorded start to the cursor and hands
        /// both to DraggingEnded. Example: a node at (100,50) with the cursor at (103,54) gives
        /// offset (3,4), and DraggingEnded rebuilds the start as (103,54)-(3,4)=(100,50).
        /// </summary>
        private void Editor_PointMonitor_V19(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.Document == null)
            {
                return;
            }

            if (this.lastCommand == "GRIP_STRETCH" && dragStatus == false)
            {
                // Point3d.Origin serves as the marker for "no start position", so an object
                // exactly at the origin counts as unset.
                if (!e.Context.Document.Editor.IsDragging)
                {
                    Point3d oldPos = Point3d.Origin;
                    if (this.schacht2Drag != null)
                    {
                        oldPos = new Point3d((double)this.schacht2Drag.XKoordinate, (double)this.schacht2Drag.YKoordinate, 0);
                    }
                    else if (this.ptText2Drag != null)
                    {
                        oldPos = new Point3d(this.ptText2Drag.Value.X, this.ptText2Drag.Value.Y, 0);
                    }

                    if (oldPos != Point3d.Origin)
                    {
                        var newPos = e.Context.LastPoint;
                        var offset = new Vector3d(newPos.X - oldPos.X, newPos.Y - oldPos.Y, 0);
                        this.DraggingEnded(newPos, offset);
                        this.schacht2Drag = null;
                        this.ptText2Drag = null;
                        this.lastCommand = null;
                    }

                    // Returns even when no start position was recorded. lastCommand and dragStatus
                    // then stay unchanged, so later monitor events try again.
                    return;
                }

                // A new drag began after the stretch ended. Null is neutral: neither the ended
                // branch above nor the capture branch below runs until a command event sets
                // dragStatus again.
                dragStatus = null;
            }

            if (!e.Context.Document.Editor.IsDragging)
            {
                return;
            }

            // during dragging
            if (dragStatus == true)
            {
                // is schacht picked?
                if (e.Context.GetPickedEntities().Length == 0)
                {
                    return;
                }

                // Only the first object id of the first picked path is examined.
                var idWrapper = e.Context.GetPickedEntities()[0];
                if (idWrapper.GetObjectIds().Length == 0)
                {
                    return;
                }

                var objId = idWrapper.GetObjectIds()[0];
                Point3d newPos = Point3d.Origin;
                using (Transaction tr = e.Context.Document.TransactionManager.StartTransaction())
                {
                    if (tr.GetObject(objId, OpenMode.ForRead) is Entity ent)
                    {
                        if (ent is Circle)
                        {
                            // The circle's handle value is the lookup key for the node. If no node
                            // has that handle, the result is null and no start position is
                            // recorded from it.
                            this.schacht2Drag = this.gipsMap.Projekt.Daten.GetObjectByHandle<KnotenDO>(objId.Handle.Value);
                            this.ptText2Drag = null;
                            // Setting dragStatus to null after the first pick means capture
                            // happens only once per stretch.
                            dragStatus = null;
                        }
                        else if (ent is DBText || ent is MText)
                        {
                            var xdEntity = new TextZusatz();
                            if (new GipsXData().ReadTextXD(ent, out xdEntity))
                            {
                                newPos = e.Context.GrippedPoint;
                            }

                            dragStatus = null;
                        }

                        // newPos stays at the origin for circles and for texts without readable
                        // GIPS XData, so only qualifying texts set the text point.
                        if (newPos != Point3d.Origin)
                        {
                            this.ptText2Drag = new Point2d(newPos.X, newPos.Y);
                            this.schacht2Drag = null;
                            dragStatus = null;
                        }
                    }

                    // The transaction only reads. Committing ends it without changes.
                    tr.Commit();
                }
            }
        }

        /// <summary>
        /// Handles a grip stretch that ended without a real drag. When dragStatus is false after
        /// GRIP_STRETCH and exactly one entity path is under the cursor, a circle or GIPS text
        /// reports its gripped point to DraggingEnded with a zero offset. Setting dragStatus to
        /// null stops the same stretch from being reported again.
        /// </summary>
        private void Editor_PointMonitor(object sender, PointMonitorEventArgs e)
        {
            if (e.Context.Document == null)
            {
                return;
            }

            // if stretch by grip is started but dragging is not started yet -> treat as dragging ended
            if (dragStatus == false && this.lastCommand == "GRIP_STRETCH")
            {
                // Zero or several picked paths leave the state untouched, so a later event may
                // still qualify.
                if (e.Context.GetPickedEntities().Length == 1)
                {
                    var idWrapper = e.Context.GetPickedEntities()[0];
                    if (idWrapper.GetObjectIds().Length == 0)
                    {
                        return;
                    }

                    var objId = idWrapper.GetObjectIds()[0];
                    Point3d newPos = Point3d.Origin;
                    using (Transaction tr = e.Context.Document.TransactionManager.StartTransaction())
                    {
                        if (tr.GetObject(objId, OpenMode.ForRead) is Entity ent)
                        {
                            if (ent is Circle)
                            {
                                // Unlike the V19 variant, ptText2Drag is not cleared here.
                                this.schacht2Drag = this.gipsMap.Projekt.Daten.GetObjectByHandle<KnotenDO>(objId.Handle.Value);
                                newPos = e.Context.GrippedPoint;
                                dragStatus = null;
                            }
                            else if (ent is DBText || ent is MText)
                            {
                                var xdEntity = new TextZusatz();
                                if (new GipsXData().ReadTextXD(ent, out xdEntity))
                                {
                                    newPos = e.Context.GrippedPoint;
                                }

                                dragStatus = null;
                            }

                            if (newPos != Point3d.Origin)
                            {
                                // With a zero vector, DraggingEnded searches at the gripped point
                                // itself and passes zero as the offset to the move action.
                                this.DraggingEnded(newPos, new Vector3d());
                            }
                        }

                        tr.Commit();
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the drag start from the release point and offset, finds the selected object
        /// there, and creates a move action for circles or texts before opening the question
        /// dialog. It is skipped while a dialog is open, so the pending action being asked about is
        /// not replaced. Example: release at (10,20) with offset (2,-3) gives a search point of
        /// (8,23). Three try blocks separate lookup, dialog and outer failures, so a failed lookup
        /// still lets a pending action reach the dialog.
        /// </summary>
        private void DraggingEnded(Point3d pickPoint, Vector3d offset)
        {
            if (!this.isDialogOpen())
            {
                try
                {
                    // pickPoint ist der Punkt, an dem der Nutzer die Maustaste losläßt,
                    // offset ist die Bewegung des Elements à la Position(Mausende) - Position(Mausstart)
                    Point3d orgPos = pickPoint - offset;

                    using (Transaction transx = this.activeDocument.Database.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            // The search uses the map's current selection, see
                            // GetSelectedDBObjectAtPoint. A null result leaves nextAction
                            // unchanged.
                            var dbObject = this.GetSelectedDBObjectAtPoint(orgPos, transx);

                            // check if dbObject has been selected
                            if (dbObject != null)
                            {
                                // dbObject is entity -> create next action
                                if (dbObject is Circle)
                                {
                                    // Any type other than a circle or text leaves nextAction as it
                                    // was.
                                    this.nextAction = MoveSchachtAction.CreateAction(this.gipsMap, dbObject, offset, pickPoint);
                                }
                                else if (dbObject is DBText || dbObject is MText)
                                {
                                    this.nextAction = MoveTextAction.CreateAction(this.gipsMap, dbObject as Entity, offset, pickPoint);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Evdania.IO.Logger.Log.Message("Exception in DraggingEnded (inner)");
                            Evdania.IO.Logger.Log.Message(e);
                        }
                        finally
                        {
                            // Committed in finally, so the transaction ends even when the lookup
                            // throws. It was only used for reading.
                            transx.Commit();
                        }

                        try
                        {
                            // open the dialog only if an action was created
                            if (this.nextAction != null)
                            {
                                this.OpenDialog();
                            }
                        }
                        catch (Exception e)
                        {
                            Evdania.IO.Logger.Log.Message("Exception in DraggingEnded (inner 2)");
                            Evdania.IO.Logger.Log.Message(e);
                        }
                    }
                }
                catch (Exception e)
                {
                    Evdania.IO.Logger.Log.Message("Exception in DraggingEnded");
                    Evdania.IO.Logger.Log.Message(e);
                }
            }
        }

        /// <summary>
        /// Ereignisbehandlung für das Ende eines Verschiebevorgangs
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void callback_DraggingEndedEventHandler(object sender, DraggingEndedEventArgs e)
        {
            // Only drags that finished with PromptStatus.OK create actions. Cancelled drags are
            // ignored.
            if (e.Status == PromptStatus.OK)
            {
                this.DraggingEnded(e.PickPoint, e.Offset);
            }
        }

        /// <summary>
        /// Ereignisbehandlung für einen laufenden Verschiebevorgang
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void callback_DraggingEventHandler(object sender, DraggingEventArgs e)
        {
            // Only traces the drag prompt. No state changes.
            string info = string.Format("Prompt: {0}", e.Prompt);

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_DraggingEventHandler", info);
        }

        /// <summary>
        /// Anmeldung/Abmeldung für die Behandluing von Ereignissen der DrawingDatabase
        /// </summary>
        /// <param name="connect"><c>true</c> für Anmeldung, <c>false</c> für Abmeldung</param>
        private void RegisterDatabaseEventhandlers(bool connect)
        {
            // Reading Database can throw. On disconnect the error is swallowed so teardown carries
            // on quietly. On connect it is logged with the document name and shown to the user,
            // and no handler is attached.
            try
            {
                if (this.activeDocument.Database == null)
                {
                    return;
                }
            }
            catch (Exception exception)
            {
                if (!connect)
                {
                    return;
                }

                Evdania.IO.Logger.Log.Message(exception);
                Evdania.IO.Logger.Log.Message("bei Objekt: " + this.activeDocument.Name);
                MessageBox.Show(Properties.Resources.ExceptionAufgetreten);
                return;
            }

            if (connect)
            {
                // The area manager's handlers are attached only when the project and its
                // FlaechenManager exist, and the same test applies when detaching. Removing a
                // delegate that was never added has no effect in .NET.
                if (gipsMap?.Projekt?.FlaechenManager != null)
                {
                    this.activeDocument.Database.ObjectOpenedForModify += gipsMap.Projekt.FlaechenManager.callback_ObjectOpenedForModify;
                    this.activeDocument.Database.ObjectModified += gipsMap.Projekt.FlaechenManager.callback_ObjectChangedEventHandler;

                }
                // The reactor's own handlers are attached whether or not a project exists. They
                // record the last modified object and collect erased objects.
                this.activeDocument.Database.ObjectModified += callback_ObjectChangedEventHandler;
                this.activeDocument.Database.ObjectErased += callback_ObjectErasedEventHandler;
            }
            else
            {
                if (gipsMap?.Projekt?.FlaechenManager != null)
                {
                    this.activeDocument.Database.ObjectOpenedForModify -= gipsMap.Projekt.FlaechenManager.callback_ObjectOpenedForModify;
                    this.activeDocument.Database.ObjectModified -= gipsMap.Projekt.FlaechenManager.callback_ObjectChangedEventHandler;
                }
                this.activeDocument.Database.ObjectModified -= callback_ObjectChangedEventHandler;
                this.activeDocument.Database.ObjectErased -= callback_ObjectErasedEventHandler;
            }
        }

        /// <summary>
        /// Ereignisbehandlung für Objektänderungen in der Zeichnung
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="eventArgs">Ereignisparameter</param>
        /// <remarks>
        /// Sichert die Id des geänderten DBObjekts
        /// </remarks>
        private void callback_ObjectChangedEventHandler(object sender, ObjectEventArgs eventArgs)
        {
            // Viewport table records are skipped, so view changes do not overwrite the id that the
            // -LAYER and GRIP_STRETCH branches of callback_CommandEnded read.
            if (eventArgs.DBObject is ViewportTableRecord)
            {
                return;
            }

            // Only the most recent change is kept. Each modification overwrites the previous id.
            this.lastChangeDbObjectId = eventArgs.DBObject.Id;

            string info = string.Format("DBObject: {0}{1}", eventArgs.DBObject.ObjectId.ToString(), eventArgs.DBObject.ToString());
        }

        /// <summary>
        /// Ereignisbehandlung für das Löschen von DB-Objekten aus der Zeichnung
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="eventArgs">Ereignisparameter</param>
        private void callback_ObjectErasedEventHandler(object sender, ObjectErasedEventArgs eventArgs)
        {
            string info = string.Format("DBObject: {0}, Erased: {1}", eventArgs.DBObject.ObjectId.ToString(), eventArgs.Erased.ToString());

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_ObjectErasedEventHandler", info);

            // Erased is false when an object is restored. Only real erasures are handled.
            if (eventArgs.Erased)
            {
                // Erasures are collected only while a batch action is pending, which the ERASE
                // branch of callback_CommandWillStart creates. A pending move action or no action
                // means the erasure is only traced.
                if (this.nextAction != null)
                {
                    if (this.nextAction is GipsBatchAction)
                    {
                        GipsAction removeAction = null;
                        // Texts are tested first, because DBText and MText are entities too and
                        // would otherwise get the generic remove action. Non-entity objects are
                        // only traced.
                        if (eventArgs.DBObject is DBText || eventArgs.DBObject is MText)
                        {
                            removeAction = RemoveTextAction.CreateAction(this.gipsMap, eventArgs.DBObject as Entity);
                        }
                        else if (eventArgs.DBObject is Entity)
                        {
                            removeAction = RemoveEntityAction.CreateAction(this.gipsMap, eventArgs.DBObject as Entity);
                        }
                        else
                        {
                            string removeInfo = string.Format("Objekt {0} vom Typ {1} wurde ohne GIPS-Handling gelöscht.", eventArgs.DBObject.Id, eventArgs.DBObject.GetType().ToString());
                            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_ObjectErasedEventHandler", removeInfo);
                        }

                        if (removeAction != null)
                        {
                            (this.nextAction as GipsBatchAction).AddAction(removeAction);
                        }
                    }
                }
            }
        }
        #endregion Event-Behandlung

        #region DocumentCollection-Ereignisse

        /// <summary>
        /// Anmeldung/Abmeldung für alle AutoCAD-Ereignisse
        /// </summary>
        /// <param name="connect"><c>true</c> für Anmeldung, <c>false</c> igür Abmeldung</param>
        private void RegisterDocumentCollectionEventhandlers(bool connect)
        {
            // All three lock-mode handlers only write traces.
            if (connect)
            {
                this.docCollection.DocumentLockModeChanged += callback_DocumentLockModeChangedEventHandler;
                this.docCollection.DocumentLockModeWillChange += callback_DocumentLockModeWillChangeEventHandler;
                this.docCollection.DocumentLockModeChangeVetoed += callback_DocumentLockModeChangeVetoed;
            }
            else
            {
                this.docCollection.DocumentLockModeChanged -= callback_DocumentLockModeChangedEventHandler;
                this.docCollection.DocumentLockModeWillChange -= callback_DocumentLockModeWillChangeEventHandler;
                this.docCollection.DocumentLockModeChangeVetoed -= callback_DocumentLockModeChangeVetoed;
            }
        }

        /// <summary>
        /// DocumentLockModeChangeVetoedEventHandler
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="eventArgs">Ereignisparameter</param>
        private void callback_DocumentLockModeChangeVetoed(object sender, DocumentLockModeChangeVetoedEventArgs eventArgs)
        {
            // Traces the document name and the command whose lock request was vetoed.
            string info = string.Format("document: {0}, globalname: {1}", eventArgs.Document.Name, eventArgs.GlobalCommandName);

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_DocumentLockModeChangeVetoed", info);
        }

        /// <summary>
        /// DocumentLockModeWillChangeEventHandler
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="eventArgs">Ereignisparameter</param>
        private void callback_DocumentLockModeWillChangeEventHandler(object sender, DocumentLockModeWillChangeEventArgs eventArgs)
        {
            // The Document value prints whether the event concerns the reactor's document, not its
            // name. The Locked value is false for any other document, see
            // IsDocumentLocked(Document).
            string info = string.Format("CurrentMode: {0}, Document: {1}, Command: {2}, Locked: {3}", eventArgs.CurrentMode.ToString(), (eventArgs.Document == this.activeDocument).ToString(), eventArgs.GlobalCommandName, IsDocumentLocked(eventArgs.Document).ToString());

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_DocumentLockModeChangedEventHandler", info);
        }

        /// <summary>
        /// DocumentLockModeChangedEventHandler
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="eventArgs">Ereignisparameter</param>
        private void callback_DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs eventArgs)
        {
            // Same trace content as the will-change handler, written after the lock mode has
            // changed.
            string info = string.Format("CurrentMode: {0}, Document: {1}, Command: {2}, Locked: {3}", eventArgs.CurrentMode.ToString(), (eventArgs.Document == this.activeDocument).ToString(), eventArgs.GlobalCommandName, IsDocumentLocked(eventArgs.Document).ToString());

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_DocumentLockModeChangedEventHandler", info);
        }

        #endregion DocumentCollection-Ereignisse

        #region Dokument-Ereignisse

        /// <summary>
        /// Anmeldung/Abmeldung für alle AutoCAD-Ereignisse
        /// </summary>
        /// <param name="connect"><c>true</c> für Anmeldung, <c>false</c> igür Abmeldung</param>
        private void RegisterDocumentEventhandlers(bool connect)
        {
            // These four handlers drive action creation and processing around AutoCAD commands.
            if (connect)
            {
                this.activeDocument.CommandWillStart += callback_CommandWillStart;
                this.activeDocument.CommandCancelled += callback_CommandCancelled;
                this.activeDocument.CommandFailed += callback_CommandFailed;
                this.activeDocument.CommandEnded += callback_CommandEnded;
            }
            else
            {
                this.activeDocument.CommandWillStart -= callback_CommandWillStart;
                this.activeDocument.CommandCancelled -= callback_CommandCancelled;
                this.activeDocument.CommandFailed -= callback_CommandFailed;
                this.activeDocument.CommandEnded -= callback_CommandEnded;
            }
        }

        /// <summary>
        /// Ereignisbehandlung für "Befehl wird gestartet", ACAD/IntelliCAD-Befehle, FEPE und div. weitere
        /// </summary>
        /// <param name="o">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        /// <remarks>
        /// Handler für "ERASE" setzt Erasehandler
        /// </remarks>
        private void callback_CommandWillStart(object o, CommandEventArgs e)
        {
            // True marks a grip stretch in progress, which lets Editor_PointMonitor_V19 capture
            // the dragged object.
            if (e.GlobalCommandName == "GRIP_STRETCH")
            {
                dragStatus = true;
            }

            string info = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, this.IsDocumentLocked().ToString());
            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_CommandWillStart", info);

            // Löschen
            if (e.GlobalCommandName == "ERASE")
            {
                // The batch type depends on the selection: if all selected objects are DBText, a
                // text batch is used, otherwise an entity batch. An action that is already pending
                // is kept and not replaced.
                if (gipsMap.AlleAusgewaehltenObjekteVomTyp<DBText>())
                {
                    if (this.nextAction == null)
                    {
                        this.nextAction = new RemoveTextsBatchAction(this.gipsMap);
                    }
                }
                else
                {
                    if (this.nextAction == null)
                    {
                        this.nextAction = new RemoveEntitiesBatchAction(this.gipsMap);
                    }
                }
            }
        }

        private void callback_ImpliedSelectionChanged(object sender, EventArgs e)
        {
            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_ImpliedSelectionChanged", " Objects");
        }

        /// <summary>
        /// Ereignisbehandlung für "Befehl wurde erfolgreich beendet", ACAD/IntelliCAD-Befehle, FEPE und div. weitere
        /// </summary>
        /// <param name="o">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void callback_CommandEnded(object o, CommandEventArgs e)
        {
            // lastCommand and dragStatus false together tell the point monitors that a grip
            // stretch has just finished.
            this.lastCommand = e.GlobalCommandName;
            if (e.GlobalCommandName == "GRIP_STRETCH")
            {
                dragStatus = false;
            }

            string info = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, this.IsDocumentLocked().ToString());

            DBObject dbObject;
            // The -LAYER branch only reads from this transaction. Only the GRIP_STRETCH branch
            // commits, and disposing an uncommitted transaction aborts it.
            using (Transaction transx = this.activeDocument.TransactionManager.StartTransaction())
            {
                // Löschen?
                if (e.GlobalCommandName == "ERASE")
                {
                    // check if nextAction was created due to erasal of dbobjects
                    if (this.nextAction != null)
                    {
                        // check if nextAction can be executed - e.g., if all objects in batch action could be removed from DB
                        if (this.nextAction.CanExecute())
                        {
                            this.OpenDialog();
                        }
                        else
                        {
                            this.nextAction = null;
                        }
                    }
                }
                else if (e.GlobalCommandName == "-LAYER")
                {
                    // Letzt Änderung wird zugeordnet
                    dbObject = this.lastChangeDbObjectId.IsNull || this.lastChangeDbObjectId.IsErased ? null : transx.GetObject(this.lastChangeDbObjectId, OpenMode.ForRead);
                    // -LAYER leaves the changed layer record as the last modified object. A null
                    // or erased id gives null and skips the branch.
                    if (dbObject is LayerTableRecord layer)
                    {
                        try
                        {
                            var gipsLayers = this.gipsMap.Projekt.Daten.GetEnumByName<GipsLayerDO>(layer.Name);
                            // Only the first GIPS layer with that name takes over the layer's
                            // properties. With no match, no message is written.
                            if (gipsLayers != null && gipsLayers.Any())
                            {
                                Evdania.Acad.Layer.GetPropertiesFromLayer(this.gipsMap.AcadDatabase, gipsLayers.First());
                                this.docCollection.MdiActiveDocument.Editor.WriteMessage("\n" + Properties.Resources.LayerkonfigurationAktualisiert, layer.Name);
                            }
                        }
                        catch (Exception exception)
                        {
                            Evdania.IO.Logger.Log.Message("Exception in GipsDrawingReactor.callback_CommandEnded -LAYER");
                            Evdania.IO.Logger.Log.Message(exception);
                        }
                    }
                }
                // Verschieben-Grip
                else if (e.GlobalCommandName == "GRIP_STRETCH")
                {
                    // Letzt Änderung wird zugeordnet
                    dbObject = transx.GetObject(this.lastChangeDbObjectId, OpenMode.ForRead);
                    // XData is read only from entities. For other objects the reader keeps its
                    // defaults and none of the branches below match.
                    var xdEntity = new GipsXData();
                    if (dbObject is Entity ent)
                    {
                        xdEntity.ReadEntityXD(ent);
                    }

                    if (dbObject is Polyline plyLn)
                    {
                        // Only polylines with a positive GIPS id are updated. The object class
                        // picks the manager, and any other class is ignored.
                        if (xdEntity.Id > 0)
                        {
                            if (xdEntity.Objektklasse == (int)Gips7Classes.GipsEinzugsflaecheDO)
                            {
                                this.gipsMap.Projekt.EinzugsflaechenManager.UpdateGroesseUndGeometry(plyLn, xdEntity.Id);
                            }
                            else if (xdEntity.Objektklasse == (int)Gips7Classes.FlaecheDO)
                            {
                                this.gipsMap.Projekt.FlaechenManager.UpdateGroesseUndGeometry(plyLn, xdEntity.Id);
                            }
                            else if (xdEntity.Objektklasse == (int)Gips7Classes.FlurstueckDO)
                            {
                                new FlurstueckManager(this.gipsMap.Projekt).UpdateGroesseUndGeometry(plyLn, xdEntity.Id);
                            }
                        }
                    }
                    else if (dbObject is Polyline3d pln3d)
                    {
                        // The 3D polyline's XData id is looked up as an edge. Other record types
                        // or missing records give null, and nothing happens.
                        var kante = this.gipsMap.Projekt.Daten.GetById(xdEntity.Id) as KanteDO;
                        if (kante != null)
                        {
                            // The edge entity is redrawn with UpdateEntity whether the user
                            // answers yes or no. Only a yes replaces the stored geometry.
                            if (MessageBox.Show(GipsProject.ObjektName(kante) + ": " + Properties.Resources.FrageGeometrieAktualisieren, "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // This polyline is never added to the database. It only carries
                                // the 2D outline passed to SetPolyline.
                                Polyline pl = new Polyline();
                                var vertexEnumerator = pln3d.GetEnumerator();
                                int vertexNr = 0;
                                while (vertexEnumerator.MoveNext())
                                {
                                    var currentObject = vertexEnumerator.Current;
                                    // The enumerator yields vertex ObjectIds, which are opened to
                                    // read their positions.
                                    if (currentObject is ObjectId objId)
                                    {
                                        if (transx.GetObject(objId, OpenMode.ForRead) is PolylineVertex3d pv3d)
                                        {
                                            // Z is dropped, and vertices are appended in
                                            // enumeration order with zero bulge and width, giving
                                            // straight segments. Example: vertices (0,0,5) and
                                            // (10,0,7) become (0,0) and (10,0).
                                            pl.AddVertexAt(vertexNr++, new Point2d(pv3d.Position.X, pv3d.Position.Y), 0, 0, 0);
                                        }
                                    }
                                }

                                Acad2DotSpatial.SetPolyline(kante, pl);
                            }

                            this.gipsMap.UpdateEntity(kante, true, true);
                        }
                    }

                    // The commit is placed inside the GRIP_STRETCH branch, so only grip stretches
                    // commit the transaction.
                    transx.Commit();
                }
            }
        }

        /// <summary>
        /// Ereignisbehandlung für "Befehl wurde vom Benutzer abgebrochen", ACAD/IntelliCAD-Befehle, FEPE und div. weitere
        /// </summary>
        /// <param name="o">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void callback_CommandCancelled(object o, CommandEventArgs e)
        {
            // Only traces the cancelled command. A pending nextAction is left in place.
            string info = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, this.IsDocumentLocked().ToString());

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_CommandCancelled", info);
        }

        /// <summary>
        /// Ereignisbehandlung für "Befehl wurde mit Fehler beendet", ACAD/IntelliCAD-Befehle, FEPE und div. weitere
        /// </summary>
        /// <param name="o">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        private void callback_CommandFailed(object o, CommandEventArgs e)
        {
            // Only traces the failed command. A pending nextAction is left in place.
            string info = string.Format("Command: {0}, Locked: {1}", e.GlobalCommandName, this.IsDocumentLocked().ToString());

            Evdania.Acad.Std.OutputHelper.TraceInfo("callback_CommandFailed", info);
        }

#endregion Dokument-Ereignisse

        #region Aktion ausführen

        /// <summary>
        /// Führt eine evtl. anstehende Aktion aus
        /// </summary>
        /// <param name="oid">Id, für die die Aktion ausgeführt werden soll</param>
        public void ExecuteNextAction(ObjectId oid)
        {
            // With ObjectId.Null any pending action runs. Otherwise only an action whose ObjectId
            // matches runs. A mismatch leaves the action pending. This path asks through
            // AskForExecute, not through the question dialog.
            if (this.nextAction != null)
            {
                if (oid == ObjectId.Null || this.nextAction.ObjectId == oid)
                {
                    this.ExecuteAction(this.nextAction);
                    // Cleared after running, whether the action executed or was cancelled.
                    this.nextAction = null;
                }
            }
        }
#endregion Aktion ausführen

        /// <summary>
        /// Testet die Lock-Eigenschaft eines Dokuments
        /// </summary>
        /// <param name="document">Dokument, das getestet werden soll</param>
        /// <returns><c>true</c>, falls das Dokument gesperrt ist, ansonsten <c>false</c></returns>
        private bool? IsDocumentLocked(Document document)
        {
            // Documents other than the bound one are reported as not locked. The result is never
            // null in this code.
            bool? bRet = false;
            if (document == this.activeDocument)
            {
                return this.IsDocumentLocked();
            }

            return bRet;
        }

        #region Funktionen
        /// <summary>
        /// Testet die Lock-Eigenschaft des aktuellen Dokuments
        /// </summary>
        /// <returns><c>true</c>, falls das Dokument gesperrt ist, ansonsten <c>false</c></returns>
        private bool? IsDocumentLocked()
        {
            if (this.activeDocument != null)
            {
                // Any lock mode other than NotLocked counts as locked.
                return this.activeDocument.LockMode() != DocumentLockMode.NotLocked;
            }

            return false;
        }

        /// <summary>
        /// Führt die AutoCAD-Aktion gipsAction aus
        /// </summary>
        /// <param name="gipsAction">Die auszuführende ACAD-Aktion</param>
        private void ExecuteAction(GipsAction gipsAction)
        {
            // Event-Registrierung löschen
            this.RegisterDatabaseEventhandlers(false);


            // Database handlers are detached around the action, so the action's own edits are not
            // recorded as the last change or collected as remove actions. No try/finally surrounds
            // this, so an exception from the action returns before the handlers are attached
            // again.
            if (gipsAction.AskForExecute())
            {
                gipsAction.Execute();
            }
            else
            {
                gipsAction.Cancel();
            }

            Evdania.Acad.Std.OutputHelper.CmdLineMessage(gipsAction.ToString() + " verarbeitet.\n");
            // Event-Registrierung wieder anmelden
            this.RegisterDatabaseEventhandlers(true);
        }

        /// <summary>
        /// Ermittelt das selektierte DBObject am angeleigten Punkt
        /// </summary>
        /// <param name="point">Punkt</param>
        /// <param name="trans">Transaktions-Objekt</param>
        /// <returns>Selektiertes DBObject</returns>
        private DBObject GetSelectedDBObjectAtPoint(Point3d point, Transaction trans)
        {
            // Walks the current selection until DBTools finds an object at the point, and records
            // the reported distance for each id tried. If none matches, a single selected object
            // is returned anyway, opened even if erased. With several, the id with the smallest
            // distance is chosen, and the first one wins on ties. Example: distances 4.0, 1.5 and
            // 2.2 select the second id. A null or empty selection returns null.
            DBObject dbObject = null;

            var selectedObjects = this.gipsMap.GetSelectedObjectIds();
            double distance = 0;
            if (selectedObjects != null && selectedObjects.Count > 0)
            {
                List<double> distances = new List<double>();

                // check all selected objects in oids
                for (int idex = 0; idex < selectedObjects.Count && dbObject == null; idex++)
                {
                    dbObject = Evdania.Acad.DBTools.GetDBObjectAtPoint(trans, selectedObjects[idex], point, out distance);
                    distances.Add(distance);
                }

                // nothing found
                if (dbObject == null)
                {
                    // only one selected object found - should be an object beeing dragged
                    if (selectedObjects.Count == 1)
                    {
                        dbObject = trans.GetObject(selectedObjects[0], OpenMode.ForRead, true);
                    }
                    else
                    {
                        var min = distances.FindIndex(ent => ent == distances.Min());
                        if (min >= 0)
                        {
                            dbObject = trans.GetObject(selectedObjects[min], OpenMode.ForRead, true);
                        }
                    }
                }
            }

            return dbObject;
        }
        #endregion

        /// <summary>
        /// Abfragemaske ist geöffnet
        /// </summary>
        private bool isDialogOpen()
        {
            // frmQuestion is set in OpenDialog and cleared in callback_FormClosed. Its presence
            // blocks DraggingEnded from starting another action.
            return this.frmQuestion != null;
        }


        /// <summary>
        /// Öffnet Abfragemaske für die auszuführende Aktion
        /// </summary>
        /// <remarks>
        /// Deaktiviert QPMODE, bevor Fragemaske geöffnet wird
        /// </remarks>
        private void OpenDialog()
        {
            // Dropdown-Einstellung sichern und deaktivieren
            if (Evdania.Acad.Std.Help_funtions.GetSystemVariable("QPMODE", out this.oldQPmode))
            {
                // The current QPMODE is saved before it is set to 0, which turns off the quick
                // properties display while the dialog is shown. ProcessNextAction writes the saved
                // value back.
                Evdania.Acad.Std.Help_funtions.SetSystemVariable("QPMODE", 0);
            }

            // Fragemaske setzen
            this.frmQuestion = new FrmAction();
            // Title and question come from nextAction, so callers must make sure an action is
            // pending.
            this.frmQuestion.Text = this.nextAction.GetTitle();
            this.frmQuestion.lblQuestion.Text = this.nextAction.GetQuestion();
            // Closing the form, not a return value, drives execution of the pending action.
            this.frmQuestion.FormClosed += callback_FormClosed;

            // Fragemaske öffnen
            Evdania.HE_Editor.Core.EditorManager.Manager.fensterListe.ShowFensterlistenDialog(this.frmQuestion);

            // Formular selbst aktivieren
            this.frmQuestion.Focus();
        }

        /// <summary>
        /// Schließt die Fragemaske und wertet das Ergebnis aus
        /// </summary>
        /// <param name="sender">Ausloser des Ereignisses</param>
        /// <param name="e">Ereignisparameter</param>
        /// <remarks>
        /// Behandlung aller Fragemasken wegen einfacherem Handling, Prüfung des
        /// Result-Parameters.
        /// </remarks>
        private void callback_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Execute holds the user's answer. If nextAction was cleared meanwhile, for example by
            // ExecuteNextAction, nothing is processed.
            if (this.nextAction != null)
            {
                this.ProcessNextAction(this.frmQuestion.Execute);
            }

            // Cleared after processing, which allows DraggingEnded to open a dialog again.
            this.frmQuestion = null;

            // Focus goes back to AutoCAD only while a map is still bound.
            this.gipsMap?.SetFocusAutoCAD();
        }

        /// <summary>
        /// Arbeitet die anstehende Aktion ab
        /// </summary>
        /// <param name="execute">Flag für Aktion (<c>true</c> == ausführen, <c>false</c> == abbrechen)</param>
        private void ProcessNextAction(bool execute)
        {
            // Event-Registrierung löschen
            this.RegisterDatabaseEventhandlers(false);

            // Uses the same detach-and-reattach pattern as ExecuteAction, so edits made by the
            // action do not reach the reactor's handlers.
            if (execute)
            {
                this.nextAction.Execute();
            }
            else
            {
                this.nextAction.Cancel();
            }

            // alten Dropdown-Eintrag wieder herstellen
            Evdania.Acad.Std.Help_funtions.SetSystemVariable("QPMODE", this.oldQPmode);
            // The message reads nextAction, so the field is cleared only afterwards.
            Evdania.Acad.Std.OutputHelper.CmdLineMessage(this.nextAction.ToString() + " " + (execute ? Properties.Resources.ActionDone : Properties.Resources.ActionCancelled) + "\n");
            // Event-Registrierung wieder anmelden
            this.RegisterDatabaseEventhandlers(true);
            // With the field cleared, the next ERASE or drag can create a new pending action.
            this.nextAction = null;
        }
    }
}
