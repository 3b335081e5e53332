namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Used for both RoutingModell and TWRoutingModell in IParametersatzExtran.
    /// </summary>
    public enum ERoutingModell
    {
        ReineTranslation,
        KinematischeWelle,
        DynamischeWelle,
        // Names 084 uses (SWMM routing models)
        Steady_State = ReineTranslation, Kinematic_Wave = KinematischeWelle, Dynamic_Wave = DynamischeWelle, DynamicWave = DynamischeWelle
    }
}
