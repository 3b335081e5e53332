/*
 * Runtime Speicherschacht contract that adds only a settable HRT to the ISpeicherbauwerkDTO
 * members.
 */
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface ISpeicherschachtDTO : ISpeicherbauwerkDTO, IKnotenDTO, INetzobjektDTO
    {
        double HRT { get; set;}
    }
}
