/*
 * Selects a global Vorgabe, an individual Vorgabe, or no Bagatell-Ueberstau limit.
 */
namespace Evdania.Extran.Simulation
{
    public enum ESchachtBagatellgrenzeUeberstau
    {
        GlobaleVorgabe,
        IndividuelleVorgabe,
        OhneBagatellUeberstau,
    }
}
