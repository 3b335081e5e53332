using Bricscad.ApplicationServices;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

#nullable enable

#if ACAD_19_00_64BIT
using Bricscad.BoundaryRepresentation;
using Bricscad.DatabaseServices;
using Bricscad.Internal;
#elif ACAD_19_00
#else
using Autodesk.AutoCAD.BoundaryRepresentation;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
#endif
#pragma warning disable 108,114,618

namespace Evdania.Gips.Einzugsflaechen
{
    internal class CmdTwEFBerechnen
    {
        private List<ObjectId> _objectIds;
        private GipsProject _project;
        private GruppeDO _gruppe;

        public CmdTwEFBerechnen(GipsProject project, List<ObjectId> objectIds, GruppeDO gruppe)
        {
            _project = project;
            _objectIds = objectIds;
            _gruppe = gruppe;
        }

        public void Berechne()
        {
            TransactionManager tm = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager;
            HashSet<int> gebietAngesprochen = new HashSet<int>();

            using (Transaction myT = tm.StartTransaction())
            {
                foreach (ObjectId objectId in _objectIds)
                {
                    try
                    {
                        Polyline? pline = myT.GetObject(objectId, OpenMode.ForRead) as Polyline;
                        if (pline == null || !pline.Closed)
                        {
                            continue;
                        }

                        string haltung_name = EinzugsflaechenManager.GetHaltungsZuordnungXD(pline.ObjectId);
                        if (haltung_name == string.Empty)
                        {
                            continue;
                        }

                        RohrDO haltung = _project.Daten.GetByName<RohrDO>(haltung_name);

                        if (_gruppe != null && !_gruppe.Contains(haltung))
                        {
                            continue;
                        }

                        if (!gebietAngesprochen.Contains(haltung.Id))
                        {
                            haltung.Einzugsgebiet = 0;
                            gebietAngesprochen.Add(haltung.Id);
                        }

                        haltung.Einzugsgebiet += GetResultingGroesse(pline);
                    }
                    catch (System.Exception ex)
                    {
                        continue;
                    }
                }

                myT.Commit();
            }
        }

        private double GetResultingGroesse(Polyline pline)
        {
            return Math.Round(pline.Area / 10000, 4);
        }
    }
}
