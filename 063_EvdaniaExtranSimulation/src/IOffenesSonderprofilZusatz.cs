namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// stellt die Zusatzangaben für offene Sonderprofile zur Verfügung.
    /// Nur wenn alle Angaben gültig sind, also not null, werden die Zusatzangaben in Extran verwendet.
    /// </summary>
    public interface IOffenesSonderprofilZusatz
    {
        double? UebergangLinks { get; set; }

        double? UebergangRechts { get; set; }

        /// <summary>
        /// A plain bool cannot be null, so it is not part of the all-values-present rule.
        /// </summary>
        bool Rauigkeitsansatz { get; set; }

        double? NLinks { get; set; }

        double? NRechts { get; set; }

        double? NKanal { get; set; }


    }
}
