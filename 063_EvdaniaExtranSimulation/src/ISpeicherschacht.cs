/*
 * Adds to ISpeicherbauwerk an ESpeicherschacht type, a nullable Ueberstauflaeche, and nullable
 * Exponent, Koeffizient and Konstante values.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface ISpeicherschacht : ISpeicherbauwerk, ISchachtelement
    {
        ESpeicherschacht Typ { get; set; }
        double? Ueberstauflaeche { get; set; }
        double? Exponent { get; set; }
        double? Koeffizient { get; set; }
        double? Konstante { get; set; }
    }
}
