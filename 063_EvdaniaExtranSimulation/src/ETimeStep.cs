/*
 * Eight values naming points in a simulation run, HotStart through Error.
 */
namespace Evdania.Extran.Simulation
{
    public enum ETimeStep
    {
        HotStart,
        GetInflow,
        TimeStep,
        BeforeRoutingStep,
        ReportStep,
        FinishDryWeather,
        Finish,
        Error
    }
}
