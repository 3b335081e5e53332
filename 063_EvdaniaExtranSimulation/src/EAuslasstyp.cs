namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Beschreiben den Auslasstyp
    /// </summary>
    public enum EAuslasstyp
    {
        /// <summary>
        /// Freier Auslass
        /// </summary>
        Frei = 0,
        /// <summary>
        /// Normaler Auslass
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Konstanter Auslass
        /// </summary>
        Konstant = 2,
        /// <summary>
        /// Tidebauwerk
        /// </summary>
        Tide = 3,
        /// <summary>
        /// Zeitreihe
        /// </summary>
        Zeitreihe = 4,
        /// <summary>
        /// Abfluss nach gemessenen Abflussmengen (Messdaten).
        /// </summary>
        Abflussmengen = 5,
        Überfall = Frei, Wasserspiegel = Konstant, Zeitbeiwertfunktion = Zeitreihe,
        // Names 084 uses (SWMM outfall kinds, Extran net file and HE6 outlets)
        Auslaufkurve = Frei,
        Tabelle = Tide, Vorgegebener_Wasserstand = Tide,
        // Names the ISYBAU XML import and export (054) use
        GesteuerterWasserstand = 6,
        // Names 080's outlet editor uses (its panels: the given outside water level, the measured outflows)
        Aussenwasserstand = Konstant, Messdaten = Abflussmengen
    }
}
