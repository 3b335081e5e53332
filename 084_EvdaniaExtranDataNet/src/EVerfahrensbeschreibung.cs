namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Bemessungs-/Nachweisverfahren (für Zielgrößentabelle). Spaltenüberschrift wird im Ausdruckslayout so interpretiert, dass der Wert an Stelle des ersten "$"-Zeichens eingefügt wird.
    /// </summary>
    /// <remarks>Hier sind die Werte immer benamt wie der Eintrag in Ansicht Verfahrens-Assistent</remarks>
    public enum EVerfahrensbeschreibung
    {
        /// <summary>
        /// Abflussspende r15(5)
        /// </summary>
        Zeitbeiwertverfahren=3,
        /// <summary>
        /// Einzelregen-Statistik-Nachweis, Überstau
        /// </summary>
        ÜberstaunachweisEinzelregen = 4,
        /// <summary>
        /// Einzelregen-Statistik-Nachweis, Überflutung
        /// </summary>
        ÜberflutungsnachweisEinzelregen = 4,
        /// <summary>
        /// Serienregen-Simulations-Nachweis, Überstau
        /// </summary>
        ÜberstaunachweisSerienSim = 5,
        /// <summary>
        /// Serienregen-Simulations-Nachweis, Überflutung
        /// </summary>
        ÜberflutungsnachweisSerienSim = 6,
        // Names the ISYBAU assessment export uses
        Zeitbeiwertverfahren_Ueberstau = ÜberstaunachweisEinzelregen, Zeitbeiwertverfahren_Ueberflutung = ÜberflutungsnachweisEinzelregen,
        Kontinuierliche_Ueberstau = ÜberstaunachweisSerienSim, Kontinuierliche_Ueberflutung = ÜberflutungsnachweisSerienSim
    }
}
