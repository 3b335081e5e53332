// Added with the build: the run parameters of the simulation front and its state enums, written from
// their callers (FrmFront, FrmSimulationsStart, BatchFileGenerator, Program).
using System.IO;

namespace Evdania.Front
{
    /// <summary>
    /// Where the parameters of a run come from: the parameter sets stored in a model database.
    /// </summary>
    internal enum SimStartTyp
    {
        ModellDb
    }

    /// <summary>
    /// Kind of run chosen in the start dialog; the values are the order of its list.
    /// </summary>
    internal enum SimulationsArt
    {
        Rechenlauf,
        Hystem,
        Extran,
        Zebev
    }

    /// <summary>
    /// State of the run shown by FrmFront.
    /// </summary>
    internal enum SimState
    {
        Running,
        Paused,
        Waiting,
        AbortRequest,
        Aborted,
        StopRequested,
        Stoped,
        Killed,
        Finished
    }

    /// <summary>
    /// Parameter für den Start einer Simulation (aus der Befehlszeile oder dem Startdialog).
    /// </summary>
    internal class SimParameter
    {
        public SimStartTyp SimulationStartTyp { get; set; }

        public string Modelldatenbank { get; set; } = string.Empty;

        public string HystemParameter { get; set; } = string.Empty;

        public string ExtranParameter { get; set; } = string.Empty;

        public string ZebevParameter { get; set; } = string.Empty;

        /// <summary>HYSTEM, dann EXTRAN.</summary>
        public bool Rechenlauf { get; set; }

        /// <summary>Ein Rechenlauf hält nach HYSTEM an und rechnet EXTRAN erst auf Fortsetzen.</summary>
        public bool Warte { get; set; }

        public bool RunHys { get; set; }

        public bool RunExt { get; set; }

        public bool RunZeb { get; set; }

        /// <summary>Nur Vorprüfung (EXTRAN mit CheckOnly).</summary>
        public bool RunVor { get; set; }

        public bool ExtranParallel { get; set; }

        /// <summary>Das Fenster schließt sich am Ende des Laufs.</summary>
        public bool Close { get; set; }

        /// <summary>Der Lauf wird im Startdialog gewählt, nicht sofort gestartet.</summary>
        public bool Interaktiv { get; set; }

        public string Titel { get; set; } = string.Empty;

        public bool OnlyBatchFile { get; set; }

        public string Batchdatei { get; set; } = string.Empty;

        // The parameter sets are looked up by name in the model database.
        public string HystemFileName => HystemParameter;

        public string ExtranFileName => ExtranParameter;

        public string ZebevFileName => ZebevParameter;

        public string HysPar => HystemParameter;

        public string ExtPar => ExtranParameter;

        public string ZebPar => ZebevParameter;

        public string ModelldatenbankFileName => Path.GetFileName(Modelldatenbank);

        /// <summary>
        /// Ordner der Modelldatenbank.
        /// </summary>
        public string GetProjectDirectory()
        {
            return string.IsNullOrEmpty(Modelldatenbank) ? string.Empty : Path.GetDirectoryName(Path.GetFullPath(Modelldatenbank));
        }
    }
}
