using Evdania.Libs.KOSTRA2020.Core.Location;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// KOSTRA-Niederschlag einer Dauerstufe und Wiederkehrzeit: Höhe hN [mm], Spende rN [l/(s·ha)] und Toleranzwert UC [%].
    /// </summary>
    public class Niederschlag
    {
        public Niederschlag(Dauer dauer, Wiederkehrzeit wiederkehrzeit, double hoehe, double spende, long toleranzwertUC)
        {
            Hoehe = hoehe;
            Spende = spende;
            ToleranzwertUC = (int)toleranzwertUC;
        }

        /// <summary>
        /// Niederschlagshöhe hN in mm.
        /// </summary>
        public double Hoehe { get; set; }

        /// <summary>
        /// Niederschlagsspende rN in l/(s·ha).
        /// </summary>
        public double Spende { get; set; }

        public int ToleranzwertUC { get; set; }

        public KOSTRALocationProvider Location { get; set; }

        /// <summary>
        /// True, wenn der Wert aus den Verteilungsparametern berechnet und nicht aus einer Tabelle gelesen wurde.
        /// </summary>
        public bool Berechnet { get; set; }

        /// <summary>
        /// Ungerundete Niederschlagshöhe für Modellregen in mm.
        /// </summary>
        public double? HoeheFuerModellregen { get; set; }
    }
}
