/*
 * Puts a polyline the user picks in place of the geometry of a data object. It rejects a polyline
 * whose handle another area object already uses, checks it with PolylineChecker, and converts it
 * to a MultiPolygon. It then erases the entity the object pointed to, together with the entities
 * listed in its Gips xdata, and adds a copy of the old entity, stripped of that xdata, on a backup
 * layer. Finally it writes the new handle, geometry and size to the object and updates the map.
 * While this runs, the object is on ActionAsAcadCommand's ignore list, and the finally block
 * brings the calling window back.
 */
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Drawing;
using Bricscad.ApplicationServices;
using evdania.Gui.Wpf;
using NetTopologySuite.Geometries;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Evdania.Gips
{

  internal class SetPolygonGeometry
  {
    private GipsProject _projekt;
    private IViewModelForFensterliste _activeWindow;
    /// <summary>
    /// The window given here is brought back to normal state and activated once Go ends, whether or
    /// not it succeeded.
    /// </summary>
    internal SetPolygonGeometry(GipsProject projekt, IViewModelForFensterliste activeWindow) : this(projekt)
    {
      _activeWindow = activeWindow;

    }
    internal SetPolygonGeometry(GipsProject projekt)
    {
      _projekt = projekt;
    }

    /// <summary>
    /// Every check that fails returns early, before ent is added to the ignore list, so a failed
    /// check leaves both the object and the drawing unchanged.
    /// </summary>
    internal void Go(EvdaniaObjektDO ent)
    {
      try
      {
      double flaeche = 0;

      SelectionFlaeche tempSF = new SelectionFlaeche(_projekt.Netz);
      // The instance is passed as the selection, and flaeche receives the picked polyline's area.
      ObjectId eId = tempSF.GetFreePolylineByUserSelection(tempSF, out flaeche, true);

      if (eId.IsValid)
      {

        // A handle greater than zero that is already stored on an area object means the polyline
        // is taken; the message names the object that owns it.
        if (_projekt.Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(eId.Handle.Value) > 0
            || _projekt.Daten.CheckUniqueHandle<FlaecheDO>(eId.Handle.Value) > 0) // Kollision!
        {
          System.Windows.MessageBox.Show(Properties.Resources.DoppelteVerwendungVonPolylinie + " ( " +
                                         GipsProject.ObjektName(_projekt.Daten.GetObjectByHandle<IGipsObjectExt>(eId.Handle.Value) as EvdaniaObjektDO) + ")", "GIPS");
        }
        else
        {

          double ha_temp;
          long? handle_temp;
          bool pfl_temp;
          string layer_temp;
          MultiPolygon geom_temp;

          List<PointF> points = new();

          if (PolylineChecker.PolylineInfo(eId, out points, out ha_temp, out handle_temp, out pfl_temp, out layer_temp,
                out geom_temp) == false) return;

          // Polylines for which PolylineInfo reports pfl_temp false are refused without a message.
          if (pfl_temp == false) return;

          if (PolylineChecker.CheckPolyline(_projekt.Netz.GetDocument(), eId) == false) return;

          Document doc = _projekt.Netz.GetDocument();

          MultiPolygon geom = null;
          using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
          {
            var dbobj = tr.GetObject(eId, OpenMode.ForRead);

            if (dbobj is Polyline plAcad)
            {
              geom = plAcad.ToMultiPolygon();
            }
            else if (dbobj is MPolygon mpAcad)
            {
              geom = mpAcad.ToMultiPolygon();
            }

            tr.Commit();
          }

          if (geom == null) return;

          // Changes made from here on are not picked up by the drawing change handling until ent
          // is removed from the list at the end.
          ActionAsAcadCommand.AddToListIgnoredObjects(ent); // do not catch changes now

          long? accedId = ent.Handle;

          if (accedId != null)
          {
            ObjectId acadEntId = Drawing.ObjectIdFromHandle(_projekt.Netz.AcadDatabase, accedId);
            using (var trans = doc.Database.TransactionManager.StartTransaction())
            {
              var entityDB = trans.GetObject(acadEntId, OpenMode.ForWrite, false) as Entity;

              Entity entCopy = null;

              if (entityDB != null)
              {
                if (entityDB is Polyline plDB)
                {
                  entCopy = new Polyline();
                  // The old entity is copied before it is erased, so a backup of it can be placed
                  // on the backup layer.
                  entCopy.CopyFrom(plDB);
                }
                else if (entityDB is MPolygon mpDB)
                {
                  entCopy = new MPolygon();
                  entCopy.CopyFrom(mpDB);
                }

                GipsXData gxd = new GipsXData();
                gxd.ReadXD(entityDB);

                List<ObjectId> ids = new List<ObjectId>(gxd.idArray);
                ids.AddRange(gxd.idArrayEx1);

                // The entities listed in the old entity's xdata are erased along with it; null ids
                // are skipped.
                ids.ForEach(entId =>
                {
                  if (entId != ObjectId.Null)
                  {
                    var tmpEntity = trans.GetObject(entId, OpenMode.ForWrite, false);
                    tmpEntity?.Erase();
                  }
                });

                entityDB.Erase(true);

                // Assigning xdata that holds only an application name removes that application's
                // xdata, so these three lines strip all three Gips entries from the backup copy.
                entCopy.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName,
                  GipsXData.GIPS7_REGAPP_MAINENTITY));

                entCopy.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName,
                  GipsXData.GIPS7_REGAPP_ENTITY));

                entCopy.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName,
                  GipsXData.GIPS7_REGAPP_EX1));

                var tempLayer = entityDB.Layer;
                // The backup layer name is derived from the object and the old layer, and the
                // layer is created with color 7 if it is missing.
                tempLayer = MapArea.GetBackupLayerName(ent, tempLayer);
                if (LayerManager.DoesLayerExistInDrawing(tempLayer) == false)
                {
                  LayerManager.CreateLayerIfNotExists(tempLayer,
                    Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByLayer, 7), null);
                }

                entCopy.Layer = tempLayer;

                BlockTable bt = (BlockTable)trans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);

                ((BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite))
                  .AppendEntity(entCopy);

                trans.AddNewlyCreatedDBObject(entCopy, true);
              }

              trans.Commit();
            }
          }

          if (ent is IFlaeche flaeche1)
          {
            // handle_temp is the handle of the picked polyline as reported by PolylineInfo, so the
            // object now points to it.
            flaeche1.Handle = handle_temp;
            flaeche1.GeomChanged = true;
            flaeche1.Geometry = geom;

            if (ent is FlaecheDO) (ent as FlaecheDO).IstPolygonalflaeche = true;

            if (ent is GipsEinzugsflaecheDO f) f.Layer = layer_temp;
            
            // The area is divided by 10000, so 25000 becomes 2.5; FlurstueckDO objects keep their
            // Groesse.
            if (!(ent is FlurstueckDO)) flaeche1.Groesse = flaeche / 10000;
          }

          _projekt.Netz.UpdateEntity(ent, false, true);

          // Change handling for ent starts again only after the map has been updated.
          ActionAsAcadCommand.ListIgnoredObjects.Remove(ent); // now begin catch changes again
        }
      }
      }
      finally
      {
      if (_activeWindow != null)
      {
        _activeWindow.WindowState = System.Windows.WindowState.Normal;
        _activeWindow.Activate();
        _activeWindow = null;
      }
      }
    }
  }
}
