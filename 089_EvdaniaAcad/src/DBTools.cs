/*
 * Static helpers for AutoCAD database work. Most public methods first test the database with
 * CheckDatabase and then run in a transaction of their own, which they commit on success and abort
 * on failure. GetDBObject is the shared building block: GetBlockReference and GetExtents call it
 * with finish set to false, so the surrounding transaction stays open. Exceptions are caught and
 * handed to ShowError rather than thrown to the caller. The results are returned as null, false,
 * an empty Extents3d or Double.MaxValue instead.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad.Std;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices.Filters;
using Autodesk.AutoCAD.Runtime;

namespace Evdania.Acad
{
    /// <summary>
    /// Hilfs Klasse für den Umgang mit der AutoCAD Datenbank.
    /// </summary>
    public static class DBTools
    {
        /// <summary>
        /// Gibt ein neu instanziierten Block zurück, aber fügt diesen nicht in die Datenbank ein.
        /// </summary>
        /// <param name="database">Der Block wird aus dieser Datenbank von den BlocktableRecords geholt</param>
        /// <param name="transaction">Die aktuelle Transaktion</param>
        /// <param name="name">Der Name des Blocks</param>
        /// <param name="position">Die Einfügeposition</param>
        /// <returns>Eine Blockreferenz, Null falls der Block nicht gefunden wird</returns>
        public static BlockReference GetBlockReference(Database database, 
                                                       Transaction transaction,
                                                       string name,
                                                       Point3d position)
        {
            // Remains null when the database is null, the block table cannot be opened, or no
            // block definition has the given name.
            BlockReference blockReference = null;
            if (CheckDatabase("GetBlockReference", database))
            {
                // Runs in the caller's transaction with finish set to false, so the caller decides
                // when to commit. The returned reference is not in the database until the caller
                // appends it.
                BlockTable blockTable = GetDBObject<BlockTable>(transaction, database.BlockTableId, OpenMode.ForRead, false);
                if (blockTable != null)
                {
                    if (blockTable.Has(name))
                        blockReference = new BlockReference(position, blockTable[name]);
                }
            }
            return blockReference;
        }

        /// <summary>
        /// Looks up a linetype by name in a read-only transaction of its own. It returns true and
        /// sets oid only when the name exists. Otherwise oid keeps whatever value the caller passed
        /// in.
        /// </summary>
        public static Boolean GetLineTypId(Database dataBase,
                                          string lineTyp,
                                          ref ObjectId oid)
        {
            Boolean ret = false;
            if (CheckDatabase("GetLineTypId", dataBase))
            {
                using (Transaction trans = dataBase.TransactionManager.StartTransaction())
                {
                    LinetypeTable ltTable = trans.GetObject(dataBase.LinetypeTableId,
                                                            OpenMode.ForRead) as LinetypeTable;
                    if (ltTable != null)
                    {
                        if (ltTable.Has(lineTyp))
                        {
                            ret = true;
                            oid = ltTable[lineTyp];
                        }
                    }
                    trans.Commit();
                }
            }
            return ret;
        }

        /// <summary>
        /// Gibt das DBObject das an den Machtpunkt Punkt legt.
        /// </summary>
        /// <param name="trans">Die Transaction innerhalb der gesucht wird</param>
        /// <param name="oid">Die ObjectID des zu durchsuchenden Objekts</param>
        /// <param name="point">Der MatchPunkt</param>
        /// <param name="distance">Liefert bei zurückgegebenem nicht Null die Distance vom Extendspunkt an der Seite an der der Matchpunkt liegt</param>
        /// <returns>DBObject das am MatchPunkt liegt, sonst Null</returns>
        public static DBObject GetDBObjectAtPoint(Transaction trans, ObjectId oid, Point3d point, out double distance)
        {
            DBObject ret = null;
            // Double.MaxValue stays as the distance when the object has no bounds or opening it
            // throws.
            distance = Double.MaxValue;
            try
            {
                DBObject dbObject = trans.GetObject(oid, OpenMode.ForRead);
                Extents3d? ext = dbObject.Bounds;
                if (ext.HasValue)
                {
                    // The distance is the smallest gap along X or Y between the point and any edge
                    // of the bounding box. For example, with bounds (0,0)-(10,10) and point (3,8):
                    // distMin = min(3,8) = 3 and distMax = min(7,2) = 2, so distance = 2. The
                    // distance is also set when the point lies outside the box.
                    double distMin = Math.Min(Math.Abs(ext.Value.MinPoint.X - point.X), //Abstand vom XMin
                                              Math.Abs(ext.Value.MinPoint.Y - point.Y)); //Abstand vom Ymin
                    // Abstand vom Xmax
                    double distMax = Math.Min(Math.Abs(point.X - ext.Value.MaxPoint.X),//Abstand vom XMax
                                              Math.Abs(point.Y - ext.Value.MaxPoint.Y));//Abstand vom Ymax
                    distance = Math.Min(distMin, distMax);

                    // The object is returned only when the point lies inside the box or on its
                    // border in X and Y. Z is not compared.
                    if (ext.Value.MinPoint.X <= point.X)
                        if (ext.Value.MinPoint.Y <= point.Y)
                            if (ext.Value.MaxPoint.X >= point.X)
                                if (ext.Value.MaxPoint.Y >= point.Y)
                                    ret = dbObject;
                }
            }
            catch (System.Exception ex)
            {
                ShowError("GetDBObjectAtPoint", ex.Message);
            }
            return ret;
        }

        /// <summary>
        /// Gibt zu einer ObjectId das entsprechende Objekt aus der aktuellen Datenbank zurück.
        /// </summary>
        /// <typeparam name="T">Der gewünschte Typ</typeparam>
        /// <param name="trans">Die aktuelle Transaction</param>
        /// <param name="oid">Die ObjectId des gewünschten ObjectId</param>
        /// <param name="mode">Read oder Write für dieOperation</param>
        /// <param name="finish">true falls die Transaktion nach Aktion abgeschlossen werden soll</param>
        /// <returns>Die Objekt der gewünschten Klasse zu einer ObjectID</returns>
        public static T GetDBObject<T>(this Transaction trans, ObjectId oid, OpenMode mode, Boolean finish)
            where T : DBObject
        {
            // Stays default(T), that is null, when opening fails or the object is not of type T.
            T ret = default(T);
            // state records whether GetObject succeeded. A wrong type still counts as success and
            // leads to Commit when finish is true.
            Boolean state = false;
            try
            {
                // The third argument opens erased objects as well, so an erased entity is still
                // returned.
                DBObject obj = trans.GetObject(oid, mode, true);
                state = true;
                if (obj != null)
                    if (obj is T)
                    {
                        ret = obj as T;
                    }
            }
            catch (System.Exception ex)
            {
                ShowError("GetDBObject<" + typeof(T).Name + ">", ex.Message);
            }
            finally
            {
                // With finish set to true, this call ends the transaction on every path, and the
                // caller must not use it afterwards.
                if (finish)
                {
                    if (state)
                        trans.Commit();
                    else
                        trans.Abort();
                }
            }
            return ret;
        }

        /// <summary>
        /// Gibt die EXtents zu einem Array von Objektid zurück
        /// </summary>
        /// <param name="dataBase">Die aktuelle Datenbank</param>
        /// <param name="oids">Die Liste der ExtentsIDS</param>
        /// <returns>Gesamtextents zu den ObjektIDS</returns>
        public static Extents3d GetExtents(Database dataBase, ObjectId[] oids)
        {
            // new Extents3d() is returned unchanged when the database is null or no entity has
            // bounds.
            Extents3d ret = new Extents3d();
            // The first bounds replace the default value instead of being added to it, so the
            // origin-based default box is not merged into the result.
            bool first = true;
            if (CheckDatabase("GetExtents", dataBase))
            {
                using (Transaction trans = dataBase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId oid in oids)
                    {
                        Entity ent = GetDBObject<Entity>(trans, oid, OpenMode.ForRead, false);
                        if (ent != null)
                        {
                            Extents3d? ext = ent.Bounds;
                            if (ext.HasValue)
                            {
                                if (first)
                                {
                                    ret = ext.Value;
                                    first = false;
                                }
                                else
                                    ret.AddExtents(ext.Value);
                            }
                        }
                    }
                    trans.Commit();
                }
            }
            return ret;
        }

        /// <summary>
        /// Erases the object when erase is true and restores it when erase is false. It is opened
        /// with erased objects allowed, so restoring can find it. The call returns true even when
        /// the object was already in the requested state, and only then commits.
        /// </summary>
        public static bool EraseEntity(Database dataBase,
                                       ObjectId oid,
                                       Boolean erase)
        {
            bool ret = false;
            if (CheckDatabase("EraseEntity", dataBase))
            {
                using (Transaction trans = dataBase.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBObject dbobj = trans.GetObject(oid, OpenMode.ForWrite, true);
                        if (dbobj != null)
                        {
                            if (dbobj.IsErased != erase)
                                dbobj.Erase(erase);
                            ret = true;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ShowError("EraseEntity", ex.Message);
                    }
                    finally
                    {
                        if (ret)
                            trans.Commit();
                        else
                            trans.Abort();
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Runs the private overload with finish set to true, so that overload commits or aborts
        /// the transaction opened here.
        /// </summary>
        public static bool EraseEntities(Database dataBase,
                                         List<ObjectId> listOids,
                                         Boolean erase)
        {
            bool ret = false;
            if (CheckDatabase("EraseEntities", dataBase))
            {
                using (Transaction trans = dataBase.TransactionManager.StartTransaction())
                {
                    ret = EraseEntities(trans, listOids, erase, true);
                }
            }
            return ret;
        }

        /// <summary>
        /// Erases every entity in model space. Other block definitions are not touched.
        /// </summary>
        public static bool EraseAllEntities(Database database)
        {
            bool retVal = false;
            if (CheckDatabase("EraseAllEntities", database))
            {
                ObjectIdCollection objectIdCol = new ObjectIdCollection();
                Transaction trans = database.TransactionManager.StartTransaction();
                using (trans)
                {
                    BlockTable bTable = (BlockTable)trans.GetObject(database.BlockTableId,
                                                                  OpenMode.ForRead);
                    BlockTableRecord ms = (BlockTableRecord)trans.GetObject(bTable[BlockTableRecord.ModelSpace],
                                                                          OpenMode.ForRead);

                    try
                    {
                        // Set before the loop, so an empty model space commits and returns true.
                        retVal = true;
                        foreach (ObjectId item in ms)
                        {
                            // Each entity is opened for reading and then upgraded, so the id
                            // collection is filled only with objects that were actually erased.
                            DBObject dBObject = trans.GetObject(item, OpenMode.ForRead);
                            if (dBObject != null)
                            {
                                // Schaltet das Lesen des Objekts in den Schreibmodus
                                dBObject.UpgradeOpen();
                                dBObject.Erase();
                                objectIdCol.Add(item);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        ShowError("EraseAllEntities", ex.Message);
                        retVal = false;
                    }
                    finally
                    {
                        // A single failure aborts the whole transaction, so either all entities in
                        // model space are erased or none are.
                        if (retVal)
                            trans.Commit();
                        else
                            trans.Abort();
                    }
                }
                // Reclaim resources                   
                if (retVal)
                    database.ReclaimMemoryFromErasedObjects(objectIdCol);
            }
            return retVal;
        }

        /// <summary>
        /// All-or-nothing erase or restore of a list of ids in the caller's transaction. The first
        /// exception stops the loop and sets the result to false. An empty list returns true. With
        /// finish set to false the caller keeps control of the transaction.
        /// </summary>
        private static bool EraseEntities(Transaction trans,
                                          List<ObjectId> listOids,
                                          Boolean erase,
                                          Boolean finish)
        {
            bool ret = true;
            try
            {
                foreach (ObjectId oid in listOids)
                {
                    DBObject dbobj = trans.GetObject(oid, OpenMode.ForWrite, true);
                    if (dbobj != null)
                    {
                        if (dbobj.IsErased != erase)
                            dbobj.Erase(erase);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ShowError("EraseEntities", ex.Message);
                ret = false;
            }
            finally
            {
                if (finish)
                {
                    if (ret)
                        trans.Commit();
                    else
                        trans.Abort();
                }
            }
            return ret;
        }

        /// <summary>
        /// Prüft Datenbank.
        /// </summary>
        private static bool CheckDatabase(string methode,
                                          Database dataBase)
        {
            // The database is rejected only when it is null.
            if (dataBase == null)
                return false;
            return true;
        }

        private static void ShowError(string method, string message)
        {
        }

        /// <summary>
        /// Returns the runtime type of the entity behind objectId, or null for a null database, a
        /// null or invalid id, a non-entity object, or a failure while opening it.
        /// </summary>
        public static Object GetType(ObjectId objectId, Database db)
        {
            if (db == null || objectId.IsNull || !objectId.IsValid)
                return null;

                Type retType = null;
            try
            {

                // Transaction starten...
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Objekt öffnen
                        Entity ent = trans.GetObject(objectId, OpenMode.ForRead) as Entity;
                        if (ent == null)
                        {
                            trans.Commit();
                            return null;
                        }
                        retType = ent.GetType();

                        // "Ok" sagen...
                        trans.Commit();
                    }
                    catch (System.Exception)
                    {
                        // A failure while opening aborts the transaction, and null is returned.
                        trans.Abort();
                    }
                }
            }
            catch(System.Exception e)
            {
                MessageBox.Show("no transaction");
            }
            return retType;
        }

        /// <summary>
        /// Reads a public property by name through reflection on the entity's runtime type. An
        /// unknown name makes GetProperty return null, so the GetValue call throws. The inner catch
        /// then aborts the transaction and null is returned.
        /// </summary>
        public static System.Object QueryAcadEntityProperty(ObjectId objectId, Database db, string propertyName)
        {
            if (db == null || objectId.IsNull || !objectId.IsValid)
                return null;

            Object aValue = null;
            try
            {
                // Transaction starten...
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    try
                    {
                        // Objekt öffnen
                        Entity ent = trans.GetObject(objectId, OpenMode.ForRead) as Entity;
                        if (ent == null)
                        {
                            trans.Commit();
                            return null;
                        }

                        // The value is returned as object, and value types come back boxed.
                        aValue = ent.GetType().GetProperty(propertyName).GetValue(ent, null);
                        // "Ok" sagen...
                        trans.Commit();
                    }
                    catch (System.Exception)
                    {
                        trans.Abort();
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show("no transaction");
            }
            return aValue;
        }
    }
}
