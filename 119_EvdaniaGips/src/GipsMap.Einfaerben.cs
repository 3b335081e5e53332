/*
 * Connects project data objects to the entities of an AutoCAD drawing so they can be selected and
 * coloured. Handles stored on the data objects are resolved to ObjectIds in AcadDatabase, and
 * ObjectIds are mapped back to data objects through GipsXData and Projekt.Daten. Selection works
 * through the editor's implied (pick-first) selection, which is read with SelectImplied and
 * replaced with SetImpliedSelection. Colour changes open each entity as a MapAcadElement, set or
 * reset its colour and close it, usually under a document lock, and most methods return early
 * while Condition is NotCreated and call SetFocus when done. The Knoten, Kanten and Flaechen
 * colour dictionaries are shared fields, filled either from the project or from the drawing.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips;

public partial class GipsMap : Drawing, IInterfaceTabelle,INetzansichtSelektion, IFilterTabelle,  INetzelementAuswahlNachFarbeIndexColor, INetzelementAuswahlNachFarbe0, INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht, INetzUpdate
{
    /// <summary>
    /// Returns the ids of the current implied selection. It returns null, not an empty list, when
    /// there is no document, the prompt status is not OK or reading the selection throws. An
    /// exception is reported through ShowError and not rethrown, so callers must handle null.
    /// </summary>
    public List<ObjectId> GetSelectedObjectIds()
    {
        List<ObjectId> listOids = null;

        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();

        if (doc is not null)
        {
            try
            {
                PromptSelectionResult res = doc.Editor.SelectImplied();
                if (res != null && res.Status == PromptStatus.OK && res.Value != null)
                {
                    listOids = res.Value.GetObjectIds().ToList();
                }
            }
            catch (Exception exc)
            {
                ShowError(null, exc);
            }
        }

        return listOids;
    }

    /// <summary>
    /// Applies the current implied selection again without the given ids and returns false when
    /// nothing was selected. RemoveAll never returns a negative count, so the reduced selection is
    /// applied whenever something was selected, even if none of listOids was in it; if all of them
    /// were in it, an empty selection is applied.
    /// </summary>
    internal bool DeSelectObjectIds(List<ObjectId> listOids)
    {
        bool ret = false;
        List<ObjectId> listOidsSelected = GetSelectedObjectIds();
        if (CheckObjectIds(listOidsSelected))
        {
            if (listOidsSelected.RemoveAll(oid => listOids.Contains(oid)) >= 0)
            {
                ret = SelectObjectIds(listOidsSelected);
            }
        }

        return ret;
    }

    /// <summary>
    /// Makes doc the active MDI document, then sets the implied selection under that document's
    /// lock. Returns true unless there is no document or SetImpliedSelection throws; a throw is
    /// shown through ShowError.
    /// </summary>
    private bool SelectObjectIds(List<ObjectId> listOidsToSelect)
    {
        bool ok = false;
        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is not null)
        {
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }
            try
            {
                ok = true;
                using (doc.LockDocument())
                {
                    doc.Editor.SetImpliedSelection(listOidsToSelect.ToArray());
                }
            }
            catch (Exception exc)
            {
                ok = false;
                ShowError(null, exc);
            }
        }
        return ok;
    }

    /// <summary>
    /// True only for a non-null list holding at least one id.
    /// </summary>
    private bool CheckObjectIds(List<ObjectId> listOids)
    {
        return listOids is not null && listOids.Count > 0;
    }

    /// <summary>
    /// Checks the types of the selected objects. With alle true the result is true only if every
    /// selected object opens as T, so an empty selection gives true. With alle false the result is
    /// true as soon as one object is a T, so an empty selection gives false. A null selection
    /// always gives false. Objects are opened for read with erased ones included, inside a
    /// transaction that is committed.
    /// </summary>
    private bool AusgewaehlteObjekteVomTyp<T>(bool alle) where T : DBObject
    {
        bool ret = false;
        List<ObjectId> listOidsSelected = GetSelectedObjectIds();
        if (listOidsSelected != null)
        {
            ret = alle;
            using (Transaction tr = AcadDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId oid in listOidsSelected)
                {
                    if (tr.GetObject(oid, OpenMode.ForRead, true) as T == null)
                    {
                        if (!alle)
                        {
                            continue;
                        }
                        else
                        {
                            ret = false;
                            break;
                        }
                    }
                    else if (!alle)
                    {
                        ret = true;
                        break;
                    }
                }
                tr.Commit();
            }
        }
        return ret;
    }
    

    #region INetzelementAuswahlNachFarbeIndexColor

    /// <summary>
    /// Selects the drawing entities whose data objects carry one of the given ACI indices. KnotenDO
    /// and KanteDO come from the ElementDO objects, trimmed to the kinds that typ asks for.
    /// IFlaeche objects are each read as a ModellObjektDO for their ColorIndex. Objects without an
    /// index or handle are skipped. Example: colors {1, 5} with only typ.Kante set picks KanteDO
    /// objects with index 1 or 5 and no KnotenDO.
    /// </summary>
    public void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<int> colors)
    {
        List<Handle> handles = new List<Handle>();
        if (typ.Kante || typ.Knoten)
        {
            List<ElementDO> liste = projekt.Daten.GetEnum<ElementDO>().Where(m => m.ColorIndex != null && colors.Contains(m.ColorIndex.Value)).ToList();
            if (!typ.Knoten)
            {
                liste.RemoveAll(ent => ent is KnotenDO);
            }
            if (!typ.Kante)
            {
                liste.RemoveAll(ent => ent is KanteDO);
            }
            liste.ForEach(e =>
            {
                if (e.Handle != null)
                {
                    handles.Add(new Handle(e.Handle.Value));
                }
            });
        }
        if (typ.Flaechen)
        {
            projekt.Daten.GetEnum<IFlaeche>().Where(m => ((ModellObjektDO)(object)m).ColorIndex != null && colors.Contains(((ModellObjektDO)(object)m).ColorIndex.Value)).ToList().ForEach(e =>
            {
                if (e.Handle != null)
                {
                    handles.Add(new Handle(e.Handle.Value));
                }
            });
        }
        List<ObjectId> selektion = new List<ObjectId>();
        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null)
        {
            Logger.Log.Message("Dokument ist null.");
            return;
        };
        // Each stored handle value is turned back into an ObjectId without creating missing
        // entries, and the collected ids replace the implied selection.
        handles.ForEach(h =>
        {
            selektion.Add(doc.Database.GetObjectId(false, h, 0));
        });
        doc.Editor.SetImpliedSelection(selektion.ToArray());
        SetFocus();
    }

    #endregion INetzelementAuswahlNachFarbeIndexColor

    #region INetzelementAuswahlNachFarbe0
    /// <summary>
    /// With bReadElmentColors set, every get reads all three colour dictionaries from the project
    /// into the current fields before returning this one. Otherwise the field is returned as it
    /// stands and may be null. The setter only replaces the field.
    /// </summary>
    public Dictionary<int, System.Drawing.Color> DictFarbenKanten
    {
        get
        {
            if(bReadElmentColors)
            {
                Projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
            }
            return dictFarbenKanten;
        }
        set
        {
            dictFarbenKanten = value;
        }
    }
    /// <summary>
    /// Reads on get in the same way as DictFarbenKanten, and returns the Knoten dictionary.
    /// </summary>
    public Dictionary<int, System.Drawing.Color> DictFarbenKnoten
    {
        get
        {
            if (bReadElmentColors)
            {
                Projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
            }
            return dictFarbenKnoten;
        }
        set
        {
            dictFarbenKnoten = value;
        }
    }
    /// <summary>
    /// Reads on get in the same way as DictFarbenKanten, and returns the Flaechen dictionary.
    /// </summary>
    public Dictionary<int, System.Drawing.Color> DictFarbenFlaechen
    {
        get
        {
            if (bReadElmentColors)
            {
                Projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
            }
            return dictFarbenFlaechen;
        }
        set
        {
            dictFarbenFlaechen = value;
        }
    }

    /// <summary>
    /// Collects the distinct colours of MapPoint and MapLine entities in the drawing into the
    /// Knoten and Kanten dictionaries, keyed by ACI index with the colour value; Flaechen are not
    /// read. Both dictionaries are created if missing, even when the method then returns early.
    /// Existing entries are kept and are overwritten only for indices that are found again.
    /// </summary>
    public void ReadElementColorsFromDwg()
    {
        if (dictFarbenKnoten is null) dictFarbenKnoten = new Dictionary<int, System.Drawing.Color>();
        if (dictFarbenKanten is null) dictFarbenKanten = new Dictionary<int, System.Drawing.Color>();

        List<Autodesk.AutoCAD.Colors.Color> listFarbenKnoten = new List<Autodesk.AutoCAD.Colors.Color>();
        List<Autodesk.AutoCAD.Colors.Color> listFarbenKanten = new List<Autodesk.AutoCAD.Colors.Color>();

        // Nothing is read while the map is not created, without a database or without a document.
        if (Condition == ECondition.NotCreated)
            return;
        if (AcadDatabase is null)
            return;
        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null)
            return;

        using (doc.LockDocument())
        {
            PromptSelectionResult res = SelectAllEntities(doc);
            if (res.Status != PromptStatus.OK)
            {
                return;
            }
            else if (res.Value != null && res.Value.GetObjectIds().Length > 0)
            {
                foreach (ObjectId oid in res.Value.GetObjectIds())
                {
                    List<Autodesk.AutoCAD.Colors.Color> list = null;
                    // Each entity is opened for read as a MapAcadElement. Other kinds of element
                    // get no list and are only closed.
                    MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForRead);
                    if (me != null)
                    {
                        if (me is MapPoint)
                        {
                            list = listFarbenKnoten;
                        }
                        else if (me is MapLine)
                        {
                            list = listFarbenKanten;
                        }
                        // List.Contains keeps colours distinct, so a colour is added once however
                        // many entities use it.
                        if (list != null && !list.Contains(me.MainEntity.Color))
                        {
                            list.Add(me.MainEntity.Color);
                        }
                        me.Close(true);
                    }
                }
            }

            // If two distinct colours share a ColorIndex, the later one in the list overwrites the
            // earlier one in the dictionary.
            foreach(var c in listFarbenKnoten)
            {
                dictFarbenKnoten[c.ColorIndex] = c.ColorValue;
            }
            foreach (var c in listFarbenKanten)
            {
                dictFarbenKanten[c.ColorIndex] = c.ColorValue;
            }
        }
    }

    #endregion INetzelementAuswahlNachFarbe0

    /// <summary>
    /// Returns the T data objects behind the current implied selection. It returns an empty list,
    /// never null, when the map is not created, there is no document or nothing is selected.
    /// </summary>
    public List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO
    {
        List<T> listEls = new List<T>();
        if (Condition == ECondition.NotCreated) return listEls;

        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null) return listEls;
        PromptSelectionResult res = doc.Editor.SelectImplied();
        if (res.Status != PromptStatus.OK) return listEls;
        if (res.Value is null) return listEls;

        return GetListe<T>(res.Value.GetObjectIds());
    }

    /// <summary>
    /// Maps entity ids to project data objects. GipsXData.GetMainEntity yields the id stored with
    /// each entity; that id is looked up in Projekt.Daten and the object is kept if it is a T. The
    /// result keeps the order of first appearance and holds each object once: three entities that
    /// all carry id 42 give a single entry. Entities without that data, or whose object is not a T,
    /// are left out.
    /// </summary>
    public List<T> GetListe<T>(ObjectId[] arrObjectIds) where T : EvdaniaObjektDO
    {
        List<T> liste = new List<T>();
        List<int> gipsIds = new List<int>();
        foreach (ObjectId oid in arrObjectIds)
        {
            GipsXData xdata = new GipsXData();
            int gipsId = 0;
            short gipsClassInd = -1;
            string gipsClassLabel = null;
            ObjectId objectId = ObjectId.Null;
            if (xdata.GetMainEntity(oid, out gipsClassInd, out gipsClassLabel, out gipsId, out objectId))
            {
                if (!gipsIds.Contains(gipsId))
                {
                    if (Projekt.Daten.GetById<BusinessEntity>(gipsId) is T t)
                    {
                        if (!liste.Contains(t))
                        {
                            liste.Add(t);
                            gipsIds.Add(gipsId);
                        }
                    }
                }
            }
        }
        return liste;
    }

    /// <summary>
    /// Returns the T data object behind one entity, or null when the entity yields no id or the
    /// object is not a T.
    /// </summary>
    public T GetElement<T>(ObjectId oid) where T : EvdaniaObjektDO
    {
        T ret = null;
        GipsXData xdata = new GipsXData();
        int gipsId = 0;
        short gipsClassInd = -1;
        String gipsClassLabel = null;
        ObjectId objectId = ObjectId.Null;
        if (xdata.GetMainEntity(oid, out gipsClassInd, out gipsClassLabel, out gipsId, out objectId))
        {
            ret = Projekt.Daten.GetById<BusinessEntity>(gipsId) as T;
        }
        return ret;
    }

    /// <summary>
    /// Sets each KanteDO's colour in two places: in its data object as ARGB, and on its drawing
    /// entity using a colour converted once with GetAutoCADColor. The data object changes before
    /// the handle is resolved, so a KanteDO without a drawing entity still gets the new value. Each
    /// entity is opened for write and closed with the result of SetColor, all under one document
    /// lock.
    /// </summary>
    public void SetKantenColor(List<Evdania.Extran.Data.DataObjects.KanteDO> list, System.Drawing.Color color)
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }

        DocumentLock docLock = GetDocument().LockDocument();

        using (docLock)
        {
            Autodesk.AutoCAD.Colors.Color col = GetAutoCADColor(color);
            foreach (KanteDO de in list)
            {
                de.Color = color.ToArgb();
                ObjectId oid = ObjectIdFromHandle(AcadDatabase, de.Handle);
                if (oid == ObjectId.Null)
                    continue;
                MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                if (me != null)
                {
                    bool ret = me.SetColor(col);
                    me.Close(ret);
                }
            }
            SetFocus();
        }
    }

    /// <summary>
    /// Follows the same steps as SetKantenColor for KnotenDO: ARGB into the data object first, then
    /// the entity colour under the document lock.
    /// </summary>
    public void SetKnotenColor(List<Evdania.Extran.Data.DataObjects.KnotenDO> list, System.Drawing.Color color)
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }

        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();

        using (doc.LockDocument())
        {
            Autodesk.AutoCAD.Colors.Color col = GetAutoCADColor(color);
            foreach (KnotenDO de in list)
            {
                de.Color = color.ToArgb();
                ObjectId oid = ObjectIdFromHandle(AcadDatabase, de.Handle);
                if (oid == ObjectId.Null)
                    continue;
                MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                if (me != null)
                {
                    bool ret = me.SetColor(col);
                    me.Close(ret);
                }
            }
            SetFocus();
        }
    }

    /// <summary>
    /// Selects the given elements and replaces any previous selection.
    /// </summary>
    public void SelectElements(List<ModellObjektDO> listElems)
    {
        SelectElements(listElems, true);
    }

    /// <summary>
    /// Puts the entities of the given data objects into the implied selection. With bClearSelection
    /// false, the ids already selected are appended after them without duplicates. An empty list
    /// clears the active document's selection and returns before the document is looked up.
    /// Elements without a handle, or whose handle does not resolve, are skipped.
    /// </summary>
    public void SelectElements(List<ModellObjektDO> listElems, bool bClearSelection)
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }
        if (listElems.Count == 0)
        {
            MdiActiveDocument.Editor.SetImpliedSelection(new ObjectId[0]);
            return;
        }
        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null)
        {
            return;
        }
        List<ObjectId> selektionsListe = new List<ObjectId>();
        foreach (ModellObjektDO e in listElems)
        {
            if (e.Handle != null)
            {
                ObjectId oid = ObjectIdFromHandle(AcadDatabase, e.Handle);
                if (!oid.IsNull)
                    selektionsListe.Add(oid);
            }
        }
        if (!bClearSelection)
        {
            // The document is made active before its current selection is read.
            if (!doc.IsActive)
                MdiActiveDocument = doc;
            PromptSelectionResult res1 = doc.Editor.SelectImplied();
            if (res1.Status == PromptStatus.OK && res1.Value != null)
            {
                foreach (ObjectId oid1 in res1.Value.GetObjectIds())
                {
                    if (!selektionsListe.Contains(oid1))
                    {
                        selektionsListe.Add(oid1);
                    }
                }
            }
        }
        PromptSelectionResult res = SelectAllEntities(doc);
        // When SelectAllEntities does not succeed, the implied selection is left as it was and
        // only the focus is set.
        if (res.Status == PromptStatus.OK)
        {
            ObjectId[] arrObjIds = res.Value.GetObjectIds();
            if (arrObjIds.Count() < selektionsListe.Count)
            {
                res = doc.Editor.SelectAll();
                if (res.Status == PromptStatus.OK)
                {
                    arrObjIds = res.Value.GetObjectIds();
                }
            }
            // If every element was skipped and nothing was selected before, selektionsListe is
            // empty and an empty array is applied, which clears the selection.
            if (arrObjIds.Length < selektionsListe.Count || selektionsListe.Count == 0)
            {
                arrObjIds = selektionsListe.ToArray();
            }
            // The implied selection is written in place into the array from SelectAllEntities, so
            // that array must hold at least as many ids as selektionsListe; SelectAll is the
            // fallback when the filtered set is smaller, and the wanted ids alone when it is still
            // smaller.
            for (int i = 0; i < selektionsListe.Count; i++)
            {
                arrObjIds[i] = selektionsListe[i];
            }
            // Slots past the wanted ids are padded with the first wanted id, so the array holds
            // only wanted ids, some repeated. Example: 5 ids from SelectAllEntities and wanted ids
            // a and b give a, b, a, a, a.
            for (int i = selektionsListe.Count; i < arrObjIds.Length; i++)
            {
                arrObjIds[i] = selektionsListe[0];
            }
            doc.Editor.SetImpliedSelection(arrObjIds);
        }
        SetFocus();
    }

    #region IEvdaniaLaengsschnittNetzansicht Member

    /// <summary>
    /// This view does not support these operations: grouping does nothing.
    /// </summary>
    public void GroupLaengsschnitt(string str, string str2, TypLaengsschnitt typ)
    {
        // nicht möglich!!!
    }

    /// <summary>
    /// Always returns an empty string; no end node is picked here.
    /// </summary>
    public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
    {
        // nicht möglich!!!
        return "";
    }

    /// <summary>
    /// Always returns an empty string; no start node is picked here.
    /// </summary>
    public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
    {
        // nicht möglich!!!
        return "";
    }

    #endregion IEvdaniaLaengsschnittNetzansicht Member

    /// <summary>
    /// Applies the stored colour of every project object that has one to its drawing entity again.
    /// The ACI index takes precedence over the ARGB value, so an object with ColorIndex 3 and a
    /// Color set gets ACI 3. Objects whose handle gives no valid id are skipped, and Close is told
    /// whether a colour was set. No document lock is taken here.
    /// </summary>
    public void RedrawColor()
    {
        foreach (ModellObjektDO la in Projekt.Daten.GetEnum<ModellObjektDO>(ent => ent.ColorIndex != null || ent.Color != null))
        {
            bool ok = false;
            ObjectId oid = ObjectIdFromHandle(AcadDatabase, la.Handle);
            if (oid.IsValid)
            {
                MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                if (me != null)
                {
                    Color acolor = null;
                    if (la.ColorIndex != null)
                    {
                        acolor = Color.FromColorIndex(ColorMethod.ByAci, la.ColorIndex.Value);
                    }
                    else if (la.Color != null)
                    {
                        acolor = GetAutoCADColor(System.Drawing.Color.FromArgb((int)la.Color.Value));
                    }
                    if (acolor != null)
                    {
                        me.SetColor(acolor);
                        ok = true;
                    }
                    me.Close(ok);
                }
            }
        }
    }

    #region INetzansichtEinfaerben

    /// <summary>
    /// Keeps only the EvdaniaColor of each layer assignment and passes the result to the
    /// EvdaniaColor overload.
    /// </summary>
    public void Einfaerben(Dictionary<ModellObjektDO, Basestructures.NamedColoredLayer> zuordnung)
    {
        Dictionary<ModellObjektDO, Basestructures.EvdaniaColor> zuordnung1 = new Dictionary<ModellObjektDO, Basestructures.EvdaniaColor>();
        foreach (KeyValuePair<ModellObjektDO, Basestructures.NamedColoredLayer> entry in zuordnung)
        {
            zuordnung1.Add(entry.Key, entry.Value.EvdaniaColor);
        }
        Einfaerben(zuordnung1);
    }

    /// <summary>
    /// setzt neue Farben anhand der Zuordnung
    /// </summary>
    /// <param name="zuordnung">Zuordnung ModellObjektDO Farbe</param>
    public void Einfaerben(Dictionary<ModellObjektDO, Basestructures.EvdaniaColor> zuordnung)
    {
        // Makes the document active and, under its lock, colours each assigned object. Objects
        // whose handle resolves to nothing are skipped before their data object is changed.
        if (Condition == ECondition.NotCreated)
        {
            return;
        }

        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (MdiActiveDocument != doc)
        {
            MdiActiveDocument = doc;
        }

        using (doc.LockDocument())
        {
            foreach (ModellObjektDO key in zuordnung.Keys)
            {
                try
                {
                    ObjectId oid = ObjectIdFromHandle(AcadDatabase, key.Handle);
                    if (oid == ObjectId.Null)
                        continue;
                    Basestructures.EvdaniaColor zuweisung;
                    if (zuordnung.TryGetValue(key, out zuweisung))
                    {
                        // The data object gets the assignment first, and the entity colour is then
                        // derived from the object's resulting ColorIndex. An index wins; otherwise
                        // the assignment's colour is converted to a true colour; without either,
                        // the entity gets ACI 256, which AutoCAD treats as ByLayer.
                        key.SetColor(zuweisung);
                        Color acolor;
                        if (key.ColorIndex != null)
                        {
                            acolor = Color.FromColorIndex(ColorMethod.ByAci, (short)key.ColorIndex);
                        }
                        else if (zuweisung != null && zuweisung.Color != null)
                        {
                            acolor = GetAutoCADColor((System.Drawing.Color)zuweisung.Color);
                        }
                        else
                        {
                            acolor = Color.FromColorIndex(ColorMethod.ByAci, 256);
                        }

                        MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                        if (me != null)
                        {
                            bool ret = me.SetColor(acolor);
                            me.Close(ret);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // A failure on one object is logged together with the object's name, and the
                    // loop goes on to the next object.
                    Logger.Log.Message(exc);
                    Logger.Log.Message("bei Objekt: " + GipsProject.ObjektName(key));
                    continue;
                }
            }
        }
        SetFocus();
    }

    /// <summary>
    /// Resets the colour of every entity that SelectAllEntities returns, under one document lock.
    /// Nothing happens if that selection fails.
    /// </summary>
    public void ResetColor()
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }
        if (AcadDatabase is null)
            return;
        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null)
            return;

        using (doc.LockDocument())
        {
            PromptSelectionResult res = SelectAllEntities(doc);
            if (res.Status != PromptStatus.OK)
            {
                return;
            }

            foreach (ObjectId oid in res.Value.GetObjectIds())
            {
                ResetColor(oid);
            }
        }
        SetFocus();
    }

    /// <summary>
    /// Resets one kind of object. Kante, Knoten and Flaeche go through the typed overload, and any
    /// other sub-category resets all entities. The focus is set again after the branch has run.
    /// </summary>
    public void ResetColor(Extran.Database.Coloring.ESubKategorie subKategorie)
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }
        if (AcadDatabase is null) return;

        switch (subKategorie)
        {
            case Extran.Database.Coloring.ESubKategorie.Kante:
                ResetColor<KanteDO>();
                break;
            case Extran.Database.Coloring.ESubKategorie.Knoten:
                ResetColor<KnotenDO>();
                break;
            case Extran.Database.Coloring.ESubKategorie.Flaeche:
                ResetColor<FlaecheDO>();
                break;
            default:
                ResetColor();
                break;
        }
        SetFocus();
    }

    /// <summary>
    /// Copies the project's T objects into a list of ModellObjektDO so that the list overload can
    /// reset them.
    /// </summary>
    protected void ResetColor<T>() where T : ModellObjektDO
    {
        List<ModellObjektDO> listEls = new List<ModellObjektDO>();
        projekt.Daten.GetList<T>().ForEach(ent =>
        {
            listEls.Add(ent);
        });
        ResetColor(listEls);
    }

    /// <summary>
    /// Resets the entities of the given objects under one document lock. Objects whose handle gives
    /// no id are skipped.
    /// </summary>
    public void ResetColor(List<ModellObjektDO> list)
    {
        if (Condition == ECondition.NotCreated)
        {
            return;
        }
        if (AcadDatabase is null) return;

        Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
        if (doc is null) return;

        using (doc.LockDocument())
        {
            foreach (ModellObjektDO el in list)
            {
                ObjectId id = ObjectIdFromHandle(AcadDatabase, el.Handle);

                if (id.IsNull)
                    continue;

                ResetColor(id);
            }
        }
        SetFocus();
    }
    /// <summary>
    /// Resets one entity to its configured colour. The element's data object is looked up by the
    /// element's Id. Only IGipsObjectExt objects are handled, and of those only ones that have a
    /// configuration object or are FlaecheDO, GipsEinzugsflaecheDO or FlurstueckDO. The
    /// configuration is handed to the element before ResetColor runs. When the reset succeeds, the
    /// data object's own colour is set with a null layer, and Close receives whether the reset
    /// succeeded.
    /// </summary>
    private void ResetColor(ObjectId objId)
    {
        try
        {
            MapAcadElement me = MapAcadElement.GetOpenMapAcadElement(objId, this, OpenMode.ForWrite);
            if (me != null)
            {
                try
                {
                    me.Data = Projekt.Daten.GetById(me.Id);
                    bool res = false;
                    if (me.Data is not null && me.Data is IGipsObjectExt)
                    {
                        if ((me.Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj != null
                            || me.Data is FlaecheDO
                            || me.Data is GipsEinzugsflaecheDO
                            || me.Data is FlurstueckDO
                            )
                        {
                            me.Konfiguration = (me.Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
                            res = me.ResetColor();
                            if (res && me.Data is ModellObjektDO)
                            {
                                (me.Data as ModellObjektDO).SetColor((Basestructures.NamedColoredLayer)null);
                            }
                        }
                    }
                    me.Close(res);
                }
                catch (Exception) { }
            }
        }
        catch (Exception exc)
        {
            Logger.Log.Message(exc);
        }
    }

    #endregion INetzansichtEinfaerben
}
