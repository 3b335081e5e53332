/*
 * Computes per-pipe area figures by intersecting catchment-area polygons, each paired with a
 * RohrDO, against other area polygons, and writes the results into the project model. The static
 * checks test drawing entities and pipe references before an intersection is started. Verschneide
 * and VerschneideMP split the project's areas into assigned and unassigned sets and prune invalid
 * data with CheckData. They then send wastewater pipes to ExecuteSW with the runoff parameters
 * nulled, and all other pipes to Execute. The degree and inflow variants pair drawing polygons
 * with a number taken from the caller. ErrorFlag is shared across these steps: it collects
 * recoverable problems until a closing message reads it and resets it.
 */
using Autodesk.AutoCAD.DatabaseServices;
using ISYLtg.Basetypes;
using Evdania.Gips.Properties;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Autodesk.AutoCAD.ApplicationServices;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips.Einzugsflaechen
{
    class CmdEFVerschneidung : CmdEFOperation
    {
        /// <summary>
        /// Both runoff parameters are optional and stay null if omitted. Verschneide and
        /// VerschneideMP temporarily null them again while wastewater pipes are processed.
        /// </summary>
        public CmdEFVerschneidung(GipsProject projekt, AbflussParameterDO befestigterParameter = null, AbflussParameterDO unbefestigterParameter = null)
        {
            _projekt = projekt;
            _befParameter = befestigterParameter;
            _unbefParameter = unbefestigterParameter;
        }
        /// <summary>
        /// Returns true when no pipe is referenced by more than one catchment area. Each repeated
        /// pipe name appears once in errorHaltungen, however often it repeats. For example, areas
        /// referencing A, B, A, A give errorHaltungen = ["A"] and a result of false. An empty
        /// input, or areas without a named pipe, give true.
        /// </summary>
        public static bool CheckNotSingle(List<GipsEinzugsflaecheDO> einzugsflaechen, out List<string> errorHaltungen)
        {
            List<RohrDO> recordedHaltungen = new List<RohrDO>();
            errorHaltungen = new List<string>();

            foreach (GipsEinzugsflaecheDO einzugsflaeche in einzugsflaechen)
            {
                // Areas with no pipe or an empty pipe name are ignored, so they can never count as
                // duplicates.
                if (einzugsflaeche.HaltungRef != null && !string.IsNullOrEmpty(einzugsflaeche.HaltungRef?.Name))
                {
                    // The first sighting of a pipe goes into recordedHaltungen. Only the second
                    // and later sightings mark it as an error.
                    if (recordedHaltungen.Contains(einzugsflaeche.HaltungRef))
                    {
                        if (!errorHaltungen.Contains(einzugsflaeche.HaltungRef.Name))
                        {
                            errorHaltungen.Add(einzugsflaeche.HaltungRef.Name);
                        }
                    }
                    else
                    {
                        recordedHaltungen.Add(einzugsflaeche.HaltungRef);
                    }
                }
            }
            return errorHaltungen.Count == 0;
        }
        /// <summary>
        /// Returns false as soon as any area has no handle, has no object in the active drawing, or
        /// is neither a Polyline nor an MPolygon. A Polyline must also be closed and have more than
        /// two vertices. An MPolygon passes without further checks, and an empty list returns true.
        /// </summary>
        public static bool CheckEntitiesForVerschneidung(List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            foreach (GipsEinzugsflaecheDO einzugsflaeche in einzugsflaechen)
            {
                Database db = Application.DocumentManager.MdiActiveDocument.Database;
                if (!einzugsflaeche.Handle.HasValue)
                    return false;
                if (!Drawing.ObjectExists(db, einzugsflaeche.Handle.Value))
                    return false;
                else
                {
                    ObjectId entity_Id = Drawing.ObjectIdFromHandle(db, einzugsflaeche.Handle.Value);
                    Type objectType = Evdania.Acad.DBTools.GetType(entity_Id, Application.DocumentManager.MdiActiveDocument.Database) as Type;
                    if (objectType != typeof(Polyline) && objectType != typeof(MPolygon))
                    {
                        return false;
                    }
                    else if (objectType == typeof(Polyline))
                    {
                        bool? isPolylineClosed = DBTools.QueryAcadEntityProperty(entity_Id, Application.DocumentManager.MdiActiveDocument.Database, "Closed") as bool?;
                        // A missing Closed value counts as open and rejects the entity.
                        if (!isPolylineClosed.HasValue || (!isPolylineClosed.Value))
                        {
                            return false;
                        }
                        int? numberOfVertices = DBTools.QueryAcadEntityProperty(entity_Id, Application.DocumentManager.MdiActiveDocument.Database, "NumberOfVertices") as int?;
                        // If the vertex count comes back null, the lifted comparison is false, so
                        // the entity is not rejected here.
                        if (numberOfVertices <= 2)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Stricter overload for raw entity ids: only closed Polylines with more than two vertices
        /// pass, and MPolygons are rejected.
        /// </summary>
        public static bool CheckEntitiesForVerschneidung(List<ObjectId> entities)
        {
            foreach (ObjectId entity_Id in entities)
            {
                Type objectType = Evdania.Acad.DBTools.GetType(entity_Id, Application.DocumentManager.MdiActiveDocument.Database) as Type;
                if (objectType != typeof(Polyline))
                {
                    return false;
                }
                bool? isPolylineClosed = DBTools.QueryAcadEntityProperty(entity_Id, Application.DocumentManager.MdiActiveDocument.Database, "Closed") as bool?;
                if (!isPolylineClosed.HasValue || (!isPolylineClosed.Value))
                {
                    return false;
                }
                int? numberOfVertices = DBTools.QueryAcadEntityProperty(entity_Id, Application.DocumentManager.MdiActiveDocument.Database, "NumberOfVertices") as int?;
                if (numberOfVertices <= 2)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Removes pipe polygons without a pipe and areas without a drawing handle, logging each
        /// removal. It sets ErrorFlag when anything was removed. The lists are changed in place, so
        /// the callers' lists shrink.
        /// </summary>
        private void CheckData(ref List<Tuple<RohrDO, Polygon2>> vertices, ref List<IFlaeche> zugeordnet, ref List<IFlaeche> unzugeordnet)
        {
            IEnumerable<Tuple<RohrDO, Polygon2>> noRohrDO = vertices.Where(v => v.Item1 == null);
            if (noRohrDO.Any())
            {
                // The log line identifies a pipe-less polygon by its first vertex, because there
                // is no pipe name to report.
                noRohrDO.ToList().ForEach(v => Log.Message(Properties.Resources.EinzugsflaecheOhneZuweisungUeberspringe + "(" + v.Item2.ElementAt(0).ToString() + ")."));

                // After this removal every remaining tuple has a non-null pipe. The later Kanalart
                // split in Verschneide and VerschneideMP relies on that.
                vertices.RemoveAll(v => v.Item1 == null);

                ErrorFlag = true;
            }
            IEnumerable<IFlaeche> flaechenWithoutHandle_Zugeordnet = zugeordnet.Where(f => !f.Handle.HasValue);
            if (flaechenWithoutHandle_Zugeordnet.Any())
            {
                flaechenWithoutHandle_Zugeordnet.ToList().ForEach(f => { Log.Message(f.Name + ": " + Resources.CmdEFVerschneidung_FlaecheOhneGeometrieUeberspringe); });
                zugeordnet.RemoveAll(f => !f.Handle.HasValue);
                ErrorFlag = true;
            }

            IEnumerable<IFlaeche> flaechenWithoutHandle_Unzugeordnet = unzugeordnet.Where(f => !f.Handle.HasValue);
            if (flaechenWithoutHandle_Unzugeordnet.Any())
            {
                flaechenWithoutHandle_Unzugeordnet.ToList().ForEach(f => { Log.Message(f.Name + ": " + Resources.CmdEFVerschneidung_FlaecheOhneGeometrieUeberspringe); });
                unzugeordnet.RemoveAll(f => !f.Handle.HasValue);
                ErrorFlag = true;
            }


        }
        /// <summary>
        /// With zugeordnet true, keeps areas that reference a pipe, a rainwater treatment or a
        /// single area. With false, keeps areas that reference none of the three. The two calls
        /// therefore split the input into disjoint sets that together cover it.
        /// </summary>
        private List<FlaecheDO> QueryFlaechen(List<FlaecheDO> alleFlaechenOhneVirtuelle, bool zugeordnet)
        {
            if (zugeordnet)
            {
                return alleFlaechenOhneVirtuelle.Where(f => f.HaltungRef != null || f.RegenwasserbehandlungRef != null || f.EinzelflaecheRef != null).ToList();
            }
            return alleFlaechenOhneVirtuelle.Where(f => f.HaltungRef == null && f.RegenwasserbehandlungRef == null && f.EinzelflaecheRef == null).ToList();
        }

        /// <summary>
        /// Drops areas typed as green areas or as draining to water bodies. Verschneide applies
        /// this only to the unassigned set, after the user has agreed to continue.
        /// </summary>
        private List<FlaecheDO> ReduceGruenGewaesserFlaechen(List<FlaecheDO> flaechen)
        {
            return flaechen.Where(f => f.GipsFlaechentyp != EFlaechentyp.ZurWasserflaeche && f.GipsFlaechentyp != EFlaechentyp.Gruenflaeche).ToList();
        }

        /// <summary>
        /// Verschneide die Einzugsflächen mit den Haltungsflächen.
        /// </summary>
        /// <param name="einzugsflaechen"></param>
        public void Verschneide(List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            List<Tuple<RohrDO, Polygon2>> vertices = GetClipperGeometrieAcadFlaeche(einzugsflaechen.Cast<IFlaeche>().ToList());
            // Excludes virtual areas, recognised by their befestigt or unbefestigt name suffix,
            // and areas that are not polygonal.
            List<FlaecheDO> alleFlaechenOhneVirtuelle = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => !f.Name.EndsWith(FlaechenNameBefestigtSuffix) && !f.Name.EndsWith(FlaechenNameUnbefestigtSuffix) && f.IstPolygonalflaeche.Value).ToList();

            List<FlaecheDO> unzugeordneteFlaechen = QueryFlaechen(alleFlaechenOhneVirtuelle, false);

            DialogResult dialogResult = DialogResult.Yes;
            // The question appears only when some unassigned area is a green or water area.
            // Answering No ends the method before any data is changed.
            if (unzugeordneteFlaechen.Any(item => item.GipsFlaechentyp == EFlaechentyp.Gruenflaeche || item.GipsFlaechentyp == EFlaechentyp.ZurWasserflaeche))
            {
                dialogResult = MessageBox.Show(Resources.CmdEFVerschneidung_GruenUndGewaesserflaechenOhneZuordnungFrage, Resources.Warnung, MessageBoxButtons.YesNo);
            }
            if (dialogResult == DialogResult.No)
            {
                return;
            }

            List<IFlaeche> unzugeordnet = ReduceGruenGewaesserFlaechen(unzugeordneteFlaechen).Cast<IFlaeche>().ToList();
            List<IFlaeche> zugeordnet = QueryFlaechen(alleFlaechenOhneVirtuelle, true).Cast<IFlaeche>().ToList();

            
            // Get Flurstuecke for Verschneidung
            List<IFlaeche> flurstuecke = FlurstueckDO.GetFlurstueckeFuerVerschneidung(_projekt.Daten);
            // Add flurstuecke to zugeordnet (assignments)
            zugeordnet.AddRange(flurstuecke);

            // CheckData must run before the geometry is built and before the Kanalart split below,
            // which reads Item1 without a null check.
            CheckData(ref vertices, ref zugeordnet, ref unzugeordnet);

            // The local names are crossed against their sources, but the argument order of the
            // final Execute call crosses them back. As a result, Execute's
            // geometrienEFUnzugeordnet receives the polygons of the unassigned areas and
            // geometrienEFZugeordnet those of the assigned areas and parcels.
            List<Polygon2> listPolygonsUnzugeordnet = CreateClipperGeometryFromFlaeche(zugeordnet);
            List<Polygon2> listPolygonsZugeordnet = CreateClipperGeometryFromFlaeche(unzugeordnet);

            List<Tuple<RohrDO, Polygon2>> schmutzkanaele = vertices.Where(tuple => tuple.Item1.Kanalart == EKanalart.Schmutzwasser).ToList();
            List<Tuple<RohrDO, Polygon2>> uebrigeKanaele = vertices.Where(tuple => tuple.Item1.Kanalart != EKanalart.Schmutzwasser).ToList();
            // Wastewater pipes are computed while both runoff parameters are null. They are
            // restored before the other channels are computed, so only those use the parameters
            // given to the constructor.
            BackupAndNullAbflussparameter();

            ExecuteSW(schmutzkanaele);
            RestoreAbflussparameter();
            Execute(uebrigeKanaele, listPolygonsZugeordnet, listPolygonsUnzugeordnet);

        }
        /// <summary>
        /// Verschneide die Einzugsflächen mit den Haltungsflächen, die aus MPolygonen generiert wurden.
        /// </summary>
        /// <param name="einzugsflaechen"></param>
        public void VerschneideMP(List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            // Same flow as Verschneide, except that pipe geometry comes from MPolygons and the
            // area geometry is built by the MP helper, which reports topology problems.
            List<Tuple<RohrDO, Polygon2>> vertices = GetClipperGeometrieMP(einzugsflaechen.Cast<IFlaeche>().ToList());
            
            List<FlaecheDO> alleFlaechenOhneVirtuelle = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => !f.Name.EndsWith(FlaechenNameBefestigtSuffix) && !f.Name.EndsWith(FlaechenNameUnbefestigtSuffix) && f.IstPolygonalflaeche.Value).ToList();

            List<FlaecheDO> unzugeordneteFlaechen = QueryFlaechen(alleFlaechenOhneVirtuelle, false);

            DialogResult dialogResult = DialogResult.Yes;
            if (unzugeordneteFlaechen.Any(item => item.GipsFlaechentyp == EFlaechentyp.Gruenflaeche || item.GipsFlaechentyp == EFlaechentyp.ZurWasserflaeche))
            {
                dialogResult = MessageBox.Show(Resources.CmdEFVerschneidung_GruenUndGewaesserflaechenOhneZuordnungFrage, Resources.Warnung, MessageBoxButtons.YesNo);
            }
            if (dialogResult == DialogResult.No)
            {
                return;
            }

            List<IFlaeche> unzugeordnet = ReduceGruenGewaesserFlaechen(unzugeordneteFlaechen).Cast<IFlaeche>().ToList();
            List<IFlaeche> zugeordnet = QueryFlaechen(alleFlaechenOhneVirtuelle, true).Cast<IFlaeche>().ToList();

            // Get Flurstuecke for Verschneidung
            List<IFlaeche> flurstuecke = FlurstueckDO.GetFlurstueckeFuerVerschneidung(_projekt.Daten);
            // Add flurstuecke to zugeordnet (assignments)
            zugeordnet.AddRange(flurstuecke);

            CheckData(ref vertices, ref zugeordnet, ref unzugeordnet);

            // Both geometry calls share this flag. A problem in either set makes it false and
            // throws MPolygonNotOkException before any model update.
            bool topoLogyOk = true;
            
            List<Polygon2> listPolygonsUnzugeordnet = CreateClipperGeometryFromFlaecheMP(zugeordnet, ref topoLogyOk);
            List<Polygon2> listPolygonsZugeordnet = CreateClipperGeometryFromFlaecheMP(unzugeordnet, ref topoLogyOk);
            if (!topoLogyOk)
            {
                throw new MPolygonNotOkException();
            }

            List<Tuple<RohrDO, Polygon2>> schmutzkanaele = vertices.Where(tuple => tuple.Item1.Kanalart == EKanalart.Schmutzwasser).ToList();
            List<Tuple<RohrDO, Polygon2>> uebrigeKanaele = vertices.Where(tuple => tuple.Item1.Kanalart != EKanalart.Schmutzwasser).ToList();
            BackupAndNullAbflussparameter();
            
            ExecuteSW(schmutzkanaele);
            RestoreAbflussparameter();
            Execute(uebrigeKanaele, listPolygonsZugeordnet, listPolygonsUnzugeordnet);

        }

        /// <summary>
        /// Stores the current parameters in the backup fields before nulling them.
        /// RestoreAbflussparameter must follow, or the nulled values remain for later calls on this
        /// instance.
        /// </summary>
        private void BackupAndNullAbflussparameter()
        {
            _befParameterBak = _befParameter;
            _unbefParameterBak = _unbefParameter;
            _befParameter = null;
            _unbefParameter = null;
        }

        private void RestoreAbflussparameter()
        {
            _befParameter = _befParameterBak;
            _unbefParameter = _unbefParameterBak;
        }

        /// <summary>
        /// Verschneide die Einzugsflächen mit den im ObjectIdHFsF angegebenen Befestigungsgraden
        /// </summary>
        /// <param name="einzugsflaechen"></param>
        /// <param name="objectIdsHF"></param>
        public void VerschneideMitBefestigungsGraden(List<GipsEinzugsflaecheDO> einzugsflaechen, List<Tuple<ObjectId, double>> objectIdsHF)
        {
            // Each drawing object becomes a pair of its polygon and the sealing degree supplied
            // with it. Only Item2 of the geometry result is kept.
            List<Tuple<Polygon2, double>> listOfPolysWithHF =
            objectIdsHF
                .Select(objectId => new { poly = GetGeometrieAcadFlaeche(objectId.Item1), objectId })
                .Select(a => new Tuple<Polygon2, double>(a.poly.Item2, a.objectId.Item2))
                .ToList();

            // No CheckData runs on this path. Execute skips tuples without a pipe on its own.
            List<Tuple<RohrDO, Polygon2>> vertices = GetClipperGeometrieAcadFlaeche(einzugsflaechen);

            Execute(vertices, listOfPolysWithHF);
        }
        /// <summary>
        /// Verschneide die Einzugsflächen mit den im ObjectIdHFsF angegebenen Befestigungsgraden für Einzugsflächen,
        /// die aus MPolygonen generiert werden.
        /// </summary>
        /// <param name="einzugsflaechen"></param>
        /// <param name="objectIdsHF"></param>
        public void VerschneideMitBefestigungsGradenMP(List<GipsEinzugsflaecheDO> einzugsflaechen, List<Tuple<ObjectId, double>> objectIdsHF)
        {
            // MPolygon counterpart of VerschneideMitBefestigungsGraden. It builds the degree
            // polygons the same way and differs only in how the pipe geometry is read.
            List<Tuple<Polygon2, double>> listOfPolysWithHF =
        objectIdsHF
            .Select(objectId => new { poly = GetGeometrieAcadFlaeche(objectId.Item1), objectId })
            .Select(a => new Tuple<Polygon2, double>(a.poly.Item2, a.objectId.Item2))
            .ToList();

            List<Tuple<RohrDO, Polygon2>> vertices = GetClipperGeometrieMP(einzugsflaechen);

            Execute(vertices, listOfPolysWithHF);
        }
        /// <summary>
        /// Verschneide die Einzugsflächen mit den im ObjectIdHFsZufluesse angegebenen Flächen, die Zuflüsse repräsentieren.
        /// </summary>
        /// <param name="einzugsflaechen"></param>
        /// <param name="objectIdsZuZufluessen"></param>
        /// <param name="doMw"></param>
        /// <param name="doSw"></param>
        /// <param name="doRw"></param>
        /// <param name="flaechenVerschneidungMitMultiPolygon"></param>
        public void VerschneideMitZufluessen(List<GipsEinzugsflaecheDO> einzugsflaechen, List<Tuple<ObjectId, double>> objectIdsZuZufluessen,
            bool doMw, bool doSw, bool doRw, bool flaechenVerschneidungMitMultiPolygon)
        {
            
            // The third tuple item is the last eight characters of the object's layer name. A
            // layer name shorter than eight characters makes Substring throw here, outside the try
            // block in ExecuteEEL.
            List<Tuple<Polygon2, double, String>> flaechenMitZufluessen =
                objectIdsZuZufluessen
                    .Select(objectId => new { poly = GetGeometrieAcadFlaeche(objectId.Item1), objectId })
                    .Select(a => new { poly = a.poly, objectId = a.objectId, lay = GetLayerForObjectId(a.objectId.Item1) })
                    .Select(a => new { poly = a.poly, objectId = a.objectId, lay = a.lay, lay3 = a.lay.Substring(a.lay.Length - 8) })
                    .Select(a => new Tuple<Polygon2, double, String>(a.poly.Item2, a.objectId.Item2, a.lay3))
                    .ToList();

            List<Tuple<RohrDO, Polygon2>> vertices;

            // multi polygon eintraege Beruecksichtigen
            if (flaechenVerschneidungMitMultiPolygon)
            {
                vertices = GetClipperGeometrieMP(einzugsflaechen);
            }
            else // nur acad polyline entities Beruecksichtigen
            {
                vertices = GetClipperGeometrieAcadFlaeche(einzugsflaechen);
            }
            ExecuteEEL(vertices, flaechenMitZufluessen, doMw, doSw, doRw);
        }

        /// <summary>
        /// Creates one EinzeleinleiterDO per entry returned by the inflow intersection of each pipe
        /// polygon. It asks before overwriting existing results, then updates the model.
        /// </summary>
        private void ExecuteEEL(List<Tuple<RohrDO, Polygon2>> geometrienHF, List<Tuple<Polygon2, double, String>> flaechenMitZufluessen, bool doMw, bool doSw, bool doRw)
        {
            try
            {
                // An empty inflow list makes First throw, which lands in the catch block and shows
                // the critical-error message.
                Tuple<Polygon2, double, String> first = flaechenMitZufluessen.First();

                // The first four characters of the eight-character layer suffix are compared with
                // a fixed prefix.
                bool folge = first.Item3.Substring(0, 4).Equals("qsf1");

                ConcurrentBag<EinzeleinleiterDO> resultCollection = new ConcurrentBag<EinzeleinleiterDO>();
                ConcurrentBag<Tuple<RohrDO, double>> zufluessePerHaltungCollection = new ConcurrentBag<Tuple<RohrDO, double>>();
                ConcurrentBag<String> logCollection = new ConcurrentBag<string>();

                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    RohrDO rohr = rohrPolygonTuple.Item1;
                    Polygon2 rohrPolygon = rohrPolygonTuple.Item2;

                    // A pipe is skipped only when its channel type is one of the three listed
                    // types and that type's flag is off. Pipes of any other Kanalart are always
                    // processed.
                    if (rohr.Kanalart == EKanalart.Mischwasser && !doMw ||
                        rohr.Kanalart == EKanalart.Regenwasser && !doRw ||
                        rohr.Kanalart == EKanalart.Schmutzwasser && !doSw)
                    {
                        return;
                    }

                    //mehr Anschluesse als pro Polyline kommt hier rein
                    GipsHaltungsflaeche gHaltungsflaeche = new GipsHaltungsflaeche(rohrPolygon, rohr);
                    Dictionary<string, double> flaechenHandleToZufluss = gHaltungsflaeche.VerschneideMitZufluessen(flaechenMitZufluessen);
                    foreach(var item in flaechenHandleToZufluss)
                    {
                        // The inflow's name joins the pipe name and the dictionary key; pipe "H12"
                        // with key "abc" gives "H12_abc".
                        String completeName = String.Format("{0}_{1}", rohr.Name, item.Key);
                        System.Drawing.PointF koordinaten = rohr.GetEinleiterKoordinaten(10, true);
                        resultCollection.Add(new EinzeleinleiterDO
                        {
                            ZuflussDirekt = item.Value,
                            Herkunft = EHerkunft.Ezg_und_Hydraulik,
                            Name = completeName,
                            RohrRef = rohr,
                            XKoordinate = koordinaten.X,
                            YKoordinate = koordinaten.Y,
                        });
                    }
                    // Each pipe contributes the sum of its inflow values to this bag.
                    zufluessePerHaltungCollection.Add(new Tuple<RohrDO, double>(rohr, flaechenHandleToZufluss.Values.Sum()));

                });

                // Abfrage zur Duplikatsbehandlung
                if (ResultExistsInModel(resultCollection))
                {
                    DialogResult userResponse = MessageBox.Show(Resources.CmdEFVerschneidung_EinzeleinleiterNameVorhandenFrage, Resources.Warnung, MessageBoxButtons.OKCancel);
                    // Cancel leaves before the model update and the closing message, and ErrorFlag
                    // keeps its current value.
                    if (userResponse == DialogResult.Cancel)
                        return;
                }




                UpdateModelFromResults(resultCollection, Resources.CmdEFVerschneidung_ErgebnisVmitGeometrienLayerspezZuflusswerten);

                foreach (string s in logCollection)
                {
                    Log.Message(s);
                }

            }
            catch (Exception)
            {
                // Any exception in the block ends here: it is logged and shown, and the return
                // skips the closing message and the ErrorFlag reset.
                Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError);
                return;
            }
            // The closing message reports recoverable errors if any step set ErrorFlag, and the
            // flag is then cleared for the next run.
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);

            ErrorFlag = false;
        }
        /// <summary>
        /// Intersects each pipe polygon with the polygons carrying sealing degrees and stores one
        /// result pair per pipe. When a pipe has several polygons, their pairs are added component
        /// by component and ErrorFlag is set.
        /// </summary>
        private void Execute(List<Tuple<RohrDO, Polygon2>> geometrienHF, List<Tuple<Polygon2, double>> flaechenMitBefGraden)
        {
            try
            {
                ConcurrentDictionary<RohrDO, Tuple<double, double>> resultCollection = new ConcurrentDictionary<RohrDO, Tuple<double, double>>();
                ConcurrentBag<String> logCollection = new ConcurrentBag<string>();
                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    RohrDO rohr = rohrPolygonTuple.Item1;
                    Polygon2 rohrPolygon = rohrPolygonTuple.Item2;

                    if (rohr == null)
                        return;

                    GipsHaltungsflaeche gHaltungsflaeche = new GipsHaltungsflaeche(rohrPolygon, rohr);
                    FlaechenGroesseBefUnbef haltungsWerte = gHaltungsflaeche.VerschneideMitBefFlaechen(flaechenMitBefGraden);
                    // The first polygon of a pipe stores its result here. Only later polygons of
                    // the same pipe reach the merge below; for example, (100, 50) followed by (20,
                    // 30) becomes (120, 80).
                    if (resultCollection.TryAdd(rohr, haltungsWerte)) { return; }
                    if (resultCollection.ContainsKey(rohr))
                    {
                        Tuple<double, double> modifiedTupe = new Tuple<double, double>(resultCollection[rohr].Item1 + haltungsWerte.Item1, resultCollection[rohr].Item2 + haltungsWerte.Item2);
                        resultCollection[rohr] = modifiedTupe;
                    }
                    ErrorFlag = true;
                });
                // The model is updated once, after all parallel work is done, with the merged
                // per-pipe results.
                UpdateModelFromResults(resultCollection, Resources.CmdEFVerschneidung_ErgebnisVmitGeometrienMitLayerspezBefestigungsgraden);
                foreach (string s in logCollection)
                {
                    Log.Message(s);
                }
            }
            catch (Exception)
            {
                Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError);
                return;
            }
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);

            ErrorFlag = false;
        }

        /// <summary>
        /// Computes wastewater pipe areas without any other area geometry. When a pipe has more
        /// than one polygon, only the first result stored is kept; the others are logged and set
        /// ErrorFlag.
        /// </summary>
        private void ExecuteSW(List<Tuple<RohrDO, Polygon2>> geometrienHF)
        {
            try
            {
                ConcurrentDictionary<RohrDO, Tuple<double, double>> resultCollection = new ConcurrentDictionary<RohrDO, Tuple<double, double>>();
                ConcurrentBag<String> logCollection = new ConcurrentBag<string>();
                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    RohrDO rohr = rohrPolygonTuple.Item1;
                    Polygon2 rohrPolygon = rohrPolygonTuple.Item2;
                    if (rohr == null)
                        return;
                    GipsHaltungsflaeche gHaltungsflaeche = new GipsHaltungsflaeche(rohrPolygon, rohr);

                    FlaechenGroesseBefUnbef haltungsWerte = gHaltungsflaeche.VerschneideFuerSWHaltung();
                    // Unlike the Execute overloads, a duplicate pipe is not summed here. The later
                    // polygon's result is dropped.
                    if (resultCollection.TryAdd(rohr, haltungsWerte))
                    {
                        return;
                    }

                    logCollection.Add(string.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, rohr?.Name));
                    ErrorFlag = true;
                });
                // The log lines collected in parallel are written only after the model update.
                UpdateModelFromResults(resultCollection, Resources.CmdEFVerschneidung_ErgebnisVvonSchmutzwasserHaltungsflaechen);
                foreach (string s in logCollection)
                {
                    Log.Message(s);
                }
            }
            catch (Exception)
            {
                // There is no return here, so the flag reset below also runs after a failure.
                Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError);
            }

            // ErrorFlag is cleared with no message box shown. The following Execute call in
            // Verschneide then shows the only closing message, based on the flags set after this
            // point.
            ErrorFlag = false;
        }
        /// <summary>
        /// Intersects the remaining pipe polygons with the assigned and unassigned area polygons
        /// and sums the result pairs of a pipe that has several polygons. Unlike the degree
        /// overload, a duplicate pipe here does not set ErrorFlag.
        /// </summary>
        private void Execute(List<Tuple<RohrDO, Polygon2>> geometrienHF, List<Polygon2> geometrienEFUnzugeordnet, List<Polygon2> geometrienEFZugeordnet)
        {
            try
            {
                ConcurrentDictionary<RohrDO, Tuple<double, double>> ResultCollection = new ConcurrentDictionary<RohrDO, Tuple<double, double>>();
                ConcurrentBag<String> logCollection = new ConcurrentBag<string>();
                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    RohrDO rohr = rohrPolygonTuple.Item1;
                    Polygon2 rohrPolygon = rohrPolygonTuple.Item2;

                    if (rohr == null)
                        return;

                    GipsHaltungsflaeche gHaltungsflaeche = new GipsHaltungsflaeche(rohrPolygon, rohr);

                    FlaechenGroesseBefUnbef haltungsWerte = gHaltungsflaeche.VerschneideMitEinzelflaechen(geometrienEFZugeordnet, geometrienEFUnzugeordnet);

                    // The first polygon of a pipe is stored directly. Later ones are added to the
                    // stored pair component by component.
                    if (ResultCollection.TryAdd(rohr, haltungsWerte)) { return; }
                    if (ResultCollection.ContainsKey(rohr))
                    {
                        Tuple<double, double> modifiedTupe = new Tuple<double, double>(ResultCollection[rohr].Item1 + haltungsWerte.Item1, ResultCollection[rohr].Item2 + haltungsWerte.Item2);
                        ResultCollection[rohr] = modifiedTupe;
                    }
                });
                // An empty description is passed to the model update on this path, where the other
                // paths pass a resource text.
                UpdateModelFromResults(ResultCollection, "");
                foreach (string s in logCollection)
                {
                    Log.Message(s);
                }
            }
            catch (Exception)
            {
                Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError);
                return;
            }
            // Shows success or recoverable errors based on ErrorFlag, then clears it. After a
            // caught exception the return above skips both.
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);

            ErrorFlag = false;
        }
    }
}
