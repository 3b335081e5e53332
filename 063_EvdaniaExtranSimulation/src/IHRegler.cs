/*
 * Extends IRohr with an optional Sollwert, an Aenderungsmass and the same four event-accounting
 * members as IDrossel.
 */
namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Höhenregler (ohne Drehmomentbegrenzung)
    /// </summary>
    public interface IHRegler: IRohr
    {
       
        double? Sollwert { get; set; }
        double Aenderungsmass { get; set; }
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
