/*
 * Smallest shared base, holding only a settable Name; ISchacht, ISpeicherbauwerk, ISpeicherschacht
 * and IVersickerungselement inherit it.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    public interface ISchachtelement
    {
        string Name { get; set; }
    }
}
