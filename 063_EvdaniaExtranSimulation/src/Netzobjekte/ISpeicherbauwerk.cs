/*
 * Shared base for ISpeicherschacht and IVersickerungselement. It holds a Tabelle of double pairs,
 * a Sohlhoehe, a HoeheVollfuellung, a nullable Anfangswasserstand and Verdunstungsfaktor, and a
 * Remobilisierung flag with its threshold.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    public interface ISpeicherbauwerk : ISchachtelement
    {
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
        double Sohlhoehe { get; set; }
        double HoeheVollfuellung { get; set; }
        double? Anfangswasserstand { get; set; }
        double? Verdunstungsfaktor { get; set; }
        bool Remobilisierung { get; set; }
        double RemobilisierungSchwelle { get; set; }
    }
}
