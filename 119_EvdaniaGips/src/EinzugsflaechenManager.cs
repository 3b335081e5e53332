/*
 * Registers drawing polylines and polygons as project area records (GipsEinzugsflaecheDO or
 * FlurstueckDO) and keeps their extended data, size and layer in step with the project data. The
 * static helpers map area types to display texts and standard layers, and build AutoCAD selection
 * filters. Init runs a one-time conversion that erases old connection lines, registers every
 * entity that carries the area regapp xdata, and then registers every closed, non-empty polyline
 * on the area layers. The create methods write xdata first, then add the record to projekt.Daten,
 * validate it and create its map element. Other members edit the assigned Haltung, update sizes
 * after geometry edits and reset unknown layers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.Gips.Einzugsflaechen;
using Evdania.IO;

namespace Evdania.Gips
{
    internal class EinzugsflaechenManager
    {

        /// <summary>
        /// Project whose Netz (drawing), Daten (records) and settings every instance method works
        /// on; the static members never read it.
        /// </summary>
        private GipsProject projekt;

        public EinzugsflaechenManager(GipsProject projekt)
        {
            this.projekt = projekt;
        }
        /// <summary>
        /// Maps the three base area types to localized plural texts; any value without a case gets
        /// the literal "???".
        /// </summary>
        public static string GetDisplayText(EGipsEinzugsflaechenTyp typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.TwEF:
                    return Properties.Resources.TwEinzugsflaechen;
                case EGipsEinzugsflaechenTyp.EF:
                    return Properties.Resources.Einzugsflaechen;
                case EGipsEinzugsflaechenTyp.HF:
                    return Properties.Resources.Haltungsflaechen;
                default:
                    return "???";
            }
        }
        /// <summary>
        /// The three base values are forwarded to the base overload so both enums share one text;
        /// the two parcel values have their own resources.
        /// </summary>
        public static string GetDisplayText(EGipsEinzugsflaechenTypExtended typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.TwEF:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.TwEF);
                case EGipsEinzugsflaechenTypExtended.EF:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.EF);
                case EGipsEinzugsflaechenTypExtended.HF:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.HF);
                case EGipsEinzugsflaechenTypExtended.Flurstueck:
                    return Properties.Resources.Flurstuecke;
                case EGipsEinzugsflaechenTypExtended.BefGrad:
                    return Properties.Resources.FlurstueckeBefGrad;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Singular display names for the base types; values without a case give "???".
        /// </summary>
        public static string DisplayName(EGipsEinzugsflaechenTyp typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.TwEF:
                    return Properties.Resources.Einzugsflaeche_TwEF;
                case EGipsEinzugsflaechenTyp.EF:
                    return Properties.Resources.Einzugsflaeche_EF;
                case EGipsEinzugsflaechenTyp.HF:
                    return Properties.Resources.Einzugsflaeche_HF;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Base values are forwarded; only Flurstueck has its own text here, and every other value
        /// falls to "???".
        /// </summary>
        public static string DisplayName(EGipsEinzugsflaechenTypExtended typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.TwEF:
                    return DisplayName(EGipsEinzugsflaechenTyp.TwEF);
                case EGipsEinzugsflaechenTypExtended.EF:
                    return DisplayName(EGipsEinzugsflaechenTyp.EF);
                case EGipsEinzugsflaechenTypExtended.HF:
                    return DisplayName(EGipsEinzugsflaechenTyp.HF);
                case EGipsEinzugsflaechenTypExtended.Flurstueck:
                    return Properties.Resources.FlaecheFlurstueck;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Returns the GipsLayer constant of a type's standard layer; "???" for values without a
        /// case, which is not a real layer name.
        /// </summary>
        public static string GetStandardLayer(EGipsEinzugsflaechenTyp typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.TwEF:
                    return GipsLayer.StandardLayer_TWEinzugsflaeche;
                case EGipsEinzugsflaechenTyp.EF:
                    return GipsLayer.StandardLayer_Einzugsflaeche;
                case EGipsEinzugsflaechenTyp.HF:
                    return GipsLayer.StandardLayer_Haltungsflaeche;
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Same mapping as the base overload plus the parcel layer; Flurstueck is the only extended
        /// value with a layer of its own.
        /// </summary>
        public static string GetStandardLayer(EGipsEinzugsflaechenTypExtended typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.TwEF:
                    return GipsLayer.StandardLayer_TWEinzugsflaeche;
                case EGipsEinzugsflaechenTypExtended.EF:
                    return GipsLayer.StandardLayer_Einzugsflaeche;
                case EGipsEinzugsflaechenTypExtended.HF:
                    return GipsLayer.StandardLayer_Haltungsflaeche;
                case EGipsEinzugsflaechenTypExtended.Flurstueck:
                    return GipsLayer.StandardLayer_FlaecheFlurstueck;
                default:
                    return "???";
            }
        }
        /// <summary>
        /// Reverse of GetStandardLayer, with both the catchment layer and the Thiessen layer
        /// mapping to EF. Null means the layer is not a standard area layer;
        /// CreateEinzugsflaeche(ObjectId, bool, List) relies on that to decide whether a custom
        /// layer must be created.
        /// </summary>
        public static EGipsEinzugsflaechenTyp? GetTypByStandardLayer(string layer)
        {
            switch (layer)
            {
                case GipsLayer.StandardLayer_TWEinzugsflaeche:
                    return EGipsEinzugsflaechenTyp.TwEF;
                case GipsLayer.StandardLayer_Einzugsflaeche:
                    return EGipsEinzugsflaechenTyp.EF;
                case GipsLayer.StandardLayer_Thiessen:
                    return EGipsEinzugsflaechenTyp.EF;
                case GipsLayer.StandardLayer_Haltungsflaeche:
                    return EGipsEinzugsflaechenTyp.HF;
                default:
                    return null;
            }
        }


        /// <summary>
        /// Does nothing unless the drawing, its database and the project data are all present.
        /// </summary>
        public void Init()
        {
            if (projekt.Netz != null && projekt.Netz.AcadDatabase != null && projekt.Daten != null)
            {
                // The conversion runs only once: the last opened version must be absent or below
                // 918, the marker variable must be empty and no area record may exist yet. If any
                // area record already exists, nothing is converted.
                if ((!projekt.Version.LastOpenedGipsVersion.HasValue || projekt.Version.LastOpenedGipsVersion < 918) &&
                    string.IsNullOrWhiteSpace(projekt.Daten.GetVariable("GipsEinzugsflaechenCreated")) &&
                    !projekt.Daten.GetEnum<GipsEinzugsflaecheDO>().Any())
                {
                    CreateGipsFlaechenFromOldVersion();

                    // Setting the marker after the conversion keeps later Init calls from
                    // registering the same polylines twice.
                    projekt.Daten.SetVariable("GipsEinzugsflaechenCreated", "ok");
                }
            }
        }

        /// <summary>
        /// DXF group 1001 filters on the registered application name of the extended data, so this
        /// selects every entity, of any type, that carries the area xdata.
        /// </summary>
        public static PromptSelectionResult SelectAllEinzugsflaechen(Document doc)
        {
            SelectionFilter sf = new SelectionFilter(new TypedValue[] {
                                                        new TypedValue(1001,GipsXData.GIPS7_REGAPP_HALTUNGSFLAECHE)});
            return doc.Editor.SelectAll(sf);
        }

        /// <summary>
        /// Builds a filter of type LWPOLYLINE AND (layer is one of the four standard area layers OR
        /// one of layerList). With an empty list only the standard layers match; duplicate names
        /// are harmless.
        /// </summary>
        private static PromptSelectionResult SelectAllFromLayer(Document doc, List<string> layerList)
        {
            List<TypedValue> listValues = new List<TypedValue>();
            listValues.Add(new TypedValue(0, "LWPOLYLINE"));

            // The "<or" and "or>" operator pair wraps the layer tests, so the entity-type test
            // stays an outer AND.
            listValues.Add(new TypedValue((int)DxfCode.Operator, "<or"));
            listValues.Add(new TypedValue(8, GipsLayer.StandardLayer_Haltungsflaeche));
            listValues.Add(new TypedValue(8, GipsLayer.StandardLayer_Einzugsflaeche));
            listValues.Add(new TypedValue(8, GipsLayer.StandardLayer_Thiessen));
            listValues.Add(new TypedValue(8, GipsLayer.StandardLayer_TWEinzugsflaeche));
            // Adds the custom layers created during the xdata pass, so their polylines are picked
            // up too.
            layerList.ForEach(ent =>
            {
                listValues.Add(new TypedValue((int)DxfCode.LayerName, ent));
            });
            listValues.Add(new TypedValue((int)DxfCode.Operator, "or>"));

            SelectionFilter sf = new SelectionFilter(listValues.ToArray());
            return doc.Editor.SelectAll(sf);
        }

        /// <summary>
        /// Erases every LINE on the connection layers of the four standard area layers, whose names
        /// are the area layer names with Postfix_CONN appended.
        /// </summary>
        private void DeleteOldConnectionLines()
        {
            Document doc = projekt.Netz.GetDocument();
            // The document lock is needed because the entities are erased outside a command
            // context.
            using (doc.LockDocument())
            {
            SelectionFilter connFilter = new SelectionFilter(
                                                    new List<TypedValue>() { new TypedValue(0, "line"),
                                                     new TypedValue((int)DxfCode.Operator, "<or"),
                                                     new TypedValue(8, GipsLayer.StandardLayer_Haltungsflaeche+GipsLayer.Postfix_CONN),
                                                     new TypedValue(8, GipsLayer.StandardLayer_Einzugsflaeche+GipsLayer.Postfix_CONN),
                                                     new TypedValue(8, GipsLayer.StandardLayer_Thiessen+GipsLayer.Postfix_CONN),
                                                     new TypedValue(8, GipsLayer.StandardLayer_TWEinzugsflaeche+GipsLayer.Postfix_CONN),
                                                     new TypedValue((int)DxfCode.Operator,"or>")
                                                    }.ToArray());
            PromptSelectionResult conWeResult = doc.Editor.SelectAll(connFilter);
            // SelectAll reports a status other than OK when nothing matches, so the usual empty
            // case ends here without opening a transaction.
            if (conWeResult.Status != PromptStatus.OK)
            {
                return;
            }

            ObjectId[] connObjIds = conWeResult.Value?.GetObjectIds();
            if (connObjIds != null)
            {
                // All erasures happen in a single transaction and take effect only on Commit.
                using (Transaction transactionDel = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId connObjId in connObjIds)
                    {
                        Entity e = transactionDel.GetObject(connObjId, OpenMode.ForWrite) as Entity;
                        e.Erase();
                    }
                    transactionDel.Commit();
                }
            }
            }
        }
        /// <summary>
        /// Same erasure for a single area layer, used when a custom layer is taken over during the
        /// conversion.
        /// </summary>
        private void DeleteOldConnectionLines(string layer)
        {
            Document doc = projekt.Netz.GetDocument();
            using (doc.LockDocument())
            {
            SelectionFilter connFilter = new SelectionFilter(
                                                    new TypedValue[] { new TypedValue(0, "line"),
                                                     new TypedValue(8, layer+GipsLayer.Postfix_CONN)
                                                    }
                                                    );
            PromptSelectionResult conWeResult = doc.Editor.SelectAll(connFilter);
            if (conWeResult.Status != PromptStatus.OK)
            {
                return;
            }

            ObjectId[] connObjIds = conWeResult.Value?.GetObjectIds();
            if (connObjIds != null)
            {
                using (Transaction transactionDel = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId connObjId in connObjIds)
                    {
                        Entity e = transactionDel.GetObject(connObjId, OpenMode.ForWrite) as Entity;
                        e.Erase();
                    }
                    transactionDel.Commit();
                }
            }
            }
        }
        /// <summary>
        /// Conversion pass over an existing drawing. Old connection lines are erased first, then
        /// entities carrying the area xdata are registered, then polylines on area layers. The
        /// order matters: the first pass fills createdLayers, and that list widens the layer filter
        /// of the second pass.
        /// </summary>
        private void CreateGipsFlaechenFromOldVersion()
        {
            Document doc = projekt.Netz.GetDocument();

            DocumentLock loc = doc.LockDocument();
            List<string> createdLayers = new List<string>();
            using (loc)
            {
                DeleteOldConnectionLines();

                // Stays null if the xdata pass selects nothing, in which case the second pass
                // registers every valid polyline it finds.
                ObjectId[] objArr = null;
                PromptSelectionResult selTWResult = SelectAllEinzugsflaechen(doc);
                if (selTWResult.Status == PromptStatus.OK)
                {
                    SelectionSet sel = selTWResult.Value;
                    if (sel != null)
                    {
                        objArr = sel.GetObjectIds();
                        if (objArr != null)
                        {
                            foreach(ObjectId id in objArr)
                            {
                                CreateEinzugsflaeche(id, false, createdLayers);
                            }
                        }
                    }
                }

                // The second selection covers the standard layers plus any custom layers created
                // above.
                PromptSelectionResult selResult = SelectAllFromLayer(doc, createdLayers);
                if (selResult.Status == PromptStatus.OK)
                {
                    SelectionSet sel = selResult.Value;
                    if (sel != null)
                    {
                        ObjectId[] objArrAll = sel.GetObjectIds();
                        if (objArrAll != null)
                        {
                            // Only closed polylines with non-zero area are kept; ids already
                            // handled in the xdata pass are skipped so no object gets two records.
                            foreach (ObjectId id in ValidPolylineIds(doc.Database, objArrAll))
                            {
                                if (objArr == null || (objArr != null && !objArr.Contains(id)))
                                {
                                    CreateEinzugsflaeche(id, true, createdLayers);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Keeps ids whose "Closed" property is true and whose "Area" is not exactly 0, e.g. an
        /// open polyline or a closed one collapsed to a line is dropped.
        /// </summary>
        public static List<ObjectId> ValidPolylineIds(Database acadDb, ObjectId[] objArr)
        {
            return objArr.Where(oid => (bool)Evdania.Acad.DBTools.QueryAcadEntityProperty(oid, acadDb, "Closed")
                                               && !((double)Evdania.Acad.DBTools.QueryAcadEntityProperty(oid, acadDb, "Area")).Equals(0)).ToList();
        }
        /// <summary>
        /// Registers one entity found by the conversion. The checkPolyline argument is not read in
        /// this method.
        /// </summary>
        private void CreateEinzugsflaeche(ObjectId eId, bool checkPolyline, List<string> createdLayers)
        {
            string haltung = "";
            // A false result means the object's Haltung xdata belonged to another object and has
            // been erased, so no record is created.
            if (!CheckHaltungsZuordnungXD(eId, ref haltung))
            {
                return;
            }
            Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
            string layer = "";
            EGipsEinzugsflaechenTyp? typ = null;
            bool gefunden = false;
            using (Transaction trans = tm.StartTransaction())
            {
                Entity ent = trans.GetObject(eId, OpenMode.ForRead) as Entity;
                if (ent != null)
                {
                    layer = ent.Layer;
                    // A null type marks a layer that is not a standard area layer; the record is
                    // then created without a type but on that layer.
                    typ = GetTypByStandardLayer(ent.Layer);

                    if(!typ.HasValue)
                    {
                        // A non-standard layer is taken over as an area layer if the object config
                        // manager does not know it as a GIPS layer, or if it is the named Thiessen
                        // layer.
                        if (!projekt.ObjectConfigManager.IsGipsLayer(ent.Layer) || ent.Layer.Equals("GIPS_F_THIESSEN"))
                        {
                            // createdLayers ensures that, per conversion run, each custom layer
                            // has its connection lines deleted and is created once, however many
                            // polylines lie on it.
                            if (!createdLayers.Contains(ent.Layer))
                            {
                                DeleteOldConnectionLines(ent.Layer);
                                CreateGipsLayer(ent.Layer);

                                createdLayers.Add(ent.Layer);
                            }
                        }
                        
                    }

                    trans.Commit();
                    // Set only when the id opened as an Entity, so ids of other objects get no
                    // record.
                    gefunden = true;
                }
            }
            if (gefunden)
            {
                CreateEinzugsflaeche(eId, typ, haltung, layer);
            }
        }
        /// <summary>
        /// Reads color index and transparency from the existing AutoCAD layer and hands them, along
        /// with all known GipsLayerDO records, to CheckCreateEinzugsflaechenlayer.
        /// </summary>
        public void CreateGipsLayer(string layer)
        {
            Evdania.Acad.AcadLayer acadLayer = new Evdania.Acad.AcadLayer(layer);
            Evdania.Acad.Layer.GetPropertiesFromLayer(HostApplicationServices.WorkingDatabase, acadLayer);
            List<GipsLayerDO> alleLayer = projekt.Daten.GetList<GipsLayerDO>();
            projekt.ObjectConfigManager.CheckCreateEinzugsflaechenlayer(layer, alleLayer, acadLayer.ColorIndex, acadLayer.Transparency);
        }
        /// <summary>
        /// An empty layer or the type's standard layer is left as it is. Otherwise, if no
        /// GipsLayerDO of that name exists, it is created, or with frage set the user is asked
        /// first. Yes replaces layer (by ref) with the standard layer; any other answer creates the
        /// custom layer.
        /// </summary>
        private void CheckLayer(EGipsEinzugsflaechenTyp typ, ref string layer, bool frage)
        {
            string standardLayer = GetStandardLayer(typ);
            if (layer != standardLayer && !string.IsNullOrEmpty(layer))
            {
                if (projekt.Daten.GetByName<GipsLayerDO>(layer) == null)
                {

                    if (!frage)
                    {
                        CreateGipsLayer(layer);
                    }
                    else
                    {
                        if (System.Windows.Forms.MessageBox.Show(layer + ": " + Evdania.Gips.Properties.Resources.StandardlayerVerwendenFrage + " (" + standardLayer + " )", "GIPS", System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                        {
                            CreateGipsLayer(layer);
                        }
                        else
                        {
                            layer = standardLayer;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The layer is checked once for the whole batch, so at most one question is asked. Each
        /// object then keeps the Haltung already stored in its xdata.
        /// </summary>
        public void CreateFlaechen(EGipsEinzugsflaechenTyp typ, List<ObjectId> objectIds, string layer, bool mitDialog)
        {
            CheckLayer(typ, ref layer, mitDialog);

            foreach (ObjectId eId in objectIds)
            {
                string haltung = GetHaltungsZuordnungXD(eId);
                CreateEinzugsflaeche(eId, typ, haltung, layer);
            }
        }
        /// <summary>
        /// Creates one area record. Name is the handle as a string and Handle its numeric value;
        /// GetEinzugsflaecheDo finds records by the latter. SetEinzugsflacheXD writes the xdata and
        /// returns the entity's area.
        /// </summary>
        public void CreateEinzugsflaeche(ObjectId eId, EGipsEinzugsflaechenTyp? typ, string haltungsZuordnung, string layer)
        {
            GipsEinzugsflaecheDO ef = new GipsEinzugsflaecheDO();
            ef.Name = eId.Handle.ToString();
            ef.SetTyp(typ);
            ef.Haltung = haltungsZuordnung;
            ef.Layer = layer;
            ef.Handle = eId.Handle.Value;
            double gr;
            SetEinzugsflacheXD(eId, ef, out gr);
            // Size is the drawing area divided by 10000, e.g. an area of 25000 gives 2.5.
            ef.Groesse = gr / 10000.0;
            // The record is added before Validate and before its map element is created.
            projekt.Daten.AddNew(ef);
            ef.Validate();

            projekt.Netz.CreateNewMapElement(ef, true);
        }

        /// <summary>
        /// Extended types that map to a base type, and a null type, go to the base overload. Only
        /// Flurstueck and BefGrad continue to the parcel path.
        /// </summary>
        public void CreateEinzugsflaeche(ObjectId eId, EGipsEinzugsflaechenTypExtended? typ, string haltungsZuordnung, string layer)
        {
            EGipsEinzugsflaechenTyp? einzugsflaechenTyp = typ.HasValue ? GipsEinzugsflaechenTypExtended.ToGipsEinzugsflaechentyp(typ.Value) : null;
            if (!typ.HasValue || einzugsflaechenTyp.HasValue)
            {
                CreateEinzugsflaeche(eId, einzugsflaechenTyp, haltungsZuordnung, layer);
                return;
            }


            FlurstueckDO fl = null;
            if (typ == EGipsEinzugsflaechenTypExtended.Flurstueck)
            {
                fl = new FlurstueckDO();
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.BefGrad)
            {
                // BefGrad is a parcel record whose Typ is Befestigungsgrad; Flurstueck keeps the
                // default Typ.
                fl = new FlurstueckDO()
                        {
                            Typ = EFlurstueckTyp.Befestigungsgrad
                        };
            }

            // Parcel records get name, Haltung and handle as area records do, but no layer is set
            // here.
            fl.Name = eId.Handle.ToString();
            fl.Haltung = haltungsZuordnung;
            fl.Handle = eId.Handle.Value;
            double gr;
            SetEinzugsflacheXD(eId, fl, out gr);
            // Same size derivation as for area records: area divided by 10000.
            fl.Groesse = gr / 10000.0;
            projekt.Daten.AddNew(fl);
            fl.Validate();

            projekt.Netz.CreateNewMapElement(fl, true);
        }




        /// <summary>
        /// Writes the Haltung both on the record and into the object's xdata. If no record has this
        /// handle, returns false and the xdata is left unchanged.
        /// </summary>
        public bool SetHaltungszuordnung(ObjectId eId, string haltungsZuordnung)
        {
            GipsEinzugsflaecheDO ef = GetEinzugsflaecheDo(eId);
            if (ef != null)
            {
                ef.Haltung = haltungsZuordnung;
                SetHaltungszuordnungXD(eId, haltungsZuordnung);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the two-argument overload, but also returns the record found, or null when it
        /// returns false.
        /// </summary>
        public bool SetHaltungszuordnung(ObjectId eId, string haltungsZuordnung, out GipsEinzugsflaecheDO einzugsflaeche)
        {
            einzugsflaeche = GetEinzugsflaecheDo(eId);
            if (einzugsflaeche != null)
            {
                einzugsflaeche.Haltung = haltungsZuordnung;
                SetHaltungszuordnungXD(eId, haltungsZuordnung);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike SetHaltungszuordnung, the xdata is erased even when no record exists for the
        /// object; the record's Haltung is cleared only if one is found.
        /// </summary>
        public void EraseHaltungszuordnung(ObjectId eId)
        {
            var ef =GetEinzugsflaecheDo(eId);
            var xdata = new GipsXData();
            xdata.EraseHaltungsZuordnungXD(eId);
            if (ef != null)
                ef.Haltung = null;
        }

        /// <summary>
        /// Looks the record up by the numeric handle; returns null when none matches and the first
        /// match if several share the handle.
        /// </summary>
        public GipsEinzugsflaecheDO GetEinzugsflaecheDo(ObjectId eId)
        {
            List<GipsEinzugsflaecheDO> efDOs = projekt.Daten.GetEnum<GipsEinzugsflaecheDO>(ef => ef.Handle == eId.Handle.Value)
                                                            .ToList();

            if (!efDOs.Any())
            {
                return null;
            }

            return efDOs.First();
        }

        /// <summary>
        /// Returns records on fromLayer, optionally only those with no HaltungRef. Records without
        /// a handle, or whose handle no longer exists in the drawing database, are left out.
        /// </summary>
        public List<GipsEinzugsflaecheDO> CollectEinzugsflaechen(string fromLayer, bool nurUnzugeordneteEF=false)
        {
            List<GipsEinzugsflaecheDO> retGips = new List<GipsEinzugsflaecheDO>();
            IEnumerable<GipsEinzugsflaecheDO> efs;

            if (nurUnzugeordneteEF)
            {
                efs = projekt.Daten.GetList<GipsEinzugsflaecheDO>(ent => ent.Layer == fromLayer && ent.HaltungRef == null).ToList();
            }
            else
            {
                efs = projekt.Daten.GetList<GipsEinzugsflaecheDO>(ent => ent.Layer == fromLayer).ToList();
            }


            foreach (GipsEinzugsflaecheDO ef in efs)
            {
                if (ef.Handle != null)
                {
                    if (Drawing.ObjectExists(projekt.Netz.AcadDatabase, (long)ef.Handle))
                    {
                        retGips.Add(ef);
                    }
                }

            }
            return retGips;
        }
        /// <summary>
        /// True for a closed Polyline or for any MPolygon, read from the active document's
        /// database. Other types give false; a read failure is logged with the handle and also
        /// gives false.
        /// </summary>
        public static bool MatchesEFCriteria(ObjectId objectId)
        {
            Database dB = Drawing.MdiActiveDocument.Database;
            bool isMatching = false;
            try
            {
                Type currentType = Evdania.Acad.DBTools.GetType(objectId, dB) as Type;
                if (typeof(Polyline).Equals(currentType))
                {
                    isMatching = (bool)Evdania.Acad.DBTools.QueryAcadEntityProperty(objectId, dB, "Closed");
                }
                if (typeof(MPolygon).Equals(currentType))
                {
                    isMatching = true;
                }
            }
            catch (Exception)
            {
                Logger.Log.Message(Properties.Resources.EFUtils_ProblemBeimLesenDesObjekts + " Handle " + objectId.Handle.Value);
            }
            return isMatching;
        }

        /// <summary>
        /// A fresh GipsXData instance is used per call; no xdata state is kept in this class.
        /// </summary>
        private void SetHaltungszuordnungXD(ObjectId objectId, string haltung)
        {
            GipsXData xData = new GipsXData();
            xData.SetHaltungsZuordnungXD(objectId, haltung);
        }

        /// <summary>
        /// Area records are written with the fixed class number of GipsEinzugsflaecheDO; the xdata
        /// call also returns the entity's area.
        /// </summary>
        private void SetEinzugsflacheXD(ObjectId eId, GipsEinzugsflaecheDO ef, out double groesse)
        {
            GipsXData xData = new GipsXData();

            xData.SetEinzugsflaecheXD(eId, ef.Id, ef.Name, (short)Gips7Classes.GipsEinzugsflaecheDO, ef.Haltung, out groesse);
        }

        /// <summary>
        /// Parcel records are written with their own GipsNo as class number.
        /// </summary>
        private void SetEinzugsflacheXD(ObjectId eId, FlurstueckDO ef, out double groesse)
        {
            GipsXData xData = new GipsXData();

            xData.SetEinzugsflaecheXD(eId, ef.Id, ef.Name, ef.GipsNo, ef.Haltung, out groesse);
        }

        /// <summary>
        /// Checks whether the polyline already belongs to another object. Not in use, or in use by
        /// the same class and name, gives true. A different class or name gives false, or throws
        /// PolylineInUseException when raiseException is set and the stored class maps to a known
        /// Gips7Classes value; an unmapped class still gives false.
        /// </summary>
        public static bool CheckPolylineInUse(ObjectId eId, short objektklasse, string name, bool raiseException)
        {
            ObjectId trId = default;
            short ok = 0;
            string entName = null;
            int id = 0;
            GipsXData xd = new GipsXData();
            bool isInUse = xd.GetMainEntity(eId, out ok, out entName, out id, out trId);

            if (isInUse)
            {
                if (objektklasse != ok || name != entName)
                {
                    Gips7Classes? okKlasse = GipsObjekttyp.ToGips7Classes(ok);

                    if (raiseException && okKlasse.HasValue)
                        throw new PolylineInUseException(PolylineInUseException.Meldung + $" ({GipsProject.ObjektTypDisplayName(okKlasse.Value)} {entName})");
                    else
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts entities on the layer that belong to some object. Because the name passed is
        /// empty, any object with a non-empty name counts, e.g. three bound polylines and two free
        /// ones give 3.
        /// </summary>
        public static int CheckThiessenLayer(string layer, short objektklasse)
        {
            int anzInUse = 0;
            foreach (object id in LayerManager.GetAllEntitiesFromLayer(layer))
            {
                if (!CheckPolylineInUse((ObjectId)id, objektklasse, "", false))
                {
                    anzInUse += 1;
                }
            }

            return anzInUse;
        }

        /// <summary>
        /// Reads only the Haltung from the object's xdata.
        /// </summary>
        public static string GetHaltungsZuordnungXD(ObjectId objectId)
        {
            GipsXData xData = new GipsXData();
            return xData.ReadHaltungsZuordnungXD(objectId);
        }
        /// <summary>
        /// Reads the Haltung together with the entity xdata of the same GipsXData instance. If a
        /// Haltung exists and the stored class is 13 or a name is present, that Haltung is erased
        /// and false is returned. An object without a Haltung always passes with true.
        /// </summary>
        public static bool CheckHaltungsZuordnungXD(ObjectId objectId, ref string haltung)
        {
            GipsXData xData = new GipsXData();
            haltung = xData.ReadHaltungsZuordnungXDWithEntityXD(objectId);
            if (!string.IsNullOrEmpty(haltung))
            {
                if (xData.Objektklasse == 13 || !string.IsNullOrEmpty(xData.Name))
                {
                    xData.EraseHaltungsZuordnungXD(objectId);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Refreshes geometry and size after a polyline edit. Returns false if no area record has
        /// this Id or if the MPolygon cannot be set; otherwise true, with the map entity updated.
        /// </summary>
        public bool UpdateGroesseUndGeometry(Polyline poly, int Id)
        {
            GipsEinzugsflaecheDO einzFlaeche = projekt.Daten.GetById(Id) as GipsEinzugsflaecheDO;

            if (einzFlaeche != null)
            {
                if (!Acad2DotSpatial.SetMPolygon(einzFlaeche, poly))
                {
                    return false;
                }

                if(!einzFlaeche.IsTwEinzugsflaeche)
                {
                    // Size in the same unit as at creation, rounded to four places, e.g. an area
                    // of 12345.678 gives 1.2346.
                    einzFlaeche.Groesse = Math.Round(poly.Area / 10000, 4);
                }
                else
                {
                    // For TW areas the size changes only with consent: either the project-wide
                    // setting, or a per-area choice asked once when still unset.
                    if (!projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt)
                    {
                        if (!einzFlaeche.TwFlaecheGoesseAutomAktualisieren.HasValue)
                        {
                            string frage = Properties.Resources.TWFlaecheAktualiserenFrage;
                            var result = System.Windows.Forms.MessageBox.Show(Properties.Resources.FlaecheAktualsierenHinweis, frage,
                 System.Windows.Forms.MessageBoxButtons.YesNoCancel);
                            switch (result)
                            {
                                case System.Windows.Forms.DialogResult.Yes:
                                    einzFlaeche.TwFlaecheGoesseAutomAktualisieren = true;
                                    break;
                                case System.Windows.Forms.DialogResult.No:
                                    einzFlaeche.TwFlaecheGoesseAutomAktualisieren = false;
                                    break;
                                // Cancel leaves the choice unset, so the question comes again on
                                // the next edit and this time the size stays unchanged.
                                default:
                                    System.Windows.Forms.MessageBox.Show(Properties.Resources.PolylinieZuruecksetzenHinweis);
                                    break;
                            }
                        }
                    }

                    if (projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt || einzFlaeche.TwFlaecheGoesseAutomAktualisieren.GetValueOrDefault())
                    {
                        einzFlaeche.Groesse = Math.Round(poly.Area / 10000, 4);
                        // A changed TW size also changes the assigned Haltung's catchment, so it
                        // is recomputed from its TW areas.
                        if (einzFlaeche.HaltungRef != null)
                        {
                            einzFlaeche.HaltungRef.Einzugsgebiet = einzFlaeche.HaltungRef.EinzugsgebietAusTWEinzugsflaechen();
                        }
                    }
                    
                }

                // Reached also when the TW size was not updated, so the geometry change is still
                // written to the map.
                projekt.Netz.UpdateEntity(einzFlaeche, true, true);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Resets to the standard layer every area record whose own layer check against the project
        /// fails.
        /// </summary>
        public void CheckLayer()
        {
            foreach(GipsEinzugsflaecheDO ef in projekt.Daten.GetList<GipsEinzugsflaecheDO>())
            {
                if(!ef.CheckLayer(projekt))
                {
                    ef.SetStandardLayer(true);
                }
            }
        }
    }
}
