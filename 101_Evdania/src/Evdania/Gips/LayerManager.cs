/*
 * Provides layer helpers for the drawing open in BricsCAD. They switch layers on and off, rename
 * them, check whether they exist, create and list them, delete them with their entities, copy a
 * layer with its entities, and export one layer's entities to a new DWG file. Most methods start
 * their own transaction on the working database, and several also lock the active document before
 * editing. Errors are handled per method: some show a message box and return false, some write to
 * the Evdania logger, and the deletion methods throw LayerDeletionException. DumpLayerToDWG gets
 * temporary model-space copies from GetClonedEntitiesFromLayer, exports them, then erases and
 * purges them. DeleteLayerWithAllEntities runs the existence check, the entity deletion and the
 * layer erase in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Bricscad.ApplicationServices;
using RuntimeTD = Teigha.Runtime;
using Teigha.DatabaseServices;
using Teigha.Colors;

using Evdania.Gips.Acad.Properties;

using Application = Bricscad.ApplicationServices.Application;


namespace Evdania.Gips
{
    /// <summary>
    /// Has no fields, so it keeps no state between calls; each method reads
    /// HostApplicationServices.WorkingDatabase or the active document again. CreateLayer is the
    /// only instance member; every other method is static.
    /// </summary>
    public class LayerManager
    {
        #region Layerfkt.

        /// <summary> 
        /// Die Funktion setzt einen oder mehrere Layer ein bzw aus.
        /// Übergebn wird die Layerbezeichnung (mit dem '*'-Zeichen als spezieller Platzhalter für beliebig vielen beliebigen Buchstaben!)
        /// und true(Layer aus) oder false (Layer ein)
        /// </summary>
        /// <param name="strLayer"></param>
        /// <param name="bOn"></param>
        /// <returns></returns>
        public static bool OnOff(string strLayer, bool bOn)
        {
            // Stays true when the layer is not found, so a missing layer reports success and
            // nothing is changed.
            bool ret = true;

            // Get the current database and start the Transaction Manager
            Database acCurDb;
            Transaction pTrans = null;
            acCurDb = HostApplicationServices.WorkingDatabase;
            pTrans = acCurDb.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    var lyTbl = (LayerTable)pTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead);

                    // Has() looks up the exact name only; the method body does no wildcard
                    // matching, so a name containing '*' only matches a layer of that literal
                    // name.
                    if (lyTbl.Has(strLayer))
                    {
                        var lyId = lyTbl[strLayer];
                        var lyTblRcd = (LayerTableRecord)pTrans.GetObject(lyId, OpenMode.ForWrite);
                        // Sets IsOff to the inverse of bOn, so bOn == true switches the layer on
                        // and false switches it off.
                        lyTblRcd.IsOff = !bOn;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ret = false;
                }
                // Commit runs even after a caught exception, so changes made before the failure
                // are still written.
                pTrans.Commit();
            }

            return ret;
        }

        /// <summary>
        /// Ändert die Bezeichnung eines Layers
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="targetName"></param>
        public static void RenameLayer(string sourceName, string targetName)
        {
            var trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    var lyTbl = (LayerTable)trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);

                    // If sourceName is not found, nothing happens and no message is shown.
                    if (lyTbl.Has(sourceName))
                    {
                        var lyId = lyTbl[sourceName];
						var lyTblRcd = (LayerTableRecord)trans.GetObject(lyId, OpenMode.ForWrite);
                        // targetName is assigned with no check here that it is free; if the
                        // assignment throws, the catch shows the message and the transaction below
                        // still commits.
                        lyTblRcd.Name = targetName;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                trans.Commit();
            }
        }

        /// <summary> 
        /// Zeigt, ob der ein- oder mehrere Layer ein oder aus sind..
        /// Übergbn wird die Layerbezeichnung
        /// Ist der Layer eich => true oder andernfalls false
        /// </summary>
        /// <param name="strLayer"></param>
        /// <returns></returns>
        public static bool IsOn(string strLayer)
        {
            // Starts as true, so a layer that is not in the table is reported as on; only a caught
            // exception gives false for a layer that could not be read.
            bool ret = true;

            // Get the current database and start the Transaction Manager
            Database acCurDb;
            Transaction pTrans = null;
            acCurDb = HostApplicationServices.WorkingDatabase;
            pTrans = acCurDb.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    var lyTbl = (LayerTable)pTrans.GetObject(acCurDb.LayerTableId, OpenMode.ForRead);

                    if (lyTbl.Has(strLayer))
                    {
                        var lyId = lyTbl[strLayer];

                        var lyTblRcd = (LayerTableRecord)pTrans.GetObject(lyId, OpenMode.ForRead);
                        // Reads the record only, so the transaction makes no change even though it
                        // is committed.
                        ret = !lyTblRcd.IsOff;
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ret = false;
                }
                pTrans.Commit();
            }

            return ret;
        }

        /// <summary>
        /// Überprüft, ob der Layer schon im Drawing existiert
        /// </summary>
        /// <param name="layerName"></param>
        public static bool DoesLayerExistInDrawing(string layerName)
        {
            // Uses the active document's transaction manager but reads the working database's
            // layer table, so both must refer to the same drawing.
            using (var trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    var layerTable = (LayerTable)trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);

                    if (layerTable.Has(layerName))                
                        return true;                
                    else                    
                        return false;
                }
                catch (Exception)
                {
                    // Any failure while reading the table is reported as "does not exist" instead
                    // of being passed on.
                    return false;
                }
                finally
                {
                    // The finally block commits on both return paths, so the transaction is closed
                    // before the result reaches the caller.
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Returns false only for a blank name or a caught exception; if the layer already exists,
        /// it returns true without changing its color.
        /// </summary>
        protected bool CreateLayer(string strName, short iColor)
        {
            bool ret = true;

            Transaction pTrans = null;

            // Checks the name before the transaction starts, so a blank name never opens a
            // transaction.
            if (string.IsNullOrWhiteSpace(strName))
            {
                return false;
            }

            // Get the current database and start the Transaction Manager
            pTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (pTrans)
            {
                try
                {
                    var acLyTbl = (LayerTable)pTrans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);

                    // Add the new layer,
                    // Create a new layer table record and name the layer
                    if (!acLyTbl.Has(strName))
                    {
                        // The table was opened for read, so it is upgraded to write only when a
                        // record is actually added.
                        acLyTbl.UpgradeOpen();
                        var pLyTblRcd = new LayerTableRecord
                        {
                            Name = strName
                        };

                        // Create a color
                        var color = Color.FromColorIndex(ColorMethod.ByAci, iColor);

                        // Assign the color to the layer table record
                        pLyTblRcd.Color = color;

                        acLyTbl.Add(pLyTblRcd);

                        // Add the new object to the transaction
                        pTrans.AddNewlyCreatedDBObject(pLyTblRcd, true);

                        // Dispose of the new object
                        pLyTblRcd.Dispose();
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    ret = false;
                }

                // Now let's commit the changes to the database
                pTrans.Commit();
            }

            return ret;
        }


        /// <summary>
        /// Returns the ids of the entities whose layer name matches layerName exactly, using a
        /// case-sensitive string comparison. It scans the current space, not always model space,
        /// and returns an empty collection when nothing matches.
        /// </summary>
        public static ObjectIdCollection GetAllEntitiesFromLayer(string layerName)
        {
            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;
            var objIds = new ObjectIdCollection();
		    // Locks the active document so the method can also be called from outside a command
		    // context, such as from a form.
		    using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (var trans = transMan.StartTransaction())
                {
                    BlockTable blkTbl = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord blkTblRcd = (BlockTableRecord)(trans.GetObject(database.CurrentSpaceId, OpenMode.ForRead));

                    foreach (var id in blkTblRcd)
                    {
                        // Uses the "as Entity" cast, so an entry in the space that is not an
                        // Entity gives null for dbObj before the Layer check.
                        var dbObj = trans.GetObject(id, OpenMode.ForRead) as Entity;
                        if (dbObj.Layer.Equals(layerName))
                        {
                            objIds.Add(dbObj.ObjectId);
                        }
                    }
                    trans.Commit();
                }
            }
            return objIds;
        }

        /// <summary>
        /// Returns every layer name in table order; when withoutGIPSLayers is true, names
        /// containing "GIPS_" anywhere are skipped. The check is case-sensitive, so "X_GIPS_A" is
        /// skipped but "gips_a" is kept.
        /// </summary>
        public static List<string> GetLayers(bool withoutGIPSLayers)
        {
            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;

            var entityIds = new ObjectIdCollection();
            var layerNames = new List<string>();
            // An open-close transaction is used here because the method only reads the records.
            using (var trans = database.TransactionManager.StartOpenCloseTransaction())
            {
                SymbolTable table = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
                foreach (ObjectId id in table)
                {
                    LayerTableRecord layer = trans.GetObject(id, OpenMode.ForRead) as LayerTableRecord;
                    if (layer != null)
                    {
                        if (withoutGIPSLayers == false)
                            layerNames.Add(layer.Name);
                        else
                        {
                            if (!(layer.Name.Contains("GIPS_")))
                                layerNames.Add(layer.Name);
                        }
                    }
                }
            }
            return layerNames;
        }

        /// <summary>
        /// Die Objekte aus dem Layer ins neue DWG schreiben.
        /// </summary>
        /// <param name="sourceLayerName"></param>
        /// <param name="dwgFilename"></param>
        public static void DumpLayerToDWG(string sourceLayerName, string dwgFilename)
        {
            // Returns without doing anything for a blank path or for a file that already exists,
            // so an existing DWG is never overwritten.
            if (string.IsNullOrWhiteSpace(dwgFilename))
            {
                return;
            }

            if (System.IO.File.Exists(dwgFilename))
            {
                return;
            }

            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;

            ObjectIdCollection clonedEntitiesList = null;
            var idMap = new IdMapping();
            try
            {
                // Gets ids of temporary copies made in model space, not the originals. The finally
                // block below erases these copies again.
                clonedEntitiesList = GetClonedEntitiesFromLayer(sourceLayerName);

                using (var tempDb = new Database())
                {
                using (var trans = tempDb.TransactionManager.StartTransaction())
                {
                    var blkTbl = trans.GetObject(tempDb.BlockTableId, OpenMode.ForRead) as BlockTable;
                    var blkTblRcd = trans.GetObject(blkTbl[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                    // Copies the temporary entities into the new database's model space.
                    // DuplicateRecordCloning.Replace lets records they depend on, such as layers,
                    // replace same-named records already in the new database.
                    database.WblockCloneObjects(clonedEntitiesList, blkTblRcd.ObjectId, idMap, DuplicateRecordCloning.Replace, false);

                    trans.Commit();
                }

                // Saves in the newest DWG format the host supports; the temporary Database is
                // disposed when the using block ends.
                tempDb.SaveAs(dwgFilename, DwgVersion.Newest);
                }
                // The finally block still runs after this return, so the cleanup happens on
                // success as well as on failure.
                return;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Cleanup runs only if the cloning step returned a collection. If
                // GetClonedEntitiesFromLayer threw, the variable is still null and there is
                // nothing to remove.
                if (clonedEntitiesList != null)
                {
                    try
                    {
                        using (Application.DocumentManager.MdiActiveDocument.LockDocument())
                        {
                            using (var trans = database.TransactionManager.StartTransaction())
                            {
                                foreach (ObjectId objId in clonedEntitiesList)
                                {
                                    // Opens the copies with openErased set to false, and
                                    // per-object Erase errors are ignored so one failure does not
                                    // stop the others from being removed.
                                    var dbObj = trans.GetObject(objId, OpenMode.ForWrite, false);
                                    try
                                    {
                                        dbObj.Erase();
                                    }
                                    catch (System.Exception) { }
                                }
                                // Purge is given the erased copies; the commit that follows makes
                                // the erase permanent in the drawing.
                                database.Purge(clonedEntitiesList);
                                trans.Commit();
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
        /// Diese Funktion liest die Objekte aus der MS und hängt sie in eine Objektliste an
        /// </summary>
        /// <param name="layerName"></param>
        /// <returns></returns>
        private static ObjectIdCollection GetClonedEntitiesFromLayer(string layerName)
        {
            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;

            // Create Original->Clone Objects,IdMap 
            var idMap = new IdMapping();

            // Clones always go to model space, even when the entities were read from the current
            // space, such as a layout.
            ObjectId msId = SymbolUtilityServices.GetBlockModelSpaceId(database);
            var entityIds = new ObjectIdCollection();
            using (Application.DocumentManager.MdiActiveDocument.LockDocument())
            {
                using (var trans = transMan.StartTransaction())
                {
                    BlockTable blkTbl = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord blkTblRcd = (BlockTableRecord)(trans.GetObject(database.CurrentSpaceId, OpenMode.ForRead));

                    foreach (var id in blkTblRcd)
                    {
                        var dbObj = trans.GetObject(id, OpenMode.ForRead) as Entity;
                        if (dbObj.Layer.Equals(layerName) && !dbObj.IsAProxy && !dbObj.IsErased)
                        {
                            entityIds.Add(dbObj.ObjectId);
                        }
                    }
                    // DeepCloneObjects fills idMap with original-to-clone pairs; besides the
                    // selected entities, these pairs can include objects they own.
                    database.DeepCloneObjects(entityIds, msId, idMap, false);
                    trans.Commit();
                }
            }

            var clonedEntityIds = new ObjectIdCollection();
            // Each pair is handled in its own document lock and transaction, so a drawing with N
            // mapped pairs opens N transactions here.
            foreach (IdPair idp in idMap)
            {
                using (Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    using (var trans = transMan.StartTransaction())
                    {
                        BlockTable blkTbl = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);

                        var clonedObj = trans.GetObject(idp.Value, OpenMode.ForWrite) as Entity;
                        if (clonedObj != null)
                        {
                            // For each registered application, assigns the clone a buffer that
                            // holds only that application's name.
                            RegAppTable regAppTable = (transMan.GetObject(database.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);
                            foreach (ObjectId id in regAppTable)
                            {
                                RegAppTableRecord regAppRecord;
                                regAppRecord = trans.GetObject(id, OpenMode.ForRead) as RegAppTableRecord;
                                ResultBuffer rb = new ResultBuffer();
                                rb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, regAppRecord.Name));
                                clonedObj.XData = rb;
                            }

                            // Skips pairs whose key is not one of the selected entities, so clones
                            // of owned sub-objects are not returned as separate ids.
                            if (entityIds.Contains(idp.Key))
                            {
                                clonedEntityIds.Add(idp.Value);
                            }
                        }
                        trans.Commit();
                    }
                }
            }

            return clonedEntityIds;
        }

        /// <summary>
        /// Löscht einen Layer und alle seine Objekte
        /// </summary>
        /// <param name="layerName"></param>
        public static void DeleteLayer(string layerName)
        {
            // Erases only the layer table record; entities on the layer are not touched here.
            // Callers that need them gone use DeleteLayerWithAllEntities.
            var doc = Application.DocumentManager.MdiActiveDocument;

            var trans = HostApplicationServices.WorkingDatabase.TransactionManager;
            using (doc.LockDocument())
            {
                using (var ctrans = trans.StartTransaction())
                {
                    var lyrTbl = ctrans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
                    // Commits the read-only transaction before throwing, so the transaction is
                    // ended before the exception leaves the method.
                    if (!lyrTbl.Has(layerName))
                    {
                        ctrans.Commit();
                        throw new LayerDeletionException(Resources.ZuLoeschenderLayerExistiertNicht);
                    }
                    lyrTbl.UpgradeOpen();
                    var layerId = lyrTbl[layerName];

                    var layerTblRcd = (LayerTableRecord)ctrans.GetObject(layerId, OpenMode.ForRead);
                    if (layerTblRcd == null)
                    {
                        ctrans.Commit();
                        throw new LayerDeletionException(Resources.LayerKonnteNichtGeloeschtWerden);
                    }

                    try
                    {
                        layerTblRcd.UpgradeOpen();
                        // Erase(true) marks the record erased; this can throw, for example for a
                        // layer the drawing still needs, and such a failure is turned into a
                        // LayerDeletionException.
                        layerTblRcd.Erase(true);
                        ctrans.Commit();
                    }
                    catch (Exception)
                    {
                        throw new LayerDeletionException(Resources.LayerKonnteNichtGeloeschtWerden);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no matching entities remain in the current space afterwards, including
        /// when there were none to begin with. Failures on single objects are ignored and only show
        /// up through the final recount.
        /// </summary>
        public static bool DeleteAllEntitiesOnLayer(string layerName)
        {
            var objIds = GetAllEntitiesFromLayer(layerName);
            if (objIds.Count == 0)
            {
                return true;
            }

            var doc = Application.DocumentManager.MdiActiveDocument;
            var transMan = doc.Database.TransactionManager;
            using (doc.LockDocument())
            {
                using (var trans = transMan.StartTransaction())
                {
                    foreach (ObjectId objId in objIds)
                    {
                        try
                        {
                            var dbObj = trans.GetObject(objId, OpenMode.ForRead);
                            if (dbObj == null)
                            {
                                continue;
                            }
                            dbObj.UpgradeOpen();
                            dbObj.Erase(true);
                        }
                        catch (System.Exception) { }
                    }
                    trans.Commit();
                }
            }
            // Scans the current space again after the commit, so the result reflects what is
            // actually left, not how many Erase calls succeeded.
            return GetAllEntitiesFromLayer(layerName).Count == 0;
        }

        /// <summary>
        /// Runs the steps in order: existence check, erasing the entities, then erasing the layer.
        /// The layer is removed only after DeleteAllEntitiesOnLayer has reported that no entities
        /// remain in the current space.
        /// </summary>
        public static void DeleteLayerWithAllEntities(string layerName)
        {
            if (!DoesLayerExistInDrawing(layerName))
            {
                throw new LayerDeletionException(Resources.ZuLoeschenderLayerExistiertNicht);
            }

            if (!DeleteAllEntitiesOnLayer(layerName))
            {
                throw new LayerDeletionException(Resources.EsKonntenNichtAlleObjekteGeloeschtWerden + " " + Resources.Layer + ": " + layerName);
            }

            DeleteLayer(layerName);
        }

        /// <summary>
        /// Der targetLayerName bekommt alle Attribute des sourceLayerName
        /// </summary>
        /// <param name="sourceLayerName"></param>
        /// <param name="targetLayerName"></param>
        public static void CopyLayer(string sourceLayerName, string targetLayerName)
        {
            var doc = Application.DocumentManager.MdiActiveDocument;
            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;
            using (doc.LockDocument())
            {
                using (var trans = transMan.StartTransaction())
                {
                    LayerTable layerTable = (LayerTable)trans.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                    if (!layerTable.Has(sourceLayerName))
                    {
                        // The message is formatted with targetLayerName; the early return disposes
                        // the transaction without a commit, and nothing has been changed at this
                        // point.
                        MessageBox.Show(string.Format(Resources.LayerKopieQuellLayerExistiertNicht, targetLayerName));
                        return;
                    }
                    if (layerTable.Has(targetLayerName))
                    {
                        MessageBox.Show(string.Format(Resources.LayerKopieZielLayerExistiertBereits, targetLayerName));
                        return;
                    }

                    // Walks the table to find the source record by exact name; the break after the
                    // first match means at most one copy is added.
                    foreach (ObjectId layerId in layerTable)
                    {
                        var layer = trans.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                        if (layer == null)
                            continue;

                        if (!layer.Name.Equals(sourceLayerName))
                        {
                            continue;
                        }

                        // Clone() gives a record that is not yet in the database, so it is renamed
                        // before layerTable.Add is called.
                        var targetLayer = layer.Clone() as LayerTableRecord;
                        targetLayer.Name = targetLayerName;
                        RegAppTable regAppTable = (trans.GetObject(database.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);
                        // For each registered application, assigns the copied layer a buffer that
                        // holds only that application's name.
                        foreach (ObjectId id in regAppTable)
                        {
                            RegAppTableRecord regAppRecord;
                            regAppRecord = trans.GetObject(id, OpenMode.ForRead) as RegAppTableRecord;
                            ResultBuffer rb = new ResultBuffer();
                            rb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, regAppRecord.Name));
                            targetLayer.XData = rb;
                        }
                        layerTable.UpgradeOpen();
                        layerTable.Add(targetLayer);
                        trans.AddNewlyCreatedDBObject(targetLayer, true);
                        targetLayer?.Dispose();
                        break;
                    }
                    // Commits first so the new layer is in the table before CopyEntitiesOnLayer
                    // assigns entities to it by name in a separate transaction.
                    trans.Commit();
                    CopyEntitiesOnLayer(sourceLayerName, targetLayerName);
                }
            }
        }

        /// <summary>
        /// Copies every entity on sourceLayer in the current space onto targetLayer. It puts an
        /// XData buffer holding a registered application's name on each copy, then appends the
        /// copies to the same space.
        /// </summary>
        private static void CopyEntitiesOnLayer(string sourceLayer, string targetLayer)
        {
            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;
            using (var trans = transMan.StartTransaction())
            {
                var blkTable = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForWrite, false);
                var blkTblRcd = (BlockTableRecord)trans.GetObject(database.CurrentSpaceId, OpenMode.ForWrite, false);

                // Copies are collected first and appended after the loop, so the record is not
                // extended while its entries are being enumerated.
                var cloned = new List<Entity>();
                foreach (var id in blkTblRcd)
                {
                    var dbObj = trans.GetObject(id, OpenMode.ForRead) as Entity;
                    if (dbObj == null)
                    {
                        continue;
                    }
                    if (!dbObj.Layer.Equals(sourceLayer))
                    {
                        continue;
                    }
                    // A clone that cannot be cast back to Entity is skipped without any message.
                    var clone = dbObj.Clone() as Entity;
                    if (clone == null)
                    {
                        continue;
                    }
                    clone.Layer = targetLayer;

                    RegAppTable regAppTable = (transMan.GetObject(database.RegAppTableId, OpenMode.ForRead, false) as RegAppTable);
                    foreach (ObjectId regAppId in regAppTable)
                    {
                        RegAppTableRecord regAppRecord;
                        regAppRecord = trans.GetObject(regAppId, OpenMode.ForWrite) as RegAppTableRecord;
                        ResultBuffer rb = new ResultBuffer();
                        rb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, regAppRecord.Name));
                        clone.XData = rb;
                    }

                    cloned.Add(clone);
                }

                foreach (Entity entity in cloned)
                {
                    blkTblRcd.AppendEntity(entity);
                    trans.AddNewlyCreatedDBObject(entity, true);
                    entity?.Dispose();
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Wraps the transaction overload in a transaction of its own and commits it; it returns
        /// the overload's result, or false for a blank name.
        /// </summary>
        public static bool CreateLayerIfNotExists(string layerName, Color layercolor = null, double? transparency = null)
        {
            bool bOK = false;

            if (string.IsNullOrWhiteSpace(layerName))
            {
                return false;
            }

            var database = HostApplicationServices.WorkingDatabase;
            var transMan = database.TransactionManager;
			using (Transaction trans = transMan.StartTransaction())
			{			
					bOK = LayerManager.CreateLayerIfNotExists(trans, layerName, layercolor, transparency);
					trans.Commit();
            }
            return bOK;
        }

        /// <summary>
        /// Uses the caller's transaction and does not commit it. Returns true both when it creates
        /// the layer and when the layer already exists. Returns false for a blank name or a logged
        /// exception.
        /// </summary>
        public static bool CreateLayerIfNotExists(Transaction trans, string layerName, Color layercolor = null, double? transparency = null)
        {
			if (string.IsNullOrWhiteSpace(layerName))
            {
                return false;
            }

			try
			{
				Database database = HostApplicationServices.WorkingDatabase;
				LayerTable layerTable = trans.GetObject(database.LayerTableId, OpenMode.ForRead) as LayerTable;
				if (layerTable == null)
				{
					return false;
				}

				if (!layerTable.Has(layerName))
				{
					var layerTblRec = new LayerTableRecord
					{
						Name = layerName,
						IsHidden = false
					};
					// Without a color argument, the record keeps the default color given to a new
					// LayerTableRecord.
					if (layercolor != null)
					{
						layerTblRec.Color = layercolor;
					}

					layerTable.UpgradeOpen();
					layerTable.Add(layerTblRec);
					trans.AddNewlyCreatedDBObject(layerTblRec, true);
					if (transparency != null)
						layerTblRec.Transparency = new Transparency((byte)(transparency.Value * 255));

					// The record has already been handed to the transaction by
					// AddNewlyCreatedDBObject, so the transparency is set before this Dispose.
					layerTblRec?.Dispose();
				}
				return true;
			}
			catch(Exception ex)
			{
				Evdania.IO.Logger.Log.Message("CreateLayerIfNotExists layer=" + layerName);
				Evdania.IO.Logger.Log.Message(ex.Message);
				return false;
			}
		}
		/// <summary>
		/// Versetzt einen Entity auf den übergebenen Layer
		/// </summary>
		/// <param name="dbEntity">Entity, dessen Layer gesetzt werden soll</param>
		/// <param name="layer">der Layer auf den der Entity gesetzt werden soll</param>
		/// <returns></returns>
		public static bool SetLayer(Entity dbEntity, string layer)
        {
            bool retVal = false;
            if (dbEntity.Database != null)
            {
                if (!string.IsNullOrEmpty(layer))
                {
                    try
                    {
                        // The entity must already be open for write and the layer must exist;
                        // either failure shows up as an exception that is logged here.
                        dbEntity.Layer = layer;
                        retVal = true;
                    }
                    catch (Exception ex)
                    {
						Evdania.IO.Logger.Log.Message("Fehler in SetLayer " + dbEntity.GetType().Name + " " + layer);
						Evdania.IO.Logger.Log.Message(ex);
					}
                }
                else
                {
					Evdania.IO.Logger.Log.Message("SetLayer " + dbEntity.GetType().Name + " mit leerem String aufgerufen !");
				}
            }
            else
            {
				Evdania.IO.Logger.Log.Message("SetLayer " + dbEntity.GetType().Name + " mit leerer DB aufgerufen !");
			}
            return retVal;
        }

		#endregion Layerfkt.
		#region Subclass
		/// <summary>
		/// Thrown by DeleteLayer and DeleteLayerWithAllEntities with a message from the resources,
		/// so callers can catch deletion failures apart from other exceptions.
		/// </summary>
		public class LayerDeletionException : Exception
        {
            public LayerDeletionException(string message)
                : base(message)
            {
            }
        }
    }
		#endregion Subclass
}
