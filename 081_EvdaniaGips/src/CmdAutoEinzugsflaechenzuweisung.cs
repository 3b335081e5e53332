/*
 * Links closed polylines in the active AutoCAD drawing, treated as catchment areas, to pipes
 * (RohrDO) of a GipsProject by writing the pipe name into each polyline's XData, and uses those
 * links afterwards. The automatic commands filter pipes by sewer type, get candidate pairs from
 * EinzugsflaechenAssignmentBuilder and write the XData. ZeichneZuordnungslinie reads the XData
 * back and draws a line from each linked pipe's midpoint to the polyline's centroid. The
 * inheritance commands give every project area (FlaecheDO) whose centroid lies inside a linked
 * polyline that polyline's pipe as HaltungRef. Document, database and transaction manager are
 * taken from the active document once, at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using DocumentObject = Autodesk.AutoCAD.ApplicationServices.Document;
using ApplicationCore = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;

namespace Evdania.Gips
{
    class CmdAutoEinzugsflaechenzuweisung
    {

        /// <summary>
        /// Captured from the active document in the constructor, so an instance keeps working on
        /// that drawing even if another document becomes active later.
        /// </summary>
        private DocumentObject _doc;
        private Database _db;
        private Autodesk.AutoCAD.DatabaseServices.TransactionManager _tm;
        private GipsProject _projekt;
        private EinzugsflaechenAssignmentBuilder _assignmentBuilder;
        /// <summary>
        /// Passed to EinzugsflaechenAssignmentBuilder as its search distance; only the second
        /// constructor sets it, so the first leaves it at 0.
        /// </summary>
        private double _assignWithinDistance;
        /// <summary>
        /// Read only by the two inheritance methods: when true, areas that already have a
        /// HaltungRef are reassigned as well.
        /// </summary>
        private bool _overrideExistingAssignment;

        public CmdAutoEinzugsflaechenzuweisung(GipsProject projekt)
        {
            _projekt = projekt;
            _doc = ApplicationCore.DocumentManager.MdiActiveDocument;
            _db = _doc.Database;
            _tm = _db.TransactionManager;
        }

        public CmdAutoEinzugsflaechenzuweisung(GipsProject projekt, double assignWithinDistance)
        {
            _projekt = projekt;
            _doc = ApplicationCore.DocumentManager.MdiActiveDocument;
            _db = _doc.Database;
            _tm = _db.TransactionManager;
            _assignWithinDistance = assignWithinDistance;
        }

        public bool OverrideExisting { get { return _overrideExistingAssignment; } set { _overrideExistingAssignment = value; } }

        /// <summary>
        /// A non-null selection restricts inheritance to the selected objects, otherwise every
        /// catchment polyline on forLayer is used; the success message is shown in both cases.
        /// </summary>
        public void GoEinzugsflaechenZuweisungVererben(string forLayer, SelectionSet objectIds)
        {
            if (objectIds != null)
            {
                SelektionsBasierteVererbung(objectIds.GetObjectIds());
            }
            else
            {
                LayerBasierteVererbung(forLayer);
            }

            MessageBox.Show("Die Zuordnungsvererbung wurde erfolgreich abgeschlossen.");
        }

        public void GoEinzugsflaechenAutomatischZuweisen(string forLayer, bool doMW, bool doSW, bool doRW)
        {
            // Each sewer type is added by its own filter, so a pipe appears at most once as long
            // as Kanalart holds a single value; with all flags false the builder receives an empty
            // list.
            var haltungen = _projekt.Daten.GetLinkedList<RohrDO>();
            var filteredHaltungen = new List<RohrDO>();
            var noAssignIdsCount = 0;
            var alreadyAssignedIdsCount = 0;

            if (doMW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)));
            }

            if (doSW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)));
            }

            if (doRW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)));
            }

            // A new builder is created on every call, so the layer and distance in use are the
            // current ones.
            _assignmentBuilder = new EinzugsflaechenAssignmentBuilder(_doc, forLayer, _assignWithinDistance);
            // The result maps a pipe id to several polyline ids, and one pipe can receive many
            // catchment areas; the two counters come back as out parameters for the summary
            // message.
            var assignmentCandidates = _assignmentBuilder.FindEFAssignmentPartner(filteredHaltungen, out alreadyAssignedIdsCount, out noAssignIdsCount);

            foreach (var entry in assignmentCandidates)
            {
                foreach (var efId in entry.Value)
                {
                    // The key is resolved through the project data and cast, so a key that does
                    // not belong to a RohrDO throws here.
                    SetHaltungsZuordnungXD(efId, (RohrDO)(_projekt.Daten.GetById(entry.Key)));
                }
            }

            var msg = Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + System.Environment.NewLine;
            // Format arguments in order are not-assignable count, a fixed 0 and already-assigned
            // count, matching the placeholders of the resource text.
            MessageBox.Show(string.Format(msg, noAssignIdsCount, 0, alreadyAssignedIdsCount));
        }

        public void GoHaltungsflaechenAutomatischZuweisen(string forLayer, bool doMW, bool doSW, bool doRW)
        {
            var haltungen = _projekt.Daten.GetLinkedList<RohrDO>();
            var filteredHaltungen = new List<RohrDO>();
            var noAssignIdsCount = 0;
            var alreadyAssignedIdsCount = 0;

            if (doMW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Mischwasser)));
            }

            if (doSW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Schmutzwasser)));
            }

            if (doRW)
            {
                filteredHaltungen.AddRange(haltungen.Where(r => r.Kanalart.Equals(EKanalart.Regenwasser)));
            }

            _assignmentBuilder = new EinzugsflaechenAssignmentBuilder(_doc, forLayer, _assignWithinDistance);
            // Unlike FindEFAssignmentPartner, each pipe id here maps to a single polyline id.
            var assignmentCandidates = _assignmentBuilder.FindHFAssignmentPartner(filteredHaltungen, out alreadyAssignedIdsCount, out noAssignIdsCount);

            foreach (var entry in assignmentCandidates)
            {
                SetHaltungsZuordnungXD(entry.Value, (RohrDO)(_projekt.Daten.GetById(entry.Key)));
            }

            var msg = Resources.CmdAutoEinzelflächenzuweisungFlaecheKonnteNichtZugewiesenWerden + System.Environment.NewLine;
            MessageBox.Show(string.Format(msg, noAssignIdsCount, 0, alreadyAssignedIdsCount));
        }

        public void ZeichneZuordnungslinie(string forLayer, string outLayer)
        {
            // A missing output layer is created with the colour of the source layer, so lines
            // drawn ByLayer match the areas they belong to.
            if (!LayerManager.DoesLayerExistInDrawing(outLayer))
            {
                using (var transaction = _tm.StartTransaction())
                {
                    var layerTable = (LayerTable)transaction.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                    var layerTableRecord = transaction.GetObject(layerTable[forLayer], OpenMode.ForRead) as LayerTableRecord;
                    LayerManager.CreateLayerIfNotExists(outLayer, layerTableRecord.Color);
                    transaction.Commit();
                }
            }
            if (LayerManager.GetAllEntitiesFromLayer(outLayer).Count > 0) //layer is not empty
            {
                // Yes clears the output layer first, No keeps the old entities and adds the new
                // lines beside them, Cancel stops before anything is drawn.
                var dialog = MessageBox.Show(Resources.CmdAutoEinzugsflaechenzuweisungBereitsObjekteAufLayer, Resources.CmdAutoEinzugsflaechenzuweisungBereitsObjekteAufLayerCaption, MessageBoxButtons.YesNoCancel);
                if (dialog == DialogResult.Cancel)
                {
                    return;
                }
                if (dialog == DialogResult.Yes)
                {
                    LayerManager.DeleteAllEntitiesOnLayer(outLayer);
                }
            }


            using (var transaction = _tm.StartTransaction())
            {
                var blockTable = (transaction.GetObject(_db.BlockTableId, OpenMode.ForRead) as BlockTable);
                var modelSpace = (transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite)) as BlockTableRecord;

                // All lines are added within one transaction; a failure on one polyline is logged
                // and skipped, and the lines drawn for the others are still committed.
                foreach (var objectId in EinzugsflaechenAssignmentBuilder.CollectEinzugsflaechen(forLayer))
                {
                    var haltungsname = "";
                    try
                    {
                        haltungsname = GetHaltungsZuordnungXD(objectId);
                        // Polylines without XData, or whose pipe name is not in the project, get
                        // no line.
                        if (haltungsname == null)
                        {
                            continue;
                        }

                        var haltung = _projekt.Daten.GetByName<RohrDO>(haltungsname);
                        if (haltung == null)
                        {
                            continue;
                        }

                        var einzugsflaeche = transaction.GetObject(objectId, OpenMode.ForRead) as Polyline;
                        if (einzugsflaeche == null)
                        {
                            continue;
                        }
                        var eckPunkte = GeometryHelper.GetVerticesForAcadObject(einzugsflaeche, true);
                        var schwerpunkt = GeometryHelper.BerechneSchwerpunkt(eckPunkte.ToArray());

                        var hMitte = haltung.GetGeometrischerMittelpunkt();
                        // Both ends are flattened to Z = 0, so the line lies in the XY plane
                        // whatever the pipe elevation is.
                        var zuordnungslinie = new Line(new Point3d(hMitte.X, hMitte.Y, 0), new Point3d(schwerpunkt.X, schwerpunkt.Y, 0))
                        {
                            Layer = outLayer,
                            ColorIndex = 256 // BYLAYER
                        };

                        modelSpace.AppendEntity(zuordnungslinie);
                        transaction.AddNewlyCreatedDBObject(zuordnungslinie, true);
                    }
                    catch (Exception)
                    {
                        Evdania.IO.Logger.Log.Message($"Zeichnen einer Zuordnungslinie zur Haltung {haltungsname} nicht möglich.");
                    }
                }

                transaction.Commit();
            }
        }

        private void LayerBasierteVererbung(string forLayer)
        {
            // Built once before the loop, so areas assigned by an earlier polyline stay candidates
            // and a later polyline whose outline also holds their centroid replaces the
            // assignment; the last match processed wins.
            var allFlaechen = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => f.HaltungRef == null || _overrideExistingAssignment).ToList();

            foreach (var objectId in EinzugsflaechenAssignmentBuilder.CollectEinzugsflaechen(forLayer))
            {
                // One transaction per polyline; a continue leaves the try block without Commit,
                // and the finally block still disposes the transaction.
                var transaction = _tm.StartTransaction();
                try
                {
                    var einzugsflaeche = transaction.GetObject(objectId, OpenMode.ForRead) as Polyline;
                    if (einzugsflaeche == null)
                    {
                        continue;
                    }

                    var shape = GeometryHelper.GetVerticesForAcadObject(einzugsflaeche, true).ToList();
                    var haltungsname = GetHaltungsZuordnungXD(objectId);
                    if (string.IsNullOrEmpty(haltungsname))
                    {
                        continue;
                    }

                    var haltung = _projekt.Daten.GetByName<RohrDO>(haltungsname);
                    if (haltung == null)
                    {
                        continue;
                    }

                    foreach (var flaeche in allFlaechen)
                    {
                        try
                        {
                            var schwerpunkt = flaeche.GetSchwerpunkt();

                            // Areas without a centroid, or whose IsInside check rejects their own
                            // centroid, are never assigned.
                            if (schwerpunkt == null || !flaeche.IsInside(schwerpunkt.Value))
                            {
                                continue;
                            }

                            if (GeometryHelper.IsPointInsidePoly(shape, schwerpunkt.Value))
                            {
                                // Errors for single areas are swallowed by the empty catch below,
                                // so one faulty area does not stop the others.
                                flaeche.HaltungRef = _projekt.Daten.GetByName<RohrDO>(haltung.Name);
                            }
                        }
                        catch
                        {
                        }
                    }

                    transaction.Commit();
                }
                finally
                {
                    transaction?.Dispose();
                }
            }

            // Every candidate is passed back to the network in one call, including areas whose
            // HaltungRef did not change.
            _projekt.Netz.UpdateEntities(allFlaechen, true);
        }

        private void SelektionsBasierteVererbung(IEnumerable<ObjectId> objectIds)
        {
            // The document is locked for the whole pass, and all selected objects share one
            // transaction.
            using (DocumentLock dl = _doc.LockDocument())
            {

                var transaction = _tm.StartTransaction();
                try
                {
                    foreach (var objectId in objectIds)
                    {
                        var einzugsflaeche = transaction.GetObject(objectId, OpenMode.ForRead) as Polyline;
                        if (einzugsflaeche == null)
                        {
                            continue;
                        }

                        var shape = GeometryHelper.GetVerticesForAcadObject(einzugsflaeche, true);
                        // Selected objects that are not polylines, or carry no pipe name, are
                        // skipped.
                        var haltungsname = GetHaltungsZuordnungXD(objectId);

                        if (!string.IsNullOrEmpty(haltungsname))
                        {
                            var haltung = _projekt.Daten.GetByName<RohrDO>(haltungsname);
                            if (haltung == null)
                            {
                                continue;
                            }

                            var linkedList = _projekt.Daten.GetLinkedList<FlaecheDO>();
                            List<FlaecheDO> withoutHaltung;
                            // The area list is filtered again for each polyline, so without
                            // OverrideExisting an area assigned by an earlier selected polyline is
                            // no longer a candidate, and the first match wins.
                            withoutHaltung = linkedList.Where(f => f.HaltungRef == null || _overrideExistingAssignment).ToList();

                            try
                            {
                                var containing = withoutHaltung.Where(f =>
                                {
                                    var schwerpunkt = f.GetSchwerpunkt();

                                    if (schwerpunkt == null || !f.IsInside(schwerpunkt.Value))
                                    {
                                        return false;
                                    }

                                    return GeometryHelper.IsPointInsidePoly(shape, schwerpunkt.Value);
                                }).ToList();

                                foreach (var flaecheDO in containing)
                                {
                                    flaecheDO.HaltungRef = haltung;
                                    // Unlike the layer-based variant, each area is pushed to the
                                    // network right after its reference changes.
                                    _projekt.Netz.UpdateEntity(flaecheDO, true, true);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    transaction.Commit();
                }
                finally
                {
                    transaction?.Dispose();
                }
            }
        }

        /// <summary>
        /// True only for a Polyline whose "Closed" property is true; a failed query is logged and
        /// yields false.
        /// </summary>
        public bool IsEinzugsflaeche(ObjectId objectId)
        {
            // Reads from whichever document is active at call time, not from the database captured
            // in the constructor.
            var doc = ApplicationCore.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            var isEF = false;

            try
            {
                if (typeof(Polyline).Equals(Evdania.Acad.DBTools.GetType(objectId, db)))
                {
                    isEF = (bool)Evdania.Acad.DBTools.QueryAcadEntityProperty(objectId, db, "Closed");
                }
            }
            catch (Exception)
            {
                Evdania.IO.Logger.Log.Message("Problem beim Abfragen der Eigenschaft \"closed\" für Objekt mit der Id " + objectId);
            }

            return isEF;
        }

        /// <summary>
        /// Stores only the pipe's Name, so a later rename of the pipe breaks the lookup by name
        /// used when reading.
        /// </summary>
        public static void SetHaltungsZuordnungXD(ObjectId objectId, RohrDO haltung)
        {
            SetHaltungsZuordnungXD(objectId, haltung.Name);
        }

        public static void SetHaltungsZuordnungXD(ObjectId objectId, string haltung)
        {
            var ed = new GipsXData();
            ed.SetHaltungsZuordnungXD(objectId, haltung);
        }

        /// <summary>
        /// Callers treat null, and in the inheritance methods also an empty string, as a polyline
        /// without an assignment.
        /// </summary>
        public static string GetHaltungsZuordnungXD(ObjectId objectId)
        {
            var ed = new GipsXData();
            return ed.ReadHaltungsZuordnungXD(objectId);
        }
    }
}
