namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen H-Regler in der Simulation.
    /// </summary>
    public interface IHReglerDTO : IRohrDTO, INetzobjektDTO
    {
    }
}
