/*
 * Manages catchment areas, sewer-segment areas and parcel areas that are drawn as polylines in the
 * CAD drawing. Static helpers map the area type enums to resource display texts and default layer
 * names, and map standard layer names back to a type. The create methods turn a drawing entity
 * into a GipsEinzugsflaecheDO or FlurstueckDO, write its XData, add it to projekt.Daten and create
 * its map element. Init runs a one-time migration under a document lock: it erases old connection
 * lines, then converts entities carrying the regapp XData, and finally converts closed polylines
 * on the standard layers and on any custom layers collected in the first pass. Segment assignments
 * are kept in two places, the data object's Haltung and the entity's XData, and the setters update
 * both.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Evdania.Extran.Data.DataObjects;
using System.Linq.Expressions;
using Teigha.DatabaseServices;
using Evdania.Business.Framework;
using Evdania.Acad;
using Evdania.Gips.Properties;
using Evdania.IO;
using System.Windows.Forms;
using Evdania.Gips.Einzugsflaechen;
using Gips.Interface;
using Extran.Data.Net.PipeServer.Messages;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;

namespace Evdania.Gips
{
    // Utilities zur Handhabung der Einzugsflächen

    class EinzugsflaechenManager
    {
        /// <summary>
        /// The only instance state; every non-static method reaches the drawing, the data store and
        /// the layer configuration through this project.
        /// </summary>
        private readonly GipsProject projekt;

        public EinzugsflaechenManager(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        // interne Bedeutung
        public static string GetDisplayText(EGipsEinzugsflaechenTyp typ)
        {
            // Unknown enum values return the placeholder "???" instead of throwing, so a caller
            // always gets some text.
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.twef:
                    return Resources.TwEinzugsflaechen;
                case EGipsEinzugsflaechenTyp.ef:
                    return Resources.Einzugsflaechen;
                case EGipsEinzugsflaechenTyp.hf:
                    return Resources.Haltungsflaechen;
                default:
                    return "???";
            }
        }

        // interne Bedeutung
        public static string GetDisplayText(EGipsEinzugsflaechenTypExtended typ)
        {
            // The three basic types delegate to the basic overload so both enums show the same
            // text; the three parcel variants have their own resources.
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.twef:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.twef);
                case EGipsEinzugsflaechenTypExtended.ef:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.ef);
                case EGipsEinzugsflaechenTypExtended.hf:
                    return GetDisplayText(EGipsEinzugsflaechenTyp.hf);
                case EGipsEinzugsflaechenTypExtended.fs:
                    return Resources.Flurstuecke;
                 case EGipsEinzugsflaechenTypExtended.fs_b:
                    return Resources.FlurstueckeBefGrad;
                case EGipsEinzugsflaechenTypExtended.fs_e:
                    return Resources.FlurstueckeEinzelflaechen;
                default:
                    return "???";
            }
        }

        // Displayname in Projektbaum
        public static string DisplayName(EGipsEinzugsflaechenTyp typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.twef:
                    return Resources.Einzugsflaeche_TwEF;
                case EGipsEinzugsflaechenTyp.ef:
                    return Resources.Einzugsflaeche_EF;
                case EGipsEinzugsflaechenTyp.hf:
                    return Resources.Einzugsflaeche_HF;
                default:
                    return "???";
            }
        }

        public static string DisplayName(EGipsEinzugsflaechenTypExtended typ)
        {
            // Among the parcel variants only fs has a tree name here; fs_b and fs_e reach the
            // default and yield "???".
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.twef:
                    return DisplayName(EGipsEinzugsflaechenTyp.twef);
                case EGipsEinzugsflaechenTypExtended.ef:
                    return DisplayName(EGipsEinzugsflaechenTyp.ef);
                case EGipsEinzugsflaechenTypExtended.hf:
                    return DisplayName(EGipsEinzugsflaechenTyp.hf);
                case EGipsEinzugsflaechenTypExtended.fs:
                    return Resources.FlaecheFlurstueck;
                default:
                    return "???";
            }
        }

        public static string GetStandardLayer(EGipsEinzugsflaechenTyp typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTyp.twef:
                    return "GIPS_EINZUGSFLAECHE_TW";
                case EGipsEinzugsflaechenTyp.ef:
                    return "GIPS_EINZUGSFLAECHE";
                case EGipsEinzugsflaechenTyp.hf:
                    return "GIPS_HALTUNGSFLAECHE";
                default:
                    return "???";
            }
        }

        /// <summary>
        /// Same names as the basic overload for twef, ef and hf; fs uses the parcel layer constant,
        /// while fs_b and fs_e fall through to "???".
        /// </summary>
        public static string GetStandardLayer(EGipsEinzugsflaechenTypExtended typ)
        {
            switch (typ)
            {
                case EGipsEinzugsflaechenTypExtended.twef:
                    return "GIPS_EINZUGSFLAECHE_TW";
                case EGipsEinzugsflaechenTypExtended.ef:
                    return "GIPS_EINZUGSFLAECHE";
                case EGipsEinzugsflaechenTypExtended.hf:
                    return "GIPS_HALTUNGSFLAECHE";
                case EGipsEinzugsflaechenTypExtended.fs:
                    return GipsLayer.StandardLayer_FlaecheFlurstueck;
                default:
                    return "???";
            }
        }

        // ist das ein StandardLayer?
        public static EGipsEinzugsflaechenTyp? GetTypByStandardLayer(string layer)
        {
            // Inverse of GetStandardLayer, with one extra mapping: GIPS_F_THIESSEN also gives ef,
            // so ef always maps forward to GIPS_EINZUGSFLAECHE only. The match is exact and
            // case-sensitive. A null or non-standard layer returns null, which the migration
            // treats as a custom layer that must be registered.
            switch (layer)
            {
                case "GIPS_EINZUGSFLAECHE_TW":
                    return EGipsEinzugsflaechenTyp.twef;
                case "GIPS_EINZUGSFLAECHE":
                    return EGipsEinzugsflaechenTyp.ef;
                case "GIPS_F_THIESSEN":
                    return EGipsEinzugsflaechenTyp.ef;
                case "GIPS_HALTUNGSFLAECHE":
                    return EGipsEinzugsflaechenTyp.hf;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Without a network, an AutoCAD database and a data store there is nothing to migrate, so
        /// the call does nothing.
        /// </summary>
        public void Init()
        {
            if (this.projekt.Netz != null && this.projekt.Netz.AcadDatabase != null && this.projekt.Daten != null)
            {
                // Migration is considered only for projects last opened below version 918, or with
                // no recorded version, and only if the marker variable has never been set.
                if ((projekt.Version.LastOpenedGipsVersion == null || projekt.Version.LastOpenedGipsVersion < 918) &&
                    String.IsNullOrWhiteSpace(projekt.Daten.GetVariable("GipsEinzugsflaechenCreated")))
                {
                    // The migration runs only when no catchment objects exist yet, so they are not
                    // created twice. The marker is set only after the migration has actually run.
                    if (!projekt.Daten.GetEnum<GipsEinzugsflaecheDO>().Any())
                    {
                        CreateGipsFlaechenFromOldVersion();
                        projekt.Daten.SetVariable("GipsEinzugsflaechenCreated", "ok");
                    }
                }
            }
        }

        // alle Einzugsflächen im Plan auswählen. Filtern nach Layer wäre vermutlich besser
        public static PromptSelectionResult SelectAllEinzugsflaechen(Document doc)
        {
            // The filter matches any entity carrying XData of this registered application,
            // whatever its type or layer.
            SelectionFilter ssF = new SelectionFilter(new TypedValue[]{
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_HALTUNGSFLAECHE)});

            // SelectAll selects without user interaction. Callers must check the Status, because
            // an empty result is not reported as OK.
            PromptSelectionResult psr = doc.Editor.SelectAll(ssF);

            return psr;
        }

        // alle Polylinien im Plan auf dem standard-Layer auswählen.
        private static PromptSelectionResult SelectAllFromLayer(Document doc, List<string> layerList)
        {
            // The filter reads as LWPOLYLINE AND (layer is one of the four standard layers OR one
            // of layerList). Entries inside the <or … or> pair are alternatives, and the type
            // entry outside it is ANDed with the group.
            List<TypedValue> listValues = new List<TypedValue>();

            listValues.Add(new TypedValue((int)DxfCode.Start, "LWPOLYLINE"));
            listValues.Add(new TypedValue((int)DxfCode.Operator, "<or"));
            listValues.Add(new TypedValue((int)DxfCode.LayerName, "GIPS_HALTUNGSFLAECHE"));
            listValues.Add(new TypedValue((int)DxfCode.LayerName, "GIPS_EINZUGSFLAECHE"));
            listValues.Add(new TypedValue((int)DxfCode.LayerName, "GIPS_F_THIESSEN"));
            listValues.Add(new TypedValue((int)DxfCode.LayerName, "GIPS_EINZUGSFLAECHE_TW"));
            // Adds the custom layers found during the first migration pass. For example, a list
            // ["A"] gives five layer alternatives. Duplicates of standard names only repeat an
            // alternative.
            layerList.ForEach(ent => listValues.Add(new TypedValue((int)DxfCode.LayerName, ent)));
            listValues.Add(new TypedValue((int)DxfCode.Operator, "or>"));

            SelectionFilter ssF = new SelectionFilter(listValues.ToArray());

            PromptSelectionResult psr = doc.Editor.SelectAll(ssF);

            return psr;
        }

        /// <summary>
        /// Erases every LINE entity on the four standard layer names with the connection postfix
        /// appended, so the migration starts without stale connection lines.
        /// </summary>
        private void DeleteOldConnectionLines()
        {
            var doc = projekt.Netz.GetDocument();
            // The lock is held for the rest of the method, like the using block in the migration.
            using (doc.LockDocument())
            {

            SelectionFilter ssF = new SelectionFilter(
                new List<TypedValue> {
                    new TypedValue( (int)DxfCode.Start, "line" ),
                    new TypedValue( (int)DxfCode.Operator, "<or" ),
                    new TypedValue( (int)DxfCode.LayerName, "GIPS_HALTUNGSFLAECHE" + GipsLayer.Postfix_CONN ),
                    new TypedValue( (int)DxfCode.LayerName, "GIPS_EINZUGSFLAECHE" + GipsLayer.Postfix_CONN ),
                    new TypedValue( (int)DxfCode.LayerName, "GIPS_F_THIESSEN" + GipsLayer.Postfix_CONN ),
                    new TypedValue( (int)DxfCode.LayerName, "GIPS_EINZUGSFLAECHE_TW" + GipsLayer.Postfix_CONN ),
                    new TypedValue( (int)DxfCode.Operator, "or>" )
                    }.ToArray());

            PromptSelectionResult psr = doc.Editor.SelectAll(ssF);

            // When nothing matches, the method returns early. The using block still releases the
            // document lock.
            if (psr.Status != PromptStatus.OK)
                return;

            ObjectId[] objectIds = psr.Value?.GetObjectIds();

            if (objectIds != null)
            {
                // Erasure needs objects opened ForWrite inside a transaction on the working
                // database.
                using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId objId in objectIds)
                    {
                        var poly = tr.GetObject(objId, OpenMode.ForWrite);
                        poly.Erase();
                    }
                    // Without Commit, disposing the transaction would undo all the erasures.
                    tr.Commit();
                }
            }
            }
        }

        // alle Connection Lines im gef. Layer löschen
        private void DeleteOldConnectionLines(string layer)
        {
            // Single-layer variant: it erases only the LINE entities on layer plus the connection
            // postfix. The migration calls it once for each newly registered custom layer.
            var doc = projekt.Netz.GetDocument();
            using (doc.LockDocument())
            {

            SelectionFilter ssF = new SelectionFilter(
                    new TypedValue[] {
                    new TypedValue( (int)DxfCode.Start, "line" ),
                    new TypedValue( (int)DxfCode.LayerName, layer + GipsLayer.Postfix_CONN)
                    });

            PromptSelectionResult psr = doc.Editor.SelectAll(ssF);

            if (psr.Status != PromptStatus.OK)
                return;

            ObjectId[] objectIds = psr.Value?.GetObjectIds();

            if (objectIds != null)
            {
                using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId objId in objectIds)
                    {
                        var poly = tr.GetObject(objId, OpenMode.ForWrite);
                        poly.Erase();
                    }
                    tr.Commit();
                }
            }
            }
        }

        // einmalige Migration der alten Einzugsflächen+Haltungsflächen
        private void CreateGipsFlaechenFromOldVersion()
        {
            // The whole migration runs under one document lock. The nested selections and
            // transactions rely on that lock.
            var doc = projekt.Netz.GetDocument();
            using (var lockDocument = doc.LockDocument())
            {
                // Shared with CreateEinzugsflaeche, which appends each custom layer it registers.
                // That way each layer is set up once, and the second selection also scans those
                // layers.
                List<string> layerList = new List<string>();
                // Old connection lines are removed before any new area objects are created.
                DeleteOldConnectionLines();

                // Keeps the ids converted in the first pass so the layer-based pass can skip them.
                ObjectId[] eef = null;

                PromptSelectionResult psr = SelectAllEinzugsflaechen(doc);
                if (psr.Status == PromptStatus.OK)
                {
                    SelectionSet ss = psr.Value;
                    if (ss != null)
                    {
                        eef = ss.GetObjectIds();
                        if (eef != null)
                        {
                            if (eef.Length > 0)
                            {
                                foreach (ObjectId eId in eef)
                                {
                                    // First pass: every entity with the regapp XData becomes an
                                    // area object, regardless of its layer.
                                    CreateEinzugsflaeche(eId, false, layerList);
                                }
                            }
                        }
                    }
                }

                // jetzt alle alten Layer Einzugsfläche Thiessen
                PromptSelectionResult psr2 = SelectAllFromLayer(doc, layerList);
                if (psr2.Status == PromptStatus.OK)
                {
                    SelectionSet ss2 = psr2.Value;
                    if (ss2 != null)
                    {
                        ObjectId[] ss2Ids = ss2.GetObjectIds();
                        if (ss2Ids != null)
                        {
                            // Only closed polylines with a non-zero area are converted in the
                            // second pass.
                            List<ObjectId> points = ValidPolylineIds(doc.Database, ss2Ids);
                            foreach (var ent in points)
                            {
                                // Entities already converted in the first pass are skipped, so no
                                // handle gets two data objects. Contains is a linear search over
                                // the first-pass ids.
                                if ((eef == null) || ((eef != null) && !eef.Contains(ent)))
                                {
                                        CreateEinzugsflaeche(ent, true, layerList);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Gibt alle Polylines zurück, die geschlossen sind und eine Area != 0 haben
        /// </summary>
        public static List<ObjectId> ValidPolylineIds(Database acadDb, ObjectId[] objArr) {
            // The && short-circuits, so Area is only queried for closed entities. The comparison
            // with 0.0 is exact, so any tiny non-zero area passes.
            return objArr.Where(oid => (bool)Evdania.Acad.DBTools.QueryAcadEntityProperty(oid, acadDb, "Closed")
                                    && !((double)Evdania.Acad.DBTools.QueryAcadEntityProperty(oid, acadDb, "Area")).Equals(0.0)).ToList();
        }

        // neue Einzugsfläche aus vorhandener Polylinie
        private void CreateEinzugsflaeche(ObjectId eId, bool checkPolyline, List<string> createdLayer)
        {
            string haltung = "";
            // If the read assignment belongs to a manhole or to a named main entity, that XData is
            // erased and the entity is not converted. Otherwise haltung holds the assignment,
            // possibly empty.
            if (!CheckHaltungsZuordnungXD(eId, ref haltung))
                return;

            Teigha.DatabaseServices.TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            string layer = "";
            // This start value is always replaced at the lookup once the entity opens. If it does
            // not open, create stays false and typ is not used.
            EGipsEinzugsflaechenTyp? typ = EGipsEinzugsflaechenTyp.hf;

            bool create = false;
            using (Transaction tr = tm.StartTransaction())
            {
                Entity ent = tr.GetObject(eId, OpenMode.ForRead) as Entity;
                if (ent != null)
                {
                    layer = ent.Layer;

                    // For custom layers typ becomes null. It is passed on as null and ends up in
                    // SetTyp(null).
                    typ = GetTypByStandardLayer(layer);
                    if (!typ.HasValue) // kein StandardLayer
                    {
                        // A non-standard layer is handled when it is not yet known as a Gips
                        // layer. The createdLayer check below makes that happen only once per
                        // migration.
                        if (!projekt.ObjectConfigManager.IsGipsLayer(layer) || layer.Equals("GIPS_F_THIESSEN"))
                        {
                            if (!createdLayer.Contains(layer))
                            {

                                // Stale connection lines on the custom layer are erased before the
                                // layer is registered.
                                DeleteOldConnectionLines(layer);
                                CreateGipsLayer(layer);

                                createdLayer.Add(layer);
                            }
                        }
                    }
                    // The transaction only read the entity. Commit closes it normally, and create
                    // records that the entity could be opened.
                    tr.Commit();
                    create = true;
                }
            }

            if (create)
            {
                // The data object is created after the read transaction has ended.
                CreateEinzugsflaeche(eId, typ, haltung, layer);
            }
        }


        // ein GipsLayer aus der Zeichnung erzeugen. Achtung, der Layer
        // muss bereits in der Zeichnung vorhanden sein
        public void CreateGipsLayer(string layer)
        {
            // Copies the colour index and transparency of the existing drawing layer into
            // curLayer. The layer configuration entry is then created with those values, passing
            // the current GipsLayerDO list.
            AcadLayer curLayer = new AcadLayer(layer);
            Evdania.Acad.Layer.GetPropertiesFromLayer(HostApplicationServices.WorkingDatabase, curLayer);

            var layers = projekt.Daten.GetList<GipsLayerDO>();

              projekt.ObjectConfigManager.CheckCreateEinzugsflaechenlayer(layer, layers, curLayer.ColorIndex, curLayer.Transparency);

        }

        // prüft, ob der Layer in der Zeichnung verwendet werden soll
        // bei frage = true muss der User zustimmen, ansonsten wird automatisch
        // der Layer als GipsLayer angelegt
        private void CheckLayer(EGipsEinzugsflaechenTyp typ, ref string layer, bool frage)
        {
            // The layer is left unchanged when it already is the standard layer, when it is empty,
            // or when a GipsLayerDO of that name exists. Only an unknown custom layer leads to a
            // question or to registration.
            string stdLayer = EinzugsflaechenManager.GetStandardLayer(typ);

            if (layer != stdLayer)
            {
                if (!string.IsNullOrEmpty(layer))
                {
                    GipsLayerDO layerDO = projekt.Daten.GetByName<GipsLayerDO>(layer);
                    if (layerDO == null)
                    {
                        if (frage)
                        {
                            // Yes switches the caller's layer to the standard layer through the
                            // ref parameter. No keeps the custom layer and registers it.
                            if (System.Windows.Forms.MessageBox.Show(layer + ": " + Resources.StandardlayerVerwendenFrage + " (" + stdLayer + " )",
                                "GIPS",
                                System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                            {
                                layer = stdLayer;
                            }
                            else
                            {
                                CreateGipsLayer(layer);
                            }
                        }
                        else
                        {
                            CreateGipsLayer(layer);
                        }
                    }
                }
            }
        }

        // GIPS-Einzugsfläche erzeugen aus Polylinie
        public void CreateFlaechen(EGipsEinzugsflaechenTyp typ, List<ObjectId> objectIds, string layer, bool mitDialog)
        {
            // The layer is checked once before the loop, so the user is asked at most once per
            // call. Every object in the batch gets the resulting layer.
            CheckLayer(typ, ref layer, mitDialog);
            foreach (ObjectId acadObjectId in objectIds)
            {
                // Each polyline keeps the segment assignment already stored in its own XData.
                string haltung = GetHaltungsZuordnungXD(acadObjectId);
                CreateEinzugsflaeche(acadObjectId, typ, haltung, layer);
            }
        }

        public void CreateEinzugsflaeche(ObjectId eId, EGipsEinzugsflaechenTyp? typ, string haltungsZuordnung, string layer)
        {
            GipsEinzugsflaecheDO ef = new GipsEinzugsflaecheDO();
            // Name is the handle's text form and Handle its numeric value. GetEinzugsflaecheDo and
            // CollectEinzugsflaechen find objects again through that numeric value.
            ef.Name = eId.Handle.ToString();
            ef.SetTyp(typ);
            ef.Haltung = haltungsZuordnung;
            ef.Layer = layer;
            ef.Handle = eId.Handle.Value;

            double groesse = 0.0;
            // Writes the area XData onto the entity and returns the entity's area through groesse.
            SetEinzugsflacheXD(eId, ef, out groesse);

            // The drawing area is divided by 10000 without rounding, e.g. 25000 becomes 2.5.
            // UpdateGroesseUndGeometry rounds to four decimals instead.
            ef.Groesse = groesse / 10000.0;  //--> sonst wird Objekt nicht mehr in der Daten-Liste/ Strukturbaum angezeigt

            // The object is added to the data store and validated before its map element is
            // created from it.
            projekt.Daten.AddNew(ef);
            ef.Validate();

            projekt.Netz.CreateNewMapElement(ef, true);
        }


        public void CreateEinzugsflaeche(ObjectId eId, EGipsEinzugsflaechenTypExtended? typ, string haltungsZuordnung, string layer)
        {
            // Extended types that have a basic counterpart are converted. A null type is also
            // passed straight to the basic overload as null.
            EGipsEinzugsflaechenTyp? egt = typ.HasValue
                ? GipsEinzugsflaechenTypExtended.ToGipsEinzugsflaechentyp(typ.Value)
                : (EGipsEinzugsflaechenTyp?)null;
            // The basic path is used for a null type or a successful conversion. Only types
            // without a basic counterpart reach the parcel branch.
            if (typ == null || egt != null)
            {
                CreateEinzugsflaeche(eId, egt, haltungsZuordnung, layer);
            }
            else
            {
                FlurstueckDO ef = null;
                // fs gives a parcel object with its default Typ. fs_b and fs_e set befestigterGrad
                // or einzelflaechen explicitly.
                if (typ == EGipsEinzugsflaechenTypExtended.fs)
                    ef = new FlurstueckDO();
                else if (typ == EGipsEinzugsflaechenTypExtended.fs_b)
                    ef = new FlurstueckDO() { Typ = EFlurstueckTyp.befestigterGrad};             
                else if (typ == EGipsEinzugsflaechenTypExtended.fs_e)
                    ef = new FlurstueckDO() { Typ = EFlurstueckTyp.einzelflaechen };

                ef.Name = eId.Handle.ToString();
                ef.Haltung = haltungsZuordnung;
                ef.Handle = eId.Handle.Value;

                double groesse = 0.0;
                // This overload writes the parcel's own GipsNo as the object class into the XData,
                // instead of the catchment polygon class.
                SetEinzugsflacheXD(eId, ef, out groesse);

                ef.Groesse = groesse / 10000.0;  //--> sonst wird Objekt nicht mehr in der Daten-Liste/ Strukturbaum angezeigt

              projekt.Daten.AddNew(ef);
              ef.Validate();

              projekt.Netz.CreateNewMapElement(ef, true);
            }           
        }

        // Zuordnung einer EF + HF zu einer Kante
        public bool SetHaltungszuordnung(ObjectId eId, String haltungsZuordnung)
        {
            // Nothing is written when no data object has this handle. The XData is then left as it
            // was and false is returned.
            var ef = GetEinzugsflaecheDo(eId);
            if (ef != null)
            {
                ef.Haltung = haltungsZuordnung;
                SetHaltungszuordnungXD(eId, haltungsZuordnung);
                return true;
            }
            return false;
        }

        // Zuordnung einer EF/HF zu einer Kante
        public bool SetHaltungszuordnung(ObjectId eId, String haltungsZuordnung,
            out GipsEinzugsflaecheDO einzugsflaeche)
        {
            // Same as the overload above, but it also hands back the found object, or null
            // together with false.
            einzugsflaeche = GetEinzugsflaecheDo(eId);

            if (einzugsflaeche != null)
            {
                einzugsflaeche.Haltung = haltungsZuordnung;
                SetHaltungszuordnungXD(eId, haltungsZuordnung);
                return true;
            }

            return false;
        }

        // entfernt die Haltungszuordnung einer EF/HF
        public void EraseHaltungszuordnung(ObjectId eId)
        {
            // The XData assignment is erased even when no data object is found. Only the object's
            // Haltung depends on the lookup.
            var ef = GetEinzugsflaecheDo(eId);

            GipsXData gxd = new GipsXData();
            gxd.EraseHaltungsZuordnungXD(eId);

            if (ef != null)
            {
                ef.Haltung = null;
            }
        }

        // Versucht eine Einzugsfläche anhand ihrer ObjektId zu finden
        public GipsEinzugsflaecheDO GetEinzugsflaecheDo(ObjectId eId)
        {
            // Looks up by numeric handle. If several objects share a handle, the first one in the
            // store's order wins. No match returns null.
            var efs = projekt.Daten.GetEnum<GipsEinzugsflaecheDO>(ef => ef.Handle == eId.Handle.Value).ToList();

            if (!efs.Any())
                return null;

            return efs.First();
        }

        // alle Einzugsflächen des Layers, die in der Zeichnung vorhanden sind
        // nurUnzugeordneteEF: nur Einzugsflächen ohne Haltungszuordnung
        public List<GipsEinzugsflaecheDO> CollectEinzugsflaechen(String fromLayer, bool nurUnzugeordneteEF = false)
        {
            // The layer name must match exactly. With nurUnzugeordneteEF only objects whose
            // HaltungRef is null are kept.
            var retValue = new List<GipsEinzugsflaecheDO>();

            foreach (var ent in (nurUnzugeordneteEF
                ? projekt.Daten.GetList<GipsEinzugsflaecheDO>(ent => (ent.Layer == fromLayer && ent.HaltungRef == null)).ToList()
                : projekt.Daten.GetList<GipsEinzugsflaecheDO>(ent => ent.Layer == fromLayer).ToList()))
            {
                // Objects without a handle, or whose handle no longer exists in the project
                // drawing, are left out, so only areas still drawn are returned.
                if (ent.Handle != null)
                {
                    if (Drawing.ObjectExists(projekt.Netz.AcadDatabase, ent.Handle))
                    {
                        retValue.Add(ent);
                    }
                }
            }

            return retValue;
        }

        // prüft, ob das Objekt die Kriterien zur Suche von EFen aus der ClosedPolyline colllection enthält
        // Alle Objekte, die von AcadEnt abstammen, können collectet werden
        public static bool MatchesEFCriteria(ObjectId objectId)
        {
            // Checks against the active MDI document, not the project's own drawing.
            Document acadDocument = Drawing.MdiActiveDocument;
            Database acadDatabase = acadDocument.Database;
            bool accepted = false;
            try
            {
                var t = DBTools.GetType(objectId, acadDatabase);

                // wir unterstützen hier lediglich Polylinien mit der CLOSED-Eigenschaft und MPolygone
                if (typeof(Polyline).Equals(t))
                {
                    // A polyline is accepted only when it is closed, while an MPolygon is always
                    // accepted. Every other type stays false.
                    accepted = (bool)DBTools.QueryAcadEntityProperty(objectId, acadDatabase, "Closed");
                }

                if (typeof(MPolygon).Equals(t))
                {
                    accepted = true;
                }
            }
            catch (Exception)
            {
                // A failed read is logged with the handle and the method returns false, so callers
                // simply skip the object.
                Logger.Log.Message(Resources.EFUtils_ProblemBeimLesenDesObjekts + " Handle " + objectId.Handle.Value.ToString());
            }

            return accepted;
        }

        // Setzt eine Haltungszuordnung in das Xdata
        private void SetHaltungszuordnungXD(ObjectId objectId, string haltung)
        {
            GipsXData xdm = new GipsXData();
            xdm.SetHaltungsZuordnungXD(objectId, haltung);
        }

        // Setzt die Einzugsfläche im Xdata
        private void SetEinzugsflacheXD(ObjectId eId, GipsEinzugsflaecheDO ef, out double groesse)
        {
            GipsXData xdm = new GipsXData();

            // Catchment objects always write the EinzugsgebietPolygon class, together with the
            // object's Id, Name and Haltung.
            xdm.SetEinzugsflaecheXD(eId, ef.Id,
                ef.Name, (short)Gips7Classes.EinzugsgebietPolygon,
                ef.Haltung, out groesse);
        }

        // Setzt die Einzugsfläche im Xdata
        private void SetEinzugsflacheXD(ObjectId eId, FlurstueckDO ef, out double groesse)
        {
            GipsXData xdm = new GipsXData();

            xdm.SetEinzugsflaecheXD(eId, ef.Id,
                ef.Name, ef.GipsNo,
                ef.Haltung, out groesse);
        }

        public static bool CheckPolylineInUse(ObjectId eId, short objektklasse, string name,
            bool raiseException)
        {
            GipsXData xdm = new GipsXData();
            ObjectId hauptentity;
            short xDObjektklasse;
            string xDName;
            int xDId;

            // An entity without main-entity XData counts as free, so the method returns true.
            if (xdm.GetMainEntity(eId, out xDObjektklasse, out xDName, out xDId, out hauptentity))
            {
                // The entity counts as used by something else when its stored class or name
                // differs from the expected ones. For example, expecting name "" while the XData
                // holds "H1" gives false. A matching class and name also return true.
                if ((objektklasse != xDObjektklasse) || (name != xDName))
                {
                    var gips7Enum = (Gips7Classes?)GipsObjekttyp.ToGips7Classes(xDObjektklasse);
                    // The exception is thrown only when requested and when the stored class maps
                    // to a known Gips7Classes value. Otherwise the method just returns false.
                    if (raiseException && gips7Enum != null)
                    {
                        throw new PolylineInUseException(PolylineInUseException.Meldung
                            + " (" + GipsProject.ObjektTypDisplayName((Gips7Classes)gips7Enum)
                            + " " + xDName + ")");
                    }
                    return false;
                }
            }
            return true;
        }

        // alle Polylinien (und MPolygone) auf dem Layer auf Zustimmung prüfen
        public static int CheckThiessenLayer(string layer, short objektklasse)
        {
            int fails = 0;
            List<object> eIdList = LayerManager.GetAllEntitiesFromLayer(layer);
            foreach (ObjectId eId in eIdList)
            {
                // The name is passed as "", so any entity whose XData names a main entity, or has
                // another class, counts as a failure. The result is the number of such entities on
                // the layer.
                if (!CheckPolylineInUse(eId, objektklasse, "", false))
                    fails += 1;
            }
            return fails;
        }

        // liest eine Haltungszuordnung aus dem Xdata
        public static string GetHaltungsZuordnungXD(ObjectId objectId)
        {
            GipsXData xdm = new GipsXData();
            return xdm.ReadHaltungsZuordnungXD(objectId);
        }

        // die XD-Haltungszuordnung ist manchmal doppelt vorhanden (tritt teilweise bei Migration 4.9.1. -> 4.9.2 auf
        // auch wird sie bei Thiessen nicht gesetzt.
        public static bool CheckHaltungsZuordnungXD(ObjectId objectId, ref string haltung)
        {
            GipsXData xdm = new GipsXData();
            // Reads the assignment together with the entity XData. xdm then holds Objektklasse and
            // Name for the checks below.
            haltung = xdm.ReadHaltungsZuordnungXDWithEntityXD(objectId);
            if (!String.IsNullOrEmpty(haltung))
            {
                // An assignment on a manhole, or on an entity that carries a name, is treated as a
                // duplicate. It is erased, and false tells the caller to skip the entity.
                if ((xdm.Objektklasse == (int)Gips7Classes.SchachtDO) ||
                    (!String.IsNullOrEmpty(xdm.Name)))
                {
                    xdm.EraseHaltungsZuordnungXD(objectId);
                    return false;
                }
            }
            // True is also returned when no assignment exists, with haltung left empty.
            return true;
        }

        // Einzugsfläche Polyline aktualisieren bei Polylinie zum Zeitpunkt des Moved-Events bereits bekannt
        public bool UpdateGroesseUndGeometry(Polyline poly, int Id)
        {
            // wird bei Verschieben des Objekts Id geholt
            GipsEinzugsflaecheDO ef = projekt.Daten.GetById(Id) as GipsEinzugsflaecheDO;
            // A missing Id, or an object that is not a catchment area, returns false and changes
            // nothing.
            if (ef != null)
            {
                // If the geometry cannot be transferred, the method returns false before any size
                // is changed.
                if (!Acad2DotSpatial.SetMPolygon(ef, poly))
                    return false;

                if (!ef.IsTwEinzugsflaeche)
                {
                    // The size is the polyline area divided by 10000, rounded to four places, e.g.
                    // 12345.678 gives 1.2346.
                    ef.Groesse = Math.Round(poly.Area / 10000.0, 4);
                }
                else
                {
                    // The user is asked only when the global automatic update is off and this area
                    // has no stored choice. Cancel leaves the choice null, so the question comes
                    // again on the next move and the size stays unchanged.
                    if (!projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt)
                    {
                        if (ef.TwFlaecheGoesseAutomAktualisieren == null)
                        {
                            string caption = Resources.TWFlaecheAktualiserenFrage;
                            switch (MessageBox.Show(Resources.FlaecheAktualsierenHinweis,
                                caption, MessageBoxButtons.YesNoCancel))
                            {
                                case DialogResult.Yes:
                                    ef.TwFlaecheGoesseAutomAktualisieren = true;
                                    break;
                                case DialogResult.No:
                                    ef.TwFlaecheGoesseAutomAktualisieren = false;
                                    break;
                                default:
                                    MessageBox.Show(Resources.PolylinieZuruecksetzenHinweis);
                                    break;
                            }
                        }
                    }

                    // The size is updated when either the global setting or this area's stored
                    // choice allows it.
                    if (projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt || ef.TwFlaecheGoesseAutomAktualisieren.GetValueOrDefault())
                    {
                        ef.Groesse = Math.Round(poly.Area / 10000.0, 4);

                        if (ef.HaltungRef != null)
                        {
                            // Recomputes the assigned segment's catchment value from its TW areas,
                            // so the segment reflects the new size.
                            ef.HaltungRef.Einzugsgebiet = ef.HaltungRef.EinzugsgebietAusTWEinzugsflaechen();
                        }
                    }
                }
                // alle Objektänderungen im Netz wieder laden und Fenster neu laden
                projekt.Netz.UpdateEntity(ef, true, true);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Prüft, ob die ObjectConfigs aller EFen in der aktuellen Zeichnung existieren. Ansonsten wird der Standard-Layer gesetzt
        /// </summary>
        public void CheckLayer()
        {
            // Every catchment object whose layer check fails is reset to its standard layer. The
            // true argument is passed on to SetStandardLayer.
            foreach (var ef in projekt.Daten.GetList<GipsEinzugsflaecheDO>())
            {
                if (!ef.CheckLayer(projekt))
                    ef.SetStandardLayer(true);
            }
        }
    }
}
