/*
 * Runtime Wehr contract that adds a settable Stellung on top of IKanteDTO and INetzobjektDTO.
 */
namespace Evdania.Extran.Simulation
{
    public interface IWehrDTO : IKanteDTO, INetzobjektDTO
    {
        double Stellung { get; set; }
    }
}
