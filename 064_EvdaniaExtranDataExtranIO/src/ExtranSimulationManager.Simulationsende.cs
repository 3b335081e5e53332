/*
 * Runs once at the end of a simulation run and turns the solver's final state into result records.
 * It fires the last report event, then fills the shared bilanzDaten object in a fixed order: first
 * the overall volume balance from simulation.Bilanz, then one record per KanteDO, KnotenDO,
 * BauwerkDO and StrassenablaufDO. The BauwerkDO pass reads node records that the KnotenDO pass
 * stored in bilanzDaten.listeKnoten, so the node pass must come first. After that it computes the
 * deviation statistics and exports test results when a ReportDatabase exists. It ends by closing
 * reporters and wave outputs, writing the hotstart and firing the finish event.
 */
using System;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using EZuDrosAnlage = Evdania.Extran.Simulation.EKategorieBauwerk;

namespace Evdania.Extran.Data.ExtranIO;

public partial class ExtranSimulationManager : ExtranManager
{
    /// <summary>
    /// Receives the final time step arguments; args.Zeit is used as the report time, the hotstart
    /// time and the finish event time. The steps below depend on each other: the report window is
    /// rewritten before the deviation statistics use it, and nodes are collected before the
    /// BauwerkDO pass looks them up.
    /// </summary>
    private void simulation_FinishEvent(Evdania.Extran.Simulation.ITimeStepEventArgs args)
    {
        // When firstTimeStep is still set at finish, StammdatenUebertragen runs before any report
        // event is fired here.
        if (firstTimeStep)
        {
            StammdatenUebertragen();
        }
        // With NurTrockenwetterInit set, the final report event is fired without checking the
        // report window.
        if (parameter.NurTrockenwetterInit)
        {
            FireReportEvent(args.Zeit, ReportState.FinishSimulation, simulation.RoutingTimestepMin,
                                simulation.RoutingTimestepMax);
        }
        else
        {
            // The tolerance added to BerichtEnde is the larger of SimulationZeitschritt and
            // MinimalerZeitschritt. A null MinimalerZeitschritt leaves the simulation step.
            // Example: step 60 and minimum 120 give 120; a minimum of 30 keeps 60.
            double  _tempSimZ = parameter.SimulationZeitschritt;
            if (parameter.MinimalerZeitschritt != null)
            {
                if (parameter.MinimalerZeitschritt.Value > _tempSimZ)
                    _tempSimZ = (double)parameter.MinimalerZeitschritt;
            }
            // Both bounds are inclusive. The upper bound is BerichtEnde plus _tempSimZ seconds, so
            // a finish time slightly past the report end still reports. Example: BerichtEnde
            // 10:00:00 and _tempSimZ 120 accept a finish at 10:01:30 but not at 10:02:01.
            if (args.Zeit >= parameter.BerichtAnfang && args.Zeit <= Evdania.Basestructures.ZeitarithmetikNet48.AddSecondsNet48(parameter.BerichtEnde, _tempSimZ))
            {
                FireReportEvent(args.Zeit, ReportState.FinishSimulation, simulation.RoutingTimestepMin,
                                    simulation.RoutingTimestepMax);
            }
        }
        // Rewrites the window after the report event has fired. SimulationEnde must take the old
        // SimulationAnfang before SimulationAnfang is moved back by TWVorlauf. Example: start
        // 06:00 with a two-hour TWVorlauf gives start 04:00 and end 06:00, and the report window
        // is set to 04:00 to 06:00. BerechneNashSutcliffe and BerechneDYMax further down use this
        // rewritten window.
        if (parameter.NurTrockenwetterInit)
        {
            parameter.SimulationEnde = parameter.SimulationAnfang;
            parameter.SimulationAnfang = parameter.SimulationAnfang - parameter.TWVorlauf;
            parameter.BerichtAnfang = parameter.SimulationAnfang;
            parameter.BerichtEnde = parameter.SimulationEnde;
        }

        // Every balance value is rounded with Math.Round(double, int), which rounds midpoints to
        // even by default and throws ArgumentOutOfRangeException for digit counts below 0 or above
        // 15. Most values use GenauigkeitVolumenbilanz. volumenfehler uses
        // GenauigkeitVolumenfehler and zeitschritt uses GenauigkeitZeitschrittlaenge.
        IBilanzDTO _tempBilanz = simulation.Bilanz;
        bilanzDaten.anfangsvolumen = Math.Round(_tempBilanz.AnfangsvolumenSystem, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.trockenwetterzufluss = Math.Round(_tempBilanz.Trockenwetterzuflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.ueberstauvolumen = Math.Round(_tempBilanz.InternerAbfluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.oberflaechenzufluss = Math.Round(_tempBilanz.Oberflaechenzuflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.externerzufluss = Math.Round(_tempBilanz.ExternerZufluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.restvolumen = Math.Round(_tempBilanz.Restvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.volumenfehler = Math.Round(_tempBilanz.Volumenfehler, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenfehler);
        bilanzDaten.zeitschritt = Math.Round(_tempBilanz.DurchschnittlicherZeitschritt, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitZeitschrittlaenge);
        bilanzDaten.gesamtabfluss = Math.Round(_tempBilanz.Gesamtabflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.volumenOnlineAnpassung = Math.Round(_tempBilanz.VolumenOnlineAnpassung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        // The edge dictionary and both counters are reset here, so each call builds them from
        // scratch. anzahlEinstau and anzahlUeberstau are only incremented in the node loop below.
        bilanzDaten.listeKanten = new System.Collections.Generic.Dictionary<int, MaxDatenKante>();
        bilanzDaten.anzahlEinstau = 0;
        bilanzDaten.anzahlUeberstau = 0;
        bilanzDaten.zuflussAus2D = Math.Round(_tempBilanz.Risozuflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.abflussAn2D = Math.Round(_tempBilanz.Risoabflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.abflussAuslaesse = Math.Round(_tempBilanz.AuslassAbflussvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.versickerung = Math.Round(_tempBilanz.Versickerung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.abflussOhneWasserrueckfuehrung = Math.Round(_tempBilanz.AbflussvolumenUeberSchaechteOhneWasserrueckfuehrung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);

        // This area is rounded to a fixed 4 decimals rather than a configured precision.
        bilanzDaten.flaecheMit2DAbflussbildung = Math.Round(_tempBilanz.RisoFlaecheMit2DAbflussbildung, 4);
        bilanzDaten.zuflussDurchEffektivenRegen2D = Math.Round(_tempBilanz.RisoEffektiverRegen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.zuflussAusKanalnetz2D = Math.Round(_tempBilanz.RisoZuflussvolumenLautRisoSurf, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.zuflussModelrand2D = Math.Round(_tempBilanz.RisoZuflussvolumenModellrand, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.abflussAnKanalnetz2D = Math.Round(_tempBilanz.RisoAbflussvolumenLautRisoSurf, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.abflussModelrand2D = Math.Round(_tempBilanz.RisoAbflussvolumenModellrand, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.restvolumen2D = Math.Round(_tempBilanz.RisoRestvolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        bilanzDaten.volumenfehler2D = Math.Round(_tempBilanz.RisoVolumenfehler, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);

        // The groundwater values are assigned only when either coupling flag is set; otherwise
        // both fields keep whatever value they already had.
        if (openGeoSysKopplungAktiv || wasserstandRandbedingungKopplungAktiv)
        {
            bilanzDaten.abflussGrundwasser = Math.Round(_tempBilanz.GrundwasserAbfluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
            bilanzDaten.zuflussGrundwasser = Math.Round(_tempBilanz.GrundwasserZufluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
        }
        // Builds one MaxDatenKante per KanteDO, keyed by Id; Dictionary.Add throws
        // ArgumentException on a duplicate Id. An element without an IKanteDTO still gets a
        // record, but only its name, id, kante and istSonderbauwerk are filled.
        foreach (KanteDO _tempElement in kantenListe)
        {
            MaxDatenKante _tempMaxDaten = new MaxDatenKante();
            _tempMaxDaten.bezeichnung = _tempElement.Name;
            _tempMaxDaten.id = _tempElement.Id;
            _tempMaxDaten.kante = _tempElement;
            // Every element that is not a RohrDO counts as Sonderbauwerk, PumpeDO included.
            _tempMaxDaten.istSonderbauwerk = !(_tempElement is RohrDO);

            IKanteDTO _tempDTO = _tempElement.DTO as IKanteDTO;
            if (_tempDTO != null)
            {
                _tempMaxDaten.durchfluss = Math.Round(_tempDTO.MaximalerDurchfluss, GenauigkeitDurchfluss);
                _tempMaxDaten.durchflussTrocken = _tempElement.DurchflussTrocken;
                _tempMaxDaten.geschwindigkeit = Math.Round(_tempDTO.MaximaleGeschwindigkeit, GenauigkeitGeschwindigkeit);
                _tempMaxDaten.froude = Math.Round(_tempDTO.MaximaleFroudeZahl, GenauigkeitGeschwindigkeit);
                _tempMaxDaten.wasserstand = Math.Round(_tempDTO.MaximalerWasserstand, GenauigkeitWasserstand);
                _tempMaxDaten.zeitpunktDurchfluss = _tempDTO.ZeitpunktMaximalerDurchfluss;
                _tempMaxDaten.zeitpunktGeschwindigkeit = _tempDTO.ZeitpunktMaximaleGeschwindigkeit;
                _tempMaxDaten.gangliniendauer = Math.Round(_tempDTO.GanglinieDauer, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitZeitschrittlaenge);
                _tempMaxDaten.ganglinienvolumen = Math.Round(_tempDTO.GanglinieVolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);

                if (_tempElement is RohrDO _tempRohr)
                {
                    // For a RohrDO, the maximum level at each end is raised to at least that end's
                    // SohlhoeheObenOr0 or SohlhoeheUntenOr0 before rounding. Example: level 101.20
                    // with height 101.35 reports 101.35; level 101.50 stays 101.50.
                    _tempMaxDaten.wasserstandOben = Math.Round(_tempDTO.MaximalerWasserstandOben < _tempRohr.SohlhoeheObenOr0 ? _tempRohr.SohlhoeheObenOr0 : _tempDTO.MaximalerWasserstandOben, GenauigkeitWasserstand);
                    _tempMaxDaten.wasserstandUnten = Math.Round(_tempDTO.MaximalerWasserstandUnten < _tempRohr.SohlhoeheUntenOr0 ? _tempRohr.SohlhoeheUntenOr0 : _tempDTO.MaximalerWasserstandUnten, GenauigkeitWasserstand);
                    // The shear stress and deposition figures come from the IRohrDTO view of the
                    // same DTO. All five are rounded with GenauigkeitWasserstand.
                    _tempMaxDaten.wandschubspannung = Math.Round((_tempDTO as IRohrDTO).Wandschubspannung, GenauigkeitWasserstand);
                    _tempMaxDaten.wandschubspannungMin = Math.Round((_tempDTO as IRohrDTO).WandschubspannungMin, GenauigkeitWasserstand);
                    _tempMaxDaten.zeitOhneAblagerung = Math.Round((_tempDTO as IRohrDTO).ZeitOhneAblagerung, GenauigkeitWasserstand);
                    _tempMaxDaten.zeitMitAblagerung = Math.Round((_tempDTO as IRohrDTO).ZeitMitAblagerung, GenauigkeitWasserstand);
                    _tempMaxDaten.zeitMitAblagerungProzent = Math.Round((_tempDTO as IRohrDTO).ZeitMitAblagerungProzent, GenauigkeitWasserstand);
                }
                else
                {
                    // Elements other than RohrDO report the maximum levels unclamped.
                    _tempMaxDaten.wasserstandOben = Math.Round(_tempDTO.MaximalerWasserstandOben, GenauigkeitWasserstand);
                    _tempMaxDaten.wasserstandUnten = Math.Round(_tempDTO.MaximalerWasserstandUnten, GenauigkeitWasserstand);
                }
                _tempMaxDaten.zeitpunktWasserstandOben = _tempDTO.ZeitpunktMaximalerWasserstandOben;
                _tempMaxDaten.zeitpunktWasserstandUnten = _tempDTO.ZeitpunktMaximalerWasserstandUnten;
                _tempMaxDaten.anzahlZeitkritisch = _tempDTO.AnzahlZeitkritisch;
                _tempMaxDaten.rueckstauverhaeltnisMin = _tempDTO.RueckstauverhaeltnisMin;
                _tempMaxDaten.stabilitaetsindex = _tempDTO.StabilitaetsIndex;
                _tempMaxDaten.laengeSimulation = _tempDTO.LaengeSimulation;
            }
            bilanzDaten.listeKanten.Add(_tempMaxDaten.id, _tempMaxDaten);

            // For pumps whose Typ is not Statischeffizienz, row i of DBTabelle receives step i's
            // Dauer and Volumen from the pump DTO. The loop is bounded by Tabelle.Count but writes
            // DBTabelle, so DBTabelle needs at least that many rows.
            if (_tempElement is PumpeDO _tempPumpe)
            {
                IPumpeDTO _tempPumpenDTO = _tempPumpe.DTO as IPumpeDTO;
                if (_tempPumpenDTO != null && _tempPumpe.Typ != EPumpentyp.Statischeffizienz)
                {
                    for (int i = 0; i < _tempPumpe.Tabelle.Count; i++)
                    {
                        _tempPumpe.DBTabelle[i].Dauer = _tempPumpenDTO.StufeDauer(i);
                        _tempPumpe.DBTabelle[i].Volumen = _tempPumpenDTO.StufeVolumen(i);
                    }
                }
            }
            // The event frequency is computed only for elements with Ereignisbilanzierung set,
            // after the record has been added to listeKanten.
            if (_tempElement.Ereignisbilanzierung)
            {
                _tempMaxDaten.ereignisbilanz = _tempElement.BerechneEreignisHaeufigkeit();
            }
        }

        // The node dictionary and the outlet list are created fresh on every finish, like
        // listeKanten above.
        bilanzDaten.listeKnoten = new System.Collections.Generic.Dictionary<int, MaxDatenKnoten>();
        bilanzDaten.listeAuslassStoffe = new System.Collections.Generic.List<MaxDatenStoffAuslass>();
        foreach (KnotenDO _knotenLoop in knotenListe)
        {
            MaxDatenKnoten _tempMaxDaten = new MaxDatenKnoten();
            _tempMaxDaten.bezeichnung = _knotenLoop.Name;
            _tempMaxDaten.id = _knotenLoop.Id;
            IKnotenDTO _tempDTO = _knotenLoop.DTO as IKnotenDTO;
            // A node without an IKnotenDTO gets no record at all, unlike edges. The BauwerkDO pass
            // below indexes listeKnoten by node Id and so depends on this.
            if (_tempDTO != null)
            {
                // GetCurrentData is called before any maximum is read from the node DTO.
                _tempDTO.GetCurrentData();
                _tempMaxDaten.wasserstand = Math.Round(_tempDTO.MaximalerWasserstand, GenauigkeitWasserstand);
                _tempMaxDaten.zeitpunktWasserstand = _tempDTO.ZeitpunktMaximalerWasserstand;
                _tempMaxDaten.einstaudauer = Math.Round(_tempDTO.Einstaudauer, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitZeitschrittlaenge);
                // The count is taken on the rounded duration. A duration that rounds to 0 is not
                // counted: with GenauigkeitZeitschrittlaenge 1, a value of 0.04 becomes 0.0.
                if (_tempMaxDaten.einstaudauer > 0)
                {
                    bilanzDaten.anzahlEinstau++;
                }

                _tempMaxDaten.ueberstaudauer = Math.Round(_tempDTO.Ueberstaudauer, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitZeitschrittlaenge);
                if (_tempMaxDaten.ueberstaudauer > 0)
                {
                    bilanzDaten.anzahlUeberstau++;
                }

                // ueberstauvolumenAmEnde holds the current UeberstauVolumen and ueberstauvolumen
                // holds the maximum, both rounded with GenauigkeitDurchfluss. volumenfehler is
                // rounded to a fixed 2 decimals, and restvolumen is taken unrounded.
                _tempMaxDaten.ueberstauvolumenAmEnde = Math.Round(_tempDTO.UeberstauVolumen, GenauigkeitDurchfluss);
                _tempMaxDaten.ueberstauvolumen = Math.Round(_tempDTO.MaximalesUeberstauVolumen, GenauigkeitDurchfluss);
                _tempMaxDaten.durchfluss = Math.Round(_tempDTO.MaximalerDurchfluss, GenauigkeitDurchfluss);
                _tempMaxDaten.abflussvolumen = Math.Round(_tempDTO.AbflussvolumenSumme, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                _tempMaxDaten.summeAbfluss = Math.Round(_tempDTO.SummeAbfluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                _tempMaxDaten.summeZufluss = Math.Round(_tempDTO.SummeZufluss, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                _tempMaxDaten.volumenfehler = Math.Round(_tempDTO.Volumenfehler, 2);
                _tempMaxDaten.sohlhoehe = _knotenLoop.Sohlhoehe;
                _tempMaxDaten.anzahlZeitkritisch = _tempDTO.AnzahlZeitkritisch;
                _tempMaxDaten.zeitpunktDurchfluss = _tempDTO.ZeitpunktMaximalerDurchfluss;
                _tempMaxDaten.zeitpunktUeberstauvolumen = _tempDTO.ZeitpunkMaximalesUeberstauVolumen;
                _tempMaxDaten.restvolumen = _tempDTO.Volumen;
                // For a SpeicherbauwerkDO, results are written back onto the node object and also
                // into the record. The VersickerungselementDO branch runs only inside this one,
                // and its MaximalesVolumen then replaces the maxvolumen just set.
                if (_knotenLoop is SpeicherbauwerkDO _tempSpeicher)
                {
                    ISpeicherbauwerkDTO _speicherDTO = _tempSpeicher.DTO as ISpeicherbauwerkDTO;
                    _tempSpeicher.VerdunstungsVerlust = _speicherDTO.VerdunstungsVerlust;
                    _tempSpeicher.MaxVolumen = _speicherDTO.MaximalesVolumen;
                    _tempMaxDaten.maxvolumen = _tempSpeicher.MaxVolumen;
                    VersickerungselementDO _versickerung = _knotenLoop as VersickerungselementDO;
                    if (_versickerung != null)
                    {
                        IVersickerungselementDTO _versickerungDTO = _versickerung.DTO as IVersickerungselementDTO;
                        _versickerung.MaxVolumen = _versickerungDTO.MaximalesVolumen;
                        _tempMaxDaten.maxvolumen = _versickerung.MaxVolumen;
                        _versickerung.VersickerungsVerlust = _versickerungDTO.VersickerungsVerlust;
                    }
                }
                // stoffKonz is filled by position. The delegate captures i and increments it once
                // per substance, so stoffKonz[i] follows stoffliste order and needs at least
                // stoffliste.Count entries.
                if (gueteSimulation)
                {
                    int i = 0;
                    stoffliste.ForEach(delegate (StoffgroesseDO s)
                    {
                        _tempMaxDaten.stoffKonz[i].mittelkonzNetto = Math.Round(_tempDTO.MittelkonzentrationNetto(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxDaten.stoffKonz[i].mittelkonzGesamt = Math.Round(_tempDTO.Mittelkonzentration(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxDaten.stoffKonz[i].mittelkonzNetto85 = Math.Round(_tempDTO.Mittelkonzentration85Netto(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxDaten.stoffKonz[i].mittelkonzGesamt85 = Math.Round(_tempDTO.Mittelkonzentration85(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        // frachtZulauf and frachtAbfluss come from AbgabefrachtProtokoll, using
                        // the EMWABilanz value converted to int as the category argument.
                        _tempMaxDaten.stoffKonz[i].frachtZulauf = Math.Round(_tempDTO.AbgabefrachtProtokoll(s.Id, (int)EMWABilanz.EinsSonstige), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitFracht);
                        _tempMaxDaten.stoffKonz[i].frachtAbfluss = Math.Round(_tempDTO.AbgabefrachtProtokoll(s.Id, (int)EMWABilanz.RisoAbflussAus), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitFracht);
                        _tempMaxDaten.stoffKonz[i].frachtUeberlauf = Math.Round(_tempDTO.AbgabefrachtUeberlauf(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitFracht);
                        _tempMaxDaten.stoffKonz[i].frachtAbgabe = Math.Round(_tempDTO.Abgabefracht(s.Id), Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitFracht);
                        i++;
                    });
                }
                // Exchange is a nullable bool, and GetValueOrDefault treats null as false.
                if (_knotenLoop.Exchange.GetValueOrDefault())
                {
                    _tempMaxDaten.risoBilaznIn = Math.Round(_tempDTO.ExchangeNodeRisoBilanzInExternal, GenauigkeitDurchfluss);
                    _tempMaxDaten.risoBilaznOut = Math.Round(_tempDTO.ExchangeNodeRisoBilanzOutExternal, GenauigkeitDurchfluss);
                    _tempMaxDaten.risoBilanzOutNetMin = Math.Round(_tempDTO.ExchangeNodeRisoBilanzOutNetMin, GenauigkeitDurchfluss);
                    _tempMaxDaten.risoBilanzOutNetMax = Math.Round(_tempDTO.ExchangeNodeRisoBilanzOutNetMax, GenauigkeitDurchfluss);
                    _tempMaxDaten.risoBilanzDirectManholeInflow = Math.Round(_tempDTO.ExchangeNodeRisoDirectManholeInflowExternal, GenauigkeitDurchfluss);
                    _tempMaxDaten.risoBilanzDirectManholeOutflow = Math.Round(_tempDTO.ExchangeNodeRisoDirectManholeOutflowExternal, GenauigkeitDurchfluss);
                }
                // The node record is added only in this DTO branch; a duplicate Id throws
                // ArgumentException.
                bilanzDaten.listeKnoten.Add(_tempMaxDaten.id, _tempMaxDaten);

                // An outlet record is made only for an AuslassDO in a quality simulation.
                // AuslassEckdaten is called once per field, eight times per substance, and each
                // result is rounded on its own.
                if (_knotenLoop is AuslassDO && gueteSimulation)
                {
                    MaxDatenStoffAuslass _tempMaxStoff = new MaxDatenStoffAuslass();
                    _tempMaxStoff.bezeichnung = _knotenLoop.Name;
                    _tempMaxStoff.id = _knotenLoop.Id;
                    int i = 0;
                    IAuslassDTO _tempDTOAuslass = _knotenLoop.DTO as IAuslassDTO;
                    stoffliste.ForEach(delegate (StoffgroesseDO s)
                    {
                        _tempMaxStoff.stoffKonz[i].eckdaten.konzNetto = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).KonzentrationNetto, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxStoff.stoffKonz[i].eckdaten.konzNetto85Proz = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Konzentration85Netto, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxStoff.stoffKonz[i].eckdaten.konz = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Konzentration, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxStoff.stoffKonz[i].eckdaten.konz85Proz = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Konzentration85, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitKonzentration);
                        _tempMaxStoff.stoffKonz[i].eckdaten.fracht = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Abgabefracht, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitFracht);
                        _tempMaxStoff.stoffKonz[i].eckdaten.dauer = _tempDTOAuslass.AuslassEckdaten(s.Id).Abgabedauer;
                        _tempMaxStoff.stoffKonz[i].eckdaten.volumen = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Abgabevolumen, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                        _tempMaxStoff.stoffKonz[i].eckdaten.fehlmenge = Math.Round(_tempDTOAuslass.AuslassEckdaten(s.Id).Abgabefehlmenge, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                        i++;
                    });
                    bilanzDaten.listeAuslassStoffe.Add(_tempMaxStoff);
                }
            }
        }
        // Bauwerk records go into a list in bauwerkListe order, not into a dictionary.
        bilanzDaten.listeBauwerke = new System.Collections.Generic.List<MaxDatenBauwerk>();
        foreach (BauwerkDO _bauwerkLoop in bauwerkListe)
        {
            MaxDatenBauwerk _tempMaxDaten = new MaxDatenBauwerk();
            _tempMaxDaten.id = _bauwerkLoop.Id;
            _tempMaxDaten.bauwerk = _bauwerkLoop.Name;

            // In a quality simulation this creates one zeroed BauwerkStoffFracht per substance, in
            // stoffliste order. The position-based accumulations below rely on that order. Without
            // quality simulation stoffFracht stays empty, which is why every freight step checks
            // gueteSimulation.
            if (gueteSimulation)
            {
                int i = 0;
                stoffliste.ForEach(delegate (StoffgroesseDO s)
                {
                    BauwerkStoffFracht _tempStoffFracht = new BauwerkStoffFracht();
                    _tempStoffFracht.frachtAbgabe = 0;
                    _tempStoffFracht.frachtDrosselabfluss = 0;
                    _tempStoffFracht.frachtFiktivesZentralbeckenEntlastung = 0;
                    _tempStoffFracht.frachtKlaeruebefluss = 0;
                    _tempStoffFracht.frachtUeberlauf = 0;
                    _tempStoffFracht.frachtUeberschuessigerZulauf = 0;
                    _tempStoffFracht.frachtZulauf = 0;
                    _tempStoffFracht.id = s.Id;
                    _tempStoffFracht.name = s.Name;
                    _tempMaxDaten.stoffFracht.Add(_tempStoffFracht);
                    i++;
                });
            }

            // 1. Ziele zusammensuchen
            foreach (Evdania.Business.Framework.BusinessEntity _referenzen in _bauwerkLoop.ListRefs)
            {
                // Each BauwerkKanteDO with Bilanz set adds its edge's Abgabefracht per substance
                // to frachtAbgabe and to one category picked by ZuDrosAnlage. A category not
                // covered by the switch adds only to frachtAbgabe. Example: a Zulauf edge with 3.2
                // raises both frachtAbgabe and frachtZulauf by 3.2.
                if (_referenzen is BauwerkKanteDO)
                {
                    BauwerkKanteDO _tempBWKante = _referenzen as BauwerkKanteDO;
                    if (_tempBWKante.Bilanz && _tempBWKante.KanteRef != null && gueteSimulation)
                    {
                        IKanteDTO _KanteDTO = _tempBWKante.KanteRef.DTO as IKanteDTO;
                        if (_KanteDTO != null)
                        {
                            int i = 0;
                            stoffliste.ForEach(delegate (StoffgroesseDO s)
                            {
                                double _tempValue = _KanteDTO.Abgabefracht(s.Id);
                                _tempMaxDaten.stoffFracht[i].frachtAbgabe += _tempValue;
                                switch (_tempBWKante.ZuDrosAnlage)
                                {
                                    case EZuDrosAnlage.Zulauf:
                                        _tempMaxDaten.stoffFracht[i].frachtZulauf += _tempValue;
                                        break;
                                    case EZuDrosAnlage.Ueberschuessiger_Zulauf:
                                        _tempMaxDaten.stoffFracht[i].frachtUeberschuessigerZulauf += _tempValue;
                                        break;
                                    case EZuDrosAnlage.Drosselabfluss:
                                        _tempMaxDaten.stoffFracht[i].frachtDrosselabfluss += _tempValue;
                                        break;
                                    case EZuDrosAnlage.Beckenueberlauf:
                                        _tempMaxDaten.stoffFracht[i].frachtUeberlauf += _tempValue;
                                        break;
                                    case EZuDrosAnlage.Klaeranlagenueberlauf:
                                        _tempMaxDaten.stoffFracht[i].frachtKlaeruebefluss += _tempValue;
                                        break;
                                }
                                i++;
                            });
                        }
                    }
                }
                // A referenced node must have Bilanz set and CanSimulate true. Its record is then
                // looked up in listeKnoten, which only holds nodes that had a DTO in the node
                // pass; a missing Id makes the indexer throw KeyNotFoundException.
                if (_referenzen is BauwerkKnotenDO)
                {
                    BauwerkKnotenDO _tempBWKnoten = _referenzen as BauwerkKnotenDO;
                    if (_tempBWKnoten.Bilanz && _tempBWKnoten.KnotenRef != null && _tempBWKnoten.KnotenRef.CanSimulate)
                    {
                        MaxDatenKnoten _tempMaxKnoten = bilanzDaten.listeKnoten[_tempBWKnoten.KnotenRef.Id];
                        // The nullable end-of-run overflow volume and rest volume are summed over
                        // all referenced nodes; null values are skipped.
                        if (_tempMaxKnoten.ueberstauvolumenAmEnde != null)
                        {
                        _tempMaxDaten.ueberstauvolumen += (double)_tempMaxKnoten.ueberstauvolumenAmEnde;
                        }
                        if (_tempMaxKnoten.restvolumen != null)
                        {
                        _tempMaxDaten.restvolumen += (double)_tempMaxKnoten.restvolumen;
                        }
                        // For a storage node this refreshes the node record's maxvolumen from the
                        // DTO and adds VolumenTrocken to the Bauwerk's anfangsvolumen. In a
                        // quality simulation it also adds each substance's Startkonzentration to
                        // frachtUeberschuessigerZulauf.
                        if (_tempBWKnoten.KnotenRef is SpeicherbauwerkDO _tempSpeicher) {
                            if (_tempSpeicher.DTO != null)
                            {
                                ISpeicherbauwerkDTO _tempDTO = _tempSpeicher.DTO as ISpeicherbauwerkDTO;
                                _tempMaxKnoten.maxvolumen = _tempDTO.MaximalesVolumen;
                            }
                            _tempMaxDaten.anfangsvolumen += _tempSpeicher.VolumenTrocken;
                            if (gueteSimulation)
                            {
                                int i = 0;
                                stoffliste.ForEach(delegate (StoffgroesseDO s)
                                {
                                    double _tempValueSpeicher = _tempSpeicher.Startkonzentration(s.Id);
                                    _tempMaxDaten.stoffFracht[i].frachtUeberschuessigerZulauf += _tempValueSpeicher;
                                    i++;
                                });
                            }
                        }
                    }
                }
            }

            // For each category the volume is always read. Duration, start and end are fetched
            // only when that volume is greater than 0; otherwise those fields keep their defaults.
            if (_bauwerkLoop.DTO != null)
            {
                IBauwerkDTO _bwDTO = _bauwerkLoop.DTO as IBauwerkDTO;

                _tempMaxDaten.volumenBeckenueberlauf = _bwDTO.GetVolume(EKategorieBauwerk.Beckenueberlauf);
                if (_tempMaxDaten.volumenBeckenueberlauf > 0)
                {
                    _tempMaxDaten.dauerBeckenueberlauf = _bwDTO.GetDauer(EKategorieBauwerk.Beckenueberlauf);
                    _tempMaxDaten.startBeckenueberlauf = _bwDTO.GetAnfangDurchfluss(EKategorieBauwerk.Beckenueberlauf);
                    _tempMaxDaten.endeBeckenueberlauf = _bwDTO.GetEndeDurchfluss(EKategorieBauwerk.Beckenueberlauf);
                }
                _tempMaxDaten.volumenDrosselabfluss = _bwDTO.GetVolume(EKategorieBauwerk.Drosselabfluss);
                if (_tempMaxDaten.volumenDrosselabfluss > 0)
                {
                    _tempMaxDaten.dauerDrosselabfluss = _bwDTO.GetDauer(EKategorieBauwerk.Drosselabfluss);
                    _tempMaxDaten.startDrosselabfluss = _bwDTO.GetAnfangDurchfluss(EKategorieBauwerk.Drosselabfluss);
                    _tempMaxDaten.endeDrosselabfluss = _bwDTO.GetEndeDurchfluss(EKategorieBauwerk.Drosselabfluss);
                }
                _tempMaxDaten.volumenKlaerueberlauf = _bwDTO.GetVolume(EKategorieBauwerk.Klaeranlagenueberlauf);
                if (_tempMaxDaten.volumenKlaerueberlauf > 0)
                {
                    _tempMaxDaten.dauerKlaerueberlauf = _bwDTO.GetDauer(EKategorieBauwerk.Klaeranlagenueberlauf);
                    _tempMaxDaten.startKlaerueberlauf = _bwDTO.GetAnfangDurchfluss(EKategorieBauwerk.Klaeranlagenueberlauf);
                    _tempMaxDaten.endeKlaerueberlauf = _bwDTO.GetEndeDurchfluss(EKategorieBauwerk.Klaeranlagenueberlauf);
                }
                _tempMaxDaten.volumenZulauf = _bwDTO.GetVolume(EKategorieBauwerk.Zulauf);
                if (_tempMaxDaten.volumenZulauf > 0)
                {
                    _tempMaxDaten.dauerZulauf = _bwDTO.GetDauer(EKategorieBauwerk.Zulauf);
                    _tempMaxDaten.startZulauf = _bwDTO.GetAnfangDurchfluss(EKategorieBauwerk.Zulauf);
                    _tempMaxDaten.endeZulauf = _bwDTO.GetEndeDurchfluss(EKategorieBauwerk.Zulauf);
                }
                _tempMaxDaten.maxVolumen = _bwDTO.GetMaxVolume();
                _tempMaxDaten.zeitpunktMaxVolumen = _bwDTO.GetTimeMaxVolume();
                _tempMaxDaten.maxDrosselabfluss = _bwDTO.GetMaxDrosselabfluss();

                // With Ereignisbilanzierung set, one event frequency is computed for each category
                // in BauwerkDO.EreignisKategorie.
                if (_bauwerkLoop.Ereignisbilanzierung)
                {
                    foreach (EBauwerkEreignis k in BauwerkDO.EreignisKategorie)
                    {
                        _tempMaxDaten.ereignisbilanz[k] = _bauwerkLoop.BerechneEreignisHaeufigkeit(k);
                    }
                }
                // Both conditions must hold: ArtDWAA166 equals Fiktives_Zentralbecken, and at
                // least one BauwerkKanteDO child has ZuDrosAnlage Drosselabfluss. Any stops at the
                // first match.
                _tempMaxDaten.isFiktivesZentralbecken = _bauwerkLoop.ArtDWAA166 == EMWBauwerkArtDWAA166.Fiktives_Zentralbecken &&
                                                     _bauwerkLoop.GetBauwerkElementList<BauwerkKanteDO>().Any(child => child.ZuDrosAnlage == EZuDrosAnlage.Drosselabfluss);
                if (_tempMaxDaten.isFiktivesZentralbecken)
                {
                    _tempMaxDaten.fiktivesZentralbeckenEntlastungsvolumen = _bwDTO.GetZentralbeckenEntlastungsvolumen();
                    if (gueteSimulation)
                    {
                        for (int i = 0; i < stoffliste.Count; i++)
                        {
                            // Unlike the other freight calls, GetZentralbeckenEntlastungsfracht
                            // takes the substance's position i rather than s.Id.
                            _tempMaxDaten.stoffFracht[i].frachtFiktivesZentralbeckenEntlastung = _bwDTO.GetZentralbeckenEntlastungsfracht(i);
                        }
                    }
                }
            }
            bilanzDaten.listeBauwerke.Add(_tempMaxDaten);
        }
        // listeStoffe is assigned the stoffliste reference itself. Each substance and each
        // AbwasserbehandlungDO is then connected to the ResultDatabase.
        if (gueteSimulation)
        {
            bilanzDaten.listeStoffe = stoffliste;
            stoffliste.ForEach(_tempStoff => _tempStoff.ConnectDTOToResultDB(ExtranSystem.ResultDatabase));
            extranSystem.GetList<AbwasserbehandlungDO>().ForEach(_tempKomp => _tempKomp.ConnectDTOToResultDB(ExtranSystem.ResultDatabase));
        }
        
        // Nash-Sutcliffe and DYMax are computed over BerichtAnfang to BerichtEnde. In a
        // NurTrockenwetterInit run these are the rewritten bounds from above. The same list
        // objects are then handed to bilanzDaten.
        foreach (AbweichungKante _tempElement in abweichungKanteListe)
        {
            _tempElement.BerechneNashSutcliffe(parameter.BerichtAnfang, parameter.BerichtEnde);
            _tempElement.BerechneDYMax(parameter.BerichtAnfang, parameter.BerichtEnde);
        }
        foreach (AbweichungKnoten _tempElement in abweichungKnotenListe)
        {
            _tempElement.BerechneNashSutcliffe(parameter.BerichtAnfang, parameter.BerichtEnde);
            _tempElement.BerechneDYMax(parameter.BerichtAnfang, parameter.BerichtEnde);
        }
        bilanzDaten.listeAbweichungKante = abweichungKanteListe;
        bilanzDaten.listeAbweichungKnoten = abweichungKnotenListe;

        // The street inlet dictionary always exists, but it is filled only when
        // m_dictStrassenablaufResultValues is not null. Entries are matched by Name and stored by
        // Id, and inlets without a matching Name are skipped.
        bilanzDaten.listeStrassenablauf = new System.Collections.Generic.Dictionary<int, MaxDatenStrassenablauf>();
        if(m_dictStrassenablaufResultValues != null)
            {
                foreach(StrassenablaufDO _tempElement in strassenablaufListe)
                {
                    MaxDatenStrassenablauf _tempMaxDaten = new MaxDatenStrassenablauf();

                    if(m_dictStrassenablaufResultValues.ContainsKey(_tempElement.Name))
                    {
                        StrassenablaufResultValues _tempStrassenablaufResults = m_dictStrassenablaufResultValues[_tempElement.Name];

                        _tempMaxDaten.id                    = _tempElement.Id;
                        _tempMaxDaten.bezeichnung           = _tempElement.Name;
                        _tempMaxDaten.risoBilanzDirectInflow  = _tempStrassenablaufResults.DirectInflowVolume;
                        _tempMaxDaten.risoBilanzDirectOutflow = _tempStrassenablaufResults.DirectOutflowVolume;

                        bilanzDaten.listeStrassenablauf.Add(_tempMaxDaten.id, _tempMaxDaten);
                    }
                }

                // Clearing after the loop means these collected values are reported only once.
                m_dictStrassenablaufResultValues.Clear();
            }

        // Test results are read from the simulation only when a ReportDatabase exists. Each result
        // is exported as soon as it is read.
        if (ExtranSystem.ReportDatabase != null)
        {
            string _key = null;
            double _value = 0;
            // Each call hands back the next key and value through the out parameters. The loop
            // stops once the call returns false.
            while (simulation.GetExtranTestResult(out _key, out _value))
            {
                ExtranTestResult _testResult = new ExtranTestResult();
                _testResult.Key = _key;
                _testResult.Value = _value;
                _testResult.ExportToResultDB(ExtranSystem.ReportDatabase);
            }
        }

        // WaitForReporter runs before EndTimestep is called on every registered IErgebnis.
        WaitForReporter();
        ergebnisReporter.ForEach(delegate (IErgebnis c)
        {
            c.EndTimestep();
        });

        // Each wave output is closed only if it was created.
        if (teilnetzWelle != null)
        {
            teilnetzWelle.Close();
        }
        if (teilnetzDBWelle != null)
        {
            teilnetzDBWelle.Close();
        }
        // The hotstart is written with the finish time. The finish event fires last, after every
        // result above has been written.
        WriteHotstart(args.Zeit);
        FireFinishEvent(args.Zeit);
    }
}
