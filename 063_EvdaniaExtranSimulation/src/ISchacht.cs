/*
 * Settable contract for a Schacht that extends ISchachtelement and so also carries a Name. It
 * holds elevations, an EPlanungsstatus, a DruckdichterDeckel flag, and nullable areas and
 * Anfangswasserstand.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface ISchacht : ISchachtelement
    {
        double Sohlhoehe { get; set; }
        double Gelaendehoehe { get; set; }
        double Deckelhoehe { get; set; }
        EPlanungsstatus Planungsstatus { get; set; }
        bool DruckdichterDeckel { get; set; }
        double? Ueberstauflaeche { get; set; }
        double? Oberflaeche { get; set; }
        double? Anfangswasserstand { get; set; }
    }
}
