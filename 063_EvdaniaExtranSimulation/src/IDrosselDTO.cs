namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen Drossel in der Simulation.
    /// </summary>
    public interface IDrosselDTO : IKanteDTO, INetzobjektDTO
    {
    }
}
