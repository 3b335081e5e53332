/*
 * Splits a parcel ring into the part covered by a set of polygons and the part left over, using
 * Clipper differences. VerschneideMitEinzelflaechen orients the ring, filters the candidates with
 * GetRelevante, and subtracts them one after another. It returns the covered part as Bef and the
 * rest as Unbef, both divided by 1e+10.
 */
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Teigha.Geometry;

#pragma warning disable 108,114,618

namespace Evdania.Gips.Einzugsflaechen
{
    class GipsFlurstueck
    {
        /// <summary>
        /// Shared across calls. It is cleared after every Execute, so each call finds it empty.
        /// </summary>
        private readonly Clipper _clipper;
        private readonly Polygon2 _flurstueck;
        private double _initialArea;

        public FlurstueckDO Flurstueck { get; }

        /// <summary>
        /// Erstellt ein GipsFlurstueck-Objekt, das für die Verschneidung mit den befestigten Flächen verwendet werden kann.
        /// </summary>
        /// <param name="flurstueckflaeche">Fläche des Flurstücks</param>
        /// <param name="flurstueck">jeweiliges Flurstück</param>
        public GipsFlurstueck(Polygon2 flurstueckflaeche, FlurstueckDO flurstueck)
        {
            _flurstueck = flurstueckflaeche;
            _clipper = new Clipper();

            Flurstueck = flurstueck;
        }

        private List<List<IntPoint>> ToOldPolygonCollection(List<Polygon2> polygons)
        {
            return polygons.Select(ent => ent.ToList()).ToList();
        }

        /// <summary>
        /// Keeps, in input order, only the polygons that the ring's IsRelevant accepts. The ring
        /// passed in is the parcel.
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

        public FlaechenGroesseBefUnbef VerschneideMitEinzelflaechen(List<Polygon2> geometrieFlaechen)
        {
            // Sicherstellen, dass nur gegen positiv orientierte (umlaufend gegen den Uhrzeigersinn) gearbeitet wird.
            if (Clipper.Area(_flurstueck) < 0)
            {
                _flurstueck.Reverse(); // Berechnung der Fläche ist nun positiv
            }

            List<List<IntPoint>> subjectPolys = new List<List<IntPoint>>() { _flurstueck };
            List<List<IntPoint>> clipPolys = new List<List<IntPoint>>();

            // Measured after the orientation check, so it is not negative.
            double initialArea = subjectPolys.Sum(Clipper.Area);

            var relevant = GetRelevante(_flurstueck, geometrieFlaechen);

            // Each difference feeds the next one, so area shared by overlapping polygons is
            // removed only once.
            foreach (Polygon2 geomFlaeche in relevant)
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

            // If nothing was relevant, subjectPolys is still the parcel ring, resultingArea equals
            // initialArea, and Bef is 0. If the polygons cover the parcel completely, the list is
            // empty and the sum is 0.
            double resultingArea = subjectPolys.Sum(Clipper.Area);

            // Example: a parcel of 8e10 with a remainder of 3e10 gives (5, 3).
            FlaechenGroesseBefUnbef result = new FlaechenGroesseBefUnbef((initialArea - resultingArea) / 1e+10, resultingArea / 1e+10);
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
    }
}
