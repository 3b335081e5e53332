/*
 * Runs the rain gauge assignment wizard in a modal dialog. Its help and execute buttons call back
 * into this class through RelayCommands. Execute computes a Thiessen assignment over the project's
 * geometry extent. When requested, it redraws the resulting polygons on a dedicated layer: old
 * LWPOLYLINE and HATCH objects there are erased, one polyline per plain polygon is created, and
 * all of them receive a solid hatch in their own colour via CmdPolySchraffur. Execute relies on
 * ShowDialog having created wnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using DotSpatial.Data;
using Evdania.Extran.Data.DataObjects;
using global::Gips.Interface;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gips.UI.Views;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.HE_Editor.Core.Assistenten.Ueberregnung;
using Evdania.Acad;
using Evdania.Gips.Factories;
using Evdania.Gips.Properties;
using Evdania.Gis.Base;

namespace Evdania.Gips;

/// <summary>
/// Regenschreiberzuordnung.
/// </summary>
internal class CmdRegenschreiberZuordnung
{
    /// <summary>
    /// Used both as the project layer name and as the AutoCAD layer that is cleared, drawn on and
    /// hatched.
    /// </summary>
    public string LayerName { get; set; } = "GIPS_REGENSCHREIBER_POLYGON";

    private WndRegenschreiberZuordnung wnd;
    private readonly GipsProject projekt;

    internal CmdRegenschreiberZuordnung(GipsProject projekt)
    {
        this.projekt = projekt;
    }


    /// <summary>
    /// Zeigt den Dialog des Assistenten des assistenten an.
    /// </summary>
    public void ShowDialog()
    {
        // wnd must be set before ShowDialog, because Execute reads the view model through it and
        // closes it.
        wnd = new WndRegenschreiberZuordnung();
        wnd.ViewModel.HelpCommand =
            new RelayCommand(delegate(object canExecute) { return true; }, delegate(object Execute) { ShowHelp(); });

        wnd.ViewModel.ExecuteCommand =
            new RelayCommand(delegate(object canExecute) { return true; }, delegate(object execute) { Execute(); });

        wnd.ShowDialog();
    }

    public void ShowHelp()
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.UberregnungsAssistent);
    }

    /// <summary>
    /// Startet den Assistenten zur Erstellung von überregnungsvorhaben.
    /// </summary>
    public void Execute()
    {
        // The worker is limited to the bounding box of the project geometry.
        var worker = new UeberregnungWorker(projekt.Daten) {Extent = GetExtent()};
        UeberregnungResult result;
        try
        {
            wnd.Cursor = Cursors.Wait;
            result = worker.DoZuordnungThiessen();
            // Polygons are drawn only when the checkbox is set, the assignment succeeded and at
            // least one polygon was returned.
            if (wnd.ViewModel.PolygoneZeigenChecked && result.Success && result.ListPolygons.Any())
            {
                ShowThiessenPolygone(result.ListPolygons);
            }
        }
        finally
        {
            // Restored in finally, so an exception from the worker does not leave the wait cursor
            // active.
            wnd.Cursor = Cursors.Arrow;
        }
        
        // The message title depends on success, and the dialog closes after it either way.
        MessageBox.Show(wnd, result.Message, result.Success ? Resources.Meldung : Resources.Fehler);
        wnd.Close();
    }

    private Extent GetExtent()
    {
        // Converts the AutoCAD min/max corners into a DotSpatial Extent given as (minX, minY,
        // maxX, maxY).
        var extent = projekt.GetGeomExtents(true);
        return new Extent(extent.MinPoint.X, extent.MinPoint.Y, extent.MaxPoint.X, extent.MaxPoint.Y);
    }

    private void ShowThiessenPolygone(List<KeyValuePair<string, NetTopologySuite.Geometries.MultiPolygon>> lstPolygons)
    {
        // The project layer object is created when the project has none with this name.
        var regenschreiberLayer = projekt.Daten.GetByName<GipsLayerDO>(LayerName);
        if (regenschreiberLayer == null)
        {
            regenschreiberLayer =
                new GipsLayerDO(projekt.Daten, LayerName, 136, false, "", 90, true);
        }

        Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, regenschreiberLayer, false);
        // Clearing before drawing keeps polygons from an earlier run from piling up on the layer.
        ClearLayer();
        lstPolygons.ForEach(ent => CreateRegenschreiberPolygon(ent.Key, ent.Value));
        // Input and output layer are the same, so every closed polyline just created gets a SOLID
        // fill in its own colour. Because SOLID is a solid fill, the angle is not applied.
        CmdPolySchraffur.Go(LayerName, LayerName, "SOLID", 20, 0, true);
    }

    private void ClearLayer()
    {
        var doc = projekt.Netz.GetDocument();
        // The document is locked because the editor selection and erasures are made from a dialog.
        using (doc.LockDocument())
        {
            // The filter means: layer equals LayerName and the type is LWPOLYLINE or HATCH.
            var filter = new SelectionFilter(new[]
            {
                new TypedValue((int) DxfCode.LayerName, LayerName),
                new TypedValue((int) DxfCode.Operator, "<or"),
                new TypedValue((int) DxfCode.Start, "LWPOLYLINE"),
                new TypedValue((int) DxfCode.Start, "HATCH"),
                new TypedValue((int) DxfCode.Operator, "or>"),
            });
            var jigRes = doc.Editor.SelectAll(filter);
            // When nothing matches, the status is not OK, so nothing is erased.
            if (jigRes.Status == PromptStatus.OK)
            {
                using (var tr = projekt.Netz.AcadDatabase.TransactionManager.StartTransaction())
                {
                    var sset = jigRes.Value;
                    var ids = sset.GetObjectIds();
                    foreach (var curId in ids)
                    {
                        var curEnt = tr.GetObject(curId, OpenMode.ForWrite) as Entity;
                        curEnt.Erase();
                    }

                    tr.Commit();
                }
            }
        }
        
    }
    
    /// <summary>
    /// Uses one transaction per multipolygon. Any exception skips the commit, so disposing the
    /// transaction discards all polylines already added for this multipolygon.
    /// </summary>
    private void CreateRegenschreiberPolygon(string name, NetTopologySuite.Geometries.MultiPolygon polygon)
    {
        using (var tr = projekt.Netz.AcadDatabase.TransactionManager.StartTransaction())
        {
            var curSpace = (BlockTableRecord) tr.GetObject(projekt.Netz.AcadDatabase.CurrentSpaceId, OpenMode.ForWrite);

            try
            {
                // The multipolygon is split into single polygons, since each one becomes one
                // closed polyline.
                var polygonsList = GeometryUtils.SplitMultipolygonWithoutDonuts2Polygon(polygon);

                if (polygonsList?.Count > 0)
                {
                    foreach (var curPolygon in polygonsList)
                    {
                        var poly = Acad2DotSpatial.ToPolyline(curPolygon, out _);

                        if (poly != null)
                        {
                            curSpace.AppendEntity(poly);
                            tr.AddNewlyCreatedDBObject(poly, true);
                            poly.Layer = LayerName;

                            // The entity now belongs to the transaction, so the wrapper can be
                            // disposed right after it is added.
                            poly.Dispose();
                        }
                    }
                }

                tr.Commit();
            }
            catch (Exception)
            {
                // ignored
            }
        }
    }
}
