/*
 * Runtime Schacht contract that exposes two get-only results, MaxOverflowRate and
 * TotalFloodVolume.
 */
namespace Evdania.Extran.Simulation
{
    public interface ISchachtDTO : IKnotenDTO, INetzobjektDTO
    {
        double MaxOverflowRate { get; }
        double TotalFloodVolume { get; }
    }
}
