/*
 * Links catchment areas (GipsEinzugsflaecheDO) in a GIPS project to RohrDO pipes, either by
 * nearest assignment or by passing a catchment's HaltungRef on to the FlaecheDO areas whose
 * centroids lie inside it. The constructor captures the active AutoCAD document, its database and
 * its transaction manager. The assignment entry points build a candidate pipe set by Kanalart and
 * optional group, and hand it to EfZuordnungsBuilder. They then write the results onto the areas
 * and persist the builder's Updated list through _projekt.Netz. The inheritance entry point picks
 * a layer-based or selection-based path, and OverrideExisting decides whether areas that already
 * have a HaltungRef are overwritten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using NetTopologySuite.Geometries;
using Gips.Interface;
using Evdania.Gips.Commands;
using NTS_Point = NetTopologySuite.Geometries.Point;
using NTS_Geometries = NetTopologySuite.Geometries;
using Evdania.Extran.Data.DataObjects.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects.Networks.Geometry;
using Evdania.Business.Framework.IO;
using System.Collections.Concurrent;
using Autodesk.AutoCAD.Colors;
using Evdania.Gips.Uml;
using Evdania.Extran.Data.DataObjects.Energiehoehe;
using Autodesk.AutoCAD.EditorInput;
using Evdania.Extran.Data.DataObjects.GIS;
using Acrx_EntityColor = Autodesk.AutoCAD.Colors.EntityColor;
using Evdania.Gips.CADDialogService;

namespace Evdania.Gips
{
    /// <summary>
    /// Holds per-document state that is fixed at construction; only _zuordnungsBuilder is replaced,
    /// once per assignment run.
    /// </summary>
    class CmdEFAutomZuordnung
    {
        /// <summary>
        /// Taken from Drawing.MdiActiveDocument when the object is built, so later calls keep
        /// working on that document even if another drawing becomes active.
        /// </summary>
        Autodesk.AutoCAD.ApplicationServices.Document _doc;
        Autodesk.AutoCAD.DatabaseServices.Database _db;
        Autodesk.AutoCAD.DatabaseServices.TransactionManager _tm;
        /// <summary>
        /// Recreated by each Go*AutomZuordnen call; its Updated collection is read after the run to
        /// persist the changes.
        /// </summary>
        EfZuordnungsBuilder _zuordnungsBuilder;
        EGipsEinzugsflaechenTyp _typ;
        private GipsProject _projekt { get; set; }
        /// <summary>
        /// Only the second constructor sets this; an instance made by the first one passes the
        /// default 0 to the builder.
        /// </summary>
        private double _assignWithinDistance { get; set; }
        /// <summary>
        /// When false, only FlaecheDO areas whose HaltungRef is null are candidates for
        /// inheritance; when true, every linked area can be reassigned.
        /// </summary>
        public bool OverrideExisting { get; set; }

        public CmdEFAutomZuordnung(GipsProject projekt, EGipsEinzugsflaechenTyp typ)
        {
            _projekt = projekt;
            this._doc = Drawing.MdiActiveDocument;
            this._db = _doc.Database;
            this._tm = _db.TransactionManager;
            _typ = typ;
        }
        public CmdEFAutomZuordnung(GipsProject projekt, double assignWithinDistance, EGipsEinzugsflaechenTyp typ)
        {
            _projekt = projekt;
            this._doc = Drawing.MdiActiveDocument;
            this._db = _doc.Database;
            this._tm = _db.TransactionManager;
            _assignWithinDistance = assignWithinDistance;
        }

        /// <summary>
        /// A null selection set shows a message and returns early, so the success message appears
        /// only after one of the two inheritance paths has run, even if that path changed nothing.
        /// </summary>
        public void GoEFZuordnungVererben(string forLayer, bool forSelection, SelectionSet objectIds)
        {
            if (forSelection)
            {
                if (objectIds == null) { MessageBox.Show(Resources.KeineSelektionVorhanden); return; }
                SelektionsBasierteVererbung(objectIds.GetObjectIds());
            }
            else
            {
                LayerBasierteVererbung(forLayer);
            }
            MessageBox.Show(Resources.CmdEFAutoZuordnung_ZuordnungVererbenOk);
        }

        /// <summary>
        /// Ordnet den Im im Gips vorhandenen Einzugsflächen die Haltungen zu, die am nächsten liegen
        /// </summary>
        public void GoEFAutomZuordnen(string forLayer, bool doMW, bool doSW, bool doRW, GruppeDO gruppe, bool nurUnzugeordneteEF, bool transportHaltungenIgnorieren)
        {
            // Alle Haltungen holen
            List<RohrDO> alleHaltungen = GetAlleHaltungen(transportHaltungenIgnorieren);

            // Alle Haltungen nach Kanalart einsammeln:
            HashSet<RohrDO> haltungenNachKanalart = new HashSet<RohrDO>();
            // The three flags add to one HashSet, so each pipe appears once; if all three flags
            // are false the set stays empty, the intersection below is empty and no pipe can be
            // assigned.
            if (doMW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }
            if (doSW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }
            if (doRW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }

            //Haltungen im Netz einsammeln
            HashSet<RohrDO> netzHaltungen = new HashSet<RohrDO>();

            //nur im Netz liegende Haltungen zulassen
            if (gruppe != null)
            {
                // With a group, only its pipes are candidates, and the intersection then drops
                // those whose Kanalart was not selected, e.g. group {A: Mischwasser, B:
                // Regenwasser} with only doMW leaves {A}; without a group the Kanalart set is used
                // as is.
                foreach (var hal in gruppe.GetRohrListe())
                {
                    netzHaltungen.Add(hal);
                }
            }
            else
            {
                netzHaltungen.UnionWith(haltungenNachKanalart);
            }

            //alle RohrDO's sind in beiden Sets vorhanden, bei RESET nur die im Set vorhandenen
            netzHaltungen.IntersectWith(haltungenNachKanalart);

            //Alle EFs im Projekt einsammeln
            var efs = _projekt.EinzugsflaechenManager.CollectEinzugsflaechen(forLayer, nurUnzugeordneteEF);
            // Counted before assignment so the closing message can compare assigned areas with all
            // collected areas.
            var allEFCount = efs.Count;

            // nurUnzugeordneteEF is passed both to the collection above and to the builder.
            _zuordnungsBuilder = new EfZuordnungsBuilder(_projekt, _doc, forLayer, _assignWithinDistance, nurUnzugeordneteEF);

            //Zuordnungspartner finden:
            var assignmentResult = _zuordnungsBuilder.FindEFAssignmentPartner(netzHaltungen.ToList(), efs);
            var assignmentCount = assignmentResult.Count;

            // Each result maps an area to a partner carrying a HaltungsID; the pipe is looked up
            // by that id and its Name, not a reference, is stored in the area's Haltung.
            foreach (var item in assignmentResult)
            {
                var haltung = _projekt.Daten.GetById<RohrDO>(item.Value.HaltungsID);
                item.Key.Haltung = haltung.Name;
            }
            // Persists the entities the builder gathered in Updated, with the second argument set
            // to true.
            _projekt.Netz.UpdateEntities(_zuordnungsBuilder.Updated, true);

            // Format arguments are filled in order: assigned count, the constant 0, then the total
            // area count.
            MessageBox.Show(string.Format(Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + Environment.NewLine, assignmentCount, 0, allEFCount));
        }

        /// <summary>
        /// Gibt alle im Projekt vorhandenen Haltungen zurück
        /// </summary>
        /// <returns></returns>
        private List<RohrDO> GetAlleHaltungen(bool transportHaltungenIgnorieren)
        {
            // Transporthaltung pipes are excluded here, before any Kanalart or group filtering.
            if (transportHaltungenIgnorieren)
            {
                return _projekt.Daten.GetList<RohrDO>(ent => ent.Transporthaltung == false);
            }
            return _projekt.Daten.GetList<RohrDO>();
        }

        /// <summary>
        /// Ordnet den Im im Gips vorhandenen Einzugsflächen die Haltungen zu, die am nächsten liegen
        /// </summary>
        public void GoHFAutomZuordnen(string forLayer, bool doMW, bool doSW, bool doRW, GruppeDO gruppe, bool nurUnzugeordnete, bool transportHaltungenIgnorieren, bool mehrereProHaltung)
        {
            // With mehrereProHaltung the whole run is delegated to the EF path, so areas receive a
            // pipe name in Haltung instead of a HaltungRef.
            if (mehrereProHaltung)
            {
                GoEFAutomZuordnen(forLayer, doMW, doSW, doRW, gruppe, nurUnzugeordnete, transportHaltungenIgnorieren);
                return;
            }
            // Alle Haltungen holen
            List<RohrDO> alleHaltungen = GetAlleHaltungen(transportHaltungenIgnorieren);

            // Alle Haltungen nach Kanalart einsammeln:
            HashSet<RohrDO> haltungenNachKanalart = new HashSet<RohrDO>();
            if (doMW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }
            if (doSW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }
            if (doRW)
            {
                foreach (var hal in alleHaltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)).ToList())
                {
                    haltungenNachKanalart.Add(hal);
                }
            }

            //Haltungen im Netz einsammeln
            HashSet<RohrDO> netzHaltungen = new HashSet<RohrDO>();

            //nur im Netz liegende Haltungen zulassen
            if (gruppe != null)
            {
                foreach (var hal in gruppe.GetRohrListe())
                {
                    netzHaltungen.Add(hal);
                }
            }
            else
            {
                netzHaltungen.UnionWith(haltungenNachKanalart);
            }

            //alle RohrDO's sind in beiden Sets vorhanden, bei RESET nur die im Set vorhandenen
            netzHaltungen.IntersectWith(haltungenNachKanalart);
            // Same builder arguments as in the EF path, but here it is built before the areas are
            // collected.
            _zuordnungsBuilder = new EfZuordnungsBuilder(_projekt, _doc, forLayer, _assignWithinDistance, nurUnzugeordnete);

            //Alle EFs im Projekt einsammeln
            var efs = _projekt.EinzugsflaechenManager.CollectEinzugsflaechen(forLayer, nurUnzugeordnete);
            var allEFCount = efs.Count;

            //Zuordnungspartner finden:
            var assignmentResult = _zuordnungsBuilder.FindHFAssignmentPartner(netzHaltungen.ToList(), efs, null, null);
            var assignmentCount = assignmentResult.Count;

            foreach (var item in assignmentResult)
            {
                // Entries without a pipe are skipped, yet they were already counted in
                // assignmentCount, so the message can report more assignments than were set.
                if (item.Value != null)
                {
                    var haltung = item.Value;
                    item.Key.HaltungRef = haltung;
                }
            }
            _projekt.Netz.UpdateEntities(_zuordnungsBuilder.Updated, true);

            MessageBox.Show(string.Format(Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + Environment.NewLine, assignmentCount, 0, allEFCount));
        }

        /// <summary>
        /// Zu abgleichende Einzugsflächen holen und prüfen ob Multipolygone vorhanden sind
        /// </summary>
        /// <returns></returns>
        private bool CheckMultipolygone(string layer = null, List<GipsEinzugsflaecheDO> einzugsflaechen = null)
        {
            // A layer is only used to load areas when no list is given; returns false after the
            // message if MultiPolygonUsage reports that a split is needed, otherwise true.
            if (layer != null && einzugsflaechen == null)
            {
                einzugsflaechen = _projekt.Daten.GetList<GipsEinzugsflaecheDO>(ent => ent.Layer == layer);
            }

            // ggf. mehrfach vorhandene Einzugsflächen abfragen:
            if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(_projekt.Daten, einzugsflaechen, true))
            {
                MessageBox.Show(Resources.MeldungMultipartFlaechenKoennenNichtBearbeitetWerden);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Considers every catchment on the layer, assigned or not, that has a HaltungRef and
        /// MultiPolygon geometry, and gives that HaltungRef to each candidate FlaecheDO whose
        /// centroid lies within it.
        /// </summary>
        private void LayerBasierteVererbung(string forLayer)
        {
            List<FlaecheDO> updatedAreas = new List<FlaecheDO>();
            foreach (var ef in _projekt.EinzugsflaechenManager.CollectEinzugsflaechen(forLayer, false))
            {
                var netzElement = ef.HaltungRef;
                if (netzElement == null)
                {
                    continue;
                }

                // Rebuilt for every catchment, so the OverrideExisting filter is applied again for
                // each one.
                var assignedAreas = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => (f.HaltungRef == null) || OverrideExisting).ToList();

                // The as cast yields null for any geometry that is not a MultiPolygon, so such
                // catchments are skipped.
                MultiPolygon netzMulti = ef.GetGeometry() as MultiPolygon;

                if (netzMulti == null)
                {
                    continue;
                }

                // Prüfung für jeden EF im Projekt
                foreach (var area in assignedAreas)
                {
                    MultiPolygon efMulti;

                    // The try wraps a single area, so a failing geometry skips only that area and
                    // the loop goes on.
                    try
                    {
                        efMulti = area.GetGeometry() as MultiPolygon;
                        if (efMulti == null)
                        {
                            continue;
                        }

                        // An area that straddles a catchment border is assigned only to the
                        // catchment that holds its centroid.
                        NTS_Point centroid = efMulti.Centroid;
                        if (centroid == null)
                        {
                            continue;
                        }
                        if (!centroid.Within(netzMulti))
                        {
                            continue;
                        }
                        area.HaltungRef = netzElement;
                        updatedAreas.Add(area);
                    }
                    catch
                    {
                        //nicht den gesamten Prozess stoppen, nur diese Ziwschenparse auslassen
                    }
                }
            }
            // All changes from the layer path are written in one call at the end, after every
            // catchment has been processed.
            _projekt.Netz.UpdateEntities(updatedAreas, true);
        }

        /// <summary>
        /// The document is locked and one transaction is opened for all selected ids; entities are
        /// only opened for reading.
        /// </summary>
        private void SelektionsBasierteVererbung(IEnumerable<ObjectId> objectIds)
        {
            using (_doc.LockDocument())
            {
                using (Transaction trans = _tm.StartTransaction())
                {
                    foreach (var objectId in objectIds)
                    {
                        GipsEinzugsflaecheDO einzugsflaeche;

                        // Polyline prüfen
                        DBObject acObj = trans.GetObject(objectId, OpenMode.ForRead);
                        // Only Polyline and MPolygon entities can represent a catchment; other
                        // selected objects are ignored.
                        if (!(acObj is Polyline) && !(acObj is MPolygon)) { continue; }

                        // Polyline als Einzugsflaeche holen
                        var gipsXD = new GipsXData();
                        // The catchment is found by the name stored in the entity's GipsXData, so
                        // an entity without a matching name gives null and is skipped below.
                        gipsXD.ReadEntityXD(acObj as Entity);
                        einzugsflaeche = _projekt.Daten.GetByName<GipsEinzugsflaecheDO>(gipsXD.Name);

                        // Einzugsfläche holen
                        if (einzugsflaeche?.GetGeometry() == null) { continue; }

                        // Prüfen ob haltungsRef gesetzt ist
                        if (einzugsflaeche.HaltungRef == null) { continue; }

                        // Candidate areas are rebuilt for each selected entity, using the same
                        // OverrideExisting filter as the layer path.
                        var assignedAreas = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => (f.HaltungRef == null) || OverrideExisting).ToList();

                        // Prüfung für jede selektierte Einzugsfläche
                        try
                        {
                            // This reads f.GetGeometry(), skipping areas without geometry, and tests the
                            // centroid against the catchment's Geometry property. If any candidate
                            // throws, the catch below ends the work for this whole selected
                            // entity, not just for that one area.
                            foreach (var area in assignedAreas.Where((f) => { NTS_Point centroid = f.GetGeometry()?.Centroid; if (centroid == null) { return false; } return centroid.Within(einzugsflaeche.Geometry); }).ToList())
                            {
                                // Unlike the layer path, each changed area is written back at once
                                // with UpdateEntity, so areas before a failure stay saved.
                                area.HaltungRef = einzugsflaeche.HaltungRef;
                                // Änderung in DB schreiben
                                _projekt.Netz.UpdateEntity(area, true, true);
                            }
                        }
                        catch (System.Exception) { continue; }

                    }
                    // Transaktion schließen
                    trans.Commit();
                }
            }
        }
    }
}
