/*
 * Holds the per-run state of an Extran simulation: element lists filtered from extranSystem,
 * report and coupling timestamps, flags for online, coupled and water-quality runs, and the events
 * that report progress and the final balance to callers. InitListen builds the lists. It puts
 * every edge, node and structure into the running report sets when there is no parameter set or
 * KompletteAusgabe is on, and otherwise decides from LaufendeAusgabe entries. It also prepares
 * measurement series for outlets and dischargers over the window from SimulationAnfang minus
 * TWVorlauf to SimulationEnde. The Fire* helpers raise ReportEvent and return the abbruch flag as
 * the handler left it, and DoReport passes running data to every registered reporter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Extran.Data.Control;

namespace Evdania.Extran.Data.ExtranIO
{
    public partial class ExtranSimulationManager : ExtranManager
    {
        /// <summary>
        /// Engine instance; FireFinishEvent reads its Bilanz, so it must be assigned before a
        /// subscribed finish event is raised.
        /// </summary>
        private IExtranSimulation simulation;
        /// <summary>
        /// Bound to DoReport in the constructor.
        /// </summary>
        private DoReportCaller reportCaller;

        // BauwerkDS
        private List<BauwerkDO> bauwerkListe;
        // KnotenDS
        private List<KnotenDO> knotenListe;
        // KantenDS
        private List<KanteDO> kantenListe;

        // Knoten die im Simulationsreport ausgegeben werden sollen
        private HashSet<KnotenDO> knotenListeLaufend;
        // Kanten die im Simulationsreport ausgegeben werden sollen
        private HashSet<KanteDO> kantenListeLaufend;
        // Bauwerke die im Simulationsreport ausgegeben werden sollen
        private HashSet<BauwerkDO> bauwerkeListeLaufend;
        // Kanten mit Ereignisbilanzierung, die nicht laufend ausgegeben werden
        private List<KanteDO> kantenListeEreignis;
        // Bauwerke mit Ereignisbilanzierung, die nicht laufend ausgegeben werden
        private List<BauwerkDO> bauwerkListeEreignis;

        // StoffgroesseDS
        private List<StoffgroesseDO> stoffliste;
        // RohrDS
        private List<RohrDO> rohrListe;
        // RohrDS zu Rohren mit Teileinzugsgebiet mit Zeitmuster
        private List<RohrDO> rohrZeitmusterListe;
        // SchachtDS
        private List<SchachtDO> schachtListe;
        // TeileinzugsgebietDS
        private List<TeileinzugsgebietDO> tezgListe;
        /// <summary>
        /// Subset of tezgListe whose FremdwasserparameterRef is set, rebuilt on each InitListen
        /// call.
        /// </summary>
        private List<TeileinzugsgebietDO> tezgFremdwasserListe;
        // AussengebietDS
        private List<AussengebietDO> aussgebListe;
        // AussengebietDS
        private List<AussengebietDO> aussgebZeitmusterListe;
        /// <summary>
        /// Dischargers that have a Zeitmuster and whose Herkunft is not eMessdaten.
        /// </summary>
        private List<EinzeleinleiterDO> einleiterZeitmusterListe;
        /// <summary>
        /// Dischargers with Herkunft eMessdaten and a MessdatenRef; filled only outside a data
        /// check and when a parameter set exists, and their series are prepared for the simulation
        /// window.
        /// </summary>
        private List<EinzeleinleiterDO> einleiterMessdatenListe;
        // EinzeleinleiterDS
        private List<EinzeleinleiterDO> einleiterFremdwasserListe;
        /// <summary>
        /// Distinct Zeitmuster objects of StoffEinzeleinleiter; a pattern shared by several
        /// dischargers is listed once.
        /// </summary>
        private List<ZeitmusterDO> stoffEinleiterZeitmListe;
        /// <summary>
        /// Outlets of type Zeitreihe that keep a MessdatenRef; those without one are switched to
        /// Frei instead.
        /// </summary>
        private List<AuslassDO> auslassMessdatenListe;
        /// <summary>
        /// Created empty in InitListen, like the other measurement and deviation lists below.
        /// </summary>
        private List<AbweichungKante> abweichungKanteListe;
        private List<MessdatenDO> steuerungMessdatenListe;
        private List<AbweichungKnoten> abweichungKnotenListe;
        /// <summary>
        /// If this and messdatenDurchflussListe are both empty after
        /// DeleteUnusedMessdatenAndPrepare, InitListen switches anpassungMessdaten off.
        /// </summary>
        private List<MessdatenDO> messdatenWasserstandListe;
        private List<MessdatenDO> messdatenDurchflussListe;
        private List<StrassenablaufDO> strassenablaufListe;

        // ParametersatzDS
        private ExtranParametersatzDO parameter;

        // Zeitpunkt der naechsten Berichtausgabe
        private DateTime naechsterZeitpunktBericht;

        // Zeitpunkt der naechsten Onlineanpassung
        private DateTime naechsterZeitpunktOnlineAnpassung;
        /// <summary>
        /// When true, and the run is not a data check, InitListen resets the Stoffgroesse values of
        /// catchments and dischargers.
        /// </summary>
        private bool gueteSimulation;

        private bool openGeoSysKopplungAktiv;

        /// <summary>
        /// Forced to false by InitListen when neither water-level nor flow measurement list has
        /// entries.
        /// </summary>
        private bool anpassungMessdaten;

        /// <summary>
        /// Per node, a series of time and water-level pairs.
        /// </summary>
        private Dictionary<KnotenDO, List<(DateTime Zeit, double Wasserstand)>> grundwasserkopplungListe;

        private bool wasserstandRandbedingungKopplungAktiv;
        
        public List<string> Fehlermeldungen;                 // Fehlerspeicher

        public Dictionary<string, ValidationType> Warnungen;
        public bool SuppressCSVOutput { get; set; }

        private ErgebnisWelle teilnetzWelle = null;
        private ReportDBWelle teilnetzDBWelle = null;
        private DateTime naechsterZeitpunktSystemzustand;

        public bool IsHEOnlineSim { get; set; }

        public OnlineAdjustmentOptions OnlineAdjustmentOptions { get; set; }

        private HystemSimulationManager hystemSimulation;

        private IKommunikationControl control;

        private KommunikationMitRiso _riso;

        private KommunikationMitOpenGeoSys openGeoSys;

        private int countWellen = 0;

        private Task reportCallerTask;

        private int anzahlErrorEvent;

        private Dictionary<string, ExchangeNode> m_dictExchangeNode;

        private Dictionary<string, StrassenablaufResultValues> m_dictStrassenablaufResultValues;

        internal PrognosisTransitionData PrognosisTransition { get; set; }

        public bool IsPrognosisRun => this.PrognosisTransition != null;

        public IExtranSimulation Simulation => this.simulation;

        public KommunikationControlFactory KommunikationControlFactory { get; set; } = 
            new KommunikationControlFactory(DefaultKommunikationControlFactory.Create);

        public TimeSpan OffsetSimulationTime { get; set; } = TimeSpan.Zero;
        
        private double m_CourantTime;

        private List<ImportWelleBasis> wellendateien = new List<ImportWelleBasis>();
        private List<IErgebnis> ergebnisReporter = new List<IErgebnis>();
        private Bilanzdaten bilanzDaten = new Bilanzdaten();

        /// <summary>
        /// Created signaled, so a wait on it passes until it is reset; AllowProceedWithHEOStep
        /// signals it again.
        /// </summary>
        private readonly ManualResetEvent _waitForHEOData = new ManualResetEvent(true);

        /// <summary>
        /// Starts at DateTime.MinValue, so the first FireReportEvent call always transfers data.
        /// </summary>
        private DateTime letzteUebertragung = DateTime.MinValue;

        /// <summary>
        /// Name of an environment variable, kept as a constant.
        /// </summary>
        private const string GenauigkeitDurchflussEnvVar = "HE_GENAUIGKEIT_DURCHFLUSS";

        private bool firstTimeStep = true;

        private DateTime naechsterTrockenwetterZeitpunktBericht = DateTime.MinValue;

        private DateTime naechsterZeitpunktControl = DateTime.MinValue;

        private DateTime naechsterZeitpunktGrundwasser = DateTime.MinValue;

        /// <summary>
        /// Zeitpunkt des letzten Zeitschritts - Zwischenlösung für Bericht1D!
        /// </summary>
        private DateTime letzterZeitpunkt = DateTime.MinValue;

        /// <summary>
        /// Zeitpunkt an dem der nächste Report für die Teilnetzergebnisse geschrieben wird.
        /// </summary>
        private DateTime naechsterZeitpunktTeilnetzausgabe = DateTime.MinValue;

        private bool firstInflow = true;

        private bool firstInflowWelle = true;

        public List<IErgebnis> ErgebnisReporter => ergebnisReporter;

        public event ReportEventHandler ReportEvent;
        public event WroteHotstartEventHandler WroteHotstartEvent;
        public event CampusViewHandler CampusViewData;

        public TimeSpan HEOLookForNewDataTimeSpan { get; set; }

        private DateTime NextUpdateZeitpunkt { get; set; }

        public ManualResetEvent WaitSimStepEvent { get; set; }

        /// <summary>
        /// Signaling the event releases any thread blocked on _waitForHEOData.
        /// </summary>
        public void AllowProceedWithHEOStep()
        {
            _waitForHEOData.Set();
        }

        public ManualResetEvent WaitUpdatedHEOInputs { get; private set; }

        public List<OnlineDatenaustausch> Datenaustausch { get; set; }

        /// <summary>
        /// Performance hints are on and CSV output is enabled by default; reportCaller is bound
        /// here so report calls reach DoReport.
        /// </summary>
        public ExtranSimulationManager()
        {
            MitPerformancehinweisen = true;
            SuppressCSVOutput = false;
            reportCaller = DoReport;
        }

        /// <summary>
        /// Each data kind goes to all reporters before the next kind: first edges, then nodes, then
        /// structures. Only reporters that implement IErgebnisZustandSimulation also receive the
        /// simulation state.
        /// </summary>
        private void DoReport(DateTime zeitpunkt, List<LaufendeDatenKante> laufendeKantenListe, List<LaufendeDatenKnoten> laufendeKnotenListe, List<LaufendeDatenBauwerke> laufendeBauwerkeListe, ZustandSimulation zustandSimulation)
        {
            ergebnisReporter.ForEach(r => r.LaufendeDatenKante(zeitpunkt, laufendeKantenListe));
            ergebnisReporter.ForEach(r => r.LaufendeDatenKnoten(zeitpunkt, laufendeKnotenListe));
            ergebnisReporter.ForEach(r => r.LaufendeDatenBauwerke(zeitpunkt, laufendeBauwerkeListe));
            // The Where filter on the interface makes the cast below valid.
            foreach (IErgebnis h in ergebnisReporter.Where(r => r is IErgebnisZustandSimulation))
            {
                ((IErgebnisZustandSimulation)h).ZustandSimulation(zeitpunkt, zustandSimulation);
            }
        }

        public UpdateHEOInputsDelegate UpdateHEOInputs { get; set; }

        public static LogHEODelegate LogHEO { get; set; }
        public UpdateSimTimeDelegate UpdateSimTime { get; set; }

        /// <summary>
        /// Returns false when nobody subscribes; otherwise returns the abbruch value the handler
        /// set, which starts as false.
        /// </summary>
        private bool FireSimpleReportEvent(DateTime zeitpunkt, ReportState status)
        {
            if (ReportEvent != null)
            {
                ReportEventArgs ae = new ReportEventArgs();
                ae.abbruch = false;
                ae.abschnitt = "";
                ae.simulationszeit = zeitpunkt;
                ae.status = status;
                ReportEvent(ae);
                return ae.abbruch;
            }
            return false;
        }

        /// <summary>
        /// Transfers report data at most once per whole second of simulation time, and always when
        /// the simulation finishes, then raises the plain report event.
        /// </summary>
        private bool FireReportEvent(DateTime zeitpunkt, ReportState status, double zeitschrittMin, double zeitschrittMax)
        {
            // Drops sub-second parts: 10:00:05.7 becomes 10:00:05.
            DateTime datum = new DateTime(zeitpunkt.Year, zeitpunkt.Month, zeitpunkt.Day, zeitpunkt.Hour, zeitpunkt.Minute, zeitpunkt.Second);
            // With a last transfer at 10:00:05.3, a step at 10:00:05.7 gives 10:00:05, which is
            // not later, so nothing is sent; a step at 10:00:06.1 gives 10:00:06 and is sent. On
            // FinishSimulation the third argument tells ReportDatenUebertragen whether this second
            // was already sent.
            if (datum > letzteUebertragung || status == ReportState.FinishSimulation)
            {
                ReportDatenUebertragen(zeitpunkt, status, datum <= letzteUebertragung, zeitschrittMin, zeitschrittMax);
            }
            // Stores the untruncated time even when no transfer happened, so the next comparison
            // runs against the latest step.
            letzteUebertragung = zeitpunkt;

            return FireSimpleReportEvent(zeitpunkt, status);
        }

        /// <summary>
        /// Text-only report: the message goes into abschnitt and simulationszeit stays null.
        /// </summary>
        private bool FireTextReportEvent(string message, ReportState status)
        {
            if (ReportEvent != null)
            {
                ReportEventArgs ae = new ReportEventArgs();
                ae.abbruch = false;
                ae.abschnitt = message;
                ae.simulationszeit = null;
                ae.status = status;
                ReportEvent(ae);
                return ae.abbruch;
            }
            return false;
        }

        /// <summary>
        /// Dry-weather progress; the section text is the localized label followed by the step
        /// number, and a null step returns false without raising the event.
        /// </summary>
        private bool FireTWReportEvent(ITimeStepEventArgs step)
        {
            if (step != null && ReportEvent != null)
            {
                ReportEventArgs ae = new ReportEventArgs();
                ae.abbruch = false;
                ae.simulationszeit = step.Zeit;
                ae.abschnitt = Resources.Trockenwetter + " " + step.Step;
                ae.status = ReportState.DryWeatherSimulation;
                ReportEvent(ae);
                return ae.abbruch;
            }
            return false;
        }

        public bool MitPerformancehinweisen { get; set; }

        public event FinishEventHandler FinishEvent;
        /// <summary>
        /// Nothing is computed when no handler is attached; otherwise each balance volume is
        /// rounded to the configured number of digits, with the volume error using its own
        /// precision.
        /// </summary>
        private void FireFinishEvent(DateTime zeitpunkt)
        {
            if (FinishEvent != null)
            {
                FinishEventArgsExtran ae = new FinishEventArgsExtran();
                ae.simulationszeit = zeitpunkt;

                var bilanz = simulation.Bilanz;
                // Volume error uses its own configured precision, separate from the volume balance
                // values below.
                ae.volumenfehler = Math.Round(bilanz.Volumenfehler, Cfg.ExtranIO.GenauigkeitVolumenfehler);
                ae.oberflaechenzufluss = Math.Round(bilanz.Oberflaechenzuflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                ae.restvolumen = Math.Round(bilanz.Restvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                ae.trockenwetterzufluss = Math.Round(bilanz.Trockenwetterzuflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                ae.gesamtabfluss = Math.Round(bilanz.Gesamtabflussvolumen, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                ae.anfangsvolumen = Math.Round(bilanz.AnfangsvolumenSystem, Cfg.ExtranIO.GenauigkeitVolumenbilanz);
                FinishEvent(ProgrammTyp.Extran, ae);
            }
        }

        public IKommunikationControl Control => control;

        /// <summary>
        /// Rebuilds all simulation lists from extranSystem. When dataCheckOnly is true, event
        /// separation and measurement preparation are skipped, because valid simulation times may
        /// not exist yet. A missing upper or lower shaft on an edge throws InvalidDataException
        /// unless ignoriereFehlendeSchaechte is set.
        /// </summary>
        private void InitListen(bool dataCheckOnly, bool ignoriereFehlendeSchaechte = false)
        {
            // RohrDS
            rohrListe = extranSystem.GetList<RohrDO>(e => e.CanSimulate);
            // SchachtDS
            schachtListe = extranSystem.GetList<SchachtDO>(e => e.CanSimulate);
            // KantenDS
            kantenListe = extranSystem.GetList<KanteDO>(e => e.CanSimulate);
            // KnotenDS
            knotenListe = extranSystem.GetList<KnotenDO>(e => e.CanSimulate);
            // BauwerkDS
            bauwerkListe = extranSystem.GetList<BauwerkDO>(e => e.CanSimulate);

            // Initialisieren
            kantenListeLaufend = new HashSet<KanteDO>();
            // New collections on every call, so a repeated call does not keep entries from an
            // earlier run.
            bauwerkeListeLaufend = new HashSet<BauwerkDO>();
            kantenListeEreignis = new List<KanteDO>();
            bauwerkListeEreignis = new List<BauwerkDO>();
            knotenListeLaufend = new HashSet<KnotenDO>();
            rohrZeitmusterListe = new List<RohrDO>();
            // TeileinzugsgebietDS
            tezgListe = extranSystem.GetList<TeileinzugsgebietDO>();
            // Catchments, outer areas and street inlets are read without the CanSimulate filter
            // used for edges, nodes and structures.
            tezgFremdwasserListe = tezgListe.Where(t => t.FremdwasserparameterRef != null).ToList();
            // AussengebietDO
            aussgebListe = extranSystem.GetList<AussengebietDO>();
            // Strassenablaeufe
            strassenablaufListe = extranSystem.GetList<StrassenablaufDO>();
            aussgebZeitmusterListe = new List<AussengebietDO>();
            auslassMessdatenListe = new List<AuslassDO>();
            einleiterZeitmusterListe = new List<EinzeleinleiterDO>();
            einleiterMessdatenListe = new List<EinzeleinleiterDO>();
            einleiterFremdwasserListe = new List<EinzeleinleiterDO>();
            abweichungKanteListe = new List<AbweichungKante>();
            steuerungMessdatenListe = new List<MessdatenDO>();
            abweichungKnotenListe = new List<AbweichungKnoten>();
            messdatenWasserstandListe = new List<MessdatenDO>();
            messdatenDurchflussListe = new List<MessdatenDO>();

            // Dry-weather inflows of the pipes are computed once the simulatable pipe list is
            // known.
            RohrDO.BerechneTwZufluesse(rohrListe);

            // Shared settings passed to SetEreignistrennung of every edge and structure.
            EreignisbilanzierungEinstellungDO einstellung = extranSystem.GetFirst<EreignisbilanzierungEinstellungDO>();

            kantenListe.ForEach(k =>
            {
                bool kantenListeInLaufendAufgenommen = false;
                // An edge is reported continuously when there is no parameter set, when
                // KompletteAusgabe is on, or when a LaufendeAusgabe for a non-node with the edge's
                // name belongs to the current parameter set.
                if (parameter == null || parameter.KompletteAusgabe ||
                    extranSystem.GetByNameCondition<LaufendeAusgabe>(k.Name, la => !la.IstKnoten && la.ParametersatzRef == parameter) != null)
                {
                    kantenListeLaufend.Add(k);
                    kantenListeInLaufendAufgenommen = true;
                }

                // Pipes whose catchment has a time pattern are collected for time-dependent
                // inflow.
                if (k is RohrDO)
                {
                    RohrDO rohr = k as RohrDO;
                    if (rohr.TeileinzugsgebietRef != null && rohr.TeileinzugsgebietRef.ZeitmusterRef != null)
                    {
                        rohrZeitmusterListe.Add(rohr);
                    }
                }

                // Thrown inside ForEach, so edges handled before the faulty one stay in the lists
                // already filled.
                if (k.SchachtObenRef == null || k.SchachtUntenRef == null)
                {
                    if (!ignoriereFehlendeSchaechte)
                    {
                        throw new InvalidDataException(string.Format(Resources.KnotenFehlt, k.Name));
                    }
                }

                // Event balancing lists only edges not already reported continuously, so no edge
                // is in both collections.
                if (k.Ereignisbilanzierung && !kantenListeInLaufendAufgenommen)
                {
                    kantenListeEreignis.Add(k);
                }
                
                // Event separation is set only for a real run, not for a data check.
                if (!dataCheckOnly)
                {
                    k.SetEreignistrennung(einstellung);
                }
            });

            knotenListe.ForEach(k =>
            {
                // Same selection as for edges, but the LaufendeAusgabe entry must be marked as a
                // node.
                if (parameter == null || parameter.KompletteAusgabe || extranSystem.GetByNameCondition<LaufendeAusgabe>(k.Name, la => la.IstKnoten && la.ParametersatzRef == parameter) != null)
                    knotenListeLaufend.Add(k);
                if (k is AuslassDO)
                {
                    AuslassDO auslass = k as AuslassDO;
                    // Any outlet type other than Konstant loses a stored constant water level, so
                    // it cannot act as a boundary condition for the other types.
                    if (auslass.Typ != EAuslasstyp.Konstant)
                        if (auslass.KonstanterWasserspiegel != null)
                            auslass.KonstanterWasserspiegel = null;
                        // Konst. Auslass/Selbsteinstellend kann zwar gleiche Werte anzeigen, dann wäre es auch problemlos, 
                        // aber es ist anzunehmen, dass dann meistens andere Randbedinungen gültig sind 
                }
            });

            bauwerkListe.ForEach(b =>
            {
                bool bauwerkeListeInLaufendAufgenommen = false;
                // Structures have no LaufendeAusgabe lookup: they are reported continuously only
                // with no parameter set or with KompletteAusgabe.
                if (parameter == null || parameter.KompletteAusgabe)
                {
                    bauwerkeListeLaufend.Add(b);
                    bauwerkeListeInLaufendAufgenommen = true;
                }

                // A structure is listed for event balancing only if it was not taken into the
                // continuous set.
                if (b.Ereignisbilanzierung && !bauwerkeListeInLaufendAufgenommen)
                {
                    bauwerkListeEreignis.Add(b);
                }

                if (!dataCheckOnly)
                {
                    b.SetEreignistrennung(einstellung);
                }

            });

            // Stays DateTime.MinValue when there is no parameter set.
            DateTime startTime = DateTime.MinValue;
            if (parameter != null)
            {
                //Für AuslassMessdaten, Einzeleinleiter in SetEreignistrennung und Strassenablauf
                startTime = parameter.SimulationAnfang;
                // The window starts before the simulation by the dry-weather lead time; for
                // example, a start at 12:00 with a six-hour TWVorlauf gives 06:00.
                startTime -= parameter.TWVorlauf;
            }

            if (!dataCheckOnly && parameter != null)
            {
                // Iterates over all outlets in the system, not only the simulatable nodes in
                // knotenListe.
                foreach (AuslassDO ausl in extranSystem.GetEnum<AuslassDO>())
                {
                    if (ausl.Typ == EAuslasstyp.Zeitreihe)
                    {
                        if (ausl.MessdatenRef == null)
                        {
                            // A Zeitreihe outlet without a measurement series is changed to a free
                            // outlet on the data object itself.
                            ausl.Typ = EAuslasstyp.Frei;
                        }
                        else
                        {
                            ausl.MessdatenRef.PrepareMessdatenSimulation(startTime, parameter.SimulationEnde);

                            auslassMessdatenListe.Add(ausl);
                            // Missing data yields a warning only; the outlet stays in the
                            // measurement list.
                            if (!ausl.MessdatenRef.MessdatenVorhanden())
                            {
                                ExtranSystem.Validator.AddErrorMessage(ValidationType.Warning, "EXTRAN", "Simulation", string
                                    .Format(Resources.KeineMessdatenAuslass, ausl.MessdatenRef.Name, ausl.Name));
                            }
                        }
                    }
                }
            }

            // Aussengebiete mit Zeitmuster
            aussgebListe.ForEach(k =>
            {
                // Outer areas with a time pattern are kept apart so their inflow can follow the
                // pattern.
                if (k.ZeitmusterRef != null)
                {
                    aussgebZeitmusterListe.Add(k);
                }
            });
            
            // Einleiter mit Zeitmuster
            List<EinzeleinleiterDO> einleiterListe = extranSystem.GetList<EinzeleinleiterDO>();
            einleiterListe.ForEach(e =>
            {
                // A discharger with a Zeitmuster and any Herkunft other than eMessdaten always
                // goes to the pattern list; one with Herkunft eMessdaten is taken only if it has a
                // MessdatenRef and this is not a data check.
                if (e.ZeitmusterRef != null && e.Herkunft != EHerkunft.eMessdaten)
                {
                    einleiterZeitmusterListe.Add(e);
                }
                else if (e.MessdatenRef != null && e.Herkunft == EHerkunft.eMessdaten
                                                && !dataCheckOnly)
                {
                    // Beim DataCheck kann es zu diesem Zeitpunkt noch keine gültigen Simulations-Zeitpunkte geben
                    if (parameter != null)
                    {
                        einleiterMessdatenListe.Add(e);
                        e.MessdatenRef.PrepareMessdatenSimulation(startTime, parameter.SimulationEnde);

                        // An empty series is reported as a warning, but the discharger stays in
                        // einleiterMessdatenListe.
                        if (!e.MessdatenRef.MessdatenVorhanden())
                        {
                            ExtranSystem.Validator.AddErrorMessage(ValidationType.Warning, "EXTRAN", "Simulation", string
                                .Format(Resources.KeineMessdatenEinzeleinleiter, e.MessdatenRef.Name, e.Name));
                        }
                    }
                }
                // Checked independently of the branches above, so a discharger can be in a pattern
                // or measurement list and in the infiltration list at the same time.
                if (e.FremdwasserparameterRef != null)
                {
                    einleiterFremdwasserListe.Add(e);
                }
            });

            // Zeitmuster der StoffEinzeleinleiter (TWHE-1585)
            stoffEinleiterZeitmListe = new List<ZeitmusterDO>();
            // Only StoffEinzeleinleiter with a time pattern are read.
            extranSystem.GetList<StoffEinzeleinleiterDO>(se => se.ZeitmusterRef != null)
                .ForEach(se =>
                         {
                             // A linear Contains check keeps the list free of duplicates.
                             if(!stoffEinleiterZeitmListe.Contains(se.ZeitmusterRef))
                                 stoffEinleiterZeitmListe.Add(se.ZeitmusterRef);
                         });

            // Substances are ordered by name, giving a stable order independent of storage order.
            stoffliste = extranSystem.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();
            
            if (gueteSimulation && !dataCheckOnly)
            {
                // Catchments are reset with false; dischargers also get the sorted substance list.
                tezgListe.ForEach(t => t.ResetStoffgroesse(false));
                einleiterListe.ForEach(t => t.ResetStoffgroesse(false, stoffliste));
            }

            // Runs after all lists exist, because the check below depends on what it leaves in the
            // water-level and flow measurement lists.
            DeleteUnusedMessdatenAndPrepare(dataCheckOnly);
            if (!messdatenWasserstandListe.Any() && !messdatenDurchflussListe.Any())
            {
                anpassungMessdaten = false;
            }
        }
    }
}
