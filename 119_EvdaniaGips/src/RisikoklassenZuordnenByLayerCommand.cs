/*
 * Selects nodes for risk class assignment by layer. It collects closed polylines and MPolygons on
 * the chosen layer from the drawing's model space and converts them to NetTopologySuite
 * geometries. It then returns the input nodes covered by any of these geometries. Setting Project
 * also sets ExtranSystem to the project's data; while Project is null, the selection is empty.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung;
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels;
using NetTopologySuite.Geometries;

namespace Evdania.Gips {
    internal class RisikoklassenZuordnenByLayerCommand : ZuordnenCommand {
        GipsProject gipsProject;

        internal GipsProject Project {
            get { return gipsProject; }
            set {
                gipsProject = value;
                ExtranSystem = gipsProject.Daten;
            }
        }

        protected override List<KnotenDO> GetPrimaereAuswahl(AssistentRisikoklassenViewModel viewModel, List<KnotenDO> input) {
            if (null == Project) {
                return new List<KnotenDO>();
            }
            return GetKnoten(viewModel.LayerSourceViewModel.Layer, input);
        }

        List<KnotenDO> GetKnoten(string layer, List<KnotenDO> input) {
            List<KnotenDO> list = new List<KnotenDO>();
            
            // Without a layer nothing is matched and the input list is left untouched.
            if (string.IsNullOrEmpty(layer)) {
                return list;
            }
                        
            Database database = Project.Netz.GetDocument().Database;
            List<Geometry> geometries = new List<Geometry>();
            // Objects are only opened for reading; the commit ends the read before the
            // intersection step, which works on the converted geometries alone.
            using (Transaction tr = database.TransactionManager.StartTransaction()) {
                BlockTable table = tr.GetObject(database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord ms = tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;

                foreach (var id in ms) {
                    Entity entity = tr.GetObject(id, OpenMode.ForRead) as Entity;
                    Polyline poly = entity as Polyline;
                    // Open polylines are skipped because only closed ones enclose an area, and
                    // conversions that return null are dropped.
                    if (null != poly && entity.Layer == layer && poly.Closed) {
                        Polygon polygon = Acad2DotSpatial.ToPolygon(poly);
                        if (polygon != null) {
                            geometries.Add(polygon);
                        }
                    }
                    // Polyline and MPolygon are distinct types, so at most one of the two checks
                    // adds a geometry per entity.
                    MPolygon multiPolygon = entity as MPolygon;
                    if (null != multiPolygon && entity.Layer == layer) {
                        MultiPolygon multiPolygonue = Acad2DotSpatial.ToMultiPolygon(multiPolygon);
                        if (multiPolygonue != null) {
                            geometries.Add(multiPolygonue);
                        }
                    }
                }
                tr.Commit();

                // Anhand des Layers auch Knoten zuordnen
                // Schnittmenge fuer jedes Polygon berechnen
                if (geometries.Count == 0) {
                    return list;
                }
                List<KnotenDO> zugeordnet = new List<KnotenDO>();
                // Nodes matched by the previous polygon are removed from input before the next
                // polygon is tested, so a node appears once even where polygons overlap. Example:
                // with nodes A and B, polygon 1 covers A and polygon 2 covers A and B; the result
                // is [A, B], and A is removed from the caller's list.
                geometries.ForEach(polygon => {
                    zugeordnet.ForEach(ent => {
                        input.Remove(ent);
                    });
                    zugeordnet.Clear();
                    input.ForEach(knoten => {
                        // Covers also accepts nodes lying exactly on the polygon boundary.
                        if (knoten.GetGeometry() != null && polygon.Covers(knoten.Geometry)) {
                            list.Add(knoten);
                            zugeordnet.Add(knoten);
                        }
                    });
                });
            }
            return list;
        }
    }
}
