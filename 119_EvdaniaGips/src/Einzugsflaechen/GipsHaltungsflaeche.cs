/*
 * Computes area shares of a Haltungsfläche polygon with Clipper for one RohrDO. Each Verschneide
 * method first filters the input polygons with IsRelevant. Each then builds its result by
 * repeatedly intersecting or subtracting them against a running polygon list. Results are
 * Bef/Unbef pairs or per-key sums, divided by 1E10, and the SW case counts everything as Unbef.
 * _initialArea is overwritten by each Verschneide method except VerschneideFuerSWHaltung, so it
 * only reflects the latest call.
 */
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips.Einzugsflaechen;

#nullable enable

/// <summary>
/// Fasst die schritweise Erzeugung einer GIPS-Haltungsflaeche zusammen.
/// 
/// Zusätzlich wird zur Laufzeit der Befestigungsgrad für die Flächen zugeordnet.
/// </summary>
internal class GipsHaltungsflaeche(Polygon2 haltungsflaeche, RohrDO haltung)
{
    private readonly Clipper _clipper = new();
    private readonly Polygon2 _haltungsflaeche = haltungsflaeche;
    private double _initialArea;

    public RohrDO Haltung { get; } = haltung;

    public bool IsZugeordnet => Haltung != null;

    /// <summary>
    /// Bestimmt die Größe der initialen Haltungsfläche.
    /// </summary>
    public FlaechenGroesseBefUnbef VerschneideFuerSWHaltung()
    {
        // Uses the absolute area, so orientation does not matter; all of it is returned as Unbef.
        var areaInM2 = Math.Abs(Clipper.Area(_haltungsflaeche)) / 1E10;

        return new FlaechenGroesseBefUnbef(0, areaInM2);
    }

    /// <summary>
    /// Wandelt eine Liste von Polygon2-Objekten in eine Liste von Listen von IntPoint-Objekten um.
    /// </summary>
    private List<List<IntPoint>> ToOldPolygonCollection(List<Polygon2> polygons)
    {
        var list = polygons
            .Select(ent => ent.ToList())
            .ToList();
        return list;
    }

    /// <summary>
    /// This overload and the two tuple overloads below keep only the entries whose polygon, Item1
    /// for tuples, passes IsRelevant against the Haltungsfläche.
    /// </summary>
    private List<Polygon2> GetRelevante(Polygon2 haltungsflaeche, List<Polygon2> geometrieFlaechen)
    {
        var flaechenRelevant = new List<Polygon2>();
        foreach (var geometrieFlaeche in geometrieFlaechen)
        {
            if (haltungsflaeche.IsRelevant(geometrieFlaeche))
            {
                flaechenRelevant.Add(geometrieFlaeche);
            }
        }

        return flaechenRelevant;
    }

    private List<Tuple<Polygon2, double, string>> GetRelevante(Polygon2 haltungsflaeche, List<Tuple<Polygon2, double, string>> geometrieFlaechen)
    {
        var flaechenRelevant = new List<Tuple<Polygon2, double, string>>();

        foreach (var geometrieFlaeche in geometrieFlaechen)
        {
            if (haltungsflaeche.IsRelevant(geometrieFlaeche.Item1))
            {
                flaechenRelevant.Add(geometrieFlaeche);
            }
        }

        return flaechenRelevant;
    }

    private List<Tuple<Polygon2, double>> GetRelevante(Polygon2 haltungsflaeche, List<Tuple<Polygon2, double>> geometrieFlaechen)
    {
        var flaechenRelevant = new List<Tuple<Polygon2, double>>();
        foreach (var geometrieFlaeche in geometrieFlaechen)
        {
            if (haltungsflaeche.IsRelevant(geometrieFlaeche.Item1))
            {
                flaechenRelevant.Add(geometrieFlaeche);
            }
        }

        return flaechenRelevant;
    }

    /// <summary>
    /// Führt die Clipper-Clipping-Prozedur für alle zugeordneten Einzelflächen durch.
    /// </summary>
    public FlaechenGroesseBefUnbef VerschneideMitEinzelflaechen(List<Polygon2> geometrieFlaechenZugeordnet, List<Polygon2> geometrieFlaechenUnzugeordnet)
    {
        // Forces positive orientation in place, so later signed areas and differences start from a
        // positive polygon.
        if (Clipper.Area(_haltungsflaeche) < 0)
            _haltungsflaeche.Reverse();
        var outPolys = new List<List<IntPoint>> { _haltungsflaeche };
        var inPolys = new List<List<IntPoint>>();

        var flaechenZugeordnetRelevant = GetRelevante(_haltungsflaeche, geometrieFlaechenZugeordnet);
        var flaechenUnzugeordnetRelevant = GetRelevante(_haltungsflaeche, geometrieFlaechenUnzugeordnet);

        // First subtracts every relevant assigned polygon; after the first pass outPolys and
        // inPolys are the same list, so subjects are added before the clear.
        foreach (var poly in flaechenZugeordnetRelevant)
        {
            if (Clipper.Area(poly) < 0)
                poly.Reverse();
            _clipper.AddPolygons(outPolys, PolyType.ptSubject);
            _clipper.AddPolygons(new List<List<IntPoint>> { poly.ToList() }, PolyType.ptClip);

            inPolys.Clear();
            _clipper.Execute(ClipType.ctDifference, inPolys);

            outPolys = inPolys;
            _clipper.Clear();
        }

        // The signed area left after removing assigned areas becomes the base for the rest of the
        // method.
        _initialArea = outPolys.Sum(Clipper.Area);

        // If nothing, or less than 1 in raw Clipper units, is left, the result is (0, 0).
        if (!outPolys.Any() || Math.Abs(_initialArea) < 1)
        {
            return FlaechenGroesseBefUnbef.Empty;
        }

        var complete = false;
        // Then subtracts the relevant unassigned polygons from what is left.
        foreach (var poly in flaechenUnzugeordnetRelevant)
        {
            if (Clipper.Area(poly) < 0) poly.Reverse();
            _clipper.AddPolygons(outPolys, PolyType.ptSubject);
            _clipper.AddPolygons(new List<List<IntPoint>> { poly }, PolyType.ptClip);

            inPolys.Clear();
            _clipper.Execute(ClipType.ctDifference, inPolys);

            outPolys = inPolys;
            var currentArea = outPolys.Sum(Clipper.Area);
            // Once the remainder drops below 1 raw unit, complete stays true even if later passes
            // run.
            if (!outPolys.Any() || Math.Abs(currentArea) < 1)
            {
                complete = true;
            }

            _clipper.Clear();
        }

        // A fully covered remainder is returned entirely as Bef.
        if (complete)
        {
            return new FlaechenGroesseBefUnbef(_initialArea / 1E10, 0);
        }

        // Default-Behandlung. Zugeordneten Flächen werden zum Einzugsgebiet zugeschlagen.
        var areaFuerHaltungZugeordnetInM2 = _initialArea;
        // inPolys is empty only if neither loop ran, in which case the remainder equals
        // _initialArea.
        if (inPolys.Any())
        {
            areaFuerHaltungZugeordnetInM2 = inPolys.Sum(Clipper.Area);
        }

        // Bef is the part removed by unassigned polygons and Unbef the rest; e.g. _initialArea
        // 5E10 with 3E10 remaining gives (2, 3).
        return new FlaechenGroesseBefUnbef((_initialArea - areaFuerHaltungZugeordnetInM2) / 1E10, areaFuerHaltungZugeordnetInM2 / 1E10);
    }

    /// <summary>
    /// Führt die Clipper-Clipping-Prozedur für alle zugeordneten Befestigungsflächen durch.
    /// </summary>
    public FlaechenGroesseBefUnbef VerschneideMitBefFlaechen(List<Tuple<Polygon2, double>> geometrieBefFlaechen)
    {
        var haltungsflaeche = _haltungsflaeche;
        _initialArea = Math.Abs(Clipper.Area(haltungsflaeche));

        // A local Clipper, not the field, does the work here; polygons are not reoriented in this
        // method.
        Clipper _clipper = new Clipper();
        double areaBefestigtInM2 = 0;
        var outPolys = new List<List<IntPoint>>() { _haltungsflaeche };
        foreach (var seBefestigungIterator in GetRelevante(_haltungsflaeche, geometrieBefFlaechen))
        {
            var rawBefPolygons = seBefestigungIterator.Item1;
            var rawBefestigungsgrad = seBefestigungIterator.Item2;

            _clipper.AddPolygons(outPolys, PolyType.ptSubject);
            _clipper.AddPolygon(rawBefPolygons, PolyType.ptClip);

            List<List<IntPoint>> seBefolys = new List<List<IntPoint>>();
            _clipper.Execute(ClipType.ctIntersection, seBefolys);
            var seBefestigtArea = seBefolys.Sum(rpoly => Clipper.Area(rpoly));

            // Each polygon's overlap with the still uncovered area is weighted by its grad, e.g.
            // an overlap of 4E10 at 0.5 adds 2E10.
            areaBefestigtInM2 += seBefestigtArea * rawBefestigungsgrad;
            _clipper.Clear();
            _clipper.AddPolygons(outPolys, PolyType.ptSubject);
            _clipper.AddPolygon(rawBefPolygons, PolyType.ptClip);
            // Removes the polygon from the running area so that overlapping polygons are not
            // counted twice.
            _clipper.Execute(ClipType.ctDifference, outPolys);
            _clipper.Clear();
        }

        // Unbef is everything not counted as Bef, including the unweighted share of partly paved
        // overlaps; e.g. 10E10 initial and 2E10 Bef gives (2, 8).
        return new FlaechenGroesseBefUnbef(areaBefestigtInM2 / 1E10, (_initialArea - areaBefestigtInM2) / 1E10);
    }
    /// <summary>
    /// Führt die Clipper-Clipping-Prozedur für alle zugeordneten Zuflussflächen durch.
    /// </summary>
    public Dictionary<string, double> VerschneideMitZufluessen(List<Tuple<Polygon2, double, string>> geometrieZuflussFlaechen)
    {
        var haltungsflaeche = _haltungsflaeche;
        _initialArea = Math.Abs(Clipper.Area(haltungsflaeche));

        Clipper clipper = new Clipper();
        Dictionary<string, double> zufluesse = new Dictionary<string, double>();
        var outPolys = new List<List<IntPoint>>() { _haltungsflaeche };
        // outPolys is never reduced here, so each relevant polygon is intersected with the whole
        // Haltungsfläche and overlapping inflows are each counted.
        foreach (var zuflussFlaeche in GetRelevante(_haltungsflaeche, geometrieZuflussFlaechen))
        {
            clipper.Clear();
            var input = zuflussFlaeche.Item1;
            var rawBefestigungsgrad = zuflussFlaeche.Item2;

            clipper.AddPolygons(outPolys, PolyType.ptSubject);
            clipper.AddPolygon(input, PolyType.ptClip);

            var outPut = new List<List<IntPoint>>();


            clipper.Execute(ClipType.ctIntersection, outPut);

            // Overlap area divided by 1E10 and then by 10000, times the factor, rounded to four
            // places; e.g. 3E14 raw at 0.5 gives 1.5.
            rawBefestigungsgrad =
                Math.Round(outPut.Sum(rpoly => Clipper.Area(rpoly)) / 1E10 / 10000 * rawBefestigungsgrad, 4); // aus m^2 ! in ha;

            // Zero results add no key; equal Item3 keys are summed.
            if (!rawBefestigungsgrad.Equals(0))
            {
                if (zufluesse.ContainsKey(zuflussFlaeche.Item3))
                {
                    zufluesse[zuflussFlaeche.Item3] += rawBefestigungsgrad;
                }
                else
                {
                    zufluesse.Add(zuflussFlaeche.Item3, rawBefestigungsgrad);
                }
            }
        }

        return zufluesse;
    }

    public FlaechenGroesseBefUnbef BerechneBefUnbefFuerBefestigungsgrad(double befestigungsgrad)
    {
        var areaInM2 = Math.Abs(Clipper.Area(_haltungsflaeche));

        return FlaechenGroesse2BefUnbef(areaInM2, befestigungsgrad);
    }

    private FlaechenGroesseBefUnbef FlaechenGroesse2BefUnbef(double area, double befestigungsgrad)
    {
        // Splits the area by the grad; e.g. 1E11 raw at 0.3 gives (3, 7).
        return new FlaechenGroesseBefUnbef(area / 1E10 * befestigungsgrad, area / 1E10 * (1 - befestigungsgrad));
    }
}
