using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Acad;

namespace Evdania.Gips
{
    /// <summary>
    /// Repräsentiert eine Haltungsfläche
    /// </summary>
    internal class GipsHaltungsflaeche
    {
        /// <summary>
        /// Clipper-Instanz
        /// </summary>
        private readonly Clipper _clipper;

        /// <summary>
        /// Fläche der Haltung
        /// </summary>
        private readonly List<IntPoint> _haltungsflaeche;

        /// <summary>
        /// Flächensumme ohne Berücksichtigung der Zuflüsse
        /// </summary>
        private double _initialArea;

        /// <summary>
        /// Haltung
        /// </summary>
        public RohrDO Haltung { get; private set; }

        /// <summary>
        /// Ruft ab, ob das Objekt gültig ist.
        /// </summary>
        public bool IsValid
        {
            // Only the pipe decides validity. The polygon may still be empty, and then every area
            // result is 0.
            get { return (Haltung != null); }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public GipsHaltungsflaeche(List<IntPoint> haltungsflaeche, RohrDO haltung)
        {
            // The list is kept by reference, not copied. Changes the caller makes later show up in
            // every calculation.
            _haltungsflaeche = haltungsflaeche;
            // This instance is used only by VerschneideMitEinzelflaechen. The other methods each
            // create their own Clipper.
            _clipper = new Clipper();
            Haltung = haltung;
        }

        /// <summary>
        /// Verschneidet die Fläche mit der Fläche des SW-Haltungsflächen-Polyline
        /// </summary>
        /// <returns>Tupel Zusammensetzung: (0; Flächengröße ha)</returns>
        public Tuple<double, double> VerschneideFuerSWHaltung()
        {
            // The first tuple item is always 0. The whole polygon counts as the second item, and
            // Abs makes the result independent of winding direction. Dividing by 1E10 turns
            // squared integer coordinates into the ha value the summary promises.
            return new Tuple<double, double>(0, Math.Abs(Clipper.Area(_haltungsflaeche)) / 1E10);
        }

        /// <summary>
        /// Verschneidet die Fläche mit den Polygonen aller übergebenen Flächen
        /// </summary>
        /// <param name="geometrieFlaechenZugeordnet">Liste aller zugeordneten Flächen</param>
        /// <param name="geometrieFlaechenUnzugeordnet">Liste aller unzugeordneten Flächen</param>
        /// <returns>Tupel Zusammensetzung: (Zugeordnete Fläche ha; Unzugeordnete Fläche ha)</returns>
        public Tuple<double, double> VerschneideMitEinzelflaechen(List<List<IntPoint>> geometrieFlaechenZugeordnet, List<List<IntPoint>> geometrieFlaechenUnzugeordnet)
        {
            List<IntPoint> haltung = _haltungsflaeche;

            // Clipper's Area is signed by orientation. Neither sum in this method uses Abs, so
            // results rely on the inputs being wound consistently.
            _clipper.AddPolygon(haltung, PolyType.ptSubject);
            _clipper.AddPolygons(geometrieFlaechenZugeordnet, PolyType.ptClip);

            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            _clipper.Execute(ClipType.ctIntersection, solution);

            // This is the part of the pipe area covered by any assigned surface. Overlapping clip
            // polygons are merged by the intersection, so they count once.
            _initialArea = solution.Sum(p => Clipper.Area(p));
            // Clear before the second run, otherwise the first subject and clip polygons would
            // take part in it too.
            _clipper.Clear();

            // The intersection result becomes the new subject, so the unassigned share is always
            // measured inside the assigned share, never outside it.
            _clipper.AddPolygons(solution, PolyType.ptSubject);
            _clipper.AddPolygons(geometrieFlaechenUnzugeordnet, PolyType.ptClip);
            List<List<IntPoint>> unzugeordnetIntersectSolution = new List<List<IntPoint>>();
            _clipper.Execute(ClipType.ctIntersection, unzugeordnetIntersectSolution);
            _clipper.Clear();

            double unzugeordnetArea = unzugeordnetIntersectSolution.Sum(p => Clipper.Area(p));
            // Example: 3 ha covered and 1 ha of that also unassigned gives (2; 1).
            double zugeordnetArea = _initialArea - unzugeordnetArea;

            return new Tuple<double, double>(zugeordnetArea / 1E10, unzugeordnetArea / 1E10);
        }

        /// <summary>
        /// Verschneidet die Fläche mit den Polygonen der undurchlässigen Flächen
        /// </summary>
        /// <param name="geometrieBefFlaechen">Liste aller befestigten Flächen in Form von (Geometrie; Befestigungsgrad(%) als Dezimalzahl)</param>
        /// <returns>Tupel Zusammensetzung: (Befestiget Fläche ha; Unbefestigt Fläche ha)</returns>
        public Tuple<double, double> VerschneideMitBefFlaechen(List<Tuple<List<IntPoint>, double>> geometrieBefFlaechen)
        {
            List<IntPoint> haltung = _haltungsflaeche;
            _initialArea = Math.Abs(Clipper.Area(haltung));
            Clipper clipper = new Clipper();

            double befestigtAnzWE = 0;
            // Each pass removes the surface just handled from the subject. A region covered by
            // several paved surfaces is therefore weighted only once, by the first surface in the
            // list.
            List<List<IntPoint>> subject = new List<List<IntPoint>> { _haltungsflaeche };

            foreach (var befFlaeche in geometrieBefFlaechen)
            {
                var geometrieBefFlaeche = befFlaeche.Item1;
                var befestigungsgrad = befFlaeche.Item2;

                clipper.AddPolygons(subject, PolyType.ptSubject);
                clipper.AddPolygon(geometrieBefFlaeche, PolyType.ptClip);
                List<List<IntPoint>> intersectSolution = new List<List<IntPoint>>();
                clipper.Execute(ClipType.ctIntersection, intersectSolution);


                // Example: 0.4 ha inside the pipe area at grade 0.5 adds 0.2 ha paved.
                befestigtAnzWE += intersectSolution.Sum(rpoly => Clipper.Area(rpoly)) * befestigungsgrad;
                clipper.Clear();

                clipper.AddPolygons(subject, PolyType.ptSubject);
                clipper.AddPolygon(geometrieBefFlaeche, PolyType.ptClip);
                // The difference result overwrites the subject for the next pass.
                clipper.Execute(ClipType.ctDifference, subject);
                clipper.Clear();
            }
            // The unpaved value is the total minus the weighted paved area. It includes areas not
            // covered at all, so a 1 ha pipe area with the example above gives (0.2; 0.8).
            return new Tuple<double, double>(befestigtAnzWE / 1E10, (_initialArea - befestigtAnzWE) / 1E10);
        }

        /// <summary>
        /// Verschneidet die Fläche mit den Polygonen der Zuflüsse
        /// </summary>
        /// <param name="geometrieZuflussFlaechen">List aller Zuflussflächen in der Form (Geometrie; Befestigungsgrad; Bauwerk-Bezeichnung)</param>
        public Dictionary<string,double> VerschneideMitZufluessen(List<Tuple<List<IntPoint>, double, string>> geometrieZuflussFlaechen)
        {
            List<IntPoint> haltung = _haltungsflaeche;
            
            _initialArea = Math.Abs(Clipper.Area(haltung));
            Clipper clipper = new Clipper();
            Dictionary<string, double> ergebnisse = new Dictionary<string, double>();
            // Unlike the paved-surface pass, the subject is never reduced here. Overlapping inflow
            // areas are each counted in full.
            List<List<IntPoint>> subject = new List<List<IntPoint>> { _haltungsflaeche };

            foreach (Tuple<List<IntPoint>,double,string> zuflussFlaeche in geometrieZuflussFlaechen)
            {
                clipper.Clear();
                var geometrieZufluss = zuflussFlaeche.Item1;
                var befestigungsgrad = zuflussFlaeche.Item2;

                clipper.AddPolygons(subject, PolyType.ptSubject);
                clipper.AddPolygon(geometrieZufluss, PolyType.ptClip);
                List<List<IntPoint>> intersectSolution = new List<List<IntPoint>>();
                clipper.Execute(ClipType.ctIntersection, intersectSolution);

                // After the 1E10 division (the square of the clipping precision 100000) the value
                // is in m². Dividing by a further 10000 below turns it into ha; weighting and
                // rounding to 4 decimals then give the stored value.
                double flaecheZuflussNaehram = intersectSolution.Sum(rpoly => Clipper.Area(rpoly)) / 1E10;
                befestigungsgrad = Math.Round((flaecheZuflussNaehram / 10000) * befestigungsgrad, 4);

                // Inflows that round to exactly 0 produce no entry, so a structure can be missing
                // from the result instead of showing 0.
                if (!befestigungsgrad.Equals(0))
                {                    
                    // Several inflow areas with the same structure name are summed under one key.
                    if (ergebnisse.ContainsKey(zuflussFlaeche.Item3))
                    {
                        ergebnisse[zuflussFlaeche.Item3] += befestigungsgrad;
                    }
                    else
                    {
                        ergebnisse.Add(zuflussFlaeche.Item3, befestigungsgrad);
                    }
                }
            }
            return ergebnisse;
        }

        /// <summary>
        /// Gibt die befestigte undurchlässige bzw unbefestigte Verschneidungsfläche für den übergebenen Befestigungsgrad zurück
        /// </summary>
        /// <param name="befestigungsgrad">Befestigungsgrad</param>
        /// <returns>Fläche</returns>
        public Tuple<double, double> BerechneBefUnbefFuerBefestigungsgrad(double befestigungsgrad)
        {
            List<IntPoint> haltung = _haltungsflaeche;
            double flaecheHaltung = Math.Abs(Clipper.Area(haltung));

            // Example: 2 ha at grade 0.3 gives (0.6; 1.4). The grade is expected as a fraction
            // between 0 and 1.
            double anteilBefestigteFlaeche = flaecheHaltung / 1E10 * befestigungsgrad;
            double anteilUnbefestigteFlaeche = flaecheHaltung / 1E10 * (1 - befestigungsgrad);

            return new Tuple<double, double>(anteilBefestigteFlaeche, anteilUnbefestigteFlaeche);
        }

        /// <summary>
        /// Liest die Haltungszuordnung aus den XData des Objekts.
        /// </summary>
        /// <param name="objectId"></param>
        public static string GetHaltungsZuordnungXD(Autodesk.AutoCAD.DatabaseServices.ObjectId objectId)
        {
            GipsXData xdata = new GipsXData();
            return xdata.ReadHaltungsZuordnungXD(objectId);
        }

    }
}
