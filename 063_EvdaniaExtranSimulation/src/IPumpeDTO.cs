/*
 * Runtime Pumpe contract that adds an on flag, a current Stufe, and a duration and a volume for
 * any given Stufe.
 */
namespace Evdania.Extran.Simulation
{
    public interface IPumpeDTO : IKanteDTO, INetzobjektDTO
    {
        bool StatusAN { get; set; }
        int Stufe { get; set; }
        double StufeDauer(int stufe);
        double StufeVolumen(int stufe);
    }
}
