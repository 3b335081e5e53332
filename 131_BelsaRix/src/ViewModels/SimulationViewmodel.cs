using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE2D.CouplingEngine;
using BelsaRix.Views;

namespace BelsaRix.ViewModels
{
    /// <summary>
    /// Written from the windows' code-behind and App (the project's view model is not in the tree).
    /// The start window (MainWindow) picks the model database and its 2D parameter set; the status
    /// window (WndSimulationStatus) follows the coupled 1D/2D run of 029's CouplingEngine: progress,
    /// messages (also in WndValidationResult) and, at the end, the balance.
    /// </summary>
    public class SimulationViewmodel : ObservableObject
    {
        private string modelDbPath;
        private string parametersatzAusgewaehlt;
        private List<string> parametersaetze = new List<string>();
        private double fortschritt;
        private string status;
        private bool simulationLaeuft;
        private List<ISimulationBalanceEntry> balanceEntries = new List<ISimulationBalanceEntry>();
        private SynchronizationContext uiContext;
        private string stopDatei;

        public SimulationViewmodel()
        {
            ModellWaehlenCommand = new RelayCommand(ModellWaehlen, () => !SimulationLaeuft);
            StartCommand = new RelayCommand(Start, () => !SimulationLaeuft && !string.IsNullOrEmpty(ModelDbPath) && !string.IsNullOrEmpty(ParametersatzAusgewaehlt));
            StopCommand = new RelayCommand(Stop, () => SimulationLaeuft);
            MeldungenAnzeigenCommand = new RelayCommand(MeldungenAnzeigen);
        }

        /// <summary>Asks the start window to close (once the simulation is started).</summary>
        public event EventHandler OnRequestClose;

        /// <summary>Raised on the worker thread when the run has ended.</summary>
        public event EventHandler OnReactivateAfterSimulation;

        public RelayCommand ModellWaehlenCommand { get; }

        public RelayCommand StartCommand { get; }

        public RelayCommand StopCommand { get; }

        public RelayCommand MeldungenAnzeigenCommand { get; }

        public string ModelDbPath
        {
            get => modelDbPath;
            set
            {
                if (SetProperty(ref modelDbPath, value))
                {
                    OnUi(StartCommand.NotifyCanExecuteChanged);
                }
            }
        }

        /// <summary>The 2D parameter sets of the model (start window).</summary>
        public List<string> Parametersaetze
        {
            get => parametersaetze;
            private set => SetProperty(ref parametersaetze, value);
        }

        public string ParametersatzAusgewaehlt
        {
            get => parametersatzAusgewaehlt;
            set
            {
                if (SetProperty(ref parametersatzAusgewaehlt, value))
                {
                    OnUi(StartCommand.NotifyCanExecuteChanged);
                }
            }
        }

        /// <summary>Simulated share of the simulation time in percent.</summary>
        public double Fortschritt
        {
            get => fortschritt;
            private set => SetProperty(ref fortschritt, value);
        }

        /// <summary>The last message of the engine.</summary>
        public string Status
        {
            get => status;
            private set => SetProperty(ref status, value);
        }

        public bool SimulationLaeuft
        {
            get => simulationLaeuft;
            private set
            {
                if (SetProperty(ref simulationLaeuft, value))
                {
                    OnUi(() =>
                    {
                        ModellWaehlenCommand.NotifyCanExecuteChanged();
                        StartCommand.NotifyCanExecuteChanged();
                        StopCommand.NotifyCanExecuteChanged();
                    });
                }
            }
        }

        /// <summary>Messages of the engine and its modules.</summary>
        public ObservableCollection<ValidateResult> Messages { get; } = new ObservableCollection<ValidateResult>();

        /// <summary>The balance of the run, set when it has ended.</summary>
        public List<ISimulationBalanceEntry> BalanceEntries
        {
            get => balanceEntries;
            private set => SetProperty(ref balanceEntries, value);
        }

        /// <summary>
        /// Opens the status window and runs the simulation on a worker thread. A run that ends
        /// without error clears <see cref="App.SimulationNotFinished"/> (exit code 0).
        /// </summary>
        public void StartSimulation()
        {
            uiContext = SynchronizationContext.Current;
            new WndSimulationStatus { DataContext = this }.Show();
            Task.Run(() =>
            {
                if (RunSimulation())
                {
                    App.SimulationNotFinished = false;
                }
                OnReactivateAfterSimulation?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Runs the 2D parameter set of the model with the coupling engine in the model's folder
        /// (the modules' paths are relative to it). False when the run failed; the reason is in
        /// <see cref="Messages"/>.
        /// </summary>
        public bool RunSimulation()
        {
            SimulationLaeuft = true;
            try
            {
                string modelDb = Path.GetFullPath(ModelDbPath);
                Environment.CurrentDirectory = Path.GetDirectoryName(modelDb);
                CouplingEngine engine;
                try
                {
                    engine = CouplingEngine.Create(modelDb, ParametersatzAusgewaehlt);
                }
                catch (Exception e)
                {
                    LoggerForExtran2D.Log(e.Message);
                    AddMessage(new ValidateResult { Typ = ValidationType.Error, Message = e.Message, Category = "SIMULATION" });
                    return false;
                }

                engine.MessageReceived += AddMessage;
                engine.ExchangeTimeReached += (sender, time) => Fortschritt = 100.0 * time / engine.SimulationDuration;
                bool ok = engine.Run();
                BalanceEntries = engine.BalanceEntries;
                return ok;
            }
            finally
            {
                // The stop file written by the stop button would also stop the next run.
                if (stopDatei != null)
                {
                    File.Delete(stopDatei);
                    stopDatei = null;
                }
                SimulationLaeuft = false;
            }
        }

        private void AddMessage(ValidateResult result)
        {
            Status = result.Message;
            OnUi(() => Messages.Add(result));
        }

        /// <summary>Runs the action on the UI thread, or at once where there is none.</summary>
        private void OnUi(Action action)
        {
            if (uiContext == null || uiContext == SynchronizationContext.Current)
            {
                action();
            }
            else
            {
                uiContext.Post(_ => action(), null);
            }
        }

        private async void ModellWaehlen()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = EvdaniaInfo.ModelDatabaseFilter };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            ModelDbPath = dialog.FileName;
            UIServices.SetBusyState();
            var progress = new ProgressDialog { Owner = System.Windows.Application.Current.MainWindow };
            progress.Show();
            try
            {
                string path = ModelDbPath;
                Parametersaetze = await Task.Run(() => LeseParametersaetze(path));
                ParametersatzAusgewaehlt = Parametersaetze.FirstOrDefault();
            }
            catch (Exception e)
            {
                Parametersaetze = new List<string>();
                EvdaniaSystem.MessageReceiver.ShowErrorMessage(e.Message);
            }
            finally
            {
                progress.Close();
            }
        }

        private static List<string> LeseParametersaetze(string modelDb)
        {
            var programManager = new ProgramManager();
            try
            {
                programManager.IoManager.Import.Modelldatenbank(modelDb, false);
                return programManager.ExtranSystem.GetList<Extran2DParametersatzDO>().Select(p => p.Name).OrderBy(n => n).ToList();
            }
            finally
            {
                programManager.Close();
            }
        }

        private void Start()
        {
            StartSimulation();
            OnRequestClose?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The engine stops at the next exchange time when its stop file is in the model's folder.</summary>
        private void Stop()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(ModelDbPath));
            stopDatei = Path.Combine(folder, CouplingEngine.StopFileName);
            File.WriteAllText(stopDatei, string.Empty);
        }

        private void MeldungenAnzeigen()
        {
            new WndValidationResult { DataContext = this }.Show();
        }
    }
}
