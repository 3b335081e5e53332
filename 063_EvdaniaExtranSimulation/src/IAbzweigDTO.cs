namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen Abzweig in der Simulation.
    /// </summary>
    public interface IAbzweigDTO : IKnotenDTO, INetzobjektDTO
    {
    }
}
