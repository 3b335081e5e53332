/*
 * Describes an outlet as an ISchachtelement with type, invert level and flap. It may also have a
 * constant water level, a table of double pairs or a TimeSpan-keyed time series.
 */
using Evdania.Basestructures;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation
{
    public interface IAuslass : ISchachtelement
    {
        EAuslasstyp Typ { get; set; }
        double Sohlhoehe { get; set; }
        bool Rueckschlagklappe { get; set; }
        double? KonstanterWasserspiegel { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<System.TimeSpan, double>> Zeitreihe { get; set; }
    }
}
