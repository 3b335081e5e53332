/*
 * Two unit systems, US or SI, set through IExtranSimulation.Einheitensystem.
 */
namespace Evdania.Extran.Simulation
{
    public enum EEinheitensystem
    {
        US,
        SI
    }
}
