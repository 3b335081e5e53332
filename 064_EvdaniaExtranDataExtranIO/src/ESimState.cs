namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// No explicit values, so Running is 0 and the default. No member stands for a run that has not
    /// started.
    /// </summary>
    public enum ESimState
    {
        Running,    //Simulationszustand: läuft
        Paused,     //Simulationszustand: pausiert
        Stopping,   //Simulationszustand: wird gestoppt
        Finished,   //Simulationszustand: beendet
        FinishedWithError   //Simulationszustand: beendet mit Fehler
    }
}
