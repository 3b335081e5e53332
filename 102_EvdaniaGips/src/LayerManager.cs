/*
 * Manages the layers of an AutoCAD drawing through the database transaction API. It can switch
 * layers on or off, rename, query, create, copy and delete them along with their entities, and
 * write one layer's entities to a new DWG file. Most methods open their own transaction on the
 * working database or the active document; SetLayer opens none, and one CreateLayerIfNotExists
 * overload uses the caller's. Methods that work on entities scan only the current space and match
 * layer names with a case-sensitive string compare. Errors surface as a message box, a log entry,
 * a false return or a LayerDeletionException, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Dbg = Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Evdania.Gips.Acad.Properties;
using Evdania.IO.Logger;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

namespace Evdania.Gips
{
    /// <summary>
    /// Stateless helper; all members except CreateLayer are static, so callers need no instance,
    /// and each call reads the current working database or active document afresh.
    /// </summary>
    public class LayerManager
    {
        #region Functions

        /// <summary>
        /// Sets the layer's off flag to the inverse of bOn, so bOn = true turns the layer on. A
        /// missing layer is not an error: nothing changes and true is returned. Only an exception
        /// yields false, after it is shown in a message box.
        /// </summary>
        public static bool OnOff(string strLayer, bool bOn)
        {
            bool funcval = true;

            Transaction pTrans = null;
            pTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    LayerTable pLayerTable
                        = pTrans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (pLayerTable.Has(strLayer))
                    {
                        ObjectId pLayerID = pLayerTable[strLayer];
                        var pLayer = pTrans.GetObject(pLayerID, OpenMode.ForWrite) as LayerTableRecord;

                        // IsOff is the negation of the requested state, for example OnOff("A",
                        // false) stores IsOff = true.
                        pLayer.IsOff = !bOn;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    funcval = false;
                }
                // Commit runs after the catch as well, so any change made before a failure is
                // still written.
                pTrans.Commit();
            }
            return funcval;
        }

        /// <summary>
        /// Renames the named layer in place and leaves the table untouched when sourceName is
        /// absent; failures, such as an invalid or already used target name, are only shown in a
        /// message box, and the caller gets no result.
        /// </summary>
        public static void RenameLayer(string sourceName, string targetName)
        {
            Transaction trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    var table = trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (table.Has(sourceName))
                    {
                        var layer = trans.GetObject(table[sourceName], OpenMode.ForWrite) as LayerTableRecord;
                        layer.Name = targetName;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // Reached on both success and failure, so the transaction is committed even after
                // a shown exception.
                trans.Commit();
            }
        }

        /// <summary> 
        /// Gibt true zurück, wenn das Layer nicht ausgeschaltet ist oder nicht existiert     
        /// </summary> 
        public static bool IsOn(string strLayer)
        {
            // Starts at true so that a layer that does not exist reports as on; only the exception
            // path sets it to false.
            bool funcval = true;

            Transaction pTrans = null;
            pTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    LayerTable pLayerTable
                        = pTrans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (pLayerTable.Has(strLayer))
                    {
                        ObjectId pLayerID = pLayerTable[strLayer];
                        // Opened for read only, since the off flag is just queried; the later
                        // Commit writes nothing.
                        var pLayer = pTrans.GetObject(pLayerID, OpenMode.ForRead) as LayerTableRecord;

                        funcval = !pLayer.IsOff;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    funcval = false;
                }
                pTrans.Commit();
            }
            return funcval;
        }

        /// <summary>
        /// Checks only the layer table, so the result is true even for an empty layer; any
        /// exception while reading is mapped to false rather than rethrown.
        /// </summary>
        public static bool DoesLayerExistInDrawing(string layerName)
        {
            // The transaction comes from the active document's database while the table id below
            // is taken from the working database, so both are expected to be the same drawing.
            using (var transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    LayerTable lt = (LayerTable)transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                    if (lt.Has(layerName))
                        return true;
                    else
                        return false;
                }
                catch (System.Exception)
                {
                    return false;
                }
                finally
                {
                    // The finally block runs after either return, so the transaction is always
                    // committed before the boolean leaves the method.
                    transaction.Commit();
                }
            }
        }

        /// <summary> 
        /// Gibt true zurück, wenn das Layer angelegt wurde , false hat nicht geklappt    
        /// </summary> 
        protected bool CreateLayer(string strName, short iColor)
        {
            // Stays true when the layer already exists; an existing layer keeps its colour,
            // because iColor is used only for a new record.
            bool funcval = true;
            Transaction pTrans = null;
            if (string.IsNullOrWhiteSpace(strName))
                return false;

            pTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    // Holen der Layermenge 
                    LayerTable pLayerTable
                        = pTrans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    // Falls layer nicht vorhanden ist anlegen 
                    if (!pLayerTable.Has(strName))
                    {
                        // The table was opened for read, so it must be upgraded to write before
                        // Add will accept the new record.
                        pLayerTable.UpgradeOpen();
                        // Neus layer anlegen 
                        LayerTableRecord pLayer = new LayerTableRecord();
                        pLayer.Name = strName;

                        // iColor is taken as an AutoCAD Color Index value, e.g. 1 gives the ACI
                        // red entry.
                        Color pCol = Color.FromColorIndex(ColorMethod.ByAci, iColor);
                        pLayer.Color = pCol;

                        // Neu angelegtn LAyer zur Table  hinzu 
                        pLayerTable.Add(pLayer);

                        // Registers the new record with the transaction so it is committed
                        // together with the table change.
                        pTrans.AddNewlyCreatedDBObject(pLayer, true);

                        pLayer.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    funcval = false;
                }
                pTrans.Commit();
            }
            return funcval;
        }

        /// <summary>
        /// Returns the ids of the entities in the current space, model or paper, whose layer name
        /// equals layerName exactly, including case; it returns an empty collection when none
        /// match. The document is locked for the read, and the ids stay valid after the transaction
        /// ends.
        /// </summary>
        public static ObjectIdCollection GetAllEntitiesFromLayer(string layerName)
        {
            Dbg.Database db = HostApplicationServices.WorkingDatabase;
            Dbg.TransactionManager tm = db.TransactionManager;

            var res = new ObjectIdCollection();

            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (Transaction trans = tm.StartTransaction())
                {
                    BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord;
                    foreach (ObjectId id in btr)
                    {
                        Entity entity = trans.GetObject(id, OpenMode.ForRead) as Entity;
                        // Assumes every record in the block is an Entity, since the result of the
                        // as cast is used without a null check.
                        if (entity.Layer.Equals(layerName))
                            res.Add(entity.ObjectId);
                    }
                    trans.Commit();
                }
            }
            return res;
        }

        /// <summary>
        /// Lists every layer name in table order; with withoutGIPSLayers set, it drops any name
        /// that contains "GIPS_" anywhere, case-sensitively, so "MY_GIPS_X" is dropped but "gips_x"
        /// is kept.
        /// </summary>
        public static List<string> GetLayers(bool withoutGIPSLayers)
        {
            Dbg.Database db = HostApplicationServices.WorkingDatabase;
            Dbg.TransactionManager tm = db.TransactionManager;
            ObjectIdCollection ids = new ObjectIdCollection();

            var res = new List<string>();

            // An open-close transaction is enough for this read-only listing and needs no commit.
            using (Transaction trans = tm.StartOpenCloseTransaction())
            {
                LayerTable lt = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId id in lt)
                {
                    LayerTableRecord ltr = trans.GetObject(id, OpenMode.ForRead) as LayerTableRecord;

                    if (ltr == null)
                        continue;

                    if (!withoutGIPSLayers)
                        res.Add(ltr.Name);
                    else
                    {
                        if (!ltr.Name.Contains("GIPS_"))
                            res.Add(ltr.Name);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Writes the entities of one layer into a new DWG at dwgFilename. It returns silently when
        /// the name is blank or the file already exists, so it never overwrites. It exports
        /// xdata-free temporary copies made by GetClonedEntitiesFromLayer, and then erases and
        /// purges those copies again in the finally block.
        /// </summary>
        public static void DumpLayerToDWG (string sourceLayerName, string dwgFilename)
        {
            if (string.IsNullOrWhiteSpace(dwgFilename))
                return;

            if (System.IO.File.Exists(dwgFilename))
                return;

            Dbg.Database db = HostApplicationServices.WorkingDatabase;
            Dbg.TransactionManager tm = db.TransactionManager;
            ObjectIdCollection objIdCol = null;

            var map = new IdMapping();

            try
            {
                // The ids point to temporary copies in this drawing's model space, not to the
                // user's originals; these copies are what get exported and later removed.
                objIdCol = GetClonedEntitiesFromLayer(sourceLayerName);
                using (Database newDB = new Database())
                {

                using (Transaction myT = newDB.TransactionManager.StartTransaction())
                {
                    BlockTable bt = myT.GetObject(newDB.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = myT.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                    // Wblock-clones the copies from the current database into the new database's
                    // model space; DuplicateRecordCloning.Replace lets incoming symbol records
                    // such as layers replace same-named ones in the target.
                    db.WblockCloneObjects(objIdCol, btr.ObjectId, map, DuplicateRecordCloning.Replace, false);
                    myT.Commit();
                }
                // Saved in the AC1032 DWG format; the using block disposes the in-memory database
                // afterwards.
                newDB.SaveAs(dwgFilename, DwgVersion.AC1032);
                }
              
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The cleanup runs whenever cloning returned ids, even if the wblock or save
                // failed, so the temporary copies do not stay in the drawing.
                if (objIdCol != null)
                {
                    try
                    {
                        using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                        {
                            using (Transaction tr = tm.StartTransaction())
                            {
                                foreach (ObjectId id in objIdCol)
                                {
                                    // The third argument false makes GetObject refuse already
                                    // erased objects; a failing Erase on one copy is swallowed so
                                    // the rest are still removed.
                                    DBObject dbObject = tr.GetObject(id, OpenMode.ForWrite, false);
                                    try
                                    {
                                        dbObject.Erase();
                                    }
                                    catch (System.Exception) { }
                                }
                                // Purge runs on the same collection after the erase loop and
                                // before the commit.
                                db.Purge(objIdCol);

                                tr.Commit();
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Deep-clones the drawable entities of one layer in place and returns the ids of the
        /// top-level copies with their xdata stripped. Only the current space is searched, and
        /// proxies and erased entities are skipped, but the copies always go into model space.
        /// Every pair in the id map, including owned sub-objects, is processed in its own locked
        /// transaction.
        /// </summary>
        private static ObjectIdCollection GetClonedEntitiesFromLayer(string layerName)
        {
            Dbg.Database db = HostApplicationServices.WorkingDatabase;
            Dbg.TransactionManager tm = db.TransactionManager;

            var map = new IdMapping();
            var modelSpaceId = SymbolUtilityServices.GetBlockModelSpaceId(db);
            var entityIds = new ObjectIdCollection();

            using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
            {

                using (Transaction trans = tm.StartTransaction())
                {
                    BlockTable bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord btr = trans.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord;
                    foreach (ObjectId id in btr)
                    {
                        Entity entity = trans.GetObject(id, OpenMode.ForRead) as Entity;
                        if (entity.Layer.Equals(layerName) && !entity.IsAProxy && !entity.IsErased)
                            entityIds.Add(entity.ObjectId);
                    }
                    // With the last argument false, the cloned objects are not
                    // deferred-translated; map collects every original-to-copy id pair, including
                    // objects owned by the entities.
                    db.DeepCloneObjects(entityIds, modelSpaceId, map, false);

                    trans.Commit();
                }
            }
            var res = new ObjectIdCollection();
            foreach (IdPair pair in map)
            {

                // A new document lock and transaction are opened for each mapped pair rather than
                // one for the whole loop.
                using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {

                    using (Transaction trans = tm.StartTransaction())
                    {
                        var bt = trans.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                        // Only mapped objects that are entities are changed; others in the map are
                        // opened for write but left as they are.
                        if (trans.GetObject(pair.Value, OpenMode.ForWrite) is Entity clone)
                        {
                            var regappTable = (trans.GetObject(db.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);

                            // Each assignment sets xdata carrying only one registered
                            // application's name group, which clears that application's data on
                            // the clone; looping over the whole RegApp table removes every
                            // application's xdata in turn.
                            foreach (ObjectId id in regappTable)
                            {
                                var rec = (trans.GetObject(id, OpenMode.ForRead) as RegAppTableRecord);

                                ResultBuffer resultBuffer0 = new ResultBuffer();
                                resultBuffer0.Add(new TypedValue(1001, rec.Name));
                                clone.XData = resultBuffer0;
                            }
                            // Owned objects such as attributes also appear in the map, but only
                            // copies whose source was one of the collected top-level entities are
                            // returned, so the caller can erase exactly those.
                            if (entityIds.Contains(pair.Key))
                                res.Add(pair.Value);
                        }
                        trans.Commit();
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Erases the named layer record. It throws a LayerDeletionException with a localized
        /// message when the layer is missing, cannot be opened as a layer record, or fails to
        /// erase. On the missing and non-layer paths the transaction is committed before the throw;
        /// after a failed Erase it is never committed.
        /// </summary>
        public static void DeleteLayer(string layerName)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            using (doc.LockDocument())
            {
                using (var trans = tm.StartTransaction())
                {
                    var table = trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    if (!table.Has(layerName))
                    {
                        trans.Commit();
                        throw new LayerDeletionException(Resources.ZuLoeschenderLayerExistiertNicht);
                    }

                    // The upgrade happens before the record is opened, so the table is already
                    // write-open when the layer is erased.
                    table.UpgradeOpen();
                    var layer = trans.GetObject(table[layerName], OpenMode.ForRead) as LayerTableRecord;

                    if (layer == null)
                    {
                        trans.Commit();
                        throw new LayerDeletionException(Resources.LayerKonnteNichtGeloeschtWerden);
                    }

                    try
                    {
                        layer.UpgradeOpen();
                        layer.Erase();
                        trans.Commit();
                    }
                    catch (System.Exception)
                    {
                        // The original exception is dropped and only the resource message is kept;
                        // the transaction is disposed without commit, so the erase is rolled back.
                        throw new LayerDeletionException(Resources.LayerKonnteNichtGeloeschtWerden);
                    }
                }
            }
        }

        /// <summary>
        /// Erases every entity on the layer in the current space, skipping any that fail, then
        /// counts again. It returns true only when the second scan finds no entity on the layer, so
        /// a single entity that could not be erased makes the result false.
        /// </summary>
        public static bool DeleteAllEntitiesOnLayer(string layerName)
        {
            var toDelete = GetAllEntitiesFromLayer(layerName);
            // Nothing to delete counts as success, and no lock or transaction is opened.
            if (toDelete.Count == 0)
                return true;
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var tm = doc.Database.TransactionManager;

            using (doc.LockDocument())
            {
                using (Transaction tr = tm.StartTransaction())
                {
                    foreach (ObjectId id in toDelete)
                    {
                        try
                        {
                            DBObject dbObject = tr.GetObject(id, OpenMode.ForRead);
                            if (dbObject == null)
                                continue;
                            dbObject.UpgradeOpen();
                            dbObject.Erase();
                        }
                        catch (System.Exception) { }
                    }
                    tr.Commit();
                }
            }

            // A fresh scan after the commit; erased entities no longer turn up when the block is
            // enumerated, so only survivors are counted.
            return GetAllEntitiesFromLayer(layerName).Count == 0;
        }

        /// <summary>
        /// Runs the checks and steps in a fixed order: existence check, then entity removal, then
        /// the layer record itself. The layer is deleted only after all its entities in the current
        /// space are gone, and each failure stops the sequence with a LayerDeletionException.
        /// </summary>
        public static void DeleteLayerWithAllEntities(string layerName)
        {
            if (!DoesLayerExistInDrawing(layerName))
                throw new LayerDeletionException(Resources.ZuLoeschenderLayerExistiertNicht);

            if (!DeleteAllEntitiesOnLayer(layerName))
                throw new LayerDeletionException(Resources.EsKonntenNichtAlleObjekteGeloeschtWerden + " " + Resources.Layer + ": " + layerName);

            DeleteLayer(layerName);
        }

        /// <summary>
        /// Creates targetLayerName as a copy of sourceLayerName's record with its xdata stripped,
        /// then copies the source layer's entities onto it. If the source is missing or the target
        /// already exists, it shows a message and returns from inside the using block without
        /// committing, so nothing is created.
        /// </summary>
        public static void CopyLayer(string sourceLayerName, string targetLayerName)
        {
            var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            var db = HostApplicationServices.WorkingDatabase;
            var tm = db.TransactionManager;

            using (doc.LockDocument())
            {
                using (var trans = tm.StartTransaction())
                {
                    var table = trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;

                    if (!table.Has(sourceLayerName))
                    {
                        MessageBox.Show(string.Format(Resources.LayerKopieQuellLayerExistiertNicht, targetLayerName));
                        return;
                    }

                    if (table.Has(targetLayerName))
                    {
                        MessageBox.Show(string.Format(Resources.LayerKopieZielLayerExistiertBereits, targetLayerName));
                        return;
                    }

                    foreach (ObjectId id in table)
                    {
                        var layer = trans.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                        if (layer == null)
                            continue;

                        // The table is searched again by exact, case-sensitive name, and the first
                        // match is copied; break stops after it.
                        if (layer.Name.Equals(sourceLayerName))
                        {
                            // Clone produces a non-database-resident copy carrying the source
                            // layer's properties, which is then renamed before being added.
                            var copy = layer.Clone() as LayerTableRecord;
                            copy.Name = targetLayerName;

                            var regappTable = (trans.GetObject(db.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);

                            // Same xdata stripping as for cloned entities: one name-only buffer
                            // per registered application, which leaves the new layer with no
                            // application xdata.
                            foreach (ObjectId rid in regappTable)
                            {
                                var rec = (trans.GetObject(rid, OpenMode.ForRead) as RegAppTableRecord);

                                ResultBuffer resultBuffer0 = new ResultBuffer();
                                resultBuffer0.Add(new TypedValue(1001, rec.Name));
                                copy.XData = resultBuffer0;
                            }

                            table.UpgradeOpen();
                            table.Add(copy);
                            trans.AddNewlyCreatedDBObject(copy, true);
                            copy?.Dispose();
                            break;
                        }
                    }

                    // The new layer must be committed first, because CopyEntitiesOnLayer assigns
                    // it to each entity copy, and that assignment needs the layer to exist in the
                    // database.
                    trans.Commit();

                    CopyEntitiesOnLayer(sourceLayerName, targetLayerName);
                }
            }
        }

        /// <summary>
        /// Duplicates every entity of the current space that is on sourceLayer, moves each copy to
        /// targetLayer and strips its xdata, then appends the copies to the same space. It takes no
        /// document lock itself and relies on the caller, which is CopyLayer, to hold one.
        /// </summary>
        private static void CopyEntitiesOnLayer(string sourceLayer, string targetLayer)
        {
            var db = HostApplicationServices.WorkingDatabase;
            var tm = db.TransactionManager;

            using (var trans = tm.StartTransaction())
            {
                var bt = trans.GetObject(db.BlockTableId, OpenMode.ForWrite) as BlockTable;
                var ms = trans.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

                // The copies are collected first and appended only after the scan, because
                // appending to the block while enumerating it would change the collection being
                // iterated.
                var clones = new List<Entity>();

                foreach (ObjectId id in ms)
                {
                    var ent = trans.GetObject(id, OpenMode.ForRead) as Entity;
                    if (ent == null)
                        continue;

                    if (ent.Layer.Equals(sourceLayer))
                    {
                        var copy = ent.Clone() as Entity;

                        if (copy == null)
                            continue;
                        // Assigning the layer requires targetLayer to exist in the database
                        // already.
                        copy.Layer = targetLayer;

                        var regappTable = (trans.GetObject(db.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);

                        foreach (ObjectId rid in regappTable)
                        {
                            var rec = (trans.GetObject(rid, OpenMode.ForWrite) as RegAppTableRecord);

                            ResultBuffer resultBuffer0 = new ResultBuffer();
                            resultBuffer0.Add(new TypedValue(1001, rec.Name));
                            copy.XData = resultBuffer0;
                        }


                        clones.Add(copy);
                    }
                }
                foreach (Entity clone in clones)
                {
                    // Each copy becomes database-resident here and is registered with the
                    // transaction so that the commit keeps it.
                    ms.AppendEntity(clone);
                    trans.AddNewlyCreatedDBObject(clone, true);
                    clone?.Dispose();
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// Convenience overload that wraps the transactional overload in its own transaction and
        /// commits whatever that call did. A blank name returns false before any transaction
        /// starts.
        /// </summary>
        public static bool CreateLayerIfNotExists(string layerName, Color layercolor = null, double? transparency = null)
        {
            bool success = false;
            if (string.IsNullOrWhiteSpace(layerName))
                return false;

            using (var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                success = CreateLayerIfNotExists(trans, layerName, layercolor, transparency);
                trans.Commit();
            }
            return success;
        }

        /// <summary>
        /// Adds a visible layer named layerName to the working database using the caller's
        /// transaction; the caller must commit it. An existing layer counts as success and keeps
        /// its current colour and transparency. Exceptions are logged and turned into false.
        /// </summary>
        public static bool CreateLayerIfNotExists(Transaction trans, string layerName,
            Color layercolor = null, double? transparency = null)
        {

            if (string.IsNullOrWhiteSpace(layerName))
                return false;

            try
            {
                var db = HostApplicationServices.WorkingDatabase;

                var table = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                if (table == null)
                    return false;


                if (!table.Has(layerName))
                {
                    var layer = new LayerTableRecord
                    {
                        Name = layerName,
                        IsHidden = false
                    };
                    if (layercolor != null)
                        layer.Color = layercolor;
                    // The table was opened for read, so it is upgraded just before the new record
                    // is added.
                    table.UpgradeOpen();
                    table.Add(layer);
                    trans.AddNewlyCreatedDBObject(layer, true);
                    if (transparency.HasValue)
                        layer.Transparency = new Transparency(((byte)(transparency.Value * 255)));
                    layer?.Dispose();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Message("CreateLayerIfNotExists layer=" + layerName);
                Log.Message(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Assigns a layer name to an entity that already belongs to a database, without a
        /// transaction of its own. An entity with no database, an empty name or an assignment that
        /// throws is logged and returns false. A null entity throws before any check, because its
        /// Database property is read first.
        /// </summary>
        public static bool SetLayer(Autodesk.AutoCAD.DatabaseServices.Entity dbEntity, string layer)
        {
            bool funcVal = false;
            if (dbEntity.Database != null)
            {
                if (!String.IsNullOrEmpty(layer))
                {
                    try
                    {
                        dbEntity.Layer = layer;
                        funcVal = true;
                    }
                    catch (System.Exception ex)
                    {
                        Log.Message("Fehler in SetLayer " + dbEntity.GetType().Name + " " + layer);
                        Log.Message(ex);
                    }

                }
                else
                {
                    Log.Message("SetLayer " + dbEntity.GetType().Name + " mit leerem String aufgerufen !");
                }
            }
            else
            {
                Log.Message("SetLayer " + dbEntity.GetType().Name + " mit leerer DB aufgerufen !");
            }
            return funcVal;
        }

        /// <summary>
        /// Carries only a message, which comes from the localized resources used by DeleteLayer and
        /// DeleteLayerWithAllEntities.
        /// </summary>
        public class LayerDeletionException : System.Exception
        {
            public LayerDeletionException(string message) : base(message)
            {
            }
        }

        #endregion
    }
}
