/*
 * Declares the settable data for an IPumpe: an EPumpentyp, the names of the upper, lower and
 * Steuerschacht, nullable switching heights, and two double-pair tables (Tabelle and
 * TabelleRunter). It also holds a start status and the four event-balancing members that IQRegler,
 * ISchieber and IWehr declare as well.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    public interface IPumpe
    {
        string Name { get; set; }
        EPumpentyp Typ { get; set; }
        string SchachtOben { get; set; }
        string SchachtUnten { get; set; }
        string Steuerschacht { get; set; }
        /// <summary>
        /// Both heights are nullable, so an implementation may leave either one unset.
        /// </summary>
        double? Einschalthoehe { get; set; }
        double? Ausschalthoehe { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> TabelleRunter { get; set; }
        bool Anfangsstatus { get; set; }
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
