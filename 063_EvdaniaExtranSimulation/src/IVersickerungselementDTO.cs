/*
 * Runtime contract that adds a settable HRT, as ISpeicherschachtDTO does, and a get-only
 * VersickerungsVerlust.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface IVersickerungselementDTO : ISpeicherbauwerkDTO, IKnotenDTO, INetzobjektDTO
    {
        double HRT { get; set; }
        double VersickerungsVerlust { get; }
    }
}
