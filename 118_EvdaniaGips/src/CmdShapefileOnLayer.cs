using Bricscad.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using LinearAlgebra;

using Bricscad.ApplicationServices;
using ManagedApplication = Bricscad.ApplicationServices.Application;
using Application = Bricscad.ApplicationServices.Application;
using Bricscad.EditorInput;

namespace Evdania.Gips
{
    /// <summary>
    /// Class used to work with .shp files based on the DotSpatial project
    /// https://github.com/DotSpatial/DotSpatial
    /// </summary>
    public class CmdShapefileOnLayer
    {
        /// <summary>
        /// Field which handles the shape file.
        /// </summary>
        Evdania.Extran.Data.DataObjects.ShapeFileDO shapeFile;
        /// <summary>
        /// Field which handles the map where the shape file is given to.
        /// </summary>
        GipsMap map;
        /// <summary>
        /// Field which handles the Gips project.
        /// </summary>
        GipsProject project;
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public CmdShapefileOnLayer(GipsProject project)
        {
            this.project = project;
            this.map = project.Netz;
        }
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public CmdShapefileOnLayer(GipsMap map, Evdania.Extran.Data.DataObjects.ShapeFileDO shapeFile)
        {
            this.shapeFile = shapeFile;
            this.map = map;
        }

        /// <summary>
        /// Executes a load shape file command.
        /// Paints all shapes in a layer with the same name as the Feature Set defined.
        /// DiffLayer command, which of the layers needs update with new shapes
        /// </summary>
        public void ShapefileOnLayer()
        {
            //Get shape file name
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.DefaultExt = "shp";
            dialog.Filter = "(*.shp)|*.shp";
            DialogResult ret = dialog.ShowDialog();
            if (ret != DialogResult.OK) return;

            string shapeFilePath = dialog.FileName;
            // The extension check ignores case, so a file ending in ".SHP" is accepted too.
            if (string.IsNullOrEmpty(shapeFilePath) || !string.Equals(Path.GetExtension(shapeFilePath), ".shp", StringComparison.OrdinalIgnoreCase) || !File.Exists(shapeFilePath))
            {
                return;
            }

            ShapefileOnLayer(shapeFilePath);
        }

        /// <summary>
        /// Executes a load shapefile command.
        /// Paints all shapes in a layer with the same name as the Feature Set defined.
        /// DiffLayer command, which of the layers needs update with new shapes 
        /// </summary>
        public void ShapefileOnLayer(string shapeFile)
        {
            FileInfo fi = new FileInfo(shapeFile);
            if (!fi.Exists) return;

            IFeatureSet featureSet = DotSpatial.Data.DataManager.DefaultDataManager.OpenFile(shapeFile) as IFeatureSet;
            if (featureSet == null) return;

            String layerName = featureSet.Name;

            // Locking and database access act on the map's drawing, so it is made the active
            // document first.
            Drawing.MdiActiveDocument = map.GetDocument();
            using (Drawing.MdiActiveDocument.LockDocument())
            {
                // Only when CreateIfNotExists returns true are the layer cleared and the shapes
                // drawn; when it returns false nothing is changed.
                if (Evdania.Acad.Layer.CreateIfNotExists(map.AcadDatabase, layerName))
                {
                    // The layer's polylines are erased before the feature type is checked, so an
                    // unsupported type still leaves the layer empty.
                    ClearLayer(layerName);

                    switch (featureSet.FeatureType)
                    {
                        case FeatureType.Polygon:
                            FillLayerWithPolygon(featureSet);
                            break;
                        case FeatureType.Line:
                            System.Windows.Forms.MessageBox.Show("Type Line not supported.");
                            break;
                        case FeatureType.Point:
                            System.Windows.Forms.MessageBox.Show("Type Point not supported.");
                            break;
                        case FeatureType.MultiPoint:
                            System.Windows.Forms.MessageBox.Show("Type MultiPoint not supported.");
                            break;
                        case FeatureType.Unspecified:
                            System.Windows.Forms.MessageBox.Show("Type Unspecified not supported.");
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills a shape file in a specific layer. The layer name is the name from the feature set.
        /// DiffLayer command, which of the layers needs update with new shapes 
        /// </summary>
        /// <param name="featureSet"></param>
        private void FillLayerWithPolygon(IFeatureSet featureSet)
        {
            bool bereinigt = false;
            Lazy<WKBReader> bReader = new Lazy<WKBReader>();

            if (featureSet.FeatureType != FeatureType.Polygon) return;

            using (var ta = map.AcadDatabase.TransactionManager.StartTransaction())
            {
                BlockTableRecord modelSpace = (BlockTableRecord)ta.GetObject(map.AcadDatabase.CurrentSpaceId, OpenMode.ForWrite);

                int n = 0;

                for (int i = 0; i < featureSet.NumRows(); i++)
                {
                    try
                    {
                        IFeature feature = featureSet.GetFeature(i);

                        bool einLinienzugMusserztWerden;
                        #region Annehme: Das Feld ist ein Polygon
                        // Each feature is round-tripped through well-known binary into a
                        // NetTopologySuite geometry; the reader is created lazily on the first
                        // feature.
                        NetTopologySuite.Geometries.Geometry geometry = bReader.Value.Read(feature.Geometry.AsBinary());
                        List<Polygon> linienzuege = null;



                        MultiPolygon mp = geometry as MultiPolygon;
                        if (mp != null)
                        {
                            // Single polygons are wrapped as multipolygons so both cases are split
                            // by the same routine.
                            linienzuege = mp.SplitMultipolygonWithoutDonuts2Polygon();
                        }
                        else
                        {
                            Polygon p = geometry as Polygon;
                            if (p != null)
                                linienzuege = p.ToMultiPolygon().SplitMultipolygonWithoutDonuts2Polygon();
                        }


                        if (linienzuege != null)
                        {
                            foreach (Polygon linienzug in linienzuege)
                            {
                                Polyline polyline = linienzug.ToPolyline(out einLinienzugMusserztWerden);
                                if (polyline != null) polyline.Layer = featureSet.Name;
                                // Any polygon that had to be converted with a workaround marks the
                                // load as incomplete for the final message.
                                bereinigt |= einLinienzugMusserztWerden;



                                if (polyline != null)
                                {
                                    modelSpace.AppendEntity(polyline);
                                    ta.AddNewlyCreatedDBObject(polyline, add: true);

                                    // Disposing after AddNewlyCreatedDBObject releases the
                                    // wrapper; the transaction still owns and commits the entity.
                                    polyline.Dispose();
                                    n++;
                                }

                            }
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        // A failing feature is skipped and only flagged, so the remaining features
                        // are still drawn and committed.
                        bereinigt = true;
                    }
                }
                Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nLayer " + featureSet.Name + ": " + n.ToString() + " new objects.");
                // The count is reported before committing; a failure in the commit would make it
                // wrong.
                ta.Commit();

                // The message is shown after commit, so the drawn polylines are kept even when
                // some failed.
                if (bereinigt) MessageBox.Show("Es konnten nicht alle Polylinien erzeugt werden.");
            }
        }

        /// <summary>
        /// Clears a layer wich name is given to the method.
        /// </summary>
        /// <param name="layer">Layer to be cleared</param>
        private void ClearLayer(string layer)
        {

            Bricscad.ApplicationServices.Document docActived = map.GetDocument();
            Drawing.MdiActiveDocument = docActived;
            using (Drawing.MdiActiveDocument.LockDocument())
            {

                // DXF group 8 filters by layer name and group 0 by entity type, so only
                // lightweight polylines on this layer are erased.
                SelectionFilter filter = new SelectionFilter(new[] {
                    new TypedValue(8,layer),
                    new TypedValue(0,"lwpolyline") });


                PromptSelectionResult psr = docActived.Editor.SelectAll(filter);// Erfasst alle Elemnte - Masse im Msp
                // An empty selection also comes back with a status other than OK and simply leaves
                // nothing to erase.
                if (psr.Status != PromptStatus.OK) return;

                if (psr.Value == null) return;

                ObjectId[] objectIds = psr.Value.GetObjectIds();
                using (Transaction ta = map.AcadDatabase.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId objId in objectIds)
                    {
                        var dbObject = ta.GetObject(objId, OpenMode.ForWrite);
                        if (dbObject != null)
                        {
                            dbObject.Erase();
                        }
                    }
                    ta.Commit();
                }
            }
        }
    }

}
