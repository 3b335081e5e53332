/*
 * Ties the data objects of an Evdania project to an AutoCAD drawing: it opens the drawing that
 * belongs to the model database, or builds the drawing from the data, and keeps drawn elements in
 * line with changed objects. Open reuses an already loaded database, opens an existing drawing and
 * compares it with the data, or falls back to Create. Create runs Prepare and then either redraws
 * through Comparison or draws every object in a fixed order before saving and zooming. Shared
 * state such as AcadDatabase, Condition and Kennung is set along these paths. A change of the map
 * scale recomputes the positions of all Freistellungen and queues a full redraw.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using HEManagerInterface;
using Evdania.Gips.Properties;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Gips;
using Evdania.Gips.Core.Interface;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

#endregion

namespace Evdania.Gips
{
    /// <summary>
    /// Es wird zwischen den folgenden überfuehrungsarten unterschieden:
    /// -> EvdaniaObjektDO nach AcadObjekt
    /// -> VertexDO nach AcadObjekt
    /// </summary>
    public partial class GipsMap : Drawing, IInterfaceTabelle, IFilterTabelle, INetzansichtSelektion, INetzelementAuswahlNachFarbeIndexColor,
        INetzelementAuswahlNachFarbe0, Evdania.Gui.Forms.INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht, INetzUpdate
    {
        Selection selectionHelper;

        bool UseDragSelectedObjectMitGummiband;
        IEnumerable<IBusinessEntity> enSelectInNetzansicht;
        int? selectedNodeId;
        int? selectedLinkId;
        int? selectedIsyLinkId;
        int? selectedIsyNodeId;
        int? selectedElementId;

        /// <summary>
        /// The handler delegates are built once in the constructor and kept here, so subscribing
        /// and unsubscribing work with the same instances.
        /// </summary>
        EvdaniaSystem.EntityListChangedEventHandler entityAddedEventHandler;
        EvdaniaSystem.EntityListChangedEventHandler entityDeletedEventHandler;
        EvdaniaSystem.DeleteEventHandler entitiesDeletedEventHandler;
        EvdaniaSystem.ImportStartetEventHandler importStartetEventHandler;
        EvdaniaSystem.ImportBeendetEventHandler importBeendetEventHandler;
        System.ComponentModel.PropertyChangedEventHandler propertyChangedEventHandler;

        KnotenDO knotenRename;

        public System.Windows.Forms.Form CurrentForm
        {
            // The cast yields null when the current dialog is not a Windows Forms form. The setter
            // stores any form, or null, as the current dialog.
            get { return Evdania.Gui.Controls.CurrentDialog.Current as System.Windows.Forms.Form; }
            set { Evdania.Gui.Controls.CurrentDialog.Current = value; }
        }

        public Extents3d GetExtents()
        {
            return new Extents3d(AcadDatabase.Extmin, AcadDatabase.Extmax);
        }

        public GipsKennung Kennung { get; private set; }

        public GipsColoringPartsDO ColoringPartsDoStandard { get; set; }
        
        GipsMassstab _gipsMassstab;

        public GipsMassstab GipsMassstab
        {
            get
            {
                // The scale object is created on first access, and its PropertyChanged handler is
                // attached only at that moment, so it is never attached twice.
                if (_gipsMassstab == null)
                {
                    _gipsMassstab = new GipsMassstab(projekt.Daten);
                    _gipsMassstab.PropertyChanged += GipsMassstab_PropertyChanged;
                }

                return _gipsMassstab;
            }
        }

        private void GipsMassstab_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Nothing happens unless the scale has really changed, so property notifications that
            // leave the scale the same trigger no recalculation or redraw.
            if (GipsMassstab.HasChanged())
            {
                //relative position eines Freistellungsobjektes = relative position Blockobjekt+ vekrtor (neue betreffendes Blockreferenzposition - alte Blockreferenzposition)

                GipsFreistellungen.Massstab = GipsMassstab.GetActiveMassstabDo();
                // The new and old scale are set on the type before the loop, so each Freistellung
                // update below sees both values.
                GipsFreistellungen.MassstabOld = GipsMassstab.MassstabOld;
                //relative position blkref
                foreach (KeyValuePair<int, GipsFreistellungen> fst in Projekt.Daten.FreistellungsManager.AlleFreistellungen)
                {
                    GipsFreistellungen freiDo = fst.Value;
                    if (freiDo != null)
                    {
                        // The dictionary key is the entity id. Entries whose entity is missing or
                        // does not implement IGipsObjectExt are skipped.
                        IGipsObjectExt ext = ((EvdaniaSystem)Projekt.Daten).GetById(fst.Key) as IGipsObjectExt;
                        if (ext != null)
                            freiDo.UpdateRelativPositionMassstabChanged(ext.GipsObjectExt_ConfigurationObj);
                    }
                }

                Document doc = GetDocument();
                if (doc != null)
                    doc.SendStringToExecute("gips_redrawall ", true, false, false);
                    
                
            }
        }

        public Selection SelectionHelper
        {
            get
            {
                if (selectionHelper == null)
                    selectionHelper = new Selection(this);
                return selectionHelper;
            }
        }

        public String Title { get; set; }

        public MapPointConfig StandardConfigurationMapPoint
        {
            get
            {
                if (standardConfigurationMapPoint == null)
                {
                    standardConfigurationMapPoint = new MapPointConfig();
                    // Created lazily with the "GIPS_NODE" standard settings; later calls return
                    // the same instance. The line configuration below works the same way with
                    // "GIPS_LINK".
                    standardConfigurationMapPoint.SetStandard("GIPS_NODE");
                }
                return standardConfigurationMapPoint;
            }
        }

        MapPointConfig standardConfigurationMapPoint;

        public MapLineConfig StandardConfigurationMapLine
        {
            get
            {
                if (standardConfigurationMapLine == null)
                {
                    standardConfigurationMapLine = new MapLineConfig();
                    standardConfigurationMapLine.SetStandard("GIPS_LINK");
                }
                return standardConfigurationMapLine;
            }
        }

        MapLineConfig standardConfigurationMapLine;

        public GipsMapPreviewDelay PreviewDelay { get; private set; }

        SelectionSaver _selectionSaver;

        bool bReadElmentColors = true;
        Dictionary<int, Color> dictFarbenKanten = new Dictionary<int, Color>();
        Dictionary<int, Color> dictFarbenKnoten = new Dictionary<int, Color>();
        Dictionary<int, Color> dictFarbenFlaechen = new Dictionary<int, Color>();

        public List<EvdaniaObjektDO> ListIgnoredObjects = new List<EvdaniaObjektDO>();

        /// <summary>
        /// The property has no setter, so the list instance never changes; only its contents do.
        /// </summary>
        public List<EvdaniaObjektDO> ListUpdateEntities { get; } = new List<EvdaniaObjektDO>();

        /// <summary>
		/// Konstructor
		/// </summary>
		/// <param name="projekt">Der Projektcontainer zum überfuehren der Daten</param>
		public GipsMap(GipsProject projekt)
            : base(projekt)
        {
            this.entityAddedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(this.entity_Added);
            this.entityDeletedEventHandler = new EvdaniaSystem.EntityListChangedEventHandler(this.entity_Deleted);
            this.entitiesDeletedEventHandler = new EvdaniaSystem.DeleteEventHandler(this.entities_Deleted);
            this.importBeendetEventHandler = new EvdaniaSystem.ImportBeendetEventHandler(this.ImportBeendetEventHandler);
            this.importStartetEventHandler = new EvdaniaSystem.ImportStartetEventHandler(this.ImportStartetEventHandler);
            this.propertyChangedEventHandler = new System.ComponentModel.PropertyChangedEventHandler(this.entity_PropertyChanged);
        }

        ~GipsMap()
        {
            
        }

        /// <summary>
        /// Returns the actual dwg name created from model name.
        /// </summary>
        public string DwgName
        {
            get
            {
                try
                {
                    const string strDwg = ".dwg";
                    FileInfo fi = new FileInfo(((EvdaniaSystem)Projekt.Daten).ModelDatabaseName);
                    // The extension check ignores case. For example, "netz.IDBM" loses its last 5
                    // characters and becomes "netz.dwg". Any other extension gives "".
                    if (fi.Extension.ToLower().Equals(".idbm"))
                    {
                        return ((EvdaniaSystem)Projekt.Daten).ModelDatabaseName.Substring(0, ((EvdaniaSystem)Projekt.Daten).ModelDatabaseName.Length - ".idbm".Length) + strDwg;
                    }
                    if (fi.Extension.ToLower().Equals(".idbf"))
                    {
                        return ((EvdaniaSystem)Projekt.Daten).ModelDatabaseName.Substring(0, ((EvdaniaSystem)Projekt.Daten).ModelDatabaseName.Length - ".idbf".Length) + strDwg;
                    }
                }
                catch (Exception ex)
                {
                    // Errors, for example from an invalid path in FileInfo, are shown to the user,
                    // and the property then returns "".
                    MessageBox.Show("GipsMap.DwgName-Exception:" + ex.Message);
                }
                return "";
            }
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Vergleich Datenbank mit Zeichnung
        /// </summary>
        public override void Comparison()
        {
            Comparison vergleich = new Comparison(this);
            vergleich.Abgleich();
        }

        public bool Neuzeichnen()
        {
            Comparison vergleich = new Comparison(this);
            return vergleich.Neuzeichnen();
        }

        public void CreateNewMapElement(EvdaniaObjektDO objekt, Stopwatch stopper, int idx)
        {
            // The stopwatch is started before the element is drawn and reset afterwards, so it
            // times only one element and never accumulates across calls.
            stopper.Start();

            CreateNewMapElement(objekt, true);

            stopper.Stop();
            stopper.Reset();
        }

        private void Update(EvdaniaObjektDO ent)
        {
            try
            {
                // Only objects that are marked for redraw, have no drawing handle yet, or are new
                // or changed in the model database are touched. All other objects are left as
                // drawn.
                if (ent.Redraw || ent.Handle == null || ent.StateModelDB == BaseEntity.ERecordState.eChanged
                    || ent.StateModelDB == BaseEntity.ERecordState.Created)
                {
                    ObjectId oid = Drawing.ObjectIdFromHandle(AcadDatabase, ent.Handle);
                    // A live object behind the handle is updated in place. If the update reports
                    // failure, a new element is drawn instead.
                    if (!oid.IsNull && oid.IsValid && !oid.IsErased)
                    {
                        if (!UpdateMapElement(ent, nameof(RohrDO.Kanalart)))
                        {
                            CreateNewMapElement(ent, false);
                        }
                    }
                    else
                    {
                        // When the handle gives no usable object (null, invalid or erased), the
                        // element is drawn anew.
                        CreateNewMapElement(ent, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the object's name and does not propagate,
                // so one faulty object does not stop the caller.
                Evdania.IO.Logger.Log.Message(ex);
                Evdania.IO.Logger.Log.Message("bei Objekt: " + GipsProject.ObjektName(ent));
            }
        }

        /// <summary>
        /// Öffnet eine bestehende Karte
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {

            // A map whose database is already loaded is not opened a second time.
            if (AcadDatabase != null)
            {
                return true;
            }

            // DwgName returns "" for an unknown extension. In that case no file is found and the
            // drawing is created from scratch.
            if (new FileInfo(this.DwgName).Exists)
            {
                try
                {
                    var doc = Open(this.DwgName, false);
                    AcadDatabase = doc.Database;

                    {
                        // The document lock is held while GipsKennung is built on the database.
                        using (doc.LockDocument())
                        {
                            Kennung = new GipsKennung(AcadDatabase, Projekt.Daten);
                        }
                    }

                    this.SetTitle();
                    doc.Editor.WriteMessage("\n" + Evdania.Gips.Properties.Resources.ZeichnungGeoeffnet);

                    this.WatchDocument();

                    // The condition is set to CreatedNotCompared before Comparison runs, so the
                    // comparison treats the opened drawing as not yet matched against the data.
                    this.Condition = Drawing.ECondition.CreatedNotCompared;
                    this.Comparison();

                    this.ConnectSymbolNamesManager(true);
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    // After a failure the condition is NotOk. Open still returns true on every
                    // path that does not throw.
                    this.Condition = Drawing.ECondition.NotOk;
                }
            }
            else
            {
                this.Create();
                this.ConnectSymbolNamesManager(true);
            }

            return true;

        }

        /// <summary>
        /// Erstellt die Kartendarstellung neu
        /// </summary>
        public override void Create()
        {
            // Prepare sets Condition. NotOk stops with an exception, and CreatedNotCompared means
            // only a redraw through Comparison is needed, so the full build below is skipped.
            this.Prepare();

            if (this.Condition == Drawing.ECondition.NotOk)
            {
                throw new Exception("Prepare failed.");
            }

            if (this.Condition == Drawing.ECondition.CreatedNotCompared)
            {
                Neuzeichnen();
                return;

            }
            Document doc = GetDocument();
            // The whole build runs under one document lock. Comparison.Init reloads its dictionary
            // before any element is drawn.
            using (doc.LockDocument())
            {
                Kennung = new GipsKennung(AcadDatabase, Projekt.Daten);
                Comparison vergleich = new Comparison(this);

                vergleich.Init(); // reloads dictionary

                Stopwatch stopper = new Stopwatch();

                Stopwatch stpCreate = new Stopwatch();
                stpCreate.Start();
                int counter = 1;
                Projekt.EinzugsflaechenManager.CheckLayer();
                foreach (var item in ((EvdaniaSystem)Projekt.Daten).EntityList)
                {
                    EvdaniaObjektDO ent = item.Value as EvdaniaObjektDO;

                    if (ent != null)
                    {
                        // Only objects that implement IGipsObjectExt can be drawn. Areas,
                        // catchment areas and single dischargers are held back so that they are
                        // drawn after the geometry split.
                        if (!(ent is IGipsObjectExt))
                        {
                            continue;
                        }

                        if (ent is FlaecheDO || ent is GipsEinzugsflaecheDO || ent is EinzeleinleiterDO)
                        {
                            continue;
                        }

                        CreateNewMapElement(ent, stopper, counter++);
                    }
                }

                //PathAreas from geometry from Einzeleinleiter
                vergleich.CheckFlaechenGeometrieAndSplit();

                //Flaechen
                var lstFlaechen = ((EvdaniaSystem)Projekt.Daten).GetList<FlaecheDO>();

                // Flaechen are drawn after CheckFlaechenGeometrieAndSplit, followed by catchment
                // areas, Flurstuecke and finally single dischargers. The shared counter numbers
                // the elements across all groups.
                foreach (var elm in lstFlaechen)
                {
                    CreateNewMapElement(elm, stopper, counter++);
                }

                //Einzugsflächen
                var en = ((EvdaniaSystem)Projekt.Daten).GetList<GipsEinzugsflaecheDO>();
                foreach (var elm in en)
                {
                    CreateNewMapElement(elm, stopper, counter++);
                }

                var lstFlalist = ((EvdaniaSystem)Projekt.Daten).GetList(nameof(FlurstueckDO), true);

                //Flurstücke
                foreach (FlurstueckDO fld in lstFlalist)
                {
                    CreateNewMapElement(fld, stopper, counter++);
                }

                //Einzeleinleiter
                var lstEEL = ((EvdaniaSystem)Projekt.Daten).GetList<EinzeleinleiterDO>();
                foreach (var elm in lstEEL)
                {
                    CreateNewMapElement(elm, stopper, counter++);
                }

                stpCreate.Stop();

                ((EvdaniaSystem)Projekt.Daten).ModelDatabase.HasChanged = true;

                // DataObjekt Kollektion ist frei zugänglich. 
                // Auf deren Änderung braucht der ObjectConfigManager nicht zu reagieren.
                // Daher führt die Applikation die für die Neuerstellung der Konfigurationskollektion nach einer 
                // umfangreicheren Netzänderung explizit aus.

                Projekt.ObjectConfigManager.SetAktualisiertFlag();

                // CloseByGipsCommand stays true while the save and zoom commands are queued, and
                // is reset once the map is marked as compared.
                CloseByGipsCommand = true;
            }

            // The new document becomes the active one before the commands are sent, so they run in
            // this drawing.
            this.isQuitting = false;
            Drawing.MdiActiveDocument = doc;
            try
            {
                // Both commands are only queued and run later. Errors while queuing them, or while
                // writing the message, are ignored and do not stop the steps below.
                doc.SendStringToExecute("_qsave ", false, true, true);
                doc.SendStringToExecute("_zoom _e ", false, true, true);
                doc.Editor.WriteMessage("\n" + Evdania.Gips.Properties.Resources.ZeichnungNeuGeneriert);
            }
            catch (Exception)
            {
                /*ignoriert*/
            }
            AcadDatabase = doc.Database;

            this.SetTitle();
            // Only after the database, title and condition are set are the database event handlers
            // attached and the symbol name manager connected.
            this.Condition = Drawing.ECondition.CreatedCompared;
            this.CloseByGipsCommand = false;
            AddDbEventHandler(true);
            this.ConnectSymbolNamesManager(true);


        }
    }
}
