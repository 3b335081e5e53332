/*
 * Three profile codes, Unbekannt, Kreis and Rechteck, with values 0 to 2.
 */
namespace Evdania.Extran.Simulation
{
    public enum EProfiltypGS
    {
        Unbekannt = 0,
        Kreis = 1,
        Rechteck = 2,
    }
}
