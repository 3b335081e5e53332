/*
 * Links business objects of the network data to their drawn elements in the AutoCAD database, and
 * connects the table dialogs to the drawing. It updates, erases or marks map elements for redraw
 * when object data changes. It turns the current editor selection into grid filter expressions or
 * id lists, and reacts when table dialogs load or close. It also prepares, saves and closes the
 * drawing, erases entities and lets the user drag selected objects. Most methods first get the
 * map's document, then lock it or start a transaction. While saving or dragging, the map is
 * detached from GipsDrawingReactor and set again afterwards.
 */
namespace Evdania.Gips;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using global::Gips.Interface;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Evdania.IO; 
using Evdania.Gui.Forms;
using Evdania.Gips.Properties;
using Evdania.Gips.UI;
using Evdania.Acad;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.Core.Interface;

public partial class GipsMap : Drawing, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle,
    Evdania.Gui.Controls.INetzelementAuswahlNachFarbeIndexColor, Evdania.Gui.Controls.INetzelementAuswahlNachFarbe0,
    INetzansichtEinfaerben, Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht, INetzUpdate
{
    #region INetzansichtSelektion Mitglieder

    /// <summary>
    /// Returns false when there is nothing to update or the element was erased for a redraw.
    /// Returns the result of Update when the element could be updated, and true when no element was
    /// opened or the update threw. Callers pass the name of the changed property, and the empty
    /// default means a plain data update.
    /// </summary>
    private bool UpdateMapElement(EvdaniaObjektDO objekt, string propertyName = "")
    {
        // Objekte von einem bestimmten Typ auf der Karte mit den übergebenen Daten updaten.
        bool result = false;
        // An unresolvable handle yields a null ObjectId, meaning the object is not drawn, so there
        // is nothing to update.
        ObjectId oid = ObjectIdFromHandle(AcadDatabase, objekt.Handle);
        if (oid.IsNull)
            return result;
        // Type numbers that ToGips7Classes cannot map give null, and such objects are never drawn
        // here.
        var iGipsNo = GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
        if (!iGipsNo.HasValue)
            return result;
        // The element is opened for write and may be null, so every later path checks gmx before
        // using or closing it.
        MapAcadElement gmx = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
        if (gmx != null)
        {
            gmx.Data = objekt;
            // Only when both GipsNo and Name differ is the element taken to belong to a different
            // object. The object's handle is then cleared and false returned without touching the
            // drawing.
            if (gmx.GipsNo != objekt.GipsNo && gmx.Name != objekt.Name)
            {
                gmx.Close(false);
                objekt.Handle = null;
                return false;
            }
        }

        // Starts from the object's own configuration, which the standard-configuration steps below
        // may replace.
        IGipsObjectConfiguration iGipsObjectConfiguration = (objekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
        // Swaps in the standard configuration only for a Schacht or Behaelter being redrawn. Its
        // Konfiguration must start with "Std.", differ from the name the config manager reports,
        // and be a known standard name for that class.
        if (objekt.Redraw && (iGipsNo == Gips7Classes.CMT_SCHACHT || iGipsNo == Gips7Classes.CMT_BEHAELTER) &&
            !string.IsNullOrEmpty(objekt.Konfiguration) &&
            projekt.ObjectConfigManager.ConfigName(objekt) != objekt.Konfiguration && objekt.Konfiguration.StartsWith($"Std. ".TrimEnd()) &&
            projekt.ObjectConfigManager.IsStandardConfigName((Gips7Classes)iGipsNo, objekt.Konfiguration))
        {
            // The object only takes over the configuration when it is a GipsObjectConfigurationDO.
            // Otherwise the local variable alone changes.
            iGipsObjectConfiguration = projekt.ObjectConfigManager.GetStandardConfig(objekt);
            if (iGipsObjectConfiguration is GipsObjectConfigurationDO)
                objekt.SetGipsConfiguration(iGipsObjectConfiguration as GipsObjectConfigurationDO);
        }

        // Flächen	
        if (objekt as IFlaeche != null)
        {
            // For areas, a drawing still held under LastHandle is the previous shape. It is erased
            // before anything new is drawn.
            IGipsObjectExt ext = objekt as IGipsObjectExt;
            if (ext.GipsObjectExt_LastHandle != null)
            {
                ObjectId oidLastHandle = Drawing.ObjectIdFromHandle(AcadDatabase, ext.GipsObjectExt_LastHandle);
                MapAcadElement oldAreaGmx = MapAcadElement.GetOpenMapAcadElement(oidLastHandle, this, OpenMode.ForWrite);
                if (oldAreaGmx != null)
                {
                    (oldAreaGmx as MapArea).Data = objekt;
                    (oldAreaGmx as MapArea).Erase();
                    oldAreaGmx.Close();
                }
                if (objekt as PauschalflaecheDO != null)
                {
                    ext.GipsObjectExt_LastHandle = null;
                    ext.GipsObjectExt_Handle = null; // Handle auch löschen damit Zeichnung gelöscht wird!
                }
                else
                {
                    (objekt as BusinessEntity).PropertyChanged += aPropertyChangedEventHandler;
                    // Clearing LastHandle while aPropertyChangedEventHandler is attached lets that
                    // handler see the change. The handler is removed straight after, so it only
                    // hears this one assignment.
                    ext.GipsObjectExt_LastHandle = null;
                    (objekt as BusinessEntity).PropertyChanged -= aPropertyChangedEventHandler;
                }
                // A Pauschalflaeche ends here with false, because both its handles were cleared
                // and its drawing must be rebuilt.
                if (objekt as PauschalflaecheDO != null)
                {
                    if (gmx != null)
                        gmx.Close();
                    return false;
                }
            }
        }

        // These cases need a full redraw instead of an in-place update: a new configuration
        // object, a changed Kanalart, a set Redraw flag, or a changed Laenge on a pipe. For
        // example, a RohrDO passed with "Laenge" erases its element and returns false.
        if (propertyName == "GipsObjectExt_ConfigurationObj" || propertyName == "Kanalart" || objekt.Redraw || (objekt as RohrDO != null && propertyName == "Laenge"))
        {
            if (gmx != null)
            {
                gmx.Data = objekt;
                gmx.Erase();
                gmx.Close();
                if (propertyName == "GipsObjectExt_ConfigurationObj")
                {
                    // After a configuration change, the label offsets (Freistellungen) are
                    // repositioned relative to the new configuration.
                    GipsFreistellungen gipsFreistellungen = objekt.GetFreistellungen();
                    if (gipsFreistellungen != null)
                        gipsFreistellungen.UpdateRelativPosition((objekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj);
                }
            }
            // Redraw is reset even when no element was open, so the same object is not redrawn
            // again.
            objekt.Redraw = false;
            return false;
        }
        // Falls back to the standard configuration when none is set or its Objekttyp no longer
        // matches GipsNo. For example, a configuration of type 5 on an object with GipsNo 7 is
        // replaced.
        if (iGipsObjectConfiguration == null || (short)iGipsObjectConfiguration.Objekttyp !=
            objekt.GipsNo)
        {
            iGipsObjectConfiguration = projekt.ObjectConfigManager.GetStandardConfig(objekt);
            if (iGipsObjectConfiguration is GipsObjectConfigurationDO)
                objekt.SetGipsConfiguration(iGipsObjectConfiguration as GipsObjectConfigurationDO);
        }

        if (gmx != null)
        {
            gmx.Data = objekt;
            gmx.Konfiguration = iGipsObjectConfiguration;
            try
            {
                // An element that fails to update is erased rather than left showing stale data,
                // and the false result is passed on.
                result = gmx.Update();
                if (result == false)
                    gmx.Erase();
                gmx.Close();
                objekt.Redraw = false;
                return result;
            }
            catch (Exception ex)
            {
                // The exception is logged and the element closed with false. Control then falls
                // through to the final return true.
                Logger.Log.Message(ex);
                gmx.Close(false);
            }
        }
        return true;
    }
    #endregion

    #region Test Renumber

    /// <summary>
    /// Locks the writable document and opens the element for read. It assigns the data so HasMoved
    /// compares the drawing with the object. Returns false when there is no document or element, or
    /// when an error occurs (shown through ShowError).
    /// </summary>
    public bool HasMapElementMoved(ObjectId oid, EvdaniaObjektDO objekt)
    {
        bool result = false;
        var doc = GetDocumentForWrite();
        if (doc != null)
        {
            using (doc.LockDocument())
            {
                try
                {
                    MapAcadElement mae = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForRead);
                    if (mae != null)
                    {
                        mae.Data = objekt;
                        result = mae.HasMoved();
                        mae.Close();
                    }
                }
                catch (Exception ex)
                {
                    ShowError(null, ex);
                }
            }
        }
        return result;
    }
    #endregion
    /// <summary>
    /// Creates a drawing only when no database is attached and the working database is not already
    /// DwgName. It then opens the file, registers the XData application under a document lock and
    /// starts watching. Only that path returns true. An existing database is just watched again and
    /// marked CreatedNotCompared. A null database whose working file already equals DwgName leaves
    /// everything unchanged and returns false.
    /// </summary>
    public override bool Prepare()
    {
        bool result = false;
        if (AcadDatabase == null)
        {
            if (HostApplicationServices.WorkingDatabase.Filename != DwgName)
            {
                result = CreateNewDwg(DwgName, true);
                if (result)
                {
                    var doc = Open(DwgName, false);
                    AcadDatabase = doc.Database;
                    using (doc.LockDocument())
                    {
                        GipsXData gipsXData = new GipsXData();
                        gipsXData.RegApp(AcadDatabase);
                    }
                    WatchDocument();
                    // A map already in CreatedNotCompared keeps that state. Any other state
                    // becomes JustCreated.
                    if (Condition != ECondition.CreatedNotCompared)
                        Condition = ECondition.JustCreated;
                }
            }
        }
        else
        {
            WatchDocument();
            Condition = ECondition.CreatedNotCompared;
        }
        return result;
    }

    /// <summary>
    /// The order matters: Prepare attaches the database before the database event handlers and the
    /// symbol names manager are connected to it.
    /// </summary>
    internal void New()
    {
        Prepare();
        AddDbEventHandler(true);
        ConnectSymbolNamesManager(true);
    }

    /// <summary>
    /// The symbol names manager and the drawing reactor are detached before the base class closes
    /// the drawing.
    /// </summary>
    public override void Close(bool withoutSaving)
    {
        ConnectSymbolNamesManager(false);
        GipsDrawingReactor.Instance.DisconnectMap(this);
        base.Close(withoutSaving);
    }

    private void SetTitle()
    {
        Title = DwgName + " (" + Resources.Netzplan + ")";
    }
    /// <summary>
    /// Database event handlers and the reactor are off while SaveAs(DwgName) runs and are attached
    /// again afterwards. isQuitting is reset, so the map counts as open after saving.
    /// </summary>
    public void SaveAs()
    {
        AddDbEventHandler(false);
        GipsDrawingReactor.Instance.DisconnectMap(this);
        SaveAs(DwgName);
        AddDbEventHandler(true);
        isQuitting = false;
        GipsDrawingReactor.Instance.SetMap(this);
    }

    #region Symbols
    /// <summary>
    /// Refreshes symbol names from the block, text style and linetype tables, and does nothing
    /// without a database.
    /// </summary>
    public void LoadSymbolNames()
    {
        if (AcadDatabase == null)
            return;
        UpdateSymbolNames(AcadDatabase.BlockTableId);
        UpdateSymbolNames(AcadDatabase.TextStyleTableId);
        UpdateSymbolNames(AcadDatabase.LinetypeTableId);
    }

    #endregion

    #region schallte in Edit um, bzw gibt bei Tab wechsel den Handle frei um ein mehrfaches löschen zu vermeiden
    /// <summary>
    /// Forwards to EditorManager first. For layers, it pushes each GipsLayerDO back into the
    /// drawing; errors are logged per layer, so one failure does not stop the rest. For
    /// AbflussParameterDO, it marks for redraw the areas tied to a Haltung that reference each
    /// parameter, and those Haltungen.
    /// </summary>
    public void FrmTabellendialog_FormClosed(Type objektTyp)
    {
        EditorManager.Manager.FrmTabellendialog_FormClosed(objektTyp);
        if (objektTyp == typeof(GipsLayerDO))
        {
            foreach (var layer in projekt.Daten.GetEnum<GipsLayerDO>())
            {
                try
                {
                    if (AcadDatabase != null)
                    {
                        // wenn die Eigenschaften eines Layers geändert wurden. erfolgt hier eine auf das Netz von GIPS
                        UpdateLayer(layer);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                }
            }
        }
        else if (objektTyp == typeof(AbflussParameterDO))
        {
            foreach (var param in projekt.Daten.GetEnum<AbflussParameterDO>())
            {
                // wenn ein Abflussparameter geändert wurden. erfolgt hier eine auf das Netz von GIPS
                var converyanceListedFlaechen = ((BusinessEntity)param).ListRefs.Where(f => f is FlaecheDO && (f as FlaecheDO).HaltungRef != null).Cast<FlaecheDO>().ToList();
                // Setting Redraw to false and then true makes the flag change to true even when it
                // was already true. The temporarily attached handler sees that change.
                converyanceListedFlaechen.ForEach(f =>
                {
                    (f as BusinessEntity).PropertyChanged += aPropertyChangedEventHandler;
                    (f as EvdaniaObjektDO).Redraw = false;
                    (f as EvdaniaObjektDO).Redraw = true;
                    (f as BusinessEntity).PropertyChanged -= aPropertyChangedEventHandler;
                });
                // A Haltung shared by several areas is toggled once for each area that references
                // it.
                converyanceListedFlaechen.Select(f => f.HaltungRef).ToList().ForEach(h =>
                {
                    (h as BusinessEntity).PropertyChanged += aPropertyChangedEventHandler;
                    (h as EvdaniaObjektDO).Redraw = false;
                    (h as EvdaniaObjektDO).Redraw = true;
                    (h as BusinessEntity).PropertyChanged -= aPropertyChangedEventHandler;
                });
            }
        }
    }
    #endregion

    #region Copy/Paste
    /// <summary>
    /// Does nothing while a table dialog is active. The trailing space in the command string ends
    /// the command input in AutoCAD.
    /// </summary>
    public void GipsCopyClip(bool copy)
    {
        if (PreviewDelay != null && PreviewDelay.IsTabellendialogActive)
            return;
        string command = copy ? "_copyclip" : "_pasteclip";
        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(command + " ", false, false, false);
    }
    #endregion

    /// <summary>
    /// Forwards to EditorManager, then reads the current layer properties from the drawing into
    /// every GipsLayerDO so the dialog shows them. Errors are logged per layer.
    /// </summary>
    public void FrmTabellendialog_Load(Type objektTyp)
    {
        EditorManager.Manager.FrmTabellendialog_Load(objektTyp);
        if (objektTyp == typeof(GipsLayerDO))
        {
            foreach (var layer in projekt.Daten.GetEnum<GipsLayerDO>())
            {
                try
                {
                    Layer.GetPropertiesFromLayer(AcadDatabase, layer);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                }
            }
        }
    }

    #region INetzansichtSelektion
    /// <summary>
    /// Builds a grid filter on Name from the selected drawn objects of type T. A
    /// SchachtMitHaltungenGonDO is looked up as a SchachtDO. Returns "" for a map not created or
    /// terminated, a non-EvdaniaObjektDO type or GipsNo -1. An empty selection also shows a message
    /// box and returns "".
    /// </summary>
    public string SelectionAsFilter<T>()
        where T : BusinessEntity
    {
        if (Condition == ECondition.NotCreated || Condition == ECondition.Terminated)
            return "";
        BusinessEntity businessEntity = Activator.CreateInstance(typeof(T)) as BusinessEntity;
        if (businessEntity as SchachtMitHaltungenGonDO != null)
            businessEntity = new SchachtDO();
        if (businessEntity == null)
            return "";
        EvdaniaObjektDO objekt = businessEntity as EvdaniaObjektDO;
        if (objekt == null)
            return "";
        short gipsNo = (businessEntity as EvdaniaObjektDO).GipsNo;
        if (gipsNo == -1)
            return "";
        var lstZuZeichnen = GetListeSelektierteNetzobjekte(gipsNo);
        string retStr = string.Empty;
        if (lstZuZeichnen.Count > 0)
        {
            retStr = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(lstZuZeichnen, "Name");
        }
        else
        {
            MessageBox.Show(Resources.KeineSelektionVorhanden);
        }
        return retStr;
    }

    /// <summary>
    /// Like the generic version, but the type comes from className and the filter column is
    /// selectable. The map's document is made active first, and an empty selection returns ""
    /// without a message.
    /// </summary>
    public string SelectionAsFilter(string className, string filterProperty = "Name")
    {
        if (Condition == ECondition.NotCreated || Condition == ECondition.Terminated)
            return "";
        var doc = GetDocument();
        if (doc == null)
            return "";
        if (MdiActiveDocument != doc)
            MdiActiveDocument = doc;
        BusinessEntity businessEntity = Activator.CreateInstance(BaseEntity.GetType(className)) as BusinessEntity;
        if (businessEntity == null)
            return "";
        EvdaniaObjektDO objekt = businessEntity as EvdaniaObjektDO;
        if (objekt == null)
            return "";
        short gipsNo = (businessEntity as EvdaniaObjektDO).GipsNo;
        if (gipsNo == -1)
            return "";
        var lstZuZeichnen = GetListeSelektierteNetzobjekte(gipsNo);
        string retStr = string.Empty;
        if (lstZuZeichnen.Count > 0)
        {
            retStr = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(lstZuZeichnen, filterProperty);
        }
        return retStr;
    }
    /// <summary>
    /// True only when className creates an EvdaniaObjektDO whose GipsNo is not -1, the same test
    /// the selection methods use.
    /// </summary>
    public bool CanFilter(string className)
    {
        var objekt = BaseEntity.CreateEntity(className) as BusinessEntity as EvdaniaObjektDO;
        if (objekt == null || objekt.GipsNo == -1)
            return false;
        return true;
    }

    /// <summary>
    /// Same guards as SelectionAsFilter, but returns the ids of the selected objects. Each guard
    /// yields an empty list.
    /// </summary>
    public List<int> SelectionAsIdList(string className)
    {
        var retList = new List<int>();
        if (Condition == ECondition.NotCreated || Condition == ECondition.Terminated)
            return retList;
        var doc = GetDocument();
        if (doc == null)
            return retList;
        if (MdiActiveDocument != doc)
            MdiActiveDocument = doc;
        BusinessEntity businessEntity = Activator.CreateInstance(BaseEntity.GetType(className)) as BusinessEntity;
        if (businessEntity == null)
            return retList;
        EvdaniaObjektDO objekt = businessEntity as EvdaniaObjektDO;
        if (objekt == null)
            return retList;
        short gipsNo = (businessEntity as EvdaniaObjektDO).GipsNo;
        if (gipsNo == -1)
            return retList;
        retList = GetListeSelektierteNetzobjekteAsIdList(gipsNo);

        return retList;
    }

    #region Interface Evdania.Gui.Forms.INetzansichtEinfaerben

    /// <summary>
    /// Setting true stores a new SelectionSaver, replacing any earlier one. Setting false restores
    /// the saved selection once and discards the saver.
    /// </summary>
    public bool SaveSelection
    {
        get
        {
            return _selectionSaver != null;
        }
        set
        {
            if (!value)
            {
                if (_selectionSaver != null)
                {
                    _selectionSaver.RestoreSelected();
                    _selectionSaver = null;
                }
            }
            else
                _selectionSaver = new SelectionSaver(this);
        }
    }

    #endregion

    /// <summary>
    /// Uses SelectImplied, so it checks the pickfirst selection, and true needs at least one
    /// selected entity.
    /// </summary>
    public bool ExistsSelection
    {
        get
        {
            if (Condition == ECondition.NotCreated || Condition == ECondition.Terminated)
                return false;
            var doc = GetDocument();
            if (doc == null)
                return false;
            if (MdiActiveDocument != doc)
                MdiActiveDocument = doc;
            PromptSelectionResult prSelectionResult = doc.Editor.SelectImplied();
            if (prSelectionResult.Status != PromptStatus.OK)
                return false;
            if (prSelectionResult.Value != null && prSelectionResult.Value.Count > 0)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Maps every selected entity through GipsXData to the object it belongs to. It keeps only
    /// objects whose type number equals gipsNo. Names are deduplicated, so several entities of one
    /// object give a single name. Focus is returned to the drawing at the end.
    /// </summary>
    private List<string> GetListeSelektierteNetzobjekte(int gipsNo)
    {
        List<string> retList = new List<string>();

        var doc = GetDocument();
        if (doc == null)
            return retList;
        if (MdiActiveDocument != doc)
            MdiActiveDocument = doc;
        // Die aktuelle Selektion abholen
        PromptSelectionResult prSelectionResult = doc.Editor.SelectImplied();
        if (prSelectionResult.Status != PromptStatus.OK)
            return retList;
        if (prSelectionResult.Value == null)
            return retList;
        using (Transaction myT = AcadDatabase.TransactionManager.StartTransaction())
        {
            foreach (ObjectId oid in prSelectionResult.Value.GetObjectIds())
            {
                GipsXData gipsXData = new GipsXData();
                int id = 0;
                short gipsNoTest = -1;
                string name = null;
                ObjectId mainOid = ObjectId.Null;
                if (gipsXData.GetMainEntity(oid, out gipsNoTest, out name, out id, out mainOid) && gipsNoTest == gipsNo)
                {
                    if (!retList.Contains(name))
                        retList.Add(name);
                }
            }
            myT.Commit();
        }
        SetFocus();
        return retList;
    }

    /// <summary>
    /// Same as GetListeSelektierteNetzobjekte, but collects the distinct ids instead of names.
    /// </summary>
    private List<int> GetListeSelektierteNetzobjekteAsIdList(int gipsNo)
    {
        List<int> retList = new List<int>();

        var doc = GetDocument();
        if (doc == null)
            return retList;
        if (MdiActiveDocument != doc)
            MdiActiveDocument = doc;
        // Die aktuelle Selektion abholen
        PromptSelectionResult prSelectionResult = doc.Editor.SelectImplied();
        if (prSelectionResult.Status != PromptStatus.OK)
            return retList;
        if (prSelectionResult.Value == null)
            return retList;
        using (Transaction myT = AcadDatabase.TransactionManager.StartTransaction())
        {
            foreach (ObjectId oid in prSelectionResult.Value.GetObjectIds())
            {
                GipsXData gipsXData = new GipsXData();
                int id = 0;
                short gipsNoTest = -1;
                string name = null;
                ObjectId mainOid = ObjectId.Null;
                if (gipsXData.GetMainEntity(oid, out gipsNoTest, out name, out id, out mainOid) && gipsNoTest == gipsNo)
                {
                    if (!retList.Contains(id))
                        retList.Add(id);
                }
            }
            myT.Commit();
        }
        SetFocus();
        return retList;
    }


    #endregion

    #region EraseEntity
    /// <summary>
    /// Erases or restores under a document lock. Errors are shown and reported as false.
    /// </summary>
    public bool EraseEntity(ObjectId oid, bool erase)
    {
        bool result = false;
        var doc = GetDocumentForWrite();
        if (doc != null)
        {
            try
            {
                using (doc.LockDocument())
                {
                    result = Evdania.Acad.DBTools.EraseEntity(AcadDatabase, oid, erase);
                }
            }
            catch (Exception ex)
            {
                ShowError(null, ex);
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// List version of EraseEntity, with the same locking and error handling.
    /// </summary>
    public bool EraseEntities(List<ObjectId> listOids, bool erase)
    {
        bool result = false;
        var doc = GetDocumentForWrite();
        if (doc != null)
        {
            try
            {
                using (doc.LockDocument())
                {
                    result = Evdania.Acad.DBTools.EraseEntities(AcadDatabase, listOids, erase);
                }
            }
            catch (Exception ex)
            {
                ShowError(null, ex);
                result = false;
            }
        }
        return result;
    }
    #endregion

    #region DragSelectedObject

    /// <summary>
    /// Drops invalid ids, then lets the user drag the selection while DragCallBack moves it. The
    /// reactor stays detached during the drag. On any exception, UseDragSelectedObjectMitGummiband
    /// is set, so later calls switch to the rubber band mode.
    /// </summary>
    public bool DragSelectedObjectOhneGummiband(Point3d pointObject, List<ObjectId> lstOids, ref Vector3d vecMoved)
    {
        bool result = false;
        var doc = GetDocument();
        List<ObjectId> selCol = new List<ObjectId>();
        foreach (ObjectId found in lstOids)
        {
            if (found.IsValid)
                selCol.Add(found);
        }

        if (doc != null)
        {
            GipsDrawingReactor.Instance.DisconnectMap(this);
            SelectionSet ss = SelectionSet.FromObjectIds(selCol.ToArray());
            DragCallBack dft = new DragCallBack(pointObject);
            try
            {
                PromptPointResult res = doc.Editor.Drag(ss, Resources.BitteEndpunktAuswaehlen, dft.Callback);
                ss.Dispose();
                if (res.Status == PromptStatus.OK)
                {
                    // The offset is measured from the callback's pointLoc, not from pointObject.
                    // With pointLoc (0,0,0) and a picked point (5,2,0), vecMoved is (5,2,0).
                    vecMoved = dft.pointLoc.GetVectorTo(res.Value);
                    result = true;
                }
                else if (res.Status == PromptStatus.Cancel)
                {
                    // um die ganze Beschriftungsgruppe an der aktuellen Editorposition zu fixieren
                    var pKeyOpts = new PromptKeywordOptions("\n" + Resources.DragSelectedObjekt_MitAktuellerPositionFreistellen + " [" + Resources.Ja + "/" + Resources.Nein + "]: ",
                        Resources.Ja + " " + Resources.Nein) { Keywords = { Default = Resources.Nein } };
                    PromptResult pKeyRes = doc.Editor.GetKeywords(pKeyOpts);
                    // Any answer other than OK, or an explicit Ja, keeps the objects where they
                    // are: a zero vector and true. Only Nein returns false.
                    if ((pKeyRes.Status != PromptStatus.OK || pKeyRes.StringResult == Resources.Ja))
                    {
                        vecMoved = new Vector3d(0, 0, 0);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(null, ex);
                UseDragSelectedObjectMitGummiband = true;
                ss.Dispose();
            }
            GipsDrawingReactor.Instance.SetMap(this);
        }
        return result;
    }
    /// <summary>
    /// Uses the drag without rubber band unless the setting or the earlier fallback flag asks for
    /// it. Here GetPoint with a base point draws a rubber band line from pointObject, and the
    /// offset is taken from pointObject.
    /// </summary>
    public bool DragSelectedObject(Point3d pointObject, List<ObjectId> lstOids, ref Vector3d vecMoved)
    {
        if (!GipsEinstellungen.Settings.Einstellungsdialog.BeschriftungsgruppeVerschiebenMitGummiband && !UseDragSelectedObjectMitGummiband)
        {
            return DragSelectedObjectOhneGummiband(pointObject, lstOids, ref vecMoved);
        }
        bool result = false;
        var doc = GetDocument();
        if (doc != null)
        {
            GipsDrawingReactor.Instance.DisconnectMap(this);
            try
            {
                PromptPointOptions ppt = new PromptPointOptions(Resources.BitteEndpunktAuswaehlen)
                {
                    BasePoint = pointObject,
                    UseBasePoint = true
                };

                PromptPointResult res = doc.Editor.GetPoint(ppt);
                if (res.Status == PromptStatus.OK)
                {
                    vecMoved = pointObject.GetVectorTo(res.Value);
                    result = true;
                }
                else if (res.Status == PromptStatus.Cancel)
                {
                    // um die ganze Beschriftungsgruppe an der aktuellen Editorposition zu fixieren
                    var pKeyOpts = new PromptKeywordOptions("\n" + Resources.DragSelectedObjekt_MitAktuellerPositionFreistellen + " [" + Resources.Ja + "/" + Resources.Nein + "]: ",
                        Resources.Ja + " " + Resources.Nein) { Keywords = { Default = Resources.Nein } };
                    PromptResult pKeyRes = doc.Editor.GetKeywords(pKeyOpts);
                    if ((pKeyRes.Status != PromptStatus.OK || pKeyRes.StringResult == Resources.Ja))
                    {
                        vecMoved = new Vector3d(0, 0, 0);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(null, ex);
            }
            GipsDrawingReactor.Instance.SetMap(this);
        }
        return result;
    }

    #endregion

    /// <summary>
    /// Delegates to AusgewaehlteObjekteVomTyp with true.
    /// </summary>
    public bool AlleAusgewaehltenObjekteVomTyp<T>() where T : DBObject
    {
        return AusgewaehlteObjekteVomTyp<T>(true);
    }
}
