/*
 * Synchronizes a project's business objects with the elements of an AutoCAD drawing, either
 * incrementally (Abgleich) or by erasing and redrawing everything (Neuzeichnen). Both entry points
 * follow the same path: they check for data and an open document, switch the map's database
 * handler and drawing reactor off, refresh manhole coordinates and edge geometry, and stamp
 * drawing handles onto the data in GetHandlesFromDwg. Then, under one document lock, they run
 * Init, stop early for large projects via CheckBigProjekt, and draw. Finally they clear
 * GeomChanged on all areas, reattach the handler and reactor, and adjust the zoom. Init must run
 * before any drawing step because it installs the active scale, configurations and layers that
 * drawing relies on.
 */
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

using Evdania.Gips.Properties;
using Evdania.Gips.UI;

using Evdania.IO.Logger;

using System.Windows.Forms;

using global::Gips.Interface;
using Gips.Interface;

using Scale = Evdania.Extran.Data.DataObjects.GipsMassstabDO;

using Autodesk.AutoCAD.Geometry;

using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
    /// <summary>
    /// Holds one map and a MultiPolygonUsage built from it; every step reads and writes project
    /// data and the drawing through _map.
    /// </summary>
    class Comparison
    {
        /// <summary>
        /// Source of both sides of the comparison: the project data (Projekt.Daten) and the AutoCAD
        /// database and document.
        /// </summary>
        private GipsMap _map;
        /// <summary>
        /// Built once in the constructor from the same map; CheckFlaechenGeometrieAndSplit
        /// delegates to it.
        /// </summary>
        private MultiPolygonUsage _multiPolygonUsage;

        /// <summary>
        /// Captured once per instance and passed as the last argument to every
        /// DeactivatableMessageBox.Show in CheckGeometry, so all geometry error messages of one
        /// instance share this value.
        /// </summary>
        string uniqueIdentifier = DateTime.Now.ToString();

        /// <summary>
        /// Building an instance already updates the project's validator, before either entry point
        /// runs.
        /// </summary>
        public Comparison(GipsMap map)
        {
            _map = map;
            _multiPolygonUsage = new MultiPolygonUsage(map);

            _map.Projekt.UpdateValidatorMultipartDonutFlaechen();
        }

        /// <summary>
        /// Returns false only when CheckBigProjekt stops the run; no data, a missing database or a
        /// missing document all return true without comparing.
        /// </summary>
        public bool Abgleich()
        {
            // Without project data there is nothing to compare, and the run counts as successful.
            if (_map.Projekt.Daten == null)
                return true;

            if (_map.AcadDatabase == null)
            {
                // With no AutoCAD database the map is opened instead of compared; the caller still
                // gets true.
                _map.Open();
                return true;
            }
            Document doc = _map.GetDocument();
            if (doc == null)
            {
                _map.Open();
                return true;
            }

            // Switched off here with false and on again with true only after all drawing changes;
            // the early exit through CheckBigProjekt switches it on inside that method.
            _map.AddDbEventHandler(false);

            // Disconnected for the whole run; both the normal and the early exit call SetMap to
            // connect the map again.
            GipsDrawingReactor.Instance.DisconnectMap(_map);

            // Manholes with a reference take X, Y and Sohlhoehe from it; manholes without one keep
            // their coordinates here, unlike in Neuzeichnen, where they are deleted.
            _map.Projekt.Daten.GetList<IsySchachtDO>().ForEach(ent =>
            {
                if (ent.SchachtRef != null)
                {
                    ent.SetCoordinates(ent.SchachtRef.XKoordinate, ent.SchachtRef.YKoordinate, ent.SchachtRef.Sohlhoehe);
                }
            });

            // Edge geometry is repaired before handles are stamped and before drawing, so elements
            // are drawn from the repaired geometry.
            _map.Projekt.Daten.GetList<KanteDO>().ForEach(ent =>
            {
                ent.CheckRepairGeometry();
            });

            // Takes its own document lock; its false result for a failed selection is not checked
            // here.
            GetHandlesFromDwg();

            // All drawing changes happen under one document lock. If CheckBigProjekt stops the
            // run, GeomChanged is reset and the reactor connected again before returning.
            using (doc.LockDocument())
            {
                // Must precede CheckBigProjekt and ObjekteAbleichen because it sets the static
                // scale values and creates the configurations and layers the drawing code uses.
                Init();
                if (!CheckBigProjekt())
                {
                    // GeomChanged is cleared on the early exit as well, so area changes are not
                    // carried into the next run.
                    _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
                    {
                        ent.GeomChanged = false;
                    });
                    GipsDrawingReactor.Instance.SetMap(_map);
                    return false;
                }
                // Incremental path: only objects flagged for redraw, without a handle or modified
                // since the last save are redrawn.
                ObjekteAbleichen();
            }

            // GeomChanged is read by CheckGeometry during stamping; clearing it here marks the
            // changes as consumed by this run.
            _map.Projekt.Daten.GetList<FlaecheDO>().ForEach(ent =>
            {
                ent.GeomChanged = false;
            });

            _map.AddDbEventHandler(true);

            GipsDrawingReactor.Instance.SetMap(_map);

            // True lets ZoomBack also restore the zoom stored in the map's Kennung.
            ZoomBack(true);

            return true;
        }

        /// <summary>
        /// Die aktuelle Netzsicht wird evtl neu "gezoomt"
        /// </summary>
        /// <param name="useGipsLastZoom">Wenn true, dann wird evtl. der letzte Netzsichtzoom verwendet</param>
        private void ZoomBack(bool useGipsLastZoom)
        {
            Document doc = _map.GetDocument();
            // A near-zero view (see IsScreenSize0) is first sent a zoom-previous command.
            if (IsScreenSize0(doc))
            {
                doc.SendStringToExecute("_zoom _p ", false, true, true);
            }

            // Letzten "Zoom" verwenden
            if (useGipsLastZoom)
            {
                // The stored zoom is sent only when a Kennung exists, the view is still near zero,
                // HasZoom is set and the zoom string is not empty.
                if (_map.Kennung != null)
                {
                    if (IsScreenSize0(doc))
                    {
                        if (_map.Kennung.HasZoom)
                        {
                            string zoom = _map.Kennung.GetZoomString();
                            if (!string.IsNullOrEmpty(zoom))
                                doc.SendStringToExecute(zoom, false, true, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full redraw with the same return contract as Abgleich: false only when CheckBigProjekt
        /// stops the run.
        /// </summary>
        public bool Neuzeichnen()
        {
            if (_map.Projekt.Daten == null)
                return true;

            if (_map.AcadDatabase == null)
            {
                _map.Open();
                return true;
            }
            Document doc = _map.GetDocument();
            if (doc == null)
            {
                _map.Open();
                return true;
            }

            _map.AddDbEventHandler(false);

            GipsDrawingReactor.Instance.DisconnectMap(_map);

            // Manholes whose reference cannot be resolved are collected here and deleted only
            // after the ForEach finishes.
            List<IsySchachtDO> isySchacht2Delete = new List<IsySchachtDO>();

            _map.Projekt.Daten.GetList<IsySchachtDO>().ForEach(ent =>
            {
                // Validate runs first, so SchachtRef is established before it is read below.
                ent.Validate(); // damit Schachtverknüpfung hergestellt wird

                if (ent.SchachtRef != null)
                {
                    ent.SetCoordinates(ent.SchachtRef.XKoordinate, ent.SchachtRef.YKoordinate, ent.SchachtRef.Sohlhoehe);
                }
                else
                {
                    isySchacht2Delete.Add(ent);
                }
            });

            // Deletes in reverse order of collection, one data object at a time.
            for (int i = isySchacht2Delete.Count - 1; i >= 0; i--)
            {
                _map.Projekt.Daten.Delete(isySchacht2Delete[i]);
            }

            _map.Projekt.Daten.GetList<KanteDO>().ForEach(ent =>
            {
                ent.CheckRepairGeometry();
            });

            // Handles are stamped even though all elements are erased below; the stamping also
            // repairs area flags and geometry in CheckGeometry.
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

                // Order matters: map elements are erased, then the GIPS additions, and only then
                // is everything drawn again.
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

            // False limits ZoomBack to the zoom-previous step for a near-zero view; the stored
            // Kennung zoom is not used after a full redraw.
            ZoomBack(false);

            return true;
        }

        /**
         * Setzt entweder die Handle oder altert die Objekte
         */
        private bool GetHandlesFromDwg()
        {
            bool rtn = true;
            // Maps each data id to the drawing ObjectId of its stored handle; every id found in
            // the drawing is removed below, so whatever remains afterwards has no drawing element.
            Dictionary<int, ObjectId> handleMap = GetHandleMap();

            // An empty map means the data has no objects to stamp, so the drawing is not touched.
            if (handleMap == null || handleMap.Count == 0)
                return true; // hat keinen Sinn sonst evtl. fehlerhafte Stempelung durch ObjectIds.

            Document doc = _map.GetDocument();
            using (doc.LockDocument())
            {
                // Every entity is visited; entities that GetMapAcadElement does not return are
                // skipped.
                PromptSelectionResult result = GipsMap.SelectAllEntities(doc);

                if (result.Status == PromptStatus.OK)
                {
                    SelectionSet objectSet = result.Value;
                    if (objectSet != null)
                    {
                        ObjectId[] arrayIds = objectSet.GetObjectIds();
                        if (arrayIds != null)
                        {
                            foreach (ObjectId objectId in arrayIds)
                            {
                                MapAcadElement mapPolyline = MapAcadElement.GetMapAcadElement(objectId, _map);
                                if (mapPolyline != null)
                                {
                                    // An element whose id is no longer in the project data goes to
                                    // the erase branch below.
                                    IGipsObjectExt data = _map.Projekt.Daten.GetById(mapPolyline.Id) as IGipsObjectExt;
                                    if (data != null)
                                    {
                                        // Removing the id marks the data object as present in the
                                        // drawing.
                                        handleMap.Remove(mapPolyline.Id);

                                        // 17.03.2017 Zweite Bedingung wurde ergaenzt, sonst verkleinert sich die Datenbank-version bei jedem Stempeln. 
                                       if (objectId.Handle.Value != (data.GipsObjectExt_Handle ?? -1))
                                       {
                                           // The handle and the redraw flag are written only when
                                           // they differ; a stored null compares as -1, so an
                                           // object without a handle is always stamped. Example:
                                           // stored 0x2A1 and drawing 0x2A1 changes nothing, while
                                           // stored null against 0x2A1 sets the handle and Redraw.
                                           data.GipsObjectExt_Handle = objectId.Handle.Value;
                                           data.GipsObjectExt_Redraw = true;
                                        }

                                        // Objects without a configuration get a configuration name
                                        // only if their GipsNo maps to a point class; the redraw
                                        // flag then applies it. Other classes are left unchanged
                                        // here.
                                        if (data.GipsObjectExt_ConfigurationObj == null) // 20.08.2012
                                        {
                                            Gips7Classes? gip = GipsObjekttyp.ToGips7Classes((data as EvdaniaObjektDO).GipsNo);
                                            if (gip != null && GipsObjekttyp.IsPoint(gip.Value))
                                            {
                                                (data as EvdaniaObjektDO).Konfiguration = _map.Projekt.ObjectConfigManager.ConfigName(gip.Value);
                                                data.GipsObjectExt_Redraw = true;
                                            }
                                        }

                                        // Areas also have their polygon flags, geometry and type
                                        // checked against the drawing entity.
                                        if (data is IFlaeche)
                                        {
                                            CheckGeometry(data as IFlaeche, mapPolyline);
                                            
                                        }
                                    }
                                    else // Das Element hat keine Gips-Daten mehr -> löschen (kann in einer alten Sicherung vorkommen)
                                    {
                                        // The element is reopened for write and erased from the
                                        // drawing, because its data no longer exists.
                                        mapPolyline = MapAcadElement.GetOpenMapAcadElement(objectId, _map, OpenMode.ForWrite);
                                        if (mapPolyline != null)
                                        {
                                            mapPolyline.Data = data;
                                            mapPolyline.Erase();
                                            mapPolyline.Close(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the selection fails the method returns false, but the loop below still
                    // runs over the untouched map, so every mapped object loses its handle and is
                    // flagged for redraw.
                    rtn = false;
                }

                // Nach der Stempelungen haben immer noch Objekte aus der GipsDB eine Handle != null
                foreach (int id in handleMap.Keys)
                {
                    // Example: with three ids in the map and two found in the drawing, only the
                    // remaining one gets a null handle and Redraw set.
                    IGipsObjectExt data = _map.Projekt.Daten.GetById(id) as IGipsObjectExt;
                    if (data != null) // die Daten könnten schon gelöscht sein!
                    {
                        // Muss ins dwg gezeichnet werden
                        data.GipsObjectExt_Handle = null;
                        data.GipsObjectExt_Redraw = true;
                    }
                }
            }

            return rtn;
        }

        /**
         * Überprüft die Geometrie der Flächen
         */
        private void CheckGeometry(IFlaeche flaeche, MapAcadElement element)
        {
            // The element's main object is examined, which can differ from the selected ObjectId.
            ObjectId ObjectId = element.MainObjectId;

            // Flächenflags reparieren 755!
            FlaecheDO fl = flaeche as FlaecheDO;

            // FlaecheDO additionally maintains IstPolygonalflaeche, the area type and its
            // configuration; other IFlaeche objects only have their geometry reconciled in the
            // else branch.
            if (fl != null)
            {
                using (Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                {
                    // Opened for read; DeleteAcadPolyline upgrades it to write only when drawing
                    // data must be removed.
                    Entity tempElement = trans.GetObject(ObjectId, OpenMode.ForRead, false) as Entity;

                    if (tempElement is Polyline)
                    {
                        // A polyline entity means a polygonal area; the flag is corrected below if
                        // no geometry can be built.
                        fl.IstPolygonalflaeche = true;

                        if (fl.Geometry == null) // zb. wegen wird neu; ist natürlich nicht optimal, es können aber Fälle auftreten, wo dies notwendig ist!
                        {
                            // When the data has no geometry, it is built from the drawing
                            // polyline; a failure shows the error message but the run continues.
                            if (! Acad2DotSpatial.SetMPolygon(fl, (Polyline)tempElement))
                            { // Dann schauen wir doch nochmal ob wirklich Flächen vorhanden sind.
                                DeactivatableMessageBox.Show($"{GipsProject.ObjektName(flaeche as EvdaniaObjektDO)}: Es konnte keine Fächengeometrie erzeugt werden.", $"GIPS-Fehler bei Erzeugung der Flächengeometrie",
                                MessageBoxButtons.OK, uniqueIdentifier);
                            }
                            // Ends up true only if SetMPolygon produced a geometry.
                            fl.IstPolygonalflaeche = fl.Geometry == null ? false : true ; 
                        }
                        else if (fl.GeomChanged)
                        {
                            // 20171020 Flächentyp prüfen
                            fl.SetGipsFlaechentyp();

                            // For changed geometry the drawing entity's extended data is erased
                            // and the handle set to null; a null handle makes ObjektAbgleichen
                            // draw the area anew from the data.
                            DeleteAcadPolyline(fl, tempElement, trans);

                            // The configuration is looked up by the name that belongs to the area
                            // type just set, and then applied to update the appearance.
                            GipsAreaConfigurationDO config = _map.Projekt.Daten.GetByName<GipsAreaConfigurationDO>(_map.Projekt.ObjectConfigManager.ConfigName(Gips7Classes.FlaecheDO,(int)fl.GipsFlaechentyp.Value));
                            fl.SetGipsConfiguration(config); // das Aussehen aktualisieren
                        }
                        else
                        {
                            // Unchanged geometry: the area type is taken from the drawing element,
                            // and only a non-null type is applied to the data.
                            fl.GipsFlaechentyp = (element as MapArea).GipsFlaechentyp;
                            if (fl.GipsFlaechentyp != null)
                                fl.SetFlaechentypByGips();
                        }
                    }
                    else
                    {
                        // A non-polyline entity is not a polygonal area; if the data already has a
                        // geometry, the drawing content is removed so the area is redrawn from the
                        // data.
                        fl.IstPolygonalflaeche = false;

                        if (fl.Geometry != null)
                            DeleteAcadPolyline(fl, tempElement, trans);
                    }
                    // Committing makes the upgraded opens and extended data erasures permanent.
                    trans.Commit();
                }
            }
            else
            {
                {
                    using (Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                    {
                        Entity tempElement = trans.GetObject(ObjectId, OpenMode.ForRead, false) as Entity;

                        if (tempElement is Polyline)
                        {
                            if (flaeche.Geometry == null) // zb. wegen wird neu; ist natürlich nicht optimal, es können aber Fälle auftreten, wo dies notwendig ist!
                            {
                                if (! Acad2DotSpatial.SetMPolygon(flaeche, (Polyline)tempElement))
                                { // Dann schauen wir doch nochmal ob wirklich Flächen vorhanden sind.
                                    DeactivatableMessageBox.Show($"{GipsProject.ObjektName(flaeche as EvdaniaObjektDO)}: Es konnte keine Fächengeometrie erzeugt werden.", $"GIPS-Fehler bei Erzeugung der Flächengeometrie",
                                    MessageBoxButtons.OK, uniqueIdentifier);
                                }
                            }
                            else if (flaeche.GeomChanged && flaeche.Geometry != null)
                            {
                                // Only changed geometry causes drawing data to be removed;
                                // unchanged geometry leaves the entity as it is.
                                DeleteAcadPolyline(flaeche, tempElement, trans);
                            }
                        }
                        else
                        {
                            if (flaeche.Geometry != null)
                                DeleteAcadPolyline(flaeche, tempElement, trans);
                        }

                        // Both branches commit the same transaction, including after a failed
                        // SetMPolygon.
                        trans.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Löscht den Inhalt der Polylinie und setzt das Stempel-Handle auf null
        /// </summary>
        /// <param name="flaeche"></param>
        /// <param name="tempElement"></param>
        /// <param name="trans"></param>
        private static void DeleteAcadPolyline(IFlaeche flaeche, Entity tempElement, Transaction trans)
        {
            // Required because the entity was opened for read by the caller.
            tempElement.UpgradeOpen();
            GipsXData gxd = new GipsXData();
            // Extended data is read from the entity first so that EraseAll works on what was read,
            // inside the caller's transaction.
            gxd.ReadXD(tempElement);
            gxd.EraseAll(tempElement, trans);
            // A null handle is what later triggers a redraw in ObjektAbgleichen.
            flaeche.Handle = null;
        }

        /// <summary>
        /// Alternative stamping: clears every handle first, then sets handles unconditionally from
        /// the drawing; objects not found stay without a handle, and area type and polygon flag
        /// come straight from the drawing.
        /// </summary>
        private bool GetHandlesFromDwg_org()
        {
            bool rtn = true;

            // Every EvdaniaObjektDO starts without a handle, so only objects found in the drawing
            // get one back.
            SetHandlesNull();

            Document doc = _map.GetDocument();
            using (doc.LockDocument())
            {
                PromptSelectionResult result = GipsMap.SelectAllEntities(doc);

                if (result.Status == PromptStatus.OK)
                {
                    SelectionSet objectSet = result.Value;
                    if (objectSet != null)
                    {
                        ObjectId[] arrayIds = objectSet.GetObjectIds();
                        if (arrayIds != null)
                        {
                            foreach (ObjectId objectId in arrayIds)
                            {
                                MapAcadElement mapPolyline = MapAcadElement.GetMapAcadElement(objectId, _map);
                                if (mapPolyline != null)
                                {
                                    IGipsObjectExt data = _map.Projekt.Daten.GetById(mapPolyline.Id) as IGipsObjectExt;
                                    if (data != null)
                                    {
                                        // Written without comparing against the stored value and
                                        // without setting a redraw flag.
                                        data.GipsObjectExt_Handle = objectId.Handle.Value;

                                        if (data.GipsObjectExt_ConfigurationObj == null) // 20.08.2012
                                        {
                                            Gips7Classes? gip = GipsObjekttyp.ToGips7Classes((data as EvdaniaObjektDO).GipsNo);
                                            if (gip != null && GipsObjekttyp.IsPoint(gip.Value))
                                                (data as EvdaniaObjektDO).Konfiguration = _map.Projekt.ObjectConfigManager.ConfigName(gip.Value);
                                        }


                                        // Areas take their type from the drawing element, and are
                                        // polygonal exactly when the entity is a polyline.
                                        if (data is FlaecheDO)
                                        {
                                            FlaecheDO fl = data as FlaecheDO;
                                            fl.GipsFlaechentyp = (mapPolyline as MapArea).GipsFlaechentyp;

                                            using (Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction())
                                            {
                                                if (trans.GetObject(objectId, OpenMode.ForRead) is Polyline)
                                                    fl.IstPolygonalflaeche = true;
                                                else
                                                    fl.IstPolygonalflaeche = false;

                                                trans.Commit();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        mapPolyline = MapAcadElement.GetOpenMapAcadElement(objectId, _map, OpenMode.ForWrite);
                                        if (mapPolyline != null)
                                        {
                                            mapPolyline.Data = data;
                                            mapPolyline.Erase();
                                            mapPolyline.Close(true);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A failed selection returns false and leaves every handle null after
                    // SetHandlesNull.
                    rtn = false;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Prepares drawing state in a fixed order: registers the application for extended data,
        /// sets the active scale, loads text styles, initializes the managers, configurations and
        /// layers, and picks the standard colouring settings.
        /// </summary>
        public void Init()
        {
            // Anwendung registrieren
            GipsXData gxd = new GipsXData();
            // Registering the application is needed before extended data is written to any entity.
            gxd.RegApp(_map.AcadDatabase);

            // Standard scales exist before the active one is read.
            _map.GipsMassstab.CreateStandard();

            // neuen Massstab erzeugen
            GipsMassstabDO massstab = _map.GipsMassstab.GetActiveMassstabDo();
            // The same active scale is stored in static members of several types, so all later
            // drawing uses the scale from the most recent Init.
            MapArea.Massstab = massstab;
            GipsLabelConfigurationDO.Massstab = massstab;
            GipsArrowConfigurationDO.Massstab = massstab;
            GipsObjectConfigurationDO.GipsMassstab = massstab;

            // Refreshed on every run, so styles added to the drawing since the last run are picked
            // up.
            _map.dictTextStyle = _map.GetTextStyleDict();

            // Flächenmanager initialisieren
            _map.Projekt.FlaechenManager.Init();

            // Standard configurations are created, then updated, then their layers are created, in
            // that order.
            _map.Projekt.ObjectConfigManager.CreateStandardConfigs();
            _map.Projekt.ObjectConfigManager.UpdateConfigs();
            _map.Projekt.ObjectConfigManager.CreateAllLayer();

            // Default point and line configurations are checked against the current database.
            _map.StandardConfigurationMapPoint.Check(_map.AcadDatabase);
            _map.StandardConfigurationMapLine.Check(_map.AcadDatabase);

            // Einzugsflächenmanager initialisieren
            _map.Projekt.EinzugsflaechenManager.Init();

            // Freistellungs-Manager initialisieren für Flaeche laden
            var freiManager = _map.Projekt.Daten.FreistellungsManager;

            // Flags für Farbeinstellung initialisieren
            List<GipsColoringPartsDO> lst = _map.Projekt.Daten.GetList<GipsColoringPartsDO>(ent => ent.ColoringPartsEinstellung == EGipsColoringPartsEinstellung.Standardeinstellung);
            // The first entry with Standardeinstellung becomes the standard; with none the value
            // is null.
            _map.ColoringPartsDoStandard = lst.Count > 0 ? lst[0] : null;
            // An entry without EinfaerbeTeile is treated the same as having no standard entry.
            if (_map.ColoringPartsDoStandard != null && _map.ColoringPartsDoStandard.EinfaerbeTeile == null)
            {
                _map.ColoringPartsDoStandard = null;
            }

            // The message appears only when the conversion check returns false and there is at
            // least one entry.
            if (!_map.Projekt.Daten.FreistellungsManager.CheckConvertFreistellung751() &&_map.Projekt.Daten.FreistellungsManager.Count > 0)
            {
                MessageBox.Show(Resources.CheckConvertFreistellung751);
            }

        }

        /// <summary>
        /// Prüfen, ob das Projekt "groß" ist. Dann muss der Schirm auf der Größe 0 sein, damit die Attributs-Einzoom-Ansichten nicht zu lange dauern
        /// </summary>
        /// <returns></returns>
        private bool CheckBigProjekt()
        {
            Document doc = _map.GetDocument();

            // A project is big when the pipe count strictly exceeds the BigProject setting.
            // Example: with a setting of 5000, 5000 pipes is not big and 5001 is.
            var rohrCount = _map.Projekt.Daten.GetCount<RohrDO>();
            _map.Projekt.IsBigProject = (rohrCount > _map.Projekt.EinstellungenAllgemein.BigProject);
            
            // A big project is drawn only at near-zero view size. Otherwise the handler is
            // switched back on here, the gips_zoom0 command is queued, the map is saved, the user
            // is told what to do, and false stops the caller.
            if (_map.Projekt.IsBigProject && !IsScreenSize0(doc))
            {
                _map.AddDbEventHandler(true);
                doc.SendStringToExecute("gips_zoom0 ", false, true, true);
                _map.Save();
                MessageBox.Show(string.Format(Properties.Resources.ComparisonBigProject, _map.Projekt.EinstellungenAllgemein.BigProject));
                MessageBox.Show(Properties.Resources.Comparison_NetzansichtAktualisierenAusfuehren, "GIPS");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears the handle of every EvdaniaObjektDO in the project data.
        /// </summary>
        private void SetHandlesNull()
        {
            foreach (KeyValuePair<int, IBusinessEntity> item in _map.Projekt.Daten.EntityList)
            {
                EvdaniaObjektDO io = item.Value as EvdaniaObjektDO;
                if (io != null)
                    io.Handle = null;
            }
        }

        /// <summary>
        /// Objects without a handle are included with ObjectId.Null, so GetHandlesFromDwg also
        /// resets and redraws them when no drawing element carries their id.
        /// </summary>
        private Dictionary<int, ObjectId> GetHandleMap()
        {
            Dictionary<int, ObjectId> rtn = new Dictionary<int, ObjectId>();

            foreach (KeyValuePair<int, IBusinessEntity> item in _map.Projekt.Daten.EntityList)
            {
                EvdaniaObjektDO io = item.Value as EvdaniaObjektDO;
                // Objects that are not EvdaniaObjektDO or whose GipsNo is -1 take no part in
                // stamping.
                if (io == null || io.GipsNo == -1)
                {
                    // this object's not something we need!
                }
                else
                {
                    if (io.Handle.HasValue)
                    {
                        rtn.Add(io.Id, Drawing.ObjectIdFromHandle(_map.AcadDatabase, io.Handle.Value));
                    }
                    else
                    {
                        rtn.Add(io.Id, ObjectId.Null);
                    }
                }
            }
            return rtn;
        }
        /// <summary>
        /// Liefert die aktuelle Zeichnungsgröße
        /// </summary>
        /// <returns></returns>
        private Point2d GetScreenSize()
        {
            // SCREENSIZE holds the current viewport size in pixels.
            return (Point2d)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("SCREENSIZE");
        }

        /// <summary>
        /// Überprüft ob der letzte Schirm größe 0 war (besser ~0)
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private bool IsScreenSize0(Document doc)
        {
            // The pixel corners (0,0) and (width,height) are converted to world coordinates.
            Point2d screenSize = GetScreenSize();
            Point3d pointMin = doc.Editor.PointToWorld(new System.Drawing.Point(0, 0));
            Point3d pointMax = doc.Editor.PointToWorld(new System.Drawing.Point((int)screenSize.X, (int)screenSize.Y));

            // All four coordinates within 15 units of the origin count as size zero. Example:
            // corners (-3,2) and (10,8) give true.
            if (Math.Abs(pointMin.X) < 15 && Math.Abs(pointMin.Y) < 15 && Math.Abs(pointMax.X) < 15 && Math.Abs(pointMax.Y) < 15)
            {
                return true;
            }

            // Otherwise VIEWSIZE, the view height in drawing units, decides: a value below 2.5,
            // such as 1.0, also counts as size zero.
            double? viewSize = (double?)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("VIEWSIZE");
            if (viewSize != null && Math.Abs(viewSize.Value) < 2.5) // verbleibender Wert??
            {
                return true;
            }
            return false;
        }

        private void DeleteAlleObjekte()
        {
            Document doc = _map.GetDocument();
            // Selects every entity; each one goes through Erase, which skips entities that are not
            // map elements.
            PromptSelectionResult result = GipsMap.SelectAllEntities(doc);

            if (result.Status == PromptStatus.OK && result.Value != null && result.Value.Count > 0)
            {
                ObjectId[] objectIds = result.Value.GetObjectIds();
                foreach (ObjectId objectId in objectIds)
                {
                    Erase(objectId);
                }
            }
        }

        private void Erase(ObjectId objectId)
        {
            // The last argument is passed as false, unlike the erase in GetHandlesFromDwg, which
            // uses the defaults.
            MapAcadElement mapElement = MapAcadElement.GetOpenMapAcadElement(objectId, _map, OpenMode.ForWrite, false);
            if (mapElement != null)
            {
                mapElement.Erase();
                mapElement.Close(true);
            }
        }

        /// <summary>
        /// Löscht alle Zusätze mit Layername beginnend mit GIPS_
        /// </summary>
        private void DeleteAlleZusaetze()
        {
            Document doc = _map.GetDocument();
            // Selects only the additions, which the map elements pass leaves behind.
            PromptSelectionResult result = GipsMap.SelectAlleZusaetze(doc);

            if (result.Status == PromptStatus.OK && result.Value != null && result.Value.Count > 0)
            {
                // A single transaction for all additions, committed once after the loop.
                Transaction trans = _map.AcadDatabase.TransactionManager.StartTransaction();
                using (trans)
                {   // eine Transaktion für alle!
                    ObjectId[] objectIds = result.Value.GetObjectIds();
                    foreach (ObjectId objectId in objectIds)
                    {
                        // Each object has its own try, so a failure is logged and the remaining
                        // objects are still erased.
                        try
                        {
                            // Null or invalid ids are skipped; the fourth GetObject argument opens
                            // objects even on locked layers.
                            if (!objectId.IsNull && objectId.IsValid)
                            {
                                // Lese OpenCurrentDB für das Editieren erst danach ist UpgradeOpen möglich.
                                Entity fip = trans.GetObject(objectId, OpenMode.ForWrite, false, true) as Entity;
                                if (fip != null)
                                {
                                    fip.Erase();
                                    string name = fip.GetType() + " Layer:" + fip.Layer;
                                    Logger.Log.Message("Comparison.DeleteAlleZusaetze " + name);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex);
                        }
                    }
                    // One commit makes all erasures in this run permanent.
                    trans.Commit();
                }
            }
        }
        /// <summary>
        /// Es wird alles neu gezeichnet. (Kanten bzw. Flächen bzw. Punkte, aber keine Zusätze)
        /// </summary>
        private void AllesNeuzeichnen()
        {
            // Freistellungs-Manager vorher initialisieren für Flaeche laden, ansonsten passiert dass bei jedem Zeichnen
            var freiManager = _map.Projekt.Daten.FreistellungsManager; 
            // Flächen und Flurstücke am Ende neu zeichnen, da die Flächen exterene Ketten anziehen können wg. Polygonübergängen
            foreach (KeyValuePair<int, IBusinessEntity> item in _map.Projekt.Daten.EntityList)
            {
                // First pass draws everything except areas, Einzeleinleiter, catchment areas and
                // parcels; these follow below in a fixed order.
                EvdaniaObjektDO io = item.Value as EvdaniaObjektDO;
                if (io != null && (io is IGipsObjectExt) && !(io is FlaecheDO) && !(io is EinzeleinleiterDO) && !(io is GipsEinzugsflaecheDO) && !(io is FlurstueckDO))
                {
                    _map.CreateNewMapElement(io, true);
                }
            }

            // Area geometry is checked and split before any area is drawn.
            CheckFlaechenGeometrieAndSplit();

            // Flächen zeichnen
            foreach (var item in _map.Projekt.Daten.GetEnum<FlaecheDO>())
            {
                // Areas are drawn after the first pass, then catchment areas, parcels and finally
                // Einzeleinleiter.
                _map.CreateNewMapElement(item, true);
            }

            // Einzugsflächen zeichnen
            foreach (var item in _map.Projekt.Daten.GetEnum<GipsEinzugsflaecheDO>())
            {
                _map.CreateNewMapElement(item, true);
            }

            // Flurstücke zeichnen
            foreach (var item in _map.Projekt.Daten.GetEnum<FlurstueckDO>())
            {
                _map.CreateNewMapElement(item, true);
            }

            // Se-Anschlüsse zeichnen
            foreach (EinzeleinleiterDO io in _map.Projekt.Daten.GetList<EinzeleinleiterDO>())
            {
                _map.CreateNewMapElement(io, true);
            }

            // Marks the configurations as updated once everything is drawn.
            _map.Projekt.ObjectConfigManager.SetAktualisiertFlag();

            // The map is in the compared state after a full redraw, just as after an incremental
            // one.
            _map.Condition = Drawing.ECondition.CreatedCompared;
        }

        private void ObjekteAbleichen()
        {
            // Freistellungs-Manager vorher initialisieren für Flaeche laden, ansonsten passiert dass bei jedem Zeichnen
            var freiManager = _map.Projekt.Daten.FreistellungsManager;

            // Same filter as in AllesNeuzeichnen; the excluded types are compared afterwards in a
            // fixed order.
            foreach (KeyValuePair<int, IBusinessEntity> item in _map.Projekt.Daten.EntityList)
            {
                EvdaniaObjektDO io = item.Value as EvdaniaObjektDO;
                if (io != null && (io is IGipsObjectExt) && !(io is FlaecheDO) && !(io is GipsEinzugsflaecheDO) && !(io is EinzeleinleiterDO) && !(io is FlurstueckDO))
                {
                    ObjektAbgleichen(io);
                }
            }

            // Fetched once, so the same areas are compared and then given their type below.
            var flaechen = _map.Projekt.Daten.GetList<FlaecheDO>();

            foreach (FlaecheDO flaeche in flaechen)
            {
                ObjektAbgleichen(flaeche);
            }

            // Only when the flag is set are area types derived from Gips, after all areas are
            // compared; the project variable is then written as False.
            if (FlaecheDO.InitFlaechtypByGips)
            {
                foreach (FlaecheDO flaeche in flaechen)
                {
                    flaeche.SetFlaechentypByGips();
                }
                _map.Projekt.Daten.SetVariable("InitFlaechentypByGips", "False");
            }

            foreach (GipsEinzugsflaecheDO einzugsflaeche in _map.Projekt.Daten.GetList<GipsEinzugsflaecheDO>())
            {
                // A catchment area without a configuration name is redrawn even if not otherwise
                // flagged.
                einzugsflaeche.Redraw = einzugsflaeche.Redraw || string.IsNullOrEmpty(einzugsflaeche.Konfiguration);
                ObjektAbgleichen(einzugsflaeche);
                
                // A size below 1e-6 counts as unset and is computed as geometry area divided by
                // 10000; without a geometry it becomes 0. Example: area 25000 gives 2.5.
                if (einzugsflaeche.Groesse < 0.000001)
                {
                    einzugsflaeche.Groesse = einzugsflaeche.GetGeometry()?.Area/10000 ?? 0;
                }
            }

            // Parcels come from the string-keyed enumeration and are cast to FlurstueckDO.
            foreach (var flurstueckBusiness in _map.Projekt.Daten.GetEnum("FlurstueckDO", true))
            {
                var flurstueck = (FlurstueckDO)flurstueckBusiness;
                ObjektAbgleichen(flurstueck);
            }


            // Einzeleinleiter are compared last.
            foreach (EinzeleinleiterDO io in _map.Projekt.Daten.GetList<EinzeleinleiterDO>())
            {
                ObjektAbgleichen(io);
            }

            // Same completion steps as AllesNeuzeichnen.
            _map.Projekt.ObjectConfigManager.SetAktualisiertFlag();

            _map.Condition = Drawing.ECondition.CreatedCompared;
        }


        /**
         * Alterung der Daten...
         */
        private void ObjektAbgleichen(EvdaniaObjektDO objekt)
        {
            // Without a Kennung the cut-off is DateTime.MinValue, so any object modified after
            // MinValue is redrawn.
            DateTime lastCompareTime = (_map.Kennung == null) ? DateTime.MinValue : _map.Kennung.LastSaved;

            IGipsObjectExt iGips = objekt as IGipsObjectExt;
            // An object without a configuration gets the standard configuration, when one is
            // found, before the redraw decision.
            if (iGips != null && iGips.GipsObjectExt_ConfigurationObj == null)
            {
                var config = _map.Projekt.ObjectConfigManager.GetStandardConfig(objekt) as GipsObjectConfigurationDO;
                if (config != null)
                {
                    objekt.SetGipsConfiguration(config); // Icon oder alle Daten wie bei GK im OpenObject-Sh
                }
            }

            // Redraw happens when the object is flagged, has no handle, or changed after the last
            // save. Example: LastSaved at 10:00 and LastModified at 10:05 means redraw.
            if (objekt.Redraw ||
                !objekt.Handle.HasValue ||
                objekt.LastModified > lastCompareTime)
            {
                // The old element is erased only if the stored handle resolves to a valid
                // ObjectId; a new element is drawn in every case that reaches here.
                if (objekt.Handle.HasValue)
                {
                    ObjectId objectId = Drawing.ObjectIdFromHandle(_map.AcadDatabase, objekt.Handle.Value);
                    if (objectId.IsValid)
                    {
                        Erase(objectId);
                    }
                }

                _map.CreateNewMapElement(objekt, true);
            }
        }

        /// <summary>
        /// Called by AllesNeuzeichnen before areas are drawn; the work is done by the
        /// MultiPolygonUsage built in the constructor.
        /// </summary>
        public void CheckFlaechenGeometrieAndSplit()
        {
           _multiPolygonUsage.CheckFlaechenGeometrieAndSplit();
        }
    }
}
