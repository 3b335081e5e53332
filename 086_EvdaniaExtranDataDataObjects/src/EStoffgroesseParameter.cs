namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Art des Stoffbedarf-Parameters: konstant, variabel oder benuztzerdefiniert
    /// </summary>
    public enum EStoffgroesseParameter
    {
        /// <summary>
        /// Implicit values 0, 1, 2 follow declaration order; inserting a member shifts later
        /// values.
        /// </summary>
        Konstant,
        Variabel,
        Benutzerdefiniert
    }
}
