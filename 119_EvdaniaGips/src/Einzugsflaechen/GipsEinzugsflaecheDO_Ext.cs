/*
 * Extension methods for GipsEinzugsflaecheDO that read its drawing geometry, compute its centroid,
 * and manage its layer. Geometry is resolved from the stored handle through a caller's
 * transaction. GetSchwerpunkt prefers the object's own geometry and falls back to opening a
 * transaction on the polyline's vertices. CheckLayer checks the layer name, or creates it through
 * the project, and may clear the name when it is unusable; SetStandardLayer chooses a default name
 * from the area kind flags.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using NetTopologySuite.Geometries;
using Gips7Classes = Gips.Interface.Gips7Classes;

namespace Evdania.Gips.Einzugsflaechen;

#nullable enable

public static class GipsEinzugsflaecheDO_Ext
{
    public static Polyline? GetGeometry(this GipsEinzugsflaecheDO ezf, Database db, Transaction trans)
    {

        // A missing handle means the area has no drawing object, so null is returned without
        // touching the database.
        if (ezf.Handle == null)
            return null;

        var objectId = Drawing.ObjectIdFromHandle(db, ezf.Handle.Value);
        // Yields null when the handle resolves to an entity that is not a Polyline.
        return trans.GetObject(objectId, OpenMode.ForRead) as Polyline;
    }

    public static Point2d? GetSchwerpunkt(this GipsEinzugsflaecheDO ezf, Database db)
    {
        // Uses the centroid of the object's own geometry when available; only otherwise is the
        // drawing polyline opened.
        var geometry = ezf.GetGeometry();
        if (geometry != null)
        {
            return Acad2DotSpatial.ToPoint2d(geometry.Centroid);
        }

        using var trans = db.TransactionManager.StartTransaction();
        var pline = ezf.GetGeometry(db, trans);
        if (pline is null)
            return null;
        // The centroid is computed from the polyline's vertex list, passing true to the vertex
        // helper.
        var points = GeometryHelper.GetVerticesForAcadObject(pline, true);
        var schwerpunkt = GeometryHelper.BerechneSchwerpunkt(points.ToArray());
        trans.Commit();
        return schwerpunkt;
    }

    public static bool CheckLayer(this GipsEinzugsflaecheDO ezf, GipsProject? project)
    {
        var gipsLayerCreated = false;

        // A blank layer name yields false and leaves the name unchanged.
        if (string.IsNullOrWhiteSpace(ezf.Layer))
            return false;

        var existingLayer = ezf.EvdaniaSystem.GetByName<GipsLayerDO>(ezf.Layer);
        if (existingLayer != null)
        {
            // An existing layer of a different object type cannot be used, so the name is cleared
            // and false is returned.
            if (existingLayer.Objekttyp != Gips7Classes.gipsObjekttypEinzugsgebiet)
                ezf.Layer = null;
            else
                gipsLayerCreated = true;
        }
        else if (project == null)
        {
            // Without a project no layer can be created, so the name is cleared.
            ezf.Layer = null;
        }
        else
        {
            try
            {
                project.ObjectConfigManager.CreateLayer(Gips7Classes.gipsObjekttypEinzugsgebiet, ezf.Layer, 7, false, 0,
                    ezf.Layer + " " + Properties.Resources.Layer_Kommentar_Hauptobjekt, true);
                // Creates a second layer named with the connection postfix; if either CreateLayer
                // call throws, the error is logged and false is returned, with the name left
                // unchanged.
                project.ObjectConfigManager.CreateLayer(Gips7Classes.gipsObjekttypEinzugsgebiet,
                    ezf.Layer + GipsLayer.Postfix_CONN, 7, false, 0,
                    ezf.Layer + " " + Properties.Resources.Layer_Kommentar_Connection, true);
                gipsLayerCreated = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message("Fehler beim Erzeugen des Layer " + ezf.Layer);
                Logger.Log.Message(ex);
            }
        }

        return gipsLayerCreated;
    }

    public static void SetStandardLayer( this GipsEinzugsflaecheDO ezf, bool onlyIfEmpty = true)
    {
        // With onlyIfEmpty set to false, an existing layer name is overwritten.
        if (onlyIfEmpty && !string.IsNullOrWhiteSpace(ezf.Layer))
            return;
        var isHaltungsflaeche = ezf.IsHaltungsflaeche; 
        var isEinzugsflaeche = ezf.IsEinzugsflaeche;
        var isTwEinzugsflaeche = ezf.IsTwEinzugsflaeche;
        // A specific layer is used only when exactly one of the three flags is set; none or
        // several flags fall back to GIPS_EINZUGSFLAECHE.
        if (isHaltungsflaeche && !isEinzugsflaeche && !isTwEinzugsflaeche)
            ezf.Layer = "GIPS_HALTUNGSFLAECHE";
        else if (!isHaltungsflaeche && isEinzugsflaeche && !isTwEinzugsflaeche)
            ezf.Layer = "GIPS_EINZUGSFLAECHE";
        else if (!isHaltungsflaeche && !isEinzugsflaeche && isTwEinzugsflaeche)
            ezf.Layer = "GIPS_EINZUGSFLAECHE_TW";
        else
            ezf.Layer = "GIPS_EINZUGSFLAECHE";
    }
}
