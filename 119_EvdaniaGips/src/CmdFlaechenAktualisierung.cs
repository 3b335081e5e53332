/*
 * Recomputes the stored size, in hectares, of every area object that has a drawing handle, using
 * its entity in the active drawing. Closed polylines use their own area, MPolygon entities use the
 * object's stored geometry area, and other entity types leave the size as it was. All lookups
 * share one transaction that is committed at the end. A failure on one area is shown in a dialog
 * and the loop moves on.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Forms;

namespace Evdania.Gips
{
    class CmdFlaechenAktualisierung
    {
        GipsProject _projekt;

        public CmdFlaechenAktualisierung(GipsProject projekt)
        {
            _projekt = projekt;
        }

        public void Go()
        {
            // Areas without a handle have no drawing entity and are skipped.
            var flaechenkoerper = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => f.Handle != null);
            Database db = Drawing.MdiActiveDocument.Database;
            using (var trans = db.TransactionManager.StartTransaction())
            {
                foreach (var fl in flaechenkoerper)
                {
                    try
                    {
                        var id = Drawing.ObjectIdFromHandle(db, fl.Handle);
                        var entity = trans.GetObject(id, OpenMode.ForRead) as Entity;
                        // Handles that resolve to a non-entity object are skipped.
                        if (entity == null) continue;
                        if (entity is Polyline)
                        {
                            Polyline poly = entity as Polyline;
                            if (!poly.Closed)
                            {
                                MessageBox.Show(Evdania.Gips.Properties.Resources.Flaeche + " " + fl.Name + ": " + Evdania.Gips.Properties.Resources.CmdFlaechenAktualisierung_FlächeHatKeineGueltigeGeometrie);
                                fl.Groesse = 0;// Flächen ohne gültige Geometrie haben keine Größe
                            }
                            else
                            {
                                // A closed polyline of 25,000 m² stores 2.5.
                                fl.Groesse = poly.Area * 0.0001; //m² nach ha
                            }
                        }
                        else if (entity is MPolygon)
                        {
                            // For an MPolygon the size comes from the object's own Geometry rather
                            // than the entity, and a missing geometry gives 0.
                            fl.Groesse = fl.Geometry?.Area * 0.0001 ?? 0;

                        }
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show(Evdania.Gips.Properties.Resources.Flaeche + " " + fl.Name + ": " + Evdania.Gips.Properties.Resources.CmdFlaechenAktualisierung_FehlerBeiAktualisierungDerFlaechengroesse);
                    }
                }
                trans.Commit();
            }
        }
    }
}
