/*
 * Hatches every closed polyline on one layer. FindAllClosedPolylines collects the ids, and
 * ApplyHatch creates one associative hatch per polyline on the output layer, each in its own
 * transaction, with its colour taken from the polyline, its layer or ByLayer. When the boundary
 * cannot be evaluated, a lightweight polyline is either marked yellow and skipped or hatched again
 * from its bare vertex coordinates.
 */
using System;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Colors;
using Teigha.Runtime;

namespace Evdania.Gips
{
  internal class CmdPolySchraffur
  {
    public static void Go(string inputLayerName, string outputLayerName, string hatchName, double skalierung, double winkel, bool schraffurWieObjekt)
    {
      ApplyHatch(FindAllClosedPolylines(inputLayerName), outputLayerName, hatchName, skalierung, winkel, schraffurWieObjekt);
    }

    /// <summary>
    /// Schraffiert eine Polylinie mit der gegebenen Schraffur im gegebenen Layer "outputLayerName", gegeben in der ObjectIdCollection "collection"
    /// </summary>
    /// <param name="collection"></param>
    /// <param name="outputLayerName"></param>
    /// <param name="hatchPattern"></param>
    /// <param name="skalierung"></param>
    /// <param name="winkel"></param>
    private static void ApplyHatch(ObjectIdCollection collection, string outputLayerName, string hatchPattern, double skalierung, double winkel, bool schraffurWieObjekt)
    {
      if (collection.Count == 0) return;
      Database db = Drawing.Database;
      Teigha.DatabaseServices.TransactionManager txtManager = db.TransactionManager;
      Color layerColor = null;
      // Each polyline gets its own transaction, so hatches already committed stay in the drawing
      // when a later one is cancelled or fails.
      foreach (ObjectId polyId in collection)
      {
        using (Transaction txt = txtManager.StartTransaction())
        {
          BlockTableRecord currentSpace = txt.GetObject(db.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
          Entity poly = txt.GetObject(polyId, OpenMode.ForWrite) as Entity;

          ObjectIdCollection borderId = new ObjectIdCollection();
          borderId.Add(polyId);
          Hatch modus = new Hatch();
          // The hatch is appended to the current space and registered with the transaction before
          // its properties and loop are set.
          currentSpace.AppendEntity(modus);
          txt.AddNewlyCreatedDBObject(modus, true);
          modus.Normal = new Vector3d(0, 0, 1);
          modus.Elevation = 0D;
          modus.UpgradeOpen();
          modus.HatchStyle = HatchStyle.Normal;
          modus.Associative = true;
          modus.Layer = outputLayerName;
          // With schraffurWieObjekt the hatch copies the polyline's colour index unless it is 256
          // (ByLayer). In that case the colour of the polyline's layer is read once and cached in
          // layerColor, and the cached colour is reused for every later ByLayer polyline in this
          // call.
          if (schraffurWieObjekt)
          {
            int colorIndex = poly.ColorIndex;
            if (colorIndex != 256)
            {
              modus.ColorIndex = colorIndex;
            }
            else if (layerColor != null)
            {
              modus.Color = layerColor;
            }
            else
            {
              string oldLayerName = poly.Layer;
              LayerTable lt = txt.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
              LayerTableRecord oldLayer = txt.GetObject(lt[oldLayerName], OpenMode.ForRead) as LayerTableRecord;
              modus.Color = oldLayer.Color;
              layerColor = oldLayer.Color;
            }
          }
          else
          {
            modus.ColorIndex = 256;
          }
          modus.Origin = new Point2d(0, 0);
          modus.PatternScale = skalierung != 0 ? skalierung : 1;
          modus.SetHatchPattern(HatchPatternType.PreDefined, hatchPattern);

          // The angle is given in degrees and converted to radians, e.g. 45 becomes about 0.785.
          // Solid fills have no pattern angle, so it is not set for them.
          if (!modus.IsSolidFill)
          {
            modus.PatternAngle = winkel * Math.PI / 180;
          }

          try
          {
            // The polyline id is used as the external boundary so that the hatch stays
            // associative. If appending or evaluating throws, the catch below decides what
            // happens.
            modus.AppendLoop(HatchLoopTypes.External, borderId);
            modus.EvaluateHatch(true);
          }
          catch (System.Exception ex)
          {
            Evdania.Gips.PolylineChecker check = new PolylineChecker();
            Teigha.DatabaseServices.Polyline subPol = poly as Teigha.DatabaseServices.Polyline;

            // Only lightweight polylines have a fallback. Any other entity, such as a Polyline3d,
            // rethrows, and that ends the whole run.
            if (subPol != null)
            {
              // A polyline rejected by PolylineChecker is recoloured yellow and its hatch is
              // erased. OK commits these changes and goes on with the next polyline. Cancel aborts
              // this transaction, which also undoes the recolouring and the erase, and ends the
              // run.
              if (!check.CheckPolyline(subPol) == true)
              {
                poly.ColorIndex = 2; // In gelb umfärben
                modus.Erase();
                var result = DeactivatableMessageBox.Show("Polylinie kann nicht schraffiert werden.", "GIPS", MessageBoxButtons.OKCancel);
                if (result == System.Windows.Forms.DialogResult.Cancel)
                  {
                    txt.Abort();
                    return;
                  }
              }
              else
              {
                // Otherwise the loop is rebuilt from the vertex coordinates instead of the object
                // id, with every bulge set to 0, so arc segments are hatched as straight chords.
                Point2dCollection point2dCollection = new Point2dCollection();
                DoubleCollection bulgeCollection = new DoubleCollection();
                for (int i = 0; i < subPol.NumberOfVertices; i++)
                {
                  point2dCollection.Add(subPol.GetPoint2dAt(i));
                  bulgeCollection.Add(0.0);
                }
                modus.AppendLoop(HatchLoopTypes.Polyline, point2dCollection, bulgeCollection);
                modus.EvaluateHatch(true);

              }
            }
            else
            {
              throw ex;
            }
          }
          txt.Commit();
          modus?.Dispose();
        }
      }
    }

    /// <summary>
    /// Nimmt alle Polylinien und 3D-Polylinien, die gemäß 'IsPolylineClosed' geschlossen sind aus dem gegebenen Layer
    /// </summary>
    /// <param name="layer"></param>
    /// <returns></returns>
    private static ObjectIdCollection FindAllClosedPolylines(string layer)
    {
      ObjectIdCollection allEnts = LayerManager.GetAllEntitiesFromLayer(layer);
      ObjectIdCollection closedPolylines = new ObjectIdCollection();
      using (Transaction txt = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
      {
        foreach (ObjectId entId in allEnts)
        {
          Entity ent = txt.GetObject(entId, OpenMode.ForRead) as Entity;
          if (ent == null) continue;
          // Only lightweight Polyline and Polyline3d entities whose Closed flag is set are kept;
          // other types and open polylines are skipped.
          if (ent is Polyline)
          {
            if ((ent as Polyline).Closed) closedPolylines.Add(entId);
          }
          else if (ent is Polyline3d)
          {
            if ((ent as Polyline3d).Closed) closedPolylines.Add(entId);
          }
        }
      }
      return closedPolylines;
    }


  }
}
