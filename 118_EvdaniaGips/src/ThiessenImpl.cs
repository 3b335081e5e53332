/*
 * Builds Thiessen polygons around sewer pipe segments and writes them into the active drawing as
 * catchment areas. CmdThiessen.Go first asks for confirmation if the output layer already holds
 * objects, then filters the pipes by the settings. It turns each pipe's curve into a start/end
 * line with a parallel array of pipe ids, takes or derives a calculation boundary, and hands
 * everything to HeThiessenPolygonForLinesClient. The resulting polygons are drawn into model
 * space, each registered through EinzugsflaechenManager. CmdThiessenSettings carries the filter
 * and output options, and ThiessenDbObjectReferenceKeeper.Cleanup runs after every run that gets
 * past the confirmation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gips.ThiessenPolygonBuilder;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using Evdania.Gips.ThiessenPolygonBuilder.Thiessen;
using Evdania.IO;
using NetTopologySuite.Geometries;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using DbEntity = Teigha.DatabaseServices.Entity;
using GeoPoint  = GeoAPI.Geometries.Coordinate;
using GeoCoords = NetTopologySuite.Geometries.CoordinateList;
using static System.Math;
using Point2d = GeoAPI.Geometries.Coordinate;
using Point3d = Teigha.Geometry.Point3d;
using System.Windows.Forms;


namespace Evdania.Gips
{
    /// <summary>
    /// Straight segment between the start and end point of a pipe's curve; any intermediate
    /// vertices of that curve are not kept, so the Thiessen calculation sees each pipe as one
    /// straight line.
    /// </summary>
    public class CmdThiessenLine
    {
        public CmdThiessenLine(Point3d start, Point3d end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }
    }

    internal class CmdThiessenSettings
    {
        /// <summary>
        /// Values are powers of two, so combinations such as Kanalart | Gruppe (6) can be tested
        /// per flag with HasFlag in FilterHaltungen.
        /// </summary>
        [Flags]
        public enum FilterOn
        {
            Haltungslaenge = 1,
            Kanalart = 2,
            Gruppe = 4
        };

        public CmdThiessenSettings()
        {
            NoFilter = true; // true wird wieder auf false gesetzt, wenn eine Filtereigenschaft gesetzt wird
        }
        public bool AutoGenerateCatchment { get; set; } //< Automatisch formten [true, default; extents] oder manuell gezeichnete Formen [false; user-defined shape] berücksichtigen

        /// <summary>
        /// Only the FilterFlags setter clears this, so assigning FilterFlags even with 0 switches
        /// filtering on; with 0 every filter falls to its else branch and all pipes are still
        /// returned.
        /// </summary>
        public bool NoFilter { get; private set; }

        public string ThiessenPolygonsOutputLayer { get; set; }

        public EGipsEinzugsflaechenTypExtended FlaechenTyp { get; set; }

        /// <summary>
        /// The three FilterDo flags are only read when FilterOn.Kanalart is set; if that flag is
        /// set and all three are false, no pipe passes and the result set is empty.
        /// </summary>
        public bool FilterDoSW
        {
            get;
            set;
        }
        
        public bool FilterDoMW
        {
            get;
            set;
        }

        public bool FilterDoRW
        {
            get;
            set;
        }

        public FilterOn FilterFlags
        {
            get => _filterFlags;
            set
            {
                _filterFlags = value;
                NoFilter = false;
            }
        }

        public EKanalart Kanalart
        {
            get;
            set;
        }

        public IGipsProgressBar ProgressBar { get; set; }

        public double Haltungslaenge { get; set; }

        public string Gruppe { get; set; }

        private FilterOn _filterFlags;

        /// <summary>
        /// Erweiterung der Berechnungsgrenze in Prozent der gesamten Projekt-BBox
        /// </summary>
        /// <value>Prozentualer Wert</value>
        public int EdgeLengthOffset { get; set; }

        /// <summary>
        /// Used only when AutoGenerateCatchment is false; if it is null then, Go aborts with the
        /// general error message.
        /// </summary>
        public Polygon Berechnungsgrenze { get; set; }
    }

    internal class CmdThiessen
    {
        private GipsProject _projekt;

        public CmdThiessen(GipsProject projekt)
        {
            _projekt = projekt;
        }

        public void Go(CmdThiessenSettings settings)
        {
            // The returned count is the number of objects already on the target layer; if the user
            // does not confirm with OK, Go returns before the try block, so no cleanup runs in
            // that case.
            int layerOwningObjectsCount = EinzugsflaechenManager.CheckThiessenLayer(settings.ThiessenPolygonsOutputLayer, (int)Gips7Classes.Einzugsgebiet);
            if (layerOwningObjectsCount > 0)
            {
                if (MessageBox.Show(
                        string.Format(Resources.CheckThiessenLayer_AufDemLayerBefindenSichObjekte,
                            settings.ThiessenPolygonsOutputLayer, layerOwningObjectsCount,
                            EinzugsflaechenManager.GetDisplayText(settings.FlaechenTyp)), "GIPS",
                        MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }

            Polygon calculationBoundaries = null;

            try
            {
                var haltungen = this.FilterHaltungen(settings);
                
                int[] haltungsMapping;
                // haltungsMapping[i] is the id of the pipe whose line is haltungsGeometrie[i];
                // entries can be null when a handle resolves to no curve, and they stay in the
                // list so the indices of lines and ids remain aligned.
                List<CmdThiessenLine> haltungsGeometrie = this.GetHaltungsGeometrie(haltungen, out haltungsMapping);

                // Null lines are skipped only for the boundary box; the builder still receives the
                // unfiltered list together with the mapping.
                calculationBoundaries = settings.AutoGenerateCatchment ? CalculateBoundary(haltungsGeometrie.Where(l => l != null), settings) : settings.Berechnungsgrenze;
                if (calculationBoundaries is null)
                {
                    // Thrown inside the try, so it is caught below: logged, and the user sees the
                    // general Thiessen error text.
                    throw new ArgumentOutOfRangeException(Resources.ThiessenKeineBegrenzungsflaeche);
                }

                
                HeThiessenPolygonForLinesClient builder = new HeThiessenPolygonForLinesClient();

                HeThiessenPolygonsAssignmentResult result = builder.Build(Resources.ThiessenBerechnungsgrenze, calculationBoundaries, haltungsGeometrie, haltungsMapping,
                    settings.ProgressBar);

                DrawPolygons(settings.ThiessenPolygonsOutputLayer, settings.FlaechenTyp, result.Polygons.Polygons);
            }
            catch (Exception exp)
            {
                Logger.Log.Message(exp);
                System.Windows.Forms.MessageBox.Show(Resources.ThiessenAllgemeinerFehler);
            }
            finally
            {
                // Runs after success and after any caught error alike, so references held during
                // the build are released either way.
                ThiessenDbObjectReferenceKeeper.Cleanup();
            }
        }

        private Polygon CalculateBoundary(IEnumerable<CmdThiessenLine> haltungsGeometrie, CmdThiessenSettings settings)
        {
            // The percentage applies to the full width and height and is split in half per side.
            // Example: width 200 and EdgeLengthOffset 10 give margin 0.1, widthMargin 10, and the
            // box grows from 200 to 220.
            double margin = settings.EdgeLengthOffset / 100.0;
            
            // Erst den Bounding-Box finden...
            double xMax = Double.MinValue;
            double yMax = Double.MinValue;
            double xMin = Double.MaxValue;
            double yMin = Double.MaxValue;

            // Both endpoints of every line enter the box, so pipes whose ends lie outside the
            // other pipes' extent still fall inside it.
            foreach(var line in haltungsGeometrie)
            {
                if (line.StartPoint.X > xMax)
                {
                    xMax = line.StartPoint.X;
                }
                if (line.StartPoint.X < xMin)
                {
                    xMin = line.StartPoint.X;
                }
                if (line.EndPoint.X > xMax)
                {
                    xMax = line.EndPoint.X;
                }
                if (line.EndPoint.X < xMin)
                {
                    xMin = line.EndPoint.X;
                }
                if (line.StartPoint.Y > yMax)
                {
                    yMax = line.StartPoint.Y;
                }
                if (line.StartPoint.Y < yMin)
                {
                    yMin = line.StartPoint.Y;
                }
                if (line.EndPoint.Y > yMax)
                {
                    yMax = line.EndPoint.Y;
                }
                if (line.EndPoint.Y < yMin)
                {
                    yMin = line.EndPoint.Y;
                }
            }

            // If all points share one X (or one Y), that extent is 0, and the margin adds nothing
            // in that direction.
            var width = xMax - xMin;
            double height = yMax - yMin;

            var widthMargin = width * margin / 2;
            var heightMargin = height * margin / 2;

            xMax += widthMargin;
            xMin -= widthMargin;
            yMax += heightMargin;
            yMin -= heightMargin;

            // The first corner is repeated at the end because an NTS LinearRing must be closed.
            var coords = new GeoCoords();
            coords.Add(new Point2d(xMin, yMin));
            coords.Add(new Point2d(xMax, yMin));
            coords.Add(new Point2d(xMax, yMax));
            coords.Add(new Point2d (xMin, yMax));
            coords.Add(new Point2d(xMin, yMin));

            return new Polygon(new LinearRing(coords.ToCoordinateArray()));
        }

        private void DrawPolygons(string targetLayer, EGipsEinzugsflaechenTypExtended typ, IEnumerable<Thiessen.IThiessenResultantPolygon> polygons)
        {

            // XData with the pipe assignment is written only for Hf, HfBefestigt and Befestigt;
            // the same flag chooses the "Haltungsflächen" or "Einzugsflächen" wording when the
            // layer entry is created.
            var addXData = (new[]
                { 
                    EGipsEinzugsflaechenTypExtended.Hf, 
                    EGipsEinzugsflaechenTypExtended.HfBefestigt,
                    EGipsEinzugsflaechenTypExtended.Befestigt
            }).Cast<EGipsEinzugsflaechenTypExtended?>().Contains(typ);
            var targetDb = Drawing.MdiActiveDocument.Editor.Document.Database;
            var tmgr = targetDb.TransactionManager;
            // Types without their own branch keep color index 0 for a newly created layer entry.
            short colorIndex = 0;
            if (typ == EGipsEinzugsflaechenTypExtended.Hf)
            {
                colorIndex =
                    Evdania.Gips.ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.
                        ResultantHFPolygonsColorIndex;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.Ef)
            {
                colorIndex = Evdania.Gips.ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.
                    ResultantEFPolygonsColorIndex;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.HfBefestigt)
            {
                colorIndex = Evdania.Gips.ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.
                    ResultantTwEFPolygonsColorIndex;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.Befestigt)
            {
                colorIndex = Evdania.Gips.ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.
                    ResultantBefGradPolygonsColorIndex;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.Flurstück) {
                colorIndex = Evdania.Gips.ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.
                    ResultantFlurstueckPolygonsColorIndex;
            }

            // Layer creation happens before the transaction, so the layer exists when the
            // polylines are assigned to it.
            CreateResultLayer(targetLayer, addXData, colorIndex);

            using (var tr = tmgr.StartTransaction())
            {
                var btr = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(targetDb), OpenMode.ForWrite);

               
                foreach (var pline in polygons)
                {
                    // Results that convert to no polyline or to a zero-length one are skipped, so
                    // they are neither drawn nor registered as areas.
                    var drawingPolylineTemp = GeometryUtils.RingToPolyline2d(((AcadEnginePolygon) pline.Shape).InternalShape[0]);

                    if (drawingPolylineTemp is null || drawingPolylineTemp.Length <= 0)
                    {
                        continue;
                    }
                    drawingPolylineTemp.Layer = targetLayer;

                    // Hole die LinkedObjekt-Daten, die zu der Fläche gehören, falls Haltungsdaten, sonst gibt es kein Ergebnis
                    RohrDO haltungs = null;
                    
                    if (addXData)
                    {
                        // pline.Oid is looked up as a pipe id, matching the ids passed in
                        // haltungsMapping; when no pipe matches, the polyline gets no XData and
                        // the area is registered with a null pipe name.
                        haltungs = _projekt.Daten.GetById<RohrDO>(pline.Oid);
                        GipsXData gipsXData = new GipsXData();
                        if (!(haltungs is null))
                        {
                            gipsXData.SetHaltungsZuordnungXD(drawingPolylineTemp, haltungs.Name);
                        }
                        
                    }

                    btr.AppendEntity(drawingPolylineTemp);
                    tr.AddNewlyCreatedDBObject(drawingPolylineTemp, true);

                    // Called after AppendEntity because the polyline receives its ObjectId only
                    // when it is added to the database.
                    _projekt.EinzugsflaechenManager.CreateEinzugsflaeche(drawingPolylineTemp.Id, typ, haltungs?.Name, drawingPolylineTemp.Layer);

                    drawingPolylineTemp.Dispose();
                }
                // One commit after the loop: an exception inside the loop leaves the transaction
                // uncommitted, and disposing it discards all polylines of this run.
                tr.Commit();
            }
        }

        /// <summary>
        /// Die Haltungen nach den vorgegebenen Einstellungen filtern.
        /// Achtung: Je nach Einstellung werden stillschweigend andere Haltungen zurückgegeben!
        /// </summary>
        /// <param name="settings">Einstellungen</param>
        /// <returns>Filterresultat</returns>
        private List<RohrDO> FilterHaltungen(CmdThiessenSettings settings)
        {
            // The full pipe list is the base for every filter set below, so each filter selects
            // from all pipes, not from the output of the previous filter.
            List<RohrDO> allPipes = this._projekt.Daten.GetLinkedList<RohrDO>().ToList();
            HashSet<RohrDO> nameFilteredPipes = new HashSet<RohrDO>();
            HashSet<RohrDO> lengthFilteredPipes = new HashSet<RohrDO>();
            HashSet<RohrDO> kanArtFilteredPipes = new HashSet<RohrDO>();

            // Without settings or without any filter flag assignment, the list is returned as
            // loaded, not passed through a set.
            if (settings is null || settings.NoFilter) //Keine Filter gesetzt, return alle haltungen
            {
                return allPipes;
            }

            // Check the "Group" filter
            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Gruppe))
            {
                // If the group has a meta group, membership is tested against the meta group
                // instead of the group itself; each pipe is looked up again by its name before the
                // test.
                var gruppierung = _projekt.Daten.GetByName<GruppeDO>(settings.Gruppe);
                var metaGruppe = gruppierung.GetMetagruppe();
                if (!(metaGruppe is null))
                {
                    nameFilteredPipes.UnionWith(allPipes.Where(h => metaGruppe.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
                }
                else
                {
                    nameFilteredPipes.UnionWith(allPipes.Where(h => gruppierung.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
                }
            }
            else
            {
                nameFilteredPipes.UnionWith(allPipes);
            }

            // Check the "Length" filter
            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Haltungslaenge))
            {
                // The comparison is inclusive: with Haltungslaenge 50, a pipe of exactly 50 is
                // kept and one of 49.9 is dropped.
                lengthFilteredPipes.UnionWith(allPipes.Where(h => h.Laenge >= settings.Haltungslaenge));
            }
            else
            {
                lengthFilteredPipes.UnionWith(allPipes);
            }

            // Check the "Kanalart" of the haltung
            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Kanalart))
            {
                // Within the Kanalart filter the selected kinds are combined as OR; a pipe of any
                // checked kind passes.
                if (settings.FilterDoSW)
                {
                    kanArtFilteredPipes.UnionWith(allPipes.Where(h => h.Kanalart.Equals(EKanalart.Schmutzwasser)));
                }

                if (settings.FilterDoMW)
                {
                    kanArtFilteredPipes.UnionWith(allPipes.Where(h => h.Kanalart.Equals(EKanalart.Mischwasser)));
                }

                if (settings.FilterDoRW)
                {
                    kanArtFilteredPipes.UnionWith(allPipes.Where(h => h.Kanalart.Equals(EKanalart.Regenwasser)));
                }

            }
            else
            {
                kanArtFilteredPipes.UnionWith(allPipes);
            }

            // The three sets are intersected, so across categories the filters combine as AND.
            // Example: Gruppe and Haltungslaenge 50 set, Kanalart not set: a group member of
            // length 40 is dropped, and a pipe of length 60 outside the group is dropped too.
            nameFilteredPipes.IntersectWith(lengthFilteredPipes);
            nameFilteredPipes.IntersectWith(kanArtFilteredPipes);
            return nameFilteredPipes.ToList();
        }

        /// <summary>
        /// Wandelt die Datensätze in eine Geometrie um
        /// </summary>
        /// <param name="haltungen">Datensätze</param>
        /// <param name="mappings">Output-Parameters mit Zuordungsdaten zu den Datensätzen</param>
        /// <returns>Geometrieliste</returns>
        private List<CmdThiessenLine> GetHaltungsGeometrie(List<RohrDO> haltungen, out int[] mappings)
        {
            // The ids are filled in the same order that Select produces the lines, which is what
            // keeps mappings[i] paired with the i-th line.
            mappings = new int[haltungen.Count];
            int index = 0;
            foreach (var haltung in haltungen)
            {
                mappings[index++] = haltung.Id;
            }

            return haltungen.Any()
                ? haltungen.Select(GetDrawingObjectForDO).ToList()
                : new List<CmdThiessenLine>();
        }

        /// <summary>
        /// Each pipe opens its own short transaction; the result is null when the handle yields no
        /// valid ObjectId or the object is not a Curve.
        /// </summary>
        private CmdThiessenLine GetDrawingObjectForDO(EvdaniaObjektDO data)
        {
            var db = Drawing.MdiActiveDocument.Database;
            var tmgr = db.TransactionManager;
            CmdThiessenLine result = null;


            using (var tr = tmgr.StartTransaction())
            {
                var objectId = Evdania.Gips.Drawing.ObjectIdFromHandle(db, data.Handle);
                if (objectId.IsValid)
                {
                    var curve = tr.GetObject(objectId, OpenMode.ForRead) as Curve;
                    if (curve != null)
                    {
                        result = new CmdThiessenLine(curve.StartPoint, curve.EndPoint);
                    }
                }
                // The transaction only reads, so committing it changes nothing in the drawing.
                tr.Commit();
            }

            return result;
        }

        /// <summary>
        /// Erzeuge einen Layer-Eintrag für die einzutragenden Ergebnisobjekte
        /// </summary>
        /// <param name="layerName">Name der anzulegenden Layereintrags</param>
        /// <param name="hf">true: Haltungsflächen, false: Einzugsflächen</param>
        private void CreateResultLayer(string layerName, bool hf, short colorIndex)
        {
            // An existing layer entry is reused unchanged, so its comment, display text and color
            // are not updated; only a new entry gets the values derived from hf and colorIndex.
            var newLayer = _projekt.Daten.GetByName<GipsLayerDO>(layerName);
            if (newLayer is null)
            {
                newLayer = new GipsLayerDO();
                _projekt.Daten.AddNew(newLayer);
                newLayer.Name = layerName;
                newLayer.Kommentar = String.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenKommentar, hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
                newLayer.DisplayText =
                    String.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenDisplayText, hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
                newLayer.ColorIndex = colorIndex;
                newLayer.Objekttyp = Gips7Classes.Einzugsgebiet;
            }
            // Ensures the drawing layer exists for the entry in both cases, whether it was found
            // or just created.
            Acad.Layer.CreateIfNotExists(_projekt.Netz.AcadDatabase, newLayer, false);
        }
    }
}
