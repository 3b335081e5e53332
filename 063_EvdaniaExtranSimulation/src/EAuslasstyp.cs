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
        // Names the ISYBAU XML import and export (054) use
        GesteuerterWasserstand = 6,
    }
}
