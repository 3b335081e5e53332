/*
 * Collects the points at which a PauschalflaecheDO connects, by way of its PauschalSubFlaecheDO
 * records. Both methods use the same filter: sub-areas that point to this object and whose
 * FlaecheRef has a HaltungRef, or whose Regenwasserbehandlung or Einzelflaeche reference has
 * geometry or a HaltungRef. GetConnectionPoints turns a match into at most one point. It tries the
 * area's own HaltungRef first, then the Regenwasserbehandlung branch, then the Einzelflaeche
 * branch. HasConnection only tests whether the filter matches at least one record.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Teigha.Geometry;

namespace Evdania.Gips
{
    public static class PauschalflaecheExtensions
    {
        public static List<Point3d?> GetConnectionPoints(this PauschalflaecheDO pauschalflaeche)
        {
            var listPoint3d = new List<Point3d?>();
            // Null-conditional access makes sub-areas with broken reference chains fail the filter
            // instead of throwing; the loop then checks the same chain again to pick a branch.
            foreach (var psfl in pauschalflaeche.EvdaniaSystem.GetList<PauschalSubFlaecheDO>(ent =>
                ent.PauschalflaecheRef == pauschalflaeche &&
                (ent.FlaecheRef?.HaltungRef != null ||
                 ent.FlaecheRef?.RegenwasserbehandlungRef?.GetGeometry() != null ||
                 ent.FlaecheRef?.RegenwasserbehandlungRef?.HaltungRef != null ||
                 ent.FlaecheRef?.EinzelflaecheRef?.GetGeometry() != null ||
                 ent.FlaecheRef?.EinzelflaecheRef?.HaltungRef != null)))
            {
                if (psfl.FlaecheRef == null) continue;
                if (psfl.FlaecheRef.HaltungRef != null)
                {
                    listPoint3d.Add(MittelpunktHaltung(psfl.FlaecheRef.HaltungRef));
                }
                else if (psfl.FlaecheRef.RegenwasserbehandlungRef != null)
                {
                    if (psfl.FlaecheRef.RegenwasserbehandlungRef.GetGeometry() != null)
                    {
                        // The Regenwasserbehandlung geometry is taken as a point with X, Y and Z
                        // directly, while the Einzelflaeche branch uses a centroid.
                        var geom = psfl.FlaecheRef.RegenwasserbehandlungRef.Geometry;
                        listPoint3d.Add(new Point3d(geom.X, geom.Y, geom.Z));
                    }
                    else if (psfl.FlaecheRef.RegenwasserbehandlungRef.HaltungRef != null)
                    {
                        listPoint3d.Add(MittelpunktHaltung(psfl.FlaecheRef.RegenwasserbehandlungRef.HaltungRef));
                    }
                }
                else if (psfl.FlaecheRef.EinzelflaecheRef != null)
                {
                    if (psfl.FlaecheRef.EinzelflaecheRef.GetGeometry() != null)
                    {
                        // For the Einzelflaeche the centroid of its geometry is the connection
                        // point.
                        var geom = psfl.FlaecheRef.EinzelflaecheRef.GetGeometry().Centroid;
                        listPoint3d.Add(new Point3d(geom.X, geom.Y, geom.Z));
                    }
                    else if (psfl.FlaecheRef.EinzelflaecheRef.HaltungRef != null)
                    {
                        listPoint3d.Add(MittelpunktHaltung(psfl.FlaecheRef.EinzelflaecheRef.HaltungRef));
                    }
                }
            }

            return listPoint3d;
        }

        private static Point3d? MittelpunktHaltung(KanteDO haltung)
        {
            // A HaltungRef connects at the middle of its longest segment; array elements 0 and 1
            // are taken as X and Y and Z is set to 0.
            var midpoint = KanteDO.LongestSegmentMid(haltung);
            return new Point3d(midpoint[0], midpoint[1], 0);
        }

        public static bool HasConnection(this PauschalflaecheDO pauschalflaeche)
        {
            var listPoint3d = pauschalflaeche.EvdaniaSystem.GetList<PauschalSubFlaecheDO>(ent =>
                ent.PauschalflaecheRef == pauschalflaeche &&
                (ent.FlaecheRef?.HaltungRef != null ||
                 ent.FlaecheRef?.RegenwasserbehandlungRef?.GetGeometry() != null ||
                 ent.FlaecheRef?.RegenwasserbehandlungRef?.HaltungRef != null ||
                 ent.FlaecheRef?.EinzelflaecheRef?.GetGeometry() != null ||
                 ent.FlaecheRef?.EinzelflaecheRef?.HaltungRef != null));
            // Counts matching records without building points, so it can be true while
            // GetConnectionPoints returns fewer entries.
            return listPoint3d.Count > 0;
        }
    }
}
