namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Abwasserbehandlung
    /// </summary>
    public enum EAbwasserbehandlung { Abflusskonzentration = 0, Reduktion = 1,
 };
}
