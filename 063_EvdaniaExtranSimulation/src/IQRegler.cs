/*
 * Extends IRohr, so a QRegler carries every IRohr member and adds a nullable Sollwert and
 * MaxRueckfluss, an Aenderungsmass and the event-balancing settings.
 */
namespace Evdania.Extran.Simulation
{
    public interface IQRegler : IRohr
    {
        double? MaxRueckfluss { get; set; }
        double? Sollwert { get; set; }
        double Aenderungsmass { get; set; }
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
        bool MaxRueckflussWieDurchfluss { get; set; }
    }
}
