namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen Grund- oder Seitenauslass in der Simulation.
    /// </summary>
    public interface IGrundSeitenauslassDTO : IKanteDTO, INetzobjektDTO
    {
    }
}
