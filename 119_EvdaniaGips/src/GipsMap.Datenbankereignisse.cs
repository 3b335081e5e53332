/*
 * Keeps the AutoCAD drawing of this map in step with the project data store. It attaches handlers
 * to the store's add, delete, bulk-delete and import events, and reacts to property changes of
 * data objects by creating, updating or erasing their drawing elements and layers. While an import
 * runs, only the adding and deleting handlers are detached; they are reattached when the import
 * ends. The property-change path filters out many property names, then updates or recreates the
 * element under a document lock, passes the change on to dependent objects and refreshes the
 * longitudinal section. Around its own writes it detaches the map's property handler from an
 * object and reattaches it afterwards, and it switches the active document to this map's document
 * and restores the previous one later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using global::Gips.Interface;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.EditWerkzeuge;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;

using global::ISYBau;

using Evdania.Acad;
using Evdania.Acad.Enums;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.LaengsschnittForm;
using SubzuDataBase;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Gui.Wpf.UserControls.BrowserControl;
using Evdania.HE_Editor.Core;
using Evdania.IO;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Base = Autodesk.AutoCAD.Runtime;
using Exception = System.Exception;
using Form = System.Windows.Forms.Form;
using Gui = Autodesk.AutoCAD.EditorInput.Editor;

using Evdania.Gips.Netze;
using Evdania.Gips.Netze.Eventhandler;

namespace Evdania.Gips
{
    public partial class GipsMap : global::Evdania.Gips.Drawing,
        IInterfaceTabelle, INetzansichtSelektion, INetzelementAuswahlNachFarbeIndexColor,
        INetzelementAuswahlNachFarbe0, INetzansichtEinfaerben,
        IEvdaniaLaengsschnittNetzansicht, INetzUpdate, IFilterTabelle
    {
        /// <summary>
        /// Finds every entity whose extended data carries the GIPS7 entity application name;
        /// SelectAll with a filter searches the whole drawing, not just the view. When nothing
        /// matches, the result's Status is not OK, so callers should check it before reading Value.
        /// </summary>
        public static PromptSelectionResult SelectAllEntities(Document doc)
        {
            var filter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_ENTITY) });
            return doc.Editor.SelectAll(filter);
        }

        /// <summary>
        /// The "&lt;or" and "or&gt;" operators bracket the two application names, so an entity
        /// matches if its extended data carries either the text name or the additional-element
        /// name; without them both conditions would have to hold.
        /// </summary>
        public static PromptSelectionResult SelectAlleZusaetze(Document doc)
        {
            var filter = new SelectionFilter(new TypedValue[]
                {
                    new TypedValue((int)DxfCode.Operator, "<or"),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_TEXT),
                    new TypedValue((int)DxfCode.ExtendedDataRegAppName, GipsXData.GIPS7_REGAPP_ZUSATZ),
                    new TypedValue((int)DxfCode.Operator, "or>")
                });

            return doc.Editor.SelectAll(filter);
        }

        /// <summary>
        /// Exposes the stored property-change delegate so the handlers below can detach and
        /// reattach the same instance around their own writes.
        /// </summary>
        public PropertyChangedEventHandler aPropertyChangedEventHandler
        {
            get
            {
                return this.propertyChangedEventHandler;
            }
        }

        /// <summary>
        /// Passing true attaches all five data-store handlers and false detaches them; nothing
        /// happens while Projekt.Daten is null. Delegate subscription is not deduplicated, so two
        /// calls with true add each handler twice and one later false call removes only one copy;
        /// calls should come in pairs.
        /// </summary>
        public void AddDbEventHandler(bool add)
        {
            if (Projekt.Daten != null)
            {
                if (add)
                {
                    Projekt.Daten.AddingEntity += this.entityAddedEventHandler;
                    Projekt.Daten.DeletingEntity += this.entityDeletedEventHandler;
                    Projekt.Daten.EntitiesDeleted += this.entitiesDeletedEventHandler;
                    Projekt.Daten.ImportStartet += this.importStartetEventHandler;
                    Projekt.Daten.ImportBeendet += this.importBeendetEventHandler;
                }
                else
                {
                    Projekt.Daten.AddingEntity -= this.entityAddedEventHandler;
                    Projekt.Daten.DeletingEntity -= this.entityDeletedEventHandler;
                    Projekt.Daten.EntitiesDeleted -= this.entitiesDeletedEventHandler;
                    Projekt.Daten.ImportStartet -= this.importStartetEventHandler;
                    Projekt.Daten.ImportBeendet -= this.importBeendetEventHandler;
                }
            }
        }

        /// <summary>
        /// Detaches only the adding and deleting handlers. The bulk-delete and import handlers stay
        /// attached, so the end of the import is still reported. ImportBeendetEventHandler
        /// reattaches the same two handlers.
        /// </summary>
        public void ImportStartetEventHandler(object sender)
        {
            if (Projekt.Daten != null)
            {
                Projekt.Daten.AddingEntity -= this.entityAddedEventHandler;
                Projekt.Daten.DeletingEntity -= this.entityDeletedEventHandler;
            }
        }

        /// <summary>
        /// Reattaches the adding and deleting handlers that ImportStartetEventHandler removed. If
        /// this runs without a matching start, each handler ends up subscribed twice.
        /// </summary>
        public void ImportBeendetEventHandler(object sender, bool keepView = false)
        {
            if (Projekt.Daten != null)
            {
                Projekt.Daten.AddingEntity += this.entityAddedEventHandler;
                Projekt.Daten.DeletingEntity += this.entityDeletedEventHandler;
            }
        }

        /// <summary>
        /// Runs when an object's changes are accepted. A layer object goes through the
        /// property-change path with an empty property name, so none of the name-specific filters
        /// there match. For extended map objects, a flat-rate area first loses its LastHandle. Then
        /// the object is passed to UpdateEntities as a one-item list, but only if its model state
        /// is Created or Modified.
        /// </summary>
        internal void Entity_Accepted(object sender, EventArgs e)
        {
            if (sender is GipsLayerDO)
            {
                this.entity_PropertyChanged(sender, new PropertyChangedEventArgs(""));
            }

            if (sender is IGipsObjectExt)
            {
                if (sender is PauschalflaecheDO pf)
                    pf.LastHandle = null;

                if (sender is EvdaniaObjektDO ent)
                {
                    if (ent.StateModelDB == BaseEntity.ERecordState.Created || ent.StateModelDB == BaseEntity.ERecordState.Modified)
                    {
                        this.UpdateEntities(new List<EvdaniaObjektDO> { ent }, true, true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when changes to an object are undone. The map's property handler is detached first,
        /// so the writes below do not re-enter it. For a flat-rate area, LastHandle is moved into
        /// GipsObjectExt_LastHandle and then cleared. Layer and state handling follow
        /// Entity_Accepted, but a single object goes to UpdateEntity.
        /// </summary>
        internal void Entity_Undone(object sender, EventArgs e)
        {
            if (sender is EvdaniaObjektDO ent)
            {
                ent.PropertyChanged -= this.aPropertyChangedEventHandler;
                if (ent is PauschalflaecheDO pf)
                {
                    pf.GipsObjectExt_LastHandle = pf.LastHandle;
                    pf.LastHandle = null;
                }

                if (sender is GipsLayerDO gipsLayer)
                {
                    this.entity_PropertyChanged(gipsLayer, new PropertyChangedEventArgs(""));
                }

                if (sender is IGipsObjectExt)
                {
                    if (ent.StateModelDB == BaseEntity.ERecordState.Created || ent.StateModelDB == BaseEntity.ERecordState.Modified)
                    {
                        this.UpdateEntity(ent);
                    }
                }
            }
        }

        /// <summary>
        /// Event-signature wrapper; the sender is dropped and only the id is used.
        /// </summary>
        protected void entity_Added(object sender, int id)
        {
            this.entity_Added(id);
        }

        /// <summary>
        /// Looks up the new object by id. The ignore-list check comes before the null check, so a
        /// listed object is skipped here and handled by the creating command instead. An object
        /// with GipsNo -1 gets no map element. Otherwise the map's document becomes active and is
        /// locked, a missing EvdaniaSystem is filled in from the project data, and the element is
        /// created.
        /// </summary>
        protected void entity_Added(int id)
        {
            var ent = Projekt.Daten.GetById(id) as EvdaniaObjektDO;
            if (ListIgnoredObjects.Count > 0 && ListIgnoredObjects.Contains(ent))
            {
                return;
            }
            if (ent != null)
            {
                if (ent.GipsNo != -1)
                {
                    Document doc = GetDocument();
                    if (doc != null)
                    {
                        MdiActiveDocument = doc;
                        using (doc.LockDocument())
                        {
                            if (ent.EvdaniaSystem == null)
                            {
                                ent.EvdaniaSystem = projekt.Daten;
                            }
                            CreateNewMapElement(ent, true);
                        }
                    }
                }

                // The drawing layer is created only for layers with a non-blank name. A lock is
                // taken only when the document is not already locked; if it is already locked, the
                // layer is created under the existing lock.
                if (ent is GipsLayerDO)
                {
                    Document doc = GetDocument();
                    if (doc != null)
                    {
                        if (doc.LockMode() == DocumentLockMode.NotLocked)
                        {
                            using (doc.LockDocument())
                            {
                                if (!String.IsNullOrWhiteSpace((ent as GipsLayerDO).Name))
                                {
                                    Evdania.Acad.Layer.CreateIfNotExists(this.AcadDatabase, ent as GipsLayerDO, false);
                                }
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace((ent as GipsLayerDO).Name))
                            {
                                Evdania.Acad.Layer.CreateIfNotExists(this.AcadDatabase, ent as GipsLayerDO, false);
                            }
                        }
                    }
                }

                // Flipping Redraw before setting it true changes the value twice, whatever it was
                // before: true goes to false and back to true, while false goes to true and then
                // stays true. This ensures the pipe this single discharger depends on is flagged
                // for redraw.
                if (ent is EinzeleinleiterDO)
                {
                    RohrDO rohr = (ent as EinzeleinleiterDO).GetGipsDependency();
                    if (rohr != null)
                    {
                        rohr.Redraw = !rohr.Redraw;
                        rohr.Redraw = true;
                    }
                }
            }
        }

        /// <summary>
        /// Each item is cast to EvdaniaObjektDO; any item of another type becomes null and the
        /// object overload returns at once.
        /// </summary>
        protected void entities_Deleted(List<IBusinessEntity> list)
        {
            list.ForEach(ent => this.entity_Deleted(ent as EvdaniaObjektDO));
        }

        /// <summary>
        /// Event-signature wrapper that forwards only the id.
        /// </summary>
        protected void entity_Deleted(object sender, int id)
        {
            this.entity_Deleted(id);
        }

        /// <summary>
        /// An object still found by id is handled directly. Otherwise the id is looked up in the
        /// store's list of deleted objects, widened to long to compare with Id. From that list only
        /// a flat-rate area is handled; any other deleted type is left alone.
        /// </summary>
        protected void entity_Deleted(int id)
        {
            var ent = Projekt.Daten.GetById(id) as EvdaniaObjektDO;
            if (ent != null)
            {
                this.entity_Deleted(ent);
                return;
            }

            ent = Projekt.Daten.DeletedEntites.Find(ent1 => ent1.Id == (long)id) as EvdaniaObjektDO;
            if (ent is PauschalflaecheDO pf)
            {
                this.entity_Deleted(pf);
            }
        }

        /// <summary>
        /// Erases the drawing element of a deleted object and cleans up what depends on it. A null
        /// object, or one with GipsNo -1 (no map element), is ignored.
        /// </summary>
        protected void entity_Deleted(EvdaniaObjektDO entity)
        {
            if (entity == null)
                return;

            // Objekt wird ignoriert, weil es gerade neu angelegt wurde und der Maelement direkt im Kommando angelegt wurde => wird ignoriert um dopplung zu vermeden
            if (ListIgnoredObjects.Count > 0 && ListIgnoredObjects.Contains(entity))
            {
                // Removing the entry means only the first deletion notice for that object is
                // swallowed; a later one is processed normally.
                ListIgnoredObjects.Remove(entity);
                return;
            }

            if (entity.GipsNo == -1)
            {
                return;
            }

            if (entity != null)
            {
                // Turns the stored handle string into an ObjectId in this map's database. The
                // element is then opened for write inside the lock, given the object as Data,
                // erased and closed.
                var id = Drawing.ObjectIdFromHandle(this.AcadDatabase, entity.Handle);
                Document doc = GetDocument();
                if (doc == null)
                {
                    return;
                }
                MdiActiveDocument = doc;
                using (doc.LockDocument())
                {
                    MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(id, this, OpenMode.ForWrite);
                    if (mapElement != null)
                    {
                        mapElement.Data = entity;
                        mapElement.Erase();
                        mapElement.Close(true);
                    }

                    // A deleted pipe is unlinked from every area that references it. The loop runs
                    // over a ToList snapshot, so it is not disturbed if ListRefs changes while
                    // HaltungRef is cleared. Each area is flagged for redraw. The map's handler is
                    // attached only for the duration of these writes, so they are processed like
                    // ordinary property changes.
                    if (entity is RohrDO)
                    {
                        var rohr = entity as RohrDO;

                        foreach (BusinessEntity flaecheEnt in (rohr.ListRefs).ToList())
                        {
                            var flaeche = flaecheEnt as IFlaeche;
                            if (flaeche != null)
                            {
                                flaeche.Redraw = true;
                                flaecheEnt.PropertyChanged += this.aPropertyChangedEventHandler;
                                if (flaeche.HaltungRef == rohr)
                                {
                                    flaeche.HaltungRef = null;
                                }
                                flaecheEnt.PropertyChanged -= this.aPropertyChangedEventHandler;
                            }
                        }
                    }

                    // The dependent pipe goes through the same double Redraw flip as in
                    // entity_Added, with the handler attached only around it, so its drawing
                    // reflects that the discharger is gone.
                    if (entity is EinzeleinleiterDO)
                    {
                        var ra = (entity as EinzeleinleiterDO).GetGipsDependency();
                        if (ra != null)
                        {
                            ra.PropertyChanged += this.aPropertyChangedEventHandler;
                            ra.Redraw = !ra.Redraw;
                            ra.Redraw = true;
                            ra.PropertyChanged -= this.aPropertyChangedEventHandler;
                        }
                    }

                    // The drawing layer with the object's name is removed.
                    if (entity is GipsLayerDO)
                    {
                        Evdania.Acad.Layer.Delete(this.AcadDatabase, entity.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Central reaction to a property change of a data object. Each early return below ends
        /// processing, with no drawing update, no dependent objects and no section refresh.
        /// </summary>
        protected void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Document acMdiActiveDoc = null;

            // The previously active document is remembered only when it differs from this map's
            // document, so it can be restored at the exits that switch documents.
            if (MdiActiveDocument != GetDocument())
            {
                acMdiActiveDoc = MdiActiveDocument;
            }

            if (isQuitting)
            {
                return;
            }
            var ent = sender as EvdaniaObjektDO;

            if (ent == null)
                return;

            if (ent.IsDeleted())
                return;

            // ignoriere alles was noch nicht in ActionasAcadCommand.PropertyService.Update ausgeführt wird (bei Mehrfachselektion)
            if (ActionAsAcadCommand.ListIgnoredObjects?.Contains(ent) ?? false)
            {
                return;
            }
            // "$StartRename$" is a marker notification, not a real property. From that point until
            // the same node reports "Name", the remembered node suppresses the bent-pipe warning
            // below.
            if (sender is KnotenDO && e.PropertyName == "$StartRename$")
            {
                this.knotenRename = sender as KnotenDO;
            }
            if (sender == this.knotenRename && e.PropertyName == "Name")
            {
                this.knotenRename = null;
            }

            if (sender is KanteDO edge)
            {
                // Because && binds tighter than ||, the test reads as: either the top manhole
                // changed and differs from its old value, or the bottom manhole did. For a pipe
                // with a bend outside a rename, the user is warned, the geometry is rebuilt and
                // processing stops.
                if (e.PropertyName == "SchachtOben" && edge.SchachtOben != edge.SchachtObenOld || e.PropertyName == "SchachtUnten" && edge.SchachtUnten != edge.SchachtUntenOld)
                {
                    if (edge.IsHaltungMitKnick && this.knotenRename == null)
                    {
                        MessageBox.Show(Properties.Resources.LostGeometryWarning, Properties.Resources.Warnung);
                        edge.UpdateGeometry();
                        return;
                    }
                }

                // When a pipe that had a bend gets new geometry, the old geometry is saved through
                // the coordinate-change service and the pipe is flagged for redraw.
                if (e.PropertyName == "Geometry" && edge.WasHaltungMitKnick)
                {
                    CoordinateChangeAndSaveEventHandling.GetInstance(this.projekt).SaveGeometryOld(edge);
                    edge.Redraw = true;
                }
            }

            // A Redraw notification whose new value is false is only the reset of the flag and
            // needs no work.
            if (e.PropertyName == "GipsObjectExt_Redraw"
                && !ent.Redraw)
                    return;

            if (ent is RohrDO)
            {
                // For pipes, these property names stop processing; GeschwindigkeitVollfuellung
                // stops it only when the new value is null.
                if (e.PropertyName == "Geometrie1MM" || e.PropertyName == "Geometrie2MM" || e.PropertyName == "Querschnitt" || e.PropertyName == "DurchflussVollfuellung" || e.PropertyName == "HydraulischerRadius")
                {
                    return;
                }
                if (e.PropertyName == "GeschwindigkeitVollfuellung")
                {
                    if ((ent as RohrDO).GeschwindigkeitVollfuellung == null)
                    {
                        return;
                    }
                }
                if (e.PropertyName == "KonstanterZuflussLiter" || e.PropertyName == "KonstanterZuflussGesamtLiter")
                {
                    return;
                }
            }

            if (ent is RohrDO || ent is KnotenDO)
            {
                // For pipes and nodes, a handle notification matters only when the handle was
                // cleared to null; a set handle is ignored.
                if (e.PropertyName == "GipsObjectExt_Handle")
                {
                    if (ent.Handle != null)
                    {
                        return;
                    }
                }
                // A change of Kanalart reapplies the standard object configuration, but only if
                // that configuration is a GipsObjectConfigurationDO.
                if (e.PropertyName == "Kanalart")
                {
                    var config = this.projekt.ObjectConfigManager.GetStandardConfig(ent);

                    if (config is GipsObjectConfigurationDO)
                    {
                        ent.SetGipsConfiguration(config as GipsObjectConfigurationDO);
                    }
                }
            }
            

            // Flow parameters have no drawing element; their change is passed to the dependent
            // objects through the parameter form and processing ends.
            if (ent is AbflussParameterDO)
            {
                FrmAbflussParameter.UpdateAbhaengigeObjekte((AbflussParameterDO)ent, GipsManager.Manager, e.PropertyName);
                return;
            }

            FlaecheDO flaeche = ent as FlaecheDO;
            if (flaeche != null)
            {
                if (e.PropertyName == "Flaechentyp")
                {
                    flaeche.SetGipsFlaechentyp();
                    
                    if (!String.IsNullOrEmpty(flaeche.Konfiguration))
                    {
                        // "Std. ".TrimEnd() gives "Std.", so a configuration such as "Std. Dach"
                        // matches. For such standard names, the area configuration registered
                        // under the object's configuration name is applied, and
                        // entity_PropertyChanged itself is detached from the object first.
                        if (flaeche.Konfiguration.StartsWith("Std. ".TrimEnd()))
                        {
                            var btConfig = ent.EvdaniaSystem?.GetByName<GipsAreaConfigurationDO>(projekt.ObjectConfigManager.ConfigName(ent));
                            if (btConfig != null)
                            {
                                ent.PropertyChanged -= this.entity_PropertyChanged;
                                ent.SetGipsConfiguration(btConfig);
                            }
                        }
                    }
                }

                // For areas, these properties set Redraw, which changes how the element is handled
                // later in this method.
                if (e.PropertyName == "Typ" || e.PropertyName == "GipsObjectExt_Handle" || e.PropertyName == "Flaechentyp" || e.PropertyName == "Geometry")
                {
                    ent.Redraw = true;
                }
            }

            if (ent is GipsEinzugsflaecheDO)
            {
                if (e.PropertyName == "Layer" || e.PropertyName == "Haltung" || e.PropertyName == "ColorIndex" || e.PropertyName == "GipsObjectExt_Handle" || e.PropertyName == "Geometry")
                {
                    ent.Redraw = true;
                }
            }

            if (ent is FlurstueckDO)
            {
                if (e.PropertyName == "Haltung" || e.PropertyName == "ColorIndex" || e.PropertyName == "GipsObjectExt_Handle" || e.PropertyName == "Geometry")
                {
                    ent.Redraw = true;
                }

                if (e.PropertyName == "GipsObjectExt_Redraw" 
                    && !ent.Redraw)
                        return;
            }

            // Changes of the coordinate properties Rechts, Hoch and Hoehe stop processing for
            // structures and connection points.
            if (ent is IsyBauwerkDO || ent is IsyAnschlusspunktDO)
            {
                if (e.PropertyName == "Rechts" || e.PropertyName == "Hoch" || e.PropertyName == "Hoehe")
                {
                    return;
                }
            }

            // Every change to a flat-rate area sets Redraw.
            if (ent is PauschalflaecheDO pf)
            {
                pf.Redraw = true;
            }

            // Objekt wird ignoriert, weil es gerade neu angelegt wurde und der Maelement direkt im Kommando angelegt wurde => wird ignoriert um dopplung zu vermeden
            if (ListIgnoredObjects.Count > 0 && ListIgnoredObjects.Contains(ent))
            {
                // An ignored object stays on the list until a notification arrives with Redraw
                // set, or until a deletion consumes the entry. In the meantime only the Kanalart
                // configuration is applied.
                if (ent.Redraw)
                {
                    ListIgnoredObjects.Remove(ent);
                    return;
                }

                if (e.PropertyName == "Kanalart")
                {
                    var config = this.projekt.ObjectConfigManager.GetStandardConfig(ent);

                    if (config is GipsObjectConfigurationDO)
                    {
                        ent.SetGipsConfiguration(config as GipsObjectConfigurationDO);
                    }
                }

                return;
            }

            // Detached here and reattached at every exit below, so writes made while updating do
            // not re-enter this handler.
            ent.PropertyChanged -= this.aPropertyChangedEventHandler;
            // The starting value of createNew is Redraw, and a note's Erledigt change counts as a
            // redraw. This value survives only when the map has no document, because the update
            // step below overwrites it.
            bool createNew = ent.Redraw;
            if (ent is NotizDO && e.PropertyName == "Erledigt")
            {
                createNew = true;
            }

            // Objects with GipsNo -1 have no map element; only layers touch the drawing here.
            // CreateIfNotExists is given true and the old name, and a regen is queued only while
            // no dialog is open.
            if (ent.GipsNo == -1)
            {
                // ignoriert Ausgangslayer , der nachträglich gelöscht wird. Das raeumt auch den Layer von Zeichnung und muss nicht am Maelement passieren

                if (ent is GipsLayerDO)
                {
                    Document doc = GetDocument();
                    if (doc != null)
                    {
                        if (doc != MdiActiveDocument)
                        {
                            MdiActiveDocument = doc;
                        }
                        if (doc.LockMode() == DocumentLockMode.NotLocked)
                        {
                            using (doc.LockDocument())
                            {
                                if (!String.IsNullOrWhiteSpace((ent as GipsLayerDO).Name))
                                {
                                    Evdania.Acad.Layer.CreateIfNotExists(this.AcadDatabase, ent as GipsLayerDO, true, (ent as GipsLayerDO).NameOld);
                                }
                            }
                        }
                        else
                        {
                            if (!String.IsNullOrWhiteSpace((ent as GipsLayerDO).Name))
                            {
                                Evdania.Acad.Layer.CreateIfNotExists(this.AcadDatabase, ent as GipsLayerDO, true, (ent as GipsLayerDO).NameOld);
                            }
                        }

                        if (CurrentDialog.Current == null)
                        {
                            doc.SendStringToExecute("_regen ", false, false, true); // LastLayer führt zum Absturz, wenn aus den Layeroptionen der letzte Layer gelöscht wird

                        }
                        SetFocus();
                    }
                }

                ent.PropertyChanged += this.aPropertyChangedEventHandler;
                if (acMdiActiveDoc != null)
                {
                    MdiActiveDocument = acMdiActiveDoc;
                }
                Projekt.UpdateLaengsschnitt(ent.Id, e.PropertyName);

                return;
            }

            Document docDataOri = GetDocument();

            // While the longitudinal section is the active document, the object is queued with
            // AppendToListUpdateEntities instead of being redrawn now. The section is still
            // refreshed and the handler reattached.
            if (projekt.LaengsSchnitt?.IsActiveDocument() ?? false)
            {
                AppendToListUpdateEntities(ent);
                Projekt.UpdateLaengsschnitt(ent.Id, e.PropertyName);
                if (acMdiActiveDoc != null)
                {
                    MdiActiveDocument = acMdiActiveDoc;
                }
                ent.PropertyChanged += this.aPropertyChangedEventHandler;
                return;
            }
            if (docDataOri != null)
            {
                // If switching the active document fails, the error is logged with the object name
                // and the update still goes ahead.
                try
                {
                    if (docDataOri != Drawing.MdiActiveDocument)
                    {
                        Drawing.MdiActiveDocument = docDataOri;
                    }
                }
                catch (Exception e1)
                {
                    Logger.Log.Message(e1 + " bei " + GipsProject.ObjektName(ent));
                }

                using (docDataOri.LockDocument())
                {
                    // When UpdateMapElement returns false, the element is created anew. createNew
                    // keeps that outcome so it can be used for the dependent objects.
                    createNew = !this.UpdateMapElement(ent, e.PropertyName);

                    if (createNew)
                    {
                        this.CreateNewMapElement(ent);
                    }
                }
            }

            var depObjekte = Projekt.GetDependentObjects(ent, e.PropertyName);

            var prop = e.PropertyName;
            // Dependents are redrawn when the change is Sohlhoehe or the main element was
            // recreated. For example, a node whose Sohlhoehe changed still gets its dependents
            // redrawn, even though the node's own element was updated in place.
            var redraw = e.PropertyName == "Sohlhoehe" || createNew; //Schnitt im Zeichnungsfenster neu zeichnen

            // Dependents are handled only when the map has a document. If the lock is free, it is
            // taken, and areas react only to Geometry changes, with Redraw forced on. If the
            // document is already locked, every dependent, areas included, gets the redraw value
            // without that area rule.
            if (depObjekte != null && depObjekte.Count > 0 && docDataOri != null)
            {
                if (docDataOri.LockMode() == DocumentLockMode.NotLocked)
                {
                    using (docDataOri.LockDocument())
                    {
                        foreach (var depObjekt in depObjekte)
                        {
                            if (depObjekt is FlaecheDO)
                            {
                                if (e.PropertyName == "Geometry")
                                {
                                    depObjekt.PropertyChanged -= this.aPropertyChangedEventHandler;
                                    depObjekt.Redraw = true;
                                    if (!this.UpdateMapElement(depObjekt, prop))
                                    {
                                        this.CreateNewMapElement(depObjekt);
                                    }
                                    depObjekt.PropertyChanged += this.aPropertyChangedEventHandler;
                                }
                            }
                            else
                            {
                                depObjekt.PropertyChanged -= this.aPropertyChangedEventHandler;
                                depObjekt.Redraw = redraw;
                                if (!this.UpdateMapElement(depObjekt, prop))
                                {
                                    this.CreateNewMapElement(depObjekt);
                                }
                                depObjekt.PropertyChanged += this.aPropertyChangedEventHandler;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var depObjekt in depObjekte)
                    {
                        depObjekt.PropertyChanged -= this.aPropertyChangedEventHandler;
                        depObjekt.Redraw = redraw;

                        if (!this.UpdateMapElement(depObjekt, prop))
                        {
                            this.CreateNewMapElement(depObjekt);
                        }
                        depObjekt.PropertyChanged += this.aPropertyChangedEventHandler;
                    }

                }
            }

            // Final step of the normal path: the handler is reattached, the previous active
            // document is restored and the longitudinal section refreshes the changed property.
            ent.PropertyChanged += this.aPropertyChangedEventHandler;
            if (acMdiActiveDoc != null)
            {
                MdiActiveDocument = acMdiActiveDoc;
            }
            Projekt.UpdateLaengsschnitt(ent.Id, e.PropertyName);
        }
    }
}
