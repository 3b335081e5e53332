namespace Evdania.HE_Editor.Core.FlaechenAutomZuordnen
{
    /// <summary>
    /// Zuordnungs-Typen, auf die Flächen und Flurstücke zugeordnet werden
    /// </summary>
    public enum EFlaechenZuweisenTyp : int
    {
        /// <summary>
        /// Neuberechnung ganzer Flächen
        /// </summary>
        Flaeche = 0,
        /// <summary>
        /// Neuberechnung ganzer Flächen und Parzellen/Flurstücke
        /// </summary>
        FlaecheFlurstueck = 1,
        // Names 118/119's code uses from older schemes
        Flurstueck = 2, Haltung = 3
    }
}
