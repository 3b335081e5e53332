/*
 * Keeps a CAD drawing in step with a project's data model: each model entity that has a drawable
 * class gets one map element (point, line or area), and the entity stores that element's handle so
 * it can be found again. Open, Prepare and Create find or make the drawing file, Create builds all
 * elements in a fixed type order, and AddDbEventHandler then subscribes to model add, delete and
 * import events. Property changes run through entity_PropertyChanged, which calls UpdateMapElement
 * and falls back to CreateNewMapElement whenever the update returns false. The other direction,
 * from drawing to model, uses the XData on drawing objects to turn the user's selection into
 * names, ids or entities for filters, picks and the longitudinal-section view. Shared state is
 * AcadDatabase, Condition, isQuitting and CloseByGipsCommand from the base Drawing, plus
 * ListIgnoredObjects and ListUpdateEntities, which suppress or defer redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Gips.Interface;
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gips.Acad;
using Evdania.Gips.Core.Interface;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO;
using NetTopologySuite.Geometries;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// GipsMap
    /// </summary>
    public class GipsMap : Drawing, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle, INetzelementAuswahlNachFarbeIndexColor, INetzelementAuswahlNachFarbe0, INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht, INetzUpdate
    {
        #region  FormEdit

        /// <summary>
        /// Accessor für die aktuelle (geöffnete und fokussierte) Form
        /// </summary>
        public System.Windows.Forms.Form CurrentForm
        {
            // The as-cast yields null when the tracked dialog is not a Windows Forms Form, so
            // callers must expect null even while some dialog is open.
            get { return CurrentDialog.Current as System.Windows.Forms.Form; }
            // Writes straight through to CurrentDialog.Current, so assigning null here also clears
            // the dialog that SetFocus later gives focus to.
            set { CurrentDialog.Current = value; }
        }

        #region IEthZielanzeigeNetzplan Members

        /// <summary>
        /// Reads the drawing header extents, so it needs AcadDatabase set by Open or Prepare; the
        /// values are whatever the database last recorded, not a fresh scan of its entities.
        /// </summary>
        public Extents3d GetExtents()
        {
            return new Extents3d(this.AcadDatabase.Extmin, this.AcadDatabase.Extmax);
        }

        #endregion

        #endregion

        /// <summary>
        /// Kennung
        /// </summary>
        public GipsKennung Kennung { get; private set; }

        /// <summary>
        /// Filled on first use of SelectionHelper and reused afterwards; polyline picking in
        /// GetPolylineAreaInner builds its own Selection objects and does not use this one.
        /// </summary>
        private Selection selectionHelper;

        /// <summary>
        /// Created lazily by the GipsMassstab property, which also attaches the change handler;
        /// this field is never reassigned after that, so one instance and one subscription live for
        /// the map's lifetime.
        /// </summary>
        private GipsMassstab _gipsMassstab;

        /// <summary>
        /// StandardConfiguration for Point(s) not configured
        /// </summary>
        MapPointConfig standardConfigurationMapPoint;

        /// <summary>
        /// StandardConfiguration for Line(s) not configured
        /// </summary>
        MapLineConfig standardConfigurationMapLine;

        /// <summary>
        /// Holds the entities matched by the last DoSearchAndSelectInNetzansicht call; it is
        /// replaced on every search that gets past the guards.
        /// </summary>
        private IEnumerable<IBusinessEntity> enSelectInNetzansicht;

        /// <summary>
        /// These four ids are out targets of the GetIsSingle...Selected wrappers and are read back
        /// through SelectedNode, SelectedLink, SelectedIsyLink and SelectedIsyNode; each stays null
        /// until a pick succeeds.
        /// </summary>
        private Int32? selectedNodeId;
        private Int32? selectedLinkId;
        private Int32? selectedIsyLinkId;
        private Int32? selectedIsyNodeId;

        public GipsColoringPartsDO ColoringPartsDoStandard { get; set; }

        public GipsMassstab GipsMassstab
        {
            get
            {
                // The handler is attached only here, at creation, so it is attached exactly once
                // no matter how often the property is read.
                if (_gipsMassstab == null)
                {
                    _gipsMassstab = new GipsMassstab(this.projekt.Daten);
                    _gipsMassstab.PropertyChanged += GipsMassstab_PropertyChanged;
                }
                return _gipsMassstab;
            }
        }

        /// <summary>
        /// Scale changes are pushed into the static GipsFreistellungen.Massstab and MassstabOld
        /// first, and each stored Freistellung then has its relative position recomputed against
        /// its object's configuration before a full redraw is queued.
        /// </summary>
        private void GipsMassstab_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // HasChanged gates the whole reaction, so property notifications that leave the active
            // scale as it was cause no redraw.
            if (GipsMassstab.HasChanged())
            {
                GipsFreistellungen.Massstab = GipsMassstab.GetActiveMassstabDo();
                GipsFreistellungen.MassstabOld = GipsMassstab.MassstabOld;

                // The Freistellung dictionary is keyed by entity id; null entries and ids that do
                // not resolve to an IGipsObjectExt are skipped without error.
                foreach (KeyValuePair<int, GipsFreistellungen> kvpFreistellung in Projekt.Daten.FreistellungsManager.AlleFreistellungen)
                {
                    GipsFreistellungen freistellung = kvpFreistellung.Value;

                    if (freistellung != null)
                    {
                        IGipsObjectExt gipsObject = this.projekt.Daten.GetById(kvpFreistellung.Key) as IGipsObjectExt;
                        if (gipsObject != null)
                        {
                            freistellung.UpdateRelativPositionMassstabChanged(gipsObject.GipsObjectExt_ConfigurationObj);
                        }
                    }
                }

                // The redraw is queued as a command string rather than run in place, so it
                // executes later in the document's command context; with no document nothing is
                // queued but the static scale values stay updated.
                Document doc = GetDocument();
                if (doc != null)
                {
                    doc.SendStringToExecute("gips_redrawall ", true, false, false); // Command is appended by a blank (because of Command history).
                }
            }
        }

        /// <summary>
        /// Accessor für SelectionHelper
        /// </summary>
        public Selection SelectionHelper
        {
            get
            {
                // Lazy construction passes this map into the Selection helper, so the helper
                // always works against this map's drawing.
                if (selectionHelper == null)
                {
                    selectionHelper = new Selection(this);
                }
                return selectionHelper;
            }
        }

        public string Title { get; set; }

        /// <summary>
        /// StandardConfigurationMapPoint
        /// </summary>
        public MapPointConfig StandardConfigurationMapPoint
        {
            get
            {
                // The fallback point configuration is built once with SetStandard("GIPS_NODE") and
                // then shared by every caller.
                if (standardConfigurationMapPoint == null)
                {
                    standardConfigurationMapPoint = new MapPointConfig();
                    standardConfigurationMapPoint.SetStandard("GIPS_NODE");
                }
                return standardConfigurationMapPoint;
            }
        }

        /// <summary>
        /// StandardConfigurationMapLine
        /// </summary>
        public MapLineConfig StandardConfigurationMapLine
        {
            get
            {
                // Same lazy pattern as the point configuration, seeded with
                // SetStandard("GIPS_LINK").
                if (standardConfigurationMapLine == null)
                {
                    standardConfigurationMapLine = new MapLineConfig();
                    standardConfigurationMapLine.SetStandard("GIPS_LINK");
                }
                return standardConfigurationMapLine;
            }
        }

        /// <summary>
        /// Null unless the constructor saw a major version of at least 21, which is why
        /// GipsCopyClip reads it with the ?. operator.
        /// </summary>
        public GipsMapPreviewDelay PreviewDelay { get; private set; }

        /// <summary>
        /// Set to true here and never changed in this class, so each read of DictFarbenKanten,
        /// DictFarbenKnoten or DictFarbenFlaechen runs projekt.ReadElementColors again over all
        /// three dictionaries.
        /// </summary>
        private bool bReadElmentColors = true;
        /// <summary>
        /// Dictionary (Farben, Kanten)
        /// </summary>
        private Dictionary<int, Color> dictFarbenKanten = new Dictionary<int, Color>();

        /// <summary>
        /// Dictionary (Farben, Knoten)
        /// </summary>
        private Dictionary<int, Color> dictFarbenKnoten = new Dictionary<int, Color>();

        /// <summary>
        /// Only projekt.ReadElementColors fills this area dictionary; ReadElementColorsFromDwg
        /// collects node and edge colors only.
        /// </summary>
        private Dictionary<int, Color> dictFarbenFlaechen = new Dictionary<int, Color>();

        /// <summary>
        /// These delegates are created once in the constructor and the same instances are used for
        /// every += and -= in AddDbEventHandler and the import handlers.
        /// </summary>
        private EvdaniaSystem.EntityListChangedEventHandler entityAddedEventHandler;
        private EvdaniaSystem.EntityListChangedEventHandler entityDeletedEventHandler;
        private EvdaniaSystem.DeleteEventHandler entitiesDeletedEventHandler;

        /// <summary>
        /// Import start and end handlers detach and reattach only the add and delete handlers, so
        /// drawing is not rebuilt entity by entity during an import.
        /// </summary>
        private EvdaniaSystem.ImportStartetEventHandler importStartetEventHandler;
        private EvdaniaSystem.ImportBeendetEventHandler importBeendetEventHandler;

        /// <summary>
        /// Exposed as aPropertyChangedEventHandler; other methods attach it around single
        /// assignments so that exactly that change is routed through entity_PropertyChanged.
        /// </summary>
        private PropertyChangedEventHandler propertyChangedEventHandler;

        /// <summary>
        /// Set when a KnotenDO reports "$StartRename$" and cleared on its next "Name" change; while
        /// set, the kinked-Haltung warning in entity_PropertyChanged is suppressed for end-node
        /// changes.
        /// </summary>
        private KnotenDO knotenRename = null;

        /// <summary>
        /// IgnoredObjects
        /// </summary>
        public List<EvdaniaObjektDO> ListIgnoredObjects = new System.Collections.Generic.List<EvdaniaObjektDO>();

        /// <summary>
        /// Updatete database entities
        /// </summary>
        public List<EvdaniaObjektDO> ListUpdateEntities { get; } = new List<EvdaniaObjektDO>();

        /// <summary>
        /// The constructor only creates the handler delegates; nothing is subscribed until
        /// AddDbEventHandler(true) runs in Create, New or SaveAs.
        /// </summary>
        public GipsMap(GipsProject projekt) : base(projekt)
        {
            entityAddedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(entity_Added);
            entityDeletedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(entity_Deleted);
            entitiesDeletedEventHandler = new EvdaniaSystem.DeleteEventHandler(entities_Deleted);

            importBeendetEventHandler = new EvdaniaSystem.ImportBeendetEventHandler(ImportBeendetEventHandler);
            importStartetEventHandler = new EvdaniaSystem.ImportStartetEventHandler(ImportStartetEventHandler);

            propertyChangedEventHandler = new PropertyChangedEventHandler(entity_PropertyChanged);

            // From major version 21 on, the preview delay object exists and the table dialog's
            // Ctrl+C/Ctrl+V workaround flag is switched on globally, affecting every
            // FrmTabelledialogGeneric.
            if (Versions.GetAcadVersionMajor() >= 21)
            {
                PreviewDelay = new GipsMapPreviewDelay();
                FrmTabelledialogGeneric.CtrlCVWorkaround = true;
            }
        }

        ~GipsMap()
        {
        }

        public string DwgName
        {
            get
            {
                try
                {
                    // The drawing path is the model database path with its extension swapped:
                    // "Kanal.idbf" is 10 characters, minus the 5 of ".idbf" leaves "Kanal", giving
                    // "Kanal.dwg".
                    String _ext = ".dwg";
                    FileInfo fileInfo = new FileInfo(projekt.Daten.ModelDatabaseName);
                    // ToLower makes the extension test case-insensitive, so "Netz.IDBM" also maps
                    // to "Netz.dwg"; the Substring keeps the original casing of the rest of the
                    // path.
                    if (fileInfo.Extension.ToLower().Equals(".idbm"))
                    {
                        return projekt.Daten.ModelDatabaseName.Substring(0, projekt.Daten.ModelDatabaseName.Length - ".idbm".Length) + _ext;
                    }
                    else if (fileInfo.Extension.ToLower().Equals(".idbf"))
                    {
                        return projekt.Daten.ModelDatabaseName.Substring(0, projekt.Daten.ModelDatabaseName.Length - ".idbf".Length) + _ext;
                    }
                }
                catch (Exception e)
                {
                    // Any exception, such as a path FileInfo rejects, is shown in a message box
                    // and then falls through to the empty result.
                    MessageBox.Show("GipsMap.DwgName-Exception:" + e.Message);
                }
                // Reached for every other extension as well, so callers such as Open and Prepare
                // receive "" when the model file is neither .idbm nor .idbf.
                return "";
            }
        }

        public override void Dispose()
        {
        }

        public override void Comparison()
        {
            // A fresh Comparison bound to this map runs Abgleich; Open calls this right after
            // setting Condition to CreatedNotCompared.
            Comparison comparison = new Comparison(this);
            comparison.Abgleich();
        }

        /// <summary>
        /// CreateMapElements
        /// </summary>
        /// <returns></returns>
        public bool Neuzeichnen()
        {
            // Create calls this when Prepare found an already loaded database, instead of drawing
            // every entity from scratch; the Comparison's result is passed straight back.
            Comparison comparison = new Comparison(this);
            return comparison.Neuzeichnen();
        }

        public void CreateNewMapElement(EvdaniaObjektDO objekt, Stopwatch stopper, int idx)
        {
            // Stop followed by Reset leaves the stopwatch at zero after each element, so no
            // elapsed time carries over from one element to the next.
            stopper.Start();
            CreateNewMapElement(objekt, true);
            stopper.Stop();
            stopper.Reset();
        }

        /// <summary>
        /// In dieser Methode wird geprüft, ob es das ObjektInfo bereits in der Zeichnung gibt. Falls es vorhanden ist, wird das ObjektInfo überschrieben. Falls nicht, wird ein neues ObjektInfo erstellt.
        /// </summary>
        /// <param name="ent"></param>
        private void Update(EvdaniaObjektDO ent)
        {
            try
            {
                // Nothing happens unless the entity is flagged for redraw, has no handle yet, or
                // is in state Created or Modified in the model database.
                if (ent.Redraw || (ent.Handle == null || ent.StateModelDB == BaseEntity.ERecordState.Created || ent.StateModelDB == BaseEntity.ERecordState.Modified))
                {
                    // A live element is updated under the property name "Kanalart", which makes
                    // UpdateMapElement erase it and return false, so the element is always rebuilt
                    // by CreateNewMapElement; a dead or missing handle skips straight to creation.
                    ObjectId oid = Drawing.ObjectIdFromHandle(this.AcadDatabase, ent.Handle);
                    if (!oid.IsNull && oid.IsValid && !oid.IsErased)
                    {
                        if (!UpdateMapElement(ent, "Kanalart"))
                        {
                            CreateNewMapElement(ent, false);
                        }
                    }
                    else
                    {
                        CreateNewMapElement(ent, false);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the object's name and swallowed, so a caller looping over
                // entities continues with the next one.
                Logger.Log.Message(e);
                Logger.Log.Message("bei Objekt: " + GipsProject.ObjektName(ent));
            }
        }

        /// <summary>
        /// Load
        /// </summary>
        public new bool Open()
        {
            // A map whose database is already set counts as open and is left as it is.
            if (this.AcadDatabase != null)
            {
                return true;
            }

            // An existing drawing file is opened and reconciled with the model; a missing file
            // leads to a full Create, which may throw if Prepare fails.
            if (new FileInfo(DwgName).Exists)
            {
                try
                {
                    Document docForRead = this.Open(DwgName, false);
                    AcadDatabase = docForRead.Database;

                    // GipsKennung is constructed while the document is locked, as work on a
                    // document's database from outside its own command context requires.
                    using (DocumentLock docLock = docForRead.LockDocument())
                    {
                        this.Kennung = new GipsKennung(AcadDatabase, projekt.Daten);
                    }
                    SetTitle();
                    docForRead.Editor.WriteMessage("\n" + Resources.ZeichnungGeoeffnet);
                    WatchDocument();

                    // Condition is set before Comparison runs; if anything in this block throws,
                    // it ends as NotOk instead.
                    Condition = ECondition.CreatedNotCompared;
                    this.Comparison();
                    ConnectSymbolNamesManager(true);
                }
                catch (Exception e)
                {
                    // Failure is reported only through Condition; the method still returns true on
                    // every path, so callers must check Condition to detect an unusable map.
                    Logger.Log.Message(e);
                    Condition = ECondition.NotOk;
                }
            }
            else
            {
                Create();
                ConnectSymbolNamesManager(true);
            }

            return true;
        }

        /// <summary>
        /// Create Netzplan
        /// </summary>
        public override void Create()
        {
            // Prepare either creates and opens a new drawing (Condition JustCreated) or, if
            // AcadDatabase already exists, sets CreatedNotCompared; those two outcomes choose the
            // branch below.
            Prepare();

            if (Condition == ECondition.NotCreated)
            {
                // Prepare never sets NotCreated itself, so this fires when a map that was
                // NotCreated before stayed so because CreateNewDwg failed.
                throw new Exception("Prepare failed.");
            }
            if (Condition == ECondition.CreatedNotCompared)
            {
                // An already loaded database is redrawn through Comparison.Neuzeichnen instead of
                // being built element by element.
                Neuzeichnen();
            }
            else
            {
                // A new drawing is filled from scratch inside one document lock, so all element
                // creation happens while the document is locked.
                Document doc = GetDocument();
                using (DocumentLock docLock = doc.LockDocument())
                {
                    this.Kennung = new GipsKennung(AcadDatabase, projekt.Daten);

                    Comparison comparison = new Comparison(this);
                    comparison.Init();

                    Stopwatch stopperAll = new Stopwatch();
                    Stopwatch stopper = new Stopwatch();
                    stopper.Start();

                    Int32 idx = 1;

                    // Layer checks for the catchment areas run before any element is created, so
                    // those layers are in place when the areas are drawn.
                    this.projekt.EinzugsflaechenManager.CheckLayer();

                    // The first pass draws every IGipsObjectExt except areas, catchment areas and
                    // single dischargers; those follow in later passes in a fixed order.
                    foreach (KeyValuePair<int, IBusinessEntity> kvpEnt in projekt.Daten.EntityList)
                    {
                        EvdaniaObjektDO ent = kvpEnt.Value as EvdaniaObjektDO;
                        if (ent != null && ent is IGipsObjectExt && !(ent is FlaecheDO) && !(ent is GipsEinzugsflaecheDO) && !(ent is EinzeleinleiterDO))
                        {
                            CreateNewMapElement(ent, stopperAll, idx++);
                        }
                    }

                    // The area geometry check and split runs between the first pass and the area
                    // pass, so the areas drawn are the ones present after any split.
                    comparison.CheckFlaechenGeometrieAndSplit();

                    // Areas are drawn after the network, then catchment areas, then parcels
                    // fetched by class name, and single dischargers come last.
                    foreach (FlaecheDO ent in projekt.Daten.GetList<FlaecheDO>())
                    {
                        CreateNewMapElement(ent, stopperAll, idx++);
                    }

                    foreach (GipsEinzugsflaecheDO ent in projekt.Daten.GetList<GipsEinzugsflaecheDO>())
                    {
                        CreateNewMapElement(ent, stopperAll, idx++);
                    }

                    foreach (var ent in projekt.Daten.GetList("FlurstueckDO", true))
                    {
                        CreateNewMapElement((FlurstueckDO)ent, stopperAll, idx++);
                    }

                    foreach (EinzeleinleiterDO ent in projekt.Daten.GetList<EinzeleinleiterDO>())
                    {
                        CreateNewMapElement(ent, stopperAll, idx++);
                    }

                    stopper.Stop();

                    // Marks the model database as changed and sets the configurations' updated
                    // flag once, after all elements exist.
                    projekt.Daten.ModelDatabase.HasChanged = true;
                    projekt.ObjectConfigManager.SetAktualisiertFlag();

                    // While true, destruction of this document does not close the project (see
                    // docManager_DocumentToBeDestroyed); it is reset to false once the build is
                    // done.
                    CloseByGipsCommand = true;
                }
                // Clearing isQuitting lets entity_PropertyChanged handle changes again; it returns
                // early while isQuitting is true.
                isQuitting = false;
                MdiActiveDocument = doc;
                try
                {
                    // Save and zoom-to-extents are queued as commands to the new drawing;
                    // exceptions while sending are ignored so the remaining setup still runs.
                    doc.SendStringToExecute("_qsave" + " ", false, true, true);
                    doc.SendStringToExecute("_zoom _e" + " ", false, true, true);
                    doc.Editor.WriteMessage("\n" + Resources.ZeichnungNeuGeneriert);
                }
                catch (Exception)
                {
                }
                // The database is read again from the document after the queued commands, and only
                // then is Condition set to CreatedCompared.
                AcadDatabase = doc.Database;
                SetTitle();

                Condition = ECondition.CreatedCompared;
                CloseByGipsCommand = false;

                // Model events are subscribed only at the very end, so the bulk build above runs
                // without entity_Added or entity_Deleted reacting to anything.
                AddDbEventHandler(true);
                ConnectSymbolNamesManager(true);
            }
        }

        /// <summary>
        /// CreateMapElement
        /// </summary>
        /// <param name="objekt"></param>
        /// <param name="checkKonfig"></param>
        public void CreateNewMapElement(EvdaniaObjektDO objekt, bool checkKonfig)
        {
            try
            {
                // The entity's GipsNo picks the drawing type; a GipsNo with no Gips7Classes
                // mapping draws nothing and returns silently.
                Gips7Classes? gobjekttyp = objekt.GipsNo.ToGips7Classes();
                if (!(gobjekttyp.HasValue))
                {
                    return;
                }

                switch (gobjekttyp.Value)
                {
                    // Node-like classes are drawn as MapPoint; only objects that really are
                    // KnotenDO get past the cast below.
                    case Gips7Classes.SchachtDO:
                    case Gips7Classes.Anstieg:
                    case Gips7Classes.Section:
                    case Gips7Classes.KennwertMittelwert:
                    case Gips7Classes.ModellKonfiguration:
                        KnotenDO acadNode = objekt as KnotenDO;

                        if (acadNode != null)
                        {
                            MapPoint newNode = new MapPoint(this, acadNode.GipsNo, acadNode.Name, acadNode.Id, acadNode.EvdaniaColor);

                            newNode.Konfiguration = acadNode.GipsObjectExt_ConfigurationObj;
                            // With checkKonfig, a standard configuration that is no longer the one
                            // the manager would pick is dropped; e.g. a SchachtDO holding "Std.A"
                            // whose current ConfigName is "Std.B" loses "Std.A" and receives the
                            // fresh standard below.
                            if (checkKonfig == true && newNode.Konfiguration != null && newNode.Konfiguration.Name.StartsWith("Std.".TrimEnd())
                                && this.projekt.ObjectConfigManager.IsStandardConfigName(gobjekttyp.Value, newNode.Konfiguration.Name)
                                && newNode.Konfiguration.Name != this.projekt.ObjectConfigManager.ConfigName(objekt))
                                newNode.Konfiguration = null;

                            // A missing configuration or one whose Objekttyp differs from the
                            // entity's GipsNo is replaced by the standard configuration, chosen by
                            // Kanalart for SchachtDO and its subclasses, and written back to the
                            // entity when it is a GipsObjectConfigurationDO.
                            if (newNode.Konfiguration == null || (Int16)newNode.Konfiguration.Objekttyp != objekt.GipsNo)
                            {
                                if (acadNode is SchachtDO)
                                {
                                    newNode.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value, (acadNode as SchachtDO).Kanalart);
                                }
                                else
                                {
                                    newNode.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                                }
                                if (newNode.Konfiguration is GipsObjectConfigurationDO)
                                {
                                    objekt.SetGipsConfiguration(newNode.Konfiguration as GipsObjectConfigurationDO);
                                }
                            }

                            // A point is only created when both X and Y are set; its Z is the
                            // invert level, and otherwise no element exists and Handle keeps its
                            // old value.
                            if (acadNode.XKoordinate.HasValue)
                            {
                                if (acadNode.YKoordinate.HasValue)
                                {
                                    newNode.Position = new Point3d(acadNode.XKoordinate.Value, acadNode.YKoordinate.Value, acadNode.Sohlhoehe);
                                    newNode.Data = acadNode;
                                    newNode.Create();
                                    // Storing the new element's handle is what lets
                                    // UpdateMapElement, selection and coloring find the element
                                    // later; Redraw is cleared so the pending redraw counts as
                                    // done.
                                    acadNode.Handle = newNode.MainObjectId.Handle.Value;
                                    acadNode.Redraw = false;
                                }
                            }
                        }
                        break;

                    // Link-like classes are drawn as MapLine; only objects that really are KanteDO
                    // get past the cast below.
                    case Gips7Classes.RohrDO:
                    case Gips7Classes.Schlauch:
                    case Gips7Classes.Hydraulik:
                    case Gips7Classes.Durchlass:
                    case Gips7Classes.Sickerleitung:
                    case Gips7Classes.TrockenwetterAbfluss:
                    case Gips7Classes.PwERConstText:
                    case Gips7Classes.Heber:
                    case Gips7Classes.EinleiterVorfluter:
                        KanteDO acadLine = objekt as KanteDO;

                        if (acadLine != null)
                        {
                            MapLine newLine = new MapLine(this, acadLine.GipsNo, acadLine.Name, acadLine.Id, acadLine.EvdaniaColor);

                            newLine.Konfiguration = acadLine.GipsObjectExt_ConfigurationObj;
                            if (checkKonfig == true && newLine.Konfiguration != null && newLine.Konfiguration.Name.StartsWith("Std.".TrimEnd())
                                && this.projekt.ObjectConfigManager.IsStandardConfigName(gobjekttyp.Value, newLine.Konfiguration.Name)
                                && newLine.Konfiguration.Name != this.projekt.ObjectConfigManager.ConfigName(objekt))
                                newLine.Konfiguration = null;

                            if (newLine.Konfiguration == null || (Int16)newLine.Konfiguration.Objekttyp != objekt.GipsNo)
                            {
                                // Unlike the node branch's is-test, this is an exact type check,
                                // so only RohrDO itself gets a standard configuration by Kanalart
                                // and its subclasses get the plain standard for their class.
                                if (objekt.GetType() == typeof(RohrDO))
                                {
                                    newLine.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value, (objekt as RohrDO).Kanalart);
                                }
                                else
                                {
                                    newLine.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                                }

                                if (newLine.Konfiguration is GipsObjectConfigurationDO)
                                {
                                    objekt.SetGipsConfiguration(newLine.Konfiguration as GipsObjectConfigurationDO);
                                }
                            }

                            // A line needs both end nodes with all four coordinates; if any is
                            // missing it is silently not drawn and its handle is not touched.
                            if (acadLine.SchachtObenRef != null && acadLine.SchachtUntenRef != null)
                            {
                                if (acadLine.SchachtObenRef.XKoordinate.HasValue)
                                {
                                    if (acadLine.SchachtObenRef.YKoordinate.HasValue)
                                    {
                                        if (acadLine.SchachtUntenRef.XKoordinate.HasValue)
                                        {
                                            if (acadLine.SchachtUntenRef.YKoordinate.HasValue)
                                            {
                                                double where, to;
                                                // A KanteSohleDO takes its own upper and lower
                                                // invert levels (0 when unset); other links use the
                                                // end nodes' invert levels as Z.
                                                if (acadLine is KanteSohleDO)
                                                {
                                                    where = (acadLine as KanteSohleDO).SohlhoeheObenOr0;
                                                    to = (acadLine as KanteSohleDO).SohlhoeheUntenOr0;
                                                }
                                                else
                                                {
                                                    where = acadLine.SchachtObenRef.Sohlhoehe;
                                                    to = acadLine.SchachtUntenRef.Sohlhoehe;

                                                }
                                                // Start is always the upper node (SchachtObenRef)
                                                // and Ende the lower one (SchachtUntenRef), so the
                                                // drawn direction follows the flow order in the
                                                // model.
                                                newLine.Start = new double[] { acadLine.SchachtObenRef.XKoordinate.Value, acadLine.SchachtObenRef.YKoordinate.Value, where };
                                                newLine.Ende = new double[] { acadLine.SchachtUntenRef.XKoordinate.Value, acadLine.SchachtUntenRef.YKoordinate.Value, to };
                                                newLine.Data = acadLine;
                                                newLine.Create();
                                                acadLine.Handle = newLine.MainObjectId.Handle.Value;
                                                acadLine.Redraw = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    // Area classes need both IGipsObjectExt and ModellObjektDO; there is no
                    // checkKonfig standard reset here, and a standard configuration is chosen from
                    // the whole object.
                    case Gips7Classes.Flaeche:
                    case Gips7Classes.FlaechePausch:
                    case Gips7Classes.SammelcontainerConstText:
                    case Gips7Classes.FestmeterConstText:
                        IGipsObjectExt gipsExt = objekt as IGipsObjectExt;
                        if (gipsExt != null)
                        {
                            ModellObjektDO acadPolylineObject = objekt as ModellObjektDO;
                            if (acadPolylineObject != null)
                            {
                                MapArea newArea = new MapArea(this, acadPolylineObject.GipsNo, objekt.Name, objekt.Id, acadPolylineObject.EvdaniaColor);
                                newArea.Data = objekt;

                                newArea.Konfiguration = gipsExt.GipsObjectExt_ConfigurationObj;
                                if (newArea.Konfiguration == null || (Int16)newArea.Konfiguration.Objekttyp != objekt.GipsNo)
                                {
                                    newArea.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(objekt);
                                    if (newArea.Konfiguration is GipsObjectConfigurationDO)
                                    {
                                        objekt.SetGipsConfiguration(newArea.Konfiguration as GipsObjectConfigurationDO);
                                    }
                                }

                                // Unlike the point and line branches, this one sets no Handle
                                // itself; only Redraw is cleared after Create.
                                newArea.Create();
                                objekt.Redraw = false;
                            }
                        }
                        break;

                    // Rain gauges are points at Z 0; a fitting configuration is stored on the
                    // entity only as its name, through Konfiguration, not through
                    // SetGipsConfiguration.
                    case Gips7Classes.Regenschreiber:
                        RegenschreiberDO acadRegenschreiber = objekt as RegenschreiberDO;
                        if (acadRegenschreiber != null)
                        {
                            MapPoint newRegenschreiber = new MapPoint(this, acadRegenschreiber.GipsNo, acadRegenschreiber.Name, acadRegenschreiber.Id, acadRegenschreiber.EvdaniaColor);

                            newRegenschreiber.Konfiguration = acadRegenschreiber.GipsObjectExt_ConfigurationObj;
                            if (newRegenschreiber.Konfiguration == null || (Int16)newRegenschreiber.Konfiguration.Objekttyp != objekt.GipsNo)
                            {
                                newRegenschreiber.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                            }
                            if (newRegenschreiber.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.Konfiguration = newRegenschreiber.Konfiguration.Name;
                            }

                            if (acadRegenschreiber.XKoordinate.HasValue)
                            {
                                if (acadRegenschreiber.YKoordinate.HasValue)
                                {
                                    newRegenschreiber.Position = new Point3d(acadRegenschreiber.XKoordinate.Value, acadRegenschreiber.YKoordinate.Value, 0.0);
                                    newRegenschreiber.Data = acadRegenschreiber;
                                    newRegenschreiber.Create();
                                    acadRegenschreiber.Handle = newRegenschreiber.MainObjectId.Handle.Value;
                                    acadRegenschreiber.Redraw = false;
                                }
                            }
                        }
                        break;
                    // The type check compares with Gips7Classes.Einleiter directly instead of with
                    // the entity's GipsNo; position and Z 0 follow the same rules as the other
                    // points.
                    case Gips7Classes.Einleiter:
                        EinzeleinleiterDO acadEinzeleinleiter = objekt as EinzeleinleiterDO;
                        if (acadEinzeleinleiter != null)
                        {
                            MapPoint newEinzeleinleiter = new MapPoint(this, acadEinzeleinleiter.GipsNo, acadEinzeleinleiter.Name, acadEinzeleinleiter.Id, acadEinzeleinleiter.EvdaniaColor);

                            newEinzeleinleiter.Konfiguration = acadEinzeleinleiter.GipsObjectExt_ConfigurationObj;
                            if (newEinzeleinleiter.Konfiguration == null || newEinzeleinleiter.Konfiguration.Objekttyp != Gips7Classes.Einleiter)
                            {
                                newEinzeleinleiter.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                            }
                            if (newEinzeleinleiter.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.SetGipsConfiguration(newEinzeleinleiter.Konfiguration as GipsObjectConfigurationDO);
                            }

                            if (acadEinzeleinleiter.XKoordinate.HasValue)
                            {
                                if (acadEinzeleinleiter.YKoordinate.HasValue)
                                {
                                    newEinzeleinleiter.Position = new Point3d(acadEinzeleinleiter.XKoordinate.Value, acadEinzeleinleiter.YKoordinate.Value, 0.0);
                                    newEinzeleinleiter.Data = acadEinzeleinleiter;
                                    newEinzeleinleiter.Create();
                                    acadEinzeleinleiter.Handle = newEinzeleinleiter.MainObjectId.Handle.Value;
                                    acadEinzeleinleiter.Redraw = false;
                                }
                            }
                        }
                        break;
                    // The entity's own configuration is not read in this branch; the check tests
                    // the value the new MapPoint holds and replaces it with the standard, and the
                    // element is placed at its referenced Schacht's coordinates.
                    case Gips7Classes.Aussengebiet:
                        AussengebietDO acadAussengebiet = objekt as AussengebietDO;
                        if (acadAussengebiet != null)
                        {
                            MapPoint newAussengebiet = new MapPoint(this, acadAussengebiet.GipsNo, acadAussengebiet.Name, acadAussengebiet.Id, null);

                            if (newAussengebiet.Konfiguration == null || newAussengebiet.Konfiguration.Objekttyp != Gips7Classes.Aussengebiet)
                            {
                                newAussengebiet.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                            }

                            if (newAussengebiet.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.SetGipsConfiguration(newAussengebiet.Konfiguration as GipsObjectConfigurationDO);
                            }

                            if (acadAussengebiet.SchachtRef != null)
                            {
                                if (acadAussengebiet.SchachtRef.XKoordinate.HasValue)
                                {
                                    if (acadAussengebiet.SchachtRef.YKoordinate.HasValue)
                                    {
                                        newAussengebiet.Position = new Point3d(acadAussengebiet.SchachtRef.XKoordinate.Value, acadAussengebiet.SchachtRef.YKoordinate.Value, 0.0);
                                        newAussengebiet.Data = acadAussengebiet;
                                        newAussengebiet.Create();
                                        acadAussengebiet.Handle = newAussengebiet.MainObjectId.Handle.Value;
                                        acadAussengebiet.Redraw = false;
                                    }
                                }
                            }
                        }
                        break;
                    // Here even a standard-named configuration is replaced each time, so standard
                    // choices always follow the object's current state while a custom
                    // configuration is kept.
                    case Gips7Classes.RegenwasserbehandlungDO:
                        RegenwasserbehandlungDO acadRegenwasserbehandlung = objekt as RegenwasserbehandlungDO;
                        if (acadRegenwasserbehandlung != null)
                        {
                            MapPoint newRegenwasserbehandlung = new MapPoint(this, acadRegenwasserbehandlung.GipsNo, acadRegenwasserbehandlung.Name, acadRegenwasserbehandlung.Id, null);

                            newRegenwasserbehandlung.Konfiguration = acadRegenwasserbehandlung.GipsObjectExt_ConfigurationObj;
                            if (newRegenwasserbehandlung.Konfiguration == null || newRegenwasserbehandlung.Konfiguration.Objekttyp != Gips7Classes.RegenwasserbehandlungDO || projekt.ObjectConfigManager.IsStandardConfigName(Gips7Classes.RegenwasserbehandlungDO, newRegenwasserbehandlung.Konfiguration.Name))
                            {
                                newRegenwasserbehandlung.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(objekt);
                            }

                            if (newRegenwasserbehandlung.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.SetGipsConfiguration(newRegenwasserbehandlung.Konfiguration as GipsObjectConfigurationDO);
                            }

                            if (acadRegenwasserbehandlung.XKoordinate.HasValue)
                            {
                                if (acadRegenwasserbehandlung.YKoordinate.HasValue)
                                {
                                    newRegenwasserbehandlung.Position = new Point3d(acadRegenwasserbehandlung.XKoordinate.Value, acadRegenwasserbehandlung.YKoordinate.Value, 0.0);
                                    newRegenwasserbehandlung.Data = acadRegenwasserbehandlung;
                                    newRegenwasserbehandlung.Create();
                                    acadRegenwasserbehandlung.Handle = newRegenwasserbehandlung.MainObjectId.Handle.Value;
                                    acadRegenwasserbehandlung.Redraw = false;
                                }
                            }
                        }
                        break;
                    case Gips7Classes.Bauwerk:
                        BauwerkDO acadBauwerk = objekt as BauwerkDO;

                        if (acadBauwerk != null)
                        {
                            // Structures use the MapBauwerk subtype, held through a MapPoint
                            // variable so the shared point handling below applies to it.
                            MapPoint newBauwerk = new MapBauwerk(this, acadBauwerk.GipsNo, acadBauwerk.Name, acadBauwerk.Id, acadBauwerk.EvdaniaColor);

                            newBauwerk.Konfiguration = acadBauwerk.GipsObjectExt_ConfigurationObj;
                            if (newBauwerk.Konfiguration == null || newBauwerk.Konfiguration.Objekttyp != Gips7Classes.Bauwerk)
                            {
                                newBauwerk.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                            }

                            if (newBauwerk.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.SetGipsConfiguration(newBauwerk.Konfiguration as GipsObjectConfigurationDO);
                            }

                            // The cast to GipsPointConfigurationDO assumes a point configuration;
                            // an empty LayerPolygon triggers the configuration updater for the
                            // whole project before drawing continues.
                            if (string.IsNullOrEmpty((newBauwerk.Konfiguration as GipsPointConfigurationDO).LayerPolygon))
                            {
                                ConfigurationUpdater.UpdateConfiguration851(projekt.Daten, this);
                            }

                            // A structure with neither both coordinates nor a Geometry2 is
                            // skipped; this break leaves the switch, so nothing is drawn and no
                            // handle is set.
                            if ((!acadBauwerk.XKoordinate.HasValue || !acadBauwerk.YKoordinate.HasValue) && acadBauwerk.Geometry2 == null)
                            {
                                break;
                            }

                            // Coordinates win when both are present; otherwise the element sits at
                            // an interior point of Geometry2, which lies inside the polygon.
                            if (acadBauwerk.XKoordinate.HasValue && acadBauwerk.YKoordinate.HasValue)
                            {
                                newBauwerk.Position = new Point3d(acadBauwerk.XKoordinate.Value, acadBauwerk.YKoordinate.Value, 0.0);
                            }
                            else
                            {
                                newBauwerk.Position = new Point3d(acadBauwerk.Geometry2.InteriorPoint.X, acadBauwerk.Geometry2.InteriorPoint.Y, 0.0);
                            }

                            newBauwerk.Data = acadBauwerk;
                            newBauwerk.Create();
                            acadBauwerk.Handle = newBauwerk.MainObjectId.Handle.Value;
                            acadBauwerk.Redraw = false;
                        }
                        break;
                    case Gips7Classes.Notiz:
                        NotizDO acadNotiz = objekt as NotizDO;
                        if (acadNotiz != null)
                        {
                            MapPoint newNotiz = new MapPoint(this, acadNotiz.GipsNo, acadNotiz.Name, acadNotiz.Id, acadNotiz.EvdaniaColor);

                            // Operator precedence reads this as "no own configuration, or (a
                            // Std.-prefixed name that differs from the standard for the current
                            // done-state)", so finishing a note switches it to the other standard
                            // configuration.
                            if (acadNotiz.GipsObjectExt_ConfigurationObj == null || acadNotiz.Konfiguration?.StartsWith("Std.".TrimEnd()) == true && acadNotiz.Konfiguration != (this.projekt.ObjectConfigManager.ConfigNameNotiz(acadNotiz.ErledigtNot0, null)))
                            {
                                newNotiz.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfigNotiz(acadNotiz.ErledigtNot0);
                            }
                            else newNotiz.Konfiguration = acadNotiz.GipsObjectExt_ConfigurationObj;

                            if (newNotiz.Konfiguration == null || newNotiz.Konfiguration.Objekttyp != Gips7Classes.Notiz)
                            {
                                newNotiz.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfigNotiz(acadNotiz.ErledigtNot0);
                            }

                            if (newNotiz.Konfiguration is GipsObjectConfigurationDO)
                            {
                                objekt.SetGipsConfiguration(newNotiz.Konfiguration as GipsObjectConfigurationDO);
                            }

                            // The position is set only when both coordinates exist, yet Create
                            // runs either way, so a note without coordinates is still drawn and
                            // gets a handle.
                            if (acadNotiz.XKoordinate.HasValue)
                            {
                                if (acadNotiz.YKoordinate.HasValue)
                                {
                                    newNotiz.Position = new Point3d(acadNotiz.XKoordinate.Value, acadNotiz.YKoordinate.Value, 0.0);
                                }
                            }

                            newNotiz.Data = acadNotiz;
                            newNotiz.Create();
                            acadNotiz.Handle = newNotiz.MainObjectId.Handle.Value;
                            acadNotiz.Redraw = false;
                        }
                        break;
                    case Gips7Classes.IsyKnoten:
                    case Gips7Classes.IsySammler:
                        IsyStammKnotenTypeDO acadIsyStammKnoten = objekt as IsyStammKnotenTypeDO;
                        // The extra IGipsObjectExt test is needed because the configuration is
                        // read through that interface below; positions come from Rechts and Hoch
                        // with Z 0.
                        if (acadIsyStammKnoten != null && objekt is IGipsObjectExt)
                        {
                            MapPointIsyGeom newIsyStammKnoten = new MapPointIsyGeom(this, acadIsyStammKnoten.GipsNo, acadIsyStammKnoten.Name, acadIsyStammKnoten.Id, acadIsyStammKnoten.EvdaniaColor);

                            newIsyStammKnoten.Konfiguration = (objekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
                            if (newIsyStammKnoten.Konfiguration == null || (Int16)newIsyStammKnoten.Konfiguration.Objekttyp != objekt.GipsNo)
                            {
                                newIsyStammKnoten.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                                if (newIsyStammKnoten.Konfiguration is GipsObjectConfigurationDO)
                                {
                                    objekt.SetGipsConfiguration(newIsyStammKnoten.Konfiguration as GipsObjectConfigurationDO);
                                }
                            }

                            if (acadIsyStammKnoten.Rechts.HasValue)
                            {
                                if (acadIsyStammKnoten.Hoch.HasValue)
                                {
                                    newIsyStammKnoten.Position = new Point3d(acadIsyStammKnoten.Rechts.Value, acadIsyStammKnoten.Hoch.Value, 0.0);
                                    newIsyStammKnoten.Data = acadIsyStammKnoten;
                                    newIsyStammKnoten.Create();
                                    acadIsyStammKnoten.Handle = newIsyStammKnoten.MainObjectId.Handle.Value;
                                    acadIsyStammKnoten.Redraw = false;
                                }
                            }
                        }
                        break;

                    case Gips7Classes.IsyHaltung:
                        IsyLeitungDO acadIsyLeitung = objekt as IsyLeitungDO;

                        if (acadIsyLeitung != null)
                        {
                            MapLine newIsyLeitung = new MapLine(this, acadIsyLeitung.GipsNo, acadIsyLeitung.Name, acadIsyLeitung.Id, acadIsyLeitung.EvdaniaColor);

                            newIsyLeitung.Konfiguration = acadIsyLeitung.GipsObjectExt_ConfigurationObj;
                            if (newIsyLeitung.Konfiguration == null || (Int16)newIsyLeitung.Konfiguration.Objekttyp != objekt.GipsNo)
                            {
                                newIsyLeitung.Konfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(gobjekttyp.Value);
                                if (newIsyLeitung.Konfiguration is GipsObjectConfigurationDO)
                                {
                                    objekt.SetGipsConfiguration(newIsyLeitung.Konfiguration as GipsObjectConfigurationDO);
                                }
                            }

                            // Both end nodes with all four coordinates are required; a missing
                            // Hoehe becomes Z 0, and Start is the inflow node (Zulauf), Ende the
                            // outflow node (Ablauf).
                            if (acadIsyLeitung.KnotenZulaufRef != null && acadIsyLeitung.KnotenAblaufRef != null)
                            {
                                if (acadIsyLeitung.KnotenZulaufRef.Rechts.HasValue)
                                {
                                    if (acadIsyLeitung.KnotenZulaufRef.Hoch.HasValue)
                                    {
                                        if (acadIsyLeitung.KnotenAblaufRef.Rechts.HasValue)
                                        {
                                            if (acadIsyLeitung.KnotenAblaufRef.Hoch.HasValue)
                                            {
                                                double where = (acadIsyLeitung.KnotenZulaufRef.Hoehe.HasValue ? acadIsyLeitung.KnotenZulaufRef.Hoehe.Value : 0.0);
                                                double to = (acadIsyLeitung.KnotenAblaufRef.Hoehe.HasValue ? acadIsyLeitung.KnotenAblaufRef.Hoehe.Value : 0.0);
                                                newIsyLeitung.Start = new double[] { acadIsyLeitung.KnotenZulaufRef.Rechts.Value, acadIsyLeitung.KnotenZulaufRef.Hoch.Value, where };
                                                newIsyLeitung.Ende = new double[] { acadIsyLeitung.KnotenAblaufRef.Rechts.Value, acadIsyLeitung.KnotenAblaufRef.Hoch.Value, to };
                                                newIsyLeitung.Data = acadIsyLeitung;
                                                newIsyLeitung.Create();
                                                acadIsyLeitung.Handle = newIsyLeitung.MainObjectId.Handle.Value;
                                                acadIsyLeitung.Redraw = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Any failure for one object is logged with its name and swallowed, so the loops
                // in Create and UpdateEntities move on to the next object.
                Logger.Log.Message(e);
                Logger.Log.Message(string.Concat("bei Objekt: ", GipsProject.ObjektName(objekt)));
            }
        }

        /// <summary>
        /// UpdateMapElement
        /// </summary>
        /// <returns>False, wenn MapElement nicht geupdatet werden kann, weil es es fehlerhaft ist. D.h. Loeschen und Neuzeichnen noetig.</returns>
        private bool UpdateMapElement(EvdaniaObjektDO objekt, string propertyName)
        {
            // A false result tells callers to build a new element with CreateNewMapElement; true
            // means the existing element was updated in place or that nothing further is needed.
            ObjectId oid = Drawing.ObjectIdFromHandle(this.AcadDatabase, objekt.Handle);

            // No resolvable handle or an unmapped GipsNo means there is nothing to update, so the
            // caller draws the entity fresh.
            if (oid.IsNull)
                return false;

            Gips7Classes? gobjekttyp = objekt.GipsNo.ToGips7Classes();
            if (!(gobjekttyp.HasValue))
                return false;
            // The element is opened for write and may be null when the handle points at something
            // that is not a map element; later steps check for that.
            MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);

            if (mapElement != null)
            {
                mapElement.Data = objekt;
                // Only when both GipsNo and Name differ is the element treated as belonging to
                // another object: it is closed without commit, the stale handle is cleared and a
                // new element is requested; e.g. same GipsNo with a new name still continues here.
                if (mapElement.GipsNo != objekt.GipsNo && (mapElement.Name != objekt.Name))
                {
                    mapElement.Close(false);
                    objekt.Handle = null;
                    return false;
                }
            }

            // The cast assumes the entity implements IGipsObjectExt; this configuration is used
            // for the in-place update at the end.
            IGipsObjectConfiguration gipsConfiguration = (objekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj;
            // On a pending redraw, Haltungen and manholes still holding a standard configuration
            // that no longer matches their current standard name get the current standard first.
            if (objekt.Redraw == true)
            {
                if (gobjekttyp == Gips7Classes.RohrDO || gobjekttyp == Gips7Classes.SchachtDO)
                {
                    if (string.IsNullOrEmpty(objekt.Konfiguration) == false && projekt.ObjectConfigManager.ConfigName(objekt) != objekt.Konfiguration && objekt.Konfiguration.StartsWith("Std.".TrimEnd()) && projekt.ObjectConfigManager.IsStandardConfigName(gobjekttyp.Value, objekt.Konfiguration))
                    {
                        gipsConfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(objekt);
                        if (gipsConfiguration is GipsObjectConfigurationDO)
                        {
                            objekt.SetGipsConfiguration(gipsConfiguration as GipsObjectConfigurationDO);
                        }
                    }
                }
            }

            // When an area carries a last handle, the element drawn for that handle is erased
            // first, so an area that was assigned a new polyline does not leave its old element
            // behind.
            IFlaeche flaeche = objekt as IFlaeche;
            if (flaeche != null)
            {
                IGipsObjectExt gipsExtFl = objekt as IGipsObjectExt;
                if (gipsExtFl.GipsObjectExt_LastHandle.HasValue)
                {
                    ObjectId oidLast = Drawing.ObjectIdFromHandle(this.AcadDatabase, gipsExtFl.GipsObjectExt_LastHandle);
                    MapAcadElement mapElementLast = MapAcadElement.GetOpenMapAcadElement(oidLast, this, OpenMode.ForWrite);
                    if (mapElementLast != null)
                    {
                        (mapElementLast as MapArea).Data = objekt;
                        (mapElementLast as MapArea).Erase();
                        mapElementLast.Close(true);
                    }

                    // A PauschalflaecheDO loses both its last and current handle, forcing a
                    // brand-new element; other areas only lose the last handle.
                    if (flaeche is PauschalflaecheDO)
                    {
                        gipsExtFl.GipsObjectExt_LastHandle = null;
                        gipsExtFl.GipsObjectExt_Handle = null;
                    }
                    else
                    {
                        // Attaching the property-change handler around this one assignment routes
                        // exactly this change through entity_PropertyChanged, then detaches it
                        // again.
                        objekt.PropertyChanged += aPropertyChangedEventHandler;
                        gipsExtFl.GipsObjectExt_LastHandle = null;
                        objekt.PropertyChanged -= aPropertyChangedEventHandler;
                    }

                    if (flaeche is PauschalflaecheDO)
                    {
                        // The main element is still open for write, so it is committed and closed
                        // before returning false for the rebuild.
                        if (mapElement != null)
                            mapElement.Close(true);
                        return false; // MapElement für neuen Typ Pauschalfläche muss gebildet werden.
                    }
                }
            }

            // A configuration or Kanalart change, a pending redraw, or a Haltung length change
            // cannot be applied in place: the element is erased, Redraw is cleared and false makes
            // the caller draw it new.
            if (propertyName == "GipsObjectExt_ConfigurationObj" || propertyName == "Kanalart" || objekt.Redraw || objekt is RohrDO && propertyName == "Laenge")
            {
                if (mapElement != null)
                {
                    mapElement.Data = objekt;
                    mapElement.Erase();
                    mapElement.Close(true);
                    if (propertyName == "GipsObjectExt_ConfigurationObj")
                    {
                        // Only a configuration change moves the stored label offsets to match the
                        // new configuration; the other reasons for rebuilding leave them as they
                        // are.
                        GipsFreistellungen freistellung = objekt.GetFreistellungen();
                        if (freistellung != null)
                        {
                            freistellung.UpdateRelativPosition((objekt as IGipsObjectExt).GipsObjectExt_ConfigurationObj);
                        }
                    }
                }

                objekt.Redraw = false;
                return false;
            }

            // Before an in-place update the entity must hold a configuration of its own type;
            // otherwise the standard one is chosen and stored on the entity.
            if (gipsConfiguration == null || (Int16)gipsConfiguration.Objekttyp != objekt.GipsNo)
            {
                gipsConfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(objekt);
                if (gipsConfiguration is GipsObjectConfigurationDO)
                {
                    objekt.SetGipsConfiguration(gipsConfiguration as GipsObjectConfigurationDO);
                }
            }

            if (mapElement != null)
            {
                mapElement.Data = objekt;
                mapElement.Konfiguration = gipsConfiguration;
                try
                {
                    // If Update fails the element is erased, and the false result makes the caller
                    // recreate it; either way the element is committed and Redraw cleared.
                    bool updateSuccessfull = mapElement.Update();
                    if (updateSuccessfull == false)
                        mapElement.Erase();
                    mapElement.Close(true);

                    objekt.Redraw = false;
                    return updateSuccessfull;
                }
                catch (Exception ex)
                {
                    // After an exception the element is closed without commit and the method falls
                    // through to return true, so the caller does not recreate it.
                    Logger.Log.Message(ex);
                    mapElement.Close(false);
                }
            }
            // Also reached when the handle resolves to something that is not a map element, so
            // nothing is drawn for it.
            return true;
        }

        /// <summary>
        /// HasMapElementMoved
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="objekt"></param>
        /// <returns></returns>
        public bool HasMapElementMoved(ObjectId oid, EvdaniaObjektDO objekt)
        {
            // Opens the element read-only under a document lock and lets it compare its geometry
            // with the entity; no writable document or any error gives false.
            bool bHasMoved = false;
            Document doc = this.GetDocumentForWrite();
            if (doc != null)
            {
                using (doc.LockDocument())
                {
                    try
                    {
                        MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForRead);
                        if (mapElement != null)
                        {
                            mapElement.Data = objekt;
                            bHasMoved = mapElement.HasMoved();
                            mapElement.Close(true);
                        }
                    }
                    catch (System.Exception exc)
                    {
                        ShowError(null, exc);
                    }
                }
            }
            return bHasMoved;
        }

        /// <summary>
        /// Prepare
        /// </summary>
        /// <returns></returns>
        public override bool Prepare()
        {
            // Returns true only when a new drawing file was created here; with an existing
            // database the result is false even though the map is usable.
            bool createDwgSuccessfull = false;
            if (AcadDatabase == null)
            {
                // The file is created at DwgName; if that fails, Condition is left as it was and
                // Create reports it.
                createDwgSuccessfull = CreateNewDwg(DwgName , true);
                if(createDwgSuccessfull)
                {
                    Document docForRead = this.Open(DwgName, false);
                    AcadDatabase = docForRead.Database;

                    using (DocumentLock docLock = docForRead.LockDocument())
                    {
                        GipsXData xdata = new GipsXData();
                        // The application name must be in the drawing's RegApp table before XData
                        // under that name can be attached, so it is registered right after the new
                        // file opens.
                        xdata.RegApp(AcadDatabase);
                    }
                    WatchDocument();
                    // A map already marked CreatedNotCompared keeps that state; otherwise a
                    // freshly created drawing is JustCreated, which makes Create build every
                    // element.
                    if(this.Condition != ECondition.CreatedNotCompared)
                        Condition = ECondition.JustCreated;
                }
            }
            else
            {
                // An existing database is only watched again and marked as not yet compared.
                WatchDocument();
                Condition = ECondition.CreatedNotCompared;
            }

            return createDwgSuccessfull;
        }

        internal void New()
        {
            // Unlike Create, New draws no elements; it only prepares the drawing, subscribes to
            // model events and connects the symbol names manager.
            this.Prepare();
            this.AddDbEventHandler(true);
            this.ConnectSymbolNamesManager(true);
        }

        /// <summary>
        /// Close Netzplan
        /// </summary>
        public override void Close(bool withoutSaving)
        {
            // The symbol names manager and the drawing reactor are disconnected before the base
            // class closes the drawing.
            this.ConnectSymbolNamesManager(false);
            GipsDrawingReactor.Instance.DisconnectMap(this);
            base.Close(withoutSaving);
        }

        /// <summary>
        /// SetTitle
        /// </summary>
        private void SetTitle()
        {
            // The window title is the drawing path plus a localized suffix in parentheses, e.g.
            // "Kanal.dwg (" + Resources.Netzplan + ")".
            this.Title = DwgName + " (" + Resources.Netzplan + ")";
        }

        /// <summary>
        /// SaveAs()
        /// </summary>
        public void SaveAs()
        {
            // Model events and the drawing reactor are detached for the duration of the save and
            // reattached afterwards in reverse order.
            AddDbEventHandler(false);
            GipsDrawingReactor.Instance.DisconnectMap(this);
            SaveAs(DwgName);
            AddDbEventHandler(true);
            isQuitting = false; // have to restart watching for closing
            GipsDrawingReactor.Instance.SetMap(this);
        }

        /// <summary>
        /// LoadSymbolNames
        /// </summary>
        public void LoadSymbolNames()
        {
            // Refreshes the three static lists of block, text style and line type names from this
            // drawing; without a database it does nothing.
            if (AcadDatabase == null)
                return;
            UpdateSymbolNames(AcadDatabase.BlockTableId);
            UpdateSymbolNames(AcadDatabase.TextStyleTableId);
            UpdateSymbolNames(AcadDatabase.LinetypeTableId);
        }


        /// <summary>
        /// Wird beim Close eines dialogs ausgelöst.
        /// </summary>
        public void FrmTabellendialog_FormClosed(Type objektTyp)
        {
            // The editor manager is told first; layer edits are then pushed into the drawing layer
            // by layer, and a failure on one layer is logged without stopping the others.
            Evdania.HE_Editor.Core.EditorManager.Manager.FrmTabellendialog_FormClosed(objektTyp);
            if (objektTyp == typeof(GipsLayerDO))
            {
                foreach (GipsLayerDO layer in projekt.Daten.GetEnum<GipsLayerDO>())
                {
                    try
                    {
                        if (AcadDatabase != null)
                        {
                            UpdateLayer(layer);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message(e);
                    }
                }
            }
            else if (objektTyp == typeof(AbflussParameterDO))
            {
                // necessary for switching between immediate and not immediate concentration
                foreach (AbflussParameterDO abflussParameter in projekt.Daten.GetEnum<AbflussParameterDO>())
                {
                    // Only areas that reference a Haltung are collected for each runoff parameter
                    // set.
                    List<FlaecheDO> flaechen = abflussParameter.ListRefs
                                                            .Where(f => f is FlaecheDO && (f as FlaecheDO).HaltungRef != null)
                                                            .Cast<FlaecheDO>().ToList();
                    flaechen.ForEach(f =>
                    {
                        // Setting false and then true makes the last assignment a change from
                        // false to true whatever the earlier value was, and the attached handler
                        // routes it through entity_PropertyChanged.
                        f.PropertyChanged += aPropertyChangedEventHandler;
                        f.Redraw = false;
                        f.Redraw = true;
                        f.PropertyChanged -= aPropertyChangedEventHandler;
                    });
                    // The Haltungen are taken without removing duplicates, so a Haltung shared by
                    // several areas is toggled once per area.
                    flaechen.Select(f => f.HaltungRef).ToList().ForEach(h =>
                    {
                        h.PropertyChanged += aPropertyChangedEventHandler;
                        h.Redraw = false;
                        h.Redraw = true;
                        h.PropertyChanged -= aPropertyChangedEventHandler;
                    });
                }
            }
        }

        public void GipsCopyClip(bool copy)
        {
            // While the table dialog is active, copy and paste commands are dropped; on versions
            // without PreviewDelay the ?. makes this test false.
            if (PreviewDelay?.IsTabellendialogActive == true)
                return; // silently ignore copy and paste command

            string command = copy ? "_copyclip" : "_pasteclip";
            // The command goes to whatever document is active, not necessarily this map's drawing.
            Document doc = global::Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            doc.SendStringToExecute(command + " ", false, false, false);
        }

        /// <summary>
        /// Wird beim Load eines dialogs ausgelöst.
        /// </summary>
        public void FrmTabellendialog_Load(Type objektTyp)
        {
            Evdania.HE_Editor.Core.EditorManager.Manager.FrmTabellendialog_Load(objektTyp);
            if (objektTyp == typeof(GipsLayerDO))
            {
                foreach (GipsLayerDO layer in projekt.Daten.GetEnum<GipsLayerDO>())
                {
                    try
                    {
                        // Reads each layer's current properties from the drawing back into the
                        // layer object, so the dialog opens with the drawing's values; failures
                        // are logged per layer.
                        Evdania.Acad.Layer.GetPropertiesFromLayer(this.AcadDatabase, layer);
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message(e);
                    }
                }
            }
        }

        #region IFilterTabelle Members

        /// <summary>
        /// SelectionAsFilter
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public string SelectionAsFilter<T>() where T : BusinessEntity
        {
            // Builds a grid filter from the currently selected drawing objects of T's class; an
            // uncreated or broken map, a type that is not an EvdaniaObjektDO, or GipsNo -1 gives
            // "".
            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return "";
            }

            // T needs a public parameterless constructor for Activator; the instance only serves
            // to read its GipsNo.
            BusinessEntity entity = Activator.CreateInstance(typeof(T)) as BusinessEntity;
            // SchachtMitHaltungenGonDO is replaced by a SchachtDO, so selected manholes are
            // matched by SchachtDO's GipsNo.
            if (entity is SchachtMitHaltungenGonDO)
            {
                entity = new SchachtDO();
            }
            if (entity == null)
            {
                return "";
            }

            if (!(entity is EvdaniaObjektDO))
            {
                return "";
            }
            short gipsNo = ((EvdaniaObjektDO)entity).GipsNo;
            if (gipsNo == -1)
            {
                return "";
            }

            List<string> names = GetListeSelektierteNetzobjekte(gipsNo);
            String fltr = string.Empty;
            if (names.Count > 0)
            {
                fltr = HelperClass.GetGridFilterAusdruck(names, "Name");
            }
            else
            {
                // Only this generic overload tells the user about an empty selection; the
                // string-based overload returns "" silently.
                MessageBox.Show(Resources.KeineSelektionVorhanden);
            }
            return fltr;
        }

        public string SelectionAsFilter(string className, string filterProperty = "Name")
        {
            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return "";
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return "";
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }


            // The class is resolved by name through BaseEntity.GetType and needs a parameterless
            // constructor; the map's document is made active first so its pickfirst selection is
            // the one read.
            BusinessEntity entity = Activator.CreateInstance(BaseEntity.GetType(className)) as BusinessEntity;
            if (entity == null)
            {
                return "";
            }

            if (!(entity is EvdaniaObjektDO))
            {
                return "";
            }
            short gipsNo = ((EvdaniaObjektDO)entity).GipsNo;
            if (gipsNo == -1)
            {
                return "";
            }

            List<string> names = GetListeSelektierteNetzobjekte(gipsNo);
            String fltr = string.Empty;
            if (names.Count > 0)
            {
                // The filter compares selected names against filterProperty, which defaults to
                // "Name".
                fltr = HelperClass.GetGridFilterAusdruck(names, filterProperty);
            }
            return fltr;
        }

        /// <summary>
        /// CanFilter
        /// </summary>
        /// <param name="className"></param>
        /// <returns></returns>
        public bool CanFilter(string className)
        {
            // A class can be filtered when an instance of it is an EvdaniaObjektDO with a GipsNo
            // other than -1.
            EvdaniaObjektDO entity = BaseEntity.CreateEntity(className) as EvdaniaObjektDO;
            return entity != null && entity.GipsNo != -1;
        }

        public List<int> SelectionAsIdList(string className)
        {
            List<int> ret = new List<int>();
            // Same guards as SelectionAsFilter, but returns the distinct ids of selected objects
            // of the class; every failed guard gives an empty list, never null.
            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return ret;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return ret;
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }


            BusinessEntity entity = Activator.CreateInstance(BaseEntity.GetType(className)) as BusinessEntity;
            if (entity == null)
            {
                return ret;
            }

            if (!(entity is EvdaniaObjektDO))
            {
                return ret;
            }
            short gipsNo = ((EvdaniaObjektDO)entity).GipsNo;
            if (gipsNo == -1)
            {
                return ret;
            }

            ret = GetListeSelektierteNetzobjekteAsIdList(gipsNo);
            return ret;
        }

        #endregion

        #region IFilterTabelle Members

        private SelectionSaver _selectionSaver;

        /// <summary>
        /// SaveSelection
        /// </summary>
        public bool SaveSelection
        {
            get
            {
                return _selectionSaver != null;
            }

            set
            {
                // Turning the flag off restores the saved selection and drops the saver; turning
                // it on again replaces any saver still held without restoring it first.
                if (value == false)
                {
                    if (_selectionSaver != null)
                    {
                        _selectionSaver.RestoreSelected();
                        _selectionSaver = null;
                    }
                }
                else
                {
                    _selectionSaver = new SelectionSaver(this);
                }
            }
        }

        /// <summary>
        /// Are map elements selected
        /// </summary>
        public bool ExistsSelection
        {
            get
            {
                // True when the map's drawing has a non-empty pickfirst selection; the drawing is
                // made active first, since SelectImplied reads the editor's current selection.
                if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
                {
                    return false;
                }

                Document doc = GetDocument();
                if (doc == null)
                {
                    return false;
                }
                if (MdiActiveDocument != doc)
                {
                    MdiActiveDocument = doc;
                }

                PromptSelectionResult psr = doc.Editor.SelectImplied();
                if (psr.Status != PromptStatus.OK)
                    return false;

                if (psr.Value != null && psr.Value.Count > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// GetListeSelektierteNetzobjekte
        /// </summary>
        /// <param name="gipsNo"></param>
        /// <returns></returns>
        private List<String> GetListeSelektierteNetzobjekte(int gipsNo)
        {
            // Maps the pickfirst selection to distinct names of objects whose XData class equals
            // gipsNo; drawing objects without readable XData are skipped.
            List<String> liste = new List<string>();

            Document doc = GetDocument();
            if (doc == null)
            {
                return liste;
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }

            PromptSelectionResult selRes = doc.Editor.SelectImplied();
            if (selRes.Status != PromptStatus.OK)
            {
                return liste;
            }
            if (selRes.Value == null)
            {
                return liste;
            }
            // The XData is read inside a transaction that is committed even though nothing is
            // changed.
            Transaction acTrans = AcadDatabase.TransactionManager.StartTransaction();
            using (acTrans)
            {
                foreach (ObjectId oid in selRes.Value.GetObjectIds())
                {
                    GipsXData xdata = new GipsXData();
                    ObjectId oid2;
                    int id = 0;
                    short objektklasse = -1;
                    String name;
                    if (xdata.GetMainEntity(oid, out objektklasse, out name, out id, out oid2))
                    {
                        if (objektklasse == gipsNo)
                        {
                            // Several selected drawing objects reporting the same name add that
                            // name once.
                            if (!liste.Contains(name))
                            {
                                liste.Add(name);
                            }
                        }
                    }
                }
                acTrans.Commit();
            }
            // Focus goes back to the drawing and then to the current dialog after reading the
            // selection.
            SetFocus();
            return liste;
        }

        /// <summary>
        /// GetListeSelektierteNetzobjekteAsIdList
        /// </summary>
        /// <param name="gipsNo"></param>
        /// <returns></returns>
        private List<int> GetListeSelektierteNetzobjekteAsIdList(int gipsNo)
        {
            // Same walk as GetListeSelektierteNetzobjekte, collecting distinct model ids instead
            // of names.
            List<int> liste = new List<int>();

            Document doc = GetDocument();
            if (doc == null)
            {
                return liste;
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }

            PromptSelectionResult selRes = doc.Editor.SelectImplied();
            if (selRes.Status != PromptStatus.OK)
            {
                return liste;
            }
            if (selRes.Value == null)
            {
                return liste;
            }
            Transaction acTrans = AcadDatabase.TransactionManager.StartTransaction();
            using (acTrans)
            {
                foreach (ObjectId oid in selRes.Value.GetObjectIds())
                {
                    GipsXData xdata = new GipsXData();
                    ObjectId oid2;
                    int id = 0;
                    short objektklasse = -1;
                    String name;
                    if (xdata.GetMainEntity(oid, out objektklasse, out name, out id, out oid2))
                    {
                        if (objektklasse == gipsNo)
                        {
                            if (!liste.Contains(id))
                            {
                                liste.Add(id);
                            }
                        }
                    }
                }
                acTrans.Commit();
            }
            SetFocus();
            return liste;
        }

        /// <summary>
        /// EraseEntity
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="erase"></param>
        /// <returns></returns>
        public bool EraseEntity(ObjectId oid, bool erase)
        {
            // Erasing runs under a document lock through DBTools; no writable document gives
            // false, and an exception is shown and also gives false.
            bool bResult = false;
            Document doc = this.GetDocumentForWrite();
            if (doc != null)
            {
                try
                {
                    using (DocumentLock docLock = doc.LockDocument())
                    {
                        bResult = DBTools.EraseEntity(AcadDatabase, oid, erase);
                    }
                }
                catch (System.Exception exc)
                {
                    ShowError(null, exc);
                    bResult = false;
                }
            }
            return bResult;
        }

        /// <summary>
        /// EraseEntities
        /// </summary>
        /// <param name="listOids"></param>
        /// <param name="erase"></param>
        /// <returns></returns>
        public bool EraseEntities(List<ObjectId> listOids, bool erase)
        {
            bool bResult = false;
            Document doc = this.GetDocumentForWrite();
            if (doc != null)
            {
                try
                {
                    using (DocumentLock docLock = doc.LockDocument())
                    {
                        bResult = DBTools.EraseEntities(AcadDatabase, listOids, erase);
                    }
                }
                catch (System.Exception exc)
                {
                    ShowError(null, exc);
                    bResult = false;
                }
            }
            return bResult;
        }

        public bool DragSelectedObjectOhneGummiband(Point3d pointObject, List<ObjectId> lstOids, ref Vector3d vecMoved)
        {
            // Drags the given objects with a live displacement preview and reports the chosen
            // offset in vecMoved; invalid ids are dropped first.
            bool bReturn = false;
            Document doc = GetDocument();
            List<ObjectId> oidsDrag = new List<ObjectId>();
            foreach (ObjectId oid in lstOids)
            {
                if (oid.IsValid)
                {
                    oidsDrag.Add(oid);
                }
            }

            if (doc != null)
            {
                // The drawing reactor is disconnected while the user drags and reconnected at the
                // end, also after an exception.
                GipsDrawingReactor.Instance.DisconnectMap(this);
                SelectionSet set = SelectionSet.FromObjectIds(oidsDrag.ToArray());

                try
                {
                    Point3d mtLoc = pointObject;

                    PromptPointResult promptPR = doc.Editor.Drag(
                          set,
                          Resources.BitteEndpunktAuswaehlen,
                          delegate(Point3d pt, ref Matrix3d mat)
                          {
                              if (pointObject == pt)
                              { // wenn der Punkt sich nicht aendert, bleibt die Matrix unveraendert.
                                  return SamplerStatus.NoChange;
                              }

                              // The preview matrix moves everything by the vector from the base
                              // point to the cursor, e.g. base (10,10,0) and cursor (13,14,0) give
                              // (3,4,0).
                              mat = Matrix3d.Displacement(mtLoc.GetVectorTo(pt));
                              return SamplerStatus.OK;
                          });

                    // The selection set is disposed as soon as Drag returns; the catch branch
                    // disposes it as well.
                    set.Dispose();
                    if (promptPR.Status == PromptStatus.OK)
                    {
                        vecMoved = mtLoc.GetVectorTo(promptPR.Value);
                        bReturn = true;
                    }
                    else if (promptPR.Status == PromptStatus.Cancel)
                    {
                        // After a cancelled drag the user is asked whether to keep the current
                        // position, with "no" as default.
                        PromptKeywordOptions promptKO = new PromptKeywordOptions("\n" + Resources.DragSelectedObjekt_MitAktuellerPositionFreistellen + " [" + Resources.Ja + "/" + Resources.Nein + "]: ", Resources.Ja + " " + Resources.Nein);
                        promptKO.Keywords.Default = Resources.Nein;

                        var promptResult = doc.Editor.GetKeywords(promptKO);
                        // Anything but a clean "no" answer, including escaping this prompt,
                        // returns true with a zero vector, meaning the objects stay where they
                        // are.
                        if (promptResult.Status != PromptStatus.OK || promptResult.StringResult == Resources.Ja)
                        {
                            vecMoved = new Vector3d(0.0, 0.0, 0.0);
                            bReturn = true;
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    ShowError(null, exc);
                    // After one exception, later calls switch to the rubber-band point prompt in
                    // DragSelectedObject for the rest of this map's life.
                    UseDragSelectedObjectMitGummiband = true;
                    set.Dispose();
                }

                GipsDrawingReactor.Instance.SetMap(this);
            }
            return bReturn;
        }

        /// <summary>
        /// Set only by the drag exception handler and never reset in this class.
        /// </summary>
        bool UseDragSelectedObjectMitGummiband = false;

        /// <summary>
        /// DragSelectedObject
        /// </summary>
        /// <param name="pointObject"></param>
        /// <param name="lstOids"></param>
        /// <param name="vecMoved"></param>
        /// <returns></returns>
        public bool DragSelectedObject(Point3d pointObject, List<ObjectId> lstOids, ref Vector3d vecMoved)
        {
            // The preview drag is used unless the rubber-band setting is on or a previous preview
            // drag failed.
            if (GipsEinstellungen.Settings.Einstellungsdialog.BeschriftungsgruppeVerschiebenMitGummiband == false && UseDragSelectedObjectMitGummiband == false)
            {
                return DragSelectedObjectOhneGummiband(pointObject, lstOids, ref vecMoved);
            }

            bool bReturn = false;
            Document doc = GetDocument();
            if (doc != null)
            {
                // The rubber-band variant asks for one point with a line drawn from the base
                // point; the offset is base to picked point.
                PromptPointOptions ptOptions = new PromptPointOptions(Resources.BitteEndpunktAuswaehlen);
                ptOptions.BasePoint = pointObject;
                ptOptions.UseBasePoint = true;

                GipsDrawingReactor.Instance.DisconnectMap(this);
                try
                {
                    PromptPointResult promptPR = doc.Editor.GetPoint(ptOptions);
                    if (promptPR.Status == PromptStatus.OK)
                    {
                        vecMoved = pointObject.GetVectorTo(promptPR.Value);
                        bReturn = true;
                    }
                    else if (promptPR.Status == PromptStatus.Cancel)
                    {
                        PromptKeywordOptions promptKO = new PromptKeywordOptions("\n" + Resources.DragSelectedObjekt_MitAktuellerPositionFreistellen + " [" + Resources.Ja + "/" + Resources.Nein + "]: ", Resources.Ja + " " + Resources.Nein);
                        promptKO.Keywords.Default = Resources.Nein;

                        var promptResult = doc.Editor.GetKeywords(promptKO);
                        if (promptResult.Status != PromptStatus.OK || promptResult.StringResult == Resources.Ja)
                        {
                            vecMoved = new Vector3d(0.0, 0.0, 0.0);
                            bReturn = true;
                        }
                    }
                }
                catch (System.Exception exc)
                {
                    ShowError(null, exc);
                }

                GipsDrawingReactor.Instance.SetMap(this);
            }
            return bReturn;
        }

        /// <summary>
        /// AlleAusgewaehltenObjekteVomTyp
        /// </summary>
        /// <returns></returns>
        public bool AlleAusgewaehltenObjekteVomTyp<T>() where T : DBObject
        {
            // True only when every selected object opens as T; an empty selection also gives true,
            // no selection at all gives false.
            return AusgewaehlteObjekteVomTyp<T>(true);
        }

        /// <summary>
        /// GetSelectedObjectIds
        /// </summary>
        /// <returns></returns>
        public List<ObjectId> GetSelectedObjectIds()
        {
            // Returns null when there is no document, no pickfirst selection or an error, which
            // callers distinguish from an empty list through CheckObjectIds.
            List<ObjectId> selection = null;

            Document doc = GetDocument();
            if (doc != null)
            {
                try
                {
                    PromptSelectionResult prSelectRes = doc.Editor.SelectImplied();
                    if ((prSelectRes != null) && (prSelectRes.Status == PromptStatus.OK) && prSelectRes.Value != null)
                    {
                        selection = prSelectRes.Value.GetObjectIds().ToList();
                    }
                }
                catch (System.Exception exc)
                {
                    ShowError(null, exc);
                }
            }
            return selection;
        }

        /// <summary>
        /// DeSelectObjectIds
        /// </summary>
        /// <param name="listOids"></param>
        /// <returns></returns>
        internal bool DeSelectObjectIds(List<ObjectId> listOids)
        {
            // Removes the given ids from the current pickfirst selection and sets the remainder as
            // the new selection.
            bool bReturn = false;
            List<ObjectId> listOidsSelected = this.GetSelectedObjectIds();
            if (this.CheckObjectIds(listOidsSelected))
            {
                if (listOidsSelected.RemoveAll(delegate(ObjectId oid) { return listOids.Contains(oid); }) >= 0)
                {
                    bReturn = SelectObjectIds(listOidsSelected);
                }
            }
            return bReturn;
        }

        /// <summary>
        /// SelectObjectIds
        /// </summary>
        /// <param name="listOidsToSelect"></param>
        /// <returns></returns>
        private bool SelectObjectIds(List<ObjectId> listOidsToSelect)
        {
            // The map's drawing is made active and the selection is set under a lock; the result
            // is true unless SetImpliedSelection throws.
            bool bResult = false;
            Document doc = this.GetDocument();
            if (doc != null)
            {
                if (MdiActiveDocument != doc)
                {
                    MdiActiveDocument = doc;
                }

                try
                {
                    bResult = true;
                    using (doc.LockDocument())
                    {
                        doc.Editor.SetImpliedSelection(listOidsToSelect.ToArray());
                    }
                }
                catch (System.Exception exc)
                {
                    bResult = false;
                    ShowError(null, exc);
                }
            }
            return bResult;
        }

        /// <summary>
        /// CheckObjectIds - abgelegt in eigene Funktion wegen CodeAnalysis Warning: Calling 'Count' is always ok, because items are always there if not null.
        /// </summary>
        /// <param name="listOids"></param>
        /// <returns></returns>
        private bool CheckObjectIds(List<ObjectId> listOids)
        {
            // Null and empty lists are both treated as nothing selected.
            return (listOids != null) && (listOids.Count > 0);
        }

        /// <summary>
        /// AusgewaehlteObjekteVomTyp
        /// </summary>
        /// <param name="alle"></param>
        /// <returns></returns>
        private bool AusgewaehlteObjekteVomTyp<T>(bool alle) where T : DBObject
        {
            // With alle the result stays true until a non-T object appears; without alle it
            // becomes true at the first T; e.g. a line and a circle, T = Line: alle gives false,
            // any gives true.
            bool bReturn = false;
            List<ObjectId> oidsImplied = GetSelectedObjectIds();

            if (oidsImplied != null)
            {
                bReturn = alle;

                using (Transaction tr = this.AcadDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId oid in oidsImplied)
                    {
                        // The final true argument opens erased objects as well, so erased ids in
                        // the selection do not throw.
                        T tDbObj = tr.GetObject(oid, OpenMode.ForRead, true) as T;
                        if (tDbObj != null)
                        {
                            if(alle)
                                continue;

                            bReturn = true;
                            break;
                        }
                        else
                        {
                            if (!alle)
                                continue;

                            bReturn = false;
                            break;
                        }
                    }
                    tr.Commit();
                }
            }
            return bReturn;
        }

        #endregion

        #region INetzelementAuswahlNachFarbe0 Members

        /// <summary>
        /// SetElementauswahlNachFarbe
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="colors"></param>
        public void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<int> colors)
        {
            // Collects handles of nodes, edges and areas whose ColorIndex is in colors, limited by
            // the flags in typ, and selects their elements in the map's drawing.
            List<Handle> handles = new List<Handle>();
            if (typ.Kante || typ.Knoten)
            {
                // Both node and edge candidates come from one ElementDO query; the RemoveAll calls
                // then drop the kind that is not wanted.
                List<ElementDO> kntAkt = this.projekt.Daten.GetEnum<ElementDO>().Where(m => m.ColorIndex.HasValue && colors.Contains(m.ColorIndex.Value)).ToList();
                if (!typ.Knoten)
                {
                    kntAkt.RemoveAll(ent => ent is KnotenDO);
                }
                if (!typ.Kante)
                {
                    kntAkt.RemoveAll(ent => ent is KanteDO);
                }
                // Elements without a handle have nothing drawn and are left out of the selection.
                kntAkt.ForEach(e => { if (e.Handle.HasValue) { handles.Add(new Handle(e.Handle.Value)); } });
            }
            if (typ.Flaechen)
            {
                this.projekt.Daten.GetEnum<IFlaeche>().Where(m => (m as ModellObjektDO).ColorIndex.HasValue && colors.Contains((m as ModellObjektDO).ColorIndex.Value)).ToList().ForEach(e => { if (e.Handle.HasValue) { handles.Add(new Handle(e.Handle.Value)); } });
            }

            List<ObjectId> selektion = new List<ObjectId>();
            Document doc = GetDocument();
            if (doc == null)
            {
                Logger.Log.Message("Dokument ist null.");
                return;
            }
            // Handles are turned into ObjectIds with create-if-missing off, against the map
            // document's database.
            handles.ForEach(h => selektion.Add(doc.Database.GetObjectId(false, h, 0)));
            doc.Editor.SetImpliedSelection(selektion.ToArray());

            SetFocus();
        }

        #endregion

        #region INetzansichtEinfaerben Members

        /// <summary>
        /// DictFarbenKanten
        /// </summary>
        public Dictionary<int, Color> DictFarbenKanten
        {
            // Every read refills all three dictionaries through projekt.ReadElementColors before
            // returning the edge dictionary.
            get
            {
                if (bReadElmentColors == true)
                    projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
                return this.dictFarbenKanten;
            }
            // Replaces the instance handed to ReadElementColors, so the next read fills the newly
            // assigned dictionary.
            set { this.dictFarbenKanten = value; }
        }

        /// <summary>
        /// DictFarbenKnoten
        /// </summary>
        public Dictionary<int, Color> DictFarbenKnoten
        {
            get
            {
                if (bReadElmentColors == true)
                    projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
                return this.dictFarbenKnoten;
            }
            set { this.dictFarbenKnoten = value; }
        }

        /// <summary>
        /// DictFarbenFlaechen
        /// </summary>
        public Dictionary<int, Color> DictFarbenFlaechen
        {
            get
            {
                if (bReadElmentColors == true)
                    projekt.ReadElementColors(dictFarbenKnoten, dictFarbenKanten, dictFarbenFlaechen);
                return this.dictFarbenFlaechen;
            }
            set { this.dictFarbenFlaechen = value; }
        }

        /// <summary>
        /// Liest die benutzten Farben und speichert sie korrekt in den 
        /// entsprechenden FarbenLists wieder ab.
        /// </summary>
        public void ReadElementColorsFromDwg()
        {
            // Collects the distinct colors actually used by point and line elements in the drawing
            // and records them by color index; area colors are not collected here.
            if (this.dictFarbenKnoten == null)
                dictFarbenKnoten = new Dictionary<int, Color>();

            if (dictFarbenKanten == null)
                dictFarbenKanten = new Dictionary<int, Color>();

            List<Teigha.Colors.Color> colorsKnoten = new List<Teigha.Colors.Color>();
            List<Teigha.Colors.Color> colorsKanten = new List<Teigha.Colors.Color>();

            // The dictionaries are created before the guards, so callers find non-null
            // dictionaries even when the drawing cannot be read.
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            if (this.AcadDatabase == null)
            {
                return;
            }

            Document docLock = GetDocument();
            if (docLock == null)
                return;

            using (DocumentLock doc = docLock.LockDocument())
            {
                // Only objects carrying this application's entity XData are scanned, via the
                // filtered SelectAll in SelectAllEntities.
                PromptSelectionResult acPrSelRes = SelectAllEntities(docLock);
                if (acPrSelRes.Status != PromptStatus.OK)
                {
                    return;
                }

                if (acPrSelRes.Value != null && acPrSelRes.Value.GetObjectIds().Length != 0)
                {
                    foreach (ObjectId oid in acPrSelRes.Value.GetObjectIds())
                    {
                        List<Teigha.Colors.Color> colors = null;
                        MapAcadElement el = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForRead);
                        if (el != null)
                        {
                            // MapPoint colors count as node colors and MapLine colors as edge
                            // colors; any other element kind is opened and closed without being
                            // recorded.
                            if (el is MapPoint)
                                colors = colorsKnoten;
                            else if (el is MapLine)
                                colors = colorsKanten;
                            if (colors != null && !colors.Contains(el.MainEntity.Color))
                            {
                                colors.Add(el.MainEntity.Color);
                            }
                            el.Close(true);
                        }
                    }
                }

                foreach (var item in colorsKnoten)
                {
                    // Existing entries are overwritten, not cleared first; two collected colors
                    // with the same ColorIndex leave the later one's ColorValue.
                    dictFarbenKnoten[(Int32)(item).ColorIndex] = item.ColorValue;
                }
                foreach (var item in colorsKanten)
                {
                    dictFarbenKanten[(Int32)(item).ColorIndex] = item.ColorValue;
                }
            }
        }

        /// <summary>
        /// GetListeSelektiert
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO
        {
            // Returns the model objects of type T behind the pickfirst selection; any failed guard
            // gives an empty list.
            List<T> liste = new List<T>();

            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return liste;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return liste;
            }

            PromptSelectionResult selRes = doc.Editor.SelectImplied();
            if (selRes.Status != PromptStatus.OK)
            {
                return liste;
            }
            if (selRes.Value == null)
            {
                return liste;
            }

            return GetListe<T>(selRes.Value.GetObjectIds());
        }

        /// <summary>
        /// GetListe
        /// </summary>
        /// <param name="arrObjectIds"></param>
        /// <returns></returns>
        public List<T> GetListe<T>(ObjectId[] arrObjectIds) where T : EvdaniaObjektDO
        {
            // Each object id is resolved through its XData to a model id; the id list keeps an
            // entity that has several drawing objects from being added twice.
            List<T> liste = new List<T>();
            List<int> listeIds = new List<int>();
            foreach (ObjectId oid in arrObjectIds)
            {
                GipsXData xdata = new GipsXData();
                ObjectId oid2;
                int id = 0;
                short objektklasse = -1;
                String name;
                if (xdata.GetMainEntity(oid, out objektklasse, out name, out id, out oid2))
                {
                    if (!listeIds.Contains(id))
                    {
                        // Ids whose entity is not a T are not recorded, so they are looked up
                        // again if another drawing object reports them.
                        T element = this.projekt.Daten.GetById<BusinessEntity>(id) as T;
                        if ((element != null) && (!liste.Contains(element)))
                        {
                            liste.Add(element);
                            listeIds.Add(id);
                        }
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// GetElement
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="oid"></param>
        /// <returns></returns>
        public T GetElement<T>(ObjectId oid) where T : EvdaniaObjektDO
        {
            // Returns null when the object has no readable XData or its entity is not a T.
            T element = null;
            GipsXData xdata = new GipsXData();
            ObjectId oid2;
            int id = 0;
            short objektklasse = -1;
            String name;
            if (xdata.GetMainEntity(oid, out objektklasse, out name, out id, out oid2))
            {
                element = this.projekt.Daten.GetById<BusinessEntity>(id) as T;
            }
            return element;
        }

        /// <summary>
        /// SetKantenColor
        /// </summary>
        /// <param name="list"></param>
        /// <param name="color"></param>
        public void SetKantenColor(List<KanteDO> list, Color color)
        {
            // Stores the ARGB value on each edge and recolors its element; an element whose
            // SetColor fails is closed without commit.
            if (this.Condition == ECondition.NotCreated)
            {
                return;
            }

            DocumentLock doc = this.GetDocument().LockDocument();
            Teigha.Colors.Color col = GetAutoCADColor(color);
            using (doc)
            {
                Teigha.Colors.Color.FromColor(color);

                foreach (KanteDO kante in list)
                {
                    // The model color is stored even when the edge has no element in the drawing.
                    kante.Color = color.ToArgb();
                    ObjectId oid = ObjectIdFromHandle(AcadDatabase, kante.Handle);
                    if (oid != ObjectId.Null)
                    {
                        MapAcadElement elem = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                        if (elem != null)
                        {
                            bool success = elem.SetColor(col);
                            elem.Close(success);
                        }
                    }
                }
                SetFocus();
            }
        }

        /// <summary>
        /// SetKnotenColor
        /// </summary>
        /// <param name="list"></param>
        /// <param name="color"></param>
        public void SetKnotenColor(List<KnotenDO> list, Color color)
        {
            // Same as SetKantenColor for nodes; the color conversion is done once, before the
            // loop.
            if (this.Condition == ECondition.NotCreated)
            {
                return;
            }

            Document doc = this.GetDocument();
            Teigha.Colors.Color col = GetAutoCADColor(color);
            using (doc.LockDocument())
            {
                Teigha.Colors.Color.FromColor(color);

                foreach (KnotenDO knoten in list)
                {
                    knoten.Color = color.ToArgb();
                    ObjectId oid = ObjectIdFromHandle(AcadDatabase, knoten.Handle);
                    if (oid != ObjectId.Null)
                    {
                        MapAcadElement elem = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                        if (elem != null)
                        {
                            bool success = elem.SetColor(col);
                            elem.Close(success);
                        }
                    }
                }
                SetFocus();
            }
        }

        /// <summary>
        /// SelectElements
        /// </summary>
        /// <param name="listElems"></param>
        public void SelectElements(List<ModellObjektDO> listElems)
        {
            SelectElements(listElems, true);
        }

        /// <summary>
        /// SelectElements
        /// </summary>
        /// <param name="listElems"></param>
        /// <param name="bClearSelection"></param>
        public void SelectElements(List<ModellObjektDO> listElems, bool bClearSelection)
        {
            // An empty list clears the selection in the active document and returns, which is how
            // NetzansichtClearSelection works.
            if (this.Condition == ECondition.NotCreated)
            {
                return;
            }
            if (listElems.Count == 0)
            {
                MdiActiveDocument.Editor.SetImpliedSelection(new ObjectId[0]);
                return;
            }
            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }

            // Only entities with a handle that resolves are selected; entities without a drawn
            // element are skipped silently.
            List<ObjectId> oids = new List<ObjectId>();
            foreach (ModellObjektDO ent in listElems)
            {
                if (ent.Handle.HasValue)
                {
                    ObjectId oid = ObjectIdFromHandle(this.AcadDatabase, ent.Handle);
                    if (!oid.IsNull)
                        oids.Add(oid);
                }
            }

            // Without clearing, the current selection of the map's drawing is merged in, keeping
            // each id once.
            if (bClearSelection == false)
            {
                if (doc.IsActive == false)
                {
                    MdiActiveDocument = doc;
                }

                PromptSelectionResult selActivated = doc.Editor.SelectImplied();
                if (selActivated.Status == PromptStatus.OK && selActivated.Value != null)
                {
                    foreach (ObjectId oid in selActivated.Value.GetObjectIds())
                    {
                        if (oids.Contains(oid) == false)
                            oids.Add(oid);
                    }
                }
            }
            // SelectImplied returnes too many objects, SetImpliedSelection(oids.ToArray()) selects too less objects
            PromptSelectionResult selRes = SelectAllEntities(doc);
            if (selRes.Status == PromptStatus.OK)
            {
                ObjectId[] arrOids = selRes.Value.GetObjectIds();
                // If the GIPS-filtered selection has fewer entries than there are ids to select,
                // the unfiltered SelectAll result is used instead, and the wanted ids alone when
                // that is still shorter.
                if (arrOids.Count() < oids.Count)
                {
                    selRes = doc.Editor.SelectAll();
                    if (selRes.Status == PromptStatus.OK)
                    {
                        arrOids = selRes.Value.GetObjectIds();
                    }
                }
                if (arrOids.Length < oids.Count || oids.Count == 0)
                {
                    arrOids = oids.ToArray();
                }

                // The wanted ids fill the front of the array and every remaining slot gets the
                // first wanted id, e.g. 5 tagged objects and ids [A,B] give [A,B,A,A,A], so only
                // the wanted objects end up selected.
                for (Int32 u = 0; u < oids.Count; u++)
                {
                    arrOids[u] = oids[u];
                }
                for (int u = oids.Count; u < arrOids.Length; u++)
                {
                    arrOids[u] = oids[0];
                }

                doc.Editor.SetImpliedSelection(arrOids);
            }
            SetFocus();
        }

        /// <summary>
        /// GroupLaengsschnitt
        /// </summary>
        /// <param name="str"></param>
        /// <param name="str2"></param>
        /// <param name="typ"></param>
        public void GroupLaengsschnitt(string str, string str2, TypLaengsschnitt typ)
        {
        }

        /// <summary>
        /// GetSelectedEndNodeForLaengsschnitt
        /// </summary>
        /// <returns></returns>
        public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
        {
            // Returns an empty name whatever node is to be skipped.
            return "";
        }

        /// <summary>
        /// GetSelectedStartNodeForLaengsschnitt
        /// </summary>
        /// <returns></returns>
        public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
        {
            return "";
        }

        /// <summary>
        /// RedrawColor
        /// </summary>
        public void RedrawColor()
        {
            // Reapplies stored colors to all model objects that have a ColorIndex or an ARGB
            // Color; the index wins when both are set.
            this.projekt.Daten.GetEnum<ModellObjektDO>(ent => ent.ColorIndex != null || ent.Color != null).ToList().ForEach(e =>
            {
                bool bCommitForUpdate = false;
                ObjectId oid = ObjectIdFromHandle(AcadDatabase, e.Handle);
                if (oid.IsValid)
                {
                    MapAcadElement el = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                    if (el != null)
                    {
                        Teigha.Colors.Color color = null;
                        if (e.ColorIndex != null)
                        {
                            color = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (Int16)e.ColorIndex);
                        }
                        else if (e.Color != null)
                        {
                            color = GetAutoCADColor(Color.FromArgb((Int32)e.Color));
                        }

                        if (color != null)
                        {
                            el.SetColor(color);
                            bCommitForUpdate = true;
                        }
                        // The element is committed only when a color was actually applied.
                        el.Close(bCommitForUpdate);
                    }
                }
            });
        }

        /// <summary>
        /// Einfaerben
        /// </summary>
        /// <param name="zuordnung"></param>
        public void Einfaerben(Dictionary<ModellObjektDO, NamedColoredLayer> zuordnung)
        {
            // Copies each layer's EvdaniaColor into a new dictionary and hands it to the
            // EvdaniaColor overload.
            Dictionary<ModellObjektDO, EvdaniaColor> zuordnungAlt = new Dictionary<ModellObjektDO, EvdaniaColor>();
            foreach (KeyValuePair<ModellObjektDO, NamedColoredLayer> item in zuordnung)
            {
                zuordnungAlt.Add(item.Key, item.Value.EvdaniaColor);
            }
            Einfaerben(zuordnungAlt);
        }

        /// <summary>
        /// Einfaerben
        /// </summary>
        /// <param name="zuordnung"></param>
        public void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung)
        {
            // Stores each color on its entity and applies the matching drawing color; a failure on
            // one entity is logged and the loop moves on.
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            Document doc = this.GetDocument();
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }

            using (doc.LockDocument())
            {
                foreach (ModellObjektDO ent in zuordnung.Keys)
                {
                    try
                    {
                        ObjectId oid = ObjectIdFromHandle(this.AcadDatabase, ent.Handle);
                        if (oid == ObjectId.Null)
                        {
                            continue;  // Falls Loeschen stattgefunden hatte und die Zeichnung neu generiert werden wollte
                        }
                        EvdaniaColor color;
                        if (zuordnung.TryGetValue(ent, out color))
                        {
                            // SetColor runs first because the ColorIndex read next comes from the
                            // entity after this call.
                            ent.SetColor(color);

                            Teigha.Colors.Color col;
                            // Priority: the entity's color index, then the true color inside the
                            // EvdaniaColor, and otherwise color index 256.
                            if (ent.ColorIndex.HasValue)
                            {
                                col = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (Int16)ent.ColorIndex.Value);
                            }
                            else if ((color != null) && (color.Color.HasValue))
                            {
                                col = GetAutoCADColor(color.Color.Value);
                            }
                            else
                            {
                                col = Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (Int16)256);
                            }
                            MapAcadElement elem = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite);
                            if (elem != null)
                            {
                                bool success = elem.SetColor(col);
                                elem.Close(success);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log.Message(e);
                        Logger.Log.Message("bei Objekt: " + GipsProject.ObjektName(ent));
                    }
                }
            }
            SetFocus();
        }

        /// <summary>
        /// ResetColor
        /// </summary>
        public void ResetColor()
        {
            // Resets every element tagged with this application's XData to its configured color.
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            if (this.AcadDatabase == null)
            {
                return;
            }

            Document doc = this.GetDocument();
            if (doc == null)
                return;

            using (DocumentLock docLock = doc.LockDocument())
            {
                PromptSelectionResult acPrSelRes = SelectAllEntities(doc);
                if (acPrSelRes.Status != PromptStatus.OK)
                {
                    return;
                }

                foreach (ObjectId oid in acPrSelRes.Value.GetObjectIds())
                {
                    ResetColor(oid);
                }
            }
            SetFocus();
        }

        /// <summary>
        /// ResetColor
        /// </summary>
        /// <param name="subKategorie"></param>
        public void ResetColor(ESubKategorie subKategorie)
        {
            // Kante, Knoten and Flaeche reset only model objects of that kind; any other category
            // falls back to resetting the whole drawing.
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            if (this.AcadDatabase == null)
            {
                return;
            }
            switch (subKategorie)
            {
                case ESubKategorie.Kante:
                    this.ResetColor<KanteDO>();
                    break;
                case ESubKategorie.Knoten:
                    this.ResetColor<KnotenDO>();
                    break;
                case ESubKategorie.Flaeche:
                    this.ResetColor<FlaecheDO>();
                    break;
                default:
                    this.ResetColor();
                    break;
            }
            SetFocus();
        }

        /// <summary>
        /// ResetColor
        /// </summary>
        protected void ResetColor<T>() where T : ModellObjektDO
        {
            // Copies the typed list into a ModellObjektDO list, because List<T> cannot be passed
            // as List<ModellObjektDO>.
            List<ModellObjektDO> lst = new List<ModellObjektDO>();
            this.projekt.Daten.GetList<T>().ForEach(e => lst.Add(e));

            ResetColor(lst);
        }

        /// <summary>
        /// ResetColor
        /// </summary>
        /// <param name="list"></param>
        public void ResetColor(List<ModellObjektDO> list)
        {
            // Entities whose handle does not resolve are skipped; the rest are reset one by one
            // under one document lock.
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            if (this.AcadDatabase == null)
            {
                return;
            }

            Document doc = this.GetDocument();
            if (doc == null)
                return;

            using (DocumentLock docLock = doc.LockDocument())
            {
                foreach (ModellObjektDO ent in list)
                {
                    ObjectId oid = ObjectIdFromHandle(this.AcadDatabase, ent.Handle);
                    if (oid.IsNull == true)
                        continue;

                    ResetColor(oid);
                }
            }
            SetFocus();
        }

        /// <summary>
        /// ResetColor
        /// </summary>
        /// <param name="objId"></param>
        private void ResetColor(ObjectId objId)
        {
            try
            {
                MapAcadElement elem = MapAcadElement.GetOpenMapAcadElement(objId, this, OpenMode.ForWrite);
                if (elem != null)
                {
                    try
                    {
                        // The entity is fetched again by the element's id rather than taken from
                        // the caller, so the reset always uses current model data.
                        elem.Data = this.projekt.Daten.GetById(elem.Id);
                        bool success = false;
                        // Only entities with a configuration, or area, catchment area and parcel
                        // entities, are reset; for anything else the element is closed without
                        // commit.
                        if (elem.Data != null && elem.Data is IGipsObjectExt && ((elem.Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj != null || elem.Data is FlaecheDO || elem.Data is GipsEinzugsflaecheDO || elem.Data is FlurstueckDO))
                        {
                            elem.Konfiguration = (elem.Data as IGipsObjectExt).GipsObjectExt_ConfigurationObj;

                            // After a successful reset the entity's own color is cleared with a
                            // null layer, so model and drawing agree.
                            success = elem.ResetColor();
                            if (success && elem.Data is ModellObjektDO)
                            {
                                (elem.Data as ModellObjektDO).SetColor((NamedColoredLayer)null);
                            }
                        }
                        elem.Close(success);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception exc)
            {
                Logger.Log.Message(exc);
            }
        }

        #endregion

        #region INetzansichtSelektion Members

        /// <summary>
        /// DoSearchAndSelectInNetzansicht
        /// </summary>
        /// <param name="suchString"></param>
        public void DoSearchAndSelectInNetzansicht(String suchString)
        {
            // The selection is cleared first, so an empty or unmatched search leaves nothing
            // selected.
            NetzansichtClearSelection();

            if (string.IsNullOrEmpty(suchString))
            {
                return;
            }

            // Matching is a case-insensitive substring test on Name; e.g. "sch" becomes "SCH" and
            // matches "Schacht12" as well as "BUSCH".
            string search = suchString.ToUpper();
            if (Condition == ECondition.NotCreated)
            {
                return;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }

            enSelectInNetzansicht = (from ent in this.projekt.Daten.EntityList
                                   select ent.Value).Where(en => en.Name.ToUpper().Contains(search)).ToList();

            // Only ModellObjektDO entities with a handle turn into drawing ids; other matches stay
            // in enSelectInNetzansicht but cannot be selected.
            List<ObjectId> liste = RestrictSearchResultToNetzplanObjects(enSelectInNetzansicht);
            if (enSelectInNetzansicht.Any())
            {
                 SetImpliedSelection(doc, liste);
            }

            SetFocus();
        }

        /// <summary>
        /// Selects the single element of the entity with this id; an unknown id, a missing handle
        /// or an unresolved element leaves the selection unchanged.
        /// </summary>
        public void SelectObject(Int32 id)
        {
            Document doc = GetDocument();
            if (doc == null)
                return;

            EvdaniaObjektDO selKnoten = projekt.Daten.GetById(id) as EvdaniaObjektDO;
            if (selKnoten != null)
            {
                Int64? handle = selKnoten.Handle;
                if (handle.HasValue)
                {
                    ObjectId oidPBm = ObjectIdFromHandle(AcadDatabase, selKnoten.Handle);
                    if (oidPBm != ObjectId.Null)
                    {
                        SetImpliedSelection(doc, new List<ObjectId>() { oidPBm });
                    }
                }
            }
        }

        #endregion Selection and Seach of Selection

        #region Selection

        /// <summary>
        /// RestrictSearchResultToNetzplanObjects
        /// </summary>
        /// <param name="ergebnisUngefiltert">Enthält für Aggregatore und Flaechen unnötige Objekte</param>
        /// <returns></returns>
        private List<ObjectId> RestrictSearchResultToNetzplanObjects(IEnumerable<IBusinessEntity> ergebnisUngefiltert)
        {
            // Maps matches to drawing ids through their handles; entities that are not
            // ModellObjektDO or have no handle are dropped.
            List<ObjectId> liste = ergebnisUngefiltert.Select(ent => ent as ModellObjektDO).Where(evdaniaObj => evdaniaObj != null && evdaniaObj.Handle.HasValue).Select(evdaniaObj => ObjectIdFromHandle(AcadDatabase, evdaniaObj.Handle)).ToList();
            return liste;
        }

        /// <summary>
        /// SetImpliedSelection
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="liste"></param>
        private void SetImpliedSelection(Document doc, List<ObjectId> liste)
        {
            // Uses the array of all tagged objects as a template and overwrites it with the wanted
            // ids; an empty list or a failed SelectAll leaves the selection unchanged.
            PromptSelectionResult selResult;
            try
            {
                selResult = SelectAllEntities(doc);
            }
            catch (System.Exception)
            {
                return;
            }
            if (selResult.Status != PromptStatus.OK)
            {
                return;
            }

            if (selResult.Value == null)
            {
                return;
            }

            ObjectId[] arrOids = selResult.Value.GetObjectIds();

            if (liste.Count > 0) // Falls noch keine Objekte gebildet wurden, kann es nicht selektiert sein
            {
                // For tagged objects [P,Q,R,S] and wanted ids [A,B], the first loop gives
                // [A,B,R,S] and the second [A,B,A,A].
                for (int i = 0; i < liste.Count; i++)
                {
                    if (liste[i] != ObjectId.Null)
                    {
                        arrOids[i] = liste[i];
                    }
                }
                for (int i = liste.Count; i < arrOids.Length; i++)
                {
                    if (liste[0] != ObjectId.Null)
                        arrOids[i] = liste[0];
                }

                doc.Editor.SetImpliedSelection(arrOids);
            }
        }

        /// <summary>
        /// SetImpliedSelection
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="set"></param>
        /// <param name="liste"></param>
        private void SetImpliedSelection(Document doc, SelectionSet set, List<ObjectId> liste)
        {
            // Same filling rule as the overload above, but the template array comes from the given
            // set instead of a fresh SelectAll.
            ObjectId[] arrOids = set.GetObjectIds();

            if (liste.Count > 0) // Falls noch keine Objekte gebildet wurden, kann es nicht selektiert sein
            {
                for (int i = 0; i < liste.Count; i++)
                {
                    if (liste[i] != ObjectId.Null)
                    {
                        arrOids[i] = liste[i];
                    }
                }
                for (int i = liste.Count; i < arrOids.Length; i++)
                {
                    if (liste[0] != ObjectId.Null)
                        arrOids[i] = liste[0];
                }

                doc.Editor.SetImpliedSelection(arrOids);
            }
        }

        /// <summary>
        /// SetFocus
        /// </summary>
        private void SetFocus()
        {
            // The drawing window gets focus first and then the current dialog, so the dialog ends
            // up focused.
            SetFocusAutoCAD();
            CurrentDialog.SetFocus();
        }

        #endregion

        #region IEthZielanzeigeNetzplan Members

        /// <summary>
        /// DoZoomToObj
        /// </summary>
        /// <param name="handle"></param>
        public void DoZoomToObj(Int64? handle)
        {
            // Selects the element behind the handle and queues the zoom command; an uncreated map,
            // no document, or an unresolvable or invalid id does nothing.
            if (this.Condition == ECondition.NotCreated)
            {
                return;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return;
            }
            if (MdiActiveDocument != doc)
            {
                MdiActiveDocument = doc;
            }

            ObjectId oid = Drawing.ObjectIdFromHandle(this.AcadDatabase, handle);
            if (oid == ObjectId.Null || oid.IsValid == false)
            {
                return;
            }

            List<ObjectId> lstOids = new List<ObjectId>();
            lstOids.Add(oid);
            // The implied selection is set before the command is queued, and the drawing gets
            // focus in between.
            doc.Editor.SetImpliedSelection(lstOids.ToArray());

            SetFocusToDrawing();

            doc.SendStringToExecute("gips_ZoomSelected ", false, false, true);
        }

        public Single GeheZuDocScale { get; set; }

        public bool HasDocScale { get { return false; } }

        #endregion

        #region FindElement

        /// <summary>
        /// GetSelectedObjects
        /// </summary>
        /// <param name="enSelect"></param>
        /// <returns></returns>
        protected List<String> GetSelectedObjects(IEnumerable<IBusinessEntity> enSelect)
        {
            List<String> liste = new List<string>();
            foreach (IBusinessEntity en in enSelect)
            {
                EvdaniaObjektDO mapEntity = en as EvdaniaObjektDO;
                if (mapEntity != null)
                {
                    // Each entry joins four fields with commas: name, class name, id and .NET type
                    // name.
                    string entry = String.Format("{0},{1},{2},{3}", mapEntity.Name, ((BaseEntity)mapEntity).GetClassName(), ((BaseEntity)mapEntity).Id.ToString(), ((MemberInfo)((Object)mapEntity).GetType()).Name);
                    liste.Add(entry);
                }
            }
            return liste;
        }

        /// <summary>
        /// GetIsSingleSelected
        /// </summary>
        /// <param name="selectedId"></param>
        /// <param name="selectionType"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetIsSingleSelected<T>(out Int32? selectedId, Selection.SelectionType selectionType, String message)
        {
            // Prompts until the user picks an object that fits selectionType and T, or ends the
            // prompt; FocusKeeper wraps the whole exchange.
            using (new FocusKeeper())
            {
                // The out id starts as null on every call, so a cancelled pick always reports
                // null.
                selectedId = null;

                if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
                {
                    return false;
                }

                Document doc = this.GetDocument();
                if (doc == null)
                {
                    return false;
                }

                Int16 gipsNo = -1;
                String name = "", noGuidName = "";
                int id = 0;

                String messageLocal = "";
                // A non-empty message gets a leading line break and a trailing colon.
                if (!String.IsNullOrEmpty(message))
                {
                    messageLocal = "\n" + message + ":";
                }

                // The flag stays true while the user keeps picking; a cancel makes it false and
                // ends the loop.
                Boolean isExitConditionNotMet = GetObjectByUser(out gipsNo, out name, out id, messageLocal, noGuidName);

                bool isOfRightType = false;

                while (isExitConditionNotMet)
                {
                    BusinessEntity entityFound = this.projekt.Daten.GetById<BusinessEntity>(id);

                    switch (selectionType)
                    {
                        // Knoten and Kante require both the base class and T; Flaeche, catchment
                        // area and parcel checks ignore T.
                        case Selection.SelectionType.Knoten:
                            if (entityFound is KnotenDO && entityFound is T)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.Kante:
                            if (entityFound is KanteDO && entityFound is T)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.Flaeche:
                            if (entityFound is FlaecheDO)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.GipsEinzugsflaeche:
                            if (entityFound is GipsEinzugsflaecheDO)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.FlaecheAgg:
                            if (entityFound is FlurstueckDO)
                                isOfRightType = true;
                            break;
                        // The Isy variants also accept the regular KnotenDO or RohrDO, so one
                        // prompt can serve both kinds of network.
                        case Selection.SelectionType.IsyKnoten:
                            if (entityFound is KnotenDO || entityFound is IsyStammKnotenTypeDO)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.IsyKante:
                            if (entityFound is RohrDO || entityFound is IsyStammKanteTypeDO)
                                isOfRightType = true;
                            break;
                        case Selection.SelectionType.KeineEinschraenkung:
                            if (entityFound is T)
                                isOfRightType = true;
                            break;
                        // Only a RohrDO whose GipsNo is exactly RohrDO.GIPSNO passes, so RohrDO
                        // subclasses with their own number are refused.
                        case Selection.SelectionType.HaltungOnly:
                            var rohr = entityFound as RohrDO;
                            if (rohr != null && rohr.GipsNo == RohrDO.GIPSNO)
                                isOfRightType = true;
                            break;
                        default:
                            break;
                    }

                    if (isOfRightType)
                        break;

                    isExitConditionNotMet = GetObjectByUser(out gipsNo, out name, out id, messageLocal, noGuidName);
                }

                if (isExitConditionNotMet)
                {
                    if (selectedId != null)
                    {
                        if (id != (Int32)selectedId)
                        {
                            selectedId = null;
                            isExitConditionNotMet = false;
                        }
                    }
                    else
                    {
                        selectedId = id;
                    }
                }
                SetFocus();

                // True means a fitting object was picked and its id is in selectedId; false means
                // the user cancelled.
                return isExitConditionNotMet;
            }
        }

        /// <summary>
        /// GetIsSingleSelected
        /// </summary>
        /// <param name="selectedId"></param>
        /// <param name="bNode"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetIsSingleSelected<T>(out Int32? selectedId, bool bNode, String message)
        {
            // The bool picks between the Knoten and Kante restrictions.
            return GetIsSingleSelected<T>(out selectedId, bNode ? Selection.SelectionType.Knoten : Selection.SelectionType.Kante, message);
        }

        #endregion

        /// <summary>
        /// GetPolylineArea
        /// </summary>
        public bool GetPolylineArea(ref object geometry, ref Int64? handle, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            // The ref parameters are copied into locals because a lambda cannot capture ref
            // parameters; after ResourceSwitcher.Use has run the lambda, the locals are copied
            // back.
            bool ret = false;
            object geom = geometry;
            Int64? h = handle;
            string l = layer;
            double a = area;
            ResourceSwitcher.Use(() => ret = GetPolylineAreaInner(ref geom, ref h, ref a, ref l, gipsNo, name, onlyFreePolyline));

            handle = h;
            layer = l;
            area = a;
            geometry = geom;
            return ret;
        }

        /// <summary>
        /// GetPolylineArea
        /// </summary>
        public bool GetPolylineArea(ref object geometry, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            bool ret = false;
            object geom = geometry;
            string l = layer;
            double a = area;

            ResourceSwitcher.Use(() => ret = GetPolylineAreaInner(ref geom, ref a, ref l, gipsNo, name, onlyFreePolyline));

            geometry = geom;
            layer = l;
            area = a;
            return ret;
        }

        /// <summary>
        /// GetPolylineArea
        /// </summary>
        private bool GetPolylineAreaInner(ref object geometry, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            // Prompts for single lightweight polylines until one passes all checks or the user
            // cancels, returning its area, layer and geometry through the ref parameters.
            bool ret = false;

            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return ret;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return ret;
            }

            var options = new PromptSelectionOptions();

            options.SingleOnly = true;
            ResourceSwitcher.Use(() => options.MessageForAdding = "\n" + Resources.BittePolylinieAuswaehlen + ":");

            // The selection filter only lets lightweight polylines be picked.
            Teigha.DatabaseServices.TypedValue[] filList2 = new Teigha.DatabaseServices.TypedValue[1]{
              new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Start, "lwpolyline")
             };

            PromptSelectionResult prSelectRes = null;
            SelectionFilter slFilter2 = new SelectionFilter(filList2);
            try
            {
                prSelectRes = doc.Editor.GetSelection(options, slFilter2);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

            Int64? h;
            h = null;
            // A null result from a failed first GetSelection skips the loop, and the method
            // returns false.
            while (prSelectRes != null && prSelectRes.Status != PromptStatus.Cancel)
            {
                if (prSelectRes.Status == PromptStatus.OK)
                {
                    foreach (ObjectId oid in prSelectRes.Value.GetObjectIds())
                    {
                        try
                        {
                            if (onlyFreePolyline)
                            {
                                // With onlyFreePolyline a polyline already used by another object
                                // is refused; the PolylineInUseException it can raise is caught
                                // below, and the user is prompted again.
                                EinzugsflaechenManager.CheckPolylineInUse(oid, gipsNo, name, true);
                            }

                            Selection selection = new Selection(this);
                            // Bulges are replaced by straight segments first; the area it returns
                            // is then replaced by the one PolylineInfo reports.
                            selection.PolylineRemoveBulges(oid, 1, .1, out area);
                            MultiPolygon geom;
                            List<System.Drawing.PointF> pntList;
                            bool bClosed;
                            PolylineChecker.PolylineInfo(oid, out pntList, out area, out h, out bClosed, out layer, out geom);
                            geometry = geom;
                            // An open polyline or one failing the checker raises an exception
                            // whose message is shown, after which the outer loop prompts again.
                            if (bClosed == false)
                            {
                                throw new PolylineNotClosedException();
                            }
                            if (PolylineChecker.CheckPolyline(doc, oid) == false)
                            {
                                throw new PolylineCheckerException();
                            }
                            ret = true;
                        }
                        catch (PolylineNotClosedException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (PolylineCheckerException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (PolylineInUseException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (System.Exception exc)
                        {
                            // Any other error is logged, the user is told, and the loops end.
                            Logger.Log.Message(exc);
                            MessageBox.Show(Resources.ExceptionAufgetreten);
                            ret = true;
                            break;
                        }
                    }
                    if (ret == true)
                        break;
                }
                prSelectRes = doc.Editor.GetSelection(options, slFilter2);
            }
            SetFocus();
            return ret;
        }

        /// <summary>
        /// GetPolylineArea
        /// </summary>
        private bool GetPolylineAreaInner(ref object geometry, ref Int64? handle, ref double area, ref string layer, short gipsNo, string name, bool onlyFreePolyline)
        {
            bool ret = false;

            if (Condition == ECondition.NotCreated || Condition == ECondition.NotOk)
            {
                return ret;
            }

            Document doc = GetDocument();
            if (doc == null)
            {
                return ret;
            }

            var options = new PromptSelectionOptions();

            options.SingleOnly = true;
            ResourceSwitcher.Use(() => options.MessageForAdding = "\n" + Resources.BittePolylinieAuswaehlen + ":");

            // The or-filter accepts lightweight polylines and MPolygons.
            Teigha.DatabaseServices.TypedValue[] filList = new Teigha.DatabaseServices.TypedValue[] {
              new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Operator, "<or"),
              new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Start, "lwpolyline"),
              new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Start, "mpolygon"),
              new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Operator, "or>")
            };

            SelectionFilter slFilter = new SelectionFilter(filList);
            PromptSelectionResult prSelectRes = doc.Editor.GetSelection(options, slFilter);

            while (prSelectRes.Status != PromptStatus.Cancel)
            {
                if (prSelectRes.Status == PromptStatus.OK)
                {
                    foreach (ObjectId oid in prSelectRes.Value.GetObjectIds())
                    {
                        try
                        {
                            if (onlyFreePolyline)
                                EinzugsflaechenManager.CheckPolylineInUse(oid, gipsNo, name, true);
                            Selection selection = new Selection(this);
                            selection.PolylineRemoveBulges(oid, 1, .1, out area);

                            List<System.Drawing.PointF> pntList;
                            bool bClosed;
                            MultiPolygon geom;
                            // PolylineInfo's result decides the path: false leads to the
                            // MPolygon-specific checker message, and geometry is only assigned
                            // when it succeeded.
                            ret = PolylineChecker.PolylineInfo(oid, out pntList, out area, out handle, out bClosed, out layer, out geom);
                            if (ret)
                            {
                                geometry = geom;
                                if (bClosed == false)
                                {
                                    throw new PolylineNotClosedException();
                                }
                                if (PolylineChecker.CheckPolyline(doc, oid) == false)
                                {
                                    throw new PolylineCheckerException();
                                }
                            }
                            else
                            {
                                throw new PolylineCheckerException(Resources.PolylineCheckerExceptionMitMPolygon);
                            }
                            ret = true;
                        }
                        catch (PolylineNotClosedException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (PolylineCheckerException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (PolylineInUseException exc)
                        {
                            MessageBox.Show(exc.Message, "GIPS");
                        }
                        catch (System.Exception exc)
                        {
                            Logger.Log.Message(exc);
                            MessageBox.Show(Resources.ExceptionAufgetreten);
                            ret = true;
                            break;
                        }
                    }
                    if (ret == true)
                        break;
                }
                prSelectRes = doc.Editor.GetSelection(options, slFilter);
            }
            SetFocus();
            return ret;
        }

        /// <summary>
        /// AssignSelectedPolyLine - Auf Auswahl einer Polylinie wird deren Geometrie dem Profil zugeordnet.
        /// </summary>
        /// <param name="profil"></param>
        /// <returns></returns>
        public bool AssignSelectedPolyLine(SonderprofilDO profil)
        {
            // Lets the user pick a polyline and turns its sampled vertices into the profile's
            // geometry; FocusKeeper wraps the interaction.
            using (new FocusKeeper())
            {
                string message = "";
                ResourceSwitcher.Use(() => message = Resources.promptSelectPolyline);
                double area;
                bool isClosedPolyline;
                ObjectId oid = this.SelectionHelper.GetPolylineByUserSelection(message, out area, out isClosedPolyline, true, false, false);

                double length;
                Int64? handle;
                bool hasBulges;
                List<System.Tuple<double, double>> geom = null;
                // Sampling must succeed, yield a handle and at least three points; e.g. a
                // two-vertex polyline returns false before the profile is touched.
                if (this.SelectionHelper.PolylineInfoWSampledBulges(oid, out geom, out length, out handle, out hasBulges) == false || handle.HasValue == false || geom.Count < 3)
                {
                    return false;
                }

                // The handle is stored before the conversion, so it stays set even when an open
                // profile is then refused for having bulges.
                profil.Handle = oid.Handle.Value;

                try
                {
                    HelperProfil helperProfil = new HelperProfil();
                    OffenesSonderprofilDO material = profil as OffenesSonderprofilDO;
                    // Open profiles (OffenesSonderprofilDO) accept only straight segments; other
                    // profiles are converted with the bulge flag passed along.
                    if (material != null)
                    {
                        if (hasBulges)
                            return false;

                        helperProfil.ConvertPolyLineToGerinne(material, geom);
                    }
                    else
                    {
                        helperProfil.ConvertPolyLineToProfil(profil, geom, hasBulges);
                    }
                }
                catch (System.Exception exc)
                {
                    // Conversion errors are only shown to the user; the method still returns true.
                    System.Windows.Forms.MessageBox.Show(exc.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return true;
            }
        }

        /// <summary>
        /// GetIsSingleNodeSelected()
        /// </summary>
        /// <returns></returns>
        public bool GetIsSingleNodeSelected()
        {
            String message = "";
            ResourceSwitcher.Use(() => message = Resources.BitteEinSchachtelementWaehlen);
            return GetIsSingleSelected<EvdaniaObjektDO>(out selectedNodeId, true, message);
        }

        /// <summary>
        /// GetIsSingleLinkSelected()
        /// </summary>
        /// <returns></returns>
        public bool GetIsSingleLinkSelected<T>()
        {
            // The picked id goes to different fields by type: RohrDO and RegenwasserbehandlungDO
            // picks land in selectedLinkId (SelectedLink), FlaecheDO and all others in
            // selectedElementId (SelectedElement).
            bool returnGetIsSingleLinkSelected = false;
            ResourceSwitcher.Use(() =>
            {
                if (typeof(T) == typeof(RohrDO))
                {
                    returnGetIsSingleLinkSelected = GetIsSingleSelected<T>(out selectedLinkId, false, Resources.BitteEineHaltungWaehlen);
                }
                else if (typeof(T) == typeof(RegenwasserbehandlungDO))
                {
                    returnGetIsSingleLinkSelected = GetIsSingleSelected<T>(out selectedLinkId, Selection.SelectionType.KeineEinschraenkung, String.Format(Resources.BitteObjektXAuswaehlen, GipsProject.ObjektTypDisplayName(Gips7Classes.RegenwasserbehandlungDO)));
                }
                else if (typeof(T) == typeof(FlaecheDO))
                {
                    returnGetIsSingleLinkSelected = GetIsSingleSelected<T>(out selectedElementId, Selection.SelectionType.Flaeche, String.Format(Resources.BitteObjektXAuswaehlen, GipsProject.ObjektTypDisplayName(Gips7Classes.Flaeche)));
                }
                else
                {
                    returnGetIsSingleLinkSelected = GetIsSingleSelected<T>(out selectedElementId, Selection.SelectionType.KeineEinschraenkung, Resources.BitteObjektWaehlen);
                }
            });
            return returnGetIsSingleLinkSelected;
        }

        /// <summary>
        /// GetIsSingleIsyLinkSelected()
        /// </summary>
        /// <returns></returns>
        public bool GetIsSingleIsyLinkSelected<T>()
        {
            // Isy link picks accept RohrDO or IsyStammKanteTypeDO and are stored in
            // selectedIsyLinkId.
            return GetIsSingleSelected<T>(out selectedIsyLinkId, Selection.SelectionType.IsyKante, Resources.BitteIsyKanteWaehlen);
        }

        /// <summary>
        /// GetIsSingleIsyNodeSelected()
        /// </summary>
        /// <returns></returns>
        public bool GetIsSingleIsyNodeSelected<T>()
        {
            return GetIsSingleSelected<T>(out selectedIsyNodeId, Selection.SelectionType.IsyKnoten, Resources.BitteIsyKnotenWaehlen);
        }

        /// <summary>
        /// GetIsSingleAreaSelected()
        /// </summary>
        /// <returns></returns>
        public bool GetIsSingleAreaSelected()
        {
            // Area picks are stored in selectedLinkId, so callers read them through SelectedLink.
            return GetIsSingleSelected<EvdaniaObjektDO>(out selectedLinkId, Selection.SelectionType.Flaeche, "");
        }

        #region IEthAction0 Members

        /// <summary>
        /// SelectedNode
        /// </summary>
        public Int32? SelectedNode
        {
            get { return this.selectedNodeId; }
        }

        /// <summary>
        /// SelectedLink
        /// </summary>
        public Int32? SelectedLink
        {
            get { return this.selectedLinkId; }
        }

        /// <summary>
        /// SelectedIsyLink
        /// </summary>
        public Int32? SelectedIsyLink
        {
            get { return this.selectedIsyLinkId; }
        }

        /// <summary>
        /// SelectedIsyNode
        /// </summary>
        public Int32? SelectedIsyNode
        {
            get { return this.selectedIsyNodeId; }
        }

        /// <summary>
        /// Written by GetIsSingleLinkSelected for areas and unrestricted types, and settable from
        /// outside.
        /// </summary>
        Int32? selectedElementId;
        /// <summary>
        /// SelectedElement
        /// </summary>
        public Int32? SelectedElement
        {
            get { return this.selectedElementId; }
            set { this.selectedElementId = value; }
        }


        /// <summary>
        /// SetFlaechenPolylinie - setze flaechen.WithPolylineFromSavedHandle
        /// </summary>
        /// <param name="flaeche"></param>
        /// <param name="handle"></param>
        /// <param name="layer"></param>
        public void SetFlaechenPolylinie(IFlaeche flaeche, Int64? handle, string layer)
        {
            // For FlaecheDO the area's own GipsFlaechentyp is passed on; other IFlaeche kinds get
            // no area type.
            this.SetFlaechenPolylinie(flaeche, handle, (flaeche is FlaecheDO) ? (flaeche as FlaecheDO).GipsFlaechentyp : null, layer);
        }

        /// <summary>
        /// SetFlaechenPolylinie - setze flaechen.WithPolylineFromSavedHandle
        /// </summary>
        /// <param name="flaeche"></param>
        /// <param name="handle"></param>
        /// <param name="flaechenTyp"></param>
        /// <param name="layer"></param>
        public void SetFlaechenPolylinie(IFlaeche flaeche, Int64? handle, EFlaechentyp? flaechenTyp, string layer)
        {
            // Binds a user-picked polyline to an area: the old element is erased, the polyline is
            // tagged with the area's XData, and the area is redrawn with the new handle.
            Document doc = GetDocument();
            if (doc == null)
                return;

            // Works only while this map's drawing is the active document; otherwise nothing
            // changes.
            if (doc != MdiActiveDocument)
                return;

            if (flaeche.Handle == handle)
                return;                     // never remove handle of already selected polyline (assignment to flaeche an then assign to new flaeche)

            // The area's geometry is cleared before rebinding, so it is taken from the new
            // polyline.
            flaeche.Geometry = null;

            using (DocumentLock docLock = doc.LockDocument())
            {
                // The element drawn for the previous handle is erased, so the area does not appear
                // twice.
                if (flaeche.Handle != null) // lösche alte Abflussfläche
                {
                    MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(
                      ObjectIdFromHandle(AcadDatabase, flaeche.Handle), this, OpenMode.ForWrite);

                    if (mapElement != null)
                    {
                        mapElement.Data = flaeche as EvdaniaObjektDO;

                        if (mapElement is MapArea)
                            (mapElement as MapArea).Erase();

                        mapElement.Close(true);
                    }
                }

                Transaction acTrans = doc.TransactionManager.StartTransaction();
                using (acTrans)
                {
                    if (handle != null)
                    {
                        ObjectId o2 = Drawing.ObjectIdFromHandle(AcadDatabase, handle);
                        if (o2.IsValid && !o2.IsErased)
                        {
                            Entity ent = acTrans.GetObject(o2, OpenMode.ForWrite) as Entity;
                            // Returning here leaves without storing the handle; the transaction is
                            // disposed without Commit, which aborts it.
                            if (ent == null)
                                return;

                            // The XData ties the polyline to the area by class number, name and
                            // id, which is what selection and lookup read later.
                            GipsXData xd = new GipsXData();
                            xd.Objektklasse = flaeche.GipsNo;
                            xd.Name = flaeche.Name;
                            xd.Id = flaeche.Id;
                            xd.SetEntityXD(ent);

                            FlaecheDO flaecheWP = flaeche as FlaecheDO;
                            if (flaecheWP != null)
                            {
                                flaecheWP.IstPolygonalflaeche = true;
                                flaecheWP.GipsFlaechentyp = flaechenTyp;
                                flaecheWP.SetFlaechentypByGips();
                            }
                            // A catchment area with a layer name moves its polyline to that layer,
                            // creating the layer object first when the model has none of that
                            // name.
                            if (flaeche is GipsEinzugsflaecheDO && !string.IsNullOrEmpty(layer))
                            {
                                if (this.projekt.Daten.GetByName<GipsLayerDO>(layer) == null)
                                    this.projekt.EinzugsflaechenManager.CreateGipsLayer(layer);

                                ent.UpgradeOpen();
                                ent.Layer = layer;
                            }
                        }
                    }

                    acTrans.Commit();
                }
            }
            // The handle is stored only after the transaction, and the area is then updated
            // through ActionAsAcadCommand.
            flaeche.Handle = handle;
            ActionAsAcadCommand cmd = new ActionAsAcadCommand(this.projekt);
            cmd.UpdateEntity(flaeche as EvdaniaObjektDO, true);
        }

        /// <summary>
        /// GetCoords
        /// </summary>
        /// <param name="evtHdl"></param>
        /// <param name="parentForm"></param>
        /// <param name="xCoordStart"></param>
        /// <param name="yCoordStart"></param>
        public void GetCoords(EventHandler evtHdl, System.Windows.Forms.Form parentForm, double? xCoordStart, double? yCoordStart)
        {
            Document doc = GetDocument();
            if (doc == null)
                return;

            if (doc != MdiActiveDocument)
                return;

            // The coordinate form gets the parent window, the start coordinates and the callback;
            // it is disposed right after Start returns.
            FrmGetCoords frm = new FrmGetCoords()
            {
                window = parentForm,
                xCoord = xCoordStart,
                yCoord = yCoordStart,
                eventhandler = evtHdl
            };
            frm.Start();
            frm.Dispose();
        }

        /// <summary>
        /// SelectAllEntities -  SelectAllEMapAcadElements
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public static PromptSelectionResult SelectAllEntities(Document doc)
        {
            // The filter keeps only objects carrying XData under this application's entity RegApp
            // name, so plain drawing objects are never part of the result.
            SelectionFilter slFilter = new SelectionFilter(new Teigha.DatabaseServices.TypedValue[] {
        new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_ENTITY) });

            return doc.Editor.SelectAll(slFilter);
        }

        public static PromptSelectionResult SelectAlleZusaetze(Document doc)
        {
            // Selects objects carrying either the text or the additional-object RegApp name.
            SelectionFilter slFilter = new SelectionFilter(new Teigha.DatabaseServices.TypedValue[] {
        new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Operator, "<or"),
        new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_TEXT),
        new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_ZUSATZ),
        new Teigha.DatabaseServices.TypedValue((int)Teigha.DatabaseServices.DxfCode.Operator, "or>")
        });

            return doc.Editor.SelectAll(slFilter);
        }

        #endregion

        #region Events

        /// <summary>
        /// Exposes the single stored delegate so callers can attach and detach the same handler
        /// entity_PropertyChanged uses.
        /// </summary>
        public PropertyChangedEventHandler aPropertyChangedEventHandler
        {
            get { return this.propertyChangedEventHandler; }
        }

        /// <summary>
        /// AddDbEventHandler
        /// </summary>
        /// <param name="add"></param>
        public void AddDbEventHandler(bool add)
        {
            // With no model data nothing is subscribed; the property-change handler is not part of
            // this set, it is attached per entity elsewhere.
            if(this.projekt.Daten !=null)
            if (add)
            {
                this.projekt.Daten.AddingEntity += this.entityAddedEventHandler;
                this.projekt.Daten.DeletingEntity += this.entityDeletedEventHandler;
                this.projekt.Daten.EntitiesDeleted += this.entitiesDeletedEventHandler;
                this.projekt.Daten.ImportStartet += this.importStartetEventHandler;
                this.projekt.Daten.ImportBeendet += this.importBeendetEventHandler;
            }
            else
            {
                this.projekt.Daten.AddingEntity -= this.entityAddedEventHandler;
                this.projekt.Daten.DeletingEntity -= this.entityDeletedEventHandler;
                this.projekt.Daten.EntitiesDeleted -= this.entitiesDeletedEventHandler;
                this.projekt.Daten.ImportStartet -= this.importStartetEventHandler;
                this.projekt.Daten.ImportBeendet -= this.importBeendetEventHandler;
            }
        }

        /// <summary>
        /// Only add and delete are paused during an import; EntitiesDeleted and the import handlers
        /// stay attached.
        /// </summary>
        public void ImportStartetEventHandler(object sender)
        {
            if(this.projekt.Daten !=null)
            {
                this.projekt.Daten.AddingEntity -= this.entityAddedEventHandler;
                this.projekt.Daten.DeletingEntity -= this.entityDeletedEventHandler;
            }

        }
        /// <summary>
        /// Reattaches the add and delete handlers that ImportStartetEventHandler removed.
        /// </summary>
        public void ImportBeendetEventHandler(object sender, bool keepView = false)
        {
            if (this.projekt.Daten != null)
            {
                this.projekt.Daten.AddingEntity += this.entityAddedEventHandler;
                this.projekt.Daten.DeletingEntity += this.entityDeletedEventHandler;
            }
        }

        /// <summary>
        /// A layer is handled like a property change; other drawable entities in state Modified or
        /// Created are updated together with their dependents, with redraw forced.
        /// </summary>
        internal void Entity_Accepted(object sender, EventArgs e)
        {
            GipsLayerDO gipsLayerDO = sender as GipsLayerDO;
            if (gipsLayerDO != null)
            {
                this.entity_PropertyChanged(gipsLayerDO, new PropertyChangedEventArgs(""));
            }
            if (sender is IGipsObjectExt)
            {
                // Clears the flat area's saved last handle once its change has been accepted.
                PauschalflaecheDO pauschalfl = sender as PauschalflaecheDO;
                if (pauschalfl != null)
                    pauschalfl.LastHandle = null;

                EvdaniaObjektDO ent = sender as EvdaniaObjektDO;
                if (ent != null)
                {
                    if (ent.StateModelDB == BaseEntity.ERecordState.Modified || ent.StateModelDB == BaseEntity.ERecordState.Created)
                    {
                        this.UpdateEntities(new List<EvdaniaObjektDO>() { ent }, true, true);
                    }
                }
            }
        }

        internal void Entity_Undone(object sender, EventArgs e)
        {
            EvdaniaObjektDO ent = sender as EvdaniaObjektDO;
            if (ent != null)
            {
                // The handler is detached here and not reattached in this method.
                ent.PropertyChanged -= this.aPropertyChangedEventHandler;

                PauschalflaecheDO pauschalfl = sender as PauschalflaecheDO;
                if (pauschalfl != null)
                {
                    // The last handle is moved back into GipsObjectExt_LastHandle, so the next
                    // UpdateMapElement erases that element.
                    pauschalfl.GipsObjectExt_LastHandle = pauschalfl.LastHandle;
                    pauschalfl.LastHandle = null;
                }

                GipsLayerDO gipsLayerDO = sender as GipsLayerDO;
                if (gipsLayerDO != null)
                    this.entity_PropertyChanged(gipsLayerDO, new PropertyChangedEventArgs(""));
                if (sender is IGipsObjectExt)
                {
                    // The two-argument overload updates only this entity, with redraw forced.
                    if (ent.StateModelDB == BaseEntity.ERecordState.Modified || ent.StateModelDB == BaseEntity.ERecordState.Created)
                    {
                        this.UpdateEntity(ent, true);
                    }
                }
            }
        }

        protected void entity_Added(object sender, int id)
        {
            this.entity_Added(id);
        }
        protected void entity_Added(int id)
        {
            EvdaniaObjektDO evdaniaEntity = this.projekt.Daten.GetById(id) as EvdaniaObjektDO;
            // Ignored entities stay in the list here; only entity_Deleted removes them.
            if (ListIgnoredObjects.Count > 0 && ListIgnoredObjects.Contains(evdaniaEntity))
            {
                return;
            }
            if (evdaniaEntity != null)
            {
                // Only entities with a GipsNo other than -1 get an element; the map's drawing is
                // made active before drawing.
                if (evdaniaEntity.GipsNo != -1)
                {
                    Document doc = GetDocument();
                    if (doc != null)
                    {
                        MdiActiveDocument = doc;
                        using (DocumentLock docLock = doc.LockDocument())
                        {
                            // An entity without a system reference gets the project's data as its
                            // EvdaniaSystem before it is drawn.
                            if (evdaniaEntity.EvdaniaSystem == null)
                                evdaniaEntity.EvdaniaSystem = (EvdaniaSystem)this.projekt.Daten;

                            CreateNewMapElement(evdaniaEntity, true);
                        }
                    }
                }
                // A new layer entity with a non-blank name also gets a drawing layer of that name.
                if (evdaniaEntity is GipsLayerDO)
                {
                    Document doc = GetDocument();
                    if (doc != null)
                    {
                        using (DocumentLock docLock = doc.LockDocument())
                        {
                            if (!String.IsNullOrWhiteSpace((evdaniaEntity as GipsLayerDO).Name))
                                Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, evdaniaEntity as IGipsLayer, true);
                        }
                    }
                }
                if (evdaniaEntity is EinzeleinleiterDO)
                {
                    RohrDO line = (evdaniaEntity as EinzeleinleiterDO).GetGipsDependency();
                    if (line != null)
                    {
                        // If Redraw was false this gives true then true, and if it was true, false
                        // then true; either way at least one assignment changes it to true.
                        line.Redraw = !line.Redraw; // Linie aktualisieren, nachdem Beschriftung (Einzeleinleiter ausgelesen) aktualisiert wurde.
                        line.Redraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Items that are not EvdaniaObjektDO become null and are ignored by entity_Deleted.
        /// </summary>
        protected void entities_Deleted(List<IBusinessEntity> list)
        {
            list.ForEach(ent => entity_Deleted(ent as EvdaniaObjektDO));
        }

        /// <summary>
        /// entity_Deleted
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="id"></param>
        protected void entity_Deleted(object sender, int id)
        {
            this.entity_Deleted(id);
        }
        /// <summary>
        /// Looks in the live entities first; among already deleted entities only a
        /// PauschalflaecheDO is handled.
        /// </summary>
        protected void entity_Deleted(int id)
        {
            EvdaniaObjektDO evdaniaEntity = this.projekt.Daten.GetById(id) as EvdaniaObjektDO;
            if (evdaniaEntity != null)
            {
                entity_Deleted(evdaniaEntity);
            }
            else
            {
                evdaniaEntity = this.projekt.Daten.DeletedEntites.Find(ent => ent.Id == id) as EvdaniaObjektDO;
                if (evdaniaEntity is PauschalflaecheDO)
                {
                    entity_Deleted(evdaniaEntity);
                }
            }
        }

        protected void entity_Deleted(EvdaniaObjektDO entity)
        {
            if (entity == null)
                return;

            // An ignored entity is removed from the list and not erased, so each ignore entry
            // covers a single deletion.
            if (ListIgnoredObjects.Count > 0 && ListIgnoredObjects.Contains(entity))
            {
                ListIgnoredObjects.Remove(entity);
                return;
            }
            if (entity.GipsNo == -1)
                return;

            if (entity != null)
            {
                // The element is found through the entity's stored handle.
                ObjectId oid = Drawing.ObjectIdFromHandle(AcadDatabase, (entity as EvdaniaObjektDO).Handle);

                Document doc = GetDocument();
                if (doc == null)
                    return;
                MdiActiveDocument = doc;

                using (DocumentLock docLock = doc.LockDocument())
                {
                    MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(oid, this, OpenMode.ForWrite, true);
                    if (mapElement != null)
                    {
                        mapElement.Data = entity;
                        mapElement.Erase();
                        mapElement.Close(true);
                    }

                    if (entity is RohrDO)
                    {
                        RohrDO line = entity as RohrDO;

                        // The loop runs over a copy of ListRefs, so changes the assignments below
                        // make to it cannot disturb the iteration.
                        foreach (BusinessEntity flaecheBE in line.ListRefs.ToList())
                        {
                            IFlaeche flaeche = flaecheBE as IFlaeche;
                            if (flaeche != null)
                            {
                                flaeche.Redraw = true;
                                // The handler is attached only around the Redraw and HaltungRef
                                // changes, so they are handled as property changes and the area
                                // redraws without its Haltung.
                                flaecheBE.PropertyChanged += aPropertyChangedEventHandler;
                                if (flaeche.HaltungRef == line)
                                {
                                    flaeche.HaltungRef = null;
                                }
                                flaecheBE.PropertyChanged -= aPropertyChangedEventHandler;
                            }
                        }
                    }
                    if (entity is EinzeleinleiterDO)
                    {
                        RohrDO line = (entity as EinzeleinleiterDO).GetGipsDependency();
                        if (line != null)
                        {
                            line.PropertyChanged += aPropertyChangedEventHandler;
                            line.Redraw = !line.Redraw; // Linie aktualisieren, nachdem Beschriftung (Einzeleinleiter ausgelesen) aktualisiert wurde.
                            line.Redraw = true;
                            line.PropertyChanged -= aPropertyChangedEventHandler;
                        }
                    }

                    // Deleting a layer entity also deletes the drawing layer of that name.
                    if (entity is GipsLayerDO)
                        Evdania.Acad.Layer.Delete(this.AcadDatabase, entity.Name);

                }
            }
        }

        /// <summary>
        /// entity_PropertyChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Document docCurrent = null;

            // If another document is active, it is remembered and made active again at the end.
            if (Drawing.MdiActiveDocument != GetDocument() )
            {
                docCurrent = Drawing.MdiActiveDocument;
            }

            // Once the document is being destroyed, property changes no longer touch the drawing.
            if (isQuitting)
            {
                return;
            }

            EvdaniaObjektDO evdaniaEntity = sender as EvdaniaObjektDO;
            if (evdaniaEntity == null)
            {
                return;
            }
            if (evdaniaEntity.IsDeleted())
            {
                return;
            }
            // Entities listed by ActionAsAcadCommand are skipped entirely here.
            if (ActionAsAcadCommand.ListIgnoredObjects?.Contains(evdaniaEntity) == true)
            {
                return;
            }

            // The rename bracket: "$StartRename$" records the node and its following "Name" change
            // clears it again.
            KnotenDO knotenEntity = sender as KnotenDO;
            if (knotenEntity != null && e.PropertyName == "$StartRename$")
            {
                this.knotenRename = knotenEntity;
            }
            if (sender == this.knotenRename && e.PropertyName == "Name")
            {
                knotenRename = null;
            }

            KanteDO haltung = sender as KanteDO;
            if (haltung != null)
            {
                // If an upper or lower node change actually changes the node of a kinked Haltung
                // outside a rename, the user is warned, the geometry is rebuilt and nothing else
                // is drawn.
                if ((e.PropertyName == "SchachtOben" && haltung.SchachtOben != haltung.SchachtObenOld) || e.PropertyName == "SchachtUnten" && haltung.SchachtUnten != haltung.SchachtUntenOld)
                {
                    if (haltung.IsHaltungMitKnick && knotenRename == null)
                    {
                        MessageBox.Show(Resources.LostGeometryWarning, Resources.Warnung);
                        haltung.UpdateGeometry();
                        return;
                    }
                }
                if (e.PropertyName == "Geometry")
                {
                    // A geometry change on a formerly kinked Haltung keeps a copy of its old
                    // geometry and forces a redraw.
                    if (haltung.WasHaltungMitKnick)
                    {
                        CoordinateChangeAndSaveEventHandling.GetInstance(this.projekt).SaveGeometryOld(haltung);
                        haltung.Redraw = true;
                    }
                }
            }
            // A notification that Redraw was cleared is ignored, so clearing the flag after
            // drawing does not start another draw.
            if (e.PropertyName == "GipsObjectExt_Redraw" && evdaniaEntity.Redraw == false)
            {
                return;
            }
            if (evdaniaEntity is RohrDO)
            {
                // Changes to these computed hydraulic values of a RohrDO never trigger a redraw.
                if (e.PropertyName == "Geometrie1MM"
                    || e.PropertyName == "Geometrie2MM"
                    || e.PropertyName == "Querschnitt"
                    || e.PropertyName == "DurchflussVollfuellung"
                    || e.PropertyName == "HydraulischerRadius")
                {
                    return;
                }
                if (e.PropertyName == "GeschwindigkeitVollfuellung")
                {
                    if (!(evdaniaEntity as RohrDO).GeschwindigkeitVollfuellung.HasValue)
                    {
                        return;
                    }
                }
                if (e.PropertyName == "KonstanterZuflussLiter"
                    || e.PropertyName == "KonstanterZuflussGesamtLiter")
                {
                    return;
                }
            }
            if (evdaniaEntity is RohrDO || evdaniaEntity is KnotenDO)
            {
                // For lines and nodes, a handle notification with a handle present causes no
                // redraw.
                if (e.PropertyName == "GipsObjectExt_Handle" && evdaniaEntity.Handle != null)
                {
                    return;
                }

                // A Kanalart change swaps in the standard configuration for the new Kanalart
                // before drawing.
                if (e.PropertyName == "Kanalart")
                {
                    IGipsObjectConfiguration gipsConfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(evdaniaEntity);
                    if (gipsConfiguration is GipsObjectConfigurationDO)
                    {
                        evdaniaEntity.SetGipsConfiguration(gipsConfiguration as GipsObjectConfigurationDO);
                    }
                }
            }
            // Runoff parameter changes only update the dependent objects and are never drawn
            // themselves.
            if (evdaniaEntity is AbflussParameterDO)
            {
                Evdania.HE_Editor.Core.FrmAbflussParameter.UpdateAbhaengigeObjekte(evdaniaEntity as AbflussParameterDO, GipsManager.Manager, e.PropertyName);
                return;
            }

            FlaecheDO flDO = evdaniaEntity as FlaecheDO;
            if (flDO != null)
            {
                // An area type change also swaps a Std.-configuration for the standard of the new
                // type; the handler is detached first so SetGipsConfiguration does not reenter
                // this method.
                if (e.PropertyName == "Flaechentyp")
                {
                    flDO.SetGipsFlaechentyp();

                    if (!string.IsNullOrEmpty(evdaniaEntity.Konfiguration) && evdaniaEntity.Konfiguration.StartsWith("Std.".TrimEnd()))
                    {
                        var standardConfig = evdaniaEntity.EvdaniaSystem?.GetByName<GipsAreaConfigurationDO>(projekt.ObjectConfigManager.ConfigName(evdaniaEntity));
                        if (standardConfig != null)
                        {
                            evdaniaEntity.PropertyChanged -= entity_PropertyChanged;

                            evdaniaEntity.SetGipsConfiguration(standardConfig);
                        }
                    }
                }
                // These area properties mark the area for a full redraw.
                if (e.PropertyName == "Typ"
                 || e.PropertyName == "GipsObjectExt_Handle"
                 || e.PropertyName == "Flaechentyp"
                 || e.PropertyName == "Geometry")
                {
                    evdaniaEntity.Redraw = true;
                }
            }
            GipsEinzugsflaecheDO einzugsflache = evdaniaEntity as GipsEinzugsflaecheDO;
            if (einzugsflache != null)
            {
                if (e.PropertyName == "Layer"
                  || e.PropertyName == "Haltung"
                  || e.PropertyName == "ColorIndex"
                  || e.PropertyName == "GipsObjectExt_Handle"
                  || e.PropertyName == "Geometry"
                      )
                {
                    evdaniaEntity.Redraw = true;
                }
            }
            FlurstueckDO flst = evdaniaEntity as FlurstueckDO;
            if (flst != null)
            {
                if (e.PropertyName == "Haltung"
                  || e.PropertyName == "ColorIndex"
                  || e.PropertyName == "GipsObjectExt_Handle"
                  || e.PropertyName == "Geometry"
                      )
                {
                    evdaniaEntity.Redraw = true;
                }
                if (e.PropertyName == "GipsObjectExt_Redraw" && evdaniaEntity.Redraw == false)
                {
                    return;
                }
            }
            // Coordinate and height changes of these two Isy types cause no drawing update.
            if (evdaniaEntity is IsyBauwerkDO || evdaniaEntity is IsyAnschlusspunktDO)
            {
                if (e.PropertyName == "Rechts" || e.PropertyName == "Hoch" || e.PropertyName == "Hoehe") 
               { return; }
            }

            PauschalflaecheDO evdaniaPauschalflaeche = evdaniaEntity as PauschalflaecheDO;
            if (evdaniaPauschalflaeche != null)
            {
                evdaniaPauschalflaeche.Redraw = true;
            }

            // An ignored entity with a pending redraw is taken off the list without drawing;
            // without one, a Kanalart change still swaps its configuration.
            if (this.ListIgnoredObjects.Count > 0 && this.ListIgnoredObjects.Contains(evdaniaEntity))
            {
                if (evdaniaEntity.Redraw)
                    this.ListIgnoredObjects.Remove(evdaniaEntity);
                else
                {
                    if (e.PropertyName == "Kanalart")
                    {
                        IGipsObjectConfiguration gipsConfiguration = this.projekt.ObjectConfigManager.GetStandardConfig(evdaniaEntity);
                        if (gipsConfiguration is GipsObjectConfigurationDO)
                        {
                            evdaniaEntity.SetGipsConfiguration(gipsConfiguration as GipsObjectConfigurationDO);
                        }
                    }

                }

                return;
            }

            // The handler stays detached while the entity and its dependents are redrawn and is
            // reattached on every path that goes on from here.
            evdaniaEntity.PropertyChanged -= this.aPropertyChangedEventHandler;

            bool bRedrw = evdaniaEntity.Redraw;
            var notiz = evdaniaEntity as NotizDO;
            if (notiz != null)
            {
                if (e.PropertyName == "Erledigt")
                    bRedrw = true;
            }

            if (evdaniaEntity.GipsNo != -1)
            {
                Document docCurrent2 = GetDocument();

                // While the longitudinal section is the active document, the entity is only queued
                // in ListUpdateEntities for a later UpdateEntities() call.
                if (this.projekt.LaengsSchnitt?.IsActiveDocument() == true)
                {
                    AppendToListUpdateEntities(evdaniaEntity);
                    Projekt.UpdateLaengsschnitt(evdaniaEntity.Id, e.PropertyName);
                    if (docCurrent != null)
                        MdiActiveDocument = docCurrent;
                    evdaniaEntity.PropertyChanged += aPropertyChangedEventHandler;
                    return;
                }

                if (docCurrent2 != null)
                {
                    try
                    {
                        if (docCurrent2 != MdiActiveDocument)
                        {
                            MdiActiveDocument = docCurrent2;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Message(ex.ToString() + " bei " + GipsProject.ObjektName(evdaniaEntity));
                    }

                    using (var docLock = docCurrent2.LockDocument())
                    {
                        // True means the in-place update failed or needed a rebuild, so the
                        // element is created anew.
                        bRedrw = !UpdateMapElement(evdaniaEntity, e.PropertyName);
                        if (bRedrw)
                        {
                            CreateNewMapElement(evdaniaEntity, false);
                        }
                    }
                }

                var liste = this.projekt.GetDependentObjects(evdaniaEntity, e.PropertyName);
                string pr = e.PropertyName;
                // A Sohlhoehe change always redraws the dependents fully; otherwise they are fully
                // redrawn only if this entity's element was rebuilt.
                bool s = e.PropertyName == "Sohlhoehe" ? true : bRedrw;

                if (liste != null && liste.Count > 0 && docCurrent2 != null)
                {
                    using (var docLock = docCurrent2.LockDocument())
                    {
                        foreach (EvdaniaObjektDO de in liste)
                        {
                            // Dependent areas react only to geometry changes, and then always
                            // fully.
                            if (de is FlaecheDO)
                            {
                                if (e.PropertyName == "Geometry")
                                {
                                    de.PropertyChanged -= aPropertyChangedEventHandler;
                                    de.Redraw = true;
                                    if (!UpdateMapElement(de, pr))
                                    {
                                        CreateNewMapElement(de, false);
                                    }
                                    de.PropertyChanged += aPropertyChangedEventHandler;
                                }
                            }
                            else
                            {
                                de.PropertyChanged -= aPropertyChangedEventHandler;
                                de.Redraw = s;

                                if (!UpdateMapElement(de, pr))
                                {
                                    CreateNewMapElement(de, false);
                                }
                                de.PropertyChanged += aPropertyChangedEventHandler;
                            }
                        }
                    }
                }
            }
            else if (evdaniaEntity is GipsLayerDO)
            {
                // Layer entities without a GipsNo go here: the drawing layer is created or renamed
                // from NameOld, and the drawing is regenerated.
                Document docCurrent3 = GetDocument();
                if (docCurrent3 != null)
                {
                    if (docCurrent3 != MdiActiveDocument)
                    {
                        MdiActiveDocument = docCurrent3;
                    }
                    using (var docLock = docCurrent3.LockDocument())
                    {
                        if (!string.IsNullOrWhiteSpace((evdaniaEntity as GipsLayerDO).Name))
                            Evdania.Acad.Layer.CreateIfNotExists(this.AcadDatabase, evdaniaEntity as IGipsLayer, true, (evdaniaEntity as GipsLayerDO).NameOld);
                    }
                    if (CurrentDialog.Current == null) // otherwise acad box "Regenerate layout ?" is displayed
                        docCurrent3.SendStringToExecute("_regen" + " ", false, false, true);

                    SetFocus();
                }
            }
            evdaniaEntity.PropertyChanged += aPropertyChangedEventHandler;

            if (docCurrent != null)
                MdiActiveDocument = docCurrent;

            // The longitudinal section is told about every change that gets this far.
            Projekt.UpdateLaengsschnitt(evdaniaEntity.Id, e.PropertyName);
        }

        /// <summary>
        /// Redraws every object using this configuration once it is flagged Neuzeichnen; nothing
        /// happens without a name or a database.
        /// </summary>
        public void KonfigNeuzeichnen(GipsObjectConfigurationDO config)
        {
            if (this.Condition == ECondition.NotCreated)
                return;

            if (string.IsNullOrEmpty(config.Name))
                return;
            if (config.Neuzeichnen == false)
                return;
            if (this.AcadDatabase == null)
            {
                return;
            }

            if (Drawing.MdiActiveDocument != GetDocument())
                Drawing.MdiActiveDocument = GetDocument();

            try
            {
                // A validation error is logged and shown but does not stop the redraw; only a
                // locked layer aborts it.
                config.ValidateClass();
                if (CheckKonfigLayer(config) == false)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(Resources.KonfigNeuzeichnen_LayerGesperrtKeinNeuzeichnen, config.Name), Resources.KonfigurationNeuzeichnen);
                    return;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                ShowError("Check Configuration Error", e);
            }

            try
            {
                // Objects are matched by reference to this configuration instance, not by name.
                List<IGipsObjectExt> objekteObsolete = this.projekt.Daten.GetList<IGipsObjectExt>(ent => ent.GipsObjectExt_ConfigurationObj == config);

                bool bLabelPositionChanged = config.LabelPositionChanged;
                foreach (IGipsObjectExt item in objekteObsolete) 
                {
                    EvdaniaObjektDO objektRedraw = (EvdaniaObjektDO)item;
                    // When label positions changed, each object's stored label offsets are
                    // recalculated before it is redrawn.
                    if (bLabelPositionChanged)
                    {
                        GipsFreistellungen freistellung = objektRedraw.GetFreistellungen();
                        if (freistellung != null)
                        {
                            freistellung.UpdateRelativPosition(config);
                        }
                    }

                    // Each object is redrawn, and when that succeeds its dependents as well.
                    UpdateEntity(objektRedraw, false, true);
                }
                // All three flags are reset only after every object was redrawn; after an error
                // only Neuzeichnen is reset.
                config.Neuzeichnen = false;
                config.HasChanged = false;
                config.LabelPositionChanged = false;
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                config.Neuzeichnen = false;
            }
        }

        public void AppendToListUpdateEntities(List<EvdaniaObjektDO> list)
        {
            list?.ForEach(ent => AppendToListUpdateEntities(ent));
        }

        /// <summary>
        /// Each entity is queued once, however often it is appended.
        /// </summary>
        public void AppendToListUpdateEntities(EvdaniaObjektDO ent)
        {
            if (!ListUpdateEntities.Contains(ent))
                ListUpdateEntities.Add(ent);
        }

        /// <summary>
        /// Drains the deferred queue with dependents and redraw; the queue is cleared in finally,
        /// even when the update throws.
        /// </summary>
        public void UpdateEntities()
        {
            try
            {
                if (ListUpdateEntities != null)
                {
                    if(ListUpdateEntities?.Count > 0)
                    {
                        UpdateEntities(ListUpdateEntities, true, true);
                    }
                }
            }
            catch ( Exception ex)
            {
                Logger.Log.Message("UpdateEntities");
                Logger.Log.Message(ex);
            }
            finally
            {
                ListUpdateEntities.Clear();
            }
        }

        /// <summary>
        /// UpdateEntity
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dependants"></param>
        /// <param name="redrawEntities"></param>
        public void UpdateEntity(EvdaniaObjektDO entity, bool dependants, bool redrawEntities)
        {
            // Dependents are updated only when the entity's own update returned true, i.e. a
            // document existed and no exception arose.
            if (UpdateEntity(entity, redrawEntities))
            {
                var dependantsList = this.projekt.GetDependentObjects(entity, "");
                if (dependantsList != null && dependantsList.Count > 0)
                {
                    this.UpdateEntities(dependantsList, redrawEntities);
                }
            }
        }

        /// <summary>
        /// UpdateEntity
        /// </summary>
        /// <param name="listEntity"></param>
        /// <param name="redrawEntity"></param>
        private bool UpdateEntity(EvdaniaObjektDO listEntity, bool redrawEntity)
        {
            // Wraps the single entity in a list for UpdateEntities.
            List<EvdaniaObjektDO> lst = new List<EvdaniaObjektDO>();
            lst.Add(listEntity);
            return UpdateEntities(lst, redrawEntity);
        }

        /// <summary>
        /// UpdateEntities
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="listEntities"></param>
        /// <param name="redrawEntities"></param>
        public bool UpdateEntities<T>(List<T> listEntities, bool redrawEntities) where T : EvdaniaObjektDO
        {
            // The copy is needed because List<T> cannot be passed as List<EvdaniaObjektDO>.
            List<EvdaniaObjektDO> lst = new List<EvdaniaObjektDO>(listEntities);
            return UpdateEntities(lst, redrawEntities);
        }

        /// <summary>
        /// UpdateEntities
        /// </summary>
        /// <param name="listEntities"></param>
        /// <param name="redrawEntities"></param>
        public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
        {
            return UpdateEntities(listEntities, false, redrawEntities);
        }

        /// <summary>
        /// UpdateEntities
        /// </summary>
        /// <param name="listEntities"></param>
        /// <param name="withDependencies"></param>
        /// <param name="redrawEntities"></param>
        public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool withDependencies, bool redrawEntities)
        {
            // A null or empty list counts as success, while a missing document gives false.
            bool bReturn = true;
            if (listEntities == null)
                return true;
            if (listEntities.Count == 0)
            {
                return true;
            }

            // The active document is remembered and restored at the end, including after an error.
            Document docCurrent = Drawing.MdiActiveDocument;
            Document doc = GetDocument();
            if (doc == null)
            {
                return false;
            }

            if (Drawing.MdiActiveDocument != doc)
            {
                Drawing.MdiActiveDocument = doc;
            }

            try
            {
                using (DocumentLock docLock = doc.LockDocument())
                {
                    foreach (EvdaniaObjektDO listEntity in listEntities)
                    {
                        if (listEntity != null)
                        {
                            // Deleted entities lose their element; all others are updated in place
                            // or recreated.
                            if (listEntity.IsDeleted())
                            {
                                this.entity_Deleted(listEntity);
                            }
                            else
                            {
                                listEntity.Redraw = redrawEntities;

                                if (UpdateMapElement(listEntity, "") == false)
                                {
                                    CreateNewMapElement(listEntity, false);
                                }
                            }

                            // With dependencies, every dependent is redrawn under the same redraw
                            // flag, and deleted entities are included too.
                            if (withDependencies)
                            {
                                this.projekt.GetDependentObjects(listEntity, "").ForEach(dependentEntity =>
                                {
                                    dependentEntity.Redraw = redrawEntities;
                                    if (UpdateMapElement(dependentEntity, "") == false)
                                    {
                                        CreateNewMapElement(dependentEntity, false);
                                    }
                                });
                            }
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                // Any failure under the lock is shown with the document's name and makes the
                // method return false.
                Drawing.ShowError(Resources.Fehler + " Locking " + doc.Name + ".", exc);
                bReturn = false;
            }
            if (Drawing.MdiActiveDocument != docCurrent)
            {
                Drawing.MdiActiveDocument = docCurrent;
            }
            return bReturn;
        }

        #endregion
        #region INetzUpdate Members

        /// <summary>
        /// Hauptformular
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.Form Hauptformular
        {
            get { return null; }
        }
        #endregion

        #region IGipsLaengsschnittNetzansicht

        /// <summary>
        /// NetzansichtNodes
        /// </summary>
        public HashSet<String> NetzansichtNodes
        {
            // Names of nodes that currently have a drawn element; the HashSet drops duplicate
            // names.
            get { return GetListeNetzansicht<KnotenDO>().ToHashSet<String>(); }
        }

        public void NetzansichtClearSelection()
        {
            // An empty list makes SelectElements clear the selection in the active document.
            this.SelectElements(new List<ModellObjektDO>(), true);
        }

        /// <summary>
        /// DatenbankName
        /// </summary>
        public String DatenbankName
        {
            get
            {
                return projekt.Daten.Projektbezeichnung;
            }
        }

        /// <summary>
        /// ShowLaengsschnitt
        /// </summary>
        /// <param name="id"></param>
        /// <param name="laengsschnittDefintion"></param>
        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion)
        {
            projekt.ShowLaengsschnitt(id, laengsschnittDefintion);
        }

        /// <summary>
        /// CheckIsDbAvailable
        /// </summary>
        public bool CheckIsDbAvailable()
        {
            if (this.projekt.Daten != null)
              return true;

            return false;
        }

        /// <summary>
        /// GetSelectedNetzansichtNodeName
        /// </summary>
        /// <returns></returns>
        public String GetSelectedNetzansichtNodeName()
        {
            // Returns the name of the first selected node, or "" when no selected object is a
            // node.
            string schachtName = "";
            List<ObjectId> oidList = this.GetSelectedObjectIds();
            if (CheckObjectIds(oidList))
            {
                List<string> schachtNameList = new List<string>();
                if (GipsXData.QueryObjectIds(this.AcadDatabase, oidList, xd => GipsObjekttyp.IsNode((Gips7Classes)xd.Objektklasse), true, schachtNameList, null))
                    schachtName = schachtNameList.First();
            }
            return schachtName;

        }

        public String GetSelectedNetzansichtLinkName()
        {
            string linkName = "";
            List<ObjectId>  oidList = this.GetSelectedObjectIds();
            if (CheckObjectIds(oidList))
            {
                List<string> linkNameList = new List<string>();
                if (GipsXData.QueryObjectIds(this.AcadDatabase, oidList, xd => GipsObjekttyp.IsLine((Gips7Classes)xd.Objektklasse), true, linkNameList, null))
                    linkName = linkNameList.First();
            }
            return linkName;
        }


        /// <summary>
        /// SelectLinksInNetzansicht
        /// </summary>
        /// <param name="listeLinks"></param>
        public void SelectLinksInNetzansicht(List<String> listeLinks)
        {
            // Resolves edge names to drawing ids and makes them the whole selection; unknown names
            // are skipped.
            List<ObjectId> oidList = this.GetOidListByNames<KanteDO>(listeLinks);
            if (CheckObjectIds(oidList))
                this.SelectObjectIds(oidList);
        }

        public void DeSelectLinksInNetzansicht(List<string> listeLinks)
        {
            List<ObjectId> oidList = this.GetOidListByNames<KanteDO>(listeLinks);
            if (CheckObjectIds(oidList))
                this.DeSelectObjectIds(oidList);
        }


        public void DeSelectAllLinksInNetzansicht()
        {
            // Every selected line element is taken out of the selection; nodes and other objects
            // stay selected.
            List<ObjectId> oidsSelected = this.GetSelectedObjectIds();
            if (this.CheckObjectIds(oidsSelected))
            {
                List<ObjectId> oidList = new List<ObjectId>();
                if (GipsXData.QueryObjectIds(this.AcadDatabase, oidsSelected, xd => GipsObjekttyp.IsLine((Gips7Classes)xd.Objektklasse), false, null, oidList))
                    this.DeSelectObjectIds(oidList);
            }                
        }

        /// <summary>
        /// GetNetzansichtLink
        /// </summary>
        /// <param name="linkName"></param>
        /// <returns></returns>
        public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
        {
            // While the map's drawing is active the live line element is returned; otherwise a
            // wrapper around the model edge.
            KanteDO kante = this.projekt.Daten.GetByName<KanteDO>(linkName);
            if (kante != null)
            {
                if (this.GetDocument().IsActive)
                {

                    return MapAcadElement.GetMapAcadElement<MapLine>(kante, this);
                }
                
                return new NetzansichtLSLink(kante);
            }
            return null;
        }

        public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
        {
            KnotenDO knoten = this.projekt.Daten.GetByName<KnotenDO>(nodeName);
            if (knoten != null)
            {
                if (this.GetDocument().IsActive)
                {

                    return MapAcadElement.GetMapAcadElement<MapPoint>(knoten, this);
                }
                
                return new NetzansichtLSNode(knoten);
            }
            return null;
        }
        /// <summary>
        /// GetAllOtherLinksOfNode
        /// </summary>
        /// <param name="node"></param>
        /// <param name="linkKnown"></param>
        /// <returns></returns>
        public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown)
        {
            // Without a node all drawn edge names are returned; otherwise the node's links except
            // the known one, e.g. links H1, H2, H3 with H2 known give H1 and H3.
            List<string> otherLinks = null;
            if (node != null)
            {
                otherLinks = new List<string>();
                string knownLinkName = "";
                if (linkKnown != null)
                {
                    knownLinkName = linkKnown.Name;
                }
                foreach (IEvdaniaNetzansichtLSLink kante in node.ListIthwLinks)
                {
                    String name = kante.Name;
                    if (knownLinkName != name)
                    {
                        otherLinks.Add(name);
                    }
                }
            } 
            else
            {
                otherLinks = this.GetListeNetzansicht<KanteDO>();
            }
            return otherLinks;
        }

        /// <summary>
        /// PromptUserForSchachtDOSelection
        /// </summary>
        /// <returns></returns>
        public List<KnotenDO> PromptUserForSchachtDOSelection()
        {
            // Keeps prompting until the helper returns no node, so the loop ends when the user
            // stops picking.
            List<KnotenDO> knotenNames = new List<KnotenDO>();
            KnotenDO knotenDO = null;
            bool isExitConditionNotMet = true;
            while (isExitConditionNotMet || knotenDO != null)
            {
                isExitConditionNotMet = false;
                knotenDO = this.SelectionHelper.GetKnotenByUser("");
                KnotenDO selKnoten = knotenDO as KnotenDO;
                if (selKnoten != null)
                {
                    knotenNames.Add(selKnoten);
                }
            }

            // Repeated picks collapse, e.g. S1, S2, S1 give S1 and S2.
            return knotenNames.Distinct().ToList();
        }

        /// <summary>
        /// SaveProjEinstPathInDB
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="projEinstellgLaengsschnitt"></param>
        /// <returns></returns>
        public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt)
        {
            return false;
        }

        /// <summary>
        /// DeleteProjEinstPathInDB
        /// </summary>
        /// <param name="relDateipfad"></param>
        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
        }

        /// <summary>
        /// GetIsRelDateipfadLaengsschnittdateiValid
        /// </summary>
        /// <returns></returns>
        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            return null;
        }

        public void ZoomToKanten(List<string> selectedEdges)
        {
            // An empty or null list does nothing; otherwise the edges are selected and the zoom
            // command is queued.
            if (selectedEdges != null && selectedEdges.Count > 0)
            {
                this.SelectLinksInNetzansicht(selectedEdges);
                Document doc = this.GetDocument();
                if (doc != null)
                {
                    try
                    {
                        doc.SendStringToExecute("gips_ZoomSelected ", false, false, true);
                        SetFocus();
                    }
                    catch (System.Exception exc)
                    {
                        ShowError(null, exc);
                    }
                }
            }
        }
        #endregion

        #region SymbolNames

        /// <summary>
        /// callback_SymbolNamesModified
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        void callback_SymbolNamesModified(object o, SymbolNamesChangedEventArgs e)
        {
            // A changed symbol table reloads the matching static name list.
            UpdateSymbolNames(e.ObjectID);
        }

        /// <summary>
        /// UpdateSymbolNames
        /// </summary>
        /// <param name="oid"></param>
        void UpdateSymbolNames(ObjectId oid)
        {
            // Only the block, text style and line type tables have lists; any other id is ignored.
            if (oid == AcadDatabase.BlockTableId)
            {
                GipsPointConfigurationDO.listBlocknames = NamesManager.GetNamesList(AcadDatabase.BlockTableId);
            }
            else if (oid == AcadDatabase.TextStyleTableId)
            {
                GipsLabelConfigurationDO.listTextStyle = NamesManager.GetNamesList(AcadDatabase.TextStyleTableId);
            }
            else if (oid == AcadDatabase.LinetypeTableId)
            {
                GipsLayerDO.listLineType = NamesManager.GetNamesList(AcadDatabase.LinetypeTableId);
            }
        }

        /// <summary>
        /// Connects/Disconnects the NamesManager to the current Database
        /// </summary>
        /// <param name="connect"></param>
        private void ConnectSymbolNamesManager(bool connect)
        {
            // NamesManager is static, so connecting points every name lookup in the process at
            // this map's database.
            if (connect)
                NamesManager.AcadDatabase = AcadDatabase;
            else
                NamesManager.AcadDatabase = null;
        }

        #endregion

        #region Hilfsfunktionen

        /// <summary>
        /// GetOidByName
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        private ObjectId GetOidByName<T>(String name) where T : EvdaniaObjektDO
        {
            // An unknown name gives ObjectId.Null, and callers skip it.
            ObjectId oid = ObjectId.Null;
            T element = this.projekt.Daten.GetByName<T>(name);
            if (element != null)
            {
                oid = ObjectIdFromHandle(AcadDatabase, element.Handle);
            }
            return oid;
        }

        /// <summary>
        /// GetListeNetzansicht
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private List<String> GetListeNetzansicht<T>() where T : EvdaniaObjektDO
        {
            // Only objects with a handle are listed, i.e. those drawn in the map.
            List<T> lstObjekte = this.projekt.Daten.GetList<T>(obj => obj.Handle.HasValue);
            List<String> lstObjektNames = new List<string>();
            foreach (T item in lstObjekte)
            {
                lstObjektNames.Add(item.Name);
            }
            return lstObjektNames;
        }

        /// <summary>
        /// GetOidListByNames
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="listNames"></param>
        /// <returns></returns>
        private List<ObjectId> GetOidListByNames<T>(List<String> listNames) where T : EvdaniaObjektDO
        {
            // Names that are unknown or have no resolvable element are dropped without notice.
            List<ObjectId> lstOids = new List<ObjectId>();
            foreach (string name in listNames)
            {
                ObjectId oid = GetOidByName<T>(name);
                if (oid != ObjectId.Null)
                {
                    lstOids.Add(oid);
                }
            }
            return lstOids;
        }
        #endregion

        #region IEthDokumentdienst Members

        /// <summary>
        /// GetOIdsForTypeObjects
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public ObjectIdCollection GetOIdsForTypeObjects<T>() where T : EvdaniaObjektDO
        {
            ObjectIdCollection oids = new ObjectIdCollection();
            // Handles are resolved in the active document's database, so the result fits this map
            // only while its drawing is active.
            Database fDb = Drawing.MdiActiveDocument.Database;

            foreach (EvdaniaObjektDO objInfo in projekt.Daten.GetLinkedList<T>())
            {
                oids.Add(ObjectIdFromHandle(fDb, objInfo.Handle));
            }

            return oids;
        }
        #endregion

        #region Close

        /// <summary>
        /// docManager_DocumentToBeDestroyed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void docManager_DocumentToBeDestroyed(object sender,
          DocumentCollectionEventArgs e)
        {
            // When this map's drawing closes, property changes stop, and unless the close came
            // from this code's own command the whole project is closed.
            base.docManager_DocumentToBeDestroyed(sender, e);
            if (e.Document == GetDocument())
            {
                isQuitting = true;
                if (CloseByGipsCommand == false)
                {
                    GipsManager.Manager.CloseProject(false, true, false);
                }
            }
        }

        #endregion Close

        #region Layer Handling

        /// <summary>
        /// CheckKonfigLayer
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        private bool CheckKonfigLayer(GipsObjectConfigurationDO config)
        {
            bool bChecked = true;
            GipsLayerDO layer = config.LayerRef;
            if (layer != null)
            {
                bChecked = CheckKonfigLayer(layer);
            }
            // A locked layer on the line profile clears the result, and a later label layer
            // check can only clear it again.
            GipsLayerDO layerProfil = (config as GipsLineConfigurationDO)?.LayerProfilRef;
            if (layerProfil != null)
            {
                bChecked = bChecked && CheckKonfigLayer(layerProfil);
            }
            foreach (IGipsLabelConfiguration item in config.ListLabelConfiguration)
            {
                var ifLabel = item as GipsLabelConfigurationDO;
                if (ifLabel != null)
                {
                    layer = ifLabel.LayerRef;
                    if (layer != null)
                    {
                        // Once bChecked is false, && skips the remaining layer checks, so those
                        // layers show no message and are not updated in the drawing.
                        bChecked = bChecked && CheckKonfigLayer(layer);
                    }
                }
            }
            return bChecked;
        }

        /// <summary>
        /// CheckKonfigLayer
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        private bool CheckKonfigLayer(GipsLayerDO layer)
        {
            // A locked layer fails the check, with a message if it has a name; an unlocked one is
            // synced into the drawing.
            bool bChecked = true;
            if (layer.Locked == true)
            {
                if (!string.IsNullOrEmpty(layer.Name))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(Resources.CheckKonfigLayer_LayerGesperrt, layer.Name), Resources.KonfigurationNeuzeichnen);
                }
                bChecked = false;
            }
            else if (AcadDatabase != null)
            {
                UpdateLayer(layer);
            }
            return bChecked;
        }

        /// <summary>
        /// CreateLayer
        /// </summary>
        /// <param name="layer"></param>
        public void CreateLayer(IGipsLayer layer)
        {
            // Creates the drawing layer when missing, passing false where UpdateLayer passes true
            // and the old name.
            Document doc = GetDocument();
            if (doc != null)
            {
                using (DocumentLock docLock = doc.LockDocument())
                {
                    Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, false);
                }
            }
        }

        /// <summary>
        /// UpdateLayer
        /// </summary>
        /// <param name="layer"></param>
        public void UpdateLayer(GipsLayerDO layer)
        {
            try
            {
                Document doc = GetDocument();
                if (doc != null)
                {
                    using (DocumentLock docLock = doc.LockDocument())
                    {
                        // The layer's previous name is passed along with the update.
                        Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, true, layer.NameOld);
                    }
                }
            }
            catch (System.Exception exc)
            {
                Drawing.ShowError("Error in UpdateLayer", exc);
            }
        }

        #endregion

        #region ConInfo

        /// <summary>
        /// ObjektInfo
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="objektklasse"></param>
        /// <param name="name"></param>
        /// <param name="dbId"></param>
        /// <returns></returns>
        public bool ObjektInfo(ObjectId eId, out Gips7Classes? objektklasse, out String name, out int? dbId)
        {
            // The out values start as null and are filled from the element; the result is true
            // only when its GipsNo maps to a class.
            objektklasse = null;
            name = null;
            dbId = null;

            Document doc = GetDocument();
            if (doc != null)
            {
                using (DocumentLock docLock = doc.LockDocument())
                {
                    MapAcadElement element = MapAcadElement.GetMapAcadElement(eId, this);
                    if (element != null)
                    {
                        objektklasse = element.GipsNo.ToGips7Classes();
                        dbId = element.Id;
                        name = element.Name;
                    }
                }
            }

            return objektklasse != null;
        }

        #endregion

        #region Selection from Schadennetz

        /// <summary>
        /// ShowEntityXData
        /// </summary>
        public void ShowEntityXData()
        {
            short objektklasse;
            String name;
            Entity entity;
            int id;
            GetObjectByUser(out objektklasse, out name, out id, out entity, "", "");
            if (entity != null)
            {
                GipsXData xd = new GipsXData();
                // Only text objects have their text XData printed to the command line; other picks
                // produce no output.
                if (entity is DBText)
                {
                    TextZusatz str;
                    xd.ReadTextXD(entity, out str);
                    GetDocument().Editor.WriteMessage("\n" + ((Gips7Classes)objektklasse).ToString() + " " + name + ":");
                    GetDocument().Editor.WriteMessage("\n" + str.ToString());
                }
            }
        }

        /// <summary>
        /// FindObjectByHandle
        /// </summary>
        public void FindObjectByHandle()
        {
            Document doc = global::Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            using (DocumentLock docLock = doc.LockDocument())
            {
                PromptStringOptions pso = new PromptStringOptions("Bitte Handle in Hex eingeben:");
                PromptResult pr = doc.Editor.GetString(pso);
                if (pr.Status == PromptStatus.OK)
                {
                    // The typed hex handle is resolved in the active document's database;
                    // DoZoomToObj then resolves it again against this map's database.
                    ObjectId oid = Drawing.ObjectIdFromHandle(doc.Database, pr.StringResult);
                    this.DoZoomToObj(oid.Handle.Value);
                }
            }
        }
        #endregion
    }
}
