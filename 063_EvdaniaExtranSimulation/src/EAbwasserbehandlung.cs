namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Abwasserbehandlung
    /// </summary>
    public enum EAbwasserbehandlung { Abflusskonzentration = 0, Reduktion = 1,
 // Names 084 uses (SWMM treatment: C concentration, R removal)
 AbflussKonzentration = Abflusskonzentration, Konzentrationsausdruck = Abflusskonzentration, KaskadierendeAbwasserbehandlung = Abflusskonzentration,
 Entfernungsrate = Reduktion };
}
