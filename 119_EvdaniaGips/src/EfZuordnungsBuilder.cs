using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Einzugsflaechen;
using Evdania.IO.Logger;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Klasse für die Zuordnungsberechnung von Einzugsflächen zu Haltungen
    /// </summary>
    class EfZuordnungsBuilder
    {
        #region Fields (18) 

        private GipsProject _project;
        private List<GipsEinzugsflaecheDO> _updated;
        private readonly double _assignWithinDistance;
        private readonly Autodesk.AutoCAD.ApplicationServices.Document _doc;
        private readonly string _forLayerName;
        private readonly bool _nurUnzugeordneteEF;
        private Dictionary<GipsEinzugsflaecheDO, Autodesk.AutoCAD.Geometry.Point2d> berSchwerpunkte;
        private Dictionary<RohrDO, Autodesk.AutoCAD.Geometry.Point2d> schwerpunkteHaltungen;

        /// <summary>
        /// Alle Einzugsflächen-Objekte, denen im aktuellen EZF-Berechnungslauf eine neue Zuordnung zugewiesen wurde
        /// </summary>
        /// <value>Liste der EZF-Objekt-DTOs</value>
        internal List<GipsEinzugsflaecheDO> Updated { get { return _updated; } }

        #endregion Fields 

        #region Nested Classes (1) 

        /// <summary>
        /// Eine Klasse zur Abbildung des Problems:
        /// Wie ist eine ungewisse Anzahl von Objektattributen einer gewissen Anzahl von Objektnamen zuzuordnen?
        /// z.B. 
        ///      [N1, ...., N12]
        ///  H1   X1  KEIN  ... KEIN
        ///  H2   KEIN  X4 KEIN ... X5
        /// usw
        ///  mit Xx: Entfernung [Haltung x, Einzugsfläche y]
        /// 
        /// Ziel: minimiere die Entfernung
        /// </summary>
        private class DistanceMatrix2d
        {
            #region Fields (1) 

            private readonly Dictionary<Tuple<RohrDO, GipsEinzugsflaecheDO>, double> _theDict = new Dictionary<Tuple<RohrDO, GipsEinzugsflaecheDO>, double>();

            #endregion Fields 

            #region Methods (4) 

            // Public Methods (4) 

            /// <summary>
            /// fügt einen Distanzwert zu einer Kombination Haltung + Einzugsfläche hinzu
            /// </summary>
            /// <param name="haltung">Haltung</param>
            /// <param name="ezf">EZF</param>
            /// <param name="value">Distanzwert Haltung-EZ</param>
            public void Add(RohrDO haltung, GipsEinzugsflaecheDO ezf, double value)
            {

                // Dictionary.Add throws if the same pipe–area pair is added twice, so each pair
                // may be entered only once.
                _theDict.Add(new Tuple<RohrDO, GipsEinzugsflaecheDO>(haltung, ezf), value);

            }

            /// <summary>
            /// Gibt die Entfernung für ein Haltung - Einzugsfläche Kombination zurück
            /// wenn der Zugriff ungültig ist wird eine Exception geworfen
            /// </summary>
            /// <param name="haltung">Haltung</param>
            /// <param name="ezf">EZF</param>
            /// <returns>Distanzwert Haltung - EFläche</returns>
            public double Query(RohrDO haltung, GipsEinzugsflaecheDO ezf)
            {

                // An indexer lookup throws KeyNotFoundException for a pair that was never added.
                return _theDict[new Tuple<RohrDO, GipsEinzugsflaecheDO>(haltung, ezf)];

            }

            /// <summary>
            /// Gibt die Haltung mit der geringsten Entfernung zu einer Einzugsfläche zurück
            /// </summary>
            /// <param name="ezf">Einzugsfläche, für die die zuzuordnende Haltung bestimmt werden soll</param>
            /// <param name="withinDistance">Maximale Entfernung vom Flächenmittelpunkt, innerhalb derer eine 
            /// Zuordnung durchgeführt werden soll</param>
            /// <returns>Haltungsobjekt</returns>
            public RohrDO QueryMinHid(GipsEinzugsflaecheDO ezf, double withinDistance)
            {

                // This returns null when no pipe for this area lies under the limit.
                var minDist = double.MaxValue;
                RohrDO haltungsZuordnung = null;
                // This is a full scan over all pairs, so each query costs time in proportion to
                // pipes times areas.
                foreach (var key in _theDict.Keys)
                {
                    if (key.Item2 == ezf)
                    {
                        var dist = Query(key.Item1, key.Item2);
                        // The limit is strict here (dist < withinDistance), whereas
                        // FindEFAssignmentPartner accepts distances equal to the limit. On equal
                        // distances, the first key met in dictionary order wins.
                        if (dist < minDist && dist < withinDistance)
                        {
                            haltungsZuordnung = key.Item1;
                            minDist = dist;
                        }
                    }
                }
                return haltungsZuordnung;

            }

            /// <summary>
            /// Gibt die Einzugsfläche mit der geringsten Entfernung zu einer Haltung zurück
            /// </summary>
            /// <param name="haltung">Haltung, für die die zuzuordnende Einzugsfläche bestimmt werden soll</param>
            /// <returns>Einzugsfläche</returns>
            public GipsEinzugsflaecheDO QueryMinOid(RohrDO haltung, double withinDistance)
            {

                // This returns null when no area for this pipe lies under the limit. Callers read
                // null as "no partner".
                var minDist = double.MaxValue;
                GipsEinzugsflaecheDO ezf = null;
                foreach (var key in _theDict.Keys)
                {
                    if (key.Item1 == haltung)
                    {
                        var dist = Query(key.Item1, key.Item2);
                        if (dist < minDist && dist < withinDistance)
                        {
                            ezf = key.Item2;
                            minDist = dist;
                        }
                    }
                }
                return ezf;

            }

            #endregion Methods 
        }

        #endregion Nested Classes 

        #region Constructors (1) 

        /// <summary>
        /// Konstruiert eine Instanz der EfZuordnungsBuilder-Klasse
        /// </summary>
        /// <param name="project">GipsProject-Instanz im aktuellen Projekt</param>
        /// <param name="doc">AutoCAD-Dokument</param>
        /// <param name="layerName">der Layername, dessen Objekte betrachtet werden</param>
        /// <param name="assignWithinDistance">die maximale Distanz, bei der Einzugsflaechen noch (räumlich 2D) zu Haltungen zugeordnet werden</param>
        /// <param name="nurUnzugeordneteEF">Ist der Wert true, werden nur Einzugsflaechen, die keine Zuordnung haben, für die Bestimmung
        /// der Zuordnung berücksichtigt.</param>
        public EfZuordnungsBuilder(GipsProject project, Autodesk.AutoCAD.ApplicationServices.Document doc, string layerName, double assignWithinDistance, bool nurUnzugeordneteEF)
        {

            _assignWithinDistance = assignWithinDistance;
            _updated = new List<GipsEinzugsflaecheDO>();
            _forLayerName = layerName;
            _doc = doc;
            _nurUnzugeordneteEF = nurUnzugeordneteEF;
            _project = project;
        }

        #endregion Constructors 

        #region Methods (12) 

        // Private Methods (9) 
        /// <summary>
        /// Berechnet die Flächenschwerpunkte der Einzugsflächen, zu denen die Distanz ermittelt werden soll.
        /// </summary>
        /// <param name="einzugsflaechen">Liste der Einzugsflächen</param>
        /// <returns>Dictionary: [Einzugsfläche, Schwerpunkt]</returns>
        private Dictionary<GipsEinzugsflaecheDO, Point2d> BerechneSchwerpunkte(List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            var result = new Dictionary<GipsEinzugsflaecheDO, Point2d>();

            using (_doc.LockDocument())
            {
                using (var tr = _doc.Database.TransactionManager.StartTransaction())
                {
                    // An empty list is rejected before anything is changed, so no area loses its
                    // assignment here.
                    if (einzugsflaechen.Count == 0)
                    {
                        throw new EFZuordnungEmptyInputException();
                    }

                    // If the check fails, the method throws before any area's Haltung is cleared.
                    if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(einzugsflaechen))
                    {
                        throw new EFZuordnungWrongInputException();
                    }

                    // Haltungsreferenz für Schnittbetrachtung löschen

                    foreach (var f in einzugsflaechen)
                    {
                        // The old assignment is cleared even if no centroid can be computed. Such
                        // an area then stays unassigned, because it has no entry in the result and
                        // so never gets a partner.
                        f.Haltung = "";
                        _updated.Add(f);
                        var mittelpunkt = f.GetSchwerpunkt(_project.Netz.AcadDatabase);

                        if (mittelpunkt != null)
                        {
                            result.Add(f, mittelpunkt.Value);
                        }
                        else
                        {
                            Log.Message(string.Format(Resources.EinzugsflaecheFehlerSchwerpunktBerechnung, f.Name));
                        }
                    }

                    // The commit follows the loop, so the cleared references and the computed
                    // centroids belong to one transaction under the document lock.
                    tr.Commit();
                }
            }

            return result;
        }

        /// <summary>
        /// Berechnet die geometrischen Mitten (minimalster Bounding Box) zu denen die
        /// Distanz ermittelt werden soll.
        /// </summary>
        /// <param name="haltungen">Liste der Haltungen</param>
        /// <returns>Dictionary: [Haltung, Schwerpunkt]</returns>
        private Dictionary<RohrDO, Point2d> BerechneSchwerpunkte(List<RohrDO> haltungen)
        {
            var result = new Dictionary<RohrDO, Point2d>();

            haltungen.ForEach(haltung =>
            {
                Point2d gm = haltung.GetGeometrischerMittelpunkt();
                // Pipes whose midpoint has a NaN coordinate are left out, so they never get a
                // distance entry and can never be assigned.
                if (!double.IsNaN(gm.X) && !double.IsNaN(gm.Y))
                {
                    result.Add(haltung, new Point2d(gm.X, gm.Y));
                }
            });
            return result;
        }

        /// <summary>
        /// Berechnet und gibt eine DistanceMatrix für die angegebenen Haltungen und Einzugsflächen.
        /// Es werden dabei Haltungsmittelpunkte mit Flächenschwerpunkten verknüpft.
        /// </summary>
        /// <param name="haltungen">Haltungen</param>
        /// <param name="berechneteFlaechenschwerpunkte">Schwerpunkte Einzugsflächen</param>
        /// <param name="flaechenSchwerpunkteHaltungen">gecachte Schwerpunkte der Haltungen zur Beschleunigung</param>
        /// <returns>DistanceMatrix2d</returns>
        private DistanceMatrix2d CalculateDistancesFromHaltungen(List<RohrDO> haltungen, Dictionary<GipsEinzugsflaecheDO, Point2d> berechneteFlaechenschwerpunkte, Dictionary<RohrDO, Point2d> flaechenSchwerpunkteHaltungen)
        {
            var result = new DistanceMatrix2d();
            haltungen.ForEach(haltung =>
            {
                Point2d haltungsMittelpunktPointF;
                // A pipe with no cached midpoint gets no row in the matrix, and QueryMinOid then
                // returns null for it.
                if (flaechenSchwerpunkteHaltungen.ContainsKey(haltung))
                {
                    haltungsMittelpunktPointF = flaechenSchwerpunkteHaltungen[haltung];
                    berechneteFlaechenschwerpunkte.ToList().ForEach(b =>
                    {
                        var dist = b.Value.GetDistanceTo(new Point2d(haltungsMittelpunktPointF.X, haltungsMittelpunktPointF.Y));
                        result.Add(haltung, b.Key, dist);
                    });
                }
            });
            
            return result;
        }

        /// <summary>
        /// Berechnet und gibt eine DistanceMatrix für die angegebenen Haltungen und Einzugsflächen.
        /// Es werden dabei Flächenschwerpunkte mit Haltungsmittelpunkten verknüpft.
        /// </summary>
        /// <param name="haltungen">Haltungen</param>
        /// <param name="berechneteFlaechenschwerpunkte">Schwerpunkte Einzugsflächen</param>
        /// <param name="flaechenSchwerpunkteHaltungen">gecachte Schwerpunkte der Haltungen zur Beschleunigung</param>
        /// <returns>DistanceMatrix2d</returns>
        private DistanceMatrix2d CalculateDistancesFromFlaechen(List<RohrDO> haltungen, Dictionary<GipsEinzugsflaecheDO, Point2d> berechneteFlaechenschwerpunkte, Dictionary<RohrDO, Point2d> flaechenSchwerpunkteHaltungen)
        {
            var result = new DistanceMatrix2d();
            berechneteFlaechenschwerpunkte.ToList().ForEach(b =>
            {
                haltungen.ToList().ForEach(haltung =>
                {
                    // die Haltungsschwerpunkte wurden für Flächen bereits berechnet...
                    if (flaechenSchwerpunkteHaltungen.ContainsKey(haltung))
                    {
                        var haltungsMittelpunktPointF = flaechenSchwerpunkteHaltungen[haltung];
                        var dist = b.Value.GetDistanceTo(new Point2d(haltungsMittelpunktPointF.X, haltungsMittelpunktPointF.Y));
                        result.Add(haltung, b.Key, dist);
                    }
                });
            });
          
            return result;
        }


        /// <summary>
        /// Berechnet und gibt ein Dictionary mit Haltung-Einzugsfläche-Paaren zurück, die einander zugewiesen werden.
        /// </summary>
        /// <param name="haltungen">Eine Reihe von Haltungen, die auf einem Layer liegen</param>
        /// <param name="einzugsflaechen">Eine Reihe von Einzugsflaechen, die auf demselben Layer liegen wie die Haltungen</param>
        /// <param name="berSchwerpunkte">Optionaler Parameter - die Schwerpunkte der Einzugsflächen</param>
        /// <param name="schwerpunkteHaltungen">Optionaler Parameter - die Schwerpunkte der Haltungen</param>
        /// <returns>Dictionary: [Einzugsfläche, Haltung]</returns>
        public Dictionary<GipsEinzugsflaecheDO, RohrDO> FindHFAssignmentPartner(List<RohrDO> haltungen, List<GipsEinzugsflaecheDO> einzugsflaechen, Dictionary<GipsEinzugsflaecheDO, Point2d> berSchwerpunkte = null, Dictionary<RohrDO, Point2d> schwerpunkteHaltungen = null)
        {
            if (berSchwerpunkte == null)
            {
                berSchwerpunkte = BerechneSchwerpunkte(einzugsflaechen);
            }
            var berechneteFlaechenschwerpunkte = berSchwerpunkte;

            if (schwerpunkteHaltungen == null)
            {
                schwerpunkteHaltungen = BerechneSchwerpunkte(haltungen);
            }
            var flaechenSchwerpunkteHaltungen = schwerpunkteHaltungen;

            // Both matrices hold the same pairs and distances; one is built pipe by pipe, the
            // other area by area.
            var resultDistancesFromHaltungen = CalculateDistancesFromHaltungen(haltungen, berechneteFlaechenschwerpunkte, flaechenSchwerpunkteHaltungen);
            var resultDistancesFromFlaechen = CalculateDistancesFromFlaechen(haltungen, berechneteFlaechenschwerpunkte, flaechenSchwerpunkteHaltungen);

            // Assoc array für den Haltungen - Flächen-Vergleich
            var zuweisungshaltungen = haltungen.ToDictionary(
                haltung => haltung,
                haltung => resultDistancesFromHaltungen.QueryMinOid(haltung, _assignWithinDistance));

            // Assoc array für den Flächen - Haltungsvergleich
            // Ziel ist dann abzugleichen, ob das Ergebnis deckungsgleich ist

            var zuweisungsflaechen = berechneteFlaechenschwerpunkte.ToList()
                    .ToDictionary(flaeche => flaeche.Key,
                     flaeche => resultDistancesFromFlaechen.QueryMinHid(flaeche.Key, _assignWithinDistance));

            var zuweisungsErgebnis = new Dictionary<GipsEinzugsflaecheDO, RohrDO>();

            // A pair is kept only if both directions agree: the area nearest to this pipe must
            // have this pipe as its own nearest. For example, if pipe H1 is nearest to area A and
            // A is also nearest to H1, then A–H1 is paired. If A is nearer to H2 instead, H1 gets
            // nothing in this round.
            foreach (var hZuweisung in zuweisungshaltungen)
            {
                if (hZuweisung.Value != null)
                {
                    // Every key of zuweisungsflaechen is an area with a computed centroid, and
                    // QueryMinOid only returns such areas, so this lookup cannot miss.
                    var heZuweisungsPartner = zuweisungsflaechen[hZuweisung.Value];
                    if (heZuweisungsPartner != null && heZuweisungsPartner == hZuweisung.Key)
                    {
                        zuweisungsErgebnis.Add(hZuweisung.Value, heZuweisungsPartner);
                    }
                }
            }

            // Rekursion: wenn innerhalb der Haltungen welche nicht zugeordnet wurden, dann eben
            // die ersten Bestimmungsdurchgänge ausnehmen 
            if (zuweisungsErgebnis.Count != 0)
            {
                // RemoveAll changes the lists passed in by the caller, so after the call they hold
                // only what was left unassigned.
                haltungen.RemoveAll(h => zuweisungsErgebnis.ContainsValue(h));
                einzugsflaechen.RemoveAll(ezf => zuweisungsErgebnis.ContainsKey(ezf));
                if (haltungen.Count != 0 && einzugsflaechen.Count != 0)
                {
                    // The recursive call passes no centroid dictionaries, so both sets of
                    // centroids are computed again. The area overload also clears Haltung again
                    // and adds the areas to _updated a second time, so an area can appear in
                    // Updated more than once.
                    foreach (var hZuweisung in FindHFAssignmentPartner(haltungen, einzugsflaechen))
                    {
                        zuweisungsErgebnis.Add(hZuweisung.Key, hZuweisung.Value);
                    }
                }
            }

            return zuweisungsErgebnis;
        }

        /// <summary>
        /// Berechnet und gibt ein Dictionary mit Einzugsfläche-Haltung-Paaren zurück, die einander zugewiesen werden.
        /// Es werden die Distanzen zwischen den Einzugsflächenschwerpunkten und den Haltungsmittelpunkten untersucht.
        /// 
        /// </summary>
        /// <param name="haltungen">Eine Reihe von Haltungen, die auf einem Layer liegen</param>
        /// <param name="einzugsflaechen">Eine Reihe von Einzugsflaechen, die auf demselben Layer liegen wie die Haltungen</param>
        /// <returns>Dictionary: [Einzugsfläche, Zuordnungsergebnis]</returns>
        public Dictionary<GipsEinzugsflaecheDO, EFZuordnungResult> FindEFAssignmentPartner(List<RohrDO> haltungen, List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            // This also clears each area's Haltung and adds it to Updated, as in the pairing
            // method.
            var berechneteFlaechenschwerpunkte = BerechneSchwerpunkte(einzugsflaechen);

            var zuweisungsErgebnis = new Dictionary<GipsEinzugsflaecheDO, EFZuordnungResult>();

            foreach (var haltung in haltungen)
            {
                var haltungsMittelpunktGM = haltung.GetGeometrischerMittelpunkt();
                // A pipe with a NaN midpoint is skipped, so no area can be assigned to it.
                if (!double.IsNaN(haltungsMittelpunktGM.X) && !double.IsNaN(haltungsMittelpunktGM.Y))
                {
                    var haltungsMittelpunkt = new Point2d(haltungsMittelpunktGM.X, haltungsMittelpunktGM.Y);

                    // Nur Flächen innerhalb der eingestellten Zuweisungsentfernung werden berücksichtigt

                    var zuweisungshaltungen = berechneteFlaechenschwerpunkte.Select(
                        schwerpunktKVP => new { schwerpunktKVP = schwerpunktKVP, calculatedDistance = schwerpunktKVP.Value.GetDistanceTo(haltungsMittelpunkt) })
                        .Where(a => (a.calculatedDistance <= _assignWithinDistance))
                        .GroupBy(ezf => ezf.schwerpunktKVP.Key, a => new EFZuordnungResult(haltung.Id, a.schwerpunktKVP.Key, a.calculatedDistance)).ToList();
                    
                    foreach (var zuweisung in zuweisungshaltungen)
                    {
                        EFZuordnungResult minDist = zuweisung.Min();
                        // Across pipes, the result keeps the smallest distance per area. On a tie,
                        // the later pipe wins, because the earlier result is kept only if it is
                        // strictly smaller. For example, distances of 5 and then 3 leave 3;
                        // distances of 4 and then 4 leave the second pipe's result.
                        if (zuweisungsErgebnis.ContainsKey(zuweisung.Key))
                        {
                            zuweisungsErgebnis[zuweisung.Key] = zuweisungsErgebnis[zuweisung.Key].Entfernung < minDist.Entfernung ? zuweisungsErgebnis[zuweisung.Key] : minDist;
                        }
                        else
                        {
                            zuweisungsErgebnis.Add(zuweisung.Key, minDist);
                        }
                    }
                }
            }
            // Areas with no pipe within the limit, or without a centroid, are missing from the
            // result, but their Haltung was cleared all the same.
            return zuweisungsErgebnis;
        }

        #endregion Methods 
    }
}
