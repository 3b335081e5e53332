/*
 * Two throttle variants, Funktional (0) and Tabellarisch (1), as explicit integers.
 */
namespace Evdania.Extran.Simulation
{
    public enum EDrossel
    {
        Funktional = 0,
        Tabellarisch = 1,
    }
}
