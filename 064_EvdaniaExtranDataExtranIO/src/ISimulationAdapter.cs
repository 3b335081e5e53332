using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Each Can* property reports whether the matching method may be called in the current
    /// SimState. Check it before calling Start, Stop, Pause, Resume or WriteIntermediateResults.
    /// </summary>
    public interface ISimulationAdapter
    {
        IEnumerable<string> Parametersaetze { get; }

        /// <summary>
        /// Tells callers whether Parametersaetze can be read.
        /// </summary>
        bool ParametersaetzeAvailable { get; }

        string ModelDbPath { get; set; }

        ESimState SimState { get; }

        /// <summary>
        /// The simulation may be started if <see cref="Start"/> is called.
        /// </summary>
        bool CanStart { get; }
        
        void Start();

        /// <summary>
        /// The simulation may be stopped if <see cref="Stop"/> is called.
        /// </summary>
        bool CanStop { get; }

        void Stop();

        /// <summary>
        /// The simulation may be paused if <see cref="Pause"/> is called.
        /// </summary>
        bool CanPause { get; }

        /// <summary>
        /// Pause simulation - transfer from running to paused state.
        /// </summary>
        void Pause();

        /// <summary>
        /// Intermediate results may be written if <see cref="WriteIntermediateResults"/> is called.
        /// </summary>
        bool CanWriteIntermediateResults { get; }

        /// <summary>
        /// Write intermediate results.
        /// </summary>
        void WriteIntermediateResults();

        /// <summary>
        /// The simulation may be resumed if <see cref="Resume"/> is called.
        /// </summary>
        bool CanResume { get; }

        /// <summary>
        /// Resumes simulation - transfer from paused to running state.
        /// </summary>
        void Resume();

        /// <summary>
        /// Progress if simulation is in running state.
        /// </summary>
        int ProgressPercentage { get; }

        /// <summary>
        /// Progress if simulation is in stopping state.
        /// </summary>
        int SavingPercentage { get; }

        /// <summary>
        /// Gibt an ob die Simulation abgeschlossen ist.
        /// </summary>
        bool Finished { get; }

        /// <summary>
        /// Bezeichnung des Projektes, der Variante
        /// des Simulationszeitraumes.
        /// </summary>
        string Projektbezeichnung { get; }

        /// <summary>
        /// Expected to be one of the names in Parametersaetze.
        /// </summary>
        string ParametersatzAusgewaehlt { get; set; }

        string KommentarParametersatzAusgewaehlt { get; }

        /// <summary>
        /// Beschreibung der Simulation.
        /// </summary>
        string Beschreibung { get; }  

        string Ergebnisdatenbank { get; }

        /// <summary>
        /// Null while the start is unknown. Anfang, Ende and Berichtszeitschritt may each be
        /// absent.
        /// </summary>
        DateTime? Anfang { get; }

        DateTime? Ende { get; }

        TimeSpan? Berichtszeitschritt { get; }

        string Status { get; }

        /// <summary>
        /// Name des Simulationsprogramms.
        /// </summary>
        string Simulationsprogramm { get; }

        /// <summary>
        /// Verstrichene Zeit der Simulation.
        /// </summary>
        TimeSpan ZeitVerstrichen { get; }

        /// <summary>
        /// Erwartete verbleibende Zeit bis zum Programmende.
        /// </summary>
        TimeSpan ZeitVerbleibend { get; }

        /// <summary>
        /// Exposed as a mutable Dictionary, so callers holding it see and can make changes to the
        /// adapter's entries.
        /// </summary>
        Dictionary<string, string> Zusatztexte { get; }

        /// <summary>
        /// Each entry carries a display name, a unit and a numeric value.
        /// </summary>
        IEnumerable<ISimulationBalanceEntry> BalanceEntries { get; }

        /// <summary>
        /// Der Event wird ausgelöst, sobald die Simulation beendet wurde.
        /// </summary>
        event EventHandler SimulationFinished;

        /// <summary>
        /// Der Event wird ausgelöst, sobald ein nicht behebbarer Fehler
        /// während der Simulation aufgetreten ist.
        /// </summary>
        event EventHandler SimulationError;

        /// <summary>
        /// Der Event wird ausgelöst, sobald im Rahmen der aktuellen Simulation
        /// neue Zeilen zum Simulationsprotokoll extrahiert wurden.
        /// </summary>
        event EventHandler<MessagesAvailableEventArgs> MessagesAvailable;

        /// <summary>
        /// Declared directly rather than by implementing INotifyPropertyChanged, so code expecting
        /// that interface cannot use the adapter as is.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;
    }
    
}
