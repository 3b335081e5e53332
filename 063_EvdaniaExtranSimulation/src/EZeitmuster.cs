/*
 * Four pattern granularities: month, weekday, hour of day, weekend hour.
 */
namespace Evdania.Extran.Simulation
{
    public enum EZeitmuster
    {
        Monat,
        Wochentag,
        StundeAmTag,
        StundeAmWochenende,
    }
}
