/*
 * Describes one treatment entry by node, type, substance and expression text.
 */
namespace Evdania.Extran.Simulation
{
    public interface IAbwasserbehandlung
    {
        string Knoten { get; set; }
        EAbwasserbehandlung Typ { get; set; }
        string Stoff { get; set; }
        string Ausdruck { get; set; }
    }
}
