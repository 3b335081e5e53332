/*
 * Finds where an event should be drawn. It matches the event's name against the project's knot
 * data objects, opens the matching knot's drawing entity by its handle, and returns the centre of
 * that entity's bounding box.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Gips.LangzeitThemenplan;
using System;
using System.Linq;

namespace Evdania.Gips
{
    internal static class GeometricHelper
    {
        /// <summary>
        /// Takes the midpoint of the extents and drops Z. For example, min (0,0,0) and max (10,4,2)
        /// give (5,2).
        /// </summary>
        private static Point2d ExtentsToCenterPt(Extents3d ex)
        {
            var x = (ex.MinPoint.X + ex.MaxPoint.X) / 2;
            var y = (ex.MinPoint.Y + ex.MaxPoint.Y) / 2;
            return new Point2d(x, y);
        }

        public static Point2d? GetZeichenPositionFuerEreignis(GipsProject projekt, LzKnotenStauEreignis e)
        {
            Database db = Drawing.MdiActiveDocument.Database;

            var fm = projekt.Daten.FreistellungsManager;

            foreach (var kno in projekt.Daten.EntityList.Where(enti => enti.Value != null).Select(entit => entit.Value as KnotenDO).
                                Where(knot => knot != null && knot.Name.Equals(e.GetName())))
            {
                Point2d? pt = null;

                var id = Drawing.ObjectIdFromHandle(db, kno.Handle);

                using (var tr = db.TransactionManager.StartTransaction())
                {
                    var en = tr.GetObject(id, OpenMode.ForRead) as Entity;
                    if (en != null)
                    {
                        pt = ExtentsToCenterPt(en.GeometricExtents);
                    }

                    tr.Commit();
                }

                // Returns from inside the loop, so only the first knot with a matching name is
                // examined. If that one gives null, no later match is tried.
                return pt;
            }

            return null;
        }
    }
}
