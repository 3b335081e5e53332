/*
 * Splits a Flurstueck polygon into a part covered by other area polygons and a remaining part.
 * VerschneideMitEinzelflaechen filters the given polygons with IsRelevant. It then subtracts them
 * one at a time from the Flurstueck with Clipper differences. The removed area is returned as Bef
 * and the remainder as Unbef.
 */
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips.Einzugsflaechen;

#nullable enable

/// <summary>
/// Fasst die schritweise Erzeugung einer GIPS-Flurstueck zusammen.
/// </summary>
internal class GipsFlurstueck(Polygon2 flurstueckflaeche, FlurstueckDO flurstueck)
{
    private readonly Clipper _clipper = new();
    private readonly Polygon2 _flurstueck = flurstueckflaeche;
    private double _initialArea;

    public FlurstueckDO Flurstueck { get; } = flurstueck;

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

    /// <summary>
    /// Führt die Clipper-Clipping-Prozedur für alle zugeordneten Einzelflächen durch.
    /// </summary>
    public FlaechenGroesseBefUnbef VerschneideMitEinzelflaechen(List<Polygon2> geometrieFlaechen)
    {
        // Normalises the orientation so the signed Clipper area is positive; Reverse changes the
        // caller's polygon in place.
        if (Clipper.Area(_flurstueck) < 0)
            _flurstueck.Reverse();
        var outPolys = new List<List<IntPoint>> { _flurstueck };
        var initialArea = outPolys.Sum(Clipper.Area);
        var inPolys = new List<List<IntPoint>>();

        var flaechenRelevant = GetRelevante(_flurstueck, geometrieFlaechen);

        foreach (var poly in flaechenRelevant)
        {
            // Also reverses the caller's polygons in place.
            if (Clipper.Area(poly) < 0)
                poly.Reverse();
            // After the first pass outPolys is the same list object as inPolys, so the subjects
            // must be added before inPolys is cleared.
            _clipper.AddPolygons(outPolys, PolyType.ptSubject);
            _clipper.AddPolygons(new List<List<IntPoint>> { poly.ToList() }, PolyType.ptClip);

            inPolys.Clear();
            _clipper.Execute(ClipType.ctDifference, inPolys);

            outPolys = inPolys;
            _clipper.Clear();
        }

        var currentArea = outPolys.Sum(Clipper.Area);

        // Both values are scaled by 1E10; e.g. an initial area of 5E10 with 2E10 remaining returns
        // (3, 2).
        return new FlaechenGroesseBefUnbef((initialArea - currentArea) / 1E10, currentArea / 1E10);
    }
}
