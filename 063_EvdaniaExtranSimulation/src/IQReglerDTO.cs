namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Laufzeitsicht auf einen Q-Regler in der Simulation.
    /// </summary>
    public interface IQReglerDTO : IRohrDTO, INetzobjektDTO
    {
    }
}
