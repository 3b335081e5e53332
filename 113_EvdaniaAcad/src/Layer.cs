/*
 * Reads and edits the layer table of a drawing database, and copies layer settings between layer
 * table records and IGipsLayer objects. Each public method opens its own transaction, does its
 * work inside a try block and commits afterwards; a caught exception shows up only as a false
 * result. Creating and updating both end in SetProperties, and GetPropertiesFromLayer ends in
 * GetProperties. These two convert transparency in opposite directions between the IGipsLayer
 * percentage scale and the 0–255 alpha byte. GetLayerList returns the sorted names of layers that
 * are not locked, hidden, frozen or erased.
 */
using System;
using System.Collections.Generic;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Gips.Interface;

namespace Evdania.Acad
{
    /// <summary>
    /// Layer - Klasse
    /// </summary>
    public class Layer
    {

        /// <summary>
        /// Löscht einen angegebenen Layer. Mit Groups und Layerfilter ver9ngert sich die Laufzeit.
        /// </summary>
        /// <param name="db">Zendzeichnung</param>
        /// <param name="name">Layername</param>
        /// <returns></returns>
        public static bool Delete(Database db, string name)
        {
            bool erfolg = true;
            Transaction trans = null;

            // A null or blank name returns false before any transaction is started.
            if (string.IsNullOrWhiteSpace(name))
                return false;

            trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    LayerTable layerTable;
                    layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                    // A name that is not in the table is not an error: nothing is erased and the
                    // method still returns true.
                    if (layerTable.Has(name))
                    {
                        trans.GetObject(layerTable[name], OpenMode.ForWrite).Erase();
                    }
                }
                catch (Exception)
                {
                    // Any exception from reading the table or erasing the record ends here and
                    // turns the result into false.
                    erfolg = false;
                }
                // Commit runs after both success and a caught exception, so whatever the try block
                // finished before failing is kept.
                trans.Commit();
            }
            return erfolg;
        }


        /// <summary>
        /// Erzeugt einen Layer, wenn der angegebene Layer nicht schon vorhanden ist
        /// </summary>
        /// <param name="db">Zeichnung</param>
        /// <param name="name">Name des Layers</param>
        /// <returns></returns>
        public static bool CreateIfNotExists(Database db, string name)
        {
            bool erfolg = true;
            Transaction trans = null;

            if (string.IsNullOrWhiteSpace(name))
                return false;

            trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    LayerTable layerTable;
                    layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                    // An existing layer is left untouched and counts as success; only a missing
                    // name leads to a new record with default properties.
                    if (!layerTable.Has(name))
                    {
                        // The table was opened for read, so it must be upgraded to write before a
                        // record can be added to it.
                        layerTable.UpgradeOpen();
                        LayerTableRecord layerRecord = new LayerTableRecord();
                        layerRecord.Name = name;
                        layerTable.Add(layerRecord);

                        // Registers the new record with the transaction so it is committed
                        // together with the table change.
                        trans.AddNewlyCreatedDBObject(layerRecord, true);

                        layerRecord.Dispose();
                    }
                }
                catch (Exception)
                {
                    erfolg = false;
                }
                trans.Commit();
            }
            return erfolg;
        }

        /// <summary>
        /// Erzeugt einen Layer, wenn der angegebene Layer nicht schon vorhanden ist, bzw
        /// überschreibt diesen, wenn parameter der erzwingung gesetzt ist
        /// </summary>
        /// <param name="db">Zeichnung</param>
        /// <param name="layer">Name des Layers samt notwendiger Eigenschaften</param>
        /// <param name="update">soll bei vorhandenen Layer eine Aktualisierung erfolgen?</param>
        /// <returns></returns>
        public static bool CreateIfNotExists(Database db, IGipsLayer layer, bool update)
        {
            return CreateIfNotExists(db, layer, update, "");
        }

        /// <summary>
        /// Erzeugt einen Layer, wenn der angegebene Layer nicht schon vorhanden ist, bzw
        /// überschreibt diesen, wenn parameter der erzwingung gesetzt ist
        /// </summary>
        /// <param name="db">Zeichnung</param>
        /// <param name="layer">Name des Layers samt notwendiger Eigenschaften</param>
        /// <param name="update">soll bei vorhandenen Layer eine Aktualisierung erfolgen?</param>
        /// <returns></returns>
        public static bool CreateIfNotExists(Database db, IGipsLayer layer, bool update, string nameOld)
        {
            bool erfolg = true;
            Transaction trans = null;

            trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    LayerTable layerTable;
                    layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                    LinetypeTable lineTypes = (LinetypeTable)trans.GetObject(db.LinetypeTableId, OpenMode.ForRead);
                    ObjectId id = ObjectId.Null;
                    // The linetype is only used when it already exists in the drawing's linetype
                    // table; otherwise id stays Null and the layer's linetype is not touched
                    // below.
                    if (!string.IsNullOrWhiteSpace(layer.LineType) && lineTypes.Has(layer.LineType))
                    {
                        id = lineTypes[layer.LineType];
                    }

                    // nameOld allows a rename: when layer.Name is missing but nameOld exists, the
                    // record under nameOld is taken, and SetProperties later gives it layer.Name.
                    // Example: the table holds "A", layer.Name is "B", nameOld is "A", so record
                    // "A" is found and, with update set, renamed to "B". If "B" already exists,
                    // nameOld is ignored.
                    string nameToSet = layer.Name;
                    if (!layerTable.Has(layer.Name) && !string.IsNullOrWhiteSpace(nameOld) && layerTable.Has(nameOld))
                        nameToSet = nameOld;

                    if (!layerTable.Has(nameToSet))
                    {
                        layerTable.UpgradeOpen();
                        LayerTableRecord layerRecord = new LayerTableRecord();
                        // In this branch nameToSet always equals layer.Name, because nameOld is
                        // only chosen when it exists in the table.
                        layerRecord.Name = layer.Name;
                        layerTable.Add(layerRecord);

                        trans.AddNewlyCreatedDBObject(layerRecord, true);

                        // Properties are applied only after the record has been added to the table
                        // and registered with the transaction.
                        SetProperties(layerRecord, layer);
                        if (id.IsValid)
                        {
                            layerRecord.LinetypeObjectId = id;
                        }

                        layerRecord.Dispose();
                    }
                    else 
                    {
                        // Records that the record is already open for write, so UpgradeOpen is
                        // called at most once below.
                        bool erweiterzunglaeuft = false;
                        LayerTableRecord layerRecord = trans.GetObject(layerTable[nameToSet], OpenMode.ForRead) as LayerTableRecord;
                        if (layerRecord != null)
                        {
                            // A locked layer is unlocked even when update is false; with update
                            // set, SetProperties afterwards sets IsLocked from layer.Locked again.
                            if (layerRecord.IsLocked)  // muss zurückgesetzt werden
                            {
                                layerRecord.UpgradeOpen();
                                layerRecord.IsLocked = false;
                                erweiterzunglaeuft = true;
                            }
                            if (update)
                            {
                                if (!erweiterzunglaeuft)
                                    layerRecord.UpgradeOpen();
                                if (layerRecord != null)
                                {
                                    SetProperties(layerRecord, layer);
                                    if (id.IsValid)
                                    {
                                        layerRecord.LinetypeObjectId = id;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    erfolg = false;
                }
                trans.Commit();
            }

            return erfolg;
        }

        /// <summary>
        /// Liest Eigenschaften eines angegebenen LayerTableRecord aus
        /// </summary>
        /// <param name="db"></param>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static bool GetPropertiesFromLayer(Database db, IGipsLayer layer)
        {
            bool erfolg = true;
            Transaction trans = null;

            // A null layer returns false; a name absent from the drawing returns true and leaves
            // layer unchanged.
            if (layer == null) return false;

            trans = db.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    LayerTable layerTable;
                    layerTable = (LayerTable)trans.GetObject(db.LayerTableId, OpenMode.ForRead);
                    if (layerTable.Has(layer.Name))
                    {
                        LayerTableRecord layerRecord = trans.GetObject(layerTable[layer.Name], OpenMode.ForRead) as LayerTableRecord;
                        if (layerRecord != null)
                        {
                            GetProperties(trans, layerRecord, layer);
                        }
                    }
                }
                catch (Exception)
                {
                    erfolg = false;
                }
                trans.Commit();
            }
            return erfolg;
        }

        /// <summary>
        /// Berechnet aus der Gips-Transparenz (0 opak bis 99 transparent) eine Autocad-Transparenz (0 transparent bis 255 opak)
        /// </summary>
        /// <param name="gipsTransparency"></param>
        /// <returns></returns>
        public static Transparency GetAcadTransparency(Int16 gipsTransparency)
        {
            // A default Transparency is returned if anything below throws.
            Transparency ret = new Transparency();
            try
            {
                // Inverts the 0–100 range and scales it onto 0–255, then truncates: 0 gives 255
                // (opaque), 50 gives 127.5 and then 127, 90 gives 25.5 and then 25, 100 gives 0.
                double value = 2.55 * (100 - gipsTransparency);
                byte trans = 0;
                // Inputs above 100 or below 0 fall outside 0–255 and give alpha 0 instead of
                // wrapping in the byte cast.
                if (value >= 0 && value <= 255)
                    trans = (byte)value;

                ret = new Transparency(trans);
            }
            catch (Exception)
            {
            }
            return ret;
        }
        #region private

        /// <summary>
        /// Setzt Eigenschaften eines angegegeben LayerTableRecords
        /// </summary>
        /// <param name="ltr"></param>
        /// <param name="konf"></param>
        private static void SetProperties(LayerTableRecord ltr, IGipsLayer konf)
        {
            Transparency trans = new Transparency();

            ltr.Name = konf.Name;
            // Transparency is only written for values 0 to 90; any other value leaves the record's
            // current transparency unchanged.
            if (konf.Transparency >= 0 && konf.Transparency <= 90)
            {
                trans = GetAcadTransparency(konf.Transparency);
                ltr.Transparency = trans;
            }
            // The colour is always set by index (ByAci) from ColorIndex.
            ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, konf.ColorIndex);
            // OnOff is true for a visible layer, so it is stored inverted in IsOff.
            ltr.IsOff = !konf.OnOff;
            // An empty Kommentar keeps the record's existing description.
            if (!string.IsNullOrEmpty(konf.Kommentar))
                ltr.Description = konf.Kommentar;
            // IsLocked follows konf.Locked, so a layer unlocked by CreateIfNotExists is locked
            // again when Locked is true.
            ltr.IsLocked = konf.Locked;
        }

        /// <summary>
        /// Lies die Eigenschaften eines angegebenen LayerTableRecords
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="ltr"></param>
        /// <param name="konf"></param>
        private static void GetProperties(Transaction trans, LayerTableRecord ltr, IGipsLayer konf)
        {
            konf.Name = ltr.Name;

            if (ltr.Transparency.IsByAlpha)
            {
                // Inverse of GetAcadTransparency, with rounding: alpha 25 gives 25 / 2.55 ≈ 9.80,
                // then 100 − 9.80 ≈ 90.2, rounded to 90, so a value of 90 survives a write
                // followed by a read.
                konf.Transparency = (Int16)(Math.Round(100 - (ltr.Transparency.Alpha / 2.55)));
            }
            else
            {
                konf.Transparency = 0;// als Standard werden 0 Tranzparenz angenommen
            }
            konf.ColorIndex = ltr.Color.ColorIndex;
            konf.Freeze = ltr.IsFrozen;
            konf.Locked = ltr.IsLocked;
            konf.OnOff = !ltr.IsOff;
            // As in SetProperties, an empty description does not overwrite an existing Kommentar.
            if (!string.IsNullOrEmpty(ltr.Description))
                konf.Kommentar = ltr.Description;

            // The linetype record is opened through the same transaction; its name is copied only
            // when the id resolves to a LinetypeTableRecord.
            LinetypeTableRecord ltTypeRecord = trans.GetObject(ltr.LinetypeObjectId, OpenMode.ForRead) as LinetypeTableRecord;
            if (ltTypeRecord != null)
            {
                konf.LineType = ltTypeRecord.Name;
            }
        }

        /// <summary>
        /// Liefert eine Liste aller innerhalb der Zeichnung nutzbaren Layer
        /// </summary>
        /// <returns></returns>
        public static List<string> GetLayerList(Document doc)
        {
            List<string> rueck = new List<string>();
            Database db = doc.Database;
            // Uses the document's transaction manager rather than the database's, unlike the other
            // methods here.
            using (Transaction tr = doc.TransactionManager.StartTransaction())
            {
                LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (lt != null)
                {
                    SymbolTableEnumerator iter = lt.GetEnumerator();
                    if (iter != null)
                    {

                        while (iter.MoveNext())
                        {
                            LayerTableRecord ltr = tr.GetObject(iter.Current, OpenMode.ForRead) as LayerTableRecord;
                            if (ltr != null && (!ltr.IsLocked && !ltr.IsHidden && !ltr.IsFrozen && !ltr.IsErased))
                            {
                                rueck.Add(ltr.Name);
                            }
                        }
                    }
                }
                tr.Commit();
            }

            // Sorting happens after the transaction has ended and uses the default string
            // comparison of List.Sort.
            rueck.Sort();
            return rueck;
        }
        #endregion
    }
}
