/*
 * Recomputes the Einzugsgebiet value of RohrDO objects from the closed AutoCAD polylines assigned
 * to them. Berechne walks the given object ids inside one transaction. It skips entries that are
 * not closed polylines, that have no RohrDO assignment in their extended data, or whose RohrDO is
 * outside the optional group. For every other entry it adds the polyline area, scaled by
 * GetResultingGroesse, to that RohrDO.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using IO = System.IO;
using Math = System.Math;

namespace Evdania.Gips.Einzugsflaechen;

internal class CmdTwEFBerechnen(GipsProject project, List<ObjectId> objectIds, GruppeDO gruppe)
{
    private List<ObjectId> _objectIds = objectIds;
    private GipsProject _project = project;
    private GruppeDO _gruppe = gruppe;

    public void Berechne()
    {
        
        var transactionManager = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager;
        // Holds the ids of RohrDO objects already reset in this run, so the first matching
        // polyline zeroes Einzugsgebiet and later ones add to it; a RohrDO with no matching
        // polyline keeps its previous value.
        var doneIds = new HashSet<int>();

        using (var trans = transactionManager.StartTransaction())
        {
            foreach (var id in _objectIds)
            {
                // Any exception skips only the current object, and the loop goes on with the next
                // id.
                try
                {
                    if (trans.GetObject(id, OpenMode.ForRead) is not Polyline pline)
                        continue;

                    if (pline is {Closed: false})
                        continue;

                    var haltungsName = EinzugsflaechenManager.GetHaltungsZuordnungXD(pline.ObjectId);
                    if (haltungsName == string.Empty)
                        continue;

                    var haltung = _project.Daten.GetByName<RohrDO>(haltungsName);
                    if (_gruppe != null && !_gruppe.Contains(haltung))
                        continue;

                    if (!doneIds.Contains(haltung.Id))
                    {
                        haltung.Einzugsgebiet = 0;
                        doneIds.Add(haltung.Id);
                    }

                    haltung.Einzugsgebiet += GetResultingGroesse(pline);
                }
                catch (Exception)
                {
                }
            }

            trans.Commit();
        }
    }

    private double GetResultingGroesse(Polyline pline)
    {
        // Divides the area by 10000 and rounds to four places, e.g. 12345.6789 becomes 1.2346.
        return Math.Round(pline.Area / 10000, 4);
    }
}
