/*
 * Groups the event-balancing switch, two threshold values and a Trenndauer, plus
 * EreignisIndividuell, which IPumpe, IQRegler, ISchieber and IWehr do not declare.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    public interface IEreignisbilanzierung
    {
        bool Ereignisbilanzierung { get; set; }
        bool EreignisIndividuell { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
