/*
 * Four gate variants, each valued one below its name suffix: SchieberVonOben_1 is 0.
 */
namespace Evdania.Extran.Simulation
{
    public enum ESchieber
    {
        SchieberVonOben_1 = 0,
        SchieberVonOben_2 = 1,
        SchieberVonOben_3 = 2,
        SchieberVonOben_4 = 3,
    }
}
