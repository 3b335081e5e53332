/*
 * Puts a hatch on every closed polyline and closed 3D polyline found on one layer and places the
 * hatches on another layer. FindAllClosedPolylines collects the object ids in a read-only
 * transaction. ApplyHatch then uses one transaction per id to create an associative hatch bounded
 * by that entity. A hatch that AutoCAD cannot evaluate from the entity itself is, for valid 2D
 * polylines, rebuilt from the vertex points. For invalid ones it is dropped after the entity is
 * marked yellow, and the user can stop the whole run at that point.
 */
using System;
using System.Windows.Forms;
using acadApp;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Color = Autodesk.AutoCAD.Colors.Color;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;

namespace Evdania.Gips
{
    internal class CmdPolySchraffur
    {
        /// <summary>
        /// Entry point. skalierung is the pattern scale, where 0 means 1, and winkel is an angle in
        /// degrees. schraffurWieObjekt copies each entity's colour instead of using BYLAYER.
        /// </summary>
        public static void Go(string inputLayerName, string outputLayerName, string hatchName, double skalierung, double winkel, bool schraffurWieObjekt)
        {
            var allClosedPolylinesObjekte = FindAllClosedPolylines(inputLayerName);
            ApplyHatch(allClosedPolylinesObjekte, outputLayerName, hatchName, skalierung, winkel, schraffurWieObjekt);
        }

        /// <summary>
        /// Each entity gets its own transaction, so committed hatches stay in place when a later
        /// one aborts or throws.
        /// </summary>
        private static void ApplyHatch(ObjectIdCollection collection, string outputLayerName, string hatchPattern, double skalierung, double winkel, bool schraffurWieObjekt)
        {
            if (collection.Count == 0)
                return;

            Database workingDatabase = HostApplicationServices.WorkingDatabase;
            TransactionManager tm = workingDatabase.TransactionManager;
            // Caches the layer colour across the loop. This holds because every id comes from the
            // single input layer collected by FindAllClosedPolylines.
            Color layerColor = null;

            foreach (ObjectId id in collection)
            {
                // The hatch must be appended and added to the transaction before its loops and
                // pattern are set.
                using (Transaction tr = tm.StartTransaction())
                {
                    //Auf den aktuellen Block zugreifen
                    BlockTableRecord modelSpace =
                        (BlockTableRecord) tr.GetObject(workingDatabase.CurrentSpaceId, OpenMode.ForWrite);
                    var parentOfHatch = (Autodesk.AutoCAD.DatabaseServices.Entity) tr.GetObject(id, OpenMode.ForWrite);
                    var sch = new ObjectIdCollection { id };
                    Autodesk.AutoCAD.DatabaseServices.Hatch gh = new Autodesk.AutoCAD.DatabaseServices.Hatch();
                    
                    //Eigenschaften der Schraffur
                    modelSpace.AppendEntity(gh);
                    tr.AddNewlyCreatedDBObject(gh, true);
                    gh.Normal = new Vector3d(0.0, 0.0, 1.0);
                    gh.Elevation = 0.0;
                    gh.UpgradeOpen();
                    gh.HatchStyle = HatchStyle.Normal;
                    gh.Associative = true;
                    gh.Layer = outputLayerName;
             
                    if (schraffurWieObjekt)
                    {
                        int colorID = parentOfHatch.ColorIndex;

                        // 256 is AutoCAD's BYLAYER index. An explicit entity colour such as 3 is
                        // copied as an index, while BYLAYER entities get the layer's actual
                        // colour.
                        if (colorID != 256)
                        {
                            gh.ColorIndex = colorID;
                        }
                        else if (layerColor != null)
                        {
                            gh.Color = layerColor;
                        }
                        else
                        {
                            // The first BYLAYER entity looks up its layer record, and later ones
                            // reuse layerColor.
                            string layer = parentOfHatch.Layer;
                            LayerTable lt = (LayerTable)tr.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                            var ltr = tr.GetObject(lt[layer], OpenMode.ForRead) as LayerTableRecord;

                            gh.Color = ltr.Color;
                            layerColor = ltr.Color;
                        }
                    }
                    else
                    {
                        gh.ColorIndex = 256; //BYLAYER
                    }

                    gh.Origin = new Point2d(0, 0);
                    // A scale of exactly 0.0 falls back to 1, because a zero pattern scale is not
                    // usable.
                    gh.PatternScale = (!object.Equals(skalierung, 0.0)) ? skalierung : 1;
                    gh.SetHatchPattern(HatchPatternType.PreDefined, hatchPattern); //Legt Linientyp der Schraffur fest

                    if (gh.IsSolidFill == false) //Winkel läst sich nur bei nicht durchgängiger Füllung einstellen
                    {
                        // Degrees to radians, for example 90 becomes π/2 (about 1.5708).
                        gh.PatternAngle = winkel * Math.PI / 180; //rechnet in das im Acad benötigte Bogenmaß um
                    }

                    try
                    {
                        // The entity id itself serves as the boundary, which together with
                        // Associative makes the hatch follow later edits of the polyline.
                        gh.AppendLoop(HatchLoopTypes.External, sch); //Hinzufügen des Randes der zu schraffierenden Fläche
                        gh.EvaluateHatch(true); //Aufrufen/Aktualisierung der Schraffurfunktion
                    }
                    catch (System.Exception ex)
                    {
                        // Fallback path: this is reached only for 2D polylines. Any other entity
                        // type rethrows the original exception.
                        var pc = new PolylineChecker();

                        if (parentOfHatch is Polyline polyExterior)
                        {
                            // When the polyline fails the checker, it is coloured yellow (index 2)
                            // so the user can find it, and the empty hatch is erased.
                            if (!pc.CheckPolyline(polyExterior))
                            {
                                parentOfHatch.ColorIndex = 2; //sets the color index of the entity to yellow (2)
                                if (DeactivatableMessageBox.Show("Polylinie kann nicht schraffiert werden.", "GIPS",
                                        System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                                {
                                    // Cancel aborts this transaction and returns, so the remaining
                                    // polylines get no hatch, while earlier commits are kept.
                                    tr.Abort();
                                    return;
                                }
                                gh.Erase();
                            }
                            else
                            {
                                // For a polyline that passes the check, the boundary is rebuilt as
                                // a plain point loop with every bulge set to 0. Arc segments
                                // therefore become straight chords, and the hatch is no longer
                                // tied to the entity.
                                var externerRing = new Point2dCollection();
                                var externerRingBulges = new DoubleCollection();

                                for (int i = 0; i < polyExterior.NumberOfVertices; i++)
                                {
                                    externerRing.Add(polyExterior.GetPoint2dAt(i));
                                    externerRingBulges.Add(0.0);
                                }

                                gh.AppendLoop(HatchLoopTypes.Polyline, externerRing, externerRingBulges);
                                gh.EvaluateHatch(true);
                            }
                        }
                        else
                        {
                            throw ex;
                        }
                    }

                    tr.Commit(); //Commit der Transaktion
                    gh?.Dispose();
                }
            }
        }

        /// <summary>
        /// findet geschlossene Polylinien auf dem Layer 
        /// </summary>
        private static ObjectIdCollection FindAllClosedPolylines(string layer)
        {
           // Only closed polylines qualify, because open ones give no boundary for a hatch.
           var allEntities = LayerManager.GetAllEntitiesFromLayer(layer);
           var returnVal = new ObjectIdCollection();

            using (Transaction transaction = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in allEntities)
                {
                    var curObject = transaction.GetObject(id, OpenMode.ForRead) as Entity;

                    if (curObject == null)
                    {
                        continue;
                    }

                    // Both 2D and 3D polylines are accepted here, but ApplyHatch's point-loop
                    // fallback handles only the 2D Polyline type.
                    switch (curObject)
                    {
                        case Polyline polyline:
                        {
                            if (polyline.Closed)
                                returnVal.Add(id);
                            break;
                        }
                        case Polyline3d polyline3D when polyline3D.Closed:
                            returnVal.Add(id);
                            break;
                    }
                }
            }
            return returnVal;
        }
        
    }
}
