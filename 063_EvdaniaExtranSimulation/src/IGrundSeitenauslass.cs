/*
 * Describes a bottom or side outlet between an upper and a lower manhole named by string. It
 * carries an outlet coefficient, lower-edge height, flap, profile type with geometry, and
 * event-accounting settings.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Grund- und Seitenauslass mit frei einstellbarem Sohlabstand
    /// </summary>
    public interface IGrundSeitenauslass
    {
        string Name { get; set; }

        string SchachtOben { get; set; }

        string SchachtUnten { get; set; }

        EGrundSeitenauslass Typ { get; set; }
        double Auslassbeiwert { get; set; }
        double HoeheUnterkante { get; set; }
        bool Rueckschlagklappe { get; set; }
        /// <summary>
        /// Nullable, so the opening time may be left unset.
        /// </summary>
        double? Oeffnungszeit { get; set; }
        EProfiltyp Profiltyp { get; set; }
        double Geometrie1 { get; set; }
        /// <summary>
        /// Geometrie1 always holds a value, while Geometrie2 is nullable and may stay unset.
        /// </summary>
        double? Geometrie2 { get; set; }
        /// <summary>
        /// Same event-accounting quartet as IDrossel and IHRegler.
        /// </summary>
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
