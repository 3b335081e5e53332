/*
 * Synchronizes a BricsCAD drawing with the data objects of a GIPS project. The two public entry
 * points, Abgleich (redraw only what changed) and Neuzeichnen (erase everything and redraw),
 * follow the same sequence. If data, database or document is missing they open the map and stop.
 * Otherwise they detach the database event handlers and the drawing reactor, refresh shaft
 * coordinates and edge geometry, and reconcile the handles stored in data objects with the
 * entities found in the drawing. Then, under a document lock, they run Init, stop if a big project
 * is not at zoom 0, redraw, clear GeomChanged on areas, reconnect the handlers and restore the
 * zoom.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// Each instance is bound to one GipsMap and one MultiPolygonUsage built for that same map; all
    /// methods read and write project data and drawing entities through _map.
    /// </summary>
    class Comparison
    {
        #region Members/Properties

        GipsMap _map;
        MultiPolygonUsage _multiPolygonUsage;

        /// <summary>
        /// Captured once at construction from the current time in the current culture's format, so
        /// every area-geometry error box raised by one instance passes the same identifier to
        /// DeactivatableMessageBox.Show.
        /// </summary>
        private string uniqueIdentifier = DateTime.Now.ToString();
        #endregion



        public Comparison(GipsMap map)
        {
            this._map = map;
            this._multiPolygonUsage = new MultiPolygonUsage(map);
            // The project's multipart/donut area validator is updated as soon as the object is
            // constructed, before either entry point can run.
            map.Projekt.UpdateValidatorMultipartDonutFlaechen();
        }



        /// <summary>
        /// Returns true when the comparison finished, and also when it only opened the map because
        /// data, database or document was missing; returns false only when CheckBigProjekt stops
        /// the run.
        /// </summary>
        public bool Abgleich()
        {
            // With no project data there is nothing to compare, so this counts as success and the
            // drawing is not touched.
            if (_map.Projekt.Daten == null)
                return true;

            // A missing database or document means the map is not open yet; Open is called instead
            // of comparing, and the result is still true.
            if (_map.AcadDatabase == null)
            {
                this._map.Open();
                return true;
            }
            Bricscad.ApplicationServices.Document doc = this._map.GetDocument();
            if (doc == null)
            {
                this._map.Open();
                return true;
            }

            // Database events and the drawing reactor stay detached for the whole sync. The
            // reactor is reconnected on both exits. The DB handlers are re-enabled at the normal
            // end, and on the big-project exit by CheckBigProjekt itself.
            _map.AddDbEventHandler(false);
            GipsDrawingReactor.Instance.DisconnectMap(_map);

            // Only shaft objects with a SchachtRef get X, Y and Sohlhoehe copied from the
            // referenced shaft; those without one are left as they are, whereas Neuzeichnen
            // deletes them.
            _map.Projekt.Daten.GetList<IsySchachtDO>().ForEach(ent =>
            {
                if (ent.SchachtRef != null)
                    ent.SetCoordinates(ent.SchachtRef.XKoordinate, ent.SchachtRef.YKoordinate, ent.SchachtRef.Sohlhoehe);
            });

            // Edge geometry is checked and repaired before handles are matched and before anything
            // is redrawn from it.
            _map.Projekt.Daten.GetList<KanteDO>().ForEach(ent =>
            {
                ent.CheckRepairGeometry();
            });

            // Runs before the lock below and takes its own document lock; it sets Redraw and
            // clears handles, which ObjektAbgleichen later uses to decide what to recreate.
            GetHandlesFromDwg();

            // The lock covers Init, the big-project check and the whole redraw, so every entity
            // created or erased by those steps happens inside it.
            using (doc.LockDocument())
            {
                Init();

                // On the big-project exit, GeomChanged is still cleared and the reactor
                // reconnected, but no zoom restore runs; CheckBigProjekt has already queued its
                // own zoom command.
                if (!CheckBigProjekt())
                {
                    _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
                    {
                        ent.GeomChanged = false;
                    });
                    GipsDrawingReactor.Instance.SetMap(_map);
                    return false;
                }

                // Incremental path: only objects flagged for redraw, lacking a handle, or modified
                // since the last save are erased and recreated.
                ObjekteAbleichen();
            }
            // GeomChanged is cleared only after drawing, because CheckGeometry reads it during
            // GetHandlesFromDwg to decide whether an area's polyline must be detached.
            _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
            {
                ent.GeomChanged = false;
            });
            _map.AddDbEventHandler(true);
            GipsDrawingReactor.Instance.SetMap(_map);

            // true lets ZoomBack apply the zoom string stored in the map's Kennung.
            ZoomBack(true);
            return true;
        }

        /// <summary>
        /// If the view is at zoom 0, a "_zoom _p" command is queued to return to the previous view.
        /// With useGipsLastZoom, a stored Kennung zoom is also queued when the view-size test
        /// passes again and Kennung has a zoom. An empty zoom string sends nothing.
        /// </summary>
        private void ZoomBack(bool useGipsLastZoom)
        {
            var doc = _map.GetDocument();

            if (this.IsScreenSize0(doc))
                doc.SendStringToExecute("_zoom _p ", false, true, true);


            if (useGipsLastZoom && _map.Kennung != null && this.IsScreenSize0(doc) && _map.Kennung.HasZoom)
            {
                string zoomString = _map.Kennung.GetZoomString();

                if (!string.IsNullOrEmpty(zoomString))
                {
                    doc.SendStringToExecute(zoomString, false, true, true);
                }
            }



        }

        /// <summary>
        /// Full redraw: unlike Abgleich, it validates shafts and deletes those without a reference,
        /// erases every GIPS entity and every extra, and recreates all objects regardless of
        /// handles or timestamps. Return values follow the same rules as Abgleich.
        /// </summary>
        public bool Neuzeichnen()
        {            
            if (_map.Projekt.Daten == null)
                return true;
            
            if (_map.AcadDatabase == null)
            {
                this._map.Open();
                return true;
            }
            Bricscad.ApplicationServices.Document doc = this._map.GetDocument();
            if (doc == null)
            {
                this._map.Open();
                return true;
            }

            _map.AddDbEventHandler(false);
            GipsDrawingReactor.Instance.DisconnectMap(_map);

            // Shafts to delete are collected during the ForEach and removed from the project only
            // afterwards, walking the collected list backwards.
            var isySchacht2Delete = new List<IsySchachtDO>();
            _map.Projekt.Daten.GetList<IsySchachtDO>().ForEach(ent =>
            {
                // Validate runs before SchachtRef is read, so the decision to keep or delete a
                // shaft uses the validated state.
                ent.Validate();
                if (ent.SchachtRef != null)
                    ent.SetCoordinates(ent.SchachtRef.XKoordinate, ent.SchachtRef.YKoordinate, ent.SchachtRef.Sohlhoehe);
                else
                    isySchacht2Delete.Add(ent);
            });
            for (int i = isySchacht2Delete.Count - 1; i >= 0; i--)
            {
                _map.Projekt.Daten.Delete(isySchacht2Delete[i]);
            }

            _map.Projekt.Daten.GetList<KanteDO>().ForEach(ent =>
            {
                ent.CheckRepairGeometry();
            });

            // Handles are still reconciled here although everything is erased below, because
            // CheckGeometry updates area flags, types and geometry during that pass.
            GetHandlesFromDwg();

            using (doc.LockDocument())
            {
                Init();

                if (!CheckBigProjekt())
                {
                    _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
                    {
                        ent.GeomChanged = false;
                    });
                    GipsDrawingReactor.Instance.SetMap(_map);
                    return false;
                }

                // Order matters: GIPS entities are erased, then extras, and only then is
                // everything recreated from the data.
                DeleteAlleObjekte();
                DeleteAlleZusaetze();
                AllesNeuzeichnen();
            }
            _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
            {
                ent.GeomChanged = false;
            });
            _map.AddDbEventHandler(true);
            GipsDrawingReactor.Instance.SetMap(_map);

            // false restricts ZoomBack to the "_zoom _p" step; the stored Kennung zoom is never
            // applied after a full redraw.
            ZoomBack(false);
            return true;
        }

        /// <summary>
        /// Returns false only when selecting all entities fails. When the handle map is empty, it
        /// returns true at once without selecting or erasing anything.
        /// </summary>
        private bool GetHandlesFromDwg()
        {
            var success = true;

            // Keys are the ids of all project objects with GipsNo other than -1; an id still left
            // in the map after the scan has no entity in the drawing.
            Dictionary<int, Teigha.DatabaseServices.ObjectId> objHandleMap = this.GetHandleMap();
            if (objHandleMap == null || objHandleMap.Count == 0)
                return true;

            var doc = _map.GetDocument();
            using (doc.LockDocument())
            {
                // Each selected entity that resolves to a map element is matched by its element id
                // to a project object; entities without a map element are skipped.
                Bricscad.EditorInput.PromptSelectionResult sSetResult = GipsMap.SelectAllEntities(doc);
                // If the selection status is not OK, no id is removed from the map, so the final
                // loop clears the handle and sets Redraw on every object in it.
                if (sSetResult.Status == Bricscad.EditorInput.PromptStatus.OK)
                {
                    Bricscad.EditorInput.SelectionSet sSet = sSetResult.Value;
                    if (sSet != null)
                    {
                        Teigha.DatabaseServices.ObjectId[] objIds = sSet.GetObjectIds();
                        if (objIds != null)
                        {
                            foreach (Teigha.DatabaseServices.ObjectId objId in objIds)
                            {
                                var mapElement = MapAcadElement.GetMapAcadElement(objId, _map);
                                if (mapElement == null)
                                    continue;

                                var gpObj = _map.Projekt.Daten.GetById(mapElement.Id) as Evdania.Extran.Data.DataObjects.IGipsObjectExt;
                                if (gpObj != null)
                                {
                                    // Removing the id marks the object as present. If two entities
                                    // carry the same id, both reach this point and the handle of
                                    // the later one is kept.
                                    objHandleMap.Remove(mapElement.Id);

                                    //Master wird gearbeitet wie vorher. master
                                    //Branches: wird das Objekt wieder in AutoCAD erzeugt. der handle jedes Objektes ist bereits im dwg vorhanden
                                    if (objId.Handle.Value != gpObj.GipsObjectExt_Handle)
                                    {
                                        // A changed handle means the entity was recreated or
                                        // copied, so the object is flagged for redraw and
                                        // ObjektAbgleichen will erase and redraw it.
                                        gpObj.GipsObjectExt_Handle = objId.Handle.Value;
                                        gpObj.GipsObjectExt_Redraw = true;
                                    }
                                    // Only point classes get their standard configuration name
                                    // assigned here and are flagged for redraw; other classes, and
                                    // GipsNo values with no class, are left to ObjektAbgleichen's
                                    // standard-config step.
                                    if (gpObj.GipsObjectExt_ConfigurationObj == null)
                                    {
                                        Gips7Classes? gpClass = GipsObjekttyp.ToGips7Classes((gpObj as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO).GipsNo);
                                        if (gpClass != null)
                                        {
                                            bool isPoint = GipsObjekttyp.IsPoint(gpClass.Value);
                                            if (isPoint)
                                            {
                                                (gpObj as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO).Konfiguration = _map.Projekt.ObjectConfigManager.ConfigName(gpClass.Value, null);
                                                gpObj.GipsObjectExt_Redraw = true;
                                            }

                                        }
                                    }
                                    //FlaechenGeom: hier kann es passieren: die Fläche besitz bereits eine Geometrie. Der Benutze hat nun das Polyline gelöscht. Es müsste eigentlich die Geometrie gelöscht weden.
                                    //Abgleich: prüfen wenn das Polyline erzeugt wurde (mapElement != null), ob bereits eine Geometrie besteht, wenn nein dann muss die Polyline gelöscht werden.
                                    if (gpObj is Evdania.Extran.Data.DataObjects.IFlaeche) 
                                        this.CheckGeometry(gpObj as Evdania.Extran.Data.DataObjects.IFlaeche, mapElement);                                  

                                }
                                else
                                {
                                    // The entity carries an id that does not resolve to a project
                                    // object with drawing extensions, for example after the object
                                    // was deleted from the project. It is reopened for write and
                                    // erased; Data receives the null lookup result first.
                                    mapElement = MapAcadElement.GetOpenMapAcadElement(objId, _map, Teigha.DatabaseServices.OpenMode.ForWrite);
                                    if (mapElement != null)
                                    {
                                        mapElement.Data = gpObj;
                                        mapElement.Erase();
                                        mapElement.Close(true);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    success = false;
                }
                //löschen nach externen Löschen
                foreach (int id in objHandleMap.Keys)
                {
                    Evdania.Extran.Data.DataObjects.IGipsObjectExt gpObj = this._map.Projekt.Daten.GetById(id) as Evdania.Extran.Data.DataObjects.IGipsObjectExt;
                    if (gpObj != null)
                    {
                        gpObj.GipsObjectExt_Handle = null;
                        gpObj.GipsObjectExt_Redraw = true;
                    }
                }
            }

            return success;
        }
        
        /// <summary>
        /// Prüfen auf Problemstellung: Die Fläche ist bereits im GIPS-Projekt vorhanden Geometrie. Bei der Aktualisierung wird aber kein IntArea Objekt erstellt.
        /// </summary>
        /// <param name="flaeche">Gips-Fläche</param>
        /// <param name="element">MapElement</param>
        private void CheckGeometry(IFlaeche flaeche, MapAcadElement element)
        {
            // The entity is read through the element's MainObjectId in a transaction of its own.
            // FlaecheDO objects also get their polygonal flag, area type and configuration
            // updated; any other IFlaeche takes the lower branch, which only builds geometry or
            // detaches the polyline.
            var objID = element.MainObjectId;
            var fl = flaeche as Evdania.Extran.Data.DataObjects.FlaecheDO;
            if (fl != null)
            {
                using (Teigha.DatabaseServices.Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                {
                    Teigha.DatabaseServices.Entity tempElement = trans.GetObject(objID, Teigha.DatabaseServices.OpenMode.ForRead, false) as Teigha.DatabaseServices.Entity;
                    // Case 1: the area is still drawn as a polyline. The branch taken depends on
                    // whether geometry exists and whether it was changed in the data.
                    if (tempElement is Teigha.DatabaseServices.Polyline)
                    {
                        fl.IstPolygonalflaeche = true;
                        if (fl.Geometry == null)
                        {
                            // With no geometry yet, it is built from the polyline. On failure a
                            // message names the object, and the polygonal flag then mirrors
                            // whether geometry exists after the attempt.
                            if (!Acad2DotSpatial.SetMPolygon(fl, (Teigha.DatabaseServices.Polyline)tempElement))
                            {
                                DeactivatableMessageBox.Show(GipsProject.ObjektName((EvdaniaObjektDO)flaeche) + ": Es konnte keine Fächengeometrie erzeugt werden.", "GIPS-Fehler bei Erzeugung der Flächengeometrie", MessageBoxButtons.OK, uniqueIdentifier);
                            }
                            fl.IstPolygonalflaeche = fl.Geometry != null;
                        }
                        else if(fl.GeomChanged)
                        {
                            // Geometry changed in the data: the area type is recomputed, the
                            // polyline's XData is removed and the handle cleared, so the area will
                            // be redrawn from its new geometry.
                            fl.SetGipsFlaechentyp();
                            DeleteAcadPolyline(fl, tempElement, trans);
                            // The config name is derived from INT_AREA and the numeric area type,
                            // so GipsFlaechentyp must have a value after SetGipsFlaechentyp;
                            // reading Value on an empty nullable throws.
                            GipsAreaConfigurationDO cfg = _map.Projekt.Daten.GetByName<GipsAreaConfigurationDO>(_map.Projekt.ObjectConfigManager.ConfigName(Gips7Classes.INT_AREA, (int)fl.GipsFlaechentyp.Value, null));
                            fl.SetGipsConfiguration(cfg);
                        }
                        else
                        {
                            //Anhand Hatch die gips fläche auf polygonal setzen.
                            fl.GipsFlaechentyp = (element as MapArea).GipsFlaechentyp;
                            // The type is taken from the drawn MapArea; only when it has a value
                            // is the area's Flaechentyp derived from it.
                            if (fl.GipsFlaechentyp.HasValue)
                            {
                                fl.SetFlaechentypByGips();
                            }
                        }
                    }//polygon
                    else //Fall 2, entsteht zb wenn Benutzer das Polyline löscht.
                    {
                        // Cases 2 and 3: the entity is no longer a polyline or could not be read
                        // as an entity, so the area is not polygonal. If data geometry still
                        // exists, the link to the drawing is cut.
                        fl.IstPolygonalflaeche = false;

                        //Die geometrie Löschen Fall 3
                        if (fl.Geometry != null)
                        {
                            // With an entity present, its XData is stripped as well; with none,
                            // only the handle is cleared.
                            if (tempElement != null)
                                DeleteAcadPolyline(fl, tempElement, trans);
                            else
                                fl.Handle = null;
                        }
                    }
                    // The commit keeps any XData removal done by DeleteAcadPolyline in this
                    // transaction.
                    trans.Commit();
                }
            }
            else //rohr, abw, sonsenzulauf 
            {
                // Non-FlaecheDO areas: a polyline with no geometry gets geometry built from it, a
                // changed geometry detaches the polyline, and a non-polyline entity is detached
                // whenever geometry exists.
                using (Teigha.DatabaseServices.Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                {
                    Teigha.DatabaseServices.Entity tempElement = trans.GetObject(objID, Teigha.DatabaseServices.OpenMode.ForRead, false) as Teigha.DatabaseServices.Entity;
                    if (tempElement is Teigha.DatabaseServices.Polyline)
                    {
                        if (flaeche.Geometry == null)
                        {
                            if (!Acad2DotSpatial.SetMPolygon(flaeche, (Teigha.DatabaseServices.Polyline)tempElement))
                            {
                                DeactivatableMessageBox.Show(GipsProject.ObjektName((EvdaniaObjektDO)flaeche) + ": Es konnte keine Fächengeometrie erzeugt werden.", "GIPS-Fehler bei Erzeugung der Flächengeometrie", MessageBoxButtons.OK, uniqueIdentifier);
                            }
                        }
                        else if (flaeche.GeomChanged && flaeche.Geometry != null)
                        {
                            DeleteAcadPolyline(flaeche, tempElement, trans);
                        }
                    }
                    else if (flaeche.Geometry != null)
                    {
                        DeleteAcadPolyline(flaeche, tempElement, trans);
                    }
                    trans.Commit();
                }
            }
        }
        /// <summary>
        /// Löscht die XData aus dem Polyline, setzt den Handle im Gips-Objekt null.
        /// </summary>
        /// <param name="flaeche">Gips-Objekt</param>
        /// <param name="tempElement">Der Polyline, der verändert wird.</param>
        /// <param name="trans">Benötigte Transaction</param>
        private static void DeleteAcadPolyline(IFlaeche flaeche, Teigha.DatabaseServices.Entity tempElement, Teigha.DatabaseServices.Transaction trans)
        {
            // The entity was opened for read in the caller's transaction; UpgradeOpen switches it
            // to write there, and the caller's commit keeps the change.
            tempElement.UpgradeOpen();
            GipsXData xD = new GipsXData();
            // The XData is read into this GipsXData instance before EraseAll removes it from the
            // entity within the same transaction.
            xD.ReadXD(tempElement);
            xD.EraseAll(tempElement, trans);
            // A null handle makes ObjektAbgleichen treat the area as undrawn and create a new
            // element for it.
            flaeche.Handle = null;
        }

        /// <summary>
        /// Prüft Objekte einer Zeichnung nach externem Kopieren/ Löschen
        ///    Durchlaeuft Objekte eines GIPS-Projektes. 
        ///		 Setzt fuer alle Objekte, die nicht im Projekt sind den Handle auf null. 
        /// </summary>
        /// <returns></returns>
        private bool GetHandlesFromDwg_org()
        {
            // Unlike GetHandlesFromDwg, this variant starts by clearing every handle. It then sets
            // handles from matched entities without comparing or setting Redraw, and for FlaecheDO
            // copies the area type and polygonal flag from the entity. Objects without an entity
            // keep a null handle.
            var success = true;

            // All EvdaniaObjektDO handles are cleared first, so after the scan a handle is set
            // only on objects that actually have an entity in the drawing.
            SetHandlesNull();           
            var doc = _map.GetDocument();
            using (doc.LockDocument())
            {
                Bricscad.EditorInput.PromptSelectionResult sSetResult = GipsMap.SelectAllEntities(doc);
                if (sSetResult.Status == Bricscad.EditorInput.PromptStatus.OK)
                {
                    Bricscad.EditorInput.SelectionSet sSet = sSetResult.Value;
                    if (sSet != null)
                    {
                        Teigha.DatabaseServices.ObjectId[] objIds = sSet.GetObjectIds();
                        if (objIds != null)
                        {
                            foreach (Teigha.DatabaseServices.ObjectId objId in objIds)
                            {
                                var mapElement = MapAcadElement.GetMapAcadElement(objId, _map);
                                if (mapElement == null)
                                    continue;

                                var gipsObject = _map.Projekt.Daten.GetById(mapElement.Id) as Evdania.Extran.Data.DataObjects.IGipsObjectExt;
                                if (gipsObject != null)
                                {                                 
                                    gipsObject.GipsObjectExt_Handle = objId.Handle.Value;                                  

                                    if (gipsObject.GipsObjectExt_ConfigurationObj == null)
                                    {                                         
                                        Gips7Classes? gpClass = GipsObjekttyp.ToGips7Classes((gipsObject as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO).GipsNo);
                                        if (gpClass != null)
                                        {
                                            bool isPoint = GipsObjekttyp.IsPoint(gpClass.Value);
                                            if (isPoint)
                                            {
                                                (gipsObject as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO).Konfiguration = _map.Projekt.ObjectConfigManager.ConfigName(gpClass.Value, null);
                                            }
                                            
                                        }
                                    }

                                    if (gipsObject is Evdania.Extran.Data.DataObjects.FlaecheDO)
                                    {
                                        Evdania.Extran.Data.DataObjects.FlaecheDO flaeche = gipsObject as Evdania.Extran.Data.DataObjects.FlaecheDO;
                                        // The matched element is cast to MapArea for its type; the
                                        // polygonal flag comes from whether the entity read in the
                                        // transaction below is a Polyline.
                                        flaeche.GipsFlaechentyp = (mapElement as MapArea).GipsFlaechentyp;

                                        using (Teigha.DatabaseServices.Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                                        {
                                            var element = trans.GetObject(objId, Teigha.DatabaseServices.OpenMode.ForRead);
                                            if (element is Teigha.DatabaseServices.Polyline)
                                            {
                                                flaeche.IstPolygonalflaeche = true;
                                            }
                                            else
                                            {
                                                flaeche.IstPolygonalflaeche = false;
                                            }
                                            trans.Commit();
                                        }
                                    
                                    }
                                }
                                else
                                {
                                    mapElement = MapAcadElement.GetOpenMapAcadElement(objId, _map, Teigha.DatabaseServices.OpenMode.ForWrite);
                                    if (mapElement != null)
                                    {
                                        mapElement.Data = gipsObject;
                                        mapElement.Erase();
                                        mapElement.Close(true);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed selection leaves every handle null, since SetHandlesNull already
                    // ran.
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Both entry points call this under the document lock before any element is drawn; it
        /// prepares the XData application, scale, text styles, configurations, layers and coloring
        /// settings that drawing reads.
        /// </summary>
        public void Init()
        {
            GipsXData xData = new GipsXData();
            // Registers the application name for GIPS XData in the drawing database before any
            // entity receives XData.
            xData.RegApp(_map.AcadDatabase);

            // The active scale is assigned to static members of four configuration classes, so it
            // is shared by every map using those classes until the next Init.
            _map.GipsMassstab.CreateStandard();
            var massstabDO = _map.GipsMassstab.GetActiveMassstabDo();
            MapArea.Massstab = massstabDO;
            GipsLabelConfigurationDO.Massstab = massstabDO;
            GipsArrowConfigurationDO.Massstab = massstabDO;
            GipsObjectConfigurationDO.GipsMassstab = massstabDO;
            _map.dictTextStyle = _map.GetTextStyleDict();

            _map.Projekt.FlaechenManager.Init();

            // Standard configurations are created, updated and given their layers before the
            // standard point and line configurations are checked against the database.
            _map.Projekt.ObjectConfigManager.CreateStandardConfigs();
            _map.Projekt.ObjectConfigManager.UpdateConfigs();
            _map.Projekt.ObjectConfigManager.CreateAllLayer();
            _map.StandardConfigurationMapPoint.Check(_map.AcadDatabase);
            _map.StandardConfigurationMapLine.Check(_map.AcadDatabase);

            _map.Projekt.EinzugsflaechenManager.Init();
            var man = _map.Projekt.Daten.FreistellungsManager;

            // The first coloring-parts object set to level-based coloring becomes the map's
            // standard. With none, or when the first one has no EinfaerbeTeile, the standard is
            // null.
            var lst = _map.Projekt.Daten.GetList<GipsColoringPartsDO>(ent => { return ent.ColoringPartsEinstellung == EGipsColoringPartsEinstellung.NachPegelkriterium; });
            _map.ColoringPartsDoStandard = lst.Count > 0 ? lst[0] : null;
            if (_map.ColoringPartsDoStandard != null)
            {
                //Wenn kein Element gesetzt ist, mit null Vergleichen.
                if (_map.ColoringPartsDoStandard.EinfaerbeTeile == null)
                    _map.ColoringPartsDoStandard = null;
            }

            // The message appears only when the 7.51 conversion check fails and the project has at
            // least one Freistellung; Init continues either way.
            if (!_map.Projekt.Daten.FreistellungsManager.CheckConvertFreistellung751() && _map.Projekt.Daten.FreistellungsManager.Count > 0)
            {
                MessageBox.Show(Properties.Resources.CheckConvertFreistellung751);
            }
        }


        /// <summary>
        /// Marks the project as big when its pipe count is strictly above the configured limit;
        /// with a limit of 5000, 5000 pipes is not big and 5001 is. A big project not at zoom 0
        /// aborts the comparison; at zoom 0 it returns true and the run continues.
        /// </summary>
        private bool CheckBigProjekt()
        {
            var doc = _map.GetDocument();
            int countRohr = _map.Projekt.Daten.GetCount<RohrDO>();
            _map.Projekt.IsBigProject = countRohr > _map.Projekt.EinstellungenAllgemein.BigProject;

            if (_map.Projekt.IsBigProject && !IsScreenSize0(doc))
            {
                // Before aborting, DB handlers are re-enabled, the zoom-0 command is queued, the
                // map is saved and the user is told to run the network view update.
                _map.AddDbEventHandler(true);
                doc.SendStringToExecute("gips_zoom0 ", false, true, true);
                _map.Save();
                System.Windows.Forms.MessageBox.Show(
                string.Format(Properties.Resources.ComparisonBigProject, _map.Projekt.EinstellungenAllgemein.BigProject));
                System.Windows.Forms.MessageBox.Show(Properties.Resources.Comparison_NetzansichtAktualisierenAusfuehren, "GIPS");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Setzt alle Handle in der Gipsdatenbank null.
        /// </summary>
        private void SetHandlesNull()
        {
            // Only entries whose value is an EvdaniaObjektDO are cleared; other entity types keep
            // their handles.
            foreach (var c in _map.Projekt.Daten.EntityList)
            {
                Evdania.Extran.Data.DataObjects.EvdaniaObjektDO su = c.Value as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
                if(su !=null)
                    su.Handle = null;
            }
        }

        /// <summary>
        /// Gibt eine Mapping zwischen GipsId und Handle zurück, von DB.
        /// </summary>
        /// <returns>Map GipsObjektId und Integer</returns>
        private Dictionary<int, Teigha.DatabaseServices.ObjectId> GetHandleMap()
        {
            // Objects with GipsNo -1 are left out and are never matched, erased or flagged by
            // GetHandlesFromDwg. Objects without a handle are still listed, with ObjectId.Null, so
            // they count as missing from the drawing; the caller only reads the keys.
            var objHandleMap = new Dictionary<int, Teigha.DatabaseServices.ObjectId>();
            foreach (var c in _map.Projekt.Daten.EntityList)
            {
                Evdania.Extran.Data.DataObjects.EvdaniaObjektDO su = c.Value as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
                if (su != null && su.GipsNo != -1) //Gips Zulaeufe (5)werden von AutoCAD ignoriert
                {
                    if (su.Handle.HasValue)
                    {
                        objHandleMap.Add(su.Id, Drawing.ObjectIdFromHandle(_map.AcadDatabase, su.Handle.Value));
                    }
                    else
                    {
                        objHandleMap.Add(su.Id, Teigha.DatabaseServices.ObjectId.Null);
                    }
                }
            }

            return objHandleMap;
        }


        /// <summary>
        /// Bricscad.ApplicationServices.Application.GetSystemVariable("SCREENSIZE") Liefert die Fenstergröße zurück. 
        /// In Brics CaD wird ein Point3d zurückgegeben. In AutoCAD ein Point2d. Diese Methode überprüft auch die Typen und konvertiert in beide Fälle in Point2d.
        /// </summary>
        /// <returns>Teigha.Geometry.Point2d mit der Bildschirmgröße (Breite, Höhe)</returns>
        private Teigha.Geometry.Point2d GetScreenSize()
        {
            // SCREENSIZE may arrive as a Point2d or a Point3d; any other value yields (0,0).
            var value = Bricscad.ApplicationServices.Application.GetSystemVariable("SCREENSIZE");
            if (value is Teigha.Geometry.Point2d)
            {
                Teigha.Geometry.Point2d point2d = (Teigha.Geometry.Point2d)value;
                return point2d;
            }
            else if (value is Teigha.Geometry.Point3d)
            {
                Teigha.Geometry.Point3d point3d = (Teigha.Geometry.Point3d)value;
                return new Teigha.Geometry.Point2d(point3d.X, point3d.Y);
            }
            return new Teigha.Geometry.Point2d();
        }

        /// <summary>
        /// Überprüft ob Ansicht einen Zoom 0 aufweißt
        /// </summary>
        private bool IsScreenSize0(Bricscad.ApplicationServices.Document doc)
        {
            // The view counts as zoom 0 when the screen corners (0,0) and (width,height) both map
            // to world points within 15 units of the origin on each axis. For example, (3,-2) and
            // (12,8) pass, while (3,-2) and (20,8) fall through to the VIEWSIZE test.
            var bildschirmSize = GetScreenSize();

            //Linke untere Ecke
            var leftDown = doc.Editor.PointToWorld(new System.Drawing.Point(0, 0));
            //Rechte obere Ecke
            var leftUp = doc.Editor.PointToWorld(new System.Drawing.Point((int)bildschirmSize.X, (int)bildschirmSize.Y));

            //der Wert sollte eigentlich 0 sein, aber durch Diverse Ungenauigkeiten sind unwahrscheinlich doch alle nicht 0 :)
            if (Math.Abs(leftDown.X) < 15 && Math.Abs(leftDown.Y) < 15 && Math.Abs(leftUp.X) < 15 && Math.Abs(leftUp.Y) < 15)
                return true;

            //Überprüfung viewsize per Systemvariable
            double? vs = (double?)Bricscad.ApplicationServices.Application.GetSystemVariable("VIEWSIZE");
            // As a fallback, a view height below 2.5 drawing units also counts as zoom 0; a null
            // VIEWSIZE does not.
            if (vs != null && Math.Abs((double)vs) < 2.5)
                return true;


            return false;
        }        
        /// <summary>
        /// Es ist festgestellt worden, dass teilweise beim Abgleichen Objekte zweimal erzeugt werden (z.B. bei der GIPS_NEUES_PROJEKT).
        /// Daher zunächst alle vorhandenen Gips-Objekte löschen und danach alle neu zeichnen.
        /// </summary>
        private void DeleteAlleObjekte()
        {           

            // Every selected entity is passed to Erase. Entities that cannot be opened as map
            // elements are left in the drawing, and a failed or empty selection erases nothing.
            var selectionResult = GipsMap.SelectAllEntities(this._map.GetDocument());
            if (selectionResult.Status == Bricscad.EditorInput.PromptStatus.OK && selectionResult.Value != null && selectionResult.Value.Count > 0)
            {
                foreach (Teigha.DatabaseServices.ObjectId objectId in selectionResult.Value.GetObjectIds())
                {
                    this.Erase(objectId);
                }
            }
        }

        private void Erase(Teigha.DatabaseServices.ObjectId objectId)
        {
            // A null result (no map element for the id) means nothing is erased; otherwise the
            // element is erased and closed with true.
            MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(objectId, this._map, Teigha.DatabaseServices.OpenMode.ForWrite, false);
            if (mapElement != null)
            {
                mapElement.Erase();
                mapElement.Close(true);
            }
        }

        private void DeleteAlleZusaetze()
        {
            // The extras are erased in one transaction, committed once after the loop.
            Bricscad.EditorInput.PromptSelectionResult resAlle = GipsMap.SelectAlleZusaetze(this._map.GetDocument());
            if (resAlle.Status == Bricscad.EditorInput.PromptStatus.OK && resAlle.Value != null && resAlle.Value.Count > 0)
            {
                Teigha.DatabaseServices.Transaction transAll = this._map.AcadDatabase.TransactionManager.StartTransaction();
                using (transAll)
                {
                    foreach (var objectId in resAlle.Value.GetObjectIds())
                    {
                        // Each id has its own try/catch, so an exception is logged and the loop
                        // moves on to the next id instead of abandoning the transaction.
                        try
                        { 
                        
                        if (!objectId.IsNull && objectId.IsValid)
                        {
                            // Null or invalid ids are skipped; erased objects are not opened, and
                            // objects on locked layers are opened anyway so they can be erased.
                            var ent = transAll.GetObject(objectId, Teigha.DatabaseServices.OpenMode.ForWrite, false, true) as Teigha.DatabaseServices.Entity;
                            if (ent != null)
                            {
                                ent.Erase();
                                // Type and layer are logged after the erase, so the log lists
                                // every extra that was removed.
                                string info = ent.GetType().ToString() + " Layer:" + ent.Layer;
                                    Evdania.IO.Logger.Log.Message("Comparison.DeleteAlleZusaetze " + info);
                                }
                        }
                        }
                        catch (System.Exception ex)
                        {
                            Evdania.IO.Logger.Log.Message(ex);                          
                        }
                    }
                    transAll.Commit();
                }
            }
        }

        /// <summary>
        /// Recreates every element in a fixed order: first all drawable objects except areas,
        /// single dischargers, catchment areas and parcels, then the area split, then areas,
        /// catchment areas, parcels and single dischargers.
        /// </summary>
        private void AllesNeuzeichnen()
        {
            var man = this._map.Projekt.Daten.FreistellungsManager;

            foreach (var c in _map.Projekt.Daten.EntityList)
            {
                Evdania.Extran.Data.DataObjects.EvdaniaObjektDO objekt = c.Value as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
                if (objekt != null)
                {
                    // Areas, single dischargers and catchment areas are excluded here and parcels
                    // on the next line, so each of those four groups is drawn only once, in its
                    // own loop below.
                    if (objekt is Evdania.Extran.Data.DataObjects.IGipsObjectExt && !(objekt is Evdania.Extran.Data.DataObjects.FlaecheDO)  && !(objekt is Evdania.Extran.Data.DataObjects.EinzeleinleiterDO) && !(objekt is Evdania.Extran.Data.DataObjects.GipsEinzugsflaecheDO))
                    {
                        if (!(objekt is Evdania.Extran.Data.DataObjects.FlurstueckDO))
                            _map.CreateNewMapElement(objekt, true);
                    }
                }
            }

            // The area split runs after the non-area objects are drawn and before any FlaecheDO is
            // drawn.
            this.CheckFlaechenGeometrieAndSplit();

            foreach (var fläche in _map.Projekt.Daten.GetEnum<FlaecheDO>())
            {
                _map.CreateNewMapElement(fläche, true);
            }

            foreach (var einzugsfläche in _map.Projekt.Daten.GetEnum<GipsEinzugsflaecheDO>())
            {
                _map.CreateNewMapElement(einzugsfläche, true);
            }

            foreach (var flurstueck in _map.Projekt.Daten.GetEnum<FlurstueckDO>())
            {
                _map.CreateNewMapElement(flurstueck, true);
            }

            foreach (var ee in _map.Projekt.Daten.GetList<EinzeleinleiterDO>())
            {
                _map.CreateNewMapElement(ee, true);
            }

            // After drawing, the configuration manager is flagged as updated and the map marked as
            // created and compared, the same end state ObjekteAbleichen leaves.
            this._map.Projekt.ObjectConfigManager.SetAktualisiertFlag();

            _map.Condition = Drawing.ECondition.CreatedCompared;
        }

        /// <summary>
        /// Same grouping and order as AllesNeuzeichnen, but each object goes through
        /// ObjektAbgleichen, so only objects that need it are erased and recreated.
        /// </summary>
        private void ObjekteAbleichen()
        {
            var man = this._map.Projekt.Daten.FreistellungsManager;

            foreach (var c in _map.Projekt.Daten.EntityList)
            {
                var objekt = c.Value as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
                if (objekt != null)
                {
                    if (objekt is Evdania.Extran.Data.DataObjects.IGipsObjectExt && !(objekt is Evdania.Extran.Data.DataObjects.FlaecheDO) && !(objekt is Evdania.Extran.Data.DataObjects.GipsEinzugsflaecheDO) && !(objekt is Evdania.Extran.Data.DataObjects.EinzeleinleiterDO) && !(objekt is Evdania.Extran.Data.DataObjects.FlurstueckDO))
                    {
                        ObjektAbgleichen(objekt);
                    }
                }
            }

            // The area list is kept so the optional type pass below covers the same areas that
            // were just compared.
            var lst = _map.Projekt.Daten.GetList<FlaecheDO>();
            foreach (var fläche in lst)
            {
                ObjektAbgleichen(fläche);
            }

            // When the static flag is set, every area's type is derived from its GIPS type, and
            // the project variable "InitFlaechentypByGips" is then written as "False".
            if (Evdania.Extran.Data.DataObjects.FlaecheDO.InitFlaechtypByGips)
            {                
                foreach (var fläche in lst)
                {
                    fläche.SetFlaechentypByGips();
                }
                this._map.Projekt.Daten.SetVariable("InitFlaechentypByGips", false.ToString());
            }

            var lstEz = (this._map.Projekt.Daten.GetList<GipsEinzugsflaecheDO>());
            foreach (var einzugsfläche in lstEz)
            {
                // A catchment area with an empty configuration name is forced to redraw even when
                // nothing else changed.
                einzugsfläche.Redraw = einzugsfläche.Redraw || string.IsNullOrEmpty(einzugsfläche.Konfiguration); //Problem, Einzugsflaechen lagen auf dem Layer 0.
                ObjektAbgleichen(einzugsfläche);
                //Seit IDEVA 9.2 gibt es eine neue Eigenschaft Größe für die Einzugsfläche. Aufgrund der Konsistenz der Daten zum VZ 899 
                //wird hier die Fläche nachträglich berechnet.
                if (einzugsfläche.Groesse < 0.000001)
                {
                    einzugsfläche.Groesse = einzugsfläche.GetGeometry() == null ? 0 : einzugsfläche.GetGeometry().Area / 10000.0;
                }
            }

            // Parcels are enumerated by the type name "FlurstueckDO" rather than by generic type.
            foreach (EvdaniaObjektDO flurstueck in _map.Projekt.Daten.GetEnum("FlurstueckDO", true))
            {
                ObjektAbgleichen(flurstueck);
            }

            foreach (var ee in _map.Projekt.Daten.GetList<EinzeleinleiterDO>())
            {
                ObjektAbgleichen(ee);
            }

            this._map.Projekt.ObjectConfigManager.SetAktualisiertFlag();

            _map.Condition = Drawing.ECondition.CreatedCompared;
        }

        private void ObjektAbgleichen(EvdaniaObjektDO objekt)
        {
            // Without a Kennung the cutoff is DateTime.MinValue, so any LastModified after it
            // triggers a redraw. With a Kennung, an object modified one minute after LastSaved is
            // redrawn.
            DateTime lastOpenedTime = _map.Kennung != null ? _map.Kennung.LastSaved : DateTime.MinValue;

            Evdania.Extran.Data.DataObjects.IGipsObjectExt gipsObjektExt = objekt as Evdania.Extran.Data.DataObjects.IGipsObjectExt;
            // Objects lacking a configuration get the manager's standard one when it returns a
            // GipsObjectConfigurationDO; otherwise the configuration stays empty.
            if (gipsObjektExt != null && gipsObjektExt.GipsObjectExt_ConfigurationObj == null)
            {
                Evdania.Extran.Data.DataObjects.GipsObjectConfigurationDO config = _map.Projekt.ObjectConfigManager.GetStandardConfig(objekt) as Evdania.Extran.Data.DataObjects.GipsObjectConfigurationDO;
                if (config != null)
                {
                    objekt.SetGipsConfiguration(config);
                }
            }

            // Redraw is triggered by an explicit flag, by a missing handle (set by
            // GetHandlesFromDwg or DeleteAcadPolyline), or by a change after the last save.
            if (objekt.Redraw || !objekt.Handle.HasValue || objekt.LastModified > lastOpenedTime)
            {
                // The existing entity is erased first when its handle resolves to a valid
                // ObjectId, so the object is not drawn twice; a stale or unresolvable handle
                // simply skips the erase.
                if (objekt.Handle.HasValue)
                {
                    Teigha.DatabaseServices.ObjectId objId = Drawing.ObjectIdFromHandle(_map.AcadDatabase, objekt.Handle.Value);
                    if (objId.IsValid)
                    {
                        Erase(objId);
                    }
                }

                _map.CreateNewMapElement(objekt, true);
            }
        }


        /// <summary>
        /// Laut GIPS209 Aktualisieren: Bei wechselseitiger Überdeckung von unmittelbaren (normal angelegten) Punktquellund Flächennutzung (MultiPolygon/Donutflächen) sollen die überdeckten Teile der Flächennutzungem Schwerpunkt der Punktquellzugeordnet werden
        /// </summary>
        public void CheckFlaechenGeometrieAndSplit()
        {
            // Delegates to the MultiPolygonUsage created in the constructor for the same map.
            _multiPolygonUsage.CheckFlaechenGeometrieAndSplit();
        }
    }
}
