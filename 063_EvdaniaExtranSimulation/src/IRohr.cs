/*
 * Settable contract for an IRohr between two Schacht names, each with its own Sohlhoehe. It holds
 * length, roughness settings, an EProfiltyp with up to four geometry values, an optional start and
 * maximum flow, and read-only loss values plus FaktorTauMin.
 */
namespace Evdania.Extran.Simulation
{
    public interface IRohr
    {
        string Name { get; set; }
        string SchachtOben { get; set; }
        double SohlhoeheOben { get; set; }
        string SchachtUnten { get; set; }
        double SohlhoeheUnten { get; set; }
        bool Rauigkeitsansatz { get; set; }
        double Rauigkeitsbeiwert { get; set; }
        double Laenge { get; set; }
        double? Anfangsdurchfluss { get; set; }
        double? MaximalerDurchfluss { get; set; }
        EProfiltyp Profiltyp { get; set; }
        string Sonderprofilbezeichnung { get; set; }
        /// <summary>
        /// Geometrie1 is required, while Geometrie2 to Geometrie4 are nullable and may stay unset.
        /// </summary>
        double Geometrie1 { get; set; }
        double? Geometrie2 { get; set; }
        double? Geometrie3 { get; set; }
        double? Geometrie4 { get; set; }
        int? Anzahl { get; set; }
        /// <summary>
        /// These members are get-only, unlike the inputs above, so callers can read them through
        /// this interface but not set them.
        /// </summary>
        double? EintrittsverlustBer { get; }
        double? AustrittsverlustBer { get; }
        bool Individualkonzept { get; }
        double? WandreibungsverlustBer { get; }
        bool Rueckschlagklappe { get; set; }
        double FaktorTauMin { get; }
    }
}
