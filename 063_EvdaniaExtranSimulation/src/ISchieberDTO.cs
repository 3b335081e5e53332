namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen Schieber in der Simulation.
    /// </summary>
    public interface ISchieberDTO : IKanteDTO, INetzobjektDTO
    {
    }
}
