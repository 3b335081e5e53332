/*
 * Opens the Regenschreiber assignment window; its execute command runs a Thiessen assignment over
 * the project data, limited to the extent of the project geometry. If the window asks for it and
 * the run succeeds with polygons, they are drawn: the layer is created if needed, its old
 * polylines and hatches are erased, each polygon part becomes a polyline, and CmdPolySchraffur
 * fills the closed ones. Execute uses the window that ShowDialog creates.
 */
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gips.UI.Views;
using Evdania.Gui.Controls;
using Evdania.Gis.Base;
using Evdania.HE_Editor.Core.Assistenten;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Teigha.DatabaseServices;
using static Evdania.HE_Editor.Core.Assistenten.Ueberregnung;
using DotSpatial.Data;

namespace Evdania.Gips
{
  internal class CmdRegenschreiberZuordnung
  {
    /// <summary>
    /// The layer that receives both the drawn polygons and their hatches; it is cleared and hatched
    /// by this name.
    /// </summary>
    public string LayerName { get; set; } = "GIPS_REGENSCHREIBER_POLYGON"; 
    private WndRegenschreiberZuordnung wnd;
    private GipsProject projekt;

    internal CmdRegenschreiberZuordnung(GipsProject projekt)
    {
      this.projekt = projekt;
    }

    public void ShowDialog()
    {
      wnd = new WndRegenschreiberZuordnung();
      wnd.ViewModel.HelpCommand = new RelayCommand(
        canExecute => { return true; },
        Execute => { ShowHelp(); }
      );
      wnd.ViewModel.ExecuteCommand = new RelayCommand(
        canExecute => { return true; },
        execute    => { this.Execute(); }
      );
      wnd.ShowDialog();
    }

    public void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.UberregnungsAssistent);
    }

    public void Execute()
    {
      UeberregnungWorker workerUeber = new UeberregnungWorker(projekt.Daten)
      {
        Extent = GetExtent()
      };

      UeberregnungResult result;

      // The wait cursor is reset in finally. If the assignment throws, the exception leaves the
      // method after the reset, with no message and without closing the window.
      try
      {
        wnd.Cursor = Cursors.Wait;

        result = workerUeber.DoZuordnungThiessen();

        if (wnd.ViewModel.PolygoneZeigenChecked && result.Success && result.ListPolygons.Any())
        {
          ShowThiessenPolygone(result.ListPolygons);
        }
      }
      finally
      {
        wnd.Cursor = Cursors.Arrow;
      }
      MessageBox.Show(wnd, result.Message, result.Success ? Properties.Resources.Meldung : Properties.Resources.Fehler);
      wnd.Close();
    }
    private Extent GetExtent()
    {
      // The corners of the project extent are passed to Extent as minX, minY, maxX, maxY.
      var ext2 =  projekt.GetGeomExtents(true);
      return new Extent(ext2.MinPoint.X, ext2.MinPoint.Y, ext2.MaxPoint.X, ext2.MaxPoint.Y);
    }

    private void ShowThiessenPolygone(List<KeyValuePair<string, MultiPolygon>> lstPolygons)
    {
      //zuvor eingestellten Layer für Thiessenpolygone verwenden oder anlegen
      var thiessenLayer = projekt.Daten.GetByName<GipsLayerDO>(LayerName);
      // An existing layer object with this name is reused; a new one with fixed settings is
      // created only when none exists.
      if (thiessenLayer == null)
      {
        thiessenLayer = new GipsLayerDO(projekt.Daten, LayerName, 136, false, "", 90, true);
      }

      //Layer anlegen
      Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, thiessenLayer, false);

      //Layer leeren
      ClearLayer();

      //neu erstellen
      lstPolygons.ForEach(ent => CreateRegenschreiberPolygon(ent.Key, ent.Value));


      // Input and output layer are the same. ClearLayer has already erased earlier lightweight
      // polylines and hatches on the layer, so repeated runs do not stack fills. SOLID takes no
      // pattern angle, and true gives each hatch the colour of its polyline.
      CmdPolySchraffur.Go(LayerName, LayerName, "SOLID", 20, 0, true);
    }

    private void ClearLayer()
    {
      Bricscad.ApplicationServices.Document doc = projekt.Netz.GetDocument();
      using (doc.LockDocument())
      {
        // Filter für die zu löschenden Objekte
        var filter = new Bricscad.EditorInput.SelectionFilter(new Teigha.DatabaseServices.TypedValue[]
        {
          // Im aktuellen Thiessen-Layer
          new Teigha.DatabaseServices.TypedValue((int) DxfCode.LayerName, LayerName),
          // Nur Polylinien und Hatches!
                new Teigha.DatabaseServices.TypedValue((int)DxfCode.Operator, "<or"),
                new Teigha.DatabaseServices.TypedValue((int)DxfCode.Start, "LWPOLYLINE"),
                new Teigha.DatabaseServices.TypedValue((int)DxfCode.Start, "HATCH"),
                new Teigha.DatabaseServices.TypedValue((int)DxfCode.Operator, "or>")
        });

        var sel = doc.Editor.SelectAll(filter);
        // Any status other than OK, such as an empty result, erases nothing.
        if(sel.Status == Bricscad.EditorInput.PromptStatus.OK)
        {
       
          using (Transaction txt = projekt.Netz.AcadDatabase.TransactionManager.StartTransaction())
          {
            foreach (var id in sel.Value.GetObjectIds())
            {
              Entity e = txt.GetObject(id, OpenMode.ForWrite) as Entity;
              e.Erase();
            }
            txt.Commit();
          }
        }

      }
    }

    /// <summary>
    /// Each MultiPolygon is handled in one transaction. An exception returns before Commit, so no
    /// part of this MultiPolygon is kept, while the remaining list entries are still drawn.
    /// </summary>
    private void CreateRegenschreiberPolygon(string name, MultiPolygon polygon)
    {
      using (Transaction txt = projekt.Netz.AcadDatabase.TransactionManager.StartTransaction())
      {
        BlockTableRecord btr = txt.GetObject(projekt.Netz.AcadDatabase.CurrentSpaceId, OpenMode.ForWrite) as BlockTableRecord;

        try
        {
          // Alie Struktur mit Donuts in einzelne Polygone aufteilen 
          // und diese jeweils mit dem Schraffierobjekt umhüllen
          var polysOutOfMulti = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(polygon);
          if (polysOutOfMulti?.Count > 0)
          {
            foreach (var p in polysOutOfMulti)
            {
              bool erfolgreich = false;
              var poly = Acad2DotSpatial.ToPolyline(p, out erfolgreich);
              // Parts that ToPolyline returns as null are skipped.
              if(poly != null)
              {
                btr.AppendEntity(poly);
                txt.AddNewlyCreatedDBObject(poly, true);
                poly.Layer = LayerName;

                // Disposing after AddNewlyCreatedDBObject releases only the managed wrapper; the
                // entity stays in the database once the transaction commits.
                poly.Dispose();
              }
            }
          }
          txt.Commit();
        }
        catch (Exception)
        {
          return;
        }
      }
    }
  }
}
