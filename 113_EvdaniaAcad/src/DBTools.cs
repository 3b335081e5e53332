/*
 * Gathers static helpers around the drawing database. Each one either opens its own transaction
 * from the Database or works inside one the caller passes, and many catch errors and return null
 * or false. GetDBObject<T> is the common opener and can commit or abort the caller's transaction
 * when finish is set. CheckDatabase guards the database-taking methods against null, and ShowError
 * receives caught error messages. Further helpers find line types, measure extents, erase or
 * unerase entities, and read an entity's type or a named property through reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

using Evdania.Acad.Properties;

namespace Evdania.Acad
{
    public static class DBTools
    {
        #region public mehoden
        /// <summary>
        /// get a block reference with the given position and blockname
        /// </summary>
        /// <param name="database">Zeichnung</param>
        /// <param name="transaction">Die Transaktion</param>
        /// <param name="name">Block Name</param>
        /// <param name="position">Einfügepunkt</param>
        /// <returns>BlockReference</returns>
        public static BlockReference GetBlockReference(Database database, Transaction transaction, string name,
            Point3d position)
        {
            // The new BlockReference exists only in memory until the caller appends it to a block
            // table record. Null comes back for a null database or an unknown block name.
            BlockReference OReference = null;

            if (CheckDatabase("GetBlockReference", database))
            {
                // finish is false, so the caller's transaction stays open for further use.
                BlockTable btb = GetDBObject<BlockTable>(transaction, database.BlockTableId, OpenMode.ForRead, false);

                if (btb != null && btb.Has(name))
                {
                    OReference = new BlockReference(position, btb[name]);
                }
            }

            return OReference;
        }

        /// <summary>
        /// gets a ObjectId for a LineType
        /// </summary>
        /// <param name="dataBase">Zeichnung</param>
        /// <param name="lineTyp"></param>
        /// <param name="oid">ObjectId of LineType</param>
        public static bool GetLineTypId(Database dataBase, string lineTyp, ref ObjectId oid)
        {
            bool ok = false;

            // Runs in its own short transaction. oid is written only when the line type exists;
            // otherwise the caller's value is left as it was.
            if (CheckDatabase("GetLineTypId", dataBase))
            {
                Transaction trans = dataBase.TransactionManager.StartTransaction();
                using (trans)
                {
                    LinetypeTable ltTab = trans.GetObject(dataBase.LinetypeTableId, OpenMode.ForRead) as LinetypeTable;

                    if (ltTab != null && ltTab.Has(lineTyp))
                    {
                        ok = true;
                        oid = ltTab[lineTyp];
                    }
                    trans.Commit();
                }
            }

            return ok;
        }

        /// <summary>
        /// get the dbOject at the given point
        /// </summary>
        /// <param name="trans">transaction</param>
        /// <param name="oid">objectId of entity</param>
        /// <param name="point">point3d</param>
        /// <param name="distance">distance between point and entity</param>
        /// <returns>DBObject  or null</returns>
        public static DBObject GetDBObjectAtPoint(Transaction trans, ObjectId oid, Point3d point, out double distance)
        {
            DBObject dBObject = null;
            distance = double.MaxValue;
            try
            {
                DBObject obj = trans.GetObject(oid, OpenMode.ForRead);

                // The object's bounding box decides the hit. Null bounds leave distance at
                // double.MaxValue and return null.
                Extents3d? rectExt = ((Drawable)obj).Bounds;
                if (rectExt == null)
                {
                    return dBObject;
                }

                // distance is the smallest gap along either axis between the point and the box's
                // min or max edges. Example: box (0,0)-(10,10) and point (3,8) give dist1 =
                // min(3,8) = 3 and dist2 = min(7,2) = 2, so distance is 2. It is filled even when
                // the point lies outside and null is returned.
                double dist1 = Math.Min(Math.Abs(rectExt.Value.MinPoint.X - point.X), Math.Abs(rectExt.Value.MinPoint.Y - point.Y));
                double dist2 = Math.Min(Math.Abs(point.X - rectExt.Value.MaxPoint.X), Math.Abs(point.Y - rectExt.Value.MaxPoint.Y));
                distance = Math.Min(dist1, dist2);

                // The object is returned only when the point lies inside the box or on its edge in
                // X and Y; Z is ignored.
                if (rectExt.Value.MinPoint.X <= point.X && rectExt.Value.MinPoint.Y <= point.Y
                    && rectExt.Value.MaxPoint.X >= point.X && rectExt.Value.MaxPoint.Y >= point.Y)
                {
                    dBObject = obj;
                }
            }
            catch (Exception e)
            {
                ShowError("GetDBObjectAtPoint", e.Message);
            }
            return dBObject;
        }

        /// <summary>
        /// try to find the dbobject with given mode and id
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="trans">transaction</param>
        /// <param name="oid">ObjectId of Entity</param>
        /// <param name="mode">OpenMode</param>
        /// <param name="finish">commit or abort after opening the object, if true</param>
        /// <returns>T : T</returns>
        public static T GetDBObject<T>(this Transaction trans, ObjectId oid, OpenMode mode, bool finish)
            where T : DBObject
        {
            // Returns default(T), that is null, when the object is of another type or cannot be
            // opened.
            T obj = default(T);
            bool ok = false;
            try
            {
                // Opening with openErased true also reaches erased objects.
                DBObject dbObj = trans.GetObject(oid, mode, true);
                // ok marks that the open succeeded, even if the type check below then fails. With
                // finish set, the transaction is committed in that case too.
                ok = true;
                if (dbObj != null && dbObj is T)
                {
                    obj = dbObj as T;
                }
            }
            catch (Exception e)
            {
                ShowError("GetDBObject<" + typeof(T).Name + ">", e.Message);
            }
            finally
            {
                // With finish set, the caller's transaction ends here: committed after a
                // successful open, aborted after an exception.
                if (finish)
                {
                    if (ok)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Abort();
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// gets the Extentents from all Objects
        /// </summary>
        /// <param name="dataBase">Zeichnung</param>
        /// <param name="oids">ObjectIds of Objects</param>
        /// <returns>Extents3d</returns>
        public static Extents3d GetExtents(Database dataBase, ObjectId[] oids)
        {
            Extents3d result = new Extents3d();
            // first seeds the result with the first available bounds, so the empty starting value
            // never enters the union. If no entity has bounds, the empty Extents3d is returned.
            bool first = true;

            if (CheckDatabase("GetExtents", dataBase))
            {
                Transaction trans = dataBase.TransactionManager.StartTransaction();
                using (trans)
                {
                    foreach (ObjectId oid in oids)
                    {
                        // Ids that are not entities give null here and are passed over.
                        Entity entity = GetDBObject<Entity>(trans, oid, OpenMode.ForRead, false);

                        if (entity != null)
                        {
                            Extents3d? rectExt = ((Drawable)entity).Bounds;
                            if (rectExt != null)
                            {
                                if (first)
                                {
                                    result = rectExt.Value;
                                    first = false;
                                }
                                else
                                {
                                    result.AddExtents(rectExt.Value);
                                }
                            }
                        }
                    }
                    trans.Commit();
                }
            }
            return result;
        }

        /// <summary>
        /// erase (true) or open (false) an entity
        /// </summary>
        /// <param name="dataBase">Zeichnung</param>
        /// <param name="oid">ObjectId of Entity</param>
        /// <param name="erase">bool</param>
        public static bool EraseEntity(Database dataBase, ObjectId oid, bool erase)
        {
            // ok stays false for a null database or a failed open. It turns true once the object
            // is reached, even when its erase state already matched.
            bool ok = false;
            if (CheckDatabase("EraseEntity", dataBase))
            {
                Transaction trans = dataBase.TransactionManager.StartTransaction();
                using (trans)
                {
                    try
                    {
                        DBObject entity = trans.GetObject(oid, OpenMode.ForWrite, true);

                        if (entity != null)
                        {
                            // Erase is called only when the state must change. Passing false
                            // brings back an erased entity, which the openErased open above makes
                            // reachable.
                            if (entity.IsErased != erase)
                            {
                                entity.Erase(erase);
                            }
                            ok = true;
                        }
                    }
                    catch (Exception e)
                    {
                        ShowError("EraseEntity", e.Message);
                    }
                    finally
                    {
                        // The transaction is committed only when ok; any exception aborts it.
                        if (ok)
                        {
                            trans.Commit();
                        }
                        else
                        {
                            trans.Abort();
                        }
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// erase (true) or open (false) an entity
        /// </summary>
        /// <param name="dataBase">Zeichnung</param>
        /// <param name="listOids">Liste mit den ObjectIds. Entities werden am Ende der Liste angefangen.</param>
        /// <param name="erase">bool</param>
        public static bool EraseEntities(Database dataBase, List<ObjectId> listOids, bool erase)
        {
            bool ok = false;

            if (CheckDatabase("EraseEntities", dataBase))
            {
                Transaction trans = dataBase.TransactionManager.StartTransaction();
                using (trans)
                {
                    // finish true lets the private overload commit or abort this transaction
                    // itself.
                    ok = EraseEntities(trans, listOids, erase, true);
                }
            }
            return ok;
        }

        /// <summary>
        /// erase all entities
        /// </summary>
        /// <param name="database">Zeichnung</param>
        /// <returns>bool</returns>
        public static bool EraseAllEntities(Database database)
        {
            bool ok = false;
            if (CheckDatabase("EraseAllEntities", database))
            {
                ObjectIdCollection ids = new ObjectIdCollection();
                Transaction trans = database.TransactionManager.StartTransaction();
                using (trans)
                {
                    // Only model space is emptied; other block table records are left as they are.
                    BlockTable bt = (BlockTable)trans.GetObject(database.BlockTableId, OpenMode.ForRead);
                    BlockTableRecord btr =
                        (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                    try
                    {
                        ok = true;
                        foreach (ObjectId oid in btr)
                        {
                            // Each object is opened for read and upgraded to write just before
                            // erasing, and its id is kept for the memory reclaim below.
                            DBObject x = trans.GetObject(oid, OpenMode.ForRead);
                            if (x != null)
                            {
                                x.UpgradeOpen();
                                x.Erase();
                                ids.Add(oid);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // One failure aborts the whole transaction, so no entity stays erased.
                        ShowError("EraseAllEntities", e.Message);
                        ok = false;
                    }
                    finally
                    {
                        if (ok)
                        {
                            trans.Commit();
                        }
                        else
                        {
                            trans.Abort();
                        }
                    }
                }
                // Reclaim runs after the transaction is closed, and only when it was committed.
                if (ok)
                {
                    database.ReclaimMemoryFromErasedObjects(ids);
                }
            }
            return ok;
        }
        #endregion

        #region private methods
        /// <summary>
        /// erase (true) or open (false) entities
        /// </summary>
        /// <param name="trans">transaction</param>
        /// <param name="listOids">list of ObjectIds</param>
        /// <param name="erase">bool</param>
        /// <param name="finish">commit or abort after change, if true</param>
        private static bool EraseEntities(Transaction trans, List<ObjectId> listOids, bool erase, bool finish)
        {
            // ok starts true, so an empty list commits and returns true.
            bool ok = true;
            try
            {
                // Ids are handled in list order. The first exception stops the loop, and with
                // finish set, the abort rolls back every change made so far.
                foreach (ObjectId oid in listOids)
                {
                    DBObject entity = trans.GetObject(oid, OpenMode.ForWrite, true);

                    if (entity != null && entity.IsErased != erase)
                    {
                        entity.Erase(erase);
                    }
                }
            }
            catch (Exception e)
            {
                ShowError("EraseEntities", e.Message);
                ok = false;
            }
            finally
            {
                if (finish)
                {
                    if (ok)
                    {
                        trans.Commit();
                    }
                    else
                    {
                        trans.Abort();
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// checks the dabase
        /// </summary>
        /// <param name="methode">Fuction Name</param>
        /// <param name="dataBase">Database</param>
        private static bool CheckDatabase(string methode, Database dataBase)
        {
            // Only a null database fails; callers then skip their work and return their default
            // result.
            if (dataBase == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// show error Dialog
        /// </summary>
        /// <param name="method">function name</param>
        /// <param name="message">error message</param>
        private static void ShowError(string method, string message)
        {
        }
        #endregion

        #region Type methods
        /// <summary>
        /// Returns the entity's runtime Type boxed as object. It returns null for a null database,
        /// a null or invalid id, a non-entity object, or any failure inside the transaction.
        /// </summary>
        public static object GetType(ObjectId objectId, Database db)
        {
            if (db == null || objectId.IsNull || !objectId.IsValid)
                    return null;

            Type type = null;

            try
            {
                using (Transaction tt = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Entity ent = tt.GetObject(objectId, OpenMode.ForRead) as Entity;
                        if (ent == null)
                        {
                            tt.Commit();
                            return null;
                        }
                        type = ent.GetType();
                        tt.Commit();
                    }
                    catch (Exception)
                    {
                        // A failure while opening aborts the transaction and leaves type null.
                        tt.Abort();
                    }
                }
            }
            catch (Exception)
            {
                // This outer catch only sees exceptions that escape the transaction block, such as
                // a failure to start it.
                System.Windows.Forms.MessageBox.Show("no transaction");
            }
            return type;
        }

        /// <summary>
        /// Reads a public instance property by name, through reflection, from the opened entity;
        /// the same null cases as GetType apply.
        /// </summary>
        public static object QueryAcadEntityProperty(ObjectId objectId, Database db, string propertyName)
        {
            if (db == null || objectId.IsNull || !objectId.IsValid)
                return null;

            object value = null;

            try
            {
                using (Transaction tt = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        Entity ent = tt.GetObject(objectId, OpenMode.ForRead) as Entity;
                        if (ent == null)
                        {
                            tt.Commit();
                            return null;
                        }

                        // An unknown property name makes GetProperty return null, and the
                        // exception that follows lands in the catch below, so the method returns
                        // null. An exception thrown by the property getter ends the same way.
                        value = ent.GetType().GetProperty(propertyName).GetValue(ent, null);
                        tt.Commit();
                    }
                    catch (Exception)
                    {
                        tt.Abort();
                    }
                }
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("no transaction");
            }
            return value;
        }

        #endregion
    }
}
