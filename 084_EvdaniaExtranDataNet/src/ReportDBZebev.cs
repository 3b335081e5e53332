/*
 * Writes hydraulic simulation results into the report database reached through extranSystem, which
 * comes from the ReportDBBasis base class. Bilanz turns the per-edge and per-node maximum records
 * into KanteMax and KnotenMax rows and adds derived fill ratios and water depths below ground
 * level. It then writes one overall balance row and the network statistics. LaufendeDatenKante and
 * LaufendeDatenKnoten write one row per element for each time step. The master-data, dry-weather
 * and structure callbacks have empty bodies, so this class stores none of that data.
 */
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.Data.Net
{
    public class ReportDBZebev : ReportDBBasis, IErgebnis
    {
        /// <summary>
        /// If still null when Bilanz reaches the statistics step, it is built there from
        /// extranSystem; a value assigned beforehand is exported unchanged.
        /// </summary>
        public NetzStatistik Statistik;

        /// <summary>
        /// Exports all edges, then all nodes, then the balance row and statistics; each row is
        /// written as soon as it is filled, so a failure partway leaves the earlier rows in the
        /// database.
        /// </summary>
        public void Bilanz(Bilanzdaten werte)
        {
            foreach (MaxDatenKante kante in werte.listeKanten.Values)
            {
                KanteMax maxKante = new KanteMax();
                maxKante.Id = kante.id;
                maxKante.Kante = kante.bezeichnung;
                maxKante.Durchfluss = kante.durchfluss;
                maxKante.Geschwindigkeit = kante.geschwindigkeit;
                maxKante.Wasserstand = kante.wasserstand;
                maxKante.WasserstandOben = kante.wasserstandOben;
                maxKante.WasserstandUnten = kante.wasserstandUnten;
                maxKante.GanglinieVolumen = kante.ganglinienvolumen;
                maxKante.GanglinieDauer = kante.gangliniendauer;
                maxKante.ZeitpunktDurchfluss = kante.zeitpunktDurchfluss;
                maxKante.ZeitpunktGeschwindigkeit = kante.zeitpunktGeschwindigkeit;
                maxKante.ZeitpunktWasserstandOben = kante.zeitpunktWasserstandOben;
                maxKante.ZeitpunktWasserstandUnten = kante.zeitpunktWasserstandUnten;
                maxKante.IstSonderbauwerk = kante.istSonderbauwerk;

                // The derived fields below are only set when the hydraulic edge object is present;
                // otherwise they keep whatever defaults KanteMax gives them.
                if (kante.kante != null)
                {
                    if (kante.kante is KanteProfilDO)
                    {
                        KanteProfilDO hydKante = kante.kante as KanteProfilDO;
                        // Water depth above the upstream invert, clamped at zero; e.g. level 101.2
                        // with invert 100.5 gives 0.7, while level 100.3 gives -0.2, which becomes
                        // 0.
                        maxKante.RelativOben = maxKante.WasserstandOben - hydKante.SohlhoeheObenOr0;
                        if (maxKante.RelativOben < 0)
                        {
                            maxKante.RelativOben = 0;
                        }
                        maxKante.RelativUnten = maxKante.WasserstandUnten - hydKante.SohlhoeheUntenOr0;
                        if (maxKante.RelativUnten < 0)
                        {
                            maxKante.RelativUnten = 0;
                        }
                        // Utilisation is depth divided by Geometrie1, the value also stored as
                        // profile height; e.g. depth 0.35 in a profile of 0.5 gives 0.7.
                        maxKante.AuslastungWasserOben = maxKante.RelativOben / hydKante.Geometrie1;
                        maxKante.AuslastungWasserUnten = maxKante.RelativUnten / hydKante.Geometrie1;
                        maxKante.Profilhoehe = hydKante.Geometrie1;
                    }

                    // Distance from ground level down to the maximum water level; e.g. ground
                    // 103.0 and level 101.2 give 1.8, and a negative result means water above
                    // ground. Shafts and storage structures are handled alike, and any other
                    // reference type leaves the field unset.
                    if (kante.kante.SchachtObenRef != null)
                    {
                        if (kante.kante.SchachtObenRef is SchachtDO)
                        {
                            SchachtDO oben = kante.kante.SchachtObenRef as SchachtDO;
                            maxKante.WasserUnterGOKOben = oben.Gelaendehoehe - maxKante.WasserstandOben;
                        }
                        if (kante.kante.SchachtObenRef is SpeicherbauwerkDO)
                        {
                            SpeicherbauwerkDO oben = kante.kante.SchachtObenRef as SpeicherbauwerkDO;
                            maxKante.WasserUnterGOKOben = oben.Gelaendehoehe - maxKante.WasserstandOben;
                        }
                    }
                    if (kante.kante.SchachtUntenRef != null)
                    {
                        if (kante.kante.SchachtUntenRef is SchachtDO)
                        {
                            SchachtDO unten = kante.kante.SchachtUntenRef as SchachtDO;
                            maxKante.WasserUnterGOKUnten = unten.Gelaendehoehe - maxKante.WasserstandUnten;
                        }
                        if (kante.kante.SchachtUntenRef is SpeicherbauwerkDO)
                        {
                            SpeicherbauwerkDO unten = kante.kante.SchachtUntenRef as SpeicherbauwerkDO;
                            maxKante.WasserUnterGOKUnten = unten.Gelaendehoehe - maxKante.WasserstandUnten;
                        }
                    }
                }

                maxKante.ExportToResultDB(extranSystem.ReportDatabase);

                // Pipes also export their own MaxZebev record, if one exists, after the edge's
                // KanteMax row.
                if ((kante.kante is RohrDO) && ((kante.kante as RohrDO).MaxZebev != null))
                {
                    (kante.kante as RohrDO).MaxZebev.ExportToResultDB(extranSystem.ReportDatabase);
                }
            }

            foreach (MaxDatenKnoten knoten in werte.listeKnoten.Values)
            {
                KnotenMax maxKnoten = new KnotenMax();
                maxKnoten.Id = knoten.id;
                maxKnoten.Knoten = knoten.bezeichnung;
                maxKnoten.Wasserstand = knoten.wasserstand;
                maxKnoten.Ueberstauvolumen = knoten.ueberstauvolumen;
                maxKnoten.UeberstauvolumenAmEnde = knoten.ueberstauvolumenAmEnde;
                maxKnoten.Einstaudauer = knoten.einstaudauer;
                maxKnoten.Ueberstaudauer = knoten.ueberstaudauer;
                maxKnoten.ZeitpunktWasserstand = knoten.zeitpunktWasserstand;
                maxKnoten.Sohlhoehe = knoten.sohlhoehe;

                maxKnoten.ExportToResultDB(extranSystem.ReportDatabase);
            }

            // Builds the single network-wide balance row from the totals in werte.
            ExtranBilanz ausgabe = new ExtranBilanz();
            ausgabe.Anfangsvolumen = werte.anfangsvolumen;
            ausgabe.Gesamtabfluss = werte.gesamtabfluss;
            ausgabe.Oberflaechenzufluss = werte.oberflaechenzufluss;
            // External inflow is always written as zero and is not part of the input total below.
            ausgabe.ExternerZufluss = 0;
            ausgabe.Restvolumen = werte.restvolumen;
            ausgabe.Trockenwetterzufluss = werte.trockenwetterzufluss;
            ausgabe.Ueberstauvolumen = werte.ueberstauvolumen;
            // Input is start volume plus dry-weather inflow plus surface inflow, and output is
            // total outflow plus remaining volume; e.g. 100 + 20 + 380 = 500 in and 470 + 25 = 495
            // out. Volumenfehler is copied from werte and is not recomputed from these two sums.
            ausgabe.GesamtvolumenInput =
                werte.anfangsvolumen + werte.trockenwetterzufluss + werte.oberflaechenzufluss;
            ausgabe.GesamtvolumenOutput =
                werte.gesamtabfluss + werte.restvolumen;
            ausgabe.Volumenfehler = werte.volumenfehler;
            ausgabe.Zeitschrittlaenge = werte.zeitschritt;
            ausgabe.AnzahlTrockenzyklen = werte.trockenZeitschritte;
            ausgabe.VolumenfehlerTrocken = werte.volumenfehlerTrocken;
            ausgabe.AnzahlEinstau = werte.anzahlEinstau;
            ausgabe.AnzahlUeberstau = werte.anzahlUeberstau;

            ausgabe.ExportToResultDB(extranSystem.ReportDatabase);

            // The statistic is created lazily on the first Bilanz call that finds it unset, and it
            // is then kept for later calls.
            if (Statistik == null)
            {
                Statistik = new NetzStatistik();
                Statistik.CreateFromData(extranSystem, null);
            }

            Statistik.ExportToResultDB(extranSystem.ReportDatabase);
        }

        /// <summary>
        /// Element master data is accepted but not written by this implementation.
        /// </summary>
        public void StammdatenElement(System.Collections.Generic.List<StammdatenElement> liste)
        {
        }

        /// <summary>
        /// Node master data is ignored as well.
        /// </summary>
        public void StammdatenKnoten(System.Collections.Generic.List<StammdatenKnoten> liste)
        {
        }

        /// <summary>
        /// Dry-weather results for edges are not stored here.
        /// </summary>
        public void TrockenwetterElement(System.Collections.Generic.List<TrockenDatenKante> liste)
        {
        }

        /// <summary>
        /// Dry-weather results for nodes are not stored here.
        /// </summary>
        public void TrockenwetterKnoten(System.Collections.Generic.List<TrockenDatenKnoten> liste)
        {
        }

        /// <summary>
        /// Writes one KanteLaufend row per list entry, all stamped with the same zeitpunkt supplied
        /// by the caller; an empty list writes nothing.
        /// </summary>
        public void LaufendeDatenKante(System.DateTime zeitpunkt, System.Collections.Generic.List<LaufendeDatenKante> liste)
        {
            foreach (LaufendeDatenKante kante in liste)
            {
                KanteLaufend laufendeKante = new KanteLaufend();
                laufendeKante.Id = kante.id;
                laufendeKante.Zeitpunkt = zeitpunkt;
                laufendeKante.Kante = kante.bezeichnung;
                laufendeKante.Durchfluss = kante.durchfluss;
                laufendeKante.Geschwindigkeit = kante.geschwindigkeit;
                laufendeKante.WasserstandOben = kante.wasserstandOben;
                laufendeKante.WasserstandUnten = kante.wasserstandUnten;
                laufendeKante.Wasserstand = kante.wasserstand;
                laufendeKante.Auslastung = kante.auslastung;
                laufendeKante.Froude = kante.froude;

                laufendeKante.ExportToResultDB(extranSystem.ReportDatabase);
            }
        }

        /// <summary>
        /// Same pattern for nodes: one KnotenLaufend row per entry at the given time, and nothing
        /// for an empty list.
        /// </summary>
        public void LaufendeDatenKnoten(System.DateTime zeitpunkt, System.Collections.Generic.List<LaufendeDatenKnoten> liste)
        {
            foreach (LaufendeDatenKnoten knoten in liste)
            {
                KnotenLaufend laufenderKnoten = new KnotenLaufend();
                laufenderKnoten.Id = knoten.id;
                laufenderKnoten.Zeitpunkt = zeitpunkt;
                laufenderKnoten.Knoten = knoten.bezeichnung;
                laufenderKnoten.Wasserstand = knoten.wasserstand;
                laufenderKnoten.Zufluss = knoten.zufluss;
                laufenderKnoten.Ueberstauvolumen = knoten.ueberstauvolumen;
                laufenderKnoten.Durchfluss = knoten.durchfluss;
                laufenderKnoten.Ueberfluss = knoten.ueberfluss;
                laufenderKnoten.Volumen = knoten.volumen;

                laufenderKnoten.ExportToResultDB(extranSystem.ReportDatabase);
            }
        }

        /// <summary>
        /// Time series for structures are not written by this class.
        /// </summary>
        public void LaufendeDatenBauwerke(System.DateTime zeitpunkt, System.Collections.Generic.List<LaufendeDatenBauwerke> liste)
        {
        }

        /// <summary>
        /// Adds nothing to the base class opening logic.
        /// </summary>
        public override void Open()
        {
            base.Open();
        }
    }
}
