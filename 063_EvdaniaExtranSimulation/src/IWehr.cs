/*
 * Settable contract for an EWehr-typed Wehr between two Schacht names. It holds a Schwellenhoehe,
 * overflow coefficients, up to four geometry values, movement settings and the four
 * event-balancing members.
 */
namespace Evdania.Extran.Simulation
{
    public interface IWehr
    {
        string Name { get; set; }
        EWehr Typ { get; set; }
        string SchachtOben { get; set; }
        string SchachtUnten { get; set; }
        double Schwellenhoehe { get; set; }
        double Ueberfallbeiwert { get; set; }
        bool Rueckschlagklappe { get; set; }
        double? EndCon { get; set; }
        double? SeitenUeberfallbeiwert { get; set; }
        double Geometrie1 { get; set; }
        double? Geometrie2 { get; set; }
        double? Geometrie3 { get; set; }
        double? Geometrie4 { get; set; }
        /// <summary>
        /// Verfahrbar is required, but Anfangsstellung and Verfahrgeschwindigkeit are nullable, so
        /// they may stay unset whatever Verfahrbar holds.
        /// </summary>
        bool Verfahrbar { get; set; }
        double? Anfangsstellung { get; set; }
        double? Verfahrgeschwindigkeit { get; set; }
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
