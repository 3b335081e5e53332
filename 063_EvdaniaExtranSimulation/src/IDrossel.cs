/*
 * Describes a throttle between two manholes named by string, with a bottom offset, flap, optional
 * exponent and coefficient, a table of double pairs, a flag for the water-level test type, and
 * event-accounting settings.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    public interface IDrossel
    {
        string Name { get; set; }
        EDrossel Typ { get; set; }
        string SchachtOben { get; set; }
        string SchachtUnten { get; set; }
        double Sohlabstand { get; set; }
        bool Rueckschlagklappe { get; set; }

        double? Exponent { get; set; }
        double? Koeffizient { get; set; }

        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }

        /// <summary>
        /// true: Drossel-Typ "Test Wasserstand-Abfluss"
        /// </summary>
        bool TypWasserstand { get; set; }

        /// <summary>
        /// Same four event-accounting members as IGrundSeitenauslass and IHRegler.
        /// </summary>
        bool Ereignisbilanzierung { get; set; }
        double EreignisGrenzwertEnde { get; set; }
        double EreignisGrenzwertAnfang { get; set; }
        double EreignisTrenndauer { get; set; }
    }
}
