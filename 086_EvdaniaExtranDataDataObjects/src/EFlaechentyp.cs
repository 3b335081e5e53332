namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Enumeration für den Flächentyp
    /// </summary>
    public enum EFlaechentyp
    {
        /// <summary>
        /// Gebäudefläche
        /// </summary>
        Gebaeudeflaeche = 0,
        /// <summary>
        /// Straßenfläche
        /// </summary>
        Strassenflaeche = 1,
        /// <summary>
        /// Grünfläche
        /// </summary>
        Gruenflaeche = 2,
        /// <summary>
        /// Wasserfläche
        /// </summary>
        Gewaesserflaeche = 3,
        NichtBefestigt = 4,
        SchraegDachUnSanitaer = 5,
        FlachDachSanitaer = 6,
        SonstigeFlaechen = 7,
        // Names 118/119's code uses from older schemes
        Abflusslos = 8, Abflusswirksam = 9
    }
}
