/*
 * Runtime IRohr contract: read-only Vollfuellung values, geometry measures, Gefaelle,
 * Wandschubspannung and Ablagerung times, plus height-based queries and online flow adjustment.
 */
namespace Evdania.Extran.Simulation
{
    public interface IRohrDTO : IKanteDTO, INetzobjektDTO
    {
        double DurchflussVollfuellung { get; }
        double GeschwindigkeitVollfuellung { get; }
        double HoeheVollfuellung { get; }
        double FlaecheVollfuellung { get; }
        double MaximaleBreite { get; }
        double HydraulischerRadius { get; }
        double Gefaelle { get; }
        double Wandschubspannung { get; }
        double WandschubspannungMin { get; }
        double ZeitMitAblagerung { get; }
        double ZeitOhneAblagerung { get; }
        double ZeitMitAblagerungProzent { get; }
        /// <summary>
        /// Takes only two geometry values, fewer than the four that IRohr declares.
        /// </summary>
        void SetGeometrie(EProfiltyp profil, double geo1, double geo2);
        double GetDurchflussHoehe(double hoehe);
        double GetGeschwindigkeitHoehe(double hoehe);
        /// <summary>
        /// Takes two heights, so the volume is requested between a pair of levels rather than for
        /// one level.
        /// </summary>
        double GetVolume(double hoehe1, double hoehe2);
        /// <summary>
        /// Overloaded with and without OnlineAdjustmentOptions; OnlineAnpassungDurchflussStop is
        /// declared beside both overloads.
        /// </summary>
        void OnlineAnpassungDurchfluss(double durchfluss);
        void OnlineAnpassungDurchfluss(double durchfluss, OnlineAdjustmentOptions options);
        void OnlineAnpassungDurchflussStop();
    }
}
