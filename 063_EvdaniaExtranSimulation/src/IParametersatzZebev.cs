namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Parametersatz für die Schmutzfrachtberechnung (Zebev); IExtranSimulation.Init wählt damit die Zebev-Initialisierung.
    /// </summary>
    public interface IParametersatzZebev
    {
    }
}
