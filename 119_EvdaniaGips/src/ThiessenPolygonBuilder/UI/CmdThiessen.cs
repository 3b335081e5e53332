/*
 * Builds Thiessen polygons around the straight lines of selected RohrDO objects and stores them in
 * the project as GipsEinzugsflaecheDO or FlurstueckDO objects. Go first asks for confirmation if
 * the output layer already holds objects. It then sets the engine's default geometry factory and
 * filters the RohrDO objects by the settings. The boundary is either computed from them or taken
 * from the settings, and the lines are handed to ThiessenPolygonBuilderForLines, whose result goes
 * to WriteResults. The project in _projekt is the shared source of RohrDO, group and layer
 * objects, and every new object is added to it.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Gips.Interface;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Algorithm;
using NetTopologySuite.Algorithm.Construct;
using NetTopologySuite.Geometries;
using Evdania.Gips.Properties;
using Evdania.Gis.Base;
using Thiessen;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using ThiessenGeometry;
using Evdania.IO;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    internal partial class CmdThiessen
    {
        /// <summary>
        /// Every lookup and every AddNew in this class goes through this project's Daten.
        /// </summary>
        private readonly GipsProject _projekt;

        public CmdThiessen(GipsProject projekt)
        {
            _projekt = projekt;
        }

        public void Go(CmdThiessenSettings settings)
        {
            // warn for existing objects on layer

            var layerHasEntities = EinzugsflaechenManager.CheckThiessenLayer(settings.ThiessenPolygonsOutputLayer, 22);

            // Only an explicit OK lets the run continue when the layer already has entities;
            // Cancel or closing the dialog returns before any geometry is built.
            if (layerHasEntities > 0 &&
                MessageBox.Show(
                    string.Format(Resources.CheckThiessenLayer_AufDemLayerBefindenSichObjekte, settings.ThiessenPolygonsOutputLayer, layerHasEntities,
                                  EinzugsflaechenManager.GetDisplayText(settings.FlaechenTyp)), "GIPS", MessageBoxButtons.OKCancel) !=
                DialogResult.OK)
                return;

            // This is a static, process-wide setting, so it is assigned before the builder runs
            // and stays in effect after this command ends.
            Thiessen.CoreGeometry.EngineGeometryFactory.Default = new ThiessenGeometry.GeoApiGeometryFactory ();

            try
            {
                // create input lines
                var haltungen = this.FilterHaltungen(settings);

                // With AutoGenerateCatchment the boundary is the padded extent of the filtered
                // lines; null geometries are passed along and skipped inside CalculateBoundary.
                Polygon boundary = settings.AutoGenerateCatchment ? this.CalculateBoundary(haltungen.Select(h => h.Geometry), settings) : settings.Berechnungsgrenze;
                if (boundary == null)
                {
                    // The catch block below handles this exception, so the user sees the general
                    // error message and the resource text appears only in the log.
                    throw new ArgumentOutOfRangeException(Resources.ThiessenKeineBegrenzungsflaeche);
                }
                // The boundary is wrapped as an engine polygon, and each line carries its RohrDO
                // Id so the resulting polygons can be related back to their RohrDO.
                var resultPolygonCollection =
                    new ThiessenPolygonBuilderForLines(ConvertPolygon(boundary), this.CreateInputLines(haltungen), this.CreateStandardOptions(settings))
                        .BuildPolygons();

                // process result, store in database
                this.WriteResults(settings.ThiessenPolygonsOutputLayer, settings.FlaechenTyp, resultPolygonCollection);
            }
            catch (Exception exception)
            {
                // Any failure in filtering, building or writing lands here, so partially written
                // results are not rolled back by this method.
                Logger.Log.Message(exception);
                MessageBox.Show(Resources.ThiessenAllgemeinerFehler);
            }
        }

        /// <summary>
        /// Reduces each RohrDO to a two-point line from its start point to its end point, so
        /// intermediate vertices of a bent geometry are ignored.
        /// </summary>
        private IEnumerable<InputLine> CreateInputLines(IEnumerable<RohrDO> haltungen)
        {
            var inputLines = new List<InputLine>();
            foreach (var haltung in haltungen)
            {
                // A RohrDO without geometry is logged and left out instead of aborting the whole
                // run.
                if (haltung.Geometry == null)
                {
                    Logger.Log.Message("Thiessen-Generierung: Keine Geometrie für Haltung " + haltung.Name + "; überspringe..");
                    continue;
                }
                var nline = GeometryUtils.CreateLineString(haltung.Geometry.StartPoint.Coordinate, haltung.Geometry.EndPoint.Coordinate);

                inputLines.Add(new InputLine(haltung.Id, new GeoApiPolyline() {InternalShape = nline}));
            }

            return inputLines;
        }

        /// <summary>
        /// Puts the single polygon into a one-member multipolygon and converts it to the engine's
        /// shape type through the GeoApiDefault factory.
        /// </summary>
        private IEnginePolygon ConvertPolygon(Polygon polygon)
        {
            var multi = GeometryUtils.CreateMultiPolygon(polygon);

            return GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(multi);
        }

        /// <summary>
        /// Returns an axis-aligned rectangle around all start and end points, grown by
        /// EdgeLengthOffset percent of its width and height.
        /// </summary>
        private Polygon CalculateBoundary(IEnumerable<LineString> haltungsGeometrie, CmdThiessenSettings settings)
        {
            // EdgeLengthOffset is a percentage of the extent, so 10 becomes 0.1.
            var offset = settings.EdgeLengthOffset / 100.0; // percentage value 
            // The seeds are extremes, so the first counted point replaces them; if every line is
            // null, the seeds remain and the rectangle is built from them.
            var xMax = double.MinValue;
            var yMax = double.MinValue;
            var xMin = double.MaxValue;
            var yMin = double.MaxValue;

            foreach (var haltung in haltungsGeometrie)
            {
                if (haltung == null)
                    continue;
                // Only start and end points count toward the extent, which matches the two-point
                // lines built in CreateInputLines.
                if (haltung.StartPoint.X > xMax)
                    xMax = haltung.StartPoint.X;
                if (haltung.StartPoint.X < xMin)
                    xMin = haltung.StartPoint.X;
                if (haltung.EndPoint.X > xMax)
                    xMax = haltung.EndPoint.X;
                if (haltung.EndPoint.X < xMin)
                    xMin = haltung.EndPoint.X;

                if (haltung.StartPoint.Y > yMax)
                    yMax = haltung.StartPoint.Y;
                if (haltung.StartPoint.Y < yMin)
                    yMin = haltung.StartPoint.Y;
                if (haltung.EndPoint.Y > yMax)
                    yMax = haltung.EndPoint.Y;
                if (haltung.EndPoint.Y < yMin)
                    yMin = haltung.EndPoint.Y;
            }

            var width = xMax - xMin;
            var height = yMax - yMin;

            // relation line lengths relative to offset Percentage:
            var offsetX = (width * offset) / 2;
            // Example: width 200 and EdgeLengthOffset 10 give offset 0.1 and offsetX 10, so each
            // side moves out by 10 and the box becomes 220 wide; a height of 0 gets no Y padding
            // at all.
            var offsetY = (height * offset) / 2;

            // avoid exact vertex coincidence, for some reason this leads to errors
            xMax = xMax + offsetX;
            xMin = xMin - offsetX;
            yMax = yMax + offsetY;
            yMin = yMin - offsetY;

            // The ring is closed by repeating the first corner, which a valid polygon shell
            // requires.
            var listcoords = new CoordinateList {new Coordinate(xMin, yMin), new Coordinate(xMax, yMin), new Coordinate(xMax, yMax), new Coordinate(xMin, yMax), new Coordinate(xMin, yMin)
                };

            return GeometryUtils.CreatePolygon(listcoords.ToCoordinateArray());
        }

        /// <summary>
        /// Adds one catchment or plot object to the project; the type decides which kind is built,
        /// and types outside both branches add nothing.
        /// </summary>
        private void CreateEinzugsflaeche(int oid, string name, string targetLayer, EGipsEinzugsflaechenTypExtended typ, LineString polygon, bool withAssignment, int cnt)
        {
            // Example: name "H1" with cnt 2 becomes "H1_2", while cnt 0 keeps "H1".
            var suffix = (cnt > 0) ? $"_{cnt}" : "";

            // The three catchment types are stored as catchment areas; the flags are set from the
            // exact type, and other types fall to the plot branch.
            if (typ == EGipsEinzugsflaechenTypExtended.HF || typ == EGipsEinzugsflaechenTypExtended.EF
                || typ == EGipsEinzugsflaechenTypExtended.TwEF)
            {
                // With withAssignment the area is linked to the RohrDO with Id oid; otherwise the
                // reference stays null.
                var einzugsfl = new GipsEinzugsflaecheDO
                {
                                    HaltungRef = withAssignment ? _projekt.Daten.GetById<RohrDO>(oid) : null,
                                    Layer = targetLayer, 
                                    IsEinzugsflaeche = typ == EGipsEinzugsflaechenTypExtended.EF, 
                                    IsHaltungsflaeche = typ == EGipsEinzugsflaechenTypExtended.HF,
                                    IsTwEinzugsflaeche = typ == EGipsEinzugsflaechenTypExtended.TwEF, 
                                    Geometry = Acad2DotSpatial.ToMultiPolygon(polygon),
                                    Name = name + suffix
                                                };
                if (einzugsfl.Geometry != null)
                {
                    // The area is divided by 10000, e.g. 25000 becomes 2.5; without geometry
                    // Groesse is not set.
                    einzugsfl.Groesse = einzugsfl.Geometry.Area / 10000;
                }
                _projekt.Daten.AddNew(einzugsfl);
                return;
            }
            // BefGrad maps to Befestigungsgrad and Flurstueck to Einzelflaechen; unlike the branch
            // above, no Layer or Groesse is set here.
            if (typ == EGipsEinzugsflaechenTypExtended.BefGrad || typ == EGipsEinzugsflaechenTypExtended.Flurstueck)
            {
                var flurstueck = new FlurstueckDO
                {
                    HaltungRef = withAssignment ? _projekt.Daten.GetById<RohrDO>(oid) : null,
                    Typ = typ == EGipsEinzugsflaechenTypExtended.BefGrad ? EFlurstueckTyp.Befestigungsgrad : EFlurstueckTyp.Einzelflaechen,
                    Geometry = Acad2DotSpatial.ToMultiPolygon(polygon), Name = name + suffix
                                 };
                _projekt.Daten.AddNew(flurstueck);
            }
        }

        /// <summary>
        /// filtert die relevanten haltungen
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        private List<RohrDO> FilterHaltungen(CmdThiessenSettings settings)
        {
            // Pipes flagged Transporthaltung are dropped before any other filter when
            // TransportHaltungenIgnorieren is set.
            List<RohrDO> allHaltung = settings.TransportHaltungenIgnorieren
                                          ? _projekt.Daten.GetList<RohrDO>(ent => !ent.Transporthaltung)
                                          : _projekt.Daten.GetList<RohrDO>();
            // Each filter fills its own set, and an inactive filter takes every RohrDO, so the
            // final intersection keeps only the RohrDO objects that pass every active filter.
            var haltung1 = new HashSet<RohrDO>();
            var haltung2 = new HashSet<RohrDO>();
            var haltung3 = new HashSet<RohrDO>();

            if (settings == null || settings.NoFilter)
                return allHaltung;

            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Gruppe))
            {
                var gruppe = _projekt.Daten.GetByName<GruppeDO>(settings.Gruppe);
                var metaGruppe = gruppe.GetMetagruppe();
                if (metaGruppe != null)
                {
                    // Membership is tested on the RohrDO fetched again by name, and the meta group
                    // is used in place of the group whenever one exists.
                    haltung1.UnionWith(allHaltung.Where(h => metaGruppe.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
                }
                else
                {
                    haltung1.UnionWith(allHaltung.Where(h => gruppe.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
                }
            }
            else
            {
                haltung1.UnionWith(allHaltung);
            }

            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Haltungslaenge))
            {
                // The length limit is inclusive: with Haltungslaenge 20, a RohrDO of exactly 20 is
                // kept.
                haltung2.UnionWith(allHaltung.Where(h => h.Laenge >= settings.Haltungslaenge));
            }
            else
            {
                haltung2.UnionWith(allHaltung);
            }

            // The selected sewer types are combined as a union; if this filter is on but none of
            // the three flags is set, the set stays empty and no RohrDO survives.
            if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Kanalart))
            {
                if (settings.FilterDoSW)
                {
                    haltung3.UnionWith(allHaltung.Where(h => h.Kanalart.Equals(EKanalart.Schmutzwasser)));
                }
                if (settings.FilterDoMW)
                {
                    haltung3.UnionWith(allHaltung.Where(h => h.Kanalart.Equals(EKanalart.Mischwasser)));
                }
                if (settings.FilterDoRW)
                {
                    haltung3.UnionWith(allHaltung.Where(h => h.Kanalart.Equals(EKanalart.Regenwasser)));
                }
            }
            else
            {
                haltung3.UnionWith(allHaltung);
            }
            // discard all haltungen not complying with all filter values:
            haltung1.IntersectWith(haltung2);
            haltung1.IntersectWith(haltung3);
            // The list follows HashSet enumeration order, not the order of allHaltung.
            return haltung1.ToList();
        }

        /// <summary>
        /// Slot i of mappings holds the Id of haltungen[i], so the i-th returned line belongs to
        /// that Id; null lines keep their slot, which preserves the alignment.
        /// </summary>
        private List<CmdThiessenLine> GetHaltungsGeometrie(List<RohrDO> haltungen, out int[] mappings)
        {
            mappings = new int[haltungen.Count];
            var i = 0;
            foreach (var rohrDO in haltungen)
            {
                mappings[i++] = rohrDO.Id;
            }

            if (!haltungen.Any())
            {
                return new List<CmdThiessenLine>();
            }

            return haltungen.Select(GetDrawingObjectForDO).ToList();
        }

        /// <summary>
        /// Resolves the object's Handle in the active drawing and reads the start and end points of
        /// a Curve; an invalid handle or a non-curve entity yields null.
        /// </summary>
        private CmdThiessenLine GetDrawingObjectForDO(EvdaniaObjektDO data)
        {
            var db = Drawing.MdiActiveDocument.Database;
            var tm = db.TransactionManager;

            CmdThiessenLine line = null;

            using (var tr = tm.StartTransaction())
            {
                var objId = Drawing.ObjectIdFromHandle(db, data.Handle);
                if (objId.IsValid)
                {
                    var ent = tr.GetObject(objId, OpenMode.ForRead) as Curve;
                    if (ent != null)
                    {
                        line = new CmdThiessenLine(ent.StartPoint, ent.EndPoint);
                    }
                }
                // Committing ends the read-only transaction normally; nothing was opened for
                // write.
                tr.Commit();
            }

            return line;
        }

        /// <summary>
        /// Reuses a project layer with this name if one exists; otherwise it creates one with a
        /// text chosen by hf, the colour farbe and polygon object type.
        /// </summary>
        private void CreateResultLayer(string layerName, bool hf, short farbe)
        {
            var layerDo = _projekt.Daten.GetByName<GipsLayerDO>(layerName);

            if (layerDo == null)
            {
                layerDo = new GipsLayerDO();
                // The layer is added to the project before its properties are filled in.
                _projekt.Daten.AddNew(layerDo);
                layerDo.Name = layerName;
                layerDo.Kommentar = string.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenKommentar,
                              hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
                layerDo.DisplayText = string.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenDisplayText,
                                hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
                layerDo.ColorIndex = farbe; 
                layerDo.Objekttyp = Gips7Classes.GIPS7002Polygon;
            }

            // The drawing layer is created from the project layer only when the AutoCAD database
            // lacks it, both for reused and for new layers.
            Layer.CreateIfNotExists(_projekt.Netz.AcadDatabase, layerDo, false);
        }



    }
}
