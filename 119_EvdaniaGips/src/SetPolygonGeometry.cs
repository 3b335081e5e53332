/*
 * Lets the user pick a free, closed polyline in the drawing and makes its outline the geometry of
 * a given data object, replacing the drawing entity that object pointed to before. Go runs a fixed
 * sequence. It selects the polyline and rejects one already used by a catchment or area object. It
 * validates the polyline, then reads it as a MultiPolygon in a read transaction. The object is put
 * on the ignored list so change handlers skip it while the old entity is swapped for a stripped
 * copy. Then the area fields are written and the network entity is updated. The finally block
 * always restores the calling window, whether Go returns early or throws.
 */
namespace Evdania.Gips
{
    using Autodesk.AutoCAD.ApplicationServices;
    using Autodesk.AutoCAD.Colors;
    using Autodesk.AutoCAD.DatabaseServices;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gips.Properties;
    using evdania.Gui.Wpf;
    using NetTopologySuite.Geometries;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;
    using Application = Autodesk.AutoCAD.ApplicationServices.Application;

    internal class SetPolygonGeometry
    {
        /// <summary>
        /// Project whose network supplies the document, database and update call, and whose data
        /// store is searched for handle reuse.
        /// </summary>
        private GipsProject _projekt;

        /// <summary>
        /// Optional window to bring back to the front when Go ends; it is cleared after one use.
        /// </summary>
        private IViewModelForFensterliste _activeWindow;

        internal SetPolygonGeometry(GipsProject projekt, IViewModelForFensterliste activeWindow) : this(projekt)
        {
            _activeWindow = activeWindow;
        }

        internal SetPolygonGeometry(GipsProject projekt)
        {
            _projekt = projekt;
        }

        /// <summary>
        /// ent is the object that receives the new geometry; every early return below leaves ent
        /// and the drawing unchanged, apart from the window restore.
        /// </summary>
        internal void Go(EvdaniaObjektDO ent)
        {
            try
            {
            double area = 0;
            SelectionFlaeche sel = new SelectionFlaeche(_projekt.Netz);
            // The out area from this selection call, not area2 from PolylineInfo, is what later
            // sets Groesse.
            var polyId = sel.GetFreePolylineByUserSelection(sel, out area, true);
            if (polyId.IsValid)
            {
                // A handle counted by either object type is already bound to an object, so it is
                // refused and the message names the owning object.
                if (_projekt.Daten.CheckUniqueHandle<GipsEinzugsflaecheDO>(polyId.Handle.Value) > 0 ||
                    _projekt.Daten.CheckUniqueHandle<FlaecheDO>(polyId.Handle.Value) > 0)
                {
                    System.Windows.MessageBox.Show(Resources.DoppelteVerwendungVonPolylinie + " ( " + GipsProject.ObjektName(_projekt.Daten.GetObjectByHandle<IGipsObjectExt>(polyId.Handle.Value) as EvdaniaObjektDO) + ")", "GIPS");
                }
                else
                {
                    List<PointF> pts;
                    double area2;
                    long? handleReferenz;
                    bool isClosed;
                    string layerName;
                    MultiPolygon geom;
                    // Open polylines, polylines failing CheckPolyline, and ones PolylineInfo
                    // cannot read all end the command without a message.
                    if (PolylineChecker.PolylineInfo(polyId, out pts, out area2, out handleReferenz, out isClosed, out layerName, out geom))
                    {
                        if (isClosed == false)
                        {
                            return;
                        }
                        else if (PolylineChecker.CheckPolyline(_projekt.Netz.GetDocument(), polyId) == false)
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                    var doc = _projekt.Netz.GetDocument();
                    MultiPolygon geometry = null;
                    // Either a Polyline or an MPolygon can yield the geometry; any other entity
                    // type leaves geometry null and stops below.
                    using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = doc.Database.TransactionManager.StartTransaction())
                    {
                        DBObject dbObject = transaction.GetObject(polyId, OpenMode.ForRead);
                        Polyline poly = dbObject as Polyline;

                        if (poly != null)
                        {
                            geometry = poly.ToMultiPolygon();
                        }
                        else
                        {
                            MPolygon mp = dbObject as MPolygon;
                            if (mp != null)
                            {
                                geometry = mp.ToMultiPolygon();
                            }

                        }
                        transaction.Commit();
                    }
                    if (geometry == null)
                    {
                        return;
                    }

                    // damit EntityChanged nicht ausgeführt wird, wenn hier etwas geändert wird
                    // http://forums.autodesk.com/t5/NET/ObjectModified/td-p/3159112
                    ActionAsAcadCommand.AddToListIgnoredObjects(ent);

                    // Only objects already linked to an entity need their old one replaced; a new
                    // object skips straight to the field update.
                    if (ent.Handle != null) // Polylinie handle in bekant machen
                    {
                        ObjectId pid = Drawing.ObjectIdFromHandle(_projekt.Netz.AcadDatabase, ent.Handle);
                        using (var trans = doc.Database.TransactionManager.StartTransaction())
                        {
                            // The old entity is copied into a fresh Polyline or MPolygon before it
                            // is erased, so the copy keeps the outline without staying linked.
                            Entity poly = trans.GetObject(pid, OpenMode.ForWrite, false) as Entity;
                            Entity newEnt = null;
                            //lösche den XData des GIPS-Polyline
                            if (poly != null)
                            {
                                if (poly is Autodesk.AutoCAD.DatabaseServices.Polyline)
                                {
                                    newEnt = new Autodesk.AutoCAD.DatabaseServices.Polyline();
                                    newEnt.CopyFrom(poly);
                                }
                                else
                                {
                                    MPolygon mp = poly as MPolygon;
                                    if (mp != null)
                                    {
                                        newEnt = new MPolygon();
                                        newEnt.CopyFrom(mp);
                                    }
                                }

                                GipsXData xd = new GipsXData();
                                xd.ReadXD(poly);
                                // Entities listed in both id arrays of the old entity's XData are
                                // erased with it; null ids are skipped, and ids that no longer
                                // resolve are ignored through the null-conditional call.
                                List<ObjectId> IdsToErase = new List<ObjectId>(xd.idArray);
                                IdsToErase.AddRange(xd.idArrayEx1);
                                IdsToErase.ForEach(entId => {
                                    if (entId != ObjectId.Null)
                                    {
                                        trans.GetObject(entId, OpenMode.ForWrite, false)?.Erase();
                                    }
                                });
                                poly.Erase();

                                // The XData is reset on the copy, one registered application name
                                // per assignment, since the original is already erased.
                                newEnt.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_MAINENTITY));
                                newEnt.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_ENTITY));
                                newEnt.XData = new ResultBuffer(new TypedValue(1001, GipsXData.GIPS7_REGAPP_EX1));

                                string layer = poly.Layer;
                                
                                //Layer, der in Polylinie abgelegt ist wird beibehalten. Dieses wurde beim einlesen gesichert.
                                layer = MapArea.GetBackupLayerName(ent, layer);

                                if (LayerManager.DoesLayerExistInDrawing(layer) == false)
                                {
                                    // A missing layer is created with color index 7 so the copy
                                    // can be placed on it.
                                    LayerManager.CreateLayerIfNotExists(layer, Autodesk.AutoCAD.Colors.Color.FromColorIndex(ColorMethod.ByLayer, 7), null);
                                }
                                newEnt.Layer = layer;

                                // The copy is appended to model space and registered with the
                                // transaction; without AddNewlyCreatedDBObject it would not be
                                // committed.
                                var bt = (BlockTable)trans.GetObject(doc.Database.BlockTableId, OpenMode.ForRead);
                                var btr = (BlockTableRecord)trans.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                                btr.AppendEntity(newEnt);
                                trans.AddNewlyCreatedDBObject(newEnt, true);
                            }

                            trans.Commit();
                        }
                    }
                    if (ent is IFlaeche)
                    {
                        var f = ent as IFlaeche;
                        // The handle comes from PolylineInfo on the selected polyline, so ent now
                        // refers to the new selection, not to the copied entity.
                        f.Handle = handleReferenz;
                        f.GeomChanged = true;
                        f.Geometry = geometry;
                        if (ent is FlaecheDO)
                        {
                            (ent as FlaecheDO).IstPolygonalflaeche = true;
                        }
                        if (ent is GipsEinzugsflaecheDO)
                        {
                            (ent as GipsEinzugsflaecheDO).Layer = layerName;
                        }
                        // Example: a selected area of 25000 gives Groesse 2.5.
                        if (!(ent is FlurstueckDO)) // für FlurstueckDo wird die Größe auf Basis von Flurstueck Nr gesetzt
                            f.Groesse = area / 10000; // nachdem die Geometrie gesetzt wird, muss die Fläche angepasst werden!
                    }

                    _projekt.Netz.UpdateEntity(ent, false, true);

                    // Removed only after UpdateEntity, so changes made during the update are still
                    // ignored by the modification handlers.
                    ActionAsAcadCommand.ListIgnoredObjects.Remove(ent);
                }
            }
            }
            finally
            {
            if (_activeWindow != null)
            {
                _activeWindow.WindowState = WindowState.Normal;
                _activeWindow.Activate();
                _activeWindow = null;
            }
            }
        }
    }
}
