/*
 * Imports the polygon features of a shapefile into the map's drawing as polylines on a layer named
 * after the feature set. The dialog overload checks the chosen path and passes it to the path
 * overload. That overload opens the file, locks the map's document and, when
 * Layer.CreateIfNotExists reports true, clears earlier lightweight polylines from that layer. It
 * then fills the layer through FillLayerWithPolygon. Any other feature type only shows a message,
 * and the layer stays cleared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using DotSpatial.Data;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Evdania.Gips
{
    public class CmdShapefileOnLayer
    {
        private ShapeFileDO shapeFile;

        private GipsMap map;

        private GipsProject project;

        /// <summary>
        /// Takes the map from project.Netz; shapeFile stays null with this constructor.
        /// </summary>
        public CmdShapefileOnLayer(GipsProject project)
        {
            this.project = project;
            map = project.Netz;
        }

        /// <summary>
        /// With this constructor, project stays null; only map is used by the import methods.
        /// </summary>
        public CmdShapefileOnLayer(GipsMap map, ShapeFileDO shapeFile)
        {
            this.shapeFile = shapeFile;
            this.map = map;
        }

        public void ShapefileOnLayer()
        { 
            OpenFileDialog shapefiledialog = new OpenFileDialog();
            shapefiledialog.DefaultExt = "shp";
            shapefiledialog.Filter = "(*.shp)|*.shp";
            // Cancelling the dialog ends the command without any change.
            if (shapefiledialog.ShowDialog() == DialogResult.OK)
            {
                // Das Shapefile laden
                string shapefilename = shapefiledialog.FileName;
                // The extension test ignores case, so a file ending in upper-case .SHP is
                // accepted too.
                if (string.IsNullOrEmpty(shapefilename) || !string.Equals(Path.GetExtension(shapefilename), ".shp", StringComparison.OrdinalIgnoreCase) ||
                    !File.Exists(shapefilename))
                {
                    return;
                }
                ShapefileOnLayer(shapefilename);
            }
        }

        /// <summary>
        /// Returns silently when the file is missing or DataManager does not give back an
        /// IFeatureSet, for example for a non-vector file.
        /// </summary>
        public void ShapefileOnLayer(string shapeFile)
        {
            // Das Shapefile laden
            if (!new FileInfo(shapeFile).Exists)
                return;

            IFeatureSet fs = DataManager.DefaultDataManager.OpenFile(shapeFile) as IFeatureSet;
            if (fs == null) return;
            // Verwende den Namen des Shapefile für den Layer
            string layername = fs.Name;

            // Making the map's document active first means the lock and the later Editor calls act
            // on that drawing rather than on whichever one had focus.
            Drawing.MdiActiveDocument = map.GetDocument();
            using (Drawing.MdiActiveDocument.LockDocument())
            {
                if (Layer.CreateIfNotExists(map.AcadDatabase, layername))
                {
                    // Clearing before filling means a repeated import of the same shapefile
                    // replaces the earlier polylines instead of adding duplicates.
                    ClearLayer(layername);
                    switch (fs.FeatureType)
                    {
                        case FeatureType.Polygon:
                            FillLayerWithPolygon(fs);
                            break;
                        case FeatureType.Line:
                            MessageBox.Show("Type Line not supported.");
                            break;
                        case FeatureType.Point:
                            MessageBox.Show("Type Point not supported.");
                            break;
                        case FeatureType.MultiPoint:
                            MessageBox.Show("Type MultiPoint not supported.");
                            break;
                        case FeatureType.Unspecified:
                            MessageBox.Show("Type Unspecified not supported.");
                            break;
                    }
                }
            }
        }

        private void FillLayerWithPolygon(IFeatureSet featureSet)
        {
            var multipolygonerror = false;
            // Lazy creates the WKBReader only when the first feature is read.
            var wkbReader = new Lazy<WKBReader>();

            if (featureSet.FeatureType != FeatureType.Polygon) return;

            using (var tr = map.AcadDatabase.TransactionManager.StartTransaction())
            {
                // Polylines go into the current space of the map's database, so the target depends
                // on whether model or paper space is active.
                BlockTableRecord btr = (BlockTableRecord) tr.GetObject(map.AcadDatabase.CurrentSpaceId, OpenMode.ForWrite);

                var cnt = 0;
                for (int w = 0; w < featureSet.NumRows(); w++)
                {
                    try
                    {
                        IFeature feature = featureSet.GetFeature(w);
                        bool error = false;
                        // The feature geometry is turned into a NetTopologySuite geometry through
                        // its well-known binary form.
                        Geometry geometry = wkbReader.Value.Read(feature.Geometry.AsBinary());
                        List<Polygon> listp = null;
                        MultiPolygon multi = geometry as MultiPolygon;
                        if (multi != null)
                        {
                            listp = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(multi);
                        }
                        else
                        {
                            Polygon polygon = geometry as Polygon;
                            if (polygon != null)
                            {
                                // A single polygon is wrapped as a multipolygon so that both cases
                                // go through the same split helper.
                                listp = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(Acad2DotSpatial.ToMultiPolygon(polygon));
                            }
                        }
                        if (listp != null)
                        {
                            foreach (Polygon polygon in listp)
                            {
                                // The conversion's error flag is OR-ed into multipolygonerror, so
                                // one failed ring is enough to trigger the final warning.
                                Polyline polyline = Acad2DotSpatial.ToPolyline(polygon, out error);
                                if (polyline != null)
                                {
                                    polyline.Layer = featureSet.Name;
                                }
                                multipolygonerror = error || multipolygonerror;             

                                if (polyline != null)
                                {
                                    btr.AppendEntity(polyline);
                                    tr.AddNewlyCreatedDBObject(polyline, true);
                                    polyline.Dispose();
                                    // cnt counts only polylines actually appended, and it feeds
                                    // the summary line below.
                                    cnt++;
                                }
                            }
                        }                       
                    }
                    catch (Exception)
                    {
                        // A failing feature is skipped and flagged; the loop goes on with the next
                        // row.
                        multipolygonerror = true;
                    }
                }
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nLayer " + featureSet.Name + ": " + cnt.ToString() + " new objects.");

                // The transaction is committed even when features failed, so a partial import is
                // kept and only the warning follows.
                tr.Commit();
                if (multipolygonerror)
                {
                    MessageBox.Show("Es konnten nicht alle Polylinien erzeugt werden.");
                }
            }
        }

        /// <summary>
        /// Erases every lightweight polyline on the given layer of the map's document in one
        /// transaction.
        /// </summary>
        private void ClearLayer(string layer)
        {
            Document adoc = map.GetDocument();
            Drawing.MdiActiveDocument = adoc;
            using (Drawing.MdiActiveDocument.LockDocument())
            {
                // The filter matches layer name and entity type "lwpolyline"; other entities on
                // the layer are left in place.
                SelectionFilter filter = new SelectionFilter(new TypedValue[]
                {
                    new TypedValue((int) DxfCode.LayerName, layer),
                    new TypedValue((int) DxfCode.Start, "lwpolyline")
                });
                PromptSelectionResult selectionResult = adoc.Editor.SelectAll(filter);
                // An empty or failed selection returns without erasing anything.
                if (selectionResult.Status != PromptStatus.OK) return;
                if (selectionResult.Value == null) return;

                ObjectId[] ids = selectionResult.Value.GetObjectIds();

                using (Transaction tr = map.AcadDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId id in ids)
                    {
                        DBObject dbObject = tr.GetObject(id, OpenMode.ForWrite);
                        if (dbObject != null)
                        {
                            dbObject.Erase();
                        }
                    }
                    tr.Commit();
                }
            }
        }
    }
}
