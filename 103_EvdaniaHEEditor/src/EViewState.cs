namespace Evdania.HE_Editor
{
    /// <summary>
    /// Zustaende der Darstellung
    /// </summary>
    internal enum EViewState
    {
        /// <summary>
        /// Initialzustand
        /// </summary>
        e0Art,
        /// <summary>
        /// Aus drei Szenarien wurde ausgewaehlt
        /// </summary>
        e1EreignisAuswahl,
        /// <summary>
        /// Zu jedem einzelnen Szenario wird ein Gut erzeugt (Anzeige der Guete-Zeckreihe)
        /// </summary>
        e2EreignisAnzeige,

        /// <summary>
        /// Vorbereitung der Simulation: Festlegung des Berechnungszeitraums
        /// </summary>
        e3SimVorbereitung,
        /// <summary>
        /// Anzeigen des Ergebnisse der Guetesimulation
        /// </summary>
        e4Auswertung
    }
}
