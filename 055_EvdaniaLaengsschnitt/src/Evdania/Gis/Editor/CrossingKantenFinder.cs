/*
 * Finds other profile edges whose geometry crosses a given edge and reports where along that edge
 * each crossing lies, as a fraction of its model length. FindCrossings filters the candidate
 * edges, and CalcIntersectionPoint walks the edge's line string to turn the intersection point
 * into a distance. That distance is then normalized into a CrossingInfo value.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Editor;

internal class CrossingKantenFinder
{
    private readonly EvdaniaSystem _evdaniaSystem;

    internal CrossingKantenFinder(EvdaniaSystem evdaniaSytem)
    {
        _evdaniaSystem = evdaniaSytem;
    }

    internal List<CrossingInfo> FindCrossings(KanteProfilDO kante, double kantenLaenge)
    {
        var crossings = new List<CrossingInfo>();
        foreach (var l in _evdaniaSystem.GetEnum<KanteProfilDO>())
        {
            if (ReferenceEquals(kante, l)) continue;
            // Edges lacking either shaft are skipped. So are edges sharing a shaft with kante,
            // since those meet it at an end point rather than crossing it.
            if (l.SchachtObenRef == null || l.SchachtUntenRef == null) continue;
            if (l.SchachtObenRef.ListRefs.Contains(kante) || l.SchachtUntenRef.ListRefs.Contains(kante)) continue;
            if (CalcIntersectionPoint(kante.Geometry, l.Geometry, kantenLaenge, out var laengeBisSchnittpunkt))
            {
                // Example: a crossing 25 along an edge of model length 100 gives 0.25.
                crossings.Add(new CrossingInfo(l, laengeBisSchnittpunkt / kantenLaenge));
                continue;
            }
        }

        return crossings;
    }

    private static bool CalcIntersectionPoint(LineString firstLine, LineString secondLine, double lengthFromModel, out double laengeBisSchnittpunkt)
    {
        laengeBisSchnittpunkt = 0;
        // Only a single-point intersection counts. No intersection, several points or an
        // overlapping stretch all yield a non-Point geometry and return false.
        var inter = firstLine.Intersection(secondLine) as Point;
        if (inter == null) return false;
        var retVal = false;
        double curLength = 0;
        for (var i = 1; i < firstLine.NumPoints; i++)
        {
            var c1 = firstLine.GetCoordinateN(i - 1);
            var c2 = firstLine.GetCoordinateN(i);
            var seg = new LineSegment(c1, c2);
            var dist = seg.Distance(inter.Coordinate);
            // A point on a shared vertex matches both adjacent segments, but both give the same
            // distance, so the later assignment leaves the result unchanged.
            if (System.Math.Abs(dist) < 0.00001)
            {
                laengeBisSchnittpunkt = curLength + c1.Distance(inter.Coordinate);
                retVal = true;
            }

            curLength += seg.Length;
        }

        if (System.Math.Abs(firstLine.Length - lengthFromModel) > 0.001) // offensichtlich irreguläre Geometrie
        {
            // Example: geometry length 50, model length 100 and a point 10 along the line give 20.
            laengeBisSchnittpunkt = laengeBisSchnittpunkt / firstLine.Length * lengthFromModel; // skalieren, da Qreglerlänge dann dazugehörige nicht mehr vom Anfang Regler rechnet
        }

        return retVal;
    }

    /// <summary>
    /// The normalized value is the crossing's position as a fraction of the searched edge's length,
    /// e.g. 0.25 for a quarter of the way along.
    /// </summary>
    internal struct CrossingInfo
    {
        internal CrossingInfo(KanteProfilDO kreuzendeKante, double normierteLaengeBisSchnittpunkt)
        {
            KreuzendeKante = kreuzendeKante;
            NormierteLaengeBisSchnittpunkt = normierteLaengeBisSchnittpunkt;
        }

        public KanteProfilDO KreuzendeKante { get; }

        public double NormierteLaengeBisSchnittpunkt { get; }
    }
}
