/*
 * Settable contract for an ESchieber-typed Schieber between two Schacht names. It holds Stellung,
 * Nulllage and Anfangsstellung, MaximaleHubhoehe and Verfahrgeschwindigkeit, an Auslassbeiwert,
 * and an EProfiltyp with geometry values.
 */
namespace Evdania.Extran.Simulation
{
    public interface ISchieber
    {
        string Name { get; set; }
        ESchieber Typ { get; set; }
        string SchachtOben { get; set; }
        string SchachtUnten { get; set; }
        double Stellung { get; set; }
        double Nulllage { get; set; }
        double MaximaleHubhoehe { get; set; }
        double Verfahrgeschwindigkeit { get; set; }
        bool Rueckschlagklappe { get; set; }
        double HoeheUnterkante { get; set; }
        double Anfangsstellung { get; set; }
        double Auslassbeiwert { get; set; }
        /// <summary>
        /// Oeffnungszeit and Geometrie2 are the only nullable doubles here; every other numeric
        /// member always has a value.
        /// </summary>
        double? Oeffnungszeit { get; set; }
        EProfiltyp Profiltyp { get; set; }
        double Geometrie1 { get; set; }
        double? Geometrie2 { get; set; }
        bool Verluste { get; set; }
        /// <summary>
        /// IPumpe, IQRegler and IWehr repeat these same four members, and IEreignisbilanzierung
        /// declares them too, with EreignisIndividuell added.
        /// </summary>
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
