/*
 * Writes the results of a network simulation run into a report database: each record is built from
 * the run's data objects and written by its own ExportToResultDB call to
 * extranSystem.ReportDatabase. Bilanz takes totals and maxima for edges, nodes, structures and the
 * whole network. The LaufendeDaten methods take running values for one point in time, and
 * ZustandSimulation takes the time-step bounds. Open must run first, because it fills the
 * name-sorted substance list that every per-substance array is matched against by position. The
 * running-data methods share one event-ID counter, and they write nothing while IsHEOnlineSim is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Report writer that implements the result, substance-result and simulation-state interfaces
    /// over the shared ReportDBBasis connection; every public method writes straight to
    /// extranSystem.ReportDatabase and keeps no buffered rows.
    /// </summary>
    public class ReportDBExtran : ReportDBBasis, IErgebnis, IErgebnisStoff, IErgebnisZustandSimulation
    {
        /// <summary>
        /// Substances sorted by Name, filled in Open; index i of any concentration or load array is
        /// labelled with _stoffliste[i].Name, so arrays shorter than this list are fine but longer
        /// ones would run past its end.
        /// </summary>
        private List<StoffgroesseDO> _stoffliste;
        /// <summary>
        /// Running event ID; starts at the int default of 0 and is post-incremented for each
        /// exported event balance from edges and structures, so IDs from both methods share one
        /// ascending sequence.
        /// </summary>
        private int ereignisID;

        /// <summary>
        /// Exports the final balance of a run in a fixed order: edge maxima, node maxima, street
        /// inlets, outlet loads, structures, network and 2D totals, groundwater, deviations and
        /// finally the network statistics; any exception stops the remaining exports and is logged
        /// as the whole exception object.
        /// </summary>
        public void Bilanz(Bilanzdaten werte)
        {
            try
            {
                foreach (var io in werte.listeKanten.Values)
                {
                    // The converted maximum record is written before the edge's own event balance,
                    // so each edge appears in the edge-maximum table even when it has no events.
                    ConvertMaxDatenKante2KanteMax(io).ExportToResultDB(extranSystem.ReportDatabase);
                    if (io.ereignisbilanz != null)
                    {
                        io.ereignisbilanz.ExportToResultDB(extranSystem.ReportDatabase);
                    }

                    // Only pipe edges can carry a groundwater maximum; other edge types skip this
                    // record.
                    if (io.kante is RohrDO && (io.kante as RohrDO).GwHaltungMax != null)
                    {
                        (io.kante as RohrDO).GwHaltungMax.ExportToResultDB(extranSystem.ReportDatabase);
                    }
                }

                foreach (var io in werte.listeKnoten.Values)
                {
                    ConvertMaxDatenKnoten2KnotenMax(io).ExportToResultDB(extranSystem.ReportDatabase);
                }

                // The street-inlet, outlet-substance and structure lists may be null, and each
                // null list simply writes nothing, whereas the edge and node dictionaries are
                // iterated without a check.
                if (werte.listeStrassenablauf != null)
                {
                    foreach (var io in werte.listeStrassenablauf.Values)
                    {
                        ConvertMaxDatenStrassenablauf(io).ExportToResultDB(extranSystem.ReportDatabase);
                    }
                }

                if (werte.listeAuslassStoffe != null)
                {
                    foreach (var io in werte.listeAuslassStoffe)
                    {
                        // One row per substance index: fracht[i] and frachtSumme[i] are read at
                        // the same index, and the substance name comes from position i of the
                        // sorted list, e.g. with substances AFS and CSB sorted in that order,
                        // fracht[1] is stored under CSB.
                        for (int i = 0; i < io.fracht.Count; i++)
                        {
                            new KnotenStoffMax
                            {
                                Knoten = io.bezeichnung,
                                Fracht = io.fracht[i],
                                FrachtSumme = io.frachtSumme[i],
                                Stoff = _stoffliste[i].Name,
                            }.ExportToResultDB(extranSystem.ReportDatabase);
                        }
                    }
                }

                if (werte.listeBauwerke != null)
                {
                    foreach (var io in werte.listeBauwerke)
                    {
                        var bauwerk = new BauwerkMax
                        {
                            Id = io.id,
                            Name = io.bauwerk,
                            Anfangsvolumen = io.anfangsvolumen,
                            Restvolumen = io.restvolumen,
                            Ueberstauvolumen = io.ueberstauvolumen,
                            VolumenBeckenueberlauf = io.volumenBeckenueberlauf,
                            VolumenDrosselabfluss = io.volumenDrosselabfluss,
                            VolumenKlaerueberlauf = io.volumenKlaerueberlauf,
                            VolumenZulauf = io.volumenZulauf,
                            DauerBeckenueberlauf = io.dauerBeckenueberlauf,
                            DauerDrosselabfluss = io.dauerDrosselabfluss,
                            DauerKlaerueberlauf = io.dauerKlaerueberlauf,
                            DauerZulauf = io.dauerZulauf,
                            AnfangBeckenueberlauf = io.startBeckenueberlauf,
                            AnfangDrosselabfluss = io.startDrosselabfluss,
                            AnfangKlaerueberlauf = io.startKlaerueberlauf,
                            AnfangZulauf = io.startZulauf,
                            EndeBeckenueberlauf = io.endeBeckenueberlauf,
                            EndeDrosselabfluss = io.endeDrosselabfluss,
                            EndeKlaerueberlauf = io.endeKlaerueberlauf,
                            EndeZulauf = io.endeZulauf,
                            MaxVolumen = io.maxVolumen,
                            ZeitpunktMaxVolumen = io.zeitpunktMaxVolumen,
                            MaxDrosselabfluss = io.maxDrosselabfluss,
                        };

                        // Event balances of the structure are written first; entries whose value
                        // is null are skipped by the null-conditional call.
                        foreach (var ereignis in io.ereignisbilanz)
                        {
                            ereignis.Value?.ExportToResultDB(extranSystem.ReportDatabase);
                        }
                        bauwerk.ExportToResultDB(extranSystem.ReportDatabase);

                        // One load row per substance of the structure, keyed by structure name and
                        // substance rather than by list position.
                        foreach (var staff in io.stoffFracht)
                        {
                            new BauwerkStoffMax
                            {
                                Bauwerk = io.bauwerk,
                                Stoff = staff.stoff,
                                Anfangsfracht = staff.anfangsfracht,
                                FrachtBeckenueberlauf = staff.frachtBeckenueberlauf,
                                FrachtDrosselabfluss = staff.frachtDrosselabfluss,
                                FrachtKlaerueberlauf = staff.frachtKlaerueberlauf,
                                FrachtZulauf = staff.frachtZulauf,
                                Restfracht = staff.restfracht,
                                Ueberstaufracht = staff.ueberstaufracht
                            }.ExportToResultDB(extranSystem.ReportDatabase);
                        }

                        // A fictitious central basin additionally gets a total discharge volume
                        // row and one discharge load row per substance, taken from the same
                        // stoffFracht list as above.
                        if (io.isFiktivesZentralbecken)
                        {
                            new EntlastungVolumen
                            {
                                Bauwerk = io.bauwerk,
                                Entlastungsvolumen = io.fiktivesZentralbeckenEntlastungsvolumen
                            }.ExportToResultDB(extranSystem.ReportDatabase);
                            foreach (var staff in io.stoffFracht)
                            {
                                new EntlastungStoff
                                {
                                    Bauwerk = io.bauwerk,
                                    Stoff = staff.stoff,
                                    Entlastungsfracht = staff.frachtFiktivesZentralbeckenEntlastung
                                }.ExportToResultDB(extranSystem.ReportDatabase);
                            }
                        }
                    }
                }

                // Network balance: input is initial volume plus dry-weather, surface, external and
                // 2D inflow, e.g. 100 + 20 + 300 + 0 + 5 = 425; output is outlet discharge plus
                // discharge without water return, discharge to 2D and residual volume. Online
                // adjustment, infiltration, total discharge and overflow volume are stored but
                // enter neither sum.
                var extranBilanz = new ExtranBilanz
                {
                    Anfangsvolumen = werte.anfangsvolumen,
                    Trockenwetterzufluss = werte.trockenwetterzufluss,
                    Oberflaechenzufluss = werte.oberflaechenzufluss,
                    ExternerZufluss = werte.externerzufluss,
                    VolumenOnlineAnpassung = werte.volumenOnlineAnpassung,
                    Zufluss2D = werte.zuflussAus2D,
                    Gesamtabfluss = werte.gesamtabfluss,
                    AbflussAuslaesse = werte.abflussAuslaesse,
                    Versickerung = werte.versickerung,
                    AbflussOhneWasserrueckfuehrung = werte.abflussOhneWasserrueckfuehrung,
                    AbflussAn2D = werte.abflussAn2D,
                    Restvolumen = werte.restvolumen,
                    Ueberstauvolumen = werte.ueberstauvolumen,
                    Volumenfehler = werte.volumenfehler,
                    GesamtvolumenInput = werte.anfangsvolumen + werte.trockenwetterzufluss + werte.oberflaechenzufluss + werte.externerzufluss + werte.zuflussAus2D,
                    GesamtvolumenOutput = werte.abflussAuslaesse + werte.abflussOhneWasserrueckfuehrung + werte.abflussAn2D + werte.restvolumen,
                    Zeitschrittlaenge = werte.zeitschritt,
                    AnzahlTrockenzyklen = werte.trockenZeitschritte,
                    VolumenfehlerTrocken = werte.volumenfehlerTrocken,
                    AnzahlEinstau = werte.anzahlEinstau,
                    AnzahlUeberstau = werte.anzahlUeberstau
                };

                extranBilanz.ExportToResultDB(extranSystem.ReportDatabase);

                // Surface (2D) balance: input is effective-rain inflow plus inflow from the sewer
                // network plus inflow at the model boundary; output is discharge to the network
                // plus discharge at the boundary plus residual 2D volume.
                var bilanz2D = new Bilanz2D
                {
                    FlaecheMit2DAbflussbildung = werte.flaecheMit2DAbflussbildung,
                    ZuflussDurchEffektivenRegen = werte.zuflussDurchEffektivenRegen2D,
                    ZuflussAusKanalnetz = werte.zuflussAusKanalnetz2D,
                    ZuflussModellrand = werte.zuflussModelrand2D,
                    AbflussAnKanalnetz = werte.abflussAnKanalnetz2D,
                    AbflussModellrand = werte.abflussModelrand2D,
                    Restvolumen = werte.restvolumen2D,
                    GesamtVolumenInput = werte.zuflussAusKanalnetz2D + werte.zuflussDurchEffektivenRegen2D + werte.zuflussModelrand2D,
                    GesamtVolumenOutput = werte.abflussAnKanalnetz2D + werte.abflussModelrand2D + werte.restvolumen2D,
                    Volumenfehler = werte.volumenfehler2D
                };

                bilanz2D.ExportToResultDB(extranSystem.ReportDatabase);

                // The groundwater balance is written only when a discharge value exists, and the
                // inflow is then read with .Value as well, so both must be set together or the
                // exception ends the export here.
                if (werte.abflussGrundwasser.HasValue)
                {
                    new GwBilanz
                    {
                        Abfluss = werte.abflussGrundwasser.Value,
                        Zufluss = werte.zuflussGrundwasser.Value
                    }.ExportToResultDB(extranSystem.ReportDatabase);
                }

                if (werte.listeAbweichungKante != null)
                {
                    foreach (var io in werte.listeAbweichungKante)
                    {
                        io.ExportToResultDB(extranSystem.ReportDatabase);
                    }
                }

                if (werte.listeAbweichungKnoten != null)
                {
                    foreach (var io in werte.listeAbweichungKnoten)
                    {
                        io.ExportToResultDB(extranSystem.ReportDatabase);
                    }
                }

                // The network statistics row comes last, after all element and balance rows.
                WriteBilanzNetzstatistik();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Writes only the network statistics; used where measured data are imported instead of a
        /// full balance, and logs just the exception message on failure.
        /// </summary>
        public void BilanzMessdatenImport()
        {
            try
            {
                WriteBilanzNetzstatistik();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.Message);
            }
        }

        /// <summary>
        /// Looks up the statistics object named "Statistik", fills it from the current system with
        /// a null second argument and writes it; the order matters because the export writes
        /// whatever CreateFromData produced.
        /// </summary>
        private void WriteBilanzNetzstatistik()
        {
            var netzstatistik = extranSystem.GetByName<NetzStatistik>("Statistik", true);
            netzstatistik.CreateFromData(extranSystem, null);
            netzstatistik.ExportToResultDB(extranSystem.ReportDatabase);
        }

        /// <summary>
        /// Pure field-by-field copy from the node maximum data into its report record; no values
        /// are derived or checked here.
        /// </summary>
        public static KnotenMax ConvertMaxDatenKnoten2KnotenMax(MaxDatenKnoten knoten)
        {
            return new KnotenMax
            {
                Id = knoten.id,
                Knoten = knoten.bezeichnung,
                Wasserstand = knoten.wasserstand,
                MaxVolumen = knoten.maxvolumen,
                Ueberstauvolumen = knoten.ueberstauvolumen,
                UeberstauvolumenAmEnde = knoten.ueberstauvolumenAmEnde,
                Einstaudauer = knoten.einstaudauer,
                Ueberstaudauer = knoten.ueberstaudauer,
                ZeitpunktWasserstand = knoten.zeitpunktWasserstand,
                Sohlhoehe = knoten.sohlhoehe,
                AnzahlZeitkritisch = knoten.anzahlZeitkritisch,
                Durchfluss = knoten.durchfluss,
                ZeitpunktDurchfluss = knoten.zeitpunktDurchfluss,
                ZeitpunktUeberstauvolumen = knoten.zeitpunktUeberstauvolumen,
                SummeAbfluss = knoten.summeAbfluss,
                SummeZufluss = knoten.summeZufluss,
                Volumenfehler = knoten.volumenfehler,
                RisoBilanzIn = knoten.risoBilaznIn,
                RisoBilanzOut = knoten.risoBilaznOut,
                RisoBilanzOutNetMin = knoten.risoBilanzOutNetMin,
                RisoBilanzOutNetMax = knoten.risoBilanzOutNetMax,
                RisoBilanzInDirekt = knoten.risoBilanzDirectManholeInflow,
                RisoBilanzOutDirekt = knoten.risoBilanzDirectManholeOutflow

            };
        }

        /// <summary>
        /// Builds the edge maximum record and derives the fields the raw data lack: the simulated
        /// length for pipes, the fill level relative to the invert and its ratio to the profile
        /// height for profiled edges, and the depth of water below ground at the upper and lower
        /// node.
        /// </summary>
        public static KanteMax ConvertMaxDatenKante2KanteMax(MaxDatenKante kante)
        {
            var kanteMax = new KanteMax
            {
                Id = kante.id,
                Kante = kante.bezeichnung,
                Durchfluss = kante.durchfluss,
                DurchflussTrocken = kante.durchflussTrocken,
                Geschwindigkeit = kante.geschwindigkeit,
                Wasserstand = kante.wasserstand,
                WasserstandOben = kante.wasserstandOben,
                WasserstandUnten = kante.wasserstandUnten,
                GanglinieVolumen = kante.ganglinienvolumen,
                GanglinieDauer = kante.gangliniendauer,
                ZeitpunktDurchfluss = kante.zeitpunktDurchfluss,
                ZeitpunktGeschwindigkeit = kante.zeitpunktGeschwindigkeit,
                ZeitpunktWasserstandOben = kante.zeitpunktWasserstandOben,
                ZeitpunktWasserstandUnten = kante.zeitpunktWasserstandUnten,
                IstSonderbauwerk = kante.istSonderbauwerk,
                AnzahlZeitkritisch = kante.anzahlZeitkritisch,
                Rueckstauverhaeltnis = kante.rueckstauverhaeltnisMin,
                StabilitaetsIndex = kante.stabilitaetsindex,
                Froude = kante.froude,
                Wandschubspannung = kante.wandschubspannung,
                WandschubspannungMin = kante.wandschubspannungMin,
                ZeitMitAblagerung = kante.zeitMitAblagerung,
                ZeitOhneAblagerung = kante.zeitOhneAblagerung,
                ZeitMitAblagerungProzent = kante.zeitMitAblagerungProzent,
                AuslastungWasserOben = 0,
                AuslastungWasserUnten = 0
            };

            // Only pipes set a simulated length; for other edge types LaengeSimulation keeps the
            // value the initializer left, which is none.
            if (kante.kante is RohrDO)
            {
                var kantedo = kante.kante as RohrDO;

                // When the simulated length matches the pipe length to three decimals, the stored
                // pipe length is reported, e.g. 50.0004 and 50.0001 both round to 50.000 and give
                // 50.0004. A differing value such as 52.3 is reported as is, and without a
                // simulated value the result is that empty value.
                kanteMax.LaengeSimulation = (kante.laengeSimulation.HasValue && Math.Round(kantedo.Laenge, 3) == Math.Round(kante.laengeSimulation ?? kantedo.Laenge, 3)) ? kantedo.Laenge : kante.laengeSimulation;
            }
            if (kante.kante != null && kante.kante is KanteProfilDO)
            {
                var kantedo = kante.kante as KanteProfilDO;

                // Water depth above the upper invert, clamped to zero when the water level lies
                // below it, e.g. level 101.2 over invert 100.5 gives 0.7.
                kanteMax.RelativOben = kanteMax.WasserstandOben - kantedo.SohlhoeheObenOr0;
                if (kanteMax.RelativOben < 0) kanteMax.RelativOben = 0;

                kanteMax.RelativUnten = kanteMax.WasserstandUnten - kantedo.SohlhoeheUntenOr0;
                if (kanteMax.RelativUnten < 0) kanteMax.RelativUnten = 0;

                // Utilization is depth divided by profile height, e.g. 0.7 / 1.0 = 0.7; a zero
                // profile height yields 1.0 instead of a division by zero. Edges that are not
                // profiled keep the 0 set in the initializer.
                kanteMax.AuslastungWasserOben = kantedo.Geometrie1 != 0 ? (kanteMax.RelativOben / kantedo.Geometrie1) : 1.0;
                kanteMax.AuslastungWasserUnten = kantedo.Geometrie1 != 0 ? (kanteMax.RelativUnten / kantedo.Geometrie1) : 1.0;
                kanteMax.Profilhoehe = kantedo.Geometrie1;
            }
            // Depth below ground level is ground level minus water level, e.g. 103.0 - 101.2 =
            // 1.8; a negative result means water above ground. Only manholes, outlets and storage
            // structures have a ground level here, so other node types leave the field unset.
            if (kante.kante != null && kante.kante.SchachtObenRef != null)
            {
                if (kante.kante.SchachtObenRef is SchachtDO)
                {
                    var knoten = kante.kante.SchachtObenRef as SchachtDO;
                    kanteMax.WasserUnterGOKOben = knoten.Gelaendehoehe - kanteMax.WasserstandOben;
                }
                if (kante.kante.SchachtObenRef is AuslassDO)
                {
                    var knoten = kante.kante.SchachtObenRef as AuslassDO;
                    kanteMax.WasserUnterGOKOben = knoten.Gelaendehoehe - kanteMax.WasserstandOben;
                }
                if (kante.kante.SchachtObenRef is SpeicherbauwerkDO)
                {
                    var knoten = kante.kante.SchachtObenRef as SpeicherbauwerkDO;
                    kanteMax.WasserUnterGOKOben = knoten.Gelaendehoehe - kanteMax.WasserstandOben;
                }
            }
            // Same computation for the lower node, using the lower water level.
            if (kante.kante != null && kante.kante.SchachtUntenRef != null)
            {
                if (kante.kante.SchachtUntenRef is SchachtDO)
                {
                    var knoten = kante.kante.SchachtUntenRef as SchachtDO;
                    kanteMax.WasserUnterGOKUnten = knoten.Gelaendehoehe - kanteMax.WasserstandUnten;
                }
                if (kante.kante.SchachtUntenRef is AuslassDO)
                {
                    var knoten = kante.kante.SchachtUntenRef as AuslassDO;
                    kanteMax.WasserUnterGOKUnten = knoten.Gelaendehoehe - kanteMax.WasserstandUnten;
                }
                if (kante.kante.SchachtUntenRef is SpeicherbauwerkDO)
                {
                    var knoten = kante.kante.SchachtUntenRef as SpeicherbauwerkDO;
                    kanteMax.WasserUnterGOKUnten = knoten.Gelaendehoehe - kanteMax.WasserstandUnten;
                }
            }

            return kanteMax;
        }

        public void StammdatenElement(List<StammdatenElement> liste)
        {
        }

        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
        }

        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
        }

        /// <summary>
        /// Writes each dry-weather substance record unchanged; a failure stops the rest of the list
        /// and logs only the message.
        /// </summary>
        public void TrockenwetterStoffElement(List<KanteStoffTrockenwetter> liste)
        {
            try
            {
                foreach (var kantestoff in liste)
                {
                    kantestoff.ExportToResultDB(extranSystem.ReportDatabase);
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.Message);
            }
        }

        /// <summary>
        /// Writes running edge values for one time point; edges flagged nurBilanz skip their flow
        /// record, groundwater record and concentrations but still write their event balance.
        /// </summary>
        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
            if (IsHEOnlineSim) return;

            try
            {
                foreach (var element in liste)
                {
                    if (!element.nurBilanz)
                    {
                        ConvertLaufendeDatenKante2KanteLaufend(zeitpunkt, element).ExportToResultDB(extranSystem.ReportDatabase);
                    }

                    if (element.ereignisbilanz != null)
                    {
                        // The event balance takes the next shared ID, and its substance rows below
                        // reuse that same ID so they can be joined to it.
                        element.ereignisbilanz.EreignisID = ereignisID++;
                        element.ereignisbilanz.ExportToResultDB(extranSystem.ReportDatabase);
                        if (element.ereignisbilanzstoff != null)
                        {
                            foreach (var bstoff in element.ereignisbilanzstoff)
                            {
                                bstoff.EreignisID = element.ereignisbilanz.EreignisID;
                                bstoff.ExportToResultDB(extranSystem.ReportDatabase);
                            }
                        }
                    }

                    if (!element.nurBilanz)
                    {
                        if (element.grundwasser != null)
                        {
                            // The running groundwater row always carries a volume of 0; only the
                            // inflow comes from the data.
                            var gwlaufend = new GwHaltungLaufend
                            {
                                Id = element.id,
                                Kante = element.bezeichnung,
                                Zeitpunkt = zeitpunkt,
                                Volumen = 0,
                                Zufluss = element.grundwasser.Value
                            };
                            gwlaufend.ExportToResultDB(extranSystem.ReportDatabase);
                        }

                        // Concentrations are matched to substances by position in the sorted list,
                        // so element i of stoffkonzentration is labelled with _stoffliste[i].Name.
                        var i = 0;
                        foreach (var value in element.stoffkonzentration)
                        {
                            new KanteStoffLaufend
                            {
                                Id = element.id,
                                Konzentration = value,
                                Kante = element.bezeichnung,
                                Zeitpunkt = zeitpunkt,
                                Stoff = _stoffliste[i].Name
                            }.ExportToResultDB(extranSystem.ReportDatabase);
                            i++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.Message);
            }
        }

        /// <summary>
        /// Writes the event balances of structures for one time point, one per event category
        /// defined on BauwerkDO; categories whose entry is null are skipped.
        /// </summary>
        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
            if (IsHEOnlineSim) return;

            try
            {
                foreach (var element in liste)
                {
                    foreach (var key in BauwerkDO.EreignisKategorie)
                    {
                        var x = element.ereignisbilanz[key];
                        if (x != null)
                        {
                            // Each non-null event gets the next shared ID and is tagged with the
                            // structure name before export, since the record is written as it is.
                            x.EreignisID = ereignisID++;
                            x.Bauwerk = element.bezeichnung;
                            x.ExportToResultDB(extranSystem.ReportDatabase);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.Message);
            }
        }

        /// <summary>
        /// Pure copy of the running edge values and the time point into the report record; shared
        /// by LaufendeDatenKante.
        /// </summary>
        internal static KanteLaufend ConvertLaufendeDatenKante2KanteLaufend(DateTime zeitpunkt, LaufendeDatenKante element)
        {
            return new KanteLaufend
            {
                Id = element.id,
                Zeitpunkt = zeitpunkt,
                Kante = element.bezeichnung,
                Durchfluss = element.durchfluss,
                Geschwindigkeit = element.geschwindigkeit,
                WasserstandOben = element.wasserstandOben,
                WasserstandUnten = element.wasserstandUnten,
                Wasserstand = element.wasserstand,
                Auslastung = element.auslastung,
                Froude = element.froude,
                FlowClass = element.flowClass,
                Rueckstauverhaeltnis = element.rueckstauVerhaeltnis,
                Status = element.status

            };
        }

        /// <summary>
        /// Writes running node values for one time point: the node record, one concentration row
        /// per substance position and, for nodes coupled to the surface, a 2D exchange row.
        /// </summary>
        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
            if (IsHEOnlineSim) return;

            try
            {
                foreach (var element in liste)
                {
                    ConvertLaufendeDatenKnoten2KnotenLaufend(zeitpunkt, element).ExportToResultDB(extranSystem.ReportDatabase);

                    var i = 0;
                    // Same positional substance matching as for edges: concentration i belongs to
                    // _stoffliste[i].
                    foreach (var value in element.stoffkonzentration)
                    {
                        new KnotenStoffLaufend
                        {
                            Id = element.id,
                            Konzentration = value,
                            Knoten = element.bezeichnung,
                            Zeitpunkt = zeitpunkt,
                            Stoff = _stoffliste[i].Name
                        }.ExportToResultDB(extranSystem.ReportDatabase);
                        i++;
                    }

                    if (element.extran2D != null)
                    {
                        // The net balance is discharge minus inflow, e.g. 3.0 - 1.2 = 1.8;
                        // positive values mean more water left the node toward the surface than
                        // came back.
                        var knotenlaufend2D = new KnotenLaufend2D()
                        {
                            Id = element.id,
                            Knoten = element.bezeichnung,
                            Zeitpunkt = zeitpunkt,
                            Wasserstand = element.extran2D.wasserstand,
                            ZuflussBilanz = element.extran2D.zuflussBilanz,
                            AbflussBilanz = element.extran2D.abflussBilanz,
                            NettoAbflussBilanz = element.extran2D.abflussBilanz - element.extran2D.zuflussBilanz,

                            Zufluss = element.extran2D.zufluss,
                            Abfluss = element.extran2D.abfluss
                        };
                        knotenlaufend2D.ExportToResultDB(extranSystem.ReportDatabase);
                    }
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex.Message);
            }
        }

        /// <summary>
        /// Pure copy of the running node values and the time point into the report record.
        /// </summary>
        internal static KnotenLaufend ConvertLaufendeDatenKnoten2KnotenLaufend(DateTime zeitpunkt, LaufendeDatenKnoten element)
        {
            return new KnotenLaufend
            {
                Id = element.id,
                Zeitpunkt = zeitpunkt,
                Knoten = element.bezeichnung,
                Wasserstand = element.wasserstand,
                Zufluss = element.zufluss,
                Ueberstauvolumen = element.ueberstauvolumen,
                Durchfluss = element.durchfluss,
                Ueberfluss = element.ueberfluss,
                Volumen = element.volumen,
                Oberflaeche = element.oberflaeche,
                OnlineAnpassung = element.onlineAnpassung
            };
        }

        /// <summary>
        /// Copies only the identifier, name and the direct inflow and outflow balance of a street
        /// inlet.
        /// </summary>
        public static StrassenablaufMax ConvertMaxDatenStrassenablauf(MaxDatenStrassenablauf maxDatenStrassenablauf)
        {
            return new StrassenablaufMax
            {
                Id = maxDatenStrassenablauf.id,
                Strassenablauf = maxDatenStrassenablauf.bezeichnung,
                RisoBilanzInDirekt = maxDatenStrassenablauf.risoBilanzDirectInflow,
                RisoBilanzOutDirekt = maxDatenStrassenablauf.risoBilanzDirectOutflow
            };
        }

        public override void Open()
        {
            // The base connection is opened first; the substance list is built afterwards, sorted
            // with the default string comparer, which compares by the current culture.
            base.Open();
            _stoffliste = extranSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
        }

        /// <summary>
        /// Records the largest and smallest time step of the output interval ending at zeitpunkt;
        /// nothing is written during an online simulation.
        /// </summary>
        public void ZustandSimulation(DateTime zeitpunkt, ZustandSimulation zustand)
        {
            if (this.IsHEOnlineSim)
            {
                return;
            }

            new ExtranZeitschritt
            {
                Zeitpunkt = zeitpunkt,
                ZeitschrittMax = zustand.ZeitschrittAusgabeintervallMax,
                ZeitschrittMin = zustand.ZeitschrittAusgabeintervallMin
            }.ExportToResultDB(extranSystem.ReportDatabase);
        }
    }
}
