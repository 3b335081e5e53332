/*
 * Splits an area assigned to a Haltung into two shares, returned as a FlaechenGroesseBefUnbef
 * pair, using Clipper difference and intersection on Polygon2 rings. GipsHaltungsflaeche holds one
 * such ring and offers alternative calculations: everything unpaved, subtraction of assigned and
 * unassigned polygons, weighting by per-polygon factors, a fixed ratio, and per-key inflow sums.
 * The polygon-based calculations first pass their input through GetRelevante, which keeps only
 * polygons the ring's IsRelevant accepts. Areas come from Clipper.Area and are divided by 1e+10
 * before they are returned, and in VerschneideMitZufluessen also by 10000.
 */
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using NetTopologySuite.Noding;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Teigha.Geometry;
using TopologySuite.Algorithm.ConstrainedDelauneyTriangulator;

#pragma warning disable 108,114,618

namespace Evdania.Gips.Einzugsflaechen
{
    /// <summary>
    /// Pair of areas in which Item1 is exposed as Bef and Item2 as Unbef. Every split result in
    /// this file uses this shape.
    /// </summary>
    internal class FlaechenGroesseBefUnbef : Tuple<double, double>
    {
        public FlaechenGroesseBefUnbef(double bef, double unbef) : base(bef, unbef)
        {
        }

        /// <summary>
        /// Builds a new zero pair on each access. It is returned when nothing is left to split.
        /// </summary>
        public static FlaechenGroesseBefUnbef Empty
        {
            get
            {
                return new FlaechenGroesseBefUnbef(0d, 0d);
            }
        }

        public double Bef
        {
            get
            {
                return Item1;
            }
        }

        public double Unbef
        {
            get
            {
                return Item2;
            }
        }
    }

    /// <summary>
    /// Wraps one ring together with its Haltung. Each public method is a separate way of splitting
    /// that ring's area, and the caller picks one per case.
    /// </summary>
    internal class GipsHaltungsflaeche
    {
        /// <summary>
        /// Used only by VerschneideMitEinzelflaechen. It is cleared after every Execute, so each
        /// step sees exactly one subject set and one clip polygon. The other methods create a local
        /// Clipper instead.
        /// </summary>
        private readonly Clipper _clipper;
        private readonly Polygon2 _haltungsflaeche;
        /// <summary>
        /// Set at the start of the calculations that use it, so no call depends on a value left
        /// over from an earlier call.
        /// </summary>
        private double _initialArea;

        public RohrDO Haltung { get; }

        /// <summary>
        /// True whenever the constructor received a non-null Haltung.
        /// </summary>
        public bool IsZugeordnet => Haltung != null;

        /// <summary>
        /// Erstellt ein GipsHaltungsflaeche-Objekt, das für die Einzugsgebietsberechnungen verwendet werden kann.
        /// </summary>
        /// <param name="haltungsflaeche">Fläche der Verschneidung des Einzugsgebiets mit der geometrischen Darstellung der Haltung</param>
        /// <param name="haltung">jeweilige Haltung</param>
        public GipsHaltungsflaeche(Polygon2 haltungsflaeche, RohrDO haltung)
        {
            _haltungsflaeche = haltungsflaeche;
            _clipper = new Clipper();

            Haltung = haltung;
        }

        /// <summary>
        /// Takes the absolute Clipper area, so ring orientation has no effect. For example, an area
        /// of -3e10 gives (0, 3).
        /// </summary>
        public FlaechenGroesseBefUnbef VerschneideFuerSWHaltung()
        {
            return new FlaechenGroesseBefUnbef(0, Math.Abs(Clipper.Area(_haltungsflaeche)) / 1e+10);  //Der Wert wird immer als unbefestigte Fläche angenommen, wenn die Haltung an einer SW hängt
        }

        private List<List<IntPoint>> ToOldPolygonCollection(List<Polygon2> polygons)
        {
            return polygons.Select(ent => ent.ToList()).ToList();
        }

        /// <summary>
        /// Keeps, in input order, the polygons for which haltungsflaeche.IsRelevant is true. The
        /// two overloads below apply the same test to Item1 and pass the tuple on unchanged.
        /// </summary>
        private List<Polygon2> GetRelevante(Polygon2 haltungsflaeche, List<Polygon2> geometrieFlaechen)
        {
            List<Polygon2> flaechen = new List<Polygon2>();

            foreach (Polygon2 flaeche in geometrieFlaechen)
            {
                // Nur für die Verschneidung relevante Flächen hinzufügen (APS-841)
                if (haltungsflaeche.IsRelevant(flaeche))
                {
                    flaechen.Add(flaeche);
                }
            }

            return flaechen;
        }

        private List<Tuple<Polygon2, double, string>> GetRelevante(Polygon2 haltungsflaeche, List<Tuple<Polygon2, double, string>> geometrieFlaechen)
        {
            List<Tuple<Polygon2, double, string>> flaechen = new List<Tuple<Polygon2, double, string>>();

            foreach (var item in geometrieFlaechen)
            {
                // Nur für die Verschneidung relevante Flächen hinzufügen (APS-841)
                if (haltungsflaeche.IsRelevant(item.Item1))
                {
                    flaechen.Add(item);
                }
            }

            return flaechen;
        }
        
        private List<Tuple<Polygon2, double>> GetRelevante(Polygon2 haltungsflaeche, List<Tuple<Polygon2, double>> geometrieFlaechen)
        {
            List<Tuple<Polygon2, double>> flaechen = new List<Tuple<Polygon2, double>>();

            foreach (var item in geometrieFlaechen)
            {
                // Nur für die Verschneidung relevante Flächen hinzufügen (APS-841)
                if (haltungsflaeche.IsRelevant(item.Item1))
                {
                    flaechen.Add(item);
                }
            }

            return flaechen;
        }

        /// <summary>
        /// Works in two stages. First every relevant assigned polygon is cut away from the ring,
        /// and what remains becomes the starting area. Then the relevant unassigned polygons are
        /// cut away one after another, and the starting area is split according to how much
        /// survives that second stage.
        /// </summary>
        public FlaechenGroesseBefUnbef VerschneideMitEinzelflaechen(List<Polygon2> geometrieFlaechenZugeordnet, List<Polygon2> geometrieFlaechenUnzugeordnet)
        {
            // Sicherstellen, dass nur gegen positiv orientierte (umlaufend gegen den Uhrzeigersinn) gearbeitet wird.
            if (Clipper.Area(_haltungsflaeche) < 0)
            {
                _haltungsflaeche.Reverse(); // Berechnung der Fläche ist nun positiv
            }

            List<List<IntPoint>> subjectPolys = new List<List<IntPoint>>() { _haltungsflaeche };
            List<List<IntPoint>> clipPolys = new List<List<IntPoint>>();

            var relZugeordnet = GetRelevante(_haltungsflaeche, geometrieFlaechenZugeordnet);
            var relUnzugeordnet = GetRelevante(_haltungsflaeche, geometrieFlaechenUnzugeordnet);

            foreach (Polygon2 geomFlaeche in relZugeordnet)
            {
                if (Clipper.Area(geomFlaeche) < 0)
                {
                    geomFlaeche.Reverse();
                }

                _clipper.AddPolygons(subjectPolys, PolyType.ptSubject);
                _clipper.AddPolygons(new List<List<IntPoint>>() { geomFlaeche.ToList() }, PolyType.ptClip);

                clipPolys.Clear();
                _ = _clipper.Execute(ClipType.ctDifference, clipPolys);

                subjectPolys = clipPolys;
                _clipper.Clear();
            }

            // At this point subjectPolys holds the ring minus all assigned polygons, or the
            // untouched ring if none of them was relevant.
            _initialArea = subjectPolys.Sum(Clipper.Area);

            // A remainder below 1 in raw Clipper units (before scaling) counts as nothing left, so
            // both shares are zero.
            if (!subjectPolys.Any() || Math.Abs(_initialArea) < 1)
            {
                return FlaechenGroesseBefUnbef.Empty;
            }

            // Gibt es eine Zuordnung für die Haltung, die komplett nur der relaxierten Befestigung zugeordnet ist,
            // so wird die gesamte Fläche als relaxiert berechnet
            bool haltungVollstaendigRelaxiert = false;
            // Once any step leaves less than 1, the flag stays true, even though the remaining
            // polygons are still subtracted.
            foreach (Polygon2 geomFlaeche in relUnzugeordnet)
            {
                if (Clipper.Area(geomFlaeche) < 0)
                {
                    geomFlaeche.Reverse();
                }

                _clipper.AddPolygons(subjectPolys, PolyType.ptSubject);
                _clipper.AddPolygons(new List<List<IntPoint>>() { geomFlaeche.ToList() }, PolyType.ptClip);

                clipPolys.Clear();
                _ = _clipper.Execute(ClipType.ctDifference, clipPolys);

                subjectPolys = clipPolys;

                double restArea = subjectPolys.Sum(Clipper.Area);
                if (!subjectPolys.Any() || Math.Abs(restArea) < 1)
                {
                    haltungVollstaendigRelaxiert = true;
                }

                _clipper.Clear();
            }

            if (haltungVollstaendigRelaxiert)
            { // ganze Flaeche komplett relaxiert zugeordnet
                // The whole starting area goes into the first item and the second is zero. For
                // example, _initialArea 4e10 gives (4, 0).
                return new FlaechenGroesseBefUnbef(_initialArea / 1e+10, 0.0);
            }

            // relaxierten Teil und befestigten Teil am besten wieder als je eine Polygonfläche verschneiden
            // ich gehe davon aus, dass die Polygone im Allgemeinen groß sind und nicht oder kaum Inseln haben

            double resultingRelaxedArea = _initialArea;
            // When no unassigned polygon was subtracted, clipPolys is either empty or still holds
            // the first stage's result. In both cases the relaxed share equals _initialArea and
            // the first item becomes 0.
            if (clipPolys.Any())
            {
                resultingRelaxedArea = clipPolys.Sum(Clipper.Area);
            }

            // Example: _initialArea 5e10 and a remainder of 2e10 after the second stage give (3,
            // 2).
            FlaechenGroesseBefUnbef result = new FlaechenGroesseBefUnbef((_initialArea - resultingRelaxedArea) / 1e+10, resultingRelaxedArea / 1e+10);
            return result;
        }

        private void to_wkt(Polygon2 p)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("POLYGON ((");
            for (int i = 0; i < p.Count; i++)
            {
                var pp = p[i];
                var x = pp.X / 1e10;
                var y = pp.Y / 1e10;
                if (i == p.Count - 1)
                {
                    stringBuilder.Append(x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture) + "))");
                }
                else
                {
                    stringBuilder.Append(x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture) + ", ");
                }
            }

            File.WriteAllText($"C:\\users\\{Environment.UserName}\\desktop\\geoms\\{Guid.NewGuid()}.wkt", stringBuilder.ToString());
        }

        /// <summary>
        /// Distributes the ring over weighted polygons. Each relevant polygon contributes its
        /// overlap with the not-yet-counted part of the ring, multiplied by its factor (Item2).
        /// </summary>
        public FlaechenGroesseBefUnbef VerschneideMitBefFlaechen(List<Tuple<Polygon2, double>> geometrieBefFlaechen)
        {
            Polygon2 testFlaeche = _haltungsflaeche;
            _initialArea = Math.Abs(Clipper.Area(testFlaeche));
            Clipper clipper = new Clipper();

            double actualResultBef = 0;
            List<List<IntPoint>> subjectPolys = new List<List<IntPoint>>() { _haltungsflaeche };

            foreach (var item in GetRelevante(_haltungsflaeche, geometrieBefFlaechen))
            {
                Polygon2 geomFlaeche = item.Item1;
                double flaecheBef = item.Item2;

                clipper.AddPolygons(subjectPolys, PolyType.ptSubject);
                clipper.AddPolygon(geomFlaeche, PolyType.ptClip);

                List<List<IntPoint>> result = new List<List<IntPoint>>();
                clipper.Execute(ClipType.ctIntersection, result);
                actualResultBef += result.Sum(rpoly => Clipper.Area(rpoly) * flaecheBef);
                clipper.Clear();

                clipper.AddPolygons(subjectPolys, PolyType.ptSubject);
                clipper.AddPolygon(geomFlaeche, PolyType.ptClip);
                // Cutting the polygon out of the subject means later polygons see only area not
                // yet counted. Where two polygons overlap, the one earlier in the list decides.
                clipper.Execute(ClipType.ctDifference, subjectPolys);

                clipper.Clear();
            }

            // The second item is the absolute starting area minus the weighted sum, so the
            // unweighted rest of a covered part also lands there. Example: ring 10e10, one polygon
            // covering 4e10 with factor 0.5 gives 2e10 weighted and the result (2, 8).
            return new FlaechenGroesseBefUnbef(actualResultBef / 1e+10, (_initialArea - actualResultBef) / 1e+10);
        }

        /// <summary>
        /// The subject is never reduced here, so each relevant polygon is intersected with the
        /// whole ring, and overlapping polygons each count toward their own key (Item3). Values for
        /// the same key are summed.
        /// </summary>
        public Dictionary<string, double> VerschneideMitZufluessen(List<Tuple<Polygon2, double, string>> geometrieZuflussFlaechen)
        {
            Polygon2 testFlaeche = _haltungsflaeche;
            _initialArea = Math.Abs(Clipper.Area(testFlaeche));
            Clipper clipper = new Clipper();

            Dictionary<string, double> res = new Dictionary<string, double>();

            List<List<IntPoint>> subjectPolys = new List<List<IntPoint>>() { _haltungsflaeche };

            foreach (var item in GetRelevante(_haltungsflaeche, geometrieZuflussFlaechen))
            {
                clipper.Clear();
                Polygon2 geomFlaeche = item.Item1;
                double flaecheInZufluss = item.Item2; //in ha die geo-flaeche.

                clipper.AddPolygons(subjectPolys, PolyType.ptSubject);
                clipper.AddPolygon(geomFlaeche, PolyType.ptClip);

                List<List<IntPoint>> result = new List<List<IntPoint>>();
                clipper.Execute(ClipType.ctIntersection, result);

                // Example: an intersection of 2e14 becomes 20000 after /1e+10, then 2 after
                // /10000, and 1.0 after multiplying by a factor of 0.5. Rounding to four places
                // happens per polygon, before summing.
                flaecheInZufluss = Math.Round(result.Sum(rpoly => Clipper.Area(rpoly)) / 1e+10 / 10000 * flaecheInZufluss, 4);

                // A contribution that rounds to 0 adds no key, so an empty dictionary means no
                // polygon contributed.
                if (!flaecheInZufluss.Equals(0))
                {
                    if (res.ContainsKey(item.Item3))
                    {
                        res[item.Item3] += flaecheInZufluss;
                    }
                    else
                    {
                        res.Add(item.Item3, flaecheInZufluss);
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Takes the absolute area, so orientation has no effect. The factor is used as given, and
        /// both shares always add up to the scaled area. Example: factor 0.3 on 2e10 gives (0.6,
        /// 1.4).
        /// </summary>
        public FlaechenGroesseBefUnbef BerechneBefUnbefFuerBefestigungsgrad(double befestigungsgrad)
        {
            double initialArea = Math.Abs(Clipper.Area(_haltungsflaeche));
            return FlaechenGroesse2BefUnbef(initialArea, befestigungsgrad);
        }

        private FlaechenGroesseBefUnbef FlaechenGroesse2BefUnbef(double area, double befestigungsgrad)
        {
            return new FlaechenGroesseBefUnbef(area / 1e+10 * befestigungsgrad, area / 1e+10 * (1.0 - befestigungsgrad));
        }
    }
}
