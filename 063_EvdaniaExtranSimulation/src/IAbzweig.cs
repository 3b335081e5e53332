/*
 * Describes a branch element that extends ISchacht with a name, type, branch pipe, three
 * elevations and weir data, plus a table of double pairs. The nullable members can be left unset,
 * while the elevations always carry a value.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    public interface IAbzweig : ISchacht
    {
        string Name { get; set; }
        EAbzweig Typ { get; set; }
        string Abzweigrohr { get; set; }
        double Sohlhoehe { get; set; }
        double Gelaendehoehe { get; set; }
        double Deckelhoehe { get; set; }
        double? Ueberstauflaeche { get; set; }
        double? Anfangswasserstand { get; set; }
        double? Startdurchfluss { get; set; }
        double? Wehrhoehe { get; set; }
        double? Ueberfallbeiwert { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }
}
