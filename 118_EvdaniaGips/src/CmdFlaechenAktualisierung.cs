/*
 * Recomputes the stored size of each area object that has a drawing handle, using the matching
 * entity in the active drawing. All updates run inside one transaction that is committed at the
 * end.
 */
using System;
using System.Linq;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data.DataObjects;
using Teigha.DatabaseServices;
using Evdania.Gips.Properties;
using System.Windows.Forms;

namespace Evdania.Gips
{
  class CmdFlaechenAktualisierung
  {
    private GipsProject _projekt;

    public CmdFlaechenAktualisierung(GipsProject projekt)
    {
      _projekt = projekt;
    }

    #region Aenderung der Flaechen
    public void Go()
    {
      var flaechen = _projekt.Daten.GetLinkedList<FlaecheDO>().Where(f => f.Handle != null);
      Database db = Drawing.MdiActiveDocument.Database;
      using (Transaction tr = db.TransactionManager.StartTransaction())
      {
        foreach (var curFlaeche in flaechen)
        {
          try
          {
            // Each area is handled on its own, so a failure shows a message and the loop moves on
            // to the next area.
            ObjectId id = Drawing.ObjectIdFromHandle(db, curFlaeche.Handle);

            Entity entity = tr.GetObject(id, OpenMode.ForRead) as Entity;
            if (entity == null)
              continue;

            // For an MPolygon, the area object's stored geometry is measured instead of the
            // drawing entity; any other entity type leaves the size unchanged.
            Polyline pl = entity as Polyline;
            if (pl != null)
            {
              // An open polyline has no valid area, so the size is reset to 0 after the message.
              if (!pl.Closed)
              {
                MessageBox.Show(Resources.Flaeche + " " + curFlaeche.Name + ": " + Resources.CmdFlaechenAktualisierung_FlächeHatKeineGueltigeGeometrie);
                curFlaeche.Groesse = 0;
              }
              else
              {
                // The factor 0.0001 divides by 10,000, so an area of 25,000 is stored as 2.5.
                curFlaeche.Groesse = pl.Area * 0.0001;
              }
            }
            else if (entity is MPolygon)
              curFlaeche.Groesse = (curFlaeche.Geometry?.Area ?? 0) * 0.0001;
          }
          catch (Exception)
          {
            MessageBox.Show(Resources.Flaeche + " " + curFlaeche.Name + ": " + Resources.CmdFlaechenAktualisierung_FehlerBeiAktualisierungDerFlaechengroesse);
          }
        }
        tr.Commit();
      }
    }

    #endregion
  }
}
