/*
 * Defines four named branch variants with explicit integer values 0 to 3.
 */
namespace Evdania.Extran.Simulation
{
    public enum EAbzweig
    {
        Ueberfluss = 0,
        Abschlag = 1,
        Tabellarisch = 2,
        Wehr = 3,
    }
}
