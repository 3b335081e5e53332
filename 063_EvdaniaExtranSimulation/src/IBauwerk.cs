/*
 * Describes a structure by name and adds read-only flags and volumes to the event accounting it
 * inherits from IEreignisbilanzierung.
 */
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    public interface IBauwerk : IEreignisbilanzierung
    {
        string Name { get; set; }

        bool IsKlaerwerk { get; }
        double ErforderlichesGesamtvolumen { get; }
        double MischwasserabflussZuKlaeranl { get; }
    }
}
