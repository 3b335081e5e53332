/*
 * Settable hints: a uniqueness-test flag and optional pipe and manhole counts.
 */
namespace Evdania.Extran.Simulation
{
    public interface IPerformanceHinweise
    {
        bool TesteEindeutigkeit { get; set; }
        int? AnzahlRohre { get; set; }
        int? AnzahlSchaechte { get; set; }
    }
}
