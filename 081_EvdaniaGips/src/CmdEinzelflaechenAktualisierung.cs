/*
 * Recomputes the size of every Fläche that has a drawing handle from its polyline in the active
 * AutoCAD drawing, reading all of them inside one transaction that is committed at the end.
 */
using System;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips
{
    /// <summary>
    /// Aktualisiert die Größe der Einzelflächen auf den aktuellen Zeichnungsinhalt
    /// </summary>
    internal class CmdEinzelflaechenAktualisierung
    {
        private GipsProject _projekt;
        public CmdEinzelflaechenAktualisierung(GipsProject projekt)
        {
            _projekt = projekt;
        }

        public void Go()
        {
            var flaechen = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => f.Handle != null);

            Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = db.TransactionManager;

            using (Transaction trans = tm.StartTransaction())
            {
                foreach (var flaeche in flaechen)
                {
                    try
                    {
                        ObjectId objId = Drawing.ObjectIdFromHandle(db, flaeche.Handle);

                        Polyline aPoly = trans.GetObject(objId, OpenMode.ForRead) as Polyline;
                        // Objects that are not polylines are skipped and keep their previous size.
                        if (aPoly == null) { continue; }

                        if (!aPoly.Closed)
                        {
                            // An open polyline encloses no area, so its size is set to 0 after a
                            // notice.
                            MessageBox.Show("Die Fläche " + flaeche.Name + " besitzt keine gültige Geometrie. Setze Größe auf 0 ha.");
                            flaeche.Groesse = 0;
                            continue;
                        }

                        // The stored size is in ha, so the area is taken as m² and divided by
                        // 10000, e.g. 25000 becomes 2.5 ha.
                        flaeche.Groesse = aPoly.Area / 10000;

                    }
                    catch (Exception)
                    {
                        // A failure on one Fläche is reported and the loop moves on; its size
                        // stays unchanged.
                        MessageBox.Show("Fehler bei Aktualisierung der Flächengröße für " + flaeche.Name);
                    }
                    

                }
                trans.Commit();
            }
        }
        
    }
}
