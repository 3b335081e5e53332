namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Simulationsvariante, Registerblatt Erweiterte Parameter: Kriterium für stationären Abfluss.
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum ExtranParameterErweiterungGrenzabflussKriterium {
        /// <summary>
        /// nach Sohlneigung (vor V7.0)
        /// </summary>
        Gefaelle,
        /// <summary>
        /// nach Froude-Zahl (seit V7.0)
        /// </summary>
        Froude,
        /// <summary>
        /// beide
        /// </summary>
        Beides
    }
}
