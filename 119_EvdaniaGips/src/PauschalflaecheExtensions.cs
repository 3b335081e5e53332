/*
 * Works out connection points for a PauschalflaecheDO from the PauschalSubFlaecheDO entries that
 * reference it. Each sub-area contributes at most one point, chosen by precedence: first a direct
 * pipe, then a Regenwasserbehandlung (its point geometry or its pipe), then an Einzelflaeche (its
 * centroid or its pipe). A pipe is represented by the midpoint of its longest segment.
 * HasConnection applies the same filter and only asks whether anything matches.
 */
#region Using Directives
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
#endregion

namespace Evdania.Gips
{
    public static class PauschalflaecheExtensions
    {
        public static List<Point3d?> GetConnectionPoints(this PauschalflaecheDO pauschalflaeche)
        {
            var result = new List<Point3d?>();

            // The filter keeps sub-areas where at least one of the five references could yield a
            // point; every other sub-area is dropped before the loop.
            IEnumerable<PauschalSubFlaecheDO> subFlaecheDOs =
                pauschalflaeche.EvdaniaSystem.GetList((PauschalSubFlaecheDO ent) =>
                    ent.PauschalflaecheRef == pauschalflaeche &&
                    (ent.FlaecheRef?.HaltungRef != null ||
                     ent.FlaecheRef?.RegenwasserbehandlungRef?.GetGeometry() != null ||
                     ent.FlaecheRef?.RegenwasserbehandlungRef?.HaltungRef != null ||
                     ent.FlaecheRef?.EinzelflaecheRef?.GetGeometry() != null ||
                     ent.FlaecheRef?.EinzelflaecheRef?.HaltungRef != null));

            foreach (var subFlaeche in subFlaecheDOs)
            {
                if (subFlaeche.FlaecheRef != null)
                {
                    // The branch is chosen by which reference is non-null. Once
                    // RegenwasserbehandlungRef is set, EinzelflaecheRef is not consulted, even if
                    // the Regenwasserbehandlung yields no point.
                    if (subFlaeche.FlaecheRef.HaltungRef != null)
                    {
                        result.Add(MittelpunktHaltung(subFlaeche.FlaecheRef.HaltungRef));
                    }
                    else if (subFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
                    {
                        if (subFlaeche.FlaecheRef.RegenwasserbehandlungRef.GetGeometry() != null)
                        {
                            // GetGeometry serves only as the null check; the Geometry property is
                            // then read as a point with X, Y and Z.
                            var point = subFlaeche.FlaecheRef.RegenwasserbehandlungRef.Geometry;
                            result.Add(new Point3d(point.X, point.Y, point.Z));
                        }
                        else if (subFlaeche.FlaecheRef.RegenwasserbehandlungRef.HaltungRef != null)
                        {
                            result.Add(MittelpunktHaltung(subFlaeche.FlaecheRef.RegenwasserbehandlungRef.HaltungRef));
                        }
                    }
                    else if (subFlaeche.FlaecheRef.EinzelflaecheRef != null)
                    {
                        if (subFlaeche.FlaecheRef.EinzelflaecheRef.GetGeometry() != null)
                        {
                            // The centroid of the Einzelflaeche geometry stands in for the area.
                            var point = subFlaeche.FlaecheRef.EinzelflaecheRef.GetGeometry().Centroid;
                            result.Add(new Point3d(point.X, point.Y, point.Z));
                        }
                        else if (subFlaeche.FlaecheRef.EinzelflaecheRef.HaltungRef != null)
                        {
                            result.Add(MittelpunktHaltung(subFlaeche.FlaecheRef.EinzelflaecheRef.HaltungRef));
                        }
                    }
                }
            }

            return result;

            // Takes the first two values of the longest segment's midpoint as X and Y and sets the
            // elevation to 0.
            Point3d? MittelpunktHaltung(KanteDO haltung)
            {
                var point = KanteDO.LongestSegmentMid(haltung);
                return new Point3d(point[0], point[1], 0);
            }
        }

        public static bool HasConnection(this PauschalflaecheDO pauschalflaeche)
        {
            IEnumerable<PauschalSubFlaecheDO> subFlaecheDOs =
                pauschalflaeche.EvdaniaSystem.GetList((PauschalSubFlaecheDO ent) =>
                    ent.PauschalflaecheRef == pauschalflaeche &&
                    (ent.FlaecheRef?.HaltungRef != null ||
                     ent.FlaecheRef?.RegenwasserbehandlungRef?.GetGeometry() != null ||
                     ent.FlaecheRef?.RegenwasserbehandlungRef?.HaltungRef != null ||
                     ent.FlaecheRef?.EinzelflaecheRef?.GetGeometry() != null ||
                     ent.FlaecheRef?.EinzelflaecheRef?.HaltungRef != null));

            // Count() runs through every match, even though a single match already decides the
            // result.
            return subFlaecheDOs.Count() > 0;
        }
    }
}
