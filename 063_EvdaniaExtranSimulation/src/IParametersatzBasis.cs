using System;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// allgemeiner Parametersatz, für Langzeit- und Ereignisberechnungen nutzbar
    /// </summary>
    public interface IParametersatzBasis
    {
        DateTime SimulationAnfang { get; set; }
        DateTime SimulationEnde { get; set; }
        /// <summary>
        /// A plain double, unlike the TimeSpan report step below.
        /// </summary>
        double SimulationZeitschritt { get; set; }
        TimeSpan BerichtZeitschritt { get; set; }
    }
}
