/*
 * Runtime storage queries: GetVolume and GetSurfArea each take a y and GetDepth takes a v,
 * alongside the get-only MaximalesVolumen and VerdunstungsVerlust.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    public interface ISpeicherbauwerkDTO : IKnotenDTO, INetzobjektDTO
    {
        double MaximalesVolumen { get; }
        double GetVolume(double y);
        double VerdunstungsVerlust { get; }
        double GetDepth(double v);
        double GetSurfArea(double y);
    }
}
