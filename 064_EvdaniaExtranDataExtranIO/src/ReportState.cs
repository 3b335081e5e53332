namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// SimulationError is 0, so an unset ReportState reads as an error.
    /// </summary>
    public enum ReportState
    {
        SimulationError = 0,
        ReadFiles = 1,
        InitSimulation = 2,
        Simulation = 3,
        FinishSimulation = 4,
        DryWeatherSimulation = 5,
        WriteResultDB = 6,
        Abort = 7,
        // Der Name, unter dem extran.exe einen vom Rechenlauf gemeldeten Abbruch liest
        Test = 8
    }
}
