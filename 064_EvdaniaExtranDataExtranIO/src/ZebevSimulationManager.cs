/*
 * Runs a ZEBEV sizing run. Open takes a parameter set and gets a simulation from ExtranFabrik. It
 * loads that simulation with curves, special profiles, nodes and pipes from extranSystem, works
 * out each pipe's peak runoff coefficient and its rain and foul inflows, settles the minimum rain
 * duration and design intensity, and opens the result reporters. Start copies rounded full-flow
 * values back onto the pipes, runs ZebevNetzverfolgung and then Finish, which hands maxima,
 * dry-weather data, statistics and the balance to every reporter and raises FinishEvent. Close
 * waits for pending reports, closes the reporters, clears all DTO references and closes the
 * simulation. Calls must come as Open, Start, Close, and errors are collected as text in
 * Fehlermeldungen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.ExtranIO.Properties;
using System.Reflection;
using static Evdania.Business.Framework.Configuration;

namespace Evdania.Extran.Data.ExtranIO
{
    public class ZebevSimulationManager : ExtranManager
    {
        #region Konstanten

        /// <summary>
        /// Decimal places for rounding, read from configuration when the class is first
        /// initialised; the rounding calls further down read the same settings from Cfg directly.
        /// </summary>
        private static int GenauigkeitWasserstand = Cfg.ExtranIO.GenauigkeitWasserstand;
        private static int GenauigkeitDurchfluss = Cfg.ExtranIO.GenauigkeitDurchfluss;
        private static int GenauigkeitGeschwindigkeit = Cfg.ExtranIO.GenauigkeitGeschwindigkeit;

        #endregion

        #region Gruppen
        // gruppenindex // solldeckung
        //   {neigungsgruppe,            fliesszeitgruppe, undu flaechan (%) } { 80% 90% 100% 110% }
        private static double[, , ] gruppe =
            {
                {
                    {0, 0, 0.10, 0.31}, {0.09, 0.09, 0.19, 0.38}, {0.18, 0.18, 0.27, 0.44}, 
                    {0.28, 0.28, 0.36, 0.51}, {0.37, 0.37, 0.44, 0.57}, {0.46, 0.46, 0.53, 0.64}, 
                    {0.55, 0.55, 0.61, 0.70}, {0.64, 0.64, 0.70, 0.77}, {0.74, 0.74, 0.78, 0.83},
                    {0.83, 0.83, 0.87, 0.90}, {0.92, 0.92, 0.95, 0.96}
                },
                {
                    {0.10, 0.15, 0.30, 0.46}, {0.18, 0.23, 0.37, 0.51}, {0.27, 0.31, 0.43, 0.56}, 
                    {0.35, 0.39, 0.50, 0.61}, {0.44, 0.47, 0.56, 0.66}, {0.52, 0.55, 0.63, 0.72}, 
                    {0.60, 0.63, 0.70, 0.77}, {0.68, 0.71, 0.76, 0.82}, {0.77, 0.79, 0.83, 0.87}, 
                    {0.86, 0.87, 0.89, 0.92}, {0.94, 0.95, 0.96, 0.97}
                },
                {
                    {0.15, 0.20, 0.45, 0.60}, {0.23, 0.28, 0.50, 0.64}, {0.31, 0.35, 0.55, 0.67}, 
                    {0.39, 0.42, 0.60, 0.71}, {0.47, 0.50, 0.65, 0.75}, {0.55, 0.58, 0.71, 0.79},
                    {0.62, 0.65, 0.76, 0.82}, {0.70, 0.72, 0.81, 0.86}, {0.78, 0.80, 0.86, 0.90}, 
                    {0.86, 0.88, 0.91, 0.93}, {0.94, 0.95, 0.96, 0.97}
                },
                {
                    {0.20, 0.30, 0.55, 0.75}, {0.28, 0.37, 0.59, 0.77}, {0.35, 0.43, 0.63, 0.80}, 
                    {0.42, 0.50, 0.68, 0.82}, {0.50, 0.56, 0.72, 0.84}, {0.58, 0.63, 0.76, 0.87},
                    {0.65, 0.70, 0.80, 0.89}, {0.72, 0.76, 0.84, 0.91}, {0.80, 0.83, 0.87, 0.93}, 
                    {0.88, 0.89, 0.93, 0.96}, {0.95, 0.96, 0.97, 0.98}
                }
            };
        #endregion

        #region Member-Variablen

        /// <summary>
        /// Simulation engine from ExtranFabrik; null until Open or CheckRohr sets it and again
        /// after Close, which uses that null to skip a second shutdown.
        /// </summary>
        private IExtranSimulation simulation;

        /// <summary>
        /// Bound to DoReport in the constructor; ReportDatenUebertragen starts it asynchronously
        /// through BeginInvoke.
        /// </summary>
        private DoReportCaller reportCaller;

        /// <summary>
        /// Liste der Knoten
        /// </summary>
        private List<KnotenDO> knotenListe;

        /// <summary>
        /// Liste der Kantenelemente
        /// </summary>
        private List<KanteDO> kantenListe;

        /// <summary>
        /// Berechnung laufend, Liste der Knoten
        /// </summary>
        private List<KnotenDO> knotenListeLaufend;

        /// <summary>
        /// Berechnung laufend, Liste der Kantenelemente
        /// </summary>
        private List<KanteDO> kantenListeLaufend;

        /// <summary>
        /// Liste der Rohr-Elemente
        /// </summary>
        private List<RohrDO> rohrListe;

        /// <summary>
        /// Schachtliste
        /// </summary>
        private List<SchachtDO> schachtListe;

        #endregion

        #region Parameter

        /// <summary>
        /// Parametersatz
        /// </summary>
        private ZebevParametersatzDO parameter;

        #endregion

        #region Felder

        /// <summary>
        /// Liste der ggf. aufgelaufenen Fehlermeldungen
        /// </summary>
        public List<string> Fehlermeldungen;

        #endregion

        #region Events

        /// <summary>
        /// Same signature as DoReport, so DoReport can be started asynchronously through
        /// reportCaller.
        /// </summary>
        private delegate void DoReportCaller(DateTime zeitpunkt, List<LaufendeDatenKante> laufendeKantenListe, List<LaufendeDatenKnoten> laufendeKnotenListe);

        /// <summary>
        /// Receives text progress reports; a handler may set abbruch on the arguments, and
        /// FireTextReportEvent hands that flag back to its caller.
        /// </summary>
        public delegate void ReportEventHandler(ReportEventArgs args);
        /// <summary>
        /// Raised from FireFinishEvent at the end of Finish with ProgrammTyp.Zebev and the rounded
        /// volume balance.
        /// </summary>
        public delegate void FinishEventHandler(ProgrammTyp programm, FinishEventArgs args);

        public event ReportEventHandler ReportEvent;
        public event FinishEventHandler FinishEvent;

        #endregion

        
        #region CSV
        /// <summary>
        /// When true, neither the series CSV reporter in Open nor the ZEBEV CSV file in Finish is
        /// produced, and their file names in the parameter set are cleared instead.
        /// </summary>
        public bool SuppressCSVOutput
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// CSV output starts suppressed; callers must set SuppressCSVOutput to false before Open
        /// and Start for any CSV file to be written.
        /// </summary>
        public ZebevSimulationManager()
        {
            SuppressCSVOutput = true;
            this.reportCaller = new DoReportCaller(this.DoReport);
        }

        /// <summary>
        /// When started through reportCaller this runs on a thread-pool thread; it first passes the
        /// edge data to every reporter, then the node data, so each reporter gets all edges of a
        /// time step before any node.
        /// </summary>
        private void DoReport(DateTime zeitpunkt, List<LaufendeDatenKante> laufendeKantenListe, List<LaufendeDatenKnoten> laufendeKnotenListe)
        {
            ergebnisReporter.ForEach(
                delegate(IErgebnis r)
                {
                    r.LaufendeDatenKante(zeitpunkt, laufendeKantenListe);
                });
            ergebnisReporter.ForEach(
                delegate(IErgebnis r)
                {
                    r.LaufendeDatenKnoten(zeitpunkt, laufendeKnotenListe);
                });
        }

        /// <summary>
        /// Handle of the latest asynchronous DoReport call; WaitForReporter blocks on it so that
        /// only one report runs at a time and Close does not close reporters while one is running.
        /// </summary>
        private IAsyncResult reportCallerResult;

        /// <summary>
        /// Result writers; Open adds the series CSV and database reporters to whatever the caller
        /// already put in through ErgebnisReporter, and each later stage passes its data to all of
        /// them.
        /// </summary>
        private List<IErgebnis> ergebnisReporter = new List<IErgebnis>();

        public List<IErgebnis> ErgebnisReporter
        {
            get
            {
                return ergebnisReporter;
            }
        }

        /// <summary>
        /// Maxima filled in by Finish; its two dictionaries are replaced on each call.
        /// </summary>
        private Bilanzdaten bilanzDaten = new Bilanzdaten();

        /// <summary>
        /// Bericht an den Aufrufer
        /// </summary>
        /// <param name="message">Bericht</param>
        /// <param name="status">Berichtsart</param>
        /// <returns>true falls Abbruch gewünsch wurde</returns>
        private bool FireTextReportEvent(String message, ReportState status)
        {
            // Without subscribers nobody can ask for cancellation, so false is returned.
            if (ReportEvent != null)
            {
                ReportEventArgs e = new ReportEventArgs();

                e.abbruch = false;
                e.abschnitt = message;
                e.simulationszeit = null;
                e.status = status;

                // Handlers run synchronously, so abbruch read afterwards holds whatever a handler
                // set.
                ReportEvent(e);

                return e.abbruch;
            }
            return false;
        }

        /// <summary>
        /// Benachrichtigung Programmende
        /// </summary>
        /// <param name="zeitpunkt"></param>
        private void FireFinishEvent(DateTime zeitpunkt)
        {
            if (FinishEvent != null)
            {
                FinishEventArgsExtran e = new FinishEventArgsExtran();
                e.simulationszeit = zeitpunkt;
                // Reads the balance from the simulation, so this must run before Close sets
                // simulation to null.
                IBilanzDTO bilanz = simulation.Bilanz;
                // The volume error uses its own precision setting; the four volumes share
                // GenauigkeitVolumenbilanz.
                e.volumenfehler = Math.Round(bilanz.Volumenfehler, Cfg.ExtranIO.GenauigkeitVolumenfehler);
                e.oberflaechenzufluss = Math.Round(bilanz.Oberflaechenzuflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                e.restvolumen = Math.Round(bilanz.Restvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                e.trockenwetterzufluss = Math.Round(bilanz.Trockenwetterzuflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                e.gesamtabfluss = Math.Round(bilanz.Gesamtabflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                FinishEvent(ProgrammTyp.Zebev, e);
            }
        }

        /// <summary>
        /// Listen der zu berechnenden Elemente
        /// </summary>
        private void InitListen()
        {
            // Fresh lists are read from extranSystem on every Open.
            rohrListe = extranSystem.GetList<RohrDO>();
            schachtListe = extranSystem.GetList<SchachtDO>();
            kantenListe = extranSystem.GetList<KanteDO>();
            knotenListe = extranSystem.GetList<KnotenDO>();
            // The running lists are new list instances holding the same elements, so changing
            // their membership leaves kantenListe and knotenListe untouched.
            kantenListeLaufend = new List<KanteDO>(kantenListe);
            knotenListeLaufend = new List<KnotenDO>(knotenListe);
            // Every edge, not only pipes, gets a MaxZebev object here, which Finish relies on when
            // it reads QSchmutzSumme for all edges; PsiS is reset to 0 so a pipe without profile,
            // skipped in DatenUebertragen, does not keep an earlier value.
            foreach (KanteDO kante in kantenListe)
            {
                if (kante.MaxZebev == null)
                {
                    kante.MaxZebev = new KanteMaxZebev();
                    kante.MaxZebev.Kante = kante.Name;
                    kante.MaxZebev.KanteRef = kante;
                }
                kante.MaxZebev.PsiS = 0.0;
            }
        }

        /// <summary>
        /// warte bis die Ausgabe-Routine fertig ist
        /// </summary>
        private void WaitForReporter()
        {
            // No-op when no asynchronous report was started or the last one has finished;
            // otherwise blocks until DoReport returns.
            if (reportCallerResult != null && !reportCallerResult.IsCompleted)
            {
                reportCallerResult.AsyncWaitHandle.WaitOne();
            }
        }


        /// <summary>
        /// Registers the model objects with the simulation in the order curves, special profiles,
        /// nodes, pipes, storing the returned DTO on the objects that need it later; meanwhile it
        /// sums pipe catchment areas to derive the mean slope class and, if none is given, the
        /// minimum rain duration.
        /// </summary>
        private void DatenUebertragen(IRegenutilKostra regenutilKostra)
        {
            #region Kurven übertragen.
            extranSystem.GetList<KurveDO>().ForEach(
                delegate(KurveDO s)
                {
                    simulation.Add(s);
                });
            #endregion

            #region Sonderprofile übertragen.
            extranSystem.GetList<SonderprofilDO>().ForEach(
                delegate(SonderprofilDO s)
                {
                    // Only special profiles referenced by at least one object are passed on;
                    // unreferenced ones get no DTO.
                    if (s.ListRefs.Count > 0)
                    {
                        s.DTO = simulation.Add(s);
                    }
                });
            extranSystem.GetList<OffenesSonderprofilDO>().ForEach(
                delegate(OffenesSonderprofilDO s)
                {
                    if (s.ListRefs.Count > 0)
                    {
                        simulation.Add(s);
                    }
                });
            #endregion

            #region Schächte übertragen.
            schachtListe.ForEach(
                delegate(SchachtDO s)
                {
                    s.DTO = simulation.Add(s);
                });
            extranSystem.GetList<AuslassDO>().ForEach(
                delegate(AuslassDO s)
                {
                    s.DTO = simulation.Add(s);
                });
            extranSystem.GetList<SpeicherschachtDO>().ForEach(
                delegate(SpeicherschachtDO s)
                {
                    s.DTO = simulation.Add(s);
                });
            extranSystem.GetList<VersickerungselementDO>().ForEach(
                delegate(VersickerungselementDO s)
                {
                    s.DTO = simulation.Add(s);
                });
            extranSystem.GetList<AbzweigDO>().ForEach(
                delegate(AbzweigDO s)
                {
                    s.DTO = simulation.Add(s);
                });
            #endregion

            #region Rohre übertragen.
            // Area-weighted accumulators over pipes with a profile: total area, impervious area,
            // and slope class times area.
            Double gesamtflaeche = 0;
            Double undurchlaessigeFläche = 0.0;
            Double neigung = 0;
            rohrListe.ForEach(
                delegate(RohrDO s)
                {
                    // nur welche mit Profil
                    if (s.Geometrie1 > 0)
                    {
                        // Gesamtflaeche is copied from the reach first, and the pipe is added to
                        // the simulation only after SpitzenabflussbeiwertBerechnen has filled
                        // MaxZebev with psiS and the inflows.
                        HaltungHystemDO haltung = s.GetHaltungHystem();
                        s.Gesamtflaeche = haltung.Gesamtflaeche;
                        SpitzenabflussbeiwertBerechnen(s, regenutilKostra);

                        s.DTO = simulation.Add(s);

                        gesamtflaeche += s.Gesamtflaeche;
                        undurchlaessigeFläche += haltung.UndurchlaessigeFlaeche;
                        // Slope classes above 3 count as 3 here. Example: 2 area units in class 1
                        // and 1 unit in class 4 add 2*1 + 1*3 = 5.
                        neigung += Math.Min((int)haltung.Neigungsklasse, 3) * s.Gesamtflaeche;

                        // Optionale Profile (Haltung ausser Betrieb, Schacht ausser Betrieb) werden als normal behandelt
                        if ((s.Profiltyp == EProfiltyp.HaltungAusserBetrieb)
                            || (s.Profiltyp == EProfiltyp.SchachtAusserBetrieb))
                        {
                            s.Profiltyp = EProfiltyp.Kreis;
                        }
                        // Bei Neubemessung: Profiltyp als Kreis betrachten
                        if (((Int32) s.Profiltyp == (Int32) EProfiltyp.OptionalKreis) || ((Int32)s.Profiltyp == (Int32)EProfiltyp.OptionalEiProfil))
                        {
                            if (parameter.Neubemessung)
                            {
                                s.Profiltyp = EProfiltyp.Kreis;
                            }
                            else
                            {
                                s.Profiltyp = EProfiltyp.Kreis;
                            }
                        }
                    }
                });

            // The rain duration is derived only when none or 0 was given.
            if (!parameter.MinRegendauer.HasValue || parameter.MinRegendauer.Value == 0)
            {
                // Ermittlung der geforderten Regendauer
                if (gesamtflaeche > 0)
                {
                    // Impervious area divided by total area, a fraction from 0 to 1
                    // (SpitzenabflussbeiwertBerechnen uses the same ratio as a percentage).
                    Double kennzAnteilDurchlaessig = undurchlaessigeFläche / gesamtflaeche;

                    // Adding 0.5 and truncating rounds half up for these non-negative values.
                    // Continuing the example with total area 3: 5 / 3 = 1.67, plus 0.5 is 2.17,
                    // giving class 2.
                    parameter.MittlereNeigungsklasse = (int)((neigung / gesamtflaeche) + 0.5); // UCRound;

                    // Class 1 with at most half impervious gives 15; class 3 with more than half
                    // impervious gives 5; every other combination, such as class 2 from the
                    // example, gives 10.
                    if ((parameter.MittlereNeigungsklasse == 1) && (kennzAnteilDurchlaessig <= 0.5))
                    {
                        parameter.MinRegendauer = 15;
                    }
                    else
                        if ((parameter.MittlereNeigungsklasse == 3) && (kennzAnteilDurchlaessig > 0.5))
                        {
                            parameter.MinRegendauer = 5;
                        }
                        else
                        {
                            parameter.MinRegendauer = 10;
                        }
                }
                else
                {
                    // With no pipe area there is nothing to weight, so duration 10 and class 1 are
                    // used.
                    parameter.MinRegendauer = 10;
                    parameter.MittlereNeigungsklasse = 1;
                }
            }
            #endregion

            // Called last, once MinRegendauer and MittlereNeigungsklasse hold their final values.
            parameter.CalcBemessungsregenspende(regenutilKostra);
        }

        /// <summary>
        /// Must precede Start. The parameter set is prepared, the simulation initialised with it,
        /// lists and MaxZebev set up, objects transferred (which needs those lists and MaxZebev),
        /// topology checked, then reporters created and opened before master data is written to
        /// them.
        /// </summary>
        public void Open(ZebevParametersatzDO extpar, IRegenutilKostra regenutilKostra)
        {
            parameter = extpar;
            parameter.TransferListe(regenutilKostra);
            parameter.Wertanpassung();

            // evtl. aufgelaufene Fehlermeldungen zurücksetzen
            Fehlermeldungen = new List<string>();

            simulation = ExtranFabrik.GetFactory().Simulation;
            // Error events append the simulation's current error message to Fehlermeldungen, which
            // is why that list is recreated just above.
            simulation.ErrorEvent += new TimeStepEventHandler(simulation_ErrorEvent);

            simulation.Init(parameter);

            InitListen();

            DatenUebertragen(regenutilKostra);

            // Checked only after every object has been added.
            simulation.PruefeNetztopologie();

            //evtl. CSV-Ausgabe
            if ((!String.IsNullOrEmpty(parameter.SeriensimulationAusgabedatei)) && (!this.SuppressCSVOutput))
            {
                // Series CSV reporter exists only when an output file is set and CSV is not
                // suppressed; otherwise the file name in the parameter set is cleared below.
                ErgebnisSer ergebnis = new ErgebnisSer();
                ergebnis.Dateiname = parameter.SeriensimulationAusgabedatei;
                ergebnis.DirectoryHinweis = parameter.Dateiname;
                ergebnis.Kommentar1 = parameter.Kommentar1;
                ergebnis.Kommentar2 = parameter.Kommentar2;
                ergebnis.ExtranSystem = extranSystem;
                ergebnis.Programm = "ZEBEV";
                // ToString(3) writes three version components, major.minor.build.
                ergebnis.Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
                ergebnisReporter.Add(ergebnis);
            }
            else
            {
                this.parameter.SeriensimulationAusgabedatei = "";
            }

            //evtl. DB-Ausgabe
            if (extranSystem.ReportDatabase.IsOpen)
            {
                // A database reporter is added whenever the report database is open, whatever
                // SuppressCSVOutput holds.
                ReportDBZebev ergebnis = new ReportDBZebev();
                ergebnis.ExtranSystem = extranSystem;
                ergebnisReporter.Add(ergebnis);
            }

            // Opens every reporter, including those added by the caller through ErgebnisReporter,
            // before StammdatenUebertragen writes to them.
            ergebnisReporter.ForEach(delegate(IErgebnis r) { r.Open(); });

            // Datenstamm übertragen willkürlich hier
            StammdatenUebertragen();
        }

        /// <summary>
        /// Schacht, falls möglich, setzen
        /// </summary>
        /// <param name="knoten">Knoten</param>
        private void AddSchacht(KnotenDO knoten)
        {
            // Types are tested in this order and the first match picks the Add overload; a null
            // node, or one of none of these types, gets no new DTO.
            if (knoten is SpeicherschachtDO)
            {
                knoten.DTO = this.simulation.Add(knoten as SpeicherschachtDO);
            }
            else
                if (knoten is VersickerungselementDO)
                {
                    knoten.DTO = this.simulation.Add(knoten as VersickerungselementDO);
                }
                else
                    if (knoten is AuslassDO)
                    {
                        knoten.DTO = this.simulation.Add(knoten as AuslassDO);
                    }
                    else
                        if (knoten is SchachtDO)
                        {
                            knoten.DTO = this.simulation.Add(knoten as SchachtDO);
                        }
        }

        /// <summary>
        /// Rohr mit vorgeschalteten Objekten, falls möglich, setzen
        /// </summary>
        /// <param name="rohr">Rohr</param>
        public void CheckRohr(RohrDO rohr)
        {
            // Takes the simulation from the factory into the shared field without calling Init,
            // then adds the special profile and both end shafts before the pipe itself, the same
            // order DatenUebertragen uses.
            simulation = ExtranFabrik.GetFactory().Simulation;

            if (rohr.SonderprofilbezeichnungRef != null)
            {
                simulation.Add(rohr.SonderprofilbezeichnungRef);
            }
            AddSchacht(rohr.SchachtObenRef);
            AddSchacht(rohr.SchachtUntenRef);

            rohr.DTO = simulation.Add(rohr);
            // Validate runs on the new DTO before its full-flow values are read back onto the
            // pipe.
            rohr.DTO.Validate();
            rohr.DurchflussVollfuellung = Math.Round(((IRohrDTO)rohr.DTO).DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
            rohr.GeschwindigkeitVollfuellung = Math.Round(((IRohrDTO)rohr.DTO).GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
            // The cross-section area is rounded with the velocity precision, as in Start and
            // StammdatenUebertragen.
            rohr.Querschnitt = Math.Round(((IRohrDTO)rohr.DTO).FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
        }

        /// <summary>
        /// Stammdaten übertragen 
        /// </summary>
        private void StammdatenUebertragen()
        {
            // Without reporters nothing would receive the lists, so none are built.
            if (ergebnisReporter.Count() == 0)
            {
                return;
            }

            List<StammdatenElement> stammdatenElementListe = new List<StammdatenElement>();
            // A fresh edge list from extranSystem, hiding the field of the same name inside this
            // method.
            List<KanteDO> kantenListe = extranSystem.GetList<KanteDO>();
            foreach (KanteDO kante in kantenListe)
            {
                StammdatenElement stammdatenElement = new StammdatenElement();
                stammdatenElementListe.Add(stammdatenElement);
                stammdatenElement.bezeichnung = kante.Name;
                stammdatenElement.schachtOben = kante.SchachtOben;
                stammdatenElement.schachtUnten = kante.SchachtUnten;

                if (kante.SchachtObenRef != null)
                {
                    stammdatenElement.gelaendeOben = kante.SchachtObenRef.Gelaendehoehe;
                }
                if (kante.SchachtUntenRef != null)
                {
                    stammdatenElement.gelaendeUnten = kante.SchachtUntenRef.Gelaendehoehe;
                }

                // Bottom levels exist only for KanteSohleDO; other edges keep the element's
                // default values.
                if (kante is KanteSohleDO)
                {
                    stammdatenElement.sohleOben = (kante as KanteSohleDO).SohlhoeheObenOr0;
                    stammdatenElement.sohleUnten = (kante as KanteSohleDO).SohlhoeheUntenOr0;
                }

                if (kante is RohrDO)
                {
                    RohrDO rohr = kante as RohrDO;
                    // Profile height is Geometrie1 times 1000, e.g. 0.8 becomes 800.
                    stammdatenElement.profilhoehe = rohr.Geometrie1 * 1000;
                    stammdatenElement.haltungslaenge = rohr.Laenge;
                    rohr.DurchflussVollfuellung = stammdatenElement.qVoll;
                    rohr.GeschwindigkeitVollfuellung = stammdatenElement.vVoll;
                    if (rohr.Geometrie1 > 0)
                    {
                        stammdatenElement.qVoll = Math.Round(((IRohrDTO)rohr.DTO).DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
                        stammdatenElement.vVoll = Math.Round(((IRohrDTO)rohr.DTO).GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                        rohr.Querschnitt = Math.Round(((IRohrDTO)rohr.DTO).FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                    }

                    // Every pipe is flagged as modified, with or without profile.
                    rohr.SetModified();

                }
            }
            // All edge master data goes to the reporters before node master data.
            ergebnisReporter.ForEach(delegate(IErgebnis r) { r.StammdatenElement(stammdatenElementListe); });

            List<StammdatenKnoten> stammdateKnotenListe = new List<StammdatenKnoten>();
            foreach (KnotenDO knoten in knotenListe)
            {
                StammdatenKnoten stammdatenKnoten = new StammdatenKnoten();
                stammdateKnotenListe.Add(stammdatenKnoten);
                stammdatenKnoten.bezeichnung = knoten.Name;
                stammdatenKnoten.sohlhoehe = knoten.Sohlhoehe;
                // Scheitelhoehe is computed first so the value read next is current.
                knoten.BerechneScheitelhoehe();
                stammdatenKnoten.scheitelhoehe = knoten.Scheitelhoehe;
                stammdatenKnoten.gelaendehoehe = knoten.Gelaendehoehe;
            }
            ergebnisReporter.ForEach(delegate(IErgebnis r) { r.StammdatenKnoten(stammdateKnotenListe); });
        }

        /// <summary>
        /// ReportArbeit an Dispatcher-Thread übertragen
        /// </summary>
        private void ReportDatenUebertragen(DateTime zeitpunkt)
        {
            // Returns early without reporters, so no asynchronous call is started.
            if (ergebnisReporter.Count() == 0)
            {
                return;
            }

            // andernfalls parallele Auführung
            WaitForReporter();

            // Lists are built after waiting, carrying only name and id for each element of the
            // running edge and node lists.
            List<LaufendeDatenKante> laufendeKantenListe = new List<LaufendeDatenKante>();
            foreach (KanteDO kante in kantenListeLaufend)
            {
                LaufendeDatenKante laufendeDaten = new LaufendeDatenKante();
                laufendeKantenListe.Add(laufendeDaten);
                laufendeDaten.bezeichnung = kante.Name;
                laufendeDaten.id = kante.Id;
            }
            List<LaufendeDatenKnoten> laufendeKnotenListe = new List<LaufendeDatenKnoten>();
            foreach (KnotenDO knoten in knotenListeLaufend)
            {
                LaufendeDatenKnoten laufendeDaten = new LaufendeDatenKnoten();
                laufendeKnotenListe.Add(laufendeDaten);
                laufendeDaten.bezeichnung = knoten.Name;
                laufendeDaten.id = knoten.Id;
            }
            // BeginInvoke returns at once; the handle is kept for WaitForReporter, and no callback
            // or state is passed.
            reportCallerResult = reportCaller.BeginInvoke(zeitpunkt, laufendeKantenListe, laufendeKnotenListe, null, null);
        }

        /// <summary>
        /// Abschlussarbeiten nach Beendigung der Simulation 
        /// </summary>
        private void Finish()
        {
            // Collects results after the network run: per-edge and per-node maxima into
            // bilanzDaten, dry-weather values, network statistics, the balance for every reporter,
            // an optional ZEBEV CSV file and FinishEvent; it needs the simulation from Open.
            IBilanzDTO bilanz = simulation.Bilanz;

            // Keyed by element Id; Dictionary.Add throws ArgumentException if two edges share an
            // Id, and the same holds for nodes below.
            bilanzDaten.listeKanten = new Dictionary<int, MaxDatenKante>();
            foreach (KanteDO kante in kantenListe)
            {
                MaxDatenKante elem = new MaxDatenKante();
                elem.bezeichnung = kante.Name;
                elem.id = kante.Id;
                elem.kante = kante;
                if (kante is RohrDO)
                {
                    // Only pipes carry maxima; other edges are marked as special structures and
                    // keep default values.
                    elem.durchfluss = kante.MaxZebev.QAbfluss;
                    elem.geschwindigkeit = kante.MaxZebev.Geschwindigkeit;
                    // Water level is bottom level plus maximum depth, e.g. bottom 102.40 and Hoehe
                    // 0.35 give 102.75; the same depth is added at both ends.
                    elem.wasserstandOben = (kante as RohrDO).SohlhoeheObenOr0 + kante.MaxZebev.Hoehe;
                    elem.wasserstandUnten = (kante as RohrDO).SohlhoeheUntenOr0 + kante.MaxZebev.Hoehe;
                    elem.wasserstand = kante.MaxZebev.Hoehe;
                }
                elem.istSonderbauwerk = !(kante is RohrDO);
                bilanzDaten.listeKanten.Add(elem.id, elem);
            }
            bilanzDaten.listeKnoten = new Dictionary<int, MaxDatenKnoten>();
            foreach (KnotenDO knoten in knotenListe)
            {
                MaxDatenKnoten elem = new MaxDatenKnoten();
                elem.bezeichnung = knoten.Name;
                elem.id = knoten.Id;
                elem.sohlhoehe = knoten.Sohlhoehe;

                bilanzDaten.listeKnoten.Add(elem.id, elem);
            }


            // Waits for any pending asynchronous report before the reporters receive more data.
            WaitForReporter();

            #region TW-Daten

            List<TrockenDatenKante> listeKanten = new List<TrockenDatenKante>();
            foreach (KanteDO kante in kantenListe)
            {
                TrockenDatenKante elem = new TrockenDatenKante();
                elem.bezeichnung = kante.Name;
                // Foul flow sum is read for every edge, which works because InitListen gave each
                // one a MaxZebev; velocity is only set for pipes.
                elem.durchfluss = kante.MaxZebev.QSchmutzSumme;
                if (kante is RohrDO)
                {
                    elem.geschwindigkeit = (kante as RohrDO).GeschwindigkeitTrocken;
                }
                listeKanten.Add(elem);
            }
            ergebnisReporter.ForEach(delegate(IErgebnis r) { r.TrockenwetterElement(listeKanten); });
            #endregion

            WaitForReporter();

            // Fetches the object named Statistik and fills it from the current data before it is
            // handed on.
            NetzStatistik statistik = extranSystem.GetByName<NetzStatistik>("Statistik", true);
            statistik.CreateFromData(extranSystem, null);

            ergebnisReporter.ForEach(
                delegate(IErgebnis r)
                {
                    // The database reporter gets the statistics before Bilanz is called on it.
                    if (r is ReportDBZebev)
                    {
                        (r as ReportDBZebev).Statistik = statistik;
                    }
                    r.Bilanz(bilanzDaten);
                });

            #region Ausgabe ZEBEV-CSV
            if ((!String.IsNullOrEmpty(parameter.ZebevCSVAusgabedatei)) && (!this.SuppressCSVOutput))
            {
                // The ZEBEV CSV file comes from a one-off writer that is opened and closed at
                // once; it is not added to ergebnisReporter, so DoReport and Close never see it.
                ErgebnisZebevCSV ergebnis = new ErgebnisZebevCSV()
                {
                    ExtranSystem = extranSystem,
                    Dateiname = parameter.ZebevCSVAusgabedatei,
                    DirectoryHinweis = parameter.Dateiname,
                    Kommentar1 = parameter.Kommentar1,
                    Kommentar2 = parameter.Kommentar2,
                    Anwendername = parameter.Anwendername,
                    Parameter = parameter,
                    Statistik = statistik,
                    Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(3)
                };
                ergebnis.Open();
                ergebnis.Close();
            }
            else
            {
                this.parameter.ZebevCSVAusgabedatei = "";
            }
            #endregion

            // Stamped with the current wall-clock time.
            FireFinishEvent(DateTime.Now);
        }

        /// <summary>
        /// Takes the message from the simulation's Error property rather than from the event
        /// arguments.
        /// </summary>
        void simulation_ErrorEvent(ITimeStepEventArgs args)
        {
            Fehlermeldungen.Add(this.simulation.Error.Message);
        }

        /// <summary>
        /// Requires Open first, since it reads each pipe's DTO and MaxZebev; marks the parameter
        /// set for export and as created before the run.
        /// </summary>
        public void Start()
        {
            parameter.Export = true;
            parameter.SetCreated();

            // For pipes with a profile, full-flow discharge, velocity, area and hydraulic radius
            // are read from the DTO and rounded onto the pipe; area and hydraulic radius use the
            // velocity precision.
            rohrListe.ForEach(
                delegate(RohrDO r)
                {
                    // nur welche mit Profil
                    if (r.Geometrie1 > 0)
                    {
                        r.DurchflussVollfuellung = Math.Round(((IRohrDTO)r.DTO).DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
                        r.GeschwindigkeitVollfuellung = Math.Round(((IRohrDTO)r.DTO).GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                        r.Querschnitt = Math.Round(((IRohrDTO)r.DTO).FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                        r.MaxZebev.HydraulischerRadius = Math.Round(((IRohrDTO)r.DTO).HydraulischerRadius, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                    }
                });

            #region Netzverfolgung
            // Any exception from the network tracing is caught and its message recorded, and
            // Finish still runs afterwards, so results and FinishEvent are produced either way.
            try
                {
                    // Netzsortierung - Netzverfolgung
                    ZebevNetzverfolgung zebevNetzverfolgung = new ZebevNetzverfolgung();
                    // Progress reports from the tracing are turned into text reports while it
                    // runs.
                    zebevNetzverfolgung.ReportEvent += new ZebevNetzverfolgung.ReportEventHandler(netzverfolgung_ReportEvent);
                    zebevNetzverfolgung.Reihenfolge(parameter, 100);
                    // Detached after a normal return; an exception skips this line.
                    zebevNetzverfolgung.ReportEvent -= new ZebevNetzverfolgung.ReportEventHandler(netzverfolgung_ReportEvent);
                 

                }
                catch (Exception ex)
                {
                    // evtl. Fehlermeldung
                    Fehlermeldungen.Add(ex.Message);
                }
                #endregion

            Finish();
        }

        /// <summary>
        /// Formats the current step count with the BerechneteHaltungen resource and passes it on as
        /// a Simulation-state report.
        /// </summary>
        private void netzverfolgung_ReportEvent(ReportEventArgs args)
        {
            FireTextReportEvent(String.Format(Resources.BerechneteHaltungen, args.aktuellerSchritt), ReportState.Simulation);
        }

        /// <summary>
        /// Waits for pending reports and closes every reporter even when no simulation is open; the
        /// rest is skipped when simulation is null, e.g. after an earlier Close.
        /// </summary>
        public void Close()
        {
            WaitForReporter();

            ergebnisReporter.ForEach(delegate(IErgebnis r) { r.Close(); });

            if (simulation == null)
            {
                return;
            }
            // DTO-Referenz in allen Objekten zurücksetzen
            // zwar nicht gerade ideal aber anders gehts anscheinend nicht
            this.extranSystem.GetList<EvdaniaObjektDO>().ForEach(s => s.DTO = null);

            simulation.Close();
            // Set to null so a further Close only closes the reporters.
            simulation = null;
        }

        /// <summary>
        /// Computes the peak runoff coefficient psiS of one pipe and stores it, with the rain and
        /// foul inflows, in rohr.MaxZebev. gruppe is indexed [slope group 0..3, impervious tens
        /// 0..10, column]; the code reads column 3 as the 80 value, 2 as 90, 1 as 100 and 0 as 110.
        /// It interpolates twice: between table rows by impervious share, then between columns by
        /// the rain intensity R15n.
        /// </summary>
        private void SpitzenabflussbeiwertBerechnen(RohrDO rohr, IRegenutilKostra regenutilKostra)
        {
            double minSpitzenabflussbeiwert = this.parameter.MinSpitzenabflussbeiwert;
            double kritKennzAnteilUndurch = parameter.Bebauungsanteil;

            HaltungHystemDO haltInfo = rohr.GetHaltungHystem();

            double kennzAnteilDurchlaessigba;
            double psiS;
            double kennzTabellSpitzenabflussbei80;
            double kennzTabellSpitzenabflussbei90;
            double kennzTabellSpitzenabflussbei100;
            double kennzTabellSpitzenabflussbei110;

            // A reach without area uses row 0 of slope group 3 and a share of 0.
            if (haltInfo.Gesamtflaeche > 0)
            {
                // undurchlaessig = d_ax * d_ay
                kennzAnteilDurchlaessigba = (haltInfo.UndurchlaessigeFlaeche / haltInfo.Gesamtflaeche) * 100;

                // Neigungsklasse 1 to 4 maps to groups 0 to 3; higher classes stay at group 3.
                int neigungsgruppe = Math.Min((int)haltInfo.Neigungsklasse - 1, 3); ;
                // Row index is the tens digit of the impervious percentage, e.g. 35 % gives row 3.
                int durchlaessigkeitsgruppe = (int)(kennzAnteilDurchlaessigba * 0.1);
                // Rows end at index 10, so interpolation needs a row below 10; 100 % and above
                // take row 10 directly.
                if (durchlaessigkeitsgruppe < 10)
                {
                    // Linear interpolation between row g and g+1, with interpoldif the distance
                    // below the upper row's percentage. Example: 35 % in slope group 0, column 1:
                    // interpoldif = 40 - 35 = 5, so 0.37 - 5 * (0.37 - 0.28) * 0.1 = 0.325,
                    // halfway between rows 3 and 4.
                    double interpoldif = (durchlaessigkeitsgruppe + 1) * 10 - kennzAnteilDurchlaessigba;
                    kennzTabellSpitzenabflussbei80 = gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 3] - interpoldif * (gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 3] - gruppe[neigungsgruppe, durchlaessigkeitsgruppe, 3]) * 0.1;
                    kennzTabellSpitzenabflussbei90 = gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 2] - interpoldif * (gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 2] - gruppe[neigungsgruppe, durchlaessigkeitsgruppe, 2]) * 0.1;
                    kennzTabellSpitzenabflussbei100 = gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 1] - interpoldif * (gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 1] - gruppe[neigungsgruppe, durchlaessigkeitsgruppe, 1]) * 0.1;
                    kennzTabellSpitzenabflussbei110 = gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 0] - interpoldif * (gruppe[neigungsgruppe, durchlaessigkeitsgruppe + 1, 0] - gruppe[neigungsgruppe, durchlaessigkeitsgruppe, 0]) * 0.1;
                }
                else
                {
                    // (10% vollund.) siehe Tabelle
                    kennzTabellSpitzenabflussbei80 = gruppe[neigungsgruppe, 10, 3];
                    kennzTabellSpitzenabflussbei90 = gruppe[neigungsgruppe, 10, 2];
                    kennzTabellSpitzenabflussbei100 = gruppe[neigungsgruppe, 10, 1];
                    kennzTabellSpitzenabflussbei110 = gruppe[neigungsgruppe, 10, 0];
                }
            }
            else
            {
                kennzAnteilDurchlaessigba = 0;
                int neigungsgruppe = 3;
                kennzTabellSpitzenabflussbei80 = gruppe[neigungsgruppe, 0, 3];
                kennzTabellSpitzenabflussbei90 = gruppe[neigungsgruppe, 0, 2];
                kennzTabellSpitzenabflussbei100 = gruppe[neigungsgruppe, 0, 1];
                kennzTabellSpitzenabflussbei110 = gruppe[neigungsgruppe, 0, 0];
            }

            double RSpend;
            // R15n decides which two columns are interpolated.
            RSpend = parameter.CalcBemessungsregenspendeR15n(regenutilKostra);
            if (RSpend <= 130)
            {
                // Up to 130 the coefficient runs linearly from the 110 value at 100 or below to
                // the 100 value at 130; e.g. R = 115 gives the midpoint of the two, and the result
                // is never below 0.
                psiS = Math.Max(kennzTabellSpitzenabflussbei100 - (130 - Math.Max(RSpend, 100)) * (kennzTabellSpitzenabflussbei100 - kennzTabellSpitzenabflussbei110) / 30, 0);
            }
            else
                if (RSpend <= 180)
                {
                    // Between 130 and 180 it moves from the 100 value to the 90 value, e.g. R =
                    // 155 lies halfway.
                    psiS = Math.Max(kennzTabellSpitzenabflussbei90 - (180 - RSpend) * (kennzTabellSpitzenabflussbei90 - kennzTabellSpitzenabflussbei100) / 50, 0);
                }
                else
                {
                    // Above 180 it moves from the 90 value to the 80 value, reached at 225; larger
                    // intensities are capped at 225.
                    psiS = Math.Max(kennzTabellSpitzenabflussbei80 - (225 - Math.Min(RSpend, 225)) * (kennzTabellSpitzenabflussbei80 - kennzTabellSpitzenabflussbei90) / 45, 0);
                }

            // The configured minimum applies only when the impervious percentage exceeds
            // Bebauungsanteil; less built-up reaches may stay below it.
            if (psiS < minSpitzenabflussbeiwert)
            {
                if (kennzAnteilDurchlaessigba > kritKennzAnteilUndurch)
                {
                    psiS = minSpitzenabflussbeiwert;
                }
            }

            // BerechneteHoehe and BerechneteBreite start from the pipe's own geometry; a missing
            // Geometrie2 gives width 0.
            rohr.MaxZebev.PsiS = psiS;
            rohr.MaxZebev.BerechneteHoehe = rohr.Geometrie1;
            // Rain inflow is intensity times psiS times area times 0.001 plus the constant rain
            // inflows, e.g. 150 * 0.4 * 2.0 * 0.001 = 0.12 before the constant part.
            rohr.MaxZebev.QRegen = parameter.Regenspende.Value * psiS * haltInfo.Gesamtflaeche * 0.001 + rohr.GetKonstantenRegenZufluss();
            // Foul inflow is the constant sub-catchment inflow plus the constant foul inflow.
            rohr.MaxZebev.QSchmutz = rohr.GetKonstantenZuflussTezg() + rohr.GetKonstantenSchmutzZufluss();
            if (rohr.Geometrie2.HasValue)
            {
                rohr.MaxZebev.BerechneteBreite = rohr.Geometrie2.Value;
            }
            else
            {
                rohr.MaxZebev.BerechneteBreite = 0;
            }
        }
    }
}
