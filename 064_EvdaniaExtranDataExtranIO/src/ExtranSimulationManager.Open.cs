/*
 * Prepares a hydraulic simulation run and offers two lighter uses of the same simulation engine.
 * Open takes a parameter set and resets the error state. It subscribes handlers on a new
 * simulation object from the factory, adjusts the dry-weather and hot-start flags, and hands over
 * options and model data. It then opens the inflow wave sources, the result reporters, the
 * partial-network output, an optional control interface and an optional groundwater coupling, and
 * finally sets the pipe inflow shares. DataCheckOnly runs the same initialization and data
 * transfer without a run and reads back full-flow values per pipe, while GetRohrKennlinie builds a
 * throwaway one-pipe simulation to compute flow and velocity curves.
 */
using System;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Linq;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;
using Extran.Data.Control;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Schnittstelle zu Extran:
    /// Weitergabe der Datenbankobjekte an die Simulation
    /// </summary>
    public partial class ExtranSimulationManager : ExtranManager
    {
        /// <summary>
        /// Later steps read knotenListe and rohrListe, so they come after InitListen, and the wave
        /// sources are read in two passes. The first pass only constructs each source so that
        /// anzahlWellen counts them; every node then sizes its inflow storage from that count
        /// before the second pass opens the sources with a running index.
        /// </summary>
        public void Open(ExtranParametersatzDO extpar)
        {
            // Resets the error counter so that a count from an earlier run does not carry into
            // this one.
            anzahlErrorEvent = 0;
            parameter = extpar;
            parameter.ErgebnisAusgabdateiVorprogramm = null;
            this.gueteSimulation = parameter.GueteSimulation;
            // The Hystem reference is optional; only when it exists does it get the
            // quality-simulation flag, as GueteSimulationTemp.
            if (this.parameter.HystemParametersatzRef != null)
            {
                this.parameter.HystemParametersatzRef.GueteSimulationTemp = this.parameter.GueteSimulation;
            }

            // Each Open starts with empty error and warning collections.
            InitFehlermeldungen();

            // Each Open takes a new simulation from the factory. The subscribed handlers are how
            // this class supplies inflow, processes time steps and reacts to errors and to the end
            // of the run.
            this.simulation = ExtranFabrik.GetFactory().Simulation;
            this.simulation.ErrorEvent += simulation_ErrorEvent;
            this.simulation.GetInflowEvent += simulation_GetInflowEvent;
            this.simulation.TimeStepEvent += simulation_TimeStepEvent;
            this.simulation.FinishEvent += simulation_FinishEvent;
            this.simulation.FinishDryWeatherEvent += simulation_FinishDryWeatherEvent;
            // A dry-weather input file means a hot start from it: dry-weather-only init and
            // dry-weather abort criteria are switched off, the dry-weather step becomes zero, and
            // the hot-start handler is subscribed. Otherwise, with only a dry-weather output file,
            // a simulated span under two minutes marks the run as init only; for example, 10:00 to
            // 10:01 gives 1 minute.
            if (!string.IsNullOrEmpty(this.parameter.TrockenwetterEingabedatei))
            {
                this.parameter.HotStart = true;
                this.parameter.NurTrockenwetterInit = false;
                this.parameter.TWMitAbbruchkriterien = false;
                this.parameter.TWZeitschritt = TimeSpan.Zero;
                this.simulation.HotStartEvent += simulation_HotStartEvent;
            }
            else if (!string.IsNullOrEmpty(this.parameter.TrockenwetterAusgabedatei))
            {
                var simulationsZeit = this.parameter.SimulationEnde - this.parameter.SimulationAnfang;
                if (simulationsZeit.TotalMinutes < 2)
                {
                    this.parameter.NurTrockenwetterInit = true;
                }
            }

            // Each model option goes to the simulation and, when a report database exists, is also
            // written there as an ExtranOption record.
            foreach (var option in (ExtranSystem as ExtranSystem).Options)
            {
                this.simulation.AddExtranOption(option.Key, option.Value);

                if (extranSystem.ReportDatabase != null)
                {
                    var keyValuePair = new ExtranOption() { Key = option.Key, Value = option.Value };
                    keyValuePair.ExportToResultDB(this.extranSystem.ReportDatabase);
                }
            }

            PreparePrognosisTransitionOptions();

            this.InitSimulation(this.parameter);

            // Online adjustment options decide when they are present; without them the parameter
            // set's OnlineAnpassung flag is used.
            anpassungMessdaten = OnlineAdjustmentOptions?.Enabled ?? parameter.OnlineAnpassung;

            this.InitListen(false, false);

            if (this.MitPerformancehinweisen)
            {
                var ph = new Performancehinweise();
                ph.TesteEindeutigkeit = false;
                ph.AnzahlRohre = this.rohrListe.Count();
                ph.AnzahlSchaechte = this.schachtListe.Count();
            }

            // Initialisiere Wasserstandskopplung
            var pathWasserstandRandbedingungKopplung = Path.Combine(this.ExtranSystem.ModelDatabase.DatabaseDirectory, "WasserstandRandbedingungKopplung.csv");
            // The coupling file is looked up in the model database directory. Node names from the
            // file are matched against knotenListe by name, and names with no matching node are
            // dropped. A name that repeats overwrites the earlier entry, and coupling counts as
            // active only if at least one node matched.
            if (File.Exists(pathWasserstandRandbedingungKopplung))
            {
                this.grundwasserkopplungListe = new Dictionary<KnotenDO, List<(DateTime, double)>>();

                foreach (var data in WasserstandRandbedingungKopplung.Read(pathWasserstandRandbedingungKopplung))
                {
                    var k = this.knotenListe.FirstOrDefault(k => k.Name == data.Key);
                    if (k != null)
                    {
                        this.grundwasserkopplungListe[k] = data.Value;
                    }
                }

                this.wasserstandRandbedingungKopplungAktiv = this.grundwasserkopplungListe.Count > 0;
            }

            #region HIllfsdatensatz fÃ¼r Anfangswasserstand
            BerechneAnfangswasserstand();
            #endregion

            this.DatenUebertragen();

            // Report and online-adjustment times start at simulation start.
            this.naechsterZeitpunktBericht = this.parameter.SimulationAnfang;

            this.naechsterZeitpunktOnlineAnpassung = this.parameter.SimulationAnfang;

            // The state snapshot falls due one interval, in minutes, after the start; for example,
            // a 15-minute interval with an 08:00 start gives 08:15. Without an interval it is set
            // to DateTime.MaxValue and is never reached.
            this.naechsterZeitpunktSystemzustand = this.parameter.IntervallSystemzustand is var intervall && intervall != null ?
                                                            this.parameter.SimulationAnfang + new TimeSpan(0, intervall.Value, 0) : DateTime.MaxValue;

            string wellendateinameHystemtraeger = "";

            int anzahlWellen = 0;

            ImportWelleDirekt importWelleHystemTraeger = null;

            // In a combined run that is not dry-weather only, the Hystem result file becomes the
            // first wave source and counts as one wave. Its file name is remembered so that the
            // file passes below can skip it.
            if (this.parameter.KombinierterRechenlauf && this.parameter.HystemParametersatzRef != null && !this.parameter.NurTrockenwetterzufluss)
            {
                wellendateinameHystemtraeger = this.parameter.HystemParametersatzRef.ErgebnisAusgabedatei;

                if (parameter.KeineWelleNachErgebnisDB)
                {
                    parameter.HystemParametersatzRef.WelleNachErgebnisDB = false;
                    parameter.HystemParametersatzRef.KeineWelleNachErgebnisDB = true;
                }

                parameter.HystemParametersatzRef.KeineWelleNachErgebnisDBHys = parameter.KeineWelleNachErgebnisDB;

                importWelleHystemTraeger = new ImportWelleDirekt(this.parameter.HystemParametersatzRef, this.extranSystem);

                this.wellendateien.Add(importWelleHystemTraeger);

                anzahlWellen++;
            }
            // All Wellendatei records are removed here; the second file pass adds one per opened
            // file.
            this.extranSystem.DeleteAll<Wellendatei>();
            // First pass: entries are skipped when they match the Hystem result file or the Hystem
            // wave file name, compared case-insensitively, or when they are blank. Files ending in
            // .idbr use the database importer, and all others use the file importer. Each
            // successful construction raises anzahlWellen; a failure is logged unless it is an
            // EvdaniaImportException, is added to Fehlermeldungen and is rethrown, which ends
            // Open.
            if (!this.parameter.NurTrockenwetterzufluss)
            {
                foreach (var w in this.parameter.Wellendatei)
                {
                    if (w.Equals(wellendateinameHystemtraeger, StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    if (this.parameter.KombinierterRechenlauf &&
                        this.parameter.HystemParametersatzRef != null &&
                        this.parameter.HystemParametersatzRef.Wellendateiname != null &&
                        w.Equals(this.parameter.HystemParametersatzRef.Wellendateiname, StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(w))
                    {
                        continue;
                    }
                    try
                    {
                        if (w.ToLower().EndsWith(".idbr"))
                        {
                            new ImportWelleDB(w, this.extranSystem) { DirectoryHinweis = this.parameter.Dateiname };
                        }
                        else
                        {
                            new ImportWelle(w, this.extranSystem) { DirectoryHinweis = this.parameter.Dateiname };
                        }

                        anzahlWellen++;
                    }
                    catch (Exception e)
                    {
                        if (!(e is EvdaniaImportException))
                        {
                            Logger.Log.Message(e);
                        }

                        this.Fehlermeldungen.Add(string.Format(Properties.Resources.FehlerWellendatei, e.Message));
                        throw;
                    }
                }
            }
            // Every node sizes its wave storage for the final count, running in parallel across
            // nodes.
            Parallel.ForEach(this.knotenListe, k => k.InitWelle(anzahlWellen));

            // The Hystem wave is opened before the file waves, so it takes the first countWellen
            // index. On a hot start the Hystem simulation writes its system state, and the first
            // time step is then read from DateTime.MinValue.
            if (importWelleHystemTraeger != null)
            {
                importWelleHystemTraeger.Open(false, this.countWellen++, true);
                this.hystemSimulation = importWelleHystemTraeger.HystemSimulation;

                if (!string.IsNullOrEmpty(extpar.TrockenwetterEingabedatei))
                {
                    this.hystemSimulation.SchreibeSystemzustand();
                }

                importWelleHystemTraeger.LeseNaechstenZeitschritt(DateTime.MinValue);
            }

            // Second pass with the same skip rules. Each source is now opened with the next
            // countWellen index, and database waves in a quality simulation have their substances
            // compared with the model.
            if (!this.parameter.NurTrockenwetterzufluss)
            {
                foreach (var wellendatei in this.parameter.Wellendatei)
                {
                    if (wellendatei.Equals(wellendateinameHystemtraeger, StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    if (this.parameter.KombinierterRechenlauf &&
                        this.parameter.HystemParametersatzRef != null &&
                        this.parameter.HystemParametersatzRef.Wellendateiname != null &&
                        wellendatei.Equals(this.parameter.HystemParametersatzRef.Wellendateiname, StringComparison.CurrentCultureIgnoreCase))
                    {
                        continue;
                    }
                    if (string.IsNullOrWhiteSpace(wellendatei))
                    {
                        continue;
                    }
                    try
                    {
                        ImportWelleBasis wb = null;

                        if (wellendatei.ToLower().EndsWith(".idbr"))
                        {
                            wb = new ImportWelleDB(wellendatei, this.extranSystem)
                            {
                                DirectoryHinweis = this.parameter.Dateiname
                            };
                        }
                        else
                        {
                            wb = new ImportWelle(wellendatei, this.extranSystem)
                            {
                                DirectoryHinweis = this.parameter.Dateiname
                            };
                        }

                        wb.Open(true, this.countWellen++, this.parameter.GueteSimulation);

                        if (wb is ImportWelleDB dbWelle && extpar.GueteSimulation)
                        {
                            CheckStoffe(dbWelle);
                        }

                        this.wellendateien.Add(wb);

                        // The record name is the path cut to 30 characters, while the full path is
                        // stored as Dateiname. For example, a 45-character path is named by its
                        // first 30 characters.
                        var bezeichnung = wellendatei.Length > 30 ? wellendatei.Substring(0, 30) : wellendatei;

                        // Der Ganzpfad, nur der erste Teil ist gekÃ¼rzt, bis zu 30 Zeichen
                        this.extranSystem.GetByName<Wellendatei>(bezeichnung, true).Dateiname = wellendatei;
                    }
                    catch (Exception e)
                    {
                        if (!(e is EvdaniaImportException))
                        {
                            Logger.Log.Message(e);
                        }

                        this.Fehlermeldungen.Add(string.Format(Properties.Resources.FehlerWellendatei, e.Message));
                        throw;
                    }
                }
            }

            // Series output is only set up when a file is given and CSV output is not suppressed;
            // otherwise the file name is set to empty. The version is written with three parts,
            // major.minor.build.
            if (!string.IsNullOrEmpty(this.parameter.SeriensimulationAusgabedatei) && !this.SuppressCSVOutput)
            {
                // Export-Datei
                this.ergebnisReporter.Add(new ErgebnisSer
                {
                    Dateiname = this.parameter.SeriensimulationAusgabedatei,
                    DirectoryHinweis = this.parameter.Dateiname,
                    Kommentar1 = this.parameter.Kommentar1,
                    Kommentar2 = this.parameter.Kommentar2,
                    ExtranSystem = this.extranSystem,
                    Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(3),
                });
            }
            else
            {
                this.parameter.SeriensimulationAusgabedatei = "";
            }

            // When CSV output is suppressed in a combined run, the Hystem running CSV output is
            // cleared too. The Kosim CSV file is cleared only when the Hystem run is a quality
            // simulation.
            if (this.SuppressCSVOutput && this.parameter.KombinierterRechenlauf && this.parameter.HystemParametersatzRef != null && !this.parameter.NurTrockenwetterzufluss)
            {
                if (!string.IsNullOrEmpty(this.parameter.HystemParametersatzRef.LaufendeAusgabedateiCSV))
                {
                    this.parameter.HystemParametersatzRef.LaufendeAusgabedateiCSV = "";
                }

                if (!string.IsNullOrEmpty(this.parameter.HystemParametersatzRef.KosimCSVDatei) && this.parameter.HystemParametersatzRef.GueteSimulation)
                {
                    this.parameter.HystemParametersatzRef.KosimCSVDatei = "";
                }
            }

            // The report database reporter is only added when that database is open.
            if (this.extranSystem.ReportDatabase != null && this.extranSystem.ReportDatabase.IsOpen)
            {
                this.ergebnisReporter.Add(new ReportDBExtran { ExtranSystem = extranSystem, IsHEOnlineSim = this.IsHEOnlineSim });
            }

            // Teilnetzausgabe vorbereiten

            if (!string.IsNullOrEmpty(this.parameter.TeilnetzAusgabedatei))
            {
                // For each named partial-network element that is found as an edge, the downstream
                // node is taken, or the upstream node if there is no downstream node. The HashSet
                // keeps each node name once, and names that are not edges are ignored.
                var startInfo = new StartinformationHystem
                {
                    ZeitpunktAnfang = this.parameter.SimulationAnfang,
                    ZeitpunktEnde = this.parameter.SimulationEnde,
                    SchachtListe = new List<KnotenDO>(),
                    Hystem = false
                };

                var bearbeiteteSchaechte = new HashSet<string>();

                foreach (var elementName in this.parameter.Teilnetzelemente)
                {
                    var kante = this.extranSystem.GetByName<KanteDO>(elementName);
                    if (kante != null)
                    {
                        KnotenDO schacht = kante.SchachtUntenRef;
                        if (schacht == null)
                        {
                            schacht = kante.SchachtObenRef;
                        }

                        if (schacht != null)
                        {
                            if (!bearbeiteteSchaechte.Contains(schacht.Name))
                            {
                                startInfo.SchachtListe.Add(schacht);
                                bearbeiteteSchaechte.Add(schacht.Name);
                            }
                        }
                    }
                }

                startInfo.StoffListe = this.stoffliste;

                // The value "idbr" or the report database's own file name means writing into the
                // report database. Any other .idbr path is resolved against the parameter file and
                // gets its own database, and any other name becomes a wave file.
                if (this.parameter.TeilnetzAusgabedatei.ToLower() == "idbr" || this.parameter.TeilnetzAusgabedatei.ToLower() == Path.GetFileName(this.extranSystem.ReportDatabaseName).ToLower())
                {
                    this.teilnetzDBWelle = new ReportDBWelle { ExtranSystem = this.extranSystem };
                    this.teilnetzDBWelle.Open(startInfo);
                }
                else if (Path.GetExtension(this.parameter.TeilnetzAusgabedatei).ToLower() == ".idbr")
                {
                    var teilnetzAusgabedatei = FormatBasis.ApplyDirectoryHinweis(this.parameter.TeilnetzAusgabedatei, this.parameter.Dateiname, true);
                    this.teilnetzDBWelle = new ReportDBWelle { ExtranSystem = this.extranSystem };
                    this.teilnetzDBWelle.Open(startInfo, teilnetzAusgabedatei);
                }
                else
                {
                    this.teilnetzWelle = new ErgebnisWelle
                    {
                        ExtranSystem = this.extranSystem,
                        Dateiname = this.parameter.TeilnetzAusgabedatei,
                        DirectoryHinweis = this.parameter.Dateiname,
                    };
                    this.teilnetzWelle.UseDirectoryHint();
                    this.teilnetzWelle.Kommentar1 = this.parameter.Kommentar1;
                    this.teilnetzWelle.Kommentar2 = this.parameter.Kommentar2;

                    this.teilnetzWelle.Open(startInfo);
                }
            }

            // All collected reporters are opened only after every one has been added.
            this.ergebnisReporter.ForEach(r => r.Open());

            // A failing control interface is recorded in Fehlermeldungen and rethrown, which ends
            // Open.
            if (this.parameter.ControlParameter != null)
            {
                try
                {
                    control = KommunikationControlFactory.Invoke(parameter.ControlParameter.NeueSchnittstelle, extranSystem);

                    control.Open(parameter);
                }
                catch (Exception e)
                {
                    this.Fehlermeldungen.Add(e.Message);
                    throw;
                }
            }

            // Groundwater coupling is flagged active before opening, and a failure while opening
            // is only logged, so Open continues.
            if (this.parameter.GrundwasserParameter != null)
            {
                openGeoSys = new KommunikationMitOpenGeoSys(extranSystem);
                openGeoSysKopplungAktiv = true;
                try
                {
                    openGeoSys.Open(parameter);
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                }
            }

            // An unset share defaults to 0. Pipes ending at an outlet get 0, and pipes running
            // from an outlet into a non-outlet get 1. For example, with a share of 0.5, a normal
            // pipe gets 0.5, a pipe into an outlet 0, a pipe from an outlet into a manhole 1, and
            // a pipe from outlet to outlet 0.
            var anteil = this.parameter.ZuflussanteilSchachtUnten.GetValueOrDefault();

            var rohre = this.extranSystem.GetList<RohrDO>();

            foreach (var rohr in rohre)
            {
                if (rohr.SchachtUntenRef.ElementTyp == EElementtypKnoten.Auslass)
                {
                    rohr.AnteilSchachtUntenExtran = 0;
                }
                else
                {
                    rohr.AnteilSchachtUntenExtran = anteil;
                }

                if (rohr.SchachtObenRef.ElementTyp == EElementtypKnoten.Auslass && rohr.SchachtUntenRef.ElementTyp != EElementtypKnoten.Auslass)
                {
                    rohr.AnteilSchachtUntenExtran = 1;
                }
            }
        }

        /// <summary>
        /// Warnings are only built when the substance check fails. Each flag adds one warning that
        /// lists the extra substances after the file name, separated by commas, for example "A, B,
        /// C".
        /// </summary>
        private void CheckStoffe(ImportWelleDB dbWelle)
        {
            if (!dbWelle.CheckStoffe(out var existingInModel, out var existingInDb, out var stoffeInModel, out var stoffeInDb))
            {
                if (existingInModel)
                {
                    var msg = Properties.Resources.MehrStoffeImModell + " " + dbWelle.Dateiname + ": ";
                    for (int i = 0; i < stoffeInModel.Count; i++)
                    {
                        msg += stoffeInModel[i];
                        if (i < stoffeInModel.Count - 1)
                        {
                            msg += ", ";
                        }
                    }
                    this.Warnungen.Add(msg, ValidationType.Warning);
                }

                if (existingInDb)
                {
                    var msg = Properties.Resources.MehrStoffeInWellendatei + " " + dbWelle.Dateiname + ": ";
                    for (int i = 0; i < stoffeInDb.Count; i++)
                    {
                        msg += stoffeInDb[i];
                        if (i < stoffeInDb.Count - 1)
                        {
                            msg += ", ";
                        }
                    }
                    this.Warnungen.Add(msg, ValidationType.Warning);
                }
            }
        }

        /// <summary>
        /// Holds the value that DataCheckOnly reads from the simulation.
        /// </summary>
        public double CourantTime
        {
            get { return m_CourantTime; }
        }

        public int AnzahlErrorEvent
        {
            get { return anzahlErrorEvent; }
            set { anzahlErrorEvent = value; }
        }

        /// <summary>
        /// Passes a null parameter set, so InitSimulation is skipped.
        /// </summary>
        public void DataCheckOnly()
        {
            DataCheckOnly(null, true);
        }

        /// <summary>
        /// Forwarded only while a simulation exists.
        /// </summary>
        public void Interacting(int withModel)
        {
            if (this.simulation != null)
            {
                this.simulation.Interacting(withModel);
            }
        }

        private void InitFehlermeldungen()
        {
            this.Fehlermeldungen = new List<string>();
            this.Warnungen = new Dictionary<string, ValidationType>();
        }

        /// <summary>
        /// Checks the data without starting a run. Problems are reported through the subscribed
        /// ErrorEvent handler.
        /// </summary>
        public void DataCheckOnly(ExtranParametersatzDO par, bool mitRohrbearbeitung = true, bool ignoriereFehlendeSchaechte = false)
        {
            this.parameter = par;

            InitFehlermeldungen();

            this.simulation = ExtranFabrik.GetFactory().Simulation;
            this.simulation.ErrorEvent += simulation_ErrorEvent;

            if (this.parameter != null)
            {
                this.InitSimulation(this.parameter);
            }

            this.InitListen(dataCheckOnly: true, ignoriereFehlendeSchaechte: ignoriereFehlendeSchaechte);

            // If the data transfer throws, the simulation is closed, disposed and set to null, and
            // the method returns without rethrowing. In that case the topology check and the
            // Courant time are skipped.
            try
            {
                this.DatenUebertragen();
            }
            catch
            {
                this.simulation.Close();
                this.simulation.Dispose();

                this.simulation = null;

                return;
            }

            this.simulation.PruefeNetztopologie();

            m_CourantTime = this.simulation.GetCourantTime();

            // Pipes with Geometrie1 of at least 0.002 and a DTO get full-flow values rounded to
            // the configured precision. Cross-section and hydraulic radius use the velocity
            // precision. Other pipes get null values and a radius of 0, and the total area is
            // recomputed for every pipe.
            rohrListe.ForEach(r =>
            {
                if (r.Geometrie1 >= 0.002 && r.DTO != null)
                {
                    r.DurchflussVollfuellung = Math.Round((r.DTO as IRohrDTO).DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
                    r.GeschwindigkeitVollfuellung = Math.Round((r.DTO as IRohrDTO).GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                    r.Querschnitt = Math.Round((r.DTO as IRohrDTO).FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                    r.HydraulischerRadius = Math.Round((r.DTO as IRohrDTO).HydraulischerRadius, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                }
                else
                {
                    r.DurchflussVollfuellung = null;
                    r.GeschwindigkeitVollfuellung = null;
                    r.Querschnitt = null;
                    r.HydraulischerRadius = 0;
                }
                r.BerechneGesamtflaeche();
            });
        }

        /// <summary>
        /// The first matching type wins; a node of any other type gets no DTO.
        /// </summary>
        public void AddSchacht(KnotenDO knoten)
        {
            if (knoten is SpeicherschachtDO)
            {
                knoten.DTO = simulation.Add(knoten as SpeicherschachtDO);
            }
            else if (knoten is VersickerungselementDO)
            {
                knoten.DTO = simulation.Add(knoten as VersickerungselementDO);
            }
            else if (knoten is AuslassDO)
            {
                knoten.DTO = simulation.Add(knoten as AuslassDO);
            }
            else if (knoten is SchachtDO)
            {
                knoten.DTO = simulation.Add(knoten as SchachtDO);
            }
        }

        /// <summary>
        /// Replaces the simulation field with a new one containing only this pipe, its special
        /// profile if it has one, and its two nodes. q and v are cleared and then filled with one
        /// value per entry of hoehe, so the three lists line up by index. Afterwards the simulation
        /// is closed and disposed, and the DTO links on the pipe and both nodes are cleared, so
        /// none of them still refers to the discarded simulation.
        /// </summary>
        public void GetRohrKennlinie(RohrDO rohr, List<double> hoehe, List<double> q, List<double> v)
        {
            simulation = ExtranFabrik.GetFactory().Simulation;
            var ph = new Performancehinweise();
            ph.TesteEindeutigkeit = false;
            ph.AnzahlRohre = 1;
            ph.AnzahlSchaechte = 2;
            simulation.PerformanceHinweise = ph;
            if (rohr.SonderprofilbezeichnungRef != null)
            {
                simulation.Add(rohr.SonderprofilbezeichnungRef);
            }

            AddSchacht(rohr.SchachtObenRef);
            AddSchacht(rohr.SchachtUntenRef);
            rohr.DTO = simulation.Add(rohr);
            rohr.DTO.Validate();

            q.Clear();
            v.Clear();
            foreach (var h in hoehe)
            {
                q.Add((rohr.DTO as IRohrDTO).GetDurchflussHoehe(h));
                v.Add((rohr.DTO as IRohrDTO).GetGeschwindigkeitHoehe(h));
            }

            simulation.Close();
            simulation.Dispose();

            simulation = null;
            rohr.DTO = null;
            rohr.SchachtObenRef.DTO = null;
            rohr.SchachtUntenRef.DTO = null;
        }
    }
}
