/*
 * Intersects catchment-area polygons drawn in AutoCAD ("Haltungsflächen", each tied to a pipe by
 * extended data) with other area geometry, and turns the results into model objects. Each public
 * entry point reads the polygons, drops unusable entries in CheckData, then runs one
 * Parallel.ForEach over GipsHaltungsflaeche objects that collects results in concurrent
 * collections. Writing back to the model happens only after the loop, through the
 * UpdateModelFromResults overloads. These create, update or delete paved ("_B") and unpaved ("_U")
 * areas per pipe, replace single inflow objects, or rewrite pipe comments. The static ErrorFlag
 * collects recoverable errors across these steps and picks the final message box.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Acad;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;
using EFlaechentyp = Evdania.Extran.Data.DataObjects.EFlaechentyp;

namespace Evdania.Gips
{
    /// <summary>
    /// Runs one kind of area intersection per call and owns the optional parameter sets that get
    /// attached to newly created paved and unpaved areas.
    /// </summary>
    internal class CmdHaltungsflaechenOperationen
    {
        #region Fields

        /// <summary>
        /// Rounding precision for Groesse when an existing area is updated, e.g. 1.23456 becomes
        /// 1.2346.
        /// </summary>
        private const Int32 FractionalDigitsFlaechenGroesse = 4;
        /// <summary>
        /// Name suffix of generated paved areas; pipe "H12" gets "H12_B". Verschneide also uses it
        /// to leave generated areas out of its input.
        /// </summary>
        private const String FlaechenNameBefestigtSuffix = "_B";
        /// <summary>
        /// Name suffix of generated unpaved areas; pipe "H12" gets "H12_U".
        /// </summary>
        private const String FlaechenNameUnbefestigtSuffix = "_U";
        private const ENeigungsklasse DefaultNeigungsklasse = ENeigungsklasse.drei;

        /// <summary>
        /// Project whose data store (Daten) is searched and changed, and whose network (Netz)
        /// supplies the change handler used for redraws.
        /// </summary>
        private readonly GipsProject _projekt;

        /// <summary>
        /// Parameter set given to newly created paved areas; when null, CreateFlaeche assigns none.
        /// </summary>
        private AbflussParameterDO _befParameter;
        /// <summary>
        /// Holds _befParameter while BackupAndNullAbflussparameter has it cleared, so
        /// RestoreAbflussparameter can put it back.
        /// </summary>
        private AbflussParameterDO _befParameterBak;
        private AbflussParameterDO _unbefParameter;
        private AbflussParameterDO _unbefParameterBak;

        /// <summary>
        /// Static, so it is shared by every instance and every parallel iteration. CheckData and
        /// duplicate-pipe detection set it; each Execute method reads it for its closing message
        /// and then clears it.
        /// </summary>
        public static Boolean ErrorFlag = false;

        #endregion

        #region Private Functions

        /// <summary>
        /// Clears both parameter sets after saving them, so areas created before
        /// RestoreAbflussparameter get no parameter set. Calling it twice without a restore would
        /// overwrite the backups with null.
        /// </summary>
        private void BackupAndNullAbflussparameter()
        {
            _befParameterBak   = _befParameter;
            _unbefParameterBak = _unbefParameter;
            _befParameter      = null;
            _unbefParameter    = null;
        }

        /// <summary>
        /// Puts back the sets saved by BackupAndNullAbflussparameter; it is only meaningful after
        /// that call.
        /// </summary>
        private void RestoreAbflussparameter()
        {
            _befParameter   = _befParameterBak;
            _unbefParameter = _unbefParameterBak;
        }

        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Both parameter sets are optional; with null, new areas of that kind are created without
        /// a ParametersatzRef.
        /// </summary>
        public CmdHaltungsflaechenOperationen(GipsProject projekt, AbflussParameterDO befestigterParameter = null, AbflussParameterDO unbefestigterParameter = null)
        {
            _projekt      = projekt;
            _befParameter = befestigterParameter;
            _unbefParameter = unbefestigterParameter;
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Returns true only when every entity is exactly a Polyline (a subclass fails the exact
        /// type comparison), is closed, and has more than two vertices, e.g. a closed triangle
        /// passes and a closed two-point line fails. An empty list returns true. Each check reads
        /// from the active document's database.
        /// </summary>
        public static Boolean CheckEntitiesForVerschneidung(List<ObjectId> entities)
        {
            foreach (var id in entities)
            {
                var type = DBTools.GetType(id, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database);
                if (type as Type != typeof(Polyline)) return false;
                var closed = DBTools.QueryAcadEntityProperty(id, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, "Closed") as Boolean?;
                if (!closed.HasValue || !closed.Value) return false;
                var vxs = DBTools.QueryAcadEntityProperty(id, Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database, "NumberOfVertices") as Int32?;
                if (vxs <= 2) return false;
            }

            return true;
        }

        /// <summary>
        /// Removes entries that cannot take part in an intersection and logs one message per
        /// removed entry: polygons whose pipe lookup gave null (the log names the first vertex),
        /// and assigned or unassigned areas without a Handle. Any removal sets ErrorFlag. Entry
        /// points that need no areas pass empty lists, so only the pipe check has an effect there.
        /// </summary>
        private void CheckData(ref List<Tuple<RohrDO, List<IntPoint>>> vertices, ref List<FlaecheDO> zugeordnet, ref List<FlaecheDO> unzugeordnet)
        {
            var noRohrData = vertices.Where(v => v.Item1 == null);
            if (noRohrData.Any())
            {
                noRohrData.ToList().ForEach(v => IO.Logger.Log.Message(Resources.EinzugsflaecheOhneZuweisungUeberspringe + "(bei " + v.Item2.ElementAt(0) + ")."));
                vertices.RemoveAll(v => v.Item1 == null);
                ErrorFlag = true;
            }

            var noObjectIdZugeordnet = zugeordnet.Where(f => f.Handle == null);
            if (noObjectIdZugeordnet.Any())
            {
                noObjectIdZugeordnet.ToList().ForEach(f => IO.Logger.Log.Message("Fläche " + f.Name + " besitzt keine Geometrie. Überspringe bei Verschneidung."));
                zugeordnet.RemoveAll(f => f.Handle == null);
                ErrorFlag = true;
            }

            var noObjectIdUnzugeordnet = unzugeordnet.Where(f => f.Handle == null);
            if (noObjectIdUnzugeordnet.Any())
            {
                noObjectIdUnzugeordnet.ToList().ForEach(f => IO.Logger.Log.Message("Fläche " + f.Name + " besitzt keine Geometrie. Überspringe bei Verschneidung."));
                unzugeordnet.RemoveAll(f => f.Handle == null);
                ErrorFlag = true;
            }
        }

        /// <summary>
        /// Builds the pair (pipe, Clipper polygon) for one drawn area. The pipe is looked up by the
        /// name stored in the polyline's extended data, and Item1 is null when no pipe of that name
        /// is found, which CheckData then filters out.
        /// </summary>
        private Tuple<RohrDO, List<IntPoint>> GetGeometrieAcadFlaeche(ObjectId haltungsflaecheId)
        {
            Autodesk.AutoCAD.Geometry.Point2d[] vertices = GeometryHelper.GetVerticesForPolyline(haltungsflaecheId);
            String name                                  = GipsHaltungsflaeche.GetHaltungsZuordnungXD(haltungsflaecheId);
            RohrDO haltung                               = _projekt.Daten.GetByName<RohrDO>(name);
            return new Tuple<RohrDO, List<IntPoint>>(haltung, ClipperHelper.CreateClipperPolygon(vertices));
        }

        /// <summary>
        /// Same steps as the single-id overload, chained through anonymous types: vertices, then
        /// pipe name from extended data, then pipe lookup, then conversion to a Clipper polygon. It
        /// yields one tuple per id in input order, and the list is materialised at once.
        /// </summary>
        private List<Tuple<RohrDO, List<IntPoint>>> GetGeometrieAcadFlaeche(IEnumerable<ObjectId> haltungsflaechenIds) {
            return haltungsflaechenIds
                .Select(haltungsflaecheId => new {
                    haltungsflaecheId,
                    vertices = GeometryHelper.GetVerticesForPolyline(haltungsflaecheId)
                })
                .Select(a => new {
                    a.haltungsflaecheId,
                    a.vertices,
                    name = GipsHaltungsflaeche.GetHaltungsZuordnungXD(a.haltungsflaecheId)
                })
                .Select(a => new {
                    a.haltungsflaecheId,
                    a.vertices,
                    a.name,
                    haltung = _projekt.Daten.GetByName<RohrDO>(a.name)
                })
                .Select(a => new Tuple<RohrDO, List<IntPoint>>(a.haltung, ClipperHelper.CreateClipperPolygon(a.vertices)))
                .ToList();
        }

        /// <summary>
        /// Opens a read-only transaction on the active database just to read the entity's layer
        /// name; the using block disposes the transaction after the read.
        /// </summary>
        private string GetLayerForObjectId(ObjectId id) {
            using (Transaction trans = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                return trans.GetDBObject<Entity>(id, OpenMode.ForRead, false).Layer;
        }

        /// <summary>
        /// Splits areas by assignment: true keeps areas with a HaltungRef, false keeps those
        /// without one.
        /// </summary>
        private List<FlaecheDO> QueryFlaechen(List<FlaecheDO> alleFlaechenOhneVirtuelle, Boolean zugeordnet) {
            return zugeordnet ? alleFlaechenOhneVirtuelle.Where(f => f.HaltungRef != null).ToList() : alleFlaechenOhneVirtuelle.Where(f => f.HaltungRef == null).ToList();
        }

        /// <summary>
        /// Drops green and water areas; Verschneide applies it to unassigned areas after the user
        /// has agreed to leave them out.
        /// </summary>
        private List<FlaecheDO> ReduceGruenGewaesserFlaechen(List<FlaecheDO> flaechen) {
            return flaechen.Where(f => f.Flaechentyp != EFlaechentyp.Gruenflaeche && f.Flaechentyp != EFlaechentyp.Gewaesserflaeche).ToList();
        }

        /// <summary>
        /// Turns each area's vertices into a Clipper polygon, keeping the list order of the areas.
        /// </summary>
        private List<List<IntPoint>> ClipperGeometryFromEF(List<FlaecheDO> flaechen) {
            return flaechen.Select(flaeche => (List<IntPoint>)ClipperHelper.CreateClipperPolygon(flaeche.GetFlaechenVertices())).ToList();
        }

        /// <summary>
        /// Full intersection with the project's single areas. The input excludes areas whose names
        /// end in "_B" or "_U", which are the names this class generates, and areas that are not
        /// polygonal.
        /// </summary>
        public void Verschneide(List<ObjectId> objectIdsHF)
        {
            var haltungsflaechenIds = objectIdsHF;
            var geometrienHF = GetGeometrieAcadFlaeche(haltungsflaechenIds);
            // IstPolygonalflaeche.Value is read without a null check, so every remaining area
            // needs that value set.
            var flaechenNonVirtual = _projekt.Daten.GetLinkedList<FlaecheDO>()
                .Where(f => !f.Name.EndsWith(FlaechenNameBefestigtSuffix) && !f.Name.EndsWith(FlaechenNameUnbefestigtSuffix) && f.IstPolygonalflaeche.Value).ToList();
            var geometrienEFUnzugeordnet = this.QueryFlaechen(flaechenNonVirtual, false);

            // Defaults to Yes, so the run goes on without a prompt when no unassigned green or
            // water areas exist.
            var result = DialogResult.Yes;
            if (geometrienEFUnzugeordnet.Any(item => item.Flaechentyp == EFlaechentyp.Gruenflaeche || item.Flaechentyp == EFlaechentyp.Gewaesserflaeche))
            {
                result = MessageBox.Show(
                    "Im Projekt liegen Grün- oder Gewässerflächen vor, welche keiner Haltung zugeordnet sind. Diese Flächen werden bei der "
                    + "Haltungsflächenverschneidung nicht berücksichtigt (siehe Hilfe). Soll die Verschneidung fortgesetzt werden?", "Warnung", MessageBoxButtons.YesNo);
            }

            if (result == DialogResult.No) return;

            // Runs only after the prompt, so unassigned green and water areas are left out of the
            // intersection whenever it continues.
            geometrienEFUnzugeordnet = ReduceGruenGewaesserFlaechen(geometrienEFUnzugeordnet);
            var geometrienEFZugeordnet = this.QueryFlaechen(flaechenNonVirtual, true);

            // Has to come before the Kanalart split below, because it removes the polygons whose
            // pipe is null and would otherwise be dereferenced there.
            CheckData(ref geometrienHF, ref geometrienEFZugeordnet, ref geometrienEFUnzugeordnet);

            var nonOverlappingData = ClipperGeometryFromEF(geometrienEFZugeordnet);
            var overlappingData    = ClipperGeometryFromEF(geometrienEFUnzugeordnet);

            // Foul-water pipes (Schmutzwasser) go through ExecuteSW, which gets no area geometry;
            // all other pipes are intersected with the single areas.
            var hfFW = geometrienHF.Where(tuple => tuple.Item1.Kanalart == EKanalart.Schmutzwasser).ToList();
            var hfNotFW = geometrienHF.Where(tuple => tuple.Item1.Kanalart != EKanalart.Schmutzwasser).ToList();

            // ExecuteSW runs with both parameter sets cleared, so the areas it creates carry no
            // parameter set. The restore must happen before Execute so that those areas do get the
            // configured sets.
            this.BackupAndNullAbflussparameter();

            // ExecuteSW shows no closing message and clears ErrorFlag on every path, so only the
            // call to Execute below reports to the user.
            ExecuteSW(hfFW);

            this.RestoreAbflussparameter();
            Execute(hfNotFW, overlappingData, nonOverlappingData);
        }

        /// <summary>
        /// Intersects the drawn areas with polygons that each carry a paving degree (the Double of
        /// each pair). For those polygons only the geometry is kept; their pipe lookup result is
        /// discarded.
        /// </summary>
        public void VerschneideMitBefestigungsGraden(List<ObjectId> haltungsflaechenIds, List<Tuple<ObjectId, Double>> objectIdsHF)
        {
            var flaechenMitBefGraden = objectIdsHF
                .Select(objectId => new {objectId, geometrieEntwaesserungsflaeche = GetGeometrieAcadFlaeche(objectId.Item1)})
                .Select(a => new Tuple<List<IntPoint>, Double>(a.geometrieEntwaesserungsflaeche.Item2, a.objectId.Item2))
                .ToList();
            var geometrienHF = GetGeometrieAcadFlaeche(haltungsflaechenIds);
            var leerZugeordnet = new List<FlaecheDO>();
            var leerUnzugeordnet = new List<FlaecheDO>();
            // Empty area lists: here CheckData only removes drawn areas without a pipe.
            CheckData(ref geometrienHF, ref leerZugeordnet, ref leerUnzugeordnet);
            Execute(geometrienHF, flaechenMitBefGraden);
        }

        /// <summary>
        /// Intersects drawn areas with inflow polygons. Each carries a value and a layer tag, and
        /// the three flags choose which sewer types (mixed, foul, storm) are processed.
        /// </summary>
        public void VerschneideMitZufluessen(List<ObjectId> haltungsflaechenIds, List<Tuple<ObjectId, Double>> objectIdsZuZufluessen, Boolean doMw, Boolean doSw, Boolean doRw)
        {
            var flaechenMitZufluessen = objectIdsZuZufluessen
                .Select(objectId => new {objectId, geometrieEntwaesserungsflaeche = GetGeometrieAcadFlaeche(objectId.Item1)})
                .Select(a => new {a.objectId, a.geometrieEntwaesserungsflaeche, layer = GetLayerForObjectId(a.objectId.Item1)})
                .Select(a => new {a.objectId, a.geometrieEntwaesserungsflaeche, a.layer, layer3 = a.layer.Substring(a.layer.Length-8)})
                .Select(a => new Tuple<List<IntPoint>, Double, String>(a.geometrieEntwaesserungsflaeche.Item2, a.objectId.Item2, a.layer3))
                .ToList();

            var geometrienHF = GetGeometrieAcadFlaeche(haltungsflaechenIds);
            var leerZugeordnet = new List<FlaecheDO>();
            var leerUnzugeordnet = new List<FlaecheDO>();
            CheckData(ref geometrienHF, ref leerZugeordnet, ref leerUnzugeordnet);
            ExecuteEEL(geometrienHF, flaechenMitZufluessen, doMw, doSw, doRw);
        }

        /// <summary>
        /// Creates one single inflow object (Einzeleinleiter) per pipe and layer tag, and writes
        /// the summed inflow of each pipe into that pipe's comment.
        /// </summary>
        private void ExecuteEEL(List<Tuple<RohrDO, List<IntPoint>>> geometrienHF, List<Tuple<List<IntPoint>, Double, String>> flaechenMitZufluessen, Boolean doMw, Boolean doSw, Boolean doRw)
        {
            String qsfPostFix;

            try
            {
                // The suffix for the comment comes only from the first inflow polygon: tag
                // "qsf1Wohn" gives "qsf1", hence "QsF1". Any other prefix, including "QSF1" (the
                // comparison is case-sensitive), gives "QsF2". An empty inflow list makes First
                // throw, and that ends up in the critical-error handler.
                qsfPostFix = flaechenMitZufluessen.First().Item3.Substring(0, 4);
                qsfPostFix = qsfPostFix.Equals("qsf1") ? "QsF1" : "QsF2";

                var resultCollection      = new ConcurrentBag<EinzeleinleiterDO>();
                var zufluessePerHaltungCollection       = new ConcurrentBag<Tuple<RohrDO, Double>>();
                var logCollection         = new ConcurrentBag<String>();

                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    var haltung = rohrPolygonTuple.Item1;
                    var geometrieHaltungsflaeche = rohrPolygonTuple.Item2;

                    // Skips a pipe only when its sewer type is one of the three listed and the
                    // matching flag is false; pipes of any other Kanalart are always processed.
                    if ((haltung.Kanalart == EKanalart.Mischwasser && doMw == false) ||
                        (haltung.Kanalart == EKanalart.Regenwasser && doRw == false) ||
                        (haltung.Kanalart == EKanalart.Schmutzwasser && doSw == false))
                            return;

                    var gipsHaltungsflaeche = new GipsHaltungsflaeche(geometrieHaltungsflaeche, haltung);
                    var zusammengefassteZufluesseJeLayer = gipsHaltungsflaeche.VerschneideMitZufluessen(flaechenMitZufluessen);

                    foreach (var zusammengefassteZuflusse in zusammengefassteZufluesseJeLayer)
                    {
                        // One object per layer tag, named pipe name plus tag, e.g. "H12_qsf1Wohn",
                        // placed at the position GetEinleiterKoordinaten returns for the pipe with
                        // arguments 10.0 and true.
                        var name = $"{haltung.Name}_{zusammengefassteZuflusse.Key}";
                        var position = haltung.GetEinleiterKoordinaten(10.0, true);

                        resultCollection.Add(new EinzeleinleiterDO
                        {
                            ZuflussDirekt = zusammengefassteZuflusse.Value,
                            Herkunft = EHerkunft.Ezg_und_Hydraulik,
                            Name = name,
                            RohrRef = haltung,
                            XKoordinate = position.X,
                            YKoordinate = position.Y
                        });
                    }

                    // Adds the pipe's total over all tags, e.g. 1.5 and 2.0 give 3.5. Unlike the
                    // other Execute methods this is a bag, so a pipe drawn twice produces two
                    // entries and is not flagged.
                    zufluessePerHaltungCollection.Add(new Tuple<RohrDO, Double>(haltung, zusammengefassteZufluesseJeLayer.Values.Sum()));
                });

                // Checked before any model change, so Cancel leaves the model untouched and also
                // skips the closing message and the ErrorFlag reset.
                var resultExistsInModel = ResultExistsInModel(resultCollection);

                if (resultExistsInModel)
                {
                    var sueberschreiben = MessageBox.Show("Bei der Verschneidung werden Einzeleinleiter erzeugt, die namentlich schon im Modell vorkommen. Sollen diese überschrieben werden?", "Warnung", MessageBoxButtons.OKCancel);
                    if (sueberschreiben == DialogResult.Cancel)
                        return;
                }

                // Replaces any existing objects of the same names, then updates the pipe comments;
                // the comment template's {0} takes the pipe's total.
                UpdateModelFromResults(resultCollection, "Ergebnis aus Verschneidung mit Geometrien mit layerspezifischen Zuflusswerten.");
                UpdateModelFromResults(zufluessePerHaltungCollection, "Automatisch erzeugter Zufluss " + qsfPostFix + ":  {0} l/s");

                foreach (var s in logCollection) IO.Logger.Log.Message(s);
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError, MessageBoxButtons.OK);
                return;
            }

            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);
            ErrorFlag = false;
        }

        /// <summary>
        /// Computes paved and unpaved area per pipe from polygons with paving degrees. The results
        /// go to the "_B" and "_U" areas through the dictionary overload of UpdateModelFromResults.
        /// </summary>
        private void Execute(List<Tuple<RohrDO, List<IntPoint>>> geometrienHF, List<Tuple<List<IntPoint>, Double>> flaechenMitBefGraden)
        {
            try
            {
                var resultCollection = new ConcurrentDictionary<RohrDO, Tuple<Double, Double>>();
                var logCollection    = new ConcurrentBag<String>();

                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    var haltung = rohrPolygonTuple.Item1;
                    var geometrieHaltungsflaeche = rohrPolygonTuple.Item2;
                    var gipsHaltungsflaeche = new GipsHaltungsflaeche(geometrieHaltungsflaeche, haltung);
                    var bu = gipsHaltungsflaeche.VerschneideMitBefFlaechen(flaechenMitBefGraden);
                    // Keys are pipes, so only one drawn area per pipe counts. Whichever parallel
                    // iteration adds first wins, and later ones are logged and set ErrorFlag.
                    if (!resultCollection.TryAdd(haltung, bu))
                    {
                        logCollection.Add(String.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, haltung.Name));
                        ErrorFlag = true;
                    }
                });

                UpdateModelFromResults(resultCollection, "Ergebnis aus Verschneidung mit Geometrien mit layerspezifischen Befestigungsgraden.");

                // Log messages are written after the model update, outside the parallel loop.
                foreach (var s in logCollection) IO.Logger.Log.Message(s);
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError, MessageBoxButtons.OK);
                return;
            }
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);
            ErrorFlag = false;
        }

        /// <summary>
        /// Computes paved and unpaved sizes for foul-water pipes without any area geometry;
        /// Verschneide calls it before Execute.
        /// </summary>
        private void ExecuteSW(List<Tuple<RohrDO, List<IntPoint>>> geometrienHF)
        {
            try
            {
                var resultCollection = new ConcurrentDictionary<RohrDO, Tuple<Double, Double>>();
                var logCollection = new ConcurrentBag<String>();

                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    var haltung = rohrPolygonTuple.Item1;
                    var geometrieHaltungsflaeche = rohrPolygonTuple.Item2;
                    var gipsHaltungsflaeche = new GipsHaltungsflaeche(geometrieHaltungsflaeche, haltung);
                    // Item1 of the result goes to the "_B" area and Item2 to the "_U" area.
                    var bu = gipsHaltungsflaeche.VerschneideFuerSWHaltung();
                    if (!resultCollection.TryAdd(haltung, bu))
                    {
                        logCollection.Add(String.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, haltung.Name));
                        ErrorFlag = true;
                    }
                });

                UpdateModelFromResults(resultCollection, "Ergebnis aus Verschneidung von Schmutzwasser-Haltungsflächen");

                foreach (var s in logCollection) IO.Logger.Log.Message(s);
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError, MessageBoxButtons.OK);
            }
            // Reached after both success and failure, because the catch block has no return here.
            ErrorFlag = false;
        }

        /// <summary>
        /// Intersects each non-foul pipe's drawn area with the assigned and unassigned single areas
        /// and writes the paved and unpaved results per pipe. Note that the argument order differs
        /// from that of VerschneideMitEinzelflaechen.
        /// </summary>
        private void Execute(List<Tuple<RohrDO, List<IntPoint>>> geometrienHF, List<List<IntPoint>> geometrienEFUnzugeordnet, List<List<IntPoint>> geometrienEFZugeordnet)
        {
            try
            {
                var resultCollection = new ConcurrentDictionary<RohrDO, Tuple<Double,Double>>();
                var logCollection = new ConcurrentBag<String>();

                Parallel.ForEach(geometrienHF, rohrPolygonTuple =>
                {
                    var haltung = rohrPolygonTuple.Item1;
                    var geometrieHaltungsflaeche = rohrPolygonTuple.Item2;
                    var gipsHaltungsflaeche = new GipsHaltungsflaeche(geometrieHaltungsflaeche, haltung);
                    var bu = gipsHaltungsflaeche.VerschneideMitEinzelflaechen(geometrienEFZugeordnet, geometrienEFUnzugeordnet);
                    if (!resultCollection.TryAdd(haltung, bu))
                    {
                        logCollection.Add(String.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, haltung.Name));
                        ErrorFlag = true;
                    }
                });

                // No comment text is passed, so created or updated areas get the default comment
                // from Resources.
                UpdateModelFromResults(resultCollection);

                foreach (var s in logCollection) IO.Logger.Log.Message(s);
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError, MessageBoxButtons.OK);
                return;
            }
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);
            ErrorFlag = false;
        }

        /// <summary>
        /// Sets a fixed paving degree, given in percent, on the areas of the given pipe polygons.
        /// An optional list limits the change to those pipes.
        /// </summary>
        public void DoBefestigungsgrad(List<ObjectId> ids, double befestigungsgrad, List<ModellObjektDO> einschraenkungAufDOs = null)
        {
            var geometrienHF = GetGeometrieAcadFlaeche(ids);
            var leerZugeordnet = new List<FlaecheDO>();
            var leerUnzugeordnet = new List<FlaecheDO>();
            CheckData(ref geometrienHF, ref leerZugeordnet, ref leerUnzugeordnet);
            SetzeBefestigungsgrad(geometrienHF, befestigungsgrad, einschraenkungAufDOs);
        }

        /// <summary>
        /// Splits each pipe's drawn area into paved and unpaved parts for one paving degree in
        /// percent, e.g. 35 is passed on as 0.35.
        /// </summary>
        public void SetzeBefestigungsgrad(List<Tuple<RohrDO, List<IntPoint>>> haltungsflaechen, Double befestigungsGrad, List<ModellObjektDO> einschraenkungAufDOs)
        {
            try
            {
                var logCollection = new ConcurrentBag<String>();
                var resultCollection = new ConcurrentDictionary<RohrDO, Tuple<Double, Double>>();

                Parallel.ForEach(haltungsflaechen, rohrPolygonTuple =>
                {
                    var haltung = rohrPolygonTuple.Item1;
                    var geometrieHaltungsflaeche = rohrPolygonTuple.Item2;

                    // A null list means no restriction; otherwise pipes not in the list are
                    // skipped, matched by List.Contains equality.
                    if (einschraenkungAufDOs != null && !einschraenkungAufDOs.Contains(haltung))
                        return;

                    var result = new GipsHaltungsflaeche(geometrieHaltungsflaeche, haltung).BerechneBefUnbefFuerBefestigungsgrad(befestigungsGrad / 100.0);

                    if (!resultCollection.TryAdd(haltung, result))
                    {
                        logCollection.Add(String.Format(Resources.VerschneidungHaltungMehrAlsEineHaltungsflaeche, haltung.Name));
                        ErrorFlag = true;
                    }
                });

                UpdateModelFromResults(resultCollection);

                foreach (var s in logCollection) IO.Logger.Log.Message(s);
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError, MessageBoxButtons.OK);
                return;
            }
            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);
            ErrorFlag = false;
        }

        /// <summary>
        /// Treats an area as noticeable when area divided by 10000 exceeds 1e-5 in absolute value,
        /// i.e. area above 0.1: 0.2 gives 2e-5 and counts, 0.05 gives 5e-6 and does not.
        /// </summary>
        private Boolean HasNoticableSize(Double area)
        {
            const Double SizeThreshold = 1e-5;
            const Double MetricConversionDivisor = 10000.0;
            return Math.Abs(area / MetricConversionDivisor) > SizeThreshold;
        }
        
        /// <summary>
        /// True when at least one result's name already belongs to a single inflow object in the
        /// project.
        /// </summary>
        private bool ResultExistsInModel(ConcurrentBag<EinzeleinleiterDO> resultCollection) {
            return resultCollection.Any(item => _projekt.Daten.GetByName<EinzeleinleiterDO>(item.Name) != null);
        }

        /// <summary>
        /// Changes only pipe comments, once per bag entry.
        /// </summary>
        private void UpdateModelFromResults(ConcurrentBag<Tuple<RohrDO, Double>> resultCollection, string kommentar)
        {
            foreach (var t in resultCollection)
                UpdateModel(t, kommentar);
        }

        /// <summary>
        /// Formats the template with the value and appends a non-blank old comment, then truncates
        /// to 199 characters. For example, "Automatisch erzeugter Zufluss QsF1:  {0} l/s" with 3.5
        /// and the old comment "x" gives "... 3.5 l/s (alt: x)"; the decimal separator follows the
        /// current culture.
        /// </summary>
        private void UpdateModel(Tuple<RohrDO, Double> t, string kommentar)
        {
            var existingComment = "";

            if (!String.IsNullOrWhiteSpace(t.Item1.Kommentar))
                existingComment = t.Item1.Kommentar;

            // Templates without {0} come out unchanged.
            var newComment = string.Format(kommentar, t.Item2);
            if(!string.IsNullOrWhiteSpace(existingComment))
                newComment = newComment + $" (alt: {existingComment})";

            newComment = newComment.Length <= 199 ? newComment : newComment.Substring(0, 199);

            t.Item1.Kommentar = newComment;
        }

        /// <summary>
        /// Each entry replaces the project's single inflow object of the same name, if any.
        /// </summary>
        private void UpdateModelFromResults(ConcurrentBag<EinzeleinleiterDO> resultCollection, String kommentar = "")
        {
            foreach (var einzeleinleiter in resultCollection)
                UpdateModel(einzeleinleiter, kommentar);
        }

        /// <summary>
        /// For pipe "H12" the size pair is written to area "H12_B" (paved, Item1) and area "H12_U"
        /// (unpaved, Item2). Each call decides itself whether to create, update or delete.
        /// </summary>
        private void UpdateModelFromResults(ConcurrentDictionary<RohrDO, Tuple<Double, Double>> resultCollection, String kommentar = "")
        {
            foreach (var kvp in resultCollection)
            {
                UpdateModel(_projekt.Daten.GetByName<FlaecheDO>(kvp.Key.Name + FlaechenNameBefestigtSuffix), kvp.Key, true, kvp.Value.Item1, kommentar);
                UpdateModel(_projekt.Daten.GetByName<FlaecheDO>(kvp.Key.Name + FlaechenNameUnbefestigtSuffix), kvp.Key, false, kvp.Value.Item2, kommentar);
            }
        }
        
        /// <summary>
        /// Deletes an existing object of the same name before the new one is added, so the name
        /// stays unique.
        /// </summary>
        private void UpdateModel(EinzeleinleiterDO eel, String kommentar, string suffix = "")
        {
            var eels = _projekt.Daten.GetByName<EinzeleinleiterDO>(eel.Name);
            if (eels != null)
            {
                // The network's change handler is attached before the delete, so it is subscribed
                // while the object is removed.
                eels.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
                _projekt.Daten.Delete(eels);
            }

            eel.Kommentar = kommentar;

            _projekt.Daten.AddNew(eel);
        }

        /// <summary>
        /// Missing area: it is created only if the size is noticeable. Existing area: it is deleted
        /// or updated, as the comment inside explains.
        /// </summary>
        private void UpdateModel(FlaecheDO flaeche, RohrDO haltung, Boolean bef, Double size, String kommentar, string suffix = "")
        {
            if (flaeche == null)
            {
                if (HasNoticableSize(size))
                    CreateFlaeche(haltung, size, bef, kommentar, suffix);
            }
            else
            {
                // An existing area with a negligible size is deleted only when EvdaniaSystem is
                // set. Otherwise it is updated with the small size.
                if (!HasNoticableSize(size) && flaeche.EvdaniaSystem != null)
                {
                    // After deleting, the network is asked to update the removed area's entities.
                    _projekt.Daten.Delete(flaeche);
                    _projekt.Netz.UpdateEntities(new List<EvdaniaObjektDO> { flaeche }, false);
                }
                else
                    UpdateExistingFlaeche(flaeche, haltung, size, kommentar);
            }
        }

        /// <summary>
        /// Builds a non-polygonal area named pipe name plus "_B" or "_U", with size divided by
        /// 10000 and not rounded, unlike UpdateExistingFlaeche. An empty comment falls back to the
        /// default text from Resources.
        /// </summary>
        private void CreateFlaeche(RohrDO haltung, Double size, Boolean bef, String kommentarOverride = "", String nameSuffix = "")
        {
            var flaeche = new FlaecheDO
            {
                Name = haltung.Name + (bef? FlaechenNameBefestigtSuffix : FlaechenNameUnbefestigtSuffix) + nameSuffix,
                Kommentar = kommentarOverride.Length > 0 ? kommentarOverride : Resources.VerschneidungKommentarText,
                Neigungsklasse = DefaultNeigungsklasse,
                IstPolygonalflaeche = false,
                HaltungRef = haltung,
                Groesse = size / 10000.0
            };

            // Only sets that are not null are assigned; with both null the area keeps no parameter
            // set.
            if (bef && _befParameter != null) flaeche.ParametersatzRef = _befParameter;
            if (bef == false && _unbefParameter != null) flaeche.ParametersatzRef = _unbefParameter;

            // The network handler is attached only around the Redraw toggle, for the new area and
            // then for the pipe, so the network sees that toggle; it is detached again before the
            // area is added.
            flaeche.PropertyChanged += _projekt.Netz.aPropertyChangedEventHandler;
            flaeche.Redraw           = false;
            flaeche.Redraw = true;
            flaeche.PropertyChanged -= _projekt.Netz.aPropertyChangedEventHandler;
            haltung.PropertyChanged  += _projekt.Netz.aPropertyChangedEventHandler;
            haltung.Redraw           = false;
            haltung.Redraw           = true;
            haltung.PropertyChanged  -= _projekt.Netz.aPropertyChangedEventHandler;

            _projekt.Daten.AddNew(flaeche);
        }

        /// <summary>
        /// Overwrites an existing area with the new size and pipe and makes it non-polygonal. Size
        /// is divided by 10000 and rounded to four places, e.g. 12345.678 becomes 1.2346.
        /// </summary>
        private void UpdateExistingFlaeche(FlaecheDO flaeche, RohrDO haltung, Double size, String kommentarOverride = "")
        {
            // Detaching first means the property assignments below run without the network
            // handler; it is attached only for the Redraw toggle that follows.
            flaeche.PropertyChanged      -= _projekt.Netz.aPropertyChangedEventHandler;
            flaeche.IstPolygonalflaeche  =  false;
            flaeche.Neigungsklasse       =  DefaultNeigungsklasse;
            flaeche.Groesse              =  Math.Round(size / 10000.0, FractionalDigitsFlaechenGroesse);
            flaeche.Kommentar            =  kommentarOverride.Length > 0 ? kommentarOverride : Resources.VerschneidungKommentarText;
            flaeche.HaltungRef           =  haltung;
            flaeche.PropertyChanged      += _projekt.Netz.aPropertyChangedEventHandler;
            flaeche.Redraw               =  false;
            flaeche.Redraw               =  true;
            flaeche.PropertyChanged      -= _projekt.Netz.aPropertyChangedEventHandler;
            // The pipe is redrawn the same way, so the network also sees the change on the pipe
            // the area now points to.
            haltung.PropertyChanged      += _projekt.Netz.aPropertyChangedEventHandler;
            haltung.Redraw               =  false;
            haltung.Redraw               =  true;
            haltung.PropertyChanged      -= _projekt.Netz.aPropertyChangedEventHandler;
        }

        #endregion
    }
}
