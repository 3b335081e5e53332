using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE2D.CouplingEngine.Properties;
using Evdania.HE2D.CouplingInterface;
using Evdania.HE2D.ExtranCouplingModule;
using Evdania.HE2D.RisoSurfModuleSharp;

namespace Evdania.HE2D.CouplingEngine
{
    /// <summary>
    /// Die Kopplungsengine der 1D/2D-Simulation: initialisiert die Module, führt sie gemeinsam von
    /// Austauschzeitpunkt zu Austauschzeitpunkt (der kleinste Austauschzeitschritt, den ein Modul
    /// nennt, höchstens <see cref="Globals.MAX_EXCHANGE_TIMESTEP"/>), hält dazwischen die
    /// Austauschtabelle und schreibt am Ende die Gesamtbilanz. Eine Stopdatei im Arbeitsordner
    /// beendet den Lauf am nächsten Austauschzeitpunkt.
    /// </summary>
    public class CouplingEngine : ICouplingEngine
    {
        /// <summary>
        /// Name der Stopdatei im Arbeitsordner.
        /// </summary>
        public const string StopFileName = "stop";

        /// <summary>
        /// Datei der Gesamtbilanz im Ergebnisordner (&lt;Jobname&gt;.result).
        /// </summary>
        public const string BalanceFileName = "TotalBalance.html";

        private readonly ExchangeTable _exchangeTable = new ExchangeTable();
        private readonly TotalBalance _totalBalance = new TotalBalance();
        private readonly List<ModuleInfo> _modules = new List<ModuleInfo>();
        private EngineExchangeColumnDefinitions _columns;

        public CouplingEngine(IEngineParams engineParams)
        {
            Params = engineParams;
        }

        public IEngineParams Params { get; }

        public IExchangeTable ExchangeTable => _exchangeTable;

        public ITotalBalance TotalBalance => _totalBalance;

        /// <summary>
        /// Die Bilanz, wie die Oberfläche (BelsaRix) sie zeigt.
        /// </summary>
        public List<ISimulationBalanceEntry> BalanceEntries => _totalBalance.GetSimulationApdapterBalanceEntries();

        /// <summary>
        /// Meldungen der Engine und der Module (Validierung, Fortschritt, Fehler).
        /// </summary>
        public List<ValidateResult> Messages { get; } = new List<ValidateResult>();

        public event Action<ValidateResult> MessageReceived;

        /// <summary>
        /// Wird nach jedem Austauschzeitpunkt ausgelöst (Sekunden seit Simulationsbeginn).
        /// </summary>
        public event EventHandler<double> ExchangeTimeReached;

        public double CurrentTime { get; private set; }

        public double SimulationDuration => (Params.SimEnd - Params.SimStart).TotalSeconds;

        public bool Stopped { get; private set; }

        public string ResultDirName => Params.Jobname + Globals.RESULT_DIR_EXTENSION;

        public IEnumerable<ICouplingModule> Modules => _modules.Select(m => m.Instance);

        public void AddModule(ICouplingModule module)
        {
            _modules.Add(new ModuleInfo { Instance = module });
        }

        public void AnnounceBalanceEntry(string name, string comment, EBalanceType type, double value)
        {
            _totalBalance.RegisterEntry(name, comment, type, value);
        }

        /// <summary>
        /// Öffnet die Modelldatenbank, liest den 2D-Parametersatz und setzt die Engine mit dem
        /// Kanalnetzmodul (095) und dem Oberflächenmodul (135) auf. Die Module arbeiten relativ zum
        /// aktuellen Ordner (Modell- und Ergebnisordner): der Aufrufer stellt ihn auf den Ordner der
        /// Modelldatenbank.
        /// </summary>
        public static CouplingEngine Create(string modelDbPath, string parameterSetName, CustomParameters customParameters = null)
        {
            var programManager = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programManager.IoManager.Import.Modelldatenbank(modelDbPath, false);
            Extran2DParametersatzDO parametersatz = programManager.ExtranSystem.GetByName<Extran2DParametersatzDO>(parameterSetName);
            if (parametersatz == null)
            {
                programManager.Close();
                throw new ArgumentException(Resources.MODUL_NICHT_GEFUNDEN + ": " + parameterSetName);
            }

            var engine = new CouplingEngine(SteuerParams.FromExtran2DParametersatz(parametersatz, customParameters));
            var simulationManager = new ExtranSimulationManager();
            engine.AddModule(new ExtranModule(engine, programManager, simulationManager)
            {
                SewerProgParams = SewerProgParams.FromExtran2DParametersatz(parametersatz, customParameters)
            });
            engine.AddModule(new RisoSurfModule(engine, programManager, simulationManager)
            {
                RisoSurfParams = RisoSurfParams.FromExtran2DParametersatz(parametersatz, customParameters)
            });
            return engine;
        }

        /// <summary>
        /// Rechnet die gekoppelte Simulation. Gibt false zurück, wenn sie wegen eines Fehlers
        /// abgebrochen wurde (die Meldung steht in <see cref="Messages"/>).
        /// </summary>
        public bool Run()
        {
            try
            {
                InitEngine();
                Simulate();
                Finish();
                return true;
            }
            catch (Exception e)
            {
                Report(ValidationType.Error, e.Message);
                foreach (string error in _modules.Select(m => SafeLastError(m.Instance)).Where(s => !string.IsNullOrEmpty(s)))
                {
                    Report(ValidationType.Error, error);
                }
                Report(ValidationType.Error, Resources.SIMULATION_WEGEN_FEHLER_ABGEBROCHEN);
                return false;
            }
            finally
            {
                foreach (IDisposable module in _modules.Select(m => m.Instance).OfType<IDisposable>())
                {
                    module.Dispose();
                }
            }
        }

        private void InitEngine()
        {
            Report(ValidationType.Information, Resources.INITIALISIERE_SIM_ENGINE);
            if (Params.SimEnd < Params.SimStart)
            {
                throw new InvalidOperationException(Resources.SIMULATIONSENDE_MUSS_NACH_SIMULATIONSBEGINN_SEIN);
            }
            if (!_modules.Any())
            {
                throw new InvalidOperationException(Resources.MODUL_NICHT_GEFUNDEN);
            }

            Directory.CreateDirectory(ResultDirName);
            _totalBalance.ResetAll();

            foreach (ModuleInfo module in _modules)
            {
                ICouplingModule instance = module.Instance;
                instance.Jobname = Params.Jobname;
                instance.PrintInterval = Params.PrintInterval;
                instance.SetMessageDelegate(Report);
                instance.Validated += Module_Validated;
                instance.InitModule();
                instance.ReadData();
            }

            foreach (ModuleInfo module in _modules)
            {
                module.Instance.InitSim(Params.SimStart, SimulationDuration, Params.RainFile);
            }

            // The surface module takes the sewer's exchange nodes (names and volume tables).
            ExtranModule extran = _modules.Select(m => m.Instance).OfType<ExtranModule>().FirstOrDefault();
            RisoSurfModule surface = _modules.Select(m => m.Instance).OfType<RisoSurfModule>().FirstOrDefault();
            if (extran != null && surface != null)
            {
                surface.Transfer(extran.ExtranExchangeNodes);
            }

            _columns = new EngineExchangeColumnDefinitions(_exchangeTable);
            _exchangeTable.MakeTable();
            foreach (ModuleInfo module in _modules)
            {
                module.Instance.WriteInitialExchangeTableData();
            }
            CheckExchangeLocations();

            Report(ValidationType.Information, Resources.INITIALISIERUNG_ERFOLG_ENGINE);
        }

        /// <summary>
        /// Das Kanalnetzmodul zählt jede Zeile, die es kennt, in ModuleCheck mit 1, das
        /// Oberflächenmodul mit 2: eine Zeile, die nur eines der beiden kennt, ist ein
        /// Austauschknoten, der im anderen Modell fehlt.
        /// </summary>
        private void CheckExchangeLocations()
        {
            if (_modules.Count < 2)
            {
                return;
            }
            for (int row = 0; row < _exchangeTable.RowCount; row++)
            {
                double check = _exchangeTable.GetValue(row, _columns.ModuleCheck.Index);
                if (check == 1.0)
                {
                    throw new InvalidOperationException(Resources.AUSTAUSCHKNOTEN_NICHT_IN_2D_MODELL + ": " + _exchangeTable.GetRowKey(row));
                }
                if (check == 2.0)
                {
                    throw new InvalidOperationException(Resources.AUSTAUSCHKNOTEN_NICHT_IN_EXTRAN_MODELL + ": " + _exchangeTable.GetRowKey(row));
                }
            }
        }

        private void Simulate()
        {
            Report(ValidationType.Information, Resources.START_SIM_ENGINE);
            Report(ValidationType.Information, Resources.SIMULATION_T + ": " + Params.SimStart);
            CurrentTime = 0;
            double duration = SimulationDuration;
            while (CurrentTime < duration)
            {
                if (File.Exists(StopFileName))
                {
                    Stopped = true;
                    Report(ValidationType.Warning, Resources.RECHENLAUF_GESTOPPT_DURCH_STOPDATEI);
                    break;
                }

                double dt = Globals.MAX_EXCHANGE_TIMESTEP;
                foreach (ModuleInfo module in _modules)
                {
                    double moduleStep = module.Instance.GetNextExchangeTimestep(CurrentTime);
                    if (double.IsNaN(moduleStep) || moduleStep <= 0)
                    {
                        throw new InvalidOperationException(Resources.MODUL_GIBT_UNGUELTIGEN_AUSTAUSCHZEITSCHITT_ZURUECK + ": " + module.Instance.Name);
                    }
                    dt = Math.Min(dt, moduleStep);
                }

                double tExchange = Math.Min(CurrentTime + dt, duration);
                foreach (ModuleInfo module in _modules)
                {
                    module.Instance.SimulateToTime(tExchange);
                    module.TimeAcc = tExchange;
                }
                UpdateEngineColumns();
                CurrentTime = tExchange;
                ExchangeTimeReached?.Invoke(this, CurrentTime);
            }
        }

        /// <summary>
        /// Je Austauschknoten: der größte Wasserstand an der Oberfläche und das zuletzt
        /// ausgetauschte Volumen.
        /// </summary>
        private void UpdateEngineColumns()
        {
            for (int row = 0; row < _exchangeTable.RowCount; row++)
            {
                double h = _exchangeTable.GetValue(row, _columns.HWaterLevelSurface.Index);
                if (h > _exchangeTable.GetValue(row, _columns.Hmax.Index))
                {
                    _exchangeTable.SetValue(row, _columns.Hmax.Index, h);
                }
                _exchangeTable.SetValue(row, _columns.VExchange_1_backup.Index,
                    _exchangeTable.GetValue(row, _columns.VExchange_1.Index));
            }
        }

        private void Finish()
        {
            ExtranModule extran = _modules.Select(m => m.Instance).OfType<ExtranModule>().FirstOrDefault();
            RisoSurfModule surface = _modules.Select(m => m.Instance).OfType<RisoSurfModule>().FirstOrDefault();
            if (extran != null && surface != null)
            {
                surface.TransferNodeBalance(extran.ExtranExchangeNodes);
            }

            // The surface module's balance goes into the sewer's balance, so it is read first.
            foreach (ModuleInfo module in _modules.OrderBy(m => m.Instance is ExtranModule))
            {
                module.Instance.WriteBalanceData();
            }
            foreach (ModuleInfo module in _modules)
            {
                module.Instance.TerminateSimulation();
            }

            _totalBalance.WriteHTML(Path.Combine(ResultDirName, BalanceFileName), string.Empty);
            Report(ValidationType.Information, Stopped ? Resources.BEENDE_SIMULATION_ENGINE : Resources.GEKOPPELTE_SIMULATION_ERFOLGREICH_BEENDET);
        }

        private void Module_Validated(object sender, EventArgs e)
        {
            if (sender is ExtranModule extran && extran.ValidateResults != null)
            {
                foreach (ValidateResult result in extran.ValidateResults)
                {
                    Report(result);
                }
            }
        }

        private void Report(ValidationType type, string message)
        {
            Report(new ValidateResult { Typ = type, Message = message, Category = "SIMULATION" });
        }

        private void Report(ValidateResult result)
        {
            Messages.Add(result);
            LoggerForExtran2D.Log(result.Message);
            MessageReceived?.Invoke(result);
        }

        private static string SafeLastError(ICouplingModule module)
        {
            try
            {
                return module.GetLastError();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
